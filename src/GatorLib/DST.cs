/*
 * Holds daylight-saving settings over Common.DST_YEARS years: a table with one entry per year from
 * a base year kept as an offset from 2000, plus enable, hemisphere and change-tracking flags. The
 * parameterless constructor takes the base year from the current date and fills the table with
 * placeholder entries. It then passes that base year to calculateDSTTable. The other constructor
 * adopts a caller-supplied table.
 */
namespace GatorLib
{
    using System;
    using System.ComponentModel;
    using System.Runtime.InteropServices;

    public partial class DST
    {
        private DSTTableEntry[] _dstTable;

        public DST()
        {
            // An offset fits a byte only for years 2000 through 2255; e.g. 2024 gives 24.
            this._baseYear = (byte) (DateTime.Now.Year - 2000);
            this.createEmptyDSTTable(this._baseYear);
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
            // Exactly one entry per year from the base year.
            if (dstTable.Length != Common.DST_YEARS)
            {
                throw new ArgumentException("DST table must be of length " + Common.DST_YEARS);
            }
            this._dstTable = dstTable;
            this.DSTEnabled = dSTEnabled;
            this.NorthernHemisphere = northernHemisphere;
            this.SummerWinterNext = summerWinterNext;
            this.LastChangedYear = lastChangedYear;
            this.SummerChanged = summerChanged;
            this.WinterChanged = winterChanged;
            // baseYear is the offset from 2000, e.g. 24 for 2024, as the page stores it.
            this._baseYear = baseYear;
        }

        /// <summary>
        /// Reuses an existing table array instead of allocating. Every slot is overwritten with the
        /// same placeholder fields and year offset baseYear + i; e.g. base 24 gives 24, 25 and so
        /// on, with the byte cast wrapping past 255.
        /// </summary>
        public void createEmptyDSTTable(byte baseYear)
        {
            if (this._dstTable == null)
            {
                this._dstTable = new DSTTableEntry[Common.DST_YEARS];
            }
            for (int i = 0; i < Common.DST_YEARS; i++)
            {
                this._dstTable[i] = new DSTTableEntry(1, 1, 0, 1, 1, 0, (byte) (baseYear + i));
            }
        }

        /// <summary>
        /// Adopts the array itself; the exact-length rule keeps createEmptyDSTTable and per-year
        /// indexing in range.
        /// </summary>
        public void setDSTTable(DSTTableEntry[] dstTable)
        {
            if (dstTable.Length != Common.DST_YEARS)
            {
                throw new ArgumentException("DST table must be of length " + Common.DST_YEARS);
            }
            this._dstTable = dstTable;
        }

        public void setDSTTableEntry(byte entryNo, DSTTableEntry entry)
        {
            if (entryNo >= this._dstTable.Length)
            {
                throw new ArgumentOutOfRangeException("entryNo");
            }
            this._dstTable[entryNo] = entry;
        }

        public bool DSTEnabled { get; set; }

        public int BaseYear
        {
            get => 
                (this._baseYear + 2000);
            set
            {
                // 0 falls back to offset 1, i.e. 2001.
                if (value == 0)
                {
                    this._baseYear = 1;
                }
                else
                {
                    // The cast wraps outside 2000–2255, e.g. 1999 gives 255, and the table is not
                    // rebuilt for the new base.
                    this._baseYear = (byte) (value - 2000);
                }
            }
        }

        public bool NorthernHemisphere { get; set; }

        public bool SummerWinterNext { get; set; }

        public byte LastChangedYear { get; set; }

        //true if summer entry was changed in the meantime (no update necessary)
        public bool SummerChanged { get; set; }

        //true if winter entry was changed in the meantime
        public bool WinterChanged { get; set; }
    }
}
