/*
 * Holds one scanner's configuration state: a list of DeviceSetting objects, per-table
 * prefix/suffix and data-format entry lists, single lists for the auxiliary port, and name tables
 * for symbologies, code IDs and terminals. Most queries scan m_ObArraySettings for a command
 * string to detect a capability, such as the aux port or wizard support, or to find terminal IDs.
 * The per-table setters and the clearing method use m_nCurrentTable as their index, so the current
 * table must be set before they run. Other helpers map baud indices, drop data-edit commands
 * before printing, compare firmware base numbers and forward firmware loading, while several
 * virtual members return fixed values in this class.
 */
using EZConfig;
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Runtime.InteropServices;
namespace EZConfig
{
	[Serializable]
	public partial class Device
	{
		public Hashtable m_pTerminalID;

		public string m_strResponse_All;

		public string m_strResponse_Range;

		public string m_strResponse_Default;

		public int m_nDongleDeviceCount;

		protected string m_strCommPort;

		[NonSerialized]
		private unsafe CDeviceConfigurationSettings* deviceConfigurationSettings;

		private string m_strInterfaceCommand;

		private string m_strError;

		private bool m_bIsWriteThreadFinished;

		private bool m_bIsProgressThreadFinished;

		private int m_nDSMPushRet;

		[NonSerialized]
		public FormConfigureProgressBar m_progressCtrl;

		public ArrayList m_ObArraySettings;

		public bool m_bSyncBeforeWrite;

		/// <summary>
		/// One entry list per table, indexed by table number. DefaultDataEditCmds always walks
		/// indices 0 through 8, so the array must hold at least nine non-null lists.
		/// </summary>
		public ArrayList[] m_ObArrayPrefixSuffix;

		/// <summary>
		/// The auxiliary lists are not kept per table, and DefaultDataEditCmds clears them on every
		/// call, whichever table is current.
		/// </summary>
		public ArrayList m_ObArrayAuxPrefixSuffix;

		public ArrayList[] m_ObArrayFormat;

		public ArrayList m_ObArrayAuxFormat;

		public ArrayList m_strarrayTerminalNumber;

		public string m_strEORCharacter;

		public StringCollection m_strarraySymbolName;

		public StringCollection m_strarrayCodeID;

		public StringCollection m_strarrayTerminalName;

		/// <summary>
		/// Used both as the index into the per-table arrays and into each setting's
		/// m_strarrayCurrent.
		/// </summary>
		public int m_nCurrentTable;

		public int m_nTables;

		public bool m_bDataEditWizardMode;

		public bool m_bNewCodeIdSupport;

		public bool m_bDataFormatStatus;

		public bool m_bPostal;

		public int m_nHubConnectionFound;

		/// <summary>
		/// Static, so shared by every Device instance rather than kept per device.
		/// </summary>
		public static string m_bPrefixStatus;

		public static string m_bSufixStatus;

		public static string m_bFormatStatus;

		public static string m_bAuxFormatStatus;

		public int m_nDeviceType;

		public DeviceName m_pDeviceName;

		/// <summary>
		/// Left out of serialization, so a serialized Device keeps no reference to this form.
		/// SetFocus needs it to be non-null.
		/// </summary>
		[NonSerialized]
		public FormConfigureProgressBar m_pDownloadPrgBar;

		protected uint m_nSynSpecRev;

		protected bool m_bUseCts;

		public void SetCommPort(string f_strCommPort)
		{
			m_strCommPort = f_strCommPort;
		}

		public int GetCurrentTable()
		{
			return m_nCurrentTable;
		}

		static Device()
		{
		}

		/// <summary>
		/// Allocates the lists, the per-table ones for the nine tables DefaultDataEditCmds walks.
		/// </summary>
		public Device()
		{
			m_ObArraySettings = new ArrayList();
			m_ObArrayPrefixSuffix = new ArrayList[9];
			m_ObArrayFormat = new ArrayList[9];
			for (int i = 0; i < 9; i++)
			{
				m_ObArrayPrefixSuffix[i] = new ArrayList();
				m_ObArrayFormat[i] = new ArrayList();
			}
			m_ObArrayAuxPrefixSuffix = new ArrayList();
			m_ObArrayAuxFormat = new ArrayList();
			m_strarrayTerminalNumber = new ArrayList();
			m_strarraySymbolName = new StringCollection();
			m_strarrayCodeID = new StringCollection();
			m_strarrayTerminalName = new StringCollection();
			m_pTerminalID = new Hashtable();
			m_nTables = 1;
		}

