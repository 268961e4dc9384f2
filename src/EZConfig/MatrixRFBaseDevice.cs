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

		public MatrixRFBaseDevice() : base()
		{
		}

		public override bool DisplayTableBox()
		{
			return true;
		}

		public void ReleaseResources3()
		{
			GC.SuppressFinalize(this);
		}

		#endregion
	}
}
