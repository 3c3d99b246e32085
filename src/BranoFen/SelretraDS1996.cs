/*
 * Reads and writes the memory of 1-Wire devices with family code 0x0C through a DalSemi
 * PortAdapter, one 32-byte page at a time, and keeps a local 256 by 32 byte image in bArrMemory.
 * The array methods loop over page numbers, report integer progress percentages to an optional
 * callback, and call a page method for each page, stopping at the first page that returns false.
 * Each page method takes exclusive use of the adapter, finds the device (most by a family search,
 * some also matching a given 8-byte ROM), runs its bus exchange and releases the adapter before
 * each return. Reads fill rows of bArrMemory; writes copy a row out with helperGetPageFromArray
 * and send it through a scratchpad write, a status read and a copy command. The abstract base
 * holds the progress callback and flag set by its constructors, and can scan the bus for the first
 * ROM with an accepted family code.
 */
using System;
using System.Linq;
using System.Text;
using DalSemi.OneWire.Adapter;
using DalSemi.OneWire;
using System.Threading;
using BranoFen;

namespace BranoFen
{
    /// <summary>
    /// Reads store page i of the device in row i of bArrMemory, and the array writes send row i to
    /// page i, so device pages and image rows correspond one to one.
    /// </summary>
    public class SelretraDS1996Class : SelretraIbuttonClass
    {

        /// <summary>
        /// Always returns 0x0C, and the empty setter drops any assigned value, so the family
        /// targeting and ROM checks below cannot be pointed at another family at run time.
        /// </summary>
        public static byte bFamilycode { get { return 0x0C; } set { } }
        /// <summary>
        /// Local image of the device memory: 256 rows of 32 bytes, 8192 bytes in all, shared by
        /// every read and write method. Reads overwrite a row with bytes from the device and the
        /// array writes send rows from it, so callers fill it before writeArray and inspect it
        /// after readArray.
        /// </summary>
        public byte[,] bArrMemory = new byte[NumberOfPages, NumberOfBytesPerPage];
        public const int NumberOfPages = 256;
        public const int NumberOfBytesPerPage = 32;

        /// <summary>
        /// Shift that turns a page number into its byte address; 1 &lt;&lt; 5 is 32, the same as
        /// NumberOfBytesPerPage, so page 10 starts at 10 &lt;&lt; 5 = 320 (0x0140).
        /// </summary>
        private const int C_MEMORY_PAGE_OFFSET = 5;
        /// <summary>
        /// Command bytes sent as the first byte after addressing the device. READ_SCRATCHPAD and
        /// READ_STATUS share 0xAA, and COPY_SCRATCHPAD and WRITE_STATUS share 0x55, so the status
        /// read in the write methods sends the same byte as a scratchpad read would.
        /// </summary>
        private enum Commands : int
        {
            READ_MEMORY = 0xF0,
            WRITE_SCRATCHPAD = 0x0F,
            COPY_SCRATCHPAD = 0x55,
            READ_SCRATCHPAD = 0xAA,
            READ_STATUS = 0xAA,
            WRITE_STATUS = 0x55
        }

        public SelretraDS1996Class() : base()
        { }
        /// <summary>
        /// With a non-null callback the base turns progress reporting on; the parameterless
        /// constructor leaves it off, and the array methods then report nothing.
        /// </summary>
        public SelretraDS1996Class(System.Action<Int32> progressBarCallback) : base(progressBarCallback)
        { }

        /// <summary>
        /// Reads pages 0 through 77 from the device whose 8-byte ROM equals rom, with one readPage
        /// or readPageOverdrive call per page, each in its own exclusive session and device search.
        /// Returns false at the first page that fails, leaving earlier rows already updated and
        /// later rows untouched.
        /// </summary>
        public override bool readArray(PortAdapter adapter, bool overdrive, byte[] rom)
        {
            int i = 0;
            double percent = 0;
            byte[] patchedRom;
            // Fixed page count for this overload, so rows 78 to 255 of bArrMemory are neither read
            // nor written by the overloads that use it.
            int numberOfPages = 78;

            patchedRom = new byte[8];
            i = 0;
            while (i < numberOfPages)
            {
                if (showProgress)
                {
                    // The integer division happens before the conversion to double: page 39 of 78
                    // gives 3900 / 78 = 50, and the last page, 77, gives 7700 / 78 = 98, so this
                    // loop never reports 100.
                    percent = (i * 100) / numberOfPages;
                    if (progressBarCallback != null)
                        progressBarCallback((int)percent);
                }
                helperGetPageFromArray(bArrMemory, i);
                if (overdrive)
                {
                    // Overdrive and regular reads put the same 32 bytes into row i; they differ
                    // only in bus speed and in how the device is addressed.
                    if (!readPageOverdrive(i, adapter, rom))
                    {
                        return false;
                    }

                }
                else
                {
                    if (!readPage(i, adapter, rom))
                    {
                        return false;
                    }
                }
                i++;
            }
            return true;
        }
        /// <summary>
        /// Same 78-page loop as the override, but without a ROM to match: regular reads take the
        /// first device the family search returns, and overdrive reads address the bus without
        /// searching.
        /// </summary>
        public bool readArray(PortAdapter adapter, bool overdrive)
        {
            int i = 0;
            double percent = 0;
            byte[] whichDevice = new byte[8];
            int numberOfPages = 78;
            i = 0;
            while (i < numberOfPages)
            {
                if (showProgress)
                {
                    percent = (i * 100) / numberOfPages;
                    if (progressBarCallback != null)
                        progressBarCallback((int)percent);
                }
                helperGetPageFromArray(bArrMemory, i);
                if (overdrive)
                {
                    if (!readPageOverdrive(i, adapter))
                    {
                        return false;
                    }

                }
                else
                {
                    if (!readPage(i, adapter))
                    {
                        return false;
                    }
                }
                i++;
            }
            return true;
        }

