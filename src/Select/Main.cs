/*
 * Backs a Windows Forms editor that moves a lock-system configuration between the program and a
 * memory button or a USB serial link, and shows the installed components as a clickable overview.
 * The constructor builds a per-user settings path from the form title and assembly version, then
 * loadConfig reads or creates that file; saveConfig writes the same three keys back. A download
 * reads the button memory page by page into one flat buffer, checks the source lock against the
 * selection, parses the buffer into _overallConfig and then redraws the overview and rebinds the
 * controls. The overview is built by addSystemComponentToOverview; clicking a lock label changes
 * _systemTopology.SelectedLock, which highlightLockInSystemOverview and getLockImageString turn
 * into label colours and per-lock image names. The table-layout helpers place generated controls,
 * with row 0 kept for bold column headers.
 */
using BranoFen;
using DalSemi.OneWire.Adapter;
using GatorIButton;
using GatorLib;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO.Ports;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Threading;
using GarteLor.CommonHelpersNET;

using System.IO;

namespace Select
{
    public partial class Main : Form
    {
        private const string _ralvemexURL = "---";

        /// <summary>
        /// Holds the parsed configuration; downloads fill it and getLockImageString reads its
        /// LockConfig entries.
        /// </summary>
        private OverallConfig _overallConfig;
        private int _lastSelectedUsersColumn;

        private LocalizationForms _localizer;

        /// <summary>
        /// Gives the port adapter used for button transfers; it has to be set before a download,
        /// which calls getAdapter on it first.
        /// </summary>
        private PCSoftwareAuthorization _authorizationButton;
        private const string _configFileBase = "config.ini";
        /// <summary>
        /// Full path of the per-user settings file, built in the constructor and read by loadConfig
        /// and saveConfig.
        /// </summary>
        private string _configurationFile;
        private const string _topUserConfigFolder = "Encry";

        /// <summary>
        /// Serial port name stored under the "uart1" key; it is an empty string when the settings
        /// file is first created and null when the file holds "null" or nothing for it.
        /// </summary>
        private string _usbCOM;
        private const int receptionTimeout = 30000;

        /// <summary>
        /// Fixed height in pixels for every overview image; widths are scaled from this to keep
        /// each image's aspect ratio.
        /// </summary>
        private const int SYSTEM_OVERVIEW_ITEM_MAX_HEIGHT = 90;
        private const int SYSTEM_OVERVIEW_PADDING = 10;

        /// <summary>
        /// Tracks the known locks and the selected one; it starts with no source and is what the
        /// download check, the overview and the click handler read and change.
        /// </summary>
        private SystemTopology _systemTopology;

        enum CONNECTION_MODE { DALLAS_KEY, USB_COM };
        /// <summary>
        /// Current transfer mode, set only through setConnMode so that the buttons and menu check
        /// stay in step with it.
        /// </summary>
        private CONNECTION_MODE _connMode;

