using System;
using System.Drawing;

namespace EZConfig
{
	public partial class CImageProcessing
	{
		public Bitmap ApplyImageSettings(Bitmap f_pBitmap, ImageSettingAttribute f_ImgAttributes, bool f_bIsJPEGFormat) { throw new NotImplementedException("Imaging module"); }
		private short CheckImageFor8BitGrayScale(string f_pStrFileName) { throw new NotImplementedException("Imaging module"); }
		private bool OpenKimImage(string f_pStrFileName) { throw new NotImplementedException("Image windows"); }
	}
}
