/*
 * STAND-IN for the barcode scanner, a device this machine cannot have, and for the communication
 * library through which the program reaches it. It is not the vendor's code: it keeps a scanner's
 * state and answers as a scanner does; the program's device layer (src/Native/DeviceHandler.cs)
 * does all framing and parsing on its side.
 *
 * Calls:
 *   CommPort.GetPortNames()        the scanner's port, then this machine's serial ports.
 *   CommPort.Open(port, baudRate)  opens a port. Only the port and baud rate of scanner.ini reach
 *                                  the scanner; on any other the port opens and nothing answers.
 *   CommPort.Write(bytes)          sends bytes to the scanner.
 *   CommPort.DataReceived          raised on another thread with the bytes the scanner sends.
 *   CommPort.Close()
 *
 * Wire format (Latin-1 bytes):
 *   SYN 'M' CR [#n] cmd {';' cmd} end   menu message for table n (0-8, default 0); end '.' stores,
 *                                       '!' applies until the port is closed.
 *   cmd = 6-character tag + value, or tag + '?' (current), '^' (default), '*' (range: "min-max" or
 *         the value list); a tag of type COMMAND, MSGCMD or DEFCMD alone is done. DEFALT restores
 *         every default; REVISN? answers the [Identity] lines. '?', '^' or '*' alone is asked
 *         of every tag.
 *   answer: each cmd echoed (a query with its answer in place of ?, ^, *) followed by ACK (done),
 *           ENQ (unknown tag) or NAK (value out of range), ';' between, then the message's end.
 *   SYN C CR ..., SYN S CR ...       image capture and ship: see Imaging.cs.
 *   SYN 'T' CR, SYN 'U' CR              trigger on, off: trigger on sends the next line of the
 *                                       field of view followed by CR LF.
 *   SYN 'M' CR FWLOAD record '.'         one firmware record, as bytes: ':', length, address (2),
 *                                       type (0 data, 1 end of file), data, checksum (all bytes
 *                                       after ':' add up to 0). Answer FWLOAD + the bytes received
 *                                       so far + ACK, or FWLOAD NAK for a bad record. At the end
 *                                       the image's header, "name: value" lines in its first data
 *                                       bytes up to a NUL, replaces the identity entries it names.
 *   FWBOOT                              boot mode: until a firmware download ends, every menu
 *                                       command but REVISN, FWBOOT and FWLOAD is answered ENQ.
 * Tags, defaults and ranges come from the settings definitions file named in scanner.ini
 * (columns found by their titles Tag, Default, Min, Max, AllTables, Values, Type).
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace ScannerStandIn
{
	public class CommPort
	{
		private Scanner m_pScanner;
		private Task m_pSending = Task.FromResult(0);

		public event Action<byte[]> DataReceived;

		public static string[] GetPortNames()
		{
			List<string> strarrPorts = new List<string>(System.IO.Ports.SerialPort.GetPortNames());
			strarrPorts.Insert(0, Scanner.Attached.m_strPort);
			return strarrPorts.ToArray();
		}

		public static CommPort Open(string f_strPort, int f_nBaudRate)
		{
			CommPort pPort = new CommPort();
			Scanner pScanner = Scanner.Attached;
			if (string.Equals(pScanner.m_strPort, f_strPort, StringComparison.OrdinalIgnoreCase) && pScanner.m_nBaudRate == f_nBaudRate)
			{
				pPort.m_pScanner = pScanner;
				pScanner.PowerUp();
			}
			return pPort;
		}

		public void Write(byte[] f_pData)
		{
			Scanner pScanner = m_pScanner;
			string strAnswer = pScanner == null ? null : pScanner.Receive(Encoding.GetEncoding(28591).GetString(f_pData));
			if (strAnswer == null)
				return;
			byte[] pAnswer = Encoding.GetEncoding(28591).GetBytes(strAnswer);
			lock (this)
				m_pSending = m_pSending.ContinueWith(t =>
				{
					Action<byte[]> pHandler = DataReceived;
					if (m_pScanner != null && pHandler != null)
						pHandler(pAnswer);
				});
		}

		public void Close()
		{
			m_pScanner = null;
		}
	}

	internal partial class Scanner
	{
		internal static readonly Scanner Attached = new Scanner();

		internal string m_strPort;
		internal int m_nBaudRate;
		private string m_strIdentity = "";
		private string[] m_strarrFieldOfView;
		private int m_nNextLine;
		/// <summary>tag → its definition row, by column title</summary>
		private Dictionary<string, Dictionary<string, string>> m_pDefinitions = new Dictionary<string, Dictionary<string, string>>();
		/// <summary>per table: tag → stored value, and tag → value in use</summary>
		private Dictionary<string, string>[] m_pStored, m_pActive;
		private bool m_bBootMode;
		/// <summary>the data of the firmware records received since the port opened</summary>
		private StringBuilder m_strFirmware = new StringBuilder();
		private int m_nFirmwareBytes;

		private Scanner()
		{
			string strDir = Path.GetDirectoryName(typeof(Scanner).Assembly.Location);
			Dictionary<string, string> pSettings = new Dictionary<string, string>();
			bool bIdentity = false;
			foreach (string strLine in File.ReadAllLines(Path.Combine(strDir, "scanner.ini")))
			{
				int nEquals = strLine.IndexOf('=');
				if (strLine.StartsWith("["))
					bIdentity = strLine == "[Identity]";
				else if (nEquals > 0 && bIdentity)
					m_strIdentity += strLine.Substring(0, nEquals) + ": " + strLine.Substring(nEquals + 1) + "\r\n";
				else if (nEquals > 0)
					pSettings[strLine.Substring(0, nEquals)] = strLine.Substring(nEquals + 1);
			}
			m_strPort = pSettings["Port"];
			m_nBaudRate = int.Parse(pSettings["BaudRate"]);
			m_strarrFieldOfView = File.ReadAllLines(Path.Combine(strDir, pSettings["FieldOfView"]));
			string[] strarrLines = File.ReadAllLines(Path.Combine(strDir, pSettings["Settings"]));
			string[] strarrTitles = strarrLines[0].Split('|');
			for (int i = 1; i < strarrLines.Length; i++)
			{
				string[] strarrItems = strarrLines[i].Split('|');
				Dictionary<string, string> pRow = new Dictionary<string, string>();
				for (int j = 0; j < strarrTitles.Length && j < strarrItems.Length; j++)
					pRow[strarrTitles[j]] = strarrItems[j].Trim();
				if (strarrItems.Length > 1)
					m_pDefinitions[pRow["Tag"]] = pRow;
			}
			m_pStored = new Dictionary<string, string>[int.Parse(pSettings["Tables"])];
			m_pActive = new Dictionary<string, string>[m_pStored.Length];
			RestoreDefaults();
		}

		/// <summary>
		/// Values applied only for now are dropped.
		/// </summary>
		internal void PowerUp()
		{
			lock (this)
			{
				for (int i = 0; i < m_pStored.Length; i++)
					m_pActive[i] = new Dictionary<string, string>(m_pStored[i]);
				m_strFirmware.Clear();
				m_nFirmwareBytes = 0;
			}
		}

		private void RestoreDefaults()
		{
			for (int i = 0; i < m_pStored.Length; i++)
			{
				m_pStored[i] = new Dictionary<string, string>();
				foreach (KeyValuePair<string, Dictionary<string, string>> pDefinition in m_pDefinitions)
					m_pStored[i][pDefinition.Key] = pDefinition.Value["Default"];
			}
			PowerUp();
		}

		/// <summary>
		/// Answers one message, or returns null when it calls for no answer.
		/// </summary>
		internal string Receive(string f_strMessage)
		{
			if (f_strMessage == "\x16T\r")
			{
				string strLine = m_strarrFieldOfView[m_nNextLine];
				m_nNextLine = (m_nNextLine + 1) % m_strarrFieldOfView.Length;
				return strLine + "\r\n";
			}
			if (f_strMessage.StartsWith("\u0016C\r") || f_strMessage.StartsWith("\u0016S\r"))
				return Image(f_strMessage[1] == 'C', f_strMessage.Substring(3));
			if (!f_strMessage.StartsWith("\x16M\r") || f_strMessage.Length < 4)
				return null;
			char cEnd = f_strMessage[f_strMessage.Length - 1];
			string strBody = f_strMessage.Substring(3, f_strMessage.Length - 4);
			int nTable = 0;
			if (strBody.StartsWith("#") && strBody.Length > 1)
			{
				nTable = strBody[1] - '0';
				strBody = strBody.Substring(2);
			}
			if (strBody.StartsWith("FWLOAD"))
				lock (this)
					return LoadFirmware(strBody.Substring(6)) + cEnd;
			if (strBody.Length == 1 && "?^*".Contains(strBody))
				strBody = string.Join(strBody + ";", new List<string>(m_pDefinitions.Keys).ToArray()) + strBody;
			StringBuilder strAnswer = new StringBuilder();
			lock (this)
				foreach (string strCommand in strBody.Split(';'))
				{
					if (strAnswer.Length > 0)
						strAnswer.Append(';');
					strAnswer.Append(Answer(strCommand, nTable < 0 || nTable >= m_pStored.Length ? -1 : nTable, cEnd));
				}
			return strAnswer.Append(cEnd).ToString();
		}

		private string Answer(string f_strCommand, int f_nTable, char f_cEnd)
		{
			const string ACK = "\x06", ENQ = "\x05", NAK = "\x15";
			if (f_strCommand.Length < 6)
				return f_strCommand + ENQ;
			string strTag = f_strCommand.Substring(0, 6), strValue = f_strCommand.Substring(6);
			if (strTag == "REVISN")
				return strValue == "?" ? strTag + m_strIdentity + ACK : f_strCommand + NAK;
			if (strTag == "FWBOOT" || m_bBootMode)
			{
				m_bBootMode = true;
				return f_strCommand + (strTag == "FWBOOT" ? ACK : ENQ);
			}
			if (strTag == "DEFALT" && strValue == "")
			{
				RestoreDefaults();
				return f_strCommand + ACK;
			}
			Dictionary<string, string> pRow;
			if (!m_pDefinitions.TryGetValue(strTag, out pRow))
				return f_strCommand + ENQ;
			if (f_nTable < 0)
				return f_strCommand + NAK;
			if (strValue == "" && Array.IndexOf(new string[] { "COMMAND", "MSGCMD", "DEFCMD" }, pRow["Type"]) >= 0)
				return f_strCommand + ACK;
			if (strValue == "?")
				return strTag + m_pActive[f_nTable][strTag] + ACK;
			if (strValue == "^")
				return strTag + pRow["Default"] + ACK;
			if (strValue == "*")
				return strTag + (pRow["Values"] != "" ? pRow["Values"] : pRow["Min"] + "-" + pRow["Max"]) + ACK;
			if (!IsInRange(pRow, strValue))
				return f_strCommand + NAK;
			for (int i = 0; i < m_pStored.Length; i++)
				if (i == f_nTable || pRow["AllTables"] == "1")
				{
					m_pActive[i][strTag] = strValue;
					if (f_cEnd == '.')
						m_pStored[i][strTag] = strValue;
				}
			return f_strCommand + ACK;
		}

		/// <summary>
		/// Takes one firmware record (see the wire format at the top).
		/// </summary>
		private string LoadFirmware(string f_strRecord)
		{
			int nSum = 0;
			foreach (char cByte in f_strRecord.Substring(1))
				nSum += cByte;
			if (f_strRecord.Length < 6 || f_strRecord[0] != ':' || f_strRecord.Length != f_strRecord[1] + 6 || (nSum & 255) != 0)
				return "FWLOAD\x15";
			if (f_strRecord[4] == 0)
				m_strFirmware.Append(f_strRecord, 5, f_strRecord[1]);
			m_nFirmwareBytes += f_strRecord.Length;
			string strAnswer = "FWLOAD" + m_nFirmwareBytes + "\x06";
			if (f_strRecord[4] == 1)
			{
				foreach (string strLine in m_strFirmware.ToString().Split('\0')[0].Split('\r', '\n'))
				{
					int nColon = strLine.IndexOf(':');
					if (nColon > 0)
						m_strIdentity = Regex.Replace(m_strIdentity, "^" + Regex.Escape(strLine.Substring(0, nColon)) + ": [^\r]*",
							strLine.Substring(0, nColon) + ": " + strLine.Substring(nColon + 1).Trim().Replace("$", "$$"), RegexOptions.Multiline);
				}
				m_bBootMode = false;
				m_strFirmware.Clear();
				m_nFirmwareBytes = 0;
			}
			return strAnswer;
		}

		/// <summary>
		/// A value list holds every allowed value; otherwise Min and Max bound a number, or the
		/// length of a BLOCK's text.
		/// </summary>
		private static bool IsInRange(Dictionary<string, string> f_pRow, string f_strValue)
		{
			if (f_pRow["Values"] != "")
				return Array.IndexOf(f_pRow["Values"].Split(','), f_strValue) >= 0;
			long nValue = f_strValue.Length;
			if (!f_pRow["Type"].StartsWith("BLOCK") && !long.TryParse(f_strValue, out nValue))
				return false;
			return nValue >= long.Parse(f_pRow["Min"]) && nValue <= long.Parse(f_pRow["Max"]);
		}
	}
}
