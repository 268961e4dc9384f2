/*
 * STAND-IN for the scanner's imager (see Scanner.cs). Wire format (Latin-1 bytes):
 *   SYN C CR buffer,format   capture: renders the barcode in front of the scanner (the line of the
 *                            field of view the next trigger reads) as Code 128 with ZXing on a gray
 *                            image of the sensor size (Image Sensor of [Identity]), crops it to the
 *                            window in use (IMGWNL, IMGWNT, IMGWNR, IMGWNB) and keeps it in frame
 *                            buffer 0 or 1, in the format (HTAG numbers: 0 and 7 KIM, 1-3 TIFF,
 *                            4 raw binary, 5 raw gray, 6 JPEG at IMGQUA, else BMP)
 *   SYN S CR buffer          ship: sends the frame buffer's image
 *   answer                   SYN I CR format,width,height,length CR then the image's bytes
 *                            (length 0 while the buffer is empty)
 * KIM: width, height and bits per pixel (8) as 32-bit little-endian integers, then the rows.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using ZXing;
using ZXing.Common;

namespace ScannerStandIn
{
	internal partial class Scanner
	{
		private string[] m_strarrFrames = { "0,0,0,0\r", "0,0,0,0\r" };

		private string Image(bool f_bCapture, string f_strArgs)
		{
			int[] narrArgs = f_strArgs.Split(',').Select(int.Parse).ToArray();
			lock (this)
			{
				if (f_bCapture)
					m_strarrFrames[narrArgs[0] & 1] = Capture(narrArgs[1]);
				return "\u0016I\r" + m_strarrFrames[narrArgs[0] & 1];
			}
		}

		private int Setting(string f_strTag)
		{
			return int.Parse(m_pActive[0][f_strTag]);
		}

		private string Capture(int f_nFormat)
		{
			Match pSensor = Regex.Match(m_strIdentity, @"Image Sensor: (\d+)x(\d+)");
			int nSensorWidth = int.Parse(pSensor.Groups[1].Value), nSensorHeight = int.Parse(pSensor.Groups[2].Value);
			BitMatrix pBars = new MultiFormatWriter().encode(m_strarrFieldOfView[m_nNextLine], BarcodeFormat.CODE_128, nSensorWidth * 3 / 5, nSensorHeight / 3);
			int nBarsLeft = (nSensorWidth - pBars.Width) / 2, nBarsTop = (nSensorHeight - pBars.Height) / 2;
			Rectangle rcWindow = Rectangle.Intersect(new Rectangle(0, 0, nSensorWidth, nSensorHeight),
				Rectangle.FromLTRB(Setting("IMGWNL"), Setting("IMGWNT"), Setting("IMGWNR"), Setting("IMGWNB")));
			int nWidth = rcWindow.Width, nHeight = rcWindow.Height;
			byte[] px = new byte[nWidth * nHeight];
			for (int y = 0; y < nHeight; y++)
				for (int x = 0; x < nWidth; x++)
				{
					int nX = x + rcWindow.Left - nBarsLeft, nY = y + rcWindow.Top - nBarsTop;
					bool bBar = nX >= 0 && nY >= 0 && nX < pBars.Width && nY < pBars.Height && pBars[nX, nY];
					px[y * nWidth + x] = (byte)(bBar ? 40 : 230 - 60 * (x + rcWindow.Left) / nSensorWidth - 40 * (y + rcWindow.Top) / nSensorHeight);
				}
			MemoryStream pStream = new MemoryStream();
			BinaryWriter pWriter = new BinaryWriter(pStream);
			if (f_nFormat == 0 || f_nFormat == 7)
			{
				pWriter.Write(nWidth);
				pWriter.Write(nHeight);
				pWriter.Write(8);
				pWriter.Write(px);
			}
			else if (f_nFormat == 4 || f_nFormat == 5)
				pWriter.Write(f_nFormat == 5 ? px : px.Select(v => (byte)(v < 128 ? 0 : 255)).ToArray());
			else
			{
				Bitmap pImage = new Bitmap(nWidth, nHeight, PixelFormat.Format8bppIndexed);
				ColorPalette pPalette = pImage.Palette;
				for (int i = 0; i < 256; i++) pPalette.Entries[i] = Color.FromArgb(i, i, i);
				pImage.Palette = pPalette;
				BitmapData pData = pImage.LockBits(new Rectangle(0, 0, nWidth, nHeight), ImageLockMode.WriteOnly, pImage.PixelFormat);
				for (int y = 0; y < nHeight; y++)
					Marshal.Copy(px, y * nWidth, pData.Scan0 + y * pData.Stride, nWidth);
				pImage.UnlockBits(pData);
				EncoderParameters pQuality = new EncoderParameters(1);
				pQuality.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, (long)Setting("IMGQUA"));
				if (f_nFormat == 6)
					pImage.Save(pStream, ImageCodecInfo.GetImageEncoders().First(c => c.FormatID == ImageFormat.Jpeg.Guid), pQuality);
				else if (f_nFormat >= 1 && f_nFormat <= 3)
					new Bitmap(pImage).Save(pStream, ImageFormat.Tiff);
				else
					pImage.Save(pStream, ImageFormat.Bmp);
			}
			byte[] pBytes = pStream.ToArray();
			return string.Format("{0},{1},{2},{3}\r", f_nFormat, nWidth, nHeight, pBytes.Length) + Encoding.GetEncoding(28591).GetString(pBytes);
		}
	}
}