        /// <summary>
        /// Reads the first numberOfPagesToRead pages of the device matching rom. The count must not
        /// exceed NumberOfPages, since the row clearing indexes bArrMemory[i, j] and throws
        /// IndexOutOfRangeException at row 256. A count of zero skips the loop and its division.
        /// </summary>
        public bool readArray(PortAdapter adapter, int numberOfPagesToRead, bool overdrive, byte[] rom)
        {
            int i = 0;
            double percent = 0;
            byte[] patchedDS1990Rom = new byte[8];
            i = 0;
            while (i < numberOfPagesToRead)
            {
                // Clears the row before reading it, so when readPage returns false the row holds
                // zeros rather than bytes from an earlier read.
                for (int j = 0; j < NumberOfBytesPerPage; j++)
                    bArrMemory[i, j] = (byte)0x00;
                if (showProgress)
                {
                    percent = (i * 100) / numberOfPagesToRead;
                    if (progressBarCallback != null)
                        progressBarCallback((int)percent);
                }
                helperGetPageFromArray(bArrMemory, i);
                if (overdrive)
                {
                    if (!readPageOverdrive(i, adapter, rom))
                    {
                        return false;
                    }

                }
                else
                {
                    if (!readPage(i, adapter, rom))
                    {
                        return false;
                    }
                }
                i++;
            }
            // Resets the progress display to 0 after a complete read whenever a callback exists,
            // even if showProgress is off.
            if (progressBarCallback != null)
                progressBarCallback((int)0);
            return true;
        }

        /// <summary>
        /// Variant without ROM matching that catches any exception from the page reads, calls
        /// EndExclusive and returns false. After a loop that finishes it also calls EndExclusive
        /// before returning true.
        /// </summary>
        public bool readArray(PortAdapter adapter, int numberOfPagesToRead, bool overdrive)
        {
            int i = 0;
            double percent = 0;
            byte[] patchedDS1990Rom = new byte[8];
            try
            {

                i = 0;
                while (i < numberOfPagesToRead)
                {
                    for (int j = 0; j < NumberOfBytesPerPage; j++)
                        bArrMemory[i, j] = (byte)0x00;
                    if (showProgress)
                    {
                        percent = (i * 100) / numberOfPagesToRead;
                        if (progressBarCallback != null)
                            progressBarCallback((int)percent);
                    }
                    helperGetPageFromArray(bArrMemory, i);
                    if (overdrive)
                    {
                        if (!readPageOverdrive(i, adapter))
                        {
                            return false;
                        }

                    }
                    else
                    {
                        if (!readPage(i, adapter))
                        {
                            return false;
                        }
                    }
                    i++;
                }
            }
            catch (Exception)
            {
                // Ends the exclusive session on the exception path, so a page read that throws
                // partway does not leave the adapter held for the next caller.
                adapter.EndExclusive();
                return false;
            }
            // Guarded by showProgress instead of a null test. The constructors set showProgress to
            // true only for a non-null callback, so this call is not made on null.
            if (showProgress)
                progressBarCallback((int)0);
            adapter.EndExclusive();
            return true;
        }

        /// <summary>
        /// Writes rows 0 to pagesToWrite - 1 of bArrMemory to the device matching rom, one page
        /// exchange each. Zero pages skips the loop, and with it the division, and returns true; a
        /// false from any page stops the loop at that page.
        /// </summary>
        public bool writeArray(PortAdapter adapter, int pagesToWrite, bool overdrive, byte[] rom)
        {
            int i = 0;
            double percent = 0;

            i = 0;
            while (i < pagesToWrite)
            {
                if (showProgress)
                {
                    percent = (i * 100) / pagesToWrite;
                    if (progressBarCallback != null)
                        progressBarCallback((int)percent);
                }
                if (overdrive)
                {
                    // helperGetPageFromArray gives the page method a new 32-byte copy of row i, so
                    // the write never changes bArrMemory.
                    if (!writePageOverdrive(helperGetPageFromArray(bArrMemory, i), i, adapter, rom))
                    {
                        return false;
                    }
                }
                else
                {
                    if (!writePage(helperGetPageFromArray(bArrMemory, i), i, adapter, rom))
                    {
                        return false;
                    }
                }
                i++;
            }
            return true;
        }

        /// <summary>
        /// As above, but each page goes to the first device the family search returns instead of to
        /// a matching ROM.
        /// </summary>
        public bool writeArray(PortAdapter adapter, int pagesToWrite, bool overdrive)
        {
            int i = 0;
            double percent = 0;

            i = 0;
            while (i < pagesToWrite)
            {
                if (showProgress)
                {
                    percent = (i * 100) / pagesToWrite;
                    if (progressBarCallback != null)
                        progressBarCallback((int)percent);
                }
                if (overdrive)
                {
                    if (!writePageOverdrive(helperGetPageFromArray(bArrMemory, i), i, adapter))
                    {
                        return false;
                    }
                }
                else
                {
                    if (!writePage(helperGetPageFromArray(bArrMemory, i), i, adapter))
                    {
                        return false;
                    }
                }
                i++;
            }
            return true;
        }

