/*
 * These tests cover the firmware download view: opening it and connecting, querying the scanner's
 * firmware, browsing for a file, downloading Intel HEX and raw files, refusing bad or incompatible
 * files, cancelling with Escape and boot mode. MakeFirmware writes test files to the temporary
 * folder, and OnForm and Download answer the message and progress forms a download shows, from a
 * timer that ticks inside their message loops. The scanner keeps firmware between tests, so
 * Dispose writes a revision 12 image back through DeviceHandler.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using EZConfig;
using Xunit;

public class DownloadTests : IDisposable
{
	private frmApplicationWindow m_pMain;

	/// <summary>
	/// The scanner stand-in keeps the firmware it took; its first revision is given back to it.
	/// </summary>
	public unsafe void Dispose()
	{
		if (m_pMain != null)
			m_pMain.Dispose();
		// The file is compressed into unmanaged memory, copied into a managed array of
		// GetCompressedSize bytes, and only then freed.
		Intel pIntel = new Intel(MakeFirmware("31204790", 12, 0, false));
		pIntel.Compress(new FormConfigureProgressBar(1, false));
		byte[] pImage = new byte[pIntel.GetCompressedSize()];
		System.Runtime.InteropServices.Marshal.Copy((IntPtr)pIntel.m_pCompressedIntel, pImage, 0, pImage.Length);
		System.Runtime.InteropServices.Marshal.FreeHGlobal((IntPtr)pIntel.m_pCompressedIntel);
		DeviceHandler.Connect("COM1", 115200);
		DeviceHandler.FromInterface(Module1.GetDeviceInterface()).WriteFirmware(pImage);
		DeviceHandler.Disconnect();
	}

	private static T Field<T>(object f_pObject, string f_strName)
	{
		// Unlike DeviceTests.Get, the field is looked up on the object's own runtime type, and
		// only instance fields are found.
		return (T)f_pObject.GetType().GetField(f_strName, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f_pObject);
	}

	/// <summary>
	/// Runs f_pAction on the first visible open form whose class is f_strClass once it shows.
	/// </summary>
	/// <returns>the timer that watches; disposing it ends the watch</returns>
	private static Timer OnForm(string f_strClass, Action<Form> f_pAction)
	{
		Timer pTimer = new Timer();
		pTimer.Interval = 50;
		pTimer.Tick += delegate
		{
			foreach (Form pForm in Application.OpenForms)
				if (pForm.GetType().Name == f_strClass && pForm.Visible)
				{
					pTimer.Stop();
					f_pAction(pForm);
					return;
				}
		};
		pTimer.Start();
		return pTimer;
	}

	/// <summary>
	/// An Intel HEX firmware file whose first records say what it is, followed by f_nSize bytes;
	/// with f_bBadChecksum one record's checksum is wrong.
	/// </summary>
	private static string MakeFirmware(string f_strBaseNumber, int f_nRevision, int f_nSize, bool f_bBadChecksum)
	{
		string strData = "Product ID: MX-310B1\r\nBase Number: " + f_strBaseNumber + "\r\nRevision: " + f_nRevision
			+ "\r\nDate: 2024-05-01\r\nDescription: Test firmware\r\n\0" + new string('\x5A', f_nSize);
		StringBuilder strFile = new StringBuilder();
		// One data record per 16 characters. Worked example: the record at address 16 with 16
		// bytes starts its sum at 16 + 0 + 16, adds each byte, and its checksum is the sum's two's
		// complement, (-sum) & 255.
		for (int nAddress = 0; nAddress < strData.Length; nAddress += 16)
		{
			string strRecord = strData.Substring(nAddress, Math.Min(16, strData.Length - nAddress));
			int nSum = strRecord.Length + ((nAddress >> 8) & 255) + (nAddress & 255);
			strFile.AppendFormat(":{0:X2}{1:X4}00", strRecord.Length, nAddress & 0xFFFF);
			foreach (char cByte in strRecord)
			{
				strFile.AppendFormat("{0:X2}", (int)cByte);
				nSum += cByte;
			}
			// With f_bBadChecksum only the record at address 160 gets a checksum one too high, so
			// the file must be long enough to reach that address; a size of 400 does.
			strFile.AppendFormat("{0:X2}\r\n", (-nSum + (f_bBadChecksum && nAddress == 160 ? 1 : 0)) & 255);
		}
		string strPath = Path.Combine(Path.GetTempPath(), "fw" + f_strBaseNumber + "-" + f_nRevision + (f_bBadChecksum ? "bad" : "") + ".hex");
		// The closing ":00000001FF" is the Intel HEX end-of-file record.
		File.WriteAllText(strPath, strFile.Append(":00000001FF\r\n").ToString());
		return strPath;
	}

	private static void ClickToolBar(ToolBar f_pToolBar, int f_nButton)
	{
		typeof(ToolBar).GetMethod("OnButtonClick", BindingFlags.NonPublic | BindingFlags.Instance)
			.Invoke(f_pToolBar, new object[] { new ToolBarButtonClickEventArgs(f_pToolBar.Buttons[f_nButton]) });
	}

	/// <summary>
	/// The main window with the Download view selected and the scanner connected from its toolbar.
	/// </summary>
	private frmDownload ShowDownload()
	{
		frmApplicationWindow.m_ImagingView = null;	// an earlier test's window made it
		m_pMain = new frmApplicationWindow();
		m_pMain.Show();
		ComboBox pPort = Field<ComboBox>(m_pMain, "ID_PORTNUMBERCombo");
		pPort.Items.Add("COM1");
		pPort.SelectedItem = "COM1";
		m_pMain.TreeViewLftDisplayHandle.SelectedNode = m_pMain.TreeViewLftDisplayHandle.Nodes[3];
		// Button 0 of the download window's toolbar connects the scanner on the port chosen above.
		ClickToolBar(frmApplicationWindow.m_DownloadForm.ToolBar, 0);
		return frmApplicationWindow.m_DownloadForm;
	}

	/// <summary>
	/// Downloads the file from the download window; returns the message it showed, or null.
	/// </summary>
	private static string Download(frmDownload f_pForm, string f_strFile)
	{
		string strMessage = null;
		// Armed before the click because the download runs while the button's click is handled;
		// disposing it afterwards keeps it from answering a later message box.
		Timer pWatch = OnForm("MessageBoxForm", pBox =>
		{
			strMessage = Field<string>(pBox, "msgbox_text");
			pBox.Close();
		});
		Field<TextBox>(f_pForm, "m_tbFilepath").Text = f_strFile;
		Field<Button>(f_pForm, "m_btnDwnToDev").PerformClick();
		pWatch.Dispose();
		return strMessage;
	}

	private static string QueriedRevision(frmDownload f_pForm)
	{
		Field<Button>(f_pForm, "m_btnQueryDevFWRev").PerformClick();
		return Field<TextBox>(f_pForm, "m_tbRevision").Text;
	}

	[Fact]
	public void DownloadViewShowsItsWindowWhoseEventsReachTheMainWindow()
	{
		frmDownload pForm = ShowDownload();
		Assert.True(pForm.Visible);
		Assert.Same(m_pMain, pForm.MdiParent);
		Assert.Equal("MX-310B1", Field<TextBox>(m_pMain, "m_pLblModelNumber_Text").Text);
		// Button 2 toggles the port settings window, so two clicks show it and hide it again.
		ClickToolBar(pForm.ToolBar, 2);
		Assert.True(m_pMain.PortSettingWinHandel.Visible);
		ClickToolBar(pForm.ToolBar, 2);
		Assert.False(m_pMain.PortSettingWinHandel.Visible);
	}

	[Fact]
	public void QueryShowsTheConnectedScannersFirmware()
	{
		frmDownload pForm = ShowDownload();
		Assert.Matches("^31204790-[0-9]+$", QueriedRevision(pForm));
		Assert.Equal("MX-310B1", Field<TextBox>(pForm, "m_tbProduct").Text);
		Assert.Matches("^[0-9]{4}-[0-9]{2}-[0-9]{2}$", Field<TextBox>(pForm, "m_tbDate").Text);
		Assert.StartsWith("MX310-", Field<TextBox>(pForm, "m_tbSoftware").Text);
	}

	[Fact]
	public void BrowseShowsWhatTheFileSaysAndStartsInTheFolderUsedLast()
	{
		frmDownload pForm = ShowDownload();
		string strFile = MakeFirmware("31204790", 21, 64, false);
		string[] strarrSeen = new string[2];
		// Answers the file dialog with the created file; the preview form then shows the revision
		// and description read from the file's header.
		ImagingTests.AnswerFileDialog(strFile, 1);
		OnForm("COpenFirmWareFileDialog", pPreview =>
		{
			strarrSeen[0] = Field<TextBox>(pPreview, "m_tbRevision").Text;
			strarrSeen[1] = Field<TextBox>(pPreview, "m_tbFileDescrition").Text;
			((Button)pPreview.AcceptButton).PerformClick();
		});
		Field<Button>(pForm, "m_btnBrowse").PerformClick();
		Assert.Equal(new string[] { "31204790-21", "Test firmware" }, strarrSeen);
		Assert.Equal(strFile, Field<TextBox>(pForm, "m_tbFilepath").Text);
		Assert.Equal(Path.GetDirectoryName(strFile), CApplicationSettings.ReadSetting("FirmwareFolder"));
	}

	[Fact]
	public void CompatibleFileDownloadsWithProgressAndTheDeviceReportsItsRevision()
	{
		frmDownload pForm = ShowDownload();
		ProgressBar pBar = null;
		// The watcher pumps messages until the progress form hides, so pBar holds the bar's final
		// state when the download ends.
		OnForm("FormConfigureProgressBar", pProgress =>
		{
			pBar = ((FormConfigureProgressBar)pProgress).PrgBar;
			while (pProgress.Visible)
				Application.DoEvents();
		});
		Assert.Null(Download(pForm, MakeFirmware("31204790", 22, 4000, false)));
		Assert.Equal(100, pBar.Value);
		Assert.Equal(100, pBar.Maximum);
		Assert.Equal("31204790-22", Field<TextBox>(pForm, "m_tbRevision").Text);
		Assert.Equal("31204790-22", Field<TextBox>(m_pMain, "m_pLblFirmwareRevision_Text").Text);
	}

	[Fact]
	public void RawFirmwareFileGoesInRecordsOfItsOwn()
	{
		frmDownload pForm = ShowDownload();
		string strFile = Path.Combine(Path.GetTempPath(), "fw.bin");
		// Code page 28591 (ISO-8859-1) writes each character as the single byte of the same value.
		File.WriteAllText(strFile, "Product ID: MX-310B1\r\nBase Number: 31204790\r\nRevision: 27\r\n\0" + new string('\xA5', 1000), Encoding.GetEncoding(28591));
		Assert.Null(Download(pForm, strFile));
		Assert.Equal("31204790-27", Field<TextBox>(pForm, "m_tbRevision").Text);
	}

	[Fact]
	public void BadChecksumOrIncompatibleBaseNumberIsRefusedWithAMessage()
	{
		frmDownload pForm = ShowDownload();
		string strRevision = QueriedRevision(pForm);
		// A wrong checksum is refused with the bad-file message, a different base number with a
		// message naming it, and the scanner's revision stays the same.
		Assert.Equal(CApplicationSettings.GetStringLiteral("IDS_FIRMWARE_BAD_FILE"), Download(pForm, MakeFirmware("31204790", 23, 400, true)));
		Assert.Contains("31204741", Download(pForm, MakeFirmware("31204741", 24, 400, false)));
		Assert.Equal(strRevision, QueriedRevision(pForm));
	}

	[Fact]
	public unsafe void EscapeCancelsARunningDownload()
	{
		frmDownload pForm = ShowDownload();
		string strRevision = QueriedRevision(pForm);
		Timer pEscape = new Timer();
		pEscape.Interval = 20;
		pEscape.Tick += delegate
		{
			// Polls until the download has started, then sends Escape to the download progress
			// bar; the 200000-byte file keeps the transfer running long enough.
			if (NativeModule.GetDSMWrapper(NativeModule.GetApplication()) != null)
			{
				pEscape.Stop();
				typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance)
					.Invoke(pForm.get_Device().m_pDownloadPrgBar, new object[] { new KeyEventArgs(Keys.Escape) });
			}
		};
		pEscape.Start();
		Assert.Equal(CApplicationSettings.GetStringLiteral("IDS_FIRMWARE_CANCELLED"), Download(pForm, MakeFirmware("31204790", 25, 200000, false)));
		pEscape.Dispose();
		Assert.Equal(strRevision, QueriedRevision(pForm));
	}

	[Fact]
	public unsafe void BootModeTakesOnlyFirmwareUntilADownloadEndsIt()
	{
		frmDownload pForm = ShowDownload();
		OnForm("frmForceReaderMsg", pMessage => ((Button)pMessage.AcceptButton).PerformClick());
		Field<MenuItem>(m_pMain, "m_mnuForceReaderToBootMode").PerformClick();
		DeviceHandler pHandler = DeviceHandler.FromInterface(Module1.GetDeviceInterface());
		// In boot mode a menu command is answered as unknown, with 0x05.
		Assert.Equal("CBLSNS?\x05", pHandler.SendMenuCommand("CBLSNS?", '.')[0]);
		Assert.Null(Download(pForm, MakeFirmware("31204790", 26, 400, false)));
		// Fetched again so the command goes through whatever interface is current after the
		// download.
		pHandler = DeviceHandler.FromInterface(Module1.GetDeviceInterface());
		Assert.EndsWith("\x06", pHandler.SendMenuCommand("CBLSNS?", '.')[0]);
		Assert.Equal("31204790-26", Field<TextBox>(pForm, "m_tbRevision").Text);
	}

	[Fact]
	public unsafe void IntelPacksRecordsOf128BytesAndAFileWithoutTrailingLineEnd()
	{
		string strFile = Path.Combine(Path.GetTempPath(), "long.hex");
		// One 128-byte data record (0x80 bytes of zero, checksum 0x80) followed by the end record
		// with no line end after it.
		File.WriteAllText(strFile, ":80000000" + new string('0', 256) + "80\r\n:00000001FF");
		Intel pIntel = new Intel(strFile);
		Assert.True(pIntel.Compress(new FormConfigureProgressBar(1, false)));
		byte[] pPacked = new byte[pIntel.GetCompressedSize()];
		System.Runtime.InteropServices.Marshal.Copy((IntPtr)pIntel.m_pCompressedIntel, pPacked, 0, pPacked.Length);
		System.Runtime.InteropServices.Marshal.FreeHGlobal((IntPtr)pIntel.m_pCompressedIntel);
		// Packed, the data record is ':' plus length, two address bytes and type (5 bytes), 128
		// data bytes and the checksum, 134 in all; the end record adds 6 more, 140.
		Assert.Equal(140, pPacked.Length);
		Assert.Equal(new byte[] { (byte)':', 0x80, 0, 0, 0 }, pPacked.Take(5));
		// Index 133 is the data record's checksum 0x80, followed by the packed end record.
		Assert.Equal(new byte[] { 0x80, (byte)':', 0, 0, 0, 1, 0xFF }, pPacked.Skip(133));
	}
}
