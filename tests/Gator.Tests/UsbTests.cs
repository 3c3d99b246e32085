/*
 * Runs serial sessions between the form's UART command handler and a keypad process connected to
 * it through a socat pseudo-terminal pair. RunSession feeds each received frame to
 * handleUARTComCommand until the handler says stop or a short frame arrives. KeypadSession owns
 * the two processes, and its Dispose must run before the next session reuses the same port path.
 * The tests cover a download followed by an upload, refusals for a wrong lock or a missing
 * download, and port settings that persist across a restart.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using GatorLib;
using Select;
using Xunit;

namespace Gator.Tests
{
    [Collection("ui")]
    public class UsbTests
    {
        /// <summary>
        /// Every session links its PC end to this one path, so two sessions must not overlap.
        /// </summary>
        private const string HostPort = "/dev/ttyUSB7";

        /// <summary>
        /// A socat pseudo-terminal pair, the PC's end named like a USB serial port, with the keypad
        /// stand-in running a session on the other end.
        /// </summary>
        private sealed class KeypadSession : IDisposable
        {
            private readonly Process _socat;
            public readonly Process Keypad;

            public KeypadSession(string session, int lockIndex, string file)
            {
                // The keypad's end gets a unique path, so only the host path is shared.
                string peer = Path.Combine(Path.GetTempPath(), "gator-keypad-" + Guid.NewGuid().ToString("N"));
                _socat = Process.Start(new ProcessStartInfo("socat", "pty,rawer,link=" + HostPort + " pty,rawer,link=" + peer) { UseShellExecute = false });
                // Waits up to 100 × 50 ms = 5 s for socat to create both links before the keypad
                // starts.
                for (int i = 0; i < 100 && !(File.Exists(HostPort) && File.Exists(peer)); i++)
                    Thread.Sleep(50);
                // The keypad is given its end, the session kind, the lock index and a file, and it
                // runs from the test output directory.
                Keypad = Process.Start(new ProcessStartInfo("mono", "Keypad.exe " + peer + " " + session + " " + lockIndex + " " + file)
                    { UseShellExecute = false, WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory });
            }

            public void Dispose()
            {
                // Waits 10 s for the keypad to end by itself, then kills it.
                if (!Keypad.WaitForExit(10000))
                    Keypad.Kill();
                Process.Start("kill", _socat.Id.ToString()).WaitForExit();   // TERM: socat removes its links
                _socat.WaitForExit();
            }
        }

        /// <summary>The previous session's object, which the program does not keep either.</summary>
        private static UARTCom _earlier;

        /// <summary>
        /// What buttonUSBConn_Click does past the licence check: answer the keypad until the session
        /// ends; with collectEarlier the runtime collects the previous session's object after the first frame.
        /// </summary>
        private static void RunSession(Main main, DateTime syncTime, bool collectEarlier = false)
        {
            OverallConfig config = Ui.Get<OverallConfig>(main, "_overallConfig");
            // Both buffers are 256 pages of 32 bytes and live for the whole session, so pages
            // received over several frames build up in the same buffer.
            byte[,] configBufferIn = new byte[256, 32], configBufferOut = new byte[256, 32];
            // The outgoing pages are built once, for the selected lock and the given sync time,
            // before the first frame arrives.
            config.createDKConfigBuffer(ref configBufferOut, (byte)Ui.Get<SystemTopology>(main, "_systemTopology").SelectedLock, syncTime, false);
            UARTCom com = new UARTCom(HostPort);
            bool more;
            do
            {
                // Blocks for the next frame with a timeout of 30000. The returned length decides
                // what happens next.
                byte length = com.receive(out byte[] data, 30000ul);
                // Only after the first frame does the test drop the previous session's object and
                // force a collection with finalizers. This checks that finalizing the old port
                // leaves the open one working.
                if (collectEarlier)
                {
                    collectEarlier = false;
                    _earlier = null;
                    GC.Collect();
                    GC.WaitForPendingFinalizers();
                }
                // A frame shorter than 4 bytes, including one that timed out, ends the session
                // without reaching the handler.
                if (length < 4)
                {
                    com.close();
                    break;
                }
                object[] args = { com, data, length, configBufferIn, configBufferOut };
                // The handler's bool decides whether another frame is read.
                more = (bool)Ui.Call(main, "handleUARTComCommand", args);
            }
            while (more);
            // Keeps this session's object reachable until a later session chooses to release it.
            _earlier = com;
        }

        private static string SavedGlc(out byte[] image)
        {
            // A unique .glc path in the temp folder. It holds lock 0's image of the edited
            // configuration, and that image is also returned for comparison.
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".glc");
            Main main = FileTests.StartWithEditedConfiguration();
            image = FileTests.LockImage(main, 0);
            File.WriteAllBytes(file, image);
            return file;
        }

        [Fact]
        public void DownloadSessionFillsTheLockThenAnUploadSessionGetsItsPagesThoughTheFirstSessionIsCollected()
        {
            Ui.Run(() =>
            {
                string glc = SavedGlc(out byte[] image);
                // An unedited window receives the download, so any match with the image comes from
                // the session.
                Main main = Ui.Start();
                OverallConfig config = Ui.Get<OverallConfig>(main, "_overallConfig");

                using (KeypadSession keypad = new KeypadSession("download", 0, glc))
                {
                    RunSession(main, default(DateTime));
                    // The keypad must exit within 10 s with code 0. Otherwise the session ended
                    // early on its side.
                    Assert.True(keypad.Keypad.WaitForExit(10000));
                    Assert.Equal(0, keypad.Keypad.ExitCode);
                }
                Assert.Equal(image, FileTests.LockImage(main, 0));
                Assert.True(config.LockConfig[0].readFromLock);
                // The download leaves two locks in the topology.
                Assert.Equal(2, Ui.Get<SystemTopology>(main, "_systemTopology").Locks.Count);

                string received = Path.GetTempFileName();
                // A fixed sync time, so the expected buffer below can be rebuilt with the same
                // value.
                DateTime sync = new DateTime(2026, 12, 14, 10, 20, 30);
                using (KeypadSession keypad = new KeypadSession("upload", 0, received))
                {
                    // This session also releases the download session's object after its first
                    // frame.
                    RunSession(main, sync, true);
                    Assert.True(keypad.Keypad.WaitForExit(10000));
                    Assert.Equal(0, keypad.Keypad.ExitCode);
                }
                byte[,] expected = new byte[256, 32];
                config.createDKConfigBuffer(ref expected, 0, sync, false);
                // The file the keypad wrote must equal lock 0's buffer built with the same sync
                // time, flattened row by row.
                Assert.Equal(expected.Cast<byte>(), File.ReadAllBytes(received));
                Assert.Empty(Ui.Messages);
            });
        }

        [Fact]
        public void SessionsForAnotherLockOrBeforeADownloadAreRefused()
        {
            Ui.Run(() =>
            {
                string glc = SavedGlc(out byte[] image);
                Main main = FileTests.StartWithEditedConfiguration();
                // Lock 15 is selected while the keypad sends lock 0, which produces the first
                // refusal.
                Ui.Get<SystemTopology>(main, "_systemTopology").SelectedLock = 15;

                using (KeypadSession keypad = new KeypadSession("download", 0, glc))
                    RunSession(main, default(DateTime));
                // The edited configuration was never downloaded from lock 0, so the upload session
                // is refused.
                Ui.Get<SystemTopology>(main, "_systemTopology").SelectedLock = 0;
                using (KeypadSession keypad = new KeypadSession("upload", 0, Path.GetTempFileName()))
                    RunSession(main, default(DateTime));

                // One message per session, in session order, with the OK caption stripped.
                Assert.Equal(new[] { "The configuration belongs to another lock than the selected one.", "The configuration must be downloaded from the lock before it can be uploaded." },
                    Ui.Messages.Select(m => m.Replace("OK", "")));
            });
        }

        [Fact]
        public void PortChoiceTransferModeAndRtcSyncSurviveARestart()
        {
            Ui.Run(() =>
            {
                Main main = Ui.Start();
                // Sets the menu state first, then runs the handler as a click would.
                Ui.Get<System.Windows.Forms.ToolStripMenuItem>(main, "toolStripMenuItemIButtonUseForTransfer").Checked = false;
                Ui.Call(main, "toolStripMenuItemIButtonUseForTransfer_Click", null, EventArgs.Empty);
                Ui.Get<System.Windows.Forms.ToolStripMenuItem>(main, "toolStripMenuItemCOMSyncRTC").Checked = false;
                // The private port field is set through reflection, because the test has no port
                // chooser.
                typeof(Main).GetField("_usbCOM", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(main, HostPort);
                Ui.Call(main, "toolStripMenuItemCOMSyncRTC_Click", null, EventArgs.Empty);

                // A second window is started in the same run and reads back what the first one
                // stored.
                Main restarted = Ui.Start();

                Assert.Equal(HostPort, Ui.Get<string>(restarted, "_usbCOM"));
                Assert.False(Ui.Get<System.Windows.Forms.ToolStripMenuItem>(restarted, "toolStripMenuItemCOMSyncRTC").Checked);
                Assert.False(Ui.Get<System.Windows.Forms.Button>(restarted, "buttonUploadConfig").Visible);
                Assert.Equal("USB_COM", Ui.Get<object>(restarted, "_connMode").ToString());
            });
        }
    }
}
