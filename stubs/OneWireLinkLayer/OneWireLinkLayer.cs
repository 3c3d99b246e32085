// Stand-in for the Maxim/Dallas 1-Wire API for .NET (DalSemi.OneWire, "OneWireLinkLayer") and the
// devices behind it: a simulated DS9490 USB adapter with, optionally, one DS1996 memory key on its bus.
// Only the members that the project calls are here.
//
// The bus is empty unless a key is configured: the environment variable ONEWIRE_KEY_IMAGE names the
// key's 8 KiB memory image (256 pages of 32 bytes). A missing file is a blank key and is created on
// the first write; every copied scratchpad is written back to the file, so the key keeps its content
// across runs. ONEWIRE_KEY_SERIAL (12 hex digits) sets the key's 48-bit serial number.
using System;
using System.Globalization;
using System.IO;

namespace DalSemi.OneWire.Adapter
{
    public enum OWSpeed : int { SPEED_REGULAR = 0, SPEED_OVERDRIVE = 1, SPEED_FLEX = 2, SPEED_HYPERDRIVE = 3 }

    public enum OWResetResult : int { RESET_NOPRESENCE = 0, RESET_PRESENCE = 1, RESET_ALARM = 2, RESET_SHORT = 3 }

    public class AdapterException : Exception
    {
        public AdapterException(string message) : base(message) { }
    }

    public abstract class PortAdapter : IDisposable
    {
        public abstract OWSpeed Speed { get; set; }

        public abstract bool BeginExclusive(bool blocking);
        public abstract void EndExclusive();
        public abstract void TargetFamily(int family);
        public abstract void TargetAllFamilies();
        public abstract void SetSearchAllDevices();
        public abstract bool GetFirstDevice(byte[] address, int offset);
        public abstract bool GetNextDevice(byte[] address, int offset);
        public abstract OWResetResult Reset();
        public abstract void PutByte(int byteValue);
        public abstract int GetByte();

        /// <summary>Reset, Match ROM and the 8 ROM bytes.</summary>
        public virtual bool SelectDevice(byte[] address, int offset)
        {
            if (Reset() == OWResetResult.RESET_NOPRESENCE)
                return false;

            PutByte(0x55);
            for (int i = 0; i < 8; i++)
                PutByte(address[offset + i]);
            return true;
        }

        public virtual void Dispose() { }
    }

    /// <summary>A DS1996 memory key: 256 pages of 32 bytes, a scratchpad and the ROM and memory commands.</summary>
    internal class DS1996
    {
        private enum State { Idle, MatchRom, Selected, ReadMemory, WriteScratchpad, ReadScratchpad, CopyScratchpad, Deselected, Done }

        public readonly byte[] Rom = new byte[8];
        public bool Overdrive;

        private readonly string _imageFile;
        private readonly byte[] _memory = new byte[8192];
        private readonly byte[] _scratchpad = new byte[32];
        private State _state = State.Idle;
        private byte[] _args = new byte[8];
        private int _argCount;
        private int _address;
        private byte _es;
        private int _readIndex;

        public DS1996(string imageFile, ulong serial)
        {
            _imageFile = imageFile;
            if (File.Exists(imageFile))
            {
                byte[] content = File.ReadAllBytes(imageFile);
                Array.Copy(content, _memory, Math.Min(content.Length, _memory.Length));
            }

            Rom[0] = 0x0C;
            for (int i = 0; i < 6; i++)
                Rom[i + 1] = (byte)(serial >> (8 * i));
            Rom[7] = Crc8(Rom, 7);
        }

        public static byte Crc8(byte[] data, int count)
        {
            byte crc = 0;
            for (int i = 0; i < count; i++)
            {
                crc ^= data[i];
                for (int bit = 0; bit < 8; bit++)
                    crc = (byte)((crc & 1) != 0 ? (crc >> 1) ^ 0x8C : crc >> 1);
            }
            return crc;
        }

        /// <summary>A reset pulse at the adapter's speed; a regular one brings the key back to regular speed.</summary>
        public bool Reset(bool overdrivePulse)
        {
            if (!overdrivePulse)
                Overdrive = false;
            else if (!Overdrive)
                return false;

            _state = State.Idle;
            return true;
        }

