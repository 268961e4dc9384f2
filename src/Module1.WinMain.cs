/*
 * Starts the program: shows the splash screen for about two seconds, hooks handlers for thread and
 * unhandled exceptions, then runs the main window's message loop until it closes. GetStringLiteral
 * passes an id on to the application settings, and OnTransferProgress ignores its counts and
 * always returns 1.
 */
using System;

partial class Module1
{
    internal static string GetStringLiteral(string f_pStrLiteralId)
    {
        return EZConfig.CApplicationSettings.GetStringLiteral(f_pStrLiteralId);
    }
    internal unsafe static int OnTransferProgress(EZConfig.frmApplicationWindow.ApplicationEventHandler* handler, uint f_iTotalBytesTransmitted, uint f_iTotalBytesToBeSent)
    {
        return (1);
    }
    [System.STAThread]
    internal unsafe static int WinMain(HINSTANCE__* hInstance, HINSTANCE__* hPrevInstance, sbyte* lpCmdLine, int nCmdShow)
    {
        g_bShowToolBar = true;
        g_bShowPortSettings = false;
        g_bMdiClose = false;
        g_bScanModule = false;
        EZConfig.AboutDlg.ShowSplashScreen();
        // DoEvents lets the splash screen paint before the two one-second sleeps block this
        // thread.
        System.Windows.Forms.Application.DoEvents();
        System.Threading.Thread.Sleep(1000);
        System.Threading.Thread.Sleep(1000);
        EZConfig.AboutDlg.CloseForm();
        // Both handlers are hooked before Application.Run, so exceptions raised in the window's
        // message loop reach them.
        System.Windows.Forms.Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(EZConfig.frmApplicationWindow.ThreadExceptionEventHandlerFunction);
        System.AppDomain.CurrentDomain.UnhandledException += new System.UnhandledExceptionEventHandler(EZConfig.frmApplicationWindow.UnhandledExceptionEventHandlerFunction);
        System.Windows.Forms.Application.Run(new EZConfig.frmApplicationWindow());
        return (0);
    }
}
