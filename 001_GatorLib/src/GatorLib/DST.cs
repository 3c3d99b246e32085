namespace GatorLib
{
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComVisible(true)]
    public class DST
    {
        private byte _baseYear;
        private DSTTableEntry[] _dstTable;
        [CompilerGenerated]
        private bool _dSTEnabledField;
        [CompilerGenerated]
        private bool _northernHemisphereField;
        [CompilerGenerated]
        private bool _summerWinterNextField;
        [CompilerGenerated]
        private byte _lastChangedYearField;
        [CompilerGenerated]
        private bool _summerChangedField;
        [CompilerGenerated]
        private bool _winterChangedField;

        public DST()
        {
            // Offset from 2000, e.g. 2024 gives 24. The table is created before it is filled
            // because calculateDSTTable writes into existing entries.
            this._baseYear = (byte) (DateTime.Now.Year - 0x7d0);
            this.createEmptyDSTTable(this._baseYear);
            // Defaults to last Sunday of March at 02:00 for summer and last Sunday of October at
            // 03:00 for winter.
            this.calculateDSTTable(this._baseYear);
            this.DSTEnabled = false;
            this.NorthernHemisphere = true;
            this.SummerWinterNext = true;
            this.LastChangedYear = 0;
            this.SummerChanged = false;
            this.WinterChanged = false;
        }

        public DST(DSTTableEntry[] dstTable, bool dSTEnabled, bool northernHemisphere, bool summerWinterNext, byte lastChangedYear, bool summerChanged, bool winterChanged, byte baseYear)
        {
            if (dstTable == null)
            {
                throw new ArgumentNullException("dstTable");
            }
            // Exactly 0x23 (35) entries, one per year from the base year.
            if (dstTable.Length != 0x23)
            {
                throw new ArgumentException("DST table must be of length " + 0x23);
            }
            this._dstTable = dstTable;
            this.DSTEnabled = dSTEnabled;
            this.NorthernHemisphere = northernHemisphere;
            this.SummerWinterNext = summerWinterNext;
            this.LastChangedYear = lastChangedYear;
            this.SummerChanged = summerChanged;
            this.WinterChanged = winterChanged;
            // BaseYear takes a full year such as 2024, while baseYear here is a byte, so an offset
            // like 24 gives (byte)(24 - 2000) and wraps around.
            this.BaseYear = baseYear;
        }

        /// <summary>
        /// Entry i covers year 2000 + baseYear + i. Entry years are not updated here, so day checks
        /// use the year set when the entry was made.
        /// </summary>
        public void calculateDSTTable(byte baseYear)
        {
            for (int i = 0; i < 0x23; i++)
            {
                DateTime time = this.calculateDSTSummer(baseYear + 0x7d0 + i);
                DateTime time2 = this.calculateDSTWinter(baseYear + 0x7d0 + i);
                // Months are set after days, so a day is checked against the entry's previous
                // month. Days 1 to 31 suit any month up to 31 days.
                this._dstTable[i].DaySummer = (byte) time.Day;
                this._dstTable[i].DayWinter = (byte) time2.Day;
                this._dstTable[i].HourSummer = (byte) time.Hour;
                this._dstTable[i].HourWinter = (byte) time2.Hour;
                this._dstTable[i].MonthSummer = (byte) time.Month;
                this._dstTable[i].MonthWinter = (byte) time2.Month;
            }
        }

        /// <summary>
        /// Walks back from the last day of March to the first Sunday, the last Sunday of March,
        /// e.g. 31 March 2024 at 02:00.
        /// </summary>
        private DateTime calculateDSTSummer(int year)
        {
            DateTime time = DateTime.Now;
            for (int i = DateTime.DaysInMonth(year, 3); i > 0; i--)
            {
                time = new DateTime(year, 3, i, 2, 0, 0);
                if (time.DayOfWeek == DayOfWeek.Sunday)
                {
                    break;
                }
            }
            return time;
        }

        /// <summary>
        /// Last Sunday of October at 03:00, e.g. 27 October 2024.
        /// </summary>
        private DateTime calculateDSTWinter(int year)
        {
            DateTime time = DateTime.Now;
            for (int i = DateTime.DaysInMonth(year, 10); i > 0; i--)
            {
                time = new DateTime(year, 10, i, 3, 0, 0);
                if (time.DayOfWeek == DayOfWeek.Sunday)
                {
                    break;
                }
            }
            return time;
        }

        /// <summary>
        /// Reuses the existing array when there is one. Entries start at 1 January 00:00, with year
        /// offsets baseYear + i.
        /// </summary>
        public void createEmptyDSTTable(byte baseYear)
        {
            if (this._dstTable == null)
            {
                this._dstTable = new DSTTableEntry[0x23];
            }
            for (int i = 0; i < 0x23; i++)
            {
                // The byte year wraps if baseYear + i passes 255.
                this._dstTable[i] = new DSTTableEntry(1, 1, 0, 1, 1, 0, (byte) (baseYear + i));
            }
        }

        public DSTTableEntry[] getDSTTable() => 
            this._dstTable;

        public void setDSTTable(DSTTableEntry[] dstTable)
        {
            if (dstTable.Length != 0x23)
            {
                throw new ArgumentException("DST table must be of length " + 0x23);
            }
            // Stored by reference; only the length is checked.
            this._dstTable = dstTable;
        }

        public void setDSTTableEntry(byte entryNo, byte daySummer, byte monthSummer, byte hourSummer, byte dayWinter, byte monthWinter, byte hourWinter)
        {
            if (entryNo >= this._dstTable.Length)
            {
                throw new ArgumentOutOfRangeException("entryNo");
            }
            this._dstTable[entryNo].DaySummer = daySummer;
            this._dstTable[entryNo].MonthSummer = monthSummer;
            this._dstTable[entryNo].HourSummer = hourSummer;
            this._dstTable[entryNo].DayWinter = dayWinter;
            this._dstTable[entryNo].MonthWinter = monthWinter;
            this._dstTable[entryNo].HourWinter = hourWinter;
        }

        public void setDSTTableEntry(byte entryNo, DSTTableEntry entry)
        {
            if (entryNo >= this._dstTable.Length)
            {
                throw new ArgumentOutOfRangeException("entryNo");
            }
            // Replaces the entry object, so handlers attached to the old entry no longer get
            // changes for this slot.
            this._dstTable[entryNo] = entry;
        }

        public bool DSTEnabled
        {
            [CompilerGenerated]
            get => 
                this._dSTEnabledField;
            [CompilerGenerated]
            set
            {
                this._dSTEnabledField = value;
            }
        }

        /// <summary>
        /// Get returns the full year, e.g. offset 24 gives 2024; set takes the full year.
        /// </summary>
        public int BaseYear
        {
            get => 
                (this._baseYear + 0x7d0);
            set
            {
                // The value 1 set here is always overwritten by the line after it, so 0 gives
                // (byte)(-2000) wrapped.
                if (value == 0)
                {
                    this._baseYear = 1;
                }
                this._baseYear = (byte) (value - 0x7d0);
            }
        }

        public bool NorthernHemisphere
        {
            [CompilerGenerated]
            get => 
                this._northernHemisphereField;
            [CompilerGenerated]
            set
            {
                this._northernHemisphereField = value;
            }
        }

        public bool SummerWinterNext
        {
            [CompilerGenerated]
            get => 
                this._summerWinterNextField;
            [CompilerGenerated]
            set
            {
                this._summerWinterNextField = value;
            }
        }

        public byte LastChangedYear
        {
            [CompilerGenerated]
            get => 
                this._lastChangedYearField;
            [CompilerGenerated]
            set
            {
                this._lastChangedYearField = value;
            }
        }

        public bool SummerChanged
        {
            [CompilerGenerated]
            get => 
                this._summerChangedField;
            [CompilerGenerated]
            set
            {
                this._summerChangedField = value;
            }
        }

        public bool WinterChanged
        {
            [CompilerGenerated]
            get => 
                this._winterChangedField;
            [CompilerGenerated]
            set
            {
                this._winterChangedField = value;
            }
        }

        public class DSTTableEntry : INotifyPropertyChanged
        {
            private byte _dayWinter;
            private byte _daySummer;
            private byte _hourSummer;
            private byte _hourWinter;
            private byte _monthSummer;
            private byte _monthWinter;
            private byte _year;

            public event PropertyChangedEventHandler PropertyChanged;

            public DSTTableEntry()
            {
                this._year = 1;
                this.MonthSummer = 1;
                this.DaySummer = 1;
                this.HourSummer = 0;
                this.MonthWinter = 1;
                this.DayWinter = 1;
                this.HourWinter = 0;
            }

            public DSTTableEntry(byte daySummer, byte monthSummer, byte hourSummer, byte dayWinter, byte monthWinter, byte hourWinter, byte year)
            {
                this._year = year;
                this.MonthSummer = monthSummer;
                this.DaySummer = daySummer;
                this.HourSummer = hourSummer;
                this.MonthWinter = monthWinter;
                this.DayWinter = dayWinter;
                this.HourWinter = hourWinter;
            }

            private void OnPropertyChanged(string propertyName)
            {
                if (this.PropertyChanged != null)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
                }
            }

            public byte DaySummer
            {
                get => 
                    this._daySummer;
                set
                {
                    // The day must fit the month in that year, e.g. 29 is allowed in February only
                    // in leap years such as offset 24.
                    if ((value < 1) || (value > DateTime.DaysInMonth(this._year + 0x7d0, this._monthSummer)))
                    {
                        throw new ArgumentOutOfRangeException("DaySummer");
                    }
                    this._daySummer = value;
                    this.OnPropertyChanged("DaySummer");
                }
            }

            public byte MonthSummer
            {
                get => 
                    this._monthSummer;
                set
                {
                    if ((value > 12) || (value < 1))
                    {
                        throw new ArgumentOutOfRangeException("MonthSummer");
                    }
                    this._monthSummer = value;
                    this.OnPropertyChanged("MonthSummer");
                }
            }

            public byte HourSummer
            {
                get => 
                    this._hourSummer;
                set
                {
                    // Hours run 0 to 23.
                    if (value > 0x17)
                    {
                        throw new ArgumentOutOfRangeException("HourSummer");
                    }
                    this._hourSummer = value;
                    this.OnPropertyChanged("HourSummer");
                }
            }

            public byte DayWinter
            {
                get => 
                    this._dayWinter;
                set
                {
                    if ((value < 1) || (value > DateTime.DaysInMonth(this._year + 0x7d0, this._monthWinter)))
                    {
                        throw new ArgumentOutOfRangeException("DayWinter");
                    }
                    this._dayWinter = value;
                    this.OnPropertyChanged("DayWinter");
                }
            }

            public byte MonthWinter
            {
                get => 
                    this._monthWinter;
                set
                {
                    if ((value > 12) || (value < 1))
                    {
                        throw new ArgumentOutOfRangeException("MonthWinter");
                    }
                    this._monthWinter = value;
                    this.OnPropertyChanged("MonthWinter");
                }
            }

            public byte HourWinter
            {
                get => 
                    this._hourWinter;
                set
                {
                    if (value > 0x17)
                    {
                        throw new ArgumentOutOfRangeException("HourWinter");
                    }
                    this._hourWinter = value;
                    this.OnPropertyChanged("HourWinter");
                }
            }
        }
    }
}
