/*
 * Edits a format command sequence held in m_pStrData and shown in a text box. "Add Command..."
 * opens FormatCommandDlg and appends its result, and "Erase Sequence" empties the sequence.
 * Activated and Shown copy the field into the box, and typing in the box copies the text back into
 * the field. Each move of the form is passed, with its new location, to whoever subscribed through
 * m_pEventHandler.
 */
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

		/// <summary>
		/// The sequence string; OnCurrSeqText_Changed keeps it equal to the text box, and
		/// UpdateEditBox pushes it back into the box.
		/// </summary>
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


		private void InitializeComponent()
		{
			this.label1 = new Label();
			this.m_TxtBxCurrSeq = new TextBox();
			this.m_BtnSelectCmd = new Button();
			this.m_BtnEraseCurrSeq = new Button();
			this.label1.ForeColor = SystemColors.ActiveCaption;
			this.label1.Location = new Point(8, 8);
			this.label1.Size = new Size(376, 32);
			this.label1.Text = "Build the format from commands. The current command sequence:";
			this.m_TxtBxCurrSeq.Location = new Point(16, 48);
			this.m_TxtBxCurrSeq.Size = new Size(360, 20);
			this.m_TxtBxCurrSeq.TextChanged += new EventHandler(this.OnCurrSeqText_Changed);
			this.m_BtnSelectCmd.Location = new Point(16, 80);
			this.m_BtnSelectCmd.Size = new Size(120, 23);
			this.m_BtnSelectCmd.Text = "Add Command...";
			this.m_BtnSelectCmd.Click += new EventHandler(this.OnCommandSelect_Click);
			this.m_BtnEraseCurrSeq.Location = new Point(144, 80);
			this.m_BtnEraseCurrSeq.Size = new Size(120, 23);
			this.m_BtnEraseCurrSeq.Text = "Erase Sequence";
			this.m_BtnEraseCurrSeq.Click += new EventHandler(this.OnEraseCurrSeq_Click);
			this.Controls.AddRange(new Control[] { this.label1, this.m_TxtBxCurrSeq, this.m_BtnSelectCmd, this.m_BtnEraseCurrSeq });
			this.Text = "Data Format";
			this.Activated += new EventHandler(this.OnDataSelectionForm_Activated);
			this.Shown += new EventHandler(this.OnDataSelectionForm_Activated);
			this.LocationChanged += new EventHandler(this.DataSelectionDlg_LocationChanged);
		}

		private void OnEraseCurrSeq_Click(object sender, EventArgs e)
		{
			m_pStrData = "";
			UpdateEditBox();
		}

		private void	OnCommandSelect_Click(System.Object sender, System.EventArgs e)
		{
			FormatCommandDlg dlg = new FormatCommandDlg();
			// Clearing TopMost keeps this page from covering the modal command dialog opened next.
			this.TopMost = false;

			dlg.ShowDialog();

			// Appended whichever button closed the dialog; while m_pStrTotalData is still null,
			// string concatenation adds nothing, so "{F2}05" + null stays "{F2}05".
			m_pStrData = m_pStrData + dlg.m_pStrTotalData;
			dlg.Dispose();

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
			// Setting Text raises TextChanged, which copies the same value straight back into
			// m_pStrData.
			m_TxtBxCurrSeq.Text = m_pStrData;
	}

		private void DataSelectionDlg_LocationChanged(object sender, System.EventArgs e)
		{
			Point frmLoc;
			frmLoc = this.Location;
			// The delegate is null until something subscribes through m_pEventHandler.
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
		/// <summary>
		/// Custom accessors combine subscribers into the private delegate that
		/// DataSelectionDlg_LocationChanged invokes.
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
