using System;
using System.Collections.Specialized;

namespace EZConfig
{
	public partial class Device
	{
		public bool CreateSettingsFromFile(DeviceDataFile f_pDeviceDataFile) { throw new NotImplementedException("Configure module"); }
		public bool IsSubProductConnected() { throw new NotImplementedException("Configure module"); }
		public void LoadDataEditDefaults(bool f_bAllTables) { throw new NotImplementedException("Data formatter"); }
		public void GetAllSymbologies(ref StringCollection f_pStrarrSymbologies) { throw new NotImplementedException("Symbology priority wizard"); }
		public virtual unsafe bool SelectFirmWareFile(ref string strResult, ref string strFilename, int CodeCompressionMode, bool* DeviceRequiresReconnect, bool WaitForSecondACK, bool WriteToFlash) { throw new NotImplementedException("Firmware download"); }
	}
}
