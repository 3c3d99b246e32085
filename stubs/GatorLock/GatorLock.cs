// Stand-in for the Gator locks and the gateway (devices): a small TCP server on 127.0.0.1 that
// answers the bus frames of GatorLockControl from its own state, through the gateway path and the
// standalone path:
//   mono GatorLock.exe PORT [GATEWAY_ADDRESS] [STANDALONE_UID_HEX]
// Locks 3 to 15 sit behind the gateway (default address 2); one standalone lock answers to its uid
// (default 00A1B2C3) from address 175. Each lock keeps users, active profiles, an audit trail of
// what it was asked to do, 44 configuration pages of 32 bytes (the configuration hash is computed
// from them), its clock, its state, its time delay and its access-lock, I/O, auto-close and
// boltwork settings. Each request must carry the auth bytes of the last session that the gateway
// (or the standalone lock) handed out.
// An unknown command is answered 13, 0xF9, a wrong protocol version 13, 0xFB and wrong auth bytes
// 13, 0x0A; a command whose answer starts with the lock address fails as address, 13, code.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using QuabeVik;

namespace GatorLock
{
    class User
    {
        public string Code;
        public byte Profile;
        public bool Active;
    }

    class Lock
    {
        public const byte FAILURE = 13, SUCCESS = 43;
        public const byte INVALID_PIN = 0x01, WRONG_CODE = 0x02;
        /// <summary>The commands whose answers start with the lock address, and so their failures too.</summary>
        public static readonly int[] AddressedCommands = { 2, 3, 4, 5, 216, 217, 218, 219, 220, 222, 223 };

        public readonly byte Address;
        public readonly Dictionary<int, User> Users = new Dictionary<int, User>();
        public readonly HashSet<int> ActiveProfiles = new HashSet<int>();
        public readonly List<byte[]> Audit = new List<byte[]>();
        public readonly byte[,] Pages = new byte[44, 32];
        public TimeSpan ClockOffset;
        public byte State = 2;
        public readonly string Version = "GT3000V01.02";
        public int Delay, OpeningWindow, AccessLockDays;
        public DateTime? DelayStarted;
        public bool IO, AutoClose, Boltwork;
        public readonly string ConfigText = "STAND-IN    ";
        public readonly byte[] ProgramHash = { 0x12, 0x34 };

        public Lock(byte address)
        {
            Address = address;
            for (int page = 4; page <= 10; page++)
                Pages[page, 31] = (byte)page;
        }

        public DateTime Now => DateTime.Now + ClockOffset;

        public static byte Bcd(int value) => (byte)(value / 10 << 4 | value % 10);
        public static int FromBcd(byte value) => (value >> 4) * 10 + (value & 0x0F);

        public void Record(byte code, int user)
        {
            DateTime now = Now;
            Audit.Add(new[] { Bcd(now.Month), Bcd(now.Day), Bcd(now.Year % 100), Bcd(now.Hour), Bcd(now.Minute), code, (byte)user });
        }

        /// <summary>Audit page n as the lock sends it: page number, 4 entries of 7 bytes, 2 spare bytes, last audit number.</summary>
        public byte[] AuditPage(int page)
        {
            byte[] data = new byte[33];
            data[0] = (byte)page;
            for (int i = 0; i < 4 && page * 4 + i < Audit.Count; i++)
                Audit[page * 4 + i].CopyTo(data, 1 + i * 7);
            data[31] = (byte)Audit.Count;
            data[32] = (byte)(Audit.Count >> 8);
            return data;
        }

        public byte[] Page(int page)
        {
            byte[] data = new byte[32];
            for (int i = 0; i < 32; i++)
                data[i] = Pages[page, i];
            return data;
        }

        /// <summary>The 8 code bytes as sent: a 6-digit code comes padded with its last two digits.</summary>
        static string Code(byte[] request, int at) => Encoding.ASCII.GetString(request, at, 8);

        public static byte[] Failure(byte[] request, byte code) =>
            AddressedCommands.Contains(request[13]) ? new[] { request[0], FAILURE, code } : new[] { FAILURE, code };