		public string GetCommPort()
		{
			return m_strCommPort;
		}

		public uint GetNumberOfTables()
		{
			return (uint)m_nTables;
		}

		/// <summary>
		/// With true, every entry in tables 0 through 8 is disposed and cleared. With false, only
		/// m_nCurrentTable is handled. The auxiliary lists are always emptied, and then
		/// LoadDataEditDefaults runs with the same flag.
		/// </summary>
		public void DefaultDataEditCmds([MarshalAs(UnmanagedType.U1)] bool f_bAllTables)
		{
			if (f_bAllTables)
			{
				// The table count is fixed at 9 here and does not come from m_nTables.
				for (int nTable = 0; nTable < 9; nTable++)
				{
					for (int i = 0; i < m_ObArrayPrefixSuffix[nTable].Count; i++)
					{
						PreSufEntry preSufEntry = m_ObArrayPrefixSuffix[nTable][i] as PreSufEntry;
						// Items that are not a PreSufEntry are skipped by the as-cast but are
						// still removed by the Clear that follows.
						if (preSufEntry != null)
						{
							preSufEntry.DisposePreSufEntry();
						}
					}
					// Clearing after the dispose loop keeps disposed entries from staying in the
					// list.
					m_ObArrayPrefixSuffix[nTable].Clear();
					for (int j = 0; j < m_ObArrayFormat[nTable].Count; j++)
					{
						FormatKeyEntry formatKeyEntry = m_ObArrayFormat[nTable][j] as FormatKeyEntry;
						if (formatKeyEntry != null)
						{
							formatKeyEntry.DisposeKeyEntry();
						}
					}
					m_ObArrayFormat[nTable].Clear();
				}
			}
			else
			{
				for (int i = 0; i < m_ObArrayPrefixSuffix[m_nCurrentTable].Count; i++)
				{
					PreSufEntry preSufEntry = m_ObArrayPrefixSuffix[m_nCurrentTable][i] as PreSufEntry;
					if (preSufEntry != null)
					{
						preSufEntry.DisposePreSufEntry();
					}
				}
				m_ObArrayPrefixSuffix[m_nCurrentTable].Clear();
				for (int j = 0; j < m_ObArrayFormat[m_nCurrentTable].Count; j++)
				{
					FormatKeyEntry formatKeyEntry = m_ObArrayFormat[m_nCurrentTable][j] as FormatKeyEntry;
					if (formatKeyEntry != null)
					{
						formatKeyEntry.DisposeKeyEntry();
					}
				}
				m_ObArrayFormat[m_nCurrentTable].Clear();
			}
			for (int k = 0; k < m_ObArrayAuxPrefixSuffix.Count; k++)
			{
				PreSufEntry preSufEntry = m_ObArrayAuxPrefixSuffix[k] as PreSufEntry;
				if (preSufEntry != null)
				{
					preSufEntry.DisposePreSufEntry();
				}
			}
			m_ObArrayAuxPrefixSuffix.Clear();
			for (int l = 0; l < m_ObArrayAuxFormat.Count; l++)
			{
				FormatKeyEntry formatKeyEntry = m_ObArrayAuxFormat[l] as FormatKeyEntry;
				if (formatKeyEntry != null)
				{
					formatKeyEntry.DisposeKeyEntry();
				}
			}
			m_ObArrayAuxFormat.Clear();
			// Defaults are loaded only after all clearing is done, so they never mix with the old
			// entries.
			LoadDataEditDefaults(f_bAllTables);
		}

		/// <summary>
		/// Returns the same fixed escape string for every device of this class.
		/// </summary>
		public string GetPrefixSuffixCodeIDString()
		{
			return "\\[0x80]";
		}

		/// <summary>
		/// Sets the format states as the current values of the DFM_EN and AXD_EN settings.
		/// </summary>
		public void SetFormatterCommands(ref string f_pStrFormatState, ref string f_pStrAuxFormatState)
		{
			for (int i = 0; i < m_ObArraySettings.Count; i++)
			{
				DeviceSetting deviceSetting = (DeviceSetting)m_ObArraySettings[i];
				if (deviceSetting.m_strCmd == "DFM_EN")
				{
					deviceSetting.SetCurrentValue(this, f_pStrFormatState);
				}
				if (deviceSetting.m_strCmd == "AXD_EN")
				{
					deviceSetting.SetCurrentValue(this, f_pStrAuxFormatState);
				}
			}
		}

