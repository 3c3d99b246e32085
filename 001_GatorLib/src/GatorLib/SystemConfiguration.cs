using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;

namespace GatorLib
{
    /// <summary>
    /// Settings for the whole lock system. Per-lock lists and the signal box array are always sized
    /// to MAX_NO_OF_LOCKS, and NumberOfLocks only limits which indexes the per-lock accessors
    /// accept.
    /// </summary>
    [ComVisible(true)]
    public class SystemConfiguration
    {
        /// <summary>
        /// One entry per possible lock, not per configured lock. The array passed to the full
        /// constructor is stored as is, so the caller's array and this object see the same values.
        /// </summary>
        private bool[] _signalBoxAssigned;

        /// <summary>
        /// Always filled with MAX_NO_OF_LOCKS entries by both constructors. Removing entries breaks
        /// the index lookups in the per-lock accessors.
        /// </summary>
        public List<AutoCloseTime> AutoCloseTimes;

        private byte _numberOfLocks;

        /// <summary>
        /// One lock type per possible lock. The default constructor fills every slot with the value
        /// 255.
        /// </summary>
        public List<ConfigurationLock.LOCK_TYPES> AllLockTypes; 
        
        private byte _numberOfAdditionalKeypads;

        private byte _inputTimeout;
        
        //event handler for NumberOfLocksChanged
        public delegate void NumberOfLocksChangedEvent(object source, NoOfLocksChangedArgs e);

        /// <summary>
        /// Raised from the NumberOfLocks setter before the new value is stored, so a handler that
        /// reads NumberOfLocks still sees the old count. It is raised even when the new value
        /// equals the old one.
        /// </summary>
        public event NumberOfLocksChangedEvent NumberOfLocksChanged;

        public ushort UnsecuredAlarmDelay { get; set; }

        public bool GatewayPresent { get; set; }
        public bool RenvetiaOTCPresent { get; set; }
        public bool OpeningResponsibilityActive { get; set; }
        public bool OpeningResponsibilityReset { get; set; }
        public bool DayNightLockingActive { get; set; }
        public bool InitialConfigComplete { get; set; }
        public bool PenaltyActive { get; set; }
        public bool LoopAddresses { get; set; }
        public bool ParallelModeActiveChannelA { get; set; }
        public bool ParallelModeActiveChannelB { get; set; }
        public bool ParallelModeUserSync { get; set; }
        public bool ParallelModeLoopAddresses { get; set; }
        public bool OpenCloseSequenceActive { get; set; }
        public bool IsMasterKeypad { get; set; }
        public bool UnsecuredAlarmDelayActive { get; set; }

        public bool TimeDelayDualMode { get; set; }

        public bool RedundancyCheck { get; set; }

