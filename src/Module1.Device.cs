/*
 * The device functions of the program's native half. They act on the device the device layer
 * (Native/DeviceHandler.cs) has connected; with none connected they do nothing.
 */
using System;

internal partial class Module1
{
	/// <summary>
	/// The device interface; its handle is 0 while no device is connected.
	/// </summary>
	internal unsafe static CDeviceHandler* GetDeviceInterface() { return DeviceHandler.m_pInterface; }
	internal unsafe static void SetHoldPowerOn(CDeviceHandler* f_pDevice) { SetHoldPower(f_pDevice, '1'); }
	internal unsafe static void SetHoldPowerOff(CDeviceHandler* f_pDevice) { SetHoldPower(f_pDevice, '0'); }
	internal unsafe static void SetTriggerOn(CDeviceHandler* f_pDevice) { SetTrigger(f_pDevice, true); }
	internal unsafe static void SetTriggerOff(CDeviceHandler* f_pDevice) { SetTrigger(f_pDevice, false); }

	/// <summary>
	/// Hold power is applied for now ('!'), so it ends when the port closes.
	/// </summary>
	private unsafe static void SetHoldPower(CDeviceHandler* f_pDevice, char f_cValue)
	{
		DeviceHandler pHandler = DeviceHandler.FromInterface(f_pDevice);
		if (pHandler != null)
			pHandler.SendMenuCommand("PWRHLD" + f_cValue, '!');
	}

	private unsafe static void SetTrigger(CDeviceHandler* f_pDevice, bool f_bOn)
	{
		DeviceHandler pHandler = DeviceHandler.FromInterface(f_pDevice);
		if (pHandler != null)
			pHandler.Trigger(f_bOn);
	}

	/// <returns>1 when the device is an imager (its identity names an image sensor), else 0</returns>
	internal unsafe static int GetImagingStatus(CDeviceHandler* f_pDevice, int f_nStatus)
	{
		DeviceHandler pHandler = DeviceHandler.FromInterface(f_pDevice);
		return pHandler != null && pHandler.m_strIdentity.Contains("Image Sensor:") ? 1 : 0;
	}

	internal unsafe static bool IsPreviewSupport(CDeviceHandler* f_pDevice) { return GetImagingStatus(f_pDevice, 0) != 0; }
}
