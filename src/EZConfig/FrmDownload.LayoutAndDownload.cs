/*
 * The download window's layout and work: the connected device's firmware revision, choosing a
 * firmware file, and downloading it to the device.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace EZConfig
{
	public partial class frmDownload
	{
		/// <summary>
		/// Builds the toolbar and the two group boxes. The toolbar's button order (Connect,
		/// Disconnect, Port Settings) is what m_DownLoadToolBar_ButtonClick maps by index, so
		/// reordering the buttons here changes which event each one raises.
		/// </summary>
		private void InitializeComponent()
		{
			this.m_DownLoadToolBar = new ToolBar();
			this.m_gbDeviceFWRevision = new GroupBox();
			this.m_lProduct = new Label();
			this.m_lRevision = new Label();
			this.m_lDate = new Label();
			this.m_lSoftware = new Label();
			this.m_tbProduct = new TextBox();
			this.m_tbRevision = new TextBox();
			this.m_tbDate = new TextBox();
			this.m_tbSoftware = new TextBox();
			this.m_btnQueryDevFWRev = new Button();
			this.m_gbFWDownLoad = new GroupBox();
			this.m_lListOfDevices = new Label();
			this.m_CmbListOfDevices = new ComboBox();
			this.m_tbFilepath = new TextBox();
			this.m_btnBrowse = new Button();
			this.m_btnDwnToDev = new Button();

			this.m_DownLoadToolBar.Buttons.AddRange(new ToolBarButton[] { new ToolBarButton("Connect"), new ToolBarButton("Disconnect"),
				new ToolBarButton("Port Settings") });
			this.m_DownLoadToolBar.ButtonClick += new ToolBarButtonClickEventHandler(this.m_DownLoadToolBar_ButtonClick);

			this.m_gbDeviceFWRevision.Bounds = new Rectangle(16, 48, 512, 144);
			this.m_gbDeviceFWRevision.Text = "Device Firmware Revision";
			this.m_gbDeviceFWRevision.Controls.AddRange(new Control[] { this.m_lProduct, this.m_lRevision, this.m_lDate, this.m_lSoftware,
				this.m_tbProduct, this.m_tbRevision, this.m_tbDate, this.m_tbSoftware, this.m_btnQueryDevFWRev });
			this.m_lProduct.Bounds = new Rectangle(24, 28, 72, 20);
			this.m_lProduct.Text = "Product:";
			this.m_lRevision.Bounds = new Rectangle(24, 56, 72, 20);
			this.m_lRevision.Text = "Revision:";
			this.m_lDate.Bounds = new Rectangle(24, 84, 72, 20);
			this.m_lDate.Text = "Date:";
			this.m_lSoftware.Bounds = new Rectangle(24, 112, 72, 20);
			this.m_lSoftware.Text = "Software:";
			this.m_tbProduct.Bounds = new Rectangle(100, 24, 220, 20);
			this.m_tbRevision.Bounds = new Rectangle(100, 52, 220, 20);
			this.m_tbDate.Bounds = new Rectangle(100, 80, 220, 20);
			this.m_tbSoftware.Bounds = new Rectangle(100, 108, 220, 20);
			this.m_tbProduct.ReadOnly = this.m_tbRevision.ReadOnly = this.m_tbDate.ReadOnly = this.m_tbSoftware.ReadOnly = true;
			this.m_btnQueryDevFWRev.Bounds = new Rectangle(336, 24, 152, 48);
			this.m_btnQueryDevFWRev.Text = "Query Device Firmware Revision";
			this.m_btnQueryDevFWRev.Click += new EventHandler(this.m_btnQueryDevFWRev_Click);

			this.m_gbFWDownLoad.Bounds = new Rectangle(16, 208, 512, 152);
			this.m_gbFWDownLoad.Text = "Firmware Download";
			this.m_gbFWDownLoad.Controls.AddRange(new Control[] { this.m_lListOfDevices, this.m_CmbListOfDevices, this.m_tbFilepath,
				this.m_btnBrowse, this.m_btnDwnToDev });
			this.m_lListOfDevices.Bounds = new Rectangle(24, 28, 72, 20);
			this.m_lListOfDevices.Text = "Device:";
			this.m_CmbListOfDevices.Bounds = new Rectangle(100, 24, 276, 21);
			this.m_CmbListOfDevices.DropDownStyle = ComboBoxStyle.DropDownList;
			this.m_CmbListOfDevices.DropDown += new EventHandler(this.m_CmbListOfDevices_DropDown);
			this.m_tbFilepath.Bounds = new Rectangle(24, 48, 352, 20);
			this.m_btnBrowse.Bounds = new Rectangle(384, 48, 104, 23);
			this.m_btnBrowse.Text = "&Browse...";
			this.m_btnBrowse.Click += new EventHandler(this.m_btnBrowse_Click);
			this.m_btnDwnToDev.Bounds = new Rectangle(24, 88, 152, 32);
			this.m_btnDwnToDev.Text = "&Download to Device";
			this.m_btnDwnToDev.Click += new EventHandler(this.m_btnDwnToDev_Click);

			this.ClientSize = new Size(544, 392);
			this.Controls.AddRange(new Control[] { this.m_gbFWDownLoad, this.m_gbDeviceFWRevision, this.m_DownLoadToolBar });
			this.Text = "Download";
		}

		/// <summary>
		/// The device the window works with; one with an aux port gets the list of devices.
		/// </summary>
		public void set_Device(Device f_pDevice)
		{
			m_pDevice = f_pDevice;
			// A null device counts as having no aux port, so a null device never gets dereferenced
			// here.
			m_bIsAuxDevice = f_pDevice != null && f_pDevice.IsAuxPortPresent();
			m_bListPopulated = false;
			// Runs on every call, even when the device is unchanged, so callers use set_Device to
			// refresh the controls.
			UpdateDownloadControls();
		}

		/// <summary>
		/// Connect, Disconnect and Port Settings go to the main window.
		/// </summary>
		private void m_DownLoadToolBar_ButtonClick(object sender, ToolBarButtonClickEventArgs e)
		{
			switch (m_DownLoadToolBar.Buttons.IndexOf(e.Button)) {
			case 0:
				raise_m_pEventHandler(this, (int)m_downloadEvents.EV_CONNECTDEVICE);
				break;
			case 1:
				raise_m_pEventHandler(this, (int)m_downloadEvents.EV_DISCONNECTDEVICE);
				break;
			default:
				// Port Settings toggles. The first click shows the window and the next hides it,
				// as tracked by m_PSVisible in this window.
				m_PSVisible = !m_PSVisible;
				raise_m_pEventHandler(this, (int)(m_PSVisible ? m_downloadEvents.EV_SHOW_PORT_SETTING_WINDOW : m_downloadEvents.EV_HIDE_PORT_SETTING_WINDOW));
				break;
			}
			// The device is read again from the main window after any button, since Connect or
			// Disconnect may have replaced it.
			set_Device(frmApplicationWindow.m_pDevice);
		}

		/// <summary>
		/// Shows the product, revision, date and software the connected device reports.
		/// </summary>
		internal unsafe void m_btnQueryDevFWRev_Click(object sender, EventArgs e)
		{
			DeviceHandler pHandler = DeviceHandler.FromInterface(Module1.GetDeviceInterface());
			// Each missing link (no handler or no answer) leaves strIdentity null and ends in the
			// no-device message. Only the first answer string is read.
			string[] strarrAnswer = pHandler == null ? null : pHandler.SendMenuCommand("REVISN?", '.');
			string strIdentity = strarrAnswer == null ? null : DeviceHandler.GetValue(strarrAnswer[0]);
			if (strIdentity == null) {
				MessageBox.Show(this, GetStringLiteral("IDS_DOWNLOAD_NO_DEVICE"), Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
			DeviceName pName = new DeviceName(ref strIdentity);
			m_tbProduct.Text = pName.GetProductName();
			// Joins base number and rev number with a hyphen, so a base of "1234" and a rev of "A"
			// show "1234-A".
			m_tbRevision.Text = pName.GetBaseNumberString() + "-" + pName.GetRevNumber();
			m_tbDate.Text = pName.GetDeviceInfo("Date");
			m_tbSoftware.Text = pName.GetDeviceInfo("Software Revision");
		}

		private void m_btnBrowse_Click(object sender, EventArgs e)
		{
			// EV_BROWSE_ON and EV_BROWSE_OFF bracket the dialog; OFF is raised whether a file was
			// chosen or the dialog was cancelled.
			raise_m_pEventHandler(this, (int)m_downloadEvents.EV_BROWSE_ON);
			using (COpenFirmWareFileDialog pDialog = new COpenFirmWareFileDialog()) {
				if (pDialog.SelectFile(this)) {
					// Cancel leaves both the text box and the stored path as they were.
					m_tbFilepath.Text = m_StrFirmareFilePath_Browsed = pDialog.m_cfilename;
				}
			}
			raise_m_pEventHandler(this, (int)m_downloadEvents.EV_BROWSE_OFF);
		}

		/// <summary>
		/// Downloads the file to the device with the progress window; the close box is disabled
		/// meanwhile. A refused or failed download is told; afterwards the main window reconnects.
		/// </summary>
		private unsafe void m_btnDwnToDev_Click(object sender, EventArgs e)
		{
			// Picks up a connection made since the window opened.
			set_Device(frmApplicationWindow.m_pDevice);
			if (m_pDevice == null) {
				MessageBox.Show(this, GetStringLiteral("IDS_DOWNLOAD_NO_DEVICE"), Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
			string strResult = "";
			string strFile = m_tbFilepath.Text;
			bool bReconnect = false;
			// The Esc flag is static, so it is cleared first to keep an earlier Esc from stopping
			// this download.
			FormConfigureProgressBar.m_bIsEscPress = false;
			m_pDownloadProgress = new FormConfigureProgressBar(2, false);
			m_pDownloadProgress.Text = Text;
			m_pDownloadProgress[0].Text = GetStringLiteral("IDS_DOWNLOAD_PROGRESS");
			m_pDownloadProgress[1].Text = GetStringLiteral("IDS_DOWNLOAD_ESCAPE");
			// The progress bar and callback are attached before the download and detached right
			// after it.
			m_pDevice.m_pDownloadPrgBar = m_pDownloadProgress;
			Progress_Delegate_Wrapper pProgress = new Progress_Delegate_Wrapper();
			pProgress._theDelegate = new ProgressDelegate(ReportProgress);
			DeviceHandler.m_pProgressCallback = pProgress;
			raise_m_pEventHandler(this, (int)m_downloadEvents.EV_DISABLECLOSE);
			bool bDone = m_pDevice.OnLoadFirmware(ref strResult, ref strFile, 1, &bReconnect, false, true);
			raise_m_pEventHandler(this, (int)m_downloadEvents.EV_ENABLECLOSE);
			DeviceHandler.m_pProgressCallback = null;
			m_pDevice.m_pDownloadPrgBar = null;
			m_pDownloadProgress.Dispose();
			// strFile goes by ref, so the box shows whatever path OnLoadFirmware left.
			m_tbFilepath.Text = strFile;
			// A failure with an empty result raises no message.
			if (!bDone && strResult != "") {
				MessageBox.Show(this, strResult, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			// Reconnect depends only on bReconnect, not on whether the download succeeded.
			if (bReconnect) {
				raise_m_pEventHandler(this, (int)m_downloadEvents.EV_RECONNECTDEVICE);
			}
		}
	}

	/// <summary>
	/// Tells the user what putting the reader in boot mode means and what brings it back.
	/// </summary>
	public class frmForceReaderMsg : Form
	{
		/// <summary>
		/// OK and Cancel set DialogResult, so ShowDialog returns the choice without click handlers;
		/// Enter and Esc act as OK and Cancel.
		/// </summary>
		public frmForceReaderMsg()
		{
			Label pMessage = new Label();
			Button pOK = new Button();
			Button pCancel = new Button();
			pMessage.Bounds = new Rectangle(12, 12, 336, 72);
			pMessage.Text = CApplicationSettings.GetStringLiteral("IDS_FORCE_BOOT_MODE");
			pOK.Bounds = new Rectangle(192, 92, 75, 24);
			pOK.Text = "OK";
			pOK.DialogResult = DialogResult.OK;
			pCancel.Bounds = new Rectangle(273, 92, 75, 24);
			pCancel.Text = "Cancel";
			pCancel.DialogResult = DialogResult.Cancel;
			Controls.AddRange(new Control[] { pMessage, pOK, pCancel });
			AcceptButton = pOK;
			CancelButton = pCancel;
			ClientSize = new Size(360, 128);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = "Force Reader to Boot Mode";
		}
	}
}
