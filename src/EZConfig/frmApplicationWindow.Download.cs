/*
 * The Download view.
 */
using System;

namespace EZConfig
{
	public partial class frmApplicationWindow
	{
		private void AfterFirmWareDownLoadReconnectDevice() { throw new NotImplementedException("Firmware download"); }
	}
}
