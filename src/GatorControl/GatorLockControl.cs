using QuabeVik;
using GatorConfig;
using System;
using System.Linq;
using System.Reflection;
using System.Text;

namespace GatorControl
{
    using static GatorLockControlCommon;

    /// <summary>
    /// <para>Lock control class for Gator locks.</para>
    /// </summary>
    /// <example>
    /// A program wishing to communicate with a lock would first create a <see cref="QuabeVik.QuabeVik"/> object, then pass this object
    /// to the constructor when creating the <see cref="GatorLockControl"/> object:
    /// <code>
    ///     QuabeVik selretraPort = ...;
    ///     GatorLockControl lockPort = new GatorLockControl(selretraPort);
    /// </code>
    /// </example>
    public class GatorLockControl
    {
        /// <summary>
        /// The fixed bus address from which standalone locks reply. Every standalone receive and
        /// reply check uses it instead of the lock address.
        /// </summary>
        private const byte C_GATOR_UID_ADDRESS = 175;

        /// <summary>
        /// A single port shared by every call on this object, and by the helper instances the
        /// config-page methods create. Calls are not serialised here.
        /// </summary>
        private QuabeVik.QuabeVik selreTraPort;

        /// <summary>
        /// Constructor method for GatorLockControl.
        /// </summary>
        /// <param name="selretraPort">A previously created <see cref="QuabeVik.QuabeVik"/> object.</param>
        public GatorLockControl(QuabeVik.QuabeVik selretraPort)
        {
            selreTraPort = selretraPort;
        }

        /// <summary>
        /// Return current GatorLockControl software version <br />
        /// Used for debugging purposes.
        /// </summary>
        /// <returns>a string containing the current GatorLockControl version</returns>
        public static string getVersion()
        {
            return Assembly.GetExecutingAssembly().GetName().Version.ToString();
        }

        /// <summary>
        /// Picks the addressing mode for the session. With a nonzero gateway address the uid is
        /// ignored and 0 is passed. Standalone, the gateway address passed is 0 and the uid
        /// identifies the lock.
        /// </summary>
        private GatorGatewayControlP.GatorGatewayControlP getGatewayControlP(byte gatewayAddress, uint uid)
        {
            if (gatewayAddress != 0) /* via Gateway */
            {
                return new GatorGatewayControlP.GatorGatewayControlP(selreTraPort, gatewayAddress, 0);
            }
            else /* standalone */
            {
                return new GatorGatewayControlP.GatorGatewayControlP(selreTraPort, 0, uid);
            }
        }

        /// <summary>
        /// S:65; R:64 or 55, depending on action <br />
        /// Gets the number of the last entry in the lock audit trail. Audit trail entries are numbered consecutively. <br />
        /// </summary>
        /// <param name="lockAddress">Address of lock: 1 for standalone lock; >=3 for lock connected via Gateway</param>
        /// <param name="gatewayAddress">Address of Gateway, if lock is attached</param>
        /// <param name="uid">UID of lock, if lock is standalone</param>
        /// <returns>-1 for failure; 0 - 9999 for success</returns>
        public int getLastAuditNo(byte lockAddress, byte gatewayAddress = 0, uint uid = 0)
        {
            // -1 stays the result for every failure path, so callers can tell failure from audit
            // number 0.
            int lastAuditNo = -1;
            byte[] TxBuffer = new byte[100];
            byte[] RxBuffer = new byte[100];

            // The address is checked before a session is opened, so an invalid address costs no
            // bus traffic.
            if (!QuabeVik.QuabeVik.isLockAddress(lockAddress))
            {
                return -1;
            }
            GatorGatewayControlP.GatorGatewayControlP gatewayControl = getGatewayControlP(gatewayAddress, uid);
            // A session key must be fetched before every exchange. Each public call opens and
            // closes its own session.
            if (!gatewayControl.getSessionID(out byte[] Key))
            {
                return -1;
            }
            // The connection is opened before the key is set here. Other methods set the key
            // first, so the order seems not to matter to QuabeVik.
            selreTraPort.initConnection();
            selreTraPort.setSessionKey(Key);

            // The common request header: byte 0 is the target address, bytes 1-4 the protocol
            // version, bytes 5-12 the auth bytes, and byte 13 the command. Parameters start at
            // byte 14.
            TxBuffer[0] = lockAddress;
            Array.Copy(gatewayControl.gatewayProtocolVersion, 0, TxBuffer, 1, 4);
            Array.Copy(gatewayControl.gatewayProtocolAuthBytes, 0, TxBuffer, 5, 8);

            TxBuffer[13] = 2; /* read audit */
            TxBuffer[14] = 0; /* read last audit number */

            // With a gateway, the packet goes to the gateway address and the reply comes back from
            // it. Standalone, the packet is sent by uid and the reply comes from the fixed
            // C_GATOR_UID_ADDRESS.
            if (gatewayAddress != 0) /* via Gateway */
            {
                selreTraPort.cawibusSend(ref TxBuffer, 15, gatewayAddress);
                selreTraPort.cawibusReceive(ref RxBuffer, SelreTraBusPacket.PacketTypes.NOR, gatewayAddress);
            }
            else /* standalone */
            {
                selreTraPort.cawibusSend(ref TxBuffer, 15, 0, uid);
                selreTraPort.cawibusReceive(ref RxBuffer, SelreTraBusPacket.PacketTypes.NOR, C_GATOR_UID_ADDRESS);
            }

            // The connection is closed before the reply is checked. The reply is already in
            // RxBuffer at this point.
            selreTraPort.endConnection();

            // Standalone replies carry every field 29 bytes further in than gateway replies (for
            // example 4 becomes 33, 5 becomes 34, 37 becomes 66). Any new field offset must be
            // shifted the same way on both paths.
            if (gatewayAddress != 0) /* via Gateway */
            {
                if (!(RxBuffer[1] == gatewayAddress && RxBuffer[5] == 6 && RxBuffer[4] == lockAddress))
                {
                    // The session key is reset to nullBuffer on every exit after it has been set,
                    // so no key stays on the shared port.
                    selreTraPort.setSessionKey(GatorGatewayControlP.GatorGatewayControlP.nullBuffer);
                    return -1;
                }
            }
            else /* standalone */
            {
                if (!(RxBuffer[1] == C_GATOR_UID_ADDRESS && RxBuffer[34] == 6 && RxBuffer[33] == lockAddress))
                {
                    selreTraPort.setSessionKey(GatorGatewayControlP.GatorGatewayControlP.nullBuffer);
                    return -1;
                }
            }
            selreTraPort.setSessionKey(GatorGatewayControlP.GatorGatewayControlP.nullBuffer);
            if (gatewayAddress != 0) /* via Gateway */
            {
                // The audit number is little-endian over two bytes. For example, 0x0F then 0x27
                // gives 0x270F = 9999.
                lastAuditNo = RxBuffer[37];
                lastAuditNo += RxBuffer[38] << 8;
            }
            else /* standalone */
            {
                lastAuditNo = RxBuffer[66];
                lastAuditNo += RxBuffer[67] << 8;
            }
            return lastAuditNo;
        }

        /// <summary>
        /// S:13; R:43 or 13 for success or failure <br />
        /// Deletes the user from the lock
        /// </summary>
        /// <param name="userPIN">PIN to delete, from "00" to "49"</param>
        /// <param name="lockAddress">Address of lock: 1 for standalone lock; >=3 for lock connected via Gateway</param>
        /// <param name="gatewayAddress">Address of Gateway, if lock is attached</param>
        /// <param name="uid">UID of lock, if lock is standalone</param>
        /// <returns>GatorReturnCodes enumeration</returns>
        public GatorReturnCodes deleteUser(string userPIN, byte lockAddress, byte gatewayAddress = 0, uint uid = 0)
        {
            return _internDeleteUser(lockAddress, userPIN, false, gatewayAddress, uid);
        }

        /// <summary>
        /// With debug set, the range and address checks are skipped and the PIN is encoded
        /// unchecked.
        /// </summary>
        private GatorReturnCodes _internDeleteUser(byte lockAddress, string userPIN, bool debug, byte gatewayAddress = 0, uint uid = 0)
        {
            byte[] TxBuffer = new byte[100];
            byte[] RxBuffer = new byte[100];

            /* check inputs */
            byte userNo;
            if (!debug)
            {
                // TryParse leaves userNo at 0 on failure, so a non-numeric PIN passes this check.
                // It is the character encoding below that reaches the lock.
                byte.TryParse(userPIN, out userNo);
                if (userNo > 49)
                {
                    return GatorReturnCodes.INVALID_PIN;
                }
                if (!QuabeVik.QuabeVik.isLockAddress(lockAddress))
                {
                    return GatorReturnCodes.COMMUNICATIONS_ERROR;
                }
            }

            GatorGatewayControlP.GatorGatewayControlP gatewayControl = getGatewayControlP(gatewayAddress, uid);
            if (!gatewayControl.getSessionID(out byte[] Key))
            {
                return GatorReturnCodes.COMMUNICATIONS_ERROR;
            }

            selreTraPort.setSessionKey(Key);

            selreTraPort.initConnection();

            TxBuffer[0] = lockAddress;
            Array.Copy(gatewayControl.gatewayProtocolVersion, 0, TxBuffer, 1, 4);
            Array.Copy(gatewayControl.gatewayProtocolAuthBytes, 0, TxBuffer, 5, 8);

            TxBuffer[13] = 209;
            /* combine two letters into one byte: number x 16 + 2nd number - 48 */
            TxBuffer[14] = (byte)userPIN.ToArray().ElementAt(0);
            TxBuffer[14] <<= 4;
            TxBuffer[14] += (byte)userPIN.ToArray().ElementAt(1);
            TxBuffer[14] -= 48; /* entered chars are ASCII notation. we deduct 48 from both to get a number */

            if (gatewayAddress != 0) /* via Gateway */
            {
                selreTraPort.cawibusSend(ref TxBuffer, 15, gatewayAddress);
                selreTraPort.cawibusReceive(ref RxBuffer, SelreTraBusPacket.PacketTypes.NOR, gatewayAddress);
            }
            else /* standalone */
            {
                selreTraPort.cawibusSend(ref TxBuffer, 15, 0, uid);
                selreTraPort.cawibusReceive(ref RxBuffer, SelreTraBusPacket.PacketTypes.NOR, C_GATOR_UID_ADDRESS);
            }

            selreTraPort.setSessionKey(GatorGatewayControlP.GatorGatewayControlP.nullBuffer);
            selreTraPort.endConnection();

            if (gatewayAddress != 0) /* via Gateway */
            {
                // Reply code 43 means success. Code 13 carries the lock's own GatorReturnCodes
                // value in the next byte. Anything else is reported as a communications error.
                if (RxBuffer[4] == 43) /* success */
                {
                    return GatorReturnCodes.SUCCESS;
                }
                else if (RxBuffer[4] == 13) /* failure */
                {
                    return (GatorReturnCodes)RxBuffer[5];
                }
                else
                {
                    return GatorReturnCodes.COMMUNICATIONS_ERROR;
                }
            }
            else /* standalone */
            {
                if (RxBuffer[33] == 43) /* success */
                {
                    return GatorReturnCodes.SUCCESS;
                }
                else if (RxBuffer[33] == 13) /* failure */
                {
                    return (GatorReturnCodes)RxBuffer[34];
                }
                else
                {
                    return GatorReturnCodes.COMMUNICATIONS_ERROR;
                }
            }
        }

        /// <summary>
        /// S:13; R:43 or 13 for success or failure <br />
        /// Executes an open/close sequence (as given by settings - operate the lock normally)
        /// </summary>
        /// <param name="lockAddress">Address of lock: 1 for standalone lock; >=3 for lock connected via Gateway</param>
        /// <param name="gatewayAddress">Address of Gateway, if lock is attached</param>
        /// <param name="uid">UID of lock, if lock is standalone</param>
        /// <returns>GatorReturnCodes enumeration</returns>
        public GatorReturnCodes openClose(byte lockAddress, byte gatewayAddress = 0, uint uid = 0)
        {
            byte[] TxBuffer = new byte[100];
            byte[] RxBuffer = new byte[100];

            GatorGatewayControlP.GatorGatewayControlP gatewayControl = getGatewayControlP(gatewayAddress, uid);
            if (!gatewayControl.getSessionID(out byte[] Key))
            {
                return GatorReturnCodes.UNSPECIFIED_ERROR;
            }

            selreTraPort.setSessionKey(Key);

            selreTraPort.initConnection();

            TxBuffer[0] = lockAddress;
            Array.Copy(gatewayControl.gatewayProtocolVersion, 0, TxBuffer, 1, 4);
            Array.Copy(gatewayControl.gatewayProtocolAuthBytes, 0, TxBuffer, 5, 8);

            TxBuffer[13] = 202;
            // The auth bytes are sent a second time as the parameter of this command, which makes
            // the packet 22 bytes long.
            Array.Copy(gatewayControl.gatewayProtocolAuthBytes, 0, TxBuffer, 14, 8);

            if (gatewayAddress != 0) /* via Gateway */
            {
                selreTraPort.cawibusSend(ref TxBuffer, 22, gatewayAddress);
                selreTraPort.cawibusReceive(ref RxBuffer, SelreTraBusPacket.PacketTypes.NOR, gatewayAddress);
            }
            else /* standalone */
            {
                selreTraPort.cawibusSend(ref TxBuffer, 22, 0, uid);
                selreTraPort.cawibusReceive(ref RxBuffer, SelreTraBusPacket.PacketTypes.NOR, C_GATOR_UID_ADDRESS);
            }

            selreTraPort.setSessionKey(GatorGatewayControlP.GatorGatewayControlP.nullBuffer);
            selreTraPort.endConnection();

            if (gatewayAddress != 0) /* via Gateway */
            {
                if (RxBuffer[4] == 43) /* success */
                {
                    return GatorReturnCodes.SUCCESS;
                }
                else if (RxBuffer[4] == 13) /* failure */
                {
                    return (GatorReturnCodes)RxBuffer[5];
                }
                else
                {
                    return GatorReturnCodes.COMMUNICATIONS_ERROR;
                }
            }
            else /* standalone */
            {
                if (RxBuffer[33] == 43) /* success */
                {
                    return GatorReturnCodes.SUCCESS;
                }
                else if (RxBuffer[33] == 13) /* failure */
                {
                    return (GatorReturnCodes)RxBuffer[34];
                }
                else
                {
                    return GatorReturnCodes.COMMUNICATIONS_ERROR;
                }
            }
        }

        /// <summary>
        /// S:13; R:44 if successful, else 15 w/ code for failure <br />
        /// Starts a given time delay
        /// </summary>
        /// <param name="timeDelayNumber">Number of time delay (0 - 3)</param>
        /// <param name="lockAddress">Address of lock: 1 for standalone lock; >=3 for lock connected via Gateway</param>
        /// <param name="gatewayAddress">Address of Gateway, if lock is attached</param>
        /// <param name="uid">UID of lock, if lock is standalone</param>
        /// <returns>boolean</returns>
        public bool startTimeDelay(byte timeDelayNumber, byte lockAddress, byte gatewayAddress = 0, uint uid = 0)
        {
            return _internStartTimeDelay(timeDelayNumber, false, lockAddress, gatewayAddress, uid);
        }

