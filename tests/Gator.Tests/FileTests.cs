/*
 * Round-trips a lock configuration through the program's .gsc and .glc files and through the raw
 * page buffer, and checks that broken files are refused. A shared helper opens the main form,
 * edits the form's private configuration objects through Ui reflection calls, and refreshes the
 * form. Each test then saves, opens a second form or a bare OverallConfig, and compares the lock
 * image that getLockConfig returns before and after, along with chosen fields. Raw buffers must go
 * through Compacted before parseConfigurationBuffer can read them.
 */
using System;
using System.IO;
using System.Linq;
using BranoFen;
using GatorIButton;
using GatorLib;
using Select;
using Xunit;

namespace Gator.Tests
{
    /// <summary>
    /// xUnit runs the test classes of one collection one after another, so these tests and the
    /// other "ui" class never drive forms at the same time.
    /// </summary>
    [Collection("ui")]
    public class FileTests
    {
        /// <summary>A configuration of two locks edited in the program, lock A00 selected.</summary>
        internal static Main StartWithEditedConfiguration(PCSoftwareAuthorization.SOFTWARE_LEVELS level = PCSoftwareAuthorization.SOFTWARE_LEVELS.None)
        {
            // Ui.Get and Ui.Call reach private fields and methods of the form by name, so renaming
            // one of them in Main breaks these tests at run time rather than at compile time.
            Main main = Ui.Start(level);
            OverallConfig config = Ui.Get<OverallConfig>(main, "_overallConfig");
            SystemConfiguration system = config.KeypadConfig.getSystemConfiguration();
            // The system page's lock types and each lock's own type are set together, so both
            // views of the configuration agree on two GATOR_3000 locks.
            system.NumberOfLocks = 2;
            system.AllLockTypes[0] = ConfigurationLock.LOCK_TYPES.GATOR_3000;
            system.AllLockTypes[1] = ConfigurationLock.LOCK_TYPES.GATOR_3000;
            config.LockConfig[0].LockType.LockType = ConfigurationLock.LOCK_TYPES.GATOR_3000;
            config.LockConfig[1].LockType.LockType = ConfigurationLock.LOCK_TYPES.GATOR_3000;
            config.LockConfig[0].ConfigName = "FRONT SAFE  ";
            // This is a six-digit code; the round-trip tests expect it back as "24681000", padded
            // with two zeros to eight digits.
            config.LockConfig[0].getUser(3).UCDString = "246810";
            config.LockConfig[0].getUser(3).PID = 2;
            config.LockConfig[0].getUser(3).UserActive = true;
            config.LockConfig[0].Profiles[2].ProfileName = "Cashier";
            config.KeypadConfig.setTimeProgram(1, 2, 7, 30, 18, 45);
            config.KeypadConfig.setTimeDelay(2, 15, 5);
            config.KeypadConfig.getDSTOptions().DSTEnabled = true;
            // The edits went straight to the objects behind the form, so the form's own refresh
            // methods run before any image is taken from it.
            Ui.Call(main, "fillSystemOverview");
            Ui.Call(main, "updateBindingsFromConfig");
            return main;
        }

        /// <summary>
        /// Returns the byte image that the form's getLockConfig builds for one lock; the tests
        /// compare these images byte for byte to prove a round trip.
        /// </summary>
        internal static byte[] LockImage(Main main, int lockIndex) => (byte[])Ui.Call(main, "getLockConfig", (byte)lockIndex);

        /// <summary>
        /// The pages of a lock image moved to the front as its header names them, the lock section
        /// then the keypad section: the layout that parseConfigurationBuffer reads.
        /// </summary>
        internal static byte[] Compacted(byte[] image)
        {
            // The header holds four little-endian 16-bit values. Shift binds tighter than |, so
            // image[0] | image[1] << 8 is the low byte plus the high byte times 256. For example,
            // header bytes 2, 0, 10, 0 give 2 lock pages starting at page 10.
            int lockCount = image[0] | image[1] << 8, lockStart = image[2] | image[3] << 8;
            int keypadCount = image[4] | image[5] << 8, keypadStart = image[6] | image[7] << 8;
            byte[] pages = (byte[])image.Clone();
            // Continuing the example, bytes 320 to 383 (pages 10 and 11) land at offsets 0 to 63
            // and overwrite the header page, and the keypad pages follow from offset 64. Every
            // byte past the copied sections keeps its value from the clone.
            Array.Copy(image, lockStart * 32, pages, 0, lockCount * 32);
            Array.Copy(image, keypadStart * 32, pages, lockCount * 32, keypadCount * 32);
            return pages;
        }