        /// <summary>The reply to one request of a lock-driven flow or a single command; null for none.</summary>
        public byte[] Handle(byte[] request, Connection connection)
        {
            int command = request[13];
            int pin = request.Length > 14 ? FromBcd(request[14]) : 0;
            byte[] success = { SUCCESS };
            byte[] done = { Address, SUCCESS };
            switch (command)
            {
                case 2:
                    return new[] { Address, (byte)6 }.Concat(AuditPage(request[14])).ToArray();
                case 3:
                    DelayStarted = Now;
                    Record(0x52, 0);
                    return new[] { Address, (byte)44, request[14] };
                case 4:
                    for (int i = 0; i < 32; i++)
                        Pages[request[14], i] = request[15 + i];
                    Record(0x50, 0);
                    return new[] { Address, (byte)12, request[14] };
                case 5:
                    return new[] { Address, (byte)8, request[14] }.Concat(Page(request[14])).ToArray();
                case 192:
                    Delay = FromBcd(request[14]);
                    OpeningWindow = FromBcd(request[15]);
                    Record(0x15, 0);
                    return done;
                case 194:
                    AccessLockDays = FromBcd(request[14]);
                    Record(0x04, 0);
                    return done;
                case 196:
                    IO = request[14] == 1;
                    Record((byte)(IO ? 0x1E : 0x1F), 0);
                    return done;
                case 204:
                    AutoClose = request[14] == 1;
                    Record((byte)(AutoClose ? 0x20 : 0x21), 0);
                    return done;
                case 205:
                    Boltwork = request[14] == 1;
                    Record((byte)(Boltwork ? 0x22 : 0x23), 0);
                    return done;
                case 193:
                    return new byte[] { 138, 15 }.Concat(Encoding.ASCII.GetBytes(Version)).Concat(new byte[] { 3, 0, 0 }).ToArray();
                case 195:
                    TimeSpan left = (DelayStarted ?? DateTime.MinValue).AddMinutes(Delay) - Now;
                    if (left <= TimeSpan.Zero)
                        return new byte[] { 140, 0 };
                    return new byte[] { 140, 3, Bcd(left.Hours), Bcd(left.Minutes), Bcd(left.Seconds) };
                case 200:
                    byte[] hash;
                    using (MD5 md5 = MD5.Create())
                        hash = md5.ComputeHash(Pages.Cast<byte>().ToArray());
                    return new byte[] { 155, 16 }.Concat(hash.Take(4)).Concat(Encoding.UTF8.GetBytes(ConfigText)).ToArray();
                case 202:
                    State = (byte)(State == 5 ? 3 : 5);
                    Record((byte)(State == 5 ? 0xC9 : 0xC8), 0);
                    return success;
                case 203:
                    if (!Users.ContainsKey(pin))
                        return new[] { FAILURE, INVALID_PIN };
                    if (Users[pin].Code != Code(request, 16))
                        return new[] { FAILURE, WRONG_CODE };
                    Users[pin].Code = Code(request, 24);
                    Record(0x01, pin);
                    return success;
                case 208:
                case 213:
                    if (Users.ContainsKey(pin))
                        return new[] { FAILURE, INVALID_PIN };
                    Users[pin] = new User { Code = Code(request, 16), Profile = (byte)FromBcd(request[24]), Active = command == 213 };
                    Record(0x00, pin);
                    return success;
                case 209:
                    if (!Users.Remove(pin))
                        return new[] { FAILURE, INVALID_PIN };
                    Record(0x02, pin);
                    return success;
                case 210:
                    ClockOffset = new DateTime(2000 + FromBcd(request[16]), FromBcd(request[14]), FromBcd(request[15]), FromBcd(request[17]), FromBcd(request[18]), 0) - DateTime.Now;
                    Record(0x3D, 0);
                    return success;
                case 211:
                    return new byte[] { 15, 1, State };
                case 212:
                    DateTime now = Now;
                    return new byte[] { 58, 6, Bcd(now.Day), Bcd(now.Month), Bcd(now.Year % 100), Bcd(now.Hour), Bcd(now.Minute), Bcd(now.Second) };
                case 214:
                case 215:
                    if (command == 214)
                        ActiveProfiles.Add(pin);
                    else
                        ActiveProfiles.Remove(pin);
                    Record((byte)(command == 214 ? 0x16 : 0x17), 0);
                    return success;
                case 218:
                    Record(0x41, 0);
                    connection.Page = 0;
                    return new[] { Address, (byte)216, (byte)0 };
                case 217:
                    for (int i = 0; i < 32; i++)
                        Pages[connection.Page, i] = request[14 + i];
                    return ++connection.Page < Pages.GetLength(0) ? new[] { Address, (byte)216, (byte)connection.Page } : done;
                case 219:
                    Record(0x42, 0);
                    connection.Page = 0;
                    return new[] { Address, (byte)217, (byte)0 }.Concat(Page(0)).ToArray();
                case 216:
                    return ++connection.Page < Pages.GetLength(0) ? new[] { Address, (byte)217, (byte)connection.Page }.Concat(Page(connection.Page)).ToArray() : done;
                case 222:
                case 223:
                    Record((byte)(command == 222 ? 0x43 : 0x44), 0);
                    connection.Page = 0;
                    return new[] { Address, (byte)221 }.Concat(AuditPage(0)).ToArray();
                case 220:
                    return ++connection.Page * 4 < Audit.Count ? new[] { Address, (byte)221 }.Concat(AuditPage(connection.Page)).ToArray() : done;
                case 239:
                    return new byte[] { 239, 2 }.Concat(ProgramHash).ToArray();
                default:
                    return new byte[] { FAILURE, 0xF9 };
            }
        }
    }

