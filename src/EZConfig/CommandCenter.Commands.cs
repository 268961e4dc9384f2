using System;
using System.Collections;
using System.Drawing;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using ZXing;
using ZXing.Common;

namespace EZConfig
{
	public partial class CommandCenter
	{
		public unsafe CommandCenter()
		{
			InitializeComponent();
			m_DeviceHandler = Module1.GetDeviceInterface();
			SendCommandEvent = Module1.CreateEvent(null, 1, 0, null);
			WaitCommandEvent = Module1.CreateEvent(null, 1, 1, null);
			l_bExecuteCommand = true;
			m_pCommandThread = new Thread(CommandThread);
			m_pCommandThread.IsBackground = true;
			m_pCommandThread.Start();
		}

		private void InitializeComponent()
		{
			this.m_lbCmdCenter = new Label();
			this.m_cmbComm = new ComboBox();
			this.m_btnSendMenuCmd = new Button();
			this.m_btnSendNonMenuCmd = new Button();
			this.m_btnSendRawCmd = new Button();
			this.m_btnDispalyAllSetting = new Button();
			this.m_btnDisplaySettingRanges = new Button();
			this.m_btnDisplayFirmwareRevision = new Button();
			this.m_btnBuildCommandBarCode = new Button();
			this.m_btnBuild1DCommandBarCode = new Button();
			this.m_mnuUndo = new MenuItem("&Undo", new EventHandler(this.m_mnuUndo_Click));
			this.m_mnuSep1 = new MenuItem("-");
			this.m_mnuCut = new MenuItem("Cu&t", new EventHandler(this.m_mnuCut_Click));
			this.m_mnuCopy = new MenuItem("&Copy", new EventHandler(this.m_mnuCopy_Click));
			this.m_mnuPaste = new MenuItem("&Paste", new EventHandler(this.m_mnuPaste_Click));
			this.m_mnuDelete = new MenuItem("&Delete", new EventHandler(this.m_mnuDelete_Click));
			this.m_mnuSep2 = new MenuItem("-");
			this.m_mnuSelectAll = new MenuItem("Select &All", new EventHandler(this.m_mnuSelectAll_Click));
			this.m_mnuPopUp = new ContextMenu(new MenuItem[] { this.m_mnuUndo, this.m_mnuSep1, this.m_mnuCut, this.m_mnuCopy,
				this.m_mnuPaste, this.m_mnuDelete, this.m_mnuSep2, this.m_mnuSelectAll });
			this.m_mnuPopUp.Popup += new EventHandler(this.m_mnuPopUp_Popup);
			this.SuspendLayout();
			this.m_lbCmdCenter.Bounds = new Rectangle(8, 12, 70, 20);
			this.m_lbCmdCenter.Text = "Co&mmand:";
			this.m_cmbComm.Bounds = new Rectangle(80, 8, 410, 21);
			this.m_cmbComm.ContextMenu = this.m_mnuPopUp;
			this.m_cmbComm.KeyPress += new KeyPressEventHandler(this.m_cmbComm_KeyPress);
			this.m_cmbComm.TextChanged += new EventHandler(this.m_cmbComm_TextChanged);
			Button[] pButtons = { this.m_btnSendMenuCmd, this.m_btnSendNonMenuCmd, this.m_btnSendRawCmd, this.m_btnDispalyAllSetting,
				this.m_btnDisplaySettingRanges, this.m_btnDisplayFirmwareRevision, this.m_btnBuildCommandBarCode, this.m_btnBuild1DCommandBarCode };
			string[] strCaptions = { "Send Menu Command", "Send Non-Menu Command", "Send Raw Command", "Display All Settings",
				"Display Setting Ranges", "Display Firmware Revision", "Build Command Barcode", "Build 1D Command Barcode" };
			EventHandler[] pHandlers = { this.m_btnSendMenuCmd_Click, this.m_btnSendNonMenuCmd_Click, this.m_btnSendRawCmd_Click,
				this.m_btnDispalyAllSetting_Click, this.m_btnDisplaySettingRanges_Click, this.m_btnDisplayFirmwareRevision_Click,
				this.m_btnBuildCommandBarCode_Click, this.m_btnBuild1DCommandBarCode_Click };
			for (int i = 0; i < pButtons.Length; i++) {
				pButtons[i].Bounds = new Rectangle(8 + 162 * (i % 3), 40 + 30 * (i / 3), 156, 24);
				pButtons[i].Text = strCaptions[i];
				pButtons[i].Click += pHandlers[i];
			}
			this.ClientSize = new Size(500, 134);
			this.Controls.Add(this.m_lbCmdCenter);
			this.Controls.Add(this.m_cmbComm);
			this.Controls.AddRange(pButtons);
			this.Location = new Point(0, 320);
			this.StartPosition = FormStartPosition.Manual;
			this.Text = "Command Center";
			this.Disposed += new EventHandler(this.CommandCenter_Disposed);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Stops the worker: it wakes to a function number that runs nothing and then leaves its loop.
		/// </summary>
		private unsafe void CommandCenter_Disposed(object sender, EventArgs e)
		{
			l_bExecuteCommand = false;
			l_nCommandFunctionNo = -1;
			Module1.SetEvent(SendCommandEvent);
			m_pCommandThread.Join();
		}

		/// <summary>
		/// Hands a menu command to the worker (function 0) once it is idle; nothing is sent when it
		/// stays busy for a second.
		/// </summary>
		internal unsafe void SendCommand(string f_strCommand)
		{
			if (Module1.WaitForSingleObject(WaitCommandEvent, 0x3E8) == 0) {
				Module1.ResetEvent(WaitCommandEvent);
				l_nCommandFunctionNo = 0;
				m_strCmd = f_strCommand;
				Module1.SetEvent(SendCommandEvent);
			}
		}

		/// <summary>
		/// Sends the typed menu command and keeps it at the top of the history.
		/// </summary>
		private void m_btnSendMenuCmd_Click(object sender, EventArgs e)
		{
			string strCommand = m_cmbComm.Text;
			SendCommand(strCommand);
			StoreCmd();
			m_cmbComm.Text = strCommand;
		}

		private void m_btnDispalyAllSetting_Click(object sender, EventArgs e) { SendCommand("?"); }
		private void m_btnDisplaySettingRanges_Click(object sender, EventArgs e) { SendCommand("*"); }
		private void m_btnDisplayFirmwareRevision_Click(object sender, EventArgs e) { SendCommand("REVISN?"); }

		/// <summary>
		/// Worker: sends the menu command (its end '.' or '!' as typed, '.' when none) and shows each
		/// command's answer, its status named, on a line of the scan data window.
		/// </summary>
		private unsafe void ExecuteCommand(string f_pStrCommand)
		{
			string strCommand = f_pStrCommand.Trim();
			char cEnd = strCommand.EndsWith("!") ? '!' : '.';
			strCommand = strCommand.TrimEnd(cEnd);
			DeviceHandler pHandler = DeviceHandler.FromInterface(m_DeviceHandler);
			string[] strarrAnswers = pHandler == null ? null : pHandler.SendMenuCommand(strCommand, cEnd);
			if (strarrAnswers == null) {
				return;
			}
			StringBuilder strText = new StringBuilder();
			foreach (string strAnswer in strarrAnswers) {
				strText.Append(strAnswer, 0, strAnswer.Length - 1).Append(ScanDataForm.ExpandControlChars(strAnswer.Substring(strAnswer.Length - 1))).Append("\n");
			}
			ShowResponse(strText.ToString());
		}

		/// <summary>
		/// Worker: sends the typed text as it is, its control characters written as the scan data
		/// window shows them (e.g. &lt;SYN&gt;); what the device answers arrives as received data.
		/// </summary>
		private unsafe void SendRawCommand()
		{
			DeviceHandler pHandler = DeviceHandler.FromInterface(m_DeviceHandler);
			if (pHandler != null) {
				pHandler.SendRawCommand(ScanDataForm.CollapseControlChars(m_cmbComm.Text));
			}
		}

		/// <summary>
		/// Worker: sends the typed text as a non-menu command (e.g. T, the trigger).
		/// </summary>
		private unsafe void SendNonMenuCommand()
		{
			DeviceHandler pHandler = DeviceHandler.FromInterface(m_DeviceHandler);
			if (pHandler != null) {
				pHandler.SendNonMenuCommand(m_cmbComm.Text);
			}
		}

		private void ShowResponse(string f_strText)
		{
			ScanDataForm pData = frmApplicationWindow.m_frmData;
			pData.BeginInvoke(new MethodInvoker(delegate { pData.AppendData(GetStringLiteral("IDS_TAG_RESPONSE"), f_strText); }));
		}

		private void m_mnuCut_Click(object sender, EventArgs e)
		{
			m_mnuCopy_Click(sender, e);
			m_cmbComm.SelectedText = "";
		}

		private void m_mnuDelete_Click(object sender, EventArgs e)
		{
			m_cmbComm.SelectedText = "";
		}

		/// <summary>
		/// The typed command as linear barcodes, in the dialog of the linear cloning barcode.
		/// </summary>
		private void m_btnBuild1DCommandBarCode_Click(object sender, EventArgs e)
		{
			CloningBarCodeDlg.UpdateBarCodeString(m_cmbComm.Text, frmApplicationWindow.m_pDevice == null ? "" : frmApplicationWindow.m_pDevice.m_pDeviceName.GetProductName());
			CloningBarCodeDlg.LaunchLinearBarCodeDialog();
		}

		/// <summary>
		/// Shows one Code 128 barcode per command of f_pStrCommand (';' between), laid out in
		/// columns, in a new barcode window.
		/// </summary>
		private unsafe void BuildBarCode(string f_pStrCommand)
		{
			strbcCommands = f_pStrCommand.Trim().TrimEnd('.', '!').Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
			if (strbcCommands.Length == 0) {
				return;
			}
			BarcodeWriter pWriter = new BarcodeWriter();
			pWriter.Format = BarcodeFormat.CODE_128;
			pWriter.Options = new EncodingOptions { Width = 400, Height = 80 };
			Hashtable pImages = new Hashtable();
			foreach (string strCommand in strbcCommands) {
				pImages[strCommand] = pWriter.Write(strCommand);
			}
			MaxWidthInColumn = new int[strbcCommands.Length + 2];
			int nWidth = 0, nHeight = 0, nPerColumn = 0, nColumns = 0;
			CalculateFinalBitmapSize(pImages, &nWidth, &nHeight, &nPerColumn, &nColumns);
			Bitmap pImage = new Bitmap(nWidth, nHeight);
			using (Graphics g = Graphics.FromImage(pImage)) {
				g.Clear(Color.White);
				int nX = 100, nY = 10;
				for (int i = 0; i < strbcCommands.Length; i++) {
					if (i > 0 && i % nPerColumn == 0) {
						nX += MaxWidthInColumn[i / nPerColumn] + 200;
						nY = 10;
					}
					Bitmap pBarcode = (Bitmap)pImages[strbcCommands[i]];
					g.DrawImage(pBarcode, nX, nY, pBarcode.Width, pBarcode.Height);
					nY += pBarcode.Height + 20;
				}
			}
			GetBarCodeWindow();
			m_BarWin.Text = f_pStrCommand;
			m_BarWin.m_Img = pImage;
			m_BarWin.m_nZoomWd = nWidth;
			m_BarWin.m_nZoomHt = nHeight;
			m_BarWin.Show();
		}
	}
}
