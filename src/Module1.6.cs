/*
 * The image functions of the program's native half. A CDibDoc reaches its image through its
 * handle, an index into g_ArrDibImages.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using EZConfig;

internal partial class Module1
{
	/// <summary>the images of the image documents, by handle</summary>
	internal static List<Bitmap> g_ArrDibImages = new List<Bitmap>();

	/// <summary>a new image document holding the image</summary>
	internal unsafe static CDibDoc* CreateDibDoc(Bitmap f_pImage)
	{
		CDibDoc* pDibDoc = (CDibDoc*)Marshal.AllocHGlobal(sizeof(CDibDoc));
		g_ArrDibImages.Add(f_pImage);
		pDibDoc->m_nHandle = g_ArrDibImages.Count - 1;
		return pDibDoc;
	}

	/// <summary>
	/// Saves the document's image in a format of frmApplicationWindow.HTAG_IMAGE_FORMATS: KIM,
	/// TIFF, JPEG, else BMP.
	/// </summary>
	internal unsafe static void ImageUnifySaveImage(CDibDoc* f_pDibDoc, sbyte* f_pszFileName, int f_nFormat)
	{
		Bitmap pImage = g_ArrDibImages[f_pDibDoc->m_nHandle];
		string strFile = new string(f_pszFileName);
		switch ((frmApplicationWindow.HTAG_IMAGE_FORMATS)f_nFormat)
		{
		case frmApplicationWindow.HTAG_IMAGE_FORMATS.HTAG_IMAGE_KIM:
			CImageProcessing.SaveKimImage(pImage, strFile);
			break;
		case frmApplicationWindow.HTAG_IMAGE_FORMATS.HTAG_IMAGE_TIF_BINARY:
		case frmApplicationWindow.HTAG_IMAGE_FORMATS.HTAG_IMAGE_TIF_GRP:
		case frmApplicationWindow.HTAG_IMAGE_FORMATS.HTAG_IMAGE_TIF_GRAYSCALE:
			new Bitmap(pImage).Save(strFile, ImageFormat.Tiff);
			break;
		case frmApplicationWindow.HTAG_IMAGE_FORMATS.HTAG_IMAGE_JPEG:
			pImage.Save(strFile, ImageFormat.Jpeg);
			break;
		default:
			pImage.Save(strFile, ImageFormat.Bmp);
			break;
		}
	}

	internal unsafe static void fca(CDibDoc* f_pDibDoc, sbyte* f_pszFileName, int f_nFormat)
	{
		ImageUnifySaveImage(f_pDibDoc, f_pszFileName, f_nFormat);
	}

	internal unsafe static int fbv(void* f_pApplication) { throw new NotImplementedException("Image windows"); }
	internal unsafe static void fbu(void* f_pApplication) { throw new NotImplementedException("Image windows"); }
	internal unsafe static int fbt(void* f_pApplication) { throw new NotImplementedException("Image windows"); }
	internal unsafe static void fbs(void* f_pApplication, bool f_bFlag, int f_nA, int f_nB, int f_nC, int f_nD, int f_nE) { throw new NotImplementedException("Image windows"); }
}