        /// <summary>
        /// Writes the fixed 78 pages, rows 0 to 77, to the device matching rom; rows from 78 upward
        /// are not sent.
        /// </summary>
        public override bool writeArray(PortAdapter adapter, bool overdrive, byte[] rom)
        {
            int i = 0;
            double percent = 0;

            int numberOfPages = 78;

            i = 0;
            while (i < numberOfPages)
            {
                if (showProgress)
                {
                    percent = (i * 100) / numberOfPages;
                    if (progressBarCallback != null)
                        progressBarCallback((int)percent);
                }
                if (overdrive)
                {
                    if (!writePageOverdrive(helperGetPageFromArray(bArrMemory, i), i, adapter,rom))
                    {
                        return false;
                    }
                }
                else
                {
                    if (!writePage(helperGetPageFromArray(bArrMemory, i), i, adapter,rom))
                    {
                        return false;
                    }
                }
                i++;
            }
            return true;
        }

        /// <summary>
        /// Form of the 78-page write without a ROM, using the first device the family search
        /// returns for every page.
        /// </summary>
        public bool writeArray(PortAdapter adapter, bool overdrive)
        {
            int i = 0;
            double percent = 0;
            int numberOfPages = 78;
            i = 0;
            while (i < numberOfPages)
            {
                if (showProgress)
                {
                    percent = (i * 100) / numberOfPages;
                    if (progressBarCallback != null)
                        progressBarCallback((int)percent);
                }
                if (overdrive)
                {
                    if (!writePageOverdrive(helperGetPageFromArray(bArrMemory, i), i, adapter))
                    {
                        return false;
                    }
                }
                else
                {
                    if (!writePage(helperGetPageFromArray(bArrMemory, i), i, adapter))
                    {
                        return false;
                    }
                }
                i++;
            }
            return true;
        }

        /// <summary>
        /// Reads the byte at a raw memory address from the first device of the family. Returns 0xFF
        /// without selecting anything when the search finds no device; otherwise the result is the
        /// first data byte that follows the READ_MEMORY address.
        /// </summary>
        public int readByte(int address, PortAdapter adapter)
        {
            byte bReturnValue;
            byte[] rom = new byte[8];
            // Exclusive use of the adapter is held from the search until the byte is read, and it
            // is released on both return paths.
            adapter.BeginExclusive(true);
            adapter.TargetFamily(bFamilycode);
            if (!adapter.GetFirstDevice(rom, 0))
            {
                adapter.EndExclusive();
                return 0xFF;
            }
            // Selects whichever device the family search returned first; with several such devices
            // on the bus, the others are not read.
            adapter.SelectDevice(rom, 0);
            adapter.PutByte((byte)Commands.READ_MEMORY);
            // The address goes out low byte first: address 0x0140 sends 0x40 and then 0x01. Only
            // the low 16 bits of address reach the device.
            byte bTemp = (byte)(address & 0xFF);
            adapter.PutByte(bTemp);
            bTemp = (byte)(address >> 8 & 0xFF);
            adapter.PutByte(bTemp);
            bReturnValue = (byte)adapter.GetByte();
            adapter.EndExclusive();
            return bReturnValue;
        }

        /// <summary>
        /// Reads page pageNumber from the device whose ROM equals rom into row pageNumber of
        /// bArrMemory. Returns false when the search yields no matching device.
        /// </summary>
        public bool readPage(int pageNumber, PortAdapter iButtonAdapter, byte[] rom)
        {
            byte[] byteArrRom = new byte[8];
            // Page 3 starts at 3 * 32 = 96 (0x60) and page 10 at 320 (0x0140); pages up to 255
            // stay below 8192 and fit in the two address bytes.
            int word_address = pageNumber * NumberOfBytesPerPage;
            iButtonAdapter.BeginExclusive(true);
            iButtonAdapter.TargetFamily(bFamilycode);

            // Walks the devices of the targeted family until one ROM equals rom. A ROM that does
            // not match is zeroed before the next search step, so when the search ends without a
            // match and leaves the buffer as it was, byteArrRom[0] is 0 and the family check below
            // rejects it.
            for (bool found = iButtonAdapter.GetFirstDevice(byteArrRom, 0); found; found = iButtonAdapter.GetNextDevice(byteArrRom, 0))
            {
                if (byteArrRom.SequenceEqual(rom))
                    break;
                else
                    for (int j = 0; j < 8; j++)
                        byteArrRom[j] = 0;
            }
            // A first byte of zero, or of another family, means no match was found, so the session
            // is released before returning false.
            if (byteArrRom[0] != bFamilycode)
            {
                iButtonAdapter.EndExclusive();
                return false;
            }
            // Selecting by the matched ROM lets this method read one chosen device when several of
            // the family are on the bus, unlike the overload without rom.
            iButtonAdapter.SelectDevice(byteArrRom, 0);
            iButtonAdapter.PutByte((byte)Commands.READ_MEMORY);
            byte bTemp = (byte)(word_address & 0xFF);
            iButtonAdapter.PutByte(bTemp);
            bTemp = (byte)((word_address >> 8) & 0xFF);
            iButtonAdapter.PutByte(bTemp);
            // The device sends bytes onward from the start address, so exactly 32 GetByte calls
            // fill one row and a page read never spills into the next row.
            for (int i = 0; i < NumberOfBytesPerPage; i++)
                bArrMemory[pageNumber, i] = (byte)iButtonAdapter.GetByte();
            iButtonAdapter.EndExclusive();
            return true;
        }
        /// <summary>
        /// Same read, but it selects the first device the family search returns instead of matching
        /// a ROM, and it fails only when the search finds none.
        /// </summary>
        public bool readPage(int pageNumber, PortAdapter iButtonAdapter)
        {
            byte[] byteArrRom = new byte[8];
            int word_address = pageNumber * NumberOfBytesPerPage;
            iButtonAdapter.BeginExclusive(true);
            iButtonAdapter.TargetFamily(bFamilycode);
            if (!iButtonAdapter.GetFirstDevice(byteArrRom, 0))
            {
                iButtonAdapter.EndExclusive();
                return false;
            }
            iButtonAdapter.SelectDevice(byteArrRom, 0);
            iButtonAdapter.PutByte((byte)Commands.READ_MEMORY);
            byte bTemp = (byte)(word_address & 0xFF);
            iButtonAdapter.PutByte(bTemp);
            bTemp = (byte)((word_address >> 8) & 0xFF);
            iButtonAdapter.PutByte(bTemp);
            for (int i = 0; i < NumberOfBytesPerPage; i++)
                bArrMemory[pageNumber, i] = (byte)iButtonAdapter.GetByte();
            iButtonAdapter.EndExclusive();
            return true;
        }

