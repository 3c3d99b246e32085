using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Resources;
using System.Threading;
using GatorConfig;
using GatorControl;
using QuabeVik;
using Xunit;
using static GatorControl.GatorLockControlCommon;

namespace Gator.Tests
{
    /// <summary>The lock/gateway stand-in on a free port of 127.0.0.1, for the tests of one class.</summary>
    public sealed class LockStandIn : IDisposable
    {
        public const byte Gateway = 2;
        public const uint Uid = 0x00A1B2C3;
        public readonly int Port = FreePort();
        private readonly Process _process;

        public LockStandIn()
        {
            _process = Process.Start(new ProcessStartInfo("mono", "GatorLock.exe " + Port)
                { UseShellExecute = false, RedirectStandardOutput = true, WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory });
            _process.StandardOutput.ReadLine();
        }

        public static int FreePort()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        public GatorLockControl Control() => new GatorLockControl(new QuabeVikSockets("127.0.0.1", Port));

        public void Dispose() => _process.Kill();
    }

    public class LockControlTests : IClassFixture<LockStandIn>
    {
        private readonly LockStandIn _standIn;

        public LockControlTests(LockStandIn standIn) => _standIn = standIn;

        [Theory]
        [InlineData(4, LockStandIn.Gateway, 0u)]
        [InlineData(1, 0, LockStandIn.Uid)]
        public void AuditTrailRecordsWhatTheLockWasAskedAndSavesAsCsv(byte lockAddress, byte gateway, uint uid)
        {
            GatorLockControl control = _standIn.Control();
            int before = control.getLastAuditNo(lockAddress, gateway, uid);

            Assert.Equal(GatorReturnCodes.SUCCESS, control.addUser("09", "03", "135791", lockAddress, gateway, uid));
            Assert.Equal(before + 1, control.getLastAuditNo(lockAddress, gateway, uid));

            Assert.Equal(GatorReturnCodes.SUCCESS, control.readAuditPage(out GatorAuditPage page, (byte)(before / 4), lockAddress, gateway, uid));
            GatorAuditEntry added = page.auditEntries[before % 4];
            Assert.Equal(0x00, added.auditCode);
            Assert.Equal(9, added.userPIN);
            Assert.Equal(DateTime.Now.Date, added.dateTime.Date);

            GatorAuditPage[] pages = new GatorAuditPage[C_NUMBER_OF_AUDIT_PAGES];
            Assert.Equal(GatorReturnCodes.SUCCESS, control.readAudit(ref pages, null, lockAddress, gateway, uid));
            GatorAuditEntry[] entries = GatorAuditCommon.auditPagesToArray(pages.Where(p => p != null).ToArray()).Where(e => e.dateTime.Year > 2000).ToArray();
            Assert.Equal(new byte[] { 0x00, 0x43 }, entries.Skip(before).Select(e => e.auditCode));

            string file = Path.GetTempFileName();
            GatorAuditCommon.saveAudit(file, entries);
            string[] lines = File.ReadAllLines(file);
            Assert.Equal("sep=,", lines[1]);
            Assert.EndsWith(",9,0", lines[2 + before]);
        }

        [Theory]
        [InlineData(5, LockStandIn.Gateway, 0u)]
        [InlineData(1, 0, LockStandIn.Uid)]
        public void UsersAndProfilesAreManagedAndRefusalsComeBackAsReturnCodes(byte lockAddress, byte gateway, uint uid)
        {
            GatorLockControl control = _standIn.Control();
            control.deleteUser("12", lockAddress, gateway, uid);

            Assert.Equal(GatorReturnCodes.SUCCESS, control.addAndActivateUser("12", "04", "24680135", lockAddress, gateway, uid));
            Assert.Equal(GatorReturnCodes.INVALID_PIN, control.addUser("12", "04", "246801", lockAddress, gateway, uid));
            Assert.Equal(GatorReturnCodes.WRONG_CODE, control.changeUserCode("12", "11111111", "222222", lockAddress, gateway, uid));
            Assert.Equal(GatorReturnCodes.SUCCESS, control.changeUserCode("12", "24680135", "135791", lockAddress, gateway, uid));
            Assert.Equal(GatorReturnCodes.SUCCESS, control.activateProfile("04", lockAddress, gateway, uid));
            Assert.Equal(GatorReturnCodes.SUCCESS, control.deactivateProfile("04", lockAddress, gateway, uid));
            Assert.Equal(GatorReturnCodes.SUCCESS, control.deleteUser("12", lockAddress, gateway, uid));
            Assert.Equal(GatorReturnCodes.INVALID_PIN, control.deleteUser("12", lockAddress, gateway, uid));
        }

