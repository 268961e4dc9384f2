/*
 * Compress loads a whole Intel HEX file into unmanaged memory and packs each record: everything
 * before its ':' is dropped, the hex pairs after it become raw bytes, and the record's byte sum
 * must be zero modulo 256. ReadHeader separately extracts the text header from a firmware file.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

/// <summary>
/// Reads an Intel HEX file and packs its records into binary form. The caller frees the packed
/// records, m_pCompressedIntel, with Marshal.FreeHGlobal.
/// </summary>
internal class Intel
{
	public unsafe sbyte* m_pCompressedIntel;
	protected string m_strFile;
	protected unsafe sbyte* m_hCompressedBuffer;
	/// <summary>
	/// Bytes written to the packed buffer, ':' markers included; Compress resets it.
	/// </summary>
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

		// Hex pairs halve in size, so 60% of the source leaves room for markers; the checks below
		// return false if a file overruns it.
		uint nCompressedSize = (uint)(nFileLength * 0.6);
		sbyte* pCompressed = (sbyte*)Marshal.AllocHGlobal((int)nCompressedSize).ToPointer();
		m_hCompressedBuffer = pCompressed;
		if (pCompressed == null)
		{
			Marshal.FreeHGlobal((IntPtr)pFileBuffer);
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
					Marshal.FreeHGlobal((IntPtr)pFileBuffer);
					return false;
				}

				// Copy up to and including the record start marker
				do
				{
					*pDest = *pSrc;
					// pDest does not advance here, so bytes before the marker, such as line
					// breaks, are overwritten and only ':' is kept.
					pSrc++;
					nIndex++;
					// Running out of input while seeking a marker means the last record was
					// complete, which counts as success.
					if (nIndex >= nFileLength)
					{
						Marshal.FreeHGlobal((IntPtr)pFileBuffer);
						return true;
					}
				}
				while (*pDest != ':');

				if (nFileLength - nIndex < 2u || (uint)(pDest - pCompressed) + 2u > nCompressedSize)
				{
					Marshal.FreeHGlobal((IntPtr)pFileBuffer);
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
				// Counts the ':' kept; the increment after the length byte counts the length.
				m_dwComprIndex++;

				byte cLength = (byte)*pDest;
				uint nChecksum = cLength;
				ushort nRecordBytes = cLength;
				pDest++;
				m_dwComprIndex++;

				// Address, type, data and checksum bytes
				nRecordBytes = (ushort)(nRecordBytes + 5u);
				ushort nCount = 0;
				// Address (2), type (1), data and checksum (1) make length plus 4 bytes. For
				// ':00000001FF', length 0 leaves 00 00 01 FF, sum 0x100, low byte 0, so it passes.
				int nRemaining = nRecordBytes - 1;
				if (0 < nRemaining)
				{
					if ((uint)nRemaining > (nFileLength - nIndex) / 2u ||
						(uint)nRemaining > nCompressedSize - (uint)(pDest - pCompressed))
					{
						Marshal.FreeHGlobal((IntPtr)pFileBuffer);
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
						// Sign extension of a negative sbyte touches only upper bits, so the low
						// byte still equals the plain byte sum.
						nChecksum = (uint)(*pDest) + nChecksum;
						pDest++;
						nCount++;
					}
					while (nCount < nRemaining);
				}

				if ((nChecksum & 255u) != 0u)
				{
					Marshal.FreeHGlobal((IntPtr)pFileBuffer);
					return false;
				}
			}
			while (nIndex < nFileLength);
		}

		Marshal.FreeHGlobal((IntPtr)pFileBuffer);
		return true;
	}

	/// <summary>
	/// What a firmware file says about itself: "name: value" lines (Product ID, Base Number,
	/// Revision, Date, Description, ...) up to a NUL, in the data of an Intel HEX file's first
	/// records, or at the start of a raw firmware file.
	/// </summary>
	public static string ReadHeader(string f_strFile)
	{
		// Code page 28591 maps each byte to the char of equal value, so a raw file passes through
		// unchanged up to its first NUL.
		string strFile = Encoding.GetEncoding(28591).GetString(File.ReadAllBytes(f_strFile));
		if (!strFile.StartsWith(":"))
		{
			int nEnd = strFile.IndexOf('\0');
			return nEnd < 0 ? strFile : strFile.Substring(0, nEnd);
		}
		StringBuilder strHeader = new StringBuilder();
		// Only data records (type 00, longer than 8 characters) contribute; the empty piece before
		// the first ':' is skipped.
		foreach (string strRecord in strFile.Split(':'))
			if (strRecord.Length > 8 && strRecord.Substring(6, 2) == "00")
				for (int i = 0; i < Convert.ToInt32(strRecord.Substring(0, 2), 16); i++)
				{
					char cData = (char)Convert.ToByte(strRecord.Substring(8 + 2 * i, 2), 16);
					if (cData == '\0')
						return strHeader.ToString();
					strHeader.Append(cData);
				}
		return strHeader.ToString();
	}

	public uint GetCompressedSize()
	{
		return m_dwComprIndex;
	}

	protected byte TranslateHexDigit(byte ucHex)
	{
		// 'C' gives 67 - 55 = 12; any non-hex character becomes 0.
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
