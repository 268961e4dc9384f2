/*
 * Draws a clickable on-screen keyboard in two layouts, a 104-key US board and a 105-key European
 * board, each on its own tab, and builds a text from the keys clicked. The constructor fills two
 * tables that map key position numbers to their normal and shifted characters. InitializeComponent
 * then lays out the dialog, and AddKeys generates every key from the row strings and stores it in
 * the field with the matching name through reflection. A key click reads and releases the sticky
 * Shift and Ctrl boxes on the same tab and appends the key's character to a read-only text box.
 * Undo Last Key removes the last entry, and callers read the result through GetEnteredText after
 * the dialog closes with OK.
 */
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
		/// <summary>
		/// Maps a key position number, as a boxed int, to a two-character string: the character
		/// sent without Shift, then the one sent with Shift, e.g. 0x11 maps to "qQ". AddKeys draws
		/// any key that is missing from this table as disabled.
		/// </summary>
		private System.Collections.Hashtable m_pHtUSKeyValuses;
		/// <summary>
		/// Starts as a clone of the US table and adds keys 0x2A ("#~") and 0x2D ("\|"), which only
		/// the 105-key rows place on the board; AddKeys and OnKey_Click choose the table by
		/// keyboard.
		/// </summary>
		private System.Collections.Hashtable m_pHtEUKeyValuses;

		/// <summary>
		/// Set as the last step of the constructor, after InitializeComponent has built both
		/// keyboards; IsKeyboardInitialized reports it.
		/// </summary>
		private bool m_bInitialized;
		private uint m_nSingleCommandNoOfKeystrokes;
		/// <summary>
		/// Counts entered keys: OnKey_Click adds one for each appended character, and the undo
		/// handler takes one off for each removal.
		/// </summary>
		private uint m_nNoOfKeystrokes;
		private int m_enumFeature;
		/// <summary>
		/// SHIFT key states for a pair of shift keys
		/// </summary>
		private bool m_bLeftShiftKey_104;
		/// <summary>
		/// OnKey_Click sets all four of these Shift flags to false on every key click; the Shift it
		/// actually applies comes from the modifier check boxes.
		/// </summary>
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
		/// <summary>
		/// Key fields are named m_btnKB104_ or m_btnKB105_ plus the two-digit hex key position.
		/// AddKeys finds each one by that name through reflection and stores the control it created
		/// there, so a field whose name does not match stays null.
		/// </summary>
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
		/// <summary>
		/// The six modifier positions (2C, 39, 3A, 3C, 3E, 40) are declared CheckBox because
		/// AddKeys creates check boxes for them; a field whose type does not match the created
		/// control makes FieldInfo.SetValue throw.
		/// </summary>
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
		/// <summary>
		/// The 105-key fields follow the same naming and typing rule; positions 2A and 2D appear
		/// only on this board.
		/// </summary>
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
		/// <summary>
		/// OnKey_Click tells the boards apart by comparing a key's parent with m_tabPage105Keys, so
		/// keys must stay direct children of their tab page.
		/// </summary>
		private System.Windows.Forms.TabPage m_tabPage104Keys;
		private System.Windows.Forms.TabPage m_tabPage105Keys;
		private System.Windows.Forms.Button m_btnCancel;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Button m_btnOK;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label messageLabel;
		/// <summary>
		/// Read-only, so its text changes only through OnKey_Click and Undo Last Key;
		/// GetEnteredText returns it.
		/// </summary>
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
		/// Key rows by key position number (hex): "kk" is a key one unit wide, "kk:w" w quarter
		/// units, "kk:w:2" two rows high, "-w" a gap. Rows 2 to 4 differ between the 104-key and
		/// the 105-key keyboard.
		/// </summary>
		private static string[] m_pStrKeyRows = {
			"6E -4 70 71 72 73 -2 74 75 76 77 -2 78 79 7A 7B -2 7C 7D 7E",
			"01 02 03 04 05 06 07 08 09 0A 0B 0C 0D 0F:8 -2 4B 50 55 -2 5A 5F 64 69",
			"10:6 11 12 13 14 15 16 17 18 19 1A 1B 1C 1D:6 -2 4C 51 56 -2 5B 60 65 6A:4:2",
			"1E:7 1F 20 21 22 23 24 25 26 27 28 29 2B:9 -16 5C 61 66",
			"2C:9 2E 2F 30 31 32 33 34 35 36 37 39:11 -6 53 -6 5D 62 67 6C:4:2",
			"3A:6 3B:5 3C:5 3D:28 3E:5 3F:5 40:6 -2 4F 54 59 -2 63:8 68",
			"10:6 11 12 13 14 15 16 17 18 19 1A 1B 1C 2B:6 -2 4C 51 56 -2 5B 60 65 6A:4:2",
			"1E:7 1F 20 21 22 23 24 25 26 27 28 29 2A -21 5C 61 66",
			"2C:5 2D 2E 2F 30 31 32 33 34 35 36 37 39:11 -6 53 -6 5D 62 67 6C:4:2" };

		/// <summary>
		/// Captions of the keys that send no character of their own or show none.
		/// </summary>
		private static string m_pStrKeyNames = "6E Esc 0F Bksp 10 Tab 1E Caps 2B Enter 2C Shift 39 Shift 3A Ctrl 3B Win 3C Alt 3E AltGr 3F Win 40 Ctrl 4B Ins 4C Del "
			+ "4F \u2190 50 Home 51 End 53 \u2191 54 \u2193 55 PgUp 56 PgDn 59 \u2192 5A Num 6C Ent 7C Prt 7D Scr 7E Pse";

		/// <summary>
		/// Both tables must be filled before InitializeComponent, because AddKeys reads them to
		/// caption and enable each key. Each AddKeyValues call covers a run of consecutive
		/// positions: "`1234567890-=" starting at 0x01 fills 0x01 to 0x0D.
		/// </summary>
		public KeyboardLayoutDlg()
		{
			m_pHtUSKeyValuses = new Hashtable();
			AddKeyValues(m_pHtUSKeyValuses, 0x01, "`1234567890-=", "~!@#$%^&*()_+");
			AddKeyValues(m_pHtUSKeyValuses, 0x11, "qwertyuiop[]\\", "QWERTYUIOP{}|");
			AddKeyValues(m_pHtUSKeyValuses, 0x1F, "asdfghjkl;'", "ASDFGHJKL:\"");
			AddKeyValues(m_pHtUSKeyValuses, 0x2E, "zxcvbnm,./", "ZXCVBNM<>?");
			// Keypad 7, 4 and 1 sit on 0x5B to 0x5D, and the rest of the keypad runs column by
			// column from 0x5F, so 0x60 is 8, 0x63 is 0 and 0x6A is +.
			AddKeyValues(m_pHtUSKeyValuses, 0x5B, "741", "741");
			AddKeyValues(m_pHtUSKeyValuses, 0x5F, "/8520*963.-+", "/8520*963.-+");
			// 0x0F (Backspace) and 0x10 (Tab) send control characters, so AddKeys takes their
			// captions from m_pStrKeyNames rather than from this table.
			AddKeyValues(m_pHtUSKeyValuses, 0x0F, "\b\t", "\b\t");
			AddKeyValues(m_pHtUSKeyValuses, 0x2B, "\r", "\r");
			AddKeyValues(m_pHtUSKeyValuses, 0x3D, " ", " ");
			AddKeyValues(m_pHtUSKeyValuses, 0x4C, "\x7F", "\x7F");
			// The NUL in the middle skips 0x6D, so this call sets only 0x6C (keypad Enter,
			// carriage return) and 0x6E (Esc, 0x1B).
			AddKeyValues(m_pHtUSKeyValuses, 0x6C, "\r\x00\x1B", "\r\x00\x1B");
			// Clone copies the key-to-string pairs, so the European additions below leave the US
			// table unchanged; the two tables share the string objects, which cannot change.
			m_pHtEUKeyValuses = (Hashtable)m_pHtUSKeyValuses.Clone();
			AddKeyValues(m_pHtEUKeyValuses, 0x2A, "#", "~");
			AddKeyValues(m_pHtEUKeyValuses, 0x2D, "\\", "|");
			InitializeComponent();
			// Set only after both keyboards exist; if InitializeComponent throws, the instance is
			// never returned.
			m_bInitialized = true;
		}

		/// <summary>
		/// Key f_nFirstKey and the ones after it send the characters of f_strNormal, or of
		/// f_strShifted with Shift; a NUL character skips a key.
		/// </summary>
		private static void AddKeyValues(Hashtable f_pHtKeyValues, int f_nFirstKey, string f_strNormal, string f_strShifted)
		{
			// f_strShifted must be at least as long as f_strNormal. Each entry is the normal
			// character followed by the shifted one, e.g. first key 0x1F with "asdf…" gives 0x1F
			// "aA" and 0x20 "sS".
			for (int i = 0; i < f_strNormal.Length; i++)
			{
				// A NUL leaves that position without an entry; the index still advances, so the
				// next character lands on the following position.
				if (f_strNormal[i] != '\0')
				{
					// Assigning through the indexer replaces any existing entry, so a later call
					// can overwrite a key.
					f_pHtKeyValues[f_nFirstKey + i] = f_strNormal.Substring(i, 1) + f_strShifted[i];
				}
			}
		}

		/// <summary>
		/// Builds the dialog in code: a tab control holding both keyboards, built from row strings
		/// 2 and 6 onward, then the entered-text box, the Undo button, the hint label, and OK and
		/// Cancel. OK and Cancel close the dialog through their DialogResult, and CancelButton also
		/// maps the Esc key to Cancel.
		/// </summary>
		private void InitializeComponent()
		{
			this.tabControl1 = new TabControl();
			this.m_tabPage104Keys = new TabPage("104 Keys (US)");
			this.m_tabPage105Keys = new TabPage("105 Keys (European)");
			this.label1 = new Label();
			this.m_txtKeytext = new TextBox();
			this.m_btnUndoLastKey = new Button();
			this.messageLabel = new Label();
			this.m_btnOK = new Button();
			this.m_btnCancel = new Button();
			this.tabControl1.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.5f);
			this.tabControl1.SetBounds(8, 8, 682, 226);
			this.tabControl1.TabPages.AddRange(new TabPage[] { this.m_tabPage104Keys, this.m_tabPage105Keys });
			AddKeys(this.m_tabPage104Keys, "104", m_pHtUSKeyValuses, 2);
			AddKeys(this.m_tabPage105Keys, "105", m_pHtEUKeyValuses, 6);
			this.label1.SetBounds(8, 246, 80, 16);
			this.label1.Text = "Entered keys:";
			this.m_txtKeytext.SetBounds(92, 244, 416, 20);
			this.m_txtKeytext.ReadOnly = true;
			this.m_btnUndoLastKey.SetBounds(516, 243, 100, 23);
			this.m_btnUndoLastKey.Text = "Undo Last Key";
			this.m_btnUndoLastKey.Click += new EventHandler(this.m_btnUndoLastKey_Click);
			this.messageLabel.SetBounds(8, 276, 500, 16);
			this.messageLabel.Text = "Click the keys to enter them. Shift and Ctrl apply to the next key.";
			this.m_btnOK.DialogResult = DialogResult.OK;
			this.m_btnOK.Location = new System.Drawing.Point(532, 300);
			this.m_btnOK.Text = "OK";
			this.m_btnOK.Click += new EventHandler(this.m_btnOK_Click);
			this.m_btnCancel.DialogResult = DialogResult.Cancel;
			this.m_btnCancel.Location = new System.Drawing.Point(614, 300);
			this.m_btnCancel.Text = "Cancel";
			this.m_btnCancel.Click += new EventHandler(this.m_btnCancel_Click);
			this.CancelButton = this.m_btnCancel;
			this.ClientSize = new System.Drawing.Size(698, 332);
			this.Controls.AddRange(new Control[] { this.tabControl1, this.label1, this.m_txtKeytext, this.m_btnUndoLastKey, this.messageLabel, this.m_btnOK, this.m_btnCancel });
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "Keyboard";
		}

		/// <summary>
		/// Lays out one keyboard from m_pStrKeyRows (its rows 2 to 4 from f_nRow2): the modifiers
		/// are sticky check boxes, the keys that send nothing are disabled. Each key goes into its
		/// m_btnKB104_xx or m_btnKB105_xx field.
		/// </summary>
		private void AddKeys(TabPage f_pTabPage, string f_strKeyboard, Hashtable f_pHtKeyValues, int f_nRow2)
		{
			// Each board has six rows; nX is the running horizontal position in quarter key units
			// and starts again at 0 for each row.
			for (int nRow = 0; nRow < 6; nRow++)
			{
				int nX = 0;
				// Rows 0, 1 and 5 are shared, and rows 2 to 4 are taken from f_nRow2 onward: with
				// f_nRow2 = 6, row 2 reads string 6 and row 4 reads string 8.
				foreach (string strKey in m_pStrKeyRows[nRow >= 2 && nRow <= 4 ? f_nRow2 + nRow - 2 : nRow].Split(' '))
				{
					string[] pStrParts = strKey.Split(':');
					// Width is in quarter units and defaults to 4, one key wide; it is computed
					// before the gap test, which does not use it.
					int nWidth = pStrParts.Length > 1 ? int.Parse(pStrParts[1]) : 4;
					if (strKey[0] == '-')
					{
						// A gap token parses as a negative number, so subtracting it moves
						// forward: "-4" advances nX by 4 quarter units.
						nX -= int.Parse(strKey);
						continue;
					}
					// The position is hex, so "2B" becomes 43, the same int the tables were keyed
					// with.
					int nKey = Convert.ToInt32(pStrParts[0], 16);
					// A two-hex-digit substring test matches exactly the six listed positions:
					// both Shifts, both Ctrls, Alt and AltGr.
					bool bModifier = "2C 39 3A 3C 3E 40".Contains(pStrParts[0]);
					// Modifiers are check boxes so they stay down until OnKey_Click clears them.
					ButtonBase pKey = bModifier ? (ButtonBase)new CheckBox() : new Button();
					// The code followed by a space locates the key's entry in m_pStrKeyNames; the
					// caption is the word that starts 3 characters later.
					int nName = m_pStrKeyNames.IndexOf(pStrParts[0] + " ");
					string strValue = f_pHtKeyValues[nKey] as string;
					// Caption precedence: 0x70 to 0x7B give F1 to F12 (0x70 - 0x6F = 1), then a
					// named key, then the normal character in upper case, else an empty caption.
					// For example, 0x11 shows "Q".
					pKey.Text = nKey >= 0x70 && nKey <= 0x7B ? "F" + (nKey - 0x6F) : nName >= 0 ? m_pStrKeyNames.Substring(nName + 3).Split(' ')[0] : strValue == null ? "" : strValue.Substring(0, 1).ToUpper();
					pKey.Tag = nKey;
					// Each quarter unit is 7 pixels with 2 left as spacing, so a default key is 26
					// by 28. Rows are 30 apart, plus 8 extra below the function row, and a third
					// token part makes a double-height key of 58. For example, 0x4B at nX 62 in
					// row 1 lands at x 442, y 46.
					pKey.SetBounds(8 + nX * 7, 8 + nRow * 30 + (nRow > 0 ? 8 : 0), nWidth * 7 - 2, pStrParts.Length > 2 ? 58 : 28);
					// Keys that have no table entry and are not modifiers, such as Caps, the
					// arrows, Win and F1 to F12, are shown disabled.
					pKey.Enabled = bModifier || strValue != null;
					if (bModifier)
					{
						((CheckBox)pKey).Appearance = Appearance.Button;
					}
					else
					{
						// Only non-modifier keys get the click handler; a modifier only toggles.
						pKey.Click += new EventHandler(this.OnKey_Click);
					}
					f_pTabPage.Controls.Add(pKey);
					// Looks up the matching private instance field, e.g. m_btnKB105_2A; keys
					// without such a field are not stored anywhere but their tab page.
					System.Reflection.FieldInfo pField = typeof(KeyboardLayoutDlg).GetField("m_btnKB" + f_strKeyboard + "_" + pStrParts[0], System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
					if (pField != null)
					{
						pField.SetValue(this, pKey);
					}
					// Advances by the key's width so the next key starts right after it.
					nX += nWidth;
				}
			}
		}

		/// <summary>
		/// Appends the key's character, shifted with a Shift key down, as a control character
		/// (Ctrl+A is 0x01) with a Ctrl key down; characters that can't be shown are written
		/// "\[0xNN]". Then the modifiers are released.
		/// </summary>
		private void OnKey_Click(object sender, EventArgs e)
		{
			// Shift and Ctrl are read from the checked modifier boxes on the clicked key's own
			// tab, so a modifier pressed on the other tab has no effect here.
			bool bShift = false, bCtrl = false;
			foreach (Control pControl in ((Control)sender).Parent.Controls)
			{
				CheckBox pModifier = pControl as CheckBox;
				if (pModifier != null && pModifier.Checked)
				{
					// Tags are the boxed position numbers set in AddKeys. Alt (3C) and AltGr (3E)
					// count as neither Shift nor Ctrl, but they are still unchecked on the next
					// line.
					bShift |= (int)pModifier.Tag == 0x2C || (int)pModifier.Tag == 0x39;
					bCtrl |= (int)pModifier.Tag == 0x3A || (int)pModifier.Tag == 0x40;
					// Every checked modifier is released here, so each modifier applies to exactly
					// one key.
					pModifier.Checked = false;
				}
			}
			bool bEU = ((Control)sender).Parent == m_tabPage105Keys;
			m_bLeftShiftKey_104 = m_bRightShiftKey_104 = m_bLeftShiftKey_105 = m_bRightShiftKey_105 = false;
			// Tag holds a boxed int and Hashtable compares keys by value, so the lookup finds the
			// entry added under the same number. Only enabled keys raise Click, and those have an
			// entry.
			string strValue = (string)(bEU ? m_pHtEUKeyValuses : m_pHtUSKeyValuses)[((Control)sender).Tag];
			// Index 1 holds the shifted character and index 0 the normal one.
			int nChar = strValue[bShift ? 1 : 0];
			if (bCtrl && char.IsLetter((char)nChar))
			{
				// Ctrl turns a letter into its control code: 'c' becomes 'C' (0x43) minus 0x40,
				// giving 0x03. Ctrl with a non-letter leaves the character unchanged.
				nChar = char.ToUpper((char)nChar) - 0x40;
			}
			// The character is passed as two hex digits, e.g. Enter's 0x0D as "0D", and whatever
			// Device.HexToData returns is appended.
			m_txtKeytext.Text += Device.HexToData(nChar.ToString("X2"));
			m_nNoOfKeystrokes++;
		}

		/// <summary>
		/// Removes the last key: a "\[0xNN]" character or a plain one.
		/// </summary>
		private void m_btnUndoLastKey_Click(object sender, EventArgs e)
		{
			string strText = m_txtKeytext.Text;
			// When the text is empty, nothing is removed and the count stays as it is.
			if (strText.Length > 0)
			{
				// A trailing "\[0xNN]" is seven characters long and is removed whole only if its
				// "\[0x" starts exactly seven from the end; otherwise one character goes. For
				// example, "ab\[0x0D]" (length 9) has "\[0x" at index 2 = 9 - 7 and leaves "ab",
				// while "a]" loses only the "]".
				m_txtKeytext.Text = strText.Substring(0, strText.EndsWith("]") && strText.LastIndexOf("\\[0x") == strText.Length - 7 ? strText.Length - 7 : strText.Length - 1);
				m_nNoOfKeystrokes--;
			}
		}

		/// <summary>
		/// This method return the entered text in the member variable
		/// <seealso cref="string"/>  m_txtKeytext.Text
		/// to the client window.
		/// </summary>
		public string GetEnteredText()
		{
			return m_txtKeytext.Text;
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
 			// Looks the literal up through CApplicationSettings and returns its result unchanged.
 			return CApplicationSettings.GetStringLiteral(f_pStrLiteralId);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Disposes the component container only on an explicit Dispose, not from finalization.
			// base.Dispose then disposes the form and its child controls, including the generated
			// keys.
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// The OK result comes from m_btnOK.DialogResult, which closes a modal dialog after this
		/// handler returns; callers then read GetEnteredText.
		/// </summary>
		private void m_btnOK_Click(object sender, System.EventArgs e)
		{

		}
		/// <summary>
		/// Cancel closes the dialog through its DialogResult, and the Esc key reaches it through
		/// the form's CancelButton.
		/// </summary>
		private void m_btnCancel_Click(object sender, System.EventArgs e)
		{
		}

		private void panel3_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
		}
	}
}
