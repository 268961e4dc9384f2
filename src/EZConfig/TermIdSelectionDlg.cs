/*
 * Chooses the terminal that a data format applies to, keeping the choice in m_pStrTermID. Load
 * lists "Any Terminal" first, then the given terminal IDs, and preselects m_pStrTermID. Ticking
 * the check box locks the combo box onto "Any Terminal". Every selection change writes the item's
 * text to m_pStrTermID.
 */
namespace EZConfig
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Windows.Forms;
	
	public class TermIdSelectionDlg : DataFormatterPropertySheet
	{
		#region Fields

		public string m_pStrTermID;
		private System.Windows.Forms.CheckBox m_pChkBxApplyFormat;
		private System.Windows.Forms.ComboBox m_pCmbBxTermId;
		private System.Windows.Forms.Label label1;
		private ArrayList m_pStrarrayTermID;
		private string m_pStrANY_TERMINAL;
		private System.ComponentModel.Container components;


		#endregion


		public TermIdSelectionDlg(ArrayList f_pStrarrayTermID)
		{
			m_pStrarrayTermID = f_pStrarrayTermID;
			// This literal is both the first list item and the text stored in m_pStrTermID for
			// "any terminal".
			m_pStrANY_TERMINAL = "Any Terminal";
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.label1 = new Label();
			this.m_pCmbBxTermId = new ComboBox();
			this.m_pChkBxApplyFormat = new CheckBox();
			this.label1.ForeColor = System.Drawing.SystemColors.ActiveCaption;
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Size = new System.Drawing.Size(376, 32);
			this.label1.Text = "Choose the terminal (interface) that the data format is applied to.";
			this.m_pCmbBxTermId.DropDownStyle = ComboBoxStyle.DropDownList;
			this.m_pCmbBxTermId.Location = new System.Drawing.Point(16, 48);
			this.m_pCmbBxTermId.Size = new System.Drawing.Size(360, 21);
			this.m_pCmbBxTermId.SelectedIndexChanged += new EventHandler(this.OnCmbBxTermIdSelection_Changed);
			this.m_pChkBxApplyFormat.Location = new System.Drawing.Point(16, 80);
			this.m_pChkBxApplyFormat.Size = new System.Drawing.Size(300, 24);
			this.m_pChkBxApplyFormat.Text = "Apply the format to any terminal";
			this.m_pChkBxApplyFormat.CheckedChanged += new EventHandler(this.OnApplyFormatCheckState_Changed);
			this.Controls.AddRange(new Control[] { this.label1, this.m_pCmbBxTermId, this.m_pChkBxApplyFormat });
			this.Text = "Terminal Selection";
			this.Load += new EventHandler(this.OnTermIdSelectionForm_Load);
		}

		/// <summary>
		/// Lists "Any Terminal" and the device's terminals and selects m_pStrTermID.
		/// </summary>
		private void OnTermIdSelectionForm_Load(object sender, EventArgs e)
		{
			m_pCmbBxTermId.Items.Add(m_pStrANY_TERMINAL);
			m_pCmbBxTermId.Items.AddRange(m_pStrarrayTermID.ToArray());
			// FindStringExact returns -1 when m_pStrTermID is not listed, and Math.Max turns that
			// into 0, so an unknown ID falls back to "Any Terminal".
			m_pCmbBxTermId.SelectedIndex = Math.Max(0, m_pCmbBxTermId.FindStringExact(m_pStrTermID));
			// The box starts unchecked, so setting it true raises CheckedChanged, which disables
			// the combo box.
			m_pChkBxApplyFormat.Checked = m_pCmbBxTermId.SelectedIndex == 0;
		}

		// Clean up any resources being used.
		protected override void Dispose(System.Boolean disposing)
		{
			if (disposing)
			{
				if(null != components)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}


		private void	OnApplyFormatCheckState_Changed(System.Object sender, System.EventArgs e)
		{
			if (m_pChkBxApplyFormat.Checked)
			{
				m_pCmbBxTermId.Enabled = false;
				// FindString matches a prefix without regard to case and returns the first hit,
				// which is index 0 because "Any Terminal" is added first.
				int nIndex = m_pCmbBxTermId.FindString(m_pStrANY_TERMINAL);
				m_pCmbBxTermId.SelectedIndex = nIndex;
				m_pChkBxApplyFormat.Focus();
			}
			else
			{
				m_pCmbBxTermId.Enabled = true;
				// Unchecking re-enables the combo box but leaves "Any Terminal" selected until the
				// user picks another item.
				m_pCmbBxTermId.Focus();
			}
		}


		private void	OnCmbBxTermIdSelection_Changed(System.Object sender, System.EventArgs e)
		{
			int nIndex = m_pCmbBxTermId.SelectedIndex;

			if (nIndex >= 0)
			{
				// Selecting "Any Terminal" stores that literal text, not an empty value.
				m_pStrTermID = m_pCmbBxTermId.Items[nIndex].ToString();
			}
		}


		private static string GetStringLiteral(string f_pStrLiteralId)
		{
			return CApplicationSettings.GetStringLiteral( f_pStrLiteralId );

}		//GetStringLiteral()

	}
}
