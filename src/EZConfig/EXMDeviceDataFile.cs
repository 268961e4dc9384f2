/*
 * Extends DeviceDataFile with an EXM file name and a version number; the string constructor stores
 * only the name, and the parameterless one leaves both at null and zero.
 */
using System;
using System.Windows.Forms;


namespace EZConfig
{
	/// <summary>
	/// Summary description for EXMDeviceDataFile.
	/// </summary>
	public class EXMDeviceDataFile : DeviceDataFile
	{
		#region MEMBER_VARS
		public string m_strEXMFileName;
		public int eEXMFileVersion;

		#endregion

		#region METHODS
		public EXMDeviceDataFile(string exmFileName)
		{
			m_strEXMFileName= exmFileName; //specific to EXM file 
		}

		public EXMDeviceDataFile()
		{
		}

		public void ReleaseResources()
		{
			GC.SuppressFinalize(this);
		}

		#endregion
	}
}
