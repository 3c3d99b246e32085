// Example of the lock-control library: talks to a lock behind a gateway, as GatorLockControl's
// doc comment shows, reads its state and time, adds a user and saves the audit trail as CSV.
//   mono LockControl.exe HOST PORT GATEWAY_ADDRESS LOCK_ADDRESS AUDIT_FILE.csv
using System;
using System.Linq;
using System.Resources;
using GatorConfig;
using GatorControl;
using QuabeVik;
using static GatorControl.GatorLockControlCommon;

namespace LockControl
{
    static class Program
    {
        static int Main(string[] args)
        {
            // Any count other than five arguments prints the usage and exits with 2, before
            // anything is parsed or opened.
            if (args.Length != 5)
            {
                Console.Error.WriteLine("usage: LockControl.exe HOST PORT GATEWAY_ADDRESS LOCK_ADDRESS AUDIT_FILE.csv");
                return 2;
            }
            // byte.Parse throws on text that is not a whole number from 0 to 255, and nothing here
            // catches it.
            byte gateway = byte.Parse(args[2]), lockAddress = byte.Parse(args[3]);

            QuabeVikSockets selretraPort = new QuabeVikSockets(args[0], int.Parse(args[1]));
            // Only the ERROR status stops the program, with exit code 1; any other status goes on
            // to talk to the lock.
            if (selretraPort.QuabeVikOpenPort() == QuabeVik.QuabeVik.PortStatus.ERROR)
            {
                Console.Error.WriteLine("Invalid host " + args[0]);
                return 1;
            }
            GatorLockControl lockPort = new GatorLockControl(selretraPort);

            Console.WriteLine("State: " + lockPort.getState(lockAddress, gateway));
            // The time line is printed only when getTime reports success; otherwise nothing is
            // written for it.
            if (lockPort.getTime(out DateTime time, lockAddress, gateway))
                Console.WriteLine("Time: " + time.ToString("yyyy-MM-dd HH:mm:ss"));
            Console.WriteLine("Add user 07: " + lockPort.addUser("07", "02", "123456", lockAddress, gateway));

            // readAudit fills this array through ref; any slots it leaves null are dropped below,
            // before conversion.
            GatorAuditPage[] pages = new GatorAuditPage[C_NUMBER_OF_AUDIT_PAGES];
            GatorReturnCodes result = lockPort.readAudit(ref pages, null, lockAddress, gateway);
            Console.WriteLine("Read audit: " + result);
            // A failed audit read exits with 1, so no CSV file is written.
            if (result != GatorReturnCodes.SUCCESS)
                return 1;

            ResourceManager texts = new ResourceManager("GatorConfig.AuditStrings", typeof(GatorAuditCommon).Assembly);
            // Entries dated 2000 or earlier are left out of both the console listing and the saved
            // file; an entry from 2001 stays.
            GatorAuditEntry[] entries = GatorAuditCommon.auditPagesToArray(pages.Where(page => page != null).ToArray())
                .Where(entry => entry.dateTime.Year > 2000).ToArray();
            foreach (GatorAuditEntry entry in entries)
                Console.WriteLine(entry.dateTime.ToString("dd.MM.yyyy HH:mm") + "  user " + entry.userPIN + "  " + GatorAuditCommon.auditCodeToString(entry.auditCode, texts));
            GatorAuditCommon.saveAudit(args[4], entries);
            Console.WriteLine(entries.Length + " audit entries saved to " + args[4]);
            return 0;
        }
    }
}
