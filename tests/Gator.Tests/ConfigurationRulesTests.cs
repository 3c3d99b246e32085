using System;
using GatorLib;
using Xunit;

namespace Gator.Tests
{
    public class ConfigurationRulesTests
    {
        [Fact]
        public void TimeDelayKeepsDelayAndOpeningWindowInRange()
        {
            TimeDelay delay = new TimeDelay(99, 15);

            Assert.Throws<ArgumentOutOfRangeException>(() => delay.Delay = 100);
            Assert.Throws<ArgumentOutOfRangeException>(() => delay.OpeningWindow = 0);
            Assert.Throws<ArgumentOutOfRangeException>(() => delay.OpeningWindow = 16);
            Assert.Throws<ArgumentOutOfRangeException>(() => new TimeDelay(100, 1));
            Assert.Equal(1, new TimeDelay().OpeningWindow);
        }

        [Fact]
        public void SystemConfigurationAllowsOneToFifteenLocksAndTellsTheNewCount()
        {
            SystemConfiguration config = new SystemConfiguration();
            SystemConfiguration.NoOfLocksChangedArgs seen = null;
            config.NumberOfLocksChanged += (sender, e) => seen = e;

            config.NumberOfLocks = 15;

            Assert.Equal(15, seen.NewNumberOfLocks);
            Assert.Equal(15, config.NumberOfLocks);
            Assert.Throws<ArgumentOutOfRangeException>(() => config.NumberOfLocks = 16);
            Assert.Throws<ArgumentOutOfRangeException>(() => config.NumberOfLocks = 0);
            Assert.Throws<ArgumentOutOfRangeException>(() => config.NumberOfAdditionalKeypads = 2);
            Assert.Equal(ConfigurationLock.LOCK_TYPES.INVALID, config.AllLockTypes[14]);
        }

        [Fact]
        public void SystemConfigurationFoldsBChannelLocksOntoTheirASlot()
        {
            SystemConfiguration config = new SystemConfiguration();
            config.NumberOfLocks = 3;

            config.setSignalBoxAssigned(17, true);

            Assert.True(config.getSignalBoxAssigned(2));
            Assert.Throws<ArgumentOutOfRangeException>(() => config.getAutoCloseTime(18));
        }

        [Fact]
        public void UnsecuredAlarmDelayIsAtLeastTenSeconds()
        {
            SystemConfiguration config = new SystemConfiguration();
            Assert.Equal(10, config.UnsecuredAlarmDelay);

            config.UnsecuredAlarmDelay = 4;
            Assert.Equal(10, config.UnsecuredAlarmDelay);

            config.UnsecuredAlarmDelay = 300;
            Assert.Equal(300, config.UnsecuredAlarmDelay);
        }

        [Fact]
        public void IOFunctionNamesFollowTheLineDirection()
        {
            IO input = new IO((byte)IO.IO_INPUT_FUNCTION.DOOR_CONTACT, true, true);
            IO output = new IO((byte)IO.IO_OUTPUT_FUNCTION.CHANNEL_B_OPENING, false, false);

            Assert.Equal("DOOR_CONTACT", input.FunctionString);
            Assert.Equal("CHANNEL_B_OPENING", output.FunctionString);

            output.FunctionString = "SILENT_ALARM";
            Assert.Equal(IO.IO_OUTPUT_FUNCTION.SILENT_ALARM, output.getOutputFunctionEnum());
            Assert.Throws<ArgumentException>(() => output.FunctionString = "DOOR_CONTACT");
        }
    }
}
