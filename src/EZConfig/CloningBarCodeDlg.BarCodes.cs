/*
 * The cloning barcode dialog's layout and its barcodes: the configuration commands as an Aztec
 * symbol (ZXing in place of the vendor's Aztec encoder), or, as the linear cloning barcode, one
 * Code 128 barcode a command (in place of the vendor's linear-barcode library and its dialog).
 */
using System;
using System.Collections;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using ZXing;
using ZXing.Common;

namespace EZConfig
{
	public partial class CloningBarCodeDlg
	{
		/// <summary>the string and device name that the next linear dialog shows</summary>
		private static string m_strLinearBarCode, m_strLinearDeviceName;
		/// <summary>linear barcodes in place of the Aztec symbol</summary>
		private bool m_bLinear;

		private void InitializeComponent()
		{
			this.groupBox1 = new GroupBox();
			this.m_PicBoxBarCode = new PictureBox();
			this.label1 = new Label();
			this.m_TrackBarCodeSize = new TrackBar();
			this.label2 = new Label();
			this.m_buttonPrevImage = new Button();
			this.m_buttonNextImage = new Button();
			this.m_BtnPrint = new Button();
			this.button3 = new Button();
			this.groupBox1.Bounds = new Rectangle(8, 4, 504, 344);
			this.groupBox1.Controls.Add(this.m_PicBoxBarCode);
			this.m_PicBoxBarCode.Bounds = new Rectangle(8, 16, 488, 320);
			this.m_PicBoxBarCode.BackColor = Color.White;
			this.label1.Bounds = new Rectangle(8, 362, 90, 20);
			this.label1.Text = "Barcode size:";
			this.m_TrackBarCodeSize.Bounds = new Rectangle(100, 354, 200, 45);
			this.m_TrackBarCodeSize.Minimum = 1;
			this.m_TrackBarCodeSize.KeyPress += new KeyPressEventHandler(this.m_TrackBarCodeSize_KeyPress);
			this.label2.Bounds = new Rectangle(308, 354, 204, 40);
			this.m_buttonPrevImage.Bounds = new Rectangle(8, 408, 75, 24);
			this.m_buttonPrevImage.Text = "< &Previous";
			this.m_buttonPrevImage.Click += new EventHandler(this.m_buttonPrevImage_Click);
			this.m_buttonNextImage.Bounds = new Rectangle(89, 408, 75, 24);
			this.m_buttonNextImage.Text = "&Next >";
			this.m_buttonNextImage.Click += new EventHandler(this.m_buttonNextImage_Click);
			this.m_BtnPrint.Bounds = new Rectangle(356, 408, 75, 24);
			this.m_BtnPrint.Text = "&Print";
			this.m_BtnPrint.Click += new EventHandler(this.m_BtnPrint_Click);
			this.m_BtnPrint.KeyPress += new KeyPressEventHandler(this.m_BtnPrint_KeyPress);
			this.button3.Bounds = new Rectangle(437, 408, 75, 24);
			this.button3.Text = "Cancel";
			this.button3.Click += new EventHandler(this.OnCancel_Click);
			this.button3.KeyPress += new KeyPressEventHandler(this.button3_KeyPress);
			this.ClientSize = new Size(520, 440);
			this.Controls.AddRange(new Control[] { this.groupBox1, this.label1, this.m_TrackBarCodeSize, this.label2,
				this.m_buttonPrevImage, this.m_buttonNextImage, this.m_BtnPrint, this.button3 });
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Cloning Barcode";
			this.Load += new EventHandler(this.CloningBarCodeDlg_Load);
			this.Activated += new EventHandler(this.OnCloneBarDlg_Active);
		}

