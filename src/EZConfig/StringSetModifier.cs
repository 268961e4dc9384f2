/*
 * A dialog for editing sets of strings assigned to F2 through F12. The working copy
 * m_strTempStringSet holds one row per set, with eleven columns for the eleven text boxes, and the
 * boxes show one row at a time. Save and Cancel both copy rows 0 to 9 into the static
 * m_TempStringArray, which Strings exposes. Save also stores the boxes into the current row,
 * renames its combo entry and calls SaveINIFile. m_bIsStringModified records edits, except while
 * UpdateDisplay fills the boxes.
 */
using System;
using System.IO;

using System.ComponentModel;
using System.Windows.Forms;

namespace EZConfig
{
public partial class StringSetModifier : System.Windows.Forms.Form
{
	/// <summary>
	/// Static, so the array read through Strings is shared by every instance and outlives the form.
	/// It must have at least 10 rows and 11 columns before Save or Cancel runs.
	/// </summary>
	private static System.Array m_TempStringArray;
	/// <summary>
	/// Each row is one string set; columns 0 to 10 hold F2 to F12.
	/// </summary>
	private string[,] m_strTempStringSet;
	public int m_nTempIndex;
	private System.ComponentModel.Container m_components;
	private System.Windows.Forms.Label m_lSetName;
	private System.Windows.Forms.ComboBox m_cmbStrSet;
	private System.Windows.Forms.CheckBox m_chkComments;
	private string[] m_pStrStringSetName ;
	
	private bool[] m_bCommentsAllowed;
	
	private System.IO.FileStream m_fileStream;
	private System.IO.StreamWriter m_streamWriter;
	private System.IO.StreamReader m_streamReader;
	private System.Windows.Forms.Label m_lF2;
	private System.Windows.Forms.Label m_lF3;
	private System.Windows.Forms.Label m_lF4;
	private System.Windows.Forms.Label m_lF5;
	private System.Windows.Forms.Label m_lF6;
	private System.Windows.Forms.Label m_lF7;
	private System.Windows.Forms.Label m_lF8;
	private System.Windows.Forms.Label m_lF9;
	private System.Windows.Forms.Label m_lF10;
	private System.Windows.Forms.Label m_lF11;
	private System.Windows.Forms.Label m_lF12;
	private System.Windows.Forms.TextBox m_txtF2;
	private System.Windows.Forms.TextBox m_txtF3;
	private System.Windows.Forms.TextBox m_txtF4;
	private System.Windows.Forms.TextBox m_txtF5;
	private System.Windows.Forms.TextBox m_txtF6;
	private System.Windows.Forms.TextBox m_txtF8;
	private System.Windows.Forms.TextBox m_txtF9;
	private System.Windows.Forms.TextBox m_txtF10;
	private System.Windows.Forms.TextBox m_txtF11;
	private System.Windows.Forms.TextBox m_txtF12;
	private System.Windows.Forms.TextBox m_txtF7;
	private System.Windows.Forms.Button m_btnClear;
	private System.Windows.Forms.Button m_btnSave;
	private System.Windows.Forms.Button m_btnCancel;
	private string m_pStrCombText;
	private bool m_bIsStringModified;
	private bool m_bIsTextIsUpdating;
	
