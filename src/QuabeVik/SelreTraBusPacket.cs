using System;

namespace QuabeVik
{
    /// <summary>
    /// One bus frame, assembled byte by byte as it arrives:
    /// START_OF_FRAME, length, destination, source, type, payload[length], checksum, where the
    /// checksum is the XOR of length through the last payload byte. Bytes outside a frame (the
    /// zero filler of a receive buffer, for example) are skipped.
    /// </summary>
    public class SelreTraBusPacket
    {
        public enum PacketTypes : byte
        {
            NOR = 0
        }

        public enum AddByteReturnValues
        {
            IDLE,
            PACKETINCOMPLETE,
            PACKETCOMPLETE,
            PACKETERROR
        }

        public const byte START_OF_FRAME = 0xA5;
        private const int HEADER_BYTES = 4;

        public bool packetComplete;
        public byte length;
        public byte destination;
        public byte source;
        public PacketTypes type;
        public byte[] payload = new byte[byte.MaxValue];

        /// <summary>Bytes of the frame received after the start marker; -1 while idle.</summary>
        private int _position = -1;
        private byte _checksum;

        public AddByteReturnValues addByte(byte b)
        {
            if (_position < 0)
            {
                if (b != START_OF_FRAME)
                    return AddByteReturnValues.IDLE;

                _position = 0;
                _checksum = 0;
                return AddByteReturnValues.PACKETINCOMPLETE;
            }

            if (_position == HEADER_BYTES + length)
            {
                _position = -1;
                if (b != _checksum)
                    return AddByteReturnValues.PACKETERROR;

                packetComplete = true;
                return AddByteReturnValues.PACKETCOMPLETE;
            }

            _checksum ^= b;
            switch (_position)
            {
                case 0: length = b; break;
                case 1: destination = b; break;
                case 2: source = b; break;
                case 3: type = (PacketTypes)b; break;
                default: payload[_position - HEADER_BYTES] = b; break;
            }
            _position++;
            return AddByteReturnValues.PACKETINCOMPLETE;
        }

        /// <summary>Releases the slot: the frame is consumed and the parser is idle again.</summary>
        public void packetHandled()
        {
            packetComplete = false;
            _position = -1;
        }

        public static byte[] buildFrame(byte destination, byte source, PacketTypes type, byte[] payload)
        {
            byte[] frame = new byte[payload.Length + HEADER_BYTES + 2];
            frame[0] = START_OF_FRAME;
            frame[1] = (byte)payload.Length;
            frame[2] = destination;
            frame[3] = source;
            frame[4] = (byte)type;
            payload.CopyTo(frame, HEADER_BYTES + 1);

            byte checksum = 0;
            for (int i = 1; i < frame.Length - 1; i++)
                checksum ^= frame[i];
            frame[frame.Length - 1] = checksum;
            return frame;
        }
    }
}
