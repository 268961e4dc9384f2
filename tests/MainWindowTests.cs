/*
 * Drives the main window through its private menu items, toolbar, tree and panels, and checks the
 * state each action leaves. xUnit builds a new class instance per test, so each test gets a fresh
 * shown window, and Dispose frees it unless the test already did. Field and Get read members by
 * name through reflection. Click and ClickToolbar fire them as a user would, and Raise calls a
 * control's protected On-method so its event handlers run without real input. WhenShown arms a
 * timer before a call that opens a modal dialog, so the test can act inside that dialog's own
 * message loop.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using EZConfig;
using Xunit;

public class MainWindowTests : IDisposable
{
	/// <summary>
	/// Window under test, shown in the constructor so layout, visibility and activation behave as
	/// on screen.
	/// </summary>
	private readonly frmApplicationWindow m_pMain;

	public MainWindowTests()
	{
		frmApplicationWindow.m_ImagingView = null;	// an earlier test's window made it
		m_pMain = new frmApplicationWindow();
		m_pMain.Show();
	}

	public void Dispose()
	{
		// Tests such as FileExitClosesWindowOutsideScanModule dispose the window themselves, so
		// the check avoids a second Dispose.
		if (!m_pMain.IsDisposed)
			m_pMain.Dispose();
	}

	private static T Field<T>(object f_pObject, string f_strName)
	{
		// Searches the runtime type for an instance or static field of any visibility. A misspelt
		// name makes GetField return null, so the test fails here with a NullReferenceException.
		return (T)f_pObject.GetType().GetField(f_strName, BindingFlags.NonPublic | BindingFlags.Public
			| BindingFlags.Instance | BindingFlags.Static).GetValue(f_pObject);
	}

	private T Get<T>(string f_strName)
	{
		return Field<T>(m_pMain, f_strName);
	}

	private void Click(string f_strMenuItem)
	{
		// PerformClick runs the item's Click handlers without opening the menu.
		Get<MenuItem>(f_strMenuItem).PerformClick();
	}

	private static void Raise(Control f_pControl, string f_strEvent, EventArgs f_pArgs)
	{
		// Builds the protected handler name from the event name, so "ButtonClick" gives
		// OnButtonClick, and invokes it with the one argument, so subscribers run as for real
		// input.
		f_pControl.GetType().GetMethod("On" + f_strEvent, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f_pControl, new object[] { f_pArgs });
	}

	private void ClickToolbar(int f_nButton)
	{
		// ToolBar buttons have no PerformClick, so a click is made by raising ButtonClick with the
		// button at the given index in Buttons order.
		ToolBar pToolBar = Get<ToolBar>("m_TBScn");
		Raise(pToolBar, "ButtonClick", new ToolBarButtonClickEventArgs(pToolBar.Buttons[f_nButton]));
	}

	/// <summary>Runs f_pAction on the first open form of type T once a modal loop shows it.</summary>
	private static void WhenShown<T>(Action<T> f_pAction) where T : Form
	{
		// A Windows Forms timer ticks on the UI thread, so it still fires inside the nested loop
		// of ShowDialog while the caller is blocked in it.
		System.Windows.Forms.Timer pTimer = new System.Windows.Forms.Timer();
		pTimer.Interval = 300;
		pTimer.Tick += delegate
		{
			foreach (Form pForm in Application.OpenForms)
			{
				if (pForm is T && pForm.Visible)
				{
					// Stopping before the action means a dialog that stays open while the action
					// runs is not handled a second time on the next tick.
					pTimer.Stop();
					f_pAction((T)pForm);
					return;
				}
			}
		};
		pTimer.Start();
	}

	[Fact]
	public void TreeSelectionSwitchesModule()
	{
		TreeView pTree = Get<TreeView>("m_trvLeftDisplay");
		// Node 2 switches to the imaging view and node 0 back to the scan module, as the
		// assertions show, each swapping which panels, menu items and toolbar buttons are visible.
		pTree.SelectedNode = pTree.Nodes[2];
		Assert.Equal(frmApplicationWindow.CurrentSelection.IMAGING_VIEW, frmApplicationWindow.m_CurrentNode);
		Assert.False(Module1.g_bScanModule);
		Assert.True(Get<Panel>("m_pImageSettings").Visible);
		Assert.True(Get<MenuItem>("mnuViewImageSettings").Visible);
		Assert.False(Get<MenuItem>("m_mnuScnEdit_MODIFY").Visible);
		Assert.True(Get<ToolBarButton>("m_TBSpotMagnify").Visible);
		// m_frmData is static on the window class, so its visibility is read there and not through
		// the window instance.
		Assert.False(frmApplicationWindow.m_frmData.Visible);
		pTree.SelectedNode = pTree.Nodes[0];
		Assert.True(Module1.g_bScanModule);
		Assert.True(frmApplicationWindow.m_frmData.Visible);
		Assert.False(Get<Panel>("m_pImageSettings").Visible);
		Assert.True(Get<MenuItem>("m_mnuScnEdit_MODIFY").Visible);
		Assert.False(Get<ToolBarButton>("m_TBSpotMagnify").Visible);
	}

	[Fact]
	public void ViewToolbarHidesAndShowsToolbar()
	{
		// The item toggles, so the first click hides the toolbar and the second shows it again.
		Click("m_mnuScnViewToolBar");
		Assert.False(Get<ToolBar>("m_TBScn").Visible);
		Click("m_mnuScnViewToolBar");
		Assert.True(Get<ToolBar>("m_TBScn").Visible);
	}

	[Fact]
	public void PortSettingsFollowMenusToolbarAndCloseButton()
	{
		Panel pPanel = Get<Panel>("m_pnlPortSettings");
		MenuItem pView = Get<MenuItem>("m_mnuScnViewPortSettings");
		MenuItem pComm = Get<MenuItem>("m_mnuScnCOMMUNICATIONS_PORTSETTINGS");
		// The panel, both menu checks and the toolbar button's pushed state must stay in step
		// whichever control opens or closes the panel.
		Click("m_mnuScnViewPortSettings");
		Assert.True(pPanel.Visible && pView.Checked && pComm.Checked && Get<ToolBarButton>("m_TBScnCommPort").Pushed);
		// The button at index 17 closes the open panel, as the assertion after it checks.
		ClickToolbar(17);
		Assert.False(pPanel.Visible || pView.Checked || pComm.Checked);
		Click("m_mnuScnCOMMUNICATIONS_PORTSETTINGS");
		Assert.True(pPanel.Visible);
		Get<Button>("m_pBtnPortSettingClose").PerformClick();
		Assert.False(pPanel.Visible || pView.Checked || pComm.Checked);
		// the download window shows and hides the panel directly
		pPanel.Visible = true;
		// Setting Visible alone updates both checks, so the checks follow the panel's own
		// visibility and not only the menu and toolbar handlers.
		Assert.True(pView.Checked && pComm.Checked);
		pPanel.Visible = false;
		Assert.False(pView.Checked || pComm.Checked);
		// After a direct hide, the menu item must reopen the panel; a check left set would make
		// this click toggle the panel off instead.
		Click("m_mnuScnViewPortSettings");
		Assert.True(pPanel.Visible);
	}

	[Fact]
	public void FunctionExplorerShowsClosedDockBar()
	{
		Button pClose = Get<Button>("m_btnCloseDockBar");
		// The close button's centre must lie inside the dock bar's client width, or a user could
		// not reach it.
		Assert.InRange(pClose.Left + pClose.Width / 2, 0, Get<Panel>("m_pnlLeftDockBar").ClientSize.Width);
		pClose.PerformClick();
		Assert.False(Get<Panel>("m_pnlLeftDockBar").Visible);
		Click("m_mnuScnFunExplorer");
		Assert.True(Get<Panel>("m_pnlLeftDockBar").Visible);
	}

	[Fact]
	public void RestoreDefaultLayoutRedocksPanels()
	{
		Panel pLeft = Get<Panel>("m_pnlLeftDockBar");
		// Undocking and moving the left bar, then closing it and opening port settings, gives
		// Restore Default something to undo on every count asserted below.
		pLeft.Dock = DockStyle.None;
		pLeft.Left = 300;
		Get<Button>("m_btnCloseDockBar").PerformClick();
		Click("m_mnuScnViewPortSettings");
		Click("mnuViewRestoreDefault");
		Assert.True(pLeft.Visible);
		Assert.Equal(DockStyle.Left, pLeft.Dock);
		Assert.Equal(0, pLeft.Left);
		Assert.False(Get<Panel>("m_pnlPortSettings").Visible || Get<MenuItem>("m_mnuScnViewPortSettings").Checked);
	}

	[Fact]
	public void DraggedPanelDocksAtNearEdge()
	{
		// With the window moved to x 100, screen and client positions differ, so a mix-up between
		// them would change where the panel docks.
		m_pMain.Left = 100;
		Panel pPanel = Get<Panel>("m_pnlPortSettings");
		Click("m_mnuScnViewPortSettings");
		// Pressing the left button at (50,10) in the panel starts a drag, which undocks the panel
		// at once.
		Raise(pPanel, "MouseDown", new MouseEventArgs(MouseButtons.Left, 1, 50, 10, 0));
		Assert.Equal(DockStyle.None, pPanel.Dock);
		// Mouse positions are panel-relative, so x = 52 - Left puts the pointer at client x 52.
		// With the grab point at 50, the panel's left edge lands at client x 2, near the left
		// side, so it docks Left.
		Raise(pPanel, "MouseMove", new MouseEventArgs(MouseButtons.Left, 0, 52 - pPanel.Left, 10, 0));
		Raise(pPanel, "MouseUp", new MouseEventArgs(MouseButtons.Left, 1, 52 - pPanel.Left, 10, 0));
		Assert.Equal(DockStyle.Left, pPanel.Dock);
		Raise(pPanel, "MouseDown", new MouseEventArgs(MouseButtons.Left, 1, 50, 10, 0));
		// Puts the panel's right edge 2 pixels from the window's right. For example, client width
		// 800 and panel width 200 give panel left 800 - 2 - 200 = 598 and right edge 798, so it
		// docks Right.
		int nRightEdgeX = m_pMain.ClientSize.Width - 2 - pPanel.Width - pPanel.Left + 50;
		Raise(pPanel, "MouseMove", new MouseEventArgs(MouseButtons.Left, 0, nRightEdgeX, 10, 0));
		Raise(pPanel, "MouseUp", new MouseEventArgs(MouseButtons.Left, 1, nRightEdgeX, 10, 0));
		Assert.Equal(DockStyle.Right, pPanel.Dock);
	}

	[Fact]
	public void DeviceInfoKeepsHeightOnResizeWithoutToolbar()
	{
		// Hiding the toolbar first sets the layout under test. The first resize settles the panel,
		// and only the second is compared against it.
		Click("m_mnuScnViewToolBar");
		m_pMain.Height += 10;
		int nHeight = Get<Panel>("m_pnlDeviceInfo").Height;
		m_pMain.Height += 10;
		Assert.Equal(nHeight, Get<Panel>("m_pnlDeviceInfo").Height);
	}

	[Fact]
	public void WindowMenuArrangesAndClosesChildren()
	{
		// Two plain children are enough to tell tiling (different tops, equal widths) from
		// cascading (different lefts).
		Form[] pChildren = { new Form(), new Form() };
		foreach (Form pChild in pChildren)
		{
			pChild.MdiParent = m_pMain;
			pChild.Show();
		}
		Click("m_mnuScnWINDOW_TILE");
		Assert.NotEqual(pChildren[0].Top, pChildren[1].Top);
		Assert.Equal(pChildren[0].Width, pChildren[1].Width);
		Click("m_mnuScnWINDOW_CASCADE");
		Assert.NotEqual(pChildren[0].Left, pChildren[1].Left);
		Click("m_mnuScnWINDOW_CLOSEALL");
		Assert.Single(m_pMain.MdiChildren);
	}

	[Fact]
	public void FileExitClosesWindowOutsideScanModule()
	{
		TreeView pTree = Get<TreeView>("m_trvLeftDisplay");
		// Node 3 is outside the scan module, where File > Exit disposes the window straight away.
		pTree.SelectedNode = pTree.Nodes[3];
		Click("m_mnuScnFileExit");
		Assert.True(m_pMain.IsDisposed);
	}

	[Fact]
	public void ErrorInMessageLoopIsShownAndProgramGoesOn()
	{
		frmApplicationWindow pMain = null;
		// A second window runs on its own thread with its own message loop, so an exception in
		// that loop can be watched from this thread.
		Thread pThread = new Thread(() =>
		{
			Application.ThreadException -= frmApplicationWindow.ThreadExceptionEventHandlerFunction;	// once, even after the start's
			Application.ThreadException += frmApplicationWindow.ThreadExceptionEventHandlerFunction;
			pMain = new frmApplicationWindow();
			bool bThrown = false;
			// The MDI client's first Paint throws once and later paints pass, so the handler has
			// one error to show and the loop can go on afterwards.
			System.Linq.Enumerable.First(System.Linq.Enumerable.OfType<MdiClient>(pMain.Controls)).Paint += delegate
			{
				if (!bThrown)
				{
					bThrown = true;
					throw new InvalidOperationException("boom");
				}
			};
			Application.Run(pMain);
		});
		pThread.Start();
		Form pBox = null;
		// Polls for up to 200 × 50 ms, 10 seconds, for the error box, found by its type name in
		// OpenForms.
		for (int i = 0; i < 200 && pBox == null; i++)
		{
			Thread.Sleep(50);
			foreach (Form pForm in Application.OpenForms)
				if (pForm.GetType().Name == "MessageBoxForm")
					pBox = pForm;
		}
		Assert.NotNull(pBox);
		// Forms belong to the thread that made them, so Close is sent through Invoke onto that
		// thread.
		pBox.Invoke(new MethodInvoker(pBox.Close));
		Thread.Sleep(500);
		// Half a second after the box closes, the thread and window must still be alive, showing
		// the handler returned to the loop instead of ending it.
		Assert.True(pThread.IsAlive && !pMain.IsDisposed);
		pMain.Invoke(new MethodInvoker(pMain.Close));
		// Closing the main form ends Application.Run, so the thread must finish within 10 seconds.
		Assert.True(pThread.Join(10000));
	}

	[Fact]
	public void HelpTopicsOpensHelpPage()
	{
		// GetTempFileName creates an empty file, so a length of 0 means the viewer has not run
		// yet.
		string strOut = Path.GetTempFileName();
		string strViewer = strOut + ".sh";
		// The viewer is a shell script that writes its first argument, the page it was asked to
		// open, into that file.
		File.WriteAllText(strViewer, "#!/bin/sh\necho \"$1\" > " + strOut + "\n");
		System.Diagnostics.Process.Start("chmod", "+x " + strViewer).WaitForExit();
		// Help Topics launches the program this variable names, so the path it passes is captured.
		Environment.SetEnvironmentVariable("MONO_HELP_VIEWER", strViewer);
		Click("m_mnuScnHELP_TOPICS");
		// Waits up to 100 × 50 ms for the script to write.
		for (int i = 0; i < 100 && new FileInfo(strOut).Length == 0; i++)
			Thread.Sleep(50);
		// The trimmed argument must name a help page that exists on disk.
		Assert.True(File.Exists(File.ReadAllText(strOut).Trim()));
		// Button 19 is clicked with the same viewer set; only that it returns without throwing is
		// checked.
		ClickToolbar(19);
	}

	[Fact]
	public void ToolbarAboutShowsAboutBox()
	{
		bool bShown = false;
		// The About box is modal, so OK must be pressed from the timer, or ClickToolbar would
		// never return.
		WhenShown<AboutDlg>(pAbout => { bShown = true; pAbout.m_btnOK.PerformClick(); });
		ClickToolbar(20);
		Assert.True(bShown);
	}

	[Fact]
	public void StatusBarCopyPutsCommandOnClipboard()
	{
		// The copy item puts this panel's text on the clipboard unchanged.
		Get<StatusBarPanel>("m_panel7").Text = "TRGMOD3.";
		Get<MenuItem>("m_pMnuCopyCommand").PerformClick();
		Assert.Equal("TRGMOD3.", Clipboard.GetText());
	}

	[Fact]
	public void ModifyStringSetsSavesOnSaveOnly()
	{
		// The string set file belongs to the application, so its text is kept here and written
		// back in finally whatever the test does.
		string strSaved = File.ReadAllText(StringSetModifier.m_pStrFileName);
		try
		{
			WhenShown<StringSetModifier>(pDlg =>
			{
				ComboBox pSets = Field<ComboBox>(pDlg, "m_cmbStrSet");
				TextBox pF2 = Field<TextBox>(pDlg, "m_txtF2");
				// Switching to set 0 and back to 2 checks that an unsaved edit is kept per set
				// while browsing, not lost on the switch.
				pSets.SelectedIndex = 2;
				pF2.Text = "ABC";
				pSets.SelectedIndex = 0;
				pSets.SelectedIndex = 2;
				Assert.Equal("ABC", pF2.Text);
				Field<Button>(pDlg, "m_btnSave").PerformClick();
			});
			Click("m_mnuScnEdit_MODIFY");
			// Split('[')[3] is the text after the third '[', which is the third section. That is
			// set index 2, where F2 was edited.
			Assert.Contains("F2=\"ABC\"", File.ReadAllText(StringSetModifier.m_pStrFileName).Split('[')[3]);
			// Saving makes set index 2 active: the flag is 2 while the menu item named StrSet3 is
			// checked, so item names count from 1.
			Assert.Equal(2, Module1.StringCheckFlag);
			Assert.True(Get<MenuItem>("m_mnuScnStrSet3").Checked);
			Assert.EndsWith("ABC", Get<MenuItem>("m_mnuScnViewF2").Text);
			string strFile = File.ReadAllText(StringSetModifier.m_pStrFileName);
			// Cancel after editing F2 must leave the file exactly as the save left it.
			WhenShown<StringSetModifier>(pDlg => { Field<TextBox>(pDlg, "m_txtF2").Text = "XYZ"; Field<Button>(pDlg, "m_btnCancel").PerformClick(); });
			Click("m_mnuScnEdit_MODIFY");
			Assert.Equal(strFile, File.ReadAllText(StringSetModifier.m_pStrFileName));
		}
		finally
		{
			File.WriteAllText(StringSetModifier.m_pStrFileName, strSaved);
		}
	}

	[Fact]
	public void SelectStringSetListsItsStrings()
	{
		string strSaved = File.ReadAllText(StringSetModifier.m_pStrFileName);
		try
		{
			// The window reads this file when it is built, so the file is written before the
			// constructor. It holds only a fourth set, named Four, whose F5 string is HELLO.
			File.WriteAllText(StringSetModifier.m_pStrFileName, "[StringSet4]\nName=Four\nF5=\"HELLO\"\n");
			frmApplicationWindow pMain = new frmApplicationWindow();
			MenuItem pSet4 = Field<MenuItem>(pMain, "m_mnuScnStrSet4");
			Assert.Equal("Four", pSet4.Text);
			pSet4.PerformClick();
			Assert.True(pSet4.Checked);
			// StringCheckVal counts from 0, so the fourth set gives 3.
			Assert.Equal(3, pMain.StringCheckVal);
			// The third top-level menu's twelfth item lists the chosen set's strings, and its
			// entry at index 3 ends with the F5 string here.
			MenuItem pStrings = pMain.Menu.MenuItems[2].MenuItems[11];
			Assert.EndsWith("HELLO", pStrings.MenuItems[3].Text);
			pMain.Dispose();
		}
		finally
		{
			File.WriteAllText(StringSetModifier.m_pStrFileName, strSaved);
		}
	}

	[Fact]
	public void ApplyKeepsAndStoresPortSettings()
	{
		Click("m_mnuScnViewPortSettings");
		// Handshaking index 2 disables the RTS button. Index 0 puts handshaking back before the
		// baud rate changes.
		Get<ComboBox>("ID_HANDSHAKINGCombo").SelectedIndex = 2;
		Assert.False(Get<Button>("ID_RTSButton").Enabled);
		Get<ComboBox>("ID_HANDSHAKINGCombo").SelectedIndex = 0;
		Get<ComboBox>("ID_BAUDRATECombo").SelectedIndex = 5;
		Button pApply = Get<Button>("m_pBtnConfigComm");
		// A changed but unapplied setting turns Apply red, and applying clears it.
		Assert.Equal(Color.Red, pApply.BackColor);
		pApply.PerformClick();
		Assert.NotEqual(Color.Red, pApply.BackColor);
		// Baud index 5 is kept in the window's port settings and written first in the
		// comma-separated stored value.
		Assert.Equal(5, Get<frmApplicationWindow.PortSettings>("m_PortSettingConfigComm").nBaudRate);
		Assert.StartsWith("5,", CApplicationSettings.ReadSetting(@"PortSettings\Settings"));
		// Puts the stored setting back so later tests and runs start from the same value.
		CApplicationSettings.WriteSetting(@"PortSettings\Settings", "9,0,1,0,0");
	}
}