        private IContainer components;
        private Button buttonDownloadConfig;
        private TabControl tabControlMain;
        private TabPage tabPageGlobal;
        private TabPage tabPageUsers;
        private TableLayoutPanel tableLayoutPanelMain;
        private FlowLayoutPanel flowLayoutPanelMainActions;
        private Button buttonUploadConfig;
        private TableLayoutPanel tableLayoutPanelUsers;
        private TabPage tabPageProfiles;
        private TableLayoutPanel tableLayoutPanelProfileProperties;
        private TabControl tabControlProfiles;
        private TabPage tabPageProperties;
        private TabPage tabPageRights;
        private TabControl tabControlProfileRights;
        private TabPage tabPageProfileRightsCommon;
        private TableLayoutPanel tableLayoutPanelProfileRightsCommon;
        private TabPage tabPageProfilesAddUserAllowed;
        private TabPage tabPageRestrictions;
        private TabPage tabPageProfilesActivateProfileAllowed;
        private TableLayoutPanel tableLayoutPanelProfileRightsAddUserAllowed;
        private TabPage tabPageProfileRightsUpload;
        private TableLayoutPanel tableLayoutPanelProfileRightsActivateProfile;
        private TableLayoutPanel tableLayoutPanelProfileRightsUpload;
        private TabControl tabControlProfileRestrictions;
        private TabPage tabPageProfileRestrictionsCommon;
        private TabPage tabPageProfileRestrictionsTimePrograms;
        private TabPage tabPageProfileRestrictionsTimeDelay;
        private TableLayoutPanel tableLayoutPanelProfileRestrictionsCommon;
        private TableLayoutPanel tableLayoutPanelProfileRestrictionsDualcodeOpening;
        private TableLayoutPanel tableLayoutPanelProfileRestrictionsDualcodeUpload;
        private TableLayoutPanel tableLayoutPanelProfileRestrictionsTimePrograms;
        private TableLayoutPanel tableLayoutPanelProfileRestrictionsTimeDelay;
        private FlowLayoutPanel flowLayoutPanelGlobals;
        private ImageList imageListMain;
        private ToolStripMenuItem toolStripMenuItemFile;
        private ToolStripMenuItem toolStripMenuItemOpenConfig;
        private ToolStripMenuItem toolStripMenuItemSaveConfig;
        private Label labelLockType;
        private Label labelConfigHash;
        private TextBox textBoxConfigHash;
        private Label labelConfigName;
        private TextBox textBoxConfigName;
        private Label labelMotorCounter;
        private TextBox textBoxMotorCounter;
        private ToolStripMenuItem iButtonToolStripMenuItem;
        private ToolStripMenuItem toolStripMenuItemIButtonConnect;
        private StatusStrip statusStripMain;
        private ToolStripStatusLabel toolStripStatusLabelDallasKeyID;
        private ToolStripProgressBar toolStripProgressBarMain;
        private LinkLabel linkLabelCurrentSoftwareLicense;
        private ToolTip toolTipMain;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem toolStripMenuItemExitApp;
        private TabControl tabControlUsers;
        private TabPage tabPageUsersCommon;
        private TabPage tabPageUsersDualcode;
        private TabControl tabControlUsersDualcode;
        private TabPage tabPageUsersDualcodeOpening;
        private TabPage tabPageUsersDualcodeUpload;
        private Button buttonUSBConn;
        private ToolStripMenuItem toolStripMenuItemCOMSelection;
        private FlowLayoutPanel flowLayoutPanelSystemOverview;
        private TabControl tabControlKeypadLock;
        private TabPage tabPageGlobalKeypad;
        private TabPage tabPageLock;
        private TabControl tabControlKeypad;
        private TabPage tabPageKeypadIO;
        private TabControl tabControlIO;
        private TabPage tabPageIOLock0;
        private TableLayoutPanel tableLayoutPanelIOLock0;
        private TabPage tabPageKeypadSettingsGlobal;
        private FlowLayoutPanel flowLayoutPanelKeypadSettingsMain;
        private GroupBox groupBoxKeypadSettingsConfiguration;
        private FlowLayoutPanel flowLayoutPanelKeypadSettings;
        private CheckBox checkBoxKeypadSettingLoopAddresses;
        private CheckBox checkBoxKeypadSettingDefinedOpenCloseSequence;
        private CheckBox checkBoxKeypadSettingDayNightLocking;
        private CheckBox checkBoxKeypadSettingIsMasterKeypad;
        private GroupBox groupBoxKeypadSettingsLockSpecific;
        private TabControl tabControlKeypadSettingsLockSpecifics;
        private TabPage tabPageKeypadTimePrograms;
        private TableLayoutPanel tableLayoutPanelTimePrograms;
        private TabPage tabPageKeypadTimeDelays;
        private TableLayoutPanel tableLayoutPanelTimeDelays;
        private TabPage tabPageKeypadTagIDs;
        private TableLayoutPanel tableLayoutPanelTagIDs;
        private TabPage tabPageKeypadDaysOn;
        private TableLayoutPanel tableLayoutPanelDaysOn;
        private TabPage tabPageKeypadDaysOff;
        private TableLayoutPanel tableLayoutPanelDaysOff;
        private TabPage tabPageKeypadDST;
        private FlowLayoutPanel flowLayoutPanelDST;
        private CheckBox checkBoxDSTEnabled;
        private CheckBox checkBoxDSTSummerWinter;
        private CheckBox checkBoxDSTWinterSummer;
        private CheckBox checkBoxDSTSummerWinterNext;
        private CheckBox checkBoxDSTNorthernHemisphere;
        private NumericUpDown numericUpDownDSTBaseYear;
        private CheckBox checkBoxDSTUpdateTable;
        private TableLayoutPanel tableLayoutPanelDST;
        private ToolStripMenuItem toolStripMenuItemIButtonUseForTransfer;
        private ToolStripMenuItem toolStripMenuItemCOMSelectCOM;
        private ToolStripMenuItem toolStripMenuItemCOMSyncRTC;
        private Label labelAlarmModifier;
        private NumericUpDown numericUpDownAlarmModifier;
        private Panel panelDummyFlowLayoutPanelBug1;
        private ToolStripMenuItem toolStripMenuItemOpenConfiguration;
        private ToolStripMenuItem toolStripMenuItemOpenXMLMetadata;
        private MenuStrip menuStripMain;
        private GroupBox groupBoxKeypadSettingsParallelMode;
        private FlowLayoutPanel flowLayoutPanelKeypadSettingsParallelMode;
        private CheckBox checkBoxKeypadSettingsParallelModeChannelA;
        private CheckBox checkBoxKeypadSettingsParallelModeChanelB;
        private CheckBox checkBoxKeypadSettingsParallelModeUserSync;
        private CheckBox checkBoxKeypadSettingsParallelModeLoopAddresses;
        private ToolStripMenuItem toolStripMenuItemIButtonTargetLockRestriction;
        private Label labelKeypadSettingInputTimeout;
        private NumericUpDown numericUpDownKeypadSettingInputTimeout;
        private ToolStripMenuItem aboutToolStripMenuItem;
        private CheckBox checkBoxKeypadSettingOpeningResponsibility;
        private CheckBox checkBoxKeypadSettingOpeningResponsibilityReset;
        private Label labelKeypadSettingUnsecuredAlarmDelay;
        private NumericUpDown numericUpDownKeypadSettingUnsecuredAlarmDelay;
        private CheckBox checkBoxKeypadSettingUnsecuredAlarmDelayActive;
        private CheckBox checkBoxKeypadSettingTDDualMode;
        private CheckBox checkBoxKeypadSettingRedundancyCheck;
        private TableLayoutPanel tableLayoutPanelProfileRightsCommonLifetime;
        private TabPage tabPageProfileRightsLifetime;