        /// <summary>
        /// Values outside MIN_NO_OF_LOCKS..MAX_NO_OF_LOCKS throw before any handler runs, so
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
                if (value > ComponentConstants.MAX_NO_OF_LOCKS)
                {
                    throw new ArgumentOutOfRangeException("Number of locks must be in range from 1 to " + ComponentConstants.MAX_NO_OF_LOCKS.ToString("0"));
                }
                if(value < ComponentConstants.MIN_NO_OF_LOCKS)
                {
                    throw new ArgumentOutOfRangeException("Number of locks must be in range from 1 to " + ComponentConstants.MAX_NO_OF_LOCKS.ToString("0"));
                }
                // The event fires before the assignment below. A handler that throws leaves
                // _numberOfLocks unchanged.
                if(NumberOfLocksChanged != null)
                    NumberOfLocksChanged(this, new NoOfLocksChangedArgs(_numberOfLocks, value));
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
                // Only the upper bound is checked, because a byte cannot be negative, so 0
                // additional keypads is allowed.
                if(value > ComponentConstants.MAX_NO_OF_KEYPADS)
                {
                    throw new ArgumentOutOfRangeException("Number additional keypads must be in range from 0 to " + ComponentConstants.MAX_NO_OF_KEYPADS.ToString("0"));
                }
                _numberOfAdditionalKeypads = value;
            }
        }

        /// <summary>
        /// The timeout never goes below 8. A value of 0 through 8 is stored as 8, and 9 upward is
        /// stored unchanged.
        /// </summary>
        public byte InputTimeout
        {
            get
            {
                return _inputTimeout;
            }
            set
            {
                if (value <= 8)
                {
                    _inputTimeout = 8;
                }
                else
                {
                    _inputTimeout = value;
                }
            }
        }

        /// <summary>
        /// All three arrays must have exactly MAX_NO_OF_LOCKS entries, whatever numberOfLocks says.
        /// The lock count is checked by the NumberOfLocks setter, so it must fall between
        /// MIN_NO_OF_LOCKS and MAX_NO_OF_LOCKS or construction throws.
        /// </summary>
        public SystemConfiguration(ushort[] autoCloseTimes, ConfigurationLock.LOCK_TYPES[] lockTypes, bool[] signalBoxAssigned, byte numberOfLocks, byte numberOfAdditionalKeypads, bool gatewayPresent, bool renvetiaOTCPresent, bool openingResponsibilityActive, bool openingResponsibilityReset, bool dayNightLockingActive, bool initialConfigComplete, bool penaltyActive, bool loopAddresses, bool parallelCodeActive, bool parallelCodeUserSync, bool openCloseSequenceActive, bool isMasterKeypad, byte inputTimeout, ushort unsecuredAlarmDelay, bool unsecuredAlarmDelayActive)
        {
            if (autoCloseTimes == null) throw new ArgumentNullException("autoCloseTimes");
            if (lockTypes == null) throw new ArgumentNullException("lockTypes");
            if (signalBoxAssigned == null) throw new ArgumentNullException("signalBoxAssigned");
            if (autoCloseTimes.Length != ComponentConstants.MAX_NO_OF_LOCKS) throw new ArgumentException("Auto close times array must be of length " + ComponentConstants.MAX_NO_OF_LOCKS);
            if (lockTypes.Length != ComponentConstants.MAX_NO_OF_LOCKS) throw new ArgumentException("Lock types array must be of length " + ComponentConstants.MAX_NO_OF_LOCKS);
            if (signalBoxAssigned.Length != ComponentConstants.MAX_NO_OF_LOCKS) throw new ArgumentException("Signal box assignment array must be of length " + ComponentConstants.MAX_NO_OF_LOCKS);

            AutoCloseTimes = new List<AutoCloseTime>(ComponentConstants.MAX_NO_OF_LOCKS);
            for (int i = 0; i < autoCloseTimes.Length; i++)
            {
                AutoCloseTimes.Add(new AutoCloseTime(autoCloseTimes[i]));
            }

            AllLockTypes = new List<ConfigurationLock.LOCK_TYPES>(ComponentConstants.MAX_NO_OF_LOCKS);
            for (int i = 0; i < lockTypes.Length; i++)
            {
                AllLockTypes.Add(lockTypes[i]);
            }

            _signalBoxAssigned = signalBoxAssigned;

            // Assigning the lock count raises NumberOfLocksChanged, but no handler can be attached
            // yet during construction.
            NumberOfLocks = numberOfLocks;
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
            // The lock count and keypad count are assigned a second time here. Each assignment
            // goes through the same range checks.
            NumberOfLocks = numberOfLocks;
            NumberOfAdditionalKeypads = numberOfAdditionalKeypads;
            OpeningResponsibilityReset = openingResponsibilityReset;
            ParallelModeUserSync = parallelCodeUserSync;
            InputTimeout = inputTimeout;
            UnsecuredAlarmDelay = unsecuredAlarmDelay;
            UnsecuredAlarmDelayActive = unsecuredAlarmDelayActive;
        }

        /// <summary>
        /// The defaults give one lock, no extra keypads and the minimum input timeout. Every
        /// auto-close time is 0 and every lock type slot holds 255.
        /// </summary>
        public SystemConfiguration()
        {
            AutoCloseTimes = new List<AutoCloseTime>(ComponentConstants.MAX_NO_OF_LOCKS);
            for (int i = 0; i < ComponentConstants.MAX_NO_OF_LOCKS; i++)
            {
                AutoCloseTimes.Add( new AutoCloseTime());
            }

            AllLockTypes = new List<ConfigurationLock.LOCK_TYPES>(ComponentConstants.MAX_NO_OF_LOCKS);
            for (int i = 0; i < ComponentConstants.MAX_NO_OF_LOCKS; i++)
            {
                AllLockTypes.Add((ConfigurationLock.LOCK_TYPES)255);
            }

            _signalBoxAssigned = new bool[ComponentConstants.MAX_NO_OF_LOCKS];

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
            UnsecuredAlarmDelay = 0;
            UnsecuredAlarmDelayActive = false;
        }
        /// <summary>
        /// Method to set the autoClose time for a given Lock
        /// </summary>
        /// <displayName>setAutoCloseTime</displayName>
        /// <category>AutoCloseTime</category>
        /// <param name="lockNo">the id of the lock to change the autoClose time for</param>
        /// <param name="autoCloseTime">the new auto close time</param>
        public void setAutoCloseTime(byte lockNo, ushort autoCloseTime)
        {
            // Unlike the other per-lock accessors, the lock number is not wrapped modulo
            // MAX_NO_OF_LOCKS here. Any lockNo at or above NumberOfLocks throws.
            if (lockNo >= NumberOfLocks) throw new ArgumentOutOfRangeException("Lock number must not be greater than number of locks in the system");

            AutoCloseTimes[lockNo].Time = autoCloseTime;
        }

        public void setSignalBoxAssigned(byte lockNo, bool hasSignalBox)
        {
            // The lock number is wrapped before the check. With MAX_NO_OF_LOCKS at 30, lockNo 31
            // becomes 1 and is accepted if at least two locks are configured.
            lockNo %= ComponentConstants.MAX_NO_OF_LOCKS;
            if(lockNo >= NumberOfLocks) throw new ArgumentOutOfRangeException("Lock number must not be greater than number of locks in the system");

            _signalBoxAssigned[lockNo] = hasSignalBox;
        }

        public bool getSignalBoxAssigned(byte lockNo)
        {
            lockNo %= ComponentConstants.MAX_NO_OF_LOCKS;
            if(lockNo >= NumberOfLocks) throw new ArgumentOutOfRangeException("Lock number must not be greater than number of locks in the system");

            return _signalBoxAssigned[lockNo];
        }

        /// <summary>
        /// Returns the shared AutoCloseTime instance, so changing its Time changes the
        /// configuration directly.
        /// </summary>
        public AutoCloseTime getAutoCloseTimeObj(byte lockNo)
        {
            lockNo %= ComponentConstants.MAX_NO_OF_LOCKS;
            if (lockNo >= NumberOfLocks) throw new ArgumentOutOfRangeException("Lock number must not be greater than number of locks in the system");

            return AutoCloseTimes[lockNo];
        }


        public ushort getAutoCloseTime(byte lockNo)
        {
            lockNo %= ComponentConstants.MAX_NO_OF_LOCKS;
            if (lockNo >= NumberOfLocks) throw new ArgumentOutOfRangeException("Lock number must not be greater than number of locks in the system");

            return AutoCloseTimes[lockNo].Time;
        }

        /// <summary>
        /// A mutable holder around one auto-close value, so a reference to it can be handed out and
        /// edited in place.
        /// </summary>
        public class AutoCloseTime
        {
            private ushort _autoCloseTime;

            public ushort Time
            {
                get
                {
                    return _autoCloseTime;
                }
                set
                {
                    _autoCloseTime = value;
                }
            }

            public AutoCloseTime()
            {
                Time = 0;
            }

            public AutoCloseTime(ushort autoCloseTime)
            {
                Time = autoCloseTime;
            }
        }

        //EventArgs extension to store old and new values in an event
        public class NoOfLocksChangedArgs : EventArgs
        {
            public byte NewNumberOfLocks;
            public byte OldNumberOfLocks;

            public NoOfLocksChangedArgs(byte oldNumberOfLocks, byte newNumberOfLocks)
            {
                NewNumberOfLocks = newNumberOfLocks;
                OldNumberOfLocks = oldNumberOfLocks;
            }

        }
    }
}
