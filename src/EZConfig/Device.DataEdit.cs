/*
 * The data-edit half of Device: turns the prefix/suffix and data-format entries into the values of
 * the scanner's PREBK2, SUFBK2 and DFMBK3 settings (AXPBK2, AXSBK2 and AXDBK3 for the aux port) and
 * back. One value holds all entries of its kind, separated by commas. A prefix or suffix entry is
 * the symbology's code ID followed by its data as hex pairs; a data-format entry is the
 * primary/alternate digit, the terminal number (3 digits), the code ID, the code length (4 digits,
 * 9999 = any length) and the format commands without their curly braces.
 */
using System;
using System.Collections;
using System.Text;

namespace EZConfig
{
	public partial class Device
	{
		private static string[] m_pStrDataEditTags = { "PREBK2", "SUFBK2", "DFMBK3", "AXPBK2", "AXSBK2", "AXDBK3" };

		/// <summary>
		/// Fills the just-cleared entry lists from the settings' default values: tables 0 to 8 or
		/// the current one; the aux lists once.
		/// </summary>
		public void LoadDataEditDefaults(bool f_bAllTables)
		{
			for (int nTable = f_bAllTables ? 0 : m_nCurrentTable; nTable <= (f_bAllTables ? 8 : m_nCurrentTable); nTable++)
			{
				ReadDataEditEntries(nTable, true);
			}
		}

		/// <summary>
		/// Rebuilds the current table's entries and the aux entries from the settings' current
		/// values, as written to or read from the scanner.
		/// </summary>
		/// <returns>false when the device has no data-edit settings (no wizard mode)</returns>
		public bool ReadDataEditSettings()
		{
			SetDataEditWizardMode();
			if (m_bDataEditWizardMode)
			{
				for (int nTag = 0; nTag < m_pStrDataEditTags.Length; nTag++)
				{
					GetDataEditList(nTag, m_nCurrentTable).Clear();
				}
				ReadDataEditEntries(m_nCurrentTable, false);
			}
			return m_bDataEditWizardMode;
		}

		/// <summary>
		/// Puts the current table's entries and the aux entries into the settings' current values,
		/// so that writing the settings sends them.
		/// </summary>
		public void StoreDataEditSettings()
		{
			for (int nTag = 0; nTag < m_pStrDataEditTags.Length; nTag++)
			{
				DeviceSetting pSetting = GetDataEditSetting(m_pStrDataEditTags[nTag]);
				if (pSetting == null)
				{
					continue;
				}
				StringBuilder strValue = new StringBuilder();
				foreach (object pEntry in GetDataEditList(nTag, m_nCurrentTable))
				{
					PreSufEntry pPreSuf = pEntry as PreSufEntry;
					if (pPreSuf != null && pPreSuf.m_bIsAPrefix != (nTag % 3 == 0))
					{
						continue;
					}
					strValue.Append(strValue.Length > 0 ? "," : "");
					if (pPreSuf != null)
					{
						strValue.Append(GetCodeID(pPreSuf.m_pStrSymbology) + DataToHex(pPreSuf.m_pStrData, pPreSuf.m_pStrLeft, pPreSuf.m_pStrRight));
					}
					else
					{
						FormatKeyEntry pFormat = (FormatKeyEntry)pEntry;
						int nLength;
						strValue.Append(pFormat.m_cPrimary.ToString() + GetTerminalNumber(pFormat.m_pStrTermID) + GetCodeID(pFormat.m_pStrSymbology)
							+ (int.TryParse(pFormat.m_pStrCodeLength, out nLength) ? nLength : 9999).ToString("D4") + pFormat.GetData().Replace("{", "").Replace("}", ""));
					}
				}
				pSetting.SetCurrentValue(this, strValue.ToString());
			}
		}

		/// <summary>
		/// The current value of a state setting (PRE_EN, DFM_EN, ...), or "HIDE_BUTTON" when the
		/// device lacks it.
		/// </summary>
		public string GetDataEditState(string f_strCmd)
		{
			DeviceSetting pSetting = GetDataEditSetting(f_strCmd);
			return pSetting == null ? "HIDE_BUTTON" : pSetting.GetCurrentValue(this);
		}

		/// <summary>
		/// Data text to hex pairs: "\[0x0D]", "\[13]" and "\[CR]" (between the left and right
		/// delimiters, "[" and "]" when none are given) stand for one byte, any other character for
		/// itself. "A\[0x80]" gives "4180".
		/// </summary>
		public static string DataToHex(string f_strData, string f_strLeft, string f_strRight)
		{
			string strLeft = "\\" + (string.IsNullOrEmpty(f_strLeft) ? "[" : f_strLeft);
			string strRight = string.IsNullOrEmpty(f_strRight) ? "]" : f_strRight;
			string strData = f_strData == null ? "" : f_strData;
			StringBuilder strHex = new StringBuilder();
			for (int i = 0; i < strData.Length; i++)
			{
				int nCode = strData[i] & 0xFF;
				int nEnd = strData.IndexOf(strRight, i + 1);
				if (string.CompareOrdinal(strData, i, strLeft, 0, strLeft.Length) == 0 && nEnd > 0)
				{
					string strToken = strData.Substring(i + strLeft.Length, nEnd - i - strLeft.Length);
					int nName = Array.IndexOf(ControlCharSelectionDlg.m_pStrCharNames, strToken);
					if (nName >= 0 || (strToken.StartsWith("0x") && int.TryParse(strToken.Substring(2), System.Globalization.NumberStyles.HexNumber, null, out nCode))
						|| int.TryParse(strToken, out nCode))
					{
						nCode = nName >= 0 ? (nName == 32 ? 127 : nName) : nCode & 0xFF;
						i = nEnd + strRight.Length - 1;
					}
					else
					{
						nCode = strData[i];
					}
				}
				strHex.Append(nCode.ToString("X2"));
			}
			return strHex.ToString();
		}

