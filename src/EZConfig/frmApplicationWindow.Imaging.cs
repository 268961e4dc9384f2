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
				CPrintOptions pPrint = new CPrintOptions();
				if (f_bPreview)
					pPrint.ImagePreview(pChild.m_picDisplayImg.Image);
				else
					pPrint.PrintImage(pChild.m_picDisplayImg.Image);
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
