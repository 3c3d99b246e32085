namespace Select
{
    partial class Main
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Main));
            this.buttonDownloadConfig = new System.Windows.Forms.Button();
            this.tabControlMain = new System.Windows.Forms.TabControl();
            this.tabPageGlobal = new System.Windows.Forms.TabPage();
            this.flowLayoutPanelGlobals = new System.Windows.Forms.FlowLayoutPanel();
            this.labelLockType = new System.Windows.Forms.Label();
            this.labelConfigHash = new System.Windows.Forms.Label();
            this.textBoxConfigHash = new System.Windows.Forms.TextBox();
            this.labelConfigName = new System.Windows.Forms.Label();
            this.textBoxConfigName = new System.Windows.Forms.TextBox();
            this.labelMotorCounter = new System.Windows.Forms.Label();
            this.textBoxMotorCounter = new System.Windows.Forms.TextBox();
            this.labelAlarmModifier = new System.Windows.Forms.Label();
            this.numericUpDownAlarmModifier = new System.Windows.Forms.NumericUpDown();
            this.tabPageUsers = new System.Windows.Forms.TabPage();
            this.tabControlUsers = new System.Windows.Forms.TabControl();
            this.tabPageUsersCommon = new System.Windows.Forms.TabPage();
            this.tableLayoutPanelUsers = new System.Windows.Forms.TableLayoutPanel();
            this.tabPageUsersDualcode = new System.Windows.Forms.TabPage();
            this.tabControlUsersDualcode = new System.Windows.Forms.TabControl();
            this.tabPageUsersDualcodeOpening = new System.Windows.Forms.TabPage();
            this.tableLayoutPanelProfileRestrictionsDualcodeOpening = new System.Windows.Forms.TableLayoutPanel();
            this.tabPageUsersDualcodeUpload = new System.Windows.Forms.TabPage();
            this.tableLayoutPanelProfileRestrictionsDualcodeUpload = new System.Windows.Forms.TableLayoutPanel();
            this.tabPageProfiles = new System.Windows.Forms.TabPage();
            this.tabControlProfiles = new System.Windows.Forms.TabControl();
            this.tabPageProperties = new System.Windows.Forms.TabPage();
            this.tableLayoutPanelProfileProperties = new System.Windows.Forms.TableLayoutPanel();
            this.tabPageRights = new System.Windows.Forms.TabPage();
            this.tabControlProfileRights = new System.Windows.Forms.TabControl();
            this.tabPageProfileRightsCommon = new System.Windows.Forms.TabPage();
            this.tableLayoutPanelProfileRightsCommon = new System.Windows.Forms.TableLayoutPanel();
            this.tabPageProfilesAddUserAllowed = new System.Windows.Forms.TabPage();
            this.tableLayoutPanelProfileRightsAddUserAllowed = new System.Windows.Forms.TableLayoutPanel();
            this.tabPageProfilesActivateProfileAllowed = new System.Windows.Forms.TabPage();
            this.tableLayoutPanelProfileRightsActivateProfile = new System.Windows.Forms.TableLayoutPanel();
            this.tabPageProfileRightsUpload = new System.Windows.Forms.TabPage();
            this.tableLayoutPanelProfileRightsUpload = new System.Windows.Forms.TableLayoutPanel();
            this.tabPageProfileRightsLifetime = new System.Windows.Forms.TabPage();
            this.tableLayoutPanelProfileRightsCommonLifetime = new System.Windows.Forms.TableLayoutPanel();
            this.tabPageRestrictions = new System.Windows.Forms.TabPage();
            this.tabControlProfileRestrictions = new System.Windows.Forms.TabControl();
            this.tabPageProfileRestrictionsCommon = new System.Windows.Forms.TabPage();
            this.tableLayoutPanelProfileRestrictionsCommon = new System.Windows.Forms.TableLayoutPanel();
            this.tabPageProfileRestrictionsTimePrograms = new System.Windows.Forms.TabPage();
            this.tableLayoutPanelProfileRestrictionsTimePrograms = new System.Windows.Forms.TableLayoutPanel();
            this.tabPageProfileRestrictionsTimeDelay = new System.Windows.Forms.TabPage();
            this.tableLayoutPanelProfileRestrictionsTimeDelay = new System.Windows.Forms.TableLayoutPanel();
            this.imageListMain = new System.Windows.Forms.ImageList(this.components);
            this.tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
            this.tabControlKeypadLock = new System.Windows.Forms.TabControl();
            this.tabPageGlobalKeypad = new System.Windows.Forms.TabPage();
            this.tabControlKeypad = new System.Windows.Forms.TabControl();
            this.tabPageKeypadIO = new System.Windows.Forms.TabPage();
            this.tabControlIO = new System.Windows.Forms.TabControl();
            this.tabPageIOLock0 = new System.Windows.Forms.TabPage();
            this.tableLayoutPanelIOLock0 = new System.Windows.Forms.TableLayoutPanel();
            this.tabPageKeypadSettingsGlobal = new System.Windows.Forms.TabPage();
            this.flowLayoutPanelKeypadSettingsMain = new System.Windows.Forms.FlowLayoutPanel();
            this.groupBoxKeypadSettingsConfiguration = new System.Windows.Forms.GroupBox();
            this.flowLayoutPanelKeypadSettings = new System.Windows.Forms.FlowLayoutPanel();
            this.checkBoxKeypadSettingLoopAddresses = new System.Windows.Forms.CheckBox();
            this.checkBoxKeypadSettingDefinedOpenCloseSequence = new System.Windows.Forms.CheckBox();
            this.checkBoxKeypadSettingDayNightLocking = new System.Windows.Forms.CheckBox();
            this.checkBoxKeypadSettingOpeningResponsibility = new System.Windows.Forms.CheckBox();
            this.checkBoxKeypadSettingOpeningResponsibilityReset = new System.Windows.Forms.CheckBox();
            this.checkBoxKeypadSettingIsMasterKeypad = new System.Windows.Forms.CheckBox();
            this.groupBoxKeypadSettingsParallelMode = new System.Windows.Forms.GroupBox();
            this.flowLayoutPanelKeypadSettingsParallelMode = new System.Windows.Forms.FlowLayoutPanel();
            this.checkBoxKeypadSettingsParallelModeChannelA = new System.Windows.Forms.CheckBox();
            this.checkBoxKeypadSettingsParallelModeChanelB = new System.Windows.Forms.CheckBox();
            this.checkBoxKeypadSettingsParallelModeUserSync = new System.Windows.Forms.CheckBox();
            this.checkBoxKeypadSettingsParallelModeLoopAddresses = new System.Windows.Forms.CheckBox();
            this.labelKeypadSettingUnsecuredAlarmDelay = new System.Windows.Forms.Label();
            this.numericUpDownKeypadSettingUnsecuredAlarmDelay = new System.Windows.Forms.NumericUpDown();
            this.checkBoxKeypadSettingUnsecuredAlarmDelayActive = new System.Windows.Forms.CheckBox();
            this.checkBoxKeypadSettingTDDualMode = new System.Windows.Forms.CheckBox();
            this.checkBoxKeypadSettingRedundancyCheck = new System.Windows.Forms.CheckBox();
            this.labelKeypadSettingInputTimeout = new System.Windows.Forms.Label();
            this.numericUpDownKeypadSettingInputTimeout = new System.Windows.Forms.NumericUpDown();
            this.groupBoxKeypadSettingsLockSpecific = new System.Windows.Forms.GroupBox();
            this.tabControlKeypadSettingsLockSpecifics = new System.Windows.Forms.TabControl();
            this.tabPageKeypadTimePrograms = new System.Windows.Forms.TabPage();
            this.tableLayoutPanelTimePrograms = new System.Windows.Forms.TableLayoutPanel();
            this.tabPageKeypadTimeDelays = new System.Windows.Forms.TabPage();
            this.tableLayoutPanelTimeDelays = new System.Windows.Forms.TableLayoutPanel();
            this.tabPageKeypadTagIDs = new System.Windows.Forms.TabPage();
            this.tableLayoutPanelTagIDs = new System.Windows.Forms.TableLayoutPanel();
            this.tabPageKeypadDaysOn = new System.Windows.Forms.TabPage();
            this.tableLayoutPanelDaysOn = new System.Windows.Forms.TableLayoutPanel();
            this.tabPageKeypadDaysOff = new System.Windows.Forms.TabPage();
            this.tableLayoutPanelDaysOff = new System.Windows.Forms.TableLayoutPanel();
            this.tabPageKeypadDST = new System.Windows.Forms.TabPage();
            this.flowLayoutPanelDST = new System.Windows.Forms.FlowLayoutPanel();
            this.checkBoxDSTEnabled = new System.Windows.Forms.CheckBox();
            this.checkBoxDSTSummerWinter = new System.Windows.Forms.CheckBox();
            this.checkBoxDSTWinterSummer = new System.Windows.Forms.CheckBox();
            this.checkBoxDSTSummerWinterNext = new System.Windows.Forms.CheckBox();
            this.checkBoxDSTNorthernHemisphere = new System.Windows.Forms.CheckBox();
            this.numericUpDownDSTBaseYear = new System.Windows.Forms.NumericUpDown();
            this.checkBoxDSTUpdateTable = new System.Windows.Forms.CheckBox();
            this.tableLayoutPanelDST = new System.Windows.Forms.TableLayoutPanel();
            this.tabPageLock = new System.Windows.Forms.TabPage();
            this.statusStripMain = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabelDallasKeyID = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripProgressBarMain = new System.Windows.Forms.ToolStripProgressBar();
            this.flowLayoutPanelMainActions = new System.Windows.Forms.FlowLayoutPanel();
            this.buttonUploadConfig = new System.Windows.Forms.Button();
            this.buttonUSBConn = new System.Windows.Forms.Button();
            this.menuStripMain = new System.Windows.Forms.MenuStrip();
            this.toolStripMenuItemFile = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemOpenConfig = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemOpenConfiguration = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemOpenXMLMetadata = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemSaveConfig = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItemExitApp = new System.Windows.Forms.ToolStripMenuItem();
            this.iButtonToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemIButtonConnect = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemIButtonUseForTransfer = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemIButtonTargetLockRestriction = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemCOMSelection = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemCOMSelectCOM = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemCOMSyncRTC = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.linkLabelCurrentSoftwareLicense = new System.Windows.Forms.LinkLabel();
            this.panelDummyFlowLayoutPanelBug1 = new System.Windows.Forms.Panel();
            this.flowLayoutPanelSystemOverview = new System.Windows.Forms.FlowLayoutPanel();
            this.toolTipMain = new System.Windows.Forms.ToolTip(this.components);
            this.tabControlMain.SuspendLayout();
            this.tabPageGlobal.SuspendLayout();
            this.flowLayoutPanelGlobals.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownAlarmModifier)).BeginInit();
            this.tabPageUsers.SuspendLayout();
            this.tabControlUsers.SuspendLayout();
            this.tabPageUsersCommon.SuspendLayout();
            this.tabPageUsersDualcode.SuspendLayout();
            this.tabControlUsersDualcode.SuspendLayout();
            this.tabPageUsersDualcodeOpening.SuspendLayout();
            this.tabPageUsersDualcodeUpload.SuspendLayout();
            this.tabPageProfiles.SuspendLayout();
            this.tabControlProfiles.SuspendLayout();
            this.tabPageProperties.SuspendLayout();
            this.tabPageRights.SuspendLayout();
            this.tabControlProfileRights.SuspendLayout();
            this.tabPageProfileRightsCommon.SuspendLayout();
            this.tabPageProfilesAddUserAllowed.SuspendLayout();
            this.tabPageProfilesActivateProfileAllowed.SuspendLayout();
            this.tabPageProfileRightsUpload.SuspendLayout();
            this.tabPageProfileRightsLifetime.SuspendLayout();
            this.tabPageRestrictions.SuspendLayout();
            this.tabControlProfileRestrictions.SuspendLayout();
            this.tabPageProfileRestrictionsCommon.SuspendLayout();
            this.tabPageProfileRestrictionsTimePrograms.SuspendLayout();
            this.tabPageProfileRestrictionsTimeDelay.SuspendLayout();
            this.tableLayoutPanelMain.SuspendLayout();
            this.tabControlKeypadLock.SuspendLayout();
            this.tabPageGlobalKeypad.SuspendLayout();
            this.tabControlKeypad.SuspendLayout();
            this.tabPageKeypadIO.SuspendLayout();
            this.tabControlIO.SuspendLayout();
            this.tabPageIOLock0.SuspendLayout();
            this.tabPageKeypadSettingsGlobal.SuspendLayout();
            this.flowLayoutPanelKeypadSettingsMain.SuspendLayout();
            this.groupBoxKeypadSettingsConfiguration.SuspendLayout();
            this.flowLayoutPanelKeypadSettings.SuspendLayout();
            this.groupBoxKeypadSettingsParallelMode.SuspendLayout();
            this.flowLayoutPanelKeypadSettingsParallelMode.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownKeypadSettingUnsecuredAlarmDelay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownKeypadSettingInputTimeout)).BeginInit();
            this.groupBoxKeypadSettingsLockSpecific.SuspendLayout();
            this.tabPageKeypadTimePrograms.SuspendLayout();
            this.tabPageKeypadTimeDelays.SuspendLayout();
            this.tabPageKeypadTagIDs.SuspendLayout();
            this.tabPageKeypadDaysOn.SuspendLayout();
            this.tabPageKeypadDaysOff.SuspendLayout();
            this.tabPageKeypadDST.SuspendLayout();
            this.flowLayoutPanelDST.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDSTBaseYear)).BeginInit();
            this.tabPageLock.SuspendLayout();
            this.statusStripMain.SuspendLayout();
            this.flowLayoutPanelMainActions.SuspendLayout();
            this.menuStripMain.SuspendLayout();
            this.panelDummyFlowLayoutPanelBug1.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonDownloadConfig
            // 
            this.buttonDownloadConfig.AutoSize = true;
            this.flowLayoutPanelMainActions.SetFlowBreak(this.buttonDownloadConfig, true);
            this.buttonDownloadConfig.Image = ((System.Drawing.Image)(resources.GetObject("buttonDownloadConfig.Image")));
            this.buttonDownloadConfig.Location = new System.Drawing.Point(3, 73);
            this.buttonDownloadConfig.Name = "buttonDownloadConfig";
            this.buttonDownloadConfig.Size = new System.Drawing.Size(75, 64);
            this.buttonDownloadConfig.TabIndex = 0;
            this.buttonDownloadConfig.UseVisualStyleBackColor = true;
            this.buttonDownloadConfig.Click += new System.EventHandler(this.buttonDownloadConfig_Click);
            // 
            // tabControlMain
            // 
            this.tabControlMain.Controls.Add(this.tabPageGlobal);
            this.tabControlMain.Controls.Add(this.tabPageUsers);
            this.tabControlMain.Controls.Add(this.tabPageProfiles);
            this.tabControlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlMain.ImageList = this.imageListMain;
            this.tabControlMain.Location = new System.Drawing.Point(3, 3);
            this.tabControlMain.Name = "tabControlMain";
            this.tabControlMain.SelectedIndex = 0;
            this.tabControlMain.Size = new System.Drawing.Size(1002, 436);
            this.tabControlMain.TabIndex = 2;
            // 
            // tabPageGlobal
            // 
            this.tabPageGlobal.Controls.Add(this.flowLayoutPanelGlobals);
            this.tabPageGlobal.ImageIndex = 11;
            this.tabPageGlobal.Location = new System.Drawing.Point(4, 39);
            this.tabPageGlobal.Name = "tabPageGlobal";
            this.tabPageGlobal.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageGlobal.Size = new System.Drawing.Size(994, 393);
            this.tabPageGlobal.TabIndex = 0;
            this.tabPageGlobal.Text = "Global";
            this.tabPageGlobal.UseVisualStyleBackColor = true;
            // 
            // flowLayoutPanelGlobals
            // 
            this.flowLayoutPanelGlobals.AutoScroll = true;
            this.flowLayoutPanelGlobals.Controls.Add(this.labelLockType);
            this.flowLayoutPanelGlobals.Controls.Add(this.labelConfigHash);
            this.flowLayoutPanelGlobals.Controls.Add(this.textBoxConfigHash);
            this.flowLayoutPanelGlobals.Controls.Add(this.labelConfigName);
            this.flowLayoutPanelGlobals.Controls.Add(this.textBoxConfigName);
            this.flowLayoutPanelGlobals.Controls.Add(this.labelMotorCounter);
            this.flowLayoutPanelGlobals.Controls.Add(this.textBoxMotorCounter);
            this.flowLayoutPanelGlobals.Controls.Add(this.labelAlarmModifier);
            this.flowLayoutPanelGlobals.Controls.Add(this.numericUpDownAlarmModifier);
            this.flowLayoutPanelGlobals.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanelGlobals.Location = new System.Drawing.Point(3, 3);
            this.flowLayoutPanelGlobals.Name = "flowLayoutPanelGlobals";
            this.flowLayoutPanelGlobals.Size = new System.Drawing.Size(988, 387);
            this.flowLayoutPanelGlobals.TabIndex = 1;
            // 
            // labelLockType
            // 
            this.flowLayoutPanelGlobals.SetFlowBreak(this.labelLockType, true);
            this.labelLockType.Location = new System.Drawing.Point(3, 3);
            this.labelLockType.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.labelLockType.Name = "labelLockType";
            this.labelLockType.Size = new System.Drawing.Size(132, 23);
            this.labelLockType.TabIndex = 5;
            this.labelLockType.Text = "LOCK_TYPE";
            this.labelLockType.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelConfigHash
            // 
            this.labelConfigHash.Location = new System.Drawing.Point(3, 26);
            this.labelConfigHash.Name = "labelConfigHash";
            this.labelConfigHash.Size = new System.Drawing.Size(132, 23);
            this.labelConfigHash.TabIndex = 4;
            this.labelConfigHash.Text = "Configuration Base Hash";
            this.labelConfigHash.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBoxConfigHash
            // 
            this.textBoxConfigHash.Enabled = false;
            this.flowLayoutPanelGlobals.SetFlowBreak(this.textBoxConfigHash, true);
            this.textBoxConfigHash.Location = new System.Drawing.Point(141, 29);
            this.textBoxConfigHash.Name = "textBoxConfigHash";
            this.textBoxConfigHash.Size = new System.Drawing.Size(100, 20);
            this.textBoxConfigHash.TabIndex = 8;
            this.textBoxConfigHash.Text = "00000000";
            this.textBoxConfigHash.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // labelConfigName
            // 
            this.labelConfigName.Location = new System.Drawing.Point(3, 52);
            this.labelConfigName.Name = "labelConfigName";
            this.labelConfigName.Size = new System.Drawing.Size(132, 23);
            this.labelConfigName.TabIndex = 6;
            this.labelConfigName.Text = "Configuration Name";
            this.labelConfigName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBoxConfigName
            // 
            this.flowLayoutPanelGlobals.SetFlowBreak(this.textBoxConfigName, true);
            this.textBoxConfigName.Location = new System.Drawing.Point(141, 55);
            this.textBoxConfigName.MaxLength = 12;
            this.textBoxConfigName.Name = "textBoxConfigName";
            this.textBoxConfigName.Size = new System.Drawing.Size(100, 20);
            this.textBoxConfigName.TabIndex = 7;
            this.textBoxConfigName.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxConfigName.Validating += new System.ComponentModel.CancelEventHandler(this.textBoxConfigName_Validating);
            // 
            // labelMotorCounter
            // 
            this.labelMotorCounter.Location = new System.Drawing.Point(3, 78);
            this.labelMotorCounter.Name = "labelMotorCounter";
            this.labelMotorCounter.Size = new System.Drawing.Size(132, 23);
            this.labelMotorCounter.TabIndex = 9;
            this.labelMotorCounter.Text = "Motor Counter";
            this.labelMotorCounter.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBoxMotorCounter
            // 
            this.textBoxMotorCounter.Enabled = false;
            this.flowLayoutPanelGlobals.SetFlowBreak(this.textBoxMotorCounter, true);
            this.textBoxMotorCounter.Location = new System.Drawing.Point(141, 81);
            this.textBoxMotorCounter.Name = "textBoxMotorCounter";
            this.textBoxMotorCounter.Size = new System.Drawing.Size(100, 20);
            this.textBoxMotorCounter.TabIndex = 10;
            this.textBoxMotorCounter.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // labelAlarmModifier
            // 
            this.labelAlarmModifier.Location = new System.Drawing.Point(3, 104);
            this.labelAlarmModifier.Name = "labelAlarmModifier";
            this.labelAlarmModifier.Size = new System.Drawing.Size(132, 23);
            this.labelAlarmModifier.TabIndex = 11;
            this.labelAlarmModifier.Text = "Alarm Modifier";
            this.labelAlarmModifier.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // numericUpDownAlarmModifier
            // 
            this.numericUpDownAlarmModifier.Location = new System.Drawing.Point(141, 107);
            this.numericUpDownAlarmModifier.Maximum = new decimal(new int[] {
            9,
            0,
            0,
            0});
            this.numericUpDownAlarmModifier.Name = "numericUpDownAlarmModifier";
            this.numericUpDownAlarmModifier.Size = new System.Drawing.Size(100, 20);
            this.numericUpDownAlarmModifier.TabIndex = 12;
            this.numericUpDownAlarmModifier.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // tabPageUsers
            // 
            this.tabPageUsers.AutoScroll = true;
            this.tabPageUsers.Controls.Add(this.tabControlUsers);
            this.tabPageUsers.ImageIndex = 14;
            this.tabPageUsers.Location = new System.Drawing.Point(4, 39);
            this.tabPageUsers.Name = "tabPageUsers";
            this.tabPageUsers.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageUsers.Size = new System.Drawing.Size(994, 393);
            this.tabPageUsers.TabIndex = 1;
            this.tabPageUsers.Text = "Users";
            this.tabPageUsers.UseVisualStyleBackColor = true;
            // 
            // tabControlUsers
            // 
            this.tabControlUsers.Controls.Add(this.tabPageUsersCommon);
            this.tabControlUsers.Controls.Add(this.tabPageUsersDualcode);
            this.tabControlUsers.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlUsers.Location = new System.Drawing.Point(3, 3);
            this.tabControlUsers.Name = "tabControlUsers";
            this.tabControlUsers.SelectedIndex = 0;
            this.tabControlUsers.Size = new System.Drawing.Size(988, 387);
            this.tabControlUsers.TabIndex = 1;
            // 
            // tabPageUsersCommon
            // 
            this.tabPageUsersCommon.Controls.Add(this.tableLayoutPanelUsers);
            this.tabPageUsersCommon.Location = new System.Drawing.Point(4, 22);
            this.tabPageUsersCommon.Name = "tabPageUsersCommon";
            this.tabPageUsersCommon.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageUsersCommon.Size = new System.Drawing.Size(980, 361);
            this.tabPageUsersCommon.TabIndex = 0;
            this.tabPageUsersCommon.Text = "Common";
            this.tabPageUsersCommon.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanelUsers
            // 
            this.tableLayoutPanelUsers.AutoScroll = true;
            this.tableLayoutPanelUsers.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Inset;
            this.tableLayoutPanelUsers.ColumnCount = 2;
            this.tableLayoutPanelUsers.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelUsers.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelUsers.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelUsers.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelUsers.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelUsers.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelUsers.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelUsers.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanelUsers.Name = "tableLayoutPanelUsers";
            this.tableLayoutPanelUsers.RowCount = 2;
            this.tableLayoutPanelUsers.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelUsers.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelUsers.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelUsers.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelUsers.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelUsers.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelUsers.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelUsers.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelUsers.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelUsers.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelUsers.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelUsers.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelUsers.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelUsers.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelUsers.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelUsers.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelUsers.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelUsers.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelUsers.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelUsers.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelUsers.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelUsers.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelUsers.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelUsers.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelUsers.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelUsers.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelUsers.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelUsers.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelUsers.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelUsers.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelUsers.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelUsers.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelUsers.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelUsers.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelUsers.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelUsers.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelUsers.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelUsers.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelUsers.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelUsers.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelUsers.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelUsers.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelUsers.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelUsers.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelUsers.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelUsers.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelUsers.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelUsers.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelUsers.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelUsers.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelUsers.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelUsers.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelUsers.Size = new System.Drawing.Size(974, 355);
            this.tableLayoutPanelUsers.TabIndex = 0;
            // 
            // tabPageUsersDualcode
            // 
            this.tabPageUsersDualcode.Controls.Add(this.tabControlUsersDualcode);
            this.tabPageUsersDualcode.Location = new System.Drawing.Point(4, 22);
            this.tabPageUsersDualcode.Name = "tabPageUsersDualcode";
            this.tabPageUsersDualcode.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageUsersDualcode.Size = new System.Drawing.Size(980, 361);
            this.tabPageUsersDualcode.TabIndex = 1;
            this.tabPageUsersDualcode.Text = "Dualcode";
            this.tabPageUsersDualcode.UseVisualStyleBackColor = true;
            // 
            // tabControlUsersDualcode
            // 
            this.tabControlUsersDualcode.Controls.Add(this.tabPageUsersDualcodeOpening);
            this.tabControlUsersDualcode.Controls.Add(this.tabPageUsersDualcodeUpload);
            this.tabControlUsersDualcode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlUsersDualcode.Location = new System.Drawing.Point(3, 3);
            this.tabControlUsersDualcode.Name = "tabControlUsersDualcode";
            this.tabControlUsersDualcode.SelectedIndex = 0;
            this.tabControlUsersDualcode.Size = new System.Drawing.Size(974, 355);
            this.tabControlUsersDualcode.TabIndex = 0;
            // 
            // tabPageUsersDualcodeOpening
            // 
            this.tabPageUsersDualcodeOpening.Controls.Add(this.tableLayoutPanelProfileRestrictionsDualcodeOpening);
            this.tabPageUsersDualcodeOpening.Location = new System.Drawing.Point(4, 22);
            this.tabPageUsersDualcodeOpening.Name = "tabPageUsersDualcodeOpening";
            this.tabPageUsersDualcodeOpening.Size = new System.Drawing.Size(966, 329);
            this.tabPageUsersDualcodeOpening.TabIndex = 0;
            this.tabPageUsersDualcodeOpening.Text = "Opening";
            this.tabPageUsersDualcodeOpening.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanelProfileRestrictionsDualcodeOpening
            // 
            this.tableLayoutPanelProfileRestrictionsDualcodeOpening.AutoScroll = true;
            this.tableLayoutPanelProfileRestrictionsDualcodeOpening.ColumnCount = 1;
            this.tableLayoutPanelProfileRestrictionsDualcodeOpening.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelProfileRestrictionsDualcodeOpening.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelProfileRestrictionsDualcodeOpening.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelProfileRestrictionsDualcodeOpening.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelProfileRestrictionsDualcodeOpening.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelProfileRestrictionsDualcodeOpening.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelProfileRestrictionsDualcodeOpening.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelProfileRestrictionsDualcodeOpening.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelProfileRestrictionsDualcodeOpening.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelProfileRestrictionsDualcodeOpening.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelProfileRestrictionsDualcodeOpening.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelProfileRestrictionsDualcodeOpening.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelProfileRestrictionsDualcodeOpening.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelProfileRestrictionsDualcodeOpening.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelProfileRestrictionsDualcodeOpening.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelProfileRestrictionsDualcodeOpening.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelProfileRestrictionsDualcodeOpening.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 21F));
            this.tableLayoutPanelProfileRestrictionsDualcodeOpening.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelProfileRestrictionsDualcodeOpening.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelProfileRestrictionsDualcodeOpening.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelProfileRestrictionsDualcodeOpening.Name = "tableLayoutPanelProfileRestrictionsDualcodeOpening";
            this.tableLayoutPanelProfileRestrictionsDualcodeOpening.RowCount = 1;
            this.tableLayoutPanelProfileRestrictionsDualcodeOpening.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelProfileRestrictionsDualcodeOpening.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelProfileRestrictionsDualcodeOpening.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 329F));
            this.tableLayoutPanelProfileRestrictionsDualcodeOpening.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 329F));
            this.tableLayoutPanelProfileRestrictionsDualcodeOpening.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 329F));
            this.tableLayoutPanelProfileRestrictionsDualcodeOpening.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 329F));
            this.tableLayoutPanelProfileRestrictionsDualcodeOpening.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 329F));
            this.tableLayoutPanelProfileRestrictionsDualcodeOpening.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 329F));
            this.tableLayoutPanelProfileRestrictionsDualcodeOpening.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 329F));
            this.tableLayoutPanelProfileRestrictionsDualcodeOpening.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 329F));
            this.tableLayoutPanelProfileRestrictionsDualcodeOpening.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 329F));
            this.tableLayoutPanelProfileRestrictionsDualcodeOpening.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 329F));
            this.tableLayoutPanelProfileRestrictionsDualcodeOpening.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 329F));
            this.tableLayoutPanelProfileRestrictionsDualcodeOpening.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 329F));
            this.tableLayoutPanelProfileRestrictionsDualcodeOpening.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 329F));
            this.tableLayoutPanelProfileRestrictionsDualcodeOpening.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 329F));
            this.tableLayoutPanelProfileRestrictionsDualcodeOpening.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 329F));
            this.tableLayoutPanelProfileRestrictionsDualcodeOpening.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 329F));
            this.tableLayoutPanelProfileRestrictionsDualcodeOpening.Size = new System.Drawing.Size(966, 329);
            this.tableLayoutPanelProfileRestrictionsDualcodeOpening.TabIndex = 0;
            // 
            // tabPageUsersDualcodeUpload
            // 
            this.tabPageUsersDualcodeUpload.Controls.Add(this.tableLayoutPanelProfileRestrictionsDualcodeUpload);
            this.tabPageUsersDualcodeUpload.Location = new System.Drawing.Point(4, 22);
            this.tabPageUsersDualcodeUpload.Name = "tabPageUsersDualcodeUpload";
            this.tabPageUsersDualcodeUpload.Size = new System.Drawing.Size(966, 329);
            this.tabPageUsersDualcodeUpload.TabIndex = 1;
            this.tabPageUsersDualcodeUpload.Text = "Upload";
            this.tabPageUsersDualcodeUpload.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanelProfileRestrictionsDualcodeUpload
            // 
            this.tableLayoutPanelProfileRestrictionsDualcodeUpload.AutoScroll = true;
            this.tableLayoutPanelProfileRestrictionsDualcodeUpload.ColumnCount = 1;
            this.tableLayoutPanelProfileRestrictionsDualcodeUpload.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelProfileRestrictionsDualcodeUpload.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelProfileRestrictionsDualcodeUpload.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelProfileRestrictionsDualcodeUpload.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelProfileRestrictionsDualcodeUpload.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelProfileRestrictionsDualcodeUpload.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelProfileRestrictionsDualcodeUpload.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelProfileRestrictionsDualcodeUpload.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelProfileRestrictionsDualcodeUpload.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelProfileRestrictionsDualcodeUpload.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelProfileRestrictionsDualcodeUpload.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelProfileRestrictionsDualcodeUpload.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelProfileRestrictionsDualcodeUpload.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelProfileRestrictionsDualcodeUpload.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelProfileRestrictionsDualcodeUpload.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelProfileRestrictionsDualcodeUpload.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelProfileRestrictionsDualcodeUpload.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 21F));
            this.tableLayoutPanelProfileRestrictionsDualcodeUpload.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelProfileRestrictionsDualcodeUpload.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelProfileRestrictionsDualcodeUpload.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelProfileRestrictionsDualcodeUpload.Name = "tableLayoutPanelProfileRestrictionsDualcodeUpload";
            this.tableLayoutPanelProfileRestrictionsDualcodeUpload.RowCount = 1;
            this.tableLayoutPanelProfileRestrictionsDualcodeUpload.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelProfileRestrictionsDualcodeUpload.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelProfileRestrictionsDualcodeUpload.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 329F));
            this.tableLayoutPanelProfileRestrictionsDualcodeUpload.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 329F));
            this.tableLayoutPanelProfileRestrictionsDualcodeUpload.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 329F));
            this.tableLayoutPanelProfileRestrictionsDualcodeUpload.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 329F));
            this.tableLayoutPanelProfileRestrictionsDualcodeUpload.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 329F));
            this.tableLayoutPanelProfileRestrictionsDualcodeUpload.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 329F));
            this.tableLayoutPanelProfileRestrictionsDualcodeUpload.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 329F));
            this.tableLayoutPanelProfileRestrictionsDualcodeUpload.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 329F));
            this.tableLayoutPanelProfileRestrictionsDualcodeUpload.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 329F));
            this.tableLayoutPanelProfileRestrictionsDualcodeUpload.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 329F));
            this.tableLayoutPanelProfileRestrictionsDualcodeUpload.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 329F));
            this.tableLayoutPanelProfileRestrictionsDualcodeUpload.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 329F));
            this.tableLayoutPanelProfileRestrictionsDualcodeUpload.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 329F));
            this.tableLayoutPanelProfileRestrictionsDualcodeUpload.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 329F));
            this.tableLayoutPanelProfileRestrictionsDualcodeUpload.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 329F));
            this.tableLayoutPanelProfileRestrictionsDualcodeUpload.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 329F));
            this.tableLayoutPanelProfileRestrictionsDualcodeUpload.Size = new System.Drawing.Size(966, 329);
            this.tableLayoutPanelProfileRestrictionsDualcodeUpload.TabIndex = 0;
            // 
            // tabPageProfiles
            // 
            this.tabPageProfiles.AutoScroll = true;
            this.tabPageProfiles.Controls.Add(this.tabControlProfiles);
            this.tabPageProfiles.ImageIndex = 13;
            this.tabPageProfiles.Location = new System.Drawing.Point(4, 39);
            this.tabPageProfiles.Name = "tabPageProfiles";
            this.tabPageProfiles.Size = new System.Drawing.Size(994, 393);
            this.tabPageProfiles.TabIndex = 2;
            this.tabPageProfiles.Text = "Profiles";
            this.tabPageProfiles.UseVisualStyleBackColor = true;
            // 
            // tabControlProfiles
            // 
            this.tabControlProfiles.Controls.Add(this.tabPageProperties);
            this.tabControlProfiles.Controls.Add(this.tabPageRights);
            this.tabControlProfiles.Controls.Add(this.tabPageRestrictions);
            this.tabControlProfiles.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlProfiles.Location = new System.Drawing.Point(0, 0);
            this.tabControlProfiles.Name = "tabControlProfiles";
            this.tabControlProfiles.SelectedIndex = 0;
            this.tabControlProfiles.Size = new System.Drawing.Size(994, 393);
            this.tabControlProfiles.TabIndex = 1;
            // 
            // tabPageProperties
            // 
            this.tabPageProperties.Controls.Add(this.tableLayoutPanelProfileProperties);
            this.tabPageProperties.Location = new System.Drawing.Point(4, 22);
            this.tabPageProperties.Name = "tabPageProperties";
            this.tabPageProperties.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageProperties.Size = new System.Drawing.Size(986, 367);
            this.tabPageProperties.TabIndex = 0;
            this.tabPageProperties.Text = "Properties";
            this.tabPageProperties.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanelProfileProperties
            // 
            this.tableLayoutPanelProfileProperties.AutoScroll = true;
            this.tableLayoutPanelProfileProperties.ColumnCount = 4;
            this.tableLayoutPanelProfileProperties.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelProfileProperties.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelProfileProperties.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelProfileProperties.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelProfileProperties.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelProfileProperties.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelProfileProperties.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelProfileProperties.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelProfileProperties.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanelProfileProperties.Name = "tableLayoutPanelProfileProperties";
            this.tableLayoutPanelProfileProperties.RowCount = 18;
            this.tableLayoutPanelProfileProperties.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelProfileProperties.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelProfileProperties.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelProfileProperties.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelProfileProperties.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelProfileProperties.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelProfileProperties.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelProfileProperties.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelProfileProperties.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelProfileProperties.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelProfileProperties.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelProfileProperties.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelProfileProperties.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelProfileProperties.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelProfileProperties.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelProfileProperties.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelProfileProperties.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelProfileProperties.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelProfileProperties.Size = new System.Drawing.Size(980, 361);
            this.tableLayoutPanelProfileProperties.TabIndex = 0;
            // 
            // tabPageRights
            // 
            this.tabPageRights.Controls.Add(this.tabControlProfileRights);
            this.tabPageRights.Location = new System.Drawing.Point(4, 22);
            this.tabPageRights.Name = "tabPageRights";
            this.tabPageRights.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageRights.Size = new System.Drawing.Size(986, 367);
            this.tabPageRights.TabIndex = 1;
            this.tabPageRights.Text = "Rights";
            this.tabPageRights.UseVisualStyleBackColor = true;
            // 
            // tabControlProfileRights
            // 
            this.tabControlProfileRights.Controls.Add(this.tabPageProfileRightsCommon);
            this.tabControlProfileRights.Controls.Add(this.tabPageProfilesAddUserAllowed);
            this.tabControlProfileRights.Controls.Add(this.tabPageProfilesActivateProfileAllowed);
            this.tabControlProfileRights.Controls.Add(this.tabPageProfileRightsUpload);
            this.tabControlProfileRights.Controls.Add(this.tabPageProfileRightsLifetime);
            this.tabControlProfileRights.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlProfileRights.Location = new System.Drawing.Point(3, 3);
            this.tabControlProfileRights.Name = "tabControlProfileRights";
            this.tabControlProfileRights.SelectedIndex = 0;
            this.tabControlProfileRights.Size = new System.Drawing.Size(980, 361);
            this.tabControlProfileRights.TabIndex = 1;
            // 
            // tabPageProfileRightsCommon
            // 
            this.tabPageProfileRightsCommon.AutoScroll = true;
            this.tabPageProfileRightsCommon.Controls.Add(this.tableLayoutPanelProfileRightsCommon);
            this.tabPageProfileRightsCommon.Location = new System.Drawing.Point(4, 22);
            this.tabPageProfileRightsCommon.Name = "tabPageProfileRightsCommon";
            this.tabPageProfileRightsCommon.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageProfileRightsCommon.Size = new System.Drawing.Size(972, 335);
            this.tabPageProfileRightsCommon.TabIndex = 0;
            this.tabPageProfileRightsCommon.Text = "Common";
            this.tabPageProfileRightsCommon.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanelProfileRightsCommon
            // 
            this.tableLayoutPanelProfileRightsCommon.AutoScroll = true;
            this.tableLayoutPanelProfileRightsCommon.ColumnCount = 1;
            this.tableLayoutPanelProfileRightsCommon.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelProfileRightsCommon.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelProfileRightsCommon.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanelProfileRightsCommon.Name = "tableLayoutPanelProfileRightsCommon";
            this.tableLayoutPanelProfileRightsCommon.RowCount = 1;
            this.tableLayoutPanelProfileRightsCommon.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelProfileRightsCommon.Size = new System.Drawing.Size(966, 329);
            this.tableLayoutPanelProfileRightsCommon.TabIndex = 0;
            // 
            // tabPageProfilesAddUserAllowed
            // 
            this.tabPageProfilesAddUserAllowed.AutoScroll = true;
            this.tabPageProfilesAddUserAllowed.Controls.Add(this.tableLayoutPanelProfileRightsAddUserAllowed);
            this.tabPageProfilesAddUserAllowed.Location = new System.Drawing.Point(4, 22);
            this.tabPageProfilesAddUserAllowed.Name = "tabPageProfilesAddUserAllowed";
            this.tabPageProfilesAddUserAllowed.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageProfilesAddUserAllowed.Size = new System.Drawing.Size(972, 335);
            this.tabPageProfilesAddUserAllowed.TabIndex = 1;
            this.tabPageProfilesAddUserAllowed.Text = "Add User ";
            this.tabPageProfilesAddUserAllowed.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanelProfileRightsAddUserAllowed
            // 
            this.tableLayoutPanelProfileRightsAddUserAllowed.AutoScroll = true;
            this.tableLayoutPanelProfileRightsAddUserAllowed.ColumnCount = 1;
            this.tableLayoutPanelProfileRightsAddUserAllowed.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelProfileRightsAddUserAllowed.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelProfileRightsAddUserAllowed.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelProfileRightsAddUserAllowed.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelProfileRightsAddUserAllowed.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelProfileRightsAddUserAllowed.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelProfileRightsAddUserAllowed.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelProfileRightsAddUserAllowed.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelProfileRightsAddUserAllowed.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelProfileRightsAddUserAllowed.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelProfileRightsAddUserAllowed.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelProfileRightsAddUserAllowed.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelProfileRightsAddUserAllowed.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelProfileRightsAddUserAllowed.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelProfileRightsAddUserAllowed.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelProfileRightsAddUserAllowed.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelProfileRightsAddUserAllowed.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 21F));
            this.tableLayoutPanelProfileRightsAddUserAllowed.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelProfileRightsAddUserAllowed.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelProfileRightsAddUserAllowed.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanelProfileRightsAddUserAllowed.Name = "tableLayoutPanelProfileRightsAddUserAllowed";
            this.tableLayoutPanelProfileRightsAddUserAllowed.RowCount = 1;
            this.tableLayoutPanelProfileRightsAddUserAllowed.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelProfileRightsAddUserAllowed.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelProfileRightsAddUserAllowed.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 329F));
            this.tableLayoutPanelProfileRightsAddUserAllowed.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 329F));
            this.tableLayoutPanelProfileRightsAddUserAllowed.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 329F));
            this.tableLayoutPanelProfileRightsAddUserAllowed.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 329F));
            this.tableLayoutPanelProfileRightsAddUserAllowed.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 329F));
            this.tableLayoutPanelProfileRightsAddUserAllowed.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 329F));
            this.tableLayoutPanelProfileRightsAddUserAllowed.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 329F));
            this.tableLayoutPanelProfileRightsAddUserAllowed.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 329F));
            this.tableLayoutPanelProfileRightsAddUserAllowed.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 329F));
            this.tableLayoutPanelProfileRightsAddUserAllowed.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 329F));
            this.tableLayoutPanelProfileRightsAddUserAllowed.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 329F));
            this.tableLayoutPanelProfileRightsAddUserAllowed.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 329F));
            this.tableLayoutPanelProfileRightsAddUserAllowed.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 329F));
            this.tableLayoutPanelProfileRightsAddUserAllowed.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 329F));
            this.tableLayoutPanelProfileRightsAddUserAllowed.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 329F));
            this.tableLayoutPanelProfileRightsAddUserAllowed.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 329F));
            this.tableLayoutPanelProfileRightsAddUserAllowed.Size = new System.Drawing.Size(966, 329);
            this.tableLayoutPanelProfileRightsAddUserAllowed.TabIndex = 0;
            // 
            // tabPageProfilesActivateProfileAllowed
            // 
            this.tabPageProfilesActivateProfileAllowed.AutoScroll = true;
            this.tabPageProfilesActivateProfileAllowed.Controls.Add(this.tableLayoutPanelProfileRightsActivateProfile);
            this.tabPageProfilesActivateProfileAllowed.Location = new System.Drawing.Point(4, 22);
            this.tabPageProfilesActivateProfileAllowed.Name = "tabPageProfilesActivateProfileAllowed";
            this.tabPageProfilesActivateProfileAllowed.Size = new System.Drawing.Size(972, 335);
            this.tabPageProfilesActivateProfileAllowed.TabIndex = 2;
            this.tabPageProfilesActivateProfileAllowed.Text = "Activate Profile";
            this.tabPageProfilesActivateProfileAllowed.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanelProfileRightsActivateProfile
            // 
            this.tableLayoutPanelProfileRightsActivateProfile.AutoScroll = true;
            this.tableLayoutPanelProfileRightsActivateProfile.ColumnCount = 1;
            this.tableLayoutPanelProfileRightsActivateProfile.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelProfileRightsActivateProfile.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelProfileRightsActivateProfile.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelProfileRightsActivateProfile.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelProfileRightsActivateProfile.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelProfileRightsActivateProfile.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelProfileRightsActivateProfile.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelProfileRightsActivateProfile.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelProfileRightsActivateProfile.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelProfileRightsActivateProfile.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelProfileRightsActivateProfile.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelProfileRightsActivateProfile.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelProfileRightsActivateProfile.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelProfileRightsActivateProfile.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelProfileRightsActivateProfile.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelProfileRightsActivateProfile.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelProfileRightsActivateProfile.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 21F));
            this.tableLayoutPanelProfileRightsActivateProfile.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelProfileRightsActivateProfile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelProfileRightsActivateProfile.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelProfileRightsActivateProfile.Name = "tableLayoutPanelProfileRightsActivateProfile";
            this.tableLayoutPanelProfileRightsActivateProfile.RowCount = 1;
            this.tableLayoutPanelProfileRightsActivateProfile.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelProfileRightsActivateProfile.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelProfileRightsActivateProfile.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 335F));
            this.tableLayoutPanelProfileRightsActivateProfile.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 335F));
            this.tableLayoutPanelProfileRightsActivateProfile.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 335F));
            this.tableLayoutPanelProfileRightsActivateProfile.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 335F));
            this.tableLayoutPanelProfileRightsActivateProfile.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 335F));
            this.tableLayoutPanelProfileRightsActivateProfile.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 335F));
            this.tableLayoutPanelProfileRightsActivateProfile.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 335F));
            this.tableLayoutPanelProfileRightsActivateProfile.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 335F));
            this.tableLayoutPanelProfileRightsActivateProfile.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 335F));
            this.tableLayoutPanelProfileRightsActivateProfile.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 335F));
            this.tableLayoutPanelProfileRightsActivateProfile.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 335F));
            this.tableLayoutPanelProfileRightsActivateProfile.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 335F));
            this.tableLayoutPanelProfileRightsActivateProfile.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 335F));
            this.tableLayoutPanelProfileRightsActivateProfile.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 335F));
            this.tableLayoutPanelProfileRightsActivateProfile.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 335F));
            this.tableLayoutPanelProfileRightsActivateProfile.Size = new System.Drawing.Size(972, 335);
            this.tableLayoutPanelProfileRightsActivateProfile.TabIndex = 0;
            // 
            // tabPageProfileRightsUpload
            // 
            this.tabPageProfileRightsUpload.AutoScroll = true;
            this.tabPageProfileRightsUpload.Controls.Add(this.tableLayoutPanelProfileRightsUpload);
            this.tabPageProfileRightsUpload.Location = new System.Drawing.Point(4, 22);
            this.tabPageProfileRightsUpload.Name = "tabPageProfileRightsUpload";
            this.tabPageProfileRightsUpload.Size = new System.Drawing.Size(972, 335);
            this.tabPageProfileRightsUpload.TabIndex = 3;
            this.tabPageProfileRightsUpload.Text = "Upload";
            this.tabPageProfileRightsUpload.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanelProfileRightsUpload
            // 
            this.tableLayoutPanelProfileRightsUpload.AutoScroll = true;
            this.tableLayoutPanelProfileRightsUpload.ColumnCount = 1;
            this.tableLayoutPanelProfileRightsUpload.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelProfileRightsUpload.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelProfileRightsUpload.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelProfileRightsUpload.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelProfileRightsUpload.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 21F));
            this.tableLayoutPanelProfileRightsUpload.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelProfileRightsUpload.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelProfileRightsUpload.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelProfileRightsUpload.Name = "tableLayoutPanelProfileRightsUpload";
            this.tableLayoutPanelProfileRightsUpload.RowCount = 1;
            this.tableLayoutPanelProfileRightsUpload.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelProfileRightsUpload.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelProfileRightsUpload.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 335F));
            this.tableLayoutPanelProfileRightsUpload.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 335F));
            this.tableLayoutPanelProfileRightsUpload.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 335F));
            this.tableLayoutPanelProfileRightsUpload.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 335F));
            this.tableLayoutPanelProfileRightsUpload.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 335F));
            this.tableLayoutPanelProfileRightsUpload.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 335F));
            this.tableLayoutPanelProfileRightsUpload.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 335F));
            this.tableLayoutPanelProfileRightsUpload.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 335F));
            this.tableLayoutPanelProfileRightsUpload.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 335F));
            this.tableLayoutPanelProfileRightsUpload.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 335F));
            this.tableLayoutPanelProfileRightsUpload.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 335F));
            this.tableLayoutPanelProfileRightsUpload.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 335F));
            this.tableLayoutPanelProfileRightsUpload.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 335F));
            this.tableLayoutPanelProfileRightsUpload.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 335F));
            this.tableLayoutPanelProfileRightsUpload.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 335F));
            this.tableLayoutPanelProfileRightsUpload.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 335F));
            this.tableLayoutPanelProfileRightsUpload.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 335F));
            this.tableLayoutPanelProfileRightsUpload.Size = new System.Drawing.Size(972, 335);
            this.tableLayoutPanelProfileRightsUpload.TabIndex = 0;
            // 
            // tabPageProfileRightsLifetime
            // 
            this.tabPageProfileRightsLifetime.Controls.Add(this.tableLayoutPanelProfileRightsCommonLifetime);
            this.tabPageProfileRightsLifetime.Location = new System.Drawing.Point(4, 22);
            this.tabPageProfileRightsLifetime.Name = "tabPageProfileRightsLifetime";
            this.tabPageProfileRightsLifetime.Size = new System.Drawing.Size(972, 335);
            this.tabPageProfileRightsLifetime.TabIndex = 4;
            this.tabPageProfileRightsLifetime.Text = "Expiration Settings";
            this.tabPageProfileRightsLifetime.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanelProfileRightsCommonLifetime
            // 
            this.tableLayoutPanelProfileRightsCommonLifetime.AutoScroll = true;
            this.tableLayoutPanelProfileRightsCommonLifetime.ColumnCount = 2;
            this.tableLayoutPanelProfileRightsCommonLifetime.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelProfileRightsCommonLifetime.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelProfileRightsCommonLifetime.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelProfileRightsCommonLifetime.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelProfileRightsCommonLifetime.Name = "tableLayoutPanelProfileRightsCommonLifetime";
            this.tableLayoutPanelProfileRightsCommonLifetime.RowCount = 2;
            this.tableLayoutPanelProfileRightsCommonLifetime.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelProfileRightsCommonLifetime.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelProfileRightsCommonLifetime.Size = new System.Drawing.Size(972, 335);
            this.tableLayoutPanelProfileRightsCommonLifetime.TabIndex = 0;
            // 
            // tabPageRestrictions
            // 
            this.tabPageRestrictions.Controls.Add(this.tabControlProfileRestrictions);
            this.tabPageRestrictions.Location = new System.Drawing.Point(4, 22);
            this.tabPageRestrictions.Name = "tabPageRestrictions";
            this.tabPageRestrictions.Size = new System.Drawing.Size(986, 367);
            this.tabPageRestrictions.TabIndex = 2;
            this.tabPageRestrictions.Text = "Restrictions";
            this.tabPageRestrictions.UseVisualStyleBackColor = true;
            // 
            // tabControlProfileRestrictions
            // 
            this.tabControlProfileRestrictions.Controls.Add(this.tabPageProfileRestrictionsCommon);
            this.tabControlProfileRestrictions.Controls.Add(this.tabPageProfileRestrictionsTimePrograms);
            this.tabControlProfileRestrictions.Controls.Add(this.tabPageProfileRestrictionsTimeDelay);
            this.tabControlProfileRestrictions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlProfileRestrictions.Location = new System.Drawing.Point(0, 0);
            this.tabControlProfileRestrictions.Name = "tabControlProfileRestrictions";
            this.tabControlProfileRestrictions.SelectedIndex = 0;
            this.tabControlProfileRestrictions.Size = new System.Drawing.Size(986, 367);
            this.tabControlProfileRestrictions.TabIndex = 0;
            // 
            // tabPageProfileRestrictionsCommon
            // 
            this.tabPageProfileRestrictionsCommon.AutoScroll = true;
            this.tabPageProfileRestrictionsCommon.Controls.Add(this.tableLayoutPanelProfileRestrictionsCommon);
            this.tabPageProfileRestrictionsCommon.Location = new System.Drawing.Point(4, 22);
            this.tabPageProfileRestrictionsCommon.Name = "tabPageProfileRestrictionsCommon";
            this.tabPageProfileRestrictionsCommon.Size = new System.Drawing.Size(978, 341);
            this.tabPageProfileRestrictionsCommon.TabIndex = 4;
            this.tabPageProfileRestrictionsCommon.Text = "Common";
            this.tabPageProfileRestrictionsCommon.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanelProfileRestrictionsCommon
            // 
            this.tableLayoutPanelProfileRestrictionsCommon.AutoScroll = true;
            this.tableLayoutPanelProfileRestrictionsCommon.ColumnCount = 1;
            this.tableLayoutPanelProfileRestrictionsCommon.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelProfileRestrictionsCommon.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelProfileRestrictionsCommon.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelProfileRestrictionsCommon.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelProfileRestrictionsCommon.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelProfileRestrictionsCommon.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 21F));
            this.tableLayoutPanelProfileRestrictionsCommon.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelProfileRestrictionsCommon.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelProfileRestrictionsCommon.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelProfileRestrictionsCommon.Name = "tableLayoutPanelProfileRestrictionsCommon";
            this.tableLayoutPanelProfileRestrictionsCommon.RowCount = 1;
            this.tableLayoutPanelProfileRestrictionsCommon.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelProfileRestrictionsCommon.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelProfileRestrictionsCommon.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 341F));
            this.tableLayoutPanelProfileRestrictionsCommon.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 341F));
            this.tableLayoutPanelProfileRestrictionsCommon.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 341F));
            this.tableLayoutPanelProfileRestrictionsCommon.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 341F));
            this.tableLayoutPanelProfileRestrictionsCommon.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 341F));
            this.tableLayoutPanelProfileRestrictionsCommon.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 341F));
            this.tableLayoutPanelProfileRestrictionsCommon.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 341F));
            this.tableLayoutPanelProfileRestrictionsCommon.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 341F));
            this.tableLayoutPanelProfileRestrictionsCommon.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 341F));
            this.tableLayoutPanelProfileRestrictionsCommon.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 341F));
            this.tableLayoutPanelProfileRestrictionsCommon.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 341F));
            this.tableLayoutPanelProfileRestrictionsCommon.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 341F));
            this.tableLayoutPanelProfileRestrictionsCommon.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 341F));
            this.tableLayoutPanelProfileRestrictionsCommon.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 341F));
            this.tableLayoutPanelProfileRestrictionsCommon.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 341F));
            this.tableLayoutPanelProfileRestrictionsCommon.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 341F));
            this.tableLayoutPanelProfileRestrictionsCommon.Size = new System.Drawing.Size(978, 341);
            this.tableLayoutPanelProfileRestrictionsCommon.TabIndex = 0;
            // 
            // tabPageProfileRestrictionsTimePrograms
            // 
            this.tabPageProfileRestrictionsTimePrograms.AutoScroll = true;
            this.tabPageProfileRestrictionsTimePrograms.Controls.Add(this.tableLayoutPanelProfileRestrictionsTimePrograms);
            this.tabPageProfileRestrictionsTimePrograms.Location = new System.Drawing.Point(4, 22);
            this.tabPageProfileRestrictionsTimePrograms.Name = "tabPageProfileRestrictionsTimePrograms";
            this.tabPageProfileRestrictionsTimePrograms.Size = new System.Drawing.Size(978, 341);
            this.tabPageProfileRestrictionsTimePrograms.TabIndex = 2;
            this.tabPageProfileRestrictionsTimePrograms.Text = "Time Programs";
            this.tabPageProfileRestrictionsTimePrograms.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanelProfileRestrictionsTimePrograms
            // 
            this.tableLayoutPanelProfileRestrictionsTimePrograms.AutoScroll = true;
            this.tableLayoutPanelProfileRestrictionsTimePrograms.ColumnCount = 1;
            this.tableLayoutPanelProfileRestrictionsTimePrograms.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelProfileRestrictionsTimePrograms.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelProfileRestrictionsTimePrograms.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelProfileRestrictionsTimePrograms.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelProfileRestrictionsTimePrograms.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 21F));
            this.tableLayoutPanelProfileRestrictionsTimePrograms.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelProfileRestrictionsTimePrograms.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelProfileRestrictionsTimePrograms.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelProfileRestrictionsTimePrograms.Name = "tableLayoutPanelProfileRestrictionsTimePrograms";
            this.tableLayoutPanelProfileRestrictionsTimePrograms.RowCount = 1;
            this.tableLayoutPanelProfileRestrictionsTimePrograms.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelProfileRestrictionsTimePrograms.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelProfileRestrictionsTimePrograms.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 341F));
            this.tableLayoutPanelProfileRestrictionsTimePrograms.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 341F));
            this.tableLayoutPanelProfileRestrictionsTimePrograms.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 341F));
            this.tableLayoutPanelProfileRestrictionsTimePrograms.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 341F));
            this.tableLayoutPanelProfileRestrictionsTimePrograms.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 341F));
            this.tableLayoutPanelProfileRestrictionsTimePrograms.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 341F));
            this.tableLayoutPanelProfileRestrictionsTimePrograms.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 341F));
            this.tableLayoutPanelProfileRestrictionsTimePrograms.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 341F));
            this.tableLayoutPanelProfileRestrictionsTimePrograms.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 341F));
            this.tableLayoutPanelProfileRestrictionsTimePrograms.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 341F));
            this.tableLayoutPanelProfileRestrictionsTimePrograms.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 341F));
            this.tableLayoutPanelProfileRestrictionsTimePrograms.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 341F));
            this.tableLayoutPanelProfileRestrictionsTimePrograms.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 341F));
            this.tableLayoutPanelProfileRestrictionsTimePrograms.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 341F));
            this.tableLayoutPanelProfileRestrictionsTimePrograms.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 341F));
            this.tableLayoutPanelProfileRestrictionsTimePrograms.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 341F));
            this.tableLayoutPanelProfileRestrictionsTimePrograms.Size = new System.Drawing.Size(978, 341);
            this.tableLayoutPanelProfileRestrictionsTimePrograms.TabIndex = 0;
            // 
            // tabPageProfileRestrictionsTimeDelay
            // 
            this.tabPageProfileRestrictionsTimeDelay.AutoScroll = true;
            this.tabPageProfileRestrictionsTimeDelay.Controls.Add(this.tableLayoutPanelProfileRestrictionsTimeDelay);
            this.tabPageProfileRestrictionsTimeDelay.Location = new System.Drawing.Point(4, 22);
            this.tabPageProfileRestrictionsTimeDelay.Name = "tabPageProfileRestrictionsTimeDelay";
            this.tabPageProfileRestrictionsTimeDelay.Size = new System.Drawing.Size(978, 341);
            this.tabPageProfileRestrictionsTimeDelay.TabIndex = 3;
            this.tabPageProfileRestrictionsTimeDelay.Text = "Time Delay";
            this.tabPageProfileRestrictionsTimeDelay.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanelProfileRestrictionsTimeDelay
            // 
            this.tableLayoutPanelProfileRestrictionsTimeDelay.AutoScroll = true;
            this.tableLayoutPanelProfileRestrictionsTimeDelay.ColumnCount = 1;
            this.tableLayoutPanelProfileRestrictionsTimeDelay.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelProfileRestrictionsTimeDelay.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelProfileRestrictionsTimeDelay.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelProfileRestrictionsTimeDelay.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 21F));
            this.tableLayoutPanelProfileRestrictionsTimeDelay.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelProfileRestrictionsTimeDelay.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelProfileRestrictionsTimeDelay.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelProfileRestrictionsTimeDelay.Name = "tableLayoutPanelProfileRestrictionsTimeDelay";
            this.tableLayoutPanelProfileRestrictionsTimeDelay.RowCount = 1;
            this.tableLayoutPanelProfileRestrictionsTimeDelay.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelProfileRestrictionsTimeDelay.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelProfileRestrictionsTimeDelay.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 341F));
            this.tableLayoutPanelProfileRestrictionsTimeDelay.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 341F));
            this.tableLayoutPanelProfileRestrictionsTimeDelay.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 341F));
            this.tableLayoutPanelProfileRestrictionsTimeDelay.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 341F));
            this.tableLayoutPanelProfileRestrictionsTimeDelay.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 341F));
            this.tableLayoutPanelProfileRestrictionsTimeDelay.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 341F));
            this.tableLayoutPanelProfileRestrictionsTimeDelay.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 341F));
            this.tableLayoutPanelProfileRestrictionsTimeDelay.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 341F));
            this.tableLayoutPanelProfileRestrictionsTimeDelay.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 341F));
            this.tableLayoutPanelProfileRestrictionsTimeDelay.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 341F));
            this.tableLayoutPanelProfileRestrictionsTimeDelay.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 341F));
            this.tableLayoutPanelProfileRestrictionsTimeDelay.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 341F));
            this.tableLayoutPanelProfileRestrictionsTimeDelay.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 341F));
            this.tableLayoutPanelProfileRestrictionsTimeDelay.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 341F));
            this.tableLayoutPanelProfileRestrictionsTimeDelay.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 341F));
            this.tableLayoutPanelProfileRestrictionsTimeDelay.Size = new System.Drawing.Size(978, 341);
            this.tableLayoutPanelProfileRestrictionsTimeDelay.TabIndex = 0;
            // 
            // imageListMain
            // 
            this.imageListMain.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListMain.ImageStream")));
            this.imageListMain.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListMain.Images.SetKeyName(0, "s_2_service.bmp");
            this.imageListMain.Images.SetKeyName(1, "s_8_benutzer_anlegen.bmp");
            this.imageListMain.Images.SetKeyName(2, "s_10_zeitverzoegerung.bmp");
            this.imageListMain.Images.SetKeyName(3, "s_14_i_o_aktivieren.bmp");
            this.imageListMain.Images.SetKeyName(4, "s_43_ibutton.bmp");
            this.imageListMain.Images.SetKeyName(5, "s_46_wochenprogramm.bmp");
            this.imageListMain.Images.SetKeyName(6, "s_4_sofortsperre.bmp");
            this.imageListMain.Images.SetKeyName(7, "s_7_profil_aktivieren.bmp");
            this.imageListMain.Images.SetKeyName(8, "s_16_tastatur_pruefen.bmp");
            this.imageListMain.Images.SetKeyName(9, "SommerWinter.BMP");
            this.imageListMain.Images.SetKeyName(10, "DS icon.BMP");
            this.imageListMain.Images.SetKeyName(11, "Global.bmp");
            this.imageListMain.Images.SetKeyName(12, "Lock Icon.BMP");
            this.imageListMain.Images.SetKeyName(13, "Profile.bmp");
            this.imageListMain.Images.SetKeyName(14, "Users.bmp");
            // 
            // tableLayoutPanelMain
            // 
            this.tableLayoutPanelMain.AutoScroll = true;
            this.tableLayoutPanelMain.AutoSize = true;
            this.tableLayoutPanelMain.ColumnCount = 2;
            this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelMain.Controls.Add(this.tabControlKeypadLock, 1, 2);
            this.tableLayoutPanelMain.Controls.Add(this.statusStripMain, 0, 4);
            this.tableLayoutPanelMain.Controls.Add(this.flowLayoutPanelMainActions, 0, 2);
            this.tableLayoutPanelMain.Controls.Add(this.menuStripMain, 0, 0);
            this.tableLayoutPanelMain.Controls.Add(this.linkLabelCurrentSoftwareLicense, 1, 1);
            this.tableLayoutPanelMain.Controls.Add(this.panelDummyFlowLayoutPanelBug1, 0, 3);
            this.tableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelMain.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelMain.Margin = new System.Windows.Forms.Padding(3, 3, 6, 3);
            this.tableLayoutPanelMain.Name = "tableLayoutPanelMain";
            this.tableLayoutPanelMain.RowCount = 5;
            this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 33F));
            this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelMain.Size = new System.Drawing.Size(1113, 566);
            this.tableLayoutPanelMain.TabIndex = 3;
            // 
            // tabControlKeypadLock
            // 
            this.tabControlKeypadLock.Controls.Add(this.tabPageGlobalKeypad);
            this.tabControlKeypadLock.Controls.Add(this.tabPageLock);
            this.tabControlKeypadLock.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlKeypadLock.ImageList = this.imageListMain;
            this.tabControlKeypadLock.Location = new System.Drawing.Point(92, 56);
            this.tabControlKeypadLock.Multiline = true;
            this.tabControlKeypadLock.Name = "tabControlKeypadLock";
            this.tableLayoutPanelMain.SetRowSpan(this.tabControlKeypadLock, 2);
            this.tabControlKeypadLock.SelectedIndex = 0;
            this.tabControlKeypadLock.Size = new System.Drawing.Size(1018, 487);
            this.tabControlKeypadLock.TabIndex = 8;
            // 
            // tabPageGlobalKeypad
            // 
            this.tabPageGlobalKeypad.Controls.Add(this.tabControlKeypad);
            this.tabPageGlobalKeypad.ImageKey = "DS icon.BMP";
            this.tabPageGlobalKeypad.Location = new System.Drawing.Point(4, 39);
            this.tabPageGlobalKeypad.Name = "tabPageGlobalKeypad";
            this.tabPageGlobalKeypad.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageGlobalKeypad.Size = new System.Drawing.Size(1010, 444);
            this.tabPageGlobalKeypad.TabIndex = 0;
            this.tabPageGlobalKeypad.Text = "Keypad";
            this.tabPageGlobalKeypad.UseVisualStyleBackColor = true;
            // 
            // tabControlKeypad
            // 
            this.tabControlKeypad.Controls.Add(this.tabPageKeypadIO);
            this.tabControlKeypad.Controls.Add(this.tabPageKeypadSettingsGlobal);
            this.tabControlKeypad.Controls.Add(this.tabPageKeypadTimePrograms);
            this.tabControlKeypad.Controls.Add(this.tabPageKeypadTimeDelays);
            this.tabControlKeypad.Controls.Add(this.tabPageKeypadTagIDs);
            this.tabControlKeypad.Controls.Add(this.tabPageKeypadDaysOn);
            this.tabControlKeypad.Controls.Add(this.tabPageKeypadDaysOff);
            this.tabControlKeypad.Controls.Add(this.tabPageKeypadDST);
            this.tabControlKeypad.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlKeypad.ImageList = this.imageListMain;
            this.tabControlKeypad.Location = new System.Drawing.Point(3, 3);
            this.tabControlKeypad.Name = "tabControlKeypad";
            this.tabControlKeypad.SelectedIndex = 0;
            this.tabControlKeypad.Size = new System.Drawing.Size(1004, 438);
            this.tabControlKeypad.TabIndex = 0;
            // 
            // tabPageKeypadIO
            // 
            this.tabPageKeypadIO.AutoScroll = true;
            this.tabPageKeypadIO.Controls.Add(this.tabControlIO);
            this.tabPageKeypadIO.ImageIndex = 3;
            this.tabPageKeypadIO.Location = new System.Drawing.Point(4, 39);
            this.tabPageKeypadIO.Name = "tabPageKeypadIO";
            this.tabPageKeypadIO.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageKeypadIO.Size = new System.Drawing.Size(996, 395);
            this.tabPageKeypadIO.TabIndex = 0;
            this.tabPageKeypadIO.UseVisualStyleBackColor = true;
            // 
            // tabControlIO
            // 
            this.tabControlIO.Controls.Add(this.tabPageIOLock0);
            this.tabControlIO.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlIO.Location = new System.Drawing.Point(3, 3);
            this.tabControlIO.Name = "tabControlIO";
            this.tabControlIO.SelectedIndex = 0;
            this.tabControlIO.Size = new System.Drawing.Size(990, 389);
            this.tabControlIO.TabIndex = 1;
            // 
            // tabPageIOLock0
            // 
            this.tabPageIOLock0.Controls.Add(this.tableLayoutPanelIOLock0);
            this.tabPageIOLock0.Location = new System.Drawing.Point(4, 22);
            this.tabPageIOLock0.Name = "tabPageIOLock0";
            this.tabPageIOLock0.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageIOLock0.Size = new System.Drawing.Size(982, 363);
            this.tabPageIOLock0.TabIndex = 0;
            this.tabPageIOLock0.Text = "Lock 0";
            this.tabPageIOLock0.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanelIOLock0
            // 
            this.tableLayoutPanelIOLock0.AutoScroll = true;
            this.tableLayoutPanelIOLock0.ColumnCount = 2;
            this.tableLayoutPanelIOLock0.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelIOLock0.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelIOLock0.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelIOLock0.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanelIOLock0.Name = "tableLayoutPanelIOLock0";
            this.tableLayoutPanelIOLock0.RowCount = 2;
            this.tableLayoutPanelIOLock0.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelIOLock0.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelIOLock0.Size = new System.Drawing.Size(976, 357);
            this.tableLayoutPanelIOLock0.TabIndex = 1;
            // 
            // tabPageKeypadSettingsGlobal
            // 
            this.tabPageKeypadSettingsGlobal.Controls.Add(this.flowLayoutPanelKeypadSettingsMain);
            this.tabPageKeypadSettingsGlobal.ImageIndex = 8;
            this.tabPageKeypadSettingsGlobal.Location = new System.Drawing.Point(4, 39);
            this.tabPageKeypadSettingsGlobal.Name = "tabPageKeypadSettingsGlobal";
            this.tabPageKeypadSettingsGlobal.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageKeypadSettingsGlobal.Size = new System.Drawing.Size(996, 395);
            this.tabPageKeypadSettingsGlobal.TabIndex = 1;
            this.tabPageKeypadSettingsGlobal.UseVisualStyleBackColor = true;
            // 
            // flowLayoutPanelKeypadSettingsMain
            // 
            this.flowLayoutPanelKeypadSettingsMain.AutoScroll = true;
            this.flowLayoutPanelKeypadSettingsMain.Controls.Add(this.groupBoxKeypadSettingsConfiguration);
            this.flowLayoutPanelKeypadSettingsMain.Controls.Add(this.groupBoxKeypadSettingsLockSpecific);
            this.flowLayoutPanelKeypadSettingsMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanelKeypadSettingsMain.Location = new System.Drawing.Point(3, 3);
            this.flowLayoutPanelKeypadSettingsMain.Name = "flowLayoutPanelKeypadSettingsMain";
            this.flowLayoutPanelKeypadSettingsMain.Size = new System.Drawing.Size(990, 389);
            this.flowLayoutPanelKeypadSettingsMain.TabIndex = 1;
            // 
            // groupBoxKeypadSettingsConfiguration
            // 
            this.groupBoxKeypadSettingsConfiguration.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxKeypadSettingsConfiguration.Controls.Add(this.flowLayoutPanelKeypadSettings);
            this.flowLayoutPanelKeypadSettingsMain.SetFlowBreak(this.groupBoxKeypadSettingsConfiguration, true);
            this.groupBoxKeypadSettingsConfiguration.Location = new System.Drawing.Point(3, 3);
            this.groupBoxKeypadSettingsConfiguration.Name = "groupBoxKeypadSettingsConfiguration";
            this.groupBoxKeypadSettingsConfiguration.Size = new System.Drawing.Size(843, 289);
            this.groupBoxKeypadSettingsConfiguration.TabIndex = 4;
            this.groupBoxKeypadSettingsConfiguration.TabStop = false;
            this.groupBoxKeypadSettingsConfiguration.Text = "Configuration";
            // 
            // flowLayoutPanelKeypadSettings
            // 
            this.flowLayoutPanelKeypadSettings.AutoScroll = true;
            this.flowLayoutPanelKeypadSettings.Controls.Add(this.checkBoxKeypadSettingLoopAddresses);
            this.flowLayoutPanelKeypadSettings.Controls.Add(this.checkBoxKeypadSettingDefinedOpenCloseSequence);
            this.flowLayoutPanelKeypadSettings.Controls.Add(this.checkBoxKeypadSettingDayNightLocking);
            this.flowLayoutPanelKeypadSettings.Controls.Add(this.checkBoxKeypadSettingOpeningResponsibility);
            this.flowLayoutPanelKeypadSettings.Controls.Add(this.checkBoxKeypadSettingOpeningResponsibilityReset);
            this.flowLayoutPanelKeypadSettings.Controls.Add(this.checkBoxKeypadSettingIsMasterKeypad);
            this.flowLayoutPanelKeypadSettings.Controls.Add(this.groupBoxKeypadSettingsParallelMode);
            this.flowLayoutPanelKeypadSettings.Controls.Add(this.labelKeypadSettingUnsecuredAlarmDelay);
            this.flowLayoutPanelKeypadSettings.Controls.Add(this.numericUpDownKeypadSettingUnsecuredAlarmDelay);
            this.flowLayoutPanelKeypadSettings.Controls.Add(this.checkBoxKeypadSettingUnsecuredAlarmDelayActive);
            this.flowLayoutPanelKeypadSettings.Controls.Add(this.checkBoxKeypadSettingTDDualMode);
            this.flowLayoutPanelKeypadSettings.Controls.Add(this.checkBoxKeypadSettingRedundancyCheck);
            this.flowLayoutPanelKeypadSettings.Controls.Add(this.labelKeypadSettingInputTimeout);
            this.flowLayoutPanelKeypadSettings.Controls.Add(this.numericUpDownKeypadSettingInputTimeout);
            this.flowLayoutPanelKeypadSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanelKeypadSettings.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanelKeypadSettings.Location = new System.Drawing.Point(3, 16);
            this.flowLayoutPanelKeypadSettings.Name = "flowLayoutPanelKeypadSettings";
            this.flowLayoutPanelKeypadSettings.Size = new System.Drawing.Size(837, 270);
            this.flowLayoutPanelKeypadSettings.TabIndex = 0;
            // 
            // checkBoxKeypadSettingLoopAddresses
            // 
            this.checkBoxKeypadSettingLoopAddresses.AutoSize = true;
            this.checkBoxKeypadSettingLoopAddresses.Location = new System.Drawing.Point(3, 3);
            this.checkBoxKeypadSettingLoopAddresses.Name = "checkBoxKeypadSettingLoopAddresses";
            this.checkBoxKeypadSettingLoopAddresses.Size = new System.Drawing.Size(102, 17);
            this.checkBoxKeypadSettingLoopAddresses.TabIndex = 0;
            this.checkBoxKeypadSettingLoopAddresses.Text = "Loop Addresses";
            this.checkBoxKeypadSettingLoopAddresses.UseVisualStyleBackColor = true;
            this.checkBoxKeypadSettingLoopAddresses.CheckStateChanged += new System.EventHandler(this.checkBoxKeypadSettingLoopAddresses_CheckStateChanged);
            // 
            // checkBoxKeypadSettingDefinedOpenCloseSequence
            // 
            this.checkBoxKeypadSettingDefinedOpenCloseSequence.AutoSize = true;
            this.checkBoxKeypadSettingDefinedOpenCloseSequence.Location = new System.Drawing.Point(3, 26);
            this.checkBoxKeypadSettingDefinedOpenCloseSequence.Name = "checkBoxKeypadSettingDefinedOpenCloseSequence";
            this.checkBoxKeypadSettingDefinedOpenCloseSequence.Size = new System.Drawing.Size(173, 17);
            this.checkBoxKeypadSettingDefinedOpenCloseSequence.TabIndex = 4;
            this.checkBoxKeypadSettingDefinedOpenCloseSequence.Text = "Defined Open Close Sequence";
            this.checkBoxKeypadSettingDefinedOpenCloseSequence.UseVisualStyleBackColor = true;
            // 
            // checkBoxKeypadSettingDayNightLocking
            // 
            this.checkBoxKeypadSettingDayNightLocking.AutoSize = true;
            this.checkBoxKeypadSettingDayNightLocking.Location = new System.Drawing.Point(3, 49);
            this.checkBoxKeypadSettingDayNightLocking.Name = "checkBoxKeypadSettingDayNightLocking";
            this.checkBoxKeypadSettingDayNightLocking.Size = new System.Drawing.Size(116, 17);
            this.checkBoxKeypadSettingDayNightLocking.TabIndex = 1;
            this.checkBoxKeypadSettingDayNightLocking.Text = "Day/Night Locking";
            this.checkBoxKeypadSettingDayNightLocking.UseVisualStyleBackColor = true;
            // 
            // checkBoxKeypadSettingOpeningResponsibility
            // 
            this.checkBoxKeypadSettingOpeningResponsibility.AutoSize = true;
            this.checkBoxKeypadSettingOpeningResponsibility.Location = new System.Drawing.Point(3, 72);
            this.checkBoxKeypadSettingOpeningResponsibility.Name = "checkBoxKeypadSettingOpeningResponsibility";
            this.checkBoxKeypadSettingOpeningResponsibility.Size = new System.Drawing.Size(133, 17);
            this.checkBoxKeypadSettingOpeningResponsibility.TabIndex = 8;
            this.checkBoxKeypadSettingOpeningResponsibility.Text = "Opening Responsibility";
            this.checkBoxKeypadSettingOpeningResponsibility.UseVisualStyleBackColor = true;
            // 
            // checkBoxKeypadSettingOpeningResponsibilityReset
            // 
            this.checkBoxKeypadSettingOpeningResponsibilityReset.AutoSize = true;
            this.checkBoxKeypadSettingOpeningResponsibilityReset.Location = new System.Drawing.Point(3, 95);
            this.checkBoxKeypadSettingOpeningResponsibilityReset.Name = "checkBoxKeypadSettingOpeningResponsibilityReset";
            this.checkBoxKeypadSettingOpeningResponsibilityReset.Size = new System.Drawing.Size(164, 17);
            this.checkBoxKeypadSettingOpeningResponsibilityReset.TabIndex = 9;
            this.checkBoxKeypadSettingOpeningResponsibilityReset.Text = "Opening Responsibility Reset";
            this.checkBoxKeypadSettingOpeningResponsibilityReset.UseVisualStyleBackColor = true;
            // 
            // checkBoxKeypadSettingIsMasterKeypad
            // 
            this.checkBoxKeypadSettingIsMasterKeypad.AutoSize = true;
            this.checkBoxKeypadSettingIsMasterKeypad.Location = new System.Drawing.Point(3, 118);
            this.checkBoxKeypadSettingIsMasterKeypad.Name = "checkBoxKeypadSettingIsMasterKeypad";
            this.checkBoxKeypadSettingIsMasterKeypad.Size = new System.Drawing.Size(97, 17);
            this.checkBoxKeypadSettingIsMasterKeypad.TabIndex = 2;
            this.checkBoxKeypadSettingIsMasterKeypad.Text = "Master Keypad";
            this.checkBoxKeypadSettingIsMasterKeypad.UseVisualStyleBackColor = true;
            // 
            // groupBoxKeypadSettingsParallelMode
            // 
            this.groupBoxKeypadSettingsParallelMode.Controls.Add(this.flowLayoutPanelKeypadSettingsParallelMode);
            this.flowLayoutPanelKeypadSettings.SetFlowBreak(this.groupBoxKeypadSettingsParallelMode, true);
            this.groupBoxKeypadSettingsParallelMode.Location = new System.Drawing.Point(3, 148);
            this.groupBoxKeypadSettingsParallelMode.Margin = new System.Windows.Forms.Padding(3, 10, 3, 3);
            this.groupBoxKeypadSettingsParallelMode.Name = "groupBoxKeypadSettingsParallelMode";
            this.groupBoxKeypadSettingsParallelMode.Size = new System.Drawing.Size(200, 100);
            this.groupBoxKeypadSettingsParallelMode.TabIndex = 5;
            this.groupBoxKeypadSettingsParallelMode.TabStop = false;
            this.groupBoxKeypadSettingsParallelMode.Text = "Parallel Mode";
            // 
            // flowLayoutPanelKeypadSettingsParallelMode
            // 
            this.flowLayoutPanelKeypadSettingsParallelMode.Controls.Add(this.checkBoxKeypadSettingsParallelModeChannelA);
            this.flowLayoutPanelKeypadSettingsParallelMode.Controls.Add(this.checkBoxKeypadSettingsParallelModeChanelB);
            this.flowLayoutPanelKeypadSettingsParallelMode.Controls.Add(this.checkBoxKeypadSettingsParallelModeUserSync);
            this.flowLayoutPanelKeypadSettingsParallelMode.Controls.Add(this.checkBoxKeypadSettingsParallelModeLoopAddresses);
            this.flowLayoutPanelKeypadSettingsParallelMode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanelKeypadSettingsParallelMode.Location = new System.Drawing.Point(3, 16);
            this.flowLayoutPanelKeypadSettingsParallelMode.Name = "flowLayoutPanelKeypadSettingsParallelMode";
            this.flowLayoutPanelKeypadSettingsParallelMode.Size = new System.Drawing.Size(194, 81);
            this.flowLayoutPanelKeypadSettingsParallelMode.TabIndex = 0;
            // 
            // checkBoxKeypadSettingsParallelModeChannelA
            // 
            this.checkBoxKeypadSettingsParallelModeChannelA.AutoSize = true;
            this.checkBoxKeypadSettingsParallelModeChannelA.Location = new System.Drawing.Point(3, 3);
            this.checkBoxKeypadSettingsParallelModeChannelA.Name = "checkBoxKeypadSettingsParallelModeChannelA";
            this.checkBoxKeypadSettingsParallelModeChannelA.Size = new System.Drawing.Size(75, 17);
            this.checkBoxKeypadSettingsParallelModeChannelA.TabIndex = 0;
            this.checkBoxKeypadSettingsParallelModeChannelA.Text = "Channel A";
            this.checkBoxKeypadSettingsParallelModeChannelA.UseVisualStyleBackColor = true;
            this.checkBoxKeypadSettingsParallelModeChannelA.CheckStateChanged += new System.EventHandler(this.ParallelModeEnabled_CheckStateChanged);
            // 
            // checkBoxKeypadSettingsParallelModeChanelB
            // 
            this.checkBoxKeypadSettingsParallelModeChanelB.AutoSize = true;
            this.flowLayoutPanelKeypadSettingsParallelMode.SetFlowBreak(this.checkBoxKeypadSettingsParallelModeChanelB, true);
            this.checkBoxKeypadSettingsParallelModeChanelB.Location = new System.Drawing.Point(84, 3);
            this.checkBoxKeypadSettingsParallelModeChanelB.Name = "checkBoxKeypadSettingsParallelModeChanelB";
            this.checkBoxKeypadSettingsParallelModeChanelB.Size = new System.Drawing.Size(75, 17);
            this.checkBoxKeypadSettingsParallelModeChanelB.TabIndex = 1;
            this.checkBoxKeypadSettingsParallelModeChanelB.Text = "Channel B";
            this.checkBoxKeypadSettingsParallelModeChanelB.UseVisualStyleBackColor = true;
            this.checkBoxKeypadSettingsParallelModeChanelB.CheckStateChanged += new System.EventHandler(this.ParallelModeEnabled_CheckStateChanged);
            // 
            // checkBoxKeypadSettingsParallelModeUserSync
            // 
            this.checkBoxKeypadSettingsParallelModeUserSync.AutoSize = true;
            this.checkBoxKeypadSettingsParallelModeUserSync.Enabled = false;
            this.checkBoxKeypadSettingsParallelModeUserSync.Location = new System.Drawing.Point(3, 26);
            this.checkBoxKeypadSettingsParallelModeUserSync.Name = "checkBoxKeypadSettingsParallelModeUserSync";
            this.checkBoxKeypadSettingsParallelModeUserSync.Size = new System.Drawing.Size(126, 17);
            this.checkBoxKeypadSettingsParallelModeUserSync.TabIndex = 2;
            this.checkBoxKeypadSettingsParallelModeUserSync.Text = "User Synchronization";
            this.checkBoxKeypadSettingsParallelModeUserSync.UseVisualStyleBackColor = true;
            // 
            // checkBoxKeypadSettingsParallelModeLoopAddresses
            // 
            this.checkBoxKeypadSettingsParallelModeLoopAddresses.AutoSize = true;
            this.checkBoxKeypadSettingsParallelModeLoopAddresses.Enabled = false;
            this.checkBoxKeypadSettingsParallelModeLoopAddresses.Location = new System.Drawing.Point(3, 49);
            this.checkBoxKeypadSettingsParallelModeLoopAddresses.Name = "checkBoxKeypadSettingsParallelModeLoopAddresses";
            this.checkBoxKeypadSettingsParallelModeLoopAddresses.Size = new System.Drawing.Size(140, 17);
            this.checkBoxKeypadSettingsParallelModeLoopAddresses.TabIndex = 3;
            this.checkBoxKeypadSettingsParallelModeLoopAddresses.Text = "Automatic Lock Change";
            this.checkBoxKeypadSettingsParallelModeLoopAddresses.UseVisualStyleBackColor = true;
            this.checkBoxKeypadSettingsParallelModeLoopAddresses.CheckStateChanged += new System.EventHandler(this.checkBoxKeypadSettingsParallelModeLoopAddresses_CheckStateChanged);
            // 
            // labelKeypadSettingUnsecuredAlarmDelay
            // 
            this.labelKeypadSettingUnsecuredAlarmDelay.AutoSize = true;
            this.labelKeypadSettingUnsecuredAlarmDelay.Location = new System.Drawing.Point(209, 0);
            this.labelKeypadSettingUnsecuredAlarmDelay.Name = "labelKeypadSettingUnsecuredAlarmDelay";
            this.labelKeypadSettingUnsecuredAlarmDelay.Size = new System.Drawing.Size(167, 13);
            this.labelKeypadSettingUnsecuredAlarmDelay.TabIndex = 11;
            this.labelKeypadSettingUnsecuredAlarmDelay.Text = "Unsecured Alarm Delay (seconds)";
            // 
            // numericUpDownKeypadSettingUnsecuredAlarmDelay
            // 
            this.numericUpDownKeypadSettingUnsecuredAlarmDelay.Location = new System.Drawing.Point(209, 16);
            this.numericUpDownKeypadSettingUnsecuredAlarmDelay.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numericUpDownKeypadSettingUnsecuredAlarmDelay.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numericUpDownKeypadSettingUnsecuredAlarmDelay.Name = "numericUpDownKeypadSettingUnsecuredAlarmDelay";
            this.numericUpDownKeypadSettingUnsecuredAlarmDelay.Size = new System.Drawing.Size(120, 20);
            this.numericUpDownKeypadSettingUnsecuredAlarmDelay.TabIndex = 10;
            this.numericUpDownKeypadSettingUnsecuredAlarmDelay.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericUpDownKeypadSettingUnsecuredAlarmDelay.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // checkBoxKeypadSettingUnsecuredAlarmDelayActive
            // 
            this.checkBoxKeypadSettingUnsecuredAlarmDelayActive.AutoSize = true;
            this.checkBoxKeypadSettingUnsecuredAlarmDelayActive.Location = new System.Drawing.Point(209, 42);
            this.checkBoxKeypadSettingUnsecuredAlarmDelayActive.Name = "checkBoxKeypadSettingUnsecuredAlarmDelayActive";
            this.checkBoxKeypadSettingUnsecuredAlarmDelayActive.Size = new System.Drawing.Size(140, 17);
            this.checkBoxKeypadSettingUnsecuredAlarmDelayActive.TabIndex = 12;
            this.checkBoxKeypadSettingUnsecuredAlarmDelayActive.Text = "Unsecured Alarm Active";
            this.checkBoxKeypadSettingUnsecuredAlarmDelayActive.UseVisualStyleBackColor = true;
            // 
            // checkBoxKeypadSettingTDDualMode
            // 
            this.checkBoxKeypadSettingTDDualMode.AutoSize = true;
            this.checkBoxKeypadSettingTDDualMode.Location = new System.Drawing.Point(209, 65);
            this.checkBoxKeypadSettingTDDualMode.Name = "checkBoxKeypadSettingTDDualMode";
            this.checkBoxKeypadSettingTDDualMode.Size = new System.Drawing.Size(96, 17);
            this.checkBoxKeypadSettingTDDualMode.TabIndex = 13;
            this.checkBoxKeypadSettingTDDualMode.Text = "TD Dual Mode";
            this.checkBoxKeypadSettingTDDualMode.UseVisualStyleBackColor = true;
            // 
            // checkBoxKeypadSettingRedundancyCheck
            // 
            this.checkBoxKeypadSettingRedundancyCheck.AutoSize = true;
            this.checkBoxKeypadSettingRedundancyCheck.Location = new System.Drawing.Point(209, 88);
            this.checkBoxKeypadSettingRedundancyCheck.Name = "checkBoxKeypadSettingRedundancyCheck";
            this.checkBoxKeypadSettingRedundancyCheck.Size = new System.Drawing.Size(121, 17);
            this.checkBoxKeypadSettingRedundancyCheck.TabIndex = 14;
            this.checkBoxKeypadSettingRedundancyCheck.Text = "Redundancy Check";
            this.checkBoxKeypadSettingRedundancyCheck.UseVisualStyleBackColor = true;
            // 
            // labelKeypadSettingInputTimeout
            // 
            this.labelKeypadSettingInputTimeout.AutoSize = true;
            this.labelKeypadSettingInputTimeout.Location = new System.Drawing.Point(209, 118);
            this.labelKeypadSettingInputTimeout.Margin = new System.Windows.Forms.Padding(3, 10, 3, 0);
            this.labelKeypadSettingInputTimeout.Name = "labelKeypadSettingInputTimeout";
            this.labelKeypadSettingInputTimeout.Size = new System.Drawing.Size(143, 13);
            this.labelKeypadSettingInputTimeout.TabIndex = 7;
            this.labelKeypadSettingInputTimeout.Text = "Timeout Input Unit (seconds)";
            // 
            // numericUpDownKeypadSettingInputTimeout
            // 
            this.numericUpDownKeypadSettingInputTimeout.Location = new System.Drawing.Point(209, 134);
            this.numericUpDownKeypadSettingInputTimeout.Maximum = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.numericUpDownKeypadSettingInputTimeout.Minimum = new decimal(new int[] {
            8,
            0,
            0,
            0});
            this.numericUpDownKeypadSettingInputTimeout.Name = "numericUpDownKeypadSettingInputTimeout";
            this.numericUpDownKeypadSettingInputTimeout.Size = new System.Drawing.Size(108, 20);
            this.numericUpDownKeypadSettingInputTimeout.TabIndex = 6;
            this.numericUpDownKeypadSettingInputTimeout.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericUpDownKeypadSettingInputTimeout.Value = new decimal(new int[] {
            8,
            0,
            0,
            0});
            // 
            // groupBoxKeypadSettingsLockSpecific
            // 
            this.groupBoxKeypadSettingsLockSpecific.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxKeypadSettingsLockSpecific.Controls.Add(this.tabControlKeypadSettingsLockSpecifics);
            this.groupBoxKeypadSettingsLockSpecific.Location = new System.Drawing.Point(3, 298);
            this.groupBoxKeypadSettingsLockSpecific.Name = "groupBoxKeypadSettingsLockSpecific";
            this.groupBoxKeypadSettingsLockSpecific.Size = new System.Drawing.Size(843, 190);
            this.groupBoxKeypadSettingsLockSpecific.TabIndex = 5;
            this.groupBoxKeypadSettingsLockSpecific.TabStop = false;
            this.groupBoxKeypadSettingsLockSpecific.Text = "Lock Specifics";
            // 
            // tabControlKeypadSettingsLockSpecifics
            // 
            this.tabControlKeypadSettingsLockSpecifics.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlKeypadSettingsLockSpecifics.Location = new System.Drawing.Point(3, 16);
            this.tabControlKeypadSettingsLockSpecifics.Name = "tabControlKeypadSettingsLockSpecifics";
            this.tabControlKeypadSettingsLockSpecifics.SelectedIndex = 0;
            this.tabControlKeypadSettingsLockSpecifics.Size = new System.Drawing.Size(837, 171);
            this.tabControlKeypadSettingsLockSpecifics.TabIndex = 0;
            // 
            // tabPageKeypadTimePrograms
            // 
            this.tabPageKeypadTimePrograms.Controls.Add(this.tableLayoutPanelTimePrograms);
            this.tabPageKeypadTimePrograms.ImageIndex = 5;
            this.tabPageKeypadTimePrograms.Location = new System.Drawing.Point(4, 39);
            this.tabPageKeypadTimePrograms.Name = "tabPageKeypadTimePrograms";
            this.tabPageKeypadTimePrograms.Size = new System.Drawing.Size(996, 395);
            this.tabPageKeypadTimePrograms.TabIndex = 8;
            this.tabPageKeypadTimePrograms.Text = "Time Programs";
            this.tabPageKeypadTimePrograms.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanelTimePrograms
            // 
            this.tableLayoutPanelTimePrograms.AutoScroll = true;
            this.tableLayoutPanelTimePrograms.ColumnCount = 2;
            this.tableLayoutPanelTimePrograms.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelTimePrograms.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelTimePrograms.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelTimePrograms.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelTimePrograms.Name = "tableLayoutPanelTimePrograms";
            this.tableLayoutPanelTimePrograms.RowCount = 2;
            this.tableLayoutPanelTimePrograms.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelTimePrograms.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelTimePrograms.Size = new System.Drawing.Size(996, 395);
            this.tableLayoutPanelTimePrograms.TabIndex = 2;
            // 
            // tabPageKeypadTimeDelays
            // 
            this.tabPageKeypadTimeDelays.Controls.Add(this.tableLayoutPanelTimeDelays);
            this.tabPageKeypadTimeDelays.ImageIndex = 2;
            this.tabPageKeypadTimeDelays.Location = new System.Drawing.Point(4, 39);
            this.tabPageKeypadTimeDelays.Name = "tabPageKeypadTimeDelays";
            this.tabPageKeypadTimeDelays.Size = new System.Drawing.Size(996, 395);
            this.tabPageKeypadTimeDelays.TabIndex = 9;
            this.tabPageKeypadTimeDelays.Text = "Time Delay";
            this.tabPageKeypadTimeDelays.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanelTimeDelays
            // 
            this.tableLayoutPanelTimeDelays.AutoScroll = true;
            this.tableLayoutPanelTimeDelays.ColumnCount = 2;
            this.tableLayoutPanelTimeDelays.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelTimeDelays.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelTimeDelays.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelTimeDelays.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelTimeDelays.Name = "tableLayoutPanelTimeDelays";
            this.tableLayoutPanelTimeDelays.RowCount = 2;
            this.tableLayoutPanelTimeDelays.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelTimeDelays.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelTimeDelays.Size = new System.Drawing.Size(996, 395);
            this.tableLayoutPanelTimeDelays.TabIndex = 0;
            // 
            // tabPageKeypadTagIDs
            // 
            this.tabPageKeypadTagIDs.Controls.Add(this.tableLayoutPanelTagIDs);
            this.tabPageKeypadTagIDs.ImageIndex = 4;
            this.tabPageKeypadTagIDs.Location = new System.Drawing.Point(4, 39);
            this.tabPageKeypadTagIDs.Name = "tabPageKeypadTagIDs";
            this.tabPageKeypadTagIDs.Size = new System.Drawing.Size(996, 395);
            this.tabPageKeypadTagIDs.TabIndex = 10;
            this.tabPageKeypadTagIDs.Text = "Tag IDs";
            this.tabPageKeypadTagIDs.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanelTagIDs
            // 
            this.tableLayoutPanelTagIDs.AutoScroll = true;
            this.tableLayoutPanelTagIDs.ColumnCount = 2;
            this.tableLayoutPanelTagIDs.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelTagIDs.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelTagIDs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelTagIDs.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelTagIDs.Name = "tableLayoutPanelTagIDs";
            this.tableLayoutPanelTagIDs.RowCount = 2;
            this.tableLayoutPanelTagIDs.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelTagIDs.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelTagIDs.Size = new System.Drawing.Size(996, 395);
            this.tableLayoutPanelTagIDs.TabIndex = 0;
            // 
            // tabPageKeypadDaysOn
            // 
            this.tabPageKeypadDaysOn.Controls.Add(this.tableLayoutPanelDaysOn);
            this.tabPageKeypadDaysOn.Location = new System.Drawing.Point(4, 39);
            this.tabPageKeypadDaysOn.Name = "tabPageKeypadDaysOn";
            this.tabPageKeypadDaysOn.Size = new System.Drawing.Size(996, 395);
            this.tabPageKeypadDaysOn.TabIndex = 11;
            this.tabPageKeypadDaysOn.Text = "Days On";
            this.tabPageKeypadDaysOn.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanelDaysOn
            // 
            this.tableLayoutPanelDaysOn.AutoScroll = true;
            this.tableLayoutPanelDaysOn.ColumnCount = 2;
            this.tableLayoutPanelDaysOn.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelDaysOn.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelDaysOn.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelDaysOn.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelDaysOn.Name = "tableLayoutPanelDaysOn";
            this.tableLayoutPanelDaysOn.RowCount = 2;
            this.tableLayoutPanelDaysOn.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelDaysOn.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelDaysOn.Size = new System.Drawing.Size(996, 395);
            this.tableLayoutPanelDaysOn.TabIndex = 0;
            // 
            // tabPageKeypadDaysOff
            // 
            this.tabPageKeypadDaysOff.Controls.Add(this.tableLayoutPanelDaysOff);
            this.tabPageKeypadDaysOff.ImageIndex = 6;
            this.tabPageKeypadDaysOff.Location = new System.Drawing.Point(4, 39);
            this.tabPageKeypadDaysOff.Name = "tabPageKeypadDaysOff";
            this.tabPageKeypadDaysOff.Size = new System.Drawing.Size(996, 395);
            this.tabPageKeypadDaysOff.TabIndex = 12;
            this.tabPageKeypadDaysOff.Text = "DaysOff";
            this.tabPageKeypadDaysOff.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanelDaysOff
            // 
            this.tableLayoutPanelDaysOff.AutoScroll = true;
            this.tableLayoutPanelDaysOff.ColumnCount = 2;
            this.tableLayoutPanelDaysOff.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelDaysOff.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelDaysOff.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelDaysOff.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelDaysOff.Name = "tableLayoutPanelDaysOff";
            this.tableLayoutPanelDaysOff.RowCount = 2;
            this.tableLayoutPanelDaysOff.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelDaysOff.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelDaysOff.Size = new System.Drawing.Size(996, 395);
            this.tableLayoutPanelDaysOff.TabIndex = 0;
            // 
            // tabPageKeypadDST
            // 
            this.tabPageKeypadDST.Controls.Add(this.flowLayoutPanelDST);
            this.tabPageKeypadDST.ImageIndex = 9;
            this.tabPageKeypadDST.Location = new System.Drawing.Point(4, 39);
            this.tabPageKeypadDST.Name = "tabPageKeypadDST";
            this.tabPageKeypadDST.Size = new System.Drawing.Size(996, 395);
            this.tabPageKeypadDST.TabIndex = 13;
            this.tabPageKeypadDST.Text = "DST";
            this.tabPageKeypadDST.UseVisualStyleBackColor = true;
            // 
            // flowLayoutPanelDST
            // 
            this.flowLayoutPanelDST.AutoScroll = true;
            this.flowLayoutPanelDST.Controls.Add(this.checkBoxDSTEnabled);
            this.flowLayoutPanelDST.Controls.Add(this.checkBoxDSTSummerWinter);
            this.flowLayoutPanelDST.Controls.Add(this.checkBoxDSTWinterSummer);
            this.flowLayoutPanelDST.Controls.Add(this.checkBoxDSTSummerWinterNext);
            this.flowLayoutPanelDST.Controls.Add(this.checkBoxDSTNorthernHemisphere);
            this.flowLayoutPanelDST.Controls.Add(this.numericUpDownDSTBaseYear);
            this.flowLayoutPanelDST.Controls.Add(this.checkBoxDSTUpdateTable);
            this.flowLayoutPanelDST.Controls.Add(this.tableLayoutPanelDST);
            this.flowLayoutPanelDST.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanelDST.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanelDST.Name = "flowLayoutPanelDST";
            this.flowLayoutPanelDST.Size = new System.Drawing.Size(996, 395);
            this.flowLayoutPanelDST.TabIndex = 1;
            // 
            // checkBoxDSTEnabled
            // 
            this.checkBoxDSTEnabled.AutoSize = true;
            this.flowLayoutPanelDST.SetFlowBreak(this.checkBoxDSTEnabled, true);
            this.checkBoxDSTEnabled.Location = new System.Drawing.Point(3, 3);
            this.checkBoxDSTEnabled.Name = "checkBoxDSTEnabled";
            this.checkBoxDSTEnabled.Size = new System.Drawing.Size(SYSTEM_OVERVIEW_ITEM_MAX_HEIGHT, 17);
            this.checkBoxDSTEnabled.TabIndex = 0;
            this.checkBoxDSTEnabled.Text = "DST Enabled";
            this.checkBoxDSTEnabled.UseVisualStyleBackColor = true;
            // 
            // checkBoxDSTSummerWinter
            // 
            this.checkBoxDSTSummerWinter.AutoSize = true;
            this.flowLayoutPanelDST.SetFlowBreak(this.checkBoxDSTSummerWinter, true);
            this.checkBoxDSTSummerWinter.Location = new System.Drawing.Point(3, 26);
            this.checkBoxDSTSummerWinter.Name = "checkBoxDSTSummerWinter";
            this.checkBoxDSTSummerWinter.Size = new System.Drawing.Size(104, 17);
            this.checkBoxDSTSummerWinter.TabIndex = 1;
            this.checkBoxDSTSummerWinter.Text = "Summer->Winter";
            this.checkBoxDSTSummerWinter.UseVisualStyleBackColor = true;
            // 
            // checkBoxDSTWinterSummer
            // 
            this.checkBoxDSTWinterSummer.AutoSize = true;
            this.flowLayoutPanelDST.SetFlowBreak(this.checkBoxDSTWinterSummer, true);
            this.checkBoxDSTWinterSummer.Location = new System.Drawing.Point(3, 49);
            this.checkBoxDSTWinterSummer.Name = "checkBoxDSTWinterSummer";
            this.checkBoxDSTWinterSummer.Size = new System.Drawing.Size(104, 17);
            this.checkBoxDSTWinterSummer.TabIndex = 2;
            this.checkBoxDSTWinterSummer.Text = "Winter->Summer";
            this.checkBoxDSTWinterSummer.UseVisualStyleBackColor = true;
            // 
            // checkBoxDSTSummerWinterNext
            // 
            this.checkBoxDSTSummerWinterNext.AutoSize = true;
            this.flowLayoutPanelDST.SetFlowBreak(this.checkBoxDSTSummerWinterNext, true);
            this.checkBoxDSTSummerWinterNext.Location = new System.Drawing.Point(3, 72);
            this.checkBoxDSTSummerWinterNext.Name = "checkBoxDSTSummerWinterNext";
            this.checkBoxDSTSummerWinterNext.Size = new System.Drawing.Size(125, 17);
            this.checkBoxDSTSummerWinterNext.TabIndex = 3;
            this.checkBoxDSTSummerWinterNext.Text = "Summer/Winter Next";
            this.checkBoxDSTSummerWinterNext.UseVisualStyleBackColor = true;
            // 
            // checkBoxDSTNorthernHemisphere
            // 
            this.checkBoxDSTNorthernHemisphere.AutoSize = true;
            this.flowLayoutPanelDST.SetFlowBreak(this.checkBoxDSTNorthernHemisphere, true);
            this.checkBoxDSTNorthernHemisphere.Location = new System.Drawing.Point(3, 95);
            this.checkBoxDSTNorthernHemisphere.Name = "checkBoxDSTNorthernHemisphere";
            this.checkBoxDSTNorthernHemisphere.Size = new System.Drawing.Size(126, 17);
            this.checkBoxDSTNorthernHemisphere.TabIndex = 4;
            this.checkBoxDSTNorthernHemisphere.Text = "Northern Hemisphere";
            this.checkBoxDSTNorthernHemisphere.UseVisualStyleBackColor = true;
            // 
            // numericUpDownDSTBaseYear
            // 
            this.numericUpDownDSTBaseYear.Location = new System.Drawing.Point(3, 121);
            this.numericUpDownDSTBaseYear.Maximum = new decimal(new int[] {
            2255,
            0,
            0,
            0});
            this.numericUpDownDSTBaseYear.Minimum = new decimal(new int[] {
            2000,
            0,
            0,
            0});
            this.numericUpDownDSTBaseYear.Name = "numericUpDownDSTBaseYear";
            this.numericUpDownDSTBaseYear.Size = new System.Drawing.Size(47, 20);
            this.numericUpDownDSTBaseYear.TabIndex = 5;
            this.numericUpDownDSTBaseYear.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericUpDownDSTBaseYear.Value = new decimal(new int[] {
            2000,
            0,
            0,
            0});
            this.numericUpDownDSTBaseYear.ValueChanged += new System.EventHandler(this.numericUpDownDSTBaseYear_ValueChanged);
            // 
            // checkBoxDSTUpdateTable
            // 
            this.checkBoxDSTUpdateTable.AutoSize = true;
            this.flowLayoutPanelDST.SetFlowBreak(this.checkBoxDSTUpdateTable, true);
            this.checkBoxDSTUpdateTable.Location = new System.Drawing.Point(56, 121);
            this.checkBoxDSTUpdateTable.Name = "checkBoxDSTUpdateTable";
            this.checkBoxDSTUpdateTable.Size = new System.Drawing.Size(61, 17);
            this.checkBoxDSTUpdateTable.TabIndex = 6;
            this.checkBoxDSTUpdateTable.Text = "Update";
            this.checkBoxDSTUpdateTable.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanelDST
            // 
            this.tableLayoutPanelDST.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanelDST.AutoSize = true;
            this.tableLayoutPanelDST.ColumnCount = 2;
            this.tableLayoutPanelDST.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelDST.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelDST.Location = new System.Drawing.Point(3, 147);
            this.tableLayoutPanelDST.Name = "tableLayoutPanelDST";
            this.tableLayoutPanelDST.RowCount = 2;
            this.tableLayoutPanelDST.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelDST.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelDST.Size = new System.Drawing.Size(0, 0);
            this.tableLayoutPanelDST.TabIndex = 0;
            // 
            // tabPageLock
            // 
            this.tabPageLock.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tabPageLock.Controls.Add(this.tabControlMain);
            this.tabPageLock.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabPageLock.ImageIndex = 12;
            this.tabPageLock.Location = new System.Drawing.Point(4, 39);
            this.tabPageLock.Name = "tabPageLock";
            this.tabPageLock.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageLock.Size = new System.Drawing.Size(1010, 444);
            this.tabPageLock.TabIndex = 1;
            this.tabPageLock.Text = "Lock";
            this.tabPageLock.UseVisualStyleBackColor = true;
            // 
            // statusStripMain
            // 
            this.tableLayoutPanelMain.SetColumnSpan(this.statusStripMain, 2);
            this.statusStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabelDallasKeyID,
            this.toolStripProgressBarMain});
            this.statusStripMain.Location = new System.Drawing.Point(0, 546);
            this.statusStripMain.Name = "statusStripMain";
            this.statusStripMain.Size = new System.Drawing.Size(1113, 20);
            this.statusStripMain.TabIndex = 5;
            this.statusStripMain.Text = "statusStrip1";
            // 
            // toolStripStatusLabelDallasKeyID
            // 
            this.toolStripStatusLabelDallasKeyID.Name = "toolStripStatusLabelDallasKeyID";
            this.toolStripStatusLabelDallasKeyID.Size = new System.Drawing.Size(33, 15);
            this.toolStripStatusLabelDallasKeyID.Text = "DKID";
            // 
            // toolStripProgressBarMain
            // 
            this.toolStripProgressBarMain.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripProgressBarMain.Name = "toolStripProgressBarMain";
            this.toolStripProgressBarMain.Size = new System.Drawing.Size(100, 14);
            // 
            // flowLayoutPanelMainActions
            // 
            this.flowLayoutPanelMainActions.AutoSize = true;
            this.flowLayoutPanelMainActions.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanelMainActions.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.flowLayoutPanelMainActions.Controls.Add(this.buttonUploadConfig);
            this.flowLayoutPanelMainActions.Controls.Add(this.buttonDownloadConfig);
            this.flowLayoutPanelMainActions.Controls.Add(this.buttonUSBConn);
            this.flowLayoutPanelMainActions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanelMainActions.Location = new System.Drawing.Point(3, 56);
            this.flowLayoutPanelMainActions.Name = "flowLayoutPanelMainActions";
            this.flowLayoutPanelMainActions.Size = new System.Drawing.Size(83, 212);
            this.flowLayoutPanelMainActions.TabIndex = 3;
            // 
            // buttonUploadConfig
            // 
            this.buttonUploadConfig.AutoSize = true;
            this.flowLayoutPanelMainActions.SetFlowBreak(this.buttonUploadConfig, true);
            this.buttonUploadConfig.Image = ((System.Drawing.Image)(resources.GetObject("buttonUploadConfig.Image")));
            this.buttonUploadConfig.Location = new System.Drawing.Point(3, 3);
            this.buttonUploadConfig.Name = "buttonUploadConfig";
            this.buttonUploadConfig.Size = new System.Drawing.Size(75, 64);
            this.buttonUploadConfig.TabIndex = 1;
            this.buttonUploadConfig.UseVisualStyleBackColor = true;
            this.buttonUploadConfig.Click += new System.EventHandler(this.buttonUploadConfig_Click);
            // 
            // buttonUSBConn
            // 
            this.buttonUSBConn.Image = ((System.Drawing.Image)(resources.GetObject("buttonUSBConn.Image")));
            this.buttonUSBConn.Location = new System.Drawing.Point(3, 143);
            this.buttonUSBConn.Name = "buttonUSBConn";
            this.buttonUSBConn.Size = new System.Drawing.Size(75, 64);
            this.buttonUSBConn.TabIndex = 3;
            this.buttonUSBConn.UseVisualStyleBackColor = true;
            this.buttonUSBConn.Click += new System.EventHandler(this.buttonUSBConn_Click);
            // 
            // menuStripMain
            // 
            this.tableLayoutPanelMain.SetColumnSpan(this.menuStripMain, 2);
            this.menuStripMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.menuStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemFile,
            this.iButtonToolStripMenuItem,
            this.toolStripMenuItemCOMSelection,
            this.aboutToolStripMenuItem});
            this.menuStripMain.Location = new System.Drawing.Point(0, 0);
            this.menuStripMain.Name = "menuStripMain";
            this.menuStripMain.Size = new System.Drawing.Size(1113, 20);
            this.menuStripMain.TabIndex = 4;
            this.menuStripMain.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.menuStripMain_ItemClicked);
            // 
            // toolStripMenuItemFile
            // 
            this.toolStripMenuItemFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemOpenConfig,
            this.toolStripMenuItemSaveConfig,
            this.toolStripSeparator1,
            this.toolStripMenuItemExitApp});
            this.toolStripMenuItemFile.Name = "toolStripMenuItemFile";
            this.toolStripMenuItemFile.Size = new System.Drawing.Size(37, 16);
            this.toolStripMenuItemFile.Text = "&File";
            // 
            // toolStripMenuItemOpenConfig
            // 
            this.toolStripMenuItemOpenConfig.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemOpenConfiguration,
            this.toolStripMenuItemOpenXMLMetadata});
            this.toolStripMenuItemOpenConfig.Name = "toolStripMenuItemOpenConfig";
            this.toolStripMenuItemOpenConfig.Size = new System.Drawing.Size(103, 22);
            this.toolStripMenuItemOpenConfig.Text = "&Open";
            // 
            // toolStripMenuItemOpenConfiguration
            // 
            this.toolStripMenuItemOpenConfiguration.Name = "toolStripMenuItemOpenConfiguration";
            this.toolStripMenuItemOpenConfiguration.Size = new System.Drawing.Size(148, 22);
            this.toolStripMenuItemOpenConfiguration.Text = "Configuration";
            this.toolStripMenuItemOpenConfiguration.Click += new System.EventHandler(this.toolStripMenuItemOpenConfiguration_Click);
            // 
            // toolStripMenuItemOpenXMLMetadata
            // 
            this.toolStripMenuItemOpenXMLMetadata.Name = "toolStripMenuItemOpenXMLMetadata";
            this.toolStripMenuItemOpenXMLMetadata.Size = new System.Drawing.Size(148, 22);
            this.toolStripMenuItemOpenXMLMetadata.Text = "Metadata";
            this.toolStripMenuItemOpenXMLMetadata.Click += new System.EventHandler(this.toolStripMenuItemOpenXMLMetadata_Click);
            // 
            // toolStripMenuItemSaveConfig
            // 
            this.toolStripMenuItemSaveConfig.Name = "toolStripMenuItemSaveConfig";
            this.toolStripMenuItemSaveConfig.Size = new System.Drawing.Size(103, 22);
            this.toolStripMenuItemSaveConfig.Text = "&Save";
            this.toolStripMenuItemSaveConfig.Click += new System.EventHandler(this.toolStripMenuItemSaveConfig_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(100, 6);
            // 
            // toolStripMenuItemExitApp
            // 
            this.toolStripMenuItemExitApp.Name = "toolStripMenuItemExitApp";
            this.toolStripMenuItemExitApp.Size = new System.Drawing.Size(103, 22);
            this.toolStripMenuItemExitApp.Text = "Exit";
            this.toolStripMenuItemExitApp.Click += new System.EventHandler(this.toolStripMenuItemExitApp_Click);
            // 
            // iButtonToolStripMenuItem
            // 
            this.iButtonToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemIButtonConnect,
            this.toolStripMenuItemIButtonUseForTransfer,
            this.toolStripMenuItemIButtonTargetLockRestriction});
            this.iButtonToolStripMenuItem.Name = "iButtonToolStripMenuItem";
            this.iButtonToolStripMenuItem.Size = new System.Drawing.Size(58, 16);
            this.iButtonToolStripMenuItem.Text = "&iButton";
            // 
            // toolStripMenuItemIButtonConnect
            // 
            this.toolStripMenuItemIButtonConnect.Name = "toolStripMenuItemIButtonConnect";
            this.toolStripMenuItemIButtonConnect.Size = new System.Drawing.Size(194, 22);
            this.toolStripMenuItemIButtonConnect.Text = "&Connect";
            this.toolStripMenuItemIButtonConnect.Click += new System.EventHandler(this.connectToolStripMenuItem_Click);
            // 
            // toolStripMenuItemIButtonUseForTransfer
            // 
            this.toolStripMenuItemIButtonUseForTransfer.Checked = true;
            this.toolStripMenuItemIButtonUseForTransfer.CheckOnClick = true;
            this.toolStripMenuItemIButtonUseForTransfer.CheckState = System.Windows.Forms.CheckState.Checked;
            this.toolStripMenuItemIButtonUseForTransfer.Name = "toolStripMenuItemIButtonUseForTransfer";
            this.toolStripMenuItemIButtonUseForTransfer.Size = new System.Drawing.Size(194, 22);
            this.toolStripMenuItemIButtonUseForTransfer.Text = "Use For Transfer";
            this.toolStripMenuItemIButtonUseForTransfer.Click += new System.EventHandler(this.toolStripMenuItemIButtonUseForTransfer_Click);
            // 
            // toolStripMenuItemIButtonTargetLockRestriction
            // 
            this.toolStripMenuItemIButtonTargetLockRestriction.Checked = true;
            this.toolStripMenuItemIButtonTargetLockRestriction.CheckState = System.Windows.Forms.CheckState.Checked;
            this.toolStripMenuItemIButtonTargetLockRestriction.Name = "toolStripMenuItemIButtonTargetLockRestriction";
            this.toolStripMenuItemIButtonTargetLockRestriction.Size = new System.Drawing.Size(194, 22);
            this.toolStripMenuItemIButtonTargetLockRestriction.Text = "Target Lock Restriction";
            this.toolStripMenuItemIButtonTargetLockRestriction.Click += new System.EventHandler(this.targetLockRestrictionToolStripMenuItem_Click);
            // 
            // toolStripMenuItemCOMSelection
            // 
            this.toolStripMenuItemCOMSelection.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemCOMSelectCOM,
            this.toolStripMenuItemCOMSyncRTC});
            this.toolStripMenuItemCOMSelection.Name = "toolStripMenuItemCOMSelection";
            this.toolStripMenuItemCOMSelection.Size = new System.Drawing.Size(47, 16);
            this.toolStripMenuItemCOMSelection.Text = "&COM";
            // 
            // toolStripMenuItemCOMSelectCOM
            // 
            this.toolStripMenuItemCOMSelectCOM.Name = "toolStripMenuItemCOMSelectCOM";
            this.toolStripMenuItemCOMSelectCOM.Size = new System.Drawing.Size(203, 22);
            this.toolStripMenuItemCOMSelectCOM.Text = "Select COM";
            this.toolStripMenuItemCOMSelectCOM.Click += new System.EventHandler(this.toolStripMenuItemCOMSelectCOM_Click);
            // 
            // toolStripMenuItemCOMSyncRTC
            // 
            this.toolStripMenuItemCOMSyncRTC.CheckOnClick = true;
            this.toolStripMenuItemCOMSyncRTC.Name = "toolStripMenuItemCOMSyncRTC";
            this.toolStripMenuItemCOMSyncRTC.Size = new System.Drawing.Size(203, 22);
            this.toolStripMenuItemCOMSyncRTC.Text = "Synchronize RTC to local";
            this.toolStripMenuItemCOMSyncRTC.Click += new System.EventHandler(this.toolStripMenuItemCOMSyncRTC_Click);
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(52, 16);
            this.aboutToolStripMenuItem.Text = "About";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // linkLabelCurrentSoftwareLicense
            // 
            this.linkLabelCurrentSoftwareLicense.ActiveLinkColor = System.Drawing.Color.White;
            this.linkLabelCurrentSoftwareLicense.AutoSize = true;
            this.linkLabelCurrentSoftwareLicense.BackColor = System.Drawing.Color.MidnightBlue;
            this.linkLabelCurrentSoftwareLicense.Dock = System.Windows.Forms.DockStyle.Fill;
            this.linkLabelCurrentSoftwareLicense.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.linkLabelCurrentSoftwareLicense.ForeColor = System.Drawing.Color.White;
            this.linkLabelCurrentSoftwareLicense.LinkColor = System.Drawing.Color.White;
            this.linkLabelCurrentSoftwareLicense.Location = new System.Drawing.Point(92, 20);
            this.linkLabelCurrentSoftwareLicense.Name = "linkLabelCurrentSoftwareLicense";
            this.linkLabelCurrentSoftwareLicense.Size = new System.Drawing.Size(1018, 33);
            this.linkLabelCurrentSoftwareLicense.TabIndex = 6;
            this.linkLabelCurrentSoftwareLicense.TabStop = true;
            this.linkLabelCurrentSoftwareLicense.Text = "NONE";
            this.linkLabelCurrentSoftwareLicense.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panelDummyFlowLayoutPanelBug1
            // 
            this.panelDummyFlowLayoutPanelBug1.AutoSize = true;
            this.panelDummyFlowLayoutPanelBug1.Controls.Add(this.flowLayoutPanelSystemOverview);
            this.panelDummyFlowLayoutPanelBug1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelDummyFlowLayoutPanelBug1.Location = new System.Drawing.Point(3, 274);
            this.panelDummyFlowLayoutPanelBug1.Name = "panelDummyFlowLayoutPanelBug1";
            this.panelDummyFlowLayoutPanelBug1.Size = new System.Drawing.Size(83, 269);
            this.panelDummyFlowLayoutPanelBug1.TabIndex = 9;
            // 
            // flowLayoutPanelSystemOverview
            // 
            this.flowLayoutPanelSystemOverview.AutoScroll = true;
            this.flowLayoutPanelSystemOverview.AutoSize = true;
            this.flowLayoutPanelSystemOverview.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanelSystemOverview.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.flowLayoutPanelSystemOverview.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanelSystemOverview.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanelSystemOverview.Name = "flowLayoutPanelSystemOverview";
            this.flowLayoutPanelSystemOverview.Size = new System.Drawing.Size(83, 269);
            this.flowLayoutPanelSystemOverview.TabIndex = 7;
            // 
            // Main
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1113, 566);
            this.Controls.Add(this.tableLayoutPanelMain);
            this.DoubleBuffered = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Main";
            this.Text = "Renvetia Lanrevia Select";
            this.Load += new System.EventHandler(this.Main_Load);
            this.tabControlMain.ResumeLayout(false);
            this.tabPageGlobal.ResumeLayout(false);
            this.flowLayoutPanelGlobals.ResumeLayout(false);
            this.flowLayoutPanelGlobals.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownAlarmModifier)).EndInit();
            this.tabPageUsers.ResumeLayout(false);
            this.tabControlUsers.ResumeLayout(false);
            this.tabPageUsersCommon.ResumeLayout(false);
            this.tabPageUsersDualcode.ResumeLayout(false);
            this.tabControlUsersDualcode.ResumeLayout(false);
            this.tabPageUsersDualcodeOpening.ResumeLayout(false);
            this.tabPageUsersDualcodeUpload.ResumeLayout(false);
            this.tabPageProfiles.ResumeLayout(false);
            this.tabControlProfiles.ResumeLayout(false);
            this.tabPageProperties.ResumeLayout(false);
            this.tabPageRights.ResumeLayout(false);
            this.tabControlProfileRights.ResumeLayout(false);
            this.tabPageProfileRightsCommon.ResumeLayout(false);
            this.tabPageProfilesAddUserAllowed.ResumeLayout(false);
            this.tabPageProfilesActivateProfileAllowed.ResumeLayout(false);
            this.tabPageProfileRightsUpload.ResumeLayout(false);
            this.tabPageProfileRightsLifetime.ResumeLayout(false);
            this.tabPageRestrictions.ResumeLayout(false);
            this.tabControlProfileRestrictions.ResumeLayout(false);
            this.tabPageProfileRestrictionsCommon.ResumeLayout(false);
            this.tabPageProfileRestrictionsTimePrograms.ResumeLayout(false);
            this.tabPageProfileRestrictionsTimeDelay.ResumeLayout(false);
            this.tableLayoutPanelMain.ResumeLayout(false);
            this.tableLayoutPanelMain.PerformLayout();
            this.tabControlKeypadLock.ResumeLayout(false);
            this.tabPageGlobalKeypad.ResumeLayout(false);
            this.tabControlKeypad.ResumeLayout(false);
            this.tabPageKeypadIO.ResumeLayout(false);
            this.tabControlIO.ResumeLayout(false);
            this.tabPageIOLock0.ResumeLayout(false);
            this.tabPageKeypadSettingsGlobal.ResumeLayout(false);
            this.flowLayoutPanelKeypadSettingsMain.ResumeLayout(false);
            this.groupBoxKeypadSettingsConfiguration.ResumeLayout(false);
            this.flowLayoutPanelKeypadSettings.ResumeLayout(false);
            this.flowLayoutPanelKeypadSettings.PerformLayout();
            this.groupBoxKeypadSettingsParallelMode.ResumeLayout(false);
            this.flowLayoutPanelKeypadSettingsParallelMode.ResumeLayout(false);
            this.flowLayoutPanelKeypadSettingsParallelMode.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownKeypadSettingUnsecuredAlarmDelay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownKeypadSettingInputTimeout)).EndInit();
            this.groupBoxKeypadSettingsLockSpecific.ResumeLayout(false);
            this.tabPageKeypadTimePrograms.ResumeLayout(false);
            this.tabPageKeypadTimeDelays.ResumeLayout(false);
            this.tabPageKeypadTagIDs.ResumeLayout(false);
            this.tabPageKeypadDaysOn.ResumeLayout(false);
            this.tabPageKeypadDaysOff.ResumeLayout(false);
            this.tabPageKeypadDST.ResumeLayout(false);
            this.flowLayoutPanelDST.ResumeLayout(false);
            this.flowLayoutPanelDST.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDSTBaseYear)).EndInit();
            this.tabPageLock.ResumeLayout(false);
            this.statusStripMain.ResumeLayout(false);
            this.statusStripMain.PerformLayout();
            this.flowLayoutPanelMainActions.ResumeLayout(false);
            this.flowLayoutPanelMainActions.PerformLayout();
            this.menuStripMain.ResumeLayout(false);
            this.menuStripMain.PerformLayout();
            this.panelDummyFlowLayoutPanelBug1.ResumeLayout(false);
            this.panelDummyFlowLayoutPanelBug1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

    }
}
