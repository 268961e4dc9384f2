namespace EZConfig
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	public class PrimAltSelectionDlg : DataFormatterPropertySheet
	{
		#region Fields

		private FormLocationchangedEventHandler m_pLocationChangedHandler;

		public string m_pStrAlternateSelection;
		public int m_nAlternateSelection;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.GroupBox m_pGrpBxPrimAlt;
		private System.Windows.Forms.RadioButton m_pRadioBtnAlt3;
		private System.Windows.Forms.RadioButton m_pRadioBtnAlt2;
		private System.Windows.Forms.RadioButton m_pRadioBtnAlt1;
		private System.Windows.Forms.RadioButton m_pRadioBtnPrimary;
		private System.ComponentModel.Container components;

		#endregion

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

		private void	OnPrimAltSelectionForm_Load(System.Object sender, System.EventArgs e)
		{
		}

		private void	OnPrimAltSelectionForm_Activated(System.Object sender, System.EventArgs e)
		{
			if ((m_pStrAlternateSelection == "Pri") || (m_pStrAlternateSelection == ""))
			{
				m_pRadioBtnPrimary.Checked = true;
				m_nAlternateSelection = 0;
			}
			else if (m_pStrAlternateSelection == "A1")
			{
				m_pRadioBtnAlt1.Checked = true;
				m_nAlternateSelection = 1;
			}
			else if (m_pStrAlternateSelection == "A2")
			{
				m_pRadioBtnAlt2.Checked = true;
				m_nAlternateSelection = 2;
			}
			else if (m_pStrAlternateSelection == "A3")
			{
				m_pRadioBtnAlt3.Checked = true;
				m_nAlternateSelection = 3;
			}
		}

		private void PrimAltSelectionDlg_LocationChanged(object sender, System.EventArgs e)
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