		/// <summary>
		/// Same as SetFormatterCommands, for four commands. Each setting matches at most one
		/// branch, and the ref arguments are only read.
		/// </summary>
		public void SetPrefixCommands(ref string f_pStrPrefixOn, ref string f_pStrSuffixOn, ref string f_pStrCodeIDState, ref string f_pStrAimIDState)
		{
			for (int i = 0; i < m_ObArraySettings.Count; i++)
			{
				DeviceSetting deviceSetting = (DeviceSetting)m_ObArraySettings[i];
				if (deviceSetting.m_strCmd == "PRE_EN")
				{
					deviceSetting.SetCurrentValue(this, f_pStrPrefixOn);
				}
				else if (deviceSetting.m_strCmd == "SUF_EN")
				{
					deviceSetting.SetCurrentValue(this, f_pStrSuffixOn);
				}
				else if (deviceSetting.m_strCmd == "CODIDX")
				{
					deviceSetting.SetCurrentValue(this, f_pStrCodeIDState);
				}
				else if (deviceSetting.m_strCmd == "AIMIDX")
				{
					deviceSetting.SetCurrentValue(this, f_pStrAimIDState);
				}
			}
		}

		/// <summary>
		/// True if any setting's command is AXPBK2. The loop runs to the end, but once the result
		/// is true it stays true.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public bool IsAuxPortPresent()
		{
			bool result = false;
			for (int i = 0; i < m_ObArraySettings.Count; i++)
			{
				if ((m_ObArraySettings[i] as DeviceSetting).m_strCmd == "AXPBK2")
				{
					result = true;
				}
			}
			return result;
		}

		/// <summary>
		/// Copies the file list of the first TERMID setting through ArrayList.Clone, which is a
		/// shallow copy. If no such setting exists, the caller's reference is left unchanged.
		/// </summary>
		public void GetTerminalIDs(ref ArrayList f_pStrarrayTerminalIDs)
		{
			for (int i = 0; i < m_ObArraySettings.Count; i++)
			{
				DeviceSetting deviceSetting = m_ObArraySettings[i] as DeviceSetting;
				if (deviceSetting.m_strCmd == "TERMID")
				{
					f_pStrarrayTerminalIDs = (deviceSetting.m_strarrayFileList.Clone() as ArrayList);
					return;
				}
			}
		}

		/// <summary>
		/// Removes every command that starts with one of the listed strings, since IndexOf == 0
		/// means a prefix match. PRE_EN1 is removed but PRE_EN0 is kept.
		/// </summary>
		public void FilterPSDFCommandsForPrint(ref ArrayList f_strarrayCommands)
		{
			for (int i = 0; i < f_strarrayCommands.Count; i++)
			{
				string strCommand = f_strarrayCommands[i].ToString();
				if (strCommand.IndexOf("PRECA2") == 0 || strCommand.IndexOf("SUFCA2") == 0 || strCommand.IndexOf("AXPCA2") == 0 || strCommand.IndexOf("AXSCA2") == 0 || strCommand.IndexOf("DFMCA3") == 0 || strCommand.IndexOf("AXDCA3") == 0 || strCommand.IndexOf("PRE_EN1") == 0 || strCommand.IndexOf("SUF_EN1") == 0 || strCommand.IndexOf("AXP_EN1") == 0 || strCommand.IndexOf("AXS_EN1") == 0 || strCommand.IndexOf("DFM_EN1") == 0 || strCommand.IndexOf("AXD_EN1") == 0 || strCommand.IndexOf("DFMRQD1") == 0 || strCommand.IndexOf("AIMIDX0") == 0 || strCommand.IndexOf("CODIDX0") == 0)
				{
					f_strarrayCommands.RemoveAt(i);
					// Stepping back re-checks the item that RemoveAt moved into this slot. For
					// example, ["PRE_EN1","SUF_EN1","X"] removes both of the first two and leaves
					// ["X"].
					i--;
				}
			}
		}