		/// <summary>
		/// Builds the barcode images of m_strBarCode at the module size m_nXDimension and shows the
		/// first: 1 when the dialog loads, 2 after a size change. An Aztec symbol that can't hold
		/// every command is split in two, the configuration commands (with the header) and the
		/// data-format commands (the tags with BK in their 4th and 5th place); Next and Previous
		/// show one or the other. A part that still doesn't fit is reported.
		/// </summary>
		private void BuildBarCode(int f_nImage)
		{
			if (f_nImage == 1) {
				// wired only now: Mono raises ValueChanged when it makes the track bar's window
				m_TrackBarCodeSize.Value = m_nXDimension;
				m_TrackBarCodeSize.ValueChanged += new EventHandler(this.OnTracBarValue_Changed);
				label2.Text = m_strDeviceName + "\n" + m_strFileName;
			}
			m_bmImageDataFormat = null;
			m_bSeparateImages = m_bConfigBarcodeExceededLimit = m_bDataFormatExceededLimit = false;
			if (m_bLinear) {
				m_bmImageConfig = BuildLinearImage(m_strBarCode, m_nXDimension);
			} else if ((m_bmImageConfig = BuildAztecImage(m_strBarCode)) == null) {
				ArrayList pConfig = new ArrayList(), pDataFormat = new ArrayList();
				foreach (string strCommand in m_strBarCode.TrimEnd('.').Split(';')) {
					(strCommand.Length >= 6 && strCommand.Substring(3, 2) == "BK" ? pDataFormat : pConfig).Add(strCommand);
				}
				m_bSeparateImages = pDataFormat.Count > 0;
				m_bmImageConfig = BuildAztecImage(String.Join(";", (string[])pConfig.ToArray(typeof(string))) + ".");
				m_bConfigBarcodeExceededLimit = m_bmImageConfig == null;
				if (m_bSeparateImages) {
					m_bmImageDataFormat = BuildAztecImage(String.Join(";", (string[])pDataFormat.ToArray(typeof(string))) + ".");
					m_bDataFormatExceededLimit = m_bmImageDataFormat == null;
				}
			}
			Size sizeImage = m_bmImageConfig == null ? Size.Empty : m_bmImageConfig.Size;
			m_PicBoxBarCode.SizeMode = sizeImage.Width > m_PicBoxBarCode.Width || sizeImage.Height > m_PicBoxBarCode.Height
				? PictureBoxSizeMode.Zoom : PictureBoxSizeMode.CenterImage;
			m_PicBoxBarCode.Image = m_bmImageConfig;
			m_buttonPrevImage.Enabled = false;
			m_buttonNextImage.Enabled = m_bmImageDataFormat != null;
			m_BtnPrint.Enabled = m_bmImageConfig != null;
			if (f_nImage == 1 && (m_bConfigBarcodeExceededLimit || m_bDataFormatExceededLimit)) {
				MessageBox.Show(this, GetStringLiteral("IDS_BARCODE_EXCEEDS_LIMIT"), Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		/// <returns>the Aztec symbol of the text, or null when one symbol can't hold it</returns>
		private Bitmap BuildAztecImage(string f_strText)
		{
			try {
				return RenderBarCode(BarcodeFormat.AZTEC, f_strText, m_nXDimension);
			} catch (ArgumentException) {
				return null;
			}
		}

		/// <summary>
		/// The barcode of the text, f_nXDimension pixels a module; a linear one 40 modules high.
		/// </summary>
		internal static Bitmap RenderBarCode(BarcodeFormat f_Format, string f_strText, int f_nXDimension)
		{
			BarcodeWriter pWriter = new BarcodeWriter();
			pWriter.Format = f_Format;
			pWriter.Options = new EncodingOptions();
			BitMatrix pMatrix = pWriter.Encode(f_strText);
			pWriter.Options.Width = pMatrix.Width * f_nXDimension;
			pWriter.Options.Height = (f_Format == BarcodeFormat.AZTEC ? pMatrix.Height : 40) * f_nXDimension;
			return pWriter.Write(f_strText);
		}

		/// <summary>
		/// One Code 128 barcode a command of the string, one under the other: a barcode ends after
		/// each ';' and at each '\x82', the code that ends the linear header.
		/// </summary>
		internal static Bitmap BuildLinearImage(string f_strBarCode, int f_nXDimension)
		{
			ArrayList pBarCodes = new ArrayList();
			Size sizeImage = new Size(0, 0);
			foreach (string strCommand in Regex.Split(f_strBarCode, "(?<=;)|\x82")) {
				if (strCommand != "") {
					Bitmap pBarCode = RenderBarCode(BarcodeFormat.CODE_128, strCommand, f_nXDimension);
					pBarCodes.Add(pBarCode);
					sizeImage = new Size(Math.Max(sizeImage.Width, pBarCode.Width), sizeImage.Height + pBarCode.Height + 10 * f_nXDimension);
				}
			}
			Bitmap pImage = new Bitmap(Math.Max(1, sizeImage.Width), Math.Max(1, sizeImage.Height));
			using (Graphics pGraphics = Graphics.FromImage(pImage)) {
				pGraphics.Clear(Color.White);
				int nTop = 0;
				foreach (Bitmap pBarCode in pBarCodes) {
					pGraphics.DrawImageUnscaled(pBarCode, 0, nTop);
					nTop += pBarCode.Height + 10 * f_nXDimension;
				}
			}
			return pImage;
		}

		private void m_BtnPrint_Click(object sender, EventArgs e)
		{
			Image[] pImages = m_bmImageDataFormat == null ? new Image[] { m_bmImageConfig } : new Image[] { m_bmImageConfig, m_bmImageDataFormat };
			new CPrintOptions().PrintCloningBarCode(pImages, Text + "\n" + label2.Text, Font, Brushes.Black);
		}

		/// <summary>
		/// Keeps the string of commands and the device name for the next linear barcode dialog.
		/// </summary>
		public static void UpdateBarCodeString(string strBarcode, string strDeviceName)
		{
			m_strLinearBarCode = strBarcode;
			m_strLinearDeviceName = strDeviceName;
		}

		/// <summary>
		/// Shows the commands last given to UpdateBarCodeString as linear barcodes, printable.
		/// </summary>
		public static void LaunchLinearBarCodeDialog()
		{
			using (CloningBarCodeDlg pDlg = new CloningBarCodeDlg()) {
				pDlg.m_bLinear = true;
				pDlg.m_strBarCode = m_strLinearBarCode;
				pDlg.m_strDeviceName = m_strLinearDeviceName;
				pDlg.m_nXDimension = 2;
				pDlg.Text = pDlg.GetStringLiteral("IDS_LINEAR_BARCODE");
				pDlg.ShowDialog();
			}
		}
	}
}
