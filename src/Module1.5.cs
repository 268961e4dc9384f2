/*
 * The device functions of the program's native half.
 */
using System;

internal partial class Module1
{
	internal unsafe static CDeviceHandler* GetDeviceInterface() { throw new NotImplementedException("Device connection"); }
	internal unsafe static void SetHoldPowerOn(CDeviceHandler* f_pDevice) { throw new NotImplementedException("Device connection"); }
	internal unsafe static void SetHoldPowerOff(CDeviceHandler* f_pDevice) { throw new NotImplementedException("Device connection"); }
	internal unsafe static void SetTriggerOn(CDeviceHandler* f_pDevice) { throw new NotImplementedException("Device connection"); }
	internal unsafe static void SetTriggerOff(CDeviceHandler* f_pDevice) { throw new NotImplementedException("Device connection"); }
	internal unsafe static int GetImagingStatus(CDeviceHandler* f_pDevice, int f_nStatus) { throw new NotImplementedException("Device connection"); }
	internal unsafe static bool IsPreviewSupport(CDeviceHandler* f_pDevice) { throw new NotImplementedException("Device connection"); }
	internal unsafe static void* fcb() { throw new NotImplementedException("Device connection"); }
	internal unsafe static CDSMWrapper* fcm(void* f_pApplication) { throw new NotImplementedException("Device connection"); }
	internal unsafe static void fcl(CDSMWrapper* f_pDSMWrapper) { throw new NotImplementedException("Device connection"); }
}
