/*
 * The native types of the program's C++ half, as the managed code uses them through pointers.
 * State that must stay managed (an open device, a bitmap) is reached through an integer handle.
 */
using System.Runtime.InteropServices;

public struct HINSTANCE__
{
	public int unused;
}

public struct CDeviceHandler
{
	public int m_nHandle;
}

public struct CSDKWrapper
{
	public int m_nHandle;
}

public struct CDSMWrapper
{
	public int m_nHandle;
}

public struct CDeviceConfigurationSettings
{
	public NativeStd.ElementVector m_Entries;
	public int nTableNumEntries;
}

namespace NativeStd
{
	/// <summary>
	/// A vector as the native half lays it out: its first and last element addresses follow one
	/// leading field.
	/// </summary>
	public struct ElementVector
	{
		public int m_nAllocator;
		public int m_nFirst;
		public int m_nLast;
		public int m_nEnd;
	}
}

public struct CDibDoc
{
	public int m_nHandle;
}

public struct CBitmap
{
	public int m_nHandle;
}

public struct BITSTRING
{
	public int m_nHandle;
}

public struct DeviceContext
{
	public int m_nHandle;
}

public struct _tagIMAGE_ACQUISITION
{
	public short exposure;
	public short gain;
	public int greenLED;
	public int redLED;
}

public struct _tagIMAGE_TRANSFER
{
	public int left;
	public int top;
	public int right;
	public int bottom;
	public int ssEnhanceImageQuality;
	public byte ssHistogram;
	public byte ssFlipImage;
	public uint ssGamma;
	public int ssUltraText;
	public int ssEdgeStrength;
}

public class BarCodeImages
{
	public struct AztecInput_t
	{
		public int unused;
	}
}

namespace c
{
	internal static class Progress
	{
		internal enum State { }
	}
}
