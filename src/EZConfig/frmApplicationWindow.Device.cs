/*
 * Connecting to and disconnecting from the device, and the Device menu commands that go to it.
 */
using System;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace EZConfig
{
	public partial class frmApplicationWindow
	{
		/// -------------------------------------------------------------------------
		/// <summary>
		/// Connects to the device at the port settings the user applied. A worker opens the port
		/// and asks who is there while the progress dialog shows (Escape cancels). Then the model
		/// gets its Device object, the device-info panel is filled and the device menu items and
		/// toolbar buttons are enabled. Where no device answers, a message says so.
		/// </summary>
		private void ConnectDevice() {
			if (m_bIsConnectionInProgress) {
				return;
			}
			m_bIsConnectionInProgress = true;
			int nPort = m_PortSettingConfigComm.nPortNumber;
			m_strCommPort = nPort >= 0 && nPort < ID_PORTNUMBERCombo.Items.Count ? ID_PORTNUMBERCombo.Items[nPort].ToString() : "";
			int nBaudRate = new Device().MapBaudRate(m_PortSettingConfigComm.nBaudRate);
			Data_Delegate_Wrapper pDataCallback = new Data_Delegate_Wrapper();
			unsafe {
				pDataCallback._theDelegate = new ReceivedDataDelegate(OnReceivedData);
			}
			DeviceHandler.m_pDataCallback = pDataCallback;
			FormConfigureProgressBar.m_bIsEscPress = false;
			m_pFrmProgressBar = new FormConfigureProgressBar(2, false);
			m_pFrmProgressBar.Text = GetStringLiteral("IDS_CONNECT");
			m_pFrmProgressBar[0].Text = String.Format(GetStringLiteral("IDS_CONNECT_PORT"), m_strCommPort, nBaudRate);
			m_pFrmProgressBar[1].Text = GetStringLiteral("IDS_CONNECT_IDENTIFY");
			m_pFrmProgressBar.ConnectProcess_Val = true;
			m_pConnectThread = new Thread(delegate() {
				m_strDeviceDetails = DeviceHandler.Connect(m_strCommPort, nBaudRate);
			});
			System.Windows.Forms.Timer pTimer = new System.Windows.Forms.Timer();
			pTimer.Interval = 50;
			pTimer.Tick += delegate {
				ProgressBar pBar = m_pFrmProgressBar.PrgBar;
				m_pFrmProgressBar.SetPos(Math.Min(pBar.Value + pBar.Step, pBar.Maximum));
				if (!m_pConnectThread.IsAlive) {
					m_pFrmProgressBar.Close();
				}
			};
			m_pConnectThread.Start();
			pTimer.Start();
			m_pFrmProgressBar.ShowDialog(this);
			pTimer.Dispose();
			m_pConnectThread.Join();
			m_pFrmProgressBar.ConnectProcess_Val = false;
			m_pFrmProgressBar.Dispose();
			m_pFrmProgressBar = null;
			m_bIsConnectionInProgress = false;
			if (FormConfigureProgressBar.m_bIsEscPress) {
				DeviceHandler.Disconnect();
				return;
			}
			if (m_strDeviceDetails == null) {
				MessageBox.Show(this, String.Format(GetStringLiteral("IDS_NO_DEVICE"), m_strCommPort), Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
			string strIdentity = m_strDeviceDetails;
			DeviceName pName = new DeviceName(ref strIdentity);
			Type pDeviceClass = pName.GetDeviceRuntimeClass();
			if (pDeviceClass == null) {
				DeviceHandler.Disconnect();
				return;
			}
			m_pDevice = (Device)Activator.CreateInstance(pDeviceClass);
			m_pDevice.m_pDeviceName = pName;
			m_pDevice.SetCommPort(m_strCommPort);
			m_pOnlineDevice = m_pDevice;
			m_pDeviceConnected = m_pDevice;
			Module1.g_bDeviceStatus = true;
			Module1.g_bCanSendCommand = true;
			m_pLblModelNumber_Text.Text = pName.GetProductName();
			m_pLblFirmwareRevision_Text.Text = pName.GetBaseNumberString() + "-" + pName.GetRevNumber();
			m_pLblFirmwareSoftware_Text.Text = pName.GetDeviceInfo("Software Revision");
			m_pLblSerialNumber_Text.Text = pName.GetDeviceInfo("Serial Number");
			EnableDeviceItems(true);
			ShowImageButtons();
			IsImagingMessageDisplay();
			if (LoadSettingsFromFile() && m_pDevice.ReadSettingsFromDevice()) {
				CreateConfigureForms();
			}
			m_pPreferedSymbology = new PreferedSymbology(m_pDevice);
			string strSense = DeviceHandler.GetValue(SendDeviceCommand("CBLSNS?", '.'));
			UpdateAutocableMenu(strSense != null);
			if (strSense != null) {
				FormInterfacePanelString(Module1.ConvertAToI(strSense), true);
			}
		}

		private void DisconnectDevice() {
			LayoutOnDisconnectDevice(true);
			m_pDevice = m_pOfflineDevice;
			m_pOnlineDevice = null;
			m_pDeviceConnected = null;
		}

		private void ConnectDeviceFromToolbar(object sender, EventArgs e) {
			m_pOnlineDevice = null;
			LayoutOnDisconnectDevice(true);
			ConnectDevice();
		}

		/// -------------------------------------------------------------------------
		/// <summary>
		/// Lays the window out for no device: the device-info panel cleared, the items for a
		/// connected device disabled. With f_bDisconnect the device is disconnected too.
		/// </summary>
		private void LayoutOnDisconnectDevice(bool f_bDisconnect) {
			if (f_bDisconnect) {
				DeviceHandler.Disconnect();
				Module1.g_bDeviceStatus = false;
				Module1.g_bCanSendCommand = false;
			}
			m_pLblModelNumber_Text.Text = "";
			m_pLblFirmwareRevision_Text.Text = "";
			m_pLblFirmwareSoftware_Text.Text = "";
			m_pLblSerialNumber_Text.Text = "";
			m_btriggeronstatus = false;
			m_bholdpowerstatus = false;
			m_mnuScnDEVICE_TRIGGERON.Checked = false;
			m_mnuScnDEVICE_HOLDPOWER.Checked = false;
			UpdateAutocableMenu(false);
			EnableDeviceItems(false);
			DeleteConfigureForms();
		}

		private void EnableDeviceItems(bool f_bConnected) {
			m_mnuScnDEVICE_DISCONNECT.Enabled = f_bConnected;
			m_mnuScnStopReader.Enabled = f_bConnected;
			m_TBScnDISCONNECT.Enabled = f_bConnected;
			m_tbSymbologyPriority.Enabled = f_bConnected;
			m_mnuScnDEVICE_SELECT.Enabled = !f_bConnected;
			EnableScanOptions(f_bConnected);
		}

		/// <summary>
		/// Opens the Device menu with its items as they are now: while a child is maximized Mono
		/// shows a copy of the menu, taken when that child was first maximized.
		/// </summary>
		private void OnDevicePopup(object sender, EventArgs e) {
			Menu.MenuItemCollection pShown = ((MenuItem)sender).MenuItems;
			for (int idx = 0; idx < pShown.Count; idx++) {
				MenuItem pItem = m_mnuScnDEVICE.MenuItems[idx];
				pShown[idx].Enabled = pItem.Enabled;
				pShown[idx].Checked = pItem.Checked;
				pShown[idx].Visible = pItem.Visible;
			}
		}

		private unsafe void CancelConnectionOperation() {
			CSDKWrapper* pSDKWrapper = NativeModule.GetSDKWrapper(NativeModule.GetApplication());
			if (pSDKWrapper != null) {
				NativeModule.CancelSDKOperation(pSDKWrapper);
				NativeModule.DisconnectSDK(pSDKWrapper);
			}
		}

		/// -------------------------------------------------------------------------
		/// <summary>
		/// Receives what the device sends on its own (a scanned barcode): it is kept in
		/// m_pStrDeviceData, and m_pDelegate, the scan data window's receiver, runs on this
		/// window's thread.
		/// </summary>
		private unsafe int OnReceivedData(int f_iDataType, void* f_pData, int f_iDataLen) {
			m_pStrDeviceData = new string((sbyte*)f_pData, 0, f_iDataLen, Encoding.GetEncoding(28591));
			RunOnSameThread pReceiver = m_pDelegate;
			if (pReceiver != null && IsHandleCreated) {
				BeginInvoke(pReceiver);
			}
			return 1;
		}

		/// <returns>the connected device's answer to one menu command, or null when none came</returns>
		private unsafe string SendDeviceCommand(string f_strCommand, char f_cEnd) {
			DeviceHandler pHandler = DeviceHandler.FromInterface(Module1.GetDeviceInterface());
			string[] strarrAnswer = pHandler == null ? null : pHandler.SendMenuCommand(f_strCommand, f_cEnd);
			return strarrAnswer == null ? null : strarrAnswer[0];
		}

		/// -------------------------------------------------------------------------
		/// <summary>
		/// Device > Stop Reader: the trigger is released.
		/// </summary>
		private unsafe void OnStopReader() {
			Module1.SetTriggerOff(Module1.GetDeviceInterface());
			m_btriggeronstatus = false;
			m_mnuScnDEVICE_TRIGGERON.Checked = false;
		}

		/// -------------------------------------------------------------------------
		/// <summary>
		/// Device > Select Device: the user picks the model to work with while no device is
		/// connected, after the question whether to save the changes; its pages show the defaults of
		/// its settings definitions, in a configuration that has no file yet.
		/// </summary>
		private void m_mnuScnDEVICE_SELECT_Click(object sender, EventArgs e) {
			if (!KillFocus() || !AskToSaveConfiguration()) {
				return;
			}
			string strName = "Revision: 999";
			DeviceName pName = new DeviceName(ref strName);
			Type pDeviceClass = pName.GetDeviceRuntimeClass();
			if (pDeviceClass != null) {
				m_pOfflineDevice = (Device)Activator.CreateInstance(pDeviceClass);
				m_pOfflineDevice.m_pDeviceName = pName;
				m_pDevice = m_pOfflineDevice;
				m_pLblModelNumber_Text.Text = pName.GetProductName();
				m_strFileName = null;
				m_ConfigFileInfo = null;
				if (LoadSettingsFromFile()) {
					CreateConfigureForms();
				}
				m_pPreferedSymbology = new PreferedSymbology(m_pDevice);
			}
		}

		/// -------------------------------------------------------------------------
		/// <summary>
		/// Device > Interface Select: switches the device's automatic interface detection.
		/// </summary>
		private void m_mnuScnDEVICE_INTERFACE_SELECT_Click(object sender, EventArgs e) {
			int nSelection = m_nInterfaceConfigSelection == 1 ? 0 : 1;
			if (DeviceHandler.GetValue(SendDeviceCommand("CBLSNS" + nSelection, '.')) != null) {
				FormInterfacePanelString(nSelection, true);
			}
		}

		/// -------------------------------------------------------------------------
		/// <summary>
		/// Shows the device's interface detection in the interface status panel and on the
		/// Interface Select item: f_nSelection 1 automatic, 0 fixed; -1 with f_bEnabled false when
		/// the device has none.
		/// </summary>
		private void FormInterfacePanelString(int f_nSelection, bool f_bEnabled) {
			m_nInterfaceConfigSelection = (short)f_nSelection;
			m_strCableType = !f_bEnabled ? "" : GetStringLiteral(f_nSelection == 1 ? "IDS_INTERFACE_AUTO" : "IDS_INTERFACE_FIXED");
			m_mnuScnDEVICE_INTERFACE_SELECT.Checked = f_bEnabled && f_nSelection == 1;
			m_panelInterfaceConfigStatus.Text = m_strCableType;
		}
	}
}
