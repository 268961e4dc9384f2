/*
 * The program's device layer: the native half's device handler, connection (SDK) and settings
 * transfer (DSM) in C#. Every call of the program to the scanner goes through it, and it reaches
 * the scanner through the communication library's CommPort (here the scanner stand-in,
 * stubs/scanner). One DeviceHandler is one open port. The native structs reach it through their
 * m_nHandle (0 = none): GetDeviceInterface's while a device is connected, the SDK wrapper's while
 * a connection is being made, the DSM wrapper's while settings are transferred.
 *
 * Wire format (Latin-1):
 *   menu message  SYN M CR [#table] cmd {';' cmd} end; end '.' stores, '!' applies for now;
 *                 cmd = 6-character tag + value, or tag + '?' current, '^' default, '*' range;
 *                 '?', '^' or '*' alone asks it of every tag
 *   answer        each cmd echoed (a query with its answer in place of ?, ^, *) + ACK (done),
 *                 ENQ (unknown tag) or NAK (value out of range), ';' between, then the end
 *   REVISN?       answers the identity: "name: value" lines (Product ID, Base Number, Revision,
 *                 Serial Number, Software Revision, and Image Sensor for an imager)
 *   SYN cmd CR    non-menu command, such as the two below
 *   SYN T CR, SYN U CR   trigger on, off
 *   SYN C CR buffer,format   image capture into a frame buffer; SYN S CR buffer ships the buffer's
 *                 image; answer SYN I CR format,width,height,length CR and the image's bytes
 *   FWLOAD record        one packed firmware record (':' length address type data checksum, as
 *                        bytes), answered FWLOAD + the bytes the scanner holds so far + ACK, or NAK
 *   FWBOOT               puts the scanner in boot mode (only a firmware download ends it)
 * What the scanner sends while no answer is awaited is received data (a scanned barcode): it
 * goes to the program through the registered ReceivedDataDelegate.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using ScannerStandIn;

internal unsafe class DeviceHandler
{
	internal const char ACK = '\x06', ENQ = '\x05', NAK = '\x15';
	/// <summary>data type of a scanned barcode handed to the ReceivedDataDelegate</summary>
	internal const int RECEIVED_DATA_BARCODE = 1;
	internal static int m_nAnswerTimeout = 1000;
	/// <summary>the program's receiver of scanned data</summary>
	internal static Data_Delegate_Wrapper m_pDataCallback;
	/// <summary>the program's receiver of the firmware transfer's progress; 1 goes on</summary>
	internal static Progress_Delegate_Wrapper m_pProgressCallback;

	internal static readonly void* m_pApplication = Alloc<int>();
	internal static readonly CDeviceHandler* m_pInterface = Alloc<CDeviceHandler>();
	internal static readonly CSDKWrapper* m_pSDKWrapper = Alloc<CSDKWrapper>();
	internal static readonly CDSMWrapper* m_pDSMWrapper = Alloc<CDSMWrapper>();
	private static readonly List<DeviceHandler> m_pHandlers = new List<DeviceHandler>();
	private static readonly Encoding m_pLatin1 = Encoding.GetEncoding(28591);

	private CommPort m_pPort;
	private StringBuilder m_strAnswer;
	private readonly ManualResetEvent m_pAnswered = new ManualResetEvent(false);
	private readonly object m_pRequestLock = new object();
	private bool m_bCancelled;
	internal readonly int m_nHandle;
	/// <summary>the scanner's answer to REVISN?</summary>
	internal string m_strIdentity;

	private static T* Alloc<T>() where T : unmanaged
	{
		T* p = (T*)Marshal.AllocHGlobal(sizeof(T));
		*p = default(T);
		return p;
	}

	private DeviceHandler(string f_strPort, int f_nBaudRate)
	{
		m_pPort = CommPort.Open(f_strPort, f_nBaudRate);
		m_pPort.DataReceived += OnDataReceived;
		lock (m_pHandlers)
		{
			m_pHandlers.Add(this);
			m_nHandle = m_pHandlers.Count;
		}
	}

	internal static DeviceHandler FromHandle(int f_nHandle)
	{
		lock (m_pHandlers)
			return f_nHandle > 0 && f_nHandle <= m_pHandlers.Count ? m_pHandlers[f_nHandle - 1] : null;
	}

	internal static DeviceHandler FromInterface(CDeviceHandler* f_pDevice)
	{
		return f_pDevice == null ? null : FromHandle(f_pDevice->m_nHandle);
	}

	/// <summary>
	/// Closes the connected device, then opens the port and asks who is there.
	/// </summary>
	/// <returns>the identity, or null when no scanner answered or the connection was cancelled</returns>
	internal static string Connect(string f_strPort, int f_nBaudRate)
	{
		Disconnect();
		DeviceHandler pHandler = new DeviceHandler(f_strPort, f_nBaudRate);
		m_pSDKWrapper->m_nHandle = pHandler.m_nHandle;
		string[] strarrAnswer = pHandler.SendMenuCommand("REVISN?", '.');
		m_pSDKWrapper->m_nHandle = 0;
		pHandler.m_strIdentity = strarrAnswer == null ? null : GetValue(strarrAnswer[0]);
		if (pHandler.m_strIdentity == null || pHandler.m_pPort == null)
		{
			pHandler.Close();
			return null;
		}
		m_pInterface->m_nHandle = pHandler.m_nHandle;
		return pHandler.m_strIdentity;
	}

	internal static void Disconnect()
	{
		DeviceHandler pHandler = FromInterface(m_pInterface);
		if (pHandler != null)
			pHandler.Close();
	}

	/// <summary>
	/// The value an answered command carries (its answer less the tag and the status), or null when
	/// the scanner refused it.
	/// </summary>
	internal static string GetValue(string f_strAnswer)
	{
		if (f_strAnswer == null || f_strAnswer.Length < 7 || f_strAnswer[f_strAnswer.Length - 1] != ACK)
			return null;
		return f_strAnswer.Substring(6, f_strAnswer.Length - 7);
	}

	/// <summary>
	/// Sends one menu message and waits for its answer.
	/// </summary>
	/// <param name="f_strCommands">the commands, ';' between, optionally led by #table</param>
	/// <param name="f_cEnd">'.' stores, '!' applies for now</param>
	/// <returns>each command's answer ending in its status, or null when none came in time or the
	/// operation was cancelled</returns>
	internal string[] SendMenuCommand(string f_strCommands, char f_cEnd)
	{
		string strAnswer;
		if (m_bCancelled)
			return null;
		lock (m_pRequestLock)
		{
			lock (this)
			{
				m_strAnswer = new StringBuilder();
				m_pAnswered.Reset();
			}
			Write("\x16M\r" + f_strCommands + f_cEnd);
			bool bAnswered = m_pAnswered.WaitOne(m_nAnswerTimeout);
			lock (this)
			{
				strAnswer = bAnswered && !m_bCancelled ? m_strAnswer.ToString() : null;
				m_strAnswer = null;
			}
		}
		if (strAnswer == null)
			return null;
		List<string> strarrAnswers = new List<string>();
		for (int i = 0, nStart = 0; i < strAnswer.Length; i++)
			if (strAnswer[i] == ACK || strAnswer[i] == ENQ || strAnswer[i] == NAK)
			{
				strarrAnswers.Add(strAnswer.Substring(nStart, i + 1 - nStart));
				nStart = i + 2;
			}
		return strarrAnswers.ToArray();
	}

	/// <summary>true while the awaited answer is an image</summary>
	private bool m_bImageRequest;

	/// <summary>
	/// Captures into a frame buffer (f_nFormat an HTAG format) or, with f_nFormat &lt; 0, asks for
	/// the image in the frame buffer, and waits for it.
	/// </summary>
	/// <returns>the image as sent, or null when none came; f_narrInfo gets its format, width and height</returns>
	internal byte[] RequestImage(int f_nBuffer, int f_nFormat, int[] f_narrInfo)
	{
		string strAnswer;
		lock (m_pRequestLock)
		{
			lock (this)
			{
				m_strAnswer = new StringBuilder();
				m_bImageRequest = true;
				m_pAnswered.Reset();
			}
			Write(f_nFormat < 0 ? "\u0016S\r" + f_nBuffer : "\u0016C\r" + f_nBuffer + "," + f_nFormat);
			bool bAnswered = m_pAnswered.WaitOne(m_nAnswerTimeout * 10);
			lock (this)
			{
				strAnswer = bAnswered && !m_bCancelled ? m_strAnswer.ToString() : null;
				m_strAnswer = null;
				m_bImageRequest = false;
			}
		}
		if (strAnswer == null)
			return null;
		int nData = strAnswer.IndexOf('\r', 3) + 1;
		string[] strarrInfo = strAnswer.Substring(3, nData - 4).Split(',');
		for (int i = 0; i < 3; i++)
			f_narrInfo[i] = int.Parse(strarrInfo[i]);
		return m_pLatin1.GetBytes(strAnswer.Substring(nData));
	}

	/// <summary>the image answer SYN I CR format,width,height,length CR has all its bytes</summary>
	private bool IsImageComplete()
	{
		string strAnswer = m_strAnswer.ToString();
		int nData = strAnswer.IndexOf('\r', 3) + 1;
		return nData > 0 && strAnswer.Length - nData >= int.Parse(strAnswer.Substring(3, nData - 4).Split(',')[3]);
	}

	/// <summary>
	/// The settings transfer (DSM): sends the messages in turn to the connected device while the
	/// DSM wrapper reaches it, so that CancelDSMOperation ends the transfer; the connection stays
	/// usable after that.
	/// </summary>
	/// <param name="f_pProgress">told the number of messages answered so far, or null</param>
	/// <returns>each message's answers; null for one not answered or not sent</returns>
	internal static string[][] TransferSettings(string[] f_strarrMessages, char f_cEnd, System.Action<int> f_pProgress)
	{
		string[][] strarrAnswers = new string[f_strarrMessages.Length][];
		DeviceHandler pHandler = FromInterface(m_pInterface);
		if (pHandler == null)
			return strarrAnswers;
		m_pDSMWrapper->m_nHandle = pHandler.m_nHandle;
		for (int i = 0; i < f_strarrMessages.Length && !pHandler.m_bCancelled; i++)
		{
			strarrAnswers[i] = pHandler.SendMenuCommand(f_strarrMessages[i], f_cEnd);
			if (f_pProgress != null)
				f_pProgress(i + 1);
		}
		m_pDSMWrapper->m_nHandle = 0;
		lock (pHandler)
			pHandler.m_bCancelled = pHandler.m_pPort == null;
		return strarrAnswers;
	}

	/// <summary>
	/// Sends a firmware image of packed records, one FWLOAD command each, and hands each answer's
	/// byte count to the progress receiver. Meanwhile the DSM wrapper reaches this device, so that
	/// cancelling the operation ends the transfer.
	/// </summary>
	/// <returns>true when the device took every record</returns>
	internal bool WriteFirmware(byte[] f_pImage)
	{
		bool bTaken = true;
		m_pDSMWrapper->m_nHandle = m_nHandle;
		for (int i = 0; bTaken && i < f_pImage.Length; i += f_pImage[i + 1] + 6)
		{
			string[] strarrAnswer = SendMenuCommand("FWLOAD" + m_pLatin1.GetString(f_pImage, i, f_pImage[i + 1] + 6), '.');
			string strReceived = strarrAnswer == null ? null : GetValue(strarrAnswer[0]);
			Progress_Delegate_Wrapper pCallback = m_pProgressCallback;
			bTaken = strReceived != null && (pCallback == null
				|| pCallback._theDelegate(0, 0, f_pImage[i + 1] + 6, int.Parse(strReceived), f_pImage.Length) == 1);
		}
		m_pDSMWrapper->m_nHandle = 0;
		return bTaken;
	}

	internal void Trigger(bool f_bOn)
	{
		Write(f_bOn ? "\x16T\r" : "\x16U\r");
	}

	/// <summary>
	/// Sends a non-menu command: SYN cmd CR. What the scanner answers is received data.
	/// </summary>
	internal void SendNonMenuCommand(string f_strCommand)
	{
		Write("\x16" + f_strCommand + "\r");
	}

	/// <summary>
	/// Sends a message as it is. What the scanner answers is received data.
	/// </summary>
	internal void SendRawCommand(string f_strMessage)
	{
		Write(f_strMessage);
	}

	private void Write(string f_strMessage)
	{
		CommPort pPort = m_pPort;
		if (pPort != null && !m_bCancelled)
			pPort.Write(m_pLatin1.GetBytes(f_strMessage));
	}

	private void OnDataReceived(byte[] f_pData)
	{
		lock (this)
			if (m_strAnswer != null)
			{
				m_strAnswer.Append(m_pLatin1.GetString(f_pData));
				int n = m_strAnswer.Length;
				if (m_bImageRequest ? IsImageComplete() : n >= 2 && (m_strAnswer[n - 1] == '.' || m_strAnswer[n - 1] == '!')
					&& (m_strAnswer[n - 2] == ACK || m_strAnswer[n - 2] == ENQ || m_strAnswer[n - 2] == NAK))
					m_pAnswered.Set();
				return;
			}
		Data_Delegate_Wrapper pCallback = m_pDataCallback;
		if (pCallback != null && pCallback._theDelegate != null)
			fixed (byte* pData = f_pData)
				pCallback._theDelegate(RECEIVED_DATA_BARCODE, pData, f_pData.Length);
	}

	/// <summary>
	/// Ends the operation under way; the answer it waits for, and every later one, is not awaited.
	/// </summary>
	internal void Cancel()
	{
		m_bCancelled = true;
		m_pAnswered.Set();
	}

	internal void Close()
	{
		Cancel();
		lock (this)
		{
			if (m_pPort != null)
				m_pPort.Close();
			m_pPort = null;
		}
		if (m_pInterface->m_nHandle == m_nHandle)
			m_pInterface->m_nHandle = 0;
		lock (m_pHandlers)
			m_pHandlers[m_nHandle - 1] = null;
	}
}
