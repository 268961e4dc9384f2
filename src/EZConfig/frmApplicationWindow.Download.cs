/*
 * The Download view: the download window, the reconnect after a firmware download, and putting
 * the reader in boot mode.
 */
using System;
using System.Windows.Forms;

namespace EZConfig
{
	public partial class frmApplicationWindow
	{
		/// <summary>
		/// Shows the download window for the current device, created on first use with its events
		/// going to DownloadEventHandler.
		/// </summary>
		private void ShowDownloadForm() {
			if (m_DownloadForm == null || m_DownloadForm.IsDisposed) {
				m_DownloadForm = new frmDownload();
				m_DownloadForm.MdiParent = this;
				m_DownloadForm.m_pEventHandler += new frmDownload.DownloadFormEventHandler(DownloadEventHandler);
			}
			m_DownloadForm.set_Device(m_pDevice);
			m_DownloadForm.Show();
		}

		/// <summary>
		/// The device starts anew after a firmware download: it is connected again and the download
		/// window shows the revision it now reports.
		/// </summary>
		private void AfterFirmWareDownLoadReconnectDevice() {
			ConnectDeviceFromToolbar(this, EventArgs.Empty);
			m_DownloadForm.set_Device(m_pDevice);
			m_DownloadForm.m_btnQueryDevFWRev_Click(this, EventArgs.Empty);
		}

		/// <summary>
		/// Device > Force Reader to Boot Mode: after frmForceReaderMsg has told the user what
		/// follows, the connected reader is put in boot mode, which a firmware download ends.
		/// </summary>
		private void m_mnuForceReaderToBootMode_Click(object sender, EventArgs e) {
			ForceReaderToBootModeDialog = new frmForceReaderMsg();
			if (ForceReaderToBootModeDialog.ShowDialog(this) == DialogResult.OK
				&& DeviceHandler.GetValue(SendDeviceCommand("FWBOOT", '.')) == null) {
				MessageBox.Show(this, GetStringLiteral("IDS_DOWNLOAD_NO_DEVICE"), Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			ForceReaderToBootModeDialog.Dispose();
		}
	}
}
