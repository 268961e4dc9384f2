/*
 * The main window's own handlers: closing, errors, module switch, string sets, layout and port settings.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

namespace EZConfig
{
	public partial class frmApplicationWindow
	{
		/// <summary>
		/// Shows an error that reached the message loop, so the program goes on.
		/// </summary>
		public static void ThreadExceptionEventHandlerFunction(object sender, System.Threading.ThreadExceptionEventArgs e)
		{
			MessageBox.Show(e.Exception.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		/// <summary>
		/// Shows an error that no handler caught.
		/// </summary>
		public static void UnhandledExceptionEventHandlerFunction(object sender, UnhandledExceptionEventArgs e)
		{
			Exception pException = e.ExceptionObject as Exception;
			MessageBox.Show(pException != null ? pException.Message : Convert.ToString(e.ExceptionObject),
				Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		/// <summary>
		/// Menu keys run their handlers here, where Mono does not hand errors to ThreadException.
		/// </summary>
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			try {
				return base.ProcessCmdKey(ref msg, keyData);
			} catch (Exception pException) {
				ThreadExceptionEventHandlerFunction(this, new System.Threading.ThreadExceptionEventArgs(pException));
				return true;
			}
		}

		/// <summary>
		/// Releases the device when the window closes; File > Exit calls it without event arguments
		/// and then the window is closed here.
		/// </summary>
		private void frmApplicationWindow_Closing(object sender, CancelEventArgs e)
		{
			if (m_bApplicationIsClosing) {
				return;
			}
			if (!AskToSaveConfiguration()) {
				if (e != null) {
					e.Cancel = true;
				}
				return;
			}
			m_bApplicationIsClosing = true;
			if (Module1.g_bDeviceStatus) {
				DisconnectDevice();
			}
			if (e == null) {
				Close();
			}
		}

		/// <summary>
		/// Switches to the module of the selected node: its windows, menu items and toolbar buttons.
		/// </summary>
		private void trvLeftDisplay_AfterSelect(object sender, TreeViewEventArgs e)
		{
			TreeNode pRoot = e.Node;
			while (pRoot.Parent != null) {
				pRoot = pRoot.Parent;
			}
			m_nCurrentSelModule = (int)pRoot.Tag;
			switch ((TreeKey)m_nCurrentSelModule) {
			case TreeKey.SCAN:
				m_CurrentNode = CurrentSelection.SCAN_VIEW;
				break;
			case TreeKey.IMAGING:
				m_CurrentNode = CurrentSelection.IMAGING_VIEW;
				break;
			case TreeKey.DOWNLOAD:
				m_CurrentNode = CurrentSelection.DOWNLOAD_VIEW;
				break;
			default:
				m_CurrentNode = CurrentSelection.CONFIGURE_VIEW;
				break;
			}
			Module1.g_bScanModule = m_CurrentNode == CurrentSelection.SCAN_VIEW;
			// the menus first: Mono gives a child it maximizes as it shows a copy of them
			HideAllMenuItems();
			ShowHideMenuItems();
			if (!Module1.g_bScanModule) {	// the scan data window may have left these grey
				EnableMenuItems();
				m_mnuScnEdit_CUT.Enabled = m_mnuScnEdit_COPY.Enabled = m_mnuScnEdit_PASTE.Enabled = m_TBScnSAVE.Enabled = m_TBScnPRINT.Enabled = true;
			}
			ShowHideToolbarButton();
			foreach (Form pChild in MdiChildren) {
				pChild.Hide();
			}
			switch (m_CurrentNode) {
			case CurrentSelection.SCAN_VIEW:
				ShowScanWindows();
				ShowHideMultipleForms(m_ArrScanImgList, true);
				break;
			case CurrentSelection.CONFIGURE_VIEW:
				Form pPage = e.Node.Tag as Form;
				if (pPage != null) {
					pPage.Show();
				}
				break;
			case CurrentSelection.IMAGING_VIEW:
				ShowImagingView();
				ShowHideMultipleForms(m_ArrImgList, true);
				break;
			case CurrentSelection.DOWNLOAD_VIEW:
				ShowDownloadForm();
				break;
			}
			m_pImageSettings.Visible = m_pImageAction.Visible = mnuViewImageSettings.Checked
				= m_CurrentNode == CurrentSelection.IMAGING_VIEW;
			ShowHideGroupTableComboBox(m_TBScn.Visible);
		}

		/// <summary>
		/// Shows the menu items of the current module.
		/// </summary>
		private void ShowHideMenuItems()
		{
			ArrayList pItems = new ArrayList(new MenuItem[] { m_mnuScnFILE_OPEN, m_mnuScnFileSave, m_mnuScnFileSaveAS, m_mnuScnFileSetup,
				m_mnuScnFilePreview, m_mnuScnFilePrint, mnuPrintSep, m_mnuScnFilePreferences, m_mnuScnFileExit, m_mnuScnViewToolBar,
				m_mnuScnFunExplorer, m_mnuScnViewSep1, m_mnuScnViewPortSettings, mnuViewRestoreDefault, m_mnuScnDEVICE_CONNECT,
				m_mnuScnDEVICE_SELECT, m_mnuScnDEVICE_INTERFACE_SELECT, m_mnuScnDEVICE_DISCONNECT, m_mnuScnCOMMUNICATIONS_PORTSETTINGS,
				m_mnuScnWINDOW_CASCADE, m_mnuScnWINDOW_TILE, m_mnuScnWINDOW_CLOSEALL, m_mnuScnHELP_TOPICS, m_mnuScnHELP_ABOUT });
			switch (m_CurrentNode) {
			case CurrentSelection.SCAN_VIEW:
				pItems.AddRange(new MenuItem[] { m_mnuScnEdit_CUT, m_mnuScnEdit_COPY, m_mnuScnEdit_PASTE, m_mnuScnEdit_CLEARALL,
					m_mnuScnEdit_SEP2, m_mnuScnEdit_MODIFY, m_mnuScnSelectStr, m_mnuScnViewDataWindow, m_mnuScnViewCommand,
					m_mnuScnViewSep2, m_mnuScnViewZoomIn, m_mnuScnViewZoomOut, m_mnuScnViewSep3, m_mnuScnViewString, mnuDeviceSep1,
					m_mnuScnStopReader, mnuDeviceSep2, m_mnuScnDEVICE_HOLDPOWER, mnuDeviceSep3, m_mnuScnDEVICE_TRIGGERON });
				pItems.AddRange(m_mnuScnSelectStr.MenuItems);
				pItems.AddRange(m_mnuScnViewString.MenuItems);
				break;
			case CurrentSelection.CONFIGURE_VIEW:
				pItems.AddRange(new MenuItem[] { m_mnuScnFileClose, mnuCloseSep, m_mnuScnFileSep3, mnuItemConfPrintConfiguration, mnuItemConfPrintClone,
					mnuItemConfPrint2DClone, mnuItemConfPrintRS232, mnuItemPrintConfUSBSerCOM, m_mnuScnEdit_CUT, m_mnuScnEdit_COPY,
					m_mnuScnEdit_PASTE, m_mnuScnEdit_CLEARALL, mnuItemConfFileDesc, mnuDeviceSep1, mnuItemConfWriteSettings,
					mnuItemConfWriteAllTables, mnuWindowSep1, mnuItemConfNext, mnuItemConfPrev });
				break;
			case CurrentSelection.IMAGING_VIEW:
				pItems.AddRange(new MenuItem[] { m_mnuScnFileClose, mnuCloseSep, mnuImageReadSettings, mnuImageWriteSettings,
					mnuWriteSettingsSep, mnuViewImageSettings, m_mnuScnViewSep2, m_mnuScnViewZoomIn, m_mnuScnViewZoomOut,
					m_mnuScnViewSep4, m_mnuScnViewOnSpotMag, m_mnuScnViewOnFullScreen, mnuDeviceSep4, m_mnuScnDEVICE_SERIALPORT,
					m_mnuScnDEVICE_SHIP });
				break;
			case CurrentSelection.DOWNLOAD_VIEW:
				pItems.Add(m_mnuForceReaderToBootMode);
				break;
			}
			foreach (MenuItem pItem in pItems) {
				pItem.Visible = true;
			}
		}

		/// <summary>
		/// Shows the toolbar buttons of the current module.
		/// </summary>
		private void ShowHideToolbarButton()
		{
			bool bScan = m_CurrentNode == CurrentSelection.SCAN_VIEW;
			bool bConfigure = m_CurrentNode == CurrentSelection.CONFIGURE_VIEW;
			bool bImaging = m_CurrentNode == CurrentSelection.IMAGING_VIEW;
			m_TBScnOPEN.Visible = m_TBScnSAVE.Visible = m_TBScnPRINT.Visible = m_TBScnSEP1.Visible = bScan || bConfigure || bImaging;
			m_TBScnZoomIn.Visible = m_TBScnZoomOut.Visible = m_TBScnSEP2.Visible = bScan || bImaging;
			m_TBSpotMagnify.Visible = bImaging;
			m_ptbWriteToDevice.Visible = m_tbWriteTables.Visible = m_TBScnSEP3.Visible = bConfigure;
			m_tbDataFormatter.Visible = m_tbSymbologyPriority.Visible = m_TBScnSEP4.Visible = bConfigure;
		}

		/// <summary>
		/// Shows the left dock bar again after its close button hid it.
		/// </summary>
		private void m_mnuScnFunExplorer_Click(object sender, EventArgs e)
		{
			m_pnlLeftDockBar.Show();
			m_sptLeftDisplay.Show();
			if (m_ImagingView != null && m_ImagingView.Visible) {
				m_ImagingView.AdjustView();
			}
		}

		/// <summary>
		/// Tiles the windows of the Scan module.
		/// </summary>
		private void SetScanDataDefaultSettings()
		{
			ShowScanWindows();
			m_frmData.WindowState = FormWindowState.Normal;
			LayoutMdi(MdiLayout.TileHorizontal);
		}

		/// <summary>
		/// Docks the left dock bar at the left edge and hides the port settings, docked at the right edge.
		/// </summary>
		private void SetTreeDefaultSettings()
		{
			m_pnlLeftDockBar.Dock = m_sptLeftDisplay.Dock = DockStyle.Left;
			m_pnlLeftDockBar.Width = 200;
			m_pnlLeftDockBar.Show();
			m_sptLeftDisplay.Show();
			m_pnlPortSettings.Dock = m_sptPortSetting.Dock = DockStyle.Right;
			m_pnlPortSettings.Hide();
			m_sptPortSetting.Hide();
			m_sptLeftDisplay.SendToBack();
			m_pnlLeftDockBar.SendToBack();
			m_SBScn.SendToBack();
			m_TBScn.SendToBack();
			if (m_ImagingView != null && m_ImagingView.Visible) {
				m_ImagingView.AdjustView();
			}
		}

		private void m_mnuScnHELP_TOPICS_Click(object sender, EventArgs e)
		{
			Help.ShowHelp(this, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "EZConfig.htm"));
		}

		private void m_mnuScnFilePreferences_Click(object sender, EventArgs e)
		{
			new frmPreferences().ShowDialog(this);
			m_pCmbFileFormat.SelectedIndex = m_iFileFormat;
		}

		#region String sets
		/// <summary>
		/// Reads the string sets from their file: the names into Edit > Select String Set.
		/// </summary>
		private void GetIntialSettings()
		{
			string[] pStrNames = new string[10];
			m_strModifierString = new string[10, 11];
			m_bCommentsAllowed = new bool[10];
			StringSetModifier.ReadStringSets(pStrNames, m_strModifierString, m_bCommentsAllowed);
			for (int nSet = 0; nSet < 10; nSet++) {
				m_mnuScnSelectStr.MenuItems[nSet].Text = pStrNames[nSet];
			}
		}

		/// <summary>
		/// Makes the strings of the set the active F2..F12 strings.
		/// </summary>
		private void SetModifierStrings(int f_nStringSet)
		{
			m_strTModifierString = new string[1, 11];
			for (int nKey = 0; nKey < 11; nKey++) {
				m_strTModifierString[0, nKey] = m_strModifierString[f_nStringSet, nKey];
			}
		}

		/// <summary>
		/// Lists the strings of the set under View > Strings F2-F12.
		/// </summary>
		private void UpdateSCNMainMenu(int f_nStringSet)
		{
			for (int nKey = 0; nKey < 11; nKey++) {
				m_mnuScnViewString.MenuItems[nKey].Text = "F" + (nKey + 2) + "  " + m_strModifierString[f_nStringSet, nKey];
			}
		}
		#endregion

		#region Port settings
		/// <summary>
		/// Adds the serial ports of this machine to the port list.
		/// </summary>
		private void LoadComports_PortSettings()
		{
			foreach (string strPort in ScannerStandIn.CommPort.GetPortNames()) {
				if (!ID_PORTNUMBERCombo.Items.Contains(strPort)) {
					ID_PORTNUMBERCombo.Items.Add(strPort);
				}
			}
		}

		/// <summary>
		/// Selects the port settings stored by the last Apply and keeps them for the connection.
		/// </summary>
		private void LoadPortSettings()
		{
			LoadComports_PortSettings();
			int nPort = ID_PORTNUMBERCombo.Items.IndexOf(CApplicationSettings.ReadSetting(@"PortSettings\Port", ""));
			if (nPort < 0 && ID_PORTNUMBERCombo.Items.Count > 0) {
				nPort = 0;
			}
			ID_PORTNUMBERCombo.SelectedIndex = nPort;
			string[] strValues = CApplicationSettings.ReadSetting(@"PortSettings\Settings", "9,0,1,0,0").Split(',');
			ComboBox[] pCombos = { ID_BAUDRATECombo, ID_PARITYCombo, ID_DATABITSCombo, ID_STOPBITSCombo, ID_HANDSHAKINGCombo };
			for (int idx = 0; idx < pCombos.Length; idx++) {
				pCombos[idx].SelectedIndex = int.Parse(strValues[idx]);
			}
			m_pBtnConfigComm_Click(this, EventArgs.Empty);
		}

		/// <summary>
		/// Applies the chosen port settings: kept for the connection and stored for the next start.
		/// </summary>
		private void m_pBtnConfigComm_Click(object sender, EventArgs e)
		{
			m_PortSettingConfigComm.nPortNumber = ID_PORTNUMBERCombo.SelectedIndex;
			m_PortSettingConfigComm.nBaudRate = ID_BAUDRATECombo.SelectedIndex;
			m_PortSettingConfigComm.nParityBits = ID_PARITYCombo.SelectedIndex;
			m_PortSettingConfigComm.nDataBits = ID_DATABITSCombo.SelectedIndex;
			m_PortSettingConfigComm.nStopBit = ID_STOPBITSCombo.SelectedIndex;
			m_PortSettingConfigComm.nHandShaking = ID_HANDSHAKINGCombo.SelectedIndex;
			CApplicationSettings.WriteSetting(@"PortSettings\Port", ID_PORTNUMBERCombo.Text);
			CApplicationSettings.WriteSetting(@"PortSettings\Settings", string.Join(",", new int[] { m_PortSettingConfigComm.nBaudRate,
				m_PortSettingConfigComm.nParityBits, m_PortSettingConfigComm.nDataBits, m_PortSettingConfigComm.nStopBit,
				m_PortSettingConfigComm.nHandShaking }));
			m_pBtnConfigComm.ResetBackColor();
		}
		#endregion
	}
}
