using System;
using QuabeVik;

namespace GatorGatewayControlP
{
    /// <summary>
    /// Opens a session with a gateway, or with a standalone lock picked by its uid: it asks for
    /// the session key and the authentication bytes that the requests of the session carry.
    /// </summary>
    public class GatorGatewayControlP
    {
        /// <summary>Null data for clearing the session key after an exchange.</summary>
        public static byte[] nullBuffer = new byte[16];

        public byte[] gatewayProtocolVersion = { 0x00, 0x00, 0x00, 0x01 };
        public byte[] gatewayProtocolAuthBytes = new byte[8];

        private const byte C_SESSION_ID_COMMAND = 0xF0;
        private const byte C_SESSION_ID_LENGTH = 24;
        private const byte C_GATOR_UID_ADDRESS = 175;

        private readonly QuabeVik.QuabeVik _port;
        private readonly byte _gatewayAddress;
        private readonly uint _uid;

        public GatorGatewayControlP(QuabeVik.QuabeVik port, byte gatewayAddress, uint uid)
        {
            _port = port;
            _gatewayAddress = gatewayAddress;
            _uid = uid;
        }

        /// <summary>
        /// One exchange of its own: request 0xF0, reply 0xF0, 24, key[16], auth[8] (standalone 29
        /// bytes further in). false when the device cannot be reached or answers otherwise.
        /// </summary>
        public bool getSessionID(out byte[] key)
        {
            byte[] TxBuffer = new byte[100];
            byte[] RxBuffer = new byte[100];
            bool received;
            key = null;

            TxBuffer[0] = _gatewayAddress;
            Array.Copy(gatewayProtocolVersion, 0, TxBuffer, 1, 4);
            Array.Copy(gatewayProtocolAuthBytes, 0, TxBuffer, 5, 8);
            TxBuffer[13] = C_SESSION_ID_COMMAND;

            try
            {
                _port.initConnection();
                if (_gatewayAddress != 0)
                {
                    _port.cawibusSend(ref TxBuffer, 14, _gatewayAddress);
                    received = _port.cawibusReceive(ref RxBuffer, SelreTraBusPacket.PacketTypes.NOR, _gatewayAddress);
                }
                else
                {
                    _port.cawibusSend(ref TxBuffer, 14, 0, _uid);
                    received = _port.cawibusReceive(ref RxBuffer, SelreTraBusPacket.PacketTypes.NOR, C_GATOR_UID_ADDRESS);
                }
                _port.endConnection();
            }
            catch (Exception)
            {
                return false;
            }

            int offset = _gatewayAddress != 0 ? 4 : 33;
            if (!received || RxBuffer[offset] != C_SESSION_ID_COMMAND || RxBuffer[offset + 1] < C_SESSION_ID_LENGTH)
                return false;

            key = new byte[16];
            Array.Copy(RxBuffer, offset + 2, key, 0, 16);
            Array.Copy(RxBuffer, offset + 18, gatewayProtocolAuthBytes, 0, 8);
            return true;
        }
    }
}
