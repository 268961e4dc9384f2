/*
 * The Configure view: its pages, their events and writing their settings to the device.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace EZConfig
{
	public partial class frmApplicationWindow
	{
		/// -------------------------------------------------------------------------
		/// <summary>
		/// The configure pages' events and the Configure view's Window menu: a changed control
		/// changes its setting in the current table, a text box out of the setting's range is
		/// refused (m_bContinueWrite false, focus stays), a command button sends its command.
		/// </summary>
		private void ConfigureDelegatedEventHandler(object sender, int f_nEventIndex, EventArgs e) {
			TreeNode[] pPages = m_arrTreeNodes == null ? new TreeNode[0] : m_arrTreeNodes;
			int nPage = Array.IndexOf(pPages, m_trvLeftDisplay.SelectedNode);
			switch (f_nEventIndex) {
			case ConfMenu.NEXTWINDOW:
			case ConfMenu.PREVWINDOW:
				nPage += f_nEventIndex == ConfMenu.NEXTWINDOW ? 1 : -1;
				if (nPage >= 0 && nPage < pPages.Length) {
					m_trvLeftDisplay.SelectedNode = pPages[nPage];
				}
				break;
			case ConfMenu.POPUPWINDOW:
				mnuItemConfNext.Enabled = nPage < pPages.Length - 1;
				mnuItemConfPrev.Enabled = nPage > 0;
				break;
			case (int)FormConfigure.m_configureEvents.EV_TEXT_BOX_FOCUSED:
				m_pCurrentFocusedTxtBox = sender as TextBox;
				break;
			case (int)FormConfigure.m_configureEvents.EV_TEXT_BOX_CHANGED:
				TextBox pTextBox = (TextBox)sender;
				m_bContinueWrite = SetSettingFromControl(pTextBox);
				if (!m_bContinueWrite) {
					DeviceSetting pSetting = (DeviceSetting)m_pDevice.m_ObArraySettings[((ControlInfo)pTextBox.Tag).m_nSettingsTableIndex];
					MessageBox.Show(this, String.Format(GetStringLiteral(((ControlInfo)pTextBox.Tag).m_nCtrlType == ControlTypes.TYPE_TEXTBOX
						? "IDS_VALUE_OUT_OF_RANGE" : "IDS_LENGTH_OUT_OF_RANGE"), ((ControlInfo)pTextBox.Tag).m_strText,
						pTextBox.Text, pSetting.m_nMin, pSetting.m_nMax), Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					pTextBox.Focus();
				}
				break;
			case (int)FormConfigure.m_configureEvents.EV_CHECKBOX_CHANGED:
			case (int)FormConfigure.m_configureEvents.EV_COMBOBOX_CHANGED:
				Control pControl = (Control)sender;
				if (pControl is RadioButton) {
					((FormConfigure)pControl.Parent).DefaultAllRadioButtons(pControl.Parent.Controls.IndexOf(pControl));
				}
				SetSettingFromControl(pControl);
				break;
			case (int)FormConfigure.m_configureEvents.EV_SYMBOLOGY_PRIO_WIZARD_CLICK:
				OnSymbologyPriorityWizard();
				break;
			case (int)FormConfigure.m_configureEvents.EV_BUTTON_CLICK:
				SendConfigureCommand((ControlInfo)((Control)sender).Tag);
				break;
			case (int)FormConfigure.m_configureEvents.EV_DATA_WIZARD_CLICK:
				OnDataFormatterWizard();
				break;
			default:
				ConfigureFileEventHandler(sender, f_nEventIndex);
				break;
			}
		}

		/// -------------------------------------------------------------------------
		/// <summary>
		/// Sends a page button's command to the device; MSGCMD and DEFCMD ask first. After the
		/// defaults are restored (DEFCMD) the settings are read again.
		/// </summary>
		private void SendConfigureCommand(ControlInfo f_pInfo) {
			DeviceSetting pSetting = (DeviceSetting)m_pDevice.m_ObArraySettings[f_pInfo.m_nSettingsTableIndex];
			if (f_pInfo.m_strButtonType != "COMMAND" && MessageBox.Show(this, String.Format(GetStringLiteral("IDS_SEND_COMMAND"),
				f_pInfo.m_strText), Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) {
				return;
			}
			if (DeviceHandler.GetValue(SendDeviceCommand("#" + m_pDevice.GetCurrentTable() + pSetting.m_strCmd, '.')) == null) {
				MessageBox.Show(this, String.Format(GetStringLiteral("IDS_COMMAND_REFUSED"), f_pInfo.m_strText), Text,
					MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			} else if (f_pInfo.m_strButtonType == "DEFCMD") {
				m_pDevice.ReadSettingsFromDevice();
				UpdateAllConfigureForms();
			}
		}

		/// -------------------------------------------------------------------------
		/// <summary>
		/// Sets the setting of a page control to the control's value in the current table: a check
		/// box 1 or 0, a checked radio button its value, a combo box the value of its display name,
		/// a text box its text, a number within the setting's range (a block: a length within it).
		/// </summary>
		/// <returns>false when the text is out of range; the setting is then left as it was</returns>
		private bool SetSettingFromControl(Control f_pControl) {
			ControlInfo pInfo = (ControlInfo)f_pControl.Tag;
			DeviceSetting pSetting = (DeviceSetting)m_pDevice.m_ObArraySettings[pInfo.m_nSettingsTableIndex];
			string strValue = f_pControl.Text;
			long nValue = strValue.Length;
			switch (pInfo.m_nCtrlType) {
			case ControlTypes.TYPE_CHECKBOX:
				strValue = ((CheckBox)f_pControl).Checked ? "1" : "0";
				break;
			case ControlTypes.TYPE_RADIO:
				strValue = ((RadioButton)f_pControl).Checked ? Convert.ToString(Module1.ConvertAToI(pSetting.m_strarrayList[pInfo.m_nGroupIndex].ToString())) : null;
				break;
			case ControlTypes.TYPE_COMBOBOX:
			case ControlTypes.TYPE_NEW_FONT_CMB:
				int nItem = pSetting.m_strarrayFileList.IndexOf(strValue);
				strValue = nItem >= 0 && nItem < pSetting.m_strarrayList.Count ? pSetting.m_strarrayList[nItem].ToString() : null;
				break;
			case ControlTypes.TYPE_CONVTEXTBOX:
				strValue = null;
				break;
			}
			if (strValue == null || strValue == pSetting.GetCurrentValue(m_pDevice)) {
				return true;
			}
			if ((pInfo.m_nCtrlType == ControlTypes.TYPE_TEXTBOX && !long.TryParse(strValue, out nValue))
				|| ((f_pControl is TextBox) && (nValue < pSetting.m_nMin || nValue > pSetting.m_nMax))) {
				return false;
			}
			pSetting.SetCurrentValue(m_pDevice, strValue);
			return true;
		}

		/// -------------------------------------------------------------------------
		/// <summary>
		/// Takes the values of all page controls into the current table's settings.
		/// </summary>
		private void GetAllConfigureControlSettings() {
			for (int idx = 0; m_pConfMgr != null && idx < m_pConfMgr.m_nCountOfFormsBuilt; idx++) {
				foreach (Control pControl in m_pConfMgr[idx].Controls) {
					if (pControl.Tag is ControlInfo) {
						SetSettingFromControl(pControl);
					}
				}
			}
		}

		/// -------------------------------------------------------------------------
		/// <summary>
		/// Shows the values of the current table on the pages, and the page that was selected.
		/// </summary>
		private void LoadNewValues() {
			UpdateAllConfigureForms();
			m_trvLeftDisplay.SelectedNode = RestorePrevModule();
		}

		private void WriteSettingsToDeviceFromToolbar(object sender, EventArgs e) {
			WriteSettingsToDevice(false);
		}

		private void WriteAllTablesFromToolbar(object sender, EventArgs e) {
			WriteSettingsToDevice(true);
		}

		/// -------------------------------------------------------------------------
		/// <summary>
		/// Device > Write Settings / Write All Tables: the pages' values are taken, then the changed
		/// settings of the current table (or of every table) are written to the device; the
		/// commands it refused are listed by kind.
		/// </summary>
		private void WriteSettingsToDevice(bool f_bAllTables) {
			if (!KillFocus() || m_pConfMgr == null || !Module1.g_bDeviceStatus) {
				return;
			}
			GetAllConfigureControlSettings();
			if (!WaitForReSync()) {
				MessageBox.Show(this, GetStringLiteral("IDS_RESYNC"), Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}
			m_strarrayCommandError = new System.Collections.Specialized.StringCollection();
			m_strarrayRangeError = new System.Collections.Specialized.StringCollection();
			m_strarrayNoResponseError = new System.Collections.Specialized.StringCollection();
			int nWritten = m_pDevice.WriteSettingsToDevice(f_bAllTables, this, m_strarrayCommandError, m_strarrayRangeError, m_strarrayNoResponseError);
			m_panel7.Text = String.Format(GetStringLiteral("IDS_SETTINGS_WRITTEN"), nWritten);
			string strErrors = ListCommandErrors("IDS_UNKNOWN_COMMAND", m_strarrayCommandError) + ListCommandErrors("IDS_OUT_OF_RANGE", m_strarrayRangeError)
				+ ListCommandErrors("IDS_NO_RESPONSE", m_strarrayNoResponseError);
			if (strErrors != "") {
				MessageBox.Show(this, GetStringLiteral("IDS_WRITE_REFUSED") + strErrors, Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}

		/// <returns>a heading and the display names with the commands, a line each; "" for none</returns>
		private string ListCommandErrors(string f_strHeading, System.Collections.Specialized.StringCollection f_strarrayCommands) {
			string strList = "";
			foreach (string strCommand in f_strarrayCommands) {
				strList += "\n    " + GetDisplayString(strCommand.Substring(0, 6)) + " (" + strCommand + ")";
			}
			return strList == "" ? "" : "\n\n" + GetStringLiteral(f_strHeading) + strList;
		}

		/// -------------------------------------------------------------------------
		/// <summary>
		/// The settings definitions of the device's model (its Settings file in the device list,
		/// its Tables) in m_pDeviceDataFile.
		/// </summary>
		private unsafe bool PrepareDeviceTabFileData() {
			DeviceName pName = m_pDevice.m_pDeviceName;
			CDeviceConfigurationSettings* pSettings = CDeviceConfigurationSettings.Load(Path.Combine(Path.GetDirectoryName(
				typeof(DeviceDataFile).Assembly.Location), "Data", pName.GetDeviceInfo("Settings")), Module1.ConvertAToI(pName.GetDeviceInfo("Tables")));
			if (pSettings == null) {
				return false;
			}
			m_pDeviceDataFile = new DeviceDataFile(pName.GetProductName());
			m_pDeviceDataFile.SetDeviceConfigurationSettings(pSettings);
			return true;
		}

		/// -------------------------------------------------------------------------
		/// <summary>
		/// Builds the device's configure pages, their tree items under Configure, Symbologies and
		/// Linear, and the table box of a device that shows one; the pages show the device's values,
		/// which are then the unchanged configuration. The Configure view shows the first page, and the
		/// toolbar's priority wizard serves the pages.
		/// </summary>
		private void CreateConfigureForms() {
			DeleteConfigureForms();
			m_pConfMgr = new ConfigureManager();
			m_pConfMgr.SetupDeviceFile(ref m_pDevice, ref m_pDeviceDataFile);
			m_pConfMgr.BuildForms();
			m_arrTreeNodes = new TreeNode[m_pConfMgr.m_nCountOfFormsBuilt];
			// Mono deactivates the topmost active child for good as it is given each page: the child waits behind them
			Form pActive = ActiveMdiChild;
			if (pActive != null) {
				pActive.SendToBack();
			}
			for (int idx = 0; idx < m_pConfMgr.m_nCountOfFormsBuilt; idx++) {
				m_pConfMgr[idx].MdiParent = this;
				m_pConfMgr[idx].m_pEventHandler += new FormConfigure.ConfigureFormEventHandler(ConfigureDelegatedEventHandler);
				string[] strParts = m_pConfMgr.GetTreeStringArray()[idx].ToString().Split('.');
				TreeNode pNode = null;
				foreach (TreeNode pRoot in m_trvLeftDisplay.Nodes) {
					if (pRoot.Text == strParts[0]) {
						pNode = pRoot;
					}
				}
				if (pNode == null) {
					pNode = new TreeNode(strParts[0]);
					pNode.Tag = (int)Enum.Parse(typeof(TreeKey), strParts[0], true);
					m_trvLeftDisplay.Nodes.Insert(m_trvLeftDisplay.Nodes.Count - 2, pNode);
				}
				for (int nPart = 1; nPart < strParts.Length; nPart++) {
					TreeNode pChild = SearchNode(pNode, strParts[nPart]);
					pNode = pChild != null ? pChild : pNode.Nodes.Add(strParts[nPart]);
				}
				pNode.Tag = m_pConfMgr[idx];
				m_arrTreeNodes[idx] = pNode;
			}
			if (pActive != null) {
				pActive.Activate();
			}
			UpdateAllConfigureForms();
			m_CmbBxDeviceTable.Items.Clear();
			for (int nTable = 1; nTable <= m_pDevice.GetNumberOfTables(); nTable++) {
				m_CmbBxDeviceTable.Items.Add(String.Format(GetStringLiteral("IDS_TABLE"), nTable));
			}
			m_bCmbBoxDevTableExists = m_pDevice.DisplayTableBox();
			m_CmbBxDeviceTable.SelectedIndex = m_pDevice.GetCurrentTable();
			ShowHideGroupTableComboBox(m_TBScn.Visible);
			RememberSavedConfiguration();
			m_tbSymbologyPriority.Enabled = true;
			if (m_CurrentNode == CurrentSelection.CONFIGURE_VIEW) {
				m_trvLeftDisplay.SelectedNode = m_arrTreeNodes[0];
			}
		}

		/// -------------------------------------------------------------------------
		/// <summary>
		/// Closes the configure pages and removes their tree items; the Configure view then shows its
		/// node.
		/// </summary>
		private void DeleteConfigureForms() {
			if (m_pConfMgr == null) {
				return;
			}
			if (m_CurrentNode == CurrentSelection.CONFIGURE_VIEW) {
				m_trvLeftDisplay.SelectedNode = m_trvLeftDisplay.Nodes[1];	// Configure, which stays
			}
			m_arrTreeNodes = null;
			for (int idx = m_trvLeftDisplay.Nodes.Count - 1; idx >= 0; idx--) {
				int nKey = (int)m_trvLeftDisplay.Nodes[idx].Tag;
				if (nKey == (int)TreeKey.CONFIGURE) {
					m_trvLeftDisplay.Nodes[idx].Nodes.Clear();
				} else if (nKey == (int)TreeKey.SYMBOLOGIES || nKey == (int)TreeKey.LINEAR) {
					m_trvLeftDisplay.Nodes[idx].Remove();
				}
			}
			m_pConfMgr.DeleteAllForms();
			m_pConfMgr = null;
			m_bCmbBoxDevTableExists = false;
			ShowHideGroupTableComboBox(false);
		}

		/// -------------------------------------------------------------------------
		/// <summary>
		/// Edit > Cut, Copy, Paste, Clear All on the scan data in the Scan view, else in the focused
		/// text box of a configure page; the item is known by its text, as Mono's menu of a
		/// maximized page holds copies of the items.
		/// </summary>
		private void OnEditItem_Click(object sender, EventArgs e) {
			if (m_CurrentNode == CurrentSelection.SCAN_VIEW) {
				m_frmData.OnMainWndEditItem(((MenuItem)sender).Text);
				return;
			}
			TextBox pTextBox = m_pCurrentFocusedTxtBox;
			if (m_CurrentNode != CurrentSelection.CONFIGURE_VIEW || pTextBox == null || pTextBox.IsDisposed) {
				return;
			}
			string strItem = ((MenuItem)sender).Text;
			if (strItem == m_mnuScnEdit_CUT.Text) {
				pTextBox.Cut();
			} else if (strItem == m_mnuScnEdit_COPY.Text) {
				pTextBox.Copy();
			} else if (strItem == m_mnuScnEdit_PASTE.Text) {
				pTextBox.Paste();
			} else if (!pTextBox.ReadOnly) {
				pTextBox.Clear();
			}
		}

		/// <summary>
		/// Opens the data formatter on the device's entries and states; OK puts the states and the
		/// entries back into the device's settings, so that writing them sends them.
		/// </summary>
		private void OnDataFormatterWizard()
		{
			if (m_pDevice == null || !m_pDevice.ReadDataEditSettings())
			{
				System.Windows.Forms.MessageBox.Show(this, GetStringLiteral("IDS_NO_DATA_FORMATTER"), Text);
				return;
			}
			int nTable = m_pDevice.GetCurrentTable();
			System.Collections.ArrayList pStrarrayTermID = new System.Collections.ArrayList();
			m_pDevice.GetTerminalIDs(ref pStrarrayTermID);
			string strFormatState = m_pDevice.GetDataEditState("DFM_EN"), strAuxFormatState = m_pDevice.GetDataEditState("AXD_EN");
			FormDataFormatter pDataFormatter = new FormDataFormatter(m_pDevice.m_strarraySymbolName, pStrarrayTermID, m_pDevice.m_ObArrayPrefixSuffix[nTable],
				m_pDevice.m_ObArrayFormat[nTable], m_pDevice.m_ObArrayAuxPrefixSuffix, m_pDevice.m_ObArrayAuxFormat, m_pDevice.GetPrefixSuffixCodeIDString(),
				m_pDevice.GetDataEditState("PRE_EN"), m_pDevice.GetDataEditState("SUF_EN"), m_pDevice.GetDataEditState("CODIDX"),
				m_pDevice.GetDataEditState("AIMIDX"), strFormatState, strAuxFormatState, m_pDevice.IsAuxPortPresent());
			pDataFormatter.m_pDeviceobj = m_pDevice;
			if (pDataFormatter.ShowDialog(this) != System.Windows.Forms.DialogResult.OK)
			{
				m_pDevice.ReadDataEditSettings();
				return;
			}
			string strPrefixOn = pDataFormatter.PrefixOn, strSuffixOn = pDataFormatter.SuffixOn;
			string strCodeIDState = pDataFormatter.CodeIDState, strAimIDState = pDataFormatter.AimIDState;
			strFormatState = pDataFormatter.FormatState == null ? strFormatState : pDataFormatter.FormatState;
			strAuxFormatState = pDataFormatter.AuxFormatState == null ? strAuxFormatState : pDataFormatter.AuxFormatState;
			m_pDevice.SetPrefixCommands(ref strPrefixOn, ref strSuffixOn, ref strCodeIDState, ref strAimIDState);
			m_pDevice.SetFormatterCommands(ref strFormatState, ref strAuxFormatState);
			m_pDevice.StoreDataEditSettings();
			UpdateAllConfigureForms();
		}
	}
}
