/*
 * The connection (SDK) and settings-transfer (DSM) layers of the program's native half. Each
 * wrapper exists only while its operation runs; it reaches that operation's device through its
 * handle (Native/DeviceHandler.cs).
 */
using System;

internal static class NativeModule
{
	internal unsafe static void* GetApplication() { return DeviceHandler.m_pApplication; }

	/// <returns>the connection layer while a connection is being made, else null</returns>
	internal unsafe static CSDKWrapper* GetSDKWrapper(void* f_pApplication)
	{
		return DeviceHandler.m_pSDKWrapper->m_nHandle != 0 ? DeviceHandler.m_pSDKWrapper : null;
	}

	/// <returns>the settings-transfer layer while settings are transferred, else null</returns>
	internal unsafe static CDSMWrapper* GetDSMWrapper(void* f_pApplication)
	{
		return DeviceHandler.m_pDSMWrapper->m_nHandle != 0 ? DeviceHandler.m_pDSMWrapper : null;
	}

	internal unsafe static void CancelSDKOperation(CSDKWrapper* f_pSDKWrapper)
	{
		DeviceHandler pHandler = DeviceHandler.FromHandle(f_pSDKWrapper->m_nHandle);
		if (pHandler != null)
			pHandler.Cancel();
	}

	internal unsafe static void DisconnectSDK(CSDKWrapper* f_pSDKWrapper)
	{
		DeviceHandler pHandler = DeviceHandler.FromHandle(f_pSDKWrapper->m_nHandle);
		if (pHandler != null)
			pHandler.Close();
	}

	internal unsafe static void CancelDSMOperation(CDSMWrapper* f_pDSMWrapper)
	{
		DeviceHandler pHandler = DeviceHandler.FromHandle(f_pDSMWrapper->m_nHandle);
		if (pHandler != null)
			pHandler.Cancel();
	}
}
