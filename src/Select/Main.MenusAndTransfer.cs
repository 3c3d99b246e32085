/*
 * Handles the main form's file, transfer and menu actions. Lock configurations are saved and
 * opened as binary .glc files or XML .gsc files. They are also exchanged with a lock over a serial
 * port: buttonUSBConn_Click builds the outgoing page buffer, then passes each received frame to
 * handleUARTComCommand until that method returns false or a frame is too short. Frames share state
 * through the UARTCom object. A status frame records the target lock and channel, and later page
 * frames are checked against them and against _systemTopology.SelectedLock. Uploading to a lock is
 * refused until that lock's configuration has been read from the lock in an earlier session.
 */
using System.IO.Ports;
using System.IO;
using GarteLor.CommonHelpersSTD;
using GatorLib;
using System.Windows.Forms;
using GarteLor.CommonHelpersNET;
using System.Xml;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using BranoFen;
using GatorIButton;

namespace Select
{
    public partial class Main : Form
    {
        /// <summary>
        /// Writes the system configuration as XML: Root holds Global/LastSelectedLock and
        /// SystemConfig, which holds MasterKeypad/Name and one Lock element per topology lock with
        /// Name, LastRead, Base64 Configuration and ProfileMetadata. xmlElement2 is reused as the
        /// current leaf element throughout. Keypads[0] must exist.
        /// </summary>
        private void saveXML(string filename)
        {
            _overallConfig.KeypadConfig.getSystemConfiguration();
            XmlDocument document = new XmlDocument();
            document.CreateXmlDeclaration("1.0", "UTF-8", null);
            XmlElement node = document.CreateElement(string.Empty, "Root", string.Empty);
            document.AppendChild(node);
            XmlElement xmlElement = document.CreateElement(string.Empty, "Global", string.Empty);
            node.AppendChild(xmlElement);
            XmlElement xmlElement2 = document.CreateElement(string.Empty, "LastSelectedLock", string.Empty);
            xmlElement2.AppendChild(document.CreateTextNode(_systemTopology.SelectedLockString));
            xmlElement.AppendChild(xmlElement2);
            XmlElement node2 = document.CreateElement(string.Empty, "SystemConfig", string.Empty);
            node.AppendChild(node2);
            XmlElement xmlElement3 = document.CreateElement(string.Empty, "MasterKeypad", string.Empty);
            node2.AppendChild(xmlElement3);
            xmlElement2 = document.CreateElement(string.Empty, "Name", string.Empty);
            xmlElement3.AppendChild(xmlElement2);
            xmlElement2.AppendChild(document.CreateTextNode(_systemTopology.Keypads[0].Name));
            XmlElement node3 = document.CreateElement(string.Empty, "Locks", string.Empty);
            node2.AppendChild(node3);
            for (int i = 0; i < _systemTopology.Locks.Count; i++)
            {
                XmlElement node4 = document.CreateElement(string.Empty, "Lock", string.Empty);
                node3.AppendChild(node4);
                xmlElement2 = document.CreateElement(string.Empty, "Name", string.Empty);
                node4.AppendChild(xmlElement2);
                xmlElement2.AppendChild(document.CreateTextNode(_systemTopology.Locks[i].Name));
                xmlElement2 = document.CreateElement(string.Empty, "LastRead", string.Empty);
                node4.AppendChild(xmlElement2);
                // lastUpdateDate.ToString() takes no format argument, so it uses the current
                // culture.
                xmlElement2.AppendChild(document.CreateTextNode(_systemTopology.Locks[i].lastUpdateDate.ToString()));
                xmlElement2 = document.CreateElement(string.Empty, "Configuration", string.Empty);
                node4.AppendChild(xmlElement2);
                // The lock index comes from the last three characters of the lock name, so every
                // lock name needs at least three characters or Substring throws. The same index
                // selects the profile list below.
                xmlElement2.AppendChild(document.CreateTextNode(Convert.ToBase64String(getLockConfig((byte)SystemTopology.getLockIndex(_systemTopology.Locks[i].Name.Substring(_systemTopology.Locks[i].Name.Length - 3, 3))))));
                XmlElement xmlElement4 = document.CreateElement(string.Empty, "ProfileMetadata", string.Empty);
                node4.AppendChild(xmlElement4);
                foreach (Profile profile in _overallConfig.LockConfig[SystemTopology.getLockIndex(_systemTopology.Locks[i].Name.Substring(_systemTopology.Locks[i].Name.Length - 3, 3))].Profiles)
                {
                    XmlElement node5 = document.CreateElement(string.Empty, "Profile", string.Empty);
                    xmlElement4.AppendChild(node5);
                    xmlElement2 = document.CreateElement(string.Empty, "Name", string.Empty);
                    xmlElement2.AppendChild(document.CreateTextNode(profile.ProfileName));
                    node5.AppendChild(xmlElement2);
                    xmlElement2 = document.CreateElement(string.Empty, "PID", string.Empty);
                    // The "00" format pads to two digits, so PID 7 is written as "07".
                    xmlElement2.AppendChild(document.CreateTextNode(profile.PID.ToString("00")));
                    node5.AppendChild(xmlElement2);
                }
            }
            document.Save(filename);
        }