        /// <summary>
        /// Overdrive read of one page from the device matching rom. The ROM match and the family
        /// check work as in readPage, but the first ROM is tested in a do-while, because
        /// GetFirstDevice has already run and its failure has its own early return.
        /// </summary>
        public bool readPageOverdrive(int pageNumber, PortAdapter iButtonAdapter, byte[] rom)
        {
            byte[] byteArrRom = new byte[8];
            int word_address = pageNumber * NumberOfBytesPerPage;
            iButtonAdapter.BeginExclusive(true);
            iButtonAdapter.TargetFamily(bFamilycode);

            // An empty bus returns false here, before any ROM comparison.
            if (!iButtonAdapter.GetFirstDevice(byteArrRom, 0))
            {
                iButtonAdapter.EndExclusive();
                return false;
            }
            do
            {
                if (byteArrRom.SequenceEqual(rom))
                    break;
                else
                    for (int j = 0; j < 8; j++)
                        byteArrRom[j] = 0;
            } while (iButtonAdapter.GetNextDevice(byteArrRom, 0));
            if (byteArrRom[0] != bFamilycode)
            {
                iButtonAdapter.EndExclusive();
                return false;
            }
            // Instead of SelectDevice, the bus is reset at regular speed, the byte 0x3C is sent
            // and the adapter is switched to SPEED_OVERDRIVE before READ_MEMORY. Speed is left at
            // overdrive on return; the regular-speed methods do not set Speed themselves.
            iButtonAdapter.Speed = OWSpeed.SPEED_REGULAR;
            iButtonAdapter.Reset();
            iButtonAdapter.PutByte(0x3c);
            iButtonAdapter.Speed = OWSpeed.SPEED_OVERDRIVE;

            // From here the exchange matches readPage: the command, the address low byte then high
            // byte, and then 32 data bytes into row pageNumber.
            iButtonAdapter.PutByte((byte)Commands.READ_MEMORY);
            byte bTemp = (byte)(word_address & 0xFF);
            iButtonAdapter.PutByte(bTemp);
            bTemp = (byte)((word_address >> 8) & 0xFF);
            iButtonAdapter.PutByte(bTemp);
            for (int i = 0; i < NumberOfBytesPerPage; i++)
                bArrMemory[pageNumber, i] = (byte)iButtonAdapter.GetByte();
            iButtonAdapter.EndExclusive();
            return true;
        }
        /// <summary>
        /// Overdrive read without any device search: it only targets the family, then resets and
        /// switches speed as in the other overload, and reads into row pageNumber.
        /// </summary>
        public bool readPageOverdrive(int pageNumber, PortAdapter iButtonAdapter)
        {
            byte[] byteArrRom = new byte[8];
            int word_address = pageNumber * NumberOfBytesPerPage;
            try
            {
                // Exclusive use starts inside the try, so a failure in any bus call reaches the
                // catch with a session to release.
                iButtonAdapter.BeginExclusive(true);
                iButtonAdapter.TargetFamily(bFamilycode);
                iButtonAdapter.Speed = OWSpeed.SPEED_REGULAR;
                iButtonAdapter.Reset();
                iButtonAdapter.PutByte(0x3c);
                iButtonAdapter.Speed = OWSpeed.SPEED_OVERDRIVE;

                iButtonAdapter.PutByte((byte)Commands.READ_MEMORY);
                byte bTemp = (byte)(word_address & 0xFF);
                iButtonAdapter.PutByte(bTemp);
                bTemp = (byte)((word_address >> 8) & 0xFF);
                iButtonAdapter.PutByte(bTemp);
                for (int i = 0; i < NumberOfBytesPerPage; i++)
                    bArrMemory[pageNumber, i] = (byte)iButtonAdapter.GetByte();
            }
            catch (Exception)
            {
                iButtonAdapter.EndExclusive();
            }
            iButtonAdapter.EndExclusive();
            return true;
        }