        private bool _internStartTimeDelay(byte timeDelayNumber, bool debug, byte lockAddress, byte gatewayAddress = 0, uint uid = 0)
        {
            byte[] TxBuffer = new byte[100];
            byte[] RxBuffer = new byte[100];

            // check inputs
            if (!debug)
            {
                // Valid time delay numbers are 0-3. The reply must echo the same number for the
                // call to count as successful.
                if (timeDelayNumber > 3)
                {
                    return false;
                }
                if (!QuabeVik.QuabeVik.isLockAddress(lockAddress))
                {
                    return false;
                }
            }

            GatorGatewayControlP.GatorGatewayControlP gatewayControl = getGatewayControlP(gatewayAddress, uid);
            if (!gatewayControl.getSessionID(out byte[] Key))
            {
                return false;
            }

            selreTraPort.setSessionKey(Key);
            selreTraPort.initConnection();

            TxBuffer[0] = lockAddress;
            Array.Copy(gatewayControl.gatewayProtocolVersion, 0, TxBuffer, 1, 4);
            Array.Copy(gatewayControl.gatewayProtocolAuthBytes, 0, TxBuffer, 5, 8);

            TxBuffer[13] = 3;
            TxBuffer[14] = timeDelayNumber;

            if (gatewayAddress != 0) /* via Gateway */
            {
                selreTraPort.cawibusSend(ref TxBuffer, 15, gatewayAddress);
                selreTraPort.cawibusReceive(ref RxBuffer, SelreTraBusPacket.PacketTypes.NOR, gatewayAddress);
            }
            else /* standalone */
            {
                selreTraPort.cawibusSend(ref TxBuffer, 15, 0, uid);
                selreTraPort.cawibusReceive(ref RxBuffer, SelreTraBusPacket.PacketTypes.NOR, C_GATOR_UID_ADDRESS);
            }
            selreTraPort.setSessionKey(GatorGatewayControlP.GatorGatewayControlP.nullBuffer);

            selreTraPort.endConnection();

            if (gatewayAddress != 0) /* via Gateway */
            {
                // Success needs reply code 44 and the echoed delay number.
                if ((RxBuffer[5] == 44) && (RxBuffer[6] == timeDelayNumber))
                {
                    return true;
                }
            }
            else /* standalone */
            {
                if ((RxBuffer[34] == 44) && (RxBuffer[35] == timeDelayNumber))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// S:19; R:43 or 13 w/ error code <br />
        /// Sets the lock's real time clock
        /// </summary>
        /// <param name="newTime">New time (C# DateTime format)</param>
        /// <param name="lockAddress">Address of lock: 1 for standalone lock; >=3 for lock connected via Gateway</param>
        /// <param name="gatewayAddress">Address of Gateway, if lock is attached</param>
        /// <param name="uid">UID of lock, if lock is standalone</param>
        /// <returns>GatorReturnCodes enumeration</returns>
        public GatorReturnCodes setRTC(DateTime newTime, byte lockAddress, byte gatewayAddress = 0, uint uid = 0)
        {
            byte[] TxBuffer = new byte[100];
            byte[] RxBuffer = new byte[100];

            if (!QuabeVik.QuabeVik.isLockAddress(lockAddress))
            {
                return GatorReturnCodes.COMMUNICATIONS_ERROR;
            }
            GatorGatewayControlP.GatorGatewayControlP gatewayControl = getGatewayControlP(gatewayAddress, uid);
            if (!gatewayControl.getSessionID(out byte[] Key))
            {
                return GatorReturnCodes.COMMUNICATIONS_ERROR;
            }

            selreTraPort.setSessionKey(Key);
            selreTraPort.initConnection();

            TxBuffer[0] = lockAddress;
            Array.Copy(gatewayControl.gatewayProtocolVersion, 0, TxBuffer, 1, 4);
            Array.Copy(gatewayControl.gatewayProtocolAuthBytes, 0, TxBuffer, 5, 8);

            TxBuffer[13] = 210;
            /* convert month */
            TxBuffer[14] = GatorLockControlCommon.convert_dec_to_bcd((byte)newTime.Month);
            /* convert day */
            TxBuffer[15] = GatorLockControlCommon.convert_dec_to_bcd((byte)newTime.Day);
            /* convert year */
            TxBuffer[16] = GatorLockControlCommon.convert_dec_to_bcd((byte)(newTime.Year - 2000));
            /* convert hours */
            TxBuffer[17] = GatorLockControlCommon.convert_dec_to_bcd((byte)newTime.Hour);
            /* convert minutes */
            TxBuffer[18] = GatorLockControlCommon.convert_dec_to_bcd((byte)newTime.Minute);

            if (gatewayAddress != 0) /* via Gateway */
            {
                selreTraPort.cawibusSend(ref TxBuffer, 19, gatewayAddress);
                selreTraPort.cawibusReceive(ref RxBuffer, SelreTraBusPacket.PacketTypes.NOR, gatewayAddress);
            }
            else /* standalone */
            {
                selreTraPort.cawibusSend(ref TxBuffer, 19, 0, uid);
                selreTraPort.cawibusReceive(ref RxBuffer, SelreTraBusPacket.PacketTypes.NOR, C_GATOR_UID_ADDRESS);
            }
            selreTraPort.setSessionKey(GatorGatewayControlP.GatorGatewayControlP.nullBuffer);

            selreTraPort.endConnection();

            if (gatewayAddress != 0) /* via Gateway */
            {
                if (RxBuffer[4] == 43) /* success */
                {
                    return GatorReturnCodes.SUCCESS;
                }
                else if (RxBuffer[4] == 13) /* failure */
                {
                    return (GatorReturnCodes)RxBuffer[5];
                }
                else
                {
                    return GatorReturnCodes.COMMUNICATIONS_ERROR;
                }
            }
            else /* standalone */
            {
                if (RxBuffer[33] == 43) /* success */
                {
                    return GatorReturnCodes.SUCCESS;
                }
                else if (RxBuffer[33] == 13) /* failure */
                {
                    return (GatorReturnCodes)RxBuffer[34];
                }
                else
                {
                    return GatorReturnCodes.COMMUNICATIONS_ERROR;
                }
            }
        }

        /// <summary>
        /// S:14; R:15; Query lock state
        /// </summary>
        /// <param name="lockAddress">Address of lock: 1 for standalone lock; >=3 for lock connected via Gateway</param>
        /// <param name="gatewayAddress">Address of Gateway, if lock is attached</param>
        /// <param name="uid">UID of lock, if lock is standalone</param>
        /// <returns>GatorState Enumeration</returns>
        public GatorState getState(byte lockAddress, byte gatewayAddress = 0, uint uid = 0)
        {
            byte[] TxBuffer = new byte[100];
            byte[] RxBuffer = new byte[100];
            // This also rejects the value 0 if isGatewayAddress does not accept it, which affects
            // standalone calls.
            if (!QuabeVik.QuabeVik.isGatewayAddress(gatewayAddress))
            {
                return GatorState.ERROR;
            }
            if (!QuabeVik.QuabeVik.isLockAddress(lockAddress))
            {
                return GatorState.ERROR;
            }
            GatorGatewayControlP.GatorGatewayControlP gatewayControl = getGatewayControlP(gatewayAddress, uid);
            if (!gatewayControl.getSessionID(out byte[] Key))
            {
                return GatorState.ERROR;
            }

            selreTraPort.setSessionKey(Key);

            selreTraPort.initConnection();

            TxBuffer[0] = lockAddress;
            Array.Copy(gatewayControl.gatewayProtocolVersion, 0, TxBuffer, 1, 4);
            Array.Copy(gatewayControl.gatewayProtocolAuthBytes, 0, TxBuffer, 5, 8);

            TxBuffer[13] = 211;

            GatorState lockState;
            if (gatewayAddress != 0) /* via Gateway */
            {
                selreTraPort.cawibusSend(ref TxBuffer, 14, gatewayAddress);
                selreTraPort.cawibusReceive(ref RxBuffer, SelreTraBusPacket.PacketTypes.NOR, gatewayAddress);
                if (!(RxBuffer[1] == gatewayAddress && RxBuffer[4] == 15))
                {
                    lockState = GatorState.ERROR;
                }
                else
                {
                    // The state byte is cast straight to GatorState, unlike the mapping used in
                    // getAllLockStates.
                    lockState = (GatorState)RxBuffer[6];
                }
            }
            else /* standalone */
            {
                selreTraPort.cawibusSend(ref TxBuffer, 14, 0, uid);
                selreTraPort.cawibusReceive(ref RxBuffer, SelreTraBusPacket.PacketTypes.NOR, C_GATOR_UID_ADDRESS);
                if (!(RxBuffer[1] == C_GATOR_UID_ADDRESS && RxBuffer[33] == 15))
                {
                    lockState = GatorState.ERROR;
                }
                else
                {
                    lockState = (GatorState)RxBuffer[35];
                }
            }

            selreTraPort.setSessionKey(GatorGatewayControlP.GatorGatewayControlP.nullBuffer);

            selreTraPort.endConnection();

            return lockState;
        }

        /// <summary>
        /// Sends a packet to request the current real time clock information from the lock, standalone or over a Gateway. <br />
        /// S:14; R:58
        /// </summary>
        /// <param name="time">Reference to DateTime</param>
        /// <param name="lockAddress">Address of lock: 1 for standalone lock; >=3 for lock connected via Gateway</param>
        /// <param name="gatewayAddress">Address of Gateway, if lock is attached</param>
        /// <param name="uid">UID of lock, if lock is standalone</param>
        /// <returns>true for success; false for failure</returns>
        public bool getTime(out DateTime time, byte lockAddress, byte gatewayAddress = 0, uint uid = 0)
        {
            byte[] TxBuffer = new byte[100];
            byte[] RxBuffer = new byte[100];
            bool retVal = true;

            // time holds the current time until the reply is parsed. On a bad reply it is set to
            // DateTime(0), so callers must check the return value.
            time = DateTime.Now;

            /* check inputs */
            if (!QuabeVik.QuabeVik.isLockAddress(lockAddress))
            {
                return false;
            }
            GatorGatewayControlP.GatorGatewayControlP gatewayControl = getGatewayControlP(gatewayAddress, uid);
            if (!gatewayControl.getSessionID(out byte[] Key))
            {
                return false;
            }

            selreTraPort.setSessionKey(Key);

            selreTraPort.initConnection();

            TxBuffer[0] = lockAddress;
            Array.Copy(gatewayControl.gatewayProtocolVersion, 0, TxBuffer, 1, 4);
            Array.Copy(gatewayControl.gatewayProtocolAuthBytes, 0, TxBuffer, 5, 8);

            TxBuffer[13] = 212; /* get RTC time */

            if (gatewayAddress != 0) /* via Gateway */
            {
                selreTraPort.cawibusSend(ref TxBuffer, 14, gatewayAddress);
                selreTraPort.cawibusReceive(ref RxBuffer, SelreTraBusPacket.PacketTypes.NOR, gatewayAddress);
                if (!(RxBuffer[1] == gatewayAddress && RxBuffer[4] == 58))
                {
                    time = new DateTime(0);
                    retVal = false;
                }
            }
            else /* standalone */
            {
                selreTraPort.cawibusSend(ref TxBuffer, 14, 0, uid);
                selreTraPort.cawibusReceive(ref RxBuffer, SelreTraBusPacket.PacketTypes.NOR, C_GATOR_UID_ADDRESS);
                if (!(RxBuffer[1] == C_GATOR_UID_ADDRESS && RxBuffer[33] == 58))
                {
                    time = new DateTime(0);
                    retVal = false;
                }
            }

            selreTraPort.setSessionKey(GatorGatewayControlP.GatorGatewayControlP.nullBuffer);

            selreTraPort.endConnection();

            if (!retVal)
            {
                return false;
            }

            // The reply order is day, month, year, hour, minute, second at offsets 6-11, with the
            // year stored as an offset from 2000; standalone replies carry them 29 bytes further
            // in. An out-of-range value makes the DateTime constructor throw.
            int o = gatewayAddress != 0 ? 6 : 35;
            time = new DateTime(
                year: convert_bcd_to_dec(RxBuffer[o + 2]) + 2000,
                month: (int)convert_bcd_to_dec(RxBuffer[o + 1]),
                day: (int)convert_bcd_to_dec(RxBuffer[o]),
                hour: (int)convert_bcd_to_dec(RxBuffer[o + 3]),
                minute: (int)convert_bcd_to_dec(RxBuffer[o + 4]),
                second: (int)convert_bcd_to_dec(RxBuffer[o + 5]));
            return retVal;
        }

        /// <summary>
        /// S:13; R:155 w/ HASH (4 bytes) + log message <br />
        /// Reads a lock's configuration hash and the log message string for the configuration. Any modification to the lock's configuration (the time program, timezones, etc...) will adjust this 'hash' value.
        /// </summary>
        /// <param name="configHash">Filled with the 4-byte configuration hash.</param>
        /// <param name="configString">Configuration string which equivalents to the current configuration hash.</param>
        /// <param name="lockAddress">Address of lock: 1 for standalone lock; >=3 for lock connected via Gateway</param>
        /// <param name="gatewayAddress">Address of Gateway, if lock is attached</param>
        /// <param name="uid">UID of lock, if lock is standalone</param>
        /// <returns>true for success; false for failure</returns>
        public bool readConfigHash(out byte[] configHash, out string configString, byte lockAddress, byte gatewayAddress = 0, uint uid = 0)
        {
            byte[] TxBuffer = new byte[100];
            byte[] RxBuffer = new byte[100];
            byte[] buffer = new byte[12];

            configHash = null;
            configString = null;

            /* check inputs */
            if (!QuabeVik.QuabeVik.isLockAddress(lockAddress))
            {
                return false;
            }
            GatorGatewayControlP.GatorGatewayControlP gatewayControl = getGatewayControlP(gatewayAddress, uid);
            if (!gatewayControl.getSessionID(out byte[] Key))
            {
                return false;
            }

            selreTraPort.setSessionKey(Key);

            selreTraPort.initConnection();

            TxBuffer[0] = lockAddress;
            Array.Copy(gatewayControl.gatewayProtocolVersion, 0, TxBuffer, 1, 4);
            Array.Copy(gatewayControl.gatewayProtocolAuthBytes, 0, TxBuffer, 5, 8);

            TxBuffer[13] = 200;

            if (gatewayAddress != 0) /* via Gateway */
            {
                selreTraPort.cawibusSend(ref TxBuffer, 14, gatewayAddress);
                selreTraPort.cawibusReceive(ref RxBuffer, SelreTraBusPacket.PacketTypes.NOR, gatewayAddress);
            }
            else /* standalone */
            {
                selreTraPort.cawibusSend(ref TxBuffer, 14, 0, uid);
                selreTraPort.cawibusReceive(ref RxBuffer, SelreTraBusPacket.PacketTypes.NOR, C_GATOR_UID_ADDRESS);
            }
            selreTraPort.setSessionKey(GatorGatewayControlP.GatorGatewayControlP.nullBuffer);
            selreTraPort.endConnection();

            if (gatewayAddress != 0) /* via Gateway */
            {
                if (!(RxBuffer[1] == gatewayAddress && RxBuffer[4] == 155))
                {
                    configHash = null;
                    return false;
                }
                else
                {
                    configHash = new byte[4];
                    Array.Copy(RxBuffer, 6, configHash, 0, 4);
                    // The 12-byte log text follows the 4-byte hash. It is decoded as UTF-8,
                    // including any trailing zero bytes.
                    Array.Copy(RxBuffer, 10, buffer, 0, 12);
                    configString = Encoding.UTF8.GetString(buffer);
                }
            }
            else /* Standalone */
            {
                if (!(RxBuffer[1] == C_GATOR_UID_ADDRESS && RxBuffer[33] == 155))
                {
                    configHash = null;
                    return false;
                }
                else
                {
                    configHash = new byte[4];
                    Array.Copy(RxBuffer, 35, configHash, 0, 4);
                    Array.Copy(RxBuffer, 39, buffer, 0, 12);
                    configString = Encoding.UTF8.GetString(buffer);
                }
            }
            return true;
        }

        /// <summary>
        /// Similar to readConfigHash (above) reads the hash of the running program image that is stored in the lock's flash memory.
        /// </summary>
        /// <param name="memoryHash">Filled with the 2-byte program memory hash.</param>
        /// <param name="lockAddress">Address of lock: 1 for standalone lock; >=3 for lock connected via Gateway</param>
        /// <param name="gatewayAddress">Address of Gateway, if lock is attached</param>
        /// <param name="uid">UID of lock, if lock is standalone</param>
        /// <returns>true for success; false for failure</returns>
        public bool readProgramMemoryHash(out byte[] memoryHash, byte lockAddress, byte gatewayAddress = 0, uint uid = 0)
        {
            byte[] TxBuffer = new byte[100];
            byte[] RxBuffer = new byte[100];
            memoryHash = null;

            /* check inputs */
            if (!QuabeVik.QuabeVik.isLockAddress(lockAddress))
            {
                return false;
            }
            GatorGatewayControlP.GatorGatewayControlP gatewayControl = getGatewayControlP(gatewayAddress, uid);
            if (!gatewayControl.getSessionID(out byte[] Key))
            {
                return false;
            }

            selreTraPort.setSessionKey(Key);
            selreTraPort.initConnection();

            TxBuffer[0] = lockAddress;
            Array.Copy(gatewayControl.gatewayProtocolVersion, 0, TxBuffer, 1, 4);
            Array.Copy(gatewayControl.gatewayProtocolAuthBytes, 0, TxBuffer, 5, 8);

            TxBuffer[13] = 239;

            if (gatewayAddress != 0) /* via Gateway */
            {
                selreTraPort.cawibusSend(ref TxBuffer, 14, gatewayAddress);
                selreTraPort.cawibusReceive(ref RxBuffer, SelreTraBusPacket.PacketTypes.NOR, gatewayAddress);
            }
            else /* standalone */
            {
                selreTraPort.cawibusSend(ref TxBuffer, 14, 0, uid);
                selreTraPort.cawibusReceive(ref RxBuffer, SelreTraBusPacket.PacketTypes.NOR, C_GATOR_UID_ADDRESS);
            }
            selreTraPort.setSessionKey(GatorGatewayControlP.GatorGatewayControlP.nullBuffer);
            selreTraPort.endConnection();

            if (gatewayAddress != 0) /* via Gateway */
            {
                if (!(RxBuffer[1] == gatewayAddress && RxBuffer[4] == 239))
                {
                    memoryHash = null;
                    return false;
                }
                else
                {
                    memoryHash = new byte[2];
                    Array.Copy(RxBuffer, 6, memoryHash, 0, 2);
                }
            }
            else /* Standalone */
            {
                if (!(RxBuffer[1] == C_GATOR_UID_ADDRESS && RxBuffer[33] == 239))
                {
                    memoryHash = null;
                    return false;
                }
                else
                {
                    memoryHash = new byte[2];
                    Array.Copy(RxBuffer, 35, memoryHash, 0, 2);
                }
            }

            return true;
        }

        /// <summary>
        /// S:13; R:8 or 13 <br />
        /// Reads a configuration page from the lock. Note that you can only read the settings accessible for the conditions under which you logged in to the lock.
        /// </summary>
        /// <param name="configPage">Reference to byte array to be filled with the config page. Must have length of at least C_GATOR_CONFIG_PAGE_SIZE.</param>
        /// <param name="configPageNumber">Number of the config page (0 - 42).</param>
        /// <param name="lockAddress">Address of lock: 1 for standalone lock; >=3 for lock connected via Gateway</param>
        /// <param name="gatewayAddress">Address of Gateway, if lock is attached</param>
        /// <param name="uid">UID of lock, if lock is standalone</param>
        /// <returns>GatorReturnCodes enumeration</returns>
        public GatorReturnCodes readConfigPage(ref byte[] configPage, byte configPageNumber, byte lockAddress, byte gatewayAddress = 0, uint uid = 0)
        {
            return _internReadConfigPage(ref configPage, configPageNumber, false, lockAddress, gatewayAddress, uid);
        }

        private GatorReturnCodes _internReadConfigPage(ref byte[] configPage, byte configPageNumber, bool debug, byte lockAddress, byte gatewayAddress = 0, uint uid = 0)
        {
            byte[] TxBuffer = new byte[100];
            byte[] RxBuffer = new byte[100];

            // check inputs
            if (!QuabeVik.QuabeVik.isLockAddress(lockAddress))
            {
                return GatorReturnCodes.COMMUNICATIONS_ERROR;
            }
            // configPage must be non-null. Only the first 32 bytes are filled, whatever
            // C_GATOR_CONFIG_PAGE_SIZE is.
            if (configPage.Length < C_GATOR_CONFIG_PAGE_SIZE)
            {
                return GatorReturnCodes.UNSPECIFIED_ERROR;
            }
            if (!debug && configPageNumber >= 35 && (configPageNumber < 35 || configPageNumber >= 43))
            {
                return GatorReturnCodes.UNSPECIFIED_ERROR;
            }

            GatorGatewayControlP.GatorGatewayControlP gatewayControl = getGatewayControlP(gatewayAddress, uid);
            if (!gatewayControl.getSessionID(out byte[] Key))
            {
                return GatorReturnCodes.COMMUNICATIONS_ERROR;
            }

            selreTraPort.setSessionKey(Key);
            selreTraPort.initConnection();

            TxBuffer[0] = lockAddress;
            Array.Copy(gatewayControl.gatewayProtocolVersion, 0, TxBuffer, 1, 4);
            Array.Copy(gatewayControl.gatewayProtocolAuthBytes, 0, TxBuffer, 5, 8);

            TxBuffer[13] = 5;
            TxBuffer[14] = configPageNumber;
            if (gatewayAddress != 0) /* via Gateway */
            {
                selreTraPort.cawibusSend(ref TxBuffer, 15, gatewayAddress);
                selreTraPort.cawibusReceive(ref RxBuffer, SelreTraBusPacket.PacketTypes.NOR, gatewayAddress);
            }
            else /* standalone */
            {
                selreTraPort.cawibusSend(ref TxBuffer, 15, 0, uid);
                selreTraPort.cawibusReceive(ref RxBuffer, SelreTraBusPacket.PacketTypes.NOR, C_GATOR_UID_ADDRESS);
            }

            if (gatewayAddress != 0) /* via Gateway */
            {
                if (!(RxBuffer[1] == gatewayAddress && RxBuffer[5] == 8 && RxBuffer[4] == lockAddress))
                {
                    // configPage is set to null on a failed read, which also clears the caller's
                    // reference because it is passed by ref.
                    configPage = null;
                    if (RxBuffer[5] == 13)
                    {
                        // On these early returns the key is reset, but the connection is not
                        // closed.
                        selreTraPort.setSessionKey(GatorGatewayControlP.GatorGatewayControlP.nullBuffer);
                        return (GatorReturnCodes)RxBuffer[6];
                    }
                    else
                    {
                        selreTraPort.setSessionKey(GatorGatewayControlP.GatorGatewayControlP.nullBuffer);
                        return GatorReturnCodes.UNSPECIFIED_ERROR;
                    }
                }
            }
            else /* standalone */
            {
                if (!(RxBuffer[1] == C_GATOR_UID_ADDRESS && RxBuffer[34] == 8 && RxBuffer[33] == lockAddress))
                {
                    configPage = null;
                    if (RxBuffer[34] == 13)
                    {
                        selreTraPort.setSessionKey(GatorGatewayControlP.GatorGatewayControlP.nullBuffer);
                        return (GatorReturnCodes)RxBuffer[35];
                    }
                    else
                    {
                        selreTraPort.setSessionKey(GatorGatewayControlP.GatorGatewayControlP.nullBuffer);
                        return GatorReturnCodes.UNSPECIFIED_ERROR;
                    }
                }
            }
            selreTraPort.setSessionKey(GatorGatewayControlP.GatorGatewayControlP.nullBuffer);

            selreTraPort.endConnection();

            // Page data starts at offset 7 via gateway and offset 36 standalone.
            for (int i = 0; i < 32; i++)
            {
                if (gatewayAddress != 0) /* via Gateway */
                {
                    configPage[i] = RxBuffer[i + 7];
                }
                else /* standalone */
                {
                    configPage[i] = RxBuffer[i + 36];
                }
            }

            return GatorReturnCodes.SUCCESS;
        }

        /// <summary>
        /// S:47; R:12 or 13 <br />
        /// Uploads a lock configuration page to the lock. Note that only settings can be uploaded for which you logged in to the lock. Typically, this method is used by calling readConfigPage first, then changing the local configuration accordingly, then calling this method.
        /// </summary>
        /// <param name="configPage">Reference to byte array with the settings to upload. Must have length of at least C_GATOR_CONFIG_PAGE_SIZE.</param>
        /// <param name="configPageNumber">Number of configuration page to upload (0 - 42).</param>
        /// <param name="lockAddress">Address of lock: 1 for standalone lock; >=3 for lock connected via Gateway</param>
        /// <param name="gatewayAddress">Address of Gateway, if lock is attached</param>
        /// <param name="uid">UID of lock, if lock is standalone</param>
        /// <returns>GatorReturnCodes enumeration</returns>
        public GatorReturnCodes uploadConfigPage(ref byte[] configPage, byte configPageNumber, byte lockAddress, byte gatewayAddress = 0, uint uid = 0)
        {
            return _internUploadConfigPage(ref configPage, configPageNumber, false, lockAddress, gatewayAddress, uid);
        }

        private GatorReturnCodes _internUploadConfigPage(ref byte[] configPage, byte configPageNumber, bool debug, byte lockAddress, byte gatewayAddress = 0, uint uid = 0)
        {
            byte[] TxBuffer = new byte[100];
            byte[] RxBuffer = new byte[100];

            // check inputs
            if (!QuabeVik.QuabeVik.isLockAddress(lockAddress))
            {
                return GatorReturnCodes.COMMUNICATIONS_ERROR;
            }
            if (configPage.Length < C_GATOR_CONFIG_PAGE_SIZE)
            {
                return GatorReturnCodes.UNSPECIFIED_ERROR;
            }
            if (!debug && configPageNumber >= 35 && (configPageNumber < 35 || configPageNumber >= 43))
            {
                return GatorReturnCodes.UNSPECIFIED_ERROR;
            }
            GatorGatewayControlP.GatorGatewayControlP gatewayControl = getGatewayControlP(gatewayAddress, uid);
            if (!gatewayControl.getSessionID(out byte[] Key))
            {
                return GatorReturnCodes.COMMUNICATIONS_ERROR;
            }

            selreTraPort.setSessionKey(Key);
            selreTraPort.initConnection();

            TxBuffer[0] = lockAddress;
            Array.Copy(gatewayControl.gatewayProtocolVersion, 0, TxBuffer, 1, 4);
            Array.Copy(gatewayControl.gatewayProtocolAuthBytes, 0, TxBuffer, 5, 8);

            TxBuffer[13] = 4;
            TxBuffer[14] = configPageNumber;
            // Exactly 32 page bytes follow the page number, making the packet 47 bytes long.
            for (int i = 0; i < 32; i++)
            {
                TxBuffer[15 + i] = configPage[i];
            }
            if (gatewayAddress != 0) /* via Gateway */
            {
                selreTraPort.cawibusSend(ref TxBuffer, 47, gatewayAddress);
                selreTraPort.cawibusReceive(ref RxBuffer, SelreTraBusPacket.PacketTypes.NOR, gatewayAddress);
            }
            else /* standalone */
            {
                selreTraPort.cawibusSend(ref TxBuffer, 47, 0, uid);
                selreTraPort.cawibusReceive(ref RxBuffer, SelreTraBusPacket.PacketTypes.NOR, C_GATOR_UID_ADDRESS);
            }

            if (gatewayAddress != 0) /* via Gateway */
            {
                if (!(RxBuffer[1] == gatewayAddress && RxBuffer[5] == 12 && RxBuffer[4] == lockAddress))
                {
                    if (RxBuffer[5] == 13)
                    {
                        selreTraPort.setSessionKey(GatorGatewayControlP.GatorGatewayControlP.nullBuffer);
                        return (GatorReturnCodes)RxBuffer[6];
                    }
                    else
                    {
                        selreTraPort.setSessionKey(GatorGatewayControlP.GatorGatewayControlP.nullBuffer);
                        return GatorReturnCodes.UNSPECIFIED_ERROR;
                    }
                }
            }
            else /* standalone */
            {
                if (!(RxBuffer[1] == C_GATOR_UID_ADDRESS && RxBuffer[34] == 12 && RxBuffer[33] == lockAddress))
                {
                    if (RxBuffer[34] == 13)
                    {
                        selreTraPort.setSessionKey(GatorGatewayControlP.GatorGatewayControlP.nullBuffer);
                        return (GatorReturnCodes)RxBuffer[35];
                    }
                    else
                    {
                        selreTraPort.setSessionKey(GatorGatewayControlP.GatorGatewayControlP.nullBuffer);
                        return GatorReturnCodes.UNSPECIFIED_ERROR;
                    }
                }
            }
            selreTraPort.setSessionKey(GatorGatewayControlP.GatorGatewayControlP.nullBuffer);

            selreTraPort.endConnection();

            return GatorReturnCodes.SUCCESS;
        }

        /// <summary>
        /// S:15; R:6 or 13 <br />
        /// Reads a certain audit page from the lock.
        /// </summary>
        /// <param name="auditBuffer">Reference to a buffer of type GatorAuditPage to be filled out with the retrieved data.</param>
        /// <param name="auditPage">Number of audit page. Must not exceed C_NUMBER_OF_AUDIT_PAGES.</param>
        /// <param name="lockAddress">Address of lock: 1 for standalone lock; >=3 for lock connected via Gateway</param>
        /// <param name="gatewayAddress">Address of Gateway, if lock is attached</param>
        /// <param name="uid">UID of lock, if lock is standalone</param>
        /// <returns>GatorReturnCodes enumeration</returns>
        public GatorReturnCodes readAuditPage(out GatorAuditPage auditBuffer, byte auditPage, byte lockAddress, byte gatewayAddress = 0, uint uid = 0)
        {
            return _internReadAuditPage(out auditBuffer, auditPage, false, lockAddress, gatewayAddress, uid);
        }

        private GatorReturnCodes _internReadAuditPage(out GatorAuditPage auditBuffer, byte auditPage, bool debug, byte lockAddress, byte gatewayAddress = 0, uint uid = 0)
        {
            byte[] TxBuffer = new byte[100];
            byte[] RxBuffer = new byte[100];
            auditBuffer = null;

            /* check inputs */
            if (!QuabeVik.QuabeVik.isLockAddress(lockAddress))
            {
                return GatorReturnCodes.COMMUNICATIONS_ERROR;
            }
            // Pages run from 0 to C_NUMBER_OF_AUDIT_PAGES - 1.
            if (!debug && auditPage >= C_NUMBER_OF_AUDIT_PAGES)
            {
                return GatorReturnCodes.WRONG_INPUT;
            }

            GatorGatewayControlP.GatorGatewayControlP gatewayControl = getGatewayControlP(gatewayAddress, uid);
            if (!gatewayControl.getSessionID(out byte[] Key))
            {
                return GatorReturnCodes.COMMUNICATIONS_ERROR;
            }

            selreTraPort.setSessionKey(Key);

            selreTraPort.initConnection();

            TxBuffer[0] = lockAddress;
            Array.Copy(gatewayControl.gatewayProtocolVersion, 0, TxBuffer, 1, 4);
            Array.Copy(gatewayControl.gatewayProtocolAuthBytes, 0, TxBuffer, 5, 8);

            TxBuffer[13] = 2; /* read audit */
            TxBuffer[14] = auditPage;

            if (gatewayAddress != 0) /* via Gateway */
            {
                selreTraPort.cawibusSend(ref TxBuffer, 15, gatewayAddress);
                selreTraPort.cawibusReceive(ref RxBuffer, SelreTraBusPacket.PacketTypes.NOR, gatewayAddress);
            }
            else /* standalone */
            {
                selreTraPort.cawibusSend(ref TxBuffer, 15, 0, uid);
                selreTraPort.cawibusReceive(ref RxBuffer, SelreTraBusPacket.PacketTypes.NOR, C_GATOR_UID_ADDRESS);
            }

            // The connection is closed before the reply is parsed. auditBuffer stays null on every
            // failure.
            selreTraPort.endConnection();

            GatorReturnCodes retVal;
            if (gatewayAddress != 0) /* via Gateway */
            {
                if (!(RxBuffer[1] == gatewayAddress && RxBuffer[5] == 6 && RxBuffer[4] == lockAddress))
                {
                    if (RxBuffer[5] == 13)
                    {
                        retVal = (GatorReturnCodes)RxBuffer[6];
                    }
                    else
                    {
                        retVal = GatorReturnCodes.UNSPECIFIED_ERROR;
                    }
                    selreTraPort.setSessionKey(GatorGatewayControlP.GatorGatewayControlP.nullBuffer);
                    return retVal;
                }
            }
            else /* standalone */
            {
                if (!(RxBuffer[1] == C_GATOR_UID_ADDRESS && RxBuffer[34] == 6 && RxBuffer[33] == lockAddress))
                {
                    if (RxBuffer[34] == 13)
                    {
                        retVal = (GatorReturnCodes)RxBuffer[35];
                    }
                    else
                    {
                        retVal = GatorReturnCodes.UNSPECIFIED_ERROR;
                    }
                    selreTraPort.setSessionKey(GatorGatewayControlP.GatorGatewayControlP.nullBuffer);
                    return retVal;
                }
            }

            // A standalone reply is realigned to the gateway layout that GatorAuditPage reads, as
            // readAudit does.
            if (gatewayAddress == 0)
                Array.Copy(RxBuffer, 29, RxBuffer, 0, RxBuffer.Length - 29);
            auditBuffer = new GatorAuditPage(RxBuffer);

            selreTraPort.setSessionKey(GatorGatewayControlP.GatorGatewayControlP.nullBuffer);

            return GatorReturnCodes.SUCCESS;
        }

        /// <summary>
        /// Asks the gateway at gatewayAddress for the states of the locks behind it in one
        /// exchange; the header's first byte is the gateway address, not a lock address. Only the
        /// via-gateway path is used, so uid is passed on only to build the session. lockStates
        /// stays null on every false return.
        /// </summary>
        private bool getAllLockStates(out GatorState[] lockStates, byte gatewayAddress = 0, uint uid = 0)
        {
            byte[] TxBuffer = new byte[100];
            byte[] RxBuffer = new byte[100];
            lockStates = null;

            GatorGatewayControlP.GatorGatewayControlP gatewayControl = getGatewayControlP(gatewayAddress, uid);
            if (!gatewayControl.getSessionID(out byte[] Key))
            {
                return false;
            }

            selreTraPort.setSessionKey(Key);

            selreTraPort.initConnection();

            TxBuffer[0] = gatewayAddress;
            Array.Copy(gatewayControl.gatewayProtocolVersion, 0, TxBuffer, 1, 4);
            Array.Copy(gatewayControl.gatewayProtocolAuthBytes, 0, TxBuffer, 5, 8);
            TxBuffer[13] = 225;

            selreTraPort.cawibusSend(ref TxBuffer, 14, gatewayAddress);
            selreTraPort.cawibusReceive(ref RxBuffer, SelreTraBusPacket.PacketTypes.NOR, gatewayAddress);

            selreTraPort.setSessionKey(GatorGatewayControlP.GatorGatewayControlP.nullBuffer);

            selreTraPort.endConnection();

            if (RxBuffer[4] != 225)
            {
                return false;
            }

            // The reply holds 16 state bytes starting at offset 5, one per slot. A byte not in the
            // switch leaves that slot at the enum's default value.
            lockStates = new GatorState[16];
            for (int i = 0; i < 16; i++)
            {
                switch (RxBuffer[5 + i])
                {
                    case 0x02:
                        lockStates[i] = GatorState.LOCKED;
                        break;

                    case 0x05:
                        lockStates[i] = GatorState.OPENED;
                        break;

                    case 0x03:
                        lockStates[i] = GatorState.CLOSED;
                        break;

                    case 0x00:
                        lockStates[i] = GatorState.INVALID;
                        break;

                    case 0xAA:
                        lockStates[i] = GatorState.ERROR;
                        break;

                    default:
                        break;
                }
            }
            selreTraPort.setSessionKey(GatorGatewayControlP.GatorGatewayControlP.nullBuffer);
            return true;
        }

        /// <summary>
        /// S:32; R:43 or 13 for success or failure <br />
        /// Allows the changing of a user's code or setupCode (only once)
        /// </summary>
        /// <param name="userPIN">PIN of the user, from "00" to "49"</param>
        /// <param name="oldCode">Prompted code to change</param>
        /// <param name="newCode">New code to replace prompted</param>
        /// <param name="lockAddress">Address of lock: 1 for standalone lock; >=3 for lock connected via Gateway</param>
        /// <param name="gatewayAddress">Address of Gateway, if lock is attached</param>
        /// <param name="uid">UID of lock, if lock is standalone</param>
        /// <returns>GatorReturnCodes enumeration</returns>
        public GatorReturnCodes changeUserCode(string userPIN, string oldCode, string newCode, byte lockAddress, byte gatewayAddress = 0, uint uid = 0)
        {
            return _internChangeUserCode(userPIN, oldCode, newCode, false, lockAddress, gatewayAddress, uid);
        }

        private GatorReturnCodes _internChangeUserCode(string userPIN, string oldCode, string newCode, bool debug, byte lockAddress, byte gatewayAddress = 0, uint uid = 0)
        {
            byte[] TxBuffer = new byte[100];
            byte[] RxBuffer = new byte[100];

            /* check inputs */
            byte userNo;
            if (!debug)
            {
                // Codes must be 6 to 8 characters long; the code below reads up to 8 characters of
                // each.
                if (oldCode.Length > 8 || oldCode.Length < 6 || newCode.Length > 8 || newCode.Length < 6)
                {
                    return GatorReturnCodes.UNSPECIFIED_ERROR;
                }
                byte.TryParse(userPIN, out userNo);
                if (userNo > 49)
                {
                    return GatorReturnCodes.INVALID_PIN;
                }
            }
            if (!QuabeVik.QuabeVik.isLockAddress(lockAddress))
            {
                return GatorReturnCodes.COMMUNICATIONS_ERROR;
            }

            GatorGatewayControlP.GatorGatewayControlP gatewayControl = getGatewayControlP(gatewayAddress, uid);
            if (!gatewayControl.getSessionID(out byte[] Key))
            {
                return GatorReturnCodes.COMMUNICATIONS_ERROR;
            }

            selreTraPort.setSessionKey(Key);
            selreTraPort.initConnection();

            TxBuffer[0] = lockAddress;
            Array.Copy(gatewayControl.gatewayProtocolVersion, 0, TxBuffer, 1, 4);
            Array.Copy(gatewayControl.gatewayProtocolAuthBytes, 0, TxBuffer, 5, 8);

            TxBuffer[13] = 203;
            /* combine two letters into one byte: number x 16 + 2nd number - 48 */
            TxBuffer[14] = (byte)userPIN.ToArray().ElementAt(0);
            TxBuffer[14] <<= 4;
            TxBuffer[14] += (byte)userPIN.ToArray().ElementAt(1);
            TxBuffer[14] -= 48; /* entered chars are ASCII notation. we deduct 48 from both to get a number */

            /* re-formulate entered code */
            TxBuffer[15] = (byte)oldCode.Length;
            TxBuffer[16] = (byte)oldCode.ToArray().ElementAt(0);
            TxBuffer[17] = (byte)oldCode.ToArray().ElementAt(1);
            TxBuffer[18] = (byte)oldCode.ToArray().ElementAt(2);
            TxBuffer[19] = (byte)oldCode.ToArray().ElementAt(3);
            TxBuffer[20] = (byte)oldCode.ToArray().ElementAt(4);
            TxBuffer[21] = (byte)oldCode.ToArray().ElementAt(5);
            if (oldCode.Length == 6)
            {
                TxBuffer[22] = (byte)oldCode.ToArray().ElementAt(4);
                TxBuffer[23] = (byte)oldCode.ToArray().ElementAt(5);
            }
            else
            {
                TxBuffer[22] = (byte)oldCode.ToArray().ElementAt(6);
                TxBuffer[23] = (byte)oldCode.ToArray().ElementAt(7);
            }
            TxBuffer[24] = (byte)newCode.ToArray().ElementAt(0);
            TxBuffer[25] = (byte)newCode.ToArray().ElementAt(1);
            TxBuffer[26] = (byte)newCode.ToArray().ElementAt(2);
            TxBuffer[27] = (byte)newCode.ToArray().ElementAt(3);
            TxBuffer[28] = (byte)newCode.ToArray().ElementAt(4);
            TxBuffer[29] = (byte)newCode.ToArray().ElementAt(5);
            // A 6-digit newCode is padded by repeating its last two digits, as oldCode is.
            if (newCode.Length == 6)
            {
                TxBuffer[30] = (byte)newCode.ToArray().ElementAt(4);
                TxBuffer[31] = (byte)newCode.ToArray().ElementAt(5);
            }
            else
            {
                TxBuffer[30] = (byte)newCode.ToArray().ElementAt(6);
                TxBuffer[31] = (byte)newCode.ToArray().ElementAt(7);
            }

            if (gatewayAddress != 0) /* via Gateway */
            {
                selreTraPort.cawibusSend(ref TxBuffer, 32, gatewayAddress);
                selreTraPort.cawibusReceive(ref RxBuffer, SelreTraBusPacket.PacketTypes.NOR, gatewayAddress);
            }
            else /* standalone */
            {
                selreTraPort.cawibusSend(ref TxBuffer, 32, 0, uid);
                selreTraPort.cawibusReceive(ref RxBuffer, SelreTraBusPacket.PacketTypes.NOR, C_GATOR_UID_ADDRESS);
            }

            selreTraPort.setSessionKey(GatorGatewayControlP.GatorGatewayControlP.nullBuffer);
            selreTraPort.endConnection();

            if (gatewayAddress != 0) /* via Gateway */
            {
                if (RxBuffer[4] == 43) /* success */
                {
                    return GatorReturnCodes.SUCCESS;
                }
                else if (RxBuffer[4] == 13) /* failure */
                {
                    return (GatorReturnCodes)RxBuffer[5];
                }
                else
                {
                    return GatorReturnCodes.COMMUNICATIONS_ERROR;
                }
            }
            else /* standalone */
            {
                if (RxBuffer[33] == 43) /* success */
                {
                    return GatorReturnCodes.SUCCESS;
                }
                else if (RxBuffer[33] == 13) /* failure */
                {
                    return (GatorReturnCodes)RxBuffer[34];
                }
                else
                {
                    return GatorReturnCodes.COMMUNICATIONS_ERROR;
                }
            }
        }

        /// <summary>
        /// S:25; R:43 or 13 for success or failure <br />
        /// Adds a user to the lock
        /// </summary>
        /// <param name="userPIN">PIN of the user you wish to add</param>
        /// <param name="profile">Profile of the user you wish to add</param>
        /// <param name="setupCode">6- to 8-digit setup code for the user to enter when logging in</param>
        /// <param name="lockAddress">Address of lock: 1 for standalone lock; >=3 for lock connected via Gateway</param>
        /// <param name="gatewayAddress">Address of Gateway, if lock is attached</param>
        /// <param name="uid">UID of lock, if lock is standalone</param>
        /// <returns>GatorReturnCodes enumeration</returns>
        public GatorReturnCodes addUser(string userPIN, string profile, string setupCode, byte lockAddress, byte gatewayAddress = 0, uint uid = 0)
        {
            return _internAddUser(userPIN, profile, setupCode, false, lockAddress, gatewayAddress, uid);
        }

        private GatorReturnCodes _internAddUser(string userPIN, string profile, string setupCode, bool debug, byte lockAddress, byte gatewayAddress = 0, uint uid = 0)
        {
            byte[] TxBuffer = new byte[100];
            byte[] RxBuffer = new byte[100];

            /* check inputs */

            byte userNo, profileNo;
            if (!debug)
            {
                if (setupCode.Length > 8 || setupCode.Length < 6)
                {
                    return GatorReturnCodes.UNSPECIFIED_ERROR;
                }
                byte.TryParse(userPIN, out userNo);
                if (userNo > 49)
                {
                    return GatorReturnCodes.INVALID_PIN;
                }
                // The profile number is only checked when it parses. The two characters are what
                // the lock receives.
                byte.TryParse(profile, out profileNo);
                if (profileNo > C_GATOR_LAST_PROFILE)
                {
                    return GatorReturnCodes.INVALID_PROFILE;
                }
            }
            if (!QuabeVik.QuabeVik.isLockAddress(lockAddress))
            {
                return GatorReturnCodes.COMMUNICATIONS_ERROR;
            }

            GatorGatewayControlP.GatorGatewayControlP gatewayControl = getGatewayControlP(gatewayAddress, uid);
            if (!gatewayControl.getSessionID(out byte[] Key))
            {
                return GatorReturnCodes.COMMUNICATIONS_ERROR;
            }

            selreTraPort.setSessionKey(Key);
            selreTraPort.initConnection();

            TxBuffer[0] = lockAddress;
            Array.Copy(gatewayControl.gatewayProtocolVersion, 0, TxBuffer, 1, 4);
            Array.Copy(gatewayControl.gatewayProtocolAuthBytes, 0, TxBuffer, 5, 8);

            TxBuffer[13] = 208;
            /* combine two letters into one byte: number x 16 + 2nd number - 48 */
            TxBuffer[14] = (byte)userPIN.ToArray().ElementAt(0);
            TxBuffer[14] <<= 4;
            TxBuffer[14] += (byte)userPIN.ToArray().ElementAt(1);
            TxBuffer[14] -= 48; /* entered chars are ASCII notation. we deduct 48 from both to get a number */

            /* setupCode */
            TxBuffer[15] = (byte)setupCode.Length;
            TxBuffer[16] = (byte)setupCode.ToArray().ElementAt(0);
            TxBuffer[17] = (byte)setupCode.ToArray().ElementAt(1);
            TxBuffer[18] = (byte)setupCode.ToArray().ElementAt(2);
            TxBuffer[19] = (byte)setupCode.ToArray().ElementAt(3);
            TxBuffer[20] = (byte)setupCode.ToArray().ElementAt(4);
            TxBuffer[21] = (byte)setupCode.ToArray().ElementAt(5);
            if (setupCode.Length == 6)
            {
                TxBuffer[22] = (byte)setupCode.ToArray().ElementAt(4);
                TxBuffer[23] = (byte)setupCode.ToArray().ElementAt(5);
            }
            else
            {
                TxBuffer[22] = (byte)setupCode.ToArray().ElementAt(6);
                TxBuffer[23] = (byte)setupCode.ToArray().ElementAt(7);
            }

            /* profile */
            TxBuffer[24] = (byte)(((byte)profile.ToArray().ElementAt(0) << 4) + (byte)profile.ToArray().ElementAt(1) - 48);

            if (gatewayAddress != 0) /* via Gateway */
            {
                selreTraPort.cawibusSend(ref TxBuffer, 25, gatewayAddress);
                selreTraPort.cawibusReceive(ref RxBuffer, SelreTraBusPacket.PacketTypes.NOR, gatewayAddress);
            }
            else /* standalone */
            {
                selreTraPort.cawibusSend(ref TxBuffer, 25, 0, uid);
                selreTraPort.cawibusReceive(ref RxBuffer, SelreTraBusPacket.PacketTypes.NOR, C_GATOR_UID_ADDRESS);
            }

            selreTraPort.setSessionKey(GatorGatewayControlP.GatorGatewayControlP.nullBuffer);
            selreTraPort.endConnection();

            if (gatewayAddress != 0) /* via Gateway */
            {
                if (RxBuffer[4] == 43) /* success */
                {
                    return GatorReturnCodes.SUCCESS;
                }
                else if (RxBuffer[4] == 13) /* failure */
                {
                    return (GatorReturnCodes)RxBuffer[5];
                }
                else
                {
                    return GatorReturnCodes.COMMUNICATIONS_ERROR;
                }
            }
            else /* standalone */
            {
                if (RxBuffer[33] == 43) /* success */
                {
                    return GatorReturnCodes.SUCCESS;
                }
                else if (RxBuffer[33] == 13) /* failure */
                {
                    return (GatorReturnCodes)RxBuffer[34];
                }
                else
                {
                    return GatorReturnCodes.COMMUNICATIONS_ERROR;
                }
            }
        }

        /// <summary>
        /// S:15; R:43 or 13 for success or failure <br />
        /// Activates an existing but not-yet-active profile's validity periods. <br />
        /// </summary>
        /// <param name="profile">Profile to activate</param>
        /// <param name="lockAddress">Address of lock: 1 for standalone lock; >=3 for lock connected via Gateway</param>
        /// <param name="gatewayAddress">Address of Gateway, if lock is attached</param>
        /// <param name="uid">UID of lock, if lock is standalone</param>
        /// <returns>GatorReturnCodes enumeration</returns>
        public GatorReturnCodes activateProfile(string profile, byte lockAddress, byte gatewayAddress = 0, uint uid = 0)
        {
            return _internActivateProfile(profile, false, lockAddress, gatewayAddress, uid);
        }

        private GatorReturnCodes _internActivateProfile(string profile, bool debug, byte lockAddress, byte gatewayAddress = 0, uint uid = 0)
        {
            byte[] TxBuffer = new byte[100];
            byte[] RxBuffer = new byte[100];

            /* check inputs */
            if (!debug)
            {
                byte profileNo;
                byte.TryParse(profile, out profileNo);
                if (profileNo > C_GATOR_LAST_PROFILE)
                {
                    return GatorReturnCodes.INVALID_PROFILE;
                }
            }
            if (!QuabeVik.QuabeVik.isLockAddress(lockAddress))
            {
                return GatorReturnCodes.COMMUNICATIONS_ERROR;
            }

            GatorGatewayControlP.GatorGatewayControlP gatewayControl = getGatewayControlP(gatewayAddress, uid);
            if (!gatewayControl.getSessionID(out byte[] Key))
            {
                return GatorReturnCodes.COMMUNICATIONS_ERROR;
            }

            selreTraPort.setSessionKey(Key);

            selreTraPort.initConnection();

            TxBuffer[0] = lockAddress;
            Array.Copy(gatewayControl.gatewayProtocolVersion, 0, TxBuffer, 1, 4);
            Array.Copy(gatewayControl.gatewayProtocolAuthBytes, 0, TxBuffer, 5, 8);

            TxBuffer[13] = 214;
            /* combine two letters into one byte: number x 16 + 2nd number - 48 */
            TxBuffer[14] = (byte)(((byte)profile.ToArray().ElementAt(0) << 4) + (byte)profile.ToArray().ElementAt(1) - '0');

            if (gatewayAddress != 0) /* via Gateway */
            {
                selreTraPort.cawibusSend(ref TxBuffer, 15, gatewayAddress);
                selreTraPort.cawibusReceive(ref RxBuffer, SelreTraBusPacket.PacketTypes.NOR, gatewayAddress);
            }
            else /* standalone */
            {
                selreTraPort.cawibusSend(ref TxBuffer, 15, 0, uid);
                selreTraPort.cawibusReceive(ref RxBuffer, SelreTraBusPacket.PacketTypes.NOR, C_GATOR_UID_ADDRESS);
            }
            selreTraPort.setSessionKey(GatorGatewayControlP.GatorGatewayControlP.nullBuffer);

            selreTraPort.endConnection();

            if (gatewayAddress != 0) /* via Gateway */
            {
                if (RxBuffer[4] == 43) /* success */
                {
                    return GatorReturnCodes.SUCCESS;
                }
                else if (RxBuffer[4] == 13) /* failure */
                {
                    return (GatorReturnCodes)RxBuffer[5];
                }
                else
                {
                    return GatorReturnCodes.COMMUNICATIONS_ERROR;
                }
            }
            else /* standalone */
            {
                if (RxBuffer[33] == 43) /* success */
                {
                    return GatorReturnCodes.SUCCESS;
                }
                else if (RxBuffer[33] == 13) /* failure */
                {
                    return (GatorReturnCodes)RxBuffer[34];
                }
                else
                {
                    return GatorReturnCodes.COMMUNICATIONS_ERROR;
                }
            }
        }

        /// <summary>
        /// S:15; R:43 or 13 for success or failure <br />
        /// Deactivates an active profile's validity periods. <br />
        /// </summary>
        /// <param name="profile">Profile to be deactivated</param>
        /// <param name="lockAddress">Address of lock: 1 for standalone lock; >=3 for lock connected via Gateway</param>
        /// <param name="gatewayAddress">Address of Gateway, if lock is attached</param>
        /// <param name="uid">UID of lock, if lock is standalone</param>
        /// <returns>GatorReturnCodes enumeration</returns>
        public GatorReturnCodes deactivateProfile(string profile, byte lockAddress, byte gatewayAddress = 0, uint uid = 0)
        {
            return _internDeactivateProfile(profile, false, lockAddress, gatewayAddress, uid);
        }

        private GatorReturnCodes _internDeactivateProfile(string profile, bool debug, byte lockAddress, byte gatewayAddress = 0, uint uid = 0)
        {
            byte[] TxBuffer = new byte[100];
            byte[] RxBuffer = new byte[100];

            /* check inputs */
            if (!debug)
            {
                byte profileNo;
                byte.TryParse(profile, out profileNo);
                if (profileNo > C_GATOR_LAST_PROFILE)
                {
                    return GatorReturnCodes.INVALID_PROFILE;
                }
            }
            if (!QuabeVik.QuabeVik.isLockAddress(lockAddress))
            {
                return GatorReturnCodes.COMMUNICATIONS_ERROR;
            }

            GatorGatewayControlP.GatorGatewayControlP gatewayControl = getGatewayControlP(gatewayAddress, uid);
            if (!gatewayControl.getSessionID(out byte[] Key))
            {
                return GatorReturnCodes.COMMUNICATIONS_ERROR;
            }

            selreTraPort.setSessionKey(Key);
            selreTraPort.initConnection();

            TxBuffer[0] = lockAddress;
            Array.Copy(gatewayControl.gatewayProtocolVersion, 0, TxBuffer, 1, 4);
            Array.Copy(gatewayControl.gatewayProtocolAuthBytes, 0, TxBuffer, 5, 8);

            TxBuffer[13] = 215;
            /* combine two letters into one byte: number x 16 + 2nd number - 48 */
            TxBuffer[14] = (byte)(((byte)profile.ToArray().ElementAt(0) << 4) + (byte)profile.ToArray().ElementAt(1) - '0');

            if (gatewayAddress != 0) /* via Gateway */
            {
                selreTraPort.cawibusSend(ref TxBuffer, 15, gatewayAddress);
                selreTraPort.cawibusReceive(ref RxBuffer, SelreTraBusPacket.PacketTypes.NOR, gatewayAddress);
            }
            else /* standalone */
            {
                selreTraPort.cawibusSend(ref TxBuffer, 15, 0, uid);
                selreTraPort.cawibusReceive(ref RxBuffer, SelreTraBusPacket.PacketTypes.NOR, C_GATOR_UID_ADDRESS);
            }

            selreTraPort.setSessionKey(GatorGatewayControlP.GatorGatewayControlP.nullBuffer);
            selreTraPort.endConnection();

            if (gatewayAddress != 0) /* via Gateway */
            {
                if (RxBuffer[4] == 43) /* success */
                {
                    return GatorReturnCodes.SUCCESS;
                }
                else if (RxBuffer[4] == 13) /* failure */
                {
                    return (GatorReturnCodes)RxBuffer[5];
                }
                else
                {
                    return GatorReturnCodes.COMMUNICATIONS_ERROR;
                }
            }
            else /* standalone */
            {
                if (RxBuffer[33] == 43) /* success */
                {
                    return GatorReturnCodes.SUCCESS;
                }
                else if (RxBuffer[33] == 13) /* failure */
                {
                    return (GatorReturnCodes)RxBuffer[34];
                }
                else
                {
                    return GatorReturnCodes.COMMUNICATIONS_ERROR;
                }
            }
        }

        /// <summary>
        /// S:25; R:43 or 13 for success or failure <br />
        /// Adds a user to the lock &amp; activates the validity period for that user.
        /// </summary>
        /// <param name="userPIN">PIN of the user you wish to add</param>
        /// <param name="profile">Profile of the user you wish to add</param>
        /// <param name="setupCode">6- to 8-digit setup code for the user to enter when logging in</param>
        /// <param name="lockAddress">Address of lock: 1 for standalone lock; >=3 for lock connected via Gateway</param>
        /// <param name="gatewayAddress">Address of Gateway, if lock is attached</param>
        /// <param name="uid">UID of lock, if lock is standalone</param>
        /// <returns>GatorReturnCodes enumeration</returns>
        public GatorReturnCodes addAndActivateUser(string userPIN, string profile, string setupCode, byte lockAddress, byte gatewayAddress = 0, uint uid = 0)
        {
            return _internAddAndActivateUser(userPIN, profile, setupCode, false, lockAddress, gatewayAddress, uid);
        }

        private GatorReturnCodes _internAddAndActivateUser(string userPIN, string profile, string setupCode, bool debug, byte lockAddress, byte gatewayAddress = 0, uint uid = 0)
        {
            byte[] TxBuffer = new byte[100];
            byte[] RxBuffer = new byte[100];

            /* check inputs */
            byte userNo, profileNo;
            if (!debug)
            {
                if (setupCode.Length > 8 || setupCode.Length < 6)
                {
                    return GatorReturnCodes.UNSPECIFIED_ERROR;
                }
                byte.TryParse(userPIN, out userNo);
                if (userNo > 49)
                {
                    return GatorReturnCodes.INVALID_PIN;
                }
                byte.TryParse(profile, out profileNo);
                if (profileNo > C_GATOR_LAST_PROFILE)
                {
                    return GatorReturnCodes.INVALID_PROFILE;
                }
            }
            if (!QuabeVik.QuabeVik.isLockAddress(lockAddress))
            {
                return GatorReturnCodes.COMMUNICATIONS_ERROR;
            }

            GatorGatewayControlP.GatorGatewayControlP gatewayControl = getGatewayControlP(gatewayAddress, uid);
            if (!gatewayControl.getSessionID(out byte[] Key))
            {
                return GatorReturnCodes.COMMUNICATIONS_ERROR;
            }

            selreTraPort.setSessionKey(Key);

            selreTraPort.initConnection();

            TxBuffer[0] = lockAddress;
            Array.Copy(gatewayControl.gatewayProtocolVersion, 0, TxBuffer, 1, 4);
            Array.Copy(gatewayControl.gatewayProtocolAuthBytes, 0, TxBuffer, 5, 8);

            TxBuffer[13] = 213;
            /* combine two letters into one byte: number x 16 + 2nd number - 48 */
            TxBuffer[14] = (byte)userPIN.ToArray().ElementAt(0);
            TxBuffer[14] <<= 4;
            TxBuffer[14] += (byte)userPIN.ToArray().ElementAt(1);
            TxBuffer[14] -= 48; /* entered chars are ASCII notation. we deduct 48 from both to get a number */

            /* setupCode */
            TxBuffer[15] = (byte)setupCode.Length;
            TxBuffer[16] = (byte)setupCode.ToArray().ElementAt(0);
            TxBuffer[17] = (byte)setupCode.ToArray().ElementAt(1);
            TxBuffer[18] = (byte)setupCode.ToArray().ElementAt(2);
            TxBuffer[19] = (byte)setupCode.ToArray().ElementAt(3);
            TxBuffer[20] = (byte)setupCode.ToArray().ElementAt(4);
            TxBuffer[21] = (byte)setupCode.ToArray().ElementAt(5);
            if (setupCode.Length == 6)
            {
                TxBuffer[22] = (byte)setupCode.ToArray().ElementAt(4);
                TxBuffer[23] = (byte)setupCode.ToArray().ElementAt(5);
            }
            else
            {
                TxBuffer[22] = (byte)setupCode.ToArray().ElementAt(6);
                TxBuffer[23] = (byte)setupCode.ToArray().ElementAt(7);
            }

            /* profile */
            TxBuffer[24] = (byte)(((byte)profile.ToArray().ElementAt(0) << 4) + (byte)profile.ToArray().ElementAt(1) - '0');

            if (gatewayAddress != 0) /* via Gateway */
            {
                selreTraPort.cawibusSend(ref TxBuffer, 25, gatewayAddress);
                selreTraPort.cawibusReceive(ref RxBuffer, SelreTraBusPacket.PacketTypes.NOR, gatewayAddress);
            }
            else /* standalone */
            {
                selreTraPort.cawibusSend(ref TxBuffer, 25, 0, uid);
                selreTraPort.cawibusReceive(ref RxBuffer, SelreTraBusPacket.PacketTypes.NOR, C_GATOR_UID_ADDRESS);
            }

            selreTraPort.setSessionKey(GatorGatewayControlP.GatorGatewayControlP.nullBuffer);
            selreTraPort.endConnection();

            if (gatewayAddress != 0) /* via Gateway */
            {
                if (RxBuffer[4] == 43) /* success */
                {
                    return GatorReturnCodes.SUCCESS;
                }
                else if (RxBuffer[4] == 13) /* failure */
                {
                    return (GatorReturnCodes)RxBuffer[5];
                }
                else
                {
                    return GatorReturnCodes.COMMUNICATIONS_ERROR;
                }
            }
            else /* standalone */
            {
                if (RxBuffer[33] == 43) /* success */
                {
                    return GatorReturnCodes.SUCCESS;
                }
                else if (RxBuffer[33] == 13) /* failure */
                {
                    return (GatorReturnCodes)RxBuffer[34];
                }
                else
                {
                    return GatorReturnCodes.COMMUNICATIONS_ERROR;
                }
            }
        }

        /// <summary>
        /// Upload an entire lock configuration to a lock. The lock requests each configuration page in turn, which is then sent from the given configuration. This method can be used to duplicate a master lock's configuration to a new lock.
        /// </summary>
        /// <param name="config">Configuration pages to be uploaded (44 x C_GATOR_CONFIG_PAGE_SIZE).</param>
        /// <param name="toolStripProgressBar">Optional progress callback, given a percentage.</param>
        /// <param name="lockAddress">Address of lock: 1 for standalone lock; >=3 for lock connected via Gateway</param>
        /// <param name="gatewayAddress">Address of Gateway, if lock is attached</param>
        /// <param name="uid">UID of lock, if lock is standalone</param>
        /// <returns>GatorReturnCodes enumeration</returns>
        public GatorReturnCodes uploadConfig(byte[,] config, System.Action<int> toolStripProgressBar, byte lockAddress, byte gatewayAddress = 0, uint uid = 0)
        {
            byte[] TxBuffer = new byte[100];
            byte[] RxBuffer = new byte[100];

            if (!QuabeVik.QuabeVik.isLockAddress(lockAddress))
            {
                return GatorReturnCodes.COMMUNICATIONS_ERROR;
            }
            if (config.Length < 44 * C_GATOR_CONFIG_PAGE_SIZE)
            {
                return GatorReturnCodes.UNSPECIFIED_ERROR;
            }
            GatorGatewayControlP.GatorGatewayControlP gatewayControl = getGatewayControlP(gatewayAddress, uid);
            bool success = gatewayControl.getSessionID(out byte[] Key);
            if (!success)
            {
                return GatorReturnCodes.COMMUNICATIONS_ERROR;
            }

            selreTraPort.setSessionKey(Key);
            selreTraPort.initConnection();

            TxBuffer[0] = lockAddress;
            Array.Copy(gatewayControl.gatewayProtocolVersion, 0, TxBuffer, 1, 4);
            Array.Copy(gatewayControl.gatewayProtocolAuthBytes, 0, TxBuffer, 5, 8);

            TxBuffer[13] = 218; /* Start configuration upload from master */

            if (gatewayAddress != 0) /* via Gateway */
            {
                selreTraPort.cawibusSend(ref TxBuffer, 14, gatewayAddress);
            }
            else /* standalone */
            {
                selreTraPort.cawibusSend(ref TxBuffer, 14, 0, uid);
            }

            // The lock drives this exchange. Each reply either asks for a page (216), ends it
            // (43), or is treated as failure. Every requested page is answered with command 217
            // followed by the 32 page bytes. A receive failure or unknown reply ends the loop with
            // the session key cleared.
            while (true)
            {
                if (gatewayAddress != 0) /* via Gateway */
                {
                    success = selreTraPort.cawibusReceive(ref RxBuffer, SelreTraBusPacket.PacketTypes.NOR, gatewayAddress);
                }
                else /* standalone */
                {
                    success = selreTraPort.cawibusReceive(ref RxBuffer, SelreTraBusPacket.PacketTypes.NOR, C_GATOR_UID_ADDRESS);
                }

                if (!success)
                {
                    selreTraPort.setSessionKey(GatorGatewayControlP.GatorGatewayControlP.nullBuffer);
                    return GatorReturnCodes.COMMUNICATIONS_ERROR;
                }

                if (gatewayAddress != 0) /* via Gateway */
                {
                    if (RxBuffer[5] == 216)
                    {
                        /* yep, continue */
                    }
                    else if (RxBuffer[5] == 43)
                    {
                        break; // done!
                    }
                    else
                    {
                        selreTraPort.endConnection();
                        selreTraPort.setSessionKey(GatorGatewayControlP.GatorGatewayControlP.nullBuffer);
                        return GatorReturnCodes.UNSPECIFIED_ERROR;
                    }
                }
                else /* standalone */
                {
                    if (RxBuffer[34] == 216)
                    {
                        /* yep, continue */
                    }
                    else if (RxBuffer[34] == 43)
                    {
                        break; // done!
                    }
                    else
                    {
                        selreTraPort.endConnection();
                        selreTraPort.setSessionKey(GatorGatewayControlP.GatorGatewayControlP.nullBuffer);
                        return GatorReturnCodes.UNSPECIFIED_ERROR;
                    }
                }

                // The page index comes from the lock, so it is checked against the first dimension
                // of config before it is used as a row index.
                byte requestedPage = (gatewayAddress != 0) ? RxBuffer[6] : RxBuffer[35];
                if (requestedPage >= config.GetLength(0))
                {
                    selreTraPort.endConnection();
                    selreTraPort.setSessionKey(GatorGatewayControlP.GatorGatewayControlP.nullBuffer);
                    return GatorReturnCodes.UNSPECIFIED_ERROR;
                }

                TxBuffer[13] = 217; /* Continue configuration upload from master */
                if (gatewayAddress != 0) /* via Gateway */
                {
                    for (int i = 0; i < 32; i++)
                    {
                        TxBuffer[i + 14] = config[RxBuffer[6], i];
                    }
                    selreTraPort.cawibusSend(ref TxBuffer, 46, gatewayAddress);
                }
                else /* standalone */
                {
                    for (int i = 0; i < 32; i++)
                    {
                        TxBuffer[i + 14] = config[RxBuffer[35], i];
                    }
                    selreTraPort.cawibusSend(ref TxBuffer, 46, 0, uid);
                }
                if (toolStripProgressBar != null)
                {
                    if (gatewayAddress != 0) /* via Gateway */
                    {
                        // Progress assumes 35 pages. Requests for page 35 and above are not
                        // reported. For example, page 17 gives 17 * 100 / 35 = 48 percent.
                        if (RxBuffer[6] < 35) toolStripProgressBar(RxBuffer[6] * 100 / 35);
                    }
                    else /* standalone */
                    {
                        if (RxBuffer[35] < 35) toolStripProgressBar(RxBuffer[35] * 100 / 35);
                    }
                }
            }

            selreTraPort.setSessionKey(GatorGatewayControlP.GatorGatewayControlP.nullBuffer);
            selreTraPort.endConnection();

            return GatorReturnCodes.SUCCESS;
        }

        /// <summary>
        /// Downloads an entire lock configuration from a lock. The lock sends each configuration page in turn, which is stored in the given configuration.
        /// </summary>
        /// <param name="config">Configuration pages to be filled in. Must have length of at least 44 x C_GATOR_CONFIG_PAGE_SIZE.</param>
        /// <param name="toolStripProgressBar">Optional progress callback, given a percentage.</param>
        /// <param name="lockAddress">Address of lock: 1 for standalone lock; >=3 for lock connected via Gateway</param>
        /// <param name="gatewayAddress">Address of Gateway, if lock is attached</param>
        /// <param name="uid">UID of lock, if lock is standalone</param>
        /// <returns>GatorReturnCodes enumeration</returns>
        public GatorReturnCodes downloadConfig(byte[,] config, System.Action<int> toolStripProgressBar, byte lockAddress, byte gatewayAddress = 0, uint uid = 0)
        {
            byte[] TxBuffer = new byte[100];
            byte[] RxBuffer = new byte[100];

            if (!QuabeVik.QuabeVik.isLockAddress(lockAddress))
            {
                return GatorReturnCodes.COMMUNICATIONS_ERROR;
            }
            if (config.Length < 44 * C_GATOR_CONFIG_PAGE_SIZE)
            {
                return GatorReturnCodes.UNSPECIFIED_ERROR;
            }
            GatorGatewayControlP.GatorGatewayControlP gatewayControl = getGatewayControlP(gatewayAddress, uid);
            bool success = gatewayControl.getSessionID(out byte[] Key);
            if (!success)
            {
                return GatorReturnCodes.COMMUNICATIONS_ERROR;
            }

            selreTraPort.setSessionKey(Key);

            selreTraPort.initConnection();

            TxBuffer[0] = lockAddress;
            Array.Copy(gatewayControl.gatewayProtocolVersion, 0, TxBuffer, 1, 4);
            Array.Copy(gatewayControl.gatewayProtocolAuthBytes, 0, TxBuffer, 5, 8);

            TxBuffer[13] = 219; /* Start configuration download from master */

            if (gatewayAddress != 0) /* via Gateway */
            {
                selreTraPort.cawibusSend(ref TxBuffer, 14, gatewayAddress);
            }
            else /* standalone */
            {
                selreTraPort.cawibusSend(ref TxBuffer, 14, 0, uid);
            }

            // The lock drives this exchange too. It pushes pages as 217 packets, and each one is
            // acknowledged with a bare 216 command. A 43 reply ends the loop normally.
            while (true)
            {
                if (gatewayAddress != 0) /* via Gateway */
                {
                    success = selreTraPort.cawibusReceive(ref RxBuffer, SelreTraBusPacket.PacketTypes.NOR, gatewayAddress);
                }
                else /* standalone */
                {
                    success = selreTraPort.cawibusReceive(ref RxBuffer, SelreTraBusPacket.PacketTypes.NOR, C_GATOR_UID_ADDRESS);
                }

                if (!success)
                {
                    selreTraPort.setSessionKey(GatorGatewayControlP.GatorGatewayControlP.nullBuffer);
                    selreTraPort.endConnection();
                    return GatorReturnCodes.COMMUNICATIONS_ERROR;
                }

                byte pageNo;
                if (gatewayAddress != 0) /* via Gateway */
                {
                    if (RxBuffer[5] != 217)
                    {
                        if (RxBuffer[5] == 43)
                        {
                            break; // done!
                        }
                        selreTraPort.setSessionKey(GatorGatewayControlP.GatorGatewayControlP.nullBuffer);
                        selreTraPort.endConnection();
                        return GatorReturnCodes.UNSPECIFIED_ERROR;
                    }

                    // For pages 4 to 10 the header index is not used. The real page number is read
                    // from the last byte after the 32 data bytes (offset 38 via gateway, 67
                    // standalone).
                    if (RxBuffer[6] < 4 || RxBuffer[6] >= 11)
                    {
                        pageNo = RxBuffer[6];
                    }
                    /* pages 4 - 10: the page index is taken from the end of the fragment */
                    else
                    {
                        pageNo = RxBuffer[38];
                        // Page numbers above 250 are rejected before the general bounds check.
                        if (pageNo > 250)
                        {
                            selreTraPort.setSessionKey(GatorGatewayControlP.GatorGatewayControlP.nullBuffer);
                            selreTraPort.endConnection();
                            return GatorReturnCodes.UNSPECIFIED_ERROR;
                        }
                    }

                    if (pageNo >= config.GetLength(0))
                    {
                        selreTraPort.setSessionKey(GatorGatewayControlP.GatorGatewayControlP.nullBuffer);
                        selreTraPort.endConnection();
                        return GatorReturnCodes.UNSPECIFIED_ERROR;
                    }

                    /* write config data and send back a response */
                    for (int i = 0; i < 32; i++)
                    {
                        config[pageNo, i] = RxBuffer[i + 7];
                    }
                }
                else /* standalone */
                {
                    if (RxBuffer[34] != 217)
                    {
                        if (RxBuffer[34] == 43)
                        {
                            break; // done!
                        }
                        selreTraPort.setSessionKey(GatorGatewayControlP.GatorGatewayControlP.nullBuffer);
                        selreTraPort.endConnection();
                        return GatorReturnCodes.UNSPECIFIED_ERROR;
                    }

                    if (RxBuffer[35] < 4 || RxBuffer[35] >= 11)
                    {
                        pageNo = RxBuffer[35];
                    }
                    /* pages 4 - 10: the page index is taken from the end of the fragment */
                    else
                    {
                        pageNo = RxBuffer[67];
                        if (pageNo > 250)
                        {
                            selreTraPort.setSessionKey(GatorGatewayControlP.GatorGatewayControlP.nullBuffer);
                            selreTraPort.endConnection();
                            return GatorReturnCodes.UNSPECIFIED_ERROR;
                        }
                    }

                    if (pageNo >= config.GetLength(0))
                    {
                        selreTraPort.setSessionKey(GatorGatewayControlP.GatorGatewayControlP.nullBuffer);
                        selreTraPort.endConnection();
                        return GatorReturnCodes.UNSPECIFIED_ERROR;
                    }

                    /* write config data and send back a response */
                    for (int i = 0; i < 32; i++)
                    {
                        config[pageNo, i] = RxBuffer[i + 36];
                    }
                }
                TxBuffer[13] = 216;
                if (gatewayAddress != 0) /* via Gateway */
                {
                    selreTraPort.cawibusSend(ref TxBuffer, 14, gatewayAddress);
                    if (toolStripProgressBar != null)
                    {
                        // Progress is only reported once the page index passes 1, and it assumes
                        // 35 pages. Page 7 gives 7 * 100 / 35 = 20 percent.
                        if (RxBuffer[6] > 1) toolStripProgressBar(RxBuffer[6] * 100 / 35);
                    }
                }
                else /* standalone */
                {
                    selreTraPort.cawibusSend(ref TxBuffer, 14, 0, uid);
                    if (toolStripProgressBar != null)
                    {
                        if (RxBuffer[35] > 1) toolStripProgressBar(RxBuffer[35] * 100 / 35);
                    }
                }
            }

            selreTraPort.setSessionKey(GatorGatewayControlP.GatorGatewayControlP.nullBuffer);
            selreTraPort.endConnection();
            return GatorReturnCodes.SUCCESS;
        }

        /// <summary>
        /// Downloads the whole audit from a lock (C_NUMBER_OF_AUDIT_PAGES GatorAuditPage). This method successively downloads the audit pages from the audit trail; each audit page is filled in in the auditPageBuffer array.
        /// </summary>
        /// <param name="auditPageBuffer">Buffer to hold each GatorAuditPage. Must have length of at least C_NUMBER_OF_AUDIT_PAGES.</param>
        /// <param name="toolStripProgressBar">Optional progress callback, updated with each page read.</param>
        /// <param name="lockAddress">Address of lock: 1 for standalone lock; >=3 for lock connected via Gateway</param>
        /// <param name="gatewayAddress">Address of Gateway, if lock is attached</param>
        /// <param name="uid">UID of lock, if lock is standalone</param>
        /// <returns>GatorReturnCodes enumeration</returns>
        public GatorReturnCodes readAudit(ref GatorAuditPage[] auditPageBuffer, Action<int> toolStripProgressBar, byte lockAddress, byte gatewayAddress = 0, uint uid = 0)
        {
            byte[] TxBuffer = new byte[100];
            byte[] RxBuffer = new byte[100];
            byte[] shortAudit = new byte[40];

            /* check inputs */
            if (!QuabeVik.QuabeVik.isLockAddress(lockAddress))
            {
                return GatorReturnCodes.COMMUNICATIONS_ERROR;
            }
            if (auditPageBuffer.Length < C_NUMBER_OF_AUDIT_PAGES)
            {
                return GatorReturnCodes.UNSPECIFIED_ERROR;
            }

            GatorGatewayControlP.GatorGatewayControlP gatewayControl = getGatewayControlP(gatewayAddress, uid);
            bool success = gatewayControl.getSessionID(out byte[] Key);
            if (!success)
            {
                return GatorReturnCodes.COMMUNICATIONS_ERROR;
            }

            selreTraPort.setSessionKey(Key);

            selreTraPort.initConnection();

            TxBuffer[0] = lockAddress;
            Array.Copy(gatewayControl.gatewayProtocolVersion, 0, TxBuffer, 1, 4);
            Array.Copy(gatewayControl.gatewayProtocolAuthBytes, 0, TxBuffer, 5, 8);

            TxBuffer[13] = 222; /* read complete audit */

            if (gatewayAddress != 0) /* via Gateway */
            {
                selreTraPort.cawibusSend(ref TxBuffer, 14, gatewayAddress);
            }
            else /* standalone */
            {
                selreTraPort.cawibusSend(ref TxBuffer, 14, 0, uid);
            }

            // Audit pages arrive as 221 packets, each answered with a 220 request for the next
            // one. A 43 reply from the lock ends the download.
            while (true)
            {
                if (gatewayAddress != 0) /* via Gateway */
                {
                    success = selreTraPort.cawibusReceive(ref RxBuffer, SelreTraBusPacket.PacketTypes.NOR, gatewayAddress);
                }
                else /* standalone */
                {
                    success = selreTraPort.cawibusReceive(ref RxBuffer, SelreTraBusPacket.PacketTypes.NOR, C_GATOR_UID_ADDRESS);
                }

                if (!success)
                {
                    selreTraPort.setSessionKey(GatorGatewayControlP.GatorGatewayControlP.nullBuffer);
                    selreTraPort.endConnection();
                    return GatorReturnCodes.COMMUNICATIONS_ERROR;
                }

                if (gatewayAddress != 0) /* via Gateway */
                {
                    if (RxBuffer[5] != 221)
                    {
                        if (RxBuffer[5] == 43)
                        {
                            /* lock says "I'm done" */
                            break; // done!
                        }
                        selreTraPort.setSessionKey(GatorGatewayControlP.GatorGatewayControlP.nullBuffer);
                        selreTraPort.endConnection();
                        return GatorReturnCodes.UNSPECIFIED_ERROR;
                    }
                    if (RxBuffer[6] >= auditPageBuffer.Length)
                    {
                        selreTraPort.setSessionKey(GatorGatewayControlP.GatorGatewayControlP.nullBuffer);
                        selreTraPort.endConnection();
                        return GatorReturnCodes.UNSPECIFIED_ERROR;
                    }
                    auditPageBuffer[RxBuffer[6]] = new GatorAuditPage(RxBuffer);
                }
                else /* standalone */
                {
                    if (RxBuffer[34] != 221)
                    {
                        if (RxBuffer[34] == 43)
                        {
                            /* lock says "I'm done" */
                            break; // done!
                        }
                        selreTraPort.setSessionKey(GatorGatewayControlP.GatorGatewayControlP.nullBuffer);
                        selreTraPort.endConnection();
                        return GatorReturnCodes.UNSPECIFIED_ERROR;
                    }
                    if (RxBuffer[35] >= auditPageBuffer.Length)
                    {
                        selreTraPort.setSessionKey(GatorGatewayControlP.GatorGatewayControlP.nullBuffer);
                        selreTraPort.endConnection();
                        return GatorReturnCodes.UNSPECIFIED_ERROR;
                    }
                    // A standalone reply carries its payload 29 bytes further in than a gateway
                    // reply. Copying 32 bytes from offset 33 to offset 4 lines the packet up with
                    // the gateway layout that GatorAuditPage reads. For example, the reply code at
                    // offset 34 lands at offset 5.
                    Array.Copy(RxBuffer, 33, shortAudit, 4, 32);
                    auditPageBuffer[RxBuffer[35]] = new GatorAuditPage(shortAudit);
                }

                TxBuffer[13] = 220; /* request next audit page */
                if (gatewayAddress != 0) /* via Gateway */
                {
                    selreTraPort.cawibusSend(ref TxBuffer, 14, gatewayAddress);
                    if (toolStripProgressBar != null)
                    {
                        // Progress is the page index scaled by C_NUMBER_OF_AUDIT_PAGES, so it
                        // never quite reaches 100 for the last index.
                        toolStripProgressBar(RxBuffer[6] * 100 / C_NUMBER_OF_AUDIT_PAGES);
                    }
                }
                else /* standalone */
                {
                    selreTraPort.cawibusSend(ref TxBuffer, 14, 0, uid);
                    if (toolStripProgressBar != null)
                    {
                        toolStripProgressBar(RxBuffer[35] * 100 / C_NUMBER_OF_AUDIT_PAGES);
                    }
                }
            }

            selreTraPort.setSessionKey(GatorGatewayControlP.GatorGatewayControlP.nullBuffer);
            selreTraPort.endConnection();
            return GatorReturnCodes.SUCCESS;
        }

        /// <summary>
        /// Downloads the whole audit from a lock (C_NUMBER_OF_AUDIT_PAGES GatorAuditPage) in short format. This method successively downloads the audit pages from the audit trail; each audit page is filled in in the auditPageBuffer array.
        /// </summary>
        /// <param name="auditPageBuffer">Buffer to hold each GatorAuditPage. Must have length of at least C_NUMBER_OF_AUDIT_PAGES.</param>
        /// <param name="toolStripProgressBar">Optional progress callback, updated with each page read.</param>
        /// <param name="lockAddress">Address of lock: 1 for standalone lock; >=3 for lock connected via Gateway</param>
        /// <param name="gatewayAddress">Address of Gateway, if lock is attached</param>
        /// <param name="uid">UID of lock, if lock is standalone</param>
        /// <returns>GatorReturnCodes enumeration</returns>
        public GatorReturnCodes readAuditShort(ref GatorAuditPage[] auditPageBuffer, System.Action<int> toolStripProgressBar, byte lockAddress, byte gatewayAddress = 0, uint uid = 0)
        {
            byte[] TxBuffer = new byte[100];
            byte[] RxBuffer = new byte[100];
            byte[] shortAudit = new byte[40];

            /* check inputs */
            if (!QuabeVik.QuabeVik.isLockAddress(lockAddress))
            {
                return GatorReturnCodes.COMMUNICATIONS_ERROR;
            }
            if (auditPageBuffer.Length < C_NUMBER_OF_AUDIT_PAGES)
            {
                return GatorReturnCodes.UNSPECIFIED_ERROR;
            }

            GatorGatewayControlP.GatorGatewayControlP gatewayControl = getGatewayControlP(gatewayAddress, uid);
            bool success = gatewayControl.getSessionID(out byte[] Key);
            if (!success)
            {
                return GatorReturnCodes.COMMUNICATIONS_ERROR;
            }

            selreTraPort.setSessionKey(Key);

            selreTraPort.initConnection();

            TxBuffer[0] = lockAddress;
            Array.Copy(gatewayControl.gatewayProtocolVersion, 0, TxBuffer, 1, 4);
            Array.Copy(gatewayControl.gatewayProtocolAuthBytes, 0, TxBuffer, 5, 8);

            TxBuffer[13] = 223; /* read complete audit */

            if (gatewayAddress != 0) /* via Gateway */
            {
                selreTraPort.cawibusSend(ref TxBuffer, 14, gatewayAddress);
            }
            else /* standalone */
            {
                selreTraPort.cawibusSend(ref TxBuffer, 14, 0, uid);
            }

            while (true)
            {
                if (gatewayAddress != 0) /* via Gateway */
                {
                    success = selreTraPort.cawibusReceive(ref RxBuffer, SelreTraBusPacket.PacketTypes.NOR, gatewayAddress);
                }
                else /* standalone */
                {
                    success = selreTraPort.cawibusReceive(ref RxBuffer, SelreTraBusPacket.PacketTypes.NOR, C_GATOR_UID_ADDRESS);
                }

                if (!success)
                {
                    selreTraPort.setSessionKey(GatorGatewayControlP.GatorGatewayControlP.nullBuffer);
                    selreTraPort.endConnection();
                    return GatorReturnCodes.COMMUNICATIONS_ERROR;
                }

                if (gatewayAddress != 0) /* via Gateway */
                {
                    if (RxBuffer[5] != 221)
                    {
                        if (RxBuffer[5] == 43)
                        {
                            /* lock says "I'm done" */
                            break; // done!
                        }
                        selreTraPort.setSessionKey(GatorGatewayControlP.GatorGatewayControlP.nullBuffer);
                        selreTraPort.endConnection();
                        return GatorReturnCodes.UNSPECIFIED_ERROR;
                    }
                    if (RxBuffer[6] >= auditPageBuffer.Length)
                    {
                        selreTraPort.setSessionKey(GatorGatewayControlP.GatorGatewayControlP.nullBuffer);
                        selreTraPort.endConnection();
                        return GatorReturnCodes.UNSPECIFIED_ERROR;
                    }
                    auditPageBuffer[RxBuffer[6]] = new GatorAuditPage(RxBuffer);
                }
                else /* standalone */
                {
                    if (RxBuffer[34] != 221)
                    {
                        if (RxBuffer[34] == 43)
                        {
                            /* lock says "I'm done" */
                            break; // done!
                        }
                        selreTraPort.endConnection();
                        selreTraPort.setSessionKey(GatorGatewayControlP.GatorGatewayControlP.nullBuffer);
                        return GatorReturnCodes.UNSPECIFIED_ERROR;
                    }
                    if (RxBuffer[35] >= auditPageBuffer.Length)
                    {
                        selreTraPort.endConnection();
                        selreTraPort.setSessionKey(GatorGatewayControlP.GatorGatewayControlP.nullBuffer);
                        return GatorReturnCodes.UNSPECIFIED_ERROR;
                    }
                    Array.Copy(RxBuffer, 33, shortAudit, 4, 32);
                    auditPageBuffer[RxBuffer[35]] = new GatorAuditPage(shortAudit);
                }

                TxBuffer[13] = 220; /* request next audit page */
                if (gatewayAddress != 0) /* via Gateway */
                {
                    selreTraPort.cawibusSend(ref TxBuffer, 14, gatewayAddress);
                    if (toolStripProgressBar != null)
                    {
                        toolStripProgressBar(RxBuffer[6] * 100 / C_NUMBER_OF_AUDIT_PAGES);
                    }
                }
                else /* standalone */
                {
                    selreTraPort.cawibusSend(ref TxBuffer, 14, 0, uid);
                    if (toolStripProgressBar != null)
                    {
                        toolStripProgressBar(RxBuffer[35] * 100 / C_NUMBER_OF_AUDIT_PAGES);
                    }
                }
            }

            selreTraPort.setSessionKey(GatorGatewayControlP.GatorGatewayControlP.nullBuffer);
            selreTraPort.endConnection();
            return GatorReturnCodes.SUCCESS;
        }

        /// <summary>
        /// Sets the time delay and the operating window delay
        /// </summary>
        /// <param name="newDelay">Delay in minutes, up to C_GATOR_TIME_DELAY_MAX</param>
        /// <param name="newOpeningWindow">Operating window duration after delay in minutes, up to C_GATOR_CLEARANCE_TIME_MAX</param>
        /// <param name="lockAddress">Address of lock: 1 for standalone lock; >=3 for lock connected via Gateway</param>
        /// <param name="gatewayAddress">Address of Gateway, if lock is attached</param>
        /// <param name="uid">UID of lock, if lock is standalone</param>
        /// <returns>GatorReturnCodes enumeration</returns>
        public GatorReturnCodes setTimeDelay(byte newDelay, byte newOpeningWindow, byte lockAddress, byte gatewayAddress = 0, uint uid = 0)
        {
            byte[] TxBuffer = new byte[100];
            byte[] RxBuffer = new byte[100];

            /* check inputs */
            if (newDelay > C_GATOR_TIME_DELAY_MAX)
            {
                return GatorReturnCodes.WRONG_INPUT;
            }
            if (newOpeningWindow > C_GATOR_CLEARANCE_TIME_MAX)
            {
                return GatorReturnCodes.WRONG_INPUT;
            }
            if (!QuabeVik.QuabeVik.isLockAddress(lockAddress))
            {
                return GatorReturnCodes.COMMUNICATIONS_ERROR;
            }
            GatorGatewayControlP.GatorGatewayControlP gatewayControl = getGatewayControlP(gatewayAddress, uid);
            if (!gatewayControl.getSessionID(out byte[] Key))
            {
                return GatorReturnCodes.COMMUNICATIONS_ERROR;
            }

            selreTraPort.setSessionKey(Key);

            selreTraPort.initConnection();

            TxBuffer[0] = lockAddress;
            Array.Copy(gatewayControl.gatewayProtocolVersion, 0, TxBuffer, 1, 4);
            Array.Copy(gatewayControl.gatewayProtocolAuthBytes, 0, TxBuffer, 5, 8);

            TxBuffer[13] = 192;

            /* convert to BCD */
            TxBuffer[14] = GatorLockControlCommon.convert_dec_to_bcd(newDelay);
            TxBuffer[15] = GatorLockControlCommon.convert_dec_to_bcd(newOpeningWindow);
            if (gatewayAddress != 0) /* via Gateway */
            {
                selreTraPort.cawibusSend(ref TxBuffer, 16, gatewayAddress);
                selreTraPort.cawibusReceive(ref RxBuffer, SelreTraBusPacket.PacketTypes.NOR, gatewayAddress);
            }
            else /* standalone */
            {
                selreTraPort.cawibusSend(ref TxBuffer, 16, 0, uid);
                selreTraPort.cawibusReceive(ref RxBuffer, SelreTraBusPacket.PacketTypes.NOR, C_GATOR_UID_ADDRESS);
            }

            selreTraPort.setSessionKey(GatorGatewayControlP.GatorGatewayControlP.nullBuffer);

            selreTraPort.endConnection();

            if (gatewayAddress != 0) /* via Gateway */
            {
                // The success code is read one byte later here than in the user and profile
                // commands (offset 5 via gateway, 34 standalone).
                if (RxBuffer[5] == 43) /* success */
                {
                    return GatorReturnCodes.SUCCESS;
                }
                else if (RxBuffer[4] == 13) /* failure */
                {
                    return (GatorReturnCodes)RxBuffer[5];
                }
                else
                {
                    return GatorReturnCodes.COMMUNICATIONS_ERROR;
                }
            }
            else /* standalone */
            {
                if (RxBuffer[34] == 43) /* success */
                {
                    return GatorReturnCodes.SUCCESS;
                }
                else if (RxBuffer[33] == 13) /* failure */
                {
                    return (GatorReturnCodes)RxBuffer[34];
                }
                else
                {
                    return GatorReturnCodes.COMMUNICATIONS_ERROR;
                }
            }
        }

        /// <summary>
        /// S:15; R:43 or 13 for success or failure <br />
        /// Activate access lock mode for given days
        /// </summary>
        /// <param name="numberOfDays">Amount of days to activate access lock mode for, up to C_GATOR_ACCESS_LOCK_DAYS_MAX</param>
        /// <param name="lockAddress">Address of lock: 1 for standalone lock; >=3 for lock connected via Gateway</param>
        /// <param name="gatewayAddress">Address of Gateway, if lock is attached</param>
        /// <param name="uid">UID of lock, if lock is standalone</param>
        /// <returns>GatorReturnCodes enumeration</returns>
        public GatorReturnCodes activateAccessLock(byte numberOfDays, byte lockAddress, byte gatewayAddress = 0, uint uid = 0)
        {
            byte[] TxBuffer = new byte[100];
            byte[] RxBuffer = new byte[100];

            /* check inputs */
            if (numberOfDays > C_GATOR_ACCESS_LOCK_DAYS_MAX)
            {
                return GatorReturnCodes.WRONG_INPUT;
            }
            if (!QuabeVik.QuabeVik.isLockAddress(lockAddress))
            {
                return GatorReturnCodes.COMMUNICATIONS_ERROR;
            }

            GatorGatewayControlP.GatorGatewayControlP gatewayControl = getGatewayControlP(gatewayAddress, uid);
            if (!gatewayControl.getSessionID(out byte[] Key))
            {
                return GatorReturnCodes.COMMUNICATIONS_ERROR;
            }

            selreTraPort.setSessionKey(Key);

            selreTraPort.initConnection();

            TxBuffer[0] = lockAddress;
            Array.Copy(gatewayControl.gatewayProtocolVersion, 0, TxBuffer, 1, 4);
            Array.Copy(gatewayControl.gatewayProtocolAuthBytes, 0, TxBuffer, 5, 8);

            TxBuffer[13] = 194;

            /* convert to BCD */
            TxBuffer[14] = GatorLockControlCommon.convert_dec_to_bcd(numberOfDays);

            if (gatewayAddress != 0) /* via Gateway */
            {
                selreTraPort.cawibusSend(ref TxBuffer, 15, gatewayAddress);
                selreTraPort.cawibusReceive(ref RxBuffer, SelreTraBusPacket.PacketTypes.NOR, gatewayAddress);
            }
            else /* standalone */
            {
                selreTraPort.cawibusSend(ref TxBuffer, 15, 0, uid);
                selreTraPort.cawibusReceive(ref RxBuffer, SelreTraBusPacket.PacketTypes.NOR, C_GATOR_UID_ADDRESS);
            }

            selreTraPort.setSessionKey(GatorGatewayControlP.GatorGatewayControlP.nullBuffer);
            selreTraPort.endConnection();

            if (gatewayAddress != 0) /* via Gateway */
            {
                if (RxBuffer[5] == 43) /* success */
                {
                    return GatorReturnCodes.SUCCESS;
                }
                else if (RxBuffer[4] == 13) /* failure */
                {
                    return (GatorReturnCodes)RxBuffer[5];
                }
                else
                {
                    return GatorReturnCodes.COMMUNICATIONS_ERROR;
                }
            }
            else /* standalone */
            {
                if (RxBuffer[34] == 43) /* success */
                {
                    return GatorReturnCodes.SUCCESS;
                }
                else if (RxBuffer[33] == 13) /* failure */
                {
                    return (GatorReturnCodes)RxBuffer[34];
                }
                else
                {
                    return GatorReturnCodes.COMMUNICATIONS_ERROR;
                }
            }
        }

        /// <summary>
        /// S:15; R:43 or 13 for success or failure <br />
        /// Activate input/output functions
        /// </summary>
        /// <param name="lockAddress">Address of lock: 1 for standalone lock; >=3 for lock connected via Gateway</param>
        /// <param name="gatewayAddress">Address of Gateway, if lock is attached</param>
        /// <param name="uid">UID of lock, if lock is standalone</param>
        /// <returns>GatorReturnCodes enumeration</returns>
        public GatorReturnCodes activateIO(byte lockAddress, byte gatewayAddress = 0, uint uid = 0)
        {
            byte[] TxBuffer = new byte[100];
            byte[] RxBuffer = new byte[100];

            /* check inputs */
            if (!QuabeVik.QuabeVik.isLockAddress(lockAddress))
            {
                return GatorReturnCodes.COMMUNICATIONS_ERROR;
            }
            GatorGatewayControlP.GatorGatewayControlP gatewayControl = getGatewayControlP(gatewayAddress, uid);
            if (!gatewayControl.getSessionID(out byte[] Key))
            {
                return GatorReturnCodes.COMMUNICATIONS_ERROR;
            }

            selreTraPort.setSessionKey(Key);

            selreTraPort.initConnection();

            TxBuffer[0] = lockAddress;
            Array.Copy(gatewayControl.gatewayProtocolVersion, 0, TxBuffer, 1, 4);
            Array.Copy(gatewayControl.gatewayProtocolAuthBytes, 0, TxBuffer, 5, 8);

            TxBuffer[13] = 196;

            TxBuffer[14] = 1;
            if (gatewayAddress != 0) /* via Gateway */
            {
                selreTraPort.cawibusSend(ref TxBuffer, 15, gatewayAddress);
                selreTraPort.cawibusReceive(ref RxBuffer, SelreTraBusPacket.PacketTypes.NOR, gatewayAddress);
            }
            else /* standalone */
            {
                selreTraPort.cawibusSend(ref TxBuffer, 15, 0, uid);
                selreTraPort.cawibusReceive(ref RxBuffer, SelreTraBusPacket.PacketTypes.NOR, C_GATOR_UID_ADDRESS);
            }

            selreTraPort.setSessionKey(GatorGatewayControlP.GatorGatewayControlP.nullBuffer);

            selreTraPort.endConnection();

            if (gatewayAddress != 0) /* via Gateway */
            {
                if (RxBuffer[5] == 43) /* success */
                {
                    return GatorReturnCodes.SUCCESS;
                }
                else if (RxBuffer[4] == 13) /* failure */
                {
                    return (GatorReturnCodes)RxBuffer[5];
                }
                else
                {
                    return GatorReturnCodes.COMMUNICATIONS_ERROR;
                }
            }
            else /* standalone */
            {
                if (RxBuffer[34] == 43) /* success */
                {
                    return GatorReturnCodes.SUCCESS;
                }
                else if (RxBuffer[33] == 13) /* failure */
                {
                    return (GatorReturnCodes)RxBuffer[34];
                }
                else
                {
                    return GatorReturnCodes.COMMUNICATIONS_ERROR;
                }
            }
        }

        /// <summary>
        /// S:15; R:43 or 13 for success or failure <br />
        /// Activate automatic auto close
        /// </summary>
        /// <param name="lockAddress">Address of lock: 1 for standalone lock; >=3 for lock connected via Gateway</param>
        /// <param name="gatewayAddress">Address of Gateway, if lock is attached</param>
        /// <param name="uid">UID of lock, if lock is standalone</param>
        /// <returns>GatorReturnCodes enumeration</returns>
        public GatorReturnCodes activateAutoClose(byte lockAddress, byte gatewayAddress = 0, uint uid = 0)
        {
            byte[] TxBuffer = new byte[100];
            byte[] RxBuffer = new byte[100];

            /* check inputs */
            if (!QuabeVik.QuabeVik.isLockAddress(lockAddress))
            {
                return GatorReturnCodes.COMMUNICATIONS_ERROR;
            }
            GatorGatewayControlP.GatorGatewayControlP gatewayControl = getGatewayControlP(gatewayAddress, uid);
            if (!gatewayControl.getSessionID(out byte[] Key))
            {
                return GatorReturnCodes.COMMUNICATIONS_ERROR;
            }

            selreTraPort.setSessionKey(Key);

            selreTraPort.initConnection();

            TxBuffer[0] = lockAddress;
            Array.Copy(gatewayControl.gatewayProtocolVersion, 0, TxBuffer, 1, 4);
            Array.Copy(gatewayControl.gatewayProtocolAuthBytes, 0, TxBuffer, 5, 8);

            TxBuffer[13] = 204;

            TxBuffer[14] = 1;

            if (gatewayAddress != 0) /* via Gateway */
            {
                selreTraPort.cawibusSend(ref TxBuffer, 15, gatewayAddress);
                selreTraPort.cawibusReceive(ref RxBuffer, SelreTraBusPacket.PacketTypes.NOR, gatewayAddress);
            }
            else /* standalone */
            {
                selreTraPort.cawibusSend(ref TxBuffer, 15, 0, uid);
                selreTraPort.cawibusReceive(ref RxBuffer, SelreTraBusPacket.PacketTypes.NOR, C_GATOR_UID_ADDRESS);
            }

            selreTraPort.setSessionKey(GatorGatewayControlP.GatorGatewayControlP.nullBuffer);

            selreTraPort.endConnection();

            if (gatewayAddress != 0) /* via Gateway */
            {
                if (RxBuffer[5] == 43) /* success */
                {
                    return GatorReturnCodes.SUCCESS;
                }
                else if (RxBuffer[4] == 13) /* failure */
                {
                    return (GatorReturnCodes)RxBuffer[5];
                }
                else
                {
                    return GatorReturnCodes.COMMUNICATIONS_ERROR;
                }
            }
            else /* standalone */
            {
                if (RxBuffer[34] == 43) /* success */
                {
                    return GatorReturnCodes.SUCCESS;
                }
                else if (RxBuffer[33] == 13) /* failure */
                {
                    return (GatorReturnCodes)RxBuffer[34];
                }
                else
                {
                    return GatorReturnCodes.COMMUNICATIONS_ERROR;
                }
            }
        }

        /// <summary>
        /// S:15; R:43 or 13 for success or failure <br />
        /// Deactivate automatic auto close
        /// </summary>
        /// <param name="lockAddress">Address of lock: 1 for standalone lock; >=3 for lock connected via Gateway</param>
        /// <param name="gatewayAddress">Address of Gateway, if lock is attached</param>
        /// <param name="uid">UID of lock, if lock is standalone</param>
        /// <returns>GatorReturnCodes enumeration</returns>
        public GatorReturnCodes deactivateAutoClose(byte lockAddress, byte gatewayAddress = 0, uint uid = 0)
        {
            byte[] TxBuffer = new byte[100];
            byte[] RxBuffer = new byte[100];

            /* check inputs */
            if (!QuabeVik.QuabeVik.isLockAddress(lockAddress))
            {
                return GatorReturnCodes.COMMUNICATIONS_ERROR;
            }
            GatorGatewayControlP.GatorGatewayControlP gatewayControl = getGatewayControlP(gatewayAddress, uid);
            if (!gatewayControl.getSessionID(out byte[] Key))
            {
                return GatorReturnCodes.COMMUNICATIONS_ERROR;
            }

            selreTraPort.setSessionKey(Key);

            selreTraPort.initConnection();

            TxBuffer[0] = lockAddress;
            Array.Copy(gatewayControl.gatewayProtocolVersion, 0, TxBuffer, 1, 4);
            Array.Copy(gatewayControl.gatewayProtocolAuthBytes, 0, TxBuffer, 5, 8);

            TxBuffer[13] = 204;

            TxBuffer[14] = 0;

            if (gatewayAddress != 0) /* via Gateway */
            {
                selreTraPort.cawibusSend(ref TxBuffer, 15, gatewayAddress);
                selreTraPort.cawibusReceive(ref RxBuffer, SelreTraBusPacket.PacketTypes.NOR, gatewayAddress);
            }
            else /* standalone */
            {
                selreTraPort.cawibusSend(ref TxBuffer, 15, 0, uid);
                selreTraPort.cawibusReceive(ref RxBuffer, SelreTraBusPacket.PacketTypes.NOR, C_GATOR_UID_ADDRESS);
            }

            selreTraPort.setSessionKey(GatorGatewayControlP.GatorGatewayControlP.nullBuffer);

            selreTraPort.endConnection();

            if (gatewayAddress != 0) /* via Gateway */
            {
                if (RxBuffer[5] == 43) /* success */
                {
                    return GatorReturnCodes.SUCCESS;
                }
                else if (RxBuffer[4] == 13) /* failure */
                {
                    return (GatorReturnCodes)RxBuffer[5];
                }
                else
                {
                    return GatorReturnCodes.COMMUNICATIONS_ERROR;
                }
            }
            else /* standalone */
            {
                if (RxBuffer[34] == 43) /* success */
                {
                    return GatorReturnCodes.SUCCESS;
                }
                else if (RxBuffer[33] == 13) /* failure */
                {
                    return (GatorReturnCodes)RxBuffer[34];
                }
                else
                {
                    return GatorReturnCodes.COMMUNICATIONS_ERROR;
                }
            }
        }

        /// <summary>
        /// S:15; R:43 or 13 for success or failure <br />
        /// Activate boltworks contact
        /// </summary>
        /// <param name="lockAddress">Address of lock: 1 for standalone lock; >=3 for lock connected via Gateway</param>
        /// <param name="gatewayAddress">Address of Gateway, if lock is attached</param>
        /// <param name="uid">UID of lock, if lock is standalone</param>
        /// <returns>GatorReturnCodes enumeration</returns>
        public GatorReturnCodes activateBoltworkContact(byte lockAddress, byte gatewayAddress = 0, uint uid = 0)
        {
            byte[] TxBuffer = new byte[100];
            byte[] RxBuffer = new byte[100];

            /* check inputs */
            if (!QuabeVik.QuabeVik.isLockAddress(lockAddress))
            {
                return GatorReturnCodes.COMMUNICATIONS_ERROR;
            }
            GatorGatewayControlP.GatorGatewayControlP gatewayControl = getGatewayControlP(gatewayAddress, uid);
            if (!gatewayControl.getSessionID(out byte[] Key))
            {
                return GatorReturnCodes.COMMUNICATIONS_ERROR;
            }

            selreTraPort.setSessionKey(Key);

            selreTraPort.initConnection();

            TxBuffer[0] = lockAddress;
            Array.Copy(gatewayControl.gatewayProtocolVersion, 0, TxBuffer, 1, 4);
            Array.Copy(gatewayControl.gatewayProtocolAuthBytes, 0, TxBuffer, 5, 8);

            TxBuffer[13] = 205;

            TxBuffer[14] = 1;

            if (gatewayAddress != 0) /* via Gateway */
            {
                selreTraPort.cawibusSend(ref TxBuffer, 15, gatewayAddress);
                selreTraPort.cawibusReceive(ref RxBuffer, SelreTraBusPacket.PacketTypes.NOR, gatewayAddress);
            }
            else /* standalone */
            {
                selreTraPort.cawibusSend(ref TxBuffer, 15, 0, uid);
                selreTraPort.cawibusReceive(ref RxBuffer, SelreTraBusPacket.PacketTypes.NOR, C_GATOR_UID_ADDRESS);
            }

            selreTraPort.setSessionKey(GatorGatewayControlP.GatorGatewayControlP.nullBuffer);

            selreTraPort.endConnection();

            if (gatewayAddress != 0) /* via Gateway */
            {
                if (RxBuffer[5] == 43) /* success */
                {
                    return GatorReturnCodes.SUCCESS;
                }
                else if (RxBuffer[4] == 13) /* failure */
                {
                    return (GatorReturnCodes)RxBuffer[5];
                }
                else
                {
                    return GatorReturnCodes.COMMUNICATIONS_ERROR;
                }
            }
            else /* standalone */
            {
                if (RxBuffer[34] == 43) /* success */
                {
                    return GatorReturnCodes.SUCCESS;
                }
                else if (RxBuffer[33] == 13) /* failure */
                {
                    return (GatorReturnCodes)RxBuffer[34];
                }
                else
                {
                    return GatorReturnCodes.COMMUNICATIONS_ERROR;
                }
            }
        }

        /// <summary>
        /// S:15; R:43 or 13 for success or failure <br />
        /// Deactivate boltworks contact
        /// </summary>
        /// <param name="lockAddress">Address of lock: 1 for standalone lock; >=3 for lock connected via Gateway</param>
        /// <param name="gatewayAddress">Address of Gateway, if lock is attached</param>
        /// <param name="uid">UID of lock, if lock is standalone</param>
        /// <returns>GatorReturnCodes enumeration</returns>
        public GatorReturnCodes deactivateBoltworkContact(byte lockAddress, byte gatewayAddress = 0, uint uid = 0)
        {
            byte[] TxBuffer = new byte[100];
            byte[] RxBuffer = new byte[100];

            /* check inputs */
            if (!QuabeVik.QuabeVik.isLockAddress(lockAddress))
            {
                return GatorReturnCodes.COMMUNICATIONS_ERROR;
            }
            GatorGatewayControlP.GatorGatewayControlP gatewayControl = getGatewayControlP(gatewayAddress, uid);
            if (!gatewayControl.getSessionID(out byte[] Key))
            {
                return GatorReturnCodes.COMMUNICATIONS_ERROR;
            }

            selreTraPort.setSessionKey(Key);

            selreTraPort.initConnection();

            TxBuffer[0] = lockAddress;
            Array.Copy(gatewayControl.gatewayProtocolVersion, 0, TxBuffer, 1, 4);
            Array.Copy(gatewayControl.gatewayProtocolAuthBytes, 0, TxBuffer, 5, 8);

            TxBuffer[13] = 205;

            TxBuffer[14] = 0;

            if (gatewayAddress != 0) /* via Gateway */
            {
                selreTraPort.cawibusSend(ref TxBuffer, 15, gatewayAddress);
                selreTraPort.cawibusReceive(ref RxBuffer, SelreTraBusPacket.PacketTypes.NOR, gatewayAddress);
            }
            else /* standalone */
            {
                selreTraPort.cawibusSend(ref TxBuffer, 15, 0, uid);
                selreTraPort.cawibusReceive(ref RxBuffer, SelreTraBusPacket.PacketTypes.NOR, C_GATOR_UID_ADDRESS);
            }

            selreTraPort.setSessionKey(GatorGatewayControlP.GatorGatewayControlP.nullBuffer);

            selreTraPort.endConnection();

            if (gatewayAddress != 0) /* via Gateway */
            {
                if (RxBuffer[5] == 43) /* success */
                {
                    return GatorReturnCodes.SUCCESS;
                }
                else if (RxBuffer[4] == 13) /* failure */
                {
                    return (GatorReturnCodes)RxBuffer[5];
                }
                else
                {
                    return GatorReturnCodes.COMMUNICATIONS_ERROR;
                }
            }
            else /* standalone */
            {
                if (RxBuffer[34] == 43) /* success */
                {
                    return GatorReturnCodes.SUCCESS;
                }
                else if (RxBuffer[33] == 13) /* failure */
                {
                    return (GatorReturnCodes)RxBuffer[34];
                }
                else
                {
                    return GatorReturnCodes.COMMUNICATIONS_ERROR;
                }
            }
        }

        /// <summary>
        /// S:15; R:43 or 13 for success or failure <br />
        /// Deactivate input/output functions
        /// </summary>
        /// <param name="lockAddress">Address of lock: 1 for standalone lock; >=3 for lock connected via Gateway</param>
        /// <param name="gatewayAddress">Address of Gateway, if lock is attached</param>
        /// <param name="uid">UID of lock, if lock is standalone</param>
        /// <returns>GatorReturnCodes enumeration</returns>
        public GatorReturnCodes deactivateIO(byte lockAddress, byte gatewayAddress = 0, uint uid = 0)
        {
            byte[] TxBuffer = new byte[100];
            byte[] RxBuffer = new byte[100];

            /* check inputs */
            if (!QuabeVik.QuabeVik.isLockAddress(lockAddress))
            {
                return GatorReturnCodes.COMMUNICATIONS_ERROR;
            }
            GatorGatewayControlP.GatorGatewayControlP gatewayControl = getGatewayControlP(gatewayAddress, uid);
            if (!gatewayControl.getSessionID(out byte[] Key))
            {
                return GatorReturnCodes.COMMUNICATIONS_ERROR;
            }

            selreTraPort.setSessionKey(Key);
            selreTraPort.initConnection();

            TxBuffer[0] = lockAddress;
            Array.Copy(gatewayControl.gatewayProtocolVersion, 0, TxBuffer, 1, 4);
            Array.Copy(gatewayControl.gatewayProtocolAuthBytes, 0, TxBuffer, 5, 8);

            TxBuffer[13] = 196;

            TxBuffer[14] = 0;

            if (gatewayAddress != 0) /* via Gateway */
            {
                selreTraPort.cawibusSend(ref TxBuffer, 15, gatewayAddress);
                selreTraPort.cawibusReceive(ref RxBuffer, SelreTraBusPacket.PacketTypes.NOR, gatewayAddress);
            }
            else /* standalone */
            {
                selreTraPort.cawibusSend(ref TxBuffer, 15, 0, uid);
                selreTraPort.cawibusReceive(ref RxBuffer, SelreTraBusPacket.PacketTypes.NOR, C_GATOR_UID_ADDRESS);
            }

            selreTraPort.setSessionKey(GatorGatewayControlP.GatorGatewayControlP.nullBuffer);

            selreTraPort.endConnection();

            if (gatewayAddress != 0) /* via Gateway */
            {
                if (RxBuffer[5] == 43) /* success */
                {
                    return GatorReturnCodes.SUCCESS;
                }
                else if (RxBuffer[4] == 13) /* failure */
                {
                    return (GatorReturnCodes)RxBuffer[5];
                }
                else
                {
                    return GatorReturnCodes.COMMUNICATIONS_ERROR;
                }
            }
            else /* standalone */
            {
                if (RxBuffer[34] == 43) /* success */
                {
                    return GatorReturnCodes.SUCCESS;
                }
                else if (RxBuffer[33] == 13) /* failure */
                {
                    return (GatorReturnCodes)RxBuffer[34];
                }
                else
                {
                    return GatorReturnCodes.COMMUNICATIONS_ERROR;
                }
            }
        }

        /// <summary>
        /// Gets unique SVN version of lock.
        /// </summary>
        /// <param name="lockSVNVersion">Lock version</param>
        /// <param name="lockAddress">Address of lock: 1 for standalone lock; >=3 for lock connected via Gateway</param>
        /// <param name="gatewayAddress">Address of Gateway, if lock is attached</param>
        /// <param name="uid">UID of lock, if lock is standalone</param>
        /// <returns>GatorReturnCodes enumeration</returns>
        public GatorReturnCodes getLockVersion(out string lockSVNVersion, byte lockAddress, byte gatewayAddress = 0, uint uid = 0)
        {
            byte[] TxBuffer = new byte[100];
            byte[] RxBuffer = new byte[100];
            int i;
            lockSVNVersion = null;

            /* check inputs */
            if (!QuabeVik.QuabeVik.isLockAddress(lockAddress))
            {
                return GatorReturnCodes.COMMUNICATIONS_ERROR;
            }

            GatorGatewayControlP.GatorGatewayControlP gatewayControl = getGatewayControlP(gatewayAddress, uid);
            if (!gatewayControl.getSessionID(out byte[] Key))
            {
                return GatorReturnCodes.COMMUNICATIONS_ERROR;
            }

            selreTraPort.setSessionKey(Key);

            selreTraPort.initConnection();

            TxBuffer[0] = lockAddress;
            Array.Copy(gatewayControl.gatewayProtocolVersion, 0, TxBuffer, 1, 4);
            Array.Copy(gatewayControl.gatewayProtocolAuthBytes, 0, TxBuffer, 5, 8);

            TxBuffer[13] = 193;

            if (gatewayAddress != 0) /* via Gateway */
            {
                selreTraPort.cawibusSend(ref TxBuffer, 14, gatewayAddress);
                selreTraPort.cawibusReceive(ref RxBuffer, SelreTraBusPacket.PacketTypes.NOR, gatewayAddress);
            }
            else /* standalone */
            {
                selreTraPort.cawibusSend(ref TxBuffer, 14, 0, uid);
                selreTraPort.cawibusReceive(ref RxBuffer, SelreTraBusPacket.PacketTypes.NOR, C_GATOR_UID_ADDRESS);
            }
            selreTraPort.setSessionKey(GatorGatewayControlP.GatorGatewayControlP.nullBuffer);

            selreTraPort.endConnection();

            if (gatewayAddress != 0) /* via Gateway */
            {
                if (RxBuffer[4] == 138)
                {
                    lockSVNVersion = "";
                    for (i = 0; i < 12; i++)
                    {
                        // The subtraction wraps modulo 256. A digit byte becomes a single digit
                        // 0-9, and any other byte is turned back into its original character by
                        // adding 48 again.
                        byte tmp = (byte)(RxBuffer[i + 6] - (byte)'0');
                        if (tmp >= 0 && tmp <= 9)
                            lockSVNVersion += tmp.ToString("0");
                        else
                            lockSVNVersion += ((char)(byte)(tmp + 48)).ToString();
                    }
                    return GatorReturnCodes.SUCCESS;
                }
            }
            else /* standalone */
            {
                if (RxBuffer[33] == 138)
                {
                    lockSVNVersion = "";
                    for (i = 0; i < 12; i++)
                    {
                        byte tmp = (byte)(RxBuffer[i + 35] - (byte)'0');
                        if (tmp >= 0 && tmp <= 9)
                            lockSVNVersion += tmp.ToString("0");
                        else
                            lockSVNVersion += ((char)(byte)(tmp + 48)).ToString();
                    }
                    return GatorReturnCodes.SUCCESS;
                }
            }

            return GatorReturnCodes.UNSPECIFIED_ERROR;
        }

        /// <summary>
        /// Gets SVN version of lock. 
        /// </summary>
        /// <param name="lockSVNVersion">Lock version</param>
        /// <param name="lockType">Type of lock</param>
        /// <param name="lockAddress">Address of lock: 1 for standalone lock; >=3 for lock connected via Gateway</param>
        /// <param name="gatewayAddress">Address of Gateway, if lock is attached</param>
        /// <param name="uid">UID of lock, if lock is standalone</param>
        /// <returns>GatorReturnCodes enumeration</returns>
        public GatorReturnCodes getLockVersion(out string lockSVNVersion, out GatorLockType lockType, byte lockAddress, byte gatewayAddress = 0, uint uid = 0)
        {
            byte[] TxBuffer = new byte[100];
            byte[] RxBuffer = new byte[100];
            int i;
            lockSVNVersion = null;
            lockType = GatorLockType.INVALID;

            /* check inputs */
            if (!QuabeVik.QuabeVik.isLockAddress(lockAddress))
            {
                return GatorReturnCodes.COMMUNICATIONS_ERROR;
            }

            GatorGatewayControlP.GatorGatewayControlP gatewayControl = getGatewayControlP(gatewayAddress, uid);
            if (!gatewayControl.getSessionID(out byte[] Key))
            {
                return GatorReturnCodes.COMMUNICATIONS_ERROR;
            }

            selreTraPort.setSessionKey(Key);

            selreTraPort.initConnection();

            TxBuffer[0] = lockAddress;
            Array.Copy(gatewayControl.gatewayProtocolVersion, 0, TxBuffer, 1, 4);
            Array.Copy(gatewayControl.gatewayProtocolAuthBytes, 0, TxBuffer, 5, 8);

            TxBuffer[13] = 193;

            if (gatewayAddress != 0) /* via Gateway */
            {
                selreTraPort.cawibusSend(ref TxBuffer, 14, gatewayAddress);
                selreTraPort.cawibusReceive(ref RxBuffer, SelreTraBusPacket.PacketTypes.NOR, gatewayAddress);
            }
            else /* standalone */
            {
                selreTraPort.cawibusSend(ref TxBuffer, 14, 0, uid);
                selreTraPort.cawibusReceive(ref RxBuffer, SelreTraBusPacket.PacketTypes.NOR, C_GATOR_UID_ADDRESS);
            }
            selreTraPort.setSessionKey(GatorGatewayControlP.GatorGatewayControlP.nullBuffer);

            selreTraPort.endConnection();

            if (gatewayAddress != 0) /* via Gateway */
            {
                if (RxBuffer[4] == 138)
                {
                    lockSVNVersion = "";
                    for (i = 0; i < 12; i++)
                    {
                        byte tmp = (byte)(RxBuffer[i + 6] - (byte)'0');
                        if (tmp >= 0 && tmp <= 9)
                            lockSVNVersion += tmp.ToString("0");
                        else
                            lockSVNVersion += ((char)(byte)(tmp + 48)).ToString();
                    }
                    // The lock type is only present when the length byte exceeds 12. Otherwise
                    // lockType stays INVALID.
                    if (RxBuffer[5] > 12)
                    {
                        switch (RxBuffer[18])
                        {
                            case (0x02):
                            case (0x03):
                                lockType = (GatorLockType)RxBuffer[18];
                                break;
                            case (0x07):
                                // Type 7 is refined by two further bytes into the specific model.
                                // Pairs that match none of these leave lockType as INVALID.
                                if (RxBuffer[19] == 0 && RxBuffer[20] == 1)
                                    lockType = GatorLockType.G5_6000L;
                                if (RxBuffer[19] == 0 && RxBuffer[20] == 2)
                                    lockType = GatorLockType.G6000R;
                                if (RxBuffer[19] == 1 && RxBuffer[20] == 1)
                                    lockType = GatorLockType.G8000L;
                                if (RxBuffer[19] == 1 && RxBuffer[20] == 2)
                                    lockType = GatorLockType.G8000R;
                                if (RxBuffer[19] == 2 && RxBuffer[20] == 1)
                                    lockType = GatorLockType.G9000L;
                                if (RxBuffer[19] == 2 && RxBuffer[20] == 2)
                                    lockType = GatorLockType.G9000R;
                                break;
                            default:
                                break;
                        }
                    }
                    return GatorReturnCodes.SUCCESS;
                }
            }
            else /* standalone */
            {
                if (RxBuffer[33] == 138)
                {
                    lockSVNVersion = "";
                    for (i = 0; i < 12; i++)
                    {
                        byte tmp = (byte)(RxBuffer[i + 35] - (byte)'0');
                        if (tmp >= 0 && tmp <= 9)
                            lockSVNVersion += tmp.ToString("0");
                        else
                            lockSVNVersion += ((char)(byte)(tmp + 48)).ToString();
                    }
                    if (RxBuffer[34] > 12)
                    {
                        switch (RxBuffer[47])
                        {
                            case (0x02):
                            case (0x03):
                                lockType = (GatorLockType)RxBuffer[47];
                                break;
                            case (0x07):
                                if (RxBuffer[48] == 0 && RxBuffer[49] == 1)
                                    lockType = GatorLockType.G5_6000L;
                                if (RxBuffer[48] == 0 && RxBuffer[49] == 2)
                                    lockType = GatorLockType.G6000R;
                                if (RxBuffer[48] == 1 && RxBuffer[49] == 1)
                                    lockType = GatorLockType.G8000L;
                                if (RxBuffer[48] == 1 && RxBuffer[49] == 2)
                                    lockType = GatorLockType.G8000R;
                                if (RxBuffer[48] == 2 && RxBuffer[49] == 1)
                                    lockType = GatorLockType.G9000L;
                                if (RxBuffer[48] == 2 && RxBuffer[49] == 2)
                                    lockType = GatorLockType.G9000R;
                                break;
                            default:
                                break;
                        }
                    }
                    return GatorReturnCodes.SUCCESS;
                }
            }

            return GatorReturnCodes.UNSPECIFIED_ERROR;
        }

        /// <summary>
        /// Gets lock's remaining time from time delay
        /// </summary>
        /// <param name="remainingTime">Remaining time for lock as a string of BCD digits</param>
        /// <param name="lockAddress">Address of lock: 1 for standalone lock; >=3 for lock connected via Gateway</param>
        /// <param name="gatewayAddress">Address of Gateway, if lock is attached</param>
        /// <param name="uid">UID of lock, if lock is standalone</param>
        /// <returns>GatorReturnCodes enumeration</returns>
        public GatorReturnCodes getRemainingTDTime(out string remainingTime, byte lockAddress, byte gatewayAddress = 0, uint uid = 0)
        {
            byte[] TxBuffer = new byte[100];
            byte[] RxBuffer = new byte[100];
            remainingTime = null;

            /* check inputs */
            if (!QuabeVik.QuabeVik.isLockAddress(lockAddress))
            {
                return GatorReturnCodes.COMMUNICATIONS_ERROR;
            }

            GatorGatewayControlP.GatorGatewayControlP gatewayControl = getGatewayControlP(gatewayAddress, uid);
            if (!gatewayControl.getSessionID(out byte[] Key))
            {
                return GatorReturnCodes.COMMUNICATIONS_ERROR;
            }

            selreTraPort.setSessionKey(Key);

            selreTraPort.initConnection();

            TxBuffer[0] = lockAddress;
            Array.Copy(gatewayControl.gatewayProtocolVersion, 0, TxBuffer, 1, 4);
            Array.Copy(gatewayControl.gatewayProtocolAuthBytes, 0, TxBuffer, 5, 8);

            TxBuffer[13] = 195;

            if (gatewayAddress != 0) /* via Gateway */
            {
                selreTraPort.cawibusSend(ref TxBuffer, 14, gatewayAddress);
                selreTraPort.cawibusReceive(ref RxBuffer, SelreTraBusPacket.PacketTypes.NOR, gatewayAddress);
            }
            else /* standalone */
            {
                selreTraPort.cawibusSend(ref TxBuffer, 14, 0, uid);
                selreTraPort.cawibusReceive(ref RxBuffer, SelreTraBusPacket.PacketTypes.NOR, C_GATOR_UID_ADDRESS);
            }
            selreTraPort.setSessionKey(GatorGatewayControlP.GatorGatewayControlP.nullBuffer);

            selreTraPort.endConnection();

            if (gatewayAddress != 0) /* via Gateway */
            {
                if (RxBuffer[4] == 140)
                {
                    string ret = "";
                    // The count byte gives how many data bytes follow. Each byte is printed as its
                    // two nibbles, so 0x25 becomes "25".
                    for (int i = 0; i < RxBuffer[5]; i++)
                    {
                        byte tmp = RxBuffer[i + 6];
                        if (tmp < 255)
                        {
                            ret += ((byte)(tmp >> 4)).ToString("0");
                            ret += ((byte)(tmp - ((tmp >> 4) << 4))).ToString("0");
                        }
                        else
                            ret += ((char)(tmp + 48)).ToString();
                    }
                    remainingTime = ret;
                    return GatorReturnCodes.SUCCESS;
                }
            }
            else /* standalone */
            {
                if (RxBuffer[33] == 140)
                {
                    string ret = "";
                    for (int i = 0; i < RxBuffer[34]; i++)
                    {
                        byte tmp = RxBuffer[i + 35];
                        if (tmp < 255)
                        {
                            ret += ((byte)(tmp >> 4)).ToString("0");
                            ret += ((byte)(tmp - ((tmp >> 4) << 4))).ToString("0");
                        }
                        else
                            ret += ((char)(tmp + 48)).ToString();
                    }
                    remainingTime = ret;
                    return GatorReturnCodes.SUCCESS;
                }
            }

            return GatorReturnCodes.UNSPECIFIED_ERROR;
        }

        /// <summary>
        /// Sets time program in lock memory
        /// </summary>
        /// <param name="timeProgram">Time program object</param>
        /// <param name="timeProgramNo">Time program number (1 - 5)</param>
        /// <param name="lockAddress">Address of lock: 1 for standalone lock; >=3 for lock connected via Gateway</param>
        /// <param name="gatewayAddress">Address of Gateway, if lock is attached</param>
        /// <param name="uid">UID of lock, if lock is standalone</param>
        /// <returns>GatorReturnCodes enumeration</returns>
        public GatorReturnCodes updateTimeProgram(ref GatorWeekProgram timeProgram, byte timeProgramNo, byte lockAddress, byte gatewayAddress = 0, uint uid = 0)
        {
            // The config-page helpers go through a second instance on the same port. Each read or
            // upload opens and closes its own session.
            GatorLockControl lockControl = new GatorLockControl(selreTraPort);
            byte[] dataBuffer = new byte[32];
            byte activeDays = 0;

            if (!QuabeVik.QuabeVik.isLockAddress(lockAddress))
            {
                return GatorReturnCodes.COMMUNICATIONS_ERROR;
            }
            if (timeProgramNo < 1 || timeProgramNo > 5)
            {
                return GatorReturnCodes.WRONG_INPUT;
            }

            int i;
            GatorWeekProgram.WeekProgramDay curDay;
            // Each day takes 4 bytes after the active-day mask: start hour, start minute, end
            // hour, end minute. Day i starts at byte 4 * i + 1, and its active flag is bit i of
            // byte 0.
            for (i = 0; i < 7; i++)
            {
                #region createDataBuffer
                curDay = timeProgram.getDay(i);
                activeDays |= (byte)(Convert.ToByte(curDay.dayActive) << i);
                dataBuffer[(i * 4) + 1] = convert_dec_to_bcd((byte)curDay.startHour);
                dataBuffer[(i * 4) + 2] = convert_dec_to_bcd((byte)curDay.startMinute);
                dataBuffer[(i * 4) + 3] = convert_dec_to_bcd((byte)curDay.endHour);
                dataBuffer[(i * 4) + 4] = convert_dec_to_bcd((byte)curDay.endMinute);
                #endregion
            }
            dataBuffer[0] = activeDays;

            // Time programs 1-5 map to config pages 18-22. For example, program 3 maps to page 20.
            byte configPageNumber = (byte)(timeProgramNo - 1 + 18); // -1 because TP should also be number 0 - 4 (not 1 - 5)
            return lockControl.uploadConfigPage(ref dataBuffer, configPageNumber, lockAddress, gatewayAddress, uid);
        }

        /// <summary>
        /// Assign a given time program to a given profile
        /// </summary>
        /// <param name="timeProgram">Time program to assign (1 - 5)</param>
        /// <param name="profile">Profile to assign to</param>
        /// <param name="assign">should be set or unset</param>
        /// <param name="lockAddress">Address of lock: 1 for standalone lock; >=3 for lock connected via Gateway</param>
        /// <param name="gatewayAddress">Address of Gateway, if lock is attached</param>
        /// <param name="uid">UID of lock, if lock is standalone</param>
        /// <returns>GatorReturnCodes enumeration</returns>
        public GatorReturnCodes assignTimeProgramToProfile(int timeProgram, int profile, bool assign, byte lockAddress, byte gatewayAddress = 0, uint uid = 0)
        {
            GatorLockControl lockControl = new GatorLockControl(selreTraPort);
            byte[] dataBuffer = new byte[32];

            if (!QuabeVik.QuabeVik.isLockAddress(lockAddress))
            {
                return GatorReturnCodes.COMMUNICATIONS_ERROR;
            }
            if (timeProgram < 1 || timeProgram > 5)
            {
                return GatorReturnCodes.WRONG_INPUT;
            }
            // Profiles fill 10 bytes each, three to a page, starting at page 11. For example,
            // profile 7 is on page 13 at offset 10.
            if (profile < 0 || profile > C_GATOR_LAST_PROFILE)
            {
                return GatorReturnCodes.INVALID_PROFILE;
            }

            byte configPageNumber = (byte)(profile / 3 + 11);
            byte offset = (byte)((profile % 3) * 10);

            GatorReturnCodes ret;
            ret = lockControl.readConfigPage(ref dataBuffer, configPageNumber, lockAddress, gatewayAddress, uid);
            if (ret != GatorReturnCodes.SUCCESS)
            {
                return ret;
            }

            // Program 1 uses bit 7 of the profile's first byte and program 5 uses bit 3. The bit
            // is cleared first and then set only if assign is true.
            dataBuffer[offset] = (byte)(dataBuffer[offset] & ~(0x1 << ((8 - 1) - timeProgram + 1)));
            dataBuffer[offset] = (byte)(dataBuffer[offset] | (Convert.ToByte(assign) << ((8 - 1) - timeProgram + 1)));

            return lockControl.uploadConfigPage(ref dataBuffer, configPageNumber, lockAddress, gatewayAddress, uid);
        }

        /// <summary>
        /// Clear all previously-assigned time programs for a given profile
        /// </summary>
        /// <param name="profile">Profile to unassign</param>
        /// <param name="lockAddress">Address of lock: 1 for standalone lock; >=3 for lock connected via Gateway</param>
        /// <param name="gatewayAddress">Address of Gateway, if lock is attached</param>
        /// <param name="uid">UID of lock, if lock is standalone</param>
        /// <returns>GatorReturnCodes enumeration</returns>
        public GatorReturnCodes clearTimeProgramAssignmentsForProfile(int profile, byte lockAddress, byte gatewayAddress = 0, uint uid = 0)
        {
            GatorLockControl lockControl = new GatorLockControl(selreTraPort);
            byte[] dataBuffer = new byte[32];

            if (!QuabeVik.QuabeVik.isLockAddress(lockAddress))
            {
                return GatorReturnCodes.COMMUNICATIONS_ERROR;
            }
            if (profile < 0 || profile > C_GATOR_LAST_PROFILE)
            {
                return GatorReturnCodes.INVALID_PROFILE;
            }

            byte configPageNumber = (byte)(profile / 3 + 11);
            byte offset = (byte)((profile % 3) * 10);

            GatorReturnCodes ret;
            ret = lockControl.readConfigPage(ref dataBuffer, configPageNumber, lockAddress, gatewayAddress, uid);
            if (ret != GatorReturnCodes.SUCCESS)
            {
                return ret;
            }

            // Masking with 7 keeps bits 0-2 (the time delay group bits and one more) and clears
            // all time program bits 3-7.
            dataBuffer[offset] = (byte)(dataBuffer[offset] & 7); // bits 3-7 deleted

            return lockControl.uploadConfigPage(ref dataBuffer, configPageNumber, lockAddress, gatewayAddress, uid);
        }

        /// <summary>
        /// Sets the time delay group settings
        /// </summary>
        /// <param name="timeDelay">Time Delay group</param>
        /// <param name="delayTime">Time delay in minutes</param>
        /// <param name="clearanceTime">Clearance time in minutes</param>
        /// <param name="lockAddress">Address of lock: 1 for standalone lock; >=3 for lock connected via Gateway</param>
        /// <param name="gatewayAddress">Address of Gateway, if lock is attached</param>
        /// <param name="uid">UID of lock, if lock is standalone</param>
        /// <returns>GatorReturnCodes enumeration</returns>
        public GatorReturnCodes setTimeDelay(GatorTimeDelayGroup timeDelay, int delayTime, int clearanceTime, byte lockAddress, byte gatewayAddress = 0, uint uid = 0)
        {
            GatorLockControl lockControl = new GatorLockControl(selreTraPort);
            byte[] dataBuffer = new byte[32];

            if (!QuabeVik.QuabeVik.isLockAddress(lockAddress))
            {
                return GatorReturnCodes.COMMUNICATIONS_ERROR;
            }
            if (delayTime < 0 || delayTime > 99)
            {
                return GatorReturnCodes.WRONG_INPUT;
            }
            if (clearanceTime < 0 || clearanceTime > 15)
            {
                return GatorReturnCodes.WRONG_INPUT;
            }

            // These are byte offsets in config page 17. Each group stores its delay followed by
            // its clearance time. The silent alarm entry has only a delay byte, so its clearance
            // time is ignored.
            byte index;
            switch (timeDelay)
            {
                case GatorTimeDelayGroup.TD_GROUP_1: index = 9; break;
                case GatorTimeDelayGroup.TD_GROUP_2: index = 11; break;
                case GatorTimeDelayGroup.TD_GROUP_3: index = 13; break;
                case GatorTimeDelayGroup.TD_GROUP_4: index = 15; break;
                case GatorTimeDelayGroup.TD_SILENT_ALARM: index = 22; break;
                default: return GatorReturnCodes.WRONG_INPUT;
            }

            GatorReturnCodes ret;
            ret = lockControl.readConfigPage(ref dataBuffer, 17, lockAddress, gatewayAddress, uid);
            if (ret != GatorReturnCodes.SUCCESS)
            {
                return ret;
            }

            dataBuffer[index] = convert_dec_to_bcd((byte)delayTime);
            if (timeDelay != GatorTimeDelayGroup.TD_SILENT_ALARM)
                dataBuffer[index + 1] = convert_dec_to_bcd((byte)clearanceTime);

            return lockControl.uploadConfigPage(ref dataBuffer, 17, lockAddress, gatewayAddress, uid);
        }

        /// <summary>
        /// Assigns a Time Delay Group to a given user profile.
        /// </summary>
        /// <param name="timeDelay">Time Delay Group to assign</param>
        /// <param name="profile">Profile to assign to</param>
        /// <param name="lockAddress">Address of lock: 1 for standalone lock; >=3 for lock connected via Gateway</param>
        /// <param name="gatewayAddress">Address of Gateway, if lock is attached</param>
        /// <param name="uid">UID of lock, if lock is standalone</param>
        /// <returns>GatorReturnCodes enumeration</returns>
        public GatorReturnCodes assignTimeDelayToProfile(GatorTimeDelayGroup timeDelay, int profile, byte lockAddress, byte gatewayAddress = 0, uint uid = 0)
        {
            GatorLockControl lockControl = new GatorLockControl(selreTraPort);
            byte[] dataBuffer = new byte[32];

            if (!QuabeVik.QuabeVik.isLockAddress(lockAddress))
            {
                return GatorReturnCodes.COMMUNICATIONS_ERROR;
            }
            if (profile < 0 || profile > C_GATOR_LAST_PROFILE)
            {
                return GatorReturnCodes.INVALID_PROFILE;
            }
            // Groups 1-4 are stored as 0-3 in bits 0-1. The silent alarm group cannot be assigned
            // here.
            if ((byte)timeDelay < 1 || (byte)timeDelay > 4)
            {
                return GatorReturnCodes.WRONG_INPUT;
            }

            byte configPageNumber = (byte)(profile / 3 + 11);
            byte offset = (byte)((profile % 3) * 10);

            GatorReturnCodes ret;
            ret = lockControl.readConfigPage(ref dataBuffer, configPageNumber, lockAddress, gatewayAddress, uid);
            if (ret != GatorReturnCodes.SUCCESS)
            {
                return ret;
            }

            dataBuffer[offset] = (byte)(dataBuffer[offset] & ~(3)); // bits 0-1 deleted
            dataBuffer[offset] = (byte)(dataBuffer[offset] | ((byte)(timeDelay - 1))); // bits 0-1 set with given timedelay (0-3)

            return lockControl.uploadConfigPage(ref dataBuffer, configPageNumber, lockAddress, gatewayAddress, uid);
        }

        /// <summary>
        /// Changes a certain day off
        /// </summary>
        /// <param name="dayOff">Day off at index 0-29</param>
        /// <param name="date">The date of the day off</param>
        /// <param name="active">Should the day off be set at the given date</param>
        /// <param name="recurring">Should the day off be assigned/unassigned every year</param>
        /// <param name="lockAddress">Address of lock: 1 for standalone lock; >=3 for lock connected via Gateway</param>
        /// <param name="gatewayAddress">Address of Gateway, if lock is attached</param>
        /// <param name="uid">UID of lock, if lock is standalone</param>
        /// <returns>GatorReturnCodes enumeration</returns>
        public GatorReturnCodes changeDayOff(int dayOff, DateTime date, bool active, bool recurring, byte lockAddress, byte gatewayAddress = 0, uint uid = 0)
        {
            GatorLockControl lockControl = new GatorLockControl(selreTraPort);
            byte[] dataBuffer = new byte[32];

            if (!QuabeVik.QuabeVik.isLockAddress(lockAddress))
            {
                return GatorReturnCodes.COMMUNICATIONS_ERROR;
            }
            if (dayOff < 0 || dayOff >= 30)
            {
                return GatorReturnCodes.WRONG_INPUT;
            }

            GatorReturnCodes ret;
            ret = lockControl.readConfigPage(ref dataBuffer, 17, lockAddress, gatewayAddress, uid);
            if (ret != GatorReturnCodes.SUCCESS)
            {
                return ret;
            }
            // Recurring flags are a 30-bit field starting at byte 18 of page 17. Dates are spread
            // over pages 23-25, ten 3-byte entries each. For example, day off 13 uses byte 19 bit
            // 5, and its date is on page 24 at offset 9.
            byte offset = (byte)(dayOff / 8); // = 0 - 3
            offset += 18; // recurring flags start at byte 18
            dataBuffer[offset] = (byte)(dataBuffer[offset] & ~((byte)(1 << (dayOff % 8)))); // delete this bit
            dataBuffer[offset] = (byte)(dataBuffer[offset] | (byte)(Convert.ToByte(recurring) << (dayOff % 8))); // set this bit, if required

            ret = lockControl.uploadConfigPage(ref dataBuffer, 17, lockAddress, gatewayAddress, uid);
            if (ret != GatorReturnCodes.SUCCESS)
            {
                return ret;
            }

            byte datesPage = (byte)(dayOff / 10); // = 0 - 2
            datesPage += 23; // -> 23/24/25

            // The flag page is written before the date page is read, so a failure here leaves the
            // flag changed.
            ret = lockControl.readConfigPage(ref dataBuffer, datesPage, lockAddress, gatewayAddress, uid);
            if (ret != GatorReturnCodes.SUCCESS)
            {
                return ret;
            }
            offset = (byte)((dayOff % 10) * 3); // 0 - 27

            if (!active)
            {
                // All three bytes set to 255 mark the entry as unused. Active entries store day,
                // month, and two-digit year.
                dataBuffer[offset] = 255;
                dataBuffer[offset + 1] = 255;
                dataBuffer[offset + 2] = 255;
            }
            else
            {
                dataBuffer[offset] = convert_dec_to_bcd((byte)date.Day);
                dataBuffer[offset + 1] = convert_dec_to_bcd((byte)date.Month);
                dataBuffer[offset + 2] = convert_dec_to_bcd((byte)(date.Year % 100));
            }

            return lockControl.uploadConfigPage(ref dataBuffer, datesPage, lockAddress, gatewayAddress, uid);
        }

        /// <summary>
        /// Changes settings related to Daylight-Saving time
        /// </summary>
        /// <param name="activate">should Daylight-Saving time be enabled</param>
        /// <param name="northernHemisphere">should Daylight-Saving time start time be calculated based off of the northern hemisphere</param>
        /// <param name="lockAddress">Address of lock: 1 for standalone lock; >=3 for lock connected via Gateway</param>
        /// <param name="gatewayAddress">Address of Gateway, if lock is attached</param>
        /// <param name="uid">UID of lock, if lock is standalone</param>
        /// <returns>GatorReturnCodes enumeration</returns>
        public GatorReturnCodes changeDSTSetting(bool activate, bool northernHemisphere, byte lockAddress, byte gatewayAddress = 0, uint uid = 0)
        {
            GatorLockControl lockControl = new GatorLockControl(selreTraPort);
            byte[] dataBuffer = new byte[32];

            if (!QuabeVik.QuabeVik.isLockAddress(lockAddress))
            {
                return GatorReturnCodes.COMMUNICATIONS_ERROR;
            }
            GatorReturnCodes ret;
            ret = lockControl.readConfigPage(ref dataBuffer, 17, lockAddress, gatewayAddress, uid);
            if (ret != GatorReturnCodes.SUCCESS)
            {
                return ret;
            }

            // The whole byte is rebuilt: bit 0 enables DST, bit 4 selects the hemisphere, and bit
            // 7 is always set. Any other bits in byte 25 are cleared.
            dataBuffer[25] = (byte)(Convert.ToByte(activate)
                | (Convert.ToByte(northernHemisphere) << 4)
                | (1 << 7)); // timezone active (1 bit)

            return lockControl.uploadConfigPage(ref dataBuffer, 17, lockAddress, gatewayAddress, uid);
        }

        /// <summary>
        /// Updates the entire DST table
        /// </summary>
        /// <param name="dstTable">DST table</param>
        /// <param name="lockAddress">Address of lock: 1 for standalone lock; >=3 for lock connected via Gateway</param>
        /// <param name="gatewayAddress">Address of Gateway, if lock is attached</param>
        /// <param name="uid">UID of lock, if lock is standalone</param>
        /// <returns>GatorReturnCodes enumeration</returns>
        public GatorReturnCodes updateDSTTable(GatorDSTTable dstTable, byte lockAddress, byte gatewayAddress = 0, uint uid = 0)
        {
            GatorLockControl lockControl = new GatorLockControl(selreTraPort);
            byte[] dataBuffer = new byte[32];

            if (!QuabeVik.QuabeVik.isLockAddress(lockAddress))
            {
                return GatorReturnCodes.COMMUNICATIONS_ERROR;
            }
            GatorReturnCodes ret;
            ret = lockControl.readConfigPage(ref dataBuffer, 17, lockAddress, gatewayAddress, uid);
            if (ret != GatorReturnCodes.SUCCESS)
            {
                return ret;
            }

            // The base year is stored as an offset from 2000 before the table pages are written.
            // If a later upload fails, the lock keeps the new base year with a partly old table.
            dataBuffer[26] = (byte)(dstTable.baseYear - 2000);
            ret = lockControl.uploadConfigPage(ref dataBuffer, 17, lockAddress, gatewayAddress, uid);
            if (ret != GatorReturnCodes.SUCCESS)
            {
                return ret;
            }

            // Seven years of five entries each go to pages 35-41, at 6 bytes per entry.
            // dstTable.years must hold at least 35 entries.
            for (int i = 0; i < 7; i++) // year
            {
                for (int j = 0; j < 5; j++) // entry (1 - 5)
                {
                    dataBuffer[j * 6] = dstTable.years[i * 5 + j].day1;
                    dataBuffer[j * 6 + 1] = dstTable.years[i * 5 + j].month1;
                    dataBuffer[j * 6 + 2] = dstTable.years[i * 5 + j].hour1;
                    dataBuffer[j * 6 + 3] = dstTable.years[i * 5 + j].day2;
                    dataBuffer[j * 6 + 4] = dstTable.years[i * 5 + j].month2;
                    dataBuffer[j * 6 + 5] = dstTable.years[i * 5 + j].hour2;
                }
                ret = lockControl.uploadConfigPage(ref dataBuffer, (byte)(i + 35), lockAddress, gatewayAddress, uid);
                if (ret != GatorReturnCodes.SUCCESS)
                {
                    return ret;
                }
            }

            return GatorReturnCodes.SUCCESS;
        }

        /// <summary>
        /// Sets or unsets a given Profile as a dual code partner for another profile
        /// </summary>
        /// <param name="profileToChange">Profile who will get a new dual code partner (0 - 15)</param>
        /// <param name="dualCodePartnerProfile">Profile which should be a dual code parter (0 - 15)</param>
        /// <param name="set">should the dual code partner be assigned or removed</param>
        /// <param name="lockAddress">Address of lock: 1 for standalone lock; >=3 for lock connected via Gateway</param>
        /// <param name="gatewayAddress">Address of Gateway, if lock is attached</param>
        /// <param name="uid">UID of lock, if lock is standalone</param>
        /// <returns>GatorReturnCodes enumeration</returns>
        public GatorReturnCodes setDualCodeForProfile(int profileToChange, int dualCodePartnerProfile, bool set, byte lockAddress, byte gatewayAddress = 0, uint uid = 0)
        {
            GatorLockControl lockControl = new GatorLockControl(selreTraPort);
            byte[] dataBuffer = new byte[32];

            if (!QuabeVik.QuabeVik.isLockAddress(lockAddress))
            {
                return GatorReturnCodes.COMMUNICATIONS_ERROR;
            }
            if (profileToChange < 0 || profileToChange > 15)
            {
                return GatorReturnCodes.INVALID_PROFILE;
            }
            if (dualCodePartnerProfile < 0 || dualCodePartnerProfile > 15)
            {
                return GatorReturnCodes.INVALID_PROFILE;
            }

            byte configPageNumber = (byte)(profileToChange / 3 + 11);
            // The partner bits are a 16-bit field at offset 7 within the profile's 10 bytes. For
            // example, partner 9 is bit 1 of the second byte.
            byte offset = (byte)((profileToChange % 3) * 10 + 7 + dualCodePartnerProfile / 8); // 7 is offet for dual codes in this page

            GatorReturnCodes ret;
            ret = lockControl.readConfigPage(ref dataBuffer, configPageNumber, lockAddress, gatewayAddress, uid);
            if (ret != GatorReturnCodes.SUCCESS)
            {
                return ret;
            }

            dataBuffer[offset] = (byte)(dataBuffer[offset] & ~((byte)(1 << (dualCodePartnerProfile % 8)))); // delete this bit
            dataBuffer[offset] = (byte)(dataBuffer[offset] | (byte)(Convert.ToByte(set) << (dualCodePartnerProfile % 8))); // set bit, if required

            return lockControl.uploadConfigPage(ref dataBuffer, configPageNumber, lockAddress, gatewayAddress, uid);
        }

        /// <summary>
        /// Sets the dual code partners of a profile
        /// </summary>
        /// <param name="profileToChange">Profile who will get new dual code partners (0 - 15)</param>
        /// <param name="dualCodePartners">Bitmask of 16-bits of which profiles are dual-code partners</param>
        /// <param name="lockAddress">Address of lock: 1 for standalone lock; >=3 for lock connected via Gateway</param>
        /// <param name="gatewayAddress">Address of Gateway, if lock is attached</param>
        /// <param name="uid">UID of lock, if lock is standalone</param>
        /// <returns>GatorReturnCodes enumeration</returns>
        public GatorReturnCodes setDualCodeForProfile(int profileToChange, ushort dualCodePartners, byte lockAddress, byte gatewayAddress = 0, uint uid = 0)
        {
            GatorLockControl lockControl = new GatorLockControl(selreTraPort);
            byte[] dataBuffer = new byte[32];

            if (!QuabeVik.QuabeVik.isLockAddress(lockAddress))
            {
                return GatorReturnCodes.COMMUNICATIONS_ERROR;
            }
            if (profileToChange < 0 || profileToChange > 15)
            {
                return GatorReturnCodes.INVALID_PROFILE;
            }

            byte configPageNumber = (byte)(profileToChange / 3 + 11);
            byte offset = (byte)((profileToChange % 3) * 10 + 7); // 7 is offet for dual codes in this page

            GatorReturnCodes ret;
            ret = lockControl.readConfigPage(ref dataBuffer, configPageNumber, lockAddress, gatewayAddress, uid);
            if (ret != GatorReturnCodes.SUCCESS)
            {
                return ret;
            }

            // The low byte of the mask holds profiles 0-7 and the high byte holds profiles 8-15.
            dataBuffer[offset] = (byte)(dualCodePartners & 0xFF);
            dataBuffer[offset + 1] = (byte)((dualCodePartners & 0xFF00) >> 8);

            return lockControl.uploadConfigPage(ref dataBuffer, configPageNumber, lockAddress, gatewayAddress, uid);
        }

        /// <summary>
        /// Disables the entire dual code system for a given Profile
        /// </summary>
        /// <param name="profileToChange">Profile which needs its dual code system disabled (0-15)</param>
        /// <param name="lockAddress">Address of lock: 1 for standalone lock; >=3 for lock connected via Gateway</param>
        /// <param name="gatewayAddress">Address of Gateway, if lock is attached</param>
        /// <param name="uid">UID of lock, if lock is standalone</param>
        /// <returns>GatorReturnCodes enumeration</returns>
        public GatorReturnCodes disableDualCodeForProfile(int profileToChange, byte lockAddress, byte gatewayAddress = 0, uint uid = 0)
        {
            GatorLockControl lockControl = new GatorLockControl(selreTraPort);
            byte[] dataBuffer = new byte[32];

            if (!QuabeVik.QuabeVik.isLockAddress(lockAddress))
            {
                return GatorReturnCodes.COMMUNICATIONS_ERROR;
            }
            if (profileToChange < 0 || profileToChange > 15)
            {
                return GatorReturnCodes.INVALID_PROFILE;
            }

            byte configPageNumber = (byte)(profileToChange / 3 + 11);
            byte offset = (byte)((profileToChange % 3) * 10 + 7); // 7 is offet for dual codes in this page

            GatorReturnCodes ret;
            ret = lockControl.readConfigPage(ref dataBuffer, configPageNumber, lockAddress, gatewayAddress, uid);
            if (ret != GatorReturnCodes.SUCCESS)
            {
                return ret;
            }

            dataBuffer[offset] = 0;
            dataBuffer[offset + 1] = 0;
            return lockControl.uploadConfigPage(ref dataBuffer, configPageNumber, lockAddress, gatewayAddress, uid);
        }

        /// <summary>
        /// Assigns the Auto-Close time to the lock
        /// </summary>
        /// <param name="autoCloseTime">Auto-Close time; 0 disables Auto-Close</param>
        /// <param name="lockAddress">Address of lock: 1 for standalone lock; >=3 for lock connected via Gateway</param>
        /// <param name="gatewayAddress">Address of Gateway, if lock is attached</param>
        /// <param name="uid">UID of lock, if lock is standalone</param>
        /// <returns>GatorReturnCodes enumeration</returns>
        public GatorReturnCodes setAutoCloseTime(byte autoCloseTime, byte lockAddress, byte gatewayAddress = 0, uint uid = 0)
        {
            GatorLockControl lockControl = new GatorLockControl(selreTraPort);
            byte[] dataBuffer = new byte[32];

            if (!QuabeVik.QuabeVik.isLockAddress(lockAddress))
            {
                return GatorReturnCodes.COMMUNICATIONS_ERROR;
            }

            GatorReturnCodes ret;
            ret = lockControl.readConfigPage(ref dataBuffer, 17, lockAddress, gatewayAddress, uid);
            if (ret != GatorReturnCodes.SUCCESS)
            {
                return ret;
            }

            // Byte 29 holds the time. Bit 3 of byte 0 is kept in step with it, so a time of 0 also
            // turns the feature flag off.
            dataBuffer[29] = autoCloseTime;
            if (autoCloseTime == 0)
            {
                dataBuffer[0] = (byte)(dataBuffer[0] & ~(0x1 << 3));
            }
            else
            {
                dataBuffer[0] = (byte)(dataBuffer[0] | (0x1 << 3));
            }

            return lockControl.uploadConfigPage(ref dataBuffer, 17, lockAddress, gatewayAddress, uid);
        }

        /// <summary>
        /// Sets the new code modifier when in silent alarm mode
        /// </summary>
        /// <param name="newModifier">New modifier (1 - 9)</param>
        /// <param name="lockAddress">Address of lock: 1 for standalone lock; >=3 for lock connected via Gateway</param>
        /// <param name="gatewayAddress">Address of Gateway, if lock is attached</param>
        /// <param name="uid">UID of lock, if lock is standalone</param>
        /// <returns>GatorReturnCodes enumeration</returns>
        public GatorReturnCodes setSilentAlarmModifier(int newModifier, byte lockAddress, byte gatewayAddress = 0, uint uid = 0)
        {
            GatorLockControl lockControl = new GatorLockControl(selreTraPort);
            byte[] dataBuffer = new byte[32];

            if (!QuabeVik.QuabeVik.isLockAddress(lockAddress))
            {
                return GatorReturnCodes.COMMUNICATIONS_ERROR;
            }
            if (newModifier < 1 || newModifier > 9)
            {
                return GatorReturnCodes.WRONG_INPUT;
            }

            GatorReturnCodes ret;
            ret = lockControl.readConfigPage(ref dataBuffer, 17, lockAddress, gatewayAddress, uid);
            if (ret != GatorReturnCodes.SUCCESS)
            {
                return ret;
            }

            dataBuffer[8] = (byte)newModifier;

            return lockControl.uploadConfigPage(ref dataBuffer, 17, lockAddress, gatewayAddress, uid);
        }

        /// <summary>
        /// Set whether the lock should switch to day/night locking or enable day locking
        /// </summary>
        /// <param name="activate">should Day Locking or Day/Night Locking be enabled</param>
        /// <param name="lockAddress">Address of lock: 1 for standalone lock; >=3 for lock connected via Gateway</param>
        /// <param name="gatewayAddress">Address of Gateway, if lock is attached</param>
        /// <param name="uid">UID of lock, if lock is standalone</param>
        /// <returns>GatorReturnCodes enumeration</returns>
        public GatorReturnCodes activateDayNightLocking(bool activate, byte lockAddress, byte gatewayAddress = 0, uint uid = 0)
        {
            GatorLockControl lockControl = new GatorLockControl(selreTraPort);
            byte[] dataBuffer = new byte[32];

            if (!QuabeVik.QuabeVik.isLockAddress(lockAddress))
            {
                return GatorReturnCodes.COMMUNICATIONS_ERROR;
            }

            GatorReturnCodes ret;
            ret = lockControl.readConfigPage(ref dataBuffer, 17, lockAddress, gatewayAddress, uid);
            if (ret != GatorReturnCodes.SUCCESS)
            {
                return ret;
            }

            dataBuffer[27] = (byte)(dataBuffer[27] & ~((byte)(1 << 0))); // delete this bit
            dataBuffer[27] = (byte)(dataBuffer[27] | (byte)(Convert.ToByte(activate) << 0)); // set bit, if required

            return lockControl.uploadConfigPage(ref dataBuffer, 17, lockAddress, gatewayAddress, uid);
        }

        /// <summary>
        /// Set whether opening responsibility is enabled and whether it is reset daily
        /// </summary>
        /// <param name="activate">Enable opening responsibility</param>
        /// <param name="dailyReset">Enable daily opening responsibility reset</param>
        /// <param name="lockAddress">Address of lock: 1 for standalone lock; >=3 for lock connected via Gateway</param>
        /// <param name="gatewayAddress">Address of Gateway, if lock is attached</param>
        /// <param name="uid">UID of lock, if lock is standalone</param>
        /// <returns>GatorReturnCodes enumeration</returns>
        public GatorReturnCodes setOpeningResponsibility(bool activate, bool dailyReset, byte lockAddress, byte gatewayAddress = 0, uint uid = 0)
        {
            GatorLockControl lockControl = new GatorLockControl(selreTraPort);
            byte[] dataBuffer = new byte[32];

            if (!QuabeVik.QuabeVik.isLockAddress(lockAddress))
            {
                return GatorReturnCodes.COMMUNICATIONS_ERROR;
            }
            // A daily reset without an active opening responsibility is rejected before anything
            // is read.
            if (dailyReset && !activate)
            {
                return GatorReturnCodes.WRONG_INPUT;
            }

            GatorReturnCodes ret;
            ret = lockControl.readConfigPage(ref dataBuffer, 17, lockAddress, gatewayAddress, uid);
            if (ret != GatorReturnCodes.SUCCESS)
            {
                return ret;
            }

            dataBuffer[27] = (byte)(dataBuffer[27] & ~(0x1 << 1)); // delete this bit
            dataBuffer[27] = (byte)(dataBuffer[27] & ~(0x1 << 2)); // delete this bit

            dataBuffer[27] = (byte)(dataBuffer[27] | (byte)(Convert.ToByte(activate) << 1)); // set bit, if required
            dataBuffer[27] = (byte)(dataBuffer[27] | (byte)(Convert.ToByte(dailyReset) << 2)); // set bit, if required
            
            return lockControl.uploadConfigPage(ref dataBuffer, 17, lockAddress, gatewayAddress, uid);
        }

        /// <summary>
        /// Activates/deactivates input and output functions of the lock
        /// </summary>
        /// <param name="activate">Enable IO</param>
        /// <param name="lockAddress">Address of lock: 1 for standalone lock; >=3 for lock connected via Gateway</param>
        /// <param name="gatewayAddress">Address of Gateway, if lock is attached</param>
        /// <param name="uid">UID of lock, if lock is standalone</param>
        /// <returns>GatorReturnCodes enumeration</returns>
        public GatorReturnCodes activateIO(bool activate, byte lockAddress, byte gatewayAddress = 0, uint uid = 0)
        {
            GatorLockControl lockControl = new GatorLockControl(selreTraPort);
            byte[] dataBuffer = new byte[32];

            if (!QuabeVik.QuabeVik.isLockAddress(lockAddress))
            {
                return GatorReturnCodes.COMMUNICATIONS_ERROR;
            }

            GatorReturnCodes ret;
            ret = lockControl.readConfigPage(ref dataBuffer, 17, lockAddress, gatewayAddress, uid);
            if (ret != GatorReturnCodes.SUCCESS)
            {
                return ret;
            }

            dataBuffer[0] = (byte)(dataBuffer[0] & ~(0x1 << 6)); // delete this bit
            dataBuffer[0] = (byte)(dataBuffer[0] | (byte)(Convert.ToByte(activate) << 6)); // set bit, if required

            return lockControl.uploadConfigPage(ref dataBuffer, 17, lockAddress, gatewayAddress, uid);
        }

        /// <summary>
        /// Activates/deactivates the alarm code feature
        /// </summary>
        /// <param name="activate">Enable alarm code</param>
        /// <param name="lockAddress">Address of lock: 1 for standalone lock; >=3 for lock connected via Gateway</param>
        /// <param name="gatewayAddress">Address of Gateway, if lock is attached</param>
        /// <param name="uid">UID of lock, if lock is standalone</param>
        /// <returns>GatorReturnCodes enumeration</returns>
        public GatorReturnCodes activateAlarmCode(bool activate, byte lockAddress, byte gatewayAddress = 0, uint uid = 0)
        {
            GatorLockControl lockControl = new GatorLockControl(selreTraPort);
            byte[] dataBuffer = new byte[32];

            if (!QuabeVik.QuabeVik.isLockAddress(lockAddress))
            {
                return GatorReturnCodes.COMMUNICATIONS_ERROR;
            }

            GatorReturnCodes ret;
            ret = lockControl.readConfigPage(ref dataBuffer, 17, lockAddress, gatewayAddress, uid);
            if (ret != GatorReturnCodes.SUCCESS)
            {
                return ret;
            }

            dataBuffer[0] = (byte)(dataBuffer[0] & ~(0x1 << 0)); // delete this bit
            dataBuffer[0] = (byte)(dataBuffer[0] | (byte)(Convert.ToByte(activate) << 0)); // set bit, if required

            return lockControl.uploadConfigPage(ref dataBuffer, 17, lockAddress, gatewayAddress, uid);
        }

        /// <summary>
        /// Activates/deactivates the alarm code feature and sets the code modifier
        /// </summary>
        /// <param name="activate">Enable alarm code</param>
        /// <param name="modifier">Code modifier (1 - 9)</param>
        /// <param name="lockAddress">Address of lock: 1 for standalone lock; >=3 for lock connected via Gateway</param>
        /// <param name="gatewayAddress">Address of Gateway, if lock is attached</param>
        /// <param name="uid">UID of lock, if lock is standalone</param>
        /// <returns>GatorReturnCodes enumeration</returns>
        public GatorReturnCodes activateAlarmCode(bool activate, int modifier, byte lockAddress, byte gatewayAddress = 0, uint uid = 0)
        {
            GatorLockControl lockControl = new GatorLockControl(selreTraPort);
            byte[] dataBuffer = new byte[32];

            if (!QuabeVik.QuabeVik.isLockAddress(lockAddress))
            {
                return GatorReturnCodes.COMMUNICATIONS_ERROR;
            }
            if (modifier < 1 || modifier > 9)
            {
                return GatorReturnCodes.WRONG_INPUT;
            }

            GatorReturnCodes ret;
            ret = lockControl.readConfigPage(ref dataBuffer, 17, lockAddress, gatewayAddress, uid);
            if (ret != GatorReturnCodes.SUCCESS)
            {
                return ret;
            }

            dataBuffer[0] = (byte)(dataBuffer[0] & ~(0x1 << 0)); // delete this bit
            dataBuffer[0] = (byte)(dataBuffer[0] | (byte)(Convert.ToByte(activate) << 0)); // set bit, if required
            dataBuffer[8] = (byte)modifier;

            return lockControl.uploadConfigPage(ref dataBuffer, 17, lockAddress, gatewayAddress, uid);
        }

        /// <summary>
        /// Activates/deactivates the Boltwork Feature
        /// </summary>
        /// <param name="activate">Enable Boltwork</param>
        /// <param name="lockAddress">Address of lock: 1 for standalone lock; >=3 for lock connected via Gateway</param>
        /// <param name="gatewayAddress">Address of Gateway, if lock is attached</param>
        /// <param name="uid">UID of lock, if lock is standalone</param>
        /// <returns>GatorReturnCodes enumeration</returns>
        public GatorReturnCodes activateBoltworkContact(bool activate, byte lockAddress, byte gatewayAddress = 0, uint uid = 0)
        {
            GatorLockControl lockControl = new GatorLockControl(selreTraPort);
            byte[] dataBuffer = new byte[32];

            if (!QuabeVik.QuabeVik.isLockAddress(lockAddress))
            {
                return GatorReturnCodes.COMMUNICATIONS_ERROR;
            }

            GatorReturnCodes ret;
            ret = lockControl.readConfigPage(ref dataBuffer, 17, lockAddress, gatewayAddress, uid);
            if (ret != GatorReturnCodes.SUCCESS)
            {
                return ret;
            }

            dataBuffer[0] = (byte)(dataBuffer[0] & ~(0x1 << 1)); // delete this bit
            dataBuffer[0] = (byte)(dataBuffer[0] | (byte)(Convert.ToByte(activate) << 1)); // set bit, if required

            return lockControl.uploadConfigPage(ref dataBuffer, 17, lockAddress, gatewayAddress, uid);
        }

        /// <summary>
        /// Assigns a function to an output
        /// </summary>
        /// <param name="function">Function to change</param>
        /// <param name="output">Number of output (1 - 3)</param>
        /// <param name="lockAddress">Address of lock: 1 for standalone lock; >=3 for lock connected via Gateway</param>
        /// <param name="gatewayAddress">Address of Gateway, if lock is attached</param>
        /// <param name="uid">UID of lock, if lock is standalone</param>
        /// <returns>GatorReturnCodes enumeration</returns>
        public GatorReturnCodes assignOutputFunction(GatorOutputFunctions function, int output, byte lockAddress, byte gatewayAddress = 0, uint uid = 0)
        {
            GatorLockControl lockControl = new GatorLockControl(selreTraPort);
            byte[] dataBuffer = new byte[32];

            if (!QuabeVik.QuabeVik.isLockAddress(lockAddress))
            {
                return GatorReturnCodes.COMMUNICATIONS_ERROR;
            }
            if (output < 1 || output > 3)
            {
                return GatorReturnCodes.WRONG_INPUT;
            }
            if (!Enum.IsDefined(typeof(GatorOutputFunctions), function))
            {
                return GatorReturnCodes.WRONG_INPUT;
            }

            GatorReturnCodes ret;
            ret = lockControl.readConfigPage(ref dataBuffer, 17, lockAddress, gatewayAddress, uid);
            if (ret != GatorReturnCodes.SUCCESS)
            {
                return ret;
            }

            // Outputs 1-3 occupy bytes 4-6 of page 17 and inputs 1-2 occupy bytes 2-3.
            dataBuffer[3 + output] = (byte)function;
            return lockControl.uploadConfigPage(ref dataBuffer, 17, lockAddress, gatewayAddress, uid);
        }

        /// <summary>
        /// Assigns a function to an input
        /// </summary>
        /// <param name="function">Function to change</param>
        /// <param name="input">Number of input (1 - 2)</param>
        /// <param name="lockAddress">Address of lock: 1 for standalone lock; >=3 for lock connected via Gateway</param>
        /// <param name="gatewayAddress">Address of Gateway, if lock is attached</param>
        /// <param name="uid">UID of lock, if lock is standalone</param>
        /// <returns>GatorReturnCodes enumeration</returns>
        public GatorReturnCodes assignInputFunction(GatorInputFunctions function, int input, byte lockAddress, byte gatewayAddress = 0, uint uid = 0)
        {
            GatorLockControl lockControl = new GatorLockControl(selreTraPort);
            byte[] dataBuffer = new byte[32];

            if (!QuabeVik.QuabeVik.isLockAddress(lockAddress))
            {
                return GatorReturnCodes.COMMUNICATIONS_ERROR;
            }
            if (input < 1 || input > 2)
            {
                return GatorReturnCodes.WRONG_INPUT;
            }
            if (!Enum.IsDefined(typeof(GatorInputFunctions), function))
            {
                return GatorReturnCodes.WRONG_INPUT;
            }

            GatorReturnCodes ret;
            ret = lockControl.readConfigPage(ref dataBuffer, 17, lockAddress, gatewayAddress, uid);
            if (ret != GatorReturnCodes.SUCCESS)
            {
                return ret;
            }

            dataBuffer[1 + input] = (byte)function;
            return lockControl.uploadConfigPage(ref dataBuffer, 17, lockAddress, gatewayAddress, uid);
        }

        /// <summary>
        /// Assigns the IO functions of the lock
        /// </summary>
        /// <param name="inputs">2-array of input functions</param>
        /// <param name="outputs">3-array of output functions</param>
        /// <param name="lockAddress">Address of lock: 1 for standalone lock; >=3 for lock connected via Gateway</param>
        /// <param name="gatewayAddress">Address of Gateway, if lock is attached</param>
        /// <param name="uid">UID of lock, if lock is standalone</param>
        /// <returns>GatorReturnCodes enumeration</returns>
        public GatorReturnCodes assignIOFunctions(ref GatorInputFunctions[] inputs, ref GatorOutputFunctions[] outputs, byte lockAddress, byte gatewayAddress = 0, uint uid = 0)
        {
            GatorLockControl lockControl = new GatorLockControl(selreTraPort);
            byte[] dataBuffer = new byte[32];

            if (!QuabeVik.QuabeVik.isLockAddress(lockAddress))
            {
                return GatorReturnCodes.COMMUNICATIONS_ERROR;
            }
            if (inputs.Length != 2)
            {
                return GatorReturnCodes.WRONG_INPUT;
            }
            if (outputs.Length != 3)
            {
                return GatorReturnCodes.WRONG_INPUT;
            }

            foreach (var input in inputs)
            {
                if (!Enum.IsDefined(typeof(GatorInputFunctions), input))
                {
                    return GatorReturnCodes.WRONG_INPUT;
                }
                foreach (var otherInput in inputs)
                {
                    if (!otherInput.Equals(input) && otherInput.CompareTo(input) == 0)
                    {
                        return GatorReturnCodes.WRONG_INPUT;
                    }
                }
            }

            foreach (var output in outputs)
            {
                if (!Enum.IsDefined(typeof(GatorOutputFunctions), output))
                {
                    return GatorReturnCodes.WRONG_INPUT;
                }
            }

            GatorReturnCodes retVal;
            retVal = lockControl.readConfigPage(ref dataBuffer, 17, lockAddress, gatewayAddress, uid);
            if (retVal != GatorReturnCodes.SUCCESS)
            {
                return retVal;
            }

            dataBuffer[2] = (byte)inputs[0];
            dataBuffer[3] = (byte)inputs[1];
            dataBuffer[4] = (byte)outputs[0];
            dataBuffer[5] = (byte)outputs[1];
            dataBuffer[6] = (byte)outputs[2];

            return lockControl.uploadConfigPage(ref dataBuffer, 17, lockAddress, gatewayAddress, uid);
        }

        /// <summary>
        /// Updates the respective time validitiy span for a given user profile
        /// </summary>
        /// <param name="profile">Profile to change</param>
        /// <param name="days">Days before validity ends (0 - 31)</param>
        /// <param name="hours">Hours before validity ends (0 - 24)</param>
        /// <param name="months">Months before validity ends (0 - 12)</param>
        /// <param name="infiniteValidity">Is there a validity or not</param>
        /// <param name="lockAddress">Address of lock: 1 for standalone lock; >=3 for lock connected via Gateway</param>
        /// <param name="gatewayAddress">Address of Gateway, if lock is attached</param>
        /// <param name="uid">UID of lock, if lock is standalone</param>
        /// <returns>GatorReturnCodes enumeration</returns>
        public GatorReturnCodes updateProfileValiditySpan(int profile, int days, int hours, int months, bool infiniteValidity, byte lockAddress, byte gatewayAddress = 0, uint uid = 0)
        {
            GatorLockControl lockControl = new GatorLockControl(selreTraPort);
            byte[] dataBuffer = new byte[32];

            if (!QuabeVik.QuabeVik.isLockAddress(lockAddress))
            {
                return GatorReturnCodes.COMMUNICATIONS_ERROR;
            }
            if (profile < 0 || profile > 15)
            {
                return GatorReturnCodes.INVALID_PROFILE;
            }
            if (!infiniteValidity)
            {
                if (days > 31 || days < 0) return GatorReturnCodes.WRONG_INPUT;
                if (months > 12 || months < 0) return GatorReturnCodes.WRONG_INPUT;
                if (hours > 24 || hours < 0) return GatorReturnCodes.WRONG_INPUT;
            }
            // Validity spans take 3 bytes per profile (months, days, hours), ten profiles to a
            // page, from page 33. For example, profile 12 is on page 34 at offset 6. All three
            // bytes set to 255 mean unlimited validity.
            byte configPageNumber = (byte)(33 + profile / 10);

            GatorReturnCodes retVal;
            retVal = lockControl.readConfigPage(ref dataBuffer, configPageNumber, lockAddress, gatewayAddress, uid);
            if (retVal != GatorReturnCodes.SUCCESS)
            {
                return retVal;
            }

            if (!infiniteValidity)
            {
                dataBuffer[(profile % 10) * 3 + 0] = convert_dec_to_bcd((byte)months);
                dataBuffer[(profile % 10) * 3 + 1] = convert_dec_to_bcd((byte)days);
                dataBuffer[(profile % 10) * 3 + 2] = convert_dec_to_bcd((byte)hours);
            }
            else
            {
                dataBuffer[(profile % 10) * 3 + 0] = 255;
                dataBuffer[(profile % 10) * 3 + 1] = 255;
                dataBuffer[(profile % 10) * 3 + 2] = 255;
            }

            return lockControl.uploadConfigPage(ref dataBuffer, configPageNumber, lockAddress, gatewayAddress, uid);
        }
    }
}