        public Main()
        {
            AssemblyName thisAssemblyName = Assembly.GetExecutingAssembly().GetName();

            InitializeComponent();

            // Turns on owner painting with double buffering for the form so repainting the
            // generated overview does not flicker.
            SetStyle(
                ControlStyles.UserPaint |
                ControlStyles.AllPaintingInWmPaint |
                ControlStyles.OptimizedDoubleBuffer,
                true);

            UpdateStyles();

            // The localizer is created before loadConfig runs because loadConfig uses it to report
            // a bad settings file.
            _localizer = new LocalizationForms(Application.StartupPath + "\\Assets\\english.lng");

            _systemTopology = new SystemTopology(null);

            // This runs after InitializeComponent because it uses the form's Text. For a title
            // "Select App" and version 2.1 the path ends in Encry\SelectApp_v2_1\config.ini under
            // the local application data folder.
            _configurationFile = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + Path.DirectorySeparatorChar + _topUserConfigFolder + Path.DirectorySeparatorChar + Text.Replace(" ", "") + "_v" + thisAssemblyName.Version.Major + "_" + thisAssemblyName.Version.Minor + Path.DirectorySeparatorChar + _configFileBase;

            loadConfig();
        }

        /// <summary>
        /// Shows the download and upload buttons only in button mode and the USB button only in
        /// serial mode, and mirrors the mode in the transfer menu check.
        /// </summary>
        private void setConnMode(CONNECTION_MODE mode)
        {
            bool iButtonMode = mode == CONNECTION_MODE.DALLAS_KEY;

            _connMode = mode;

            buttonDownloadConfig.Visible = iButtonMode;
            buttonUploadConfig.Visible = iButtonMode;
            buttonUSBConn.Visible = !iButtonMode;

            toolStripMenuItemIButtonUseForTransfer.Checked = iButtonMode;
        }

