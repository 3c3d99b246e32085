/*
 * Sorts a flat list of system components into typed lists of locks, keypads, Signal Plus units and
 * Renvetia OTC units, and tracks which lock and which signal box are selected, with -1 meaning
 * none. Two static helpers convert between a lock index and its display label.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace GatorLib
{
    [ComVisible(true)]
    public partial class SystemTopology
    {
        public List<SystemComponentLock> Locks { get; }

        public int SelectedLock { get; set; }

        public string SelectedLockString
        {
            get
            {
                return getLockString(SelectedLock);
            }
        }

        public int SelectedSignalBox { get; set; }

        /// <summary>
        /// Indexes 0 to 14 become A00 to A14, and higher ones become B plus the index modulo 15, so
        /// 17 gives B02; -1 gives No Lock.
        /// </summary>
        public static string getLockString(int lockIndex)
        {
            if (lockIndex == -1)
                return "No Lock";

            if (lockIndex < 15)
                return "A" + lockIndex.ToString("00");

            return "B" + (lockIndex % 15).ToString("00");
        }

        /// <summary>
        /// Reverses getLockString for labels made of a letter plus two digits: B02 gives 2 + 15 =
        /// 17, and A07 gives 7. Characters 1 and 2 must be digits, so the text No Lock makes
        /// int.Parse throw FormatException.
        /// </summary>
        public static int getLockIndex(string lockString)
        {
            int ret = int.Parse(lockString.Substring(1, 2));

            if (lockString[0] == 'B')
                ret += 15;

            return ret;
        }

        public SystemTopology(List<SystemComponent> newToplogy)
        {
            // The passed list is stored as is, not copied.
            Components = newToplogy;
            SelectedLock = -1;
            SelectedSignalBox = -1;

            RenvetiaOTC = new List<SystemComponentRenvetiaOTC>();
            Locks = new List<SystemComponentLock>();
            Keypads = new List<SystemComponentKeypad>();
            SignalPlus = new List<SystemComponentSignalPlus>();

            if (newToplogy != null)
            {
                // With any non-null list, even an empty one, the first lock is selected; only a
                // null list leaves the selection at -1.
                SelectedLock = 0;

                // Fill lists
                foreach (var component in Components)
                {
                    // Types are compared exactly, so an instance of a subclass of these component
                    // types lands in none of the lists.
                    if (component.GetType() == typeof(SystemComponentLock))
                    {
                        // A signal box is selected as soon as any lock has one associated.
                        if (((SystemComponentLock)component).AssociatedSignalBox != null)
                            SelectedSignalBox = 0;

                        Locks.Add((SystemComponentLock)component);
                    }

                    if (component.GetType() == typeof(SystemComponentKeypad))
                        Keypads.Add((SystemComponentKeypad)component);

                    if (component.GetType() == typeof(SystemComponentSignalPlus))
                        SignalPlus.Add((SystemComponentSignalPlus)component);

                    if (component.GetType() == typeof(SystemComponentRenvetiaOTC))
                        RenvetiaOTC.Add((SystemComponentRenvetiaOTC)component);
                }
            }
        }
    }
}
