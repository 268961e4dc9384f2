/*
 * The Imaging view and the image windows.
 */
using System;
using System.Windows.Forms;

namespace EZConfig
{
	public partial class frmApplicationWindow
	{
		/// <summary>the image formats that the program saves, as HTAG_IMAGE_FORMATS, in the order of ImageSaveFilter</summary>
		internal static readonly int[] ImageSaveFormats = { (int)HTAG_IMAGE_FORMATS.HTAG_IMAGE_KIM, (int)HTAG_IMAGE_FORMATS.HTAG_IMAGE_TIF_GRAYSCALE, (int)HTAG_IMAGE_FORMATS.HTAG_IMAGE_JPEG, (int)HTAG_IMAGE_FORMATS.HTAG_IMAGE_BMP };
		internal const string ImageSaveFilter = "KIM image (*.kim)|*.kim|TIFF image (*.tif)|*.tif|JPEG image (*.jpg)|*.jpg|Bitmap (*.bmp)|*.bmp";

		/// <summary>
		/// Captures the baseline image.
		/// </summary>
		private unsafe void m_pBtnCaptureImage_Click(object sender, EventArgs e)
		{
			m_ImagingView.ChangeFoucsOfTabPage(true);
			ChangeCursorToWait();
			m_pBtnCaptureImage.Enabled = false;
			m_pBtnCaptureProcess.Enabled = false;
			if (!Module1.g_bDeviceStatus || Module1.GetImagingStatus(Module1.GetDeviceInterface(), 0) == 0)
			{
				ChangeMouseCursorToDefault();
				EnableImagingOptions(false);
				EnableColorOptions(false);
				IsImagingMessageDisplay();
				return;
			}
			m_panel7.Text = m_ImagingView.btnCaptureImage_Click(m_nImgWidth, m_nImgHeight);
			m_panel7.AutoSize = StatusBarPanelAutoSize.Contents;
			m_CurrenImageMode = ImageModeSelected.BASELINE_MODE;
			m_ImagingView.Cursor = Cursors.WaitCursor;
			m_ImagingView.SetPanelCursor(true);
		}

		/// <summary>
		/// The capture format: HTAG_IMAGE_FORMATS in the order of the list.
		/// </summary>
		private void m_pCmbFileFormat_SelectedIndexChanged(object sender, EventArgs e)
		{
			m_iFileFormat = m_pCmbFileFormat.SelectedIndex;
			m_bIsJPEGFileFormat = m_iFileFormat == (int)HTAG_IMAGE_FORMATS.HTAG_IMAGE_JPEG;
			if (m_ImagingView != null)
				m_ImagingView.tbrImgQuality_Scroll();
		}

		/// <summary>
		/// A percentage typed for edge sharpening, document filter or gamma moves its slider.
		/// </summary>
		private void m_pTxtProcessingPer_Leave(object sender, EventArgs e)
		{
			double dValue;
			if (!double.TryParse(((TextBox)sender).Text, out dValue))
				dValue = -1;
			if (sender == m_pTxtGammaCorrPer)
				PositionGammaSlider(m_pTbrGamma, dValue, m_pTbrGamma.Value);
			else if (sender == m_pTxtDocFilterPer)
				PositionSlider(m_pTbrDocumentFilter, dValue, m_pTbrDocumentFilter.Value);
			else
				PositionSlider(m_pTbrEdgeSharp, dValue, m_pTbrEdgeSharp.Value);
		}

		/// <summary>
		/// Shows the Imaging view, made at the first time over the image settings and action panels.
		/// </summary>
		private void ShowImagingView()
		{
			if (m_ImagingView == null || m_ImagingView.IsDisposed)
			{
				m_pImgSettings = new CImageSettings();
				LoadControls();
				m_ImagingView = new frmImageOperations(m_pImgSettings);
				m_ImagingView.MdiParent = this;
			}
			m_pImageSettings.Visible = m_pImageAction.Visible = true;
			m_mnuScnViewZoomIn.Enabled = m_mnuScnViewZoomOut.Enabled = m_TBScnZoomIn.Enabled = m_TBScnZoomOut.Enabled = true;
			m_ImagingView.Show();
		}

