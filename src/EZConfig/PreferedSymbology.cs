using System;
using System.Collections;
using System.Collections.Specialized;
using System.Windows.Forms;

namespace EZConfig
{
	/// <summary>
	/// The symbology priority the user chose in the symbology priority wizard.
	/// </summary>
	public class PreferedSymbology
	{
		public ArrayList m_arrSymbologyList;
		public ArrayList m_arrCommandList;
		public ArrayList m_arrLowPrioSelectedItems;
		public ArrayList m_arrPreferredIndex;
		public ArrayList m_arrPreferedSymbologyHexCode;
		public ArrayList m_arrLowProrSymbologyhexCode;
	}

	/// <summary>
	/// The symbology priority wizard.
	/// </summary>
	public class frmSymbologyPriority : Form
	{
		public frmSymbologyPriority(ref ArrayList f_arrSymbologyList, ref ArrayList f_arrCommandList, ref ArrayList f_arrLowPrioSelectedItems,
			ref ArrayList f_arrPreferredIndex, ref StringCollection f_strarrAllSymbologies, bool f_bNewCodeIdSupport,
			ref ArrayList f_arrPreferedSymbologyHexCode, ref ArrayList f_arrLowProrSymbologyhexCode, Device f_pDevice)
		{
			throw new NotImplementedException("Symbology priority wizard");
		}
	}
}
