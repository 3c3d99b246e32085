/*
 * Computes and stores a daylight-saving table. For each of Common.DST_YEARS years counted from a
 * base year, it finds the last Sunday of March at 02:00 and the last Sunday of October at 03:00,
 * then writes their day, month and hour into the matching DSTTableEntry. Entries can also be set
 * one at a time. Each DSTTableEntry checks its fields and raises PropertyChanged on every accepted
 * change. Day values are checked against the entry's month and year, so the month has to hold a
 * valid value before its day is set.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace GatorLib
{
    [ComVisible(true)]
    public partial class DST
    {
        
        private byte _baseYear;

        /// <summary>
        /// Walks back from the month's last day and stops at the first Sunday, which gives the last
        /// Sunday of March at 02:00. If the 31st is a Thursday, the loop stops four days earlier,
        /// on the 27th. March has 31 days, so the loop always runs and tmp's first value is always
        /// replaced.
        /// </summary>
        private DateTime calculateDSTSummer(int year)
        {
            DateTime summerDST;
            int month = 3; // march
            DateTime tmp = DateTime.Now; // just to avoid compiler error

            int dayMonth = DateTime.DaysInMonth(year, month);
            for (int i = dayMonth; i > 0; i--)
            {
                tmp = new DateTime(year, month, i, 2, 0, 0);
                if (tmp.DayOfWeek == DayOfWeek.Sunday)
                {
                    break;
                }

            }
            summerDST = tmp;

            return summerDST;
        }

        /// <summary>
        /// Same backward walk as the summer case, but for October and at 03:00.
        /// </summary>
        private DateTime calculateDSTWinter(int year)
        {
            DateTime winterDST;
            int month = 10; // october
            DateTime tmp = DateTime.Now; //just to avoid compiler error

            int dayMonth = DateTime.DaysInMonth(year, month);
            for (int i = dayMonth; i > 0; i--)
            {
                tmp = new DateTime(year, month, i, 3, 0, 0);
                if (tmp.DayOfWeek == DayOfWeek.Sunday)
                {
                    break;
                }

            }
            winterDST = tmp;

            return winterDST;
        }

        public void calculateDSTTable(byte baseYear)
        {
            for (int i = 0; i < Common.DST_YEARS; i++)
            {
                // Years are 2000 + baseYear + i, so baseYear 5 at i = 2 computes year 2007. This
                // method does not store baseYear and does not change each entry's own year field.
                DateTime sDST = calculateDSTSummer(2000 + baseYear + i);
                DateTime wDST = calculateDSTWinter(2000 + baseYear + i);

                // Each field is copied from the computed DateTime, and the entry's setters still
                // run their range checks on it.
                _dstTable[i].DaySummer = (byte)sDST.Day;
                _dstTable[i].DayWinter = (byte)wDST.Day;
                _dstTable[i].HourSummer = (byte)sDST.Hour;
                _dstTable[i].HourWinter = (byte)wDST.Hour;
                _dstTable[i].MonthSummer = (byte)sDST.Month;
                _dstTable[i].MonthWinter = (byte)wDST.Month;
            }
        }

        /// <summary>
        /// Returns the table array itself, so edits to its entries change this DST.
        /// </summary>
        public DSTTableEntry[] getDSTTable()
        {
            return _dstTable;
        }

        /// <summary>
        /// Each month is set before its day, so the day is checked against the new month.
        /// </summary>
        public void setDSTTableEntry(byte entryNo, byte daySummer, byte monthSummer, byte hourSummer, byte dayWinter, byte monthWinter, byte hourWinter)
        {
            // Only entryNo is checked here. Any field setter below may still throw on an
            // out-of-range value, and the fields already set before it stay changed.
            if (entryNo >= _dstTable.Length)
            {
                throw new ArgumentOutOfRangeException("entryNo");
            }
            _dstTable[entryNo].MonthSummer = monthSummer;
            _dstTable[entryNo].DaySummer = daySummer;
            _dstTable[entryNo].HourSummer = hourSummer;
            _dstTable[entryNo].MonthWinter = monthWinter;
            _dstTable[entryNo].DayWinter = dayWinter;
            _dstTable[entryNo].HourWinter = hourWinter;
        }

        public class DSTTableEntry : INotifyPropertyChanged
        {
            private byte _daySummer;
            private byte _monthSummer;
            private byte _hourSummer;
            private byte _dayWinter;
            private byte _monthWinter;
            private byte _hourWinter;
            /// <summary>
            /// _year is an offset from 2000 that only the constructors set. It decides February's
            /// length when days are checked.
            /// </summary>
            private byte _year;
            public event PropertyChangedEventHandler PropertyChanged;

            private void OnPropertyChanged(string propertyName)
            {
                // The event is raised with the property's name only when at least one handler is
                // attached.
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
                }
            }

            public byte DaySummer
            {
                get { return _daySummer; }
                set
                {
                    // Accepts 1 up to the length of the summer month in year 2000 + _year. With
                    // _year 4 and month 2 the limit is 29; with _year 1 it is 28. A month of 0,
                    // the field's value before any month is set, makes DaysInMonth throw.
                    if ((value < 1) || (value > DateTime.DaysInMonth(_year + 2000, _monthSummer)))
                    {
                        throw new ArgumentOutOfRangeException("DaySummer");
                    }
                    else
                    {
                        _daySummer = value;
                        OnPropertyChanged("DaySummer");
                    }
                }
            }

            public byte MonthSummer
            {
                get { return _monthSummer; }
                set
                {
                    if ((value > 12) || (value < 1))
                    {
                        throw new ArgumentOutOfRangeException("MonthSummer");
                    }
                    else
                    {
                        _monthSummer = value;
                        OnPropertyChanged("MonthSummer");
                    }
                }
            }

            public byte HourSummer
            {
                get { return _hourSummer; }
                set
                {
                    // A byte cannot be negative, so only the upper bound of 23 needs checking.
                    if (value > 23)
                    {
                        throw new ArgumentOutOfRangeException("HourSummer");
                    }
                    else
                    {
                        _hourSummer = value;
                        OnPropertyChanged("HourSummer");
                    }
                }
            }

            public byte DayWinter
            {
                get { return _dayWinter; }
                set
                {
                    // Same rule as DaySummer, applied to the winter month.
                    if ((value < 1) || (value > DateTime.DaysInMonth(_year + 2000, _monthWinter)))
                    {
                        throw new ArgumentOutOfRangeException("DayWinter");
                    }
                    else
                    {
                        _dayWinter = value;
                        OnPropertyChanged("DayWinter");
                    }
                }
            }

            public byte MonthWinter
            {
                get { return _monthWinter; }
                set
                {
                    if ((value > 12) || (value < 1))
                    {
                        throw new ArgumentOutOfRangeException("MonthWinter");
                    }
                    else
                    {
                        _monthWinter = value;
                        OnPropertyChanged("MonthWinter");
                    }
                }
            }

            public byte HourWinter
            {
                get { return _hourWinter; }
                set
                {
                    if (value > 23)
                    {
                        throw new ArgumentOutOfRangeException("HourWinter");
                    }
                    else
                    {
                        _hourWinter = value;
                        OnPropertyChanged("HourWinter");
                    }
                }
            }

            public DSTTableEntry(byte daySummer, byte monthSummer, byte hourSummer,
            byte dayWinter, byte monthWinter, byte hourWinter, byte year)
            {
                // _year is set first, and each month before its day, because the day checks read
                // both.
                _year = year;
                MonthSummer = monthSummer;
                DaySummer = daySummer;
                HourSummer = hourSummer;
                MonthWinter = monthWinter;
                DayWinter = dayWinter;
                HourWinter = hourWinter;
            }

            public DSTTableEntry()
            {
                // Defaults both transitions to 1 January at hour 0 in year 2001, values that pass
                // every setter check.
                _year = 1;
                MonthSummer = 1;
                DaySummer = 1;
                HourSummer = 0;
                MonthWinter = 1;
                DayWinter = 1;
                HourWinter = 0;
            }
        }
    }
}
