namespace EZConfig
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	public class PreSufSelectDataDlg : DataFormatterPropertySheet
	{
		#region Fields

		private FormLocationchangedEventHandler m_pLocationChangedHandler;

		public string m_pStrCodeID;
		public string m_pStrData;
		public string m_pStrLeftData;
		public string m_pStrRightData;
		private System.Windows.Forms.TextBox m_TxtBxPreSuf;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.Button button3;
		private PreSufEntry m_pPrefixSuffix;
		private System.ComponentModel.Container components;

		#endregion


		public PreSufEntry GetPrefixSuffix()
		{
			return m_pPrefixSuffix;
		}

		public void UpdateDataString()
		{
			m_pStrData = m_TxtBxPreSuf.Text;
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

		private void	OnControlChar_Click(System.Object sender, System.EventArgs e)
		{
			ControlCharSelectionDlg dlg = new ControlCharSelectionDlg(false);
			this.TopMost = false;
			if(DialogResult.OK == dlg.ShowDialog())
			{
				string strData;
				strData = m_pStrData + dlg.m_pStrExpandedAscii;
				m_pStrData = strData;
				m_pStrLeftData = dlg.m_pStrLeft;
				m_pStrRightData = dlg.m_pStrRight;
				m_TxtBxPreSuf.Text = strData;
			}
		}

		private void	OnInsertCodeId_Click(System.Object sender, System.EventArgs e)
		{
			string strData = m_pStrData + m_pStrCodeID;
			m_pStrData = strData;
			m_TxtBxPreSuf.Text = strData;
		}

		private void	OnForm_Active(System.Object sender, System.EventArgs e)
		{
			m_TxtBxPreSuf.Text = m_pStrData;
		}

		private void	OnPreSufTextBox_Change(System.Object sender, System.EventArgs e)
		{
			UpdateDataString();
	}

		private void	OnPreSufDataFrm_Load(System.Object sender, System.EventArgs e)
		{
			m_pStrData = m_pPrefixSuffix.m_pStrData;
		}

		private void PreSufSelectDataDlg_LocationChanged(object sender, System.EventArgs e)
		{
			Point frmLoc;
			frmLoc = this.Location;
			if (m_pLocationChangedHandler != null)
			{
				m_pLocationChangedHandler(sender, frmLoc);
			}
		}


		private static string GetStringLiteral(string f_pStrLiteralId)
		{
			return CApplicationSettings.GetStringLiteral( f_pStrLiteralId );

		}		//GetStringLiteral()

		#region Properties
		public event FormLocationchangedEventHandler m_pEventHandler
		{
			add
			{
				m_pLocationChangedHandler += value;
			}

			remove
			{
				m_pLocationChangedHandler -= value;
			}
		}

		#endregion

		#region Interfaces
		public delegate void FormLocationchangedEventHandler(object sender, System.Drawing.Point frm_loc);

		#endregion

	}

}
