/*
 * Modal dialog that edits a prefix or suffix data string. The caller sets m_pStrData before
 * showing it and reads m_pStrData, m_pStrLeftData and m_pStrRightData afterwards. TextChanged
 * keeps m_pStrData equal to the text box. The buttons append the code ID, a control character from
 * ControlCharSelectionDlg, or keys typed in KeyboardLayoutDlg. OK and Cancel both just close; the
 * buttons' DialogResult values tell the caller which one was pressed.
 */
namespace EZConfig
{
	using System;
	using System.ComponentModel;
	using System.Windows.Forms;
	public class PreSufDataSheetDlg : System.Windows.Forms.Form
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
		
		public PreSufDataSheetDlg(string f_pStrCodeID)
		{
			m_pStrCodeID = f_pStrCodeID;
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.label1 = new Label();
			this.m_TxtBxPreSufData = new TextBox();
			this.button1 = new Button();
			this.button2 = new Button();
			this.m_btnKeyPress = new Button();
			this.button3 = new Button();
			this.button4 = new Button();
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Size = new System.Drawing.Size(376, 16);
			this.label1.Text = "Data:";
			this.m_TxtBxPreSufData.Location = new System.Drawing.Point(8, 28);
			this.m_TxtBxPreSufData.Size = new System.Drawing.Size(376, 20);
			this.m_TxtBxPreSufData.TextChanged += new EventHandler(this.OnPreSufTxtBxData_Changed);
			this.button1.Location = new System.Drawing.Point(8, 60);
			this.button1.Size = new System.Drawing.Size(120, 23);
			this.button1.Text = "Insert Code ID";
			this.button1.Click += new EventHandler(this.OnInsertCodeId_Click);
			this.button2.Location = new System.Drawing.Point(136, 60);
			this.button2.Size = new System.Drawing.Size(120, 23);
			this.button2.Text = "Control Char...";
			this.button2.Click += new EventHandler(this.OnControlChar_Click);
			this.m_btnKeyPress.Location = new System.Drawing.Point(264, 60);
			this.m_btnKeyPress.Size = new System.Drawing.Size(120, 23);
			this.m_btnKeyPress.Text = "Keyboard...";
			this.m_btnKeyPress.Click += new EventHandler(this.OnKeyPress_Click);
			this.button3.DialogResult = DialogResult.OK;
			this.button3.Location = new System.Drawing.Point(228, 96);
			this.button3.Text = "OK";
			this.button3.Click += new EventHandler(this.OnOK_Click);
			this.button4.DialogResult = DialogResult.Cancel;
			this.button4.Location = new System.Drawing.Point(308, 96);
			this.button4.Text = "Cancel";
			this.button4.Click += new EventHandler(this.OnCancel_Click);
			this.AcceptButton = this.button3;
			this.CancelButton = this.button4;
			this.ClientSize = new System.Drawing.Size(392, 128);
			this.Controls.AddRange(new Control[] { this.label1, this.m_TxtBxPreSufData, this.button1, this.button2, this.m_btnKeyPress, this.button3, this.button4 });
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "Prefix/Suffix Data";
			this.Load += new EventHandler(this.OnPreSufDataDlg_Load);
		}

		/// <summary>
		/// Appends the keys typed on the keyboard picture.
		/// </summary>
		private void OnKeyPress_Click(object sender, EventArgs e)
		{
			KeyboardLayoutDlg dlg = new KeyboardLayoutDlg();
			if (dlg.ShowDialog() == DialogResult.OK)
			{
				// Setting Text raises TextChanged, which stores the combined text in m_pStrData,
				// so no explicit assignment is needed here.
				m_TxtBxPreSufData.Text = m_pStrData + dlg.GetEnteredText();
			}
		}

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
			// Appends at the end, not at the caret; for example, "AB" plus code ID "X" gives
			// "ABX".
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
				// Only the pieces from the most recent control character are kept; an earlier
				// choice's pieces are overwritten.
				m_pStrLeftData = dlg.m_pStrLeft;
				m_pStrRightData = dlg.m_pStrRight;
				m_TxtBxPreSufData.Text = strData;
			}
			// Disposed whether the user chose OK or Cancel.
			dlg.Dispose();
		}

		private void	OnOK_Click(System.Object sender, System.EventArgs e)
		{
			Close();
		}

		private void	OnCancel_Click(System.Object sender, System.EventArgs e)
		{
			// Edits are already in m_pStrData, so Cancel does not undo them; the caller must check
			// the DialogResult.
			Close();
		}

		private void	OnPreSufDataDlg_Load(System.Object sender, System.EventArgs e)
		{
			// The box gets whatever the caller placed in m_pStrData before ShowDialog.
			m_TxtBxPreSufData.Text = m_pStrData;
			// Selecting all the text lets typing replace it outright.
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
