using System;

namespace EZConfig
{
	/// <summary>
	/// Summary description for MatrixRFBaseDevice.
	/// </summary>
	/// 
	[Serializable]
	public class MatrixRFBaseDevice : MatrixDevice
	{
		#region ALL_NEW_FOR_IMAGER_DEVICE_DLL

		/// <summary>
		/// The base passes the settings on to its cordless scanner, so a write waits for the link.
		/// </summary>
		public MatrixRFBaseDevice() : base()
		{
			m_bSyncBeforeWrite = true;
		}

		public override bool DisplayTableBox()
		{
			return true;
		}

		/// <summary>
		/// Makes one of the base's tables the current one; the values of every table are read at
		/// connect, so no device is asked.
		/// </summary>
		public override bool SetCurrentTableIndex(uint f_nTable, bool f_bOffline)
		{
			if (f_nTable >= GetNumberOfTables())
				return false;
			m_nCurrentTable = (int)f_nTable;
			return true;
		}

		/// <summary>
		/// The base reports how many cordless scanners are linked to it (LNKCNT).
		/// </summary>
		public override bool IsSubProductConnected()
		{
			string[][] strarrAnswer = DeviceHandler.TransferSettings(new string[] { "LNKCNT?" }, '.', null);
			m_nDongleDeviceCount = strarrAnswer[0] == null ? 0 : Module1.ConvertAToI(DeviceHandler.GetValue(strarrAnswer[0][0]));
			return m_nDongleDeviceCount > 0;
		}

		public void ReleaseResources()
		{
			GC.SuppressFinalize(this);
		}

		#endregion
	}
}