		/// <summary>
		/// Reports success without changing m_nCurrentTable in this class.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool SetCurrentTableIndex(uint f_nTable, [MarshalAs(UnmanagedType.U1)] bool f_bOffline)
		{
			return true;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool DisplayTableBox()
		{
			return false;
		}

		/// <summary>
		/// Indices 0 to 9 map to 300 through 115200, so 5 gives 9600. Any other value, including
		/// negatives, falls to the initial 115200.
		/// </summary>
		public int MapBaudRate(int f_nBaudRateNo)
		{
			int result = 115200;
			switch (f_nBaudRateNo)
			{
			case 0:
				result = 300;
				break;
			case 1:
				result = 600;
				break;
			case 2:
				result = 1200;
				break;
			case 3:
				result = 2400;
				break;
			case 4:
				result = 4800;
				break;
			case 5:
				result = 9600;
				break;
			case 6:
				result = 19200;
				break;
			case 7:
				result = 38400;
				break;
			case 8:
				result = 57600;
				break;
			case 9:
				result = 115200;
				break;
			}
			return result;
		}

		/// <summary>
		/// Acts only when the lookup through NativeModule returns a non-null wrapper pointer. Otherwise
		/// it does nothing.
		/// </summary>
		public unsafe void CancelWriteSettingsOperation()
		{
			CDSMWrapper* ptr = NativeModule.GetDSMWrapper(NativeModule.GetApplication());
			if (ptr != null)
			{
				NativeModule.CancelDSMOperation(ptr);
			}
		}

		/// <summary>
		/// Returns one header command string for linear devices and a different one for all others.
		/// </summary>
		public virtual string GetRequiredHeaderCommandsToPrint()
		{
			if (m_pDeviceName.IsDeviceLinear())
			{
				return "~DEFALT.\u0082";
			}
			return "DEFALT;";
		}

		public virtual void DisableMenuCommandUpdates()
		{
		}

		public virtual void EnableMenuCommandUpdates()
		{
		}

		/// <summary>
		/// True when the base numbers are equal or the pair is one of the listed combinations. The
		/// list is not symmetric for 31204826: with current 31205082 and other 31204826 the result
		/// is false. The ref argument is only read.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool IsRevisionCompatible(ref DeviceName f_pDevName)
		{
			bool result;
			if (m_pDeviceName.m_strBaseNumber == f_pDevName.m_strBaseNumber)
			{
				result = true;
			}
			else if ((m_pDeviceName.m_strBaseNumber == "31204826" && f_pDevName.m_strBaseNumber == "31205082") || (m_pDeviceName.m_strBaseNumber == "31204826" && f_pDevName.m_strBaseNumber == "31204983") || (m_pDeviceName.m_strBaseNumber == "31204983" && f_pDevName.m_strBaseNumber == "31205082") || (m_pDeviceName.m_strBaseNumber == "31205082" && f_pDevName.m_strBaseNumber == "31204983"))
			{
				result = true;
			}
			else if ((m_pDeviceName.m_strBaseNumber == "31204984" && f_pDevName.m_strBaseNumber == "31205087") || (m_pDeviceName.m_strBaseNumber == "31205087" && f_pDevName.m_strBaseNumber == "31204984") || (m_pDeviceName.m_strBaseNumber == "31204988" && f_pDevName.m_strBaseNumber == "31205088") || (m_pDeviceName.m_strBaseNumber == "31205088" && f_pDevName.m_strBaseNumber == "31204988"))
			{
				result = true;
			}
			else
			{
				result = false;
			}
			return result;
		}

		public virtual int ReportProgress(int f_iTransferType, int f_iEventType, int f_iNumberOfBytesSentSinceLastUpdate, int f_iTotalBytesTransmitted, int f_iTotalBytesToBeSent)
		{
			return 1;
		}

		/// <summary>
		/// Passes every argument unchanged to SelectFirmWareFile, including the
		/// DeviceRequiresReconnect pointer, and returns its result.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool OnLoadFirmware(ref string strResult, ref string strFileName, int CodeCompressionMode, bool* DeviceRequiresReconnect, [MarshalAs(UnmanagedType.U1)] bool WaitForSecondACK, [MarshalAs(UnmanagedType.U1)] bool WriteToFlash)
		{
			return SelectFirmWareFile(ref strResult, ref strFileName, CodeCompressionMode, DeviceRequiresReconnect, WaitForSecondACK, WriteToFlash);
		}

		/// <summary>
		/// In this class only the file name and the result string reach WriteMemory; the
		/// compression mode and both flags are not used.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool FlashFirmWareFile(ref string strResult, string strFilename, int CodeCompressionMode, [MarshalAs(UnmanagedType.U1)] bool WaitForSecondACK, [MarshalAs(UnmanagedType.U1)] bool WriteToFlash)
		{
			return WriteMemory(strFilename, ref strResult);
		}

		/// <summary>
		/// Sends the firmware file to the connected device, an Intel HEX file packed by Intel, any
		/// other file as it is in records of 32 bytes, while m_pDownloadPrgBar shows the progress
		/// (Escape cancels). strResult tells how it ended.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool WriteMemory(string strFile, ref string strResult)
		{
			byte[] pFile = System.IO.File.ReadAllBytes(strFile);
			System.IO.MemoryStream pImage = new System.IO.MemoryStream();
			if (pFile.Length > 0 && pFile[0] == ':')
			{
				Intel pIntel = new Intel(strFile);
				bool bPacked = pIntel.Compress(m_pDownloadPrgBar);
				byte[] pRecords = new byte[bPacked ? pIntel.GetCompressedSize() : 0];
				Marshal.Copy((IntPtr)pIntel.m_pCompressedIntel, pRecords, 0, pRecords.Length);
				Marshal.FreeHGlobal((IntPtr)pIntel.m_pCompressedIntel);
				if (!bPacked)
				{
					strResult = GetStringLiteral("IDS_FIRMWARE_BAD_FILE");
					return false;
				}
				pImage.Write(pRecords, 0, pRecords.Length);
			}
			else
			{
				for (int nAddress = 0, nLength = -1; nLength != 0; nAddress += nLength)
				{
					nLength = Math.Min(32, pFile.Length - nAddress);
					byte[] pRecord = new byte[nLength + 6];
					pRecord[0] = (byte)':';
					pRecord[1] = (byte)nLength;
					pRecord[2] = (byte)(nAddress >> 8);
					pRecord[3] = (byte)nAddress;
					pRecord[4] = (byte)(nLength == 0 ? 1 : 0);
					Array.Copy(pFile, nAddress, pRecord, 5, nLength);
					for (int i = 1; i < nLength + 5; i++)
						pRecord[nLength + 5] -= pRecord[i];
					pImage.Write(pRecord, 0, pRecord.Length);
				}
			}
			DeviceHandler pHandler = DeviceHandler.FromInterface(Module1.GetDeviceInterface());
			if (pHandler == null)
			{
				strResult = GetStringLiteral("IDS_DOWNLOAD_NO_DEVICE");
				return false;
			}
			bool bDone = false;
			System.Threading.Thread pThread = new System.Threading.Thread(delegate() {
				bDone = pHandler.WriteFirmware(pImage.ToArray());
			});
			// The transfer starts once the progress window shows, and that closes when it ends.
			System.Windows.Forms.Timer pTimer = new System.Windows.Forms.Timer();
			pTimer.Interval = 50;
			pTimer.Tick += delegate {
				if (pThread.ThreadState == System.Threading.ThreadState.Unstarted) {
					pThread.Start();
				} else if (!pThread.IsAlive) {
					m_pDownloadPrgBar.WriteInProcess_Val = false;
					m_pDownloadPrgBar.Close();
				}
			};
			m_pDownloadPrgBar.WriteInProcess_Val = true;
			pTimer.Start();
			m_pDownloadPrgBar.ShowDialog();
			pTimer.Dispose();
			pThread.Join();
			strResult = GetStringLiteral(bDone ? "IDS_FIRMWARE_DONE" : FormConfigureProgressBar.m_bIsEscPress ? "IDS_FIRMWARE_CANCELLED" : "IDS_FIRMWARE_FAILED");
			return bDone;
		}

		/// <summary>
		/// Wizard mode is on only when all three commands DFMBK3, PREBK2 and SUFBK2 are present. If
		/// any one is missing, the flag is reset to false.
		/// </summary>
		private void SetDataEditWizardMode()
		{
			bool bFormat = false;
			bool bPrefix = false;
			bool bSuffix = false;
			for (int i = 0; i < m_ObArraySettings.Count; i++)
			{
				DeviceSetting deviceSetting = m_ObArraySettings[i] as DeviceSetting;
				if (deviceSetting.m_strCmd == "DFMBK3")
				{
					bFormat = true;
				}
				else if (deviceSetting.m_strCmd == "PREBK2")
				{
					bPrefix = true;
				}
				else if (deviceSetting.m_strCmd == "SUFBK2")
				{
					bSuffix = true;
				}
			}
			if (bFormat && bPrefix && bSuffix)
			{
				m_bDataEditWizardMode = true;
				return;
			}
			m_bDataEditWizardMode = false;
		}

		public string GetStringLiteral(string f_pStrLiteralId)
		{
			return CApplicationSettings.GetStringLiteral(f_pStrLiteralId);
		}

		/// <summary>
		/// Moves focus to the download progress form, which must already be assigned.
		/// </summary>
		public void SetFocus()
		{
			m_pDownloadPrgBar.Focus();
		}

		public void ReleaseResources()
		{
			GC.SuppressFinalize(this);
		}
	}
}
