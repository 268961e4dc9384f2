using System;
using System.Windows.Forms;

namespace EZConfig
{
	public partial class frmDownload
	{
		private void InitializeComponent() { throw new NotImplementedException("Firmware download"); }
	}

	/// <summary>
	/// Tells the user how to put the reader in boot mode.
	/// </summary>
	public class frmForceReaderMsg : Form
	{
	}
}
