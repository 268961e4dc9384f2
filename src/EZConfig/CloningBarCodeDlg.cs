/*
 * Shows bar code images in a picture box, lets the user resize them with a track bar and switch
 * between two images. Load calls BuildBarCode with argument 1. Each change of the track bar value
 * stores the new X dimension, deletes the bitmap file named by m_strBitmapFileName and calls
 * BuildBarCode with argument 2. The Next and Prev buttons swap m_bmImageDataFormat and
 * m_bmImageConfig into the picture box. Escape pressed on the print button, the cancel button or
 * the track bar closes the dialog.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using System.ComponentModel;

namespace EZConfig
{
	/// <summary>
	/// Summary description for CloningBarCodeDlg.
	/// </summary>
	public partial class CloningBarCodeDlg : System.Windows.Forms.Form
	{
		public string m_strBarCode;
		public System.Drawing.Bitmap m_bmImageConfig;				
		public System.Drawing.Bitmap m_bmImageDataFormat;
		public int m_nXDimension;		
		public string m_strDeviceName;
		public string m_strFileName;
        public unsafe sbyte* m_strBitmapFileName;
        private Button m_buttonNextImage;
        private Button m_buttonPrevImage;
        private unsafe sbyte* m_strDirectoryPath;
        private bool m_bDataFormatExceededLimit;
        private bool m_bConfigBarcodeExceededLimit;
        private bool m_bSeparateImages;

		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Button m_BtnPrint;
		private System.Windows.Forms.Button button3;
		private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TrackBar m_TrackBarCodeSize;
		private System.Windows.Forms.PictureBox m_PicBoxBarCode;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public CloningBarCodeDlg()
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

		private void CloningBarCodeDlg_Load(object sender, System.EventArgs e)
		{			                           			
			BuildBarCode( 1 );
		}

        private unsafe void OnTracBarValue_Changed(object sender, System.EventArgs e)
        {
            // The guard skips the rebuild when the track bar reports the value already stored in
            // m_nXDimension.
            if(m_TrackBarCodeSize.Value != m_nXDimension)
            {
                m_nXDimension = m_TrackBarCodeSize.Value;
                Thread.Sleep(1000);
                GC.Collect();
                // new string(sbyte*) reads the native null-terminated ANSI name; the file is
                // deleted only if it exists, and this happens before BuildBarCode(2) runs.
                if(File.Exists(new string(m_strBitmapFileName)))
                {
                    File.Delete(new string(m_strBitmapFileName));
                }
                BuildBarCode(2);
                // Both the picture box and the form are repainted after the rebuild.
                m_PicBoxBarCode.Refresh();
                this.Refresh();
            }            
        }

		private void OnCloneBarDlg_Active(object sender, System.EventArgs e)
		{			
		}

		private void OnCancel_Click(object sender, System.EventArgs e)
		{
			GC.Collect();
			Close();
		}

		private string GetStringLiteral(string f_pStrLiteralId)
		{
			return CApplicationSettings.GetStringLiteral(f_pStrLiteralId);
		}

        private void m_BtnPrint_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Escape closes the dialog the same way as the Cancel button's Close call, without
            // running its GC.Collect.
            if(e.KeyChar == (char)Keys.Escape)
                Close();
        }

        private void button3_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Escape)
                Close();
        }

        private void m_TrackBarCodeSize_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Escape)
                Close();
        }

        private void m_buttonNextImage_Click(object sender, EventArgs e)
        {
            // Each button disables itself and enables the other, so after a click only the
            // opposite direction is offered: Next shows the data format image and Prev shows the
            // configuration image.
            m_buttonNextImage.Enabled = false;
            m_buttonPrevImage.Enabled = true;
            m_PicBoxBarCode.BackColor = Color.White;
            m_PicBoxBarCode.Image = m_bmImageDataFormat;
        }

        private void m_buttonPrevImage_Click(object sender, EventArgs e)
        {
            m_buttonNextImage.Enabled = true;
            m_buttonPrevImage.Enabled = false;
            m_PicBoxBarCode.BackColor = Color.White;
            m_PicBoxBarCode.Image = m_bmImageConfig;
        }

    }
}
