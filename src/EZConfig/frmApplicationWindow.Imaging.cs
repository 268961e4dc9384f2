/*
 * The Imaging view and the image windows.
 */
using System;

namespace EZConfig
{
	public partial class frmApplicationWindow
	{
		private void EnableColorOptions(bool f_bEnable) { throw new NotImplementedException("Imaging module"); }
		private void ImageZoomIn(object sender, EventArgs e) { throw new NotImplementedException("Imaging module"); }
		private void ImageZoomOut(object sender, EventArgs e) { throw new NotImplementedException("Imaging module"); }
		private void SaveImageAsFileName() { throw new NotImplementedException("Imaging module"); }
		private void OpenImageToShow() { throw new NotImplementedException("Image windows"); }
	}
}
