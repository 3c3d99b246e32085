/*
 * Collects the shared vocabulary for talking to Gator locks: byte-backed enums for command and
 * reply bytes, lock types, I/O functions, time delay groups and states, plus a set of limits.
 * Static helpers turn a state into a resource identifier string, a command byte into a German log
 * text, and values to and from packed BCD. GatorLockControlV2 keeps the QuabeVik port handed to
 * its constructor. It also keeps its own private protocol arrays, separate from the same-named
 * private arrays of the common class, so neither class sees the other's.
 */
namespace GatorControl
{
    using System;
    using System.Threading;


    /// <summary>
    /// Common constants and classes used by both Lock-Control classes and others like audit parser.
    /// </summary>
    public static class GatorLockControlCommon
    {
        /// <summary>
        /// Different  Gator lock commands
        /// </summary>
        public enum GatorLockCommands : byte
        {
            /// <summary>
            /// NONE takes 255, the top of the byte range and above every other command value here
            /// (the largest is 174), so it never coincides with a real command value.
            /// </summary>
            NONE = 255,
            ACK = 10,
            ABORT = 11,
            /// <summary>
            /// NACK shares the value 11 with ABORT, so the two compare equal and cannot be told
            /// apart once a byte is cast to this enum.
            /// </summary>
            NACK = 11,
            STATE_CHANGED = 13,
            LOCK_STATE = 15,
            KEYBOARD_INPUT = 26,
            REQUEST_CODE = 27,
            INIT_CHANGE_STATE_SEQUENCE = 28,
            KEYBOARD_CONFIG_START = 31,
            REQUEST_PIN = 42,
            SUCCESS = 43,
            TIME_DELAY_STARTED = 44,
            REQUEST_INPUT = 45,
            LOCK_TIME = 58,
            CLEARANCE_TICK = 59,
            CHECK_USER_STATUS = 60,
            REQUEST_CONFIG_PAGE = 61,
            SEND_CONFIG_PAGE = 62,
            AUTHORIZATION_AFTER_POR = 63,
            AUTHORIZATION_AFTER_POR_VERIFIED = 74,
            TAG_NEEDED = 76,
            TAG_AUTHORIZATION = 77,
            LOCK_OPEN_NOTIFICATION = 79,
            BATTERY_LOW_WARNING = 93,
            SEND_AUDIT_PAGE = 106,
            REQUEST_TIME_DELAY_INPUT = 107,
            REQUEST_CLEARANCE_TIME_INPUT = 108,
            REQUEST_NEW_PIN = 109,
            REQUEST_NEW_CODE = 110,
            REQUEST_PROFILE_INPUT = 111,
            REQUEST_DELETE_PIN = 122,
            REQUEST_DATE_INPUT = 123,
            REQUEST_TIME_INPUT = 124,
            REQUEST_ACCESS_LOCK_DAYS_INPUT = 125,
            REQUEST_KEYBOARD_CHECK_INPUT = 126,
            NEED_4_EYES = 127,
            SYSTEM_INFO = 138,
            GET_TD_STATUS = 139,
            TD_STATUS = 140,
            POWER_ON_RESET = 171,
            SABO_SWITCH_RELEASED = 172,
            PIN_CODE_ACCEPTED = 173,
            UPLOAD_COMPLETE = 174,


            /// <summary>
            /// From here on the values are the menu commands that gatorLockCmdToString labels as
            /// menu entries; they interleave with the numbers above instead of forming their own
            /// range, e.g. KEYBOARD_CHECK = 100 sits between 93 and 106.
            /// </summary>
            ADD_USER = 0,
            /// <summary>
            /// CHANGE_CODE and CONFIG_HASH have no case in gatorLockCmdToString, so they are logged
            /// through its default text with their number, e.g. 1 gives "Ungültig 1".
            /// </summary>
            CHANGE_CODE = 1,
            DEL_USER = 2,
            KEYBOARD_CHECK = 100,
            SET_TIME_DELAY = 33,
            SET_RTC = 97,
            CONFIG_UPLOAD = 101,
            CONFIG_DOWNLOAD = 102,
            ACTIVATE_PROFILE = 34,
            DEACTIVATE_PROFILE = 35,
            ACTIVATE_IOS = 48,
            READ_AUDITS = 103,
            GET_SYSTEM_INFO = 153,
            DEACTIVATE_IOS = 49,
            GET_LOCK_TIME = 115,
            ACTIVATE_ACCESS_LOCK = 4,
            GET_STATE = 116,
            UPLOAD_CONFIG_PAGE = 128,
            READ_AUDIT_PAGE = 129,
            START_TIME_DELAY = 130,
            READ_CONFIG_PAGE = 131,
            CONFIG_HASH = 155,
        }

