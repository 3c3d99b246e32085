using System;
using System.Threading;

namespace QuabeVik
{
    /// <summary>
    /// A port to the bus. Subclasses carry the bytes (QuabeVikSockets over TCP); this class frames
    /// the messages, keeps the received frames in ten slots and hands the replies to the caller.
    /// </summary>
    public abstract class QuabeVik
    {
        public enum PortStatus
        {
            OPEN,
            ALREADY_OPEN,
            ERROR
        }

        /// <summary>The address standalone locks are sent to: the lock is picked by its uid.</summary>
        private const byte UID_DESTINATION = 0;

        protected byte myCawibusAddress = 128;
        protected SelreTraBusPacket[] packetBuffer = new SelreTraBusPacket[10];
        protected int packetBufferCurrentPacket;
        protected byte[] cawibusRXBuffer = new byte[1024];

        /// <summary>How long cawibusReceive waits for a reply, in milliseconds.</summary>
        public int receiveTimeout = 3000;

        protected QuabeVik()
        {
            for (int i = 0; i < packetBuffer.Length; i++)
                packetBuffer[i] = new SelreTraBusPacket();
        }

        protected QuabeVik(ref byte[] aesSecretKey) : this()
        {
        }

        public abstract PortStatus QuabeVikOpenPort();
        public abstract int SelreTraBusClosePort();
        public abstract bool Write(byte[] data, int length);
        public abstract void startReceive(int timeout, int length, ref byte[] receiveBuffer);
        public abstract void endReceive();
        public abstract void clearInputBuffer();
        public abstract void clearOutputBuffer();
        public abstract void initConnection();
        public abstract void endConnection();

        /// <summary>1 is a standalone lock; 3 to 15 are locks behind a gateway.</summary>
        public static bool isLockAddress(byte address)
        {
            return address == 1 || (address >= 3 && address <= 15);
        }

        public static bool isGatewayAddress(byte address)
        {
            return address == 0 || (address >= 2 && address <= 127);
        }

        /// <summary>
        /// Accepts a dotted IPv4 address and gives it back without blanks or leading zeros, e.g.
        /// " 127.000.0.1" becomes "127.0.0.1".
        /// </summary>
        protected bool trimIPAddress(string value, out string adr)
        {
            adr = null;
            string[] parts = (value ?? "").Trim().Split('.');
            if (parts.Length != 4)
                return false;

            int[] octets = new int[4];
            for (int i = 0; i < 4; i++)
            {
                if (!int.TryParse(parts[i], out octets[i]) || octets[i] < 0 || octets[i] > 255)
                    return false;
            }
            adr = string.Join(".", octets);
            return true;
        }

        /// <summary>The frames are sent unencrypted, so the session key is not kept.</summary>
        public void setSessionKey(byte[] key)
        {
        }

        /// <summary>
        /// Sends the first length bytes of data to the destination; a standalone lock (destination
        /// 0) gets its uid in front of them. data is left as it is.
        /// </summary>
        public bool cawibusSend(ref byte[] data, int length, byte destination, uint uid = 0)
        {
            int offset = destination == UID_DESTINATION ? 4 : 0;
            byte[] payload = new byte[offset + length];
            if (offset != 0)
                BitConverter.GetBytes(uid).CopyTo(payload, 0);
            Array.Copy(data, 0, payload, offset, length);
            byte[] frame = SelreTraBusPacket.buildFrame(destination, myCawibusAddress, SelreTraBusPacket.PacketTypes.NOR, payload);

            try
            {
                // A reply still waiting from an earlier exchange must not be taken for this one.
                lock (packetBuffer)
                {
                    foreach (SelreTraBusPacket packet in packetBuffer)
                        lock (packet)
                            packet.packetHandled();
                }
                byte[] unused = null;
                startReceive(receiveTimeout, 0, ref unused);
                return Write(frame, frame.Length);
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Waits for a frame of the given type from source and copies it into buffer as
        /// [destination, source, type, length, payload...]. false when none came in time.
        /// </summary>
        public bool cawibusReceive(ref byte[] buffer, SelreTraBusPacket.PacketTypes type, byte source)
        {
            DateTime deadline = DateTime.Now.AddMilliseconds(receiveTimeout);
            do
            {
                lock (packetBuffer)
                {
                    foreach (SelreTraBusPacket packet in packetBuffer)
                    {
                        lock (packet)
                        {
                            if (!packet.packetComplete || packet.source != source || packet.type != type)
                                continue;

                            Array.Clear(buffer, 0, buffer.Length);
                            buffer[0] = packet.destination;
                            buffer[1] = packet.source;
                            buffer[2] = (byte)packet.type;
                            buffer[3] = packet.length;
                            Array.Copy(packet.payload, 0, buffer, 4, Math.Min(packet.length, buffer.Length - 4));
                            packet.packetHandled();
                            return true;
                        }
                    }
                }
                Thread.Sleep(2);
            }
            while (DateTime.Now < deadline);

            return false;
        }
    }
}
