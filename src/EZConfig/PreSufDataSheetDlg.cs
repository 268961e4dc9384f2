namespace EZConfig
{
	using System;
	using System.ComponentModel;
	using System.Windows.Forms;
	public partial class PreSufDataSheetDlg : System.Windows.Forms.Form
	{
		#region Fields


		public string m_pStrCodeID;
		public string m_pStrData;
		public string m_pStrLeftData;
		public string m_pStrRightData;
		private System.Windows.Forms.Button m_btnKeyPress;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.Button button3;
		private System.Windows.Forms.Button button4;
		private System.Windows.Forms.TextBox m_TxtBxPreSufData;
		private System.ComponentModel.Container components;


		#endregion
		
		
		private void UpdateDataString()
		{
			m_pStrData = m_TxtBxPreSufData.Text;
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

		private void	OnInsertCodeId_Click(System.Object sender, System.EventArgs e)
		{
			string strData = m_pStrData + m_pStrCodeID;
			m_pStrData = strData;
			m_TxtBxPreSufData.Text = strData;
		}

		private void	OnControlChar_Click(System.Object sender, System.EventArgs e)
		{
			ControlCharSelectionDlg dlg = new ControlCharSelectionDlg(false);
			if(DialogResult.OK == dlg.ShowDialog())
			{
				string strData;

				strData = m_pStrData + dlg.m_pStrExpandedAscii;
				m_pStrData = strData;
				m_pStrLeftData = dlg.m_pStrLeft;
				m_pStrRightData = dlg.m_pStrRight;
				m_TxtBxPreSufData.Text = strData;
			}
		}

		private void	OnOK_Click(System.Object sender, System.EventArgs e)
		{
			Close();
		}

		private void	OnCancel_Click(System.Object sender, System.EventArgs e)
		{
			Close();
		}

		private void	OnPreSufDataDlg_Load(System.Object sender, System.EventArgs e)
		{
			m_TxtBxPreSufData.Text = m_pStrData;
			m_TxtBxPreSufData.Select(0, m_TxtBxPreSufData.TextLength);
		}

		private void	OnPreSufTxtBxData_Changed(System.Object sender, System.EventArgs e)
		{
			UpdateDataString();
		}

		private static string GetStringLiteral(string f_pStrLiteralId)
		{
			return CApplicationSettings.GetStringLiteral( f_pStrLiteralId );

		}		//GetStringLiteral()

	}
}
