using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;

namespace GatorLib
{
    /// <summary>
    /// Settings for the whole lock system. Per-lock lists and the signal box array are always sized
    /// to MAX_NUMBER_OF_LOCKS, and NumberOfLocks only limits which indexes the per-lock accessors
    /// accept.
    /// </summary>
    public partial class SystemConfiguration
    {
        /// <summary>
        /// One entry per possible lock, not per configured lock. The array passed to the full
        /// constructor is stored as is, so the caller's array and this object see the same values.
        /// </summary>
        private bool[] _signalBoxAssigned;

        /// <summary>
        /// Always filled with MAX_NUMBER_OF_LOCKS entries by both constructors. Removing entries breaks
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
        /// Method to set the autoClose time for a given Lock
        /// </summary>
        /// <displayName>setAutoCloseTime</displayName>
        /// <category>AutoCloseTime</category>
        /// <param name="lockNo">the id of the lock to change the autoClose time for</param>
        /// <param name="autoCloseTime">the new auto close time</param>
        public void setAutoCloseTime(byte lockNo, ushort autoCloseTime)
        {
            // Unlike the other per-lock accessors, the lock number is not wrapped modulo
            // MAX_NUMBER_OF_LOCKS here. Any lockNo at or above NumberOfLocks throws.
            if (lockNo >= NumberOfLocks) throw new ArgumentOutOfRangeException("Lock number must not be greater than number of locks in the system");

            AutoCloseTimes[lockNo].Time = autoCloseTime;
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
