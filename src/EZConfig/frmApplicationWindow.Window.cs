/*
 * Jobs of the main window itself: closing, errors, string sets, layout and port list.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace EZConfig
{
	public partial class frmApplicationWindow
	{
		/// <summary>
		/// Shows an error that reached the message loop, so the program goes on.
		/// </summary>
		public static void ThreadExceptionEventHandlerFunction(object sender, System.Threading.ThreadExceptionEventArgs e)
		{
			MessageBox.Show(e.Exception.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		/// <summary>
		/// Shows an error that no handler caught.
		/// </summary>
		public static void UnhandledExceptionEventHandlerFunction(object sender, UnhandledExceptionEventArgs e)
		{
			Exception pException = e.ExceptionObject as Exception;
			MessageBox.Show(pException != null ? pException.Message : Convert.ToString(e.ExceptionObject),
				Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		private void frmApplicationWindow_Closing(object sender, CancelEventArgs e) { }
		private void GetIntialSettings() { throw new NotImplementedException("Main window"); }
		private void SetModifierStrings(int f_nStringSet) { throw new NotImplementedException("Main window"); }
		private void UpdateSCNMainMenu(int f_nStringSet) { throw new NotImplementedException("Main window"); }
		private void SetScanDataDefaultSettings() { throw new NotImplementedException("Main window"); }
		private void SetTreeDefaultSettings() { throw new NotImplementedException("Main window"); }
		private void ShowHideToolbarButton() { throw new NotImplementedException("Main window"); }
		private void ShowHideMenuItems() { throw new NotImplementedException("Main window"); }
		private void LoadComports_PortSettings() { throw new NotImplementedException("Main window"); }
	}
}
