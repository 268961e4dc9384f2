using System;
using System.Collections.Specialized;

namespace EZConfig
{
	public partial class Device
	{
		public bool CreateSettingsFromFile(DeviceDataFile f_pDeviceDataFile) { throw new NotImplementedException("Configure module"); }
		public bool IsSubProductConnected() { throw new NotImplementedException("Configure module"); }
		public void GetAllSymbologies(ref StringCollection f_pStrarrSymbologies) { throw new NotImplementedException("Symbology priority wizard"); }
		public virtual unsafe bool SelectFirmWareFile(ref string strResult, ref string strFilename, int CodeCompressionMode, bool* DeviceRequiresReconnect, bool WaitForSecondACK, bool WriteToFlash) { throw new NotImplementedException("Firmware download"); }
	}

	public partial class DeviceName
	{
		private void SetName(ref string f_pStrName) { throw new NotImplementedException("Device connection"); }
		private bool ChooseDevice() { throw new NotImplementedException("Device connection"); }
	}

	public partial class MatrixDeviceDataFile
	{
		private bool GetItem(int f_nIndex, string f_pStrTitle, ref string f_pStrItem) { throw new NotImplementedException("Device connection"); }
	}
}
