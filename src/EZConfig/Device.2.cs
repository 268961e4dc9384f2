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

		/// <summary>
		/// Lets the user choose the firmware file when none is given and refuses a file made for a
		/// device this one is not compatible with; otherwise flashes it.
		/// </summary>
		public virtual unsafe bool SelectFirmWareFile(ref string strResult, ref string strFilename, int CodeCompressionMode, bool* DeviceRequiresReconnect, bool WaitForSecondACK, bool WriteToFlash)
		{
			if (strFilename == "")
			{
				using (COpenFirmWareFileDialog pDialog = new COpenFirmWareFileDialog())
					strFilename = pDialog.SelectFile(null) ? pDialog.m_cfilename : "";
				if (strFilename == "")
					return false;
			}
			string strHeader = Intel.ReadHeader(strFilename);
			DeviceName pFileDevice = new DeviceName(ref strHeader);
			if (!IsRevisionCompatible(ref pFileDevice))
			{
				strResult = String.Format(GetStringLiteral("IDS_FIRMWARE_INCOMPATIBLE"), pFileDevice.GetBaseNumberString(), m_pDeviceName.GetBaseNumberString());
				return false;
			}
			bool bFlashed = FlashFirmWareFile(ref strResult, strFilename, CodeCompressionMode, WaitForSecondACK, WriteToFlash);
			// New firmware, or a transfer cancelled halfway, leaves the device to be connected anew.
			*DeviceRequiresReconnect = bFlashed || FormConfigureProgressBar.m_bIsEscPress;
			return bFlashed;
		}
	}
}
