namespace EZConfig
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Collections.Specialized ;
	using System.Windows.Forms;
	
	public partial class FormatCommandDlg : System.Windows.Forms.Form
	{
		#region Fields

		public static StringCollection m_pStrarraySymbology;
		public string m_pStrTotalData;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.ListBox m_LstBxFormatCmd;
		private FormatCommands m_pFormatCommands;
		private System.ComponentModel.Container components;

		#endregion


		public FormatCommandDlg(StringCollection f_pStrarrSymbologyStrings)
		{
			m_pStrarraySymbology = f_pStrarrSymbologyStrings;
		}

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
		
		private void OnOK_Click(System.Object sender, System.EventArgs e)
		{
			if (SetFormatCommand())
			{
				Close();	
			}
			else
			{
				DialogResult = DialogResult.None;
			}
		}

		private void OnCancel_Click(System.Object sender, System.EventArgs e)
		{
			Close();	// Be sure to close this dialog WITHOUT saving current settings
		}

		private void OnLstBxFormatCmdSel_DblClick(object sender, System.EventArgs e)
		{
			if (SetFormatCommand())
			{
				// Use the OK result to indicate a change in the data to be displayed on the associated property page
				DialogResult = DialogResult.OK;
				Close();					
			}
		}

		private void OnFormatCmdForm_Load(object sender, System.EventArgs e)
		{
			ArrayList strarrayTitleStrings = null;
			
			strarrayTitleStrings = new ArrayList();
			m_pFormatCommands.GetAllTitleStrings(ref strarrayTitleStrings);

			int nIndex;

			for (nIndex = 0; nIndex < strarrayTitleStrings.Count; nIndex++)
			{
				m_LstBxFormatCmd.Items.Add(strarrayTitleStrings[nIndex]);
			}			
		}


		private string GetStringLiteral(string f_pStrLiteralId)
		{
			return CApplicationSettings.GetStringLiteral( f_pStrLiteralId );

		}		//GetStringLiteral()

		private void m_LstBxFormatCmd_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		
		}
	}
}
