/*
 * Tests the data formatter dialog, its wizard pages, and the conversion between data-edit setting
 * values and prefix, suffix and data format entries. Most tests put an in-memory Device from
 * NewDevice into frmApplicationWindow and open the formatter from the tool bar. Drive then plays a
 * queue of Steps on the nested modal forms, one form at a time. Steps read list rows or set
 * controls through reflection, and the assertions check the rows shown and the setting values
 * written back on OK. The last test repeats the round trip through a scanner on COM1 and a saved
 * configuration file.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using EZConfig;
using Xunit;

public class FormatterTests
{
	/// <summary>
	/// One action on a modal form of a type, run once that form is on top.
	/// </summary>
	class Step
	{
		/// <summary>
		/// The form type a step waits for; a form of a derived type also matches, since Drive uses
		/// IsInstanceOfType.
		/// </summary>
		public Type m_Type;
		public Action<Form> m_pAction;
	}

	static Step On<T>(Action<T> f_pAction) where T : Form
	{
		// Wraps the typed action so that steps for different form types fit in one queue.
		return new Step { m_Type = typeof(T), m_pAction = f => f_pAction((T)f) };
	}

	/// <summary>
	/// Runs f_pStart (which shows a modal form) while a timer plays the steps on the forms
	/// that come on top, each once the form's previous step has returned; fails when a step
	/// throws or the steps don't all run.
	/// </summary>
	static void Drive(Action f_pStart, params Step[] f_pSteps)
	{
		// Steps are taken in order, so the list must follow the order in which forms come on top;
		// a form that doesn't match the next step is left alone.
		Queue<Step> pSteps = new Queue<Step>(f_pSteps);
		// Forms already open are remembered so the cleanup disposes only those opened during this
		// call.
		ArrayList pOpenBefore = new ArrayList(Application.OpenForms), pBusy = new ArrayList();
		Exception pError = null;
		// After 30 seconds the timer starts cancelling forms instead of waiting forever.
		DateTime tEnd = DateTime.Now.AddSeconds(30);
		Timer pTimer = new Timer();
		pTimer.Interval = 50;
		pTimer.Tick += delegate
		{
			Form pTop = null;
			foreach (Form pForm in Application.OpenForms)
			{
				// Takes the last visible form in Application.OpenForms as the one on top; with
				// nested modal dialogs that is the newest.
				pTop = pForm.Visible ? pForm : pTop;
			}
			if (pTop != null && (pError != null || DateTime.Now > tEnd))
			{
				// After a failed step or the time limit, each tick cancels the form on top,
				// unwinding the modal loops one per tick until f_pStart returns.
				pTop.DialogResult = DialogResult.Cancel;
			}
			else if (pTop != null && pSteps.Count > 0 && pSteps.Peek().m_Type.IsInstanceOfType(pTop) && !pBusy.Contains(pTop))
			{
				Step pStep = pSteps.Dequeue();
				// Marking the form busy stops later ticks from giving it another step while this
				// one runs; when the action opens a modal form it doesn't return until that form
				// closes, and meanwhile steps go to the new form.
				pBusy.Add(pTop);
				// BeginInvoke lets the tick return before the action runs, so an action that shows
				// a modal dialog doesn't block the timer that must drive that dialog.
				pTop.BeginInvoke((MethodInvoker)delegate
				{
					// Only the first exception is kept; the finally frees the form even after a
					// throw.
					try { pStep.m_pAction(pTop); }
					catch (Exception e) { pError = pError ?? e; }
					finally { pBusy.Remove(pTop); }
				});
			}
		};
		pTimer.Start();
		try { f_pStart(); }
		finally
		{
			// Runs whether or not f_pStart threw, so a failed test leaves no stray forms for the
			// next.
			pTimer.Dispose();
			foreach (Form pForm in new ArrayList(Application.OpenForms))
				if (!pOpenBefore.Contains(pForm))
					pForm.Dispose();
		}
		if (pError != null)
			throw new Exception("step failed", pError);
		// An empty queue proves every step ran; a leftover step means its form never came on top.
		Assert.Empty(pSteps);
	}

	static T Get<T>(object f_pObject, string f_strField)
	{
		// Walks up the base types because GetField on a type doesn't return private fields
		// declared in its base classes.
		for (Type t = f_pObject.GetType(); t != null; t = t.BaseType)
		{
			FieldInfo f = t.GetField(f_strField, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public);
			if (f != null)
				return (T)f.GetValue(f_pObject);
		}
		// Reached only when no type in the chain declares the field.
		throw new MissingFieldException(f_strField);
	}

	static void Click(object f_pForm, string f_strButton)
	{
		Get<Button>(f_pForm, f_strButton).PerformClick();
	}

	static void Select(FormDataFormatter f_pFormatter, string f_strTab)
	{
		TabControl pTabs = Get<TabControl>(f_pFormatter, "m_TabCntrlDataFormatter");
		foreach (TabPage pPage in pTabs.TabPages)
			if (pPage.Text == f_strTab)
				pTabs.SelectedTab = pPage;
	}

	static string[] Rows(FormDataFormatter f_pFormatter, string f_strListBox)
	{
		ListBox pListBox = Get<ListBox>(f_pFormatter, f_strListBox);
		string[] pRows = new string[pListBox.Items.Count];
		// Copies the items into a string array, so the list box's items must be strings.
		pListBox.Items.CopyTo(pRows, 0);
		return pRows;
	}

	static DeviceSetting Setting(string f_strCmd, string f_strValue)
	{
		DeviceSetting pSetting = new DeviceSetting();
		pSetting.m_strCmd = f_strCmd;
		// The default and the single current value are the same string.
		pSetting.m_strDefault = f_strValue;
		pSetting.m_strarrayCurrent = new ArrayList(new string[] { f_strValue });
		return pSetting;
	}

	/// <summary>
	/// A one-table device with the data-edit settings (no AIMIDX), two terminals and three
	/// symbologies; the values hold one Code 128 suffix and one data format.
	/// </summary>
	static Device NewDevice()
	{
		Device pDevice = new Device();
		pDevice.m_strarraySymbolName.AddRange(new string[] { "All Symbologies", "Code 128", "EAN-13" });
		pDevice.m_strarrayCodeID.AddRange(new string[] { "99", "6A", "64" });
		// Each entry is split at '=' into a command and its value, and a trailing '=' gives an
		// empty value, as for PREBK2. SUFBK2 holds one suffix led by 6A, Code 128's code ID in
		// m_strarrayCodeID.
		foreach (string strSetting in new string[] { "PRE_EN=1", "SUF_EN=0", "CODIDX=1", "DFM_EN=3", "AXD_EN=2", "PREBK2=", "SUFBK2=6A0D",
			"DFMBK3=0099999999F1", "AXPBK2=", "AXSBK2=", "AXDBK3=" })
		{
			string[] pParts = strSetting.Split('=');
			pDevice.m_ObArraySettings.Add(Setting(pParts[0], pParts[1]));
		}
		DeviceSetting pTermID = Setting("TERMID", "0");
		// Pairs stored values with the names the formatter shows, so "0" appears as RS232 and
		// "130" as USB Keyboard.
		pTermID.m_strarrayList = new ArrayList(new string[] { "0", "130" });
		pTermID.m_strarrayFileList = new ArrayList(new string[] { "RS232", "USB Keyboard" });
		pDevice.m_ObArraySettings.Add(pTermID);
		return pDevice;
	}

	static string Value(Device f_pDevice, string f_strCmd)
	{
		foreach (DeviceSetting pSetting in f_pDevice.m_ObArraySettings)
			if (pSetting.m_strCmd == f_strCmd)
				return pSetting.GetCurrentValue(f_pDevice);
		return null;
	}

	static void ClickToolbar(frmApplicationWindow f_pMain, int f_nButton)
	{
		ToolBar pToolBar = Get<ToolBar>(f_pMain, "m_TBScn");
		// ToolBarButton has no PerformClick, so the non-public OnButtonClick is invoked by
		// reflection with event args for the button at that index.
		typeof(ToolBar).GetMethod("OnButtonClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(pToolBar, new object[] { new ToolBarButtonClickEventArgs(pToolBar.Buttons[f_nButton]) });
	}

	/// <summary>
	/// Opens the formatter on f_pDevice with the toolbar's data formatter button.
	/// </summary>
	static void OpenFormatter(Device f_pDevice, params Step[] f_pSteps)
	{
		// Set before the window is built so the window works on this device.
		frmApplicationWindow.m_pDevice = f_pDevice;
		frmApplicationWindow pMain = new frmApplicationWindow();
		Drive(() => ClickToolbar(pMain, 11), f_pSteps);
		// By now Drive has disposed every form the click opened, so only the window remains.
		pMain.Dispose();
	}

	[Fact]
	public void OpeningShowsTheDeviceEntriesAndOKPutsStatesAndEntriesBack()
	{
		Device pDevice = NewDevice();
		string[] pPrefixRows = null, pFormatRows = null;
		OpenFormatter(pDevice, On<FormDataFormatter>(f =>
		{
			// Rows are read before any change: SUFBK2's 6A0D shows as a Code 128 suffix, and
			// DFMBK3 as one primary format.
			pPrefixRows = Rows(f, "m_LstBxPrefix");
			pFormatRows = Rows(f, "m_pLstBxDataFormat");
			Get<CheckBox>(f, "m_ChkBxSuffixOn").Checked = true;
			Get<RadioButton>(f, "m_pRadioBtnRequired").Checked = true;
			Get<RadioButton>(f, "m_pRadioBtnAuxOff").Checked = true;
			Select(f, "Data Format");
			// The only data format row is removed with button20, so DFMBK3 is written back empty
			// when button9 applies.
			Get<ListBox>(f, "m_pLstBxDataFormat").SelectedIndex = 0;
			Click(f, "button20");
			Click(f, "button9");
		}));
		Assert.Equal(new string[] { "Code 128    Suffix: \\[0x0D]" }, pPrefixRows);
		Assert.Equal(new string[] { "Pri    Any Terminal    All Symbologies    Any length    {F1}" }, pFormatRows);
		Assert.Equal("1", Value(pDevice, "SUF_EN"));
		Assert.Equal("1", Value(pDevice, "DFM_EN"));
		Assert.Equal("0", Value(pDevice, "AXD_EN"));
		// Index 3 is DFM_EN in NewDevice's order; one current value shows the new state replaced
		// the old one instead of being added.
		Assert.Single(((DeviceSetting)pDevice.m_ObArraySettings[3]).m_strarrayCurrent);
		Assert.Equal("", Value(pDevice, "DFMBK3"));
		Assert.Equal("6A0D", Value(pDevice, "SUFBK2"));
	}

	[Fact]
	public void CheckBoxesAndStateButtonsShowTheDeviceStates()
	{
		// Empty collections give no entries; HIDE_BUTTON in place of a state hides its control,
		// here the AIM ID box and one tab, leaving two.
		FormDataFormatter pFormatter = new FormDataFormatter(new StringCollection(), new ArrayList(), new ArrayList(), new ArrayList(), new ArrayList(),
			new ArrayList(), "\\[0x80]", "1", "0", "1", "HIDE_BUTTON", "3", "HIDE_BUTTON", false);
		pFormatter.Show();
		Assert.True(Get<CheckBox>(pFormatter, "m_ChkBxPrefixOn").Checked);
		Assert.False(Get<CheckBox>(pFormatter, "m_ChkBxSuffixOn").Checked);
		Assert.True(Get<CheckBox>(pFormatter, "m_ChkBxCodeId").Checked);
		Assert.False(Get<CheckBox>(pFormatter, "m_ChkBxAimId").Visible);
		Assert.True(Get<RadioButton>(pFormatter, "m_pRadioBtnDFOn").Checked);
		Assert.Equal(2, Get<TabControl>(pFormatter, "m_TabCntrlDataFormatter").TabPages.Count);
		pFormatter.Dispose();
	}
	[Fact]
	public void PrefixSuffixAddEditAndDeleteOnBothPorts()
	{
		Device pDevice = NewDevice();
		string[] pAdded = null, pEdited = null, pDeleted = null, pAux = null;
		// The steps follow the wizard: symbology, prefix or suffix, then data, where literal text,
		// a control character from its list and a key from the keyboard layout are added in turn
		// before Next.
		OpenFormatter(pDevice,
			On<FormDataFormatter>(f => Click(f, "m_BtnAddPrefix")),
			On<PreSufSymbologyDlg>(p => { Get<ComboBox>(p, "m_ComboBxSymbologyList").SelectedIndex = 1; p.m_BtnNext.PerformClick(); }),
			On<PreSufSelectDlg>(p => { Get<RadioButton>(p, "m_RadioBtnSuffix").Checked = true; p.m_BtnNext.PerformClick(); }),
			On<PreSufSelectDataDlg>(p => { Get<TextBox>(p, "m_TxtBxPreSuf").Text = "AB"; Click(p, "button1"); Click(p, "button2"); }),
			On<ControlCharSelectionDlg>(c => { Get<ListBox>(c, "m_LstBxControlChar").SelectedIndex = 13; Click(c, "m_BtnName"); Click(c, "button6"); }),
			On<PreSufSelectDataDlg>(p => Click(p, "button3")),
			On<KeyboardLayoutDlg>(k => { Get<CheckBox>(k, "m_btnKB104_2C").Checked = true; Click(k, "m_btnKB104_2E"); Click(k, "m_btnOK"); }),
			On<PreSufSelectDataDlg>(p => p.m_BtnNext.PerformClick()),
			On<FormDataFormatter>(f =>
			{
				// The new EAN-13 suffix is listed after the Code 128 one read from SUFBK2.
				pAdded = Rows(f, "m_LstBxPrefix");
				Get<ListBox>(f, "m_LstBxPrefix").SelectedIndex = 1;
				// Editing the selected EAN-13 entry opens a data sheet, where a prefix P is added
				// beside its suffix.
				Click(f, "button5");
			}),
			On<PreSufDataSheetDlg>(d => { Get<TextBox>(d, "m_TxtBxPreSufData").Text = "P"; Click(d, "button3"); }),
			On<FormDataFormatter>(f =>
			{
				pEdited = Rows(f, "m_LstBxPrefix");
				Get<ListBox>(f, "m_LstBxPrefix").SelectedIndex = 0;
				// Deleting row 0 removes the Code 128 suffix and leaves only the edited EAN-13
				// entry.
				Click(f, "m_BtnDeletePrefix");
				pDeleted = Rows(f, "m_LstBxPrefix");
				Select(f, "Aux Prefix/Suffix");
				Click(f, "m_BtnAuxAdd");
			}),
			On<PreSufSymbologyDlg>(p => p.m_BtnNext.PerformClick()),
			On<PreSufSelectDlg>(p => p.m_BtnNext.PerformClick()),
			On<PreSufSelectDataDlg>(p => { Get<TextBox>(p, "m_TxtBxPreSuf").Text = "X"; p.m_BtnNext.PerformClick(); }),
			On<FormDataFormatter>(f =>
			{
				pAux = Rows(f, "m_pLstBxAuxSymbology");
				Click(f, "button28");
				Click(f, "button9");
			}));
		Assert.Equal(new string[] { "Code 128    Suffix: \\[0x0D]", "EAN-13    Suffix: AB\\[0x80]\\[CR]Z" }, pAdded);
		Assert.Equal("EAN-13    Prefix: P    Suffix: AB\\[0x80]\\[CR]Z", pEdited[1]);
		Assert.Equal(new string[] { pEdited[1] }, pDeleted);
		Assert.Equal(new string[] { "All Symbologies    Prefix: X" }, pAux);
		// Both values start with EAN-13's code ID 64 from NewDevice, followed by the entry's data
		// bytes in hex; the deleted Code 128 suffix no longer appears in SUFBK2.
		Assert.Equal("6450", Value(pDevice, "PREBK2"));
		Assert.Equal("644142800D5A", Value(pDevice, "SUFBK2"));
		Assert.Equal("", Value(pDevice, "AXPBK2"));
	}

	[Fact]
	public void DataFormatAddMoveEditAndDelete()
	{
		Device pDevice = NewDevice();
		string[] pAdded = null, pMoved = null, pEdited = null;
		OpenFormatter(pDevice,
			On<FormDataFormatter>(f => { Select(f, "Data Format"); Click(f, "button18"); }),
			On<TermIdSelectionDlg>(p =>
			{
				// With this box cleared, a terminal is chosen from the combo; index 1 comes out as
				// RS232 in the row.
				Get<CheckBox>(p, "m_pChkBxApplyFormat").Checked = false;
				Get<ComboBox>(p, "m_pCmbBxTermId").SelectedIndex = 1;
				p.m_BtnNext.PerformClick();
			}),
			On<PrimAltSelectionDlg>(p => { Get<RadioButton>(p, "m_pRadioBtnAlt1").Checked = true; p.m_BtnNext.PerformClick(); }),
			On<FormatSymbologySelectionDlg>(p => p.m_BtnNext.PerformClick()),
			On<CodeLengthSelectionDlg>(p =>
			{
				// With the any-length box cleared, the typed 12 becomes the format's length.
				Get<CheckBox>(p, "m_pChkBxApplyFormatToAnyLength").Checked = false;
				Get<TextBox>(p, "m_pTxtBxCodeLength").Text = "12";
				p.m_BtnNext.PerformClick();
			}),
			On<DataSelectionDlg>(p => Click(p, "m_BtnSelectCmd")),
			On<FormatCommandDlg>(c => { Get<ListBox>(c, "m_LstBxFormatCmd").SelectedIndex = 1; Click(c, "button1"); }),
			On<DataFormatCmdDlg>(c => { Get<TextBox>(c, "m_pTxtBxData1").Text = "5"; Click(c, "button1"); }),
			On<DataSelectionDlg>(p => p.m_BtnNext.PerformClick()),
			On<FormDataFormatter>(f =>
			{
				pAdded = Rows(f, "m_pLstBxDataFormat");
				Get<ListBox>(f, "m_pLstBxDataFormat").SelectedIndex = 1;
				// button22 moves the selected row up, so the new format becomes row 0.
				Click(f, "button22");
				pMoved = Rows(f, "m_pLstBxDataFormat");
				// button19 edits the selected row, now row 0, through the same wizard pages with
				// its values kept.
				Click(f, "button19");
			}),
			On<TermIdSelectionDlg>(p => p.m_BtnNext.PerformClick()),
			On<PrimAltSelectionDlg>(p => p.m_BtnNext.PerformClick()),
			On<FormatSymbologySelectionDlg>(p => p.m_BtnNext.PerformClick()),
			On<CodeLengthSelectionDlg>(p => p.m_BtnNext.PerformClick()),
			On<DataSelectionDlg>(p => { Click(p, "m_BtnEraseCurrSeq"); Get<TextBox>(p, "m_TxtBxCurrSeq").Text = "{M3}{F1}"; p.m_BtnNext.PerformClick(); }),
			On<FormDataFormatter>(f =>
			{
				pEdited = Rows(f, "m_pLstBxDataFormat");
				Get<ListBox>(f, "m_pLstBxDataFormat").SelectedIndex = 1;
				// Row 1 is now the original primary format; removing it leaves only the edited
				// format for DFMBK3.
				Click(f, "button20");
				Click(f, "button9");
			}));
		// The second command in the list with data 5 shows in the row as {F2}05.
		Assert.Equal("A1    RS232    All Symbologies    Length 12    {F2}05", pAdded[1]);
		Assert.Equal(new string[] { pAdded[1], pAdded[0] }, pMoved);
		Assert.Equal("A1    RS232    All Symbologies    Length 12    {M3}{F1}", pEdited[0]);
		// Against its row, the value reads 1 for A1, 000 for RS232's value 0, 99 for All
		// Symbologies, 0012 for length 12, then M3F1. The default 0099999999F1 follows the same
		// layout for a primary format with any terminal and any length.
		Assert.Equal("1000990012M3F1", Value(pDevice, "DFMBK3"));
	}

	[Fact]
	public void WizardBackAndCancelCloseTheStackedPages()
	{
		Device pDevice = NewDevice();
		string[] pRows = null;
		int nPagesLeft = -1;
		// Back on the second page returns to the first page, which must then take Next again;
		// Cancel on the last page must drop the typed X.
		OpenFormatter(pDevice,
			On<FormDataFormatter>(f => Click(f, "m_BtnAddPrefix")),
			On<PreSufSymbologyDlg>(p => p.m_BtnNext.PerformClick()),
			On<PreSufSelectDlg>(p => p.m_BtnBack.PerformClick()),
			On<PreSufSymbologyDlg>(p => p.m_BtnNext.PerformClick()),
			On<PreSufSelectDlg>(p => p.m_BtnNext.PerformClick()),
			On<PreSufSelectDataDlg>(p => { Get<TextBox>(p, "m_TxtBxPreSuf").Text = "X"; p.m_BtnCancel.PerformClick(); }),
			On<FormDataFormatter>(f =>
			{
				pRows = Rows(f, "m_LstBxPrefix");
				nPagesLeft = 0;
				// Counts the property-sheet pages still shown; zero proves Cancel closed the
				// earlier stacked pages too, not just the top one.
				foreach (Form pForm in Application.OpenForms)
					nPagesLeft += pForm.Visible && pForm is DataFormatterPropertySheet ? 1 : 0;
				Click(f, "button10");
			}));
		Assert.Single(pRows);
		Assert.Equal(0, nPagesLeft);
	}
	[Fact]
	public void DefaultsAndEntriesTurnIntoSettingValuesAndBack()
	{
		Device pDevice = NewDevice();
		// Builds entries from the setting values; SUFBK2's 6A0D becomes a Code 128 suffix as the
		// first entry.
		pDevice.DefaultDataEditCmds(false);
		Assert.Equal("Code 128", ((PreSufEntry)pDevice.m_ObArrayPrefixSuffix[0][0]).m_pStrSymbology);
		PreSufEntry pPrefix = new PreSufEntry();
		pPrefix.SetIsAPrefix(true);
		pPrefix.SetSymbology("EAN-13");
		// The data mixes a plain backslash, a decimal escape \[13] and a hex escape \[0x80].
		pPrefix.SetData("a\\b\\[13]\\[0x80]", null, null);
		pDevice.m_ObArrayPrefixSuffix[0].Add(pPrefix);
		((FormatKeyEntry)pDevice.m_ObArrayFormat[0][0]).SetTermID("USB Keyboard");
		pDevice.StoreDataEditSettings();
		// Stored as EAN-13's code ID 64 followed by the data bytes in hex: a, the backslash as 5C,
		// b, 13 as 0D, then 80.
		Assert.Equal("64615C620D80", Value(pDevice, "PREBK2"));
		// The terminal name USB Keyboard is stored as its list value 130, in place of the
		// default's 099.
		Assert.Equal("0130999999F1", Value(pDevice, "DFMBK3"));
		pDevice.ReadDataEditSettings();
		// After the read-back the prefix is the first entry, and its data is normalised: the
		// backslash and \[13] come back as hex escapes.
		Assert.Equal("a\\[0x5C]b\\[0x0D]\\[0x80]", ((PreSufEntry)pDevice.m_ObArrayPrefixSuffix[0][0]).m_pStrData);
		Assert.Equal("USB Keyboard", ((FormatKeyEntry)pDevice.m_ObArrayFormat[0][0]).m_pStrTermID);
	}
	[Fact]
	public unsafe void EntriesAreWrittenToTheScannerAndReadBackAfterReconnect()
	{
		// Restores the scanner's defaults before the window connects, so only the entries added
		// below differ.
		DeviceHandler.Connect("COM1", 115200);
		DeviceHandler.FromInterface(Module1.GetDeviceInterface()).SendMenuCommand("DEFALT", '.');
		frmApplicationWindow pMain = DeviceTests.Connect("COM1");
		string[] pRows = null;
		try
		{
			// The suffix wizard picks symbology index 2, and the data format takes every page's
			// default apart from {F1}; the rows asserted below show what these became.
			Drive(() => ClickToolbar(pMain, 11),
				On<FormDataFormatter>(f => Click(f, "m_BtnAddPrefix")),
				On<PreSufSymbologyDlg>(p => { Get<ComboBox>(p, "m_ComboBxSymbologyList").SelectedIndex = 2; p.m_BtnNext.PerformClick(); }),
				On<PreSufSelectDlg>(p => { Get<RadioButton>(p, "m_RadioBtnSuffix").Checked = true; p.m_BtnNext.PerformClick(); }),
				On<PreSufSelectDataDlg>(p => { Get<TextBox>(p, "m_TxtBxPreSuf").Text = "X"; p.m_BtnNext.PerformClick(); }),
				On<FormDataFormatter>(f => { Select(f, "Data Format"); Click(f, "button18"); }),
				On<TermIdSelectionDlg>(p => p.m_BtnNext.PerformClick()),
				On<PrimAltSelectionDlg>(p => p.m_BtnNext.PerformClick()),
				On<FormatSymbologySelectionDlg>(p => p.m_BtnNext.PerformClick()),
				On<CodeLengthSelectionDlg>(p => p.m_BtnNext.PerformClick()),
				On<DataSelectionDlg>(p => { Get<TextBox>(p, "m_TxtBxCurrSeq").Text = "{F1}"; p.m_BtnNext.PerformClick(); }),
				On<FormDataFormatter>(f => { Get<RadioButton>(f, "m_pRadioBtnDFRequired").Checked = true; Click(f, "button9"); }));
			// Sends the changed values to the scanner, and the query then returns each value with
			// \x06.
			Get<MenuItem>(pMain, "mnuItemConfWriteSettings").PerformClick();
			Assert.Equal(new string[] { "SUFBK26A58\x06", "DFMBK30099739999F1\x06", "DFM_EN4\x06" },
				DeviceHandler.FromInterface(Module1.GetDeviceInterface()).SendMenuCommand("SUFBK2?;DFMBK3?;DFM_EN?", '.'));
			// Connecting again re-reads the settings from the scanner, so the rows read next come
			// from the device.
			Get<MenuItem>(pMain, "m_mnuScnDEVICE_CONNECT").PerformClick();
			Action pReadRows = () =>
			{
				TreeView pTree = Get<TreeView>(pMain, "m_trvLeftDisplay");
				// Selects the Data Edit child of node 1, whose page holds the Data Formatter...
				// button searched for below.
				foreach (TreeNode pNode in pTree.Nodes[1].Nodes)
					pTree.SelectedNode = pNode.Text == "Data Edit" ? pNode : pTree.SelectedNode;
				Button pDataFormatter = null;
				for (int i = 0; i < pMain.m_pConfMgr.m_nCountOfFormsBuilt; i++)
					foreach (Control pControl in pMain.m_pConfMgr[i].Controls)
						pDataFormatter = pControl.Text == "Data Formatter..." ? (Button)pControl : pDataFormatter;
				Drive(pDataFormatter.PerformClick, On<FormDataFormatter>(f =>
				{
					pRows = new string[] { Rows(f, "m_LstBxPrefix")[0], Rows(f, "m_pLstBxDataFormat")[0] };
					Assert.True(Get<RadioButton>(f, "m_pRadioBtnDFRequired").Checked);
					// button10 closes the formatter, so reading the rows is the only thing this
					// pass does.
					Click(f, "button10");
				}));
			};
			pReadRows();
			Assert.Equal(new string[] { "Code 128    Suffix: X", "Pri    Any Terminal    QR Code    Any length    {F1}" }, pRows);
			// the entries survive a configuration file's Save and Open
			string strFile = Path.Combine(Path.GetTempPath(), "FormatterTests.cfg");
			File.Delete(strFile);
			ImagingTests.AnswerFileDialog(strFile, 1);
			Get<MenuItem>(pMain, "m_mnuScnFileSaveAS").PerformClick();
			// The entries are cleared in memory, so any rows found after the open must come from
			// the file.
			frmApplicationWindow.m_pDevice.m_ObArrayPrefixSuffix[0].Clear();
			frmApplicationWindow.m_pDevice.m_ObArrayFormat[0].Clear();
			// Reset so the final assertion fails if the second read never ran.
			pRows = null;
			ImagingTests.AnswerFileDialog(strFile, 1);
			Get<MenuItem>(pMain, "m_mnuScnFILE_OPEN").PerformClick();
			File.Delete(strFile);
			pReadRows();
		}
		finally
		{
			// Runs even when a step fails, so the window is gone and the port is free for the next
			// test.
			pMain.Dispose();
			DeviceHandler.Disconnect();
		}
		Assert.Equal(new string[] { "Code 128    Suffix: X", "Pri    Any Terminal    QR Code    Any length    {F1}" }, pRows);
	}
}