    class Connection
    {
        public int Page;
    }

    static class Program
    {
        const byte PC_ADDRESS = 128, UID_ADDRESS = 175, SESSION_ID = 0xF0;
        static readonly byte[] ProtocolVersion = { 0, 0, 0, 1 };
        static readonly object Gate = new object();
        static readonly Dictionary<byte, Lock> Behind = new Dictionary<byte, Lock>();
        /// <summary>The auth bytes of the last session handed out, by the gateway (false) and the standalone lock (true).</summary>
        static readonly Dictionary<bool, byte[]> SessionAuth = new Dictionary<bool, byte[]>();
        static Lock Standalone;
        static byte GatewayAddress;
        static uint StandaloneUid;

        static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("usage: GatorLock.exe PORT [GATEWAY_ADDRESS] [STANDALONE_UID_HEX]");
                return 2;
            }
            GatewayAddress = args.Length > 1 ? byte.Parse(args[1]) : (byte)2;
            StandaloneUid = args.Length > 2 ? uint.Parse(args[2], System.Globalization.NumberStyles.HexNumber) : 0x00A1B2C3;
            for (byte address = 3; address <= 15; address++)
                Behind[address] = new Lock(address);
            Standalone = new Lock(1);

            TcpListener listener = new TcpListener(IPAddress.Loopback, int.Parse(args[0]));
            listener.Start();
            Console.WriteLine("Lock stand-in on 127.0.0.1:" + args[0] + ", gateway " + GatewayAddress + ", standalone uid " + StandaloneUid.ToString("X8"));
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                new Thread(() => serve(client)) { IsBackground = true }.Start();
            }
        }

        static void serve(TcpClient client)
        {
            Connection connection = new Connection();
            SelreTraBusPacket packet = new SelreTraBusPacket();
            byte[] buffer = new byte[1024];
            try
            {
                using (NetworkStream stream = client.GetStream())
                {
                    int count;
                    while ((count = stream.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        for (int i = 0; i < count; i++)
                        {
                            if (packet.addByte(buffer[i]) != SelreTraBusPacket.AddByteReturnValues.PACKETCOMPLETE)
                                continue;
                            byte[] frame = answer(packet, connection);
                            packet.packetHandled();
                            if (frame != null)
                                stream.Write(frame, 0, frame.Length);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            client.Close();
        }

        /// <summary>The reply frame to one request frame, or null when no device is addressed.</summary>
        static byte[] answer(SelreTraBusPacket packet, Connection connection)
        {
            bool standalone = packet.destination == 0;
            int offset = standalone ? 4 : 0;
            if (packet.source != PC_ADDRESS || packet.length < offset + 14 || (!standalone && packet.destination != GatewayAddress)
                || (standalone && BitConverter.ToUInt32(packet.payload, 0) != StandaloneUid))
                return null;

            byte[] request = new byte[100];
            Array.Copy(packet.payload, offset, request, 0, packet.length - offset);

            byte[] reply;
            lock (Gate)
            {
                Lock target = standalone ? (request[0] == Standalone.Address ? Standalone : null) : (Behind.TryGetValue(request[0], out Lock behind) ? behind : null);
                if (!request.Skip(1).Take(4).SequenceEqual(ProtocolVersion))
                    reply = Lock.Failure(request, 0xFB);
                else if (request[13] == SESSION_ID)
                {
                    // key[16], auth[8]
                    byte[] session = new byte[26];
                    session[0] = SESSION_ID;
                    session[1] = 24;
                    using (RandomNumberGenerator random = RandomNumberGenerator.Create())
                        random.GetBytes(session, 2, 24);
                    SessionAuth[standalone] = session.Skip(18).ToArray();
                    reply = session;
                }
                else if (!SessionAuth.TryGetValue(standalone, out byte[] auth) || !request.Skip(5).Take(8).SequenceEqual(auth))
                    reply = Lock.Failure(request, 0x0A);
                else if (target == null)
                    reply = Lock.Failure(request, 0x13);
                else
                    reply = target.Handle(request, connection);
            }

            byte[] payload = standalone ? new byte[29].Concat(reply).ToArray() : reply;
            if (standalone)
                BitConverter.GetBytes(StandaloneUid).CopyTo(payload, 0);
            return SelreTraBusPacket.buildFrame(PC_ADDRESS, standalone ? UID_ADDRESS : GatewayAddress, SelreTraBusPacket.PacketTypes.NOR, payload);
        }
    }
}
