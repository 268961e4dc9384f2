/*
 * Exercises the scan module: the scan data window, the command center, command barcodes, and the
 * connection to the scanner through the port settings. Each test builds and shows its own main
 * window, whose static scan data and command center forms are read through Data and Commands, and
 * Dispose closes it again. Connect applies a port and baud rate and then connects from the Device
 * menu. WaitFor then pumps messages until the reply shows in the scan data text. Dialogs are
 * answered through DeviceTests.OnDialog and file dialogs through ImagingTests.AnswerFileDialog,
 * each armed before the click that opens them.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using EZConfig;
using Xunit;
using ZXing;

public class ScanTests : IDisposable
{
	private readonly frmApplicationWindow m_pMain = new frmApplicationWindow();
	/// <summary>
	/// Both are static on the window class and read afresh on each use, so after the command center
	/// is closed and reopened, Commands gives the new instance.
	/// </summary>
	private ScanDataForm Data { get { return frmApplicationWindow.m_frmData; } }
	private CommandCenter Commands { get { return frmApplicationWindow.m_CmdForm; } }

	public ScanTests()
	{
		frmApplicationWindow.m_ImagingView = null;	// an earlier test's window made it
		m_pMain.Show();
	}

	public void Dispose()
	{
		// Close raises the closing events before the form is disposed, unlike Dispose alone.
		m_pMain.Close();
	}

	private static T Field<T>(object f_pObject, string f_strName)
	{
		// Looks the field up on the object's runtime type with any visibility, instance or static.
		return (T)f_pObject.GetType().GetField(f_strName, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static).GetValue(f_pObject);
	}

	private static void Raise(object f_pObject, string f_strMethod, params object[] f_pArgs)
	{
		// Invokes a private or protected instance method by its full name, passing the arguments
		// as given.
		f_pObject.GetType().GetMethod(f_strMethod, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f_pObject, f_pArgs);
	}

	private void Click(object f_pForm, string f_strItem)
	{
		Field<MenuItem>(f_pForm, f_strItem).PerformClick();
	}

	/// <summary>Device > Connect to the scanner's port (the first listed) at 115200 baud, applied in the port settings.</summary>
	private void Connect()
	{
		Field<ComboBox>(m_pMain, "ID_PORTNUMBERCombo").SelectedIndex = 0;
		Field<ComboBox>(m_pMain, "ID_BAUDRATECombo").SelectedIndex = 9;
		// The Apply handler is called directly so the chosen port and baud rate are in force
		// before the menu connects.
		Raise(m_pMain, "m_pBtnConfigComm_Click", null, EventArgs.Empty);
		Click(m_pMain, "m_mnuScnDEVICE_CONNECT");
	}

	/// <summary>The scan data text once it holds f_strText, or after two seconds.</summary>
	private string WaitFor(string f_strText)
	{
		// Each round runs DoEvents so replies delivered as window messages are handled. The text
		// is returned even when the wait runs out, so the caller's assertion reports what did
		// arrive.
		for (int i = 0; i < 200 && !Data.m_rtbScanData.Text.Contains(f_strText); i++)
		{
			Application.DoEvents();
			Thread.Sleep(10);
		}
		return Data.m_rtbScanData.Text;
	}

	private void Send(string f_strButton, string f_strCommand)
	{
		// The command center buttons act on the command box text, so it is set before the click.
		Commands.m_cmbComm.Text = f_strCommand;
		Field<Button>(Commands, f_strButton).PerformClick();
	}

	/// <summary>Runs f_pAction on the next modal dialog, then presses its accept button.</summary>
	private static void Accept(Action<Form> f_pAction)
	{
		// The action runs first and the accept button is pressed after it, so a ShowDialog call
		// returns. The dialog must have a Button as its AcceptButton.
		DeviceTests.OnDialog(pForm => pForm.Modal, pForm => { f_pAction(pForm); ((Button)pForm.AcceptButton).PerformClick(); });
	}

	[Fact]
	public void ScanNodeShowsScanDataAndCommandCenter()
	{
		TreeView pTree = Field<TreeView>(m_pMain, "m_trvLeftDisplay");
		// Node 2 leaves the scan module and hides both windows. Node 0 brings them back as MDI
		// children of this window.
		pTree.SelectedNode = pTree.Nodes[2];
		Assert.False(Data.Visible || Commands.Visible);
		pTree.SelectedNode = pTree.Nodes[0];
		Assert.True(Data.Visible && Commands.Visible);
		Assert.Same(m_pMain, Commands.MdiParent);
		CommandCenter pClosed = Commands;
		// Closing the command center must stop its command thread. View > Command then shows both
		// windows again, with a new live thread.
		pClosed.Close();
		Data.Close();
		Assert.False(Field<Thread>(pClosed, "m_pCommandThread").IsAlive);
		Click(m_pMain, "m_mnuScnViewCommand");
		Assert.True(Data.Visible && Commands.Visible && Field<Thread>(Commands, "m_pCommandThread").IsAlive);
	}

	[Fact]
	public void TriggerAppendsNextFieldOfViewLineWithControlCharactersAndTagsOnRequest()
	{
		// The lines a trigger may return are read from fieldofview.txt next to the test assembly.
		string[] strarrFieldOfView = File.ReadAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "fieldofview.txt"));
		Connect();
		Click(m_pMain, "m_mnuScnDEVICE_TRIGGERON");
		// The first reply line, with its line ending trimmed.
		string strLine = WaitFor("\n").TrimEnd();
		Assert.Contains(strLine, strarrFieldOfView);
		// With the check box set, control characters are shown by name, so the carriage return
		// appears as <CR>, and the existing text is redrawn at once.
		Data.m_chkScanDataCheckBox.Checked = true;
		Assert.Equal(strLine + "<CR>\n", Data.m_rtbScanData.Text);
		Data.m_chkScanDataCheckBox.Checked = false;
		Data.m_ChkEnableTags.Checked = true;
		// The expected line is the one after strLine in the file, wrapping at its end: for 10
		// lines, index 9 is followed by (9 + 1) % 10 = 0.
		Click(m_pMain, "m_mnuScnDEVICE_TRIGGERON");
		Click(m_pMain, "m_mnuScnDEVICE_TRIGGERON");
		int nNext = (Array.IndexOf(strarrFieldOfView, strLine) + 1) % strarrFieldOfView.Length;
		// With tags enabled, each data line is prefixed with [Data].
		Assert.Contains("[Data] " + strarrFieldOfView[nNext], WaitFor("[Data]"));
	}

	[Fact]
	public void ContextMenuClearAndFontsEditTheScanData()
	{
		RichTextBox pText = Data.m_rtbScanData;
		pText.Text = "ABCDEF";
		// Select(1, 2) marks "BC", so Delete leaves "ADEF". The Cut below then moves "A" to the
		// clipboard.
		pText.Select(1, 2);
		Click(Data, "m_mnuDelete");
		Assert.Equal("ADEF", pText.Text);
		pText.Select(0, 1);
		Click(Data, "m_mnuCut");
		Assert.Equal("DEF", pText.Text);
		Assert.Equal("A", Clipboard.GetText());
		Field<Button>(Data, "m_btnScanDataClear").PerformClick();
		Assert.Equal("", pText.Text);
		// The font dialog is modal. Accepting it unchanged still marks a font as chosen, and
		// Default clears the flag and restores the form's font.
		Accept(pDialog => { });
		Field<Button>(Data, "m_btnScanDataFonts").PerformClick();
		Assert.True(Data.m_bFontSelected);
		pText.Font = new Font(FontFamily.GenericSerif, 20);
		Field<Button>(Data, "m_btnFontDefault").PerformClick();
		Assert.Equal(Data.Font, pText.Font);
		Assert.False(Data.m_bFontSelected);
	}

	[Fact]
	public void SavedScanDataReopens()
	{
		// A fixed temp name is used, deleted first so a file left from an earlier run cannot
		// satisfy the test.
		string strFile = Path.Combine(Path.GetTempPath(), "ScanTests.txt");
		File.Delete(strFile);
		Data.m_rtbScanData.Text = "0123456789012\nHELLO WORLD\n";
		ImagingTests.AnswerFileDialog(strFile, 1);
		Click(m_pMain, "m_mnuScnFileSaveAS");
		Data.m_rtbScanData.Clear();
		ImagingTests.AnswerFileDialog(strFile, 1);
		// Opening goes through the toolbar's Open button, while saving used the menu.
		Raise(Field<ToolBar>(m_pMain, "m_TBScn"), "OnButtonClick", new ToolBarButtonClickEventArgs(Field<ToolBarButton>(m_pMain, "m_TBScnOPEN")));
		Assert.Equal("0123456789012\nHELLO WORLD\n", Data.m_rtbScanData.Text);
		File.Delete(strFile);
	}

	[Fact]
	public void PrintedTextHasEveryLineAndALaterPreviewShowsThePage()
	{
		// Starts one second back, so a file written in the same second still counts as produced by
		// this print.
		DateTime pStart = DateTime.Now.AddSeconds(-1);
		string[] strarrLines = Enumerable.Range(1, 130).Select(i => "LINE" + i).ToArray();
		Data.m_rtbScanData.Text = string.Join("\n", strarrLines);
		Accept(pDialog => { });
		Click(m_pMain, "m_mnuScnFilePrint");
		// The printed text is split on newlines and form feeds, so lines from every page come out
		// in one ordered list whatever page breaks fall between them.
		string[] strarrPrinted = ImagingTests.PdfText(pStart).Split(new[] { '\n', '\f' }, StringSplitOptions.RemoveEmptyEntries);
		// Only lines starting with LINE are compared, in order, so other text on the page does not
		// matter.
		Assert.Equal(strarrLines, strarrPrinted.Where(str => str.StartsWith("LINE")));
		int nPagePixels = -1;
		DeviceTests.OnDialog(pForm => pForm is PrintPreviewDialog, pForm =>
		{
			Control pPreview = ((PrintPreviewDialog)pForm).PrintPreviewControl;
			using (Bitmap pShot = new Bitmap(pPreview.Width, pPreview.Height))
			{
				pPreview.DrawToBitmap(pShot, new Rectangle(Point.Empty, pShot.Size));
				// Counts white pixels down the middle column of the preview. A drawn page shows as
				// a white run, so more than 50 means a page was rendered.
				nPagePixels = Enumerable.Range(0, pShot.Height).Count(y => pShot.GetPixel(pShot.Width / 2, y).ToArgb() == Color.White.ToArgb());
			}
			pForm.Close();
		});
		Click(m_pMain, "m_mnuScnFilePreview");
		Assert.True(nPagePixels > 50, nPagePixels + " white pixels down the preview");
	}

	[Fact]
	public void ScanDataWindowSizeIsRemembered()
	{
		Rectangle pBounds = new Rectangle(10, 20, 500, 300);
		Data.Bounds = pBounds;
		// Deactivate is where the scan data window stores its bounds, as the new window reading
		// them back shows.
		Raise(Data, "OnDeactivate", EventArgs.Empty);
		using (frmApplicationWindow pMain = new frmApplicationWindow())
		{
			pMain.Show();
			Assert.Equal(pBounds, frmApplicationWindow.m_frmData.Bounds);
		}
		// Overwrites the stored bounds so later windows do not reopen at this test's size.
		CApplicationSettings.WriteSetting(@"ScanData\Bounds", "");
	}

	[Fact]
	public void TypedMenuCommandIsAnsweredAndKeptInHistory()
	{
		Connect();
		// Three commands in one line, split at ';' and ended by '!'. The reply gives each command
		// in turn with the scanner's answer: <ACK>, <ENQ> and <NAK> here.
		Commands.m_cmbComm.Text = "PRE_EN0;XYZXYZ1;PRE_EN7!";
		// Enter in the box sends the text as if typed.
		Raise(Commands.m_cmbComm, "OnKeyPress", new KeyPressEventArgs('\r'));
		Assert.Contains("PRE_EN0<ACK>\nXYZXYZ1<ENQ>\nPRE_EN7<NAK>\n", WaitFor("<NAK>"));
		// The whole line goes into the history once, not each command separately.
		Assert.Equal(new object[] { "PRE_EN0;XYZXYZ1;PRE_EN7!" }, Commands.m_cmbComm.Items.Cast<object>());
	}

	[Fact]
	public void DisplayButtonsShowSettingsRangesAndRevision()
	{
		Connect();
		// The display buttons do not use the box text, so it is left empty. Each wait is for text
		// that shows the reply has arrived.
		Send("m_btnDispalyAllSetting", "");
		Assert.Contains("TERMID000<ACK>\n", WaitFor("PWRHLD"));
		Send("m_btnDisplaySettingRanges", "");
		Assert.Contains("TERMID000,001,002,003<ACK>\n", WaitFor("000,001"));
		Send("m_btnDisplayFirmwareRevision", "");
		Assert.Contains("Serial Number: SB0123456789", WaitFor("REVISN"));
	}

	[Fact]
	public void RawAndNonMenuCommandsReachTheScanner()
	{
		Connect();
		// A raw command goes out as written, with control characters given by name in angle
		// brackets.
		Send("m_btnSendRawCmd", "<SYN>M<CR>REVISN?.");
		Assert.Contains("Product ID: MX-310B1", WaitFor("MX-310B1"));
		Data.m_rtbScanData.Clear();
		// The non-menu command T brings back a field-of-view line, as a trigger does.
		Send("m_btnSendNonMenuCmd", "T");
		Assert.Contains(WaitFor("\n").TrimEnd(), File.ReadAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "fieldofview.txt")));
	}

	[Fact]
	public void CommandContextMenuCutsAndDeletesTheSelection()
	{
		ComboBox pCommand = Commands.m_cmbComm;
		pCommand.Text = "ABCDEF";
		pCommand.Select(1, 2);
		Click(Commands, "m_mnuDelete");
		Assert.Equal("ADEF", pCommand.Text);
		pCommand.Select(0, 1);
		Click(Commands, "m_mnuCut");
		Assert.Equal("DEF", pCommand.Text);
	}

	[Fact]
	public void CommandBarcodesDecodeZoomAndLeaveWindowMenuOnClose()
	{
		Send("m_btnBuildCommandBarCode", "PRE_EN0;SUF_EN1");
		BarCodeWindow pWindow = Commands.m_BarWin;
		// ZXing decodes every Code 128 symbol in the window's image. There is one per command, so
		// the sorted texts match the two commands.
		Result[] pResults = new BarcodeReader { Options = { PossibleFormats = new[] { BarcodeFormat.CODE_128 }, TryHarder = true } }.DecodeMultiple(pWindow.m_Img);
		Assert.Equal(new[] { "PRE_EN0", "SUF_EN1" }, pResults.Select(pResult => pResult.Text).OrderBy(str => str));
		int nWidth = pWindow.m_nZoomWd;
		// Zoom In doubles the zoom width.
		Raise(Field<ToolBar>(m_pMain, "m_TBScn"), "OnButtonClick", new ToolBarButtonClickEventArgs(Field<ToolBarButton>(m_pMain, "m_TBScnZoomIn")));
		Assert.Equal(2 * nWidth, pWindow.m_nZoomWd);
		// The sixth top-level menu holds the barcode window's own item while the window is open,
		// and loses it when the window closes.
		Menu.MenuItemCollection pWindowMenu = m_pMain.Menu.MenuItems[5].MenuItems;
		Assert.Contains(pWindow.m_mnuTemp, pWindowMenu.Cast<MenuItem>());
		pWindow.Close();
		Assert.DoesNotContain(pWindow.m_mnuTemp, pWindowMenu.Cast<MenuItem>());
	}

	[Fact]
	public void MaximizedCommandBarcodeWindowKeepsItsSizeZoomsAndRestoresToItsOwnSize()
	{
		Send("m_btnBuildCommandBarCode", "V5HANGTEST");
		BarCodeWindow pWindow = Commands.m_BarWin;
		// While maximized, zooming must resize the picture and not the window. Back at Normal, the
		// window is the zoomed picture width plus 10.
		pWindow.WindowState = FormWindowState.Maximized;
		Size szMaximized = pWindow.Size;
		int nWidth = pWindow.m_nZoomWd;
		Raise(Field<ToolBar>(m_pMain, "m_TBScn"), "OnButtonClick", new ToolBarButtonClickEventArgs(Field<ToolBarButton>(m_pMain, "m_TBScnZoomIn")));
		pWindow.m_picBarCode.Refresh();
		Assert.Equal(szMaximized, pWindow.Size);
		Assert.Equal(2 * nWidth, pWindow.m_picBarCode.Width);
		pWindow.WindowState = FormWindowState.Normal;
		pWindow.m_picBarCode.Refresh();
		Assert.Equal(2 * nWidth + 10, pWindow.Width);
	}

	[Fact]
	public void FunctionKeySendsActiveStringSetString()
	{
		Connect();
		// F2 sends the string at [0,0]. The query PRE_EN? is answered with the current value,
		// PRE_EN1<ACK>.
		m_pMain.m_strTModifierString[0, 0] = "PRE_EN?";
		Message pMessage = new Message();
		Raise(m_pMain, "ProcessCmdKey", pMessage, Keys.F2);
		Assert.Contains("PRE_EN1<ACK>", WaitFor("PRE_EN"));
	}

	[Fact]
	public void ConnectFromTheMenuLeavesTheScanWindowsFileItemsEnabled()
	{
		// The scan data window is activated first. Connecting must not leave its File and Edit
		// items disabled.
		Data.Activate();
		Connect();
		Assert.True(Field<MenuItem>(m_pMain, "m_mnuScnFileSave").Enabled && Field<MenuItem>(m_pMain, "m_mnuScnFilePrint").Enabled);
		Assert.True(Field<ToolBarButton>(m_pMain, "m_TBScnSAVE").Enabled && Field<MenuItem>(m_pMain, "m_mnuScnEdit_PASTE").Enabled);
	}

	/// <summary>A click into a window as Mono's X11 layer passes it on: the window hears of it (WM_PARENTNOTIFY of WM_LBUTTONDOWN) and activates itself.</summary>
	private static void ClickInto(Form f_pForm)
	{
		Message pMessage = Message.Create(f_pForm.Handle, 0x210, (IntPtr)0x201, IntPtr.Zero);
		// WndProc is protected on Form, so it is looked up on typeof(Form) and invoked on the
		// derived form.
		typeof(Form).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f_pForm, new object[] { pMessage });
	}

	[Fact]
	public void ScanDataItemsAreEnabledWhileTheScanDataWindowIsActive()
	{
		MenuItem pSave = Field<MenuItem>(m_pMain, "m_mnuScnFileSave");
		// DoEvents lets the activation messages from Show be handled before the first check.
		Application.DoEvents();
		Assert.True(pSave.Enabled && m_pMain.ActiveMdiChild == Data);
		// Two rounds, so switching back and forth keeps working after the first switch.
		for (int i = 0; i < 2; i++)
		{
			ClickInto(Commands);
			Assert.False(pSave.Enabled);
			ClickInto(Data);
			Assert.True(pSave.Enabled && Field<MenuItem>(m_pMain, "m_mnuScnEdit_CUT").Enabled);
		}
	}

	[Fact]
	public void CommandBarcodeWindowComesBackWithTheScanViewListedOnce()
	{
		Send("m_btnBuildCommandBarCode", "PRE_EN0");
		BarCodeWindow pWindow = Commands.m_BarWin;
		TreeView pTree = Field<TreeView>(m_pMain, "m_trvLeftDisplay");
		// Leaving the scan view and coming back must show the barcode window again and list it
		// only once in the Window menu.
		pTree.SelectedNode = pTree.Nodes[2];
		pTree.SelectedNode = pTree.Nodes[0];
		MenuItem pWindowMenu = m_pMain.Menu.MenuItems[5];
		// Mono lists the child windows of an MdiList menu as it draws it
		typeof(MenuItem).GetMethod("PopulateWindowMenu", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(pWindowMenu, null);
		Assert.True(pWindow.Visible);
		Assert.Single(pWindowMenu.MenuItems.Cast<MenuItem>(), pItem => pItem.Visible && pItem.Text.EndsWith(pWindow.Text));
	}

	[Fact]
	public void ScanDataTextTakesTheFocusBackFromAClosedDialog()
	{
		Data.m_rtbScanData.Focus();
		// Cancels the Save As dialog. Focus must then return to the text box that had it, and a
		// later click into the command center still disables Save.
		DeviceTests.OnDialog(pForm => pForm.Modal, pForm => pForm.DialogResult = DialogResult.Cancel);
		Click(m_pMain, "m_mnuScnFileSaveAS");
		Application.DoEvents();
		Assert.True(Data.m_rtbScanData.Focused);
		ClickInto(Commands);
		Assert.False(Field<MenuItem>(m_pMain, "m_mnuScnFileSave").Enabled);
	}

	[Fact]
	public void ConfigurePagesGetTheFileAndEditItemsTheCommandCenterTook()
	{
		Connect();
		ClickInto(Commands);
		TreeView pTree = Field<TreeView>(m_pMain, "m_trvLeftDisplay");
		// The first child of node 1 is a configure page. The File and Edit items the command
		// center disabled must be enabled again there.
		pTree.SelectedNode = pTree.Nodes[1].Nodes[0];
		Assert.True(ConfigureTests.ShownMenu(m_pMain, "File").MenuItems[2].Enabled && ConfigureTests.ShownMenu(m_pMain, "Edit").MenuItems[0].Enabled);
	}

	[Fact]
	public void ContextMenusOpenWithAnEmptyClipboardAndPasteNothing()
	{
		// With the clipboard empty, Paste must be disabled in both popups, and clicking it anyway
		// must leave the text unchanged and not throw.
		Clipboard.Clear();
		Data.m_rtbScanData.Text = "AB";
		Raise(Field<ContextMenu>(Data, "m_mnuPopUp"), "OnPopup", EventArgs.Empty);
		Assert.False(Field<MenuItem>(Data, "m_mnuPaste").Enabled);
		Click(Data, "m_mnuPaste");
		Assert.Equal("AB", Data.m_rtbScanData.Text);
		Raise(Field<ContextMenu>(Commands, "m_mnuPopUp"), "OnPopup", EventArgs.Empty);
		Assert.False(Field<MenuItem>(Commands, "m_mnuPaste").Enabled);
		Click(Commands, "m_mnuPaste");
	}

	[Fact]
	public void EditMenuCutsCopiesPastesAndClearsTheScanData()
	{
		RichTextBox pText = Data.m_rtbScanData;
		pText.Text = "ABCDEF";
		pText.Select(0, 2);
		Click(m_pMain, "m_mnuScnEdit_CUT");
		Assert.Equal("CDEF", pText.Text);
		// Select(4, 0) puts the caret at the end of "CDEF", so the paste appends "AB".
		pText.Select(4, 0);
		Click(m_pMain, "m_mnuScnEdit_PASTE");
		Assert.Equal("CDEFAB", pText.Text);
		pText.Select(1, 1);
		Click(m_pMain, "m_mnuScnEdit_COPY");
		Assert.Equal("D", Clipboard.GetText());
		Click(m_pMain, "m_mnuScnEdit_CLEARALL");
		Assert.Equal("", pText.Text);
	}
}
