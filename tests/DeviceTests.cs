/*
 * These tests cover the main window's device handling: connecting and the identity it shows,
 * reconnecting, cancelling, disconnecting, trigger reads, hold power, interface selection and
 * choosing an offline model. They also check the model list, the data file reader and the
 * scanner's raw answers to menu commands. OnDialog, Get and Connect are shared with the other test
 * classes: OnDialog answers a dialog from a timer that ticks inside the dialog's own message loop,
 * Get reads frmApplicationWindow fields by name, and Connect builds a shown window and clicks
 * Device > Connect. Dispose ends any connection a test left open.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using EZConfig;
using Xunit;

public class DeviceTests : IDisposable
{
	public void Dispose()
	{
		DeviceHandler.Disconnect();
	}

	/// <summary>
	/// Runs f_pAction on the first shown dialog that f_pMatch accepts, from the returned timer of
	/// this thread.
	/// </summary>
	internal static Timer OnDialog(Func<Form, bool> f_pMatch, Action<Form> f_pAction)
	{
		Timer pTimer = new Timer();
		pTimer.Interval = 100;
		// The timer ticks on this thread's message loop, which a modal dialog keeps running, so it
		// must be started before the step that opens the dialog.
		pTimer.Tick += delegate
		{
			foreach (Form pForm in Application.OpenForms)
				if (pForm.Visible && !(pForm is frmApplicationWindow) && f_pMatch(pForm))
				{
					// Stopped before the action so that a dialog opened or closed by the action is
					// not handled again; if nothing matches, the timer keeps ticking until
					// disposed.
					pTimer.Stop();
					f_pAction(pForm);
					return;
				}
		};
		pTimer.Start();
		return pTimer;
	}

	internal static T Get<T>(object f_pObject, string f_strField)
	{
		// The field is always looked up on frmApplicationWindow whatever f_pObject is; static
		// fields are found too, and for them f_pObject is not used.
		return (T)typeof(frmApplicationWindow).GetField(f_strField, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static).GetValue(f_pObject);
	}

	private static void Click(frmApplicationWindow f_pMain, string f_strItem)
	{
		Get<MenuItem>(f_pMain, f_strItem).PerformClick();
	}

	/// <summary>
	/// A shown main window, after Device > Connect on f_strPort at 115200 baud as if applied in the
	/// port settings (without storing them).
	/// </summary>
	internal static frmApplicationWindow Connect(string f_strPort)
	{
		frmApplicationWindow.m_ImagingView = null;	// an earlier test's window made it
		frmApplicationWindow pMain = new frmApplicationWindow();
		pMain.Show();
		ComboBox pPorts = Get<ComboBox>(pMain, "ID_PORTNUMBERCombo");
		// The port is added when missing, and the settings take its position in the list as their
		// port number.
		if (!pPorts.Items.Contains(f_strPort))
			pPorts.Items.Add(f_strPort);
		FieldInfo pField = typeof(frmApplicationWindow).GetField("m_PortSettingConfigComm", BindingFlags.NonPublic | BindingFlags.Instance);
		// The settings object is read, changed and written back, which matters if the field holds
		// a struct, because GetValue then returns a boxed copy.
		object pSettings = pField.GetValue(pMain);
		pSettings.GetType().GetField("nPortNumber").SetValue(pSettings, pPorts.Items.IndexOf(f_strPort));
		pSettings.GetType().GetField("nBaudRate").SetValue(pSettings, 9);
		pField.SetValue(pMain, pSettings);
		Click(pMain, "m_mnuScnDEVICE_CONNECT");
		return pMain;
	}

	private static string Text(frmApplicationWindow f_pMain, string f_strField)
	{
		return Get<TextBox>(f_pMain, f_strField).Text;
	}

	[Fact]
	public void ConnectShowsTheScannersIdentity()
	{
		using (frmApplicationWindow pMain = Connect("COM1"))
		{
			Assert.Equal("MX-310B1", Text(pMain, "m_pLblModelNumber_Text"));
			Assert.Equal("31204790-12", Text(pMain, "m_pLblFirmwareRevision_Text"));
			Assert.Equal("MX310-2.04", Text(pMain, "m_pLblFirmwareSoftware_Text"));
			Assert.Equal("SB0123456789", Text(pMain, "m_pLblSerialNumber_Text"));
			Assert.IsType<MatrixRFBaseDevice>(frmApplicationWindow.m_pDevice);
			Assert.True(Module1.g_bDeviceStatus);
			Assert.True(Get<MenuItem>(pMain, "m_mnuScnDEVICE_DISCONNECT").Enabled);
			Device pDevice = frmApplicationWindow.m_pDevice;
			ToolBar pToolBar = Get<ToolBar>(pMain, "m_TBScn");
			// OnButtonClick is protected, so the toolbar's Connect button is pressed through
			// reflection; it replaces m_pDevice with a new object.
			typeof(ToolBar).GetMethod("OnButtonClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(pToolBar,
				new object[] { new ToolBarButtonClickEventArgs(Get<ToolBarButton>(pMain, "m_TBScnCONNECT")) });
			Assert.NotSame(pDevice, frmApplicationWindow.m_pDevice);
			Assert.Equal("MX-310B1", Text(pMain, "m_pLblModelNumber_Text"));
		}
	}

	[Fact]
	public void ConnectOnAnotherPortReportsNoDevice()
	{
		bool bReported = false;
		// No scanner answers on COM2, so the window should report it in a message box, which is
		// closed here.
		OnDialog(pForm => pForm.GetType().Name.Contains("MessageBox"), pForm => { bReported = true; pForm.Close(); });
		using (frmApplicationWindow pMain = Connect("COM2"))
		{
			Assert.True(bReported);
			Assert.False(Module1.g_bDeviceStatus);
			Assert.Equal("", Text(pMain, "m_pLblModelNumber_Text"));
		}
	}

	[Fact]
	public void EscapeCancelsConnect()
	{
		bool bReported = false;
		// Escape is sent to the connect progress form as soon as it shows.
		OnDialog(pForm => pForm is FormConfigureProgressBar, pForm =>
			typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(pForm, new object[] { new KeyEventArgs(Keys.Escape) }));
		// This watcher catches a message box that should not appear; it is disposed once Connect
		// returns so it cannot answer a later test's box.
		Timer pMessageWatch = OnDialog(pMessage => pMessage.GetType().Name.Contains("MessageBox"), pMessage => { bReported = true; pMessage.Close(); });
		Stopwatch pWatch = Stopwatch.StartNew();
		using (frmApplicationWindow pMain = Connect("COM2"))
		{
			pMessageWatch.Dispose();
			// Finishing under one answer timeout shows that Escape stopped the wait instead of
			// letting it run out.
			Assert.True(pWatch.ElapsedMilliseconds < DeviceHandler.m_nAnswerTimeout);
			Assert.False(bReported);
			Assert.False(Module1.g_bDeviceStatus);
		}
	}

	[Fact]
	public unsafe void DisconnectClearsThePanel()
	{
		using (frmApplicationWindow pMain = Connect("COM1"))
		{
			Click(pMain, "m_mnuScnDEVICE_DISCONNECT");
			Assert.Equal("", Text(pMain, "m_pLblModelNumber_Text"));
			Assert.Equal("", Text(pMain, "m_pLblSerialNumber_Text"));
			Assert.False(Module1.g_bDeviceStatus);
			// A handle of 0 means the interface no longer holds an open port.
			Assert.Equal(0, Module1.GetDeviceInterface()->m_nHandle);
			Assert.False(Get<MenuItem>(pMain, "m_mnuScnDEVICE_DISCONNECT").Enabled);
		}
	}

	/// <summary>
	/// Device > Trigger On, then the data received until the scan data window's receiver ran.
	/// </summary>
	private static string Trigger(frmApplicationWindow f_pMain)
	{
		string strData = null;
		// The receiver copies the received data into strData; it is cleared again before returning
		// so later tests run without it.
		frmApplicationWindow.m_pDelegate = () => strData = frmApplicationWindow.m_pStrDeviceData;
		Click(f_pMain, "m_mnuScnDEVICE_TRIGGERON");
		// Polls at most 200 times with 10 ms waits, about two seconds, pumping messages so the
		// receiver can run; null is returned if no data came.
		for (int i = 0; i < 200 && strData == null; i++)
		{
			Application.DoEvents();
			System.Threading.Thread.Sleep(10);
		}
		frmApplicationWindow.m_pDelegate = null;
		return strData;
	}

	[Fact]
	public void TriggerOnDeliversTheNextFieldOfViewLine()
	{
		string[] strarrFieldOfView = File.ReadAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "fieldofview.txt"));
		using (frmApplicationWindow pMain = Connect("COM1"))
		{
			string strFirst = Trigger(pMain);
			int nLine = Array.IndexOf(strarrFieldOfView, strFirst.TrimEnd());
			Assert.True(nLine >= 0);
			Click(pMain, "m_mnuScnDEVICE_TRIGGERON");
			Assert.Equal(strarrFieldOfView[(nLine + 1) % strarrFieldOfView.Length] + "\r\n", Trigger(pMain));
		}
	}

	[Fact]
	public unsafe void HoldPowerReachesTheScanner()
	{
		using (frmApplicationWindow pMain = Connect("COM1"))
		{
			DeviceHandler pHandler = DeviceHandler.FromInterface(Module1.GetDeviceInterface());
			Click(pMain, "m_mnuScnDEVICE_HOLDPOWER");
			// Each click toggles hold power, so the scanner reads 1 after the first click and 0
			// after the second.
			Assert.Equal("PWRHLD1\x06", pHandler.SendMenuCommand("PWRHLD?", '.')[0]);
			Click(pMain, "m_mnuScnDEVICE_HOLDPOWER");
			Assert.Equal("PWRHLD0\x06", pHandler.SendMenuCommand("PWRHLD?", '.')[0]);
		}
	}

	[Fact]
	public void StopReaderReleasesTheTrigger()
	{
		using (frmApplicationWindow pMain = Connect("COM1"))
		{
			Assert.NotNull(Trigger(pMain));
			Click(pMain, "m_mnuScnStopReader");
			Assert.False(Get<MenuItem>(pMain, "m_mnuScnDEVICE_TRIGGERON").Checked);
			Assert.NotNull(Trigger(pMain));
		}
	}

	[Fact]
	public void SelectDeviceTakesTheChosenModel()
	{
		using (frmApplicationWindow pMain = new frmApplicationWindow())
		{
			pMain.Show();
			// The device selection dialog is recognized by having three controls with a ListBox
			// first; the first model is chosen and accepted.
			OnDialog(pForm => pForm.Controls.Count == 3 && pForm.Controls[0] is ListBox, pForm =>
			{
				((ListBox)pForm.Controls[0]).SelectedIndex = 0;
				((Button)pForm.AcceptButton).PerformClick();
			});
			Click(pMain, "m_mnuScnDEVICE_SELECT");
			Assert.IsType<Device>(frmApplicationWindow.m_pDevice);
			Assert.True(frmApplicationWindow.m_pDevice.m_pDeviceName.IsOffline());
			Assert.Equal("LS-100??", Text(pMain, "m_pLblModelNumber_Text"));
		}
	}

	[Fact]
	public unsafe void InterfaceSelectSwitchesAutomaticDetection()
	{
		using (frmApplicationWindow pMain = Connect("COM1"))
		{
			StatusBarPanel pPanel = Get<StatusBarPanel>(pMain, "m_panelInterfaceConfigStatus");
			Assert.Equal("Interface: automatic", pPanel.Text);
			Click(pMain, "m_mnuScnDEVICE_INTERFACE_SELECT");
			Assert.Equal("Interface: fixed", pPanel.Text);
			DeviceHandler pHandler = DeviceHandler.FromInterface(Module1.GetDeviceInterface());
			// Fixed interface selection writes CBLSNS0 to the scanner; GetValue strips the command
			// and status byte from the answer.
			Assert.Equal("0", DeviceHandler.GetValue(pHandler.SendMenuCommand("CBLSNS?", '.')[0]));
			Click(pMain, "m_mnuScnDEVICE_INTERFACE_SELECT");
			Assert.Equal("Interface: automatic", pPanel.Text);
		}
	}

	[Fact]
	public void DeviceListGivesEachModelItsClass()
	{
		string strIdentity = "Product ID: LS-10042\r\nRevision: 3";
		// The model is parsed from the "Product ID:" line; LS-10042 maps to a linear base Device
		// with Linear.txt settings, IM-20001 to ImageDevice.
		DeviceName pName = new DeviceName(ref strIdentity);
		Assert.True(pName.IsDeviceLinear());
		Assert.Equal(typeof(Device), pName.GetDeviceRuntimeClass());
		Assert.Equal("Linear.txt", pName.GetDeviceInfo("Settings"));
		strIdentity = "Product ID: IM-20001";
		Assert.Equal(typeof(ImageDevice), new DeviceName(ref strIdentity).GetDeviceRuntimeClass());
	}

	[Fact]
	public void DataFileReadsEveryTitledColumn()
	{
		ArrayList pTitles = new ArrayList();
		foreach (string strTitle in new string[] { "ProductID", "DeviceID", "Linear", "Class", "Tables", "Settings", "Name" })
			pTitles.Add(strTitle);
		// Columns are picked by their titles and split at "|"; rows are counted from 0, so with 4
		// entries row 4 does not exist.
		MatrixDeviceDataFile pFile = new MatrixDeviceDataFile(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "Devices.txt"), pTitles, "|");
		ArrayList pRow = new ArrayList();
		Assert.True(pFile.GetRow(1, ref pRow));
		Assert.Equal(new object[] { "IM-200??", "2", "0", "ImageDevice", "1", "Imager.txt", "IM-200 Area Imager" }, pRow.ToArray());
		Assert.Equal(4, pFile.GetNumTableEntries());
		Assert.False(pFile.GetRow(4, ref pRow));
	}

	[Fact]
	public unsafe void MenuCommandsAreAnsweredDoneUnknownOrOutOfRange()
	{
		DeviceHandler.Connect("COM1", 115200);
		DeviceHandler pHandler = DeviceHandler.FromInterface(Module1.GetDeviceInterface());
		// The "#1" prefix carries through the rest of this batch, so PRE_EN? answers table 1's 0.
		// Status bytes: 0x06 accepted, 0x05 unknown command, 0x15 out of range; TERMID* lists the
		// allowed values.
		string[] strarrAnswers = pHandler.SendMenuCommand("#1PRE_EN0;XYZXYZ1;PRE_EN7;PRE_EN?;TERMID*", '!');
		Assert.Equal(new string[] { "PRE_EN0\x06", "XYZXYZ1\x05", "PRE_EN7\x15", "PRE_EN0\x06", "TERMID000,001,002,003\x06" }, strarrAnswers);
		// A new batch without the prefix reads table 0, which still holds 1.
		Assert.Equal("1", DeviceHandler.GetValue(pHandler.SendMenuCommand("PRE_EN?", '.')[0]));
	}
}
