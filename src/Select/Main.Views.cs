/*
 * Rebuilds every configuration grid from the in-memory configuration, creating one control per
 * field and data-binding it so that edits flow back into _overallConfig. The user and profile
 * grids read LockConfig at _systemTopology.SelectedLock. Time programs, time delays, tag IDs, days
 * on and off, I/O, DST and per-lock keypad settings read the shared KeypadConfig. Each grid is
 * sized, given a header in row 0, then one row per item, with controlCounterTop as the running
 * column index. Panels are suspended, cleared, filled and resumed in that order, so layout runs
 * once at the end. With no lock selected, the method only hides the lock tab and disables upload
 * and save.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel.Design;
using System.Threading;
using System.IO.Ports;
using System.Reflection;
using System.Drawing;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using Microsoft.Win32;
using GatorLib;

namespace Select
{
    public partial class Main : Form
    {
        /// <summary>
        /// Runs on the UI thread, because it creates and parents controls directly. Call it again
        /// whenever the selected lock or the loaded configuration changes. Each call discards and
        /// rebuilds the grids, so a control reference kept from an earlier call no longer belongs
        /// to the panels after the Clear calls below.
        /// </summary>
        private void fillViews()
        {
            // Running column index shared by every grid. It is reset to 0 before each header row
            // and each data row (to 1 for the DST headers). It is post-incremented with every
            // placed control, so the order of the add calls decides which column each value lands
            // in.
            int controlCounterTop = 0;
            // Widest enum name, in pixels, measured across all I/O function combo boxes built in
            // this call. It is never reset between locks, so by the time each lock's combos are
            // resized it already covers both the input and the output enums.
            uint textMaxWidth = 0;
            // Cast to byte because LockConfig indexing and the getUser/getProfile helpers take a
            // byte index. The value is read only after the -1 check below has returned, so the
            // no-selection value never reaches an index.
            byte selectedLock = (byte)_systemTopology.SelectedLock;

            // -1 means no lock is selected. The lock tab is hidden and upload and save are
            // disabled. The method then returns before any panel is suspended or cleared, so grids
            // built for an earlier lock stay inside the hidden tab.
            if (_systemTopology.SelectedLock == -1)
            {
                tabControlKeypadLock.Visible = false;
                buttonUploadConfig.Enabled = false;
                toolStripMenuItemSaveConfig.Enabled = false;
                return;
            }

            // The tab title is built from SelectedLockString without localization. Upload and save
            // are re-enabled here because the -1 branch may have disabled them on an earlier call.
            tabPageLock.Text = "Lock " + _systemTopology.SelectedLockString;
            buttonUploadConfig.Enabled = true;
            toolStripMenuItemSaveConfig.Enabled = true;

            // DoubleBuffered is a protected member of Control, so it is reached through reflection
            // with BindingFlags.NonPublic | Instance and set to true on each grid panel. Double
            // buffering lets panels holding many child controls repaint without visible flicker
            // while they are scrolled or refilled.
            this.GetType().GetProperty("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(tableLayoutPanelUsers, true, null);
            tableLayoutPanelUsers.GetType().GetProperty("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(tableLayoutPanelUsers, true, null);
            tableLayoutPanelProfileRightsUpload.GetType().GetProperty("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(tableLayoutPanelProfileRightsUpload, true, null);
            tableLayoutPanelProfileRightsCommon.GetType().GetProperty("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(tableLayoutPanelProfileRightsCommon, true, null);
            tableLayoutPanelProfileRightsAddUserAllowed.GetType().GetProperty("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(tableLayoutPanelProfileRightsAddUserAllowed, true, null);
            tableLayoutPanelProfileRightsActivateProfile.GetType().GetProperty("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(tableLayoutPanelProfileRightsActivateProfile, true, null);
            tableLayoutPanelProfileRestrictionsTimePrograms.GetType().GetProperty("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(tableLayoutPanelProfileRestrictionsTimePrograms, true, null);
            tableLayoutPanelProfileRestrictionsTimeDelay.GetType().GetProperty("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(tableLayoutPanelProfileRestrictionsTimeDelay, true, null);
            tableLayoutPanelProfileRestrictionsDualcodeUpload.GetType().GetProperty("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(tableLayoutPanelProfileRestrictionsDualcodeUpload, true, null);
            tableLayoutPanelProfileRestrictionsDualcodeOpening.GetType().GetProperty("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(tableLayoutPanelProfileRestrictionsDualcodeOpening, true, null);
            tableLayoutPanelProfileRestrictionsCommon.GetType().GetProperty("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(tableLayoutPanelProfileRestrictionsCommon, true, null);
            tableLayoutPanelProfileProperties.GetType().GetProperty("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(tableLayoutPanelProfileProperties, true, null);
            tableLayoutPanelTimeDelays.GetType().GetProperty("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(tableLayoutPanelTimeDelays, true, null);
            tableLayoutPanelTagIDs.GetType().GetProperty("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(tableLayoutPanelTagIDs, true, null);
            tableLayoutPanelTimePrograms.GetType().GetProperty("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(tableLayoutPanelTimePrograms, true, null);
            tableLayoutPanelDaysOff.GetType().GetProperty("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(tableLayoutPanelDaysOff, true, null);
            tableLayoutPanelDaysOn.GetType().GetProperty("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(tableLayoutPanelDaysOn, true, null);
            tableLayoutPanelDST.GetType().GetProperty("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(tableLayoutPanelDST, true, null);

            // Layout is suspended on each panel before clearing and filling, so the many
            // Controls.Add calls do not each trigger a layout pass. Each panel suspended here has
            // a matching ResumeLayout call at the end of the method.
            tabControlKeypadLock.SuspendLayout();
            tableLayoutPanelUsers.SuspendLayout();
            tableLayoutPanelMain.SuspendLayout();
            tableLayoutPanelProfileRightsAddUserAllowed.SuspendLayout();
            tableLayoutPanelProfileRightsActivateProfile.SuspendLayout();
            tableLayoutPanelProfileRestrictionsDualcodeUpload.SuspendLayout();
            tableLayoutPanelProfileRightsUpload.SuspendLayout();
            tableLayoutPanelProfileRightsCommon.SuspendLayout();
            tableLayoutPanelProfileRestrictionsCommon.SuspendLayout();
            tableLayoutPanelProfileRestrictionsDualcodeOpening.SuspendLayout();
            tableLayoutPanelProfileRestrictionsTimePrograms.SuspendLayout();
            tableLayoutPanelProfileRestrictionsTimeDelay.SuspendLayout();
            flowLayoutPanelKeypadSettings.SuspendLayout();
            flowLayoutPanelKeypadSettingsMain.SuspendLayout();
            tableLayoutPanelTimeDelays.SuspendLayout();
            tableLayoutPanelTimePrograms.SuspendLayout();
            tableLayoutPanelTagIDs.SuspendLayout();
            tableLayoutPanelDaysOff.SuspendLayout();
            tableLayoutPanelDaysOn.SuspendLayout();
            tableLayoutPanelDST.SuspendLayout();
            flowLayoutPanelDST.SuspendLayout();

            // Removes the header and rows built for the previously shown lock. Without it, the new
            // rows would be added on top of the old ones at the same cells. The I/O and
            // keypad-settings tab controls are cleared later, just before they are rebuilt.
            tableLayoutPanelUsers.Controls.Clear();
            tableLayoutPanelProfileProperties.Controls.Clear();
            tableLayoutPanelProfileRestrictionsCommon.Controls.Clear();
            tableLayoutPanelProfileRestrictionsDualcodeOpening.Controls.Clear();
            tableLayoutPanelProfileRestrictionsDualcodeUpload.Controls.Clear();
            tableLayoutPanelProfileRestrictionsTimeDelay.Controls.Clear();
            tableLayoutPanelProfileRestrictionsTimePrograms.Controls.Clear();
            tableLayoutPanelProfileRightsActivateProfile.Controls.Clear();
            tableLayoutPanelProfileRightsAddUserAllowed.Controls.Clear();
            tableLayoutPanelProfileRightsCommon.Controls.Clear();
            tableLayoutPanelProfileRightsUpload.Controls.Clear();
            tableLayoutPanelTimeDelays.Controls.Clear();
            tableLayoutPanelTagIDs.Controls.Clear();
            tableLayoutPanelTimePrograms.Controls.Clear();
            tableLayoutPanelDaysOff.Controls.Clear();
            tableLayoutPanelDaysOn.Controls.Clear();
            tableLayoutPanelDST.Controls.Clear();
            tableLayoutPanelProfileRightsCommonLifetime.Controls.Clear();
            // Processes the window messages queued so far, such as repaints of the emptied panels,
            // before the long rebuild keeps the UI thread busy. Any handler those messages trigger
            // runs here, while the grids are still empty.
            Application.DoEvents();

            //
            // tableLayoutPanelUsers
            //

            // Headers:
            controlCounterTop = 0;
            // Called with Users.Count + 1 and 6. This matches the header row plus one row per
            // user, and the six controls placed in each row. User r lands in row r + 1 because row
            // 0 holds the headers.
            setTableLayoutPanelProperties(tableLayoutPanelUsers, _overallConfig.LockConfig[selectedLock].Users.Count + 1, 6);
            // Headers are identified by key, and controlCounterTop++ places them at columns 0 to 5
            // in the same order as the row controls below: UID, code, PID, active, setup code,
            // expiration date.
            addColumnHeaderToTableLayoutPanel(tableLayoutPanelUsers, "LabelColumnUID", controlCounterTop++);
            addColumnHeaderToTableLayoutPanel(tableLayoutPanelUsers, "LabelColumnUCD", controlCounterTop++);
            addColumnHeaderToTableLayoutPanel(tableLayoutPanelUsers, "LabelColumnPID", controlCounterTop++);
            addColumnHeaderToTableLayoutPanel(tableLayoutPanelUsers, "LabelColumnUserActive", controlCounterTop++);
            addColumnHeaderToTableLayoutPanel(tableLayoutPanelUsers, "LabelColumnSetupCode", controlCounterTop++);
            addColumnHeaderToTableLayoutPanel(tableLayoutPanelUsers, "LabelColumnExpirationDate", controlCounterTop++);
            // Content:
            for (int userCounter = 0; userCounter < _overallConfig.LockConfig[selectedLock].Users.Count; userCounter++)
            {
                // getUser takes a byte index, so the int loop counter is cast. The User fetched
                // here is the binding source for every control in this row except the expiration
                // box.
                User user = _overallConfig.LockConfig[selectedLock].getUser((byte)userCounter);

                // [1] UID
                controlCounterTop = 0;
                Label LabelUID = new Label();
                // Names combine the panel name, a field tag and the two-digit index. For example,
                // user 7 gives "..._LabelUID07", so names stay unique across rows. The label text
                // is just the index, "07".
                LabelUID.Name = tableLayoutPanelUsers.Name + "_LabelUID" + userCounter.ToString("00");
                LabelUID.Text = userCounter.ToString("00");
                addControlToTableLayout(LabelUID, tableLayoutPanelUsers, userCounter + 1, controlCounterTop++);

                // [2] UCD
                TextBox TextBoxCode = new TextBox();
                TextBoxCode.Name = tableLayoutPanelUsers.Name + "_TextBoxCode" + userCounter.ToString("00");
                // The longest allowed code depends on the lock's type through Common.getUCDLength,
                // so the box refuses longer typed input for this lock.
                TextBoxCode.MaxLength = Common.getUCDLength(_overallConfig.LockConfig[selectedLock].LockType.LockType);
                TextBoxCode.Leave += TextBox_Users_UCD_Leave;
                // Text is bound two-way to UCDString with the default update mode. The user's text
                // is written back when the box validates, that is, when focus leaves it.
                // TextBox_Users_UCD_Leave runs on that same focus change.
                TextBoxCode.DataBindings.Add("Text", user, "UCDString");
                toolTipMain.SetToolTip(TextBoxCode, getLocalizedString("_toolTipUCDValue"));
                addControlToTableLayout(TextBoxCode, tableLayoutPanelUsers, userCounter + 1, controlCounterTop++);

                // [3] PID
                ComboBox ComboBoxPID = new ComboBox();
                ComboBoxPID.Name = tableLayoutPanelUsers.Name + "_ComboBoxPID" + userCounter.ToString("00");
                ComboBoxPID.Items.Clear();
                // The PID list offers only what getProfilesVisible returns for this lock, so
                // picking from the list cannot assign a profile that this call leaves out.
                ComboBoxPID.Items.AddRange(_overallConfig.LockConfig[selectedLock].getProfilesVisible());
                // Both SelectedItem and Text are bound to PIDString. SelectedItem picks the
                // matching list entry. The Text binding still carries the value to and from the
                // box when it is typed or matches no entry.
                ComboBoxPID.DataBindings.Add("SelectedItem", user, "PIDString");
                ComboBoxPID.DataBindings.Add("Text", user, "PIDString");
                addControlToTableLayout(ComboBoxPID, tableLayoutPanelUsers, userCounter + 1, controlCounterTop++);

                // [4] User Active
                CheckBox CheckBoxUserActive = new CheckBox();
                CheckBoxUserActive.Name = tableLayoutPanelUsers.Name + "_CheckBoxUserActive" + userCounter.ToString("00");
                CheckBoxUserActive.CheckedChanged += CheckBoxUserActive_CheckedChanged;
                // Checked is bound to UserActive and written back on validation.
                // CheckBoxUserActive_CheckedChanged runs on every change of Checked, whether from
                // a click or from the binding pushing a stored value that differs from the box's
                // state.
                CheckBoxUserActive.DataBindings.Add("Checked", user, "UserActive");
                addControlToTableLayout(CheckBoxUserActive, tableLayoutPanelUsers, userCounter + 1, controlCounterTop++);

                // [5] Setup Code User (Yes/No)
                CheckBox CheckBoxSetupCode = new CheckBox();
                CheckBoxSetupCode.Name = tableLayoutPanelUsers.Name + "_CheckBoxSetupCode" + userCounter.ToString("00");
                CheckBoxSetupCode.DataBindings.Add("Checked", user, "IsSetupCode");
                // CheckBoxUserSetupCode_CheckedChanged runs on each change of Checked, whether the
                // change comes from a click or from the binding writing IsSetupCode into the box.
                CheckBoxSetupCode.CheckedChanged += CheckBoxUserSetupCode_CheckedChanged;
                addControlToTableLayout(CheckBoxSetupCode, tableLayoutPanelUsers, userCounter + 1, controlCounterTop++);

                // [6] Expiration Date
                TextBox TextBoxExpirationDate = new TextBox();
                TextBoxExpirationDate.Name = tableLayoutPanelUsers.Name + "_TextBoxExpirationDate" + userCounter.ToString("00");
                // The data source is user.ExpirationDate, evaluated at this point, so the box is
                // bound to that object's ExpirationDateString rather than to the user itself.
                TextBoxExpirationDate.DataBindings.Add("Text", user.ExpirationDate, "ExpirationDateString");
                toolTipMain.SetToolTip(TextBoxExpirationDate, getLocalizedString("_toolTipUserExpirationDate"));
                addControlToTableLayout(TextBoxExpirationDate, tableLayoutPanelUsers, userCounter + 1, controlCounterTop++);
            }

            //
            // Profile properties:
            //
            controlCounterTop = 0;
            // Called with Profiles.Count + 1 and 7. Profile p goes in row p + 1. Six columns are
            // filled per row, from PID to PTD, in the header order above.
            setTableLayoutPanelProperties(tableLayoutPanelProfileProperties, _overallConfig.LockConfig[selectedLock].Profiles.Count + 1, 7);

            // Headers:
            addColumnHeaderToTableLayoutPanel(tableLayoutPanelProfileProperties, "LabelColumnPID", controlCounterTop++);
            addColumnHeaderToTableLayoutPanel(tableLayoutPanelProfileProperties, "LabelColumnProfileName", controlCounterTop++);
            addColumnHeaderToTableLayoutPanel(tableLayoutPanelProfileProperties, "LabelColumnProfileActive", controlCounterTop++);
            addColumnHeaderToTableLayoutPanel(tableLayoutPanelProfileProperties, "LabelColumnOneCycle", controlCounterTop++);
            addColumnHeaderToTableLayoutPanel(tableLayoutPanelProfileProperties, "LabelColumnRenewableLifetime", controlCounterTop++);
            addColumnHeaderToTableLayoutPanel(tableLayoutPanelProfileProperties, "LabelColumnPTD", controlCounterTop++);

            // Content:
            for (int profileCounter = 0; profileCounter < _overallConfig.LockConfig[selectedLock].Profiles.Count; profileCounter++)
            {
                // getProfile takes the byte index. The profile fetched here is the binding source
                // for every control in this row.
                Profile profile = _overallConfig.LockConfig[selectedLock].getProfile((byte)profileCounter);

                // [1] PID
                controlCounterTop = 0;
                Label LabelPID = new Label();
                LabelPID.Name = tableLayoutPanelProfileProperties.Name + "_LabelPID" + profileCounter.ToString("00");
                LabelPID.Text = profileCounter.ToString("00");
                addControlToTableLayout(LabelPID, tableLayoutPanelProfileProperties, profileCounter + 1, controlCounterTop++);

                // [2] Profile Name
                TextBox TextBoxProfileName = new TextBox();
                TextBoxProfileName.Name = tableLayoutPanelProfileProperties.Name + "TextBoxProfileName" + profileCounter.ToString("00");
                TextBoxProfileName.TextAlign = HorizontalAlignment.Center;
                // Edits here are written back to ProfileName. The same property drives the
                // read-only name labels in the rights and lifetime grids below, which are bound to
                // the same profile object.
                TextBoxProfileName.DataBindings.Add("Text", profile, "ProfileName");
                // TextBoxProfileName_Validated runs after validation succeeds. By then the default
                // OnValidation binding has already written the new name to the profile during
                // Validating.
                TextBoxProfileName.Validated += TextBoxProfileName_Validated;
                addControlToTableLayout(TextBoxProfileName, tableLayoutPanelProfileProperties, profileCounter + 1, controlCounterTop++);

                // [3] Profile Active
                CheckBox CheckBoxProfileActive = new CheckBox();
                CheckBoxProfileActive.Name = tableLayoutPanelProfileProperties.Name + "_CheckBoxProfileActive" + profileCounter.ToString("00");
                CheckBoxProfileActive.DataBindings.Add("Checked", profile, "PRAProfileActive");
                addControlToTableLayout(CheckBoxProfileActive, tableLayoutPanelProfileProperties, profileCounter + 1, controlCounterTop++);

                // [4] One Cycle
                CheckBox CheckBoxOneCycle = new CheckBox();
                CheckBoxOneCycle.Name = tableLayoutPanelProfileProperties.Name + "_CheckBoxOneCycle" + profileCounter.ToString("00");
                CheckBoxOneCycle.DataBindings.Add("Checked", profile, "POCOneCycleFlag");
                addControlToTableLayout(CheckBoxOneCycle, tableLayoutPanelProfileProperties, profileCounter + 1, controlCounterTop++);

                // [5] Renewable lifetime
                CheckBox CheckBoxRenewableLifetime = new CheckBox();
                CheckBoxRenewableLifetime.Name = tableLayoutPanelProfileProperties.Name + "_CheckBoxRenewableLifetime" + profileCounter.ToString("00");
                CheckBoxRenewableLifetime.DataBindings.Add("Checked", profile, "PRLRenewableLifetime");
                addControlToTableLayout(CheckBoxRenewableLifetime, tableLayoutPanelProfileProperties, profileCounter + 1, controlCounterTop++);

                // [6] PTD
                ComboBox ComboBoxPTD = new ComboBox();
                ComboBoxPTD.Name = tableLayoutPanelProfileProperties.Name + "_ComboBoxPTD" + profileCounter.ToString("00");
                ComboBoxPTD.Items.Clear();
                // The PTD choices are the fixed strings "0" to "3", produced by ToString("0") on a
                // byte counter. They are the same for every profile and do not depend on how many
                // profiles exist.
                for (byte i = 0; i < 4; i++)
                {
                    ComboBoxPTD.Items.Add(i.ToString("0"));
                }
                // SelectedItem matches when PTDAssignedProfileString equals one of "0" to "3". The
                // Text binding shows the stored value and returns typed text in every case.
                ComboBoxPTD.DataBindings.Add("SelectedItem", profile, "PTDAssignedProfileString");
                ComboBoxPTD.DataBindings.Add("Text", profile, "PTDAssignedProfileString");
                addControlToTableLayout(ComboBoxPTD, tableLayoutPanelProfileProperties, profileCounter + 1, controlCounterTop++);
            }

            //
            // Users/profiles/eventlog:
            //
            controlCounterTop = 0;
            // Called with Profiles.Count + 1 and 22. Each row fills 21 columns: PID, name, fifteen
            // right checkboxes, then four change-time-delay checkboxes, in the header order above.
            setTableLayoutPanelProperties(tableLayoutPanelProfileRightsCommon, _overallConfig.LockConfig[selectedLock].Profiles.Count + 1, 22);

            // Headers:
            addColumnHeaderToTableLayoutPanel(tableLayoutPanelProfileRightsCommon, "LabelColumnPID", controlCounterTop++);
            addColumnHeaderToTableLayoutPanel(tableLayoutPanelProfileRightsCommon, "LabelColumnProfileName", controlCounterTop++);
            addColumnHeaderToTableLayoutPanel(tableLayoutPanelProfileRightsCommon, "LabelColumnAllowWithLockClosed", controlCounterTop++);
            addColumnHeaderToTableLayoutPanel(tableLayoutPanelProfileRightsCommon, "LabelColumnImmediateBlocking", controlCounterTop++);
            addColumnHeaderToTableLayoutPanel(tableLayoutPanelProfileRightsCommon, "LabelColumnInitializeSystem", controlCounterTop++);
            addColumnHeaderToTableLayoutPanel(tableLayoutPanelProfileRightsCommon, "LabelColumnReadAudit", controlCounterTop++);
            addColumnHeaderToTableLayoutPanel(tableLayoutPanelProfileRightsCommon, "LabelColumnDownloadConfig", controlCounterTop++);
            addColumnHeaderToTableLayoutPanel(tableLayoutPanelProfileRightsCommon, "LabelColumnActivateIO", controlCounterTop++);
            addColumnHeaderToTableLayoutPanel(tableLayoutPanelProfileRightsCommon, "LabelColumnSetAutoClose", controlCounterTop++);
            addColumnHeaderToTableLayoutPanel(tableLayoutPanelProfileRightsCommon, "LabelColumnSetTimeDate", controlCounterTop++);
            addColumnHeaderToTableLayoutPanel(tableLayoutPanelProfileRightsCommon, "LabelColumnCloseWithoutCode", controlCounterTop++);
            addColumnHeaderToTableLayoutPanel(tableLayoutPanelProfileRightsCommon, "LabelColumnClose", controlCounterTop++);
            addColumnHeaderToTableLayoutPanel(tableLayoutPanelProfileRightsCommon, "LabelColumnOpen", controlCounterTop++);
            addColumnHeaderToTableLayoutPanel(tableLayoutPanelProfileRightsCommon, "LabelColumnOverrideTD", controlCounterTop++);
            addColumnHeaderToTableLayoutPanel(tableLayoutPanelProfileRightsCommon, "LabelColumnStartAssignedTD", controlCounterTop++);
            addColumnHeaderToTableLayoutPanel(tableLayoutPanelProfileRightsCommon, "LabelColumnChangeDuressAlarmTD", controlCounterTop++);
            addColumnHeaderToTableLayoutPanel(tableLayoutPanelProfileRightsCommon, "LabelColumnWriteAudit", controlCounterTop++);
            // Four indexed headers share the base key LabelColumnChangeTD and take columns 17 to
            // 20, one for each time delay 0 to 3. They match the four CheckBoxChangeTD controls
            // that end each row.
            for (int i = 0; i < 4; i++)
            {
                addColumnHeaderToTableLayoutPanelIndexed(tableLayoutPanelProfileRightsCommon, "LabelColumnChangeTD", i, 1, controlCounterTop++);
            }

            // Content:
            for (int profileCounter = 0; profileCounter < _overallConfig.LockConfig[selectedLock].Profiles.Count; profileCounter++)
            {
                Profile profile = _overallConfig.LockConfig[selectedLock].getProfile((byte)profileCounter);

                // [1] Profile Designator
                controlCounterTop = 0;
                Label LabelPID = new Label();
                LabelPID.Name = tableLayoutPanelProfileRightsCommon.Name + "_LabelPID" + profileCounter.ToString("00");
                LabelPID.Text = profileCounter.ToString("00");
                addControlToTableLayout(LabelPID, tableLayoutPanelProfileRightsCommon, profileCounter + 1, controlCounterTop++);

                // [2] Profile Name
                Label LabelProfileName = new Label();
                LabelProfileName.Name = tableLayoutPanelProfileRightsCommon.Name + "LabelProfileName" + profileCounter.ToString("00");
                LabelProfileName.TextAlign = ContentAlignment.MiddleCenter;
                // A read-only label bound to ProfileName of the same profile object that the
                // properties grid edits. Names are shown here but can only be changed in that
                // grid.
                LabelProfileName.DataBindings.Add("Text", profile, "ProfileName");
                addControlToTableLayout(LabelProfileName, tableLayoutPanelProfileRightsCommon, profileCounter + 1, controlCounterTop++);

                // [3] Checkboxes
                CheckBox CheckBoxAllowWithLockClosed = new CheckBox();
                CheckBoxAllowWithLockClosed.Name = tableLayoutPanelProfileRightsCommon.Name + "_CheckBoxAllowWithLockClosed" + profileCounter.ToString("00");
                // Each checkbox binds Checked to one right flag of the profile. The property name
                // strings must match Profile members exactly, because Binding resolves them by
                // name at run time and fails for an unknown one.
                CheckBoxAllowWithLockClosed.DataBindings.Add("Checked", profile, "ROPAllowWithLockClosed");
                addControlToTableLayout(CheckBoxAllowWithLockClosed, tableLayoutPanelProfileRightsCommon, profileCounter + 1, controlCounterTop++);
                CheckBox CheckBoxImmediateBlocking = new CheckBox();
                CheckBoxImmediateBlocking.Name = tableLayoutPanelProfileRightsCommon.Name + "_CheckBoxImmediateBlocking" + profileCounter.ToString("00");
                CheckBoxImmediateBlocking.DataBindings.Add("Checked", profile, "ROPImmediateBlocking");
                addControlToTableLayout(CheckBoxImmediateBlocking, tableLayoutPanelProfileRightsCommon, profileCounter + 1, controlCounterTop++);
                CheckBox CheckBoxInitializeSystem = new CheckBox();
                CheckBoxInitializeSystem.Name = tableLayoutPanelProfileRightsCommon.Name + "_CheckBoxInitializeSystem" + profileCounter.ToString("00");
                CheckBoxInitializeSystem.DataBindings.Add("Checked", profile, "ROPInitializeSystem");
                addControlToTableLayout(CheckBoxInitializeSystem, tableLayoutPanelProfileRightsCommon, profileCounter + 1, controlCounterTop++);
                CheckBox CheckBoxReadAudit = new CheckBox();
                CheckBoxReadAudit.Name = tableLayoutPanelProfileRightsCommon.Name + "_CheckBoxReadAudit" + profileCounter.ToString("00");
                CheckBoxReadAudit.DataBindings.Add("Checked", profile, "ROPReadAudit");
                addControlToTableLayout(CheckBoxReadAudit, tableLayoutPanelProfileRightsCommon, profileCounter + 1, controlCounterTop++);
                CheckBox CheckBoxDownloadConfiguration = new CheckBox();
                CheckBoxDownloadConfiguration.Name = tableLayoutPanelProfileRightsCommon.Name + "_CheckBoxDownloadConfig" + profileCounter.ToString("00");
                CheckBoxDownloadConfiguration.DataBindings.Add("Checked", profile, "ROPDownloadConfiguration");
                addControlToTableLayout(CheckBoxDownloadConfiguration, tableLayoutPanelProfileRightsCommon, profileCounter + 1, controlCounterTop++);
                CheckBox CheckBoxActivateIO = new CheckBox();
                CheckBoxActivateIO.Name = tableLayoutPanelProfileRightsCommon.Name + "_CheckBoxActivateIO" + profileCounter.ToString("00");
                CheckBoxActivateIO.DataBindings.Add("Checked", profile, "ROPActivateIO");
                addControlToTableLayout(CheckBoxActivateIO, tableLayoutPanelProfileRightsCommon, profileCounter + 1, controlCounterTop++);
                CheckBox CheckBoxSetAutoClose = new CheckBox();
                CheckBoxSetAutoClose.Name = tableLayoutPanelProfileRightsCommon.Name + "_CheckBoxSetAutoClose" + profileCounter.ToString("00");
                CheckBoxSetAutoClose.DataBindings.Add("Checked", profile, "ROPSetAutoClose");
                addControlToTableLayout(CheckBoxSetAutoClose, tableLayoutPanelProfileRightsCommon, profileCounter + 1, controlCounterTop++);
                CheckBox CheckBoxSetTimeDate = new CheckBox();
                CheckBoxSetTimeDate.Name = tableLayoutPanelProfileRightsCommon.Name + "_CheckBoxSetTimeDate" + profileCounter.ToString("00");
                CheckBoxSetTimeDate.DataBindings.Add("Checked", profile, "ROPSetTimeDate");
                addControlToTableLayout(CheckBoxSetTimeDate, tableLayoutPanelProfileRightsCommon, profileCounter + 1, controlCounterTop++);
                CheckBox CheckBoxCloseWithoutCode = new CheckBox();
                CheckBoxCloseWithoutCode.Name = tableLayoutPanelProfileRightsCommon.Name + "_CheckBoxCloseWithoutCode" + profileCounter.ToString("00");
                CheckBoxCloseWithoutCode.DataBindings.Add("Checked", profile, "ROPCloseWithoutCode");
                addControlToTableLayout(CheckBoxCloseWithoutCode, tableLayoutPanelProfileRightsCommon, profileCounter + 1, controlCounterTop++);
                CheckBox CheckBoxClose = new CheckBox();
                CheckBoxClose.Name = tableLayoutPanelProfileRightsCommon.Name + "_CheckBoxClose" + profileCounter.ToString("00");
                CheckBoxClose.DataBindings.Add("Checked", profile, "ROPClose");
                addControlToTableLayout(CheckBoxClose, tableLayoutPanelProfileRightsCommon, profileCounter + 1, controlCounterTop++);
                CheckBox CheckBoxOpen = new CheckBox();
                CheckBoxOpen.Name = tableLayoutPanelProfileRightsCommon.Name + "_CheckBoxOpen" + profileCounter.ToString("00");
                CheckBoxOpen.DataBindings.Add("Checked", profile, "ROPOpen");
                addControlToTableLayout(CheckBoxOpen, tableLayoutPanelProfileRightsCommon, profileCounter + 1, controlCounterTop++);
                CheckBox CheckBoxOverrideTD = new CheckBox();
                CheckBoxOverrideTD.Name = tableLayoutPanelProfileRightsCommon.Name + "_CheckBoxOverrideTD" + profileCounter.ToString("00");
                // The flags from here on use other prefixes (ROT, RST, RCT, and the unprefixed
                // WriteAudit) but stay in the same grid. Their columns still follow the header
                // order above.
                CheckBoxOverrideTD.DataBindings.Add("Checked", profile, "ROTOverrideTD");
                addControlToTableLayout(CheckBoxOverrideTD, tableLayoutPanelProfileRightsCommon, profileCounter + 1, controlCounterTop++);
                CheckBox CheckBoxStartAssignedTD = new CheckBox();
                CheckBoxStartAssignedTD.Name = tableLayoutPanelProfileRightsCommon.Name + "_CheckBoxStartAssignedTD" + profileCounter.ToString("00");
                CheckBoxStartAssignedTD.DataBindings.Add("Checked", profile, "RSTStartAssignedTD");
                addControlToTableLayout(CheckBoxStartAssignedTD, tableLayoutPanelProfileRightsCommon, profileCounter + 1, controlCounterTop++);
                CheckBox CheckBoxChangeDuressAlarmTD = new CheckBox();
                CheckBoxChangeDuressAlarmTD.Name = tableLayoutPanelProfileRightsCommon.Name + "_CheckBoxChangeDuressAlarmTD" + profileCounter.ToString("00");
                CheckBoxChangeDuressAlarmTD.DataBindings.Add("Checked", profile, "RCTChangeDuressAlarm");
                addControlToTableLayout(CheckBoxChangeDuressAlarmTD, tableLayoutPanelProfileRightsCommon, profileCounter + 1, controlCounterTop++);
                CheckBox CheckBoxWriteAudit = new CheckBox();
                CheckBoxWriteAudit.Name = tableLayoutPanelProfileRightsCommon.Name + "_CheckBoxWriteAudit" + profileCounter.ToString("00");
                CheckBoxWriteAudit.DataBindings.Add("Checked", profile, "WriteAudit");
                addControlToTableLayout(CheckBoxWriteAudit, tableLayoutPanelProfileRightsCommon, profileCounter + 1, controlCounterTop++);
                // Property names are built as "RCTChangeTD" plus the digit, giving RCTChangeTD0 to
                // RCTChangeTD3. The control name appends the digit and then the two-digit profile
                // index, so time delay 2 of profile 5 becomes "..._CheckBoxChangeTD205".
                for (int i = 0; i < 4; i++)
                {
                    CheckBox CheckBoxChangeTD = new CheckBox();
                    CheckBoxChangeTD.Name = tableLayoutPanelProfileRightsCommon.Name + "_CheckBoxChangeTD" + i.ToString("0") + profileCounter.ToString("00");
                    CheckBoxChangeTD.DataBindings.Add("Checked", profile, "RCTChangeTD" + i.ToString("0"));
                    addControlToTableLayout(CheckBoxChangeTD, tableLayoutPanelProfileRightsCommon, profileCounter + 1, controlCounterTop++);
                }
            }

            //
            // Profile lifetime
            //

            // Headers
            controlCounterTop = 0;
            // Called with Profiles.Count + 1 and 7. Each row fills seven columns: PID, name, then
            // hours, minutes, days, months and years, matching the header order.
            setTableLayoutPanelProperties(tableLayoutPanelProfileRightsCommonLifetime, _overallConfig.LockConfig[selectedLock].Profiles.Count + 1, 7);
            addColumnHeaderToTableLayoutPanel(tableLayoutPanelProfileRightsCommonLifetime, "LabelColumnPID", controlCounterTop++);
            addColumnHeaderToTableLayoutPanel(tableLayoutPanelProfileRightsCommonLifetime, "LabelColumnProfileName", controlCounterTop++);
            addColumnHeaderToTableLayoutPanel(tableLayoutPanelProfileRightsCommonLifetime, "LabelColumnProfileLifetimeHours", controlCounterTop++);
            addColumnHeaderToTableLayoutPanel(tableLayoutPanelProfileRightsCommonLifetime, "LabelColumnProfileLifetimeMinutes", controlCounterTop++);
            addColumnHeaderToTableLayoutPanel(tableLayoutPanelProfileRightsCommonLifetime, "LabelColumnProfileLifetimeDays", controlCounterTop++);
            addColumnHeaderToTableLayoutPanel(tableLayoutPanelProfileRightsCommonLifetime, "LabelColumnProfileLifetimeMonths", controlCounterTop++);
            addColumnHeaderToTableLayoutPanel(tableLayoutPanelProfileRightsCommonLifetime, "LabelColumnProfileLifetimeYears", controlCounterTop++);

            // Content
            for (int profileCounter = 0; profileCounter < _overallConfig.LockConfig[selectedLock].Profiles.Count; profileCounter++)
            {
                Profile profile = _overallConfig.LockConfig[selectedLock].getProfile((byte)profileCounter);

                // [1] Profile Designator
                controlCounterTop = 0;
                Label LabelPID = new Label();
                LabelPID.Name = tableLayoutPanelProfileRightsCommonLifetime.Name + "_LabelPID" + profileCounter.ToString("00");
                LabelPID.Text = profileCounter.ToString("00");
                addControlToTableLayout(LabelPID, tableLayoutPanelProfileRightsCommonLifetime, profileCounter + 1, controlCounterTop++);

                // [2] Profile Name
                Label LabelProfileName = new Label();
                LabelProfileName.Name = tableLayoutPanelProfileRightsCommonLifetime.Name + "LabelProfileName" + profileCounter.ToString("00");
                LabelProfileName.TextAlign = ContentAlignment.MiddleCenter;
                LabelProfileName.DataBindings.Add("Text", profile, "ProfileName");
                addControlToTableLayout(LabelProfileName, tableLayoutPanelProfileRightsCommonLifetime, profileCounter + 1, controlCounterTop++);

                // [3] Hours
                ComboBox ComboBoxProfileLifeTimeHours = new ComboBox();
                ComboBoxProfileLifeTimeHours.Name = tableLayoutPanelProfileRightsCommonLifetime.Name + "ComboBoxProfileLifetimeHours" + profileCounter.ToString("00");
                // The items are the integers 0 to 23, boxed as objects by Cast<Object>(), so the
                // list shows plain numbers. The stored hour value travels through the HourString
                // bindings below.
                foreach (object item in Enumerable.Range(0, 24).Cast<Object>().ToArray())
                {
                    ComboBoxProfileLifeTimeHours.Items.Add(item);
                }
                // These bindings target profile.PELLifetime, the lifetime object read now, not the
                // profile. All five lifetime combos in the row share that one object.
                ComboBoxProfileLifeTimeHours.DataBindings.Add("SelectedItem", profile.PELLifetime, "HourString");
                ComboBoxProfileLifeTimeHours.DataBindings.Add("Text", profile.PELLifetime, "HourString");
                addControlToTableLayout(ComboBoxProfileLifeTimeHours, tableLayoutPanelProfileRightsCommonLifetime, profileCounter + 1, controlCounterTop++);

                // [4] Minutes
                ComboBox ComboBoxProfileLifeTimeMinutes = new ComboBox();
                ComboBoxProfileLifeTimeMinutes.Name = tableLayoutPanelProfileRightsCommonLifetime.Name + "ComboBoxProfileLifetimeMinutes" + profileCounter.ToString("00");
                // Minutes offer 0 to 59, from Range(0, 60), which yields 60 values starting at 0.
                foreach (object item in Enumerable.Range(0, 60).Cast<Object>().ToArray())
                {
                    ComboBoxProfileLifeTimeMinutes.Items.Add(item);
                }
                ComboBoxProfileLifeTimeMinutes.DataBindings.Add("SelectedItem", profile.PELLifetime, "MinuteString");
                ComboBoxProfileLifeTimeMinutes.DataBindings.Add("Text", profile.PELLifetime, "MinuteString");
                addControlToTableLayout(ComboBoxProfileLifeTimeMinutes, tableLayoutPanelProfileRightsCommonLifetime, profileCounter + 1, controlCounterTop++);

                // [5] Days
                ComboBox ComboBoxProfileLifeTimeDays = new ComboBox();
                ComboBoxProfileLifeTimeDays.Name = tableLayoutPanelProfileRightsCommonLifetime.Name + "ComboBoxProfileLifetimeDays" + profileCounter.ToString("00");
                // Days offer 0 to 31, because Range(0, 32) yields 32 values starting at 0.
                foreach (object item in Enumerable.Range(0, 32).Cast<Object>().ToArray())
                {
                    ComboBoxProfileLifeTimeDays.Items.Add(item);
                }
                ComboBoxProfileLifeTimeDays.DataBindings.Add("SelectedItem", profile.PELLifetime, "DayString");
                ComboBoxProfileLifeTimeDays.DataBindings.Add("Text", profile.PELLifetime, "DayString");
                addControlToTableLayout(ComboBoxProfileLifeTimeDays, tableLayoutPanelProfileRightsCommonLifetime, profileCounter + 1, controlCounterTop++);

                // [6] Months
                ComboBox ComboBoxProfileLifeTimeMonths = new ComboBox();
                ComboBoxProfileLifeTimeMonths.Name = tableLayoutPanelProfileRightsCommonLifetime.Name + "ComboBoxProfileLifetimeMonths" + profileCounter.ToString("00");
                // Months offer 0 to 11, and the years list below offers 0 to 9.
                foreach (object item in Enumerable.Range(0, 12).Cast<Object>().ToArray())
                {
                    ComboBoxProfileLifeTimeMonths.Items.Add(item);
                }
                ComboBoxProfileLifeTimeMonths.DataBindings.Add("SelectedItem", profile.PELLifetime, "MonthString");
                ComboBoxProfileLifeTimeMonths.DataBindings.Add("Text", profile.PELLifetime, "MonthString");
                addControlToTableLayout(ComboBoxProfileLifeTimeMonths, tableLayoutPanelProfileRightsCommonLifetime, profileCounter + 1, controlCounterTop++);

                // [7] Years
                ComboBox ComboBoxProfileLifeTimeYears = new ComboBox();
                ComboBoxProfileLifeTimeYears.Name = tableLayoutPanelProfileRightsCommonLifetime.Name + "ComboBoxProfileLifetimeYears" + profileCounter.ToString("00");
                foreach (object item in Enumerable.Range(0, 10).Cast<Object>().ToArray())
                {
                    ComboBoxProfileLifeTimeYears.Items.Add(item);
                }
                // After the numbers 0 to 9, one extra localized entry from
                // _localizer.Translate("_userExpirationInfinite") is appended. It is the only
                // non-numeric item in the lifetime lists.
                ComboBoxProfileLifeTimeYears.Items.Add(_localizer.Translate("_userExpirationInfinite"));
                ComboBoxProfileLifeTimeYears.DataBindings.Add("SelectedItem", profile.PELLifetime, "YearString");
                ComboBoxProfileLifeTimeYears.DataBindings.Add("Text", profile.PELLifetime, "YearString");
                addControlToTableLayout(ComboBoxProfileLifeTimeYears, tableLayoutPanelProfileRightsCommonLifetime, profileCounter + 1, controlCounterTop++);
            }

            //
            // ALLOWED profiles to add users
            //

            // Headers:
            controlCounterTop = 0;
            // A square grid with Profiles.Count + 1 in both arguments. Row p + 1 holds profile p's
            // flags. Column i + 1 holds the flag that refers to profile i.
            setTableLayoutPanelProperties(tableLayoutPanelProfileRightsAddUserAllowed, _overallConfig.LockConfig[selectedLock].Profiles.Count + 1, _overallConfig.LockConfig[selectedLock].Profiles.Count + 1);
            addColumnHeaderToTableLayoutPanel(tableLayoutPanelProfileRightsAddUserAllowed, "LabelColumnPID", controlCounterTop++);
            for (int i = 0; i < _overallConfig.LockConfig[selectedLock].Profiles.Count; i++)
            {
                Profile profile = _overallConfig.LockConfig[selectedLock].Profiles[i];
                // Each column header gets a Binding to that profile's ProfileDesignator, so it
                // shows the designator instead of fixed text. The header name still carries the
                // two-digit index, for example "LabelColumnAddUserToPID03".
                addColumnHeaderToTableLayoutPanel(tableLayoutPanelProfileRightsAddUserAllowed, "LabelColumnAddUserToPID" + i.ToString("00"), controlCounterTop++, new Binding("Text", profile, "ProfileDesignator"));
            }

            // Content:
            for (int profileCounter = 0; profileCounter < _overallConfig.LockConfig[selectedLock].Profiles.Count; profileCounter++)
            {
                Profile profile = _overallConfig.LockConfig[selectedLock].Profiles[profileCounter];

                // [1] Profile Designator
                controlCounterTop = 0;
                Label LabelPID = new Label();
                LabelPID.Name = tableLayoutPanelProfileRightsAddUserAllowed.Name + "_LabelPID" + profileCounter.ToString("00");
                // The row label is bound to ProfileDesignator as well, where the earlier grids
                // show the plain two-digit index as fixed text.
                LabelPID.DataBindings.Add("Text", profile, "ProfileDesignator");
                addControlToTableLayout(LabelPID, tableLayoutPanelProfileRightsAddUserAllowed, profileCounter + 1, controlCounterTop++);

                // [2] YesNo: CAN add user X
                for (int i = 0; i < 17; i++)
                {
                    // The loop runs a fixed 17 times and binds RAUAddUserToProfile00 to
                    // RAUAddUserToProfile16 into columns 1 to 17. Names append the two-digit
                    // column and then the row, so column 3 of profile 12 becomes
                    // "..._CheckBoxAddUserAllowed0312".
                    CheckBox CheckBoxAddUserAllowed = new CheckBox();
                    CheckBoxAddUserAllowed.Name = tableLayoutPanelProfileRightsAddUserAllowed.Name + "_CheckBoxAddUserAllowed" + i.ToString("00") + profileCounter.ToString("00");
                    CheckBoxAddUserAllowed.DataBindings.Add("Checked", profile, "RAUAddUserToProfile" + i.ToString("00"));
                    addControlToTableLayout(CheckBoxAddUserAllowed, tableLayoutPanelProfileRightsAddUserAllowed, profileCounter + 1, controlCounterTop++);
                }
            }

            //
            // ALLOWED profiles to ACTIVATE profiles
            //

            // Headers:
            controlCounterTop = 0;
            // Same square layout as the add-user grid. Here row p states which profiles profile p
            // may activate.
            setTableLayoutPanelProperties(tableLayoutPanelProfileRightsActivateProfile, _overallConfig.LockConfig[selectedLock].Profiles.Count + 1, _overallConfig.LockConfig[selectedLock].Profiles.Count + 1);
            addColumnHeaderToTableLayoutPanel(tableLayoutPanelProfileRightsActivateProfile, "LabelColumnPID", controlCounterTop++);
            for (int i = 0; i < _overallConfig.LockConfig[selectedLock].Profiles.Count; i++)
            {
                Profile profile = _overallConfig.LockConfig[selectedLock].Profiles[i];
                // Header texts follow each profile's ProfileDesignator through a Binding. The
                // names carry the index, for example "LabelColumnActivatePID04".
                addColumnHeaderToTableLayoutPanel(tableLayoutPanelProfileRightsActivateProfile, "LabelColumnActivatePID" + i.ToString("00"), controlCounterTop++, new Binding("Text", profile, "ProfileDesignator"));
            }

            // Content:
            for (int profileCounter = 0; profileCounter < _overallConfig.LockConfig[selectedLock].Profiles.Count; profileCounter++)
            {
                Profile profile = _overallConfig.LockConfig[selectedLock].Profiles[profileCounter];

                // [1] Profile Designator
                controlCounterTop = 0;
                Label LabelPID = new Label();
                LabelPID.Name = tableLayoutPanelProfileRightsActivateProfile.Name + "_LabelPID" + profileCounter.ToString("00");
                LabelPID.DataBindings.Add("Text", profile, "ProfileDesignator");
                addControlToTableLayout(LabelPID, tableLayoutPanelProfileRightsActivateProfile, profileCounter + 1, controlCounterTop++);

                // [2] YesNo: CAN activate profile X
                for (int i = 0; i < 17; i++)
                {
                    // Seventeen checkboxes per row bind RPAActivateProfile00 to
                    // RPAActivateProfile16 of the row's profile and fill columns 1 to 17.
                    CheckBox CheckBoxActivateProfileAllowed = new CheckBox();
                    CheckBoxActivateProfileAllowed.Name = tableLayoutPanelProfileRightsActivateProfile.Name + "_CheckBoxActivateProfileAllowed" + i.ToString("00") + profileCounter.ToString("00");
                    CheckBoxActivateProfileAllowed.DataBindings.Add("Checked", profile, "RPAActivateProfile" + i.ToString("00"));
                    addControlToTableLayout(CheckBoxActivateProfileAllowed, tableLayoutPanelProfileRightsActivateProfile, profileCounter + 1, controlCounterTop++);
                }
            }

            //
            // Upload
            //

            // Headers:
            controlCounterTop = 0;
            // Six columns per row: the designator label plus five upload permission flags, all
            // bound to RCP-prefixed profile properties in the header order.
            setTableLayoutPanelProperties(tableLayoutPanelProfileRightsUpload, _overallConfig.LockConfig[selectedLock].Profiles.Count + 1, 6);
            addColumnHeaderToTableLayoutPanel(tableLayoutPanelProfileRightsUpload, "LabelColumnPID", controlCounterTop++);
            addColumnHeaderToTableLayoutPanel(tableLayoutPanelProfileRightsUpload, "LabelColumnGlobalUpload", controlCounterTop++);
            addColumnHeaderToTableLayoutPanel(tableLayoutPanelProfileRightsUpload, "LabelColumnUploadProfilesAllowed", controlCounterTop++);
            addColumnHeaderToTableLayoutPanel(tableLayoutPanelProfileRightsUpload, "LabelColumnUploadDualCodeRestrictionsAllowed", controlCounterTop++);
            addColumnHeaderToTableLayoutPanel(tableLayoutPanelProfileRightsUpload, "LabelColumnUploadTimeRestrictionsAllowed", controlCounterTop++);
            addColumnHeaderToTableLayoutPanel(tableLayoutPanelProfileRightsUpload, "LabelColumnUploadUsersAllowed", controlCounterTop++);

            // Content:
            for (int profileCounter = 0; profileCounter < _overallConfig.LockConfig[selectedLock].Profiles.Count; profileCounter++)
            {
                Profile profile = _overallConfig.LockConfig[selectedLock].Profiles[profileCounter];

                // [1] Profile Designator
                controlCounterTop = 0;
                Label LabelPID = new Label();
                LabelPID.Name = tableLayoutPanelProfileRightsUpload.Name + "_LabelPID" + profileCounter.ToString("00");
                LabelPID.DataBindings.Add("Text", profile, "ProfileDesignator");
                addControlToTableLayout(LabelPID, tableLayoutPanelProfileRightsUpload, profileCounter + 1, controlCounterTop++);

                // [2] Yes/No: Upload...
                CheckBox CheckBoxGlobalUpload = new CheckBox();
                CheckBoxGlobalUpload.Name = tableLayoutPanelProfileRightsUpload.Name + "_CheckBoxGlobalUpload" + profileCounter.ToString("00");
                // Global upload and the four specific upload rights are separate properties bound
                // side by side. This grid does not link them; any dependency between them is left
                // to the profile.
                CheckBoxGlobalUpload.DataBindings.Add("Checked", profile, "RCPGlobalUpload");
                addControlToTableLayout(CheckBoxGlobalUpload, tableLayoutPanelProfileRightsUpload, profileCounter + 1, controlCounterTop++);
                CheckBox CheckBoxUploadProfiles = new CheckBox();
                CheckBoxUploadProfiles.Name = tableLayoutPanelProfileRightsUpload.Name + "_CheckBoxUploadProfiles" + profileCounter.ToString("00");
                CheckBoxUploadProfiles.DataBindings.Add("Checked", profile, "RCPUploadProfilesAllowed");
                addControlToTableLayout(CheckBoxUploadProfiles, tableLayoutPanelProfileRightsUpload, profileCounter + 1, controlCounterTop++);
                CheckBox CheckBoxUploadDualCodeRestrictions = new CheckBox();
                CheckBoxUploadDualCodeRestrictions.Name = tableLayoutPanelProfileRightsUpload.Name + "_CheckBoxUploadDualCodeRestrictions" + profileCounter.ToString("00");
                CheckBoxUploadDualCodeRestrictions.DataBindings.Add("Checked", profile, "RCPUploadDualCodeRestrictionsAllowed");
                addControlToTableLayout(CheckBoxUploadDualCodeRestrictions, tableLayoutPanelProfileRightsUpload, profileCounter + 1, controlCounterTop++);
                CheckBox CheckBoxUploadTimeRestrictions = new CheckBox();
                CheckBoxUploadTimeRestrictions.Name = tableLayoutPanelProfileRightsUpload.Name + "_CheckBoxUploadTimeRestrictions" + profileCounter.ToString("00");
                CheckBoxUploadTimeRestrictions.DataBindings.Add("Checked", profile, "RCPUploadTimeRestrictionsAllowed");
                addControlToTableLayout(CheckBoxUploadTimeRestrictions, tableLayoutPanelProfileRightsUpload, profileCounter + 1, controlCounterTop++);
                CheckBox CheckBoxUploadUsers = new CheckBox();
                CheckBoxUploadUsers.Name = tableLayoutPanelProfileRightsUpload.Name + "_CheckBoxUploadUsers" + profileCounter.ToString("00");
                CheckBoxUploadUsers.DataBindings.Add("Checked", profile, "RCPUploadUsersAllowed");
                addControlToTableLayout(CheckBoxUploadUsers, tableLayoutPanelProfileRightsUpload, profileCounter + 1, controlCounterTop++);
            }

            //
            // Profile restrictions DUALCODE OPENING
            //

            // Headers
            controlCounterTop = 0;
            // A square grid of profile against profile. Row p holds the dual-code opening flags of
            // profile p, and column i + 1 refers to profile i.
            setTableLayoutPanelProperties(tableLayoutPanelProfileRestrictionsDualcodeOpening, _overallConfig.LockConfig[selectedLock].Profiles.Count + 1, _overallConfig.LockConfig[selectedLock].Profiles.Count + 1);
            addColumnHeaderToTableLayoutPanel(tableLayoutPanelProfileRestrictionsDualcodeOpening, "LabelColumnPID", controlCounterTop++);
            for (int profileCounter = 0; profileCounter < _overallConfig.LockConfig[selectedLock].Profiles.Count; profileCounter++)
            {
                // The column header names carry the two-digit profile index. Their text is bound
                // to the indexed profile's ProfileDesignator, read straight from Profiles.
                addColumnHeaderToTableLayoutPanel(tableLayoutPanelProfileRestrictionsDualcodeOpening, "LabelColumnDualCodeOpeningWithProfile" + profileCounter.ToString("00"), controlCounterTop++, new Binding("Text", _overallConfig.LockConfig[selectedLock].Profiles[profileCounter], "ProfileDesignator"));
            }

            // Content
            for (int profileCounter = 0; profileCounter < _overallConfig.LockConfig[selectedLock].Profiles.Count; profileCounter++)
            {
                // [1] Profile Designator
                controlCounterTop = 0;
                Label LabelPID = new Label();
                LabelPID.Name = tableLayoutPanelProfileRestrictionsDualcodeOpening.Name + "_LabelPID" + profileCounter.ToString("00");
                LabelPID.DataBindings.Add("Text", _overallConfig.LockConfig[selectedLock].Profiles[profileCounter], "ProfileDesignator");
                addControlToTableLayout(LabelPID, tableLayoutPanelProfileRestrictionsDualcodeOpening, profileCounter + 1, controlCounterTop++);

                // [2] YesNo: Dualcode triggered by...
                for (int i = 0; i < 17; i++)
                {
                    CheckBox CheckBoxDualCodeOpening = new CheckBox();
                    CheckBoxDualCodeOpening.Name = tableLayoutPanelProfileRestrictionsDualcodeOpening.Name + "_CheckBoxDualCodeOpening" + i.ToString("00") + profileCounter.ToString("00");
                    // Binds RDODualCodeOpeningWithProfile00 to 16 of profile p, fetched through
                    // getProfile each iteration, into columns 1 to 17. Names append the column and
                    // then the row index.
                    CheckBoxDualCodeOpening.DataBindings.Add("Checked", _overallConfig.LockConfig[selectedLock].getProfile((byte)profileCounter), "RDODualCodeOpeningWithProfile" + i.ToString("00"));
                    addControlToTableLayout(CheckBoxDualCodeOpening, tableLayoutPanelProfileRestrictionsDualcodeOpening, profileCounter + 1, controlCounterTop++);
                }
            }

            //
            // Profile restrictions UPLOAD
            //

            // Headers
            controlCounterTop = 0;
            // Same square layout as the dual-code opening grid, built for the upload dual-code
            // flags.
            setTableLayoutPanelProperties(tableLayoutPanelProfileRestrictionsDualcodeUpload, _overallConfig.LockConfig[selectedLock].Profiles.Count + 1, _overallConfig.LockConfig[selectedLock].Profiles.Count + 1);
            addColumnHeaderToTableLayoutPanel(tableLayoutPanelProfileRestrictionsDualcodeUpload, "LabelColumnPID", controlCounterTop++);
            for (int profileCounter = 0; profileCounter < _overallConfig.LockConfig[selectedLock].Profiles.Count; profileCounter++)
            {
                addColumnHeaderToTableLayoutPanel(tableLayoutPanelProfileRestrictionsDualcodeUpload, "LabelColumnDualCodeUploadWithProfile" + profileCounter.ToString("00"), controlCounterTop++, new Binding("Text", _overallConfig.LockConfig[selectedLock].Profiles[profileCounter], "ProfileDesignator"));
            }

            // Content
            for (int profileCounter = 0; profileCounter < _overallConfig.LockConfig[selectedLock].Profiles.Count; profileCounter++)
            {
                // [1] Profile Designator
                controlCounterTop = 0;
                Label LabelPID = new Label();
                LabelPID.Name = tableLayoutPanelProfileRestrictionsDualcodeUpload.Name + "_LabelPID" + profileCounter.ToString("00");
                LabelPID.DataBindings.Add("Text", _overallConfig.LockConfig[selectedLock].Profiles[profileCounter], "ProfileDesignator");
                addControlToTableLayout(LabelPID, tableLayoutPanelProfileRestrictionsDualcodeUpload, profileCounter + 1, controlCounterTop++);

                // [2] YesNo: Dualcode triggered by...
                for (int i = 0; i < 17; i++)
                {
                    CheckBox CheckBoxDualCodeUpload = new CheckBox();
                    CheckBoxDualCodeUpload.Name = tableLayoutPanelProfileRestrictionsDualcodeUpload.Name + "_CheckBoxDualCodeUpload" + i.ToString("00") + profileCounter.ToString("00");
                    // Binds RDUDualCodeUploadWithProfile00 to 16 of the row's profile into columns
                    // 1 to 17. Each name ends with the two-digit column, then the two-digit row.
                    CheckBoxDualCodeUpload.DataBindings.Add("Checked", _overallConfig.LockConfig[selectedLock].getProfile((byte)profileCounter), "RDUDualCodeUploadWithProfile" + i.ToString("00"));
                    addControlToTableLayout(CheckBoxDualCodeUpload, tableLayoutPanelProfileRestrictionsDualcodeUpload, profileCounter + 1, controlCounterTop++);
                }
            }

            //
            // Profile restrictions TIMEPROGRAM
            //

            // Headers:
            controlCounterTop = 0;
            // Called with Profiles.Count + 1 and 6: the PID column plus five time-program columns,
            // 1 to 5.
            setTableLayoutPanelProperties(tableLayoutPanelProfileRestrictionsTimePrograms, _overallConfig.LockConfig[selectedLock].Profiles.Count + 1, 6);
            addColumnHeaderToTableLayoutPanel(tableLayoutPanelProfileRestrictionsTimePrograms, "LabelColumnPID", controlCounterTop++);
            for (int i = 0; i < 5; i++)
            {
                // Five indexed headers share the key LabelColumnRestrictedByTP, one per time
                // program 0 to 4, and take columns 1 to 5.
                addColumnHeaderToTableLayoutPanelIndexed(tableLayoutPanelProfileRestrictionsTimePrograms, "LabelColumnRestrictedByTP", i, 1, controlCounterTop++);
            }

            // Content:
            for (int profileCounter = 0; profileCounter < _overallConfig.LockConfig[selectedLock].Profiles.Count; profileCounter++)
            {
                // [1] Profile Designator
                controlCounterTop = 0;
                Label LabelPID = new Label();
                LabelPID.Name = tableLayoutPanelProfileRestrictionsTimePrograms.Name + "_LabelPID" + profileCounter.ToString("00");
                LabelPID.DataBindings.Add("Text", _overallConfig.LockConfig[selectedLock].Profiles[profileCounter], "ProfileDesignator");
                addControlToTableLayout(LabelPID, tableLayoutPanelProfileRestrictionsTimePrograms, profileCounter + 1, controlCounterTop++);

                // [2] YesNo: allowed by TP N
                for (int i = 0; i < 5; i++)
                {
                    CheckBox CheckBoxTimeProgram = new CheckBox();
                    CheckBoxTimeProgram.Name = tableLayoutPanelProfileRestrictionsTimePrograms.Name + "_CheckBoxTimeProgram" + i.ToString("0") + profileCounter.ToString("00");
                    // These properties use a single-digit suffix, RWPRestrictedByTimeProgram0 to
                    // 4, unlike the two-digit suffixes of the profile-against-profile grids.
                    CheckBoxTimeProgram.DataBindings.Add("Checked", _overallConfig.LockConfig[selectedLock].getProfile((byte)profileCounter), "RWPRestrictedByTimeProgram" + i.ToString("0"));
                    addControlToTableLayout(CheckBoxTimeProgram, tableLayoutPanelProfileRestrictionsTimePrograms, profileCounter + 1, controlCounterTop++);
                }
            }

            //
            // Profile restrictions TIMEDELAY
            //

            // Headers:
            controlCounterTop = 0;
            // Five columns: PID plus time delays 0 to 3, each with an indexed header built from
            // LabelColumnRestrictedByTD.
            setTableLayoutPanelProperties(tableLayoutPanelProfileRestrictionsTimeDelay, _overallConfig.LockConfig[selectedLock].Profiles.Count + 1, 5);
            addColumnHeaderToTableLayoutPanel(tableLayoutPanelProfileRestrictionsTimeDelay, "LabelColumnPID", controlCounterTop++);
            for (int i = 0; i < 4; i++)
            {
                addColumnHeaderToTableLayoutPanelIndexed(tableLayoutPanelProfileRestrictionsTimeDelay, "LabelColumnRestrictedByTD", i, 1, controlCounterTop++);
            }

            // Content:
            for (int profileCounter = 0; profileCounter < _overallConfig.LockConfig[selectedLock].Profiles.Count; profileCounter++)
            {
                // [1] Profile Designator
                controlCounterTop = 0;
                Label LabelPID = new Label();
                LabelPID.Name = tableLayoutPanelProfileRestrictionsTimeDelay.Name + "_LabelPID" + profileCounter.ToString("00");
                LabelPID.DataBindings.Add("Text", _overallConfig.LockConfig[selectedLock].Profiles[profileCounter], "ProfileDesignator");
                addControlToTableLayout(LabelPID, tableLayoutPanelProfileRestrictionsTimeDelay, profileCounter + 1, controlCounterTop++);

                // [2] YesNo: allowed by TD N
                for (int i = 0; i < 4; i++)
                {
                    CheckBox CheckBoxTimeProgram = new CheckBox();
                    CheckBoxTimeProgram.Name = tableLayoutPanelProfileRestrictionsTimeDelay.Name + "_CheckBoxTimeProgram" + i.ToString("0") + profileCounter.ToString("00");
                    // Binds RTDRestrictedByTimeDelay0 to 3 of the row's profile. Names end with
                    // the one-digit delay, then the two-digit profile index.
                    CheckBoxTimeProgram.DataBindings.Add("Checked", _overallConfig.LockConfig[selectedLock].getProfile((byte)profileCounter), "RTDRestrictedByTimeDelay" + i.ToString("0"));
                    addControlToTableLayout(CheckBoxTimeProgram, tableLayoutPanelProfileRestrictionsTimeDelay, profileCounter + 1, controlCounterTop++);
                }
            }

            // Profile restrictions COMMON
            //

            // Headers:
            controlCounterTop = 0;
            // Seven columns: PID plus six restriction flags, in the same order as the checkboxes
            // added to each row below.
            setTableLayoutPanelProperties(tableLayoutPanelProfileRestrictionsCommon, _overallConfig.LockConfig[selectedLock].Profiles.Count + 1, 7);
            addColumnHeaderToTableLayoutPanel(tableLayoutPanelProfileRestrictionsCommon, "LabelColumnPID", controlCounterTop++);
            addColumnHeaderToTableLayoutPanel(tableLayoutPanelProfileRestrictionsCommon, "LabelColumnImmediateBlocking", controlCounterTop++);
            addColumnHeaderToTableLayoutPanel(tableLayoutPanelProfileRestrictionsCommon, "LabelColumnExternalSignalOpening", controlCounterTop++);
            addColumnHeaderToTableLayoutPanel(tableLayoutPanelProfileRestrictionsCommon, "LabelColumnExternalSignalMenu", controlCounterTop++);
            addColumnHeaderToTableLayoutPanel(tableLayoutPanelProfileRestrictionsCommon, "LabelColumnExternalSignalClosing", controlCounterTop++);
            addColumnHeaderToTableLayoutPanel(tableLayoutPanelProfileRestrictionsCommon, "LabelColumnDaysOn", controlCounterTop++);
            addColumnHeaderToTableLayoutPanel(tableLayoutPanelProfileRestrictionsCommon, "LabelColumnDaysOff", controlCounterTop++);

            // Content:
            for (int profileCounter = 0; profileCounter < _overallConfig.LockConfig[selectedLock].Profiles.Count; profileCounter++)
            {
                // [1] Profile Designator
                controlCounterTop = 0;
                Label LabelPID = new Label();
                LabelPID.Name = tableLayoutPanelProfileRestrictionsCommon.Name + "_LabelPID" + profileCounter.ToString("00");
                LabelPID.DataBindings.Add("Text", _overallConfig.LockConfig[selectedLock].Profiles[profileCounter], "ProfileDesignator");
                addControlToTableLayout(LabelPID, tableLayoutPanelProfileRestrictionsCommon, profileCounter + 1, controlCounterTop++);

                // [2] Checkboxes
                CheckBox CheckBoxImmediateBlocking = new CheckBox();
                CheckBoxImmediateBlocking.Name = tableLayoutPanelProfileRestrictionsCommon.Name + "_CheckBoxImmediateBlocking" + profileCounter.ToString("00");
                // Each flag is read through getProfile on the selected lock. Every checkbox in the
                // row binds to the same profile object as the PID label.
                CheckBoxImmediateBlocking.DataBindings.Add("Checked", _overallConfig.LockConfig[selectedLock].getProfile((byte)profileCounter), "RSSRestrictedByImmediateBlocking");
                addControlToTableLayout(CheckBoxImmediateBlocking, tableLayoutPanelProfileRestrictionsCommon, profileCounter + 1, controlCounterTop++);
                CheckBox CheckBoxExternalSignalOpening = new CheckBox();
                CheckBoxExternalSignalOpening.Name = tableLayoutPanelProfileRestrictionsCommon.Name + "_CheckBoxExternalSignalOpening" + profileCounter.ToString("00");
                CheckBoxExternalSignalOpening.DataBindings.Add("Checked", _overallConfig.LockConfig[selectedLock].getProfile((byte)profileCounter), "RSSRestrictedByExternalSignalOpening");
                addControlToTableLayout(CheckBoxExternalSignalOpening, tableLayoutPanelProfileRestrictionsCommon, profileCounter + 1, controlCounterTop++);
                CheckBox CheckBoxExternalSignalMenu = new CheckBox();
                CheckBoxExternalSignalMenu.Name = tableLayoutPanelProfileRestrictionsCommon.Name + "_CheckBoxExternalSignalMenu" + profileCounter.ToString("00");
                CheckBoxExternalSignalMenu.DataBindings.Add("Checked", _overallConfig.LockConfig[selectedLock].getProfile((byte)profileCounter), "RSSRestrictedByExternalSignalMenu");
                addControlToTableLayout(CheckBoxExternalSignalMenu, tableLayoutPanelProfileRestrictionsCommon, profileCounter + 1, controlCounterTop++);
                CheckBox CheckBoxExternalSignalClosing = new CheckBox();
                CheckBoxExternalSignalClosing.Name = tableLayoutPanelProfileRestrictionsCommon.Name + "_CheckBoxExternalSignalClosing" + profileCounter.ToString("00");
                CheckBoxExternalSignalClosing.DataBindings.Add("Checked", _overallConfig.LockConfig[selectedLock].getProfile((byte)profileCounter), "RSSRestrictedByExternalSignalClosing");
                addControlToTableLayout(CheckBoxExternalSignalClosing, tableLayoutPanelProfileRestrictionsCommon, profileCounter + 1, controlCounterTop++);
                CheckBox CheckBoxDaysOn = new CheckBox();
                CheckBoxDaysOn.Name = tableLayoutPanelProfileRestrictionsCommon.Name + "_CheckBoxDaysOn" + profileCounter.ToString("00");
                CheckBoxDaysOn.DataBindings.Add("Checked", _overallConfig.LockConfig[selectedLock].getProfile((byte)profileCounter), "RSSDaysOn");
                addControlToTableLayout(CheckBoxDaysOn, tableLayoutPanelProfileRestrictionsCommon, profileCounter + 1, controlCounterTop++);
                CheckBox CheckBoxDaysOff = new CheckBox();
                CheckBoxDaysOff.Name = tableLayoutPanelProfileRestrictionsCommon.Name + "_CheckBoxDaysOff" + profileCounter.ToString("00");
                CheckBoxDaysOff.DataBindings.Add("Checked", _overallConfig.LockConfig[selectedLock].getProfile((byte)profileCounter), "RSSDaysOff");
                addControlToTableLayout(CheckBoxDaysOff, tableLayoutPanelProfileRestrictionsCommon, profileCounter + 1, controlCounterTop++);
            }

            //
            // Time programs
            //
            {
                // Headers:
                controlCounterTop = 0;
                // Called with 8 and 26: one header row plus seven day rows. Each time program
                // takes a block of four columns after the day-name column.
                setTableLayoutPanelProperties(tableLayoutPanelTimePrograms, 8, 26);
                addColumnHeaderToTableLayoutPanel(tableLayoutPanelTimePrograms, "LabelColumnDayName", controlCounterTop++);
                for (int i = 0; i < 5; i++)
                {
                    addColumnHeaderToTableLayoutPanelIndexed(tableLayoutPanelTimePrograms, "LabelColumnTPDayActive", i, 1, controlCounterTop++);
                    addColumnHeaderToTableLayoutPanelIndexed(tableLayoutPanelTimePrograms, "LabelColumnTPStart", i, 1, controlCounterTop++);
                    addColumnHeaderToTableLayoutPanelIndexed(tableLayoutPanelTimePrograms, "LabelColumnTPEnd", i, 1, controlCounterTop++);
                    // The spacer header is added with an extra false argument. Content rows leave
                    // that column empty, so the five programs stay visually apart.
                    addColumnHeaderToTableLayoutPanelIndexed(tableLayoutPanelTimePrograms, "LabelColumnTPSpacer", i, 1, controlCounterTop++, false);
                }

                // Content:
                for (byte i = 0; i < 7; i++)
                {
                    controlCounterTop = 0;
                    // The day label text is looked up by the control's own name, built from the
                    // panel name plus "LabelDay" and the row digit, for example "...LabelDay3".
                    Label LabelDay = new Label();
                    LabelDay.Name = tableLayoutPanelTimePrograms.Name + "LabelDay" + i.ToString("0");
                    LabelDay.Text = getLocalizedString(LabelDay.Name);
                    addControlToTableLayout(LabelDay, tableLayoutPanelTimePrograms, i + 1, controlCounterTop++);
                    // For program j, the columns are 1+4j for day active, 2+4j for start, 3+4j for
                    // end and 4+4j for the spacer. For example, program 2 uses columns 9, 10 and
                    // 11 and leaves 12 empty.
                    for (byte j = 0; j < 5; j++)
                    {
                        CheckBox CheckBoxDayActive = new CheckBox();
                        CheckBoxDayActive.Name = tableLayoutPanelTimePrograms.Name + "DayActive" + i.ToString("0") + j.ToString("0");
                        // Rows are days and columns are programs. The bound property names carry
                        // the day digit, so row i of program j binds DayActive{i}, StartString{i}
                        // and EndString{i} of getTimeProgram(j).
                        CheckBoxDayActive.DataBindings.Add("Checked", _overallConfig.KeypadConfig.getTimeProgram(j), "DayActive" + i.ToString("0"));
                        addControlToTableLayout(CheckBoxDayActive, tableLayoutPanelTimePrograms, i + 1, controlCounterTop++);

                        TextBox TextBoxStart = new TextBox();
                        TextBoxStart.Name = tableLayoutPanelTimePrograms.Name + "Start" + i.ToString("0") + j.ToString("0");
                        TextBoxStart.DataBindings.Add("Text", _overallConfig.KeypadConfig.getTimeProgram(j), "StartString" + i.ToString("0"));
                        TextBoxStart.TextAlign = HorizontalAlignment.Center;
                        addControlToTableLayout(TextBoxStart, tableLayoutPanelTimePrograms, i + 1, controlCounterTop++);

                        TextBox TextBoxEnd = new TextBox();
                        TextBoxEnd.Name = tableLayoutPanelTimePrograms.Name + "End" + i.ToString("0") + j.ToString("0");
                        TextBoxEnd.DataBindings.Add("Text", _overallConfig.KeypadConfig.getTimeProgram(j), "EndString" + i.ToString("0"));
                        TextBoxEnd.TextAlign = HorizontalAlignment.Center;
                        addControlToTableLayout(TextBoxEnd, tableLayoutPanelTimePrograms, i + 1, controlCounterTop++);

                        // Skip seperator line
                        controlCounterTop++;
                    }
                }
            }

            //
            // Time delays
            //
            {
                // Headers:
                controlCounterTop = 0;
                // Rows are the header, five delay rows 1 to 5, then one row per lock from row 6,
                // which gives 6 + NumberOfLocks. There are three columns: name, delay and opening
                // window.
                setTableLayoutPanelProperties(tableLayoutPanelTimeDelays, 6 + _overallConfig.KeypadConfig.getSystemConfiguration().NumberOfLocks, 3);
                addColumnHeaderToTableLayoutPanel(tableLayoutPanelTimeDelays, "LabelColumnTDName", controlCounterTop++);
                addColumnHeaderToTableLayoutPanel(tableLayoutPanelTimeDelays, "LabelColumnTD", controlCounterTop++);
                addColumnHeaderToTableLayoutPanel(tableLayoutPanelTimeDelays, "LabelColumnOW", controlCounterTop++);

                // Content:
                for (byte i = 0; i < 5; i++)
                {
                    controlCounterTop = 0;
                    Label LabelTP = new Label();
                    LabelTP.Name = tableLayoutPanelTimeDelays.Name + "LabelTP" + i.ToString("0");
                    // Delay 4 is labelled with the localized duress text followed by " (4)".
                    // Delays 0 to 3 show only their digit.
                    if (i == 4)
                    {
                        LabelTP.Text = getLocalizedString(tableLayoutPanelTimeDelays.Name + "LabelTPDuress") + " (" + i.ToString("0") + ")";
                    }
                    else
                    {
                        LabelTP.Text = i.ToString("0");
                    }
                    addControlToTableLayout(LabelTP, tableLayoutPanelTimeDelays, i + 1, controlCounterTop++);

                    // The up-down range limits delays to 0 to 99 and opening windows to 0 to 15.
                    // Both bindings use OnPropertyChanged, so the time-delay object is updated at
                    // every value change rather than when focus leaves.
                    NumericUpDown ND = new NumericUpDown();
                    ND.Name = tableLayoutPanelTimeDelays.Name + "TD" + i.ToString("0");
                    ND.Minimum = 0;
                    ND.Maximum = 99;
                    ND.DataBindings.Add("Value", _overallConfig.KeypadConfig.getTimeDelay(i), "Delay", false, DataSourceUpdateMode.OnPropertyChanged);
                    addControlToTableLayout(ND, tableLayoutPanelTimeDelays, i + 1, controlCounterTop++);

                    // The ND local is reused for the opening-window control. The first control is
                    // already placed in the panel, so only the reference changes.
                    ND = new NumericUpDown();
                    ND.Name = tableLayoutPanelTimeDelays.Name + "OW" + i.ToString("0");
                    ND.Minimum = 0;
                    ND.Maximum = 15;
                    ND.DataBindings.Add("Value", _overallConfig.KeypadConfig.getTimeDelay(i), "OpeningWindow", false, DataSourceUpdateMode.OnPropertyChanged);
                    addControlToTableLayout(ND, tableLayoutPanelTimeDelays, i + 1, controlCounterTop++);
                }
                // Lock rows are placed at fixed cells, row 6 + i in columns 0 and 1, without using
                // controlCounterTop.
                for (byte i = 0; i < _overallConfig.KeypadConfig.getSystemConfiguration().NumberOfLocks; i++)
                {
                    Label LabelTDLockAffected = new Label();
                    LabelTDLockAffected.Name = tableLayoutPanelTimeDelays.Name + "LabelTDLockAffected" + i.ToString("00");
                    // The text is built in code, for example "Lock 03 affected" for lock 3, and is
                    // not passed through getLocalizedString.
                    LabelTDLockAffected.Text = "Lock " + i.ToString("00") + " affected";
                    addControlToTableLayout(LabelTDLockAffected, tableLayoutPanelTimeDelays, 6 + i, 0);

                    CheckBox CheckBoxTDLockAffected = new CheckBox();
                    CheckBoxTDLockAffected.Name = tableLayoutPanelTimeDelays.Name + "CheckBoxTDLockAffected" + i.ToString("00");
                    // Bound to KeypadConfig itself, one property per lock named
                    // TimeDelayLockAffected00, 01 and so on. With OnPropertyChanged, each click is
                    // written at once.
                    CheckBoxTDLockAffected.DataBindings.Add("Checked", _overallConfig.KeypadConfig, "TimeDelayLockAffected" + i.ToString("00"), false, DataSourceUpdateMode.OnPropertyChanged);
                    addControlToTableLayout(CheckBoxTDLockAffected, tableLayoutPanelTimeDelays, 6 + i, 1);
                }
            }

            //
            // Tag IDs
            //

            // Headers:
            controlCounterTop = 0;
            // Fifty-one tag rows follow, one per index 0 to 50, each placed at row i + 1 under the
            // header.
            setTableLayoutPanelProperties(tableLayoutPanelTagIDs, 51, 3);
            addColumnHeaderToTableLayoutPanel(tableLayoutPanelTagIDs, "LabelColumnUID", controlCounterTop++);
            addColumnHeaderToTableLayoutPanel(tableLayoutPanelTagIDs, "LabelColumnTagID", controlCounterTop++);
            addColumnHeaderToTableLayoutPanel(tableLayoutPanelTagIDs, "LabelColumnReadID", controlCounterTop++);

            // Content:
            for (byte i = 0; i < 51; i++)
            {
                controlCounterTop = 0;
                Label LabelUID = new Label();
                LabelUID.Name = tableLayoutPanelTagIDs.Name + "LabelUID" + i.ToString("0");
                LabelUID.Text = i.ToString("00");
                addControlToTableLayout(LabelUID, tableLayoutPanelTagIDs, i + 1, controlCounterTop++);

                TextBox TextBoxTagID = new TextBox();
                TextBoxTagID.Name = tableLayoutPanelTagIDs.Name + "TagID" + i.ToString("00");
                TextBoxTagID.TextAlign = HorizontalAlignment.Center;
                TextBoxTagID.DataBindings.Add("Text", _overallConfig.KeypadConfig.getTagId(i), "TagIDString");
                // MaxLength 16 limits what the user can type into the box.
                TextBoxTagID.MaxLength = 16;
                // The box is filled with "FF" sixteen times, 32 characters, only so MeasureText
                // can size it to the widest text with the box's own font. The width is fixed
                // before the box is placed.
                TextBoxTagID.Text = "";
                for (int j = 0; j < 16; j++)
                {
                    TextBoxTagID.Text += "FF";
                }
                TextBoxTagID.Width = TextRenderer.MeasureText(TextBoxTagID.Text, TextBoxTagID.Font).Width;
                // textBoxTagIDValidate runs on Validating. That event can cancel the focus change
                // and keep the user in the box until the entry is accepted.
                TextBoxTagID.Validating += textBoxTagIDValidate;
                addControlToTableLayout(TextBoxTagID, tableLayoutPanelTagIDs, i + 1, controlCounterTop++);

                Button ButtonRead = new Button();
                ButtonRead.Name = tableLayoutPanelTagIDs.Name + "ButtonRead" + i.ToString("00");
                // The localization key is the button name minus its two-digit index. For example,
                // "...ButtonRead07" looks up "...ButtonRead", so all the read buttons share one
                // text.
                ButtonRead.Text = getLocalizedString(ButtonRead.Name.Substring(0, ButtonRead.Name.Length - 2));
                // All read buttons share buttonReadTagIDClick. The sender's Name ends in the
                // two-digit row index, which is the only per-row value set on the button.
                ButtonRead.Click += buttonReadTagIDClick;
                addControlToTableLayout(ButtonRead, tableLayoutPanelTagIDs, i + 1, controlCounterTop++);
            }

            //
            // Day on
            //

            // Headers:
            controlCounterTop = 0;
            // Called with 30 and 3. Thirty day-on entries 0 to 29 follow at rows 1 to 30, each
            // with a label, a date picker and an annual flag.
            setTableLayoutPanelProperties(tableLayoutPanelDaysOn, 30, 3);
            addColumnHeaderToTableLayoutPanel(tableLayoutPanelDaysOn, "LabelColumnDayOn", controlCounterTop++);
            addColumnHeaderToTableLayoutPanel(tableLayoutPanelDaysOn, "LabelColumnDate", controlCounterTop++);
            addColumnHeaderToTableLayoutPanel(tableLayoutPanelDaysOn, "LabelColumnAnnual", controlCounterTop++);

            // Content:
            for (byte i = 0; i < 30; i++)
            {
                controlCounterTop = 0;
                Label LabelDayOn = new Label();
                LabelDayOn.Name = tableLayoutPanelDaysOn.Name + "LabelDayOn" + i.ToString("00");
                LabelDayOn.Text = i.ToString("00");
                addControlToTableLayout(LabelDayOn, tableLayoutPanelDaysOn, i + 1, controlCounterTop++);

                DateTimePicker DateTimePickerDate = new DateTimePicker();
                DateTimePickerDate.Name = tableLayoutPanelDaysOn.Name + "Date" + i.ToString("00");
                // The picker's Value is bound to DateString of getDayOn(i). MinDate and MaxDate
                // below then restrict the dates the user can pick.
                DateTimePickerDate.DataBindings.Add("Value", _overallConfig.KeypadConfig.getDayOn(i), "DateString");
                // Picking is limited to 1 January 2000 and later. MaxDate is set to the picker's
                // own largest supported date, so no further upper limit is imposed.
                DateTimePickerDate.MinDate = new DateTime(2000, 1, 1);
                DateTimePickerDate.MaxDate = DateTimePicker.MaximumDateTime;
                addControlToTableLayout(DateTimePickerDate, tableLayoutPanelDaysOn, i + 1, controlCounterTop++);

                CheckBox CheckBoxAnnual = new CheckBox();
                CheckBoxAnnual.Name = tableLayoutPanelDaysOn.Name + "Annual" + i.ToString("00");
                CheckBoxAnnual.DataBindings.Add("Checked", _overallConfig.KeypadConfig.getDayOn(i), "IsAnnual");
                addControlToTableLayout(CheckBoxAnnual, tableLayoutPanelDaysOn, i + 1, controlCounterTop++);
            }

            //
            // Days off
            //

            // Headers:
            controlCounterTop = 0;
            // The days-off grid repeats the days-on layout: 30 entries, each with a label, a date
            // and an annual flag.
            setTableLayoutPanelProperties(tableLayoutPanelDaysOff, 30, 3);
            addColumnHeaderToTableLayoutPanel(tableLayoutPanelDaysOff, "LabelColumnDayOff", controlCounterTop++);
            addColumnHeaderToTableLayoutPanel(tableLayoutPanelDaysOff, "LabelColumnDate", controlCounterTop++);
            addColumnHeaderToTableLayoutPanel(tableLayoutPanelDaysOff, "LabelColumnAnnual", controlCounterTop++);

            // Content:
            for (byte i = 0; i < 30; i++)
            {
                controlCounterTop = 0;
                Label LabelDayOff = new Label();
                LabelDayOff.Name = tableLayoutPanelDaysOff.Name + "LabelDayOff" + i.ToString("00");
                LabelDayOff.Text = i.ToString("00");
                addControlToTableLayout(LabelDayOff, tableLayoutPanelDaysOff, i + 1, controlCounterTop++);

                DateTimePicker DateTimePickerDate = new DateTimePicker();
                DateTimePickerDate.Name = tableLayoutPanelDaysOff.Name + "Date" + i.ToString("00");
                // Bound to getDayOff(i), with the same date range as the day-on pickers.
                DateTimePickerDate.DataBindings.Add("Value", _overallConfig.KeypadConfig.getDayOff(i), "DateString");
                DateTimePickerDate.MinDate = new DateTime(2000, 1, 1);
                DateTimePickerDate.MaxDate = DateTimePicker.MaximumDateTime;
                addControlToTableLayout(DateTimePickerDate, tableLayoutPanelDaysOff, i + 1, controlCounterTop++);

                CheckBox CheckBoxAnnual = new CheckBox();
                CheckBoxAnnual.Name = tableLayoutPanelDaysOff.Name + "Annual" + i.ToString("00");
                CheckBoxAnnual.DataBindings.Add("Checked", _overallConfig.KeypadConfig.getDayOff(i), "IsAnnual");
                addControlToTableLayout(CheckBoxAnnual, tableLayoutPanelDaysOff, i + 1, controlCounterTop++);
            }

            //
            // I/Os
            //
            tabControlIO.TabPages.Clear();
            // One tab per lock in the keypad's system configuration, independent of the selected
            // lock. Each tab holds its own TableLayoutPanel created here.
            for (int lockIOCounter = 0; lockIOCounter < _overallConfig.KeypadConfig.getSystemConfiguration().NumberOfLocks; lockIOCounter++)
            {
                TabPage tabPageIOLock = new TabPage();
                tabPageIOLock.Name = "tabPageIOLock" + lockIOCounter.ToString("00");
                // The tab text is the localized key from the name minus its two-digit suffix, then
                // the counter modulo 15. For example, counter 17 shows " 02" and counter 4 shows "
                // 04".
                tabPageIOLock.Text = getLocalizedString(tabPageIOLock.Name.Substring(0, tabPageIOLock.Name.Length - 2)) + " " + (lockIOCounter % 15).ToString("00");

                TableLayoutPanel tableLayoutPanelIOLock = new TableLayoutPanel();
                tableLayoutPanelIOLock.Name = "tableLayoutPanelIOLock" + lockIOCounter.ToString("00");
                tableLayoutPanelIOLock.Dock = DockStyle.Fill;
                tableLayoutPanelIOLock.AutoScroll = true;
                // Six rows (active flag, two inputs, three outputs) and four columns are
                // requested. Columns 0 to 2 hold the label, the function combo and the active-high
                // checkbox.
                setTableLayoutPanelProperties(tableLayoutPanelIOLock, 6, 4);

                // [A] Active Checkbox
                CheckBox CheckBoxIOActive = new CheckBox();
                CheckBoxIOActive.Name = tableLayoutPanelIOLock.Name + "CheckBoxIOActive";
                CheckBoxIOActive.DataBindings.Add("Checked", _overallConfig.KeypadConfig.getLockIOConfig((byte)lockIOCounter), "Active");
                // The text key is the checkbox name with the two-digit lock index removed, so
                // every lock tab looks up the same key.
                CheckBoxIOActive.Text = getLocalizedString(CheckBoxIOActive.Name.Replace(lockIOCounter.ToString("00"), ""));
                addControlToTableLayout(CheckBoxIOActive, tableLayoutPanelIOLock, 0, 0);

                // [B] Inputs
                for (int ioCounter = 0; ioCounter < 2; ioCounter++)
                {
                    // IN x name
                    Label LabelIN = new Label();
                    LabelIN.Name = tableLayoutPanelIOLock.Name + "LabelIN" + (ioCounter + 1).ToString("0");
                    // For lock 3, input 1, the name "tableLayoutPanelIOLock03LabelIN1" loses its
                    // last character and then "03", giving the key
                    // "tableLayoutPanelIOLockLabelIN". The text is that entry plus " 1". Inputs go
                    // in rows 1 and 2.
                    LabelIN.Text = getLocalizedString(LabelIN.Name.Substring(0, LabelIN.Name.Length - 1).Replace(lockIOCounter.ToString("00"), "")) + " " + (ioCounter + 1).ToString("0");
                    addControlToTableLayout(LabelIN, tableLayoutPanelIOLock, (ioCounter + 1), 0);

                    // IN x function dropdown
                    ComboBox ComboBoxFunction = new ComboBox();
                    ComboBoxFunction.Name = tableLayoutPanelIOLock.Name + "ComboBoxFunctionIN" + (ioCounter).ToString("0");
                    ComboBoxFunction.Items.Clear();
                    // Each IO_INPUT_FUNCTION value is added as the enum value itself, so the list
                    // shows the enum names. Each name's pixel width is measured to grow
                    // textMaxWidth.
                    foreach (Object value in Enum.GetValues(typeof(GatorLib.IO.IO_INPUT_FUNCTION)))
                    {
                        ComboBoxFunction.Items.Add(value);
                        uint itemWidth = (uint)TextRenderer.MeasureText(value.ToString(), ComboBoxFunction.Font).Width;
                        if (textMaxWidth < itemWidth)
                        {
                            textMaxWidth = itemWidth;
                        }
                    }
                    // SelectedItem and Text are both bound to FunctionString of this lock's input.
                    // The Text binding carries the value when it does not equal a list item.
                    ComboBoxFunction.DataBindings.Add("SelectedItem", _overallConfig.KeypadConfig.getLockIOConfig((byte)lockIOCounter).getInput((byte)ioCounter), "FunctionString");
                    ComboBoxFunction.DataBindings.Add("Text", _overallConfig.KeypadConfig.getLockIOConfig((byte)lockIOCounter).getInput((byte)ioCounter), "FunctionString");
                    addControlToTableLayout(ComboBoxFunction, tableLayoutPanelIOLock, (ioCounter + 1), 1);

                    // IN x active high
                    CheckBox CheckBoxAtiveHigh = new CheckBox();
                    CheckBoxAtiveHigh.Name = tableLayoutPanelIOLock.Name + "CheckBoxActiveHighIN" + lockIOCounter.ToString("00") + (ioCounter).ToString("0");
                    // The name ends with the two-digit lock index and the input digit. The last
                    // three characters are cut off before the localization lookup.
                    CheckBoxAtiveHigh.Text = getLocalizedString(CheckBoxAtiveHigh.Name.Substring(0, CheckBoxAtiveHigh.Name.Length - 3));
                    CheckBoxAtiveHigh.TextAlign = ContentAlignment.MiddleRight;
                    CheckBoxAtiveHigh.DataBindings.Add("Checked", _overallConfig.KeypadConfig.getLockIOConfig((byte)lockIOCounter).getInput((byte)ioCounter), "ActiveHigh");
                    addControlToTableLayout(CheckBoxAtiveHigh, tableLayoutPanelIOLock, (ioCounter + 1), 2);
                }

                // [C] Outputs
                for (int ioCounter = 0; ioCounter < 3; ioCounter++)
                {
                    // OUT x name
                    Label LabelOUT = new Label();
                    LabelOUT.Name = tableLayoutPanelIOLock.Name + "LabelOUT" + lockIOCounter.ToString("00") + (ioCounter + 1).ToString("0");
                    // For lock 3, output 2, the name "...IOLock03LabelOUT032" loses its last
                    // character, then every "03" is removed, giving "...IOLockLabelOUT". The text
                    // is that entry plus " 2". Outputs go in rows 3 to 5.
                    LabelOUT.Text = getLocalizedString(LabelOUT.Name.Substring(0, LabelOUT.Name.Length - 1).Replace(lockIOCounter.ToString("00"), "")) + " " + (ioCounter + 1).ToString("0");
                    addControlToTableLayout(LabelOUT, tableLayoutPanelIOLock, (2 + ioCounter + 1), 0);

                    // OUT x function dropdown
                    ComboBox ComboBoxFunction = new ComboBox();
                    // A new ComboBox starts with no items. The loop adds every IO_OUTPUT_FUNCTION
                    // value and widens textMaxWidth in the same way as for the inputs.
                    ComboBoxFunction.Name = tableLayoutPanelIOLock.Name + "ComboBoxFunctionOUT" + (ioCounter).ToString("0");
                    foreach (Object value in Enum.GetValues(typeof(GatorLib.IO.IO_OUTPUT_FUNCTION)))
                    {
                        ComboBoxFunction.Items.Add(value);
                        uint itemWidth = (uint)TextRenderer.MeasureText(value.ToString(), ComboBoxFunction.Font).Width;
                        if (textMaxWidth < itemWidth)
                        {
                            textMaxWidth = itemWidth;
                        }
                    }
                    ComboBoxFunction.DataBindings.Add("SelectedItem", _overallConfig.KeypadConfig.getLockIOConfig((byte)lockIOCounter).getOutput((byte)ioCounter), "FunctionString");
                    ComboBoxFunction.DataBindings.Add("Text", _overallConfig.KeypadConfig.getLockIOConfig((byte)lockIOCounter).getOutput((byte)ioCounter), "FunctionString");
                    addControlToTableLayout(ComboBoxFunction, tableLayoutPanelIOLock, (2 + ioCounter + 1), 1);

                    // OUT x active high
                    CheckBox CheckBoxAtiveHigh = new CheckBox();
                    CheckBoxAtiveHigh.Name = tableLayoutPanelIOLock.Name + "CheckBoxActiveHighOUT" + (ioCounter).ToString("0");
                    // Here only the output digit is cut off. The remaining key still contains the
                    // lock index carried in the panel name.
                    CheckBoxAtiveHigh.Text = getLocalizedString(CheckBoxAtiveHigh.Name.Substring(0, CheckBoxAtiveHigh.Name.Length - 1));
                    CheckBoxAtiveHigh.TextAlign = ContentAlignment.MiddleRight;
                    CheckBoxAtiveHigh.DataBindings.Add("Checked", _overallConfig.KeypadConfig.getLockIOConfig((byte)lockIOCounter).getOutput((byte)ioCounter), "ActiveHigh");
                    addControlToTableLayout(CheckBoxAtiveHigh, tableLayoutPanelIOLock, (2 + ioCounter + 1), 2);
                }
                // Runs after both loops, so textMaxWidth already covers every input and output
                // function name. Only controls whose exact type is ComboBox are resized. For
                // example, a widest name of 140 px gives Width 165 and DropDownWidth 140.
                foreach (Control control in tableLayoutPanelIOLock.Controls)
                {
                    if (control.GetType() == typeof(ComboBox))
                    {
                        control.Width = (int)textMaxWidth + 25;
                        ((ComboBox)control).DropDownWidth = (int)textMaxWidth;
                    }
                }

                // The panel is placed in its tab, and the tab is added to tabControlIO, only after
                // the panel is fully built and sized.
                tabPageIOLock.Controls.Add(tableLayoutPanelIOLock);
                tabControlIO.TabPages.Add(tabPageIOLock);
            }

            //
            // DST
            //
            controlCounterTop = 1;
            // Headers start at column 1, because controlCounterTop was set to 1 above. Column 0 of
            // the header row stays empty over the year indexes.
            setTableLayoutPanelProperties(tableLayoutPanelDST, 37, 7);
            addColumnHeaderToTableLayoutPanel(tableLayoutPanelDST, "LabelColumnSummerWinterDay", controlCounterTop++);
            addColumnHeaderToTableLayoutPanel(tableLayoutPanelDST, "LabelColumnSummerWinterMonth", controlCounterTop++);
            addColumnHeaderToTableLayoutPanel(tableLayoutPanelDST, "LabelColumnSummerWinterHour", controlCounterTop++);
            addColumnHeaderToTableLayoutPanel(tableLayoutPanelDST, "LabelColumnWinterSummerDay", controlCounterTop++);
            addColumnHeaderToTableLayoutPanel(tableLayoutPanelDST, "LabelColumnWinterSummerMonth", controlCounterTop++);
            addColumnHeaderToTableLayoutPanel(tableLayoutPanelDST, "LabelColumnWinterSummerHour", controlCounterTop++);
            // Thirty-five rows are filled, 1 to 35, each showing its two-digit index and six boxes
            // bound to entry i of the DST table.
            for (byte i = 0; i < 35; i++)
            {
                controlCounterTop = 0;

                Label LabelDSTYear = new Label();
                LabelDSTYear.Name = tableLayoutPanelDST.Name + "LabelDSTYear" + i.ToString("00");
                LabelDSTYear.Text = i.ToString("00");
                addControlToTableLayout(LabelDSTYear, tableLayoutPanelDST, i + 1, controlCounterTop++);

                TextBox TextBoxSummerWinterDay = new TextBox();
                TextBoxSummerWinterDay.Name = tableLayoutPanelDST.Name + "TextBoxSummerWinterDay" + i.ToString("00");
                TextBoxSummerWinterDay.TextAlign = HorizontalAlignment.Center;
                // Each row binds to getDSTTable()[i]. The summer-to-winter columns bind the
                // Winter-named properties, and the winter-to-summer columns bind the Summer-named
                // ones.
                TextBoxSummerWinterDay.DataBindings.Add("Text", _overallConfig.KeypadConfig.getDSTOptions().getDSTTable()[i], "DayWinter");
                addControlToTableLayout(TextBoxSummerWinterDay, tableLayoutPanelDST, 1 + i, controlCounterTop++);

                TextBox TextBoxSummerWinterMonth = new TextBox();
                TextBoxSummerWinterMonth.Name = tableLayoutPanelDST.Name + "TextBoxSummerWinterMonth" + i.ToString("00");
                TextBoxSummerWinterMonth.TextAlign = HorizontalAlignment.Center;
                TextBoxSummerWinterMonth.DataBindings.Add("Text", _overallConfig.KeypadConfig.getDSTOptions().getDSTTable()[i], "MonthWinter");
                addControlToTableLayout(TextBoxSummerWinterMonth, tableLayoutPanelDST, 1 + i, controlCounterTop++);

                TextBox TextBoxSummerWinterHour = new TextBox();
                TextBoxSummerWinterHour.Name = tableLayoutPanelDST.Name + "TextBoxSummerWinterHour" + i.ToString("00");
                TextBoxSummerWinterHour.TextAlign = HorizontalAlignment.Center;
                TextBoxSummerWinterHour.DataBindings.Add("Text", _overallConfig.KeypadConfig.getDSTOptions().getDSTTable()[i], "HourWinter");
                addControlToTableLayout(TextBoxSummerWinterHour, tableLayoutPanelDST, 1 + i, controlCounterTop++);

                TextBox TextBoxWinterSummerDay = new TextBox();
                TextBoxWinterSummerDay.Name = tableLayoutPanelDST.Name + "TextBoxWinterSummerDay" + i.ToString("00");
                TextBoxWinterSummerDay.TextAlign = HorizontalAlignment.Center;
                TextBoxWinterSummerDay.DataBindings.Add("Text", _overallConfig.KeypadConfig.getDSTOptions().getDSTTable()[i], "DaySummer");
                addControlToTableLayout(TextBoxWinterSummerDay, tableLayoutPanelDST, 1 + i, controlCounterTop++);

                TextBox TextBoxWinterSummerMonth = new TextBox();
                TextBoxWinterSummerMonth.Name = tableLayoutPanelDST.Name + "TextBoxWinterSummerMonth" + i.ToString("00");
                TextBoxWinterSummerMonth.TextAlign = HorizontalAlignment.Center;
                TextBoxWinterSummerMonth.DataBindings.Add("Text", _overallConfig.KeypadConfig.getDSTOptions().getDSTTable()[i], "MonthSummer");
                addControlToTableLayout(TextBoxWinterSummerMonth, tableLayoutPanelDST, 1 + i, controlCounterTop++);

                TextBox TextBoxWinterSummerHour = new TextBox();
                TextBoxWinterSummerHour.Name = tableLayoutPanelDST.Name + "TextBoxWinterSummerHour" + i.ToString("00");
                TextBoxWinterSummerHour.TextAlign = HorizontalAlignment.Center;
                TextBoxWinterSummerHour.DataBindings.Add("Text", _overallConfig.KeypadConfig.getDSTOptions().getDSTTable()[i], "HourSummer");
                addControlToTableLayout(TextBoxWinterSummerHour, tableLayoutPanelDST, 1 + i, controlCounterTop++);
            }

            //
            // Keypad system settings
            //
            tabControlKeypadSettingsLockSpecifics.TabPages.Clear();
            // One settings tab per lock, counted from the keypad's system configuration, like the
            // I/O tabs. The same modulo-15 number goes in each title.
            for (int lockIOCounter = 0; lockIOCounter < _overallConfig.KeypadConfig.getSystemConfiguration().NumberOfLocks; lockIOCounter++)
            {
                TabPage tabPageKeypadSettingsLockSpecifics = new TabPage();
                tabPageKeypadSettingsLockSpecifics.Name = "tabPageKeypadSettingsLockSpecifics" + lockIOCounter.ToString("00");
                // The title key is the name minus its two-digit suffix, and the text ends with
                // (counter % 15) in two digits.
                tabPageKeypadSettingsLockSpecifics.Text = getLocalizedString(tabPageKeypadSettingsLockSpecifics.Name.Substring(0, tabPageKeypadSettingsLockSpecifics.Name.Length - 2)) + " " + (lockIOCounter % 15).ToString("00");

                FlowLayoutPanel flowLayoutPanelLockSpecifics = new FlowLayoutPanel();
                flowLayoutPanelLockSpecifics.Name = tabPageKeypadSettingsLockSpecifics.Name + "FlowLayoutPanel";
                flowLayoutPanelLockSpecifics.FlowDirection = FlowDirection.LeftToRight;
                flowLayoutPanelLockSpecifics.Dock = DockStyle.Fill;

                Label LabelLockType = new Label();
                LabelLockType.Name = flowLayoutPanelLockSpecifics.Name + "LabelLockType" + lockIOCounter.ToString("00");
                LabelLockType.Margin = new Padding(3, SYSTEM_OVERVIEW_PADDING, 3, 3);
                // LockConfig is indexed by the same counter as the keypad's lock count, so it must
                // hold an entry for every counted lock. The label follows that lock's
                // LockTypeString.
                LabelLockType.DataBindings.Add("Text", _overallConfig.LockConfig[lockIOCounter].LockType, "LockTypeString");
                flowLayoutPanelLockSpecifics.Controls.Add(LabelLockType);
                // SetFlowBreak puts the lock type on its own line. The auto-close label and its
                // up-down then share the next line, which ends with another break.
                flowLayoutPanelLockSpecifics.SetFlowBreak(LabelLockType, true);

                Label LabelAutoClose = new Label();
                LabelAutoClose.Name = flowLayoutPanelLockSpecifics.Name + "LabelAutoClose" + lockIOCounter.ToString("00");
                LabelAutoClose.Size = new Size(80, 23);
                LabelAutoClose.Text = getLocalizedString("_autoClose");
                LabelAutoClose.TextAlign = ContentAlignment.MiddleRight;
                flowLayoutPanelLockSpecifics.Controls.Add(LabelAutoClose);

                NumericUpDown NumericUpDownAutoCloseTime = new NumericUpDown();
                NumericUpDownAutoCloseTime.Name = flowLayoutPanelLockSpecifics.Name + "AutoCloseTime" + lockIOCounter.ToString("00");
                NumericUpDownAutoCloseTime.Minimum = 0;
                // 0xFFFF allows 0 to 65535, the range of an unsigned 16-bit value.
                NumericUpDownAutoCloseTime.Maximum = 0xFFFF;
                NumericUpDownAutoCloseTime.TextAlign = HorizontalAlignment.Center;
                // Bound to Time of this lock's auto-close object with OnPropertyChanged, so every
                // change of the up-down is written at once.
                NumericUpDownAutoCloseTime.DataBindings.Add("Value", _overallConfig.KeypadConfig.getSystemConfiguration().getAutoCloseTimeObj((byte)lockIOCounter), "Time", false, DataSourceUpdateMode.OnPropertyChanged);
                flowLayoutPanelLockSpecifics.Controls.Add(NumericUpDownAutoCloseTime);
                flowLayoutPanelLockSpecifics.SetFlowBreak(NumericUpDownAutoCloseTime, true);

                tabPageKeypadSettingsLockSpecifics.Controls.Add(flowLayoutPanelLockSpecifics);
                tabControlKeypadSettingsLockSpecifics.TabPages.Add(tabPageKeypadSettingsLockSpecifics);
            }

            // ResumeLayout() with no argument also performs the pending layout, so each panel lays
            // out its new children once, here.
            tableLayoutPanelUsers.ResumeLayout();
            tableLayoutPanelMain.ResumeLayout();
            tabControlKeypadLock.ResumeLayout();
            tableLayoutPanelProfileRightsAddUserAllowed.ResumeLayout();
            tableLayoutPanelProfileRightsActivateProfile.ResumeLayout();
            tableLayoutPanelProfileRestrictionsDualcodeUpload.ResumeLayout();
            tableLayoutPanelProfileRightsUpload.ResumeLayout();
            tableLayoutPanelProfileRightsCommon.ResumeLayout();
            tableLayoutPanelProfileRightsCommonLifetime.ResumeLayout();
            tableLayoutPanelProfileRestrictionsCommon.ResumeLayout();
            tableLayoutPanelProfileRestrictionsDualcodeOpening.ResumeLayout();
            tableLayoutPanelProfileRestrictionsTimePrograms.ResumeLayout();
            tableLayoutPanelProfileRestrictionsTimeDelay.ResumeLayout();
            flowLayoutPanelKeypadSettings.ResumeLayout();
            flowLayoutPanelKeypadSettingsMain.ResumeLayout();
            tableLayoutPanelTimeDelays.ResumeLayout();
            tableLayoutPanelTimePrograms.ResumeLayout();
            tableLayoutPanelTagIDs.ResumeLayout();
            tableLayoutPanelDaysOff.ResumeLayout();
            tableLayoutPanelDaysOn.ResumeLayout();
            tableLayoutPanelDST.ResumeLayout();
            flowLayoutPanelDST.ResumeLayout();
        }
    }
}