        /// <summary>
        /// Writes one page to the device matching rom in three bus exchanges. The page bytes go to
        /// the scratchpad at the page address; the status read returns three bytes, of which the
        /// third is kept; and the copy command repeats the page address followed by that third
        /// byte. Each exchange after the first begins with a reset and a new SelectDevice, and a
        /// failed reset ends the write with false.
        /// </summary>
        public bool writePage(byte[] pageBuffer, int pageNumber, PortAdapter iButtonAdapter, byte[] rom)
        {
            byte bTemp, bCommandByte = 0;
            byte[] rom_to_select = new byte[8];
            // Checked before BeginExclusive, so a rejected page number returns false without
            // touching the adapter.
            if (pageNumber > NumberOfPages || pageNumber < 0)
                return false;
            iButtonAdapter.BeginExclusive(true);
            iButtonAdapter.TargetFamily(bFamilycode);
            // Same ROM-matching search as readPage; the zeroing lets the family check below detect
            // a search that found no match.
            for (bool found = iButtonAdapter.GetFirstDevice(rom_to_select, 0); found; found = iButtonAdapter.GetNextDevice(rom_to_select, 0))
            {
                if (rom_to_select.SequenceEqual(rom))
                    break;
                else
                    for (int j = 0; j < 8; j++)
                        rom_to_select[j] = 0;
            }
            if (rom_to_select[0] != bFamilycode)
            {
                iButtonAdapter.EndExclusive();
                return false;
            }
            iButtonAdapter.SelectDevice(rom_to_select, 0);
            //Write scratchpad//
            int word_address = pageNumber << C_MEMORY_PAGE_OFFSET;
            bTemp = (byte)Commands.WRITE_SCRATCHPAD;
            // The scratchpad target is the page start address, low byte first: page 2 sends 0x40
            // and then 0x00.
            iButtonAdapter.PutByte((byte)Commands.WRITE_SCRATCHPAD);
            bTemp = (byte)(word_address & 0xFF);
            iButtonAdapter.PutByte(bTemp);
            bTemp = (byte)(word_address >> 8 & 0xFF);
            iButtonAdapter.PutByte(bTemp);
            // Sends every byte of pageBuffer. The array methods pass the 32 bytes from
            // helperGetPageFromArray, so one full page goes to the scratchpad.
            foreach (byte item in pageBuffer)
                iButtonAdapter.PutByte(item);
            // block the bus and read for diql enabling.
            if (iButtonAdapter.Reset() <= 0)
            {
                iButtonAdapter.EndExclusive();
                return false;
            }
            // After the reset the device has to be addressed again before the next command, so the
            // matched ROM is selected a second time.
            iButtonAdapter.SelectDevice(rom_to_select, 0);
            //read transferstatus using Readstatus command
            iButtonAdapter.PutByte((byte)Commands.READ_STATUS);
            // The first two status bytes are read and dropped; only the third is needed for the
            // copy command.
            iButtonAdapter.GetByte();
            iButtonAdapter.GetByte();
            bCommandByte = (byte)iButtonAdapter.GetByte();
            // A reset result of zero or less ends the write with false before the copy command is
            // sent.
            if (iButtonAdapter.Reset() <= 0)
            {
                iButtonAdapter.EndExclusive();
                return false;
            }
            iButtonAdapter.SelectDevice(rom_to_select, 0);
            //copy scratchpad
            iButtonAdapter.PutByte((byte)Commands.COPY_SCRATCHPAD);
            bTemp = (byte)(word_address & 0xFF);
            iButtonAdapter.PutByte(bTemp);
            bTemp = (byte)(word_address >> 8 & 0xFF);
            iButtonAdapter.PutByte(bTemp);
            // The copy repeats the two address bytes used for the scratchpad write, then the third
            // byte from the status read, so the status read has to come before it.
            iButtonAdapter.PutByte(bCommandByte);
            iButtonAdapter.EndExclusive();
            // Sleeps 1 ms after the adapter is released, so consecutive page writes in writeArray
            // are at least that far apart.
            Thread.Sleep(1);
            return true;
        }

