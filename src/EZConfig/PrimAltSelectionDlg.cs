/*
 * Chooses the primary format or one of three alternates, keeping the choice both as an index from
 * 0 to 3 in m_nAlternateSelection and as a code, "Pri" or "A1" to "A3", in
 * m_pStrAlternateSelection. Each activation, and each Shown, checks the radio button that matches
 * the code. Checking a button, whether by the user or by that code, writes both fields through
 * OnPrimAltRadioBtn_Changed. Form moves are forwarded to m_pEventHandler subscribers.
 */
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

		public PrimAltSelectionDlg()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.label1 = new Label();
			this.m_pGrpBxPrimAlt = new GroupBox();
			this.m_pRadioBtnPrimary = new RadioButton();
			this.m_pRadioBtnAlt1 = new RadioButton();
			this.m_pRadioBtnAlt2 = new RadioButton();
			this.m_pRadioBtnAlt3 = new RadioButton();
			this.label1.ForeColor = SystemColors.ActiveCaption;
			this.label1.Location = new Point(8, 8);
			this.label1.Size = new Size(376, 32);
			this.label1.Text = "Choose the primary format or one of the alternate formats.";
			this.m_pGrpBxPrimAlt.Location = new Point(16, 48);
			this.m_pGrpBxPrimAlt.Size = new Size(200, 124);
			this.m_pRadioBtnPrimary.Location = new Point(16, 20);
			this.m_pRadioBtnPrimary.Text = "Primary";
			this.m_pRadioBtnAlt1.Location = new Point(16, 44);
			this.m_pRadioBtnAlt1.Text = "Alternate 1";
			this.m_pRadioBtnAlt2.Location = new Point(16, 68);
			this.m_pRadioBtnAlt2.Text = "Alternate 2";
			this.m_pRadioBtnAlt3.Location = new Point(16, 92);
			this.m_pRadioBtnAlt3.Text = "Alternate 3";
			this.m_pGrpBxPrimAlt.Controls.AddRange(new Control[] { this.m_pRadioBtnPrimary, this.m_pRadioBtnAlt1, this.m_pRadioBtnAlt2, this.m_pRadioBtnAlt3 });
			foreach (RadioButton pRadioBtn in this.m_pGrpBxPrimAlt.Controls)
			{
				pRadioBtn.CheckedChanged += new EventHandler(this.OnPrimAltRadioBtn_Changed);
			}
			this.Controls.AddRange(new Control[] { this.label1, this.m_pGrpBxPrimAlt });
			this.Text = "Primary or Alternate Format";
			this.Activated += new EventHandler(this.OnPrimAltSelectionForm_Activated);
			this.Shown += new EventHandler(this.OnPrimAltSelectionForm_Activated);
			this.LocationChanged += new EventHandler(this.PrimAltSelectionDlg_LocationChanged);
		}

		/// <summary>
		/// The checked button gives 0 to 3 and "Pri", "A1", "A2" or "A3".
		/// </summary>
		private void OnPrimAltRadioBtn_Changed(object sender, EventArgs e)
		{
			// CheckedChanged fires for the button losing the check as well as the one gaining it,
			// so only the checked sender counts.
			if (((RadioButton)sender).Checked)
			{
				// The index comes from the group's Controls order set by AddRange (Primary, Alt1,
				// Alt2, Alt3); for example, Alt2 gives 2 and then "A2", so reordering the buttons
				// changes the codes.
				m_nAlternateSelection = m_pGrpBxPrimAlt.Controls.IndexOf((Control)sender);
				m_pStrAlternateSelection = m_nAlternateSelection == 0 ? "Pri" : "A" + m_nAlternateSelection;
			}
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

		/// <summary>
		/// No event is attached to this handler in InitializeComponent.
		/// </summary>
		private void	OnPrimAltSelectionForm_Load(System.Object sender, System.EventArgs e)
		{
		}

		private void	OnPrimAltSelectionForm_Activated(System.Object sender, System.EventArgs e)
		{
			// An empty code counts as primary; checking Primary raises CheckedChanged if it was
			// unchecked, which rewrites the code as "Pri". Null or any other string matches no
			// branch, so no button changes and both fields stay as they are.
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
				// Passes the form's new screen location to every subscriber.
				m_pLocationChangedHandler(sender, frmLoc);
			}
		}


		private static string GetStringLiteral(string f_pStrLiteralId)
		{
			return CApplicationSettings.GetStringLiteral( f_pStrLiteralId );

		}		//GetStringLiteral()

		#region Properties
		/// <summary>
		/// Subscribers are combined into the private delegate that
		/// PrimAltSelectionDlg_LocationChanged invokes.
		/// </summary>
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