        [Fact]
        public void SaveAsGscAndOpenAgainGivesTheSameConfiguration()
        {
            // A GUID in "N" format gives each run its own temp file name.
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".gsc");
            Ui.Run(() =>
            {
                Main saved = StartWithEditedConfiguration();
                // The image of lock 0 is taken from the same form that wrote the file, so it is
                // the reference for the opened copy.
                Ui.Call(saved, "saveXML", file);
                byte[] image = LockImage(saved, 0);
                saved.Close();

                Main opened = Ui.Start();
                // With the first flag false the whole configuration is loaded, user codes
                // included, unlike the call with true in the renaming test.
                Ui.Call(opened, "loadXML", file, false, false, byte.MaxValue);
                Ui.Call(opened, "fillSystemOverview");
                OverallConfig config = Ui.Get<OverallConfig>(opened, "_overallConfig");

                Assert.Equal(image, LockImage(opened, 0));
                Assert.Equal("Cashier", config.LockConfig[0].Profiles[2].ProfileName);
                Assert.Equal("24681000", config.LockConfig[0].getUser(3).UCDString);
                Assert.Equal(2, config.KeypadConfig.getSystemConfiguration().NumberOfLocks);
                // The selection saved with the file comes back as lock A00, index 0.
                Assert.Equal(0, Ui.Get<SystemTopology>(opened, "_systemTopology").SelectedLock);
                opened.Close();
            });
        }
    

