using System;
using System.Windows.Forms;

namespace EZConfig
{
	/// <summary>
	/// Summary description for MatrixDevice.
	/// </summary>
	/// 
	[Serializable]
	public class MatrixDevice : ImageDevice
	{
		#region VARS

		int m_FirmWareFileSize;
		
		[NonSerialized]
		public OpenFileDialog m_openFileDlg;

		private string GetStringLiteral(string f_pStrLiteralId)
		{
			return EZConfig.CApplicationSettings.GetStringLiteral(f_pStrLiteralId);
		}
		#endregion

		#region METHODS


		/// <summary>
		/// Base constructor that creates the 2D specific OpenFile dialog callback
		/// </summary>
		public MatrixDevice() 
			: base()
		{
			try
			{
				m_openFileDlg = new OpenFileDialog();
			}
			catch 
			{
				ReleaseResources();
				throw;
			}
		}

		/// <summary>
		/// Return the required header commands that must be transmitted to the device
		/// </summary>
		public override string GetRequiredHeaderCommandsToPrint()
		{
            if (m_pDeviceName.IsDeviceLinear())
				return "~DEFALT.\x82";
			else
				return "DEFALT;";
		}

		public void ReleaseResources()
		{
			GC.SuppressFinalize(this);
		}

		#endregion

	}
}
