using System;
using System.IO;
using System.Runtime.InteropServices;

/// <summary>
/// Reads an Intel HEX file and packs its records into binary form.
/// </summary>
internal class Intel
{
	public unsafe sbyte* m_pCompressedIntel;
	protected string m_strFile;
	protected unsafe sbyte* m_hCompressedBuffer;
	protected uint m_dwComprIndex;

	public unsafe Intel(string f_strFile)
	{
		m_strFile = f_strFile;
		m_hCompressedBuffer = null;
	}

	public Intel()
	{
	}

	public unsafe bool Compress(EZConfig.FormConfigureProgressBar pCtrl)
	{
		uint nFileLength = (uint)new FileInfo(m_strFile).Length;
		pCtrl.PrgBar.Minimum = 0;
		pCtrl.PrgBar.Maximum = (int)(nFileLength / 100u);
		pCtrl.SetPos(0);

		sbyte* pFileBuffer = (sbyte*)Marshal.AllocHGlobal((int)nFileLength).ToPointer();
		if (pFileBuffer == null)
		{
			return false;
		}

		BinaryReader reader = new BinaryReader(new FileStream(m_strFile, FileMode.Open, FileAccess.Read));
		for (uint nPos = 0; nPos < nFileLength; nPos++)
		{
			pFileBuffer[nPos] = (sbyte)reader.ReadByte();
		}
		reader.Close();

		uint nCompressedSize = (uint)(nFileLength * 0.6);
		sbyte* pCompressed = (sbyte*)Marshal.AllocHGlobal((int)nCompressedSize).ToPointer();
		m_hCompressedBuffer = pCompressed;
		if (pCompressed == null)
		{
			return false;
		}
		m_pCompressedIntel = pCompressed;

		sbyte* pDest = pCompressed;
		sbyte* pSrc = pFileBuffer;
		uint nIndex = 0;
		m_dwComprIndex = 0;
		if (0 < nFileLength)
		{
			do
			{
				pCtrl.SetPos((int)(nIndex / 100u));

				if ((uint)(pDest - pCompressed) >= nCompressedSize)
				{
					return false;
				}

				// Copy up to and including the record start marker
				do
				{
					*pDest = *pSrc;
					pSrc++;
					nIndex++;
					if (nIndex >= nFileLength)
					{
						return true;
					}
				}
				while (*pDest != ':');

				if (nFileLength - nIndex < 2u || (uint)(pDest - pCompressed) + 2u > nCompressedSize)
				{
					return false;
				}

				// Record length
				byte ucHigh = (byte)(*pSrc);
				pDest++;
				sbyte cHigh = (sbyte)(TranslateHexDigit(ucHigh) << 4);
				*pDest = cHigh;
				pSrc++;
				byte ucLow = (byte)(*pSrc);
				*pDest = (sbyte)(TranslateHexDigit(ucLow) + cHigh);
				pSrc++;
				nIndex += 2;
				m_dwComprIndex++;

				sbyte cLength = *pDest;
				uint nChecksum = (uint)cLength;
				ushort nRecordBytes = (ushort)cLength;
				pDest++;
				m_dwComprIndex++;

				// Address, type, data and checksum bytes
				nRecordBytes = (ushort)(nRecordBytes + 5u);
				ushort nCount = 0;
				int nRemaining = nRecordBytes - 1;
				if (0 < nRemaining)
				{
					if ((uint)nRemaining > (nFileLength - nIndex) / 2u ||
						(uint)nRemaining > nCompressedSize - (uint)(pDest - pCompressed))
					{
						return false;
					}
					do
					{
						sbyte cHexHigh = *pSrc;
						pSrc++;
						sbyte cHexLow = *pSrc;
						pSrc++;
						*pDest = (sbyte)((sbyte)(TranslateHexDigit((byte)cHexHigh) << 4) + TranslateHexDigit((byte)cHexLow));
						nIndex += 2;
						m_dwComprIndex++;
						nChecksum = (uint)(*pDest) + nChecksum;
						pDest++;
						nCount++;
					}
					while (nCount < nRemaining);
				}

				if ((nChecksum & 255u) != 0u)
				{
					return false;
				}
			}
			while (nIndex < nFileLength);
		}

		Marshal.FreeHGlobal((IntPtr)pFileBuffer);
		Marshal.FreeHGlobal((IntPtr)m_hCompressedBuffer);
		return true;
	}

	public uint GetCompressedSize()
	{
		return m_dwComprIndex;
	}

	protected byte TranslateHexDigit(byte ucHex)
	{
		if (ucHex >= 'A' && ucHex <= 'F')
		{
			return (byte)(ucHex - 55);
		}
		if (ucHex >= 'a' && ucHex <= 'f')
		{
			return (byte)(ucHex - 87);
		}
		if (ucHex >= '0' && ucHex <= '9')
		{
			return (byte)(ucHex - 48);
		}
		return 0;
	}
}
