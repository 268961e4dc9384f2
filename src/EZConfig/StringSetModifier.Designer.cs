using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace EZConfig
{
	public partial class StringSetModifier
	{
		/// <summary>
		/// The file of the ten string sets: per set its name, comments flag and F2..F12 strings.
		/// </summary>
		internal static string m_pStrFileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "StringSets.ini");

		private void InitializeComponent()
		{
			this.m_lSetName = new Label();
			this.m_cmbStrSet = new ComboBox();
			this.m_chkComments = new CheckBox();
			this.m_btnClear = new Button();
			this.m_btnSave = new Button();
			this.m_btnCancel = new Button();
			Label[] pLabels = { this.m_lF2 = new Label(), this.m_lF3 = new Label(), this.m_lF4 = new Label(), this.m_lF5 = new Label(),
				this.m_lF6 = new Label(), this.m_lF7 = new Label(), this.m_lF8 = new Label(), this.m_lF9 = new Label(),
				this.m_lF10 = new Label(), this.m_lF11 = new Label(), this.m_lF12 = new Label() };
			TextBox[] pTexts = { this.m_txtF2 = new TextBox(), this.m_txtF3 = new TextBox(), this.m_txtF4 = new TextBox(),
				this.m_txtF5 = new TextBox(), this.m_txtF6 = new TextBox(), this.m_txtF7 = new TextBox(), this.m_txtF8 = new TextBox(),
				this.m_txtF9 = new TextBox(), this.m_txtF10 = new TextBox(), this.m_txtF11 = new TextBox(), this.m_txtF12 = new TextBox() };
			this.SuspendLayout();
			for (int nKey = 0; nKey < 11; nKey++) {
				pLabels[nKey].Bounds = new Rectangle(12, 48 + 26 * nKey, 40, 20);
				pLabels[nKey].Text = "F" + (nKey + 2);
				pTexts[nKey].Bounds = new Rectangle(56, 46 + 26 * nKey, 320, 20);
				pTexts[nKey].TextChanged += new EventHandler(this.m_txtFn_TextChanged);
			}
			this.m_lSetName.Bounds = new Rectangle(12, 14, 70, 20);
			this.m_lSetName.Text = "String set:";
			this.m_cmbStrSet.Bounds = new Rectangle(84, 10, 180, 21);
			this.m_cmbStrSet.SelectedIndexChanged += new EventHandler(this.m_cmbStrSet_SelectedIndexChanged);
			this.m_cmbStrSet.KeyPress += new KeyPressEventHandler(this.m_cmbStrSet_KeyPress);
			this.m_chkComments.Bounds = new Rectangle(276, 10, 110, 24);
			this.m_chkComments.Text = "Comments";
			this.m_chkComments.CheckedChanged += new EventHandler(this.m_chkComments_CheckedChanged);
			this.m_btnClear.Location = new Point(56, 338);
			this.m_btnClear.Text = "C&lear";
			this.m_btnClear.Click += new EventHandler(this.Clear_Click);
			this.m_btnSave.Location = new Point(220, 338);
			this.m_btnSave.Text = "&Save";
			this.m_btnSave.Click += new EventHandler(this.Save_Click);
			this.m_btnCancel.Location = new Point(301, 338);
			this.m_btnCancel.Text = "Cancel";
			this.m_btnCancel.Click += new EventHandler(this.Cancel_Click);
			this.AutoScaleBaseSize = new Size(5, 13);
			this.CancelButton = this.m_btnCancel;
			this.ClientSize = new Size(392, 374);
			this.Controls.AddRange(new Control[] { this.m_lSetName, this.m_cmbStrSet, this.m_chkComments });
			this.Controls.AddRange(pLabels);
			this.Controls.AddRange(pTexts);
			this.Controls.AddRange(new Control[] { this.m_btnClear, this.m_btnSave, this.m_btnCancel });
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Modify String Sets";
			this.Load += new EventHandler(this.StringSetModifier_Load);
			this.Closed += new EventHandler(this.StringSetModifier_Closed);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Reads the ten string sets from their file.
		/// </summary>
		internal static void ReadStringSets(string[] f_pStrNames, string[,] f_pStrStrings, bool[] f_bComments)
		{
			StringBuilder pValue = new StringBuilder(1024);
			for (int nSet = 0; nSet < 10; nSet++) {
				string strSection = "StringSet" + (nSet + 1);
				Module1.GetPrivateProfileString(strSection, "Name", "", pValue, pValue.Capacity, m_pStrFileName);
				f_pStrNames[nSet] = pValue.ToString();
				f_bComments[nSet] = Module1.GetPrivateProfileIntA(strSection, "Comments", 0, m_pStrFileName) != 0;
				for (int nKey = 0; nKey < 11; nKey++) {
					Module1.GetPrivateProfileString(strSection, "F" + (nKey + 2), "", pValue, pValue.Capacity, m_pStrFileName);
					f_pStrStrings[nSet, nKey] = pValue.ToString();
				}
			}
		}

		/// <summary>
		/// Loads the sets and shows the active one.
		/// </summary>
		private void StringSetModifier_Load(object sender, EventArgs e)
		{
			m_pStrStringSetName = new string[10];
			m_strTempStringSet = new string[10, 11];
			m_TempStringArray = Array.CreateInstance(typeof(string), 10, 11);
			ReadStringSets(m_pStrStringSetName, m_strTempStringSet, m_bCommentsAllowed);
			for (int nSet = 0; nSet < 10; nSet++) {
				SetArrayValue(nSet);
			}
			m_cmbStrSet.Items.AddRange(m_pStrStringSetName);
			m_nTempIndex = -1;
			m_cmbStrSet.SelectedIndex = Module1.StringCheckFlag;
		}

		/// <summary>
		/// Keeps the strings of the set left and shows those of the chosen one.
		/// </summary>
		private void m_cmbStrSet_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (m_cmbStrSet.SelectedIndex < 0) {
				return;
			}
			SaveStrings(m_nTempIndex);
			m_nTempIndex = m_cmbStrSet.SelectedIndex;
			UpdateDisplay(m_nTempIndex);
			m_chkComments.Checked = m_bCommentsAllowed[m_nTempIndex];
		}

		/// <summary>
		/// Writes the ten sets to their file.
		/// </summary>
		private void SaveINIFile()
		{
			m_fileStream = new FileStream(m_pStrFileName, FileMode.Create);
			m_streamWriter = new StreamWriter(m_fileStream);
			for (int nSet = 0; nSet < 10; nSet++) {
				m_streamWriter.WriteLine("[StringSet" + (nSet + 1) + "]");
				m_streamWriter.WriteLine("Name=\"" + m_cmbStrSet.Items[nSet] + "\"");
				m_streamWriter.WriteLine("Comments=" + (m_bCommentsAllowed[nSet] ? 1 : 0));
				for (int nKey = 0; nKey < 11; nKey++) {
					m_streamWriter.WriteLine("F" + (nKey + 2) + "=\"" + m_strTempStringSet[nSet, nKey] + "\"");
				}
			}
			m_streamWriter.Close();
		}
	}
}
