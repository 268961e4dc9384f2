/*
 * Gives one shared handler, created by the first GetInstance call, that translates between HID
 * port texts and port values through two public hashtables, one per direction.
 */
using System;
using System.Collections;

/// <summary>
/// Summary description for CPortSettingsHandler.
/// </summary>
/// 
internal class CPortSettingsHandler
{
	public Hashtable m_pHidPort;
	public Hashtable m_pHidPortText;
	private string GetStringLiteral(string f_pStrLiteralId)
	{
		return EZConfig.CApplicationSettings.GetStringLiteral(f_pStrLiteralId);
	}

	public CPortSettingsHandler()
	{
		// Clearing the static here means a direct new call drops the shared handler, and the next
		// GetInstance builds another.
		m_pPortSettingHandler= null;
	}
	public static CPortSettingsHandler GetInstance(){
		if (m_pPortSettingHandler== null){
			m_pPortSettingHandler= new CPortSettingsHandler();
		}
		return m_pPortSettingHandler;
	}
	public string GetHidPort(string strHidPortText){
		return m_pHidPort[strHidPortText] as string;

	}
	public string GetHidPortText(string strHidPort){
		return m_pHidPortText[strHidPort] as string ;
	}
	public void ReleaseResources()
	{
		GC.SuppressFinalize(this);
	}
	private static CPortSettingsHandler m_pPortSettingHandler;

}
