public class COpenFirmWareFileDialog
{
	private uint m_lastDialogHandle = 0;
	System.Text.StringBuilder m_cfilenameBuild = new System.Text.StringBuilder(255);
	public string m_cfilename;
	public string m_pfilename;
	bool m_flag = true;
	private uint m_lbProduct;
	private uint m_lbRevision;
	private uint m_lbDate;
	private uint m_lbFileDescription;
	private uint m_tbFileDescrition;
	private uint m_tbProduct;
	private uint m_tbRevision;
	private uint m_tbdate;
	private bool m_bIsFromConfigure;
	private string GetStringLiteral(string f_pStrLiteralId)
	{
		return EZConfig.CApplicationSettings.GetStringLiteral(f_pStrLiteralId);
	}
	
	
	//Constructor
	public COpenFirmWareFileDialog( bool f_bIsFromConfigure)
	{
		m_bIsFromConfigure = f_bIsFromConfigure;
	}
    public COpenFirmWareFileDialog()
    {
		
		m_bIsFromConfigure = false;
    }

    public bool IsEndsWith(string f_filename, string f_ext)
    {
        return f_filename.EndsWith(f_ext);
    }

	public void ClearFields(bool f_bIsFromConfigure)
	{
		// 12 is WM_SETTEXT
		if(f_bIsFromConfigure == false)
		{
			VXSendMessage(m_tbFileDescrition, 12, 0, "");
			VXSendMessage(m_tbProduct, 12, 0, "");
			VXSendMessage(m_tbRevision, 12, 0, "");
			VXSendMessage(m_tbdate, 12, 0, "");
		}
		else
		{
			VXSendMessage(m_tbFileDescrition, 12, 0, "");			
		}
	}
	
	public static uint VXSendMessage(uint Hdc, uint Msg_Const, uint wParam , string lParam)
	{
		Module1.SendMessage(Hdc,Msg_Const,wParam,lParam);
					
		return 0;
	}
	
	public static uint VXFindWindowEx(uint hwndParent, uint hwndChildAfter, string lpszClass, string lpszWindow)
	{
		
		return Module1.FindWindowEx(hwndParent, hwndChildAfter, lpszClass, lpszWindow);
		
	}

	public static uint VXSetWindowPos(uint hwnd, int hwndAfter, int X, int Y, int cx, int cy, uint uFlags)
	{
		return Module1.SetWindowPos(hwnd, hwndAfter, X, Y, cx, cy, uFlags);
	}
	
	public static uint VXCreateWindow(uint ExFlags, string ClassName, string WindowName, uint Style, int X, int Y, int cx, int cy, 
	uint ParentWnd, uint Menu, uint Instance,System.IntPtr Context)
	{
		System.IntPtr pContext = new System.IntPtr(0);
		return Module1.CreateWindowEx(ExFlags, ClassName, WindowName, Style, X, Y, cx, cy, ParentWnd, Menu, Instance, pContext);

	}
	
	public static uint VXGetWindowLong(uint hwnd, int index)
	{
		return Module1.GetWindowLong(hwnd, index);
	}

	public static uint VXGetDlgItem(uint hwnd, int CtrlId)
	{
		return Module1.GetDlgItem(hwnd, CtrlId);
	}
	
	public static uint VXGetDlgItemText ( uint hwnd, int CtrlId, System.Text.StringBuilder Text, int Index)
	{
		return Module1.GetDlgItemText(hwnd, CtrlId, Text, Index);		
	}

	public static uint VXCreateFont(int Height, int Width, int escapement, int orientation, uint weight,
					   uint fdwItalic, uint fdwUnderline, uint fdwStrikeOut, uint fdwCharSet, uint fwdOutputPrecision,
					   uint fdwClipPreecision,uint fdwQuality,uint fdwPitchAndFamily, string face)
	{
		return Module1.CreateFont(Height, Width, escapement, orientation, weight,
                        fdwItalic, fdwUnderline, fdwStrikeOut, fdwCharSet, fwdOutputPrecision,
                        fdwClipPreecision,fdwQuality,fdwPitchAndFamily, face);
	}
}
