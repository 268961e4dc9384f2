/*
 * The imaging view's layout, zoom, capture, processing and settings members.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

namespace EZConfig
{
	public partial class frmImageOperations
	{
		/// <summary>
		/// The view over the main window's image settings and action panel controls.
		/// </summary>
		public frmImageOperations(CImageSettings f_pImgSettings)
		{
			// The controls are built first, so the field copy below and the default settings
			// applied on Load work on existing controls.
			InitializeComponent();
			// Each public field of the settings object is matched by name to a private instance
			// field of this form and copied into it; names with no match are skipped, and a field
			// whose type cannot take the value makes SetValue throw.
			foreach (FieldInfo pField in typeof(CImageSettings).GetFields())
			{
				FieldInfo pOwn = typeof(frmImageOperations).GetField(pField.Name, BindingFlags.Instance | BindingFlags.NonPublic);
				if (pOwn != null)
					pOwn.SetValue(this, pField.GetValue(f_pImgSettings));
			}
			// These texts make up the size and ratio labels in DisplayCompressSize and the byte
			// count in UpdateImageSizeInBytes.
			m_pStrUncompressSize = GetStringLiteral("IDS_IMG_UNCOMPRESSED");
			m_pStrCompressedMsg = GetStringLiteral("IDS_IMG_COMPRESSED");
			m_pStrBytesMsg = GetStringLiteral("IDS_IMG_BYTES");
			m_pStrRatio = GetStringLiteral("IDS_IMG_RATIO");
			// Four profiles, indexed as GetSettingsFromControls stores them: 0 bright light, 1 low
			// light, 2 manual, 3 normal light.
			m_ArrCaptureProfile = new CAPTURE_SETTINGS[4];
			// While this is set, DisplayCompressSize returns at once, so no JPEG size is computed
			// for the placeholder image.
			m_bIsBlankImageOpen = true;
			// The placeholder is as large as the sensor size known at this point, which must be
			// positive because a Bitmap needs positive dimensions.
			m_pBitmapBaseLine = new Bitmap(m_nMaxImgWidth, m_nMaxImgHeight);
			m_pPicImageView.Image = m_pBitmapBaseLine;
			m_bIsImagingExist = true;
		}

		/// <summary>
		/// Tab 0 holds the baseline picture and tab 1 the processed one; the rest of the form
		/// decides which image to act on by testing SelectedIndex == 0, and both pictures share the
		/// MouseDown, MouseClick and MouseMove handlers.
		/// </summary>
		private void InitializeComponent()
		{
			this.m_ptbCtrlImageOps = new TabControl();
			this.m_pBaselineTab = new TabPage();
			this.m_pProcessedTab = new TabPage();
			this.m_pPnlImageView = new Panel();
			this.m_pPicImageView = new PictureBox();
			this.m_pPnlProcessedImageView = new Panel();
			this.m_pPicProcessedImageView = new PictureBox();
			this.m_pDlgOpenFile = new OpenFileDialog();
			this.m_pDlgSaveFile = new SaveFileDialog();
			this.m_pDlgPageSetup = new PageSetupDialog();
			this.m_ZoomedImage = new frmZoom();
			this.m_ptbCtrlImageOps.Controls.Add(this.m_pBaselineTab);
			this.m_ptbCtrlImageOps.Controls.Add(this.m_pProcessedTab);
			this.m_ptbCtrlImageOps.Dock = DockStyle.Fill;
			this.m_ptbCtrlImageOps.KeyUp += new KeyEventHandler(this.m_ptbCtrlImageOps_KeyUp);
			this.m_pBaselineTab.Controls.Add(this.m_pPnlImageView);
			this.m_pBaselineTab.Text = "Baseline Image";
			this.m_pProcessedTab.Controls.Add(this.m_pPnlProcessedImageView);
			this.m_pProcessedTab.Text = "Processed Image";
			this.m_pPnlImageView.AutoScroll = true;
			this.m_pPnlImageView.Controls.Add(this.m_pPicImageView);
			this.m_pPnlImageView.Dock = DockStyle.Fill;
			this.m_pPnlImageView.Click += new EventHandler(this.pnlImagingView_Click);
			this.m_pPnlImageView.MouseLeave += new EventHandler(this.pnlImageView_MouseLeave);
			this.m_pPnlImageView.Resize += new EventHandler(this.pnlImageView_Resize);
			this.m_pPicImageView.MouseDown += new MouseEventHandler(this.m_pPicImageView_MouseDown);
			this.m_pPicImageView.MouseClick += new MouseEventHandler(this.m_pPnlProcessedImageView_Click);
			this.m_pPicImageView.MouseMove += new MouseEventHandler(this.m_pPicProcessedImageView_MouseMove);
			this.m_pPicImageView.MouseUp += new MouseEventHandler(this.pnlImageView_MouseUp);
			this.m_pPicImageView.MouseLeave += new EventHandler(this.m_pPicImageView_MouseLeave);
			this.m_pPnlProcessedImageView.AutoScroll = true;
			this.m_pPnlProcessedImageView.Controls.Add(this.m_pPicProcessedImageView);
			this.m_pPnlProcessedImageView.Dock = DockStyle.Fill;
			this.m_pPnlProcessedImageView.MouseClick += new MouseEventHandler(this.m_pPnlProcessedImageView_Click);
			this.m_pPicProcessedImageView.MouseDown += new MouseEventHandler(this.m_pPicImageView_MouseDown);
			this.m_pPicProcessedImageView.MouseClick += new MouseEventHandler(this.m_pPnlProcessedImageView_Click);
			this.m_pPicProcessedImageView.MouseMove += new MouseEventHandler(this.m_pPicProcessedImageView_MouseMove);
			this.m_pPicProcessedImageView.MouseUp += new MouseEventHandler(this.pnlProcessedImageView_MouseUp);
			this.m_pPicProcessedImageView.MouseLeave += new EventHandler(this.m_pPicProcessedImageView_MouseLeave);
			this.m_pDlgOpenFile.Filter = "INI files (*.ini)|*.ini";
			this.m_pDlgSaveFile.Filter = "INI files (*.ini)|*.ini";
			this.Controls.Add(this.m_ptbCtrlImageOps);
			this.FormBorderStyle = FormBorderStyle.None;
			this.KeyPreview = true;
			this.Text = "Imaging";
			this.KeyDown += new KeyEventHandler(this.frmImageOperations_KeyDown);
			this.Load += new EventHandler(this.frmImageOperations_Load);
		}

		protected override void Dispose(bool disposing)
		{
			// components is only disposed when it was created, so a null container is skipped.
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		private void frmImageOperations_Load(object sender, EventArgs e)
		{
			// The handles into the main window's controls are set before btnRestoreDefault_Click,
			// whose SetControlsFromSettings pushes the defaults into those controls and onto the
			// image; AdjustView then sizes the form.
			SetComboHandle();
			SetPortSettingWinHandle();
			SetToolBarHandle();
			SetLeftDockBarWinHandle();
			SetImageSettingsWinHandle();
			SetTreeViewLftDisplayHandle();
			SetAutoFitCheckBoxHandle();
			btnRestoreDefault_Click();
			AdjustView();
		}

		#region Layout and zoom
		/// <summary>
		/// Fills the main window's client area that its panels leave free.
		/// </summary>
		public void AdjustView()
		{
			// The previous area is kept so that an unchanged client area can end the method
			// without resizing.
			Rectangle rcArea = m_objMdiClientArea;
			if (MdiParent != null)
				foreach (Control pControl in MdiParent.Controls)
					if (pControl is MdiClient)
						m_objMdiClientArea = pControl.ClientRectangle;
			// Returns only when the client area is unchanged and the form either already covers it
			// or is maximized; any change, or a form moved off the area, sets Bounds and re-fits
			// the open image.
			if (rcArea == m_objMdiClientArea && (Bounds == rcArea || WindowState == FormWindowState.Maximized))
				return;
			Bounds = m_objMdiClientArea;
			AdjustSizeOfOpenImage();
		}

		/// <summary>
		/// Sets the sensor size and the crop window: the whole sensor, or with autocrop the part of
		/// the baseline image that holds its dark content.
		/// </summary>
		public void SetCropRectangle(int f_nWidth, int f_nHeight)
		{
			// A zero or negative size keeps the sensor size known before, so a call such as
			// SetCropRectangle(0, 0) only recomputes the crop.
			if (f_nWidth > 0 && f_nHeight > 0)
			{
				m_nMaxImgWidth = f_nWidth;
				m_nMaxImgHeight = f_nHeight;
			}
			Rectangle rcCrop = new Rectangle(0, 0, m_nMaxImgWidth, m_nMaxImgHeight);
			// Autocrop needs a baseline bitmap; without one, or with autocrop off, the crop is the
			// whole sensor.
			if (m_bAutocropEnabled && m_pBaseBitmap != null)
			{
				int nWidth = m_pBaseBitmap.Width;
				byte[] px = CImageProcessing.GrayPixels(m_pBaseBitmap);
				// The array is read as rows of nWidth bytes: index i is pixel x = i % nWidth, y =
				// i / nWidth, and a byte below 128 counts as dark.
				int nLeft = nWidth, nTop = px.Length, nRight = -1, nBottom = -1;
				for (int i = 0; i < px.Length; i++)
					if (px[i] < 128)
					{
						nLeft = Math.Min(nLeft, i % nWidth); nRight = Math.Max(nRight, i % nWidth);
						// Indexes grow row by row, so the first dark pixel sets the top and the
						// last one sets the bottom without a Max.
						nTop = Math.Min(nTop, i / nWidth); nBottom = i / nWidth;
					}
				// nRight stays -1 when no pixel is dark, leaving the full sensor. Otherwise the
				// box grows by 8 pixels on each side (the + 9 also makes Right and Bottom
				// exclusive): dark pixels from x 100..300 and y 50..200 give (92,42)-(309,209),
				// and the intersection clips any margin that passes the sensor edge.
				if (nRight >= 0)
					rcCrop.Intersect(Rectangle.FromLTRB(nLeft - 8, nTop - 8, nRight + 9, nBottom + 9));
			}
			// The crop goes three ways: the settings written to the device and INI file, the crop
			// line positions, and the label.
			m_saveSettings.nImgLeft = m_nLeftLineX = rcCrop.Left;
			m_saveSettings.nImgTop = m_nTopLineY = rcCrop.Top;
			m_saveSettings.nImgRight = m_nRightLineX = rcCrop.Right;
			m_saveSettings.nImgBottom = m_nBottomLineY = rcCrop.Bottom;
			m_pLblCropRectDisplay.Text = string.Format("({0},{1}) - ({2},{3})", rcCrop.Left, rcCrop.Top, rcCrop.Right, rcCrop.Bottom);
		}

		/// <summary>
		/// Fits the baseline image into its view, never enlarging it.
		/// </summary>
		private void ShrinkImage()
		{
			// The scale is the smaller of the two view-to-image ratios, capped at 1: a 1280 x 960
			// image in a 640 x 480 view gives 0.5, so 50%; a 320 x 240 image stays at 100%.
			double dScale = Math.Min(1, Math.Min((double)m_nBaseImageViewWidth / m_pBitmapBaseLine.Width, (double)m_nBaseImageViewheight / m_pBitmapBaseLine.Height));
			m_dBaseZoomPercentage = dScale * 100;
			ShowZoomed(m_pPicImageView, m_pBitmapBaseLine, m_dBaseZoomPercentage);
			WriteZoomPercentToSatusBar();
		}

		private static void ShowZoomed(PictureBox f_pView, Bitmap f_pImage, double f_dPercent)
		{
			// Each call resamples the given source into a new bitmap of at least 1 x 1 pixel (a
			// 640 pixel width at 12.5% gives 80), and the picture box takes that size so the
			// panel's AutoScroll can scroll it.
			f_pView.Image = new Bitmap(f_pImage, Math.Max(1, (int)(f_pImage.Width * f_dPercent / 100)), Math.Max(1, (int)(f_pImage.Height * f_dPercent / 100)));
			f_pView.Size = f_pView.Image.Size;
		}

		/// <summary>
		/// Doubles (left button) or halves (right button) the zoom of the image of the current tab.
		/// </summary>
		private void ZoomInZoomOut()
		{
			bool bBaseline = m_ptbCtrlImageOps.SelectedIndex == 0;
			// Zooming always starts from the unscaled source bitmap, not from the picture shown,
			// so repeated zooms do not stack resampling.
			Bitmap pImage = bBaseline ? m_pBitmapBaseLine : m_pProcessedBitmapOriginal;
			// A middle click, which m_pPicImageView_MouseDown also records for any button other
			// than left and right, leaves the zoom as it is.
			if (pImage == null || m_MouseButton == MouseButton.MiddleButton)
				return;
			double dZoom = bBaseline ? m_dBaseZoomPercentage : m_dProcessedZoomPercentage;
			// Left doubles up to 800% and right halves down to 12.5%: 100, 200, 400, 800, 800, or
			// 100, 50, 25, 12.5, 12.5.
			dZoom = m_MouseButton == MouseButton.LeftButton ? Math.Min(dZoom * 2, 800) : Math.Max(dZoom / 2, 12.5);
			if (bBaseline)
			{
				// Only the baseline tab remembers the zoom it had before this step.
				m_dLastZoomPercentage = m_dBaseZoomPercentage;
				m_dBaseZoomPercentage = dZoom;
			}
			else
				m_dProcessedZoomPercentage = dZoom;
			ShowZoomed(bBaseline ? m_pPicImageView : m_pPicProcessedImageView, pImage, dZoom);
			WriteZoomPercentToSatusBar();
		}

		private void WriteZoomPercentToSatusBar()
		{
			frmApplicationWindow pMain = MdiParent as frmApplicationWindow;
			// The percentage is rounded with Math.Round's default rounding to even, so 12.5% shows
			// as 12%.
			if (pMain != null && pMain.m_panel3 != null)
				pMain.m_panel3.Text = Math.Round(m_ptbCtrlImageOps.SelectedIndex == 0 ? m_dBaseZoomPercentage : m_dProcessedZoomPercentage) + "%";
		}

		private void SetMainApplicationHeader(string f_pStrHeader)
		{
			Text = f_pStrHeader;
			// The main window's title shows the product name and the same header.
			if (MdiParent != null)
				MdiParent.Text = Application.ProductName + " - " + f_pStrHeader;
		}

		private void UpdateImageSizeInBytes(int f_nFileSize)
		{
			frmApplicationWindow pMain = MdiParent as frmApplicationWindow;
			if (pMain != null && pMain.m_panel5 != null)
				pMain.m_panel5.Text = f_nFileSize + m_pStrBytesMsg;
		}

		private void ShowProcessedImage(string f_pStrFileName)
		{
			// A newly shown processed image starts at 100%, whatever zoom the processed tab had.
			m_dProcessedZoomPercentage = 100;
			m_bProcessImage = true;
			unsafe
			{
				ShowProcessedImg(m_pDibDoc, f_pStrFileName);
			}
		}
		#endregion

		#region Spot magnifier and full screen
		private void m_pPicImageView_MouseDown(object sender, MouseEventArgs e)
		{
			m_MouseState = MouseState.MouseDown;
			// Any button other than left or right is stored as the middle button; the magnifier
			// then shows at once on the press, not only on moving.
			m_MouseButton = e.Button == MouseButtons.Left ? MouseButton.LeftButton : e.Button == MouseButtons.Right ? MouseButton.RightButton : MouseButton.MiddleButton;
			MagnifyImage(e);
		}

		private void MagnifyImage(MouseEventArgs e)
		{
			MagnifyTempImage(e, m_ptbCtrlImageOps.SelectedIndex == 0 ? m_pPicImageView : m_pPicProcessedImageView);
		}

		/// <summary>
		/// Shows the part of the picture around the mouse, magnified, beside the mouse.
		/// </summary>
		private void MagnifyTempImage(MouseEventArgs e, PictureBox f_pPicBox)
		{
			// Nothing happens while the spot magnifier is off or the picture has no image.
			if (!spotMagnifyStatus || f_pPicBox.Image == null)
				return;
			// The magnifier is square and as wide as its window; with the 160 pixel frmZoom and a
			// magnification of 4, a 40 x 40 pixel area centred on the mouse fills it. The
			// magnification must not be zero, as it divides.
			int nSize = m_ZoomedImage.ClientSize.Width, nSource = nSize / m_iMagnification;
			Bitmap pZoom = new Bitmap(nSize, nSize);
			using (Graphics g = Graphics.FromImage(pZoom))
			{
				// Nearest neighbour keeps each source pixel a sharp block instead of blurring it.
				g.InterpolationMode = InterpolationMode.NearestNeighbor;
				g.DrawImage(f_pPicBox.Image, new Rectangle(0, 0, nSize, nSize), new Rectangle(e.X - nSource / 2, e.Y - nSource / 2, nSource, nSource), GraphicsUnit.Pixel);
			}
			m_ZoomedImage.BackgroundImage = pZoom;
			// The window goes 16 pixels right of and below the pointer, in screen coordinates, so
			// it does not sit under the mouse.
			m_ZoomedImage.Location = f_pPicBox.PointToScreen(new Point(e.X + 16, e.Y + 16));
			m_ZoomedImage.Show();
			// Refresh repaints at once so the view keeps up while the mouse moves with the button
			// down.
			m_ZoomedImage.Refresh();
		}

		/// <summary>
		/// F6 or the View menu shows the image of the current tab on the whole screen.
		/// </summary>
		public void EventForKeyDown(object sender, KeyEventArgs e, bool f_bFromMenu)
		{
			// From the keyboard only F6 opens the full screen; from the menu any key argument is
			// accepted.
			if (!f_bFromMenu && e.KeyCode != Keys.F6)
				return;
			// The source is the unscaled bitmap of the current tab; ChangeImageTempSize later
			// scales from the same bitmap.
			m_pZoomedTempBitmap = m_ptbCtrlImageOps.SelectedIndex == 0 ? m_pBitmapBaseLine : m_pProcessedBitmapOriginal;
			if (m_pZoomedTempBitmap == null)
				return;
			Rectangle rcScreen = Screen.PrimaryScreen.Bounds;
			// A new borderless black form covering the primary screen is made for each full-screen
			// session; ExitFullScreenMode closes it.
			frmFullScrnForm = new Form();
			frmFullScrnForm.FormBorderStyle = FormBorderStyle.None;
			frmFullScrnForm.StartPosition = FormStartPosition.Manual;
			frmFullScrnForm.Bounds = rcScreen;
			frmFullScrnForm.BackColor = Color.Black;
			frmFullScrnForm.KeyPreview = true;
			frmFullScrnForm.ShowInTaskbar = false;
			frmFullScrnForm.KeyDown += new KeyEventHandler(this.frmFullScrnForm_KeyDown);
			tempPanel = new Panel();
			tempPanel.AutoScroll = true;
			tempPanel.Dock = DockStyle.Fill;
			tempPanel.Click += new EventHandler(this.tempPanel_Click);
			tempPanel.MouseLeave += new EventHandler(this.pnlProcessView_MouseLeave);
			tempPicBox = new PictureBox();
			tempPicBox.Click += new EventHandler(this.tempPanel_Click);
			tempPicBox.MouseDown += new MouseEventHandler(this.pnlProcessedTemp_MouseDown);
			// While the button is held, moving over the full-screen picture drives the same
			// magnifier as the tab pictures.
			tempPicBox.MouseMove += delegate(object s, MouseEventArgs m) { if (m_MouseState == MouseState.MouseDown) MagnifyTempImage(m, tempPicBox); };
			tempPicBox.MouseUp += new MouseEventHandler(this.pnlProcessedImageView_MouseUp);
			// The image is fitted to the screen but never enlarged: 2560 x 1920 on a 1920 x 1080
			// screen gives min(0.75, 0.5625) = 56.25%, so 1440 x 1080; 1280 x 1024 on the same
			// screen stays at 100%.
			ShowZoomed(tempPicBox, m_pZoomedTempBitmap, 100 * Math.Min(1, Math.Min((double)rcScreen.Width / m_pZoomedTempBitmap.Width, (double)rcScreen.Height / m_pZoomedTempBitmap.Height)));
			tempPanel.Controls.Add(tempPicBox);
			frmFullScrnForm.Controls.Add(tempPanel);
			// When no tool window exists yet, FullScreenOnSpotStatus is called with the current
			// magnifier state before the tool window is used below.
			if (m_pobjFullScreenFrm == null)
				FullScreenOnSpotStatus(spotMagnifyStatus);
			// Each handler is removed before it is added, so reusing the tool window across
			// sessions leaves exactly one handler; removing one that is not attached does nothing.
			m_pobjFullScreenFrm.m_objBtExitFullScreen.Click -= new EventHandler(this.m_objBtExitFullScreen_Click);
			m_pobjFullScreenFrm.m_objBtExitFullScreen.Click += new EventHandler(this.m_objBtExitFullScreen_Click);
			m_pobjFullScreenFrm.KeyDown -= new KeyEventHandler(this.frmFullScrnForm_KeyDown);
			m_pobjFullScreenFrm.KeyDown += new KeyEventHandler(this.frmFullScrnForm_KeyDown);
			// The full-screen form is shown first so it can own the tool window, which then stays
			// above it in the top right corner of the screen.
			frmFullScrnForm.Show();
			m_pobjFullScreenFrm.Location = new Point(rcScreen.Right - m_pobjFullScreenFrm.Width, rcScreen.Top);
			m_pobjFullScreenFrm.Show(frmFullScrnForm);
		}

		public void ExitFullScreenMode()
		{
			// The tool window is only hidden, so the next full-screen session reuses it with its
			// handlers.
			if (m_pobjFullScreenFrm != null)
				m_pobjFullScreenFrm.Hide();
			if (frmFullScrnForm != null)
				frmFullScrnForm.Close();
			// Dropping the reference lets the next EventForKeyDown build a new form.
			frmFullScrnForm = null;
			m_ZoomedImage.Hide();
		}

		private void ChangeImageTempSize(decimal f_dfFactor, PictureBox f_pPicBox)
		{
			// The new percentage is taken relative to the source: shown at 800 pixels from a 1600
			// pixel source, a factor of 1.25 gives 100 x 800 x 1.25 / 1600 = 62.5%, so 1000
			// pixels.
			double dPercent = 100.0 * f_pPicBox.Image.Width * (double)f_dfFactor / m_pZoomedTempBitmap.Width;
			// A factor of zero or below gives no positive percentage and is ignored.
			if (dPercent > 0)
				ShowZoomed(f_pPicBox, m_pZoomedTempBitmap, dPercent);
		}
		#endregion

		#region Processing
		/// <summary>
		/// The JPEG sizes of the shown baseline image at the chosen quality.
		/// </summary>
		private void DisplayCompressSize(CImageProcessing.ImageSettingAttribute f_ImgAttributes)
		{
			if (m_bIsBlankImageOpen)
				return;
			// The uncompressed size counts one byte per pixel: 640 x 480 gives 307200 bytes.
			int nUncompressed = m_pBitmapBaseLine.Width * m_pBitmapBaseLine.Height;
			// The slider's quality is used directly; with 30720 compressed bytes the ratio line
			// reads 10.0 : 1.
			int nCompressed = CImageProcessing.JpegBytes(m_pBitmapBaseLine, m_pTbrImgQuality.Value).Length;
			m_pLblUncompressed.Text = m_pStrUncompressSize + nUncompressed + m_pStrBytesMsg;
			m_pLblCompressed.Text = m_pStrCompressedMsg + nCompressed + m_pStrBytesMsg;
			m_pLblRatio.Text = m_pStrRatio + ((double)nUncompressed / nCompressed).ToString("0.0") + " : 1";
		}

		/// <summary>
		/// One step of the test cycle: bit 0 histogram stretch, 1 gamma, 2 document filter, 3 edge sharpen.
		/// </summary>
		private void ApplyTestImageProcess(int f_nTestCycle)
		{
			// BeginInvoke queues the work on the thread that owns the form, so the labels and the
			// image are only changed there even when the caller runs on another thread.
			BeginInvoke(new MethodInvoker(delegate
			{
				CImageProcessing.ImageSettingAttribute attr = m_ImgAttributes;
				// Each bit of the cycle value switches one step: 5 (bits 0 and 2) turns histogram
				// stretch and document filter on and gamma and edge sharpening off.
				attr.bHistogramStretch = (f_nTestCycle & 1) != 0;
				attr.bGammaCorrection = (f_nTestCycle & 2) != 0;
				attr.bDocumentFilter = (f_nTestCycle & 4) != 0;
				attr.bEdgeSharpen = (f_nTestCycle & 8) != 0;
				// A step that is off shows a space, so its label clears.
				m_pLblHistogramTest.Text = attr.bHistogramStretch ? "On" : " ";
				m_pLblGammaTest.Text = attr.bGammaCorrection ? "On" : " ";
				m_pLblDocTest.Text = attr.bDocumentFilter ? "On" : " ";
				m_pLblEdgeTest.Text = attr.bEdgeSharpen ? "On" : " ";
				UpdateImage(attr);
			}));
		}

		public void m_pBtnPlay_Click()
		{
			// After a pause, clearing the flag resumes the running thread; no new thread is
			// started.
			if (m_pIsThreadSuspend)
			{
				m_pIsThreadSuspend = false;
			}
			else
			{
				// Each checked test adds one single-bit value in the order histogram stretch 1,
				// gamma 2, document filter 4, edge sharpen 8: with gamma and edge sharpening
				// checked, m_nCycleTest is {2, 8, 0, 0} and m_nNumTestCycle is 2.
				CheckBox[] arrTests = { m_pChkHistogramst, m_pChkGammCorrection, m_pChkDocFilter, m_pChkEdgeSharp };
				m_nCycleTest = new int[arrTests.Length];
				m_nNumTestCycle = 0;
				for (int i = 0; i < arrTests.Length; i++)
					if (arrTests[i].Checked)
						m_nCycleTest[m_nNumTestCycle++] = 1 << i;
				m_pDelThreadCycleCode = new System.Threading.ThreadStart(TestCycleThread);
				m_pThreadTestCycle = new System.Threading.Thread(m_pDelThreadCycleCode);
				// As a background thread it does not keep the process alive when the program
				// exits.
				m_pThreadTestCycle.IsBackground = true;
				m_pThreadTestCycle.Start();
			}
			m_pBtnPlay.Enabled = false;
			m_pBtnPause.Enabled = true;
			m_pBtnStop.Enabled = true;
			// The processing controls stay disabled while the cycle runs.
			EnableDisableProcessingControl(false);
		}

		public void tbrCycleSpeed_Scroll()
		{
			// Each slider step is a quarter second: a value of 4 shows 1.00 s;
			// SetControlsFromSettings turns the seconds back with * 4.
			m_pLblCycleSpeed.Text = (m_pTbrCycleSpeed.Value * 0.25).ToString("0.00") + " s";
		}

		/// <summary>gamma = slider / 100</summary>
		public void tbrGamma_Scroll()
		{
			// A slider value of 150 gives a gamma of 1.5; the text box shows the slider value, not
			// the gamma.
			m_ImgAttributes.dGamma = m_pTbrGamma.Value / 100.0;
			m_pTxtGammaCorrPer.Text = m_pTbrGamma.Value.ToString();
			// The image is only redrawn when gamma correction is on; otherwise only the value is
			// kept.
			if (m_ImgAttributes.bGammaCorrection)
				UpdateImage(m_ImgAttributes);
		}

		/// <summary>document filter threshold = slider * 15</summary>
		public void tbrDocumentFilter_Scroll()
		{
			// A slider value of 8 gives a threshold of 120, the default; the text box shows the
			// threshold, not the slider position.
			m_ImgAttributes.nUltraText = m_pTbrDocumentFilter.Value * 15;
			m_pTxtDocFilterPer.Text = m_ImgAttributes.nUltraText.ToString();
			if (m_ImgAttributes.bDocumentFilter)
				UpdateImage(m_ImgAttributes);
		}

		public void tbrImgQuality_Scroll()
		{
			m_ImgAttributes.nJpegQualFactor = m_pTbrImgQuality.Value;
			m_pLblQualityPer.Text = m_pTbrImgQuality.Value + "%";
			// The image is redrawn only for the JPEG capture format, while the size labels are
			// updated for every format.
			if (IsJPEGFileFormat())
				UpdateImage(m_ImgAttributes);
			DisplayCompressSize(m_ImgAttributes);
		}

		public void btnIncreament_Click()
		{
			// The range check keeps Value inside the slider, which would otherwise reject it; the
			// scroll handler is called directly because setting Value does not raise Scroll.
			if (m_pTbrImgQuality.Value < m_pTbrImgQuality.Maximum)
				m_pTbrImgQuality.Value++;
			tbrImgQuality_Scroll();
		}

		public void btnDecrease_Click()
		{
			if (m_pTbrImgQuality.Value > m_pTbrImgQuality.Minimum)
				m_pTbrImgQuality.Value--;
			tbrImgQuality_Scroll();
		}
		#endregion

		#region Capture settings
		public void tbrExposure_Scroll()
		{
			// The label shows the value in milliseconds, while the profile keeps the value that
			// GetExposureValFromSlider(false) returns.
			m_pLblExposureSec.Text = GetExposureValFromSlider(true) + " ms";
			// With no profile selected the index is -1, and nothing is stored.
			if (m_pCmbImageProfile.SelectedIndex >= 0)
				m_ArrCaptureProfile[m_pCmbImageProfile.SelectedIndex].nExposure = GetExposureValFromSlider(false);
		}

		public void tbrGain_Scroll()
		{
			m_pLblGain.Text = GetGainValFromSlider() + "x";
			if (m_pCmbImageProfile.SelectedIndex >= 0)
				m_ArrCaptureProfile[m_pCmbImageProfile.SelectedIndex].nGain = GetGainValFromSlider();
		}

		/// <summary>
		/// Shows the exposure and gain of the chosen profile (bright light, low light, manual, normal light).
		/// </summary>
		public void CmbImageProfile_SelectedIndexChanged()
		{
			if (m_pCmbImageProfile.SelectedIndex < 0)
				return;
			CAPTURE_SETTINGS profile = m_ArrCaptureProfile[m_pCmbImageProfile.SelectedIndex];
			// The position is clamped into the slider's range, as the stored exposure may map
			// outside it.
			m_pTbrExposure.Value = Math.Max(m_pTbrExposure.Minimum, Math.Min(m_pTbrExposure.Maximum, GetPositionForExposureSlider((short)profile.nExposure)));
			m_pTbrGain.Value = GetPosForGainSlider((short)profile.nGain);
			// Setting Value does not raise Scroll, so both labels are refreshed here.
			m_pLblExposureSec.Text = GetExposureValFromSlider(true) + " ms";
			m_pLblGain.Text = GetGainValFromSlider() + "x";
		}

		public void chkImgAutocrop_CheckedChanged(bool f_bChecked)
		{
			m_bAutocropEnabled = f_bChecked;
			// The crop is recomputed with the current sensor size, switching between the whole
			// sensor and the dark-content box.
			SetCropRectangle(m_nMaxImgWidth, m_nMaxImgHeight);
		}

		public void btnRestoreDefault_Click()
		{
			// Fields not set here keep their defaults, so the histogram, flip and processing
			// switches start off.
			SAVE_LOAD_SETTINGS settings = new SAVE_LOAD_SETTINGS();
			settings.uJpegPercent = 50;
			settings.bUseCaptureLEDs = 1;
			settings.pStrImgType = "GrayScale";
			settings.dGamma = 1;
			settings.nUltraText = 120;
			settings.nEdgeSharpen = 4;
			settings.dCycleTestSpeed = 1;
			// Profile 3, normal light, is selected; manual and normal light share 394 and gain 1.
			settings.nCaptureProfile = 3;
			settings.BrightLight.nExposure = 79;
			settings.BrightLight.nGain = 1;
			settings.LowLight.nExposure = 787;
			settings.LowLight.nGain = 4;
			// These map onto the sliders through SetControlsFromSettings: gamma 1 becomes 100,
			// threshold 120 becomes 8, cycle speed 1 becomes 4.
			settings.Manual.nExposure = settings.NormalLight.nExposure = settings.nExposure = 394;
			settings.Manual.nGain = settings.NormalLight.nGain = settings.nGain = 1;
			m_bAutocropEnabled = false;
			m_saveSettings = settings;
			SetControlsFromSettings();
		}
		#endregion

		#region Settings: INI file and device
		/// <summary>
		/// Fills m_saveSettings from the controls.
		/// </summary>
		private void GetSettingsFromControls()
		{
			// The crop runs first so the nImg fields hold the current crop rectangle.
			SetCropRectangle(m_nMaxImgWidth, m_nMaxImgHeight);
			m_saveSettings.uJpegPercent = m_pTbrImgQuality.Value;
			m_saveSettings.bUseCaptureLEDs = (short)(m_pChkLedDuringCapture.Checked ? 1 : 0);
			m_saveSettings.nExposure = GetExposureValFromSlider(false);
			m_saveSettings.nGain = GetGainValFromSlider();
			m_saveSettings.bHistogram = (short)(m_pChkHistogram.Checked ? 1 : 0);
			m_saveSettings.pStrImgType = m_pOptBlackWhite.Checked ? "BlackWhite" : "GrayScale";
			m_saveSettings.bHistogramStretch = (short)(m_pChkHistogramst.Checked ? 1 : 0);
			m_saveSettings.bGammaCorrection = (short)(m_pChkGammCorrection.Checked ? 1 : 0);
			m_saveSettings.bDocumentFilter = (short)(m_pChkDocFilter.Checked ? 1 : 0);
			m_saveSettings.bEdgeSharpen = (short)(m_pChkEdgeSharp.Checked ? 1 : 0);
			m_saveSettings.bFlipImage = (short)(m_pChkFlipImage.Checked ? 1 : 0);
			m_saveSettings.dGamma = m_pTbrGamma.Value / 100.0;
			m_saveSettings.nUltraText = m_pTbrDocumentFilter.Value * 15;
			m_saveSettings.nEdgeSharpen = m_pTbrEdgeSharp.Value;
			m_saveSettings.dCycleTestSpeed = m_pTbrCycleSpeed.Value * 0.25;
			m_saveSettings.nCaptureProfile = m_pCmbImageProfile.SelectedIndex;
			// The four profiles are stored by their array index, in the same order
			// SetControlsFromSettings rebuilds them.
			m_saveSettings.BrightLight = m_ArrCaptureProfile[0];
			m_saveSettings.LowLight = m_ArrCaptureProfile[1];
			m_saveSettings.Manual = m_ArrCaptureProfile[2];
			m_saveSettings.NormalLight = m_ArrCaptureProfile[3];
		}

		/// <summary>
		/// Shows m_saveSettings in the controls and applies them to the image.
		/// </summary>
		private void SetControlsFromSettings()
		{
			SAVE_LOAD_SETTINGS settings = m_saveSettings;
			// The profile array is rebuilt before the profile is selected so that
			// CmbImageProfile_SelectedIndexChanged reads the new values.
			m_ArrCaptureProfile = new CAPTURE_SETTINGS[] { settings.BrightLight, settings.LowLight, settings.Manual, settings.NormalLight };
			m_pTbrImgQuality.Value = settings.uJpegPercent;
			m_pChkLedDuringCapture.Checked = settings.bUseCaptureLEDs != 0;
			m_pOptBlackWhite.Checked = settings.pStrImgType == "BlackWhite";
			m_pOptGrayScale.Checked = !m_pOptBlackWhite.Checked;
			// An index beyond the list is clamped to its last item, so with four items 7 becomes
			// 3; -1 clears the selection and the change handler returns at once.
			m_pCmbImageProfile.SelectedIndex = Math.Min(settings.nCaptureProfile, m_pCmbImageProfile.Items.Count - 1);
			CmbImageProfile_SelectedIndexChanged();
			// The gamma is rounded to the slider: 1.5 becomes 150.
			m_pTbrGamma.Value = (int)Math.Round(settings.dGamma * 100);
			m_pTbrDocumentFilter.Value = settings.nUltraText / 15;
			m_pTbrEdgeSharp.Value = settings.nEdgeSharpen;
			m_pTbrCycleSpeed.Value = (int)Math.Round(settings.dCycleTestSpeed * 4);
			m_pChkHistogram.Checked = settings.bHistogram != 0;
			m_pChkHistogramst.Checked = settings.bHistogramStretch != 0;
			// The enabler boxes mirror the processing boxes, and m_ImgAttributes is then filled
			// from the enablers.
			m_pChkGammaCorrEnabler.Checked = m_pChkGammCorrection.Checked = settings.bGammaCorrection != 0;
			m_pChkDocFilterEnabler.Checked = m_pChkDocFilter.Checked = settings.bDocumentFilter != 0;
			m_pChkEdgeSharpeningEnabler.Checked = m_pChkEdgeSharp.Checked = settings.bEdgeSharpen != 0;
			m_pChkFlipImage.Checked = settings.bFlipImage != 0;
			m_ImgAttributes.bHistogram = m_pChkHistogram.Checked;
			m_ImgAttributes.bHistogramStretch = m_pChkHistogramst.Checked;
			m_ImgAttributes.bGammaCorrection = m_pChkGammaCorrEnabler.Checked;
			m_ImgAttributes.bDocumentFilter = m_pChkDocFilterEnabler.Checked;
			m_ImgAttributes.bEdgeSharpen = m_pChkEdgeSharpeningEnabler.Checked;
			m_ImgAttributes.bFlipImage = m_pChkFlipImage.Checked;
			m_ImgAttributes.nEdgeSharpen = m_pTbrEdgeSharp.Value;
			m_pTxtEdgeSharpPer.Text = m_pTbrEdgeSharp.Value.ToString();
			// The scroll handlers are called by hand because setting Value does not raise Scroll;
			// they sync labels and attributes, and the last UpdateImage applies all switches at
			// once.
			tbrCycleSpeed_Scroll();
			tbrGamma_Scroll();
			tbrDocumentFilter_Scroll();
			tbrImgQuality_Scroll();
			UpdateImage(m_ImgAttributes);
		}

		/// <summary>
		/// Saves the settings to an INI file, one key per field of SAVE_LOAD_SETTINGS.
		/// </summary>
		private void SaveLoadSettings()
		{
			if (m_pDlgSaveFile.ShowDialog() != DialogResult.OK)
				return;
			// The controls are read first so the file holds what the user sees.
			GetSettingsFromControls();
			StringBuilder strIni = new StringBuilder("[" + IniSection + "]\r\n");
			// Each public field becomes one key; a capture profile becomes two keys such as
			// BrightLight.nExposure=79 and BrightLight.nGain=1.
			object objSettings = m_saveSettings;
			foreach (FieldInfo pField in typeof(SAVE_LOAD_SETTINGS).GetFields())
			{
				object objValue = pField.GetValue(objSettings);
				if (objValue is CAPTURE_SETTINGS)
					strIni.AppendFormat("{0}.nExposure={1}\r\n{0}.nGain={2}\r\n", pField.Name, ((CAPTURE_SETTINGS)objValue).nExposure, ((CAPTURE_SETTINGS)objValue).nGain);
				else
					strIni.AppendFormat(CultureInfo.InvariantCulture, "{0}={1}\r\n", pField.Name, objValue);
			}
			File.WriteAllText(m_pDlgSaveFile.FileName, strIni.ToString());
			m_regSettings.pStrLastIniFile = m_pDlgSaveFile.FileName;
		}

		/// <summary>
		/// The one section name shared by SaveLoadSettings and ReadSettingsFromINI.
		/// </summary>
		private const string IniSection = "ImageSettings";

		/// <summary>
		/// Loads the settings from an INI file written by SaveLoadSettings; missing keys keep their values.
		/// </summary>
		private void ReadSettingsFromINI()
		{
			if (m_pDlgOpenFile.ShowDialog() != DialogResult.OK)
				return;
			string strFile = m_pDlgOpenFile.FileName;
			// The current control values become the defaults, so a key missing from the file keeps
			// what is shown.
			GetSettingsFromControls();
			// The settings are held as one object so that each FieldInfo.SetValue changes that
			// instance, which is then cast back.
			object objSettings = m_saveSettings;
			foreach (FieldInfo pField in typeof(SAVE_LOAD_SETTINGS).GetFields())
			{
				object objValue = pField.GetValue(objSettings);
				if (objValue is CAPTURE_SETTINGS)
				{
					CAPTURE_SETTINGS profile = (CAPTURE_SETTINGS)objValue;
					profile.nExposure = Module1.GetPrivateProfileInt(IniSection, pField.Name + ".nExposure", profile.nExposure, strFile);
					profile.nGain = Module1.GetPrivateProfileInt(IniSection, pField.Name + ".nGain", profile.nGain, strFile);
					objValue = profile;
				}
				else
				{
					StringBuilder strValue = new StringBuilder(256);
					Module1.GetPrivateProfileString(IniSection, pField.Name, Convert.ToString(objValue, CultureInfo.InvariantCulture), strValue, strValue.Capacity, strFile);
					// The text is converted to the field's own type; a value that does not parse
					// throws a FormatException.
					objValue = Convert.ChangeType(strValue.ToString(), pField.FieldType, CultureInfo.InvariantCulture);
				}
				pField.SetValue(objSettings, objValue);
			}
			m_saveSettings = (SAVE_LOAD_SETTINGS)objSettings;
			m_bIsIniLoaded = true;
			m_regSettings.pStrLastIniFile = strFile;
			SetControlsFromSettings();
		}

		/// <summary>
		/// Shows the capture settings stored in the device.
		/// </summary>
		public unsafe void ReadSettingsFromDevice(object sender, EventArgs e)
		{
			_tagIMAGE_ACQUISITION acquisition;
			_tagIMAGE_TRANSFER transfer;
			// On a failed read nothing changes.
			if (!Module1.ReadImageSettings(Module1.GetDeviceInterface(), &acquisition, &transfer))
				return;
			// With no profile selected, the device values go into profile 0, which then becomes
			// the selected one.
			int nProfile = Math.Max(0, m_pCmbImageProfile.SelectedIndex);
			m_ArrCaptureProfile[nProfile].nExposure = acquisition.exposure;
			m_ArrCaptureProfile[nProfile].nGain = acquisition.gain;
			// The controls are read after the profile change so it is carried into the settings,
			// and the device values then override the rest.
			GetSettingsFromControls();
			m_saveSettings.nCaptureProfile = nProfile;
			m_saveSettings.bUseCaptureLEDs = (short)acquisition.greenLED;
			m_saveSettings.uJpegPercent = transfer.ssEnhanceImageQuality;
			m_saveSettings.bHistogram = transfer.ssHistogram;
			m_saveSettings.bFlipImage = transfer.ssFlipImage;
			m_saveSettings.dGamma = transfer.ssGamma;
			m_saveSettings.nUltraText = transfer.ssUltraText;
			m_saveSettings.nEdgeSharpen = transfer.ssEdgeStrength;
			SetControlsFromSettings();
		}

		/// <summary>
		/// Stores the capture settings in the device.
		/// </summary>
		public unsafe void WriteSettingsToDevice(object sender, EventArgs e)
		{
			_tagIMAGE_ACQUISITION acquisition;
			_tagIMAGE_TRANSFER transfer;
			GetSettingsFromControls();
			SetStructureForWriteSettings(&acquisition, &transfer);
			// The same structures as a capture are filled, but the mark passed is '.' where
			// CaptureImage passes '!'.
			Module1.WriteImageSettings(Module1.GetDeviceInterface(), &acquisition, &transfer, '.');
		}
		#endregion

		#region Capture
		/// <summary>
		/// Captures the processed image: the crop window, in the chosen format, into frame buffer 2.
		/// </summary>
		/// <returns>the capture status</returns>
		public string btnCaptureProcess_Click(int f_nWidth, int f_nHeight, int f_nFileFormat)
		{
			m_bIsBaseline = false;
			// The processed capture uses buffer 1 and the chosen format; m_bIsBaseline is read
			// later by CaptureImage and by its queued delegate.
			return CaptureImage(f_nWidth, f_nHeight, 1, f_nFileFormat);
		}

		/// <summary>
		/// Captures the baseline image: the whole sensor, as BMP, into frame buffer 1.
		/// </summary>
		public string btnCaptureImage_Click(int f_nWidth, int f_nHeight)
		{
			m_bIsBaseline = true;
			return CaptureImage(f_nWidth, f_nHeight, 0, (int)ImageFormat.BMP_FORMAT);
		}

		/// <summary>
		/// Sends the capture settings for now and takes the image; it shows once the caller is done.
		/// </summary>
		private unsafe string CaptureImage(int f_nWidth, int f_nHeight, int f_nBuffer, int f_nFormat)
		{
			_tagIMAGE_ACQUISITION acquisition;
			_tagIMAGE_TRANSFER transfer;
			// The sensor size from the device replaces the given width and height before the crop
			// is set.
			Module1.GetImageSensorSize(Module1.GetDeviceInterface(), ref f_nWidth, ref f_nHeight);
			SetCropRectangle(f_nWidth, f_nHeight);
			GetSettingsFromControls();
			SetStructureForWriteSettings(&acquisition, &transfer);
			// A baseline capture takes the whole sensor whatever crop the settings hold.
			if (m_bIsBaseline)
			{
				transfer.left = transfer.top = 0;
				transfer.right = m_nMaxImgWidth;
				transfer.bottom = m_nMaxImgHeight;
			}
			if (frmApplicationWindow.m_bIsImageDelayOn)
				System.Threading.Thread.Sleep(1000 * frmApplicationWindow.m_nImageDelay);
			string strFile = CApplicationSettings.GetTemporaryFileName();
			CDibDoc* pDibDoc = null;
			// The image is fetched only when the settings were written; otherwise pDibDoc stays
			// null and the failure text is returned.
			if (Module1.WriteImageSettings(Module1.GetDeviceInterface(), &acquisition, &transfer, '!'))
				pDibDoc = Module1.GetDeviceImage(Module1.GetDeviceInterface(), f_nBuffer, f_nFormat, strFile);
			// The pointer travels into the queued delegate as an IntPtr and is cast back there.
			IntPtr pDoc = (IntPtr)pDibDoc;
			// The delegate runs after the caller returns, so its default cursor replaces the wait
			// cursor that m_pBtnCaptureImage_Click sets after this call; MdiParent must be set.
			BeginInvoke(new MethodInvoker(delegate
			{
				Module1.g_nShowImageRetryCount = 0;
				if (pDoc != IntPtr.Zero)
				{
					ShowBaselineImage((CDibDoc*)pDoc, strFile + ".bmp");
					// The size goes to index 0 for the baseline and 1 for the processed image,
					// read from the temporary file.
					UpdateFileSize(m_bIsBaseline ? 0 : 1, (int)new FileInfo(strFile).Length);
				}
				SetCaptureBaselineButtonEnable();
				SetCaptureProcessedButtonEnable();
				Cursor = MdiParent.Cursor = Cursors.Default;
				SetPanelCursor(false);
			}));
			if (pDibDoc == null)
				return GetStringLiteral("IDS_IMG_CAPTURE_FAILED");
			// The returned status gives the width and height of the image stored under the
			// document's handle and the file size in bytes.
			Bitmap pImage = Module1.g_ArrDibImages[pDibDoc->m_nHandle];
			return string.Format(GetStringLiteral("IDS_IMG_CAPTURED"), pImage.Width, pImage.Height, new FileInfo(strFile).Length);
		}
		#endregion
	}

	/// <summary>
	/// The spot magnifier window; the imaging view draws the magnified part as its background.
	/// </summary>
	public class frmZoom : Form
	{
		public frmZoom()
		{
			FormBorderStyle = FormBorderStyle.None;
			StartPosition = FormStartPosition.Manual;
			ShowInTaskbar = false;
			TopMost = true;
			// The magnifier's width sets the size of the area drawn by MagnifyTempImage.
			ClientSize = new Size(160, 160);
		}
	}

	/// <summary>
	/// The tool window of the full-screen view: spot magnifier on/off and the way back.
	/// </summary>
	public class FullScreenMenuOption : Form
	{
		/// <summary>
		/// Follows the toggle button through its CheckedChanged handler.
		/// </summary>
		public bool CurrentSpotMagnifyState;
		public CheckBox m_objbtSpoyMagnify = new CheckBox();
		public Button m_objBtExitFullScreen = new Button();

		public FullScreenMenuOption()
		{
			m_objbtSpoyMagnify.Appearance = Appearance.Button;
			m_objbtSpoyMagnify.Bounds = new Rectangle(4, 4, 110, 24);
			m_objbtSpoyMagnify.Text = "Spot Magnify";
			m_objbtSpoyMagnify.CheckedChanged += delegate { CurrentSpotMagnifyState = m_objbtSpoyMagnify.Checked; };
			m_objBtExitFullScreen.Bounds = new Rectangle(118, 4, 110, 24);
			m_objBtExitFullScreen.Text = "Exit Full Screen";
			Controls.Add(m_objbtSpoyMagnify);
			Controls.Add(m_objBtExitFullScreen);
			ClientSize = new Size(232, 32);
			FormBorderStyle = FormBorderStyle.None;
			StartPosition = FormStartPosition.Manual;
			ShowInTaskbar = false;
			// KeyPreview lets the form's KeyDown handlers, attached by EventForKeyDown, get keys
			// while a button has focus.
			KeyPreview = true;
		}

		public void ReleaseResources()
		{
			Dispose();
		}
	}

	/// <summary>
	/// The imaging preferences.
	/// </summary>
	public class frmPreferences : Form
	{
		private CheckBox m_pChkImageDelay = new CheckBox();
		private NumericUpDown m_pNumImageDelay = new NumericUpDown();
		private ComboBox m_pCmbFileFormat = new ComboBox();
		private Button m_pBtnOK = new Button();
		private Button m_pBtnCancel = new Button();

		public frmPreferences()
		{
			Label pLblFormat = new Label();
			m_pChkImageDelay.Bounds = new Rectangle(12, 12, 180, 20);
			m_pChkImageDelay.Text = "Delay before capture (seconds)";
			// The dialog starts from the main window's static values.
			m_pChkImageDelay.Checked = frmApplicationWindow.m_bIsImageDelayOn;
			m_pNumImageDelay.Bounds = new Rectangle(200, 12, 60, 20);
			// The delay is limited to 0 through 60 seconds.
			m_pNumImageDelay.Maximum = 60;
			m_pNumImageDelay.Value = frmApplicationWindow.m_nImageDelay;
			pLblFormat.Bounds = new Rectangle(12, 44, 110, 20);
			pLblFormat.Text = "Capture file format";
			m_pCmbFileFormat.Bounds = new Rectangle(124, 40, 136, 21);
			m_pCmbFileFormat.DropDownStyle = ComboBoxStyle.DropDownList;
			m_pCmbFileFormat.Items.AddRange(new object[] { "KIM", "TIFF binary", "TIFF group 4", "TIFF grayscale", "Unformatted binary", "Unformatted grayscale", "JPEG", "Outlined image", "BMP" });
			// The index is shared with the main window's format list through m_iFileFormat, which
			// m_mnuScnFilePreferences_Click reapplies, so both lists need the same order.
			m_pCmbFileFormat.SelectedIndex = frmApplicationWindow.m_iFileFormat;
			m_pBtnOK.Location = new Point(104, 76);
			m_pBtnOK.Text = "OK";
			m_pBtnOK.DialogResult = DialogResult.OK;
			// The values are written back only from OK, so Cancel or Esc leaves them unchanged.
			m_pBtnOK.Click += delegate
			{
				frmApplicationWindow.m_bIsImageDelayOn = m_pChkImageDelay.Checked;
				frmApplicationWindow.m_nImageDelay = (int)m_pNumImageDelay.Value;
				frmApplicationWindow.m_iFileFormat = m_pCmbFileFormat.SelectedIndex;
			};
			m_pBtnCancel.Location = new Point(186, 76);
			m_pBtnCancel.Text = "Cancel";
			m_pBtnCancel.DialogResult = DialogResult.Cancel;
			Controls.AddRange(new Control[] { m_pChkImageDelay, m_pNumImageDelay, pLblFormat, m_pCmbFileFormat, m_pBtnOK, m_pBtnCancel });
			AcceptButton = m_pBtnOK;
			CancelButton = m_pBtnCancel;
			ClientSize = new Size(272, 110);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = MinimizeBox = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = "Preferences";
		}
	}
}
