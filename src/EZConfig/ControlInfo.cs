/*
 * Describes one generated settings control: its type code from m_ctrlType, its index into the
 * settings table, its group, its display text, button type, help id and tree node name, and the
 * group box that holds it when it is a radio button.
 */
using System;
using System.Windows.Forms;
namespace EZConfig
{
	public partial class ControlInfo
	{
		/// <summary>
		/// Values run in order from 1 to 17, where 0x11 equals 17, and are stored as an int in
		/// m_nCtrlType.
		/// </summary>
		public enum m_ctrlType
		{
			CTRL_CHECK_BUTTON = 1,
			CTRL_BUTTON = 2,
			CTRL_GROUP_BOX = 3,
			CTRL_COMBO_BOX = 4,
			CTRL_RADIO_BUTTON = 5,
			CTRL_TEXT_BOX = 6,
			CTRL_BLOCK = 7,
			CTRL_BLOCK_STRING = 8,
			CTRL_TEXT_READONLY = 9,
			CTRL_EDIT_LABEL = 10,
			CTRL_STATIC_HEADER = 11,
			CTRL_NEXT_BUTTON = 12,
			CTRL_BACK_BUTTON = 13,
			CTRL_CANCEL_BUTTON = 14,
			CTRL_HELP_BUTTON = 15,
			CTRL_APPLY_BUTTON = 16,
			CTRL_COMBO_BOX_INT = 0x11
		}

		public int m_nCtrlType;

		public int m_nSettingsTableIndex;

		public int m_nGroupIndex;

		public string m_strText;

		public string m_strButtonType;

		public string m_strHelpId;

		public string m_strTreeNodeName;

		public GroupBox m_pRadioBtnGroupBox;

		public ControlInfo(m_ctrlType f_nCtrlType, int f_nSettingsTableIndex, string f_strText)
		{
			m_nCtrlType = (int)f_nCtrlType;
			m_nSettingsTableIndex = f_nSettingsTableIndex;
			m_strText = f_strText;
		}

		public void ReleaseResources()
		{
			GC.SuppressFinalize(this);
		}
	}
}