        /// <summary>
        /// Defunct, do not use!!
        /// </summary>
        private enum GatorAuditTypes
        {
            NORMAL = 0,
            OPEN_CLOSE = 0x01,
        }

        /// <summary>
        /// Result code type for lock communications.
        /// </summary>
        public enum GatorReturnCodes : byte
        {
            /// <summary>
            /// 0x2B is 43, the same number as GatorLockCommands.SUCCESS, so casting a success byte
            /// to either enum gives a member named SUCCESS.
            /// </summary>
            SUCCESS = 0x2B,
            UNSPECIFIED_ERROR = 0xFF,
            /// <summary>
            /// The GW_ codes sit near the top of the byte range next to UNSPECIFIED_ERROR, well
            /// apart from the lock error codes below, which run without gaps from 0x01 to 0x16.
            /// </summary>
            GW_UNSUPPORTED_COMMAND = 0xF9,
            GW_PROTOCOL_ERROR = 0xFB,
            INVALID_PIN = 0x01,
            WRONG_CODE = 0x02,
            DENIED_BY_WP = 0x03,
            FOUR_EYE_NO_MATCH = 0x04,
            DENIED_BY_DAY_OFF = 0x05,
            IO_ACCESS_LOCK = 0x06,
            ACCESS_LOCK = 0x07,
            MEMORY_ERROR = 0x08,
            TIMEOUT = 0x09,
            WRONG_AUTH_TAG = 0x0A,
            DENIED_BY_TIME_DELAY = 0x0B,
            PENALTY_ACTIVE = 0x0C,
            CODE_EXPIRED = 0x0D,
            DENIED_BY_LOCK_STATE = 0x0E,
            MISSING_USER_RIGHT = 0x0F,
            MOTOR_ERROR = 0x10,
            WRONG_INPUT = 0x11,
            CONFIG_ERROR = 0x12,
            COMMUNICATIONS_ERROR = 0x13,
            INVALID_PROFILE = 0x14,
            MISSING_PROFILE_RIGHT = 0x15,
            WRONG_MENU = 0x16,
        }

        /// <summary>
        /// lock types for communications
        /// </summary>
        public enum GatorLockType : byte
        {
            INVALID = 0xFF,
            G2000 = 0x02,
            G3000 = 0x03,
            G5_6000L = 0x61,
            G6000R = 0x62,
            G7000 = 0x07,
            G8000L = 0x81,
            G8000R = 0x82,
            G9000L = 0x91,
            G9000R = 0x92,
        }

        /// <summary>
        /// defines for input functions in lock config page (defunct, not used)
        /// </summary>
        public enum GatorInputFunctions
        {
            NONE = 0x00,
            /// <summary>
            /// Each function has a LOW value with one bit set and a HIGH value that is the same bit
            /// plus 0x80, e.g. BOLTWORK_CONTACT_LOW 0x01 and BOLTWORK_CONTACT_HIGH 0x81; the four
            /// LOW bits are 0x01, 0x02, 0x04 and 0x08.
            /// </summary>
            BOLTWORK_CONTACT_HIGH = 0x81,
            BOLTWORK_CONTACT_LOW = 0x01,
            ACCESS_LOCK_CLOSING_HIGH = 0x82,
            ACCESS_LOCK_CLOSING_LOW = 0x02,
            ACCESS_LOCK_HIGH = 0x84,
            ACCESS_LOCK_LOW = 0x04,
            TD_STARTER_HIGH = 0x88,
            TD_STARTER_LOW = 0x08,
        }

        /// <summary>
        /// defines for output functions in lock config page (defunct, not used)
        /// </summary>
        public enum GatorOutputFunctions
        {
            NONE = 0x00,
            /// <summary>
            /// Same pattern as the input functions, with a fifth bit: each HIGH value is its LOW
            /// value ORed with 0x80, e.g. OPENER_LOW 0x10 and OPENER_HIGH 0x90.
            /// </summary>
            BOLT_POSITION_HIGH = 0x81,
            BOLT_POSITION_LOW = 0x01,
            SILENT_ALARM_HIGH = 0x82,
            SILENT_ALARM_LOW = 0x02,
            TD_RUNNING_HIGH = 0x84,
            TD_RUNNING_LOW = 0x04,
            OPENING_WINDOW_RUNNING_HIGH = 0x88,
            OPENING_WINDOW_RUNNING_LOW = 0x08,
            OPENER_HIGH = 0x90,
            OPENER_LOW = 0x10,
        }

