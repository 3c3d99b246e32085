/*
 * Holds the settings of a lock system: per-lock auto-close times, lock types and signal-box flags,
 * each sized to Common.MAX_NUMBER_OF_LOCKS, plus system-wide counts, feature flags and timings.
 * One constructor takes every value from the caller after checking the three arrays, and the other
 * fills in factory defaults. Per-lock accessors first fold the lock number into the array range
 * and then reject any lock beyond NumberOfLocks, so that count limits which slots can be reached.
 * The NumberOfLocks, NumberOfAdditionalKeypads and UnsecuredAlarmDelay setters enforce their own
 * ranges, which therefore also apply to constructor arguments.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;

namespace GatorLib
{
    [ComVisible(true)]
    public partial class SystemConfiguration
    {
        private ushort _unsecuredAlarmDelay;

        public SystemConfiguration(ushort[] autoCloseTimes, ConfigurationLock.LOCK_TYPES[] lockTypes, bool[] signalBoxAssigned, byte numberOfLocks, byte numberOfAdditionalKeypads,
            bool gatewayPresent, bool renvetiaOTCPresent, bool openingResponsibilityActive, bool openingResponsibilityReset, bool dayNightLockingActive, bool initialConfigComplete, bool penaltyActive, bool loopAddresses, bool parallelCodeActive, bool parallelCodeUserSync,
            bool openCloseSequenceActive, bool isMasterKeypad, byte inputTimeout, ushort unsecuredAlarmDelay, bool unsecuredAlarmDelayActive)
        {
            if (autoCloseTimes == null)
                throw new ArgumentNullException(nameof(autoCloseTimes));
            if (lockTypes == null)
                throw new ArgumentNullException(nameof(lockTypes));
            if (signalBoxAssigned == null)
                throw new ArgumentNullException(nameof(signalBoxAssigned));

            // Each array must be exactly Common.MAX_NUMBER_OF_LOCKS long, one slot per possible
            // lock even when NumberOfLocks is lower; a shorter or longer array throws
            // ArgumentException before anything is stored.
            if (autoCloseTimes.Length != Common.MAX_NUMBER_OF_LOCKS)
                throw new ArgumentException("Auto close times array must be of length " + Common.MAX_NUMBER_OF_LOCKS.ToString());
            if (lockTypes.Length != Common.MAX_NUMBER_OF_LOCKS)
                throw new ArgumentException("Lock types array must be of length " + Common.MAX_NUMBER_OF_LOCKS.ToString());
            if (signalBoxAssigned.Length != Common.MAX_NUMBER_OF_LOCKS)
                throw new ArgumentException("Signal box assignment array must be of length " + Common.MAX_NUMBER_OF_LOCKS.ToString());

            AutoCloseTimes = new List<AutoCloseTime>(Common.MAX_NUMBER_OF_LOCKS);

            // Each raw ushort is wrapped in its own AutoCloseTime, so slot i belongs to lock i.
            for (int i = 0; i < autoCloseTimes.Length; i++)
                AutoCloseTimes.Add(new AutoCloseTime(autoCloseTimes[i]));

            AllLockTypes = new List<ConfigurationLock.LOCK_TYPES>(Common.MAX_NUMBER_OF_LOCKS);

            for (int i = 0; i < lockTypes.Length; i++)
                AllLockTypes.Add(lockTypes[i]);

            // The caller's array itself is kept, not copied, so later writes to it by the caller
            // change the stored flags, and setSignalBoxAssigned writes into the caller's array.
            _signalBoxAssigned = signalBoxAssigned;

            // This goes through the validating setter, so a numberOfLocks of 0 or above
            // Common.MAX_NUMBER_OF_LOCKS throws here and construction fails.
            NumberOfLocks = numberOfLocks;
            // Only 0 or 1 passes the setter.
            NumberOfAdditionalKeypads = numberOfAdditionalKeypads;

            GatewayPresent = gatewayPresent;
            RenvetiaOTCPresent = renvetiaOTCPresent;

            OpeningResponsibilityActive = openingResponsibilityActive;
            DayNightLockingActive = dayNightLockingActive;

            InitialConfigComplete = initialConfigComplete;
            PenaltyActive = penaltyActive;
            LoopAddresses = loopAddresses;
            ParallelModeActiveChannelA = parallelCodeActive;
            OpenCloseSequenceActive = openCloseSequenceActive;
            IsMasterKeypad = isMasterKeypad;

            NumberOfLocks = numberOfLocks;

            NumberOfAdditionalKeypads = numberOfAdditionalKeypads;

            OpeningResponsibilityReset = openingResponsibilityReset;
            ParallelModeUserSync = parallelCodeUserSync;
            InputTimeout = inputTimeout;
            // This passes through the clamping setter, so a delay below 10 is stored as 10.
            UnsecuredAlarmDelay = unsecuredAlarmDelay;
            UnsecuredAlarmDelayActive = unsecuredAlarmDelayActive;
        }

        /// <summary>
        /// Sets factory defaults: one lock, no extra keypads, this keypad as master, every feature
        /// flag off, an input timeout of 8 and an alarm delay of 10. Every lock slot gets a default
        /// AutoCloseTime and the INVALID lock type.
        /// </summary>
        public SystemConfiguration()
        {
            AutoCloseTimes = new List<AutoCloseTime>(Common.MAX_NUMBER_OF_LOCKS);

            for (int i = 0; i < Common.MAX_NUMBER_OF_LOCKS; i++)
                AutoCloseTimes.Add(new AutoCloseTime());

            AllLockTypes = new List<ConfigurationLock.LOCK_TYPES>(Common.MAX_NUMBER_OF_LOCKS);

            for (int i = 0; i < Common.MAX_NUMBER_OF_LOCKS; i++)
                AllLockTypes.Add(ConfigurationLock.LOCK_TYPES.INVALID);

            // A new bool array starts all false, so no lock has a signal box.
            _signalBoxAssigned = new bool[Common.MAX_NUMBER_OF_LOCKS];

            NumberOfLocks = 1;
            NumberOfAdditionalKeypads = 0;
            GatewayPresent = false;
            RenvetiaOTCPresent = false;
            OpeningResponsibilityActive = false;
            DayNightLockingActive = false;
            InitialConfigComplete = false;
            PenaltyActive = false;
            LoopAddresses = false;
            ParallelModeActiveChannelA = false;
            OpenCloseSequenceActive = false;
            IsMasterKeypad = true;
            OpeningResponsibilityReset = false;
            ParallelModeUserSync = false;
            InputTimeout = 8;
            UnsecuredAlarmDelay = 10;
            UnsecuredAlarmDelayActive = false;
        }

        /// <summary>
        /// The lock number is first reduced modulo Common.MAX_NUMBER_OF_LOCKS and only then
        /// compared with NumberOfLocks. For example, with five locks configured,
        /// Common.MAX_NUMBER_OF_LOCKS + 2 wraps to 2 and is accepted, while 6 stays 6 and throws.
        /// </summary>
        public void setSignalBoxAssigned(byte lockNo, bool hasSignalBox)
        {
            lockNo %= Common.MAX_NUMBER_OF_LOCKS;

            if (lockNo >= NumberOfLocks)
                throw new ArgumentOutOfRangeException("Lock number must not be greater than number of locks in the system");

            _signalBoxAssigned[lockNo] = hasSignalBox;
        }

        /// <summary>
        /// Uses the same wrap-then-check rule as setSignalBoxAssigned. Slots beyond NumberOfLocks
        /// keep their values but cannot be read here until the lock count grows.
        /// </summary>
        public bool getSignalBoxAssigned(byte lockNo)
        {
            lockNo %= Common.MAX_NUMBER_OF_LOCKS;

            if (lockNo >= NumberOfLocks)
                throw new ArgumentOutOfRangeException("Lock number must not be greater than number of locks in the system");

            return _signalBoxAssigned[lockNo];
        }

        /// <summary>
        /// Returns the AutoCloseTime entry held in the list after the same wrap-then-check of the
        /// lock number.
        /// </summary>
        public AutoCloseTime getAutoCloseTimeObj(byte lockNo)
        {
            lockNo %= Common.MAX_NUMBER_OF_LOCKS;

            if (lockNo >= NumberOfLocks)
                throw new ArgumentOutOfRangeException("Lock number must not be greater than number of locks in the system");

            return AutoCloseTimes[lockNo];
        }

        /// <summary>
        /// Uses the same check as getAutoCloseTimeObj, but returns only the entry's Time value.
        /// </summary>
        public ushort getAutoCloseTime(byte lockNo)
        {
            lockNo %= Common.MAX_NUMBER_OF_LOCKS;

            if (lockNo >= NumberOfLocks)
                throw new ArgumentOutOfRangeException("Lock number must not be greater than number of locks in the system");

            return AutoCloseTimes[lockNo].Time;
        }

        public ushort UnsecuredAlarmDelay
        {
            get
            {
                return _unsecuredAlarmDelay;
            }
            set
            {
                // Values below 10 are raised to 10 rather than rejected: setting 3 stores 10,
                // while setting 25 stores 25.
                if (value < 10)
                    _unsecuredAlarmDelay = 10;
                else
                    _unsecuredAlarmDelay = value;
            }
        }

        /// <summary>
        /// Values outside 1..15 throw before any handler runs, so
        /// listeners never see an invalid count.
        /// </summary>
        public byte NumberOfLocks
        {
            get
            {
                return _numberOfLocks;
            }
            set
            {
                if (value > Common.MAX_NUMBER_OF_LOCKS)
                    throw new ArgumentOutOfRangeException("Number of locks must be in range from 1 to " + Common.MAX_NUMBER_OF_LOCKS.ToString("0"));
                if (value < 1)
                    throw new ArgumentOutOfRangeException("Number of locks must be in range from 1 to " + Common.MAX_NUMBER_OF_LOCKS.ToString("0"));

                // Handlers run before _numberOfLocks is updated, so reading NumberOfLocks inside a
                // handler still yields the old count, and a handler that throws leaves the old
                // count in place.
                if (NumberOfLocksChanged != null)
                    // Notify Event Listeners that the number of locks changed.
                    this.NumberOfLocksChanged(this, new NoOfLocksChangedArgs(_numberOfLocks, value));

                _numberOfLocks = value;
            }
        }

        public byte NumberOfAdditionalKeypads
        {
            get
            {
                return _numberOfAdditionalKeypads;
            }
            set
            {
                // A byte cannot be negative, so only 0 and 1 pass; 2 and above throw.
                if (value > 1)
                    throw new ArgumentOutOfRangeException("Number additional keypads must be in range from 0 to " + 1.ToString("0"));

                _numberOfAdditionalKeypads = value;
            }
        }
    }
}
