/*
 * Starts the main window with a key image present and with none, and checks the built views, the
 * key ID label, the licence label and the download button. Both cases end at level None.
 */
using System;
using Select;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace Gator.Tests
{
    [Collection("ui")]
    public class StartTests
    {
        [Fact]
        public void StartBuildsTheViewsAndEndsAtLevelNoneWithTheKeyIdShown()
        {
            // GetTempFileName creates an empty file, so a key is present but its contents grant
            // nothing.
            string image = Path.GetTempFileName();
            Environment.SetEnvironmentVariable("ONEWIRE_KEY_IMAGE", image);
            try
            {
                Ui.Run(() =>
                {
                    Main main = Ui.Start();

                    // The counts only prove that the users and days-off tables were filled with
                    // rows during start.
                    Assert.True(Ui.Get<TableLayoutPanel>(main, "tableLayoutPanelUsers").Controls.Count > 52);
                    Assert.True(Ui.Get<TableLayoutPanel>(main, "tableLayoutPanelDaysOff").Controls.Count > 30);
                    Assert.Equal("0C6745230100002B", Ui.Get<ToolStripStatusLabel>(main, "toolStripStatusLabelDallasKeyID").Text);
                    Assert.Equal("Software level: ---", Ui.Get<LinkLabel>(main, "linkLabelCurrentSoftwareLicense").Text);
                    // At level None the download button starts disabled.
                    Assert.False(Ui.Get<Button>(main, "buttonDownloadConfig").Enabled);
                    main.Close();
                });
            }
            finally
            {
                // Cleared in finally, so later tests see an empty bus even if the body fails.
                Environment.SetEnvironmentVariable("ONEWIRE_KEY_IMAGE", null);
            }
        }

        [Fact]
        public void StartWithoutKeyShowsTheKeyAsInvalid()
        {
            Ui.Run(() =>
            {
                Main main = Ui.Start();

                // Without ONEWIRE_KEY_IMAGE no key is found, and the status label shows "invalid"
                // instead of an ID.
                Assert.Equal("invalid", Ui.Get<ToolStripStatusLabel>(main, "toolStripStatusLabelDallasKeyID").Text);
                Assert.Equal("Software level: ---", Ui.Get<LinkLabel>(main, "linkLabelCurrentSoftwareLicense").Text);
                main.Close();
            });
        }
    }
}
