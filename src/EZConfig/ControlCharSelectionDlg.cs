/*
 * Lists control characters and the upper byte range and builds an escape text for the one the user
 * picks. The list selection and the Hex, Dec and Name buttons all go to OnInsertAs_Click. That
 * method maps the selected index back to a character code and writes m_strData, m_nLength and
 * m_pStrExpandedAscii, which the caller reads after the dialog closes. The delimiter text boxes
 * feed m_pStrLeft and m_pStrRight, and Load decides whether those boxes are shown.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace EZConfig
{
	/// <summary>
	/// Summary description for ControlCharSelectionDlg.
	/// </summary>
	public partial class ControlCharSelectionDlg : System.Windows.Forms.Form
	{
		public string m_pStrExpandedAscii;
		/// <summary>
		/// This caps the list at 200 entries; the load loop yields 161 (32 control codes, DEL and
		/// 128 upper codes), so the cap is not reached.
		/// </summary>
		public const int MAX_CHARS=200;
		public string m_strData;
		/// <summary>
		/// The length of m_strData alone, without the backslash or delimiters: "0x0D" gives 4.
		/// </summary>
		public uint m_nLength;
		public string m_pStrLeft;
		public string m_pStrRight;
		private System.Windows.Forms.TextBox m_TxtBxLeftDelimit;
		private System.Windows.Forms.TextBox m_TxtBxRightDelimit;
		private System.Windows.Forms.Button m_BtnHex;
		private System.Windows.Forms.Button m_BtnDec;
		private System.Windows.Forms.Button m_BtnName;
		private System.Windows.Forms.TextBox m_TxtBxASCIIText;
		protected System.Drawing.Font m_pFont;

		/// <summary>
		/// Required designer variable.
		/// </summary>
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button button6;
        private System.Windows.Forms.Button button7;
        private System.Windows.Forms.ListBox m_LstBxControlChar;
        private bool m_bShowBrackets;
		private System.ComponentModel.Container components = null;

		public ControlCharSelectionDlg()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// With false the delimiters stay "[" and "]" and their boxes are hidden.
		/// </summary>
		public ControlCharSelectionDlg(bool f_bShowBrackets) : this()
		{
			m_bShowBrackets = f_bShowBrackets;
		}

		/// <summary>
		/// Names of the characters 0x00 to 0x1F, then of 0x7F.
		/// </summary>
		public static string[] m_pStrCharNames = "NUL SOH STX ETX EOT ENQ ACK BEL BS HT LF VT FF CR SO SI DLE DC1 DC2 DC3 DC4 NAK SYN ETB CAN EM SUB ESC FS GS RS US DEL".Split(' ');

		/// <summary>
		/// The delimiter boxes get their text before their TextChanged handlers are attached, so
		/// those handlers do not run here; Load calls them to fill m_pStrLeft and m_pStrRight. A
		/// list selection reaches OnInsertAs_Click with the list as sender, which gives the hex
		/// form.
		/// </summary>
		private void InitializeComponent()
		{
			this.label1 = new Label();
			this.m_LstBxControlChar = new ListBox();
			this.m_BtnHex = new Button();
			this.m_BtnDec = new Button();
			this.m_BtnName = new Button();
			this.label2 = new Label();
			this.m_TxtBxASCIIText = new TextBox();
			this.label3 = new Label();
			this.m_TxtBxLeftDelimit = new TextBox();
			this.label4 = new Label();
			this.m_TxtBxRightDelimit = new TextBox();
			this.button6 = new Button();
			this.button7 = new Button();
			this.label1.Location = new Point(8, 8);
			this.label1.Size = new Size(200, 16);
			this.label1.Text = "Character (hex, decimal, name):";
			this.m_LstBxControlChar.Location = new Point(8, 28);
			this.m_LstBxControlChar.Size = new Size(200, 160);
			this.m_LstBxControlChar.SelectedIndexChanged += new EventHandler(this.OnInsertAs_Click);
			this.m_BtnHex.Location = new Point(220, 28);
			this.m_BtnHex.Text = "Hex";
			this.m_BtnHex.Click += new EventHandler(this.OnInsertAs_Click);
			this.m_BtnDec.Location = new Point(220, 58);
			this.m_BtnDec.Text = "Dec";
			this.m_BtnDec.Click += new EventHandler(this.OnInsertAs_Click);
			this.m_BtnName.Location = new Point(220, 88);
			this.m_BtnName.Text = "Name";
			this.m_BtnName.Click += new EventHandler(this.OnInsertAs_Click);
			this.label2.Location = new Point(8, 196);
			this.label2.Size = new Size(80, 16);
			this.label2.Text = "Inserted text:";
			this.m_TxtBxASCIIText.Location = new Point(92, 194);
			this.m_TxtBxASCIIText.ReadOnly = true;
			this.label3.Location = new Point(220, 124);
			this.label3.Size = new Size(40, 16);
			this.label3.Text = "Left:";
			this.m_TxtBxLeftDelimit.Location = new Point(264, 122);
			this.m_TxtBxLeftDelimit.Size = new Size(32, 20);
			this.m_TxtBxLeftDelimit.Text = "[";
			this.m_TxtBxLeftDelimit.TextChanged += delegate { OnLeftEdit_Change(); };
			this.label4.Location = new Point(220, 152);
			this.label4.Size = new Size(40, 16);
			this.label4.Text = "Right:";
			this.m_TxtBxRightDelimit.Location = new Point(264, 150);
			this.m_TxtBxRightDelimit.Size = new Size(32, 20);
			this.m_TxtBxRightDelimit.Text = "]";
			this.m_TxtBxRightDelimit.TextChanged += delegate { OnRightEdit_Change(); };
			this.button6.DialogResult = DialogResult.OK;
			this.button6.Location = new Point(140, 228);
			this.button6.Text = "OK";
			this.button6.Click += new EventHandler(this.OnOK_Click);
			this.button7.DialogResult = DialogResult.Cancel;
			this.button7.Location = new Point(220, 228);
			this.button7.Text = "Cancel";
			this.button7.Click += new EventHandler(this.OnCancel_Click);
			this.AcceptButton = this.button6;
			this.CancelButton = this.button7;
			this.ClientSize = new Size(304, 260);
			this.Controls.AddRange(new Control[] { this.label1, this.m_LstBxControlChar, this.m_BtnHex, this.m_BtnDec, this.m_BtnName,
				this.label2, this.m_TxtBxASCIIText, this.label3, this.m_TxtBxLeftDelimit, this.label4, this.m_TxtBxRightDelimit, this.button6, this.button7 });
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "Control Characters";
			this.Load += new EventHandler(this.OnControlCharForm_Load);
		}

		/// <summary>
		/// Lists 0x00-0x1F, 0x7F and 0x80-0xFF (MAX_CHARS at most).
		/// </summary>
		private void OnControlCharForm_Load(object sender, EventArgs e)
		{
			// The parameterless constructor leaves m_bShowBrackets false, so the delimiter boxes
			// and their labels stay hidden.
			label3.Visible = label4.Visible = m_TxtBxLeftDelimit.Visible = m_TxtBxRightDelimit.Visible = m_bShowBrackets;
			OnLeftEdit_Change();
			OnRightEdit_Change();
			// After 31 the loop jumps to 127 and then counts up to 255, so it skips the printable
			// range 32 to 126.
			for (int nChar = 0; nChar < 256 && m_LstBxControlChar.Items.Count < MAX_CHARS; nChar = nChar == 31 ? 127 : nChar + 1)
			{
				m_LstBxControlChar.Items.Add("0x" + nChar.ToString("X2") + "   " + nChar + "   " + (nChar < 32 ? m_pStrCharNames[nChar] : nChar == 127 ? "DEL" : ""));
			}
		}

		/// <summary>
		/// Sets m_pStrExpandedAscii to the selected character between the delimiters, as hex (the
		/// list selection and Hex), decimal (Dec) or name (Name, where it has one): "\[0x0D]",
		/// "\[13]", "\[CR]".
		/// </summary>
		private void OnInsertAs_Click(object sender, EventArgs e)
		{
			int nIndex = m_LstBxControlChar.SelectedIndex;
			if (nIndex < 0)
			{
				return;
			}
			// This reverses the load order: indexes 0 to 31 are codes 0 to 31, index 32 is 127,
			// index 33 is 128 and index 160 is 255.
			int nChar = nIndex < 32 ? nIndex : nIndex + 95;
			// Name applies only to indexes up to 32; other indexes fall back to hex, so index 40
			// gives "0x87".
			m_strData = sender == m_BtnDec ? nChar.ToString() : sender == m_BtnName && nIndex <= 32 ? m_pStrCharNames[nIndex] : "0x" + nChar.ToString("X2");
			m_nLength = (uint)m_strData.Length;
			// With the default delimiters index 40 gives "\[0x87]"; with both delimiter boxes
			// empty it gives "\0x87".
			m_pStrExpandedAscii = "\\" + m_pStrLeft + m_strData + m_pStrRight;
			m_TxtBxASCIIText.Text = m_pStrExpandedAscii;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void OnOK_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void OnCancel_Click(object sender, System.EventArgs e)
		{
			Close();
		}
		private static string GetStringLiteral(string f_pStrLiteralId)
		{
			return CApplicationSettings.GetStringLiteral(f_pStrLiteralId);
		}

		private void OnLeftEdit_Change()
		{
			m_pStrLeft = m_TxtBxLeftDelimit.Text;
		}

		private void OnRightEdit_Change()
		{
			m_pStrRight = m_TxtBxRightDelimit.Text;
		}
	}
}