        /// <summary>
        /// Time delay groups
        /// </summary>
        public enum GatorTimeDelayGroup : byte
        {
            /// <summary>
            /// Groups count from 1 and no member has the value 0; TD_SILENT_ALARM follows the four
            /// numbered groups as 5.
            /// </summary>
            TD_GROUP_1 = 1,
            TD_GROUP_2 = 2,
            TD_GROUP_3 = 3,
            TD_GROUP_4 = 4,
            TD_SILENT_ALARM = 5,
        }

        /// <summary>
        /// possible lock states
        /// </summary>
        public enum GatorState
        {
            /// <summary>
            /// Unlike most enums here this one is int-backed, and its members are not in numeric
            /// order; ERROR uses 0xFF and INVALID uses 0.
            /// </summary>
            ERROR = 0xFF,
            OPENED = 5,
            CLOSED = 3,
            LOCKED = 2,
            INVALID = 0,
        }

        /// <summary>
        /// maximum audit pages for Gator locks
        /// </summary>
        public static int C_NUMBER_OF_AUDIT_PAGES = 250;

        /// <summary>
        /// last audit data entry (0..999)
        /// </summary>
        public static int C_LAST_AUDIT_ENTRY = 1000;

        /// <summary>
        /// number of audit pages (older generation lock)
        /// </summary>
        public static int C_OLD_NUMBER_OF_AUDIT_PAGES = 125;

        /// <summary>
        /// number of last audit page (older generation lock, reports only 500 entries)
        /// </summary>
        public static int C_OLD_LAST_AUDIT_ENTRY = 500;

        /// <summary>
        /// gateway protocol version number
        /// </summary>
        private static byte[] gatewayProtocolVersion = { 0x00, 0x00, 0x00, 0x01 };

        /// <summary>
        /// gateway protocol authentication/encryption bytes
        /// </summary>
        private static byte[] gatewayProtocolAuthBytes = { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };

        /// <summary>
        /// null data for clearing encryption stream
        /// </summary>
        private static byte[] nullBuffer = new byte[16];

        /// <summary>
        /// This is a compile-time const, so its value is copied into calling code when that code is
        /// built; the fields below are not.
        /// </summary>
        public const int C_GATOR_LAST_USER_PIN = 0x31;

        /// <summary>
        /// These limits are mutable static fields, so any code can reassign them at run time and
        /// every reader sees the new value. C_GATOR_TIME_DELAY_MAX is 99, which is also the largest
        /// value convert_dec_to_bcd converts.
        /// </summary>
        public static int C_GATOR_CONFIG_PAGE_SIZE = 32;
        public static byte C_GATOR_LAST_PROFILE = 16;
        public static byte C_GATOR_TIME_DELAY_MAX = 99;
        public static byte C_GATOR_CLEARANCE_TIME_MAX = 15;
        public static byte C_GATOR_ACCESS_LOCK_DAYS_MAX = 30;


        /// <summary>
        /// Get the lock state of a Gator lock as resource identified string
        /// </summary>
        /// <param name="lockStateEnum">lock state to convert</param>
        /// <returns>resource identifier string</returns>
        public static string lockStateToResourceIdentifierString(GatorState lockStateEnum)
        {
            // Only LOCKED, OPENED and CLOSED get their own identifier; ERROR, INVALID and any int
            // with no member all fall to the default and give lockStateInvalid.
            switch (lockStateEnum)
            {
                case GatorState.LOCKED:
                    return "lockStateLocked";
                case GatorState.OPENED:
                    return "lockStateOpened";
                case GatorState.CLOSED:
                    return "lockStateClosed";
                default:
                    return "lockStateInvalid";
            }
        }

