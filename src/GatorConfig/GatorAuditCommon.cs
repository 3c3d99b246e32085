/*
 * Decodes device audit records into GatorAuditEntry objects and presents them. bufferToArray
 * parses a two-dimensional byte buffer of BCD timestamps plus code, user and parameter bytes, and
 * helperBCDToDec validates every time field for it. auditPagesToArray flattens entries that
 * GatorAuditPage has already parsed. auditCodeToString turns a code into display text from a
 * ResourceManager, and saveAudit writes entries to a comma-separated file. All of these methods
 * are static and share no state; GatorAuditEntry is the record type they pass between each other.
 */
using System;
using System.Globalization;
using System.IO;
using System.Collections;
using GatorConfig;
using System.Resources;
using System.Security.AccessControl;
using System.Text;

namespace GatorConfig
{
    /// <summary>
    /// Mutable record filled field by field: bufferToArray sets every field, while GatorAuditPage
    /// sets only dateTime, auditCode and userPIN, leaving index and parameter at 0.
    /// </summary>
    public class GatorAuditEntry
    {
        public byte		auditCode;
        public DateTime dateTime;
        public byte		userPIN;
        /// <summary>
        /// Running position of the entry across all rows in bufferToArray, from 0 to 999.
        /// </summary>
        public int      index;
        /// <summary>
        /// Raw extra byte widened to int; saveAudit does not write it out.
        /// </summary>
        public int      parameter;

        public GatorAuditEntry()
        {
        }
    }

    public class GatorAuditCommon
    {
        /// <summary>
        /// Members have distinct, non-sequential values that all fit in 16 bits, so casting an
        /// arbitrary number can produce a value that names no member.
        /// </summary>
        public enum GatorAuditSoftwareLevels
        {
            NONE = 0x0,
            AUDIT = 0xBEEF,
            Level10 = 1,
            Level20 = 2,
            Level30 = 3,
            Level30_GATEWAY = 0xAAAA,
            GATEWAY_UNIVERSAL = 0xAAAB,
            UNIVERSAL = 0xAAbb,
            Level30_1_Service = 0xB9C3,
            Level10_1 = 0x0011,
            Level20_1 = 0x0021,
            Level30_1 = 0x0031,
            Level30_1_GATEWAY = 0xA31,
            Level20_1_GATEWAY = 0xA21,
            Level10_1_GATEWAY = 0xA11,
            Level_C = 0xABCD,
            RENVETIA_OTC = 0xB0A1,
            Level_C_GATEWAY = 0xABCA
        }

        /// <summary>
        /// Private, so the class cannot be instantiated from outside and its members are used
        /// statically.
        /// </summary>
        private GatorAuditCommon( ResourceManager resourceManager )
        {
        }


