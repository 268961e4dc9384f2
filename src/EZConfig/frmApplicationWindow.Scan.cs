/*
 * File commands of the Scan view, printing of the active window, and the F2..F12 strings.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace EZConfig
{
	public partial class frmApplicationWindow
	{
		private void m_mnuScnFILE_OPEN_Click(object sender, EventArgs e)
		{
			m_frmData.OpenData();
		}

		/// <summary>
		/// File > Save, and File > Save As (which always asks for the file), of the scan data.
		/// </summary>
		private void m_mnuScnFileSave_Click(object sender, EventArgs e)
		{
			m_frmData.SaveData(sender == m_mnuScnFileSaveAS);
		}

		private void PrintActiveWindowContents(object sender, EventArgs e)
		{
			PrintActiveWindow(false);
		}

		private void m_mnuScnFilePreview_Click(object sender, EventArgs e)
		{
			PrintActiveWindow(true);
		}

		/// <summary>
		/// Prints, or previews, what the current view shows: in the Scan view the scan data text, in
		/// the Configure view the configuration, else the active image.
		/// </summary>
		private void PrintActiveWindow(bool f_bPreview)
		{
			if (m_CurrentNode == CurrentSelection.SCAN_VIEW) {
				RichTextBox pText = m_frmData.m_rtbScanData;
				if (f_bPreview) {
					m_pPrintOption.TextPreview(pText.Text, pText.Font, new SolidBrush(pText.ForeColor));
				} else {
					m_pPrintOption.TextPrint(pText.Text, pText.Font, new SolidBrush(pText.ForeColor));
				}
			} else if (m_CurrentNode == CurrentSelection.CONFIGURE_VIEW) {
				PrintConfiguration(f_bPreview);
			} else {
				PrintActiveImage(f_bPreview);
			}
		}

		/// <summary>
		/// Shows the command center and the scan data window, each made anew when it was closed;
		/// the scan data window shows last and in front, so that it is the active one (Mono keeps the
		/// first child in front of those shown before the main window).
		/// </summary>
		private void ShowScanWindows()
		{
			if (m_CmdForm.IsDisposed) {
				m_CmdForm = new CommandCenter();
				m_CmdForm.MdiParent = this;
			}
			if (m_frmData.IsDisposed) {
				m_frmData = new ScanDataForm();
				m_frmData.MdiParent = this;
			}
			m_CmdForm.Show();
			m_frmData.Show();
			m_frmData.BringToFront();
		}

		private void m_mnuScnViewDataWindow_Click(object sender, EventArgs e)
		{
			ShowScanWindows();
			m_frmData.Activate();
		}

		private void m_mnuScnViewCommand_Click(object sender, EventArgs e)
		{
			ShowScanWindows();
			m_CmdForm.Activate();
		}

		/// <returns>false when the active window is no barcode window; else it is zoomed</returns>
		private bool ZoomBarCodeWindow(bool f_bIn)
		{
			BarCodeWindow pWindow = ActiveMdiChild as BarCodeWindow;
			if (pWindow != null) {
				pWindow.Zoom(f_bIn);
			}
			return pWindow != null;
		}

		/// <summary>
		/// F2..F12 and View > Strings F2-F12: the active string set's string goes to the device as a
		/// menu command.
		/// </summary>
		private void m_mnuScnViewString_Click(object sender, EventArgs e)
		{
			string strCommand = m_strTModifierString[0, ((MenuItem)sender).Index];
			if (m_CurrentNode == CurrentSelection.SCAN_VIEW && strCommand != "") {
				m_CmdForm.SendCommand(strCommand);
			}
		}
	}
}
