/*
 * Copies a width×height region from the top-left of a window into a managed Bitmap using Win32 GDI
 * calls through Module1. It takes the window's device context, blits into a compatible memory
 * bitmap, and builds a Bitmap from that bitmap.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace EZConfig
{
    public class CImageTracker
    {        
        public CImageTracker()
        {

        }    
                   
        public System.Drawing.Bitmap CaptureScreen(System.IntPtr f_Handle, int width, int height)
        {
            int hdcSrc = 0;
            hdcSrc = Module1.GetWindowDC(f_Handle.ToInt32());
            int hdcDest = Module1.CreateCompatibleDC(hdcSrc);
            int hBitmap = Module1.CreateCompatibleBitmap(hdcSrc, width, height);
            Module1.SelectObject(hdcDest, hBitmap);
            Module1.BitBlt(hdcDest, 0, 0, width, height, hdcSrc, 0, 0, 0x00CC0020);

            IntPtr p = new IntPtr(hBitmap);
            // The managed Bitmap is built before Cleanup runs, since Cleanup deletes the GDI
            // bitmap it is read from.
            System.Drawing.Bitmap capture;
            using (System.Drawing.Image pImage = System.Drawing.Image.FromHbitmap(p))
            {
                capture = new System.Drawing.Bitmap(pImage, pImage.Width, pImage.Height);
            }
            Cleanup(f_Handle, hBitmap, hdcSrc, hdcDest);
            return capture;
        }

        public void Cleanup(IntPtr f_Handle, Int32 hBitmap, Int32 hdcSrc, Int32 hdcDest)
        {
            // Releases the window DC, then deletes the memory DC and the GDI bitmap, the three
            // resources CaptureScreen took.
            Module1.ReleaseDC(f_Handle.ToInt32(), hdcSrc);
            Module1.DeleteDC(hdcDest);
            Module1.DeleteObject(hBitmap);
        }     
    }
}