        /// <summary>
        /// Most codes map to a resource key looked up through the supplied ResourceManager, so the
        /// text follows that manager's culture. A null resourceManager throws
        /// NullReferenceException for every code except the two that return hard-coded text.
        /// </summary>
        public static string auditCodeToString(byte auditCode, ResourceManager resourceManager)
        {
            switch (auditCode)
            {
                // These two codes return fixed English text and never touch the resource manager.
                case 0xF5:
                    return "Parallel mode activated";
                case 0xF4:
                    return "Parallel mode deactivated";
                case 0xD0:
                    return resourceManager.GetString("auditSilentAlarmTriggered");
                case 0xD1:
                    return resourceManager.GetString("auditBatteryLow");
                case 0xD2:
                    return resourceManager.GetString("auditSecondDualCode");
                case 0xD3:
                    return resourceManager.GetString("auditUserCodeLifetimeStart");
                case 0xD4:
                    return resourceManager.GetString("auditUserCodeDeleted");
                case 0x52:
                    return resourceManager.GetString("auditTDStart");
                case 0xFE:
                    return resourceManager.GetString("auditLockReset");
                case 0x00:
                    return resourceManager.GetString("auditAddUser");
                case 0x64:
                    return resourceManager.GetString("auditUserAdded");
                case 0x01:
                    return resourceManager.GetString("auditChangeCode");
                case 0x65:
                    return resourceManager.GetString("auditCodeChanged");
                case 0x02:
                    return resourceManager.GetString("auditDeleteUser");
                case 0x66:
                    return resourceManager.GetString("auditUserDeleted");
                case 0x15:
                    return resourceManager.GetString("auditChangeTimeDelay");
                case 0x79:
                    return resourceManager.GetString("auditTimeDelayChanged");
                case 0x41:
                    return resourceManager.GetString("auditUploadConfiguration");
                case 0xA5:
                    return resourceManager.GetString("auditConfigurationUploaded");
                case 0x42:
                    return resourceManager.GetString("auditDownloadConfiguration");
                case 0xA6:
                    return resourceManager.GetString("auditConfigurationDownloaded");
                case 0x16:
                    return resourceManager.GetString("auditActivateProfile");
                case 0x7A:
                    return resourceManager.GetString("auditProfileActivated");
                case 0x17:
                    return resourceManager.GetString("auditDeactivateProfile");
                case 0x7B:
                    return resourceManager.GetString("auditProfileDeactivated");
                case 0x1E:
                    return resourceManager.GetString("auditActivateIO");
                case 0x82:
                    return resourceManager.GetString("auditIOActivated");
                case 0x1F:
                    return resourceManager.GetString("auditDeactivateIO");
                case 0x83:
                    return resourceManager.GetString("auditIODeactivated");
                case 0x04:
                    return resourceManager.GetString("auditActivateAccessLock");
                case 0x68:
                    return resourceManager.GetString("auditAccessLockActivated");
                case 0xCA:
                    return resourceManager.GetString("auditKeyboardOpened");
                case 0xCB:
                    return resourceManager.GetString("auditKeyboardAuthorized");
                case 0x63:
                    return resourceManager.GetString("auditAuthorizeKeyboard");
                case 0xCD:
                    return resourceManager.GetString("auditWrongCode");
                case 0xCE:
                    return resourceManager.GetString("auditMotorError");
                case 0xCF:
                    return resourceManager.GetString("auditLockLocked");
                case 0xCC:
                    return resourceManager.GetString("auditKeyboardPOR");
                case 0xC9:
                    return resourceManager.GetString("auditLockOpened");
                case 0xC8:
                    return resourceManager.GetString("auditLockClosed");
                case 0x43:
                    return resourceManager.GetString("auditReadAudits");
                case 0xA7:
                    return resourceManager.GetString("auditAuditsRead");
                case 0x3D:
                    return resourceManager.GetString("auditSetRTC");
                case 0xA1:
                    return resourceManager.GetString("auditRTCSet");
                case 0x51:
                    return resourceManager.GetString("auditAuditPageRead");
                case 0x50:
                    return resourceManager.GetString("auditConfigPageUpload");
                case 0xB4:
                    return resourceManager.GetString("auditConfigPageUploadSuccessful");
                case 0x53:
                    return resourceManager.GetString("auditConfigPageRead");
                case 0xD5:
                    return resourceManager.GetString("auditDSTChanged");
                case 0xD6:
                    return resourceManager.GetString("auditOpeningResponsibilityReceived");
                case 0xD7:
                    return resourceManager.GetString("auditOpeningResponsibilityLost");
                case 0xD8:
                    return resourceManager.GetString("auditOpeningResponsibilityVerified");
                case 0x44:
                    return resourceManager.GetString("auditReadAuditShort");
                case 0xA8:
                    return resourceManager.GetString("auditShortAuditRead");
                case 0x20:
                    return resourceManager.GetString("auditActivateAutoClose");
                case 0x84:
                    return resourceManager.GetString("auditAutoCloseActivated");
                case 0x21:
                    return resourceManager.GetString("auditDeactivateAutoClose");
                case 0x85:
                    return resourceManager.GetString("auditAutoCloseDeactivated");
                case 0x22:
                    return resourceManager.GetString("auditActivateBoltworkContact");
                case 0x86:
                    return resourceManager.GetString("auditBoltworkContactActivated");
                case 0x23:
                    return resourceManager.GetString("auditDeactivateBoltworkContact");
                case 0x87:
                    return resourceManager.GetString("auditBoltworkContactDeactivated");
                // The unknown code is appended in decimal. For example, 0xAA, which bufferToArray
                // assigns to entries with bad timestamps, yields the invalid text followed by
                // "(170)".
                default:
                    return resourceManager.GetString("auditInvalid") + "(" + auditCode.ToString() + ")";
            }
        }

