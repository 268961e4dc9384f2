/*
 * The Configure view: its pages, their events and writing their settings to the device.
 */
using System;

namespace EZConfig
{
	public partial class frmApplicationWindow
	{
		private void ConfigureDelegatedEventHandler(object sender, int f_nEventIndex, EventArgs e) { throw new NotImplementedException("Configure module"); }
		private void GetAllConfigureControlSettings() { throw new NotImplementedException("Configure module"); }
		private void LoadNewValues() { throw new NotImplementedException("Configure module"); }
		private void WriteSettingsToDeviceFromToolbar(object sender, EventArgs e) { throw new NotImplementedException("Configure module"); }
		private void WriteAllTablesFromToolbar(object sender, EventArgs e) { throw new NotImplementedException("Configure module"); }
		private bool PrepareDeviceTabFileData() { throw new NotImplementedException("Configure module"); }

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
