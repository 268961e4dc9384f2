/*
 * Connecting to and disconnecting from the device.
 */
using System;

namespace EZConfig
{
	public partial class frmApplicationWindow
	{
		private void ConnectDevice() { throw new NotImplementedException("Device connection"); }
		private void DisconnectDevice() { throw new NotImplementedException("Device connection"); }
		private void ConnectDeviceFromToolbar(object sender, EventArgs e) { throw new NotImplementedException("Device connection"); }
		private void LayoutOnDisconnectDevice(bool f_bDisconnect) { throw new NotImplementedException("Device connection"); }
		private void CancelConnectionOperation() { throw new NotImplementedException("Device connection"); }
		private void OnStopReader() { throw new NotImplementedException("Device connection"); }
		private void FormInterfacePanelString(int f_nSelection, bool f_bEnabled) { throw new NotImplementedException("Device connection"); }
	}
}