        /// <summary>
        /// Concatenates entries in page order, four per page as GatorAuditPage fills them, so 3
        /// pages give 12 entries. An empty array gives an empty result, and a null page element
        /// throws NullReferenceException.
        /// </summary>
        public static GatorAuditEntry[] auditPagesToArray(GatorAuditPage[] auditPages)
        {
            ArrayList list = new ArrayList();

            foreach (GatorAuditPage auditPage in auditPages)
            {
                foreach (GatorAuditEntry entry in auditPage.auditEntries)
                {
                    list.Add(entry);
                }
            }

            return (GatorAuditEntry[])list.ToArray(typeof(GatorAuditEntry));
        }

        /// <summary>
        /// Reads exactly 1000 entries of 8 bytes each, in the order month, day, year, hour, minute,
        /// audit code, user number, parameter. It moves to the next row after every 4 entries, so
        /// the buffer needs at least 250 rows of 32 columns, or an IndexOutOfRangeException is
        /// thrown. Every entry is returned, including those with an invalid timestamp, which are
        /// marked with code 0xAA.
        /// </summary>
        public static GatorAuditEntry[] bufferToArray(byte[,] buffer)
        {
            ArrayList list = new ArrayList();
            int pageIndex = 0;
            int entryIndex = 0;

            // Set by any out-of-range or unparsable time field of the current entry. It is reset
            // at the end of each iteration, so one bad entry does not mark the next.
            bool defaultAudit =  false;

            for (uint i = 0; i < 1000; i++)
            {
                GatorAuditEntry newAudit = new GatorAuditEntry();

                byte val = buffer[pageIndex, entryIndex++];

                // helperBCDToDec returns 0xFF for a byte with a nibble above 9, which exceeds
                // every upper limit here, so non-BCD bytes are replaced and flagged just like
                // out-of-range values. For example, month 0x13 decodes to 13 and is replaced by
                // 0x01.
                if (helperBCDToDec(val) > 12 || helperBCDToDec(val) < 1)
                {
                    val = 0x01;
                    defaultAudit = true;
                }
                // The raw BCD byte is formatted as hex, which yields its decimal digits directly,
                // e.g. 0x09 gives "09". The string is built as dd.MM.20yy HH:mm to match the parse
                // format below.
                string tempDateTime = val.ToString("X2");
                tempDateTime = tempDateTime.Insert(tempDateTime.Length, ".");

                val = buffer[pageIndex, entryIndex++];

                if (helperBCDToDec(val) > 31 || helperBCDToDec(val) < 1)
                {
                    val = 0x01;
                    defaultAudit = true;
                }

                // The day goes in front of the month, then a dot is inserted after its two digits,
                // turning "MM." into "dd.MM.".
                tempDateTime = tempDateTime.Insert(0, val.ToString("X2"));
                tempDateTime = tempDateTime.Insert(2, ".");

                val = buffer[pageIndex, entryIndex++];
                if (helperBCDToDec(val) > 99 || helperBCDToDec(val) < 0)
                {
                    val = 0x00;
                    defaultAudit = true;
                }


                // Only two year digits are stored, so the century is fixed by prefixing "20".
                tempDateTime = tempDateTime.Insert(tempDateTime.Length, "20");
                tempDateTime = tempDateTime.Insert(tempDateTime.Length, val.ToString("X2"));
                tempDateTime = tempDateTime.Insert(tempDateTime.Length, " ");

                // hour

                val = buffer[pageIndex, entryIndex++];

                if (helperBCDToDec(val) > 23 || helperBCDToDec(val) < 0)
                {
                    val = 0x00;
                    defaultAudit = true;
                }

                tempDateTime = tempDateTime.Insert(tempDateTime.Length, val.ToString("X2"));
                tempDateTime = tempDateTime.Insert(tempDateTime.Length, ":");

                // minute
                val = buffer[pageIndex, entryIndex++];
                if (helperBCDToDec(val) > 59 || helperBCDToDec(val) < 0)
                {
                    val = 0x00;
                    defaultAudit = true;
                }

                tempDateTime = tempDateTime.Insert(tempDateTime.Length, val.ToString("X2"));

                DateTime auditDateTime;
                // Parsing catches combinations that pass the per-field checks but that the
                // calendar rejects, such as day 31 in a 30-day month. Such entries get the fixed
                // fallback timestamp and are flagged.
                if (!DateTime.TryParseExact(tempDateTime, "dd.MM.yyyy HH:mm", CultureInfo.InvariantCulture, DateTimeStyles.None, out auditDateTime))
                {
                    newAudit.dateTime = new DateTime(2000, 1, 1, 0, 0, 0);
                    newAudit.auditCode = 0xAA;
                    newAudit.userPIN = 0xFF;

                    defaultAudit = true;
                }
                else
                {
                    newAudit.dateTime = auditDateTime;
                }

                // audit code

                val = buffer[pageIndex, entryIndex++];
                // A flagged entry keeps its replacement or fallback timestamp, but its stored code
                // byte is replaced by 0xAA. The byte is still read so the offset stays aligned for
                // the following fields.
                if (defaultAudit)
                {
                    newAudit.auditCode = 0xAA;
                }
                else
                {
                    newAudit.auditCode = val;
                }

                // user number

                val = buffer[pageIndex, entryIndex++];
                newAudit.userPIN = val;

                newAudit.index = (int) i;

                // Stored without validation.
                newAudit.parameter = buffer[pageIndex, entryIndex++];

                list.Add(newAudit);

                defaultAudit = false;

                // 8 bytes per entry times 4 entries fills a 32-byte row exactly, so the index
                // reaches 32 after every fourth entry.
                if (entryIndex == 32)
                {
                    pageIndex++;
                    entryIndex = 0;
                }
            }

            return (GatorAuditEntry[])list.ToArray(typeof(GatorAuditEntry));
        }

