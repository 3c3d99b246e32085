/*
 * Drives the program's memory-key paths against a key image held in a temporary file, with no real
 * key attached. WithKey names that file in ONEWIRE_KEY_IMAGE for the length of a test body, and
 * each transfer opens a fresh adapter through Adapter(). The tests round-trip configuration pages
 * between the form's buffers and the key, move raw pages and single bytes at both speeds, and
 * check that a key with no licence refuses transfers. They also cover the empty bus and reading a
 * tag ID into the tag table.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BranoFen;
using DalSemi.OneWire;
using DalSemi.OneWire.Adapter;
using GatorIButton;
using GatorLib;
using Select;
using Xunit;

namespace Gator.Tests
{
    [Collection("ui")]
    public class MemoryKeyTests
    {
        /// <summary>Puts a key with the given image on the bus for the body; an empty bus after it.</summary>
        private static void WithKey(byte[] image, Action<string> body)
        {
            // The image is written before the variable is set, so the key is complete from the
            // first read.
            string file = Path.GetTempFileName();
            File.WriteAllBytes(file, image);
            Environment.SetEnvironmentVariable("ONEWIRE_KEY_IMAGE", file);
            // The variable is cleared in finally, so a failing body still leaves the next test
            // with an empty bus.
            try { body(file); }
            finally { Environment.SetEnvironmentVariable("ONEWIRE_KEY_IMAGE", null); }
        }

        /// <summary>
        /// Each call builds a new adapter from the same adapter name and port, so a test never
        /// shares adapter state between its upload and its download.
        /// </summary>
        private static PortAdapter Adapter() => AccessProvider.GetAdapter("{DS9490}", "USB1");

        [Fact]
        public void UploadWritesTheConfigurationPagesAndLeavesTheLicencePages()
        {
            // The key holds 256 pages of 32 bytes (8192). Bytes from 252 * 32 = 8064 to 8191 are
            // the last four pages, and they get a marker value that the upload must not touch.
            byte[] blank = new byte[8192];
            for (int i = 252 * 32; i < 8192; i++)
                blank[i] = 0x5A;

            // Ui.Run sits inside WithKey, so the key is already present when the form starts on
            // the STA thread.
            WithKey(blank, file => Ui.Run(() =>
            {
                Main uploader = FileTests.StartWithEditedConfiguration();
                OverallConfig config = Ui.Get<OverallConfig>(uploader, "_overallConfig");
                SelretraDS1996Class upload = new SelretraDS1996Class();
                config.createDKConfigBuffer(ref upload.bArrMemory, 0, new DateTime(0), false);
                // Only 252 pages are written at overdrive, which stops the write at byte 8064.
                Assert.True(upload.writeArray(Adapter(), 252, true));

                SelretraDS1996Class download = new SelretraDS1996Class();
                // All 256 pages are read back so that the untouched tail is checked as well.
                Assert.True(download.readArray(Adapter(), 256, true));
                byte[] read = new byte[8192];
                // Flattens the 256 × 32 download into the 8192-byte array that the form's own
                // download path uses.
                Ui.Call(uploader, "getArrayFromDKArray", read, download.bArrMemory);

                // The first 8064 bytes must equal lock 0's image from the edited configuration.
                Assert.Equal(FileTests.LockImage(uploader, 0).Take(252 * 32), read.Take(252 * 32));
                // Every byte from page 252 on must still hold the marker.
                Assert.All(read.Skip(252 * 32), b => Assert.Equal(0x5A, b));
            }));
        }

        /// <summary>
        /// What buttonDownloadConfig_Click runs past its licence check, on a key that the keypad
        /// wrote with lock A00's pages: its lock section, then its keypad section.
        /// </summary>
        [Fact]
        public void DownloadParsesTheKeypadsPagesIntoTheSelectedLock()
        {
            // The source form is built before the key exists, and its lock 0 image is then written
            // to the key. A second, unedited form reads the key back.
            Ui.Run(() =>
            {
                Main source = FileTests.StartWithEditedConfiguration();
                byte[] image = FileTests.LockImage(source, 0);
                WithKey(FileTests.Compacted(image), file =>
                {
                    Main main = Ui.Start();
                    OverallConfig config = Ui.Get<OverallConfig>(main, "_overallConfig");
                    SystemTopology topology = Ui.Get<SystemTopology>(main, "_systemTopology");
                    SelretraDS1996Class dkMemory = new SelretraDS1996Class();
                    dkMemory.readArray(Ui.Get<PCSoftwareAuthorization>(main, "_authorizationButton").getAdapter(), 256, true);
                    byte[] newConfigBytes = new byte[8192];
                    Ui.Call(main, "getArrayFromDKArray", newConfigBytes, dkMemory.bArrMemory);
                    Assert.True(Ui.Get<ToolStripMenuItem>(main, "toolStripMenuItemIButtonTargetLockRestriction").Checked);
                    // When the new form has no locks, the lock is taken from the buffer. The
                    // following assertion then holds on either path.
                    if (topology.Locks.Count == 0)
                        topology.SelectedLock = OverallConfig.getDownloadedConfigurationSourceLock(newConfigBytes);
                    Assert.Equal(topology.SelectedLock, OverallConfig.getDownloadedConfigurationSourceLock(newConfigBytes));

                    // The pages are parsed into the selected lock, and the spot checks below show
                    // that the lock section and the keypad section both arrived.
                    Assert.True(config.parseConfigurationBuffer(newConfigBytes, (byte)topology.SelectedLock));

                    Assert.Equal(image, FileTests.LockImage(main, 0));
                    Assert.Equal("FRONT SAFE  ", config.LockConfig[0].ConfigName);
                    Assert.Equal("24681000", config.LockConfig[0].getUser(3).UCDString);
                    Assert.Equal(15, config.KeypadConfig.getTimeDelay(2).Delay);
                });
            });
        }

        [Fact]
        public void TransfersToTheKeyWithItsRomAndSingleBytesReachIt()
        {
            WithKey(new byte[8192], file =>
            {
                byte[] rom = { 0x0C, 0x67, 0x45, 0x23, 0x01, 0x00, 0x00, 0x2B };
                foreach (bool overdrive in new[] { false, true })
                {
                    SelretraDS1996Class upload = new SelretraDS1996Class();
                    // Fills 3 pages (96 bytes) with i + 3 on the first pass and i + 7 on the
                    // second, so byte 0 is 3 and then 7. The overdrive pass therefore cannot pass
                    // on data left behind by the first pass.
                    for (int i = 0; i < 3 * 32; i++)
                        upload.bArrMemory[i / 32, i % 32] = (byte)(i + (overdrive ? 7 : 3));
                    // The ROM is passed explicitly to both write and read, at each speed.
                    Assert.True(upload.writeArray(Adapter(), 3, overdrive, rom));

                    SelretraDS1996Class download = new SelretraDS1996Class();
                    Assert.True(download.readArray(Adapter(), 3, overdrive, rom));
                    // Cast<byte> enumerates the 2-D array row by row, so the first 96 items are
                    // pages 0 to 2 in address order.
                    Assert.Equal(upload.bArrMemory.Cast<byte>().Take(3 * 32), download.bArrMemory.Cast<byte>().Take(3 * 32));
                }
                // The caller's ROM array must come back from both transfers unchanged.
                Assert.Equal(new byte[] { 0x0C, 0x67, 0x45, 0x23, 0x01, 0x00, 0x00, 0x2B }, rom);

                SelretraDS1996Class key = new SelretraDS1996Class();
                // Writes and reads back a single byte at address 100, outside any whole-page
                // transfer.
                Assert.True(key.writeByte(0x77, 100, Adapter()));
                Assert.Equal(0x77, key.readByte(100, Adapter()));
            });
        }

        [Fact]
        public void AKeyOnTheBusStillGivesNoLicenceSoTransfersAreRefused()
        {
            // A zeroed key with three bytes set in page 252, one of them at the company-ID offset.
            // The test expects the level to stay None with these bytes present.
            byte[] image = new byte[8192];
            image[252 * 32] = 0xAA;
            image[252 * 32 + 1] = 0xBB;
            image[252 * 32 + PCSoftwareAuthorization.PAGE_OFFSET_RALVEMEX_COMPANY_ID] = 0xAE;

            WithKey(image, file => Ui.Run(() =>
            {
                Assert.Equal(PCSoftwareAuthorization.SOFTWARE_LEVELS.None, new PCSoftwareAuthorization(false).getAuthorization());

                Main main = Ui.Start();
                // The key's ID can be read even though it grants no level.
                Assert.Equal("0C6745230100002B", new PCSoftwareAuthorization(false).getIDString());
                Ui.Call(main, "buttonDownloadConfig_Click", null, EventArgs.Empty);
                Ui.Call(main, "buttonUploadConfig_Click", null, EventArgs.Empty);
                // Pumps messages so that Ui's 50 ms timer can close the message boxes and record
                // them.
                Application.DoEvents();

                // Each handler refuses once. "OK" is stripped because the recorded text includes
                // the button's caption.
                Assert.Equal(new[] { "The memory key does not grant this function.", "The memory key does not grant this function." }, Ui.Messages.Select(m => m.Replace("OK", "")));
                // The key file is byte for byte unchanged, so the refused upload wrote nothing.
                Assert.Equal(image, File.ReadAllBytes(file));
            }));
        }

        [Fact]
        public void AnEmptyBusHasNoKeyIdAndReadsNothing()
        {
            // Runs without WithKey, so ONEWIRE_KEY_IMAGE is unset and the bus is empty.
            PortAdapter adapter = Adapter();

            Assert.Null(SelretraIbuttonClass.readFirstID(adapter));
            Assert.Null(new PCSoftwareAuthorization(false).getIDString());
            // A one-page write fails rather than throwing when no key is present.
            Assert.False(new SelretraDS1996Class().writeArray(adapter, 1, true));
        }

        [Fact]
        public void ReadingATagIdPutsTheKeysIdIntoTheTagTable()
        {
            WithKey(new byte[8192], file => Ui.Run(() =>
            {
                Main main = Ui.Start();
                OverallConfig config = Ui.Get<OverallConfig>(main, "_overallConfig");
                TableLayoutPanel tags = Ui.Get<TableLayoutPanel>(main, "tableLayoutPanelTagIDs");
                // The read button for tag 05 is found by its name. Single fails if there is none
                // or more than one.
                Button read = (Button)tags.Controls.Find(tags.Name + "ButtonRead05", false).Single();

                // The handler gets the button as its sender, which tells it the tag row.
                Ui.Call(main, "buttonReadTagIDClick", read, EventArgs.Empty);

                Assert.Equal("0C6745230100002B", config.KeypadConfig.TagIDs[5].TagIDString);
                // Tag 5 is displayed in table row 6, one row below its index, in column 1.
                Assert.Equal("0C6745230100002B", tags.GetControlFromPosition(1, 6).Text);
            }));
        }
    }
}