        /// <summary>
        /// Write without a ROM: the first device the family search returns gets the same scratchpad
        /// write, status read and copy sequence as writePage with a ROM.
        /// </summary>
        public bool writePage(byte[] pageBuffer, int pageNumber, PortAdapter iButtonAdapter)
        {
            byte bTemp, bCommandByte = 0;
            byte[] rom_to_select = new byte[8];
            if (pageNumber > NumberOfPages || pageNumber < 0)
                return false;
            iButtonAdapter.BeginExclusive(true);
            iButtonAdapter.TargetFamily(bFamilycode);

            if (!iButtonAdapter.GetFirstDevice(rom_to_select, 0))
            {
                iButtonAdapter.EndExclusive();
                return false;
            }
            // TargetFamily already limits the search to 0x0C, so this check only guards the
            // contents of the returned ROM buffer.
            if (rom_to_select[0] != bFamilycode)
            {
                iButtonAdapter.EndExclusive();
                return false;
            }
            iButtonAdapter.SelectDevice(rom_to_select, 0);
            //Write scratchpad//
            int word_address = pageNumber << C_MEMORY_PAGE_OFFSET;
            bTemp = (byte)Commands.WRITE_SCRATCHPAD;
            iButtonAdapter.PutByte((byte)Commands.WRITE_SCRATCHPAD);
            bTemp = (byte)(word_address & 0xFF);
            iButtonAdapter.PutByte(bTemp);
            bTemp = (byte)(word_address >> 8 & 0xFF);
            iButtonAdapter.PutByte(bTemp);
            foreach (byte item in pageBuffer)
                iButtonAdapter.PutByte(item);
            // block the bus and read for diql enabling.
            if (iButtonAdapter.Reset() <= 0)
            {
                iButtonAdapter.EndExclusive();
                return false;
            }
            iButtonAdapter.SelectDevice(rom_to_select, 0);
            //read transferstatus using Readstatus command
            iButtonAdapter.PutByte((byte)Commands.READ_STATUS);
            iButtonAdapter.GetByte();
            iButtonAdapter.GetByte();
            bCommandByte = (byte)iButtonAdapter.GetByte();
            if (iButtonAdapter.Reset() <= 0)
            {
                iButtonAdapter.EndExclusive();
                return false;
            }
            iButtonAdapter.SelectDevice(rom_to_select, 0);
            //copy scratchpad
            iButtonAdapter.PutByte((byte)Commands.COPY_SCRATCHPAD);
            bTemp = (byte)(word_address & 0xFF);
            iButtonAdapter.PutByte(bTemp);
            bTemp = (byte)(word_address >> 8 & 0xFF);
            iButtonAdapter.PutByte(bTemp);
            iButtonAdapter.PutByte(bCommandByte);
            iButtonAdapter.EndExclusive();
            Thread.Sleep(1);
            return true;
        }

        /// <summary>
        /// Overdrive form of writePage. After the ROM match it resets at regular speed, sends 0x3C
        /// and switches to overdrive in place of the first SelectDevice, then runs the scratchpad
        /// write, status read and copy sequence at overdrive speed.
        /// </summary>
        public bool writePageOverdrive(byte[] pageBuffer, int pageNumber, PortAdapter iButtonAdapter, byte[] rom)
        {
            byte bTemp, bCommandByte = 0;
            byte[] rom_to_select = new byte[8];
            if (pageNumber > NumberOfPages || pageNumber < 0)
                return false;
            iButtonAdapter.BeginExclusive(true);
            iButtonAdapter.TargetFamily(bFamilycode);
            for (bool found = iButtonAdapter.GetFirstDevice(rom_to_select, 0); found; found = iButtonAdapter.GetNextDevice(rom_to_select, 0))
            {
                if (rom_to_select.SequenceEqual(rom))
                    break;
                else
                    for (int j = 0; j < 8; j++)
                        rom_to_select[j] = 0;
            }
            if (rom_to_select[0] != bFamilycode)
            {
                iButtonAdapter.EndExclusive();
                return false;
            }
            iButtonAdapter.Speed = OWSpeed.SPEED_REGULAR;
            iButtonAdapter.Reset();
            iButtonAdapter.PutByte(0x3c);
            iButtonAdapter.Speed = OWSpeed.SPEED_OVERDRIVE;
            //Write scratchpad//
            int word_address = pageNumber << C_MEMORY_PAGE_OFFSET;
            bTemp = (byte)Commands.WRITE_SCRATCHPAD;
            iButtonAdapter.PutByte((byte)Commands.WRITE_SCRATCHPAD);
            bTemp = (byte)(word_address & 0xFF);
            iButtonAdapter.PutByte(bTemp);
            bTemp = (byte)(word_address >> 8 & 0xFF);
            iButtonAdapter.PutByte(bTemp);
            foreach (byte item in pageBuffer)
                iButtonAdapter.PutByte(item);
            // block the bus and read for diql enabling.
            if (iButtonAdapter.Reset() <= 0)
            {
                iButtonAdapter.EndExclusive();
                return false;
            }
            // The resets between the steps now run at overdrive speed, and the matched ROM is
            // selected explicitly for the status read and for the copy.
            iButtonAdapter.SelectDevice(rom_to_select, 0);
            //read transferstatus using Readstatus command
            iButtonAdapter.PutByte((byte)Commands.READ_STATUS);
            iButtonAdapter.GetByte();
            iButtonAdapter.GetByte();
            bCommandByte = (byte)iButtonAdapter.GetByte();
            if (iButtonAdapter.Reset() <= 0)
            {
                iButtonAdapter.EndExclusive();
                return false;
            }
            iButtonAdapter.SelectDevice(rom_to_select, 0);
            //copy scratchpad
            iButtonAdapter.PutByte((byte)Commands.COPY_SCRATCHPAD);
            bTemp = (byte)(word_address & 0xFF);
            iButtonAdapter.PutByte(bTemp);
            bTemp = (byte)(word_address >> 8 & 0xFF);
            iButtonAdapter.PutByte(bTemp);
            iButtonAdapter.PutByte(bCommandByte);
            iButtonAdapter.EndExclusive();
            Thread.Sleep(1);
            return true;
        }

