/*
 * Checks the symbology priority wizard from end to end: priority settings are read on connect,
 * edited in the wizard, written to the scanner and read back. Connect sets the device's values
 * through ConfigureTests.ConnectAtDefaults and keeps the window it returns. Dispose frees that
 * window and then disconnects the device handler. InWizard arms a handler for the modal wizard
 * before ClickWizardButton opens it, and passes a snapshot of the three lists as shown. Move and
 * Field drive the wizard's private lists and buttons, and CurrentValue reads a setting as the
 * device object now holds it.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Windows.Forms;
using EZConfig;
using Xunit;

public class SymbologyPriorityTests : IDisposable
{
	private frmApplicationWindow m_pMain;

	public void Dispose()
	{
		if (m_pMain != null)
			m_pMain.Dispose();
		DeviceHandler.Disconnect();
	}

	private static T Field<T>(Form f_pWizard, string f_strName)
	{
		// Fields are looked up on frmSymbologyPriority itself, so the form passed must be that
		// wizard.
		return (T)typeof(frmSymbologyPriority).GetField(f_strName, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f_pWizard);
	}

	/// <summary>
	/// The stand-in's values restored to defaults, then set by the menu message; then the main
	/// window connects to it through Device > Connect.
	/// </summary>
	private void Connect(string f_strCommands)
	{
		m_pMain = ConfigureTests.ConnectAtDefaults(f_strCommands);
	}

	private static string CurrentValue(string f_strCmd)
	{
		// Returns the first setting with a matching command, or null when none has it.
		foreach (DeviceSetting pSetting in frmApplicationWindow.m_pDevice.m_ObArraySettings)
			if (pSetting.m_strCmd == f_strCmd)
				return pSetting.GetCurrentValue(frmApplicationWindow.m_pDevice);
		return null;
	}

	/// <summary>Clicks the configure page button that opens the wizard, on its page.</summary>
	private void ClickWizardButton()
	{
		// Searches every built configure page for the button tagged PRIOCMD. It selects the tree
		// node at the same index first, so that page is showing, then clicks.
		for (int i = 0; i < m_pMain.m_pConfMgr.m_nCountOfFormsBuilt; i++)
			foreach (Control pControl in m_pMain.m_pConfMgr[i].Controls)
				if (pControl is Button && pControl.Tag is ControlInfo && ((ControlInfo)pControl.Tag).m_strButtonType == "PRIOCMD")
				{
					DeviceTests.Get<TreeView>(m_pMain, "m_trvLeftDisplay").SelectedNode = DeviceTests.Get<TreeNode[]>(m_pMain, "m_arrTreeNodes")[i];
					((Button)pControl).PerformClick();
					return;
				}
	}

	/// <summary>
	/// Runs f_pAction on the wizard once its modal loop shows it, with the items of its lists
	/// (all symbologies, preferred, low priority) as they were when it showed.
	/// </summary>
	private static void InWizard(Action<Form, ArrayList[]> f_pAction)
	{
		DeviceTests.OnDialog(pForm => pForm is frmSymbologyPriority, pForm => f_pAction(pForm, new ArrayList[] { Items(pForm, "m_lstSymbologies"),
			Items(pForm, "m_lstPreferred"), Items(pForm, "m_lstLowPriority") }));
	}

	private static ArrayList Items(Form f_pWizard, string f_strList)
	{
		// The items are copied, so later moves in the wizard do not change the snapshot.
		return new ArrayList(Field<ListBox>(f_pWizard, f_strList).Items);
	}

	/// <summary>Selects the item in one of the wizard's lists and clicks a button.</summary>
	private static void Move(Form f_pWizard, string f_strList, string f_strItem, string f_strButton)
	{
		Field<ListBox>(f_pWizard, f_strList).SelectedItem = f_strItem;
		Field<Button>(f_pWizard, f_strButton).PerformClick();
	}

	[Fact]
	public void ConnectKeepsTheScannersPriority()
	{
		Connect("PRISYM7A6A;PRILOW63");
		PreferedSymbology pPriority = m_pMain.m_pPreferedSymbology;
		// The values set before connecting come back as the window's symbology, preferred index,
		// low-priority and command lists.
		Assert.Equal(new object[] { "Aztec", "Code 128" }, pPriority.m_arrSymbologyList.ToArray());
		Assert.Equal(new object[] { 1, 2 }, pPriority.m_arrPreferredIndex.ToArray());
		Assert.Equal(new object[] { "UPC-A" }, pPriority.m_arrLowPrioSelectedItems.ToArray());
		Assert.Equal(new object[] { "PRISYM7A6A", "PRILOW63" }, pPriority.m_arrCommandList.ToArray());
	}

	[Fact]
	public void ChoiceInTheWizardIsWrittenToTheScannerAndShownOnReopening()
	{
		Connect("");
		InWizard(delegate(Form pWizard, ArrayList[] pLists)
		{
			Move(pWizard, "m_lstSymbologies", "Code 128 (j)", "m_btnAddPreferred");
			Move(pWizard, "m_lstSymbologies", "QR Code (s)", "m_btnAddPreferred");
			// Up moves the selected QR Code above Code 128, so QR Code comes first when the wizard
			// reopens.
			Field<Button>(pWizard, "m_btnUp").PerformClick();
			Move(pWizard, "m_lstSymbologies", "UPC-A (c)", "m_btnAddLowPriority");
			Field<Button>(pWizard, "m_btnOK").PerformClick();
		});
		ToolBar pToolBar = DeviceTests.Get<ToolBar>(m_pMain, "m_TBScn");
		// The button at index 12 is clicked before Write Settings. The values are then queried
		// from the scanner directly.
		typeof(ToolBar).GetMethod("OnButtonClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(pToolBar,
			new object[] { new ToolBarButtonClickEventArgs(pToolBar.Buttons[12]) });
		DeviceTests.Get<MenuItem>(m_pMain, "mnuItemConfWriteSettings").PerformClick();
		// \x06 is the ASCII ACK ending each reply.
		Assert.Equal("PRISYM736A\x06", ConfigureTests.SendToScanner("PRISYM?", '.'));
		Assert.Equal("PRILOW63\x06", ConfigureTests.SendToScanner("PRILOW?", '.'));
		// Connecting again reloads the settings, so the reopened wizard shows what the scanner now
		// holds.
		DeviceTests.Get<MenuItem>(m_pMain, "m_mnuScnDEVICE_CONNECT").PerformClick();
		ArrayList[] pShown = null;
		InWizard(delegate(Form pWizard, ArrayList[] pLists)
		{
			pShown = pLists;
			pWizard.Close();
		});
		ClickWizardButton();
		Assert.Equal(new object[] { "Aztec (z)" }, pShown[0].ToArray());
		Assert.Equal(new object[] { "QR Code (s)", "Code 128 (j)" }, pShown[1].ToArray());
		Assert.Equal(new object[] { "UPC-A (c)" }, pShown[2].ToArray());
	}

	[Fact]
	public void CancelLeavesTheChoiceUnchanged()
	{
		Connect("PRISYM6A");
		// With this flag set, items carry hex codes such as (6A) instead of the letters seen in
		// the other test.
		frmApplicationWindow.m_pDevice.m_bNewCodeIdSupport = true;
		ArrayList[] pMoved = null;
		InWizard(delegate(Form pWizard, ArrayList[] pLists)
		{
			Move(pWizard, "m_lstPreferred", "Code 128 (6A)", "m_btnRemovePreferred");
			Move(pWizard, "m_lstSymbologies", "Aztec (7A)", "m_btnAddLowPriority");
			pMoved = new ArrayList[] { Items(pWizard, "m_lstSymbologies"), Items(pWizard, "m_lstLowPriority") };
			Field<Button>(pWizard, "m_btnCancel").PerformClick();
		});
		// The snapshot was taken before Cancel. Afterwards, the window's lists and the device
		// values must still be those set on connect.
		ClickWizardButton();
		Assert.Equal(new object[] { "QR Code (73)", "Code 128 (6A)", "UPC-A (63)" }, pMoved[0].ToArray());
		Assert.Equal(new object[] { "Aztec (7A)" }, pMoved[1].ToArray());
		Assert.Equal(new object[] { "Code 128" }, m_pMain.m_pPreferedSymbology.m_arrSymbologyList.ToArray());
		Assert.Empty(m_pMain.m_pPreferedSymbology.m_arrLowPrioSelectedItems);
		Assert.Equal("6A", CurrentValue("PRISYM"));
		Assert.Equal("", CurrentValue("PRILOW"));
	}
}
