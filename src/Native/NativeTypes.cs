/*
 * The native types of the program's C++ half, as the managed code uses them through pointers.
 * State that must stay managed (an open device, a bitmap) is reached through an integer handle.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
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

/// <summary>
/// A device's settings definitions as the native half reads them from its file ('|'-separated,
/// a title line, then one entry a line): a vector of one CDeviceConfigurationTable per table, the
/// number of entries of a table, and through m_nHandle the entries themselves.
/// </summary>
public struct CDeviceConfigurationSettings
{
	public std.vector m_Entries;
	public int nTableNumEntries;
	public int m_nHandle;

	/// <summary>the entries of each loaded file, by handle - 1: title → item</summary>
	internal static readonly List<Hashtable[]> m_pEntries = new List<Hashtable[]>();

	/// <returns>the settings of the file for f_nTables tables, or null when it can't be read</returns>
	internal static unsafe CDeviceConfigurationSettings* Load(string f_strFileName, int f_nTables)
	{
		if (!File.Exists(f_strFileName) || f_nTables < 1)
			return null;
		string[] strarrLines = File.ReadAllLines(f_strFileName);
		string[] strarrTitles = strarrLines[0].Split('|');
		List<Hashtable> pEntries = new List<Hashtable>();
		for (int i = 1; i < strarrLines.Length; i++)
		{
			string[] strarrItems = strarrLines[i].Split('|');
			Hashtable pEntry = new Hashtable();
			for (int j = 0; j < strarrTitles.Length; j++)
				pEntry[strarrTitles[j]] = j < strarrItems.Length ? strarrItems[j].Trim() : "";
			if (strarrItems.Length > 1)
				pEntries.Add(pEntry);
		}
		CDeviceConfigurationSettings* pSettings = (CDeviceConfigurationSettings*)Marshal.AllocHGlobal(sizeof(CDeviceConfigurationSettings));
		CDeviceConfigurationTable* pTables = (CDeviceConfigurationTable*)Marshal.AllocHGlobal(f_nTables * sizeof(CDeviceConfigurationTable));
		for (int i = 0; i < f_nTables; i++)
			pTables[i].m_nTable = i;
		int nSize = f_nTables * sizeof(CDeviceConfigurationTable);
		pSettings->m_Entries.m_nAllocator = 0;
		pSettings->m_Entries.m_nFirst = (int)(long)pTables;
		pSettings->m_Entries.m_nLast = pSettings->m_Entries.m_nEnd = pSettings->m_Entries.m_nFirst + nSize;
		pSettings->nTableNumEntries = pEntries.Count;
		lock (m_pEntries)
		{
			m_pEntries.Add(pEntries.ToArray());
			pSettings->m_nHandle = m_pEntries.Count;
		}
		return pSettings;
	}
}

/// <summary>
/// One table of the settings; the native entry takes 40 bytes.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 40)]
public struct CDeviceConfigurationTable
{
	public int m_nTable;
}

namespace std
{
	/// <summary>
	/// A vector as the native half lays it out: its first and last element addresses follow one
	/// leading field.
	/// </summary>
	public struct vector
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

namespace CrtImplementationDetails
{
	internal static class Progress
	{
		internal enum State { }
	}
}
