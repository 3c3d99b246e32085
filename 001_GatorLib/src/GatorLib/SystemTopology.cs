using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;

namespace GatorLib
{
    /// <summary>
    /// Splits a flat component list into typed lists. Only the exact runtime types are sorted, so
    /// subclasses of these component types are left out of every typed list.
    /// </summary>
    [ComVisible(true)]
    public class SystemTopology
    {
        public List<SystemComponentLock> Locks { get;}

        public int SelectedLock { get; set; }

        public List<SystemComponentKeypad> Keypads { get; }

        public List<SystemComponentRenvetiaOTC> RenvetiaOTC { get;}

        public List<SystemComponentSignalPlus> SignalPlus { get; }

        public string SelectedLockString
        {
            get { return getLockString(SelectedLock); }
            
        }

        public int SelectedSignalBox { get; set; }

        public List<SystemComponent> Components { get; }
        
        /// <summary>
        /// Turns a lock index into a channel label. Indexes 0 to 14 map to "A00" to "A14", and 15
        /// and above map to "B" plus the index modulo 15, so 17 becomes "B02". The special index -1
        /// becomes "No Lock".
        /// </summary>
        public static string getLockString(int lockIndex)
        {
            if (lockIndex == -1) return "No Lock";
            if (lockIndex < 15)
                return "A" + lockIndex.ToString("00");
            return "B" + (lockIndex % 15).ToString("00");
        }

        /// <summary>
        /// The inverse of getLockString for "A"/"B" labels. Two digits after the prefix are
        /// required, so "No Lock" or any short string throws. For example, "B02" gives 2 + 15 = 17.
        /// </summary>
        public static int getLockIndex(string lockString)
        {
            var toRet = Int32.Parse(lockString.Substring(1, 2));
            if (lockString[0] == 'B')
                toRet += 15;
            return toRet;
        }

        public SystemTopology(List<SystemComponent> newToplogy)
        {
            Components = newToplogy;

            // These defaults stand when the component list is null: no lock or signal box is
            // selected and every typed list is empty.
            SelectedLock = -1;
            SelectedSignalBox = -1;
            RenvetiaOTC = new List<SystemComponentRenvetiaOTC>();
            Locks = new List<SystemComponentLock>();
            Keypads = new List<SystemComponentKeypad>();
            SignalPlus = new List<SystemComponentSignalPlus>();
            if (newToplogy == null) return;
            // Lock 0 is selected even when the list has no locks at all.
            SelectedLock = 0;
            foreach (SystemComponent component in Components)
            {
                if (component.GetType() == typeof (SystemComponentLock))
                {
                    // Selects the first signal box as soon as any lock has one associated.
                    if (((SystemComponentLock) component).AssociatedSignalBox != null)
                        SelectedSignalBox = 0;
                    Locks.Add((SystemComponentLock)component);
                }
                if(component.GetType() == typeof(SystemComponentKeypad))
                    Keypads.Add((SystemComponentKeypad)component);
                if (component.GetType() == typeof(SystemComponentSignalPlus))
                    SignalPlus.Add((SystemComponentSignalPlus)component);
                if (component.GetType() == typeof(SystemComponentRenvetiaOTC))
                    RenvetiaOTC.Add((SystemComponentRenvetiaOTC)component);

            }
        }

    }
}
