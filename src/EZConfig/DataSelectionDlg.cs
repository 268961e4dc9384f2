namespace EZConfig
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	public partial class DataSelectionDlg : DataFormatterPropertySheet
	{
		#region Fields

		private FormLocationchangedEventHandler m_pLocationChangedHandler;

		public string m_pStrData;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox m_TxtBxCurrSeq;
		private System.Windows.Forms.Button m_BtnSelectCmd;
		private System.Windows.Forms.Button m_BtnEraseCurrSeq;
		private System.ComponentModel.Container components;

		#endregion

		public DataSelectionDlg()
		{
			m_pLocationChangedHandler = null;

			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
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


		private void	OnCommandSelect_Click(System.Object sender, System.EventArgs e)
		{
			FormatCommandDlg dlg = new FormatCommandDlg();
			this.TopMost = false;

			dlg.ShowDialog();

			m_pStrData = m_pStrData + dlg.m_pStrTotalData;

			UpdateEditBox();
		}

		private void	OnDataSelectionForm_Activated(System.Object sender, System.EventArgs e)
		{
			UpdateEditBox();
		}

		private void	OnCurrSeqText_Changed(System.Object sender, System.EventArgs e)
		{
			m_pStrData = m_TxtBxCurrSeq.Text;
		}

		private void UpdateEditBox()
		{
			m_TxtBxCurrSeq.Text = m_pStrData;
	}

		private void DataSelectionDlg_LocationChanged(object sender, System.EventArgs e)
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
