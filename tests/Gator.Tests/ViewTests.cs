/*
 * Exercises the main window's editing views the way a user would. Find opens the tabs on the path
 * to a control, and EditAndLeave focuses a control, changes it and moves focus away so that its
 * leave handling writes the change into the configuration. StartEditing prepares an edited
 * configuration at the UNIVERSAL level and clicks a lock in the overview, which binds the views to
 * that lock. The tests then compare the controls with the OverallConfig taken from the form.
 */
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
            // Single fails when the name matches no control or more than one, which keeps names
            // unambiguous.
            T control = (T)main.Controls.Find(name, true).Single();
            // Walks from the control up to the form, selecting every tab page on the way, so that
            // nested tab controls all show it.
            for (Control child = control; child.Parent != null; child = child.Parent)
            {
                if (child is TabPage page && child.Parent is TabControl tabs)
                    tabs.SelectedTab = page;
            }
            // Lets the selection handlers run before the caller touches the control.
            Application.DoEvents();
            return control;
        }

        /// <summary>The user edits a control and leaves it for the next one.</summary>
        private static void EditAndLeave(Control control, Action edit)
        {
            control.Focus();
            edit();
            // Focus moves to the first other focusable sibling. First throws if the parent has
            // none, so the edited control needs a focusable neighbour.
            control.Parent.Controls.Cast<Control>().First(c => c != control && c.CanFocus).Focus();
            Application.DoEvents();
        }

        /// <summary>
        /// The edited configuration at the UNIVERSAL level, set in Load as a licensed start sets
        /// it, changed further by <paramref name="edit"/>, and then a lock clicked in the overview.
        /// </summary>
        private static Main StartEditing(string lockLabel, out OverallConfig config, Action<OverallConfig> edit = null)
        {
            // The level is set during Load, before the edit callback runs.
            Main main = FileTests.StartWithEditedConfiguration(PCSoftwareAuthorization.SOFTWARE_LEVELS.UNIVERSAL);
            config = Ui.Get<OverallConfig>(main, "_overallConfig");
            edit?.Invoke(config);
            // Clicking the lock's label rebinds the views after the edits, so they show the edited
            // values.
            Ui.Call(main, "SystemOverviewLabel_Click", Find<Label>(main, lockLabel), EventArgs.Empty);
            return main;
        }

        [Fact]
        public void UsersViewShowsTheClickedLocksUsersAndKeepsATypedCode()
        {
            Ui.Run(() =>
            {
                Main main = StartEditing("labelSystemOverviewDescriptionLockA01", out OverallConfig config, edited =>
                {
                    // User 6 of lock A01 gets a six-digit code.
                    edited.LockConfig[1].getUser(6).UCDString = "975310";
                    edited.LockConfig[1].getUser(6).UserActive = true;
                });
                TextBox code = Find<TextBox>(main, "tableLayoutPanelUsers_TextBoxCode06");
                // The view shows the code padded to eight digits, "975310" → "97531000".
                Assert.Equal("97531000", code.Text);

                EditAndLeave(code, () => code.Text = "1357");

                // The typed "1357" is stored padded the same way, as "13570000".
                Assert.Equal("13570000", config.LockConfig[1].getUser(6).UCDString);
                main.Close();
            });
        }

        [Fact]
        public void ProfilesViewRenamesAProfileForTheUsersProfileChoice()
        {
            Ui.Run(() =>
            {
                Main main = StartEditing("labelSystemOverviewDescriptionLockA00", out OverallConfig config);
                TextBox name = Find<TextBox>(main, "tableLayoutPanelProfilePropertiesTextBoxProfileName02");
                Assert.Equal("Cashier", name.Text);

                EditAndLeave(name, () => name.Text = "Manager");

                Assert.Equal("Manager", config.LockConfig[0].Profiles[2].ProfileName);
                // The users view's profile list for row 3 already offers the new name after
                // leaving the box.
                Assert.Contains(Find<ComboBox>(main, "tableLayoutPanelUsers_ComboBoxPID03").Items.Cast<string>(), item => item.Contains("Manager"));
                main.Close();
            });
        }

        [Fact]
        public void SetupCodeAndActiveRulesKeepTheUserCodeInLine()
        {
            Ui.Run(() =>
            {
                Main main = StartEditing("labelSystemOverviewDescriptionLockA00", out OverallConfig config, edited =>
                {
                    // User 7 starts with the keep-code marker, and user 8 starts active and marked
                    // as setup code.
                    edited.LockConfig[0].getUser(7).UCDString = User.KEEP_UCD_STRING;
                    edited.LockConfig[0].getUser(8).UserActive = true;
                    edited.LockConfig[0].getUser(8).IsSetupCode = true;
                });
                User setup = config.LockConfig[0].getUser(7);
                User active = config.LockConfig[0].getUser(8);

                CheckBox setupCode = Find<CheckBox>(main, "tableLayoutPanelUsers_CheckBoxSetupCode07");
                // Ticking setup code on user 7 is expected to make it active with the code
                // "07070707".
                EditAndLeave(setupCode, () => setupCode.Checked = true);
                CheckBox userActive = Find<CheckBox>(main, "tableLayoutPanelUsers_CheckBoxUserActive08");
                // Unticking active on user 8 is expected to clear its setup mark and set the
                // keep-code marker.
                EditAndLeave(userActive, () => userActive.Checked = false);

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
                Main main = StartEditing("labelSystemOverviewDescriptionLockA00", out OverallConfig config);

                NumericUpDown alarm = Find<NumericUpDown>(main, "numericUpDownAlarmModifier");
                EditAndLeave(alarm, () => alarm.Value = 7);
                NumericUpDown delay = Find<NumericUpDown>(main, "tableLayoutPanelTimeDelaysTD2");
                // The delay box must be laid out at its preferred height.
                Assert.Equal(delay.PreferredHeight, delay.Height);
                // Box TD2 writes time delay 2.
                EditAndLeave(delay, () => delay.Value = 42);
                CheckBox dayNight = Find<CheckBox>(main, "checkBoxKeypadSettingDayNightLocking");
                EditAndLeave(dayNight, () => dayNight.Checked = true);

                Assert.Equal(7, config.LockConfig[0].SilentAlarmModifier);
                Assert.Equal(42, config.KeypadConfig.getTimeDelay(2).Delay);
                Assert.True(config.KeypadConfig.getSystemConfiguration().DayNightLockingActive);
                main.Close();
            });
        }

        [Fact]
        public void AnAnnualDayOffFromASavedFileShowsTickedAndUntickingReachesTheConfiguration()
        {
            // The path is made outside Ui.Run so it can be deleted after the thread ends.
            string file = System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".gsc");
            Ui.Run(() =>
            {
                Main saved = FileTests.StartWithEditedConfiguration();
                // Day off 5 is set in the saved configuration, which the test then expects to show
                // ticked as annual after loading.
                Ui.Get<OverallConfig>(saved, "_overallConfig").KeypadConfig.setDayOff(5, 24, 12, true);
                Ui.Call(saved, "saveXML", file);
                saved.Close();

                // A fresh window at UNIVERSAL loads the file, so the tick can only come from the
                // file.
                Main main = Ui.Start(PCSoftwareAuthorization.SOFTWARE_LEVELS.UNIVERSAL);
                Ui.Call(main, "loadXML", file, false, false, byte.MaxValue);
                // Rebuilds the overview after the load, before a lock label is clicked.
                Ui.Call(main, "fillSystemOverview");
                OverallConfig config = Ui.Get<OverallConfig>(main, "_overallConfig");
                Ui.Call(main, "SystemOverviewLabel_Click", Find<Label>(main, "labelSystemOverviewDescriptionLockA00"), EventArgs.Empty);
                CheckBox annual = Find<CheckBox>(main, "tableLayoutPanelDaysOffAnnual05");
                Assert.True(annual.Checked);

                EditAndLeave(annual, () => annual.Checked = false);

                Assert.False(config.KeypadConfig.getDayOff(5).IsAnnual);
                main.Close();
            });
            System.IO.File.Delete(file);
        }

        [Fact]
        public void ClickingALockInTheOverviewSelectsItAndRebindsTheViews()
        {
            Ui.Run(() =>
            {
                Main main = StartEditing("labelSystemOverviewDescriptionLockA01", out OverallConfig config, edited => edited.LockConfig[1].ConfigName = "BACK SAFE   ");

                // The click selects lock 1 and rebinds the configuration name box to it.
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
                Main main = StartEditing("labelSystemOverviewDescriptionLockA00", out OverallConfig config);
                SystemConfiguration system = config.KeypadConfig.getSystemConfiguration();
                // Five locks with lock 3 selected. Cutting to two locks leaves 3 out of range, and
                // the test expects the selection to fall back to 0.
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
                Main main = StartEditing("labelSystemOverviewDescriptionLockA00", out OverallConfig config);
                // A second lock click rebinds the views again, and the start messages are then
                // cleared.
                Ui.Call(main, "SystemOverviewLabel_Click", Find<Label>(main, "labelSystemOverviewDescriptionLockA01"), EventArgs.Empty);
                lock (Ui.Messages) Ui.Messages.Clear();

                byte[] broken = new byte[8192];
                // The all-zero buffer is expected to fail parsing for lock 0.
                Assert.False(config.parseConfigurationBuffer(broken, 0));
                Application.DoEvents();
                // Pumps messages, waits 300 ms (six ticks of Ui's 50 ms timer) and pumps again, so
                // every message box raised is closed and recorded.
                System.Threading.Thread.Sleep(300);
                Application.DoEvents();

                // Exactly one message despite two rebinds.
                lock (Ui.Messages) Assert.Single(Ui.Messages);
                main.Close();
            });
        }
    }
}