        [Theory]
        [InlineData(6, LockStandIn.Gateway, 0u)]
        [InlineData(1, 0, LockStandIn.Uid)]
        public void StateClockTimeDelayAndVersionOfTheLock(byte lockAddress, byte gateway, uint uid)
        {
            GatorLockControl control = _standIn.Control();
            GatorState state = control.getState(lockAddress, gateway, uid);

            Assert.Equal(GatorReturnCodes.SUCCESS, control.openClose(lockAddress, gateway, uid));
            Assert.NotEqual(state, control.getState(lockAddress, gateway, uid));

            DateTime set = new DateTime(2031, 5, 17, 8, 45, 0);
            Assert.Equal(GatorReturnCodes.SUCCESS, control.setRTC(set, lockAddress, gateway, uid));
            Assert.True(control.getTime(out DateTime time, lockAddress, gateway, uid));
            Assert.InRange(time, set, set.AddMinutes(1));

            Assert.True(control.startTimeDelay(2, lockAddress, gateway, uid));
            Assert.Equal(GatorReturnCodes.SUCCESS, control.getRemainingTDTime(out string remaining, lockAddress, gateway, uid));
            Assert.Equal("000430", remaining);
            Assert.Equal(GatorReturnCodes.SUCCESS, control.getLockVersion(out string version, lockAddress, gateway, uid));
            Assert.Equal("GT3000V01.02", version);
        }

        [Theory]
        [InlineData(7, LockStandIn.Gateway, 0u)]
        [InlineData(1, 0, LockStandIn.Uid)]
        public void ConfigurationPagesHashesAndWholeConfigurationMoveBothWays(byte lockAddress, byte gateway, uint uid)
        {
            GatorLockControl control = _standIn.Control();
            Assert.True(control.readConfigHash(out byte[] hash, out string text, lockAddress, gateway, uid));
            Assert.Equal(new byte[] { 0xC0, 0xFF, 0xEE, 0x01 }, hash);
            Assert.True(control.readProgramMemoryHash(out byte[] programHash, lockAddress, gateway, uid));
            Assert.Equal(new byte[] { 0x12, 0x34 }, programHash);

            byte[,] config = new byte[44, 32];
            for (int page = 0; page < 44; page++)
                for (int i = 0; i < 32; i++)
                    config[page, i] = (byte)(page * 7 + i + lockAddress);
            for (int page = 4; page <= 10; page++)
                config[page, 31] = (byte)page;
            Assert.Equal(GatorReturnCodes.SUCCESS, control.uploadConfig(config, null, lockAddress, gateway, uid));
            byte[,] downloaded = new byte[44, 32];
            Assert.Equal(GatorReturnCodes.SUCCESS, control.downloadConfig(downloaded, null, lockAddress, gateway, uid));
            Assert.Equal(config.Cast<byte>(), downloaded.Cast<byte>());

            byte[] one = Enumerable.Range(100, 32).Select(b => (byte)b).ToArray();
            Assert.Equal(GatorReturnCodes.SUCCESS, control.uploadConfigPage(ref one, 30, lockAddress, gateway, uid));
            byte[] read = new byte[32];
            Assert.Equal(GatorReturnCodes.SUCCESS, control.readConfigPage(ref read, 30, lockAddress, gateway, uid));
            Assert.Equal(one, read);
        }

        [Theory]
        [InlineData(8, LockStandIn.Gateway, 0u)]
        [InlineData(1, 0, LockStandIn.Uid)]
        public void SettingsGoToTheirCommandsAndConfigurationPages(byte lockAddress, byte gateway, uint uid)
        {
            GatorLockControl control = _standIn.Control();
            Assert.Equal(GatorReturnCodes.SUCCESS, control.setTimeDelay(15, 5, lockAddress, gateway, uid));
            Assert.Equal(GatorReturnCodes.SUCCESS, control.activateAutoClose(lockAddress, gateway, uid));

            Assert.Equal(GatorReturnCodes.SUCCESS, control.setAutoCloseTime(25, lockAddress, gateway, uid));
            Assert.Equal(GatorReturnCodes.SUCCESS, control.setSilentAlarmModifier(4, lockAddress, gateway, uid));
            byte[] page = new byte[32];
            Assert.Equal(GatorReturnCodes.SUCCESS, control.readConfigPage(ref page, 17, lockAddress, gateway, uid));
            Assert.Equal(25, page[29]);
            Assert.Equal(0x08, page[0] & 0x08);
            Assert.Equal(4, page[8]);
        }

