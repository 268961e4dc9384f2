/*
 * Declares native entry points that managed code calls directly: Windows INI readers, window, menu
 * and dialog helpers, GDI drawing and cleanup, C runtime memory routines, and two external
 * libraries for barcode and JPEG work. It also holds static value fields whose addresses the
 * runtime keeps fixed. Everything here is a declaration, so any order of calls or ownership of
 * handles is up to the callers.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;

internal partial class Module1
{
	/// <summary>
	/// FixedAddressValueType keeps this static's address unchanged for its lifetime, so a pointer
	/// taken to it stays valid; the other marked fields below follow the same rule.
	/// </summary>
	[FixedAddressValueType]
	internal unsafe static int fixedIntState;

	[FixedAddressValueType]
	internal unsafe static CrtImplementationDetails.Progress.State progressStateA;

	[FixedAddressValueType]
	internal unsafe static bool fixedFlag;

	[FixedAddressValueType]
	internal unsafe static CrtImplementationDetails.Progress.State progressStateB;

	[FixedAddressValueType]
	internal unsafe static int fixedCounter;

	[FixedAddressValueType]
	internal unsafe static CrtImplementationDetails.Progress.State progressStateC;

	[FixedAddressValueType]
	internal unsafe static CrtImplementationDetails.Progress.State progressStateD;

	/// <summary>
	/// C# defaults DllImport to ANSI and ExactSpelling is false, so this binds to the A export. The
	/// size passed must not exceed the StringBuilder's capacity, because native code writes up to
	/// that many characters into the builder.
	/// </summary>
	[DllImport("kernel32", SetLastError = false, ExactSpelling = false, EntryPoint = "GetPrivateProfileString")]
	public static extern int GetPrivateProfileString([MarshalAs(UnmanagedType.LPStr)] string section, [MarshalAs(UnmanagedType.LPStr)] string key, [MarshalAs(UnmanagedType.LPStr)] string def, StringBuilder retVal, int size, [MarshalAs(UnmanagedType.LPStr)] string filePath);

	/// <summary>
	/// There is no length argument for the file name, so the sbyte buffer must end in a zero byte.
	/// Both pointers must stay pinned or on the stack until the call returns.
	/// </summary>
	[DllImport("azten32.dll", SetLastError = false, ExactSpelling = false, EntryPoint = "waAztecEncodeFile")]
	public unsafe static extern int waAztecEncodeFile(BarCodeImages.AztecInput_t* pIn, sbyte* pszFileName);

	/// <summary>
	/// Window and menu handles are passed here as plain ints and not IntPtr.
	/// </summary>
	[DllImport("user32", EntryPoint = "GetSystemMenu", CharSet = CharSet.Ansi)]
	public static extern int GetSystemMenu(int hwnd, int revert);

	[DllImport("user32", EntryPoint = "EnableMenuItem", CharSet = CharSet.Ansi)]
	public static extern int EnableMenuItem(int menu, int ideEnableItem, int enable);

	/// <summary>
	/// This overload is picked by its IntPtr handle and numeric lParam; the overload that takes a
	/// string lParam is chosen when the arguments are uint and string.
	/// </summary>
	[DllImport("User32.dll", EntryPoint = "SendMessageA", CharSet = CharSet.Ansi, ExactSpelling = false, PreserveSig = true, SetLastError = false, CallingConvention = CallingConvention.StdCall)]
	public static extern bool SendMessage(IntPtr hwnd, uint msg, uint wParam, uint lParam);

	/// <summary>
	/// Returns the default when the key or section is absent.
	/// </summary>
	[DllImport("kernel32", EntryPoint = "GetPrivateProfileIntA", CharSet = CharSet.Ansi, ExactSpelling = false, PreserveSig = true, SetLastError = false)]
	public static extern int GetPrivateProfileIntA([MarshalAs(UnmanagedType.LPStr)] string f_pStrSection, [MarshalAs(UnmanagedType.LPStr)] string f_pStrKey, int f_nDef, [MarshalAs(UnmanagedType.LPStr)] string f_pStrFileName);

	[DllImport("kernel32", CharSet = CharSet.Ansi, ExactSpelling = false, EntryPoint = "GetPrivateProfileStringA")]
	public static extern void GetPrivateProfileStringA([MarshalAs(UnmanagedType.LPStr)] string f_pStrSection, [MarshalAs(UnmanagedType.LPStr)] string f_pStrKey, [MarshalAs(UnmanagedType.LPStr)] string f_pStrDef, StringBuilder f_pStrBuild, int f_lSize, [MarshalAs(UnmanagedType.LPStr)] string f_pStrFileName);

	/// <summary>
	/// The buffer is passed as ref byte, so callers pass its first element and native code sees
	/// that element's address. The int pointer receives a length and must point at pinned or stack
	/// memory.
	/// </summary>
	[DllImport("jpeg", EntryPoint = "JpegDecompressData", CharSet = CharSet.Ansi)]
	public static extern unsafe int JpegDecompressData(ref byte puchBuff, int dwBuffBytes, int dwBuffLen, int* pdwUncompressedLen, ref System.Drawing.Size pImgSize);

	[DllImport("jpeg", EntryPoint = "JpegCompressData", CharSet = CharSet.Ansi, ExactSpelling = false)]
	public static extern unsafe int JpegCompressData(ref byte puchBuff, int dwBuffLen, int* pdwCompressedLen, ref System.Drawing.Size pImgSize, int dwQfactor, [MarshalAs(UnmanagedType.U4)] int jpegMethod);

	/// <summary>
	/// The array is marshaled as a pointer to its first element. memset's count is in bytes, so
	/// clearing 10 ints needs 40, and the fill value is applied to each byte.
	/// </summary>
	[DllImport("msvcr71", EntryPoint = "memset", CharSet = CharSet.Ansi, ExactSpelling = false)]
	public static extern int memset([MarshalAs(UnmanagedType.LPArray)] int[] f_pVoidSection, [MarshalAs(UnmanagedType.I4)] int f_pStrKey, int f_nDef);

	/// <summary>
	/// The destination comes first and the source second, and the count is in bytes.
	/// </summary>
	[DllImport("msvcr71", EntryPoint = "memcpy", CharSet = CharSet.Ansi, ExactSpelling = false)]
	public static extern int memcpy(ref byte f_pVoidSection, ref byte f_pStrKey, int f_nDef);

	/// <summary>
	/// In the usual GDI sequence a bitmap created below is selected into a memory DC, and the
	/// original object is selected back before this call deletes the bitmap.
	/// </summary>
	[DllImport("GDI32.dll", EntryPoint = "DeleteObject", ExactSpelling = false)]
	public static extern bool DeleteObject([In] int hObject);

	[DllImport("GDI32.dll", EntryPoint = "DeleteDC", ExactSpelling = false)]
	public static extern bool DeleteDC([In] int hdc);

	/// <summary>
	/// Releases a DC from GetWindowDC; DCs from CreateCompatibleDC go to DeleteDC instead.
	/// </summary>
	[DllImport("User32.dll", EntryPoint = "ReleaseDC", ExactSpelling = false)]
	public static extern int ReleaseDC([In] int hWnd, [In] int hDC);

	/// <summary>
	/// Copies a width-by-height block from source coordinates to destination coordinates, and dwRop
	/// picks the raster operation.
	/// </summary>
	[DllImport("GDI32.dll", EntryPoint = "BitBlt", ExactSpelling = false)]
	public static extern bool BitBlt([In] int hdcDest, [In] int nXDest, [In] int nYDest, [In] int nWidth, [In] int nHeight, [In] int hdcSrc, [In] int nXSrc, [In] int nYSrc, [In] int dwRop);

	[DllImport("GDI32.dll", EntryPoint = "SelectObject", ExactSpelling = false)]
	public static extern int SelectObject([In] int hdc, [In] int hgdiobj);

	[DllImport("GDI32.dll", EntryPoint = "CreateCompatibleBitmap", ExactSpelling = false)]
	public static extern int CreateCompatibleBitmap([In] int hdc, [In] int nWidth, [In] int nHeight);

	[DllImport("GDI32.dll", EntryPoint = "CreateCompatibleDC", ExactSpelling = false)]
	public static extern int CreateCompatibleDC([In] int hdc);

	[DllImport("User32.dll", EntryPoint = "GetWindowDC", ExactSpelling = false)]
	public static extern int GetWindowDC([In] int hWnd);

	/// <summary>
	/// CharSet.Auto marshals the face name as Unicode and binds the W export on Unicode Windows.
	/// The returned font handle is a GDI object that DeleteObject frees.
	/// </summary>
	[DllImport("gdi32.dll", EntryPoint = "CreateFont", CharSet = CharSet.Auto, ExactSpelling = false, PreserveSig = true, SetLastError = false, CallingConvention = CallingConvention.StdCall)]
	public static extern uint CreateFont(int Height, int Width, int escapement, int orientation, uint wieght, uint fdwItalic, uint fdwUnderline, uint fdwStrikeOut, uint fdwCharSet, uint fwdOutputPrecision, uint fdwClipPreecision, uint fdwQuality, uint fdwPitchAndFamily, string face);

	/// <summary>
	/// The last argument is the maximum number of characters to copy, so the StringBuilder needs at
	/// least that capacity.
	/// </summary>
	[DllImport("user32.dll", EntryPoint = "GetDlgItemText", SetLastError = false, ExactSpelling = false, CharSet = CharSet.Auto, PreserveSig = true, CallingConvention = CallingConvention.StdCall)]
	public static extern uint GetDlgItemText(uint hwnd, int CtrlId, StringBuilder Text, int Index);

	[DllImport("user32.dll", EntryPoint = "GetDlgItem", SetLastError = false, ExactSpelling = false, CharSet = CharSet.Auto, PreserveSig = true, CallingConvention = CallingConvention.StdCall)]
	public static extern uint GetDlgItem(uint hwnd, int CtrlId);

	[DllImport("user32.dll", EntryPoint = "GetWindowLong", ExactSpelling = false, CharSet = CharSet.Auto, PreserveSig = true, SetLastError = false, CallingConvention = CallingConvention.StdCall)]
	public static extern uint GetWindowLong(uint hwnd, int index);

	[DllImport("user32.dll", EntryPoint = "CreateWindowEx", ExactSpelling = false, CharSet = CharSet.Auto, SetLastError = false, PreserveSig = true, CallingConvention = CallingConvention.StdCall)]
	public static extern uint CreateWindowEx(uint ExFlags, string ClassName, string WindowName, uint Style, int X, int Y, int cx, int cy, uint ParentWnd, uint Menu, uint Instance, System.IntPtr Context);

	[DllImport("user32.dll", EntryPoint = "SetWindowPos", SetLastError = false, ExactSpelling = false, CharSet = CharSet.Auto, PreserveSig = true, CallingConvention = CallingConvention.StdCall)]
	public static extern uint SetWindowPos(uint hwnd, int hwndAfter, int X, int Y, int cx, int cy, uint uFlags);

	/// <summary>
	/// Null class or window strings match any window, and passing zero as hwndChildAfter starts the
	/// search at the parent's first child.
	/// </summary>
	[DllImport("user32.dll", EntryPoint = "FindWindowExA", ExactSpelling = false, CharSet = CharSet.Ansi, PreserveSig = true, SetLastError = false, CallingConvention = CallingConvention.StdCall)]
	public static extern uint FindWindowEx(uint hwndParent, uint hwndChildAfter, [MarshalAs(UnmanagedType.LPStr)] string lpszClass, [MarshalAs(UnmanagedType.LPStr)] string lpszWindow);

	[DllImport("user32.dll", EntryPoint = "SendMessageA", ExactSpelling = false, CharSet = CharSet.Ansi, PreserveSig = true, SetLastError = false, CallingConvention = CallingConvention.StdCall)]
	public static extern uint SendMessage(uint Hdc, uint Msg_Const, uint wParam, [MarshalAs(UnmanagedType.LPStr)] string lParam);

	/// <summary>
	/// With Ansi marshaling this resolves to the same export as GetPrivateProfileIntA above.
	/// </summary>
	[DllImport( "kernel32"
     , CharSet=CharSet.Ansi
     , ExactSpelling=false
     , EntryPoint="GetPrivateProfileInt"
     )]
	public static extern int GetPrivateProfileInt([MarshalAs(UnmanagedType.LPStr)] string f_pStrSection, [MarshalAs(UnmanagedType.LPStr)] string f_pStrKey, int f_nDef, [MarshalAs(UnmanagedType.LPStr)] string f_pStrFileName);

	/// <summary>
	/// The managed name differs from the export, and calls go to the ANSI GetPrivateProfileString.
	/// No return value is declared, so callers only get the text the function writes into the
	/// builder.
	/// </summary>
	[DllImport( "kernel32"
     , CharSet=CharSet.Ansi
     , ExactSpelling=false
     , EntryPoint="GetPrivateProfileString"
     )]
	public static extern void ReadPrivateProfileString([MarshalAs(UnmanagedType.LPStr)] string f_pStrSection, [MarshalAs(UnmanagedType.LPStr)] string f_pStrKey, [MarshalAs(UnmanagedType.LPStr)] string f_pStrDef, System.Text.StringBuilder f_pStrBuild, int f_lSize, [MarshalAs(UnmanagedType.LPStr)] string f_pStrFileName);
}
