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
		public const int MAX_CHARS=200;
		public string m_strData;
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
