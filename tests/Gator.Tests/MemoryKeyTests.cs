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
            string file = Path.GetTempFileName();
            File.WriteAllBytes(file, image);
            Environment.SetEnvironmentVariable("ONEWIRE_KEY_IMAGE", file);
            try { body(file); }
            finally { Environment.SetEnvironmentVariable("ONEWIRE_KEY_IMAGE", null); }
        }

        private static PortAdapter Adapter() => AccessProvider.GetAdapter("{DS9490}", "USB1");

        [Fact]
        public void UploadedConfigurationComesBackFromTheKeyInALaterRun()
        {
            byte[] blank = new byte[8192];
            for (int i = 252 * 32; i < 8192; i++)
                blank[i] = 0x5A;

            WithKey(blank, file => Ui.Run(() =>
            {
                Main uploader = FileTests.StartWithEditedConfiguration();
                OverallConfig config = Ui.Get<OverallConfig>(uploader, "_overallConfig");
                SelretraDS1996Class upload = new SelretraDS1996Class();
                config.createDKConfigBuffer(ref upload.bArrMemory, 0, new DateTime(0), false);
                Assert.True(upload.writeArray(Adapter(), 252, true));
                byte[] image = FileTests.LockImage(uploader, 0);

                SelretraDS1996Class download = new SelretraDS1996Class();
                Assert.True(download.readArray(Adapter(), 256, true));
                byte[] read = new byte[8192];
                Ui.Call(uploader, "getArrayFromDKArray", read, download.bArrMemory);

                Assert.Equal(image.Take(252 * 32), read.Take(252 * 32));
                Assert.All(read.Skip(252 * 32), b => Assert.Equal(0x5A, b));
                Assert.Equal(read, File.ReadAllBytes(file));

                Main downloader = Ui.Start();
                Ui.Call(downloader, "putLockConfig", read, (byte)0);
                Assert.Equal(image, FileTests.LockImage(downloader, 0));
            }));
        }

        [Fact]
        public void DownloadedConfigurationNamesItsSourceLock()
        {
            byte[] downloaded = new byte[8192];
            downloaded[55 * 32] = 2;
            downloaded[55 * 32 + OverallConfig.SYSTEM_CONFIG_OFFSET_SOURCE_LOCK] = 16;

            Assert.Equal(16, OverallConfig.getDownloadedConfigurationSourceLock(downloaded));
        }

        [Fact]
        public void AKeyOnTheBusStillGivesNoLicenceSoTransfersAreRefused()
        {
            byte[] image = new byte[8192];
            image[252 * 32] = 0xAA;
            image[252 * 32 + 1] = 0xBB;
            image[252 * 32 + PCSoftwareAuthorization.PAGE_OFFSET_RALVEMEX_COMPANY_ID] = 0xAE;

            WithKey(image, file => Ui.Run(() =>
            {
                Assert.Equal(PCSoftwareAuthorization.SOFTWARE_LEVELS.None, new PCSoftwareAuthorization(false).getAuthorization());

                Main main = Ui.Start();
                Assert.Equal("0C6745230100002B", new PCSoftwareAuthorization(false).getIDString());
                Ui.Call(main, "buttonDownloadConfig_Click", null, EventArgs.Empty);
                Ui.Call(main, "buttonUploadConfig_Click", null, EventArgs.Empty);
                Application.DoEvents();

                Assert.Equal(new[] { "The memory key does not grant this function.", "The memory key does not grant this function." }, Ui.Messages.Select(m => m.Replace("OK", "")));
                Assert.Equal(image, File.ReadAllBytes(file));
            }));
        }

        [Fact]
        public void AnEmptyBusHasNoKeyIdAndReadsNothing()
        {
            PortAdapter adapter = Adapter();

            Assert.Null(SelretraIbuttonClass.readFirstID(adapter));
            Assert.Null(new PCSoftwareAuthorization(false).getIDString());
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
                Button read = (Button)tags.Controls.Find(tags.Name + "ButtonRead05", false).Single();

                Ui.Call(main, "buttonReadTagIDClick", read, EventArgs.Empty);

                Assert.Equal("0C6745230100002B", config.KeypadConfig.TagIDs[5].TagIDString);
                Assert.Equal("0C6745230100002B", tags.GetControlFromPosition(1, 6).Text);
            }));
        }
    }
}
