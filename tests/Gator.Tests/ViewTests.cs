using System;
using System.Linq;
using System.Windows.Forms;
using GatorIButton;
using GatorLib;
using Select;
using Xunit;

namespace Gator.Tests
{
    [Collection("ui")]
    public class ViewTests
    {
        /// <summary>Finds a control and opens the tabs it sits on, as a user clicks them.</summary>
        private static T Find<T>(Main main, string name) where T : Control
        {
            T control = (T)main.Controls.Find(name, true).Single();
            for (Control child = control; child.Parent != null; child = child.Parent)
            {
                if (child is TabPage page && child.Parent is TabControl tabs)
                    tabs.SelectedTab = page;
            }
            Application.DoEvents();
            return control;
        }

        /// <summary>
        /// An edited configuration with the views shown as at the UNIVERSAL level and the tab of
        /// the given control open while the views are bound, as after a user's click on a lock.
        /// </summary>
        private static Main StartEditing(string openTab, out OverallConfig config)
        {
            Main main = FileTests.StartWithEditedConfiguration();
            Ui.Call(main, "setLevelSpecifics", PCSoftwareAuthorization.SOFTWARE_LEVELS.UNIVERSAL);
            Find<Control>(main, openTab);
            Ui.Call(main, "updateBindingsFromConfig");
            Application.DoEvents();
            config = Ui.Get<OverallConfig>(main, "_overallConfig");
            return main;
        }

        [Fact]
        public void UsersViewShowsAndWritesBackTheSelectedLocksUsers()
        {
            Ui.Run(() =>
            {
                Main main = StartEditing("tableLayoutPanelUsers", out OverallConfig config);
                TextBox code = Find<TextBox>(main, "tableLayoutPanelUsers_TextBoxCode03");
                Assert.Equal("24681000", code.Text);

                code.Text = "13570000";
                code.DataBindings[0].WriteValue();
                Find<CheckBox>(main, "tableLayoutPanelUsers_CheckBoxSetupCode07").Checked = true;

                byte[] image = FileTests.LockImage(main, 0);
                Main reopened = Ui.Start();
                Ui.Call(reopened, "putLockConfig", image, (byte)0);
                OverallConfig reloaded = Ui.Get<OverallConfig>(reopened, "_overallConfig");
                Assert.Equal("13570000", reloaded.LockConfig[0].getUser(3).UCDString);
                Assert.True(reloaded.LockConfig[0].getUser(7).UserActive);
                reopened.Close();
                main.Close();
            });
        }

        [Fact]
        public void ProfilesViewRenamesAProfileForTheUsersProfileChoice()
        {
            Ui.Run(() =>
            {
                Main main = StartEditing("tableLayoutPanelProfileProperties", out OverallConfig config);
                TextBox name = Find<TextBox>(main, "tableLayoutPanelProfilePropertiesTextBoxProfileName02");
                Assert.Equal("Cashier", name.Text);

                name.Text = "Manager";
                name.DataBindings[0].WriteValue();
                Ui.Call(main, "TextBoxProfileName_Validated", name, EventArgs.Empty);

                Assert.Equal("Manager", config.LockConfig[0].Profiles[2].ProfileName);
                Assert.Contains(Find<ComboBox>(main, "tableLayoutPanelUsers_ComboBoxPID03").Items.Cast<string>(), item => item.Contains("Manager"));
                main.Close();
            });
        }

        [Fact]
        public void SetupCodeAndActiveRulesKeepTheUserCodeInLine()
        {
            Ui.Run(() =>
            {
                Main main = StartEditing("tableLayoutPanelUsers", out OverallConfig config);
                User setup = config.LockConfig[0].getUser(7);
                User active = config.LockConfig[0].getUser(8);
                setup.UCDString = User.KEEP_UCD_STRING;
                active.UserActive = true;
                active.IsSetupCode = true;
                Ui.Call(main, "updateBindingsFromConfig");
                Application.DoEvents();

                Find<CheckBox>(main, "tableLayoutPanelUsers_CheckBoxSetupCode07").Checked = true;
                Find<CheckBox>(main, "tableLayoutPanelUsers_CheckBoxUserActive08").Checked = false;

                Assert.True(setup.UserActive);
                Assert.Equal("07070707", setup.UCDString);
                Assert.False(active.IsSetupCode);
                Assert.Equal(User.KEEP_UCD_STRING, active.UCDString);
                main.Close();
            });
        }

        [Fact]
        public void KeypadAndLockViewsWriteTheirEditsIntoTheConfiguration()
        {
            Ui.Run(() =>
            {
                Main main = StartEditing("tableLayoutPanelTimeDelays", out OverallConfig config);

                Find<NumericUpDown>(main, "numericUpDownAlarmModifier").Value = 7;
                NumericUpDown delay = Find<NumericUpDown>(main, Find<TableLayoutPanel>(main, "tableLayoutPanelTimeDelays") + "TD2");
                delay.Value = 42;
                Find<CheckBox>(main, "checkBoxKeypadSettingDayNightLocking").Checked = true;
                Find<CheckBox>(main, "checkBoxKeypadSettingDayNightLocking").DataBindings[0].WriteValue();

                Assert.Equal(7, config.LockConfig[0].SilentAlarmModifier);
                Assert.Equal(42, config.KeypadConfig.getTimeDelay(2).Delay);
                Assert.True(config.KeypadConfig.getSystemConfiguration().DayNightLockingActive);
                main.Close();
            });
        }

        [Fact]
        public void ClickingALockInTheOverviewSelectsItAndRebindsTheViews()
        {
            Ui.Run(() =>
            {
                Main main = StartEditing("textBoxConfigName", out OverallConfig config);
                config.LockConfig[1].ConfigName = "BACK SAFE   ";

                Ui.Call(main, "SystemOverviewLabel_Click", Find<Label>(main, "labelSystemOverviewDescriptionLockA01"), EventArgs.Empty);

                Assert.Equal(1, Ui.Get<SystemTopology>(main, "_systemTopology").SelectedLock);
                Assert.Equal("BACK SAFE   ", Find<TextBox>(main, "textBoxConfigName").Text);
                main.Close();
            });
        }

        [Fact]
        public void FewerLocksMoveASelectionBeyondThemBackToTheFirstLock()
        {
            Ui.Run(() =>
            {
                Main main = StartEditing("textBoxConfigName", out OverallConfig config);
                SystemConfiguration system = config.KeypadConfig.getSystemConfiguration();
                system.NumberOfLocks = 5;
                Ui.Get<SystemTopology>(main, "_systemTopology").SelectedLock = 3;

                system.NumberOfLocks = 2;

                Assert.Equal(0, Ui.Get<SystemTopology>(main, "_systemTopology").SelectedLock);
                main.Close();
            });
        }

        [Fact]
        public void AParseErrorShowsOneMessageHoweverOftenTheViewsWereRebound()
        {
            Ui.Run(() =>
            {
                Main main = StartEditing("textBoxConfigName", out OverallConfig config);
                Ui.Call(main, "updateBindingsFromConfig");
                Ui.Call(main, "updateBindingsFromConfig");
                lock (Ui.Messages) Ui.Messages.Clear();

                byte[] broken = new byte[8192];
                Assert.False(config.parseConfigurationBuffer(broken, 0));
                Application.DoEvents();
                System.Threading.Thread.Sleep(300);
                Application.DoEvents();

                lock (Ui.Messages) Assert.Single(Ui.Messages);
                main.Close();
            });
        }
    }
}
