/*
 * Property-page editor for the data of a PreSufEntry. Load copies the entry's m_pStrData into this
 * page's m_pStrData. Each activation, and each Shown, writes it into the text box, whose
 * TextChanged copies edits back. The buttons append the code ID, a control character or typed
 * keys. The entry itself is not modified here; callers read m_pStrData and the left and right
 * pieces, and form moves go to m_pEventHandler subscribers.
 */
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


		/// <summary>
		/// The ref parameter is only read; the dialog keeps the entry in m_pPrefixSuffix for Load
		/// and GetPrefixSuffix.
		/// </summary>
		public PreSufSelectDataDlg(ref PreSufEntry f_pPrefixSuffix, string f_pStrCodeID)
		{
			m_pPrefixSuffix = f_pPrefixSuffix;
			m_pStrCodeID = f_pStrCodeID;
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.label1 = new Label();
			this.m_TxtBxPreSuf = new TextBox();
			this.button1 = new Button();
			this.button2 = new Button();
			this.button3 = new Button();
			this.label1.ForeColor = SystemColors.ActiveCaption;
			this.label1.Location = new Point(8, 8);
			this.label1.Size = new Size(376, 32);
			this.label1.Text = "Enter the prefix or suffix data.";
			this.m_TxtBxPreSuf.Location = new Point(16, 48);
			this.m_TxtBxPreSuf.Size = new Size(360, 20);
			this.m_TxtBxPreSuf.TextChanged += new EventHandler(this.OnPreSufTextBox_Change);
			this.button1.Location = new Point(16, 80);
			this.button1.Size = new Size(112, 23);
			this.button1.Text = "Insert Code ID";
			this.button1.Click += new EventHandler(this.OnInsertCodeId_Click);
			this.button2.Location = new Point(140, 80);
			this.button2.Size = new Size(112, 23);
			this.button2.Text = "Control Char...";
			this.button2.Click += new EventHandler(this.OnControlChar_Click);
			this.button3.Location = new Point(264, 80);
			this.button3.Size = new Size(112, 23);
			this.button3.Text = "Keyboard...";
			this.button3.Click += new EventHandler(this.OnKeyPress_Click);
			this.Controls.AddRange(new Control[] { this.label1, this.m_TxtBxPreSuf, this.button1, this.button2, this.button3 });
			this.Text = "Prefix/Suffix Data";
			this.Activated += new EventHandler(this.OnForm_Active);
			this.Shown += new EventHandler(this.OnForm_Active);
			this.Load += new EventHandler(this.OnPreSufDataFrm_Load);
			this.LocationChanged += new EventHandler(this.PreSufSelectDataDlg_LocationChanged);
		}

		/// <summary>
		/// Appends the keys typed on the keyboard picture.
		/// </summary>
		private void OnKeyPress_Click(object sender, EventArgs e)
		{
			KeyboardLayoutDlg dlg = new KeyboardLayoutDlg();
			// Clearing TopMost keeps this page from covering the modal keyboard dialog.
			this.TopMost = false;
			if (DialogResult.OK == dlg.ShowDialog())
			{
				// Setting Text raises TextChanged, which updates m_pStrData through
				// UpdateDataString.
				m_TxtBxPreSuf.Text = m_pStrData + dlg.GetEnteredText();
			}
		}

		/// <summary>
		/// Returns the entry given to the constructor; nothing in this class changes it.
		/// </summary>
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
			// Clearing TopMost keeps this page from covering the modal control-character dialog.
			this.TopMost = false;
			if(DialogResult.OK == dlg.ShowDialog())
			{
				string strData;
				strData = m_pStrData + dlg.m_pStrExpandedAscii;
				m_pStrData = strData;
				// Only the latest control character's left and right pieces are kept.
				m_pStrLeftData = dlg.m_pStrLeft;
				m_pStrRightData = dlg.m_pStrRight;
				m_TxtBxPreSuf.Text = strData;
			}
			dlg.Dispose();
		}

		private void	OnInsertCodeId_Click(System.Object sender, System.EventArgs e)
		{
			// Appends to the end; for example, "AB" plus code ID "X" gives "ABX".
			string strData = m_pStrData + m_pStrCodeID;
			m_pStrData = strData;
			m_TxtBxPreSuf.Text = strData;
		}

		private void	OnForm_Active(System.Object sender, System.EventArgs e)
		{
			// Load runs before Shown, so the first display already shows the entry's data; later
			// activations rewrite the same text.
			m_TxtBxPreSuf.Text = m_pStrData;
		}

		private void	OnPreSufTextBox_Change(System.Object sender, System.EventArgs e)
		{
			UpdateDataString();
	}

		private void	OnPreSufDataFrm_Load(System.Object sender, System.EventArgs e)
		{
			// Load runs once, before the form is first shown, so the entry's data is read only at
			// that point.
			m_pStrData = m_pPrefixSuffix.m_pStrData;
		}

		private void PreSufSelectDataDlg_LocationChanged(object sender, System.EventArgs e)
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