        /// <summary>What File ▸ Save and File ▸ Open run for a .glc file past their licence checks.</summary>
        [Fact]
        public void SaveAsGlcAndOpenAgainGivesTheSameConfiguration()
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".glc");
            Ui.Run(() =>
            {
                Main saved = StartWithEditedConfiguration();
                byte[,] buffer = new byte[256, 32];
                // Builds, for lock 0, the same 256 pages of 32 bytes that the .glc file holds.
                Ui.Get<OverallConfig>(saved, "_overallConfig").createDKConfigBuffer(ref buffer, 0, default(DateTime), false);
                // Pages are written in index order, so page i starts at byte i * 32 of the file.
                using (BinaryWriter writer = new BinaryWriter(File.Create(file)))
                    for (int i = 0; i < buffer.GetLength(0); i++)
                        writer.Write(SelretraDS1996Class.helperGetPageFromArray(buffer, i));
                byte[] image = LockImage(saved, 0);
                saved.Close();

                Main opened = Ui.Start();
                OverallConfig config = Ui.Get<OverallConfig>(opened, "_overallConfig");
                // The file keeps each section where its header puts it, so it is compacted before
                // parsing.
                Assert.True(config.parseConfigurationBuffer(Compacted(File.ReadAllBytes(file)), 0));

                Assert.Equal(image, LockImage(opened, 0));
                Assert.Equal(ConfigurationLock.LOCK_TYPES.GATOR_3000, config.LockConfig[0].LockType.LockType);
                // 45 is the last argument of setTimeProgram(1, 2, 7, 30, 18, 45) in the helper,
                // read back here as the end minute of entry 2 of program 1.
                Assert.Equal(45, config.KeypadConfig.getTimeProgram(1).getEndMinute(2));
                Assert.Equal("24681000", config.LockConfig[0].getUser(3).UCDString);
                opened.Close();
            });
        }

        /// <summary>
        /// The system page keeps one signal-box bit for each lock in two mask bytes and the flags
        /// byte at offset 4, whatever the lock count; a redundant lock's twin sits 15 entries on.
        /// </summary>
        [Theory]
        [InlineData(7)]
        [InlineData(15)]
        public void SignalBoxesFlagsAndRedundantLocksSurviveTheKeypadPages(byte locks)
        {
            // This test works on OverallConfig alone, without starting the form.
            OverallConfig source = new OverallConfig(null);
            SystemConfiguration system = source.KeypadConfig.getSystemConfiguration();
            system.NumberOfLocks = locks;
            for (int i = 0; i < locks; i++)
            {
                system.AllLockTypes[i] = ConfigurationLock.LOCK_TYPES.GATOR_6000;
                source.LockConfig[i].LockType.LockType = ConfigurationLock.LOCK_TYPES.GATOR_6000;
            }
            // Only the last lock gets a signal box: index 6 for 7 locks and index 14 for 15 locks,
            // which, at eight bits per mask byte, falls in the second byte.
            system.setSignalBoxAssigned((byte)(locks - 1), true);
            system.GatewayPresent = true;
            byte[,] buffer = new byte[256, 32];
            source.createDKConfigBuffer(ref buffer, 0, default(DateTime), false);
            // Cast<byte> flattens the two-dimensional buffer row by row, so page p occupies bytes
            // p * 32 to p * 32 + 31.
            byte[] pages = buffer.Cast<byte>().ToArray();
            // Byte 4 of page 64 (55 + 9) is the flags byte; with only GatewayPresent set it must
            // read 1 for either lock count.
            Assert.Equal(1, pages[(55 + 9) * 32 + 4]);

            // The reader gets 30 lock objects so that index 15 exists for the twin check.
            OverallConfig read = new OverallConfig(new ConfigurationKeypad(), Enumerable.Range(0, 30).Select(i => new ConfigurationLock((GarteLor.CommonHelpersSTD.Localization)null)).ToArray(), null);
            Assert.True(read.parseConfigurationBuffer(Compacted(pages), 0));

            SystemConfiguration parsed = read.KeypadConfig.getSystemConfiguration();
            // Every lock's signal-box bit is compared, so a bit that moves to a neighbour fails as
            // surely as one that is lost.
            Assert.Equal(Enumerable.Range(0, locks).Select(i => i == locks - 1), Enumerable.Range(0, locks).Select(i => parsed.getSignalBoxAssigned((byte)i)));
            Assert.True(parsed.GatewayPresent);
            // The source never sets a type at index 15 for either lock count, so GATOR_6000 there
            // can only come from the parser.
            Assert.Equal(ConfigurationLock.LOCK_TYPES.GATOR_6000, read.LockConfig[15].LockType.LockType);
        }

        [Fact]
        public void MetadataRenamesOnlyTheProfilesOfTheSelectedLock()
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".gsc");
            Ui.Run(() =>
            {
                Main saved = StartWithEditedConfiguration();
                Ui.Call(saved, "saveXML", file);
                saved.Close();

                Main opened = Ui.Start();
                OverallConfig config = Ui.Get<OverallConfig>(opened, "_overallConfig");
                string before = config.LockConfig[0].getUser(3).UCDString;
                // With the first flag true and lock 0 selected, the load renames lock 0's profiles
                // while its user codes stay as they were before the call.
                Ui.Call(opened, "loadXML", file, true, false, (byte)0);

                Assert.Equal("Cashier", config.LockConfig[0].Profiles[2].ProfileName);
                Assert.Equal(before, config.LockConfig[0].getUser(3).UCDString);
                opened.Close();
            });
        }

        [Fact]
        public void FilesWithMissingOrWrongNodesAreRefused()
        {
            string noGlobal = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".gsc");
            string badPid = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".gsc");
            // The first file lacks the Global node; the second has it but gives a profile a PID of
            // 17.
            File.WriteAllText(noGlobal, "<Root><SystemConfig><Locks/></SystemConfig></Root>");
            File.WriteAllText(badPid, "<Root><Global><LastSelectedLock>A00</LastSelectedLock></Global><SystemConfig><Locks><Lock><Name>LockA00</Name>"
                + "<ProfileMetadata><Profile><Name>X</Name><PID>17</PID></Profile></ProfileMetadata></Lock></Locks></SystemConfig></Root>");
            Ui.Run(() =>
            {
                Main main = Ui.Start();

                // The exact message is part of what is checked, so rewording the exception makes
                // this fail.
                Assert.Equal("Global node missing!", Assert.Throws<InvalidDataException>(() => Ui.Call(main, "loadXML", noGlobal, false, false, byte.MaxValue)).Message);
                // Loading metadata with a PID of 17 is refused with the same exception type.
                Assert.Throws<InvalidDataException>(() => Ui.Call(main, "loadXML", badPid, true, false, byte.MaxValue));
                // Read as a header, these bytes declare 46 lock pages from page 250 and 38 keypad
                // pages from page 55, yet the buffer is only eight bytes long; putLockConfig must
                // refuse it.
                Assert.Throws<InvalidDataException>(() => Ui.Call(main, "putLockConfig", new byte[] { 46, 0, 250, 0, 38, 0, 55, 0 }, (byte)0));
                main.Close();
            });
        }
    }
}
