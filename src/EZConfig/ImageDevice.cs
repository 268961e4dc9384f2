using System;
using System.Text;

namespace EZConfig
{
	/// <summary>
	/// Summary description for ImageDevice.
	/// </summary>
	/// 
	[Serializable]
	public class ImageDevice : Device
	{
		#region ALL_NEW_FOR_IMAGER_DEVICE_DLL

		#region METHODS

		/// <summary>
		/// Always called in the base constructor, this can be overridden to add more
		/// identifiers
		/// </summary>
		public ImageDevice():base()
		{
		}

		/// <summary>
		/// Since FW may only certain versions of the device from getting accidentally bricked
		/// we use this to compare versions of a device to determine if the firmware may be updated
		/// In 2D Devices, the user must have one of the firmware revisions indicated in the enum
		/// in the interface IDevice.
		/// </summary>
		/// 
		public override bool IsRevisionCompatible(ref DeviceName f_pDevName)
		{
			bool bCompatible = false;
			StringBuilder strHHDecoderVar;
			if (m_pDeviceName.m_strBaseNumber == "31204745")//DocSMIB
			{
				if(f_pDevName.GetRevNumber() <= 1 && m_pDeviceName.GetRevNumber() <= 1)
					bCompatible = true;

				if ((f_pDevName.GetRevNumber() > 1 && m_pDeviceName.GetRevNumber() > 1) || bCompatible) //rev1.1 - rev2.x
				{
					string strFileDeviceMajorVersion = f_pDevName.m_strBaseNumber;
					bCompatible = m_pDeviceName.m_strBaseNumber == strFileDeviceMajorVersion;
				}
			}			
			
			else if (m_pDeviceName.m_strBaseNumber == "31204741")//miscsm
			{
				if(f_pDevName.GetRevNumber() <= 1 && m_pDeviceName.GetRevNumber() <= 1)
					bCompatible = true;

				if ((f_pDevName.GetRevNumber() > 1 && m_pDeviceName.GetRevNumber() > 1) || bCompatible) //rev1.1 - rev2.x
				{
					string strFileDeviceMajorVersion = f_pDevName.m_strBaseNumber;
					bCompatible = m_pDeviceName.m_strBaseNumber == strFileDeviceMajorVersion;
				}
			}			

				// This section deals with the HD3100 board

			else if (m_pDeviceName.m_strBaseNumber == "31204734")//HD3100
			{
				if(f_pDevName.GetRevNumber() <= 6 && m_pDeviceName.GetRevNumber() <= 6)
					bCompatible = true;

				if(f_pDevName.GetRevNumber() >= 10 && f_pDevName.GetRevNumber() <=15 && m_pDeviceName.GetRevNumber() <= 6) //10 thru 15
					bCompatible = true;

				if ((f_pDevName.GetRevNumber() >= 7 && m_pDeviceName.GetRevNumber() >= 7) || bCompatible) //7 - 10, 16 decoders and up
				{
					string strFileDeviceMajorVersion = f_pDevName.m_strBaseNumber;
					bCompatible = m_pDeviceName.m_strBaseNumber == strFileDeviceMajorVersion;
				}
			}			

			else
			{
				string strFileDeviceMajorVersion = f_pDevName.m_strBaseNumber;
				bCompatible = m_pDeviceName.m_strBaseNumber == strFileDeviceMajorVersion;
			}

			///////////**************** Handheld Devices  - start ******************************

			if (f_pDevName.m_strBaseNumber == "31204790")
				bCompatible = true;

			strHHDecoderVar = new StringBuilder(f_pDevName.m_strBaseNumber.Substring(2).ToUpper());
			strHHDecoderVar.ToString().ToUpper();
			if (strHHDecoderVar.ToString() == "HH")
				bCompatible = true;

			///////////**************** Handheld Devices  - End ******************************

			return bCompatible;
		}



		/// <summary>
		/// Used to choose the FW file for the device
		/// </summary>
		public unsafe bool SelectFirmWareFile(string strResult,ref string strFilename, int CodeCompressionMode, bool* DeviceRequiresReconnect,  bool WaitForSecondACK, bool WriteToFlash)
		{
			return true;
		}
		// EXM base devices need to override this
		public virtual unsafe bool FlashFirmWareFile(ref string strResult,string strFilename, int CodeCompressionMode, bool* DeviceRequiresReconnect,  bool WaitForSecondACK, bool WriteToFlash)
		{
			return true; // Should be overridden ALWAYS
		}

		public override int ReportProgress(int f_iTransferType, int f_iEventType, int f_iNumberOfBytesSentSinceLastUpdate, int f_iTotalBytesTransmitted,  int f_iTotalBytesToBeSent)
		{
			return 1;
		}

		public void ReleaseResources()
		{
			GC.SuppressFinalize(this);
		}

		#endregion


		#endregion
	}
}