        [Fact]
        public void WrongAddressesAndAMissingDeviceGiveTheFailureValues()
        {
            TcpListener silent = new TcpListener(IPAddress.Loopback, 0);
            silent.Start();
            GatorLockControl unused = new GatorLockControl(new QuabeVikSockets("127.0.0.1", ((IPEndPoint)silent.LocalEndpoint).Port));
            Assert.Equal(-1, unused.getLastAuditNo(2, LockStandIn.Gateway));
            Assert.Equal(GatorReturnCodes.COMMUNICATIONS_ERROR, unused.addUser("01", "01", "123456", 16, LockStandIn.Gateway));
            Assert.False(silent.Pending());
            silent.Stop();

            GatorLockControl nobody = new GatorLockControl(new QuabeVikSockets("127.0.0.1", LockStandIn.FreePort()));
            Assert.Equal(-1, nobody.getLastAuditNo(3, LockStandIn.Gateway));
            Assert.Equal(GatorState.ERROR, nobody.getState(3, LockStandIn.Gateway));
            Assert.Equal(GatorReturnCodes.COMMUNICATIONS_ERROR, nobody.addUser("01", "01", "123456", 3, LockStandIn.Gateway));
            Assert.False(nobody.getTime(out DateTime time, 1, 0, LockStandIn.Uid));
        }

        [Fact]
        public void APortIsFreeAgainAfterEachCall()
        {
            QuabeVikSockets port = new QuabeVikSockets("127.0.0.1", _standIn.Port);
            new GatorLockControl(port).getState(3, LockStandIn.Gateway);

            Assert.Equal(QuabeVik.QuabeVik.PortStatus.OPEN, port.QuabeVikOpenPort());
            port.socketHost = " 127.000.0.001 ";
            Assert.Equal("127.0.0.1", port.socketHost);
            port.socketHost = "127.0.0.256";
            Assert.Equal("127.0.0.1", port.socketHost);
        }

        [Fact]
        public void FramesSkipFillerAndRejectABadChecksum()
        {
            byte[] frame = SelreTraBusPacket.buildFrame(128, 2, SelreTraBusPacket.PacketTypes.NOR, new byte[] { 0xA5, 0x00, 43 });
            SelreTraBusPacket packet = new SelreTraBusPacket();

            byte[] fed = new byte[] { 0, 0 }.Concat(frame).ToArray();
            Assert.Equal(SelreTraBusPacket.AddByteReturnValues.PACKETCOMPLETE, fed.Select(packet.addByte).ToArray().Last());
            Assert.True(packet.packetComplete);
            Assert.Equal(new byte[] { 0xA5, 0x00, 43 }, packet.payload.Take(packet.length));
            Assert.Equal(128, packet.destination);

            packet.packetHandled();
            frame[frame.Length - 1] ^= 0xFF;
            Assert.Equal(SelreTraBusPacket.AddByteReturnValues.PACKETERROR, frame.Select(packet.addByte).ToArray().Last());
            Assert.False(packet.packetComplete);
        }

        [Fact]
        public void AddressesAuditPagesAndAuditTextsDecode()
        {
            Assert.True(QuabeVik.QuabeVik.isLockAddress(1));
            Assert.False(QuabeVik.QuabeVik.isLockAddress(2));
            Assert.True(QuabeVik.QuabeVik.isGatewayAddress(0));
            Assert.False(QuabeVik.QuabeVik.isGatewayAddress(128));

            byte[] reply = new byte[100];
            new byte[] { 0x12, 0x31, 0x29, 0x23, 0x59, 0xC9, 0x07 }.CopyTo(reply, 7);
            new byte[] { 0x13, 0x01, 0x29, 0x00, 0x00, 0x02, 0x01 }.CopyTo(reply, 14);
            GatorAuditPage page = new GatorAuditPage(reply);
            Assert.Equal(new DateTime(2029, 12, 31, 23, 59, 0), page.auditEntries[0].dateTime);
            Assert.Equal(7, page.auditEntries[0].userPIN);
            Assert.Equal(new DateTime(2000, 1, 1), page.auditEntries[1].dateTime);
            Assert.Equal(59, GatorAuditCommon.helperBCDToDec(0x59));

            ResourceManager texts = new ResourceManager("GatorConfig.AuditStrings", typeof(GatorAuditCommon).Assembly);
            Assert.Equal("Lock opened", GatorAuditCommon.auditCodeToString(0xC9, texts));
            Assert.Equal("Invalid audit code (171)", GatorAuditCommon.auditCodeToString(0xAB, texts));
        }
    }
}
