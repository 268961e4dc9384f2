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
				int nIndex = m_pCmbBxTermId.FindString("Any Terminal");
				m_pCmbBxTermId.SelectedIndex = nIndex;
				m_pChkBxApplyFormat.Focus();
			}
			else
			{
				m_pCmbBxTermId.Enabled = true;
				m_pCmbBxTermId.Focus();
			}
		}


		private void	OnCmbBxTermIdSelection_Changed(System.Object sender, System.EventArgs e)
		{
			int nIndex = m_pCmbBxTermId.SelectedIndex;

			if (nIndex >= 0)
			{
				m_pStrTermID = m_pCmbBxTermId.Items[nIndex].ToString();
			}
		}


		private static string GetStringLiteral(string f_pStrLiteralId)
		{
			return CApplicationSettings.GetStringLiteral( f_pStrLiteralId );

}		//GetStringLiteral()

	}
}
