/*
 * Global flags shared by the forms, the program's start, and the kernel32 functions the code
 * calls without declaring them elsewhere.
 */
using System;
using System.Runtime.InteropServices;

internal partial class Module1
{
	internal static bool g_bShowToolBar;
	internal static bool g_bShowPortSettings;
	internal static bool g_bMdiClose;
	/// <summary>true while the Scan module is the current one</summary>
	internal static bool g_bScanModule;
	/// <summary>true while a device is connected</summary>
	internal static bool g_bDeviceStatus;
	/// <summary>true when the command center may send a command to the device</summary>
	internal static bool g_bCanSendCommand;
	/// <summary>active string set, 0..9</summary>
	internal static int StringCheckFlag;
	internal static int g_nShowImageRetryCount;

	[STAThread]
	internal unsafe static int Main()
	{
		Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
		return WinMain(null, null, null, 1);
	}

	/// <summary>
	/// C atoi: the leading integer of the string, 0 when there is none.
	/// </summary>
	internal static int ConvertAToI(string f_pStrValue)
	{
		string str = f_pStrValue == null ? "" : f_pStrValue.TrimStart();
		int nIndex = 0;
		if (nIndex < str.Length && (str[nIndex] == '-' || str[nIndex] == '+'))
			nIndex++;
		while (nIndex < str.Length && char.IsDigit(str[nIndex]))
			nIndex++;
		int nValue;
		int.TryParse(str.Substring(0, nIndex), out nValue);
		return nValue;
	}

	[DllImport("kernel32", EntryPoint = "GetTickCount")]
	public static extern uint GetTickCount();

	[DllImport("kernel32", EntryPoint = "Sleep")]
	public static extern void Sleep(int dwMilliseconds);

	[DllImport("kernel32", EntryPoint = "CreateEventA")]
	public unsafe static extern void* CreateEvent(void* lpEventAttributes, int bManualReset, int bInitialState, void* lpName);

	[DllImport("kernel32", EntryPoint = "WaitForSingleObject")]
	public unsafe static extern uint WaitForSingleObject(void* hHandle, uint dwMilliseconds);

	[DllImport("kernel32", EntryPoint = "SetEvent")]
	public unsafe static extern int SetEvent(void* hEvent);

	[DllImport("kernel32", EntryPoint = "ResetEvent")]
	public unsafe static extern int ResetEvent(void* hEvent);
}
