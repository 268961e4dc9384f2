/*
 * Exercises the configuration tool's file, print, cloning-barcode and device-selection menus end
 * to end. Most tests use a scanner reached through DeviceHandler on COM1, and some use no scanner
 * at all. Each test builds the main window, changes a setting through its check box, then clicks
 * menu items with MenuItem.PerformClick. Those clicks show modal dialogs and block, so every
 * dialog answer is armed beforehand with DeviceTests.OnDialog or ImagingTests.AnswerFileDialog.
 * All tests share one temporary file and frmApplicationWindow's static device fields, which
 * Dispose resets so the next test starts fresh.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using EZConfig;
using Xunit;
using ZXing;

public class FilesTests : IDisposable
{
	/// <summary>
	/// Built by each test, either through Connect or directly; it stays null when a test fails
	/// before building it, which Dispose allows for.
	/// </summary>
	private frmApplicationWindow m_pMain;
	/// <summary>
	/// Every test saves to and opens this one path under the temp folder; the constructor makes its
	/// folder and Dispose deletes the file.
	/// </summary>
	private readonly string m_strFile = Path.Combine(Path.GetTempPath(), "FilesTests", "saved.cfg");

	public FilesTests()
	{
		Directory.CreateDirectory(Path.GetDirectoryName(m_strFile));
	}

	public void Dispose()
	{
		if (m_pMain != null)
			m_pMain.Dispose();
		// frmApplicationWindow keeps the connection and the offline device in static fields, which
		// would otherwise carry into the next test.
		DeviceHandler.Disconnect();
		frmApplicationWindow.m_pOfflineDevice = null;
		File.Delete(m_strFile);
	}

	private T Field<T>(string f_strName)
	{
		// Delegates to DeviceTests.Get, reading a field of the main window by name, usually a
		// private control or menu item.
		return DeviceTests.Get<T>(m_pMain, f_strName);
	}

	private void Click(string f_strItem)
	{
		// Raises the item's Click as a user would; when its handler shows a dialog, this call
		// returns only after that dialog closes.
		Field<MenuItem>(f_strItem).PerformClick();
	}

	/// <summary>
	/// The stand-in at its defaults, and the main window connected to it in the Configure view.
	/// </summary>
	private void Connect()
	{
		// The port is opened and DEFALT sent before the window connects, so the window reads the
		// scanner's default values.
		DeviceHandler.Connect("COM1", 115200);
		SendToScanner("DEFALT", '.');
		m_pMain = DeviceTests.Connect("COM1");
		// Node 1 of the left tree holds the configuration pages, which Check and IsChecked search
		// through m_pConfMgr.
		Field<TreeView>("m_trvLeftDisplay").SelectedNode = Field<TreeView>("m_trvLeftDisplay").Nodes[1];
	}

	private static unsafe string SendToScanner(string f_strCommands, char f_cEnd)
	{
		// The responses are joined with ';', so querying "CBLSNS?" yields one string such as
		// "CBLSNS0\x06", the form the tests compare against.
		return string.Join(";", DeviceHandler.FromInterface(Module1.GetDeviceInterface()).SendMenuCommand(f_strCommands, f_cEnd));
	}

	/// <summary>
	/// Clicks the setting's check box on its page unless it already shows f_bChecked.
	/// </summary>
	private void Check(string f_strCmd, bool f_bChecked)
	{
		// Searches every page built so far; each check box's Tag holds a ControlInfo whose index
		// points into the device's settings table, and that is how a box is matched to a command
		// such as CBLSNS.
		for (int i = 0; i < m_pMain.m_pConfMgr.m_nCountOfFormsBuilt; i++)
			foreach (CheckBox pCheck in m_pMain.m_pConfMgr[i].Controls.OfType<CheckBox>())
				if (((DeviceSetting)frmApplicationWindow.m_pDevice.m_ObArraySettings[((ControlInfo)pCheck.Tag).m_nSettingsTableIndex]).m_strCmd == f_strCmd
					&& pCheck.Checked != f_bChecked)
				{
					// Setting Checked from code raises no Click, so OnCheckBox_Click is called by
					// hand to store the change; a box already in the wanted state is left alone,
					// so a repeat call does nothing.
					pCheck.Checked = f_bChecked;
					((FormConfigure)pCheck.Parent).OnCheckBox_Click(pCheck, EventArgs.Empty);
				}
	}

	private bool IsChecked(string f_strCmd)
	{
		// Looks only at the first page, and First throws when that page has no box for the
		// command, so it suits settings on page 0 such as CBLSNS.
		return m_pMain.m_pConfMgr[0].Controls.OfType<CheckBox>().First(p => ((DeviceSetting)frmApplicationWindow.m_pDevice
			.m_ObArraySettings[((ControlInfo)p.Tag).m_nSettingsTableIndex]).m_strCmd == f_strCmd).Checked;
	}

	private static void AnswerMessageBox(DialogResult f_nAnswer)
	{
		// Matches any form whose type name contains MessageBox and sets its DialogResult, which
		// closes it with that answer; it must be armed before the click that shows the box.
		DeviceTests.OnDialog(pForm => pForm.GetType().Name.Contains("MessageBox"), pForm => pForm.DialogResult = f_nAnswer);
	}

	private static void AnswerFileDialog(string f_strFile)
	{
		ImagingTests.AnswerFileDialog(f_strFile, 1);
	}

	/// <summary>
	/// Clicks the Print button of the shown dialog, accepts the print dialog and waits for the
	/// printer stand-in's PDF.
	/// </summary>
	private static void PrintFrom(Form f_pDialog)
	{
		// Taken one second early and before the click, so a PDF written just after the click is
		// newer than this time.
		DateTime dtStart = DateTime.Now.AddSeconds(-1);
		// Armed before Print is clicked because the print dialog is modal; the pForm != f_pDialog
		// test keeps the handler away from the dialog that owns the Print button.
		DeviceTests.OnDialog(pForm => pForm != f_pDialog && pForm.AcceptButton != null, pForm => ((Button)pForm.AcceptButton).PerformClick());
		f_pDialog.Controls.OfType<Button>().First(p => p.Text == "&Print").PerformClick();
		WaitForPdf(dtStart);
	}

	private static void WaitForPdf(DateTime f_dtStart)
	{
		Assert.True(ImagingTests.NewPdf(f_dtStart));
	}

	/// <returns>the texts of the barcodes in the image, from top to bottom</returns>
	private static string[] Decode(Image f_pImage, BarcodeFormat f_Format)
	{
		BarcodeReader pReader = new BarcodeReader();
		pReader.Options.PossibleFormats = new List<BarcodeFormat> { f_Format };
		// DecodeMultiple returns null when it finds no symbol, and the empty array turns that into
		// an empty result, so comparisons report a plain mismatch.
		Result[] pResults = pReader.DecodeMultiple((Bitmap)f_pImage) ?? new Result[0];
		// Sorting by each symbol's smallest result-point Y puts symbols stacked in one image into
		// reading order, so the DEFALT symbol comes before the CBLSNS one.
		return pResults.OrderBy(p => p.ResultPoints.Min(q => q.Y)).Select(p => p.Text).ToArray();
	}

	private static T Get<T>(object f_pObject, string f_strField)
	{
		// Searches only the object's own runtime type, public or not, which covers the dialog
		// fields read here.
		return (T)f_pObject.GetType().GetField(f_strField, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(f_pObject);
	}

	[Fact]
	public void SavedConfigurationReopensWithItsValuesAndDescriptionAndIsWritten()
	{
		Connect();
		// Turning CBLSNS off makes the configuration differ from the defaults, so later checks can
		// tell the file's value apart.
		Check("CBLSNS", false);
		DeviceTests.OnDialog(pForm => pForm.Text == "File Description", pForm =>
		{
			pForm.Controls.OfType<TextBox>().First().Text = "Counter 3";
			((Button)pForm.AcceptButton).PerformClick();
		});
		// The description handler is armed first because the File Description dialog is modal;
		// "Counter 3" is checked again after the reopen.
		Click("mnuItemConfFileDesc");
		AnswerFileDialog(m_strFile);
		Click("m_mnuScnFileSave");
		// Turning CBLSNS back on leaves an unsaved change, so the open below asks whether to save;
		// answering No discards it, and the file's Off value must win.
		Check("CBLSNS", true);
		AnswerMessageBox(DialogResult.No);
		AnswerFileDialog(m_strFile);
		Click("m_mnuScnFILE_OPEN");
		Assert.False(IsChecked("CBLSNS"));
		Assert.Equal("Counter 3", Field<ConfigurationFileInfo>("m_ConfigFileInfo").m_strFileDescription);
		// Writing the reopened settings and querying CBLSNS shows that the file's value reached
		// the scanner, not only the window.
		Click("mnuItemConfWriteSettings");
		Assert.Equal("CBLSNS0\x06", SendToScanner("CBLSNS?", '.'));
	}

	[Fact]
	public void FileOpenedWithoutScannerIsEditedAndSavedAndClosingAsksToSave()
	{
		Connect();
		Check("CBLSNS", false);
		AnswerFileDialog(m_strFile);
		Click("m_mnuScnFileSaveAS");
		// With the scanner disconnected, the open loads the file into the offline device, which
		// the two assertions below check.
		Click("m_mnuScnDEVICE_DISCONNECT");
		AnswerFileDialog(m_strFile);
		Click("m_mnuScnFILE_OPEN");
		Assert.Same(frmApplicationWindow.m_pOfflineDevice, frmApplicationWindow.m_pDevice);
		Assert.True(frmApplicationWindow.m_pDevice.m_pDeviceName.IsOffline());
		Assert.False(IsChecked("CBLSNS"));
		Check("CBLSNS", true);
		// Cancel on the save question must stop Close, so the window stays visible.
		AnswerMessageBox(DialogResult.Cancel);
		m_pMain.Close();
		Assert.True(m_pMain.Visible);
		// Yes on File Close saves the checked state before the pages go; the reopen below finds
		// CBLSNS checked only if that save happened.
		AnswerMessageBox(DialogResult.Yes);
		Click("m_mnuScnFileClose");
		Assert.Null(m_pMain.m_pConfMgr);
		AnswerFileDialog(m_strFile);
		Click("m_mnuScnFILE_OPEN");
		Assert.True(IsChecked("CBLSNS"));
	}

	[Fact]
	public void ExitFromTheScanViewAsksOnceAndCancelKeepsTheWindows()
	{
		Connect();
		Check("CBLSNS", false);
		// Node 0 is the scan view; exiting from there with an unsaved change must still ask to
		// save.
		Field<TreeView>("m_trvLeftDisplay").SelectedNode = Field<TreeView>("m_trvLeftDisplay").Nodes[0];
		int nAsked = 0;
		System.Windows.Forms.Timer pAgain = null;
		DeviceTests.OnDialog(pForm => pForm.GetType().Name.Contains("MessageBox"), pForm =>
		{
			nAsked++;
			// A second handler, armed from inside the first, counts any further message box, so
			// nAsked equal to 1 proves the question came once. The second handler is stopped
			// afterwards so it can't answer a box in a later test.
			pAgain = DeviceTests.OnDialog(pNext => pNext != pForm && pNext.GetType().Name.Contains("MessageBox"), pNext => { nAsked++; pNext.DialogResult = DialogResult.Cancel; });
			pForm.DialogResult = DialogResult.Cancel;
		});
		Click("m_mnuScnFileExit");
		pAgain.Stop();
		Assert.Equal(1, nAsked);
		// After Cancel, the main window and both static forms must still be shown.
		Assert.True(m_pMain.Visible && frmApplicationWindow.m_frmData.Visible && frmApplicationWindow.m_CmdForm.Visible);
	}

	[Fact]
	public void FileOfAnotherDeviceIsRefusedWithTheScannerConnected()
	{
		Connect();
		Check("CBLSNS", false);
		DeviceName pName = frmApplicationWindow.m_pDevice.m_pDeviceName;
		// The file is saved under base number 31200001, and the connected device then reports
		// 31200002, so the file belongs to another device.
		pName.m_strBaseNumber = "31200001";
		AnswerFileDialog(m_strFile);
		Click("m_mnuScnFileSaveAS");
		pName.m_strBaseNumber = "31200002";
		Check("CBLSNS", true);
		bool bRefused = false;
		DeviceTests.OnDialog(pForm => pForm.GetType().Name.Contains("MessageBox"), pForm =>
		{
			// The first box is the save question, answered No; the refusal box that follows is
			// caught by this nested handler, which records it and closes it.
			DeviceTests.OnDialog(pRefusal => pRefusal != pForm && pRefusal.GetType().Name.Contains("MessageBox"), pRefusal => { bRefused = true; pRefusal.Close(); });
			pForm.DialogResult = DialogResult.No;
		});
		AnswerFileDialog(m_strFile);
		Click("m_mnuScnFILE_OPEN");
		Assert.True(bRefused);
		// CBLSNS stays checked, so nothing from the refused file was loaded.
		Assert.True(IsChecked("CBLSNS"));
	}

	[Fact]
	public void PrintedConfigurationListsEverySettingWithValueAndRange()
	{
		Connect();
		Check("CBLSNS", false);
		bool bPreviewed = false;
		DeviceTests.OnDialog(pForm => pForm is PrintPreviewDialog, pForm => { bPreviewed = true; pForm.Close(); });
		Click("m_mnuScnFilePreview");
		Assert.True(bPreviewed);
		// As in PrintFrom, the time is taken a second early so the PDF made by this print counts
		// as new.
		DateTime dtStart = DateTime.Now.AddSeconds(-1);
		DeviceTests.OnDialog(pForm => pForm.AcceptButton != null, pForm => ((Button)pForm.AcceptButton).PerformClick());
		Click("mnuItemConfPrintConfiguration");
		string strPrinted = ImagingTests.PdfText(dtStart);
		// Skips the collection's first entry. Every other name's first word, its command, must
		// occur exactly once in the PDF text, and the \b anchors keep a command from matching
		// inside a longer word.
		foreach (string strSetting in Field<System.Collections.Specialized.StringCollection>("m_strarrSettingName").Cast<string>().Skip(1))
			Assert.Single(System.Text.RegularExpressions.Regex.Matches(strPrinted, @"\b" + strSetting.Split(' ')[0] + @"\b"));
		// The three collections run in parallel, so the row of a setting's name also indexes its
		// value and its range.
		int nRow = Field<System.Collections.Specialized.StringCollection>("m_strarrSettingName").IndexOf("CBLSNS Automatic interface detection");
		Assert.Equal("Off", Field<System.Collections.Specialized.StringCollection>("m_strarrSettingValue")[nRow]);
		Assert.Equal("Off, On", Field<System.Collections.Specialized.StringCollection>("m_strarrSettingRange")[nRow]);
		Assert.Equal("0 - 300000", Field<System.Collections.Specialized.StringCollection>("m_strarrSettingRange")
			[Field<System.Collections.Specialized.StringCollection>("m_strarrSettingName").IndexOf("TRGTMO Read time-out (ms)")]);
	}

	[Fact]
	public void LinearCloningBarcodesDecodeToTheChangedSettingsAndPrint()
	{
		Connect();
		Check("CBLSNS", false);
		string[] strarrDecoded = null;
		DeviceTests.OnDialog(pForm => pForm is CloningBarCodeDlg, pForm =>
		{
			// The picture is read inside the handler while the dialog is open, and PrintFrom needs
			// the dialog shown as well.
			strarrDecoded = Decode(Get<PictureBox>(pForm, "m_PicBoxBarCode").Image, BarcodeFormat.CODE_128);
			PrintFrom(pForm);
			pForm.Close();
		});
		Click("mnuItemConfPrintClone");
		// One Code 128 symbol holds each command: every symbol but the last ends with ';' and the
		// last with '.'. DEFALT comes first, before CBLSNS0.
		Assert.Equal(new[] { "DEFALT;", "CBLSNS0." }, strarrDecoded);
		DeviceTests.OnDialog(pForm => pForm is CloningBarCodeDlg, pForm =>
		{
			strarrDecoded = Decode(Get<PictureBox>(pForm, "m_PicBoxBarCode").Image, BarcodeFormat.CODE_128);
			pForm.Close();
		});
		// The scan view's command form builds symbols from typed text, one symbol per
		// ';'-separated command.
		Field<TreeView>("m_trvLeftDisplay").SelectedNode = Field<TreeView>("m_trvLeftDisplay").Nodes[0];
		Get<ComboBox>(frmApplicationWindow.m_CmdForm, "m_cmbComm").Text = "BAUDRT5;PRE_EN0.";
		Get<Button>(frmApplicationWindow.m_CmdForm, "m_btnBuild1DCommandBarCode").PerformClick();
		Assert.Equal(new[] { "BAUDRT5;", "PRE_EN0." }, strarrDecoded);
	}

	[Fact]
	public void AztecCloningBarcodeDecodesToTheChangedSettingsAtEverySizeAndPrints()
	{
		Connect();
		Check("CBLSNS", false);
		string[] strarrDecoded = null;
		int[] nWidths = new int[2];
		DeviceTests.OnDialog(pForm => pForm is CloningBarCodeDlg, pForm =>
		{
			Image pImage = Get<PictureBox>(pForm, "m_PicBoxBarCode").Image;
			nWidths[0] = pImage.Width;
			// Changing the track bar redraws the picture, so the image is fetched again; the
			// asserted widths go from 57 to 114, twice as wide at size 6.
			Get<TrackBar>(pForm, "m_TrackBarCodeSize").Value = 6;
			pImage = Get<PictureBox>(pForm, "m_PicBoxBarCode").Image;
			nWidths[1] = pImage.Width;
			strarrDecoded = Decode(pImage, BarcodeFormat.AZTEC);
			PrintFrom(pForm);
			pForm.Close();
		});
		Click("mnuItemConfPrint2DClone");
		// Unlike the linear case, all commands share one Aztec symbol.
		Assert.Equal(new[] { "DEFALT;CBLSNS0." }, strarrDecoded);
		Assert.Equal(new[] { 19 * 3, 19 * 6 }, nWidths);
	}

	[Fact]
	public void AztecSymbolThatCantHoldAllCommandsSplitsOffTheDataFormatCommands()
	{
		Connect();
		// Two 1500-character values are too long to share one symbol, which forces a split.
		string strConfig = new string('A', 1500), strFormat = new string('B', 1500);
		foreach (DeviceSetting pSetting in frmApplicationWindow.m_pDevice.m_ObArraySettings)
			if (pSetting.m_strCmd == "TRGTMO" || pSetting.m_strCmd == "DFMBK3")
				pSetting.SetCurrentValue(frmApplicationWindow.m_pDevice, pSetting.m_strCmd == "TRGTMO" ? strConfig : strFormat);
		string[] strarrDecoded = null;
		DeviceTests.OnDialog(pForm => pForm is CloningBarCodeDlg, pForm =>
		{
			PictureBox pPicture = Get<PictureBox>(pForm, "m_PicBoxBarCode");
			strarrDecoded = Decode(pPicture.Image, BarcodeFormat.AZTEC);
			// Next Image redraws the same picture box with the second symbol, so the first symbol
			// is decoded before the click.
			Get<Button>(pForm, "m_buttonNextImage").PerformClick();
			strarrDecoded = strarrDecoded.Concat(Decode(pPicture.Image, BarcodeFormat.AZTEC)).ToArray();
			pForm.Close();
		});
		Click("mnuItemConfPrint2DClone");
		// DEFALT and TRGTMO stay in the first symbol, and the data format command DFMBK3 goes
		// alone into the second.
		Assert.Equal(new[] { "DEFALT;TRGTMO" + strConfig + ".", "DFMBK3" + strFormat + "." }, strarrDecoded);
	}

	[Fact]
	public void InterfaceBarcodesDecodeToCommandsTheScannerTakesAndPrint()
	{
		// No scanner is connected here; the interface barcodes come from the window's port
		// settings alone.
		m_pMain = new frmApplicationWindow();
		m_pMain.Show();
		FieldInfo pField = typeof(frmApplicationWindow).GetField("m_PortSettingConfigComm", BindingFlags.NonPublic | BindingFlags.Instance);
		frmApplicationWindow.PortSettings pPort = (frmApplicationWindow.PortSettings)pField.GetValue(m_pMain);
		pPort.nBaudRate = 5;
		pPort.nParityBits = 2;
		pPort.nDataBits = 1;
		pPort.nStopBit = 0;
		pPort.nHandShaking = 2;
		// Written back with SetValue so the change reaches the window's field even if PortSettings
		// is a value type, whose GetValue result would be a copy.
		pField.SetValue(m_pMain, pPort);
		string[] strarrDecoded = null;
		string strText = null;
		DeviceTests.OnDialog(pForm => pForm is RS232BarCodeDlg, pForm =>
		{
			strarrDecoded = Decode(Get<Bitmap>(pForm, "m_pImage"), BarcodeFormat.CODE_128);
			strText = Get<Label>(pForm, "m_lblBarCodeText").Text;
			PrintFrom(pForm);
			pForm.Close();
		});
		Click("mnuItemConfPrintRS232");
		// TERMID000 comes first, then one symbol for each port setting, holding the numbers set
		// above.
		Assert.Equal(new[] { "TERMID000;", "BAUDRT5;", "PARITY2;", "DATABT1;", "STOPBT0;", "HNDSHK2." }, strarrDecoded);
		Assert.Contains("Baud rate: 9600", strText);
		DeviceHandler.Connect("COM1", 115200);
		// The decoded commands go to the scanner as one string, with the final '.' trimmed and '!'
		// as the end, to check that the scanner acknowledges each with \x06.
		Assert.Equal("TERMID000\x06;BAUDRT5\x06;PARITY2\x06;DATABT1\x06;STOPBT0\x06;HNDSHK2\x06", SendToScanner(string.Concat(strarrDecoded).TrimEnd('.'), '!'));
		DeviceTests.OnDialog(pForm => pForm is RS232BarCodeDlg, pForm =>
		{
			strarrDecoded = Decode(Get<Bitmap>(pForm, "m_pImage"), BarcodeFormat.CODE_128);
			pForm.Close();
		});
		Click("mnuItemPrintConfUSBSerCOM");
		// The USB serial item yields a single terminal ID command instead.
		Assert.Equal(new[] { "TERMID003." }, strarrDecoded);
	}

	[Fact]
	public void SaveAsOfAnOpenedFileFromAMaximizedPagesMenuAsksForTheName()
	{
		Connect();
		// Selects a child of node 1, whose page has its own File menu that is used below.
		Field<TreeView>("m_trvLeftDisplay").SelectedNode = Field<TreeView>("m_trvLeftDisplay").Nodes[1].Nodes[0];
		AnswerFileDialog(m_strFile);
		// Save with no file yet asks for a name; the open that follows leaves the window holding
		// an opened file.
		Click("m_mnuScnFileSave");
		AnswerFileDialog(m_strFile);
		Click("m_mnuScnFILE_OPEN");
		string strOther = Path.Combine(Path.GetDirectoryName(m_strFile), "other.cfg");
		File.Delete(strOther);
		AnswerFileDialog(strOther);
		// Save As must still ask for a name while a file is open; other.cfg exists only if the
		// answered dialog was used.
		ConfigureTests.ShownMenu(m_pMain, "File").MenuItems.Cast<MenuItem>().First(p => p.Text == "Save &As...").PerformClick();
		Assert.True(File.Exists(strOther));
		File.Delete(strOther);
	}

	/// <summary>Device > Select Device without a scanner, choosing the model of the device list's row.</summary>
	private void SelectModel(int f_nRow)
	{
		// The selection dialog is recognised by its shape alone: exactly three controls, the first
		// a list box.
		DeviceTests.OnDialog(pForm => pForm.Controls.Count == 3 && pForm.Controls[0] is ListBox, pForm =>
		{
			((ListBox)pForm.Controls[0]).SelectedIndex = f_nRow;
			((Button)pForm.AcceptButton).PerformClick();
		});
		Click("m_mnuScnDEVICE_SELECT");
	}

	[Fact]
	public void ChosenModelIsConfiguredSavedAndOpenedAgainWithoutScanner()
	{
		m_pMain = new frmApplicationWindow();
		m_pMain.Show();
		Field<TreeView>("m_trvLeftDisplay").SelectedNode = Field<TreeView>("m_trvLeftDisplay").Nodes[1];
		// A newly chosen model starts from its defaults, where CBLSNS is checked.
		SelectModel(1);
		Assert.True(IsChecked("CBLSNS"));
		Check("CBLSNS", false);
		AnswerFileDialog(m_strFile);
		Click("m_mnuScnFileSaveAS");
		// Choosing the model again resets the pages, so the Off value seen after the open must
		// come from the file.
		SelectModel(1);
		Assert.True(IsChecked("CBLSNS"));
		AnswerFileDialog(m_strFile);
		Click("m_mnuScnFILE_OPEN");
		Assert.False(IsChecked("CBLSNS"));
	}

	[Fact]
	public void SelectDeviceAsksToSaveTheChangesAndStartsWithoutTheOpenedFile()
	{
		m_pMain = new frmApplicationWindow();
		m_pMain.Show();
		Field<TreeView>("m_trvLeftDisplay").SelectedNode = Field<TreeView>("m_trvLeftDisplay").Nodes[1];
		SelectModel(1);
		AnswerFileDialog(m_strFile);
		Click("m_mnuScnFileSaveAS");
		// The saved bytes are kept to show at the end that nothing overwrote the file.
		byte[] arrSaved = File.ReadAllBytes(m_strFile);
		Check("CBLSNS", false);
		System.Windows.Forms.Timer pQuestion = DeviceTests.OnDialog(pForm => pForm.GetType().Name.Contains("MessageBox"), pForm => pForm.DialogResult = DialogResult.No);
		SelectModel(3);
		Assert.False(pQuestion.Enabled);
		System.Windows.Forms.Timer pFileDialog = DeviceTests.OnDialog(pForm => pForm.Modal, pForm => pForm.DialogResult = DialogResult.Cancel);
		// After the model switch the opened file is forgotten, so Save asks for a name again;
		// cancelling must leave the file's bytes unchanged.
		Click("m_mnuScnFileSave");
		Assert.False(pFileDialog.Enabled);
		Assert.Equal(arrSaved, File.ReadAllBytes(m_strFile));
	}

	[Fact]
	public void ToolbarWizardButtonServesAChosenModel()
	{
		m_pMain = new frmApplicationWindow();
		m_pMain.Show();
		SelectModel(3);
		ToolBarButton pButton = Field<ToolBarButton>("m_tbSymbologyPriority");
		bool bShown = false;
		DeviceTests.OnDialog(pForm => pForm is frmSymbologyPriority, pForm => { bShown = true; pForm.Close(); });
		// ToolBarButton has no PerformClick, so the tool bar's non-public OnButtonClick is invoked
		// by reflection to raise the click as a user would.
		Field<ToolBar>("m_TBScn").GetType().GetMethod("OnButtonClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Field<ToolBar>("m_TBScn"),
			new object[] { new ToolBarButtonClickEventArgs(pButton) });
		Assert.True(pButton.Enabled && bShown);
	}

	[Fact]
	public void PagesGoingLeaveTheConfigureViewShown()
	{
		Connect();
		AnswerFileDialog(m_strFile);
		Click("m_mnuScnFileSaveAS");
		TreeView pTree = Field<TreeView>("m_trvLeftDisplay");
		// A child of node 1 is selected so that the disconnect removes the page being shown.
		pTree.SelectedNode = pTree.Nodes[1].Nodes[1];
		Click("m_mnuScnDEVICE_DISCONNECT");
		// Once the pages are gone, the selection falls back to the parent node rather than a
		// missing page.
		Assert.Same(pTree.Nodes[1], pTree.SelectedNode);
		AnswerFileDialog(m_strFile);
		Click("m_mnuScnFILE_OPEN");
		// Opening a file while node 2's child is selected must switch back to the first
		// configuration page.
		pTree.SelectedNode = pTree.Nodes[2].Nodes[0];
		AnswerFileDialog(m_strFile);
		Click("m_mnuScnFILE_OPEN");
		Assert.Same(pTree.Nodes[1].Nodes[0], pTree.SelectedNode);
		Assert.True(m_pMain.m_pConfMgr[0].Visible);
	}

	[Fact]
	public void PriorityWizardShowsTheOpenedFilesPriority()
	{
		Connect();
		// PRISYM is set directly in the device, not through the pages, so only the save and the
		// open carry it into the priority wizard's list.
		foreach (DeviceSetting pSetting in frmApplicationWindow.m_pDevice.m_ObArraySettings)
			if (pSetting.m_strCmd == "PRISYM")
				pSetting.SetCurrentValue(frmApplicationWindow.m_pDevice, "7A6A");
		AnswerFileDialog(m_strFile);
		Click("m_mnuScnFileSaveAS");
		AnswerFileDialog(m_strFile);
		Click("m_mnuScnFILE_OPEN");
		Assert.Equal(new object[] { "Aztec", "Code 128" }, m_pMain.m_pPreferedSymbology.m_arrSymbologyList.ToArray());
	}
}
