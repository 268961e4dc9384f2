/*
 * The image functions of the program's native half.
 */
using System;

internal partial class Module1
{
	internal unsafe static void ImageUnifySaveImage(CDibDoc* f_pDibDoc, sbyte* f_pszFileName, int f_nFormat) { throw new NotImplementedException("Imaging module"); }
	internal unsafe static void fca(CDibDoc* f_pDibDoc, sbyte* f_pszFileName, int f_nFormat) { throw new NotImplementedException("Image windows"); }
	internal unsafe static int fbv(void* f_pApplication) { throw new NotImplementedException("Image windows"); }
	internal unsafe static void fbu(void* f_pApplication) { throw new NotImplementedException("Image windows"); }
	internal unsafe static int fbt(void* f_pApplication) { throw new NotImplementedException("Image windows"); }
	internal unsafe static void fbs(void* f_pApplication, bool f_bFlag, int f_nA, int f_nB, int f_nC, int f_nD, int f_nE) { throw new NotImplementedException("Image windows"); }
}
