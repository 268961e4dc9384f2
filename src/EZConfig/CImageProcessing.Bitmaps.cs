/*
 * The image half of CImageProcessing: the file checks, the program's own KIM format (a header of
 * width, height and bits per pixel as 32-bit integers, then the rows of pixels, top row first) and
 * the processing of 8-bit gray images.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;

namespace EZConfig
{
	public partial class CImageProcessing
	{
		/// <summary>the image that OpenImage loaded; 8-bit gray when the file holds a gray image</summary>
		public Bitmap m_pImage;

		public Bitmap ApplyImageSettings(Bitmap f_pBitmap, ImageSettingAttribute f_ImgAttributes, bool f_bIsJPEGFormat)
		{
			int nWidth = f_pBitmap.Width, nHeight = f_pBitmap.Height;
			byte[] px = GrayPixels(f_pBitmap);
			byte[] map = new byte[256];
			if (f_ImgAttributes.bHistogram)
			{
				int[] hist = new int[256];
				foreach (byte v in px) hist[v]++;
				long nSum = 0;
				for (int i = 0; i < 256; i++) { nSum += hist[i]; map[i] = (byte)(255 * nSum / px.Length); }
				Remap(px, map);
			}
			if (f_ImgAttributes.bHistogramStretch)
			{
				int nLow = 255, nHigh = 0;
				foreach (byte v in px) { nLow = Math.Min(nLow, v); nHigh = Math.Max(nHigh, v); }
				for (int i = 0; i < 256; i++) map[i] = (byte)(nHigh > nLow ? Math.Min(255, Math.Max(0, (i - nLow) * 255 / (nHigh - nLow))) : i);
				Remap(px, map);
			}
			if (f_ImgAttributes.bGammaCorrection && f_ImgAttributes.dGamma > 0)
			{
				for (int i = 0; i < 256; i++) map[i] = (byte)Math.Round(255 * Math.Pow(i / 255.0, 1 / f_ImgAttributes.dGamma));
				Remap(px, map);
			}
			if (f_ImgAttributes.bDocumentFilter)
			{
				for (int i = 0; i < 256; i++) map[i] = (byte)(i < f_ImgAttributes.nUltraText ? 0 : 255);
				Remap(px, map);
			}
			if (f_ImgAttributes.bEdgeSharpen && f_ImgAttributes.nEdgeSharpen > 0)
			{
				// adds the difference to the mean of the four neighbours, weighted by the strength
				byte[] src = (byte[])px.Clone();
				double dWeight = f_ImgAttributes.nEdgeSharpen / 4.0;
				for (int y = 1; y < nHeight - 1; y++)
					for (int x = 1; x < nWidth - 1; x++)
					{
						int i = y * nWidth + x;
						double dMean = (src[i - 1] + src[i + 1] + src[i - nWidth] + src[i + nWidth]) / 4.0;
						px[i] = (byte)Math.Min(255, Math.Max(0, Math.Round(src[i] + dWeight * (src[i] - dMean))));
					}
			}
			Bitmap pResult = NewBitmap(px, nWidth, nHeight, 1);
			if (f_bIsJPEGFormat)
				pResult = NewBitmap(GrayPixels(new Bitmap(new MemoryStream(JpegBytes(pResult, f_ImgAttributes.nJpegQualFactor)))), nWidth, nHeight, 1);
			if (f_ImgAttributes.bFlipImage)
				pResult.RotateFlip(RotateFlipType.RotateNoneFlipY);
			return pResult;
		}

		private static void Remap(byte[] f_px, byte[] f_map)
		{
			for (int i = 0; i < f_px.Length; i++) f_px[i] = f_map[f_px[i]];
		}

		/// <summary>
		/// Loads the file; IMAGE_8BIT_BMP_OPEN when the file itself holds an 8-bit gray image (BMP,
		/// JPEG or TIFF), IMAGE_OPEN_SUCCESSFULLY for other images, IMAGE_OPEN_FAIL otherwise.
		/// </summary>
		private short CheckImageFor8BitGrayScale(string f_pStrFileName)
		{
			if (!File.Exists(f_pStrFileName))
			{
				m_bIsFileNotFound = true;
				return (short)FileOpenStatus.IMAGE_OPEN_FAIL;
			}
			byte[] data = File.ReadAllBytes(f_pStrFileName);
			m_bIsBmpImage = data.Length > 30 && data[0] == 'B' && data[1] == 'M';
			try
			{
				m_pImage = (Bitmap)Image.FromStream(new MemoryStream(data));
			}
			catch (ArgumentException)
			{
				return (short)FileOpenStatus.IMAGE_OPEN_FAIL;
			}
			if (!IsGray8BitFile(data))
				return (short)FileOpenStatus.IMAGE_OPEN_SUCCESSFULLY;
			m_pImage = NewBitmap(GrayPixels(m_pImage), m_pImage.Width, m_pImage.Height, 1);
			return (short)FileOpenStatus.IMAGE_8BIT_BMP_OPEN;
		}

		private static bool IsGray8BitFile(byte[] b)
		{
			if (m_bIsBmpImage)
				return BitConverter.ToInt16(b, 28) == 8;
			if (b[0] == 0xFF && b[1] == 0xD8)
			{
				// the component count of the JPEG frame header
				for (int i = 2; i + 9 < b.Length && b[i] == 0xFF; i += 2 + (b[i + 2] << 8 | b[i + 3]))
					if (b[i + 1] >= 0xC0 && b[i + 1] <= 0xCF && b[i + 1] != 0xC4 && b[i + 1] != 0xC8 && b[i + 1] != 0xCC)
						return b[i + 9] == 1;
				return false;
			}
			if ((b[0] == 'I' || b[0] == 'M') && b[1] == b[0])
			{
				// one sample of 8 bits per pixel in the first TIFF directory
				bool bLittle = b[0] == 'I';
				Func<int, int, int> Read = (o, n) => { int v = 0; for (int k = 0; k < n; k++) v |= b[o + (bLittle ? k : n - 1 - k)] << (8 * k); return v; };
				int nDir = Read(4, 4), nBits = 1, nSamples = 1;
				for (int e = 0; e < Read(nDir, 2); e++)
				{
					int nTag = Read(nDir + 2 + 12 * e, 2);
					if (nTag == 258) nBits = Read(nDir + 10 + 12 * e, 2);
					if (nTag == 277) nSamples = Read(nDir + 10 + 12 * e, 2);
				}
				return nBits == 8 && nSamples == 1;
			}
			return false;
		}

		private bool OpenKimImage(string f_pStrFileName)
		{
			using (BinaryReader pReader = new BinaryReader(File.OpenRead(f_pStrFileName)))
			{
				long nLength = pReader.BaseStream.Length;
				if (nLength < 12)
					return false;
				int nWidth = pReader.ReadInt32(), nHeight = pReader.ReadInt32(), nBits = pReader.ReadInt32();
				if ((nBits != 8 && nBits != 24) || nWidth <= 0 || nHeight <= 0 || nLength != 12 + (long)nWidth * nHeight * nBits / 8)
					return false;
				m_pImage = NewBitmap(pReader.ReadBytes(nWidth * nHeight * nBits / 8), nWidth, nHeight, nBits / 8);
				return true;
			}
		}

		/// <summary>
		/// Writes the image as KIM: 8 bits per pixel for an 8-bit image, else 24 (blue, green, red).
		/// </summary>
		public static void SaveKimImage(Bitmap f_pBitmap, string f_pStrFileName)
		{
			bool bGray = f_pBitmap.PixelFormat == PixelFormat.Format8bppIndexed;
			using (BinaryWriter pWriter = new BinaryWriter(File.Create(f_pStrFileName)))
			{
				pWriter.Write(f_pBitmap.Width);
				pWriter.Write(f_pBitmap.Height);
				pWriter.Write(bGray ? 8 : 24);
				pWriter.Write(bGray ? GrayPixels(f_pBitmap) : Pixels(f_pBitmap, PixelFormat.Format24bppRgb, 3));
			}
		}

		public static byte[] JpegBytes(Image f_pImage, int f_nQuality)
		{
			EncoderParameters pParams = new EncoderParameters(1);
			pParams.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, (long)f_nQuality);
			ImageCodecInfo pCodec = Array.Find(ImageCodecInfo.GetImageEncoders(), c => c.FormatID == ImageFormat.Jpeg.Guid);
			using (MemoryStream pStream = new MemoryStream())
			{
				f_pImage.Save(pStream, pCodec, pParams);
				return pStream.ToArray();
			}
		}

		/// <summary>the rows of pixels, packed, in the given format of f_nBytes bytes a pixel</summary>
		private static byte[] Pixels(Bitmap f_pBitmap, PixelFormat f_Format, int f_nBytes)
		{
			if (f_pBitmap.PixelFormat != f_Format)
			{
				Bitmap pCopy = new Bitmap(f_pBitmap.Width, f_pBitmap.Height, f_Format);
				using (Graphics g = Graphics.FromImage(pCopy))
					g.DrawImage(f_pBitmap, 0, 0, f_pBitmap.Width, f_pBitmap.Height);
				f_pBitmap = pCopy;
			}
			BitmapData pData = f_pBitmap.LockBits(new Rectangle(Point.Empty, f_pBitmap.Size), ImageLockMode.ReadOnly, f_Format);
			int nRow = f_pBitmap.Width * f_nBytes;
			byte[] px = new byte[nRow * f_pBitmap.Height];
			for (int y = 0; y < f_pBitmap.Height; y++)
				Marshal.Copy(pData.Scan0 + y * pData.Stride, px, y * nRow, nRow);
			f_pBitmap.UnlockBits(pData);
			return px;
		}

		/// <summary>one gray byte a pixel</summary>
		public static byte[] GrayPixels(Bitmap f_pBitmap)
		{
			if (f_pBitmap.PixelFormat == PixelFormat.Format8bppIndexed)
			{
				byte[] px = Pixels(f_pBitmap, PixelFormat.Format8bppIndexed, 1);
				Color[] pal = f_pBitmap.Palette.Entries;
				for (int i = 0; i < px.Length; i++) px[i] = (byte)((pal[px[i]].R + pal[px[i]].G + pal[px[i]].B) / 3);
				return px;
			}
			byte[] rgb = Pixels(f_pBitmap, PixelFormat.Format24bppRgb, 3);
			byte[] gray = new byte[rgb.Length / 3];
			for (int i = 0; i < gray.Length; i++) gray[i] = (byte)((rgb[3 * i] + rgb[3 * i + 1] + rgb[3 * i + 2]) / 3);
			return gray;
		}

		/// <summary>an 8-bit gray (f_nBytes 1) or 24-bit image of the packed rows</summary>
		public static Bitmap NewBitmap(byte[] f_px, int f_nWidth, int f_nHeight, int f_nBytes)
		{
			Bitmap pBitmap = new Bitmap(f_nWidth, f_nHeight, f_nBytes == 1 ? PixelFormat.Format8bppIndexed : PixelFormat.Format24bppRgb);
			if (f_nBytes == 1)
			{
				ColorPalette pPalette = pBitmap.Palette;
				for (int i = 0; i < 256; i++) pPalette.Entries[i] = Color.FromArgb(i, i, i);
				pBitmap.Palette = pPalette;
			}
			BitmapData pData = pBitmap.LockBits(new Rectangle(0, 0, f_nWidth, f_nHeight), ImageLockMode.WriteOnly, pBitmap.PixelFormat);
			for (int y = 0; y < f_nHeight; y++)
				Marshal.Copy(f_px, y * f_nWidth * f_nBytes, pData.Scan0 + y * pData.Stride, f_nWidth * f_nBytes);
			pBitmap.UnlockBits(pData);
			return pBitmap;
		}
	}
}