        /// <summary>
        /// Convert Gator lock messages to string (for logging)
        /// </summary>
        /// <param name="cmd">command byte</param>
        /// <returns>readable command name</returns>
        public static string gatorLockCmdToString(byte cmd)
        {
            // Any byte can be cast to the enum, including values with no member, and those reach
            // the default. A switch allows only one case per value, so NACK is reported with the
            // ABORT text.
            switch ((GatorLockControlCommon.GatorLockCommands)cmd)
            {
                case GatorLockCommands.ABORT: return "Abbruch/Fehler";
                case GatorLockCommands.ACK: return "ACK";
                case GatorLockCommands.CLEARANCE_TICK: return "Freigabezeit";
                case GatorLockCommands.INIT_CHANGE_STATE_SEQUENCE: return "Öffnen/Schließen";
                case GatorLockCommands.KEYBOARD_CONFIG_START: return "Keypad Menüstart";
                case GatorLockCommands.KEYBOARD_INPUT: return "Keypadeingabe";
                case GatorLockCommands.LOCK_STATE: return "Riegelstellung";
                case GatorLockCommands.LOCK_TIME: return "Schloßzeit";
                case GatorLockCommands.REQUEST_CODE: return "Codeanforderung";
                case GatorLockCommands.REQUEST_CONFIG_PAGE: return "Anforderung Konfigurationsseite";
                case GatorLockCommands.REQUEST_INPUT: return "Eingabeaufforderung";
                case GatorLockCommands.REQUEST_PIN: return "PIN-Anforderung";
                case GatorLockCommands.SEND_CONFIG_PAGE: return "Konfigurationsseite";
                case GatorLockCommands.SUCCESS: return "Erfolgreich abgeschlossen";
                case GatorLockCommands.TIME_DELAY_STARTED: return "Time-Delay gestartet";
                case GatorLockCommands.CHECK_USER_STATUS: return "Benutzerstatus prüfen (nur intern!!)";
                case GatorLockCommands.AUTHORIZATION_AFTER_POR: return "Authorisierungsanfrage nach POR";
                case GatorLockCommands.AUTHORIZATION_AFTER_POR_VERIFIED: return "Authorisierung nach POR";
                case GatorLockCommands.TAG_NEEDED: return "Aufforderung: Tag bereitstellen";
                case GatorLockCommands.TAG_AUTHORIZATION: return "Gültiger Tag bereitgestellt";
                case GatorLockCommands.LOCK_OPEN_NOTIFICATION: return "Meldung Tür offen";
                case GatorLockCommands.BATTERY_LOW_WARNING: return "Batteriewarnung";
                case GatorLockCommands.SEND_AUDIT_PAGE: return "Auditseite";
                case GatorLockCommands.REQUEST_TIME_DELAY_INPUT: return "Aufforderung TD eingeben";
                case GatorLockCommands.REQUEST_CLEARANCE_TIME_INPUT: return "Aufforderung Freigabezeit eingeben";
                case GatorLockCommands.REQUEST_NEW_PIN: return "Aufforderung neue PIN eingeben";
                case GatorLockCommands.REQUEST_NEW_CODE: return "Aufforderung neuen Code eingeben";
                case GatorLockCommands.REQUEST_PROFILE_INPUT: return "Aufforderung Profil eingeben";
                case GatorLockCommands.REQUEST_DELETE_PIN: return "Aufforderung zu löschende PIN eingeben";
                case GatorLockCommands.REQUEST_DATE_INPUT: return "Aufforderung Datum eingeben";
                case GatorLockCommands.REQUEST_TIME_INPUT: return "Aufforderung Uhrzeit eingeben";
                case GatorLockCommands.REQUEST_ACCESS_LOCK_DAYS_INPUT: return "Aufforderung Dauer der Zeitsperre eingeben";
                case GatorLockCommands.REQUEST_KEYBOARD_CHECK_INPUT: return "Aufforderung Keypadprüfung nächste Taste";
                case GatorLockCommands.NEED_4_EYES: return "Mitteilung 4-Augen-Prinzip";
                case GatorLockCommands.SYSTEM_INFO: return "Systeminfo";
                case GatorLockCommands.GET_TD_STATUS: return "Abfrage Time-Delay-Status";
                case GatorLockCommands.TD_STATUS: return "Time-Delay-Status";
                case GatorLockCommands.POWER_ON_RESET: return "POR der Tastatur";
                case GatorLockCommands.SABO_SWITCH_RELEASED: return "SABO-Schalter geöffnet";
                case GatorLockCommands.PIN_CODE_ACCEPTED: return "PIN+Code akzeptiert";
                case GatorLockCommands.UPLOAD_COMPLETE: return "Upload erfolgreich (GW)";
                case GatorLockCommands.ADD_USER: return "Menü Benutzer hinzufügen";
                case GatorLockCommands.DEL_USER: return "Menü Benutzer löschen";
                case GatorLockCommands.KEYBOARD_CHECK: return "Menü Tastenprüfung";
                case GatorLockCommands.SET_TIME_DELAY: return "Menü Time-Delay ändern";
                case GatorLockCommands.SET_RTC: return "Menü RTC stellen";
                case GatorLockCommands.CONFIG_UPLOAD: return "Menü Konfiguration hochladen";
                case GatorLockCommands.CONFIG_DOWNLOAD: return "Menü Konfiguration herunterladen";
                case GatorLockCommands.ACTIVATE_PROFILE: return "Menü Profil aktivieren";
                case GatorLockCommands.DEACTIVATE_PROFILE: return "Menü Profil deaktivieren";
                case GatorLockCommands.ACTIVATE_IOS: return "Menü I/O aktivieren";
                case GatorLockCommands.READ_AUDITS: return "MEnü Audit lesen";
                case GatorLockCommands.GET_SYSTEM_INFO: return "Menü Systeminfo";
                case GatorLockCommands.DEACTIVATE_IOS: return "Menü I/O deaktivieren";
                case GatorLockCommands.GET_LOCK_TIME: return "Menü RTC anzeigen";
                case GatorLockCommands.ACTIVATE_ACCESS_LOCK: return "Menü Zeitsperre aktivieren";
                case GatorLockCommands.GET_STATE: return "Menü Riegelstellung anzeigen";
                case GatorLockCommands.UPLOAD_CONFIG_PAGE: return "Menü Konfigurationsseite hochladen (GW)";
                case GatorLockCommands.READ_AUDIT_PAGE: return "Menü Auditseite lesen (GW)";
                case GatorLockCommands.START_TIME_DELAY: return "Menü Time-Delay starten (GW)";
                case GatorLockCommands.READ_CONFIG_PAGE: return "Menü Konfigurationsseite herunterladen";
                // Unknown values return the word followed by the byte in decimal, e.g. 200 gives
                // "Ungültig 200".
                default: return "Ungültig " + cmd.ToString();
            }
        }

