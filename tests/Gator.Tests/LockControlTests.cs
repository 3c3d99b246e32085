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
        /// <summary>
        /// Field initializers run before the constructor body, so Port is already set when the
        /// process starts.
        /// </summary>
        public readonly int Port = FreePort();
        private readonly Process _process;

        public LockStandIn()
        {
            // Starts from the test output directory, where GatorLock.exe is looked for, with the
            // port as its only argument.
            _process = Process.Start(new ProcessStartInfo("mono", "GatorLock.exe " + Port)
                { UseShellExecute = false, RedirectStandardOutput = true, WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory });
            _process.StandardOutput.ReadLine();
        }

        /// <summary>
        /// Binding to port 0 lets the system pick an unused port; the listener is stopped at once
        /// to release it.
        /// </summary>
        public static int FreePort()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>
        /// Each call returns a new control with its own port object.
        /// </summary>
        public GatorLockControl Control() => new GatorLockControl(new QuabeVikSockets("127.0.0.1", Port));

        /// <summary>
        /// xUnit calls this after the last test of the class.
        /// </summary>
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
            // Read before the command, so the checks below hold however many entries earlier tests
            // left.
            int before = control.getLastAuditNo(lockAddress, gateway, uid);

            Assert.Equal(GatorReturnCodes.SUCCESS, control.addUser("09", "03", "135791", lockAddress, gateway, uid));
            Assert.Equal(before + 1, control.getLastAuditNo(lockAddress, gateway, uid));

            // Audit pages hold four entries, so entry n is on page n / 4 at slot n % 4; with
            // before = 9 that is page 2, slot 1.
            Assert.Equal(GatorReturnCodes.SUCCESS, control.readAuditPage(out GatorAuditPage page, (byte)(before / 4), lockAddress, gateway, uid));
            GatorAuditEntry added = page.auditEntries[before % 4];
            Assert.Equal(0x00, added.auditCode);
            // The user number "09" appears in the entry as 9.
            Assert.Equal(9, added.userPIN);
            Assert.Equal(DateTime.Now.Date, added.dateTime.Date);

            GatorAuditPage[] pages = new GatorAuditPage[C_NUMBER_OF_AUDIT_PAGES];
            Assert.Equal(GatorReturnCodes.SUCCESS, control.readAudit(ref pages, null, lockAddress, gateway, uid));
            // Unused entries decode to the year-2000 default date, so keeping only later years
            // leaves the entries that were written.
            GatorAuditEntry[] entries = GatorAuditCommon.auditPagesToArray(pages.Where(p => p != null).ToArray()).Where(e => e.dateTime.Year > 2000).ToArray();
            // Exactly two entries follow the earlier ones: 0x00 for the added user, then 0x43.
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
            // Removes a user 12 left by an earlier run; the return code is not checked because the
            // user may be absent.
            control.deleteUser("12", lockAddress, gateway, uid);

            Assert.Equal(GatorReturnCodes.SUCCESS, control.addAndActivateUser("12", "04", "24680135", lockAddress, gateway, uid));
            // Adding a user number that already exists gives INVALID_PIN.
            Assert.Equal(GatorReturnCodes.INVALID_PIN, control.addUser("12", "04", "246801", lockAddress, gateway, uid));
            Assert.Equal(GatorReturnCodes.WRONG_CODE, control.changeUserCode("12", "11111111", "222222", lockAddress, gateway, uid));
            // A five-digit new code is refused with UNSPECIFIED_ERROR, while the six- and
            // eight-digit codes below are accepted.
            Assert.Equal(GatorReturnCodes.UNSPECIFIED_ERROR, control.changeUserCode("12", "24680135", "13579", lockAddress, gateway, uid));
            Assert.Equal(GatorReturnCodes.SUCCESS, control.changeUserCode("12", "24680135", "135791", lockAddress, gateway, uid));
            Assert.Equal(GatorReturnCodes.SUCCESS, control.changeUserCode("12", "135791", "97531864", lockAddress, gateway, uid));
            // The first six digits of the current eight-digit code do not count as the current
            // code.
            Assert.Equal(GatorReturnCodes.WRONG_CODE, control.changeUserCode("12", "975318", "135791", lockAddress, gateway, uid));
            Assert.Equal(GatorReturnCodes.SUCCESS, control.changeUserCode("12", "97531864", "135791", lockAddress, gateway, uid));
            Assert.Equal(GatorReturnCodes.SUCCESS, control.activateProfile("04", lockAddress, gateway, uid));
            Assert.Equal(GatorReturnCodes.SUCCESS, control.deactivateProfile("04", lockAddress, gateway, uid));
            Assert.Equal(GatorReturnCodes.SUCCESS, control.deleteUser("12", lockAddress, gateway, uid));
            // Deleting a user that is no longer there gives INVALID_PIN, the same code as the
            // duplicate add.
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
            // openClose changes the state the lock reports.
            Assert.NotEqual(state, control.getState(lockAddress, gateway, uid));

            DateTime set = new DateTime(2031, 5, 17, 8, 45, 0);
            Assert.Equal(GatorReturnCodes.SUCCESS, control.setRTC(set, lockAddress, gateway, uid));
            Assert.True(control.getTime(out DateTime time, lockAddress, gateway, uid));
            // Allows one minute for the lock's clock to run between setting and reading it.
            Assert.InRange(time, set, set.AddMinutes(1));

            Assert.Equal(GatorReturnCodes.SUCCESS, control.getRemainingTDTime(out string remaining, lockAddress, gateway, uid));
            // With no time delay running, the call still succeeds and gives an empty string.
            Assert.Equal("", remaining);
            Assert.Equal(GatorReturnCodes.SUCCESS, control.setTimeDelay(15, 5, lockAddress, gateway, uid));
            Assert.True(control.startTimeDelay(2, lockAddress, gateway, uid));
            Assert.Equal(GatorReturnCodes.SUCCESS, control.getRemainingTDTime(out remaining, lockAddress, gateway, uid));
            // Once started, the remainder is a number that must lie between 1400 and 1500.
            Assert.InRange(int.Parse(remaining), 1400, 1500);
            Assert.Equal(GatorReturnCodes.SUCCESS, control.getLockVersion(out string version, lockAddress, gateway, uid));
            Assert.Equal("GT3000V01.02", version);
        }

        [Theory]
        [InlineData(7, LockStandIn.Gateway, 0u)]
        [InlineData(1, 0, LockStandIn.Uid)]
        public void ConfigurationPagesHashesAndWholeConfigurationMoveBothWays(byte lockAddress, byte gateway, uint uid)
        {
            GatorLockControl control = _standIn.Control();
            // The first hash is kept to show that the upload changes it.
            Assert.True(control.readConfigHash(out byte[] hash, out string text, lockAddress, gateway, uid));
            Assert.True(control.readProgramMemoryHash(out byte[] programHash, lockAddress, gateway, uid));
            Assert.Equal(new byte[] { 0x12, 0x34 }, programHash);

            byte[,] config = new byte[44, 32];
            // Each byte is page * 7 + i + lockAddress cast to byte, which wraps modulo 256 and
            // gives each lock address its own pattern. For example, page 43, byte 31 and address 7
            // give 339, stored as 83.
            for (int page = 0; page < 44; page++)
                for (int i = 0; i < 32; i++)
                    config[page, i] = (byte)(page * 7 + i + lockAddress);
            // Pages 4 to 10 end with their own page number.
            for (int page = 4; page <= 10; page++)
                config[page, 31] = (byte)page;
            Assert.Equal(GatorReturnCodes.SUCCESS, control.uploadConfig(config, null, lockAddress, gateway, uid));
            byte[,] downloaded = new byte[44, 32];
            Assert.Equal(GatorReturnCodes.SUCCESS, control.downloadConfig(downloaded, null, lockAddress, gateway, uid));
            // Cast<byte> flattens both arrays row by row, so this compares all 44 * 32 = 1408
            // bytes in page order.
            Assert.Equal(config.Cast<byte>(), downloaded.Cast<byte>());
            Assert.True(control.readConfigHash(out byte[] uploadedHash, out text, lockAddress, gateway, uid));
            Assert.NotEqual(hash, uploadedHash);

            byte[] one = Enumerable.Range(100, 32).Select(b => (byte)b).ToArray();
            // Page 30 is replaced on its own after the whole upload, then read back alone.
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
            // As in the audit test, the six new entries are found past the count read here.
            int before = control.getLastAuditNo(lockAddress, gateway, uid);
            Assert.Equal(GatorReturnCodes.SUCCESS, control.setTimeDelay(15, 5, lockAddress, gateway, uid));
            Assert.Equal(GatorReturnCodes.SUCCESS, control.activateAccessLock(3, lockAddress, gateway, uid));
            Assert.Equal(GatorReturnCodes.SUCCESS, control.activateIO(lockAddress, gateway, uid));
            Assert.Equal(GatorReturnCodes.SUCCESS, control.deactivateIO(lockAddress, gateway, uid));
            Assert.Equal(GatorReturnCodes.SUCCESS, control.activateAutoClose(lockAddress, gateway, uid));
            Assert.Equal(GatorReturnCodes.SUCCESS, control.deactivateBoltworkContact(lockAddress, gateway, uid));
            GatorAuditPage[] pages = new GatorAuditPage[C_NUMBER_OF_AUDIT_PAGES];
            control.readAudit(ref pages, null, lockAddress, gateway, uid);
            // One audit code per command, in call order: 0x15 for the time delay, 0x04 for the
            // access lock, 0x1E and 0x1F for IO on and off, 0x20 for auto close and 0x23 for the
            // boltwork contact.
            Assert.Equal(new byte[] { 0x15, 0x04, 0x1E, 0x1F, 0x20, 0x23 },
                GatorAuditCommon.auditPagesToArray(pages.Where(p => p != null).ToArray()).Skip(before).Take(6).Select(e => e.auditCode));

            Assert.Equal(GatorReturnCodes.SUCCESS, control.setAutoCloseTime(25, lockAddress, gateway, uid));
            Assert.Equal(GatorReturnCodes.SUCCESS, control.setSilentAlarmModifier(4, lockAddress, gateway, uid));
            byte[] page = new byte[32];
            // The next two settings are checked on configuration page 17, not in the audit.
            Assert.Equal(GatorReturnCodes.SUCCESS, control.readConfigPage(ref page, 17, lockAddress, gateway, uid));
            // The auto-close time is at byte 29, bit 0x08 of byte 0 is set, and the silent alarm
            // modifier is at byte 8.
            Assert.Equal(25, page[29]);
            Assert.Equal(0x08, page[0] & 0x08);
            Assert.Equal(4, page[8]);
        }

        /// <summary>A port whose request for one configuration page never reaches the lock.</summary>
        private sealed class PortLosingAPageRead : QuabeVikSockets
        {
            /// <summary>
            /// The configuration page whose read request is dropped.
            /// </summary>
            private readonly byte _page;

            public PortLosingAPageRead(int port, byte page) : base("127.0.0.1", port)
            {
                _page = page;
                // A short receive timeout makes the lost read fail quickly.
                receiveTimeout = 300;
            }

            /// <summary>
            /// &amp;&amp; binds tighter than ||, so a packet longer than 19 bytes with 5 at byte 18
            /// and the chosen page at byte 19 is reported as written without being sent. Every
            /// other packet goes through base.Write.
            /// </summary>
            public override bool Write(byte[] data, int length) => length > 19 && data[18] == 5 && data[19] == _page || base.Write(data, length);
        }

        [Fact]
        public void ADayOffGoesToItsFlagAndDatePagesAndAFailedDatePageReadIsReported()
        {
            GatorLockControl control = _standIn.Control();
            // Sets day off 13 with both flags true on lock 9 through the gateway.
            Assert.Equal(GatorReturnCodes.SUCCESS, control.changeDayOff(13, new DateTime(2031, 12, 24), true, true, 9, LockStandIn.Gateway));
            byte[] page = new byte[32];
            Assert.Equal(GatorReturnCodes.SUCCESS, control.readConfigPage(ref page, 24, 9, LockStandIn.Gateway));
            // The date is stored as BCD in bytes 9 to 11 of page 24: 0x24 for the day, 0x12 for
            // the month and 0x31 for the year within the century, matching the DateTime passed in.
            Assert.Equal(new byte[] { 0x24, 0x12, 0x31 }, page.Skip(9).Take(3));
            Assert.Equal(GatorReturnCodes.SUCCESS, control.readConfigPage(ref page, 17, 9, LockStandIn.Gateway));
            // The flag for this day off is bit 0x20 of byte 19 on page 17.
            Assert.Equal(0x20, page[19] & 0x20);

            GatorLockControl losing = new GatorLockControl(new PortLosingAPageRead(_standIn.Port, 23));
            // With the read of page 23 lost, changeDayOff reports UNSPECIFIED_ERROR.
            Assert.Equal(GatorReturnCodes.UNSPECIFIED_ERROR, losing.changeDayOff(3, new DateTime(2031, 12, 25), true, false, 9, LockStandIn.Gateway));
        }

        [Fact]
        public void WrongAddressesAndAMissingDeviceGiveTheFailureValues()
        {
            // A listener that never accepts; any connection attempt would show up as pending.
            TcpListener silent = new TcpListener(IPAddress.Loopback, 0);
            silent.Start();
            GatorLockControl unused = new GatorLockControl(new QuabeVikSockets("127.0.0.1", ((IPEndPoint)silent.LocalEndpoint).Port));
            // Address 2 through gateway 2 gives -1, and address 16 below gives
            // COMMUNICATIONS_ERROR.
            Assert.Equal(-1, unused.getLastAuditNo(2, LockStandIn.Gateway));
            Assert.Equal(GatorReturnCodes.COMMUNICATIONS_ERROR, unused.addUser("01", "01", "123456", 16, LockStandIn.Gateway));
            // No connection is waiting, so both calls failed without reaching the listener.
            Assert.False(silent.Pending());
            silent.Stop();

            // A port just released with nothing listening, so every call fails to connect.
            GatorLockControl nobody = new GatorLockControl(new QuabeVikSockets("127.0.0.1", LockStandIn.FreePort()));
            Assert.Equal(-1, nobody.getLastAuditNo(3, LockStandIn.Gateway));
            Assert.Equal(GatorState.ERROR, nobody.getState(3, LockStandIn.Gateway));
            Assert.Equal(GatorReturnCodes.COMMUNICATIONS_ERROR, nobody.addUser("01", "01", "123456", 3, LockStandIn.Gateway));
            // The UID form of addressing fails the same way, with false.
            Assert.False(nobody.getTime(out DateTime time, 1, 0, LockStandIn.Uid));
        }

        [Fact]
        public void APortIsFreeAgainAfterEachCall()
        {
            QuabeVikSockets port = new QuabeVikSockets("127.0.0.1", _standIn.Port);
            // The control opens and closes the port within the call.
            new GatorLockControl(port).getState(3, LockStandIn.Gateway);

            // Opening succeeds again on the same port object, so the call released it.
            Assert.Equal(QuabeVik.QuabeVik.PortStatus.OPEN, port.QuabeVikOpenPort());
        }

        [Fact]
        public void AFailedPageReadGivesTheErrorOfAFailedCommandAndForgedAuthBytesAreRefused()
        {
            GatorLockControl control = _standIn.Control();
            byte[] page = new byte[32];
            // Here lock 3 addressed through gateway 0 with this UID gives COMMUNICATIONS_ERROR,
            // and the page array is set to null through ref.
            Assert.Equal(GatorReturnCodes.COMMUNICATIONS_ERROR, control.readConfigPage(ref page, 5, 3, 0, LockStandIn.Uid));
            Assert.Null(page);
            Assert.Equal(GatorReturnCodes.COMMUNICATIONS_ERROR, control.addUser("01", "01", "123456", 3, 0, LockStandIn.Uid));

            QuabeVikSockets port = new QuabeVikSockets("127.0.0.1", _standIn.Port);
            // Talks to the gateway session directly to build a request with real or altered auth
            // bytes.
            GatorGatewayControlP.GatorGatewayControlP session = new GatorGatewayControlP.GatorGatewayControlP(port, LockStandIn.Gateway, 0);
            byte[] reply = new byte[100];
            byte[] request = new byte[14];
            // A 14-byte request: byte 0 is lock 3, bytes 1 to 4 the protocol version, bytes 5 to
            // 12 the auth bytes and byte 13 the command.
            request[0] = 3;
            request[13] = 211; /* get state */

            foreach (bool forged in new[] { false, true })
            {
                // A new session each round, so both rounds copy freshly issued version and auth
                // bytes.
                Assert.True(session.getSessionID(out byte[] key));
                Array.Copy(session.gatewayProtocolVersion, 0, request, 1, 4);
                Array.Copy(session.gatewayProtocolAuthBytes, 0, request, 5, 8);
                // XOR with 0xFF flips every bit of the first auth byte to forge it; the real round
                // XORs with 0 and leaves it as it was.
                request[5] ^= (byte)(forged ? 0xFF : 0);
                port.initConnection();
                port.cawibusSend(ref request, 14, LockStandIn.Gateway);
                Assert.True(port.cawibusReceive(ref reply, SelreTraBusPacket.PacketTypes.NOR, LockStandIn.Gateway));
                port.endConnection();
                // Bytes 4 and 5 of the reply: 15 and 1 for a valid request, 13 and WRONG_AUTH_TAG
                // for the forged one.
                Assert.Equal(forged ? new byte[] { 13, (byte)GatorReturnCodes.WRONG_AUTH_TAG } : new byte[] { 15, 1 }, reply.Skip(4).Take(2));
            }
        }

        [Fact]
        public void AuditPagesAndAuditTextsDecode()
        {
            byte[] reply = new byte[100];
            // Seven bytes per entry from offset 7: BCD month, day, year, hour and minute, then the
            // audit code and the user number.
            new byte[] { 0x12, 0x31, 0x29, 0x23, 0x59, 0xC9, 0x07 }.CopyTo(reply, 7);
            new byte[] { 0x13, 0x01, 0x29, 0x00, 0x00, 0x02, 0x01 }.CopyTo(reply, 14);
            GatorAuditPage page = new GatorAuditPage(reply);
            // 0x12, 0x31, 0x29, 0x23 and 0x59 give month 12, day 31, year 29 read as 2029, hour 23
            // and minute 59.
            Assert.Equal(new DateTime(2029, 12, 31, 23, 59, 0), page.auditEntries[0].dateTime);
            Assert.Equal(7, page.auditEntries[0].userPIN);
            // Month 0x13 is not a valid month, and this entry decodes to the year-2000 default.
            Assert.Equal(new DateTime(2000, 1, 1), page.auditEntries[1].dateTime);
            Assert.Equal(59, GatorAuditCommon.helperBCDToDec(0x59));

            ResourceManager texts = new ResourceManager("GatorConfig.AuditStrings", typeof(GatorAuditCommon).Assembly);
            // 0xC9 maps to "Lock opened" in the AuditStrings resources.
            Assert.Equal("Lock opened", GatorAuditCommon.auditCodeToString(0xC9, texts));
            // A code with no text gives "Invalid audit code" followed by the code in decimal: 0xAB
            // is 171.
            Assert.Equal("Invalid audit code (171)", GatorAuditCommon.auditCodeToString(0xAB, texts));
        }
    }
}
