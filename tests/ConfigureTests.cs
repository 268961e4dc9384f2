/*
 * These tests drive the main window's configuration pages against the scanner on COM1. Each test
 * connects directly, restores the scanner's defaults and applies a command string, then lets the
 * window connect so its pages are built from those values. Controls, the page tree and the menus
 * are then worked, and results are checked both in the device model's settings and in the
 * scanner's own answers. Helpers find a setting by its command, a page control through its
 * ControlInfo tag, and a tree page by its path. AnswerMessageBox only arms a timer, so it must be
 * called before the step that opens the box.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Linq;
using System.Windows.Forms;
using EZConfig;
using Xunit;

public class ConfigureTests : IDisposable
{
	/// <summary>
	/// Set only by Connect; it stays null in tests that talk to DeviceHandler alone, which is why
	/// Dispose checks it.
	/// </summary>
	private frmApplicationWindow m_pMain;

	public void Dispose()
	{
		if (m_pMain != null)
			m_pMain.Dispose();
		// Runs even without a window, so a connection opened through DeviceHandler.Connect does
		// not carry into the next test.
		DeviceHandler.Disconnect();
	}

	/// <summary>
	/// Reads a field of frmApplicationWindow by name through reflection, so private fields of
	/// m_pMain can be reached.
	/// </summary>
	private T Field<T>(string f_strName)
	{
		return DeviceTests.Get<T>(m_pMain, f_strName);
	}

	/// <summary>
	/// The stand-in's values restored to defaults, then set by the menu message; then the main
	/// window connects to it through Device > Connect.
	/// </summary>
	internal static frmApplicationWindow ConnectAtDefaults(string f_strCommands)
	{
		// DEFALT comes before the test's commands so that changes left on the scanner by an
		// earlier test are undone first; only then does the window connect and read the prepared
		// values.
		DeviceHandler.Connect("COM1", 115200);
		SendToScanner("DEFALT", '.');
		SendToScanner(f_strCommands, '.');
		return DeviceTests.Connect("COM1");
	}

	private void Connect(string f_strCommands)
	{
		m_pMain = ConnectAtDefaults(f_strCommands);
	}

	/// <returns>the connected scanner's answer to one command</returns>
	internal static unsafe string SendToScanner(string f_strCommand, char f_cEnd)
	{
		// Only the first answer is kept; it echoes the command and ends in a status byte, for
		// example "BAUDRT9\x06".
		return DeviceHandler.FromInterface(Module1.GetDeviceInterface()).SendMenuCommand(f_strCommand, f_cEnd)[0];
	}

	private static DeviceSetting Setting(string f_strCmd)
	{
		// Matches m_strCmd as it is now, so a setting whose command has been renamed must be
		// looked up by its new name.
		foreach (DeviceSetting pSetting in frmApplicationWindow.m_pDevice.m_ObArraySettings)
			if (pSetting.m_strCmd == f_strCmd)
				return pSetting;
		return null;
	}

	/// <summary>
	/// The page control of the setting (a radio button: the one of that value's position).
	/// </summary>
	private T Control<T>(string f_strCmd, int f_nGroupIndex = 0) where T : Control
	{
		// Only forms already built are searched, and the first control of type T whose tag points
		// to the same setting object and group index wins.
		for (int i = 0; i < m_pMain.m_pConfMgr.m_nCountOfFormsBuilt; i++)
			foreach (Control pControl in m_pMain.m_pConfMgr[i].Controls)
			{
				ControlInfo pInfo = pControl.Tag as ControlInfo;
				if (pControl is T && pInfo != null && frmApplicationWindow.m_pDevice.m_ObArraySettings[pInfo.m_nSettingsTableIndex] == Setting(f_strCmd)
					&& pInfo.m_nGroupIndex == f_nGroupIndex)
					return (T)pControl;
			}
		return null;
	}

	private TreeNode PageNode(string f_strPath)
	{
		// Only second-level nodes are compared, and the last one whose FullPath matches is kept;
		// null when none matches.
		TreeNode pNode = null;
		foreach (TreeNode pRoot in Field<TreeView>("m_trvLeftDisplay").Nodes)
			foreach (TreeNode pPage in pRoot.Nodes)
				if (pPage.FullPath == f_strPath)
					pNode = pPage;
		return pNode;
	}

	/// <summary>
	/// Closes the next message box that shows with f_nAnswer.
	/// </summary>
	private static void AnswerMessageBox(DialogResult f_nAnswer)
	{
		// The progress form is modal too, so it is excluded so that the answer reaches the message
		// box rather than a running transfer's progress window.
		DeviceTests.OnDialog(pForm => pForm.Modal && !(pForm is FormConfigureProgressBar), pForm => pForm.DialogResult = f_nAnswer);
	}

	[Fact]
	public void ConnectBuildsThePagesWithTheScannersValues()
	{
		// "#1PRE_EN0" changes only table 1, so PRE_EN reads {"1","0","1"} across the three tables;
		// BAUDRT5 should check the radio button at position 5.
		Connect("#1PRE_EN0;BAUDRT5");
		Device pDevice = frmApplicationWindow.m_pDevice;
		Assert.Equal(3u, pDevice.GetNumberOfTables());
		Assert.Equal(new object[] { "1", "0", "1" }, Setting("PRE_EN").m_strarrayCurrent.ToArray());
		Assert.Equal(new string[] { "QR Code", "Aztec", "Code 128", "UPC-A" }, new ArrayList(pDevice.m_strarraySymbolName).ToArray());
		Assert.Equal("6A", pDevice.m_strarrayCodeID[2]);
		Assert.True(pDevice.m_bDataEditWizardMode);
		Assert.Equal(8, m_pMain.m_pConfMgr.m_nCountOfFormsBuilt);
		Assert.Same(m_pMain.m_pConfMgr[4], PageNode("Symbologies.QR Code").Tag);
		Assert.Same(m_pMain.m_pConfMgr[6], PageNode("Linear.Code 128").Tag);
		ArrayList pTypes = new ArrayList();
		// Gathers each distinct control type found on the built pages, then sorts them for
		// comparison with the expected list.
		for (int i = 0; i < m_pMain.m_pConfMgr.m_nCountOfFormsBuilt; i++)
			foreach (Control pControl in m_pMain.m_pConfMgr[i].Controls)
				if (pControl.Tag is ControlInfo && !pTypes.Contains(((ControlInfo)pControl.Tag).m_nCtrlType))
					pTypes.Add(((ControlInfo)pControl.Tag).m_nCtrlType);
		pTypes.Sort();
		Assert.Equal(new object[] { 1, 2, 4, 5, 6, 7, 8, 9, 17 }, pTypes.ToArray());
		Assert.True(Control<RadioButton>("BAUDRT", 5).Checked);
		Assert.False(Control<RadioButton>("BAUDRT", 9).Checked);
		Assert.True(Control<CheckBox>("PRE_EN").Checked);
		Assert.Equal("Serial", Control<ComboBox>("TERMID").Text);
		Assert.Equal("80", Control<TextBox>("C128MX").Text);
	}

	[Fact]
	public void SelectingAPageShowsItAndWindowNextAndPreviousMoveThroughThePages()
	{
		Connect("");
		TreeView pTree = Field<TreeView>("m_trvLeftDisplay");
		pTree.SelectedNode = PageNode("Configure.Aux Port");
		Assert.True(m_pMain.m_pConfMgr[2].Visible);
		Field<MenuItem>("mnuItemConfNext").PerformClick();
		Assert.Same(m_pMain.m_pConfMgr[3], pTree.SelectedNode.Tag);
		Assert.True(m_pMain.m_pConfMgr[3].Visible);
		Assert.False(m_pMain.m_pConfMgr[2].Visible);
		Field<MenuItem>("mnuItemConfPrev").PerformClick();
		Field<MenuItem>("mnuItemConfPrev").PerformClick();
		Assert.Same(m_pMain.m_pConfMgr[1], pTree.SelectedNode.Tag);
	}

	[Fact]
	public void ChangedControlsChangeTheirSettingInTheCurrentTable()
	{
		Connect("");
		CheckBox pCheck = Control<CheckBox>("PRE_EN");
		// Setting Checked in code does not raise Click, so the page's click handler is called
		// directly to store the change.
		pCheck.Checked = false;
		((FormConfigure)pCheck.Parent).OnCheckBox_Click(pCheck, EventArgs.Empty);
		Control<RadioButton>("BAUDRT", 5).PerformClick();
		Control<ComboBox>("TERMID").SelectedItem = "USB Keyboard";
		// The check box changes only index 0, the current table, giving {"0","1","1"}, while
		// BAUDRT reads 5 in all three entries.
		Assert.Equal(new object[] { "0", "1", "1" }, Setting("PRE_EN").m_strarrayCurrent.ToArray());
		Assert.Equal(new object[] { "5", "5", "5" }, Setting("BAUDRT").m_strarrayCurrent.ToArray());
		Assert.True(Control<RadioButton>("BAUDRT", 5).Checked);
		Assert.False(Control<RadioButton>("BAUDRT", 9).Checked);
		// The chosen item is stored as its value code, here "001".
		Assert.Equal("001", Setting("TERMID").GetCurrentValue(frmApplicationWindow.m_pDevice));
	}

	[Fact]
	public void TextOutOfTheSettingsRangeIsRefusedAndKeepsTheFocus()
	{
		Connect("");
		TreeView pTree = Field<TreeView>("m_trvLeftDisplay");
		pTree.SelectedNode = PageNode("Configure.Reading");
		TextBox pText = Control<TextBox>("TRGTMO");
		// The page is selected and the text box made active so that leaving the page runs its
		// validation.
		pText.Parent.Select();
		((FormConfigure)pText.Parent).ActiveControl = pText;
		pText.Text = "300001";
		// Armed before the page change, whose refusal of 300001 shows a message box that is closed
		// with OK.
		AnswerMessageBox(DialogResult.OK);
		pTree.SelectedNode = PageNode("Configure.Interface");
		Assert.Same(pText.Parent, pTree.SelectedNode.Tag);
		Assert.Same(pText, ((FormConfigure)pText.Parent).ActiveControl);
		// The refused text is not stored, so the setting keeps its default "0"; the accepted
		// "1500" is stored when the page is left.
		Assert.Equal("0", Setting("TRGTMO").GetCurrentValue(frmApplicationWindow.m_pDevice));
		pText.Text = "1500";
		pTree.SelectedNode = PageNode("Configure.Interface");
		Assert.Equal("1500", Setting("TRGTMO").GetCurrentValue(frmApplicationWindow.m_pDevice));
	}

	[Fact]
	public void RestoreDefaultsButtonSendsItsCommandAndShowsTheDefaults()
	{
		Connect("BAUDRT5");
		Field<TreeView>("m_trvLeftDisplay").SelectedNode = PageNode("Configure.Interface");
		// Confirms the question that the restore button asks before it sends its command.
		AnswerMessageBox(DialogResult.Yes);
		Control<Button>("DEFALT").PerformClick();
		// The scanner itself is back at BAUDRT9, and the page's radio button at position 9 shows
		// it.
		Assert.Equal("BAUDRT9\x06", SendToScanner("BAUDRT?", '.'));
		Assert.True(Control<RadioButton>("BAUDRT", 9).Checked);
	}

	[Fact]
	public void WriteSettingsWritesTheChangedSettingsAndListsTheRefusedOnesByKind()
	{
		Connect("");
		Field<TreeView>("m_trvLeftDisplay").SelectedNode = PageNode("Configure.Interface");
		CheckBox pCheck = Control<CheckBox>("CBLSNS");
		pCheck.Checked = false;
		((FormConfigure)pCheck.Parent).OnCheckBox_Click(pCheck, EventArgs.Empty);
		Setting("PWRHLD").SetCurrentValue(frmApplicationWindow.m_pDevice, "7");
		// Renaming the command makes the scanner answer it as unknown, which lands in the command
		// error list; PWRHLD7 is out of range and lands in the range error list, while the scanner
		// keeps PWRHLD0.
		Setting("LNKCNT").m_strCmd = "ZZZZZZ";
		Setting("ZZZZZZ").SetCurrentValue(frmApplicationWindow.m_pDevice, "2");
		AnswerMessageBox(DialogResult.OK);
		Field<MenuItem>("mnuItemConfWriteSettings").PerformClick();
		Assert.Equal("CBLSNS0\x06", SendToScanner("CBLSNS?", '.'));
		Assert.Equal("PWRHLD0\x06", SendToScanner("PWRHLD?", '.'));
		Assert.Equal(new string[] { "PWRHLD7" }, new ArrayList(Field<StringCollection>("m_strarrayRangeError")).ToArray());
		Assert.Equal(new string[] { "ZZZZZZ2" }, new ArrayList(Field<StringCollection>("m_strarrayCommandError")).ToArray());
		Assert.Empty(Field<StringCollection>("m_strarrayNoResponseError"));
		// Connecting again rereads the scanner, so the unchecked box shows that CBLSNS0 was
		// written.
		Field<MenuItem>("m_mnuScnDEVICE_CONNECT").PerformClick();
		Assert.False(Control<CheckBox>("CBLSNS").Checked);
	}

	[Fact]
	public void CancelledWriteEndsTheTransferButNotTheConnection()
	{
		DeviceHandler.Connect("COM1", 115200);
		Device pDevice = new Device();
		// The callback cancels during the transfer, so the second command is never sent: its
		// answer is null and the scanner still reports SUF_EN1.
		string[][] strarrAnswers = DeviceHandler.TransferSettings(new string[] { "PRE_EN0", "SUF_EN0" }, '.', delegate(int n) { pDevice.CancelWriteSettingsOperation(); });
		Assert.NotNull(strarrAnswers[0]);
		Assert.Null(strarrAnswers[1]);
		Assert.Equal("SUF_EN1\x06", SendToScanner("SUF_EN?", '.'));
	}

	[Fact]
	public void TableBoxShowsThatTablesValuesAndWriteAllTablesWritesEveryTable()
	{
		// Table 0 keeps PRE_EN 1, table 1 starts at 0 and is checked to 1 on the page, table 2
		// starts at 1 and is unchecked to 0; writing all tables gives 1, 1 and 0.
		Connect("#1PRE_EN0");
		Field<TreeView>("m_trvLeftDisplay").SelectedNode = PageNode("Configure.Data Edit");
		ComboBox pTable = Field<ComboBox>("m_CmbBxDeviceTable");
		Assert.True(pTable.Visible);
		CheckBox pCheck = Control<CheckBox>("PRE_EN");
		pTable.SelectedIndex = 1;
		Assert.False(pCheck.Checked);
		pCheck.Checked = true;
		((FormConfigure)pCheck.Parent).OnCheckBox_Click(pCheck, EventArgs.Empty);
		pTable.SelectedIndex = 2;
		Assert.True(pCheck.Checked);
		pCheck.Checked = false;
		((FormConfigure)pCheck.Parent).OnCheckBox_Click(pCheck, EventArgs.Empty);
		Field<MenuItem>("mnuItemConfWriteAllTables").PerformClick();
		Assert.Equal("PRE_EN1\x06", SendToScanner("#0PRE_EN?", '.'));
		Assert.Equal("PRE_EN1\x06", SendToScanner("#1PRE_EN?", '.'));
		Assert.Equal("PRE_EN0\x06", SendToScanner("#2PRE_EN?", '.'));
	}

	[Fact]
	public void BaseWithoutItsCordlessScannerRefusesToWrite()
	{
		Connect("");
		// With LNKCNT0 on the scanner, the write is refused and CBLSNS stays at 1 there.
		SendToScanner("LNKCNT0", '!');
		Setting("CBLSNS").SetCurrentValue(frmApplicationWindow.m_pDevice, "0");
		AnswerMessageBox(DialogResult.OK);
		Field<MenuItem>("mnuItemConfWriteSettings").PerformClick();
		Assert.Equal("CBLSNS1\x06", SendToScanner("CBLSNS?", '.'));
	}

	[Fact]
	public void EditMenuCutsPastesAndClearsTheFocusedTextBox()
	{
		Connect("");
		Field<TreeView>("m_trvLeftDisplay").SelectedNode = PageNode("Linear.Code 128");
		TextBox pText = Control<TextBox>("C128MN");
		pText.Focus();
		pText.Text = "12";
		pText.SelectAll();
		// Cut empties the selected text, paste brings back "12" from the clipboard, and clear all
		// empties it again.
		Field<MenuItem>("m_mnuScnEdit_CUT").PerformClick();
		Assert.Equal("", pText.Text);
		Field<MenuItem>("m_mnuScnEdit_PASTE").PerformClick();
		Assert.Equal("12", pText.Text);
		Field<MenuItem>("m_mnuScnEdit_CLEARALL").PerformClick();
		Assert.Equal("", pText.Text);
	}

	[Fact]
	public unsafe void SetPrefixCommandsReplacesTheCurrentTablesValues()
	{
		DeviceDataFile pFile = new DeviceDataFile();
		// Loads three tables of settings from the data file, then makes table 1 current before the
		// prefix values are set.
		pFile.SetDeviceConfigurationSettings(CDeviceConfigurationSettings.Load(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "Imager.txt"), 3));
		Device pDevice = new MatrixRFBaseDevice();
		Assert.True(pDevice.CreateSettingsFromFile(pFile));
		Assert.True(pDevice.SetCurrentTableIndex(1, false));
		string strOff = "0", strOn = "1";
		pDevice.SetPrefixCommands(ref strOff, ref strOn, ref strOn, ref strOn);
		foreach (DeviceSetting pSetting in pDevice.m_ObArraySettings)
			if (pSetting.m_strCmd == "PRE_EN")
				Assert.Equal(new object[] { "1", "0", "1" }, pSetting.m_strarrayCurrent.ToArray());
	}

	/// <returns>a menu of the main window as Mono shows it: that of a maximized page holds copies of the items</returns>
	internal static MenuItem ShownMenu(frmApplicationWindow f_pMain, string f_strMenu)
	{
		Application.DoEvents();
		// Application.DoEvents lets pending menu changes run first; ActiveMenu is a non-public
		// property of Form, read through reflection.
		Menu pShown = (Menu)typeof(Form).GetProperty("ActiveMenu", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(f_pMain);
		return pShown.MenuItems.Cast<MenuItem>().First(p => p.Text.Replace("&", "") == f_strMenu);
	}

	private string[] ShownItems(string f_strMenu)
	{
		// Only visible items are returned, with the "&" mnemonic marks removed so they compare
		// with plain text.
		return ShownMenu(m_pMain, f_strMenu).MenuItems.Cast<MenuItem>().Where(p => p.Visible).Select(p => p.Text.Replace("&", "")).ToArray();
	}

	[Fact]
	public void PagesShowTheConfigureMenusAfterADisconnectAndConnect()
	{
		Connect("");
		TreeView pTree = Field<TreeView>("m_trvLeftDisplay");
		pTree.SelectedNode = PageNode("Configure.Interface");
		Assert.Contains("Write Settings", ShownItems("Device"));
		// The root node is selected before disconnecting, so no page is shown when the connection
		// ends.
		pTree.SelectedNode = pTree.Nodes[0];
		Field<MenuItem>("m_mnuScnDEVICE_DISCONNECT").PerformClick();
		Field<MenuItem>("m_mnuScnDEVICE_CONNECT").PerformClick();
		pTree.SelectedNode = PageNode("Configure.Data Edit");
		Assert.Contains("Write Settings", ShownItems("Device"));
		Assert.DoesNotContain("Modify String Sets...", ShownItems("Edit"));
	}

	/// <summary>Connected, a page shown maximized and then the Scan view, whose scan data window Mono maximizes too.</summary>
	private TreeView ScanViewAfterAPage()
	{
		Connect("");
		TreeView pTree = Field<TreeView>("m_trvLeftDisplay");
		pTree.SelectedNode = PageNode("Configure.Interface");
		// Called for its message pumping, which lets the maximized page's menu take effect; the
		// returned item is not used.
		ShownMenu(m_pMain, "Device");
		pTree.SelectedNode = pTree.Nodes[0];
		return pTree;
	}

	[Fact]
	public void DeviceMenuOfAMaximizedScanWindowOpensDisconnected()
	{
		ScanViewAfterAPage();
		Field<MenuItem>("m_mnuScnDEVICE_DISCONNECT").PerformClick();
		MenuItem pDevice = ShownMenu(m_pMain, "Device");
		// OnPopup is protected, so it is invoked through reflection to run the code that enables
		// and disables the Device items when the menu opens.
		typeof(MenuItem).GetMethod("OnPopup", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(pDevice, new object[] { EventArgs.Empty });
		Assert.True(pDevice.MenuItems[1].Enabled && !pDevice.MenuItems[3].Enabled);
	}

	[Fact]
	public void CloseAllInTheScanViewKeepsThePages()
	{
		TreeView pTree = ScanViewAfterAPage();
		// Close All should leave the pages in place, so a page selected afterwards is still shown.
		Field<MenuItem>("m_mnuScnWINDOW_CLOSEALL").PerformClick();
		pTree.SelectedNode = PageNode("Configure.Reading");
		Assert.True(((Form)pTree.SelectedNode.Tag).Visible);
	}
}