        private void toolStripMenuItemSaveConfig_Click(object sender, EventArgs e)
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            byte[,] buffer = new byte[256, 32];
            BinaryWriter binaryWriter = null;
            string text = getLocalizedString("_done");
            // The licence is checked before any dialog opens, so an unlicensed user never picks a
            // file.
            if (checkSoftwareLicense() == PCSoftwareAuthorization.SOFTWARE_LEVELS.None)
            {
                MessageBox.Show(getLocalizedString("_invalidDallasKey"));
                return;
            }
            saveFileDialog.Filter = "System Configuration|*.gsc|Lock Configuration|*.glc";
            if (saveFileDialog.ShowDialog() == DialogResult.Cancel)
            {
                return;
            }
            // The string comparison is exact and case-sensitive. Every other extension, including
            // ".GLC" in capitals, falls through to the XML save below.
            if (Path.GetExtension(saveFileDialog.FileName) == ".glc")
            {
                try
                {
                    // No clock value is stored in a file; default(DateTime) is the same value the
                    // serial path uses when RTC sync is off. The returned hash is shown only to
                    // UNIVERSAL licences.
                    byte[] configHash = _overallConfig.createDKConfigBuffer(ref buffer, (byte)_systemTopology.SelectedLock, default(DateTime), !toolStripMenuItemIButtonTargetLockRestriction.Checked);
                    // Pages are written in order 0 to 255, 32 bytes each, so page n sits at file
                    // offset n * 32 and the file is 8192 bytes.
                    binaryWriter = new BinaryWriter(saveFileDialog.OpenFile());
                    for (int i = 0; i < buffer.GetLength(0); i++)
                    {
                        binaryWriter.Write(SelretraDS1996Class.helperGetPageFromArray(buffer, i));
                    }
                    if (_authorizationButton.getAuthorization() == PCSoftwareAuthorization.SOFTWARE_LEVELS.UNIVERSAL)
                    {
                        // The hex string drops the dashes, so the bytes AB 01 appear as "AB01".
                        text = text + " " + BitConverter.ToString(configHash).Replace("-", "");
                    }
                    MessageBox.Show(text);
                    return;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.ToString());
                    return;
                }
                finally
                {
                    // The finally block runs after both the success return and the error return,
                    // so the file is closed in either case.
                    if (binaryWriter != null)
                    {
                        binaryWriter.Close();
                    }
                }
            }
            saveXML(saveFileDialog.FileName);
        }

        private void connectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            connectDallasKey();
        }

        private void comboBoxSelectedLock_DropDownClosed(object sender, EventArgs e)
        {
            updateBindingsFromConfig();
        }

        private void toolStripMenuItemExitApp_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }

        private void textBoxConfigName_Validating(object sender, CancelEventArgs e)
        {
            // Pads the name with spaces up to MaxLength. For example, MaxLength 16 and text "Door"
            // get 12 spaces. Text already at MaxLength is left as it is.
            int padding = textBoxConfigName.MaxLength - textBoxConfigName.TextLength;
            for (int i = 0; i < padding; i++)
            {
                textBoxConfigName.AppendText(" ");
            }
        }

        private void numericUpDownDSTBaseYear_ValueChanged(object sender, EventArgs e)
        {
            // The table is recomputed only while the update-table box is checked; otherwise a year
            // change has no effect here.
            if (checkBoxDSTUpdateTable.Checked)
            {
                // The year is stored as an offset from 2000, so 2024 becomes 24. An explicit
                // decimal-to-byte conversion throws OverflowException for years below 2000 or
                // above 2255.
                _overallConfig.KeypadConfig.getDSTOptions().calculateDSTTable((byte)(numericUpDownDSTBaseYear.Value - 2000m));
            }
        }

        /// <summary>
        /// Answers one received frame and returns true to keep receiving or false to end the
        /// session. data[0] is the sender, used as the reply address, and data[3] is the command.
        /// Page commands carry a little-endian page number in data[5..6]. Each reply has its
        /// command in reply[0] and its payload length in reply[1], and the last argument of send is
        /// the number of reply bytes sent.
        /// </summary>
        private bool handleUARTComCommand(GatorLib.UARTCom com, byte[] data, byte dataLength, ref byte[,] configBufferIn, byte[,] configBufferOut)
        {
            byte[] reply = new byte[100];
            byte[] parseBuffer = new byte[8192];
            byte command = data[3];
            switch (command)
            {
                case (byte)UARTCom.COMMANDS.C_UART_CMD_CHECK_ACTIVE:
                    reply[0] = (byte)UARTCom.COMMANDS.C_UART_CMD_CHECK_ACTIVE_OK;
                    reply[1] = 0;
                    // Only the command byte is sent, so the length byte is not transmitted.
                    com.send(data[0], reply, 1);
                    return true;
                case (byte)UARTCom.COMMANDS.C_UART_CMD_REQUEST_MEMORY_PAGE:
                    {
                        int progress = 0;
                        // The lock is asking for pages, which uploads the configuration to it.
                        // This is refused until a download from this lock has set readFromLock.
                        if (!_overallConfig.LockConfig[_systemTopology.SelectedLock].readFromLock)
                        {
                            reply[0] = (byte)UARTCom.COMMANDS.C_UART_CMD_END_CON;
                            reply[1] = 0;
                            com.send(data[0], reply, 2);
                            com.close();
                            MessageBox.Show(_localizer.Translate("_errorInvalidUploadBeforeDownload"));
                            toolStripProgressBarMain.Value = 0;
                            return false;
                        }
                        // The lock chosen in the form must match the lock that reported itself in
                        // status 173: SelectedLock % 15 must equal LastTargetLock - 32, and the
                        // channel must agree with the half of the range: locks 0 to 14 are on
                        // channel 0, locks 15 to 29 on channel 1. For example, SelectedLock 17
                        // needs LastTargetLock 34 on channel 1.
                        if (_systemTopology.SelectedLock % Common.MAX_NUMBER_OF_LOCKS != com.LastTargetLock - UARTCom.LOCK_BASE_ADDRESS || (com.LastCawibusChannel == 0 && _systemTopology.SelectedLock >= Common.MAX_NUMBER_OF_LOCKS) || (com.LastCawibusChannel == 1 && _systemTopology.SelectedLock < Common.MAX_NUMBER_OF_LOCKS))
                        {
                            reply[0] = (byte)UARTCom.COMMANDS.C_UART_CMD_END_CON;
                            reply[1] = 0;
                            com.send(data[0], reply, 2);
                            com.close();
                            MessageBox.Show(_localizer.Translate("_errorSelectedLockMismatch"));
                            toolStripProgressBarMain.Value = 0;
                            return false;
                        }
                        ushort pageNumber = data[6];
                        pageNumber <<= 8;
                        // The high byte comes first and the low byte is added, so data[5] = 0x10
                        // and data[6] = 0x01 give page 0x0110 = 272. With 256 pages in the buffer,
                        // that page ends the connection below.
                        pageNumber += data[5];
                        if (pageNumber >= configBufferOut.GetLength(0))
                        {
                            reply[0] = (byte)UARTCom.COMMANDS.C_UART_CMD_END_CON;
                            reply[1] = 0;
                            com.send(data[0], reply, 2);
                            com.close();
                            MessageBox.Show(_localizer.Translate("_errorConnection"));
                            toolStripProgressBarMain.Value = 0;
                            return false;
                        }
                        reply[0] = (byte)UARTCom.COMMANDS.C_UART_CMD_MEMORY_PAGE;
                        reply[1] = 32;
                        Array.Copy(SelretraDS1996Class.helperGetPageFromArray(configBufferOut, pageNumber), 0, reply, 2, 32);
                        com.send(data[0], reply, 34);
                        // lastCommand tells the END_CON handler whether the session was an upload
                        // or a download.
                        com.lastCommand = UARTCom.COMMANDS.C_UART_CMD_REQUEST_MEMORY_PAGE;
                        // Pages up to 4 leave the bar unchanged. Page 46 gives (42 * 100) / 84 =
                        // 50, page 88 gives exactly 100, and higher pages are clamped to 100.
                        if (pageNumber > 4)
                        {
                            progress = (pageNumber - 4) * 100 / 84;
                            if (progress <= 100)
                            {
                                toolStripProgressBarMain.Value = progress;
                            }
                            else
                            {
                                toolStripProgressBarMain.Value = 100;
                            }
                        }
                        return true;
                    }
                case (byte)UARTCom.COMMANDS.C_UART_CMD_STORE_MEMORY_PAGE:
                    {
                        int progress = 0;
                        ushort pageNumber = data[6];
                        pageNumber <<= 8;
                        pageNumber += data[5];
                        // With no locks known, the selected lock is taken from the last status
                        // instead of the form. Using the numbers above, target 34 on channel 1
                        // gives 2 + 15 = 17, which then passes the check below.
                        if (_systemTopology.Locks.Count == 0)
                        {
                            _systemTopology.SelectedLock = com.LastTargetLock - UARTCom.LOCK_BASE_ADDRESS + com.LastCawibusChannel * Common.MAX_NUMBER_OF_LOCKS;
                        }
                        if (_systemTopology.SelectedLock % Common.MAX_NUMBER_OF_LOCKS != com.LastTargetLock - UARTCom.LOCK_BASE_ADDRESS || (com.LastCawibusChannel == 0 && _systemTopology.SelectedLock >= Common.MAX_NUMBER_OF_LOCKS) || (com.LastCawibusChannel == 1 && _systemTopology.SelectedLock < Common.MAX_NUMBER_OF_LOCKS))
                        {
                            reply[0] = (byte)UARTCom.COMMANDS.C_UART_CMD_END_CON;
                            reply[1] = 0;
                            com.send(data[0], reply, 2);
                            com.close();
                            MessageBox.Show(_localizer.Translate("_errorSelectedLockMismatch"));
                            toolStripProgressBarMain.Value = 0;
                            return false;
                        }
                        // The frame must also hold a full 32-byte payload after the 7 header
                        // bytes, so a frame shorter than 39 bytes ends the connection.
                        if (pageNumber >= configBufferIn.GetLength(0) || configBufferIn.GetLength(1) < 32 || data.Length < 7 + 32)
                        {
                            reply[0] = (byte)UARTCom.COMMANDS.C_UART_CMD_END_CON;
                            reply[1] = 0;
                            com.send(data[0], reply, 2);
                            com.close();
                            MessageBox.Show(_localizer.Translate("_errorConnection"));
                            toolStripProgressBarMain.Value = 0;
                            return false;
                        }
                        for (int i = 0; i < 32; i++)
                        {
                            // The payload is stored as row pageNumber of the incoming buffer. It
                            // is parsed only when the lock ends the session.
                            configBufferIn[pageNumber, i] = data[7 + i];
                        }
                        reply[0] = (byte)UARTCom.COMMANDS.C_UART_CMD_STORE_MEMORY_PAGE_OK;
                        reply[1] = 0;
                        com.send(data[0], reply, 2);
                        com.lastCommand = UARTCom.COMMANDS.C_UART_CMD_STORE_MEMORY_PAGE;
                        if (pageNumber > 4)
                        {
                            progress = (pageNumber - 4) * 100 / 84;
                            if (progress <= 100)
                            {
                                toolStripProgressBarMain.Value = progress;
                            }
                            else
                            {
                                toolStripProgressBarMain.Value = 100;
                            }
                        }
                        return true;
                    }
                case (byte)UARTCom.COMMANDS.C_UART_CMD_END_CON:
                    reply[0] = (byte)UARTCom.COMMANDS.C_UART_CMD_END_CON;
                    reply[1] = 0;
                    com.send(data[0], reply, 2);
                    com.close();
                    // Resetting the target and channel to 255 means no remembered lock carries
                    // into the next session, so page commands are rejected until a new target-lock
                    // status arrives.
                    com.LastTargetLock = byte.MaxValue;
                    com.LastCawibusChannel = byte.MaxValue;
                    toolStripProgressBarMain.Value = 0;
                    // A zero flag in data[5] reports a failed session. In that case nothing
                    // received is parsed.
                    if (data[5] == 0)
                    {
                        MessageBox.Show(_localizer.Translate("_errorConnection"));
                        return false;
                    }
                    // Parsing happens only for downloads. A session that ended after page requests
                    // (an upload) changes nothing locally.
                    if (com.lastCommand == UARTCom.COMMANDS.C_UART_CMD_STORE_MEMORY_PAGE)
                    {
                        int lockIndex = _systemTopology.SelectedLock;
                        // Flattens the 256 rows of 32 bytes into the 8192-byte parse buffer before
                        // parsing.
                        getArrayFromDKArray(ref parseBuffer, ref configBufferIn);
                        _overallConfig.parseConfigurationBuffer(parseBuffer, (byte)_systemTopology.SelectedLock);
                        // SelectedLock is written back after parsing, so the overview, bindings
                        // and readFromLock flag below all apply to the lock that was just read.
                        _systemTopology.SelectedLock = lockIndex;
                        fillSystemOverview();
                        updateBindingsFromConfig();
                        _overallConfig.LockConfig[_systemTopology.SelectedLock].readFromLock = true;
                    }
                    // END_CON always ends the receive loop, whatever its outcome.
                    return false;
                case (byte)UARTCom.COMMANDS.C_UART_CMD_SEND_STATUS:
                    reply[0] = (byte)UARTCom.COMMANDS.C_UART_CMD_STATUS_ACK;
                    reply[1] = 0;
                    com.send(data[0], reply, 2);
                    com.lastCommand = UARTCom.COMMANDS.C_UART_CMD_SEND_STATUS;
                    // Only the target-lock status updates the remembered lock and channel. Other
                    // status types are acknowledged and otherwise ignored.
                    if (data[5] == (byte)UARTCom.STATUS.C_UART_STATUS_SEND_TARGET_LOCK)
                    {
                        com.LastTargetLock = data[7];
                        com.LastCawibusChannel = data[8];
                    }
                    return true;
                default:
                    // An unknown command closes the port without a reply and ends the loop.
                    com.close();
                    return false;
            }
        }

        private void buttonUSBConn_Click(object sender, EventArgs e)
        {
            byte[,] configBufferIn = new byte[256, 32],
                configBufferOut = new byte[256, 32];
            byte[] data;
            byte length;
            _ = _authorizationButton.getAdapter();
            // The configured port name must be among the ports present right now; a name saved for
            // an unplugged adapter is rejected here.
            if (!SerialPort.GetPortNames().Contains(_usbCOM))
            {
                MessageBox.Show(_localizer.Translate("_selectCOM"));
                return;
            }
            DateTime dateTime = DateTime.Now;
            // When RTC sync is off, default(DateTime) is passed instead of the current time, the
            // same value the .glc save uses.
            if (!toolStripMenuItemCOMSyncRTC.Checked)
            {
                dateTime = default(DateTime);
            }
            // The outgoing buffer is built before the session starts, so every page the lock
            // requests is served from this snapshot.
            _overallConfig.createDKConfigBuffer(ref configBufferOut, (byte)_systemTopology.SelectedLock, dateTime, !toolStripMenuItemIButtonTargetLockRestriction.Checked);
            if (checkSoftwareLicense() == PCSoftwareAuthorization.SOFTWARE_LEVELS.None)
            {
                MessageBox.Show(getLocalizedString("_invalidDallasKey"));
                return;
            }
            GatorLib.UARTCom uartCom = new GatorLib.UARTCom(_usbCOM);
            // Both transfer buttons stay disabled while the loop runs. The loop blocks the UI
            // thread until the session ends.
            buttonDownloadConfig.Enabled = false;
            buttonUploadConfig.Enabled = false;
            bool keepReceiving;
            do
            {
                length = uartCom.receive(out data, receptionTimeout);
                // A frame needs at least 4 bytes for the command byte in data[3], so a shorter
                // frame or a timed-out receive closes the port and leaves the loop.
                if (length < 4)
                {
                    uartCom.close();
                    break;
                }
                keepReceiving = handleUARTComCommand(uartCom, data, length, ref configBufferIn, configBufferOut);
            }
            while (keepReceiving);
            buttonDownloadConfig.Enabled = true;
            buttonUploadConfig.Enabled = true;
        }

        private void toolStripMenuItemIButtonUseForTransfer_Click(object sender, EventArgs e)
        {
            // The menu check state selects the transfer path: checked uses the Dallas key,
            // unchecked uses the USB COM port. The choice is then saved.
            if (toolStripMenuItemIButtonUseForTransfer.Checked)
            {
                setConnMode(CONNECTION_MODE.DALLAS_KEY);
            }
            else
            {
                setConnMode(CONNECTION_MODE.USB_COM);
            }
            saveConfig();
        }

        private void toolStripMenuItemCOMSelectCOM_Click(object sender, EventArgs e)
        {
            COMPortSelector cOMPortSelector = new COMPortSelector(_localizer.Translate("_selectCOM"));
            // The port is replaced and saved only when the selector is confirmed; cancelling keeps
            // the previous port.
            if (cOMPortSelector.ShowDialog(this) != DialogResult.Cancel)
            {
                _usbCOM = cOMPortSelector.Selected;
                saveConfig();
            }
        }

        private void toolStripMenuItemCOMSyncRTC_Click(object sender, EventArgs e)
        {
            // The check state is toggled by the menu itself, so this handler only saves it.
            saveConfig();
        }

        private void toolStripMenuItemOpenConfiguration_Click(object sender, EventArgs e)
        {
            BinaryReader binaryReader = null;
            OpenFileDialog openFileDialog = new OpenFileDialog();
            if (checkSoftwareLicense() == PCSoftwareAuthorization.SOFTWARE_LEVELS.None)
            {
                MessageBox.Show(getLocalizedString("_invalidDallasKey"));
                return;
            }
            openFileDialog.Filter = "System Configuration|*.gsc|Lock Configuration|*.glc";
            if (openFileDialog.ShowDialog() == DialogResult.Cancel)
            {
                return;
            }
            if (Path.GetExtension(openFileDialog.FileName) == ".glc")
            {
                try
                {
                    binaryReader = new BinaryReader(openFileDialog.OpenFile());
                    // Reads up to 8192 bytes. The header holds four little-endian 16-bit values:
                    // page count A in bytes 0-1, start page A in 2-3, page count B in 4-5 and
                    // start page B in 6-7.
                    byte[] fileBuffer = binaryReader.ReadBytes(8192);
                    ushort startPageA = fileBuffer[3];
                    startPageA <<= 8;
                    startPageA += fileBuffer[2];
                    ushort pageCountA = fileBuffer[1];
                    pageCountA <<= 8;
                    pageCountA += fileBuffer[0];
                    // Each section is located by page number and is 32 bytes per page. For
                    // example, count 2 and start page 10 copy bytes 320 to 383.
                    byte[] sectionA = new byte[pageCountA * 32];
                    Array.Copy(fileBuffer, startPageA * 32, sectionA, 0, pageCountA * 32);
                    ushort startPageB = fileBuffer[7];
                    startPageB <<= 8;
                    startPageB += fileBuffer[6];
                    ushort pageCountB = fileBuffer[5];
                    pageCountB <<= 8;
                    pageCountB += fileBuffer[4];
                    byte[] sectionB = new byte[pageCountB * 32];
                    Array.Copy(fileBuffer, startPageB * 32, sectionB, 0, pageCountB * 32);
                    // Bytes after the two sections keep their file contents. Offsets outside
                    // fileBuffer throw, and the catch below shows the exception.
                    Array.Copy(sectionA, fileBuffer, pageCountA * 32);
                    Array.Copy(sectionB, 0, fileBuffer, pageCountA * 32, pageCountB * 32);
                    _overallConfig.parseConfigurationBuffer(fileBuffer, (byte)_systemTopology.SelectedLock);
                    // A configuration loaded from a file counts as not read from the lock, so a
                    // serial upload of it is refused until the lock has been downloaded again.
                    _overallConfig.LockConfig[_systemTopology.SelectedLock].readFromLock = false;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.ToString());
                }
                finally
                {
                    if (binaryReader != null)
                    {
                        binaryReader.Close();
                    }
                }
            }
            else
            {
                loadXML(openFileDialog.FileName, ignoreConfig: false, ignoreMetadata: false, singleLockIndex: byte.MaxValue);
            }
            // The overview and bindings are refreshed after either branch, including after a
            // failed .glc load.
            fillSystemOverview();
            updateBindingsFromConfig();
        }

        private void tabCommit()
        {
            // Moves focus forward and then back, so the control that had focus leaves and
            // re-enters and its leave and validation events run. DoEvents processes each keystroke
            // before the next is sent.
            SendKeys.Send("{TAB}");
            Application.DoEvents();
            SendKeys.Send("+{TAB}");
            Application.DoEvents();
        }

        private void toolStripMenuItemOpenXMLMetadata_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "System Configuration|*.gsc";
            if (openFileDialog.ShowDialog(this) != DialogResult.Cancel)
            {
                // Only the profile metadata for the currently selected lock is loaded; the
                // configuration in the file is ignored. The profile combo boxes are then rebuilt
                // from it.
                loadXML(openFileDialog.FileName, ignoreConfig: true, ignoreMetadata: false, singleLockIndex: (byte)_systemTopology.SelectedLock);
                reloadUserProfileComboboxes();
            }
        }

        private void menuStripMain_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Moving focus to the layout panel first makes the control being edited lose focus
            // before the menu acts.
            tableLayoutPanelMain.Focus();
            Application.DoEvents();
            // The exact type check excludes subclasses of ToolStripMenuItem.
            if (sender.GetType() == typeof(ToolStripMenuItem))
            {
                ((ToolStripMenuItem)sender).ShowDropDown();
                Application.DoEvents();
            }
        }

        private void checkBoxKeypadSettingsParallelModeLoopAddresses_CheckStateChanged(object sender, EventArgs e)
        {
            // The two loop-address options exclude each other: checking this box clears the other
            // option in the system configuration. Unchecking it changes nothing. tabCommit then
            // refreshes the focused control.
            if (checkBoxKeypadSettingsParallelModeLoopAddresses.Checked)
            {
                _overallConfig.KeypadConfig.getSystemConfiguration().LoopAddresses = false;
                tabCommit();
            }
        }

        private void checkBoxKeypadSettingLoopAddresses_CheckStateChanged(object sender, EventArgs e)
        {
            if (checkBoxKeypadSettingLoopAddresses.Checked)
            {
                // The mirror of the handler above: checking this box clears the parallel-mode
                // loop-address option.
                _overallConfig.KeypadConfig.getSystemConfiguration().ParallelModeLoopAddresses = false;
                tabCommit();
            }
        }

        private void targetLockRestrictionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The menu item is toggled by hand. Its value is passed negated to
            // createDKConfigBuffer by both the file save and the serial transfer.
            toolStripMenuItemIButtonTargetLockRestriction.Checked = !toolStripMenuItemIButtonTargetLockRestriction.Checked;
        }

        private void ParallelModeEnabled_CheckStateChanged(object sender, EventArgs e)
        {
            // With both parallel channels off, the two dependent options are cleared and their
            // boxes disabled. Turning either channel back on re-enables the boxes but does not
            // restore their earlier values.
            if (!checkBoxKeypadSettingsParallelModeChannelA.Checked && !checkBoxKeypadSettingsParallelModeChanelB.Checked)
            {
                _overallConfig.KeypadConfig.getSystemConfiguration().ParallelModeLoopAddresses = false;
                _overallConfig.KeypadConfig.getSystemConfiguration().ParallelModeUserSync = false;
                checkBoxKeypadSettingsParallelModeLoopAddresses.Enabled = false;
                checkBoxKeypadSettingsParallelModeUserSync.Enabled = false;
                tabCommit();
            }
            else
            {
                checkBoxKeypadSettingsParallelModeUserSync.Enabled = true;
                checkBoxKeypadSettingsParallelModeLoopAddresses.Enabled = true;
            }
        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SHA512 sHA = SHA512.Create();
            System.Version version = Assembly.GetExecutingAssembly().GetName().Version;
            byte[] hash;
            using (FileStream executable = new FileStream(Application.ExecutablePath, FileMode.Open, FileAccess.Read))
                hash = sHA.ComputeHash(executable);
            // Only major, minor and build are shown; the revision part of the version is left out.
            string text = version.Major + "." + version.Minor + "." + version.Build;
            text += " (Installer: ";
            try
            {
                // The installer version is read from package_version.txt one directory above the
                // startup folder. If that fails, _ralvemexURL is shown in its place.
                StreamReader streamReader = new StreamReader(Application.StartupPath + "\\..\\package_version.txt");
                text += streamReader.ReadLine();
                streamReader.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
                text += _ralvemexURL;
            }
            text += ")";
            FormAbout formAbout = new FormAbout(_localizer, new VersionInfo(text, "SELECT", BitConverter.ToString(hash), "0000"), false, false, false, false, Color.Empty);
            formAbout.ShowDialog();
        }

        protected override void Dispose(bool disposing)
        {
            // components holds the designer-created components. It is disposed only on an explicit
            // Dispose, not during finalization.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
