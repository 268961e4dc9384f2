/*
 * The image window's layout, zoom, pan and save. Like the barcode window, it uses the main
 * window's status bar and adds its entry to the main window's Window menu.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using XtendedMenu;

namespace EZConfig
{
	public partial class ChildForm
	{
		/// <summary>true when the left button moved the image since it went down</summary>
		private bool m_bPanned;

		private void InitializeComponent()
		{
			this.m_picDisplayImg = new PictureBox();
			this.m_pDlgSave = new SaveFileDialog();
			this.m_picDisplayImg.SizeMode = PictureBoxSizeMode.StretchImage;
			this.m_picDisplayImg.MouseDown += new MouseEventHandler(this.Image_MouseDown);
			this.m_picDisplayImg.MouseMove += new MouseEventHandler(this.m_picDisplayImg_MouseMove);
			this.m_picDisplayImg.MouseUp += new MouseEventHandler(this.m_picDisplayImg_MouseUp);
			this.m_pDlgSave.Filter = frmApplicationWindow.ImageSaveFilter;
			this.AutoScroll = true;
			this.ClientSize = new Size(480, 360);
			this.Controls.Add(this.m_picDisplayImg);
			this.Load += new EventHandler(this.ChildForm_Load);
			this.Closing += new CancelEventHandler(this.ChildForm_Closing);
			this.Activated += new EventHandler(this.ChildForm_Activated);
			this.Deactivate += new EventHandler(this.ChildForm_Deactivate);
			this.MouseDown += new MouseEventHandler(this.ChildForm_MouseDown);
			this.MouseMove += new MouseEventHandler(this.ChildForm_MouseMove);
		}

		/// <summary>
		/// Shows m_Img at 100% under the file name and joins the main window's status bar and Window
		/// menu; Mono's picture box draws no 24-bit image at its own size, so it shows a copy of it.
		/// </summary>
		private unsafe void InitializeControls()
		{
			m_pDibDoc = Module1.CreateDibDoc((Bitmap)m_Img);
			Text = m_strFilePath;
			m_picDisplayImg.Image = new Bitmap(m_Img);
			m_picDisplayImg.Size = m_Img.Size;
			m_zoomPer = 100;
			m_pFrmParent = MdiParent;
			foreach (Control pControl in m_pFrmParent.Controls)
				if (pControl.GetType() == typeof(StatusBar))
					m_StatusBar = (StatusBar)pControl;
			m_Panel = m_StatusBar.Panels;
			m_Panel0 = m_Panel[0];
			m_Panel1 = m_Panel[1];
			m_Panel3 = m_Panel[3];
			m_Panel0.Text = Path.GetFileName(m_strFilePath);
			m_NewMenuItem = new XtendedMenuItem(Text);
			m_NewMenuItem.Click += new EventHandler(this.My_Click);
			m_pFrmParent.Menu.MenuItems[5].MenuItems.Add(m_NewMenuItem);
			Closed += delegate { m_NewMenuItem.Parent.MenuItems.Remove(m_NewMenuItem); };
			VisibleChanged += delegate { m_NewMenuItem.Visible = Visible; };
			InitializeControls(true);
		}

		private void ChildForm_Activated(object sender, EventArgs e)
		{
			m_NewMenuItem.Checked = true;
			EnableShipImage(true);
		}

		private void ChildForm_Deactivate(object sender, EventArgs e)
		{
			m_NewMenuItem.Checked = false;
			EnableShipImage(false);
		}

		/// <summary>
		/// Device > Ship Image to Serial Port and Ship Image Properties serve the active image
		/// window while the main window has a device to ship from.
		/// </summary>
		private void EnableShipImage(bool f_bActive)
		{
			frmApplicationWindow pMain = (frmApplicationWindow)MdiParent;
			m_mnuDeviceSubItems = pMain.Menu.MenuItems[3];
			m_mnuImageToSerialPort = m_mnuDeviceSubItems.MenuItems[14];
			m_mnuImageShiping = m_mnuDeviceSubItems.MenuItems[15];
			m_mnuImageToSerialPort.Enabled = f_bActive && pMain.m_bShowShipImageMenuItem;
			m_mnuImageShiping.Enabled = f_bActive && pMain.m_bShowShipImagePropertiesMenuItem;
		}

		/// <summary>
		/// Doubles or halves the shown size, between 25% and 800%.
		/// </summary>
		internal void UpdateZoomWindow(ZOOMTYPE f_ZoomType)
		{
			m_zoomFactor = f_ZoomType == ZOOMTYPE.ZOOMIN ? 2 : 0.5;
			if (m_zoomPer * m_zoomFactor < 25 || m_zoomPer * m_zoomFactor > 800)
				return;
			m_zoomPer = (int)(m_zoomPer * m_zoomFactor);
			m_nZoomCount += f_ZoomType == ZOOMTYPE.ZOOMIN ? 1 : -1;
			m_nZoomWd = m_Img.Width * m_zoomPer / 100;
			m_nZoomHt = m_Img.Height * m_zoomPer / 100;
			m_picDisplayImg.Size = new Size(m_nZoomWd, m_nZoomHt);
			m_Panel3.Text = m_zoomPer + "%";
		}

		/// <summary>
		/// Drags the image with the left button; shows the image position under the mouse.
		/// </summary>
		private void m_picDisplayImg_MouseMove(object sender, MouseEventArgs e)
		{
			if (m_bDragging && e.Button == MouseButtons.Left && (e.X != m_xDownPoint || e.Y != m_yDownPoint))
			{
				m_bPanned = true;
				AutoScrollPosition = new Point(-AutoScrollPosition.X - (e.X - m_xDownPoint), -AutoScrollPosition.Y - (e.Y - m_yDownPoint));
			}
			m_Panel1.Text = string.Format("( {0},{1} )", e.X * 100 / m_zoomPer, e.Y * 100 / m_zoomPer);
		}

		/// <summary>
		/// A click that did not drag zooms: left in, right out.
		/// </summary>
		private void m_picDisplayImg_MouseUp(object sender, MouseEventArgs e)
		{
			if (!m_bPanned)
				ChildForm_MouseDown(sender, e);
			m_bPanned = m_bDragging = false;
		}

		internal void SaveImageAsFileName()
		{
			m_pDlgSave.FileName = Path.GetFileNameWithoutExtension(m_strFilePath);
			if (m_pDlgSave.ShowDialog() == DialogResult.OK)
				SaveImageToDisk(m_pDlgSave.FileName, frmApplicationWindow.ImageSaveFormats[m_pDlgSave.FilterIndex - 1]);
		}

		/// <summary>
		/// Has the scanner send the image in its frame buffer (0 or 1) and opens it in a new window.
		/// </summary>
		public unsafe void ShipImageToSerialPort(int f_nFrameBuffer)
		{
			string strFile = CApplicationSettings.GetTemporaryFileName();
			CDibDoc* pDibDoc = Module1.GetDeviceImage(Module1.GetDeviceInterface(), f_nFrameBuffer, -1, strFile);
			if (pDibDoc == null)
			{
				MessageBox.Show(GetStringLiteral("IDS_IMG_CAPTURE_FAILED"), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
			ChildForm pChild = new ChildForm(strFile, m_pFrmParent);
			pChild.m_Img = Module1.g_ArrDibImages[pDibDoc->m_nHandle];
			pChild.m_bIsOpenFromDevice = true;
			pChild.m_bIsImageSaved = false;
			((frmApplicationWindow)m_pFrmParent).m_ArrImgList.Add(pChild);
			pChild.Show();
		}
	}
}