        /// <summary>
        /// Flattens the button memory page by page: page i goes to bytes i*32 to i*32+31, so the
        /// 256 pages fill 8192 bytes and the target array must be at least that long.
        /// </summary>
        private void getArrayFromDKArray(ref byte[] array, ref byte[,] dkArray)
        {
            for(int i = 0; i < 256; i++)
                Array.Copy(SelretraDS1996Class.helperGetPageFromArray(dkArray, i), 0, array, i * 32, 32);
        }

        private void buttonDownloadConfig_Click(object sender, EventArgs e)
        {
            // 8192 bytes is exactly 256 pages of 32 bytes, the amount getArrayFromDKArray copies.
            byte[] newConfigBytes = new byte[8192];
            PortAdapter port = _authorizationButton.getAdapter();

            // A zero license result stops the download before any button is disabled or any memory
            // is read.
            if ((ushort)checkSoftwareLicense() == 0)
            {
                MessageBox.Show(getLocalizedString("_invalidDallasKey"));
                return;
            }

            buttonUploadConfig.Enabled = false;
            buttonUSBConn.Enabled = false;
        

            // The progress callback writes the read progress straight into the status bar.
            SelretraDS1996Class dkMemory = new SelretraDS1996Class(new Action<int>((progress) => toolStripProgressBarMain.Value = progress));
            toolStripProgressBarMain.Value = 0;

            try
            {
                // Reads all 256 pages through the adapter into dkMemory.bArrMemory, which the next
                // line flattens.
                dkMemory.readArray(port, 256, true);
                getArrayFromDKArray(ref newConfigBytes, ref dkMemory.bArrMemory);

                // no defined lock input but lock restriction is activated
                if (_systemTopology.Locks.Count == 0 && toolStripMenuItemIButtonTargetLockRestriction.Checked)
                    _systemTopology.SelectedLock = OverallConfig.getDownloadedConfigurationSourceLock(newConfigBytes);

                // With the lock restriction on, a buffer whose source lock differs from the
                // selection is refused; the early return still runs the finally block, which
                // re-enables the buttons and redraws.
                if (toolStripMenuItemIButtonTargetLockRestriction.Checked)
                {
                    if (_systemTopology.SelectedLock != OverallConfig.getDownloadedConfigurationSourceLock(newConfigBytes))
                    {
                        MessageBox.Show(getLocalizedString("_errorSelectedLockMismatch"));
                        return;
                    }
                }

                // The selection is captured before parsing and written back only when parsing
                // reports success, so a good download keeps the lock the user had chosen.
                int selectedLockTmp = _systemTopology.SelectedLock;

                // The selected lock is passed as a byte, so only values from 0 to 255 arrive
                // unchanged.
                if (_overallConfig.parseConfigurationBuffer(newConfigBytes, (byte)_systemTopology.SelectedLock))
                {
                    _systemTopology.SelectedLock = selectedLockTmp;
                    MessageBox.Show(getLocalizedString("_done"));
                }
            }
            catch (Exception ex)
            {
                // Any failure while reading or parsing is shown in full, including its stack
                // trace, rather than being passed on.
                MessageBox.Show(ex.ToString());
            }
            finally
            {
                // Runs on success, refusal and failure alike: resets the progress bar, re-enables
                // the transfer buttons and rebuilds the overview and bindings from whatever
                // _overallConfig now holds.
                toolStripProgressBarMain.Value = 0;
                buttonUploadConfig.Enabled = true;
                buttonUSBConn.Enabled = true;
                fillSystemOverview();
                updateBindingsFromConfig();
            }
        }

