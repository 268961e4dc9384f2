/*
 * Drives the main window's Imaging view through xUnit tests, working on real forms by pumping the
 * message loop, raising protected On-event methods through reflection and answering modal dialogs
 * from polling timers. ImagingTests opens the view for each test, connects a device at COM1 when a
 * test needs captures, and resets static window and device state on Dispose so that later tests do
 * not inherit it. ImageWindowTests reuses an ImagingTests instance for that setup and its helpers,
 * and adds image files it writes itself. Printing is checked by waiting for a new PDF in ~/PDF.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using EZConfig;
using Xunit;

/// <summary>
/// The Imaging view in the main window, with the scanner stand-in attached at COM1.
/// </summary>
public class ImagingTests : IDisposable
{
	/// <summary>
	/// xUnit makes a new instance for each test, so every test gets its own main window.
	/// </summary>
	internal frmApplicationWindow m_pMain = new frmApplicationWindow();
	internal frmImageOperations m_pView;
	/// <summary>
	/// Static, so both test classes write their files to the same temporary folder.
	/// </summary>
	internal static readonly string m_strDir = Path.Combine(Path.GetTempPath(), "imaging-tests");

	public ImagingTests()
	{
		// The view is kept in a static field, so the field is cleared before selecting the node;
		// otherwise the view could not be told apart from one made for an earlier test.
		frmApplicationWindow.m_ImagingView = null;	// an earlier test's window made it
		Directory.CreateDirectory(m_strDir);
		m_pMain.Show();
		Application.DoEvents();
		// Selecting the third tree node is what creates the Imaging view and stores it in the
		// static field read next, so the window must be shown and pumped first.
		m_pMain.TreeViewLftDisplayHandle.SelectedNode = m_pMain.TreeViewLftDisplayHandle.Nodes[2];
		m_pView = frmApplicationWindow.m_ImagingView;
		Application.DoEvents();
	}

	public void Dispose()
	{
		// These are statics that outlive the window, so each one is reset here or the next test
		// would start connected, with prompts suppressed or with a disposed view.
		DeviceHandler.Disconnect();
		Module1.g_bDeviceStatus = false;
		CApplicationSettings.m_bIsDontAskAgain = false;
		frmApplicationWindow.m_ImagingView = null;
		m_pMain.Dispose();
	}

	internal static System.Collections.Generic.IEnumerable<Control> All(Control f_pRoot)
	{
		// Depth-first, each control comes before its own descendants, so Find returns the first
		// match in that order.
		return f_pRoot.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));
	}

	internal static T Find<T>(Control f_pRoot, string f_strText) where T : Control
	{
		// A null text matches any control of the type; when nothing matches, the result is null.
		return All(f_pRoot).OfType<T>().FirstOrDefault(c => f_strText == null || c.Text == f_strText);
	}

	/// <summary>runs f_pAction on the next modal dialog once it shows</summary>
	internal static Timer OnModal(Action<Form> f_pAction)
	{
		// The Windows Forms timer ticks on the UI thread, so it only fires while a message loop
		// runs, such as the modal dialog's own loop, which is why a caller sets it up before the
		// click that opens the dialog.
		Timer pTimer = new Timer();
		pTimer.Interval = 100;
		pTimer.Tick += delegate
		{
			Form pForm = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f.Visible);
			if (pForm != null)
			{
				// The timer is stopped before the action so the action runs once, even if the
				// dialog is still open on the next tick; the returned timer lets a caller stop it
				// when no dialog appears.
				pTimer.Stop();
				f_pAction(pForm);
			}
		};
		pTimer.Start();
		return pTimer;
	}

	/// <summary>raises a control's event as the user's action would (Control.OnMouseDown and the like)</summary>
	internal static void Raise(object f_pControl, string f_strEvent, EventArgs e)
	{
		// The lookup finds inherited protected On methods; a name with no such method makes
		// GetMethod return null and Invoke throw. Pumping afterwards lets posted messages from the
		// handler run before the test checks the result.
		f_pControl.GetType().GetMethod("On" + f_strEvent, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(f_pControl, new object[] { e });
		Application.DoEvents();
	}

	internal MenuItem Menu(params string[] f_strarrPath)
	{
		// Each name is matched with its ampersand mnemonics removed. First throws on a missing
		// item, and at least one name is needed, because the main menu itself is not a MenuItem.
		Menu pMenu = m_pMain.Menu;
		foreach (string strText in f_strarrPath)
			pMenu = pMenu.MenuItems.Cast<MenuItem>().First(m => m.Text.Replace("&", "") == strText);
		return (MenuItem)pMenu;
	}

	internal void ClickToolbar(int f_nButton)
	{
		ToolBar pToolBar = m_pMain.ToolBarHandel;
		// The button index is its position in the toolbar's Buttons collection.
		Raise(pToolBar, "ButtonClick", new ToolBarButtonClickEventArgs(pToolBar.Buttons[f_nButton]));
	}

	/// <summary>answers the next file dialog with the file and the filter (Mono's dialog stops making thumbnails first)</summary>
	internal static void AnswerFileDialog(string f_strFile, int f_nFilter)
	{
		// The exact type test skips ComboBox subclasses. The first combo is the filter list, which
		// takes a 1-based filter, so 4 selects index 3; the second holds the file name.
		OnModal(pForm =>
		{
			ComboBox[] pCombos = All(pForm).Where(c => c.GetType() == typeof(ComboBox)).Cast<ComboBox>().ToArray();
			pCombos[0].SelectedIndex = f_nFilter - 1;
			pCombos[1].Text = f_strFile;
			Control pFiles = All(pForm).First(c => c.GetType().Name == "MWFFileView");
			// The 700 ms delay gives the file view time to start its thumbnail thread before it is
			// stopped and the dialog accepted.
			Timer pAccept = new Timer();
			pAccept.Interval = 700;
			pAccept.Tick += delegate
			{
				pAccept.Stop();
				// Closing stops Mono's thumbnail thread under a lock that the thread holds while it
				// invokes this thread; so it is told to stop once it doesn't hold the lock.
				object pThumbnails = pFiles.GetType().GetField("thumbCreator", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(pFiles);
				if (pThumbnails != null)
				{
					object pLock = pThumbnails.GetType().GetField("lockobject", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(pThumbnails);
					// Pumping while waiting lets the thumbnail thread's invoke onto this thread
					// finish, so it can release the lock instead of deadlocking.
					while (!System.Threading.Monitor.TryEnter(pLock))
						Application.DoEvents();
					pThumbnails.GetType().GetField("stopped", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(pThumbnails, true);
					System.Threading.Monitor.Exit(pLock);
				}
				((Button)pForm.AcceptButton).PerformClick();
			};
			pAccept.Start();
		});
	}

	internal TabPage Tab(int f_nTab)
	{
		// The image settings panel's first child is a TabControl; tests use tab 0 for quality and
		// size, 2 for the test cycle and 3 for filters.
		return ((TabControl)m_pMain.ImageSettingsWinHandel.Controls[0]).TabPages[f_nTab];
	}

	internal PictureBox View(int f_nTab)
	{
		// Tab 0 holds the baseline image and tab 1 the processed image.
		return Find<PictureBox>(m_pView.m_ptbCtrlImageOps.TabPages[f_nTab], null);
	}

	/// <summary>connects the stand-in, chosen in the port settings, and captures the baseline image</summary>
	internal void Capture()
	{
		// Items.Add returns the new item's index, so the port is added and chosen in one step.
		ComboBox pPort = Find<ComboBox>(m_pMain.PortSettingWinHandel, null);
		pPort.SelectedIndex = pPort.Items.Add("COM1");
		// Apply must run before Connect so that the connection uses COM1.
		Raise(Find<Button>(m_pMain.PortSettingWinHandel, "&Apply"), "Click", EventArgs.Empty);
		Menu("Device", "Connect").PerformClick();
		Find<Button>(m_pMain, "Capture Image").PerformClick();
		Application.DoEvents();
	}

	/// <summary>the stand-in's lines; its imager shows the one that the next trigger scans</summary>
	internal static readonly string[] FieldOfView = File.ReadAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "fieldofview.txt"));

	internal static string Decode(Image f_pImage)
	{
		// The barcode reader returns null when it finds no barcode, and then so does this method.
		ZXing.Result pResult = new ZXing.BarcodeReader().Decode(new Bitmap(f_pImage));
		return pResult == null ? null : pResult.Text;
	}

	internal static string Pixels(Image f_pImage)
	{
		// The gray pixel bytes become one string, so two images can be compared for equality
		// directly.
		return Convert.ToBase64String(CImageProcessing.GrayPixels(new Bitmap(f_pImage)));
	}

	/// <summary>where the printer stand-in puts the printed pages; cups-pdf makes it with its first job</summary>
	private static readonly string m_strPdfDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "PDF");

	/// <summary>true when a PDF is printed into the printer stand-in's folder after the time, within ten seconds</summary>
	internal static bool NewPdf(DateTime f_dtAfter)
	{
		// The sleep is in the loop's increment, after each failed check: 100 tries of 100 ms give
		// roughly ten seconds. The folder check comes first because the folder exists only after
		// the first print job.
		for (int i = 0; i < 100; i++, System.Threading.Thread.Sleep(100))
			if (Directory.Exists(m_strPdfDir) && Directory.GetFiles(m_strPdfDir, "*.pdf").Any(f => File.GetLastWriteTime(f) > f_dtAfter))
				return true;
		return false;
	}

	/// <summary>the text (pdftotext) of the PDF printed into ~/PDF after the time, within ten seconds</summary>
	internal static string PdfText(DateTime f_dtAfter)
	{
		// The newest PDF by write time is taken, not necessarily the one that satisfied NewPdf.
		Assert.True(NewPdf(f_dtAfter));
		string strPdf = Directory.GetFiles(m_strPdfDir, "*.pdf").OrderBy(File.GetLastWriteTime).Last();
		// pdftotext is run again every 500 ms until it exits with 0; on the 21st try (i == 20)
		// whatever text it printed is returned.
		for (int i = 0; ; i++, System.Threading.Thread.Sleep(500))
		{
			System.Diagnostics.Process pText = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("pdftotext", "\"" + strPdf + "\" -")
				{ UseShellExecute = false, RedirectStandardOutput = true });
			string strText = pText.StandardOutput.ReadToEnd();
			pText.WaitForExit();
			if (pText.ExitCode == 0 || i == 20)
				return strText;
		}
	}

	/// <summary>
	/// Showing the view must leave it to the left of the settings panel and the dock bar; hiding
	/// Image Settings must widen the view by exactly the panel's width.
	/// </summary>
	[Fact]
	public void ImagingNodeShowsTheViewInTheAreaThePanelsLeave()
	{
		Panel pSettings = m_pMain.ImageSettingsWinHandel;
		Assert.True(m_pView.Visible && pSettings.Visible);
		Assert.Equal(new[] { "Baseline Image", "Processed Image" }, m_pView.m_ptbCtrlImageOps.TabPages.Cast<TabPage>().Select(t => t.Text));
		Assert.True(m_pView.Right <= pSettings.Left - m_pMain.LeftDockBarWinHandel.Width);
		int nWidth = m_pView.Width;
		Menu("View", "Image Settings").PerformClick();
		Application.DoEvents();
		Assert.Equal(nWidth + pSettings.Width, m_pView.Width);
	}

	/// <summary>
	/// Capturing without a device shows the hint label. With a device, the baseline is 640 x 480.
	/// KIM with auto crop must be smaller yet decode to the same line, and must switch to the
	/// processed tab. JPEG output must be 8-bit indexed and decode the same.
	/// </summary>
	[Fact]
	public void CaptureShowsTheScannersBarcodeCroppedInTheChosenFormat()
	{
		Find<Button>(m_pMain, "Capture Image").PerformClick();
		Assert.True(Find<Label>(m_pMain, "Connect a device with an imager to capture images.").Visible);
		Capture();
		string strScanned = Decode(m_pView.CurrentImage);
		Assert.Contains(strScanned, FieldOfView);
		Assert.Equal(new Size(640, 480), View(0).Image.Size);
		Assert.Contains("640 x 480", m_pMain.m_panel7.Text);
		Find<CheckBox>(m_pMain, "Auto crop").Checked = true;
		m_pMain.ComboHandel.SelectedIndex = (int)frmApplicationWindow.HTAG_IMAGE_FORMATS.HTAG_IMAGE_KIM;
		Find<Button>(m_pMain, "Capture Processed Image").PerformClick();
		Application.DoEvents();
		Image pProcessed = View(1).Image;
		Assert.True(pProcessed.Width < 640 && pProcessed.Height < 480);
		Assert.Equal(strScanned, Decode(pProcessed));
		Assert.Equal(1, m_pView.m_ptbCtrlImageOps.SelectedIndex);
		m_pMain.ComboHandel.SelectedIndex = (int)frmApplicationWindow.HTAG_IMAGE_FORMATS.HTAG_IMAGE_JPEG;
		Find<Button>(m_pMain, "Capture Processed Image").PerformClick();
		Application.DoEvents();
		Assert.Equal(PixelFormat.Format8bppIndexed, View(1).Image.PixelFormat);	// Mono's picture boxes draw no 24-bit image
		Assert.Equal(strScanned, Decode(View(1).Image));
	}

	/// <summary>
	/// Every filter, on either tab, must change the baseline's pixels and restore them exactly when
	/// turned off. Quality 90 followed by "+" gives 91%, and that must change the compressed size
	/// label.
	/// </summary>
	[Fact]
	public void EachFilterVisiblyChangesTheBaselineImage()
	{
		Capture();
		string strOriginal = Pixels(View(0).Image);
		TextBox pGamma = Tab(3).Controls.OfType<TextBox>().Last();
		pGamma.Text = "250";
		// The gamma value is committed on Leave, so the event is raised after setting the text and
		// before the Gamma box is checked.
		Raise(pGamma, "Leave", EventArgs.Empty);
		foreach (CheckBox pCheck in new[] { Find<CheckBox>(Tab(3), "Histogram"), Find<CheckBox>(Tab(3), "Flip image"), Find<CheckBox>(Tab(3), "Gamma"),
			Find<CheckBox>(Tab(3), "Document filter"), Find<CheckBox>(Tab(3), "Edge sharpen"), Find<CheckBox>(Tab(2), "Histogram") })
		{
			pCheck.Checked = true;
			Assert.NotEqual(strOriginal, Pixels(View(0).Image));
			pCheck.Checked = false;
			Assert.Equal(strOriginal, Pixels(View(0).Image));
		}
		Label pCompressed = Tab(0).Controls.OfType<Label>().First(l => l.Text.StartsWith("Compressed"));
		string strSize = pCompressed.Text;
		TrackBar pQuality = Find<TrackBar>(Tab(0), null);
		pQuality.Value = 90;
		Raise(pQuality, "Scroll", EventArgs.Empty);
		Find<Button>(m_pMain, "+").PerformClick();
		Assert.Equal("91%", Tab(0).Controls.OfType<Label>().First(l => l.Text.EndsWith("%")).Text);
		Assert.NotEqual(strSize, pCompressed.Text);
	}

	/// <summary>
	/// Play must disable the cycle tab's filter boxes and Stop must enable them again. Meanwhile
	/// the loop pumps up to 100 × 50 ms, about five seconds, waiting for a label reading "On".
	/// </summary>
	[Fact]
	public void TestCycleStepsThroughTheTestedFilters()
	{
		Capture();
		TabPage pTest = Tab(2);
		Find<CheckBox>(Tab(3), "Document filter").Checked = true;
		((TabControl)pTest.Parent).SelectedTab = pTest;
		Find<TrackBar>(pTest, null).Value = 1;
		Raise(Find<TrackBar>(pTest, null), "Scroll", EventArgs.Empty);
		Find<Button>(pTest, "Play").PerformClick();
		Assert.False(Find<CheckBox>(pTest, "Document filter").Enabled);
		bool bFilterOn = false;
		for (int i = 0; i < 100 && !bFilterOn; i++)
		{
			System.Threading.Thread.Sleep(50);
			Application.DoEvents();
			bFilterOn = pTest.Controls[0].Controls.OfType<Label>().Any(l => l.Text == "On");
		}
		Find<Button>(pTest, "Stop").PerformClick();
		Assert.True(bFilterOn);
		Assert.True(Find<CheckBox>(pTest, "Document filter").Enabled);
	}

	/// <summary>
	/// Toolbar button 4 doubles the width, and a right click returns to the captured size. A move
	/// to (30, 40) shows "( 30,40 )". The magnifier shows while the left button is down and hides
	/// on release, and Escape hides the full-screen form.
	/// </summary>
	[Fact]
	public void ZoomMagnifierAndFullScreen()
	{
		Capture();
		PictureBox pView = View(0);
		Size szImage = pView.Image.Size;
		ClickToolbar(4);
		Assert.Equal(szImage.Width * 2, pView.Image.Width);
		Raise(pView, "MouseClick", new MouseEventArgs(MouseButtons.Right, 1, 5, 5, 0));
		Assert.Equal(szImage, pView.Image.Size);
		Raise(pView, "MouseMove", new MouseEventArgs(MouseButtons.None, 0, 30, 40, 0));
		Assert.Equal("( 30,40 )", m_pMain.m_panel2.Text);
		Menu("View", "On-Spot Magnifier On").PerformClick();
		Assert.Equal("On-Spot Magnifier Off", Menu("View").MenuItems.Cast<MenuItem>().First(m => m.Text.StartsWith("On-Spot")).Text);
		Point ptPointer = pView.PointToClient(Cursor.Position); // the magnifier, beside the pointer, then covers no part that the pointer is over
		Raise(pView, "MouseDown", new MouseEventArgs(MouseButtons.Left, 1, ptPointer.X, ptPointer.Y, 0));
		Form pZoom = Application.OpenForms.OfType<frmZoom>().Single();
		Assert.True(pZoom.Visible && pZoom.BackgroundImage != null);
		Raise(pView, "MouseUp", new MouseEventArgs(MouseButtons.Left, 1, ptPointer.X, ptPointer.Y, 0));
		Assert.False(pZoom.Visible);
		Menu("View", "Full Screen").PerformClick();
		Form pFull = Application.OpenForms.Cast<Form>().First(f => f.Bounds == Screen.PrimaryScreen.Bounds);
		Assert.True(pFull.Visible);
		Raise(pFull, "KeyDown", new KeyEventArgs(Keys.Escape));
		Assert.False(pFull.Visible);
	}

	/// <summary>
	/// Quality 80 and flip are written to INI and sent to the device. Restore Defaults gives 50 and
	/// no flip. Reading the INI, and then reading from the device after another restore, must both
	/// bring back 80 and flip.
	/// </summary>
	[Fact]
	public void SettingsSavedToIniAndDeviceLoadBack()
	{
		Capture();
		TrackBar pQuality = Find<TrackBar>(Tab(0), null);
		CheckBox pFlip = Find<CheckBox>(m_pMain, "Flip image");
		pQuality.Value = 80;
		pFlip.Checked = true;
		string strIni = Path.Combine(m_strDir, "settings.ini");
		File.Delete(strIni);
		AnswerFileDialog(strIni, 1);
		Menu("File", "Write Image Settings", "To INI File...").PerformClick();
		Assert.Contains("uJpegPercent=80", File.ReadAllText(strIni));
		// Called directly with this test as sender; the handler is public on the view.
		m_pView.WriteSettingsToDevice(this, EventArgs.Empty);
		Find<Button>(m_pMain, "Restore Defaults").PerformClick();
		Assert.Equal(50, pQuality.Value);
		Assert.False(pFlip.Checked);
		AnswerFileDialog(strIni, 1);
		Menu("File", "Read Image Settings", "From INI File...").PerformClick();
		Assert.Equal(80, pQuality.Value);
		Assert.True(pFlip.Checked);
		Find<Button>(m_pMain, "Restore Defaults").PerformClick();
		m_pView.ReadSettingsFromDevice(this, EventArgs.Empty);
		Assert.Equal(80, pQuality.Value);
		Assert.True(pFlip.Checked);
	}

	/// <summary>
	/// Filter 4 is used for BMP and 3 for JPEG. Each saved file must reopen at 640 x 480, and the
	/// window title must end with its path.
	/// </summary>
	[Fact]
	public void SavedImageReopensAtItsSizeAndNamesTheWindow()
	{
		Capture();
		foreach (string strFile in new[] { "saved.bmp", "saved.jpg" })
		{
			string strPath = Path.Combine(m_strDir, strFile);
			File.Delete(strPath);
			AnswerFileDialog(strPath, strFile.EndsWith("bmp") ? 4 : 3);
			Menu("File", "Save As...").PerformClick();
			CImageProcessing pImage = new CImageProcessing();
			Assert.NotEqual((short)CImageProcessing.FileOpenStatus.IMAGE_OPEN_FAIL, pImage.OpenImage(strPath, 0));
			Assert.Equal(new Size(640, 480), pImage.m_pImage.Size);
			Assert.EndsWith(strPath, m_pView.Text);
		}
	}

	[Fact]
	public void PreferencesChooseTheCaptureFormatAndDelay()
	{
		// Set up before the menu click, because PerformClick blocks inside the modal Preferences
		// dialog.
		OnModal(pForm =>
		{
			Find<CheckBox>(pForm, null).Checked = true;
			Find<ComboBox>(pForm, null).SelectedIndex = (int)frmApplicationWindow.HTAG_IMAGE_FORMATS.HTAG_IMAGE_JPEG;
			((Button)pForm.AcceptButton).PerformClick();
		});
		Menu("File", "Preferences...").PerformClick();
		Assert.Equal("JPEG", m_pMain.ComboHandel.Text);
		Assert.True(m_pMain.m_bIsJPEGFileFormat && frmApplicationWindow.m_bIsImageDelayOn);
		// The delay flag is static, so it is turned off again to keep it from reaching later
		// tests.
		frmApplicationWindow.m_bIsImageDelayOn = false;
	}

	/// <summary>
	/// The first answer closes the preview, which returns control. Only then is the next answer set
	/// up, for the print dialog opened by toolbar button 2, so that the two never pick up the same
	/// dialog.
	/// </summary>
	[Fact]
	public void PrintGivesPdfAndPreviewShows()
	{
		Capture();
		// The time starts a second early, so a PDF stamped within the second before printing still
		// counts as new.
		DateTime dtStart = DateTime.Now.AddSeconds(-1);
		OnModal(p => p.Close());
		Menu("File", "Print Preview").PerformClick();
		OnModal(p => ((Button)p.AcceptButton).PerformClick());
		ClickToolbar(2);
		Assert.True(NewPdf(dtStart));
	}
}

/// <summary>
/// Image windows opened from files or shipped by the scanner stand-in, in the Imaging view.
/// </summary>
public class ImageWindowTests : IDisposable
{
	/// <summary>
	/// Each test gets its own ImagingTests, with the Imaging view already open, and disposes it
	/// with this one.
	/// </summary>
	private ImagingTests m_pImaging = new ImagingTests();

	public void Dispose()
	{
		m_pImaging.Dispose();
	}

	/// <summary>a gray image file of the size in the format: bmp, jpg, tif or kim</summary>
	private static string MakeImage(string f_strExtension, int f_nWidth, int f_nHeight)
	{
		string strFile = Path.Combine(ImagingTests.m_strDir, "made." + f_strExtension);
		// Pixel i gets (i * 7) truncated to a byte, so the gray values cycle through 0..255 across
		// the image.
		Bitmap pImage = CImageProcessing.NewBitmap(Enumerable.Range(0, f_nWidth * f_nHeight).Select(i => (byte)(i * 7)).ToArray(), f_nWidth, f_nHeight, 1);
		if (f_strExtension == "kim")
			CImageProcessing.SaveKimImage(pImage, strFile);
		else
			new Bitmap(pImage).Save(strFile, f_strExtension == "jpg" ? ImageFormat.Jpeg : f_strExtension == "tif" ? ImageFormat.Tiff : ImageFormat.Bmp);
		return strFile;
	}

	private ChildForm Open(string f_strFile)
	{
		ImagingTests.AnswerFileDialog(f_strFile, 1);
		m_pImaging.ClickToolbar(0);
		// The opened or reused window is read as the active MDI child.
		return (ChildForm)m_pImaging.m_pMain.ActiveMdiChild;
	}

	/// <summary>
	/// Width 40 + 8 × length + first character's code gives each format its own width: 162 for bmp,
	/// 170 for jpg, 180 for tif and 171 for kim. Opening made.bmp again must not add a window.
	/// </summary>
	[Fact]
	public void ImageFilesOpenAtTheirSizeOnceEach()
	{
		foreach (string strExtension in new[] { "bmp", "jpg", "tif", "kim" })
		{
			int nWidth = 40 + 8 * strExtension.Length + strExtension[0];
			string strFile = MakeImage(strExtension, nWidth, 30);
			ChildForm pChild = Open(strFile);
			Assert.Equal(strFile, pChild.Text);
			Assert.Equal(new Size(nWidth, 30), pChild.m_picDisplayImg.Image.Size);
		}
		int nWindows = m_pImaging.m_pMain.MdiChildren.Length;
		Open(Path.Combine(ImagingTests.m_strDir, "made.bmp"));
		Assert.Equal(nWindows, m_pImaging.m_pMain.MdiChildren.Length);
	}

	[Fact]
	public void OpenImageTellsGrayFilesByTheirContent()
	{
		string strTiff = Path.Combine(ImagingTests.m_strDir, "gray.tif");
		using (BinaryWriter pWriter = new BinaryWriter(File.Create(strTiff)))
		{
			// an uncompressed 2 x 2 TIFF of one 8-bit sample a pixel, its pixels after its directory
			pWriter.Write(new byte[] { (byte)'I', (byte)'I', 42, 0, 8, 0, 0, 0, 9, 0 });
			// Each entry writes 2 + 2 + 4 + 4 = 12 bytes. The 10 bytes written before plus 9 × 12
			// come to 118, and the zero written after the loop adds 4, so the pixels start at 122,
			// the value in the entry for 273.
			foreach (int[] entry in new[] { new[] { 256, 3, 2 }, new[] { 257, 3, 2 }, new[] { 258, 3, 8 }, new[] { 259, 3, 1 }, new[] { 262, 3, 1 }, new[] { 273, 4, 122 }, new[] { 277, 3, 1 }, new[] { 278, 3, 2 }, new[] { 279, 4, 4 } })
			{
				pWriter.Write((short)entry[0]);
				pWriter.Write((short)entry[1]);
				pWriter.Write(1);
				pWriter.Write(entry[2]);
			}
			pWriter.Write(0);
			pWriter.Write(new byte[] { 0, 80, 160, 240 });
		}
		File.WriteAllText(Path.Combine(ImagingTests.m_strDir, "text.kim"), "not an image");
		// OpenImage must return these four values in order, for the TIFF, the JPEG, the KIM and
		// the text file named .kim.
		short[] narrExpected = { 0, 1, 2, 3 };
		string[] strarrFiles = { strTiff, MakeImage("jpg", 8, 8), MakeImage("kim", 8, 8), Path.Combine(ImagingTests.m_strDir, "text.kim") };
		for (int i = 0; i < strarrFiles.Length; i++)
			Assert.Equal(narrExpected[i], new CImageProcessing().OpenImage(strarrFiles[i], 0));
	}

	/// <summary>
	/// A left click at (100, 100) zooms 320 x 240 to 640 x 480, and a right click zooms back. After
	/// toolbar zoom, a drag from (100, 100) to (60, 70) scrolls by (-40, -30) without changing the
	/// size. The status shows ( 30,35 ), the point (60, 70) halved for the double zoom.
	/// </summary>
	[Fact]
	public void ClickZoomsDragPansAndStatusShowsPosition()
	{
		ChildForm pChild = Open(MakeImage("bmp", 320, 240));
		PictureBox pPicture = pChild.m_picDisplayImg;
		MouseEventArgs pLeft = new MouseEventArgs(MouseButtons.Left, 1, 100, 100, 0);
		ImagingTests.Raise(pPicture, "MouseDown", pLeft);
		ImagingTests.Raise(pPicture, "MouseUp", pLeft);
		Assert.Equal(new Size(640, 480), pPicture.Size);
		ImagingTests.Raise(pPicture, "MouseDown", new MouseEventArgs(MouseButtons.Right, 1, 100, 100, 0));
		ImagingTests.Raise(pPicture, "MouseUp", new MouseEventArgs(MouseButtons.Right, 1, 100, 100, 0));
		Assert.Equal(new Size(320, 240), pPicture.Size);
		m_pImaging.ClickToolbar(4);
		Assert.Equal(new Size(640, 480), pPicture.Size);
		ImagingTests.Raise(pPicture, "MouseDown", pLeft);
		ImagingTests.Raise(pPicture, "MouseMove", new MouseEventArgs(MouseButtons.Left, 0, 60, 70, 0));
		ImagingTests.Raise(pPicture, "MouseUp", new MouseEventArgs(MouseButtons.Left, 1, 60, 70, 0));
		Assert.Equal(new Point(-40, -30), pChild.AutoScrollPosition);
		Assert.Equal(new Size(640, 480), pPicture.Size);
		Assert.Equal("( 30,35 )", m_pImaging.m_pMain.m_panel2.Text);
	}

	/// <summary>
	/// The 24-bit barcode is read back from a screenshot of the picture box, so the test checks
	/// what is drawn on screen, not only the image in memory.
	/// </summary>
	[Fact]
	public void ColourImageFileShowsOnScreenAtItsSize()
	{
		string strFile = Path.Combine(ImagingTests.m_strDir, "colour.bmp");
		using (Bitmap pCode = new ZXing.BarcodeWriter { Format = ZXing.BarcodeFormat.CODE_128, Options = { Width = 200, Height = 80 } }.Write("COLOUR24"))
			pCode.Clone(new Rectangle(Point.Empty, pCode.Size), PixelFormat.Format24bppRgb).Save(strFile, ImageFormat.Bmp);
		PictureBox pPicture = Open(strFile).m_picDisplayImg;
		Application.DoEvents();
		Bitmap pShot = new Bitmap(pPicture.Width, pPicture.Height);
		using (Graphics g = Graphics.FromImage(pShot))
			g.CopyFromScreen(pPicture.PointToScreen(Point.Empty), Point.Empty, pShot.Size);
		Assert.Equal("COLOUR24", ImagingTests.Decode(pShot));
	}

	[Fact]
	public void ImageWindowIsListedOnceInTheWindowMenu()
	{
		ChildForm pChild = Open(MakeImage("bmp", 16, 16));
		MenuItem pWindow = m_pImaging.Menu("Window");
		// Mono lists the child windows as it draws the menu
		typeof(MenuItem).GetMethod("PopulateWindowMenu", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(pWindow, null);
		Assert.Single(pWindow.MenuItems.Cast<MenuItem>(), m => m.Visible && m.Checked && m.Text.EndsWith(pChild.Text));
	}

	/// <summary>
	/// The .kim name alone chooses the format here, with filter 1. The file must reopen as KIM at
	/// 64 x 48, and the window must take its path as title.
	/// </summary>
	[Fact]
	public void SaveAsInAnotherFormatReopensAtItsSize()
	{
		ChildForm pChild = Open(MakeImage("bmp", 64, 48));
		string strKim = Path.Combine(ImagingTests.m_strDir, "saved.kim");
		File.Delete(strKim);
		ImagingTests.AnswerFileDialog(strKim, 1);
		m_pImaging.Menu("File", "Save As...").PerformClick();
		CImageProcessing pImage = new CImageProcessing();
		Assert.Equal((short)CImageProcessing.FileOpenStatus.IMAGE_OPEN_KIM, pImage.OpenImage(strKim, 0));
		Assert.Equal(new Size(64, 48), pImage.m_pImage.Size);
		Assert.Equal(strKim, pChild.Text);
	}

	[Fact]
	public void ShippedImageWindowComesBackWithTheImagingView()
	{
		// Shipping needs an open image. Leaving the Imaging node and selecting it again must show
		// the shipped window and its menu item once more.
		m_pImaging.Capture();
		Open(MakeImage("bmp", 16, 16));
		m_pImaging.Menu("Device", "Ship Image to Serial Port").PerformClick();
		ChildForm pShipped = (ChildForm)m_pImaging.m_pMain.ActiveMdiChild;
		TreeView pTree = m_pImaging.m_pMain.TreeViewLftDisplayHandle;
		pTree.SelectedNode = pTree.Nodes[0];
		pTree.SelectedNode = pTree.Nodes.Cast<TreeNode>().First(pNode => pNode.Text == "Imaging");
		Assert.True(pShipped.Visible && pShipped.m_NewMenuItem.Visible);
	}

	[Fact]
	public void ShippedImageOpensAndClosingAsksToSaveIt()
	{
		m_pImaging.Capture();
		// Ship is disabled until an image window is open.
		Assert.False(m_pImaging.Menu("Device", "Ship Image to Serial Port").Enabled);
		Open(MakeImage("bmp", 16, 16));
		Assert.True(m_pImaging.Menu("Device", "Ship Image to Serial Port").Enabled && m_pImaging.Menu("Device", "Ship Image Properties").Enabled);
		m_pImaging.Menu("Device", "Ship Image Properties", "Buffer 1").PerformClick();
		string strSaved = Path.Combine(ImagingTests.m_strDir, "shipped.bmp");
		File.Delete(strSaved);
		// The first pass answers Yes and saves through the file dialog. The second checks "Don't
		// ask again" and answers No, so on the third pass (null) no prompt shows and the pending
		// timer is only stopped.
		foreach (string strAnswer in new[] { "&Yes", "&No", null })
		{
			m_pImaging.Menu("Device", "Ship Image to Serial Port").PerformClick();
			ChildForm pShipped = (ChildForm)m_pImaging.m_pMain.ActiveMdiChild;
			// Each trigger scans a line of fieldofview.txt, so every shipped image must decode to
			// one of those lines.
			Assert.Contains(ImagingTests.Decode(pShipped.m_picDisplayImg.Image), ImagingTests.FieldOfView);
			bool bAsked = false;
			Timer pPrompt = ImagingTests.OnModal(pForm =>
			{
				bAsked = pForm is frmAskSaveOnClose;
				if (strAnswer == "&Yes")
					ImagingTests.AnswerFileDialog(strSaved, 4);
				else
					ImagingTests.Find<CheckBox>(pForm, "Don't ask again").Checked = true;
				ImagingTests.Find<Button>(pForm, strAnswer).PerformClick();
			});
			pShipped.Close();
			Application.DoEvents();
			pPrompt.Stop();
			Assert.Equal(strAnswer != null, bAsked);
			Assert.True(pShipped.IsDisposed);
		}
		// The image saved on the Yes pass must keep its 640 x 480 size.
		Assert.Equal(new Size(640, 480), Image.FromFile(strSaved).Size);
	}

	[Fact]
	public void FileCloseClosesTheActiveImageWindow()
	{
		ChildForm pChild = Open(MakeImage("bmp", 16, 16));
		m_pImaging.Menu("File", "Close").PerformClick();
		Assert.True(pChild.IsDisposed);
	}

	[Fact]
	public void PrintGivesPdf()
	{
		Open(MakeImage("bmp", 64, 48));
		DateTime dtStart = DateTime.Now.AddSeconds(-1);
		// The print dialog is accepted once it shows; the PDF must then appear within about ten
		// seconds.
		ImagingTests.OnModal(p => ((Button)p.AcceptButton).PerformClick());
		m_pImaging.Menu("File", "Print...").PerformClick();
		Assert.True(ImagingTests.NewPdf(dtStart));
	}
}
