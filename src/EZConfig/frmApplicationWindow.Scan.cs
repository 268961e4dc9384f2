/*
 * File jobs of the Scan view.
 */
using System;

namespace EZConfig
{
	public partial class frmApplicationWindow
	{
		private void m_mnuScnFILE_OPEN_Click(object sender, EventArgs e) { throw new NotImplementedException("Scan module"); }
		private void m_mnuScnFileSave_Click(object sender, EventArgs e) { throw new NotImplementedException("Scan module"); }
		private void PrintActiveWindowContents(object sender, EventArgs e) { if (!PrintActiveImage(false)) throw new NotImplementedException("Scan module"); }
	}
}
