/*
 * The image functions of the program's native half. A CDibDoc reaches its image through its
 * handle, an index into g_ArrDibImages.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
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

	/// <summary>the device's image channel: 0 detached, 1 attached (an image came), 2 acquiring</summary>
	internal static int g_nImageChannel;

	internal unsafe static int IsImageAcquiring(void* f_pApplication) { return g_nImageChannel == 2 ? 1 : 0; }
	internal unsafe static void StopImageAcquisition(void* f_pApplication) { g_nImageChannel = 1; }
	internal unsafe static int IsImageChannelAttached(void* f_pApplication) { return g_nImageChannel != 0 ? 1 : 0; }
	internal unsafe static void AttachImageChannel(void* f_pApplication, bool f_bAttach, int f_nA, int f_nB, int f_nC, int f_nD, int f_nE) { g_nImageChannel = f_bAttach ? 1 : 0; }

	/// <summary>the imager's capture settings, in the order of SendImageSettings' values</summary>
	private static readonly string[] g_strarrImageTags = { "IMGEXP", "IMGGAN", "IMGLED", "IMGWNL", "IMGWNT", "IMGWNR", "IMGWNB", "IMGQUA", "IMGHIS", "IMGFLP", "IMGGAM", "IMGULT", "IMGEDG" };

	/// <summary>
	/// Sends the capture settings to the device: stored (f_cEnd '.') or applied for now ('!').
	/// </summary>
	/// <returns>true when the device took them all</returns>
	internal unsafe static bool WriteImageSettings(CDeviceHandler* f_pDevice, _tagIMAGE_ACQUISITION* f_pAcquisition, _tagIMAGE_TRANSFER* f_pTransfer, char f_cEnd)
	{
		DeviceHandler pHandler = DeviceHandler.FromInterface(f_pDevice);
		int[] narrValues = { f_pAcquisition->exposure, f_pAcquisition->gain, f_pAcquisition->greenLED, f_pTransfer->left, f_pTransfer->top, f_pTransfer->right, f_pTransfer->bottom,
			f_pTransfer->ssEnhanceImageQuality, f_pTransfer->ssHistogram, f_pTransfer->ssFlipImage, (int)f_pTransfer->ssGamma, f_pTransfer->ssUltraText, f_pTransfer->ssEdgeStrength };
		string[] strarrAnswers = pHandler == null ? null : pHandler.SendMenuCommand(string.Join(";", g_strarrImageTags.Select((t, i) => t + narrValues[i])), f_cEnd);
		return strarrAnswers != null && strarrAnswers.All(a => DeviceHandler.GetValue(a) != null);
	}

	/// <returns>true when the device answered every capture setting</returns>
	internal unsafe static bool ReadImageSettings(CDeviceHandler* f_pDevice, _tagIMAGE_ACQUISITION* f_pAcquisition, _tagIMAGE_TRANSFER* f_pTransfer)
	{
		DeviceHandler pHandler = DeviceHandler.FromInterface(f_pDevice);
		string[] strarrAnswers = pHandler == null ? null : pHandler.SendMenuCommand(string.Join(";", g_strarrImageTags.Select(t => t + "?")), '.');
		if (strarrAnswers == null || strarrAnswers.Length != g_strarrImageTags.Length || strarrAnswers.Any(a => DeviceHandler.GetValue(a) == null))
			return false;
		int[] v = strarrAnswers.Select(a => int.Parse(DeviceHandler.GetValue(a))).ToArray();
		f_pAcquisition->exposure = (short)v[0];
		f_pAcquisition->gain = (short)v[1];
		f_pAcquisition->greenLED = f_pAcquisition->redLED = v[2];
		f_pTransfer->left = v[3];
		f_pTransfer->top = v[4];
		f_pTransfer->right = v[5];
		f_pTransfer->bottom = v[6];
		f_pTransfer->ssEnhanceImageQuality = v[7];
		f_pTransfer->ssHistogram = (byte)v[8];
		f_pTransfer->ssFlipImage = (byte)v[9];
		f_pTransfer->ssGamma = (uint)v[10];
		f_pTransfer->ssUltraText = v[11];
		f_pTransfer->ssEdgeStrength = v[12];
		return true;
	}

	/// <summary>
	/// The image sensor's size that the connected imager names; the sizes stay as they are otherwise.
	/// </summary>
	internal unsafe static void GetImageSensorSize(CDeviceHandler* f_pDevice, ref int f_nWidth, ref int f_nHeight)
	{
		DeviceHandler pHandler = DeviceHandler.FromInterface(f_pDevice);
		Match pSensor = Regex.Match(pHandler == null ? "" : pHandler.m_strIdentity, @"Image Sensor: (\d+)x(\d+)");
		if (pSensor.Success)
		{
			f_nWidth = int.Parse(pSensor.Groups[1].Value);
			f_nHeight = int.Parse(pSensor.Groups[2].Value);
		}
	}

	/// <summary>
	/// Captures into frame buffer f_nBuffer in the format f_nFormat (HTAG numbers), or with
	/// f_nFormat &lt; 0 ships the frame buffer's image, and makes an image document of it. The
	/// image is written to f_strFile as sent, and to f_strFile + ".bmp" for display.
	/// </summary>
	/// <returns>the document, or null when the device sent no image</returns>
	internal unsafe static CDibDoc* GetDeviceImage(CDeviceHandler* f_pDevice, int f_nBuffer, int f_nFormat, string f_strFile)
	{
		DeviceHandler pHandler = DeviceHandler.FromInterface(f_pDevice);
		int[] narrInfo = new int[3];
		g_nImageChannel = 2;
		byte[] pData = pHandler == null ? null : pHandler.RequestImage(f_nBuffer, f_nFormat, narrInfo);
		g_nImageChannel = 1;
		if (pData == null || pData.Length == 0)
			return null;
		File.WriteAllBytes(f_strFile, pData);
		Bitmap pImage;
		if (narrInfo[0] == (int)frmApplicationWindow.HTAG_IMAGE_FORMATS.HTAG_IMAGE_UNFORMATTED_BINARY || narrInfo[0] == (int)frmApplicationWindow.HTAG_IMAGE_FORMATS.HTAG_IMAGE_UNFORMATTED_GRAYSCALE)
			pImage = CImageProcessing.NewBitmap(pData, narrInfo[1], narrInfo[2], 1);
		else
		{
			CImageProcessing pImageProcessing = new CImageProcessing();
			pImageProcessing.OpenImage(f_strFile, narrInfo[0]);
			pImage = pImageProcessing.m_pImage;
		}
		if (pImage.PixelFormat != PixelFormat.Format8bppIndexed)	// the imager's image stays 8-bit gray, as a JPEG of it decodes to 24 bits
			pImage = CImageProcessing.NewBitmap(CImageProcessing.GrayPixels(pImage), pImage.Width, pImage.Height, 1);
		pImage.Save(f_strFile + ".bmp", ImageFormat.Bmp);
		return CreateDibDoc(pImage);
	}
}
