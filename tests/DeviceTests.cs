using System;
using System.Collections;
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
	/// Runs f_pAction on the first open form of type T once it shows, from a timer of this thread.
	/// </summary>
	internal static void OnDialog<T>(Action<T> f_pAction) where T : Form
	{
		Timer pTimer = new Timer();
		pTimer.Interval = 100;
		pTimer.Tick += delegate
		{
			foreach (Form pForm in Application.OpenForms)
				if (pForm is T && pForm.Visible)
				{
					pTimer.Stop();
					f_pAction((T)pForm);
					return;
				}
		};
		pTimer.Start();
	}

	[Fact]
	public void ScannerIdentityNamesItsModelAndDeviceClass()
	{
		string strIdentity = DeviceHandler.Connect("COM1", 115200);
		DeviceName pName = new DeviceName(ref strIdentity);
		Assert.Equal("MX-310B1", pName.GetProductName());
		Assert.Equal("31204790", pName.GetBaseNumberString());
		Assert.Equal(12u, pName.GetRevNumber());
		Assert.Equal("SB0123456789", pName.GetDeviceInfo("Serial Number"));
		Assert.Equal(3, pName.GetDeviceIndex());
		Assert.False(pName.IsDeviceLinear());
		Assert.Equal(typeof(MatrixRFBaseDevice), pName.GetDeviceRuntimeClass());
	}

	[Fact]
	public void DeviceListGivesEachModelItsClass()
	{
		string strIdentity = "Product ID: LS-10042\r\nRevision: 3";
		DeviceName pName = new DeviceName(ref strIdentity);
		Assert.True(pName.IsDeviceLinear());
		Assert.Equal(typeof(Device), pName.GetDeviceRuntimeClass());
		Assert.Equal("Linear.txt", pName.GetDeviceInfo("Settings"));
		strIdentity = "Product ID: IM-20001";
		Assert.Equal(typeof(ImageDevice), new DeviceName(ref strIdentity).GetDeviceRuntimeClass());
	}

	[Fact]
	public void UnknownModelIsChosenByTheUser()
	{
		string strIdentity = "Product ID: ZZ-999\r\nRevision: 999";
		DeviceName pName = new DeviceName(ref strIdentity);
		Assert.False(pName.IsValid());
		OnDialog<Form>(pForm =>
		{
			ListBox pList = (ListBox)pForm.Controls[0];
			pList.SelectedIndex = 2;
			((Button)pForm.AcceptButton).PerformClick();
		});
		Assert.Equal(typeof(MatrixDevice), pName.GetDeviceRuntimeClass());
		Assert.True(pName.IsOffline());
		Assert.Equal(2, pName.GetDeviceIndex());
	}

	[Fact]
	public void DataFileReadsEveryTitledColumn()
	{
		ArrayList pTitles = new ArrayList();
		foreach (string strTitle in new string[] { "ProductID", "DeviceID", "Linear", "Class", "Tables", "Settings", "Name" })
			pTitles.Add(strTitle);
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
		string[] strarrAnswers = pHandler.SendMenuCommand("#1PRE_EN0;XYZXYZ1;PRE_EN7;PRE_EN?;TERMID*", '!');
		Assert.Equal(new string[] { "PRE_EN0\x06", "XYZXYZ1\x05", "PRE_EN7\x15", "PRE_EN0\x06", "TERMID000,001,002\x06" }, strarrAnswers);
		Assert.Equal("1", DeviceHandler.GetValue(pHandler.SendMenuCommand("PRE_EN?", '.')[0]));
	}

	[Fact]
	public unsafe void NoScannerAnswersOnAnotherPort()
	{
		Assert.Null(DeviceHandler.Connect("COM2", 115200));
		Assert.Null(DeviceHandler.Connect("COM1", 9600));
		Assert.Equal(0, Module1.GetDeviceInterface()->m_nHandle);
	}
}
