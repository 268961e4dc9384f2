/*
 * The Configure view's files and printouts: configuration files (open, save, save as, close and
 * the file description), the printed configuration, the 1D and 2D cloning barcodes and the
 * interface (RS232, USB serial) barcodes.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using System.Windows.Forms;

namespace EZConfig
{
	public partial class frmApplicationWindow
	{
		/// <summary>prints the configuration, with the Configure view's page setup</summary>
		private CPrintOptions m_pConfPrintOption = new CPrintOptions(true);
		/// <summary>the device and its configuration as last opened or saved, to tell unsaved changes</summary>
		private Device m_pSavedDevice;
		private string m_strSavedConfiguration;

		/// <summary>
		/// Handles the file events of the Configure view; Save from the Save As item asks for the file.
		/// The item is known by its text, as Mono's menu of a maximized page holds copies of the items.
		/// </summary>
		private void ConfigureFileEventHandler(object sender, int f_nEventIndex)
		{
			switch (f_nEventIndex) {
			case ConfMenu.OPENFILE:
				OpenConfigurationFile();
				break;
			case ConfMenu.SAVEFILE:
				SaveConfigurationFile(sender is MenuItem && ((MenuItem)sender).Text == m_mnuScnFileSaveAS.Text);
				break;
			case ConfMenu.FILEDESCRIPTION:
				EditFileDescription();
				break;
			case ConfMenu.PRINTCLONE:
			case ConfMenu.PRINT2DCLONE:
				PrintCloningBarCode(f_nEventIndex == ConfMenu.PRINT2DCLONE);
				break;
			}
		}

		/// -------------------------------------------------------------------------
		/// <summary>
		/// Opens a configuration file. With a device connected its values go into the device's
		/// settings, if the file's device is compatible; else the file's device becomes the
		/// offline device (revision 999).
		/// </summary>
		private void OpenConfigurationFile()
		{
			if (!AskToSaveConfiguration() || m_pConfigureOpenFileDlg.ShowDialog(this) != DialogResult.OK) {
				return;
			}
			ConfigurationFileInfo pInfo;
			Device pFileDevice;
			using (FileStream pStream = File.OpenRead(m_pConfigureOpenFileDlg.FileName)) {
				BinaryFormatter pFormatter = new BinaryFormatter();
				pInfo = (ConfigurationFileInfo)pFormatter.Deserialize(pStream);
				pFileDevice = (Device)pFormatter.Deserialize(pStream);
			}
			DeviceName pFileDeviceName = pFileDevice.m_pDeviceName;
			if (m_pOnlineDevice != null) {
				if (!m_pOnlineDevice.IsRevisionCompatible(ref pFileDeviceName)) {
					MessageBox.Show(this, GetStringLiteral("IDS_CONFIGURATION_INCOMPATIBLE"), Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}
				foreach (DeviceSetting pSetting in m_pOnlineDevice.m_ObArraySettings) {
					foreach (DeviceSetting pFileSetting in pFileDevice.m_ObArraySettings) {
						for (int nTable = 0; pFileSetting.m_strCmd == pSetting.m_strCmd && nTable < pSetting.m_strarrayCurrent.Count
							&& nTable < pFileSetting.m_strarrayCurrent.Count; nTable++) {
							pSetting.m_strarrayCurrent[nTable] = pFileSetting.m_strarrayCurrent[nTable];
						}
					}
				}
				m_pOnlineDevice.m_ObArrayPrefixSuffix = pFileDevice.m_ObArrayPrefixSuffix;
				m_pOnlineDevice.m_ObArrayFormat = pFileDevice.m_ObArrayFormat;
				m_pOnlineDevice.m_ObArrayAuxPrefixSuffix = pFileDevice.m_ObArrayAuxPrefixSuffix;
				m_pOnlineDevice.m_ObArrayAuxFormat = pFileDevice.m_ObArrayAuxFormat;
			} else {
				string strName = "Product ID: " + pFileDeviceName.m_strProdID + "\nBase Number: " + pFileDeviceName.m_strBaseNumber + "\nRevision: 999";
				pFileDevice.m_pDeviceName = new DeviceName(ref strName);
				m_pOfflineDevice = m_pDevice = pFileDevice;
				m_pLblModelNumber_Text.Text = pFileDevice.m_pDeviceName.GetProductName();
				if (PrepareDeviceTabFileData()) {
					CreateConfigureForms();
				}
			}
			m_strFileName = m_pConfigureOpenFileDlg.FileName;
			m_ConfigFileInfo = pInfo;
			RememberSavedConfiguration();
			UpdateAllConfigureForms();
			m_pPreferedSymbology = new PreferedSymbology(m_pDevice);
		}

		/// -------------------------------------------------------------------------
		/// <summary>
		/// Writes the file description and the device, with its settings and its prefix/suffix and
		/// data-format entries, to the configuration file; Save As, or Save of a configuration
		/// without a file, asks for the file first.
		/// </summary>
		/// <returns>true when saved</returns>
		private bool SaveConfigurationFile(bool f_bSaveAs)
		{
			if (m_pDevice == null) {
				return false;
			}
			if (f_bSaveAs || m_strFileName == null) {
				using (SaveFileDialog pDlg = new SaveFileDialog()) {
					pDlg.Filter = m_pConfigureOpenFileDlg.Filter;
					if (pDlg.ShowDialog(this) != DialogResult.OK) {
						return false;
					}
					m_strFileName = pDlg.FileName;
				}
			}
			if (m_ConfigFileInfo == null) {
				m_ConfigFileInfo = new ConfigurationFileInfo("");
			}
			using (FileStream pStream = File.Create(m_strFileName)) {
				BinaryFormatter pFormatter = new BinaryFormatter();
				pFormatter.Serialize(pStream, m_ConfigFileInfo);
				pFormatter.Serialize(pStream, m_pDevice);
			}
			RememberSavedConfiguration();
			return true;
		}

		/// <returns>the file description and the values of every setting of the device</returns>
		private string GetConfigurationState()
		{
			StringBuilder strState = new StringBuilder(m_ConfigFileInfo == null ? "" : m_ConfigFileInfo.m_strFileDescription);
			foreach (DeviceSetting pSetting in m_pDevice.m_ObArraySettings) {
				foreach (object pValue in pSetting.m_strarrayCurrent) {
					strState.Append('\n').Append(pValue);
				}
			}
			return strState.ToString();
		}

		private void RememberSavedConfiguration()
		{
			m_pSavedDevice = m_pDevice;
			m_strSavedConfiguration = GetConfigurationState();
		}

		/// <summary>
		/// Asks to save the configuration when it changed since it was opened or saved.
		/// </summary>
		/// <returns>false when the user cancels or the save doesn't happen</returns>
		private bool AskToSaveConfiguration()
		{
			if (m_pDevice == null || m_pDevice != m_pSavedDevice || GetConfigurationState() == m_strSavedConfiguration) {
				return true;
			}
			switch (MessageBox.Show(this, GetStringLiteral("IDS_SAVE_CONFIGURATION"), Text, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question)) {
			case DialogResult.Yes:
				return SaveConfigurationFile(false);
			case DialogResult.No:
				return true;
			}
			return false;
		}

		/// <summary>
		/// File > Close in the Configure view, after the question whether to save the changes: the
		/// connected device's configuration no longer has a file; an offline one is closed. In the
		/// Imaging view the active image window closes, as it closes itself.
		/// </summary>
		private void mnuConfFileClose_Click(object sender, EventArgs e)
		{
			ChildForm pChild = ActiveMdiChild as ChildForm;
			if (m_CurrentNode == CurrentSelection.IMAGING_VIEW && pChild != null) {
				pChild.Close();
				return;
			}
			if (m_CurrentNode != CurrentSelection.CONFIGURE_VIEW || !KillFocus() || !AskToSaveConfiguration()) {
				return;
			}
			m_strFileName = null;
			m_ConfigFileInfo = null;
			if (m_pOnlineDevice != null) {
				RememberSavedConfiguration();
			} else {
				DeleteConfigureForms();
				m_pOfflineDevice = m_pDevice = null;
				m_pLblModelNumber_Text.Text = "";
			}
		}

		/// <summary>
		/// Edit > File Description: edits the description that is saved with the file.
		/// </summary>
		private void EditFileDescription()
		{
			using (Form pForm = new Form()) {
				TextBox pText = new TextBox();
				Button pOK = new Button();
				Button pCancel = new Button();
				pText.Multiline = true;
				pText.SetBounds(8, 8, 284, 80);
				pText.Text = m_ConfigFileInfo == null ? "" : m_ConfigFileInfo.m_strFileDescription;
				pOK.SetBounds(136, 96, 75, 24);
				pOK.Text = "OK";
				pOK.DialogResult = DialogResult.OK;
				pCancel.SetBounds(217, 96, 75, 24);
				pCancel.Text = "Cancel";
				pCancel.DialogResult = DialogResult.Cancel;
				pForm.Controls.AddRange(new Control[] { pText, pOK, pCancel });
				pForm.AcceptButton = pOK;
				pForm.CancelButton = pCancel;
				pForm.ClientSize = new Size(300, 128);
				pForm.FormBorderStyle = FormBorderStyle.FixedDialog;
				pForm.MaximizeBox = pForm.MinimizeBox = pForm.ShowInTaskbar = false;
				pForm.StartPosition = FormStartPosition.CenterParent;
				pForm.Text = GetStringLiteral("IDS_FILE_DESCRIPTION");
				if (pForm.ShowDialog(this) == DialogResult.OK) {
					m_ConfigFileInfo = new ConfigurationFileInfo(pText.Text);
				}
			}
		}

		/// -------------------------------------------------------------------------
		/// <summary>
		/// File > Print Configuration, and Print and Print Preview in the Configure view: every
		/// setting's name, current value and range, printed or previewed.
		/// </summary>
		private void PrintConfiguration(bool f_bPreview)
		{
			if (m_pDevice == null || !KillFocus()) {
				return;
			}
			m_strarrSettingName = new StringCollection();
			m_strarrSettingValue = new StringCollection();
			m_strarrSettingRange = new StringCollection();
			m_strarrSettingName.Add(GetStringLiteral("IDS_PRINT_SETTING"));
			m_strarrSettingValue.Add(GetStringLiteral("IDS_PRINT_VALUE"));
			m_strarrSettingRange.Add(GetStringLiteral("IDS_PRINT_RANGE"));
			foreach (DeviceSetting pSetting in m_pDevice.m_ObArraySettings) {
				if (pSetting.m_bType) {
					continue;
				}
				string strValue = pSetting.GetCurrentValue(m_pDevice);
				string strName = GetDisplayString(pSetting.m_strCmd);
				m_strarrSettingName.Add(strName == pSetting.m_strCmd ? strName : pSetting.m_strCmd + " " + strName);
				int nIndex = pSetting.m_strarrayList.IndexOf(strValue);
				m_strarrSettingValue.Add(nIndex >= 0 ? pSetting.m_strarrayFileList[nIndex].ToString() : strValue);
				m_strarrSettingRange.Add(pSetting.m_strarrayFileList.Count > 0
					? String.Join(", ", (string[])pSetting.m_strarrayFileList.ToArray(typeof(string))) : pSetting.m_nMin + " - " + pSetting.m_nMax);
			}
			if (f_bPreview) {
				m_pConfPrintOption.ConfTextPreview(m_strarrSettingName, m_strarrSettingValue, m_strarrSettingRange, Font, Brushes.Black);
			} else {
				m_pConfPrintOption.ConfTextPrint(m_strarrSettingName, m_strarrSettingValue, m_strarrSettingRange, Font, Brushes.Black);
			}
		}

		private void mnuPrintConfiguration_Click(object sender, EventArgs e)
		{
			PrintConfiguration(false);
		}

		/// -------------------------------------------------------------------------
		/// <summary>
		/// The cloning barcode of the configuration: the header that restores the defaults, then
		/// the command of each setting whose value differs from its default, as one Aztec symbol
		/// (f_b2D) or as linear barcodes.
		/// </summary>
		private void PrintCloningBarCode(bool f_b2D)
		{
			if (m_pDevice == null) {
				return;
			}
			ArrayList pCommands = new ArrayList();
			foreach (DeviceSetting pSetting in m_pDevice.m_ObArraySettings) {
				string strValue = pSetting.GetCurrentValue(m_pDevice);
				if (!pSetting.m_bType && strValue != pSetting.m_strDefault) {
					pCommands.Add(pSetting.m_strCmd + strValue);
				}
			}
			m_pDevice.FilterPSDFCommandsForPrint(ref pCommands);
			string strBarCode = m_pDevice.GetRequiredHeaderCommandsToPrint() + String.Join(";", (string[])pCommands.ToArray(typeof(string)))
				+ (pCommands.Count > 0 ? "." : "");
			string strDeviceName = m_pDevice.m_pDeviceName.GetProductName();
			if (f_b2D) {
				using (CloningBarCodeDlg pDlg = new CloningBarCodeDlg()) {
					pDlg.m_strBarCode = strBarCode;
					pDlg.m_strDeviceName = strDeviceName;
					pDlg.m_strFileName = m_strFileName;
					pDlg.m_nXDimension = 3;
					pDlg.ShowDialog(this);
				}
			} else {
				CloningBarCodeDlg.UpdateBarCodeString(strBarCode, strDeviceName);
				CloningBarCodeDlg.LaunchLinearBarCodeDialog();
			}
		}

		/// -------------------------------------------------------------------------
		/// <summary>
		/// File > Print RS232 Barcode: the barcode that sets the scanner's interface to serial
		/// with the applied port settings.
		/// </summary>
		private void mnuPrintRS232BarCode_Click(object sender, EventArgs e)
		{
			int[] nValues = { m_PortSettingConfigComm.nBaudRate, m_PortSettingConfigComm.nParityBits, m_PortSettingConfigComm.nDataBits,
				m_PortSettingConfigComm.nStopBit, m_PortSettingConfigComm.nHandShaking };
			string[] strTags = { "BAUDRT", "PARITY", "DATABT", "STOPBT", "HNDSHK" };
			ComboBox[] pCombos = { ID_BAUDRATECombo, ID_PARITYCombo, ID_DATABITSCombo, ID_STOPBITSCombo, ID_HANDSHAKINGCombo };
			Label[] pLabels = { m_lblBaudRate, m_lblParity, m_lblDataBit, m_lblStopBit, m_lblHandShaking };
			string strCommands = "TERMID000", strText = GetStringLiteral("IDS_RS232_INTERFACE");
			for (int idx = 0; idx < nValues.Length; idx++) {
				strCommands += ";" + strTags[idx] + nValues[idx];
				strText += "\n" + pLabels[idx].Text + " " + pCombos[idx].Items[nValues[idx]];
			}
			ShowInterfaceBarCode(strCommands + ".", strText);
		}

		/// <summary>
		/// File > Print USB Serial COM Barcode: the barcode that sets the scanner's interface to
		/// USB serial.
		/// </summary>
		private void mnuPrintUSBSerialBarCode_Click(object sender, EventArgs e)
		{
			ShowInterfaceBarCode("TERMID003.", GetStringLiteral("IDS_USB_SERIAL_INTERFACE"));
		}

		private void ShowInterfaceBarCode(string f_strCommands, string f_strText)
		{
			using (RS232BarCodeDlg pDlg = new RS232BarCodeDlg()) {
				pDlg.SetBarCode(f_strCommands, f_strText);
				pDlg.ShowDialog(this);
			}
		}
	}
}