        /// <summary>
        /// Writes the three key=value lines that loadConfig reads back: the serial port, the
        /// transfer mode as the enum name and the RTC sync flag as True or False. Errors are only
        /// shown in a message box.
        /// </summary>
        private void saveConfig()
        {
            StreamWriter configStream;

            try
            {
                configStream = new StreamWriter(_configurationFile);
                configStream.WriteLine("uart1=" + _usbCOM);
                configStream.WriteLine("transferMode=" + _connMode.ToString());
                configStream.WriteLine("syncRTCWithUART=" + toolStripMenuItemCOMSyncRTC.Checked.ToString());

                configStream.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

        }

        private void loadConfig()
        {
            StreamReader configStream = null;

            // Creates the settings folder on first run so the StreamWriter in saveConfig can
            // create the file.
            if(!Directory.Exists(Path.GetDirectoryName(_configurationFile)))
                Directory.CreateDirectory(Path.GetDirectoryName(_configurationFile));

            // With no settings file, defaults are applied (no port, button mode, RTC sync on) and
            // written out at once, so the next start reads a complete file.
            if (!File.Exists(_configurationFile))
            {
                _usbCOM = "";
                setConnMode(CONNECTION_MODE.DALLAS_KEY);
                toolStripMenuItemCOMSyncRTC.Checked = true;

                saveConfig();
            }
            else
            {
                try
                {
                    configStream = new StreamReader(_configurationFile);

                    string line;

                    while ((line = configStream.ReadLine()) != null)
                    {
                        // Each line must split into exactly two parts on '='; a line without '='
                        // or with more than one stops reading at that point, and settings read so
                        // far stay applied.
                        string[] keyValue = line.Split(new Char[] { '=' });

                        if (keyValue.Length != 2)
                        {
                            configStream.Close();
                            MessageBox.Show(_localizer.Translate("_errorInvalidConfigFile"));
                            return;
                        }

                        // Both "null" and an empty value become null; a null transfer mode or sync
                        // flag makes Enum.Parse or Boolean.Parse throw, which the catch below
                        // reports.
                        if (keyValue[1] == "null" || keyValue[1] == "")
                            keyValue[1] = null;

                        // Keys other than these three are skipped without error.
                        switch (keyValue[0])
                        {
                            case "uart1":
                                _usbCOM = keyValue[1];
                                break;

                            case "transferMode":
                                setConnMode((CONNECTION_MODE)Enum.Parse(typeof(CONNECTION_MODE), keyValue[1]));
                                break;

                            case "syncRTCWithUART":
                                toolStripMenuItemCOMSyncRTC.Checked = Boolean.Parse(keyValue[1]);
                                break;
                        }
                    }

                    configStream.Close();
                }
                catch (Exception ex)
                {
                    // Closes the reader on a parse failure as well, so the file is not left open.
                    if(configStream != null)
                        configStream.Close();

                    MessageBox.Show(ex.Message);
                }
            }
        }

        /// <summary>
        /// Places a control centred in one table cell and aligns its content by exact type; GetType
        /// is compared for equality, so a subclass of Label or TextBox keeps its own alignment.
        /// Combo boxes become drop-down lists, so only listed items can be picked.
        /// </summary>
        private void addControlToTableLayout(Control control, TableLayoutPanel parent, int row, int column)
        {
            TableLayoutPanelCellPosition newControlPosition = new TableLayoutPanelCellPosition();

            control.Anchor = AnchorStyles.None;

            if (control.GetType() == typeof(Label))
            {
                ((Label)control).TextAlign = ContentAlignment.MiddleCenter;
            }

            if (control.GetType() == typeof(TextBox))
            {
                ((TextBox)control).TextAlign = HorizontalAlignment.Center;
            }

            if(control.GetType() == typeof(NumericUpDown))
            {
                ((NumericUpDown)control).TextAlign = HorizontalAlignment.Center;
            }

            if(control.GetType() == typeof(CheckBox))
            {
                ((CheckBox)control).CheckAlign = ContentAlignment.MiddleCenter;
            }

            if(control.GetType() == typeof(ComboBox))
            {
                ((ComboBox)control).DropDownStyle = ComboBoxStyle.DropDownList;
            }

            newControlPosition.Column = column;
            newControlPosition.Row = row;

            setDoubleBufferedControl(control, true);

            parent.Controls.Add(control);
            parent.SetCellPosition(control, newControlPosition);
        }

        private void addColumnHeaderToTableLayoutPanel(TableLayoutPanel tableLayoutPanel, string controlNameTag, int column)
        {
            // Int32.MaxValue as the index means "no index", so the header text is the plain
            // localized label for the panel name plus tag.
            addColumnHeaderToTableLayoutPanelIndexed(tableLayoutPanel, controlNameTag, Int32.MaxValue, Int32.MaxValue, column, false);
        }

        private void addColumnHeaderToTableLayoutPanel(TableLayoutPanel tableLayoutPanel, string controlNameTag, int column, Binding textBinding)
        {
            addColumnHeaderToTableLayoutPanelIndexed(tableLayoutPanel, controlNameTag, Int32.MaxValue, Int32.MaxValue, column, false, textBinding);
        }


        /// <summary>
        /// Header labels always go to row 0 of the given column. The label name is panel name + tag
        /// + index, so headers without an index end in "2147483647". With an index of 3 and
        /// decimals of 2 the text gains " 03"; a text binding replaces the localized text, and any
        /// index is still appended to the label text afterwards.
        /// </summary>
        private void addColumnHeaderToTableLayoutPanelIndexed(TableLayoutPanel tableLayoutPanel, string controlNameTag, int index, int decimals, int column, bool showIndexIntext = true, Binding textBinding = null)
        {
            Label columnHeaderLabel = new Label();

            columnHeaderLabel.Name = tableLayoutPanel.Name + controlNameTag + index.ToString();

            if (textBinding == null)
                columnHeaderLabel.Text = getLocalizedString(tableLayoutPanel.Name + controlNameTag);
            else
                columnHeaderLabel.DataBindings.Add(textBinding);

            if (index != Int32.MaxValue && showIndexIntext)
                columnHeaderLabel.Text += " " + index.ToString("D" + decimals.ToString());

            columnHeaderLabel.AutoSize = true;
            columnHeaderLabel.Margin = new Padding(7);
            columnHeaderLabel.Font = new Font(columnHeaderLabel.Font, FontStyle.Bold);

            setDoubleBufferedControl(columnHeaderLabel, true);

            addControlToTableLayout(columnHeaderLabel, tableLayoutPanel, 0, column);
        }

        /// <summary>
        /// Reserves one extra row and one extra column beyond the data size, the header row being
        /// row 0. Only the styles already in the RowStyles and ColumnStyles collections are
        /// switched to AutoSize.
        /// </summary>
        private void setTableLayoutPanelProperties(TableLayoutPanel tableLayoutPanel, int rows, int columns)
        {
            tableLayoutPanel.RowCount = rows + 1;
            tableLayoutPanel.ColumnCount = columns + 1;

            foreach (RowStyle rowStyle in tableLayoutPanel.RowStyles)
                rowStyle.SizeType = SizeType.AutoSize;

            foreach (ColumnStyle colStyle in tableLayoutPanel.ColumnStyles)
                colStyle.SizeType = SizeType.AutoSize;

            tableLayoutPanel.CellBorderStyle = TableLayoutPanelCellBorderStyle.None;
        }

        public string getLocalizedString(string stringTag)
        {
            return _localizer.Translate(stringTag);
        }

        /// <summary>
        /// Adds one component to the overview as an optional bold label, an optional image and an
        /// optional separator line, in that order, then appends it to newComponents. A component
        /// with the same Name in oldComponents passes on its lastUpdateDate, so rebuilding the
        /// overview keeps that date.
        /// </summary>
        private void addSystemComponentToOverview(SystemComponent component, bool flowBreak, bool hasLabel, bool addSeparator, ref List<SystemComponent> newComponents, List<SystemComponent> oldComponents)
        {
            Label descriptionLabel;

            if (hasLabel)
            {
                descriptionLabel = new Label();

                descriptionLabel.Name = "labelSystemOverviewDescription" + component.Name;
                descriptionLabel.Text = component.Description;
                descriptionLabel.TextAlign = ContentAlignment.MiddleRight;
                descriptionLabel.Font = new Font(descriptionLabel.Font, FontStyle.Bold | FontStyle.Underline);
                flowLayoutPanelSystemOverview.Controls.Add(descriptionLabel);
            }
            else
                descriptionLabel = null;

            // Lock labels are made clickable; their names end in the lock string that
            // SystemOverviewLabel_Click parses back into a lock number.
            if (component.Name.StartsWith("Lock"))
            {
                descriptionLabel.Click += new EventHandler(SystemOverviewLabel_Click);
            }

            if (component.AssociatedImage != null)
            {
                PictureBox componentImage = new PictureBox();

                Assembly thisExe = System.Reflection.Assembly.GetExecutingAssembly();


                componentImage.Name = "pictureBoxSystemOverview" + component.Name;
                componentImage.SizeMode = PictureBoxSizeMode.StretchImage;

                Stream file;

                // Images are embedded resources named from the assembly name with any "_MERGED"
                // removed plus ".Assets." and the file name; every lock starts from one fixed lock
                // image, which highlightLockInSystemOverview later replaces with a per-lock one.
                if(!component.Name.StartsWith("Lock"))
                    file = thisExe.GetManifestResourceStream(thisExe.GetName().Name.Replace("_MERGED", "") + ".Assets." + component.AssociatedImage);
                else
                    file = thisExe.GetManifestResourceStream(thisExe.GetName().Name.Replace("_MERGED", "") + ".Assets.GATOR_3000-0-0-0-0.png");
                componentImage.Image = Image.FromStream(file);

                // Keeps the aspect ratio at the fixed height: a 300 by 150 image becomes 180 by 90
                // pixels.
                componentImage.Size = new Size((int)((double)componentImage.Image.Width / componentImage.Image.Height * SYSTEM_OVERVIEW_ITEM_MAX_HEIGHT), SYSTEM_OVERVIEW_ITEM_MAX_HEIGHT);

                // A right margin is added only to the last item on a row, the one that gets the
                // flow break.
                if (flowBreak)
                    componentImage.Margin = new Padding(0, SYSTEM_OVERVIEW_PADDING, SYSTEM_OVERVIEW_PADDING, 0);
                else
                    componentImage.Margin = new Padding(0, SYSTEM_OVERVIEW_PADDING, 0, 0);

                flowLayoutPanelSystemOverview.Controls.Add(componentImage);
                flowLayoutPanelSystemOverview.SetFlowBreak(componentImage, flowBreak);
            }
            else
                flowLayoutPanelSystemOverview.SetFlowBreak(descriptionLabel, flowBreak);

            if (addSeparator)
            {
                // A one-pixel-high bordered label serves as a horizontal rule and always ends the
                // row.
                Label columnSeparator = new Label();
                columnSeparator.AutoSize = false;
                columnSeparator.Height = 1;
                columnSeparator.BorderStyle = BorderStyle.FixedSingle;
                columnSeparator.Margin = new Padding(0, SYSTEM_OVERVIEW_PADDING, SYSTEM_OVERVIEW_PADDING, 0);
                columnSeparator.Anchor = AnchorStyles.Right;
                flowLayoutPanelSystemOverview.Controls.Add(columnSeparator);
                flowLayoutPanelSystemOverview.SetFlowBreak(columnSeparator, true);
            }

            if (oldComponents != null)
            {
                SystemComponent oldComponent = oldComponents.Find(item => item.Name == component.Name);

                if (oldComponent != null)
                    component.lastUpdateDate = oldComponent.lastUpdateDate;
            }

            newComponents.Add(component);
        }

        /// <summary>
        /// Builds the resource name of a lock's image: the base name, a 0/1 filled flag for the
        /// lock entry, a second filled flag for the entry 15 higher when the lock type is
        /// redundant, then two 0/1 flags for whether the selection is on side A or side B of this
        /// lock, then the extension. For base "X.png", filled, not redundant and selected on side A
        /// the result is "X-1-1-0.png". It returns null when no known lock's name ends in the lock
        /// string.
        /// </summary>
        private string getLockImageString(int lockNo)
        {
            int absoluteLockNo = lockNo % 15;


            string lockString = SystemTopology.getLockString(lockNo);

            SystemComponentLock lockComponent = null;

            // The loop does not stop at a match, so if several lock names end with the string the
            // last one is used.
            foreach (SystemComponentLock component in _systemTopology.Locks)
            {
                if(component.Name.EndsWith(SystemTopology.getLockString(lockNo)))
                {
                    lockComponent = component;
                }
            }

            if (lockComponent == null)
                return null;

            string associatedImage;

            // For side B of a redundant lock the base image comes from the Locks list entry at the
            // reduced lock number instead of from the matched component.
            if (Common.isRedundantLockType(lockComponent.Type.LockType) && lockString.StartsWith("B"))
                associatedImage = _systemTopology.Locks[absoluteLockNo].AssociatedImage;
            else
                associatedImage = lockComponent.AssociatedImage;

            string imageBaseString = Path.GetFileNameWithoutExtension(associatedImage);

            imageBaseString += "-" + Convert.ToInt16(_overallConfig.LockConfig[absoluteLockNo].isFilled).ToString("0");

            if(Common.isRedundantLockType(lockComponent.Type.LockType))
            {
                imageBaseString += "-" + Convert.ToInt16(_overallConfig.LockConfig[absoluteLockNo + 15].isFilled).ToString("0");
            }

            // The selection matches when its last two characters equal this lock's last two, so
            // either side of the same lock sets the A/B flags; any other lock gets "-0-0".
            if (_systemTopology.SelectedLockString.EndsWith(lockString.Substring(lockString.Length - 2, 2)))
            {
                imageBaseString += "-" + Convert.ToInt16(_systemTopology.SelectedLockString.StartsWith("A")).ToString("0");

                imageBaseString += "-" + Convert.ToInt16(_systemTopology.SelectedLockString.StartsWith("B")).ToString("0");
            }
            else
            {
                imageBaseString += "-0-0";
            }

            imageBaseString += Path.GetExtension(associatedImage);

            return imageBaseString;
        }

        /// <summary>
        /// Recolours lock labels and reloads lock images from the current selection in
        /// _systemTopology. The selected lock's label takes the licence link's colours and all
        /// other labels get Color.Empty, which makes them use their parent's colours.
        /// </summary>
        private void highlightLockInSystemOverview(int lockNo)
        {
            Color linkForeColor = linkLabelCurrentSoftwareLicense.ForeColor;
            Color linkBackColor = linkLabelCurrentSoftwareLicense.BackColor;

            foreach (Control control in flowLayoutPanelSystemOverview.Controls.OfType<Control>())
            {
                if (typeof(Label) == control.GetType())
                {
                    if (control.Name.StartsWith("labelSystemOverviewDescriptionLock") && control.Name.EndsWith(_systemTopology.SelectedLockString))
                    {
                        control.BackColor = linkBackColor;
                        control.ForeColor = linkForeColor;
                    }
                    else
                    {
                        control.BackColor = Color.Empty;
                        control.ForeColor = Color.Empty;
                    }
                }

                if (typeof(PictureBox) == control.GetType() && control.Name.StartsWith("pictureBoxSystemOverviewLock"))
                {
                    Assembly thisExe = System.Reflection.Assembly.GetExecutingAssembly();
                    // The last three characters of a lock picture's name are turned back into a
                    // lock index to build its image name.
                    Stream file = thisExe.GetManifestResourceStream(thisExe.GetName().Name.Replace("_MERGED", "") + ".Assets." + getLockImageString(SystemTopology.getLockIndex(control.Name.Substring(control.Name.Length - 3, 3))));

                    // When no resource has that name the picture keeps its current image.
                    if(file != null)
                        (control as PictureBox).Image = Image.FromStream(file);
                }
            }
        }

        /// <summary>
        /// Turns a lock label click into a new selection, then redraws the overview and rebinds the
        /// configuration controls for that lock.
        /// </summary>
        private void SystemOverviewLabel_Click(object sender, EventArgs e)
        {
            string sourceName = ((Label)sender).Name;

            (sender as Label).Focus();
            // Lets pending window messages, such as the focus change, be handled before the slower
            // redraw and rebinding.
            Application.DoEvents();

            // The label name ends in a letter and two digits: the digits give the number and the
            // letter adds 15 per step from 'A'. "B03" gives 3 + (66 - 65) * 15 = 18, and "A03"
            // gives 3.
            int lockNo = Int32.Parse(sourceName.Substring(sourceName.Length - 2, 2));
            lockNo += (sourceName[sourceName.Length - 3] - 65) * 15;

            _systemTopology.SelectedLock = lockNo;

            highlightLockInSystemOverview(lockNo);

            updateBindingsFromConfig();
        }
    }
}
