/*
 * The settings half of Device: its settings made from the settings definitions, read from the
 * device and written to it through the device layer's settings transfer (Native/DeviceHandler.cs).
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Threading;
using System.Windows.Forms;

namespace EZConfig
{
	public partial class Device
	{
		/// <summary>
		/// A device without sub products is always connected to them.
		/// </summary>
		public virtual bool IsSubProductConnected() { return true; }
		/// <summary>
		/// Adds the names of the device's symbologies, in the order of its symbology name table.
		/// </summary>
		public void GetAllSymbologies(ref StringCollection f_pStrarrSymbologies)
		{
			foreach (string strName in m_strarraySymbolName)
			{
				f_pStrarrSymbologies.Add(strName);
			}
		}

		/// <summary>
		/// Lets the user choose the firmware file when none is given and refuses a file made for a
		/// device this one is not compatible with; otherwise flashes it.
		/// </summary>
		public virtual unsafe bool SelectFirmWareFile(ref string strResult, ref string strFilename, int CodeCompressionMode, bool* DeviceRequiresReconnect, bool WaitForSecondACK, bool WriteToFlash)
		{
			if (strFilename == "")
			{
				using (COpenFirmWareFileDialog pDialog = new COpenFirmWareFileDialog())
					strFilename = pDialog.SelectFile(null) ? pDialog.m_cfilename : "";
				if (strFilename == "")
					return false;
			}
			string strHeader = Intel.ReadHeader(strFilename);
			DeviceName pFileDevice = new DeviceName(ref strHeader);
			if (!IsRevisionCompatible(ref pFileDevice))
			{
				strResult = String.Format(GetStringLiteral("IDS_FIRMWARE_INCOMPATIBLE"), pFileDevice.GetBaseNumberString(), m_pDeviceName.GetBaseNumberString());
				return false;
			}
			bool bFlashed = FlashFirmWareFile(ref strResult, strFilename, CodeCompressionMode, WaitForSecondACK, WriteToFlash);
			// New firmware, or a transfer cancelled halfway, leaves the device to be connected anew.
			*DeviceRequiresReconnect = bFlashed || FormConfigureProgressBar.m_bIsEscPress;
			return bFlashed;
		}

		/// <summary>
		/// Makes one setting of each entry of the settings definitions, with the default as its
		/// current and previous value in every table, and fills the symbology, code ID and terminal
		/// tables. A command (COMMAND, MSGCMD, DEFCMD) gets m_bType set: it holds no value.
		/// </summary>
		public bool CreateSettingsFromFile(DeviceDataFile f_pDeviceDataFile)
		{
			m_nTables = f_pDeviceDataFile.GetNumTables();
			m_nCurrentTable = 0;
			m_ObArraySettings.Clear();
			m_strarraySymbolName.Clear();
			m_strarrayCodeID.Clear();
			m_strarrayTerminalName.Clear();
			m_strarrayTerminalNumber.Clear();
			m_pTerminalID.Clear();
			for (int nEntry = 0; nEntry < f_pDeviceDataFile.GetNumTableEntries(); nEntry++)
			{
				Hashtable pEntry = f_pDeviceDataFile.GetEntry(nEntry);
				DeviceSetting pSetting = new DeviceSetting();
				pSetting.m_strCmd = (string)pEntry["Tag"];
				pSetting.m_strDefault = (string)pEntry["Default"];
				pSetting.m_nMin = Module1.ConvertAToI((string)pEntry["Min"]);
				pSetting.m_nMax = Module1.ConvertAToI((string)pEntry["Max"]);
				pSetting.m_bSameForAllTables = (string)pEntry["AllTables"] == "1";
				pSetting.m_bType = ((string)pEntry["Type"]).EndsWith("CMD") || (string)pEntry["Type"] == "COMMAND";
				pSetting.m_strarrayList = new ArrayList(((string)pEntry["Values"]).Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries));
				pSetting.m_strarrayFileList = new ArrayList(((string)pEntry["Names"]).Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries));
				pSetting.m_strarrayCurrent = ArrayList.Repeat(pSetting.m_strDefault, m_nTables);
				pSetting.m_strarrayPrevious = ArrayList.Repeat(pSetting.m_strDefault, m_nTables);
				m_ObArraySettings.Add(pSetting);
				string strPage = (string)pEntry["Page"];
				if ((string)pEntry["CodeID"] != "")
				{
					m_strarraySymbolName.Add(strPage.Substring(strPage.LastIndexOf('.') + 1));
					m_strarrayCodeID.Add((string)pEntry["CodeID"]);
				}
				for (int i = 0; pSetting.m_strCmd == "TERMID" && i < pSetting.m_strarrayFileList.Count; i++)
				{
					if ((string)pSetting.m_strarrayFileList[i] != "N/A")
					{
						m_strarrayTerminalName.Add((string)pSetting.m_strarrayFileList[i]);
						m_strarrayTerminalNumber.Add(pSetting.m_strarrayList[i]);
						m_pTerminalID[pSetting.m_strarrayFileList[i]] = pSetting.m_strarrayList[i];
					}
				}
			}
			SetDataEditWizardMode();
			return m_ObArraySettings.Count > 0;
		}

		/// <summary>
		/// Reads every setting's value in every table from the connected device: each value read
		/// becomes the current one and the one the device holds (previous).
		/// </summary>
		/// <returns>false when the device did not answer</returns>
		public bool ReadSettingsFromDevice()
		{
			ArrayList pSettings = new ArrayList();
			string strQuery = "";
			foreach (DeviceSetting pSetting in m_ObArraySettings)
			{
				if (!pSetting.m_bType)
				{
					strQuery += (strQuery == "" ? "" : ";") + pSetting.m_strCmd + "?";
					pSettings.Add(pSetting);
				}
			}
			string[] strarrMessages = new string[m_nTables];
			for (int nTable = 0; nTable < m_nTables; nTable++)
			{
				strarrMessages[nTable] = "#" + nTable + strQuery;
			}
			string[][] strarrAnswers = DeviceHandler.TransferSettings(strarrMessages, '.', null);
			for (int nTable = 0; nTable < m_nTables; nTable++)
			{
				for (int i = 0; strarrAnswers[nTable] != null && i < pSettings.Count; i++)
				{
					string strValue = DeviceHandler.GetValue(strarrAnswers[nTable][i]);
					if (strValue != null)
					{
						((DeviceSetting)pSettings[i]).m_strarrayCurrent[nTable] = strValue;
						((DeviceSetting)pSettings[i]).m_strarrayPrevious[nTable] = strValue;
					}
				}
			}
			return strarrAnswers.Length > 0 && strarrAnswers[0] != null;
		}

		/// <summary>
		/// Writes to the connected device each setting whose current value differs from the one it
		/// holds, in the current table or in every table, one command each, while m_progressCtrl
		/// shows the progress (Escape cancels: CancelWriteSettingsOperation). A value the device
		/// accepts becomes the one it holds; a refused command is listed by kind: unknown tag, value
		/// out of range, no answer (unless the write was cancelled).
		/// </summary>
		/// <returns>the number of settings written</returns>
		public int WriteSettingsToDevice(bool f_bAllTables, IWin32Window f_pOwner, StringCollection f_pStrarrCommandError,
			StringCollection f_pStrarrRangeError, StringCollection f_pStrarrNoResponseError)
		{
			ArrayList pSettings = new ArrayList(), pTables = new ArrayList();
			StringCollection strarrMessages = new StringCollection();
			int nFirst = f_bAllTables ? 0 : m_nCurrentTable, nLast = f_bAllTables ? m_nTables - 1 : m_nCurrentTable;
			for (int nTable = nFirst; nTable <= nLast; nTable++)
			{
				foreach (DeviceSetting pSetting in m_ObArraySettings)
				{
					string strValue = pSetting.m_strarrayCurrent[nTable].ToString();
					if (!pSetting.m_bType && strValue != pSetting.m_strarrayPrevious[nTable].ToString() && (!pSetting.m_bSameForAllTables || nTable == nFirst))
					{
						strarrMessages.Add("#" + nTable + pSetting.m_strCmd + strValue);
						pSettings.Add(pSetting);
						pTables.Add(nTable);
					}
				}
			}
			if (strarrMessages.Count == 0)
			{
				return 0;
			}
			string[] strarrCommands = new string[strarrMessages.Count];
			strarrMessages.CopyTo(strarrCommands, 0);
			string[][] strarrAnswers = null;
			int nSent = 0;
			FormConfigureProgressBar.m_bIsEscPress = false;
			m_progressCtrl = new FormConfigureProgressBar(1, false);
			m_progressCtrl.Text = GetStringLiteral("IDS_WRITE_SETTINGS");
			m_progressCtrl[0].Text = String.Format(GetStringLiteral("IDS_WRITE_COUNT"), strarrCommands.Length);
			m_progressCtrl.SetRange(0, strarrCommands.Length);
			m_progressCtrl.m_pEventHandler_Cancel += new FormConfigureProgressBar.CancelConnection(CancelWriteSettingsOperation);
			m_progressCtrl.WriteInProcess_Val = true;
			m_bIsWriteThreadFinished = false;
			Thread pThread = new Thread(delegate() {
				strarrAnswers = DeviceHandler.TransferSettings(strarrCommands, '.', delegate(int n) { nSent = n; });
				m_bIsWriteThreadFinished = true;
			});
			System.Windows.Forms.Timer pTimer = new System.Windows.Forms.Timer();
			pTimer.Interval = 50;
			pTimer.Tick += delegate {
				m_progressCtrl.SetPos(nSent);
				if (m_bIsWriteThreadFinished)
				{
					pTimer.Stop();
					m_progressCtrl.WriteInProcess_Val = false;
					m_progressCtrl.Close();
				}
			};
			pThread.Start();
			pTimer.Start();
			m_progressCtrl.ShowDialog(f_pOwner);
			pThread.Join();
			pTimer.Dispose();
			m_progressCtrl.Dispose();
			m_progressCtrl = null;
			int nWritten = 0;
			for (int i = 0; i < strarrCommands.Length; i++)
			{
				string strAnswer = strarrAnswers[i] == null ? null : strarrAnswers[i][0];
				string strCommand = strarrCommands[i].Substring(2);
				if (strAnswer == null)
				{
					if (!FormConfigureProgressBar.m_bIsEscPress)
						f_pStrarrNoResponseError.Add(strCommand);
				}
				else if (strAnswer.EndsWith("\x05"))
				{
					f_pStrarrCommandError.Add(strCommand);
				}
				else if (strAnswer.EndsWith("\x15"))
				{
					f_pStrarrRangeError.Add(strCommand);
				}
				else
				{
					DeviceSetting pSetting = (DeviceSetting)pSettings[i];
					for (int nTable = 0; nTable < m_nTables; nTable++)
					{
						if (nTable == (int)pTables[i] || pSetting.m_bSameForAllTables)
						{
							pSetting.m_strarrayPrevious[nTable] = pSetting.m_strarrayCurrent[nTable];
						}
					}
					nWritten++;
				}
			}
			return nWritten;
		}
	}
}
