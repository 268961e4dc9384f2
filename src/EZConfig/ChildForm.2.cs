using System;

namespace EZConfig
{
	public partial class ChildForm
	{
		private void InitializeComponent() { throw new NotImplementedException("Image windows"); }
		private void InitializeControls() { throw new NotImplementedException("Image windows"); }
		private void UpdateZoomWindow(ZOOMTYPE f_ZoomType) { throw new NotImplementedException("Image windows"); }
		private void SaveImageAsFileName() { throw new NotImplementedException("Image windows"); }
		public void ShipImageToSerialPort(int f_nFrameBuffer) { throw new NotImplementedException("Image windows"); }
	}

	public partial class frmAskSaveOnClose
	{
		private void InitializeComponent() { throw new NotImplementedException("Image windows"); }
	}
}
