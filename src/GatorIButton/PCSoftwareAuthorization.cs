using System;
using System.Runtime.InteropServices;


namespace GatorIButton
{
    /// <summary>
    /// This calls reads out the iButton which is delivered with a PC software of Ralvemex Gator Locks.
    /// </summary>
    [ComVisible(true)]
    public class PCSoftwareAuthorization
    {
        public  const int AUTHORIZATION_DATA_PAGE = 0xfc;
        /// <summary>
        /// Software levels valid for Gator Seelct. This is defined by the way how the software authorization was implemented.
        /// </summary>
        public enum SOFTWARE_LEVELS : ushort
        {
            /// <summary>
            /// Also the result when the page can't be read, the company byte doesn't match, or an
            /// exception occurs.
            /// </summary>
            None = 0,
            Level10 = 0x0001,
            Level20 = 0x0002,
            Level30 = 0x0003,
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
            RENVETIA_OTC = 0xB0B1,
            Level_C_GATEWAY = 0xABCA,
            AUDIT = 0xBEEF,
            S_00173 = 0xC000
        }

        /// <summary>
        /// True for every level except AUDIT, None included.
        /// </summary>
        public static bool isGatorSelectLicense(SOFTWARE_LEVELS level)
        {
            if (level == SOFTWARE_LEVELS.AUDIT)
                return false;
            else
                return true;
        }
        /// <summary>
        /// Checks if the software level (<see cref="SOFTWARE_LEVELS"/>) is authorized for Gator Audit.
        /// </summary>
        /// <param name="level"><see cref="SOFTWARE_LEVELS"/></param>
        /// <returns>true, if authorized</returns>
        public static bool GatorAuditLicense(SOFTWARE_LEVELS level) {

            // Returns true for every level, None included.
            return true;
        }

        /// <summary>
        /// This constant was not changed since a long time. It represents the page of the Gator Select Pressure Profile
        /// in the Gator Lock. It needs also to be hold as a MUCH later implemented variable in IButton so that protected and non-protected
        /// sections of the Gator Locks' memory can be selected by the write commands.
        /// Do not change.
        /// </summary>
        public const int PAGE_OFFSET_RALVEMEX_COMPANY_ID = 21;

        private DalSemi.OneWire.Adapter.PortAdapter _portAdapter;
        private bool _blocking;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="blocking">If Gator Select decides blocking = true, it blocks the iButton against usage by other software. As
        /// long as it is not blocking, all accesses of <see cref="getID"/>, <see cref="getIDString"/> or <see cref="getAuthorization"/>
        /// will disconnect from the adapter.</param>
        public PCSoftwareAuthorization(bool blocking)
        {
            _blocking = blocking;
        }

        /// <summary>
        /// This method copies the ROM_ID of the iButton to a byte array
        /// </summary>
        /// <returns>Returns the data array which can be used by the calling program</returns>
        public byte[] getID()
        {
            byte[] a_bID = new byte[8];
            connect();
            string s_ID=BranoFen.SelretraIbuttonClass.readFirstID(_portAdapter);
            // Null when no iButton is found.
            if (s_ID == null) 
                return null;

            // Parses the ID string as two hex characters per byte, so "A1B2…" gives 0xA1, 0xB2;
            // fewer than 16 characters throws.
            for (int i = 0; i < 8; i++) a_bID[i] = byte.Parse(s_ID.Substring(i*2,2),System.Globalization.NumberStyles.HexNumber);
            freeBlockingPort();
            return a_bID;
        }


        /// <summary>
        /// This method uses the original implementation from Dallas Semiconductor Corp. to get the Firmware-ID-Code as a string
        /// </summary>
        /// <returns>The decoded iButton ID string</returns>
        public string getIDString()
        {
            connect();
            string res=BranoFen.SelretraIbuttonClass.readFirstID(_portAdapter);
            if (res == null)
                return null;
            freeBlockingPort();
            return res;
        }

        /// <summary>
        /// Gets the authorization code of the Ralvemex PC-Software level.
        /// </summary>
        /// <returns>The authorization code for the decoded iButton</returns>
        public SOFTWARE_LEVELS getAuthorization()
        {
            SOFTWARE_LEVELS level = SOFTWARE_LEVELS.None;
            BranoFen.SelretraDS1996Class ds1996 = new BranoFen.SelretraDS1996Class();
            try
            {
                connect();
                byte[] ID = getID();
                // If the page read fails, the level stays None.
                if (ds1996.readPageOverdrive(AUTHORIZATION_DATA_PAGE, _portAdapter))
                {
                    byte[] page = BranoFen.SelretraDS1996Class.helperGetPageFromArray(ds1996.bArrMemory,AUTHORIZATION_DATA_PAGE);
                    // Decrypts the page in place, keyed by the ROM ID read above.
                    RalvemexGatorCrypt.RalvemexGatorCrypt.decrypt(ref page, ID);
                    // Only a decrypted page whose company byte equals 0xAE yields a level. The
                    // level is big-endian from bytes 0 and 1: 0xBE, 0xEF gives 0xBEEF, AUDIT.
                    if (page[PAGE_OFFSET_RALVEMEX_COMPANY_ID] == 0xAE)
                        level = (SOFTWARE_LEVELS)(ushort)(page[1] + (page[0] << 8));
                    else
                        level = SOFTWARE_LEVELS.None;
                }
            }
            catch (Exception)
            {
                // Any failure during connect, read or decrypt reports None.
                level = SOFTWARE_LEVELS.None;
                freeBlockingPort();
            }
            // the library shouldn't block, it is quit short and via connect always new initialized, because the SelretraIButtons
            // are usually always given by the PC software and should not hold another piece of software infinitly.
            if (_blocking == false)
            {
                freeBlockingPort();
            };
            return level;
        }
        public void freeBlockingPort()
        {
            // Does nothing in blocking mode, so a blocking instance keeps exclusive adapter
            // access.
            if (_portAdapter != null && (_blocking == false))
                _portAdapter.EndExclusive();
        }
        public void connect()
        {
                // The adapter is opened once and reused by every later call.
                if (_portAdapter==null)
                    _portAdapter=DalSemi.OneWire.AccessProvider.GetAdapter("{DS9490}", "USB1");
        }
        public DalSemi.OneWire.Adapter.PortAdapter getAdapter()
        {
            // Null until connect has run.
            return _portAdapter;
        }
    }
}