	public StringSetModifier()
	{
		InitializeComponent();
		// One flag per set, for indexes 0 to 9, matching the ten rows that Save and Cancel copy.
		m_bCommentsAllowed = new bool[10];
	}
	protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(m_components != null)
					m_components.Dispose();
			}
			base.Dispose( disposing );
		}

	public Array Strings
	{
		get
		{
		 return m_TempStringArray;
		}
	}


	private void StringSetModifier_Closed(object f_pSender, System.EventArgs f_pE)
	{

	}

	private void Cancel_Click(object f_pSender, System.EventArgs f_pE)
	{
		// Cancel still copies the working rows into Strings. Whatever earlier SaveStrings calls
		// stored is kept, but text in the boxes that was never stored is not.
		SetArrayValue(0);
		SetArrayValue(1);
		SetArrayValue(2);
		SetArrayValue(3);
		SetArrayValue(4);
		SetArrayValue(5);
		SetArrayValue(6);
		SetArrayValue(7);
		SetArrayValue(8);
		SetArrayValue(9);
		Close();
	}
		
	private void Clear_Click(object f_pSender, System.EventArgs f_pE)
	{
		m_txtF2.Clear();
		m_txtF3.Clear();
		m_txtF4.Clear();
		m_txtF5.Clear();
		m_txtF6.Clear();
		m_txtF7.Clear();
		m_txtF8.Clear();
		m_txtF9.Clear();
		m_txtF10.Clear();
		m_txtF11.Clear();
		m_txtF12.Clear();
	}
		

	private void Save_Click(object f_pSender, System.EventArgs f_pE)
	{
		// The current set's combo entry takes the edited name and its row takes the boxes' text
		// before the rows are copied, so this set's latest edits reach Strings.
		m_cmbStrSet.Items[m_nTempIndex] = m_cmbStrSet.Text;
		SaveStrings(m_nTempIndex);

		SetArrayValue(0);
		SetArrayValue(1);
		SetArrayValue(2);
		SetArrayValue(3);
		SetArrayValue(4);
		SetArrayValue(5);
		SetArrayValue(6);
		SetArrayValue(7);
		SetArrayValue(8);
		SetArrayValue(9);

		SaveINIFile();
		Close();
	}

	private void SaveStrings(int f_nIndex)
	{
		// -1, the ComboBox index for no selection, stores nothing.
		if(f_nIndex != -1)
		{
			m_strTempStringSet[f_nIndex,0] = m_txtF2.Text;
			m_strTempStringSet[f_nIndex,1] = m_txtF3.Text;
			m_strTempStringSet[f_nIndex,2] = m_txtF4.Text;
			m_strTempStringSet[f_nIndex,3] = m_txtF5.Text;
			m_strTempStringSet[f_nIndex,4] = m_txtF6.Text;
			m_strTempStringSet[f_nIndex,5] = m_txtF7.Text;
			m_strTempStringSet[f_nIndex,6] = m_txtF8.Text;
			m_strTempStringSet[f_nIndex,7] = m_txtF9.Text;
			m_strTempStringSet[f_nIndex,8] = m_txtF10.Text;
			m_strTempStringSet[f_nIndex,9] = m_txtF11.Text;
			m_strTempStringSet[f_nIndex,10] = m_txtF12.Text;
		}
	}
	private void UpdateDisplay(int f_nIndex)
	{
		// Keeps m_txtFn_TextChanged from counting the box updates below as user edits.
		m_bIsTextIsUpdating = true;
		m_txtF2.Text	= m_strTempStringSet[f_nIndex,0];
		m_txtF3.Text	= m_strTempStringSet[f_nIndex,1];
		m_txtF4.Text	= m_strTempStringSet[f_nIndex,2];
		m_txtF5.Text	= m_strTempStringSet[f_nIndex,3];
		m_txtF6.Text	= m_strTempStringSet[f_nIndex,4];
		m_txtF7.Text	= m_strTempStringSet[f_nIndex,5];
		m_txtF8.Text	= m_strTempStringSet[f_nIndex,6];
		m_txtF9.Text	= m_strTempStringSet[f_nIndex,7];
		m_txtF10.Text	= m_strTempStringSet[f_nIndex,8];
		m_txtF11.Text	= m_strTempStringSet[f_nIndex,9];
		m_txtF12.Text	= m_strTempStringSet[f_nIndex,10];

		m_bIsTextIsUpdating = false;
	}

	private void SetArrayValue(int f_nIndex) 
	{
		m_TempStringArray.SetValue(m_strTempStringSet[f_nIndex,0], f_nIndex, 0);
		m_TempStringArray.SetValue(m_strTempStringSet[f_nIndex,1], f_nIndex, 1);
		m_TempStringArray.SetValue(m_strTempStringSet[f_nIndex,2], f_nIndex, 2);
		m_TempStringArray.SetValue(m_strTempStringSet[f_nIndex,3], f_nIndex, 3);
		m_TempStringArray.SetValue(m_strTempStringSet[f_nIndex,4], f_nIndex, 4);
		m_TempStringArray.SetValue(m_strTempStringSet[f_nIndex,5], f_nIndex, 5);
		m_TempStringArray.SetValue(m_strTempStringSet[f_nIndex,6], f_nIndex, 6);
		m_TempStringArray.SetValue(m_strTempStringSet[f_nIndex,7], f_nIndex, 7);
		m_TempStringArray.SetValue(m_strTempStringSet[f_nIndex,8], f_nIndex, 8);
		m_TempStringArray.SetValue(m_strTempStringSet[f_nIndex,9], f_nIndex, 9);
		m_TempStringArray.SetValue(m_strTempStringSet[f_nIndex,10], f_nIndex, 10);
		

	}

	private void m_txtFn_TextChanged(object sender, System.EventArgs e)
	{
		if(!m_bIsTextIsUpdating)
		{
			m_bIsStringModified = true;
		}
	}
	

	private string GetStringLiteral(string f_pStrLiteralId) 
	{
		return  CApplicationSettings.GetStringLiteral(f_pStrLiteralId);
	}

	private void m_cmbStrSet_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
	{
		// Any key pressed in the combo counts as a change, even one that leaves the text as it
		// was.
		m_bIsStringModified = true;
	}

	private void m_chkComments_CheckedChanged(object sender, System.EventArgs e)
	{
		// Stored for the set at m_nTempIndex, so the flag follows the current set; the array holds
		// indexes 0 to 9.
		m_bCommentsAllowed[m_nTempIndex] = m_chkComments.Checked;
	}

}
}
