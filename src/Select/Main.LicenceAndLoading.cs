using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using System.Text;
using System.ComponentModel;
using DalSemi.OneWire.Adapter;
using DalSemi.OneWire;
using BranoFen;
using GatorIButton;
using GarteLor.CommonHelpersSTD;
using GatorLib;
using GarteLor;


namespace Select
{
	/// <summary>
	/// This class represents the Select Main window with all the actions like edit configuration, test, upload 
	/// download and so.
	/// </summary>
	public partial class Main : System.Windows.Forms.Form
    {
		#region event management

		/// <summary>
		/// This eventhandler is called when an edit field (usercoercedata) was leaved.
		/// </summary>
		/// <param name="sender">the sender textbox field</param>
		/// <param name="e">the event invoked in this case it must be the leave event.</param>
		private void TextBox_Users_UCD_Leave(object sender, System.EventArgs e)
		{
			TextBox tb = (TextBox)sender;
            User u = (User)tb.DataBindings[0].DataSource; //cast back to underlying user.

			// UNIVERSAL users edit setup codes freely, so the automatic setup-code flag is not
			// applied at that level.
			if (_authorizationButton.getAuthorization() == PCSoftwareAuthorization.SOFTWARE_LEVELS.UNIVERSAL)
			    return;

            // Entering any UCD other than "x" for an active user sets the setup-code flag, which
            // keeps the flag in line with the text.
            if (tb.Text != "x" && u.UserActive && !u.IsSetupCode )
            {
                u.IsSetupCode = true;
                tabCommit();
            }  
        }
        #endregion
        /// <summary>
        /// Windows forms support for composited painting of the form and its children.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams createParams = base.CreateParams;
                // WS_EX_COMPOSITED paints the form and its children double-buffered from bottom to
                // top, which reduces flicker during the bulk rebinding.
                createParams.ExStyle = createParams.ExStyle | 0x02000000;  // Turn on WS_EX_COMPOSITED.  
                return createParams;
            }
        }             

        /// <summary>
        /// Eventhandler for user active checkbox check changed event.
        /// </summary>
        /// <param name="sender">the sending checkbox.</param>
        /// <param name="e">the eventargs - no name specific stuff in it.</param>
        private void CheckBoxUserActive_CheckedChanged(object sender, System.EventArgs e) {            
			CheckBox cb = (CheckBox)sender;
            User u = (User)cb.DataBindings[0].DataSource; //cast back to underlying user. 

			if (_authorizationButton.getAuthorization() == PCSoftwareAuthorization.SOFTWARE_LEVELS.UNIVERSAL)
				return;

			//inactive users should not get a ucd.
			if (!cb.Checked) {
				u.IsSetupCode = false;
				u.UCDString = "x";
			}
			//if there is no setup code the ucd is an x.
			else if (!u.IsSetupCode)
				u.UCDString = "x";
            tabCommit();
        }
        
        /// <summary>
        /// Eventhandler for user setup code checkbox check changed event.
        /// </summary>
        /// <param name="sender">the sending checkbox.</param>
        /// <param name="e">the eventargs - no name specific stuff in it.</param>
        private void CheckBoxUserSetupCode_CheckedChanged(object sender, System.EventArgs e) {
            CheckBox cb = (CheckBox)sender;
            User u = (User)cb.DataBindings[0].DataSource; //cast back to underlying user. 

			if (_authorizationButton.getAuthorization() == PCSoftwareAuthorization.SOFTWARE_LEVELS.UNIVERSAL)
				return;

			//setup code lockerusers should always be active and only be tested if ucd is x 
			//inactive users or cleared setup code users always have an x
			if (cb.Checked) {
				u.UserActive = true;
				// A user who already has a UCD keeps it. Only "x" is replaced. For example, UID 7
				// gives "07070707".
				if (u.UCDString == "x") 
					//generate a setupcode made of the two digit user id repeated four times.
					u.UCDString = new StringBuilder().Insert(0, u.UID.ToString("00"), 4).ToString();
				//if ucd not an x will not be changed.
			}
			//no setup code then generate x.
			else
				u.UCDString = "x";
            tabCommit();			
		}
        
        /// <summary>
        /// Update all comboboxes that contain PIDs and hince profile names.
        /// </summary>
        private void reloadUserProfileComboboxes() {
            foreach (Control ctr in tableLayoutPanelUsers.Controls) 
			{
                //ProfileID combobox names prefixed with tableLayoutPanelUsers.Name + _ComboBoxPID 
                //all other controls most possibly labels and draw no further event.
				if (ctr.Name.StartsWith(tableLayoutPanelUsers.Name + "_ComboBoxPID")) 
				{
                    ComboBox cb = (ComboBox) ctr;
                    string item = (string) cb.SelectedItem;
					int selected = cb.SelectedIndex;
					int n = cb.Items.Count;
					cb.Items.Clear();
					// The items are rebuilt from the selected lock so that renamed profiles show
					// up. The count must stay the same, otherwise the index restored below would
					// point at a different profile.
					cb.Items.AddRange(_overallConfig.LockConfig[_systemTopology.SelectedLock].getProfilesVisible());
					if (cb.Items.Count != n)
						throw new InvalidOperationException("Number of visible profiles should not change when changing profile names!");
					if (selected != -1) {
						cb.SelectedIndex = selected;    
						// The saved index is restored instead of the old string, because the old
						// string holds the name from before the rename.
						cb.Text = (string) cb.Items[selected];
					}
                }
			}
		}

        /// <summary>
        /// Reload the profile comboboxes of the users after a profile name was changed.
		/// </summary>
        private void TextBoxProfileName_Validated(object sender, System.EventArgs e)
        {
            reloadUserProfileComboboxes();
        }

		/// <summary>
		/// Validate the taglength. 
		/// </summary>
		private void textBoxTagIDValidate(object sender, System.ComponentModel.CancelEventArgs e) 
		{
			TextBox u = (TextBox) sender;
			// The last two characters of the control name are taken as the tag row index. A name
			// that does not end in two digits throws here.
			int idx = int.Parse(u.Name.Substring(u.Name.Length-2));
			// Focus stays in the field until at least 16 characters are entered.
			if (u.Text.Length < 16)
				e.Cancel = true;
		}

		private void buttonReadTagIDClick(object sender, System.EventArgs e) 
		{
			Button u = (Button) sender;
			// The button name ends with the tag row index, as with the text boxes.
			int idx = int.Parse(u.Name.Substring(u.Name.Length-2));
		    string daqResult = SelretraIbuttonClass.readFirstID(_authorizationButton.getAdapter());
			_overallConfig.KeypadConfig.TagIDs[idx].TagIDString = daqResult;
			// The table has a header row, so tag idx sits in row idx+1 and its text box in column
			// 1.
			tableLayoutPanelTagIDs.GetControlFromPosition(1, idx+1).Text = daqResult;
		}

		#region database handling

		private void updateBindingsFromConfig()
		{
			//hourglass display while working.
			this.Cursor = Cursors.WaitCursor;
			//no need to do anything if config not set.
            if (_overallConfig != null)
            {
                //could be that data has been cleared so hide.
                tabControlKeypadLock.Visible = false;

                //messy bindings all at once. 
                tabControlKeypadLock.Enabled = false;
                Application.DoEvents();
                // Each handler is removed before it is added, so calling this again on the same
                // config keeps one subscription each.
                _overallConfig.KeypadConfigChanged -= new OverallConfig.KeypadConfigChangedDelegate(KeypadConfigChangedHandler);
                _overallConfig.KeypadConfigChanged += new OverallConfig.KeypadConfigChangedDelegate(KeypadConfigChangedHandler);
                _overallConfig.KeypadConfig.getSystemConfiguration().NumberOfLocksChanged -= new SystemConfiguration.NumberOfLocksChangedEvent(Main_NumberOfLocksChanged);
                _overallConfig.KeypadConfig.getSystemConfiguration().NumberOfLocksChanged += new SystemConfiguration.NumberOfLocksChangedEvent(Main_NumberOfLocksChanged);
                _overallConfig.ParseConfigException -= new OverallConfig.ParseConfigExceptionDelegate(_overallConfig_ParseConfigException);
                _overallConfig.ParseConfigException += new OverallConfig.ParseConfigExceptionDelegate(_overallConfig_ParseConfigException);
                textBoxConfigHash.DataBindings.Clear();
                // Lock-level fields bind to the selected lock. Changing SelectedLock needs this
                // method to run again before the fields follow.
                textBoxConfigHash.DataBindings.Add("Text", _overallConfig.LockConfig[_systemTopology.SelectedLock], "ConfigHash");
                textBoxConfigName.DataBindings.Clear();
                textBoxConfigName.DataBindings.Add("Text", _overallConfig.LockConfig[_systemTopology.SelectedLock], "ConfigName");
                labelLockType.DataBindings.Clear();
                labelLockType.DataBindings.Add("Text", _overallConfig.LockConfig[_systemTopology.SelectedLock].LockType, "LockTypeString");
                textBoxMotorCounter.DataBindings.Clear();
                textBoxMotorCounter.DataBindings.Add("Text", _overallConfig.LockConfig[_systemTopology.SelectedLock], "MotorCounter");
                numericUpDownAlarmModifier.DataBindings.Clear();
                // Only the alarm modifier writes back on each property change. The other bindings
                // keep the default update mode.
                numericUpDownAlarmModifier.DataBindings.Add("Value", _overallConfig.LockConfig[_systemTopology.SelectedLock], "SilentAlarmModifier", false, DataSourceUpdateMode.OnPropertyChanged);
                checkBoxKeypadSettingDayNightLocking.DataBindings.Clear();
                checkBoxKeypadSettingDayNightLocking.DataBindings.Add("Checked", _overallConfig.KeypadConfig.getSystemConfiguration(), "DayNightLockingActive");
                checkBoxKeypadSettingIsMasterKeypad.DataBindings.Clear();
                checkBoxKeypadSettingIsMasterKeypad.DataBindings.Add("Checked", _overallConfig.KeypadConfig.getSystemConfiguration(), "IsMasterKeypad");
                checkBoxKeypadSettingLoopAddresses.DataBindings.Clear();
                checkBoxKeypadSettingLoopAddresses.DataBindings.Add("Checked", _overallConfig.KeypadConfig.getSystemConfiguration(), "LoopAddresses");
                checkBoxKeypadSettingsParallelModeChanelB.DataBindings.Clear();
                checkBoxKeypadSettingsParallelModeChanelB.DataBindings.Add("Checked", _overallConfig.KeypadConfig.getSystemConfiguration(), "ParallelModeActiveChannelB");
                checkBoxKeypadSettingsParallelModeChannelA.DataBindings.Clear();
                checkBoxKeypadSettingsParallelModeChannelA.DataBindings.Add("Checked", _overallConfig.KeypadConfig.getSystemConfiguration(), "ParallelModeActiveChannelA");
                checkBoxKeypadSettingsParallelModeLoopAddresses.DataBindings.Clear();
                checkBoxKeypadSettingsParallelModeLoopAddresses.DataBindings.Add("Checked", _overallConfig.KeypadConfig.getSystemConfiguration(), "ParallelModeLoopAddresses");
                checkBoxKeypadSettingsParallelModeUserSync.DataBindings.Clear();
                checkBoxKeypadSettingsParallelModeUserSync.DataBindings.Add("Checked", _overallConfig.KeypadConfig.getSystemConfiguration(), "ParallelModeUserSync");
                numericUpDownKeypadSettingInputTimeout.DataBindings.Clear();
                numericUpDownKeypadSettingInputTimeout.DataBindings.Add("Value", _overallConfig.KeypadConfig.getSystemConfiguration(), "InputTimeout");
                numericUpDownKeypadSettingUnsecuredAlarmDelay.DataBindings.Clear();
                numericUpDownKeypadSettingUnsecuredAlarmDelay.DataBindings.Add("Value", _overallConfig.KeypadConfig.getSystemConfiguration(), "UnsecuredAlarmDelay");
                checkBoxKeypadSettingUnsecuredAlarmDelayActive.DataBindings.Clear();
                checkBoxKeypadSettingUnsecuredAlarmDelayActive.DataBindings.Add("Checked", _overallConfig.KeypadConfig.getSystemConfiguration(), "UnsecuredAlarmDelayActive");
                checkBoxKeypadSettingTDDualMode.DataBindings.Clear();
                checkBoxKeypadSettingTDDualMode.DataBindings.Add("Checked", _overallConfig.KeypadConfig.getSystemConfiguration(), "TimeDelayDualMode");
                checkBoxKeypadSettingRedundancyCheck.DataBindings.Clear();
                checkBoxKeypadSettingRedundancyCheck.DataBindings.Add("Checked", _overallConfig.KeypadConfig.getSystemConfiguration(), "RedundancyCheck");
                checkBoxKeypadSettingDefinedOpenCloseSequence.DataBindings.Clear();
                checkBoxKeypadSettingDefinedOpenCloseSequence.DataBindings.Add("Checked", _overallConfig.KeypadConfig.getSystemConfiguration(), "OpenCloseSequenceActive");
                checkBoxKeypadSettingOpeningResponsibility.DataBindings.Clear();
                checkBoxKeypadSettingOpeningResponsibility.DataBindings.Add("Checked", _overallConfig.KeypadConfig.getSystemConfiguration(), "OpeningResponsibilityActive");
                checkBoxKeypadSettingOpeningResponsibilityReset.DataBindings.Clear();
                checkBoxKeypadSettingOpeningResponsibilityReset.DataBindings.Add("Checked", _overallConfig.KeypadConfig.getSystemConfiguration(), "OpeningResponsibilityReset");
                //Binding for Dst settings.
                checkBoxDSTEnabled.DataBindings.Clear();
                checkBoxDSTEnabled.DataBindings.Add("Checked", _overallConfig.KeypadConfig.getDSTOptions(), "DSTEnabled");
                checkBoxDSTNorthernHemisphere.DataBindings.Clear();
                checkBoxDSTNorthernHemisphere.DataBindings.Add("Checked", _overallConfig.KeypadConfig.getDSTOptions(), "NorthernHemisphere");
                checkBoxDSTSummerWinter.DataBindings.Clear();
                // The names cross over: the SummerWinter box binds WinterChanged and the
                // WinterSummer box binds SummerChanged.
                checkBoxDSTSummerWinter.DataBindings.Add("Checked", _overallConfig.KeypadConfig.getDSTOptions(), "WinterChanged");
                checkBoxDSTWinterSummer.DataBindings.Clear();
                checkBoxDSTWinterSummer.DataBindings.Add("Checked", _overallConfig.KeypadConfig.getDSTOptions(), "SummerChanged");
                checkBoxDSTSummerWinterNext.DataBindings.Clear();
                checkBoxDSTSummerWinterNext.DataBindings.Add("Checked", _overallConfig.KeypadConfig.getDSTOptions(), "SummerWinterNext");
                numericUpDownDSTBaseYear.DataBindings.Clear();
                numericUpDownDSTBaseYear.DataBindings.Add("Value", _overallConfig.KeypadConfig.getDSTOptions(), "BaseYear");
                fillViews();
                //if all tabs of tabcontrols are visible renewal of the tables is slow. use manual way.
                buildAllControls(tabControlKeypadLock);
                Application.DoEvents();
                tabControlKeypadLock.Enabled = true;
                tabControlKeypadLock.Visible = true;
            }
			this.Cursor = Cursors.Default;
        }

		/// <summary>
		/// Invoke create control for all subcontrols ... 
		/// </summary>
		private void buildAllControls(Control parent) 
		{
		    foreach (Control gb in parent.Controls) {
		        // The control is skipped if it is its own parent, so the recursion cannot loop on
		        // itself.
		        if (gb == parent) continue;
		        if (gb.Controls.Count > 0)
		            buildAllControls(gb);
		        // Children are created before their parent. CreateControl skips a control on a
		        // hidden tab, and a binding works only if its control's handle exists when the
		        // binding is checked: so the handle is made first, and then the form's binding
		        // context checks the bindings that fillViews added before the control had a parent.
		        if (gb.DataBindings.Count > 0 && !gb.IsHandleCreated)
		        {
		            IntPtr handle = gb.Handle;
		            gb.BindingContext = BindingContext;
		        }
		        gb.CreateControl();
		    }
		}

        #endregion

        #region dallaskey

        /// <summary>
        /// Reads the dallaskey and than queries its ID.
        /// </summary>
        private PCSoftwareAuthorization.SOFTWARE_LEVELS checkSoftwareLicense() 
		{
			string IDstring = _authorizationButton.getIDString();
			// A status label holding the invalid text means no key ID was accepted at connect
			// time. A different ID means the key was swapped after connecting. In both cases the
			// features are locked.
			if (toolStripStatusLabelDallasKeyID.Text != getLocalizedString("_invalidDkId"))
			{
				if (toolStripStatusLabelDallasKeyID.Text != IDstring)
				{
					MessageBox.Show(getLocalizedString("_messageReconnectDallasKey"));
					this.setLevelSpecifics(PCSoftwareAuthorization.SOFTWARE_LEVELS.None);
					return PCSoftwareAuthorization.SOFTWARE_LEVELS.None;
				}
			}
			else 
			{			
				MessageBox.Show(getLocalizedString("_messageReconnectDallasKey"));				
				this.setLevelSpecifics(PCSoftwareAuthorization.SOFTWARE_LEVELS.None);
				return PCSoftwareAuthorization.SOFTWARE_LEVELS.None;
			}

			//this relies in the fact that the access on the dk never changed.
			PCSoftwareAuthorization.SOFTWARE_LEVELS level = _authorizationButton.getAuthorization();
            if (level == PCSoftwareAuthorization.SOFTWARE_LEVELS.None)
                tabControlKeypadLock.Visible = false;
            this.setLevelSpecifics(level);
            return level;
        }
        
		/// <summary>
        /// Read the DallasKey and update software licence
        /// </summary>
        private bool connectDallasKey()
        {
            try
            {
                // The authorization object is created once and reused. The port is freed before
                // each read so that a blocked adapter does not stop the ID query.
                if (_authorizationButton == null) _authorizationButton = new PCSoftwareAuthorization(true);
				_authorizationButton.freeBlockingPort();
                string IDstring = _authorizationButton.getIDString() ;
                if (IDstring != null) {
                    toolStripStatusLabelDallasKeyID.ForeColor = Color.Green;
                    toolStripStatusLabelDallasKeyID.Text = IDstring;
                }
				else {
					toolStripStatusLabelDallasKeyID.ForeColor = Color.Red;
					toolStripStatusLabelDallasKeyID.Text = getLocalizedString("_invalid");
					MessageBox.Show(getLocalizedString("_messageReconnectDallasKey"));
					this.setLevelSpecifics(PCSoftwareAuthorization.SOFTWARE_LEVELS.None);
					return false;
				}
				//check software license will set the specific 
				//levels controls and options based on the license found.
                this.checkSoftwareLicense();
            }
            catch (Exception e)
            {
				// Link-layer failures point to a missing or loose key, so the user gets a
				// connection hint instead of the stack trace.
				if (e.Source == "OneWireLinkLayer")
					MessageBox.Show(getLocalizedString("_messageCheckDallaskeyConnection"));
				else
					MessageBox.Show(e.ToString());
				this.setLevelSpecifics(PCSoftwareAuthorization.SOFTWARE_LEVELS.None);
                return false;
			}
			return true;
		}

        #endregion

        #region mainwindow eventhandling

		/// <summary>
		/// Call system to get informations about the software licence level
		/// </summary>
        /// <param name="sender">The object which sent the load event</param>
        /// <param name="e">The load event arguments</param>
        private void Main_Load(object sender, System.EventArgs e)
        {
			this.Cursor = Cursors.AppStarting;
			// Lock 0 must be selected before the config and bindings are built, because the
			// bindings index LockConfig by SelectedLock.
			_systemTopology.SelectedLock = 0;
			_overallConfig = new OverallConfig((Localization)_localizer);
			fillSystemOverview();
            updateBindingsFromConfig();
            // The key is checked after the bindings are built, because setLevelSpecifics changes
            // tab visibility over the controls that are already bound.
            connectDallasKey();
			this.Cursor = Cursors.Default;
        }
        #endregion

        #region methods used to make sure that only relevant stuff visible
		
		/// <summary>
		/// Helperfunction to insert page if not in control.
		/// </summary>
		private void addTabPage(TabControl tabControl, TabPage page, int index)
        {
			// A page already present is not inserted twice. The caller clears the tab pages first,
			// so the order comes from the running idx.
			if (!tabControl.Contains(page)) 
				tabControl.TabPages.Insert(index, page);
		}

		/// <summary>
		/// Adjust all the views regarding the users licence.
		/// </summary>
		/// <param name="auth">the licence level found.</param>
		public void setLevelSpecifics(PCSoftwareAuthorization.SOFTWARE_LEVELS auth)
		{
			int idx = 0;
			//set level
			if (auth == PCSoftwareAuthorization.SOFTWARE_LEVELS.None) {
				linkLabelCurrentSoftwareLicense.Text = getLocalizedString("_softwareLevel") + " ---";
				// The link covers the text after the level label, using the length of the stored
				// URL.
				LinkArea la = new LinkArea(getLocalizedString("_softwareLevel").Length + 1, _ralvemexURL.Length);
				linkLabelCurrentSoftwareLicense.LinkArea = la;
			}
			else {
				linkLabelCurrentSoftwareLicense.Text = getLocalizedString("_softwareLevel") + " " + auth.ToString();
				LinkArea la = new LinkArea(0, 0);
				linkLabelCurrentSoftwareLicense.LinkArea = la;
			}

            // All optional tabs are removed first and then added back for the given level, so that
            // pages from a previous level never stay behind.
            tabControlMain.TabPages.Clear();
            tabControlKeypad.TabPages.Clear();
			tabControlProfiles.TabPages.Clear();
			tabControlProfileRights.TabPages.Clear();
			tabControlProfileRestrictions.TabPages.Clear();		

			if (auth != PCSoftwareAuthorization.SOFTWARE_LEVELS.UNIVERSAL)
			{
				textBoxConfigName.Enabled = false;
			}
			else
			{
				textBoxConfigName.Enabled = true;
			}

			switch (auth)
			{
				case PCSoftwareAuthorization.SOFTWARE_LEVELS.UNIVERSAL:
					idx = 0;
					this.addTabPage(tabControlProfiles, tabPageProperties, idx++);
					this.addTabPage(tabControlProfiles, tabPageRights, idx++);
					this.addTabPage(tabControlProfiles, tabPageRestrictions, idx++);
					idx = 0;
					//Profile Rights;															
					this.addTabPage(tabControlProfileRights, tabPageProfileRightsCommon, idx++);															
					this.addTabPage(tabControlProfileRights, tabPageProfilesAddUserAllowed, idx++);
					this.addTabPage(tabControlProfileRights, tabPageProfilesActivateProfileAllowed, idx++);															
					this.addTabPage(tabControlProfileRights, tabPageProfileRightsUpload, idx++);                    
                    this.addTabPage(tabControlProfileRights, tabPageProfileRightsLifetime, idx++);																								
					idx = 0;
                    //Profile Restrictions;															
					this.addTabPage(tabControlProfileRestrictions, tabPageProfileRestrictionsCommon, idx++);				
					this.addTabPage(tabControlProfileRestrictions, tabPageProfileRestrictionsTimePrograms, idx++);
					this.addTabPage(tabControlProfileRestrictions, tabPageProfileRestrictionsTimeDelay, idx++);																							
					idx = 0;
                    //Keypad stuff;
					this.addTabPage(tabControlKeypad, tabPageKeypadTimePrograms, idx++);
					this.addTabPage(tabControlKeypad, tabPageKeypadTimeDelays, idx++);
					this.addTabPage(tabControlKeypad, tabPageKeypadDaysOff, idx++);					
					this.addTabPage(tabControlKeypad, tabPageKeypadDaysOn, idx++);					
					this.addTabPage(tabControlKeypad, tabPageKeypadIO, idx++);					
					this.addTabPage(tabControlKeypad, tabPageKeypadTagIDs, idx++);
					this.addTabPage(tabControlKeypad, tabPageKeypadDST, idx++);
					this.addTabPage(tabControlKeypad, tabPageKeypadSettingsGlobal, idx++);					
					idx = 0;
					this.addTabPage(tabControlMain, tabPageUsers, idx++);
					this.addTabPage(tabControlMain, tabPageGlobal, idx++);
					this.addTabPage(tabControlMain, tabPageProfiles, idx++);
					tabControlKeypadLock.Visible = true;
					this.buttonDownloadConfig.Enabled = true;
					this.buttonUploadConfig.Enabled = true;
					this.buttonUSBConn.Enabled = true;
					this.toolStripMenuItemOpenConfig.Enabled = true;
					this.toolStripMenuItemSaveConfig.Enabled = true;
                    this.checkBoxDSTSummerWinter.Visible = true;
                    this.checkBoxDSTSummerWinterNext.Visible = true;
                    this.checkBoxDSTWinterSummer.Visible = true;
                    this.numericUpDownKeypadSettingInputTimeout.Visible = true;
                    this.labelKeypadSettingInputTimeout.Visible = true;
					this.toolStripMenuItemIButtonTargetLockRestriction.Visible = true;
					break;
				case PCSoftwareAuthorization.SOFTWARE_LEVELS.Level_C:
					idx = 0;
					//Keypad stuff;
					this.addTabPage(tabControlKeypad, tabPageKeypadTimePrograms, idx++);
					this.addTabPage(tabControlKeypad, tabPageKeypadTimeDelays, idx++);
					this.addTabPage(tabControlKeypad, tabPageKeypadDaysOff, idx++);					
					this.addTabPage(tabControlKeypad, tabPageKeypadDaysOn, idx++);					
					this.addTabPage(tabControlKeypad, tabPageKeypadIO, idx++);					
					this.addTabPage(tabControlKeypad, tabPageKeypadTagIDs, idx++);
					this.addTabPage(tabControlKeypad, tabPageKeypadDST, idx++);
					this.addTabPage(tabControlKeypad, tabPageKeypadSettingsGlobal, idx++);					
					idx = 0;
					this.addTabPage(tabControlMain, tabPageUsers, idx++);
					this.addTabPage(tabControlMain, tabPageGlobal, idx++);
					this.addTabPage(tabControlMain, tabPageProfiles, idx++);
					idx = 0;
                    //Profile Restrictions;															
					this.addTabPage(tabControlProfiles, tabPageProfileRestrictionsTimePrograms, idx++);
					this.addTabPage(tabControlProfiles, tabPageProfileRestrictionsTimeDelay, idx++);																							
					this.addTabPage(tabControlProfiles, tabPageProfileRightsLifetime, idx++);
					tabControlKeypadLock.Visible = true;
					this.buttonDownloadConfig.Enabled = true;
					this.buttonUploadConfig.Enabled = true;
					this.buttonUSBConn.Enabled = true;
					this.toolStripMenuItemOpenConfig.Enabled = true;
					this.toolStripMenuItemSaveConfig.Enabled = true;
                    this.checkBoxDSTSummerWinter.Visible = false;
                    this.checkBoxDSTSummerWinterNext.Visible = false;
                    this.checkBoxDSTWinterSummer.Visible = false;
                    this.numericUpDownKeypadSettingInputTimeout.Visible = false;
                    this.labelKeypadSettingInputTimeout.Visible = false;
					this.toolStripMenuItemIButtonTargetLockRestriction.Visible = true;
					break;
				// Any unknown level is handled the same as None, which hides everything.
				// Target-lock restriction is forced on at that point.
				default:
				case PCSoftwareAuthorization.SOFTWARE_LEVELS.None:
					tabControlKeypadLock.Visible = false;
					this.buttonDownloadConfig.Enabled = false;
					this.buttonUploadConfig.Enabled = false;
					this.buttonUSBConn.Enabled = false;
					this.toolStripMenuItemOpenConfig.Enabled = false;
					this.toolStripMenuItemSaveConfig.Enabled = false;
                    this.numericUpDownKeypadSettingInputTimeout.Visible = false;
                    this.labelKeypadSettingInputTimeout.Visible = false;
					this.toolStripMenuItemIButtonTargetLockRestriction.Visible = false;
					this.toolStripMenuItemIButtonTargetLockRestriction.Checked = true;
					break;
			}
			// With no lock selected, nothing can be uploaded or saved, whatever the level.
			if (_systemTopology.SelectedLock == -1)
			{
				tabControlKeypadLock.Visible = false;
				this.buttonUploadConfig.Enabled = false;
				this.toolStripMenuItemSaveConfig.Enabled = false;
			}
        }
        #endregion

        #region config events handling

        private void _overallConfig_ParseConfigException(object source, OverallConfig.ParseConfigExceptionHandlerArgs args)
        {
			MessageBox.Show(args.ExceptionText);
        }
        //Keypad Config changed private event
        private void KeypadConfigChangedHandler(object source, EventArgs args) {
            //keep track on number of locks events.
            _overallConfig.KeypadConfig.getSystemConfiguration().NumberOfLocksChanged += new SystemConfiguration.NumberOfLocksChangedEvent(Main_NumberOfLocksChanged);
        }
        private void Main_NumberOfLocksChanged(object source, SystemConfiguration.NoOfLocksChangedArgs e) {
            int selLock = _systemTopology.SelectedLock;
            // Lock indexes are taken modulo 15 before comparing with the new number of locks,
            // which is not stored yet while the event runs. For example, index 17 gives slot 2,
            // which is kept while the new count is 3 or more. An unset selection of -1, or a slot
            // beyond the new count, falls back to lock 0.
            if (selLock == -1 || selLock % 15 >= e.NewNumberOfLocks) {
                _systemTopology.SelectedLock = 0;
            }
        }
        #endregion
        #region up/download configuration
        /// <summary>
        /// Write lock configuration to the I-Button
        /// </summary>
        private void buttonUploadConfig_Click(object sender, System.EventArgs e)
        {
            DalSemi.OneWire.Adapter.PortAdapter adapter = _authorizationButton.getAdapter(); //get kamikaze port class back.
            string res = getLocalizedString("_done");
            if (checkSoftwareLicense() == PCSoftwareAuthorization.SOFTWARE_LEVELS.None)
            {
                MessageBox.Show(getLocalizedString("_invalidDallasKey"));
                return;
            }
			SelretraDS1996Class helper = new SelretraDS1996Class(
				new Action<int>((int progress) => toolStripProgressBarMain.Value=progress));
            buttonDownloadConfig.Enabled = false;
            buttonUSBConn.Enabled = false;
            byte[] buffer;
            try {
                // The configuration is packed straight into the helper's memory image, and
                // writeArray then writes that image to the memory key. DateTime(0) is passed as
                // the time argument. The lock-restriction flag is the reverse of the menu check.
                buffer = _overallConfig.createDKConfigBuffer(ref helper.bArrMemory, (byte) _systemTopology.SelectedLock, new DateTime(0), !toolStripMenuItemIButtonTargetLockRestriction.Checked);
                toolStripProgressBarMain.Value = 0;    //reset progress bar
				// The progress bar is reset before the write starts so that the callback starts
				// from zero.
				helper.writeArray(adapter, 252, true); //write to idbutton
				// Only the UNIVERSAL level is shown the written buffer as a hex string with the
				// dashes removed.
				if (_authorizationButton.getAuthorization() == PCSoftwareAuthorization.SOFTWARE_LEVELS.UNIVERSAL)
					res = res + " " + BitConverter.ToString(buffer).Replace("-", "");
                MessageBox.Show(res);
            }
            catch (Exception excep) {
                MessageBox.Show(excep.ToString());
            }  finally {
                toolStripProgressBarMain.Value = 0;    //reset progress bar
                buttonDownloadConfig.Enabled = true;
                buttonUSBConn.Enabled = true;
            }
        }
        private byte[] getLockConfig(byte lockIndex) 
		{
            // The page layout is 256 pages of 32 bytes, which is 8192 bytes when flattened page by
            // page into result.
            byte[,] buffer = new byte[256, 32];
			byte[] result = new byte[8192];
			try {
				_overallConfig.createDKConfigBuffer(ref buffer, lockIndex, new DateTime(0), !toolStripMenuItemIButtonTargetLockRestriction.Checked);
				for (int i=0; i<buffer.GetLength(0); i++) {
					Array.Copy(SelretraDS1996Class.helperGetPageFromArray(buffer,i),0,result,i*32,32);
				}
			}
			catch (Exception excep) {
				MessageBox.Show(excep.ToString());
				// On failure the caller receives null instead of a partial buffer.
				result = null;
			}
			return result;
		}
		private void putLockConfig(byte[] buffer, byte lockIndex) 
		{
			//re-transform the data to the original format
			byte[] buffer_buffer;
			// The header takes 8 bytes, so anything shorter cannot describe either section.
			if (buffer == null || buffer.Length < 8)
				throw new InvalidDataException("Lock configuration too short for lock " + lockIndex.ToString("00"));
            //first read the buffer-data
            ushort bufferStart = (ushort)((buffer[3]<<8) + buffer[2]);
            ushort bufferPageCount = (ushort)((buffer[1]<<8) + buffer[0]);
			// Both sections are copied out by page, so a header that points past the end of the
			// data is rejected here rather than failing inside Array.Copy.
			if ((bufferStart + bufferPageCount) * 32 > buffer.Length)
				throw new InvalidDataException("Buffer pages out of range in lock configuration for lock " + lockIndex.ToString("00"));
			buffer_buffer = new byte[bufferPageCount * 32];
			Array.Copy(buffer, bufferStart * 32, buffer_buffer, 0, bufferPageCount * 32);
            //then read the keypad data
            ushort keypadStart = (ushort)((buffer[7]<<8) + buffer[6]);
            ushort keypadPageCount = (ushort)((buffer[5]<<8) + buffer[4]);
            // The second check makes sure both sections fit side by side at the front of the
            // buffer, which is where they are written back below.
            if ((keypadStart + keypadPageCount) * 32 > buffer.Length || (bufferPageCount + keypadPageCount) * 32 > buffer.Length)
                throw new InvalidDataException("Keypad pages out of range in lock configuration for lock " + lockIndex.ToString("00"));
            // Both sections are copied into separate arrays first, because writing them back in
            // place could overwrite source pages that have not been read yet.
            byte[] keypad_buffer = new byte[keypadPageCount * 32];
            Array.Copy(buffer, keypadStart * 32, keypad_buffer, 0, keypadPageCount * 32);
			//then copy them back.
			Array.Copy(buffer_buffer, buffer, bufferPageCount * 32);
			Array.Copy(keypad_buffer, 0, buffer, bufferPageCount * 32, keypadPageCount * 32);
			//the parseconfigurationBuffer will read all values to the internal structures.
            _overallConfig.parseConfigurationBuffer(buffer, lockIndex);
        }

        private void loadXML(string filename, bool ignoreConfig = false, bool ignoreMetadata = false, byte singleLockIndex = byte.MaxValue) 
		{
			XmlDocument m_xmlDoc = new XmlDocument();
			// With a null resolver, external entities and DTDs named in the file are not fetched
			// while it loads.
			m_xmlDoc.XmlResolver = null;
			XmlNode node;
			m_xmlDoc.Load(filename);
			node = m_xmlDoc.SelectSingleNode("//Root/Global");
			if (node == null) throw new InvalidDataException("Global node missing!");
			XmlNode data;
			data = node.SelectSingleNode("LastSelectedLock");
			if (data == null) throw new InvalidDataException("Last selected lock node missing!");
			string lastSelectedLock = data.InnerText;

			// If the Locks node is missing, node is null here and the foreach throws a
			// NullReferenceException.
			node = m_xmlDoc.SelectSingleNode("//Root/SystemConfig/Locks");
			foreach (XmlNode xmlnode in node.ChildNodes)
			{
				data = xmlnode.SelectSingleNode("Name");
				if (data == null) throw new InvalidDataException("Name node missing!");
				// The last three characters of the lock name are turned into a lock index. The
				// cast to byte means an index above 255 would wrap, and a name shorter than three
				// characters makes Substring throw.
				byte thisIndex = (byte) SystemTopology.getLockIndex(data.InnerText.Substring(data.InnerText.Length - 3));
				// With singleLockIndex left at byte.MaxValue, every lock is loaded. Any other
				// value loads only that one lock.
				if (!(singleLockIndex == byte.MaxValue || thisIndex == singleLockIndex))
					continue;
				if (!ignoreConfig) 
				{
					data = xmlnode.SelectSingleNode("Configuration");
					if (data == null) throw new InvalidDataException("Lock configuration node missing for lock " + thisIndex.ToString("00"));
					byte[] buffer = Convert.FromBase64String(data.InnerText);
					putLockConfig(buffer, thisIndex);
					// A configuration taken from a file is marked as not read from the lock.
					_overallConfig.LockConfig[thisIndex].readFromLock = false;
				}
				if (!ignoreMetadata) 
				{
					data = xmlnode.SelectSingleNode("ProfileMetadata");
					if (data == null) throw new InvalidDataException("Profile metadata missing for lock " + thisIndex.ToString("00"));
					foreach (XmlNode dataNode in data.ChildNodes)
					{
						int pID = int.Parse(dataNode.SelectSingleNode("PID").InnerText);
						// A PID must name one of the lock's profiles.
						if (pID >= _overallConfig.LockConfig[thisIndex].Profiles.Count) throw new InvalidDataException("PID missing for profile " + pID.ToString("00") + " in lock " + thisIndex.ToString("00"));
						_overallConfig.LockConfig[thisIndex].Profiles[pID].ProfileName = dataNode.SelectSingleNode("Name").InnerText;
					}
				}
			}
			// The selected lock is set only after every lock has been loaded, so an exception
			// thrown part way through leaves the previous selection in place.
			_systemTopology.SelectedLock = SystemTopology.getLockIndex(lastSelectedLock);
		}

		#endregion
	}
}
