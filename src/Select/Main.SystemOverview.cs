/*
 * Rebuilds the system overview panel and the system topology from the current configuration. A
 * master keypad tile comes first. Then, for each configured lock, come its lock tile, an optional
 * signal box tile and, for redundant lock types, a partner lock at index i + 15. An optional OTC
 * tile comes last. Each tile goes through addSystemComponentToOverview, which appends into one new
 * list. That list then replaces _systemTopology, and the previously selected lock is restored and
 * highlighted.
 */
using GatorLib;
using System;
using System.Windows.Forms;
using System.Collections.Generic;

namespace Select
{
    public partial class Main : Form
    {
        #region Fill System Overview Panel with content 

        private void fillSystemOverview()
        {
            List<SystemComponent> systemComponents = new List<SystemComponent>();

            bool signalBoxAssigned = false;

            int signalBoxPositionOffset = 0;

            // Read before _systemTopology is replaced further down, because the new topology
            // starts without the selection; -1 means nothing is selected.
            int SelectedLock = _systemTopology.SelectedLock;

            // The previous components go to every add call alongside the new list, so
            // addSystemComponentToOverview can consult them while the new list is built.
            List<SystemComponent> oldSystemComponents = _systemTopology.Components;

            flowLayoutPanelSystemOverview.Controls.Clear();    // Required since function can be called from technical parameters as well as from system overview page

            // Lets pending window messages, such as the repaint after the clear, run before the
            // tiles are built.
            Application.DoEvents();

            SystemComponentKeypad KeyPad = new SystemComponentKeypad("MasterKeypad", "Master", new DateTime(2000, 1, 1), true, "GATOR_DS.png");

            addSystemComponentToOverview(KeyPad, true, true, true, ref systemComponents, oldSystemComponents);

            // Only the first NumberOfLocks entries are visited, and entries whose type is INVALID
            // add nothing.
            for (int i = 0; i < _overallConfig.KeypadConfig.getSystemConfiguration().NumberOfLocks; i++)
            {
                ConfigurationLock.LockTypes lockType = _overallConfig.LockConfig[i].LockType;

                if (lockType.LockType != ConfigurationLock.LOCK_TYPES.INVALID)
                {
                    signalBoxAssigned = _overallConfig.KeypadConfig.getSystemConfiguration().getSignalBoxAssigned((byte)i);

                    SystemComponentSignalPlus SignalBox;

                    if (signalBoxAssigned)
                    {
                        // Signal box names count assigned boxes, not lock indices: if only locks 0
                        // and 3 have boxes, they become SignalPlus00 and SignalPlus01.
                        SignalBox = new SystemComponentSignalPlus("SignalPlus" + (signalBoxPositionOffset).ToString("00"), "", new DateTime(2000, 1, 1), _overallConfig.KeypadConfig.getLockIOConfig((byte)i), "GATOR_SIGNAL_PLUS.png");
                        signalBoxPositionOffset++;
                    }
                    else
                    {
                        SignalBox = null;
                    }

                    // The lock keeps a reference to its signal box, which is null when none is
                    // assigned.
                    SystemComponentLock Lock = new SystemComponentLock("Lock" + SystemTopology.getLockString(i),
                                                                    SystemTopology.getLockString(i),
                                                                    new DateTime(2000, 1, 1),
                                                                    lockType,
                                                                    _overallConfig.LockConfig[i],
                                                                    SignalBox, lockType.LockTypeString + ".png");

                    // Example: a non-redundant lock without a box passes true, true, true. With a
                    // box, the second and fourth flags go false because the box tile follows. A
                    // redundant type also clears the fourth because its partner lock follows.
                    addSystemComponentToOverview(Lock, !signalBoxAssigned, true,
                                                                    !signalBoxAssigned & !Common.isRedundantLockType(lockType.LockType),
                                                                    ref systemComponents, oldSystemComponents);

                    if (signalBoxAssigned)
                    {
                        // Added right after its lock, so the list order is lock, then box.
                        addSystemComponentToOverview(SignalBox, true, false,
                                                                    !Common.isRedundantLockType(lockType.LockType),
                                                                    ref systemComponents, oldSystemComponents);
                    }

                    if (Common.isRedundantLockType(lockType.LockType))
                    {
                        // The redundant partner uses the configuration 15 slots further on and
                        // gets no signal box and no image name.
                        Lock = new SystemComponentLock("Lock" + SystemTopology.getLockString(i + 15),
                                                                    SystemTopology.getLockString(i + 15),
                                                                    new DateTime(2000, 1, 1),
                                                                    lockType,
                                                                    _overallConfig.LockConfig[i + 15],
                                                                    null, null);
                        addSystemComponentToOverview(Lock, true, true,
                                                                    true,
                                                                    ref systemComponents, oldSystemComponents);
                    }
                }
            }

            // The OTC tile, when present, is always appended after all lock tiles.
            if (_overallConfig.KeypadConfig.getSystemConfiguration().RenvetiaOTCPresent)
            {
                SystemComponentRenvetiaOTC OTC = new SystemComponentRenvetiaOTC("RenvetiaOTC", "Renvetia OTC", new DateTime(2000, 1, 1), "GATOR_RENVETIA_OTC.png");

                addSystemComponentToOverview(OTC, true, true, false, ref systemComponents, oldSystemComponents);
            }

            // The topology takes the components in the order they were added above.
            _systemTopology = new SystemTopology(systemComponents);

            // The selection is restored only if one existed, then shown again in the rebuilt
            // panel.
            if (SelectedLock != -1)
            {
                _systemTopology.SelectedLock = SelectedLock;
                highlightLockInSystemOverview(_systemTopology.SelectedLock);
            }

            // Layout is resumed and forced before the panel is shown, so it appears with the tiles
            // already arranged.
            flowLayoutPanelSystemOverview.ResumeLayout();
            flowLayoutPanelSystemOverview.PerformLayout();
            flowLayoutPanelSystemOverview.Visible = true;
        }

        #endregion

        /// <summary>
        /// DoubleBuffered is a protected property of Control, so it is set through reflection with
        /// non-public instance binding.
        /// </summary>
        private void setDoubleBufferedControl(Control control, bool enable)
        {
            control.GetType().GetProperty("DoubleBuffered", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(control, enable, null);
        }
    }
}