        public void Write(byte value)
        {
            switch (_state)
            {
                case State.Idle:
                    _argCount = 0;
                    if (value == 0x55 || value == 0x69)
                    {
                        _state = State.MatchRom;
                        if (value == 0x69)
                            Overdrive = true;
                    }
                    else if (value == 0x3C)
                    {
                        Overdrive = true;
                        _state = State.Selected;
                    }
                    else if (value == 0xCC)
                        _state = State.Selected;
                    else
                        _state = State.Deselected;
                    break;

                case State.MatchRom:
                    _args[_argCount++] = value;
                    if (_argCount == 8)
                    {
                        bool match = true;
                        for (int i = 0; i < 8; i++)
                            match &= _args[i] == Rom[i];
                        _state = match ? State.Selected : State.Deselected;
                        _argCount = 0;
                    }
                    break;

                case State.Selected:
                    _argCount = 0;
                    if (value == 0xF0)
                        _state = State.ReadMemory;
                    else if (value == 0x0F)
                        _state = State.WriteScratchpad;
                    else if (value == 0xAA)
                    {
                        _state = State.ReadScratchpad;
                        _readIndex = 0;
                    }
                    else if (value == 0x55)
                        _state = State.CopyScratchpad;
                    else
                        _state = State.Deselected;
                    break;

                case State.ReadMemory:
                    if (_argCount < 2)
                    {
                        _args[_argCount++] = value;
                        _address = _args[0] | (_args[1] << 8);
                    }
                    break;

                case State.WriteScratchpad:
                    if (_argCount < 2)
                    {
                        _args[_argCount++] = value;
                        _address = _args[0] | (_args[1] << 8);
                        _es = (byte)(_address & 0x1F);
                        _readIndex = _address & 0x1F;
                    }
                    else if (_readIndex < 32)
                    {
                        _scratchpad[_readIndex] = value;
                        _es = (byte)_readIndex;
                        _readIndex++;
                    }
                    else
                        _es |= 0x40;
                    break;

                case State.CopyScratchpad:
                    _args[_argCount++] = value;
                    if (_argCount == 3)
                    {
                        if (_args[0] == (_address & 0xFF) && _args[1] == (_address >> 8) && _args[2] == _es)
                            Copy();
                        _state = State.Done;
                    }
                    break;
            }
        }

        public int Read()
        {
            switch (_state)
            {
                case State.ReadMemory:
                    if (_argCount < 2)
                        return 0xFF;
                    return _address < _memory.Length ? _memory[_address++] : 0xFF;

                case State.ReadScratchpad:
                    int index = _readIndex++;
                    if (index == 0)
                        return _address & 0xFF;
                    if (index == 1)
                        return _address >> 8;
                    if (index == 2)
                        return _es;
                    int offset = (_address & 0x1F) + index - 3;
                    return offset <= (_es & 0x1F) ? _scratchpad[offset] : 0xFF;

                case State.Done:
                    return 0x00;

                default:
                    return 0xFF;
            }
        }

        private void Copy()
        {
            int page = _address & ~0x1F;
            for (int offset = _address & 0x1F; offset <= (_es & 0x1F); offset++)
                _memory[page + offset] = _scratchpad[offset];
            _es |= 0x80;

            File.WriteAllBytes(_imageFile, _memory);
        }
    }

    /// <summary>The DS9490 USB adapter: it searches, resets and moves bytes at the speed set.</summary>
    public class DS9490Adapter : PortAdapter
    {
        private readonly DS1996 _key;
        private int _targetFamily = -1;
        private bool _searchDone;

        public DS9490Adapter()
        {
            string image = Environment.GetEnvironmentVariable("ONEWIRE_KEY_IMAGE");
            string serial = Environment.GetEnvironmentVariable("ONEWIRE_KEY_SERIAL");

            if (!string.IsNullOrEmpty(image))
                _key = new DS1996(image, string.IsNullOrEmpty(serial) ? 0x000001234567UL : ulong.Parse(serial, NumberStyles.HexNumber));
        }

        public override OWSpeed Speed { get; set; }

        /// <summary>
        /// This stub always grants exclusive use, unlike the real adapter, which can return false
        /// when blocking is false and another user holds the port.
        /// </summary>
        public override bool BeginExclusive(bool blocking) => true;

        public override void EndExclusive() { }

        public override void TargetFamily(int family) => _targetFamily = family & 0xFF;

        public override void TargetAllFamilies() => _targetFamily = -1;

        /// <summary>
        /// The body is empty here; the real call makes the search find all devices rather than only
        /// alarming ones, and this stub's search has no alarm-only mode, so nothing changes.
        /// </summary>
        public override void SetSearchAllDevices() { }

        public override bool GetFirstDevice(byte[] address, int offset)
        {
            _searchDone = false;
            return GetNextDevice(address, offset);
        }

        public override bool GetNextDevice(byte[] address, int offset)
        {
            // One key at most: the search finds it once, then reports the end and starts over.
            if (_searchDone || Reset() == OWResetResult.RESET_NOPRESENCE || (_targetFamily >= 0 && _key.Rom[0] != _targetFamily))
            {
                _searchDone = false;
                return false;
            }

            Array.Copy(_key.Rom, 0, address, offset, 8);
            _searchDone = true;
            return true;
        }

        public override OWResetResult Reset()
        {
            if (_key == null || !_key.Reset(Speed == OWSpeed.SPEED_OVERDRIVE))
                return OWResetResult.RESET_NOPRESENCE;
            return OWResetResult.RESET_PRESENCE;
        }

        private bool KeyHears => _key != null && _key.Overdrive == (Speed == OWSpeed.SPEED_OVERDRIVE);

        public override void PutByte(int byteValue)
        {
            if (KeyHears)
                _key.Write((byte)byteValue);
        }

        public override int GetByte() => KeyHears ? _key.Read() : 0xFF;
    }
}

namespace DalSemi.OneWire
{
    using DalSemi.OneWire.Adapter;

    public static class AccessProvider
    {
        public static PortAdapter GetAdapter(string adapterName, string portName)
        {
            // portName is only used in the error message and no port is opened, unlike the real
            // AccessProvider, which gives the adapter for the named port.
            if (adapterName != "{DS9490}")
                throw new AdapterException("Adapter not found: " + adapterName + " on " + portName);

            return new DS9490Adapter();
        }
    }
}
