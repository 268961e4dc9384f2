/*
 * The imaging view's layout, zoom, capture, processing and settings members.
 */
using System;
using System.Windows.Forms;

namespace EZConfig
{
	public partial class frmImageOperations
	{
		public void AdjustView() { throw new NotImplementedException("Imaging module"); }
		public void SetCropRectangle(int f_nWidth, int f_nHeight) { throw new NotImplementedException("Imaging module"); }
		private void ShrinkImage() { throw new NotImplementedException("Imaging module"); }
		private void ZoomInZoomOut() { throw new NotImplementedException("Imaging module"); }
		private void WriteZoomPercentToSatusBar() { throw new NotImplementedException("Imaging module"); }
		private void DisplayCompressSize(CImageProcessing.ImageSettingAttribute f_ImgAttributes) { throw new NotImplementedException("Imaging module"); }
		private void ShowProcessedImage(string f_pStrFileName) { throw new NotImplementedException("Imaging module"); }
		private void ApplyTestImageProcess(int f_nTestCycle) { throw new NotImplementedException("Imaging module"); }
		private void SetMainApplicationHeader(string f_pStrHeader) { throw new NotImplementedException("Imaging module"); }
		public void EventForKeyDown(object sender, KeyEventArgs e, bool f_bFromMenu) { throw new NotImplementedException("Imaging module"); }
		public void ExitFullScreenMode() { throw new NotImplementedException("Imaging module"); }
		private void MagnifyImage(MouseEventArgs e) { throw new NotImplementedException("Imaging module"); }
		private void MagnifyTempImage(MouseEventArgs e, PictureBox f_pPicBox) { throw new NotImplementedException("Imaging module"); }
		private void ChangeImageTempSize(decimal f_dfFactor, PictureBox f_pPicBox) { throw new NotImplementedException("Imaging module"); }
		private void UpdateImageSizeInBytes(int f_nFileSize) { throw new NotImplementedException("Imaging module"); }
		private void SaveLoadSettings() { throw new NotImplementedException("Imaging module"); }
		private void ReadSettingsFromINI() { throw new NotImplementedException("Imaging module"); }
		public void ReadSettingsFromDevice(object sender, EventArgs e) { throw new NotImplementedException("Imaging module"); }
		public void WriteSettingsToDevice(object sender, EventArgs e) { throw new NotImplementedException("Imaging module"); }
		public string btnCaptureProcess_Click(int f_nWidth, int f_nHeight, int f_nFileFormat) { throw new NotImplementedException("Imaging module"); }
		public void CmbImageProfile_SelectedIndexChanged() { throw new NotImplementedException("Imaging module"); }
		public void btnRestoreDefault_Click() { throw new NotImplementedException("Imaging module"); }
		public void chkImgAutocrop_CheckedChanged(bool f_bChecked) { throw new NotImplementedException("Imaging module"); }
		public void tbrExposure_Scroll() { throw new NotImplementedException("Imaging module"); }
		public void tbrGain_Scroll() { throw new NotImplementedException("Imaging module"); }
		public void tbrImgQuality_Scroll() { throw new NotImplementedException("Imaging module"); }
		public void btnIncreament_Click() { throw new NotImplementedException("Imaging module"); }
		public void btnDecrease_Click() { throw new NotImplementedException("Imaging module"); }
		public void tbrCycleSpeed_Scroll() { throw new NotImplementedException("Imaging module"); }
		public void m_pBtnPlay_Click() { throw new NotImplementedException("Imaging module"); }
		public void tbrGamma_Scroll() { throw new NotImplementedException("Imaging module"); }
		public void tbrDocumentFilter_Scroll() { throw new NotImplementedException("Imaging module"); }
	}

	/// <summary>
	/// The spot magnifier window.
	/// </summary>
	public class frmZoom : Form
	{
	}

	/// <summary>
	/// The tool window of the full-screen view.
	/// </summary>
	public class FullScreenMenuOption : Form
	{
		public bool CurrentSpotMagnifyState;
		public CheckBox m_objbtSpoyMagnify;
		public void ReleaseResources() { throw new NotImplementedException("Imaging module"); }
	}

	/// <summary>
	/// The imaging preferences.
	/// </summary>
	public class frmPreferences : Form
	{
	}
}