		/// <summary>
		/// File > Save As: in the Imaging view the image, else as File > Save.
		/// </summary>
		private void m_mnuScnFileSaveAS_Click(object sender, EventArgs e)
		{
			if (m_CurrentNode == CurrentSelection.IMAGING_VIEW)
				SaveImageAsFileName();
			else
				SaveFileFromToolbar(sender, e);
		}

		private void EnableColorOptions(bool f_bEnable)
		{
			m_pGrpImageType.Enabled = f_bEnable;
		}

		private void ImageZoomIn(object sender, EventArgs e)
		{
			ChildForm pChild = ActiveMdiChild as ChildForm;
			if (pChild != null)
				pChild.UpdateZoomWindow(ChildForm.ZOOMTYPE.ZOOMIN);
			else if (m_ImagingView != null)
				m_ImagingView.ImageZoomIn(sender, e);
		}

		private void ImageZoomOut(object sender, EventArgs e)
		{
			ChildForm pChild = ActiveMdiChild as ChildForm;
			if (pChild != null)
				pChild.UpdateZoomWindow(ChildForm.ZOOMTYPE.ZOOMOUT);
			else if (m_ImagingView != null)
				m_ImagingView.ImageZoomOut(sender, e);
		}

		/// <summary>
		/// Saves the image of the active image window, or the image captured in the Imaging view.
		/// </summary>
		private void SaveImageAsFileName()
		{
			ChildForm pChild = ActiveMdiChild as ChildForm;
			if (pChild != null)
			{
				pChild.SaveImageAsFileName();
				return;
			}
			if (m_ImagingView == null || !m_ImagingView.m_bIsTakenFromDevice)
				return;
			SaveFileDialog pDlg = new SaveFileDialog();
			pDlg.Filter = ImageSaveFilter;
			if (pDlg.ShowDialog() == DialogResult.OK)
				m_ImagingView.SaveImageToDisk(pDlg.FileName, ImageSaveFormats[pDlg.FilterIndex - 1]);
		}

		/// <summary>
		/// Opens an image file (BMP, JPEG, TIFF or KIM) in an image window, once per file.
		/// </summary>
		private void OpenImageToShow()
		{
			OpenFileDialog pDlg = new OpenFileDialog();
			pDlg.Filter = "Image files (*.bmp;*.jpg;*.tif;*.kim)|*.bmp;*.jpg;*.jpeg;*.tif;*.tiff;*.kim|All files (*.*)|*.*";
			if (pDlg.ShowDialog() != DialogResult.OK || CheckIfFileAlreadyOpen(pDlg.FileName))
				return;
			CImageProcessing pImageProcessing = new CImageProcessing();
			short nStatus = pImageProcessing.OpenImage(pDlg.FileName, 0);
			if (nStatus == (short)CImageProcessing.FileOpenStatus.IMAGE_OPEN_FAIL)
			{
				MessageBox.Show(GetStringLiteral("IDS_IMAGE_OPEN_FAIL") + pDlg.FileName, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			ChildForm pChild = new ChildForm(pDlg.FileName, this);
			pChild.m_Img = pImageProcessing.m_pImage;
			pChild.m_docType = nStatus == (short)CImageProcessing.FileOpenStatus.IMAGE_OPEN_KIM ? ChildForm.DOCTYPE.KIM : ChildForm.DOCTYPE.BITMAP;
			pChild.m_bIsOpenFromImaging = true;
			m_ArrImgList.Add(pChild);
			pChild.Show();
		}

		/// <summary>
		/// Prints or previews the image of the active image window or of the Imaging view.
		/// </summary>
		/// <returns>false when no image window is active</returns>
		private bool PrintActiveImage(bool f_bPreview)
		{
			ChildForm pChild = ActiveMdiChild as ChildForm;
			if (pChild != null)
			{
				if (f_bPreview)
					m_pPrintOption.ImagePreview(pChild.m_picDisplayImg.Image);
				else
					m_pPrintOption.PrintImage(pChild.m_picDisplayImg.Image);
			}
			else if (ActiveMdiChild == null || ActiveMdiChild != m_ImagingView)
				return false;
			else if (f_bPreview)
				m_ImagingView.mnuImgPrintPreview_Click(this, EventArgs.Empty);
			else
				m_ImagingView.PrintImage(this, EventArgs.Empty);
			return true;
		}
	}
}