        /// <summary>
        /// Overdrive write to the first device the family search returns, with the same speed
        /// switch and three-step sequence as the ROM-matching overload.
        /// </summary>
        public bool writePageOverdrive(byte[] pageBuffer, int pageNumber, PortAdapter iButtonAdapter)
        {
            byte bTemp, bCommandByte = 0;
            byte[] rom_to_select = new byte[8];
            if (pageNumber > NumberOfPages || pageNumber < 0)
                return false;
            iButtonAdapter.BeginExclusive(true);
            iButtonAdapter.TargetFamily(bFamilycode);
            if (!iButtonAdapter.GetFirstDevice(rom_to_select, 0))
            {
                iButtonAdapter.EndExclusive();
                return false;
            }
            if (rom_to_select[0] != bFamilycode)
            {
                iButtonAdapter.EndExclusive();
                return false;
            }
            iButtonAdapter.Speed = OWSpeed.SPEED_REGULAR;
            iButtonAdapter.Reset();
            iButtonAdapter.PutByte(0x3c);
            iButtonAdapter.Speed = OWSpeed.SPEED_OVERDRIVE;
            //Write scratchpad//
            int word_address = pageNumber << C_MEMORY_PAGE_OFFSET;
            bTemp = (byte)Commands.WRITE_SCRATCHPAD;
            iButtonAdapter.PutByte((byte)Commands.WRITE_SCRATCHPAD);
            bTemp = (byte)(word_address & 0xFF);
            iButtonAdapter.PutByte(bTemp);
            bTemp = (byte)(word_address >> 8 & 0xFF);
            iButtonAdapter.PutByte(bTemp);
            foreach (byte item in pageBuffer)
                iButtonAdapter.PutByte(item);
            // block the bus and read for diql enabling.
            if (iButtonAdapter.Reset() <= 0)
            {
                iButtonAdapter.EndExclusive();
                return false;
            }
            iButtonAdapter.SelectDevice(rom_to_select, 0);
            //read transferstatus using Readstatus command
            iButtonAdapter.PutByte((byte)Commands.READ_STATUS);
            iButtonAdapter.GetByte();
            iButtonAdapter.GetByte();
            bCommandByte = (byte)iButtonAdapter.GetByte();
            if (iButtonAdapter.Reset() <= 0)
            {
                iButtonAdapter.EndExclusive();
                return false;
            }
            iButtonAdapter.SelectDevice(rom_to_select, 0);
            //copy scratchpad
            iButtonAdapter.PutByte((byte)Commands.COPY_SCRATCHPAD);
            bTemp = (byte)(word_address & 0xFF);
            iButtonAdapter.PutByte(bTemp);
            bTemp = (byte)(word_address >> 8 & 0xFF);
            iButtonAdapter.PutByte(bTemp);
            iButtonAdapter.PutByte(bCommandByte);
            iButtonAdapter.EndExclusive();
            Thread.Sleep(1);
            return true;

        }

        /// <summary>
        /// Copies row pageNumber of source into a new 32-byte array, so later changes to the 2D
        /// array do not affect the copy. A pageNumber outside the first dimension of source throws
        /// IndexOutOfRangeException.
        /// </summary>
        public static byte[] helperGetPageFromArray(byte[,] source, int pageNumber)
        {
            byte[] temp = new byte[NumberOfBytesPerPage];
            for (int i = 0; i < NumberOfBytesPerPage; i++)
                temp[i] = source[pageNumber, i];
            return temp;
        }