        /// <summary>
        /// Decodes packed BCD, with tens in the high nibble and units in the low: 0x59 gives 5*10+9
        /// = 59. 0x5A or 0xA0 give the 0xFF marker, because a nibble above 9 is not a decimal
        /// digit. Valid results range from 0 to 99.
        /// </summary>
        public static byte helperBCDToDec(byte value)
        {
            byte nibble = (byte)(value >> 4);
            byte result;
            if (nibble > 9)
            {
                return 0xFF;
            }
            result = (byte)(nibble * 10);
            nibble = (byte)(value & 0x0F);
            if (nibble > 9)
            {
                return 0xFF;
            }
            result += nibble;
            return result;
        }

        public struct GatorAuditTable
        {
            public int	index;
            public DateTime date;
            public DateTime time;
            public int	auditCode;
            public int	userNumber;
            public int  parameter;
        }

        /// <summary>
        /// Overwrites the file with a byte-order mark, two header lines, then one line per entry:
        /// index, date, time, user number, audit code. Exceptions propagate to the caller.
        /// </summary>
        public static void saveAudit(string fileName, GatorAuditEntry[] auditEntries)
        {
            StreamWriter file = null;
            try
            {
                file = new StreamWriter(fileName);
                // StreamWriter(path) writes UTF-8 without a byte-order mark, so U+FEFF is written
                // explicitly to mark the file as UTF-8.
                file.Write("\uFEFF");
                file.WriteLine("charset=utf-8");
                // A leading "sep=," line tells spreadsheet programs that honour it to split
                // columns on commas.
                file.WriteLine("sep=,");
                foreach (GatorAuditEntry entry in auditEntries)
                {
                    file.Write(entry.index);
                    file.Write(",");
                    file.Write(entry.dateTime.ToString("dd.MM.yyyy"));
                    file.Write(",");
                    // The colon is escaped so it is written literally instead of being replaced by
                    // the current culture's time separator; the dots in the date format are
                    // already literal.
                    file.Write(entry.dateTime.ToString("HH\\:mm"));
                    file.Write(",");
                    // Byte fields are cast to int so they are written as decimal numbers, e.g.
                    // code 0xAA as 170.
                    file.Write((int)entry.userPIN);
                    file.Write(",");
                    file.Write((int)entry.auditCode);
                    file.Write(file.NewLine);
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                // Runs on success and on failure, so the file handle is released even when writing
                // throws. file stays null if the StreamWriter constructor itself failed.
                if (file != null)
                {
                    file.Close();
                    file = null;
                }
            }
        }
    }
}
