/*
 * Declares value types for exposure and gain, saved image and processing options, and last-used
 * file paths, plus delegate signatures with raw pointer parameters. REGISTRY_SETTINGS embeds one
 * SAVE_LOAD_SETTINGS, which embeds four CAPTURE_SETTINGS, so assigning the outer struct copies
 * every nested field.
 */
using System.Runtime.InteropServices;

public struct CAPTURE_SETTINGS
{
	public int nExposure;
	public int nGain;
}

public struct SAVE_LOAD_SETTINGS
{
	public int nImgBottom;
	public int nImgRight;
	public int nImgTop;
	public int nImgLeft;
	public int uJpegPercent;
	public short bUseCaptureLEDs;
	public short bAutoCapture;
	public int nExposure;
	public int nGain;
	public int nFrameRate;
	public short bHistogram;
	public string pStrImgType;
	public short bHistogramStretch;
	public short bGammaCorrection;
	public short bDocumentFilter;
	public short bEdgeSharpen;
	public short bFlipImage;
	public double dGamma;
	public int nUltraText;
	public int nEdgeSharpen;
	public uint dwEnables;
	public double dCycleTestSpeed;
	public int nCaptureProfile;
	/// <summary>
	/// Each of these four profiles carries its own exposure and gain, separate from the top-level
	/// nExposure and nGain above.
	/// </summary>
	public CAPTURE_SETTINGS BrightLight;
	public CAPTURE_SETTINGS LowLight;
	public CAPTURE_SETTINGS Manual;
	public CAPTURE_SETTINGS NormalLight;
}

public struct REGISTRY_SETTINGS
{
	public SAVE_LOAD_SETTINGS controlSettings;
	public string pStrLastBaselineImage;
	public string pStrLastCmdFile;
	public string pStrLastIniFile;
	public string pStrLastProcessImage;
}

internal unsafe delegate int ReceivedDataDelegate(int f_iDataType, void* f_pData, int f_iDataLen);

internal delegate int ProgressDelegate(int TransferType, int EventType, int NumberOfBytesSentSinceLastUpdate, int TotalBytesTransmitted, int TotalBytesToBeSent);

/// <summary>
/// MarshalAs U1 passes the bool as one byte; the parameter array is a pointer to pointers whose
/// count travels in the last argument.
/// </summary>
internal unsafe delegate int ProgressReportDelegate(int TransferType, int EventType, int NumberOfBytesSentSinceLastUpdate, int TotalBytesTransmitted, int TotalBytesToBeSent, char* DeviceName, [MarshalAs(UnmanagedType.U1)] bool CheckForTerminateConditionOnly, void** ParametersArray, int NumberOfParametersInParametersArray);
