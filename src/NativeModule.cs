/*
 * The connection (SDK) and settings-transfer (DSM) layers of the program's native half.
 */
using System;

internal static class NativeModule
{
	internal unsafe static void* GetApplication() { throw new NotImplementedException("Device connection"); }
	internal unsafe static CSDKWrapper* GetSDKWrapper(void* f_pApplication) { throw new NotImplementedException("Device connection"); }
	internal unsafe static CDSMWrapper* GetDSMWrapper(void* f_pApplication) { throw new NotImplementedException("Device connection"); }
	internal unsafe static void CancelSDKOperation(CSDKWrapper* f_pSDKWrapper) { throw new NotImplementedException("Device connection"); }
	internal unsafe static void DisconnectSDK(CSDKWrapper* f_pSDKWrapper) { throw new NotImplementedException("Device connection"); }
	internal unsafe static void CancelDSMOperation(CDSMWrapper* f_pDSMWrapper) { throw new NotImplementedException("Device connection"); }
}
