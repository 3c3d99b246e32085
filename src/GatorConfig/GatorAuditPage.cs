/*
 * Parses one audit packet into four GatorAuditEntry objects, each taken from a 7-byte block
 * holding BCD month, day, year, hour and minute, then the audit code and user number. The
 * constructor allocates the array before filling it, so auditPageFromBuffer can later refill the
 * same page.
 */
using System;
using System.IO.Ports;
using GatorConfig;

namespace GatorConfig
{
    public class GatorAuditPage
    {
        public GatorAuditEntry[]	auditEntries;

        public const int AUDIT_ENTRIES_PER_PAGE = 4;

        public GatorAuditPage( byte[] packetBuffer )
        {
            this.auditEntries = new GatorAuditEntry[AUDIT_ENTRIES_PER_PAGE];

            auditPageFromBuffer(packetBuffer);
        }

        public bool auditPageFromBuffer(byte[] packetBuffer)
        {
            for (int i = 0; i < AUDIT_ENTRIES_PER_PAGE; i++)
            {
                this.auditEntries[i] = new GatorAuditEntry();

                try
                {
                    // Block i starts at 7 + 7i, so the last entry reads up to offset 34 and
                    // packetBuffer needs at least 35 bytes. The decoded two-digit year is offset
                    // by 0x7D0, i.e. 2000, and seconds are always 0.
                    this.auditEntries[i].dateTime = new DateTime(this.convert_bcd_to_dec(packetBuffer[(9 + (i * 7))]) + 0x7d0,
                        this.convert_bcd_to_dec(packetBuffer[7 + (i * 7)]),
                        this.convert_bcd_to_dec(packetBuffer[8 + (i * 7)]),
                        this.convert_bcd_to_dec(packetBuffer[10 + (i * 7)]),
                        this.convert_bcd_to_dec(packetBuffer[11 + (i * 7)]),0);
                }
                catch (Exception)
                {
                    // A BCD error decodes to 0xFF, which is an invalid month, day, hour or minute,
                    // so DateTime throws and the entry gets this fixed timestamp. The code and
                    // user bytes are still copied.
                    this.auditEntries[i].dateTime = new DateTime(2000, 1, 1, 0, 0, 0);

                }

                this.auditEntries[i].auditCode = packetBuffer[12 + (i * 7)];
                this.auditEntries[i].userPIN = packetBuffer[13 + (i * 7)];
            }

            return true;
        }

        /// <summary>
        /// Same packed-BCD decoding as GatorAuditCommon.helperBCDToDec: 0x23 gives 23, and any
        /// nibble above 9 gives 0xFF.
        /// </summary>
        private byte convert_bcd_to_dec(byte value)
        {
            byte nibble = (byte)(value >> 4);
            byte number;

            if (nibble > 9)
            {
                return 0xFF;
            }

            number = (byte)(nibble * 10);

            nibble = (byte)(value & 0xF);
            if (nibble > 9)
            {
                return 0xFF;
            }

            number = (byte)(number + nibble);

            return number;
        }


        private byte convert_dec_to_bcd(byte value)
        {
            if(value > 99)
                return 0xFF;

            return (byte) ( ((byte)(value / 10)) << 4 | ((byte)(value % 10)));
        }

    }
}