        /// <summary>
        /// converts a BCD value to DEC value
        /// </summary>
        /// <param name="value">input value to convert</param>
        /// <returns>BCD value converted to DEC</returns>
        public static byte convert_bcd_to_dec(byte value)
        {
            // The high nibble is the tens digit: for 0x47 it is 4, which the multiply below turns
            // into 40; adding the low nibble 7 gives 47.
            byte retVal = (byte)(value >> 4);
            if (retVal > 9)
            {
                // 0xFF marks input that is not valid packed BCD; it cannot be mistaken for a real
                // result, since results are at most 99.
                return 0xff;
            }
            // At most 9 × 10 = 90 here, so the byte cast cannot overflow.
            byte returnValue = (byte)(retVal * 10);

            retVal = (byte)(value & 0x0F);
            // The low digit is checked on its own, so 0x4A, whose high nibble is valid, still
            // returns 0xFF because its low nibble is 10.
            if (retVal > 9)
            {
                return 0xff;
            }
            // The sum is at most 90 + 9 = 99, which still fits the byte.
            returnValue += retVal;
            return returnValue;
        }
        /// <summary>
        /// converts decimal value to BCD value
        /// </summary>
        /// <param name="value">value to convert</param>
        /// <returns>fourbit BCD value</returns>
        public static byte convert_dec_to_bcd(byte value)
        {
            // Values above 99 need three decimal digits and don't fit two nibbles. The 0xFF
            // returned has both nibbles above 9, so passing it back to convert_bcd_to_dec returns
            // 0xFF again.
            if (value > 99)
            {
                return 0xff;
            }
            // Tens go to the high nibble and units to the low one: 47 becomes (4 << 4) | 7 = 0x47,
            // and 5 becomes 0x05.
            return (byte)((((byte)(value / 10)) << 4) | (value % 10));
        }
    }

    /// <summary>
    /// Class for communication with Gator locks based on proprietary GW-Protocol
    /// specification 1.3.5
    /// </summary>
    public class GatorLockControlV2
    {
        /// <summary>
        /// a selreTra port for gator lock communications
        /// </summary>
        private QuabeVik.QuabeVik selreTraPort = null;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="selretraPort">a proper selreTra port object (library)</param>
        public GatorLockControlV2(QuabeVik.QuabeVik selretraPort)
        {
            // The port is stored as given; this class neither creates nor closes it.
            selreTraPort = selretraPort;
        }


        /// <summary>
        /// get the version of the executing assembly
        /// </summary>
        /// <returns>version as string</returns>
        public static string getVersion()
        {
            // GetExecutingAssembly is the assembly holding this code, so this reports the version
            // of that library, not of the application calling it.
            return System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
        }

        /// <summary>
        /// gateway protocol version number
        /// </summary>
        private static byte[] gatewayProtocolVersion = { 0x00, 0x00, 0x00, 0x02 };

        /// <summary>
        /// gateway protocol authentication/encryption bytes
        /// </summary>
        private static byte[] gatewayProtocolAuthBytes = { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };

        /// <summary>
        /// null data for clearing encryption stream
        /// </summary>
        private static byte[] nullBuffer = new byte[16];
    }
}
