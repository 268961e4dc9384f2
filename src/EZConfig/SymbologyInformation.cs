using System;
using System.Windows.Forms;

namespace EZConfig
{
[Serializable]
public class SymbologyInformation
{
	public string m_strCommand;           // Contains Command String
    public string m_strName;			  // Name of the symbology
	public string m_strHexcode;
	
}
}
