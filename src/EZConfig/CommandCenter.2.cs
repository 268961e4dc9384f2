using System;

namespace EZConfig
{
	public partial class CommandCenter
	{
		private void ExecuteCommand(string f_pStrCommand) { throw new NotImplementedException("Scan module"); }
		private void SendRawCommand() { throw new NotImplementedException("Scan module"); }
		private void SendNonMenuCommand() { throw new NotImplementedException("Scan module"); }
		private void m_btnSendMenuCmd_Click(object sender, EventArgs e) { throw new NotImplementedException("Scan module"); }
		private void BuildBarCode(string f_pStrCommand) { throw new NotImplementedException("Scan module"); }
	}

	public partial class ScanDataForm
	{
		private void SaveScanWindowDimensions() { throw new NotImplementedException("Scan module"); }
		private void ExPandControlCharsSet() { throw new NotImplementedException("Scan module"); }
	}

	public partial class BarCodeWindow
	{
		private void InitializeComponent() { throw new NotImplementedException("Scan module"); }
	}
}