        /// <summary>
        /// Same write, scratchpad, read and copy sequence for a single byte at a raw address. The
        /// third status byte is echoed in the copy command, as in writePage.
        /// </summary>
        public bool writeByte(byte writeByte, int address, PortAdapter iButtonAdapter)
        {
            byte[] rom = new byte[8];
            byte bTemp, bTransferStatus = 0;
            iButtonAdapter.BeginExclusive(true);
            iButtonAdapter.TargetFamily(bFamilycode);
            // Uses the first device of the family, and selects the same rom buffer for all three
            // steps.
            if (!iButtonAdapter.GetFirstDevice(rom, 0))
            {
                iButtonAdapter.EndExclusive();
                return false;
            }
            iButtonAdapter.SelectDevice(rom, 0);
            //Write scratchpad//
            iButtonAdapter.PutByte((byte)Commands.WRITE_SCRATCHPAD);
            // Unlike writePage, the address is used as given and not derived from a page number:
            // address 0x0145 sends 0x45 and then 0x01.
            bTemp = (byte)(address & 0xFF);
            iButtonAdapter.PutByte(bTemp);
            bTemp = (byte)(address >> 8 & 0xFF);
            iButtonAdapter.PutByte(bTemp);
            iButtonAdapter.PutByte(writeByte);
            // block the bus and read for diql enabling.
            if (iButtonAdapter.Reset() <= 0)
            {
                iButtonAdapter.EndExclusive();
                return false;
            }
            iButtonAdapter.SelectDevice(rom, 0);
            //read transferstatus using Readstatus command
            iButtonAdapter.PutByte((byte)Commands.READ_STATUS);
            iButtonAdapter.GetByte();
            iButtonAdapter.GetByte();
            bTransferStatus = (byte)iButtonAdapter.GetByte();
            if (iButtonAdapter.Reset() <= 0)
            {
                iButtonAdapter.EndExclusive();
                return false;
            }
            iButtonAdapter.SelectDevice(rom, 0);
            //copy scratchpad
            iButtonAdapter.PutByte((byte)Commands.COPY_SCRATCHPAD);
            bTemp = (byte)(address & 0xFF);
            iButtonAdapter.PutByte(bTemp);
            bTemp = (byte)(address >> 8 & 0xFF);
            iButtonAdapter.PutByte(bTemp);
            iButtonAdapter.PutByte(bTransferStatus);
            iButtonAdapter.EndExclusive();
            Thread.Sleep(1);
            return true;
        }


    }

 
    /// <summary>
    /// Base for the device classes. It holds the progress callback and the flag that the derived
    /// array methods read, a serial number limited to values below 0xFFFFFFFFFFFF, and a static bus
    /// scan for the first device with an accepted family code. Derived classes must supply the
    /// ROM-taking readArray and writeArray.
    /// </summary>
    public abstract class SelretraIbuttonClass
    {
        /// <summary>
        /// Receives the progress percentage, and is null when none was given, which the derived
        /// loops check before calling it.
        /// </summary>
        protected Action<Int32> progressBarCallback;
        private ulong serialNumber;
        /// <summary>
        /// The setter keeps only values below 0xFFFFFFFFFFFF and ignores the rest without an error:
        /// 0xFFFFFFFFFFFE is stored, while 0xFFFFFFFFFFFF and 0x1000000000000 leave the previous
        /// value in place.
        /// </summary>
        public ulong ulSerialNumber
        {
            get { return serialNumber; }
            set
            {
                if (value < 0xffffffffffff)
                    serialNumber = value;
            }
        }
        public struct RegistrationNumber
        {
            public ulong ulSerialNumber;
            public byte bFamilycode;
            public byte bCRC;
        };
        /// <summary>
        /// Both constructors assign this, so its value depends on whether a non-null callback was
        /// passed.
        /// </summary>
        protected bool showProgress = true;
        public abstract bool writeArray(PortAdapter adapter, bool overdrive, byte[] rom);
        public abstract bool readArray(PortAdapter adapter, bool overdrive, byte[] rom);
        /// <summary>
        /// Without a callback, progress reporting is off, and the derived loops skip their
        /// percentage arithmetic.
        /// </summary>
        public SelretraIbuttonClass()
        {
            showProgress = false;
            progressBarCallback = null;
        }
        /// <summary>
        /// Progress is turned on only for a non-null callback, so derived code that tests
        /// showProgress alone does not call a null delegate.
        /// </summary>
        public SelretraIbuttonClass(Action<Int32> progressBarCallback)
        {
            if (progressBarCallback != null)
            {
                showProgress = true;
            }
            else
                showProgress = false;
            this.progressBarCallback = progressBarCallback;
        }
        /// <summary>
        /// Family codes accepted by readFirstID; the DS1996 value is the same byte as the derived
        /// class's bFamilycode.
        /// </summary>
        private enum ValidFamilyCodes : byte
        {
            DS1996 = 0x0C,
            DS1990 = 0x01
        }
        /// <summary>
        /// Order does not matter here, because readFirstID tests RomID[0] against every entry.
        /// </summary>
        private static byte[] validFamilyCodes = { (byte)ValidFamilyCodes.DS1990,
                    (byte)ValidFamilyCodes.DS1996 };
        /// <summary>
        /// Returns the first ROM on the bus whose family byte is in validFamilyCodes, as uppercase
        /// hex in the order the bytes were read, family byte first: a ROM starting 0x0C, 0x1A gives
        /// a string starting "0C1A". Returns null for a null adapter, an empty bus, or no accepted
        /// family.
        /// </summary>
        public static string readFirstID(PortAdapter adapter)
        {
            byte[] RomID = new byte[8];
            StringBuilder strbuilderSerialNumRead = new StringBuilder();
            bool foundValidIbutton = false;
            // A null adapter returns before BeginExclusive, so there is no session to release.
            if (adapter == null)
                return null;
            adapter.BeginExclusive(true);
            // Clears any family targeting left by earlier calls, such as TargetFamily in the
            // derived methods, so the search enumerates devices of every family.
            adapter.TargetAllFamilies();        // Setup the adapter for a search
            adapter.SetSearchAllDevices();
            // Sets regular speed, since the overdrive methods of the derived class leave the
            // adapter at overdrive speed.
            adapter.Speed = OWSpeed.SPEED_REGULAR;     // Init for serialnumber retrival

            if (!adapter.GetFirstDevice(RomID, 0))
            {
                adapter.EndExclusive();
                return null;
            }
            // Each pass tests the ROM now in RomID, and GetNextDevice runs only when it did not
            // match, so when the loop exits on a match RomID still holds that device's ROM.
            do
            {
                foreach (byte item in validFamilyCodes)
                {
                    if (RomID[0] == item)
                        foundValidIbutton = true;
                }
            } while (!foundValidIbutton && adapter.GetNextDevice(RomID, 0));
            // The search ran out without an accepted family; the session is released and null
            // returned, as for an empty bus.
            if(!foundValidIbutton)
            {
                adapter.EndExclusive();         // Need to release the exclusive
                return null;
            }
            adapter.EndExclusive();         // Need to release the exclusive
            // All 8 ROM bytes are formatted, and X2 gives two uppercase digits per byte, so the
            // result is always 16 characters long.
            foreach (byte item in RomID)
                strbuilderSerialNumRead.Append(item.ToString("X2"));
            return strbuilderSerialNumRead.ToString();
        }

        /// <summary>
        /// Reports the version of the assembly that contains this class, not that of the calling
        /// program, as formatted by Version.ToString().
        /// </summary>
        public static string getVersion()
        {
            return System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
        }
    }
}