		/// <summary>
		/// Hex pairs back to data text: printable characters stand for themselves, any other byte
		/// (and the backslash) is written "\[0xNN]".
		/// </summary>
		public static string HexToData(string f_strHex)
		{
			StringBuilder strData = new StringBuilder();
			for (int i = 0; i + 1 < f_strHex.Length; i += 2)
			{
				int nCode = Convert.ToInt32(f_strHex.Substring(i, 2), 16);
				strData.Append(nCode >= 0x20 && nCode < 0x7F && nCode != '\\' ? ((char)nCode).ToString() : "\\[0x" + nCode.ToString("X2") + "]");
			}
			return strData.ToString();
		}

		private void ReadDataEditEntries(int f_nTable, bool f_bDefault)
		{
			for (int nTag = 0; nTag < m_pStrDataEditTags.Length; nTag++)
			{
				DeviceSetting pSetting = GetDataEditSetting(m_pStrDataEditTags[nTag]);
				if (pSetting == null || (nTag > 2 && f_nTable != m_nCurrentTable))
				{
					continue;
				}
				string strValue = f_bDefault ? pSetting.m_strDefault : pSetting.m_strarrayCurrent[f_nTable].ToString();
				foreach (string strEntry in strValue.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
				{
					if (nTag % 3 == 2)
					{
						FormatKeyEntry pFormat = new FormatKeyEntry();
						pFormat.m_cPrimary = (sbyte)(strEntry[0] - '0');
						pFormat.m_pStrPrimary = pFormat.m_cPrimary == 0 ? "Pri" : "A" + strEntry[0];
						pFormat.SetTermID(GetTerminalName(strEntry.Substring(1, 3)));
						pFormat.SetSymbology(GetSymbologyName(strEntry.Substring(4, 2)));
						pFormat.SetCodeLength(strEntry.Substring(6, 4));
						pFormat.SetData(FormatCommands.AddCurlyBraces(strEntry.Substring(10)), null, null);
						GetDataEditList(nTag, f_nTable).Add(pFormat);
					}
					else
					{
						PreSufEntry pPreSuf = new PreSufEntry();
						pPreSuf.SetIsAPrefix(nTag % 3 == 0);
						pPreSuf.SetSymbology(GetSymbologyName(strEntry.Substring(0, 2)));
						pPreSuf.SetData(HexToData(strEntry.Substring(2)), null, null);
						GetDataEditList(nTag, f_nTable).Add(pPreSuf);
					}
				}
			}
		}

		private ArrayList GetDataEditList(int f_nTag, int f_nTable)
		{
			switch (f_nTag)
			{
			case 2:
				return m_ObArrayFormat[f_nTable];
			case 3:
			case 4:
				return m_ObArrayAuxPrefixSuffix;
			case 5:
				return m_ObArrayAuxFormat;
			}
			return m_ObArrayPrefixSuffix[f_nTable];
		}

		private DeviceSetting GetDataEditSetting(string f_strCmd)
		{
			foreach (DeviceSetting pSetting in m_ObArraySettings)
			{
				if (pSetting.m_strCmd == f_strCmd)
				{
					return pSetting;
				}
			}
			return null;
		}

		/// <summary>
		/// Code ID of a symbology name; 99 (all symbologies) for a name the device doesn't list.
		/// </summary>
		private string GetCodeID(string f_strSymbology)
		{
			int nIndex = m_strarraySymbolName.IndexOf(f_strSymbology);
			return nIndex < 0 ? "99" : m_strarrayCodeID[nIndex];
		}

		private string GetSymbologyName(string f_strCodeID)
		{
			int nIndex = m_strarrayCodeID.IndexOf(f_strCodeID);
			return nIndex < 0 ? f_strCodeID : m_strarraySymbolName[nIndex];
		}

		/// <summary>
		/// Terminal number of a TERMID display name; 099 for "Any Terminal".
		/// </summary>
		private string GetTerminalNumber(string f_strTermID)
		{
			DeviceSetting pSetting = GetDataEditSetting("TERMID");
			int nIndex = pSetting == null ? -1 : pSetting.m_strarrayFileList.IndexOf(f_strTermID);
			return (nIndex < 0 ? 99 : int.Parse(pSetting.m_strarrayList[nIndex].ToString())).ToString("D3");
		}

		private string GetTerminalName(string f_strNumber)
		{
			DeviceSetting pSetting = GetDataEditSetting("TERMID");
			for (int i = 0; pSetting != null && i < pSetting.m_strarrayList.Count; i++)
			{
				int nNumber;
				if (int.TryParse(pSetting.m_strarrayList[i].ToString(), out nNumber) && nNumber == int.Parse(f_strNumber) && nNumber != 99)
				{
					return pSetting.m_strarrayFileList[i].ToString();
				}
			}
			return "Any Terminal";
		}
	}
}
