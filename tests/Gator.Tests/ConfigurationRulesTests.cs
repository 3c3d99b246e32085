/*
 * xUnit facts that pin the range, default and conversion rules of the GatorLib configuration
 * types: TimeDelay limits, SystemConfiguration lock counts and B-channel folding, TimeProgram time
 * strings, constructor arguments and IO function names. Each fact builds its own objects, so no
 * state is shared between them and they can run in any order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarteLor.CommonHelpersSTD;
using GatorLib;
using Xunit;

namespace Gator.Tests
{
    public class ConfigurationRulesTests
    {
        [Fact]
        public void TimeDelayKeepsDelayAndOpeningWindowInRange()
        {
            // 99 and 15 must be accepted while 100 and 16 throw below, so these are the largest
            // delay and opening window the test allows.
            TimeDelay delay = new TimeDelay(99, 15);

            Assert.Throws<ArgumentOutOfRangeException>(() => delay.Delay = 100);
            Assert.Throws<ArgumentOutOfRangeException>(() => delay.OpeningWindow = 0);
            Assert.Throws<ArgumentOutOfRangeException>(() => delay.OpeningWindow = 16);
            Assert.Throws<ArgumentOutOfRangeException>(() => new TimeDelay(100, 1));
            // A TimeDelay built without arguments is expected to start with an opening window of
            // 1, the smallest accepted value.
            Assert.Equal(1, new TimeDelay().OpeningWindow);
        }

        [Fact]
        public void SystemConfigurationAllowsOneToFifteenLocksAndTellsTheNewCount()
        {
            SystemConfiguration config = new SystemConfiguration();
            SystemConfiguration.NoOfLocksChangedArgs seen = null;
            // The handler keeps the last event arguments; if setting the count raised no event,
            // seen stays null and the assertion below fails with a NullReferenceException.
            config.NumberOfLocksChanged += (sender, e) => seen = e;

            config.NumberOfLocks = 15;

            Assert.Equal(15, seen.NewNumberOfLocks);
            Assert.Equal(15, config.NumberOfLocks);
            Assert.Throws<ArgumentOutOfRangeException>(() => config.NumberOfLocks = 16);
            Assert.Throws<ArgumentOutOfRangeException>(() => config.NumberOfLocks = 0);
            Assert.Throws<ArgumentOutOfRangeException>(() => config.NumberOfAdditionalKeypads = 2);
            // Raising the lock count to 15 is expected to leave the lock type of the fifteenth
            // slot INVALID rather than assign one.
            Assert.Equal(ConfigurationLock.LOCK_TYPES.INVALID, config.AllLockTypes[14]);

            ConfigurationKeypad keypad = new ConfigurationKeypad();
            // The count shrinks from 15 to 1 and grows back to 15, so the keypad must rebuild the
            // lock I/O entry for index 14 when the count rises again.
            foreach (byte locks in new byte[] { 15, 1, 15 })
                keypad.getSystemConfiguration().NumberOfLocks = locks;
            Assert.NotNull(keypad.getLockIOConfig(14));
        }

        [Fact]
        public void TimeProgramStringsKeepTheStoredTimeWhenTheyAreRefused()
        {
            TimeProgram program = new TimeProgram();

            // Assert.Throws<Exception> in xUnit matches only the exact type Exception, not a
            // subclass; a fresh program is expected to refuse 08:00 for StartString0 and keep
            // 00:00.
            Assert.Throws<Exception>(() => program.StartString0 = "08:00");
            Assert.Equal("00:00", program.StartString0);
            // The end is set first so that a start of 08:00 lies before it; the refused values
            // 07:59, 24:00 and 08:60 below must leave 08:00-17:00 unchanged.
            program.EndString4 = "17:00";
            program.StartString4 = "08:00";
            Assert.Throws<Exception>(() => program.EndString4 = "07:59");
            Assert.Throws<Exception>(() => program.EndString4 = "24:00");
            Assert.Throws<Exception>(() => program.StartString4 = "08:60");
            Assert.Equal("08:00-17:00", program.StartString4 + "-" + program.EndString4);
        }

        [Fact]
        public void ConstructorsKeepTheirArgumentsInTheDocumentedForm()
        {
            List<Profile> profiles = Enumerable.Range(0, 17).Select(i => new Profile((byte)i, null)).ToList();
            List<User> users = Enumerable.Range(0, 52).Select(i => new User((byte)i, null)).ToList();
            // The name "ABC" is expected back padded with spaces to 12 characters.
            Assert.Equal("ABC         ", new ConfigurationLock(profiles, users, 0, ConfigurationLock.LOCK_TYPES.GATOR_3000, new byte[4], "ABC", new bool[17]).ConfigName);

            // The final constructor argument 24 is expected to come back as BaseYear 2024.
            Assert.Equal(2024, new DST(new DST().getDSTTable(), true, true, true, 0, false, false, 24).BaseYear);

            // An annual 29 February cannot be shown in the annual year 2255, so it falls back.
            Assert.Equal(new DateTime(2023, 1, 1).ToLongDateString(), new SpecialDay(true, 29, 2).DateString);

            // Lists of 51 tag IDs and 15 lock I/O configs and arrays of 30 special days are passed
            // in; the keypad is expected to keep all 51 tags.
            ConfigurationKeypad keypad = new ConfigurationKeypad(Enumerable.Range(0, 51).Select(i => new ConfigurationKeypad.TagID()).ToList(), new SystemConfiguration(),
                new SpecialDay[30], new SpecialDay[30], new DST(), new TimeDelay[5], new TimeProgram[5], Enumerable.Range(0, 15).Select(i => new KeypadLockIOConfig()).ToList(), new bool[15]);
            Assert.Equal(51, keypad.TagIDs.Count);

            // Thirty locks, 15 for each of the two channels, are expected to be kept whole by
            // OverallConfig.
            ConfigurationLock[] locks = Enumerable.Range(0, 30).Select(i => new ConfigurationLock((Localization)null)).ToArray();
            Assert.Equal(30, new OverallConfig(keypad, locks, null).LockConfig.Count);
        }

        [Fact]
        public void SystemConfigurationFoldsBChannelLocksOntoTheirASlot()
        {
            SystemConfiguration config = new SystemConfiguration();
            config.NumberOfLocks = 3;

            // Lock 17 is on channel B; 17 - 15 = 2, so it is expected to set the flag of A slot 2.
            config.setSignalBoxAssigned(17, true);

            Assert.True(config.getSignalBoxAssigned(2));
            // Index 18 folds to slot 3, which lies beyond the three configured locks (0 to 2), so
            // it is expected to throw.
            Assert.Throws<ArgumentOutOfRangeException>(() => config.getAutoCloseTime(18));
        }

        [Fact]
        public void UnsecuredAlarmDelayIsAtLeastTenSeconds()
        {
            SystemConfiguration config = new SystemConfiguration();
            Assert.Equal(10, config.UnsecuredAlarmDelay);

            // A value below 10 is expected to be raised to 10 rather than refused.
            config.UnsecuredAlarmDelay = 4;
            Assert.Equal(10, config.UnsecuredAlarmDelay);

            config.UnsecuredAlarmDelay = 300;
            Assert.Equal(300, config.UnsecuredAlarmDelay);
        }

        [Fact]
        public void IOFunctionNamesFollowTheLineDirection()
        {
            // The function byte is cast from different enums, and FunctionString is expected to
            // name it from the input or the output list according to the line's direction.
            IO input = new IO((byte)IO.IO_INPUT_FUNCTION.DOOR_CONTACT, true, true);
            IO output = new IO((byte)IO.IO_OUTPUT_FUNCTION.CHANNEL_B_OPENING, false, false);

            Assert.Equal("DOOR_CONTACT", input.FunctionString);
            Assert.Equal("CHANNEL_B_OPENING", output.FunctionString);

            output.FunctionString = "SILENT_ALARM";
            Assert.Equal(IO.IO_OUTPUT_FUNCTION.SILENT_ALARM, output.getOutputFunctionEnum());
            // An input function name set on an output line is expected to throw ArgumentException.
            Assert.Throws<ArgumentException>(() => output.FunctionString = "DOOR_CONTACT");
        }
    }
}
