/*
 * The interface barcode dialog's layout and its barcode, linear barcodes built as the cloning
 * barcode dialog builds them.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace EZConfig
{
	public partial class RS232BarCodeDlg
	{
		private Label m_lblBarCodeText;

		/// <summary>
		/// Places the barcode picture on the left, its text on the right, and Print and Cancel
		/// below, in a fixed 600 by 378 dialog.
		/// </summary>
		private void InitializeComponent()
		{
			this.m_PicBoxRS232BarCode = new PictureBox();
			this.m_lblBarCodeText = new Label();
			this.button1 = new Button();
			this.button2 = new Button();
			this.m_PicBoxRS232BarCode.Bounds = new Rectangle(8, 8, 400, 330);
			this.m_PicBoxRS232BarCode.BackColor = Color.White;
			this.m_PicBoxRS232BarCode.SizeMode = PictureBoxSizeMode.Zoom;
			this.m_lblBarCodeText.Bounds = new Rectangle(416, 8, 176, 330);
			this.button1.Bounds = new Rectangle(436, 346, 75, 24);
			this.button1.Text = "&Print";
			this.button1.Click += new EventHandler(this.button1_Click);
			this.button1.KeyPress += new KeyPressEventHandler(this.button1_KeyPress);
			this.button2.Bounds = new Rectangle(517, 346, 75, 24);
			this.button2.Text = "Cancel";
			this.button2.Click += new EventHandler(this.OnCancel_Click);
			this.button2.KeyPress += new KeyPressEventHandler(this.button2_KeyPress);
			this.ClientSize = new Size(600, 378);
			this.Controls.AddRange(new Control[] { this.m_PicBoxRS232BarCode, this.m_lblBarCodeText, this.button1, this.button2 });
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Interface Barcode";
		}

		/// <summary>
		/// Shows the commands as linear barcodes, with the text that tells what they set.
		/// </summary>
		public void SetBarCode(string f_strCommands, string f_strText)
		{
			// Kept in m_pImage so that Print sends the same image the picture box shows.
			m_pImage = CloningBarCodeDlg.BuildLinearImage(f_strCommands, 2);
			m_PicBoxRS232BarCode.Image = m_pImage;
			m_lblBarCodeText.Text = f_strText;
		}

		private void button1_Click(object sender, EventArgs e)
		{
			// Prints the image and text that SetBarCode last set, so SetBarCode must run before
			// Print is clicked.
			new CPrintOptions().PrintRS232BarCode(m_pImage, m_lblBarCodeText.Text, Font, Brushes.Black);
		}
	}
}
