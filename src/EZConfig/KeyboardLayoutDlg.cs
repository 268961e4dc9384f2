using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace EZConfig
{
	/// <summary>
	/// Summary description for KeyboardLayoutDlg.
	/// </summary>
	public class KeyboardLayoutDlg : System.Windows.Forms.Form
	{
		private System.Collections.Hashtable m_pHtUSKeyValuses;
		private System.Collections.Hashtable m_pHtEUKeyValuses;

		private bool m_bInitialized;
		private uint m_nSingleCommandNoOfKeystrokes;
		private uint m_nNoOfKeystrokes;
		private int m_enumFeature;
		/// <summary>
		/// SHIFT key states for a pair of shift keys
		/// </summary>
		private bool m_bLeftShiftKey_104;
		private bool m_bRightShiftKey_104;
		private bool m_bLeftShiftKey_105;
		private bool m_bRightShiftKey_105;
		private string m_strNewB5CommandText;
		private string m_strFinishedB5CommandsText;
		/// <summary>
		/// It contains the help control button, empty group box, HelpProvider
		/// and tool tip buttons.
		/// </summary>
		private System.Windows.Forms.Button m_buttonHelp;
		private System.Windows.Forms.GroupBox m_emptyGroupBox;
		private System.Windows.Forms.HelpProvider m_pHelpProvider;
		private System.Windows.Forms.ToolTip m_tooltipKB104_7B;
		private System.Windows.Forms.ToolTip m_tooltipKB104_7A;
		private System.Windows.Forms.ToolTip m_tooltipKB104_79;
		private System.Windows.Forms.ToolTip m_tooltipKB104_78;
		private System.Windows.Forms.ToolTip m_tooltipKB104_77;
		private System.Windows.Forms.ToolTip m_tooltipKB104_76;
		private System.Windows.Forms.ToolTip m_tooltipKB104_75;
		private System.Windows.Forms.ToolTip m_tooltipKB104_74;
		private System.Windows.Forms.ToolTip m_tooltipKB104_73;
		private System.Windows.Forms.ToolTip m_tooltipKB104_72;
		private System.Windows.Forms.ToolTip m_tooltipKB104_71;
		private System.Windows.Forms.ToolTip m_tooltipKB104_70;
		private System.Windows.Forms.ToolTip m_tooltipKB104_6E;
		private System.Windows.Forms.ToolTip m_tooltipKB104_06;
		private System.Windows.Forms.ToolTip m_tooltipKB104_05;
		private System.Windows.Forms.ToolTip m_tooltipKB104_04;
		private System.Windows.Forms.ToolTip m_tooltipKB104_03;
		private System.Windows.Forms.ToolTip m_tooltipKB104_02;
		private System.Windows.Forms.ToolTip m_tooltipKB104_01;
		private System.Windows.Forms.ToolTip m_tooltipKB104_07;
		private System.Windows.Forms.ToolTip m_tooltipKB104_0B;
		private System.Windows.Forms.ToolTip m_tooltipKB104_0A;
		private System.Windows.Forms.ToolTip m_tooltipKB104_09;
		private System.Windows.Forms.ToolTip m_tooltipKB104_08;
		private System.Windows.Forms.ToolTip m_tooltipKB104_0D;
		private System.Windows.Forms.ToolTip m_tooltipKB104_0C;
		private System.Windows.Forms.ToolTip m_tooltipKB104_0F;
		private System.Windows.Forms.ToolTip m_tooltipKB104_29;
		private System.Windows.Forms.ToolTip m_tooltipKB104_28;
		private System.Windows.Forms.ToolTip m_tooltipKB104_27;
		private System.Windows.Forms.ToolTip m_tooltipKB104_26;
		private System.Windows.Forms.ToolTip m_tooltipKB104_25;
		private System.Windows.Forms.ToolTip m_tooltipKB104_24;
		private System.Windows.Forms.ToolTip m_tooltipKB104_23;
		private System.Windows.Forms.ToolTip m_tooltipKB104_22;
		private System.Windows.Forms.ToolTip m_tooltipKB104_21;
		private System.Windows.Forms.ToolTip m_tooltipKB104_20;
		private System.Windows.Forms.ToolTip m_tooltipKB104_1F;
		private System.Windows.Forms.ToolTip m_tooltipKB104_2B;
		private System.Windows.Forms.ToolTip m_tooltipKB104_1D;
		private System.Windows.Forms.ToolTip m_tooltipKB104_1C;
		private System.Windows.Forms.ToolTip m_tooltipKB104_1B;
		private System.Windows.Forms.ToolTip m_tooltipKB104_1A;
		private System.Windows.Forms.ToolTip m_tooltipKB104_19;
		private System.Windows.Forms.ToolTip m_tooltipKB104_18;
		private System.Windows.Forms.ToolTip m_tooltipKB104_17;
		private System.Windows.Forms.ToolTip m_tooltipKB104_16;
		private System.Windows.Forms.ToolTip m_tooltipKB104_15;
		private System.Windows.Forms.ToolTip m_tooltipKB104_14;
		private System.Windows.Forms.ToolTip m_tooltipKB104_13;
		private System.Windows.Forms.ToolTip m_tooltipKB104_12;
		private System.Windows.Forms.ToolTip m_tooltipKB104_11;
		private System.Windows.Forms.ToolTip m_tooltipKB104_1E;
		private System.Windows.Forms.ToolTip m_tooltipKB104_10;
		private System.Windows.Forms.ToolTip m_tooltipKB104_2E;
		private System.Windows.Forms.ToolTip m_tooltipKB104_2C;
		private System.Windows.Forms.ToolTip m_tooltipKB104_39;
		private System.Windows.Forms.ToolTip m_tooltipKB104_37;
		private System.Windows.Forms.ToolTip m_tooltipKB104_36;
		private System.Windows.Forms.ToolTip m_tooltipKB104_35;
		private System.Windows.Forms.ToolTip m_tooltipKB104_34;
		private System.Windows.Forms.ToolTip m_tooltipKB104_33;
		private System.Windows.Forms.ToolTip m_tooltipKB104_32;
		private System.Windows.Forms.ToolTip m_tooltipKB104_31;
		private System.Windows.Forms.ToolTip m_tooltipKB104_30;
		private System.Windows.Forms.ToolTip m_tooltipKB104_2F;
		private System.Windows.Forms.ToolTip m_tooltipKB104_3B;
		private System.Windows.Forms.ToolTip m_tooltipKB104_3A;
		private System.Windows.Forms.ToolTip m_tooltipKB104_3C;
		private System.Windows.Forms.ToolTip m_tooltipKB104_3D;
		private System.Windows.Forms.ToolTip m_tooltipKB104_3E;
		private System.Windows.Forms.ToolTip m_tooltipKB104_3F;
		private System.Windows.Forms.ToolTip m_tooltipKB104_38;
		private System.Windows.Forms.ToolTip m_tooltipKB104_40;
		private System.Windows.Forms.ToolTip m_tooltipKB104_4C;
		private System.Windows.Forms.ToolTip m_tooltipKB104_4B;
		private System.Windows.Forms.ToolTip m_tooltipKB104_7E;
		private System.Windows.Forms.ToolTip m_tooltipKB104_7D;
		private System.Windows.Forms.ToolTip m_tooltipKB104_7C;
		private System.Windows.Forms.ToolTip m_tooltipKB104_56;
		private System.Windows.Forms.ToolTip m_tooltipKB104_51;
		private System.Windows.Forms.ToolTip m_tooltipKB104_55;
		private System.Windows.Forms.ToolTip m_tooltipKB104_50;
		private System.Windows.Forms.ToolTip m_tooltipKB104_53;
		private System.Windows.Forms.ToolTip m_tooltipKB104_59;
		private System.Windows.Forms.ToolTip m_tooltipKB104_54;
		private System.Windows.Forms.ToolTip m_tooltipKB104_4F;
		private System.Windows.Forms.ToolTip m_tooltipKB104_5D;
		private System.Windows.Forms.ToolTip m_tooltipKB104_5C;
		private System.Windows.Forms.ToolTip m_tooltipKB104_5B;
		private System.Windows.Forms.ToolTip m_tooltipKB104_5F;
		private System.Windows.Forms.ToolTip m_tooltipKB104_5A;
		private System.Windows.Forms.ToolTip m_tooltipKB104_62;
		private System.Windows.Forms.ToolTip m_tooltipKB104_61;
		private System.Windows.Forms.ToolTip m_tooltipKB104_60;
		private System.Windows.Forms.ToolTip m_tooltipKB104_63;
		private System.Windows.Forms.ToolTip m_tooltipKB104_6C;
		private System.Windows.Forms.ToolTip m_tooltipKB104_6A;
		private System.Windows.Forms.ToolTip m_tooltipKB104_68;
		private System.Windows.Forms.ToolTip m_tooltipKB104_67;
		private System.Windows.Forms.ToolTip m_tooltipKB104_66;
		private System.Windows.Forms.ToolTip m_tooltipKB104_65;
		private System.Windows.Forms.ToolTip m_tooltipKB104_69;
		private System.Windows.Forms.ToolTip m_tooltipKB104_64;

		private System.Windows.Forms.ToolTip m_tooltipKB105_7C;
		private System.Windows.Forms.ToolTip m_tooltipKB105_53;
		private System.Windows.Forms.ToolTip m_tooltipKB105_59;
		private System.Windows.Forms.ToolTip m_tooltipKB105_54;
		private System.Windows.Forms.ToolTip m_tooltipKB105_4F;
		private System.Windows.Forms.ToolTip m_tooltipKB105_56;
		private System.Windows.Forms.ToolTip m_tooltipKB105_51;
		private System.Windows.Forms.ToolTip m_tooltipKB105_4C;
		private System.Windows.Forms.ToolTip m_tooltipKB105_55;
		private System.Windows.Forms.ToolTip m_tooltipKB105_50;
		private System.Windows.Forms.ToolTip m_tooltipKB105_4B;
		private System.Windows.Forms.ToolTip m_tooltipKB105_7E;
		private System.Windows.Forms.ToolTip m_tooltipKB105_7D;
		private System.Windows.Forms.ToolTip m_tooltipKB105_5A;
		private System.Windows.Forms.ToolTip m_tooltipKB105_5B;
		private System.Windows.Forms.ToolTip m_tooltipKB105_5D;
		private System.Windows.Forms.ToolTip m_tooltipKB105_5C;
		private System.Windows.Forms.ToolTip m_tooltipKB105_6C;
		private System.Windows.Forms.ToolTip m_tooltipKB105_6A;
		private System.Windows.Forms.ToolTip m_tooltipKB105_68;
		private System.Windows.Forms.ToolTip m_tooltipKB105_67;
		private System.Windows.Forms.ToolTip m_tooltipKB105_62;
		private System.Windows.Forms.ToolTip m_tooltipKB105_66;
		private System.Windows.Forms.ToolTip m_tooltipKB105_61;
		private System.Windows.Forms.ToolTip m_tooltipKB105_65;
		private System.Windows.Forms.ToolTip m_tooltipKB105_60;
		private System.Windows.Forms.ToolTip m_tooltipKB105_63;
		private System.Windows.Forms.ToolTip m_tooltipKB105_69;
		private System.Windows.Forms.ToolTip m_tooltipKB105_64;
		private System.Windows.Forms.ToolTip m_tooltipKB105_5F;
		private System.Windows.Forms.ToolTip m_tooltipKB105_6E;
		private System.Windows.Forms.ToolTip m_tooltipKB105_70;
		private System.Windows.Forms.ToolTip m_tooltipKB105_7A;
		private System.Windows.Forms.ToolTip m_tooltipKB105_79;
		private System.Windows.Forms.ToolTip m_tooltipKB105_78;
		private System.Windows.Forms.ToolTip m_tooltipKB105_77;
		private System.Windows.Forms.ToolTip m_tooltipKB105_76;
		private System.Windows.Forms.ToolTip m_tooltipKB105_75;
		private System.Windows.Forms.ToolTip m_tooltipKB105_74;
		private System.Windows.Forms.ToolTip m_tooltipKB105_73;
		private System.Windows.Forms.ToolTip m_tooltipKB105_72;
		private System.Windows.Forms.ToolTip m_tooltipKB105_71;
		private System.Windows.Forms.ToolTip m_tooltipKB105_7B;
		private System.Windows.Forms.ToolTip m_tooltipKB105_01;
		private System.Windows.Forms.ToolTip m_tooltipKB105_03;
		private System.Windows.Forms.ToolTip m_tooltipKB105_02;
		private System.Windows.Forms.ToolTip m_tooltipKB105_04;
		private System.Windows.Forms.ToolTip m_tooltipKB105_05;
		private System.Windows.Forms.ToolTip m_tooltipKB105_06;
		private System.Windows.Forms.ToolTip m_tooltipKB105_07;
		private System.Windows.Forms.ToolTip m_tooltipKB105_08;
		private System.Windows.Forms.ToolTip m_tooltipKB105_0B;
		private System.Windows.Forms.ToolTip m_tooltipKB105_0A;
		private System.Windows.Forms.ToolTip m_tooltipKB105_09;
		private System.Windows.Forms.ToolTip m_tooltipKB105_0D;
		private System.Windows.Forms.ToolTip m_tooltipKB105_0C;
		private System.Windows.Forms.ToolTip m_tooltipKB105_0F;
		private System.Windows.Forms.ToolTip m_tooltipKB105_2B;
		private System.Windows.Forms.ToolTip m_tooltipKB105_1C;
		private System.Windows.Forms.ToolTip m_tooltipKB105_1B;
		private System.Windows.Forms.ToolTip m_tooltipKB105_1A;
		private System.Windows.Forms.ToolTip m_tooltipKB105_19;
		private System.Windows.Forms.ToolTip m_tooltipKB105_18;
		private System.Windows.Forms.ToolTip m_tooltipKB105_17;
		private System.Windows.Forms.ToolTip m_tooltipKB105_16;
		private System.Windows.Forms.ToolTip m_tooltipKB105_15;
		private System.Windows.Forms.ToolTip m_tooltipKB105_14;
		private System.Windows.Forms.ToolTip m_tooltipKB105_13;
		private System.Windows.Forms.ToolTip m_tooltipKB105_12;
		private System.Windows.Forms.ToolTip m_tooltipKB105_11;
		private System.Windows.Forms.ToolTip m_tooltipKB105_10;
		private System.Windows.Forms.ToolTip m_tooltipKB105_26;
		private System.Windows.Forms.ToolTip m_tooltipKB105_25;
		private System.Windows.Forms.ToolTip m_tooltipKB105_24;
		private System.Windows.Forms.ToolTip m_tooltipKB105_23;
		private System.Windows.Forms.ToolTip m_tooltipKB105_22;
		private System.Windows.Forms.ToolTip m_tooltipKB105_21;
		private System.Windows.Forms.ToolTip m_tooltipKB105_20;
		private System.Windows.Forms.ToolTip m_tooltipKB105_1F;
		private System.Windows.Forms.ToolTip m_tooltipKB105_1E;
		private System.Windows.Forms.ToolTip m_tooltipKB105_2A;
		private System.Windows.Forms.ToolTip m_tooltipKB105_2D;
		private System.Windows.Forms.ToolTip m_tooltipKB105_3D;
		private System.Windows.Forms.ToolTip m_tooltipKB105_3E;
		private System.Windows.Forms.ToolTip m_tooltipKB105_3F;
		private System.Windows.Forms.ToolTip m_tooltipKB105_38;
		private System.Windows.Forms.ToolTip m_tooltipKB105_3C;
		private System.Windows.Forms.ToolTip m_tooltipKB105_3B;
		private System.Windows.Forms.ToolTip m_tooltipKB105_39;
		private System.Windows.Forms.ToolTip m_tooltipKB105_37;
		private System.Windows.Forms.ToolTip m_tooltipKB105_36;
		private System.Windows.Forms.ToolTip m_tooltipKB105_35;
		private System.Windows.Forms.ToolTip m_tooltipKB105_34;
		private System.Windows.Forms.ToolTip m_tooltipKB105_33;
		private System.Windows.Forms.ToolTip m_tooltipKB105_32;
		private System.Windows.Forms.ToolTip m_tooltipKB105_31;
		private System.Windows.Forms.ToolTip m_tooltipKB105_30;
		private System.Windows.Forms.ToolTip m_tooltipKB105_2F;
		private System.Windows.Forms.ToolTip m_tooltipKB105_2E;
		private System.Windows.Forms.ToolTip m_tooltipKB105_29;
		private System.Windows.Forms.ToolTip m_tooltipKB105_28;
		private System.Windows.Forms.ToolTip m_tooltipKB105_27;
		private System.Windows.Forms.ToolTip m_tooltipKB105_3A;
		private System.Windows.Forms.ToolTip m_tooltipKB105_2C;
		private System.Windows.Forms.ToolTip m_tooltipKB105_40;
		private System.Windows.Forms.Button m_btnKB104_7B;
		private System.Windows.Forms.Button m_btnKB104_7A;
		private System.Windows.Forms.Button m_btnKB104_79;
		private System.Windows.Forms.Button m_btnKB104_78;
		private System.Windows.Forms.Button m_btnKB104_77;
		private System.Windows.Forms.Button m_btnKB104_76;
		private System.Windows.Forms.Button m_btnKB104_75;
		private System.Windows.Forms.Button m_btnKB104_74;
		private System.Windows.Forms.Button m_btnKB104_73;
		private System.Windows.Forms.Button m_btnKB104_72;
		private System.Windows.Forms.Button m_btnKB104_71;
		private System.Windows.Forms.Button m_btnKB104_70;
		private System.Windows.Forms.Button m_btnKB104_6E;
		private System.Windows.Forms.Button m_btnKB104_06;
		private System.Windows.Forms.Button m_btnKB104_05;
		private System.Windows.Forms.Button m_btnKB104_04;
		private System.Windows.Forms.Button m_btnKB104_03;
		private System.Windows.Forms.Button m_btnKB104_02;
		private System.Windows.Forms.Button m_btnKB104_01;
		private System.Windows.Forms.Button m_btnKB104_07;
		private System.Windows.Forms.Button m_btnKB104_0B;
		private System.Windows.Forms.Button m_btnKB104_0A;
		private System.Windows.Forms.Button m_btnKB104_09;
		private System.Windows.Forms.Button m_btnKB104_08;
		private System.Windows.Forms.Button m_btnKB104_0D;
		private System.Windows.Forms.Button m_btnKB104_0C;
		private System.Windows.Forms.Button m_btnKB104_0F;
		private System.Windows.Forms.Button m_btnKB104_29;
		private System.Windows.Forms.Button m_btnKB104_28;
		private System.Windows.Forms.Button m_btnKB104_27;
		private System.Windows.Forms.Button m_btnKB104_26;
		private System.Windows.Forms.Button m_btnKB104_25;
		private System.Windows.Forms.Button m_btnKB104_24;
		private System.Windows.Forms.Button m_btnKB104_23;
		private System.Windows.Forms.Button m_btnKB104_22;
		private System.Windows.Forms.Button m_btnKB104_21;
		private System.Windows.Forms.Button m_btnKB104_20;
		private System.Windows.Forms.Button m_btnKB104_1F;
		private System.Windows.Forms.Button m_btnKB104_2B;
		private System.Windows.Forms.Button m_btnKB104_1D;
		private System.Windows.Forms.Button m_btnKB104_1C;
		private System.Windows.Forms.Button m_btnKB104_1B;
		private System.Windows.Forms.Button m_btnKB104_1A;
		private System.Windows.Forms.Button m_btnKB104_19;
		private System.Windows.Forms.Button m_btnKB104_18;
		private System.Windows.Forms.Button m_btnKB104_17;
		private System.Windows.Forms.Button m_btnKB104_16;
		private System.Windows.Forms.Button m_btnKB104_15;
		private System.Windows.Forms.Button m_btnKB104_14;
		private System.Windows.Forms.Button m_btnKB104_13;
		private System.Windows.Forms.Button m_btnKB104_12;
		private System.Windows.Forms.Button m_btnKB104_11;
		private System.Windows.Forms.Button m_btnKB104_1E;
		private System.Windows.Forms.Button m_btnKB104_10;
		private System.Windows.Forms.Button m_btnKB104_2E;
		private System.Windows.Forms.CheckBox m_btnKB104_2C;
		private System.Windows.Forms.CheckBox m_btnKB104_39;
		private System.Windows.Forms.Button m_btnKB104_37;
		private System.Windows.Forms.Button m_btnKB104_36;
		private System.Windows.Forms.Button m_btnKB104_35;
		private System.Windows.Forms.Button m_btnKB104_34;
		private System.Windows.Forms.Button m_btnKB104_33;
		private System.Windows.Forms.Button m_btnKB104_32;
		private System.Windows.Forms.Button m_btnKB104_31;
		private System.Windows.Forms.Button m_btnKB104_30;
		private System.Windows.Forms.Button m_btnKB104_2F;
		private System.Windows.Forms.Button m_btnKB104_3B;
		private System.Windows.Forms.CheckBox m_btnKB104_3A;
		private System.Windows.Forms.CheckBox m_btnKB104_3C;
		private System.Windows.Forms.Button m_btnKB104_3D;
		private System.Windows.Forms.CheckBox m_btnKB104_3E;
		private System.Windows.Forms.Button m_btnKB104_3F;
		private System.Windows.Forms.Button m_btnKB104_38;

		private System.Windows.Forms.CheckBox m_btnKB104_40;
		private System.Windows.Forms.Button m_btnKB104_4C;
		private System.Windows.Forms.Button m_btnKB104_4B;
		private System.Windows.Forms.Button m_btnKB104_7E;
		private System.Windows.Forms.Button m_btnKB104_7D;
		private System.Windows.Forms.Button m_btnKB104_7C;
		private System.Windows.Forms.Button m_btnKB104_56;
		private System.Windows.Forms.Button m_btnKB104_51;
		private System.Windows.Forms.Button m_btnKB104_55;
		private System.Windows.Forms.Button m_btnKB104_50;
		private System.Windows.Forms.Button m_btnKB104_53;
		private System.Windows.Forms.Button m_btnKB104_59;
		private System.Windows.Forms.Button m_btnKB104_54;
		private System.Windows.Forms.Button m_btnKB104_4F;
		private System.Windows.Forms.Button m_btnKB104_5D;
		private System.Windows.Forms.Button m_btnKB104_5C;
		private System.Windows.Forms.Button m_btnKB104_5B;
		private System.Windows.Forms.Button m_btnKB104_5F;
		private System.Windows.Forms.Button m_btnKB104_5A;
		private System.Windows.Forms.Button m_btnKB104_62;
		private System.Windows.Forms.Button m_btnKB104_61;
		private System.Windows.Forms.Button m_btnKB104_60;
		private System.Windows.Forms.Button m_btnKB104_63;
		private System.Windows.Forms.Button m_btnKB104_6C;
		private System.Windows.Forms.Button m_btnKB104_6A;
		private System.Windows.Forms.Button m_btnKB104_68;
		private System.Windows.Forms.Button m_btnKB104_67;
		private System.Windows.Forms.Button m_btnKB104_66;
		private System.Windows.Forms.Button m_btnKB104_65;
		private System.Windows.Forms.Button m_btnKB104_69;
		private System.Windows.Forms.Button m_btnKB104_64;
		private System.Windows.Forms.Panel panel4;
		private System.Windows.Forms.Panel panel5;
		private System.Windows.Forms.Button m_btnKB105_7C;
		private System.Windows.Forms.Button m_btnKB105_53;
		private System.Windows.Forms.Button m_btnKB105_59;
		private System.Windows.Forms.Button m_btnKB105_54;
		private System.Windows.Forms.Button m_btnKB105_4F;
		private System.Windows.Forms.Button m_btnKB105_56;
		private System.Windows.Forms.Button m_btnKB105_51;
		private System.Windows.Forms.Button m_btnKB105_4C;
		private System.Windows.Forms.Button m_btnKB105_55;
		private System.Windows.Forms.Button m_btnKB105_50;
		private System.Windows.Forms.Button m_btnKB105_4B;
		private System.Windows.Forms.Button m_btnKB105_7E;
		private System.Windows.Forms.Button m_btnKB105_7D;
		private System.Windows.Forms.Button m_btnKB105_5A;
		private System.Windows.Forms.Button m_btnKB105_5B;
		private System.Windows.Forms.Button m_btnKB105_5D;
		private System.Windows.Forms.Button m_btnKB105_5C;
		private System.Windows.Forms.Button m_btnKB105_6C;
		private System.Windows.Forms.Button m_btnKB105_6A;
		private System.Windows.Forms.Button m_btnKB105_68;
		private System.Windows.Forms.Button m_btnKB105_67;
		private System.Windows.Forms.Button m_btnKB105_62;
		private System.Windows.Forms.Button m_btnKB105_66;
		private System.Windows.Forms.Button m_btnKB105_61;
		private System.Windows.Forms.Button m_btnKB105_65;
		private System.Windows.Forms.Button m_btnKB105_60;
		private System.Windows.Forms.Button m_btnKB105_63;
		private System.Windows.Forms.Button m_btnKB105_69;
		private System.Windows.Forms.Button m_btnKB105_64;
		private System.Windows.Forms.Button m_btnKB105_5F;
		private System.Windows.Forms.Button m_btnKB105_6E;
		private System.Windows.Forms.Button m_btnKB105_70;
		private System.Windows.Forms.Button m_btnKB105_7A;
		private System.Windows.Forms.Button m_btnKB105_79;
		private System.Windows.Forms.Button m_btnKB105_78;
		private System.Windows.Forms.Button m_btnKB105_77;
		private System.Windows.Forms.Button m_btnKB105_76;
		private System.Windows.Forms.Button m_btnKB105_75;
		private System.Windows.Forms.Button m_btnKB105_74;
		private System.Windows.Forms.Button m_btnKB105_73;
		private System.Windows.Forms.Button m_btnKB105_72;
		private System.Windows.Forms.Button m_btnKB105_71;
		private System.Windows.Forms.Button m_btnKB105_7B;
		private System.Windows.Forms.Button m_btnKB105_01;
		private System.Windows.Forms.Button m_btnKB105_03;
		private System.Windows.Forms.Button m_btnKB105_02;
		private System.Windows.Forms.Button m_btnKB105_04;
		private System.Windows.Forms.Button m_btnKB105_05;
		private System.Windows.Forms.Button m_btnKB105_06;
		private System.Windows.Forms.Button m_btnKB105_07;
		private System.Windows.Forms.Button m_btnKB105_08;
		private System.Windows.Forms.Button m_btnKB105_0B;
		private System.Windows.Forms.Button m_btnKB105_0A;
		private System.Windows.Forms.Button m_btnKB105_09;
		private System.Windows.Forms.Button m_btnKB105_0D;
		private System.Windows.Forms.Button m_btnKB105_0C;
		private System.Windows.Forms.Button m_btnKB105_0F;
		private System.Windows.Forms.Button m_btnKB105_2B;
		private System.Windows.Forms.Button m_btnKB105_1C;
		private System.Windows.Forms.Button m_btnKB105_1B;
		private System.Windows.Forms.Button m_btnKB105_1A;
		private System.Windows.Forms.Button m_btnKB105_19;
		private System.Windows.Forms.Button m_btnKB105_18;
		private System.Windows.Forms.Button m_btnKB105_17;
		private System.Windows.Forms.Button m_btnKB105_16;
		private System.Windows.Forms.Button m_btnKB105_15;
		private System.Windows.Forms.Button m_btnKB105_14;
		private System.Windows.Forms.Button m_btnKB105_13;
		private System.Windows.Forms.Button m_btnKB105_12;
		private System.Windows.Forms.Button m_btnKB105_11;
		private System.Windows.Forms.Button m_btnKB105_10;
		private System.Windows.Forms.Button m_btnKB105_26;
		private System.Windows.Forms.Button m_btnKB105_25;
		private System.Windows.Forms.Button m_btnKB105_24;
		private System.Windows.Forms.Button m_btnKB105_23;
		private System.Windows.Forms.Button m_btnKB105_22;
		private System.Windows.Forms.Button m_btnKB105_21;
		private System.Windows.Forms.Button m_btnKB105_20;
		private System.Windows.Forms.Button m_btnKB105_1F;
		private System.Windows.Forms.Button m_btnKB105_1E;
		private System.Windows.Forms.Button m_btnKB105_2A;
		private System.Windows.Forms.Button m_btnKB105_2D;
		private System.Windows.Forms.Button m_btnKB105_3D;
		private System.Windows.Forms.CheckBox m_btnKB105_3E;
		private System.Windows.Forms.Button m_btnKB105_3F;
		private System.Windows.Forms.Button m_btnKB105_38;
		private System.Windows.Forms.CheckBox m_btnKB105_3C;
		private System.Windows.Forms.Button m_btnKB105_3B;
		private System.Windows.Forms.CheckBox m_btnKB105_39;
		private System.Windows.Forms.Button m_btnKB105_37;
		private System.Windows.Forms.Button m_btnKB105_36;
		private System.Windows.Forms.Button m_btnKB105_35;
		private System.Windows.Forms.Button m_btnKB105_34;
		private System.Windows.Forms.Button m_btnKB105_33;
		private System.Windows.Forms.Button m_btnKB105_32;
		private System.Windows.Forms.Button m_btnKB105_31;
		private System.Windows.Forms.Button m_btnKB105_30;
		private System.Windows.Forms.Button m_btnKB105_2F;
		private System.Windows.Forms.Button m_btnKB105_2E;
		private System.Windows.Forms.Button m_btnKB105_29;
		private System.Windows.Forms.Button m_btnKB105_28;
		private System.Windows.Forms.Button m_btnKB105_27;
		private System.Windows.Forms.CheckBox m_btnKB105_3A;
		private System.Windows.Forms.CheckBox m_btnKB105_2C;
		private System.Windows.Forms.CheckBox m_btnKB105_40;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage m_tabPage104Keys;
		private System.Windows.Forms.TabPage m_tabPage105Keys;
		private System.Windows.Forms.Button m_btnCancel;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Button m_btnOK;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label messageLabel;
		private System.Windows.Forms.TextBox m_txtKeytext;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Button m_btnUndoLastKey;
		private System.Windows.Forms.Panel panel6;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// This method return the entered text in the member variable
		/// <seealso cref="string"/>  m_txtKeytext.Text
		/// to the client window.
		/// </summary>
		public string GetEnteredText()
		{
			return m_txtKeytext.Text.ToString();
		}
		/// <summary>
		/// This method returns the Initialized variable value of the
		/// member <seealso cref="bool"/>  m_bInitialized
		/// variable to the client window
		/// </summary>

		public bool IsKeyboardInitialized()
		{
			return m_bInitialized;
		}

		private static string GetStringLiteral(string f_pStrLiteralId)
		{
 			return CApplicationSettings.GetStringLiteral(f_pStrLiteralId);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		private void m_btnOK_Click(object sender, System.EventArgs e)
		{

		}
		private void m_btnCancel_Click(object sender, System.EventArgs e)
		{
		}

		private void panel3_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
		}
	}
}
