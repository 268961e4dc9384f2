/*
 * Modal dialog that shows a serial-port setup barcode picture. It closes from its cancel handler,
 * or when Escape is pressed while either button has focus.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace EZConfig
{
	public partial class RS232BarCodeDlg : System.Windows.Forms.Form
	{
		private System.Windows.Forms.PictureBox m_PicBoxRS232BarCode;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button button2;
		private System.Drawing.Bitmap m_pImage;

		/// <summary>
		/// Required designer variable.
		/// </summary>
        
		private System.ComponentModel.Container components = null;

		public RS232BarCodeDlg()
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

		private void OnCancel_Click(object sender, EventArgs e)
		{
			Close();
		}

        private string GetStringLiteral(string f_pStrLiteralId)
        {
            return CApplicationSettings.GetStringLiteral(f_pStrLiteralId);
        }

		/// <summary>
		/// Escape arrives as a KeyPress character. Comparing it to the value of Keys.Escape, 27,
		/// lets Escape close the dialog from this button.
		/// </summary>
		private void button1_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if(e.KeyChar == (char)(System.Windows.Forms.Keys.Escape))
			{
				Close();
			}
		}

		/// <summary>
		/// Same Escape handling for the second button, so Escape works whichever button has focus.
		/// </summary>
		private void button2_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if(e.KeyChar == (char)(System.Windows.Forms.Keys.Escape))
			{
				Close();
			}
		}
	}
}
