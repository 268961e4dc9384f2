/*
 * A base wizard page that holds the shared Back, Next and Cancel buttons below a thin sunken line.
 * The buttons are public and get no click handlers here, so their actions come from the code that
 * uses the form. Next is the accept button, so Enter triggers it.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace EZConfig
{
	/// <summary>
	/// Summary description for DataFormatterPropertySheet.
	/// </summary>
	public partial class DataFormatterPropertySheet : System.Windows.Forms.Form
	{
		public System.Windows.Forms.Button m_BtnNext;
		public System.Windows.Forms.Button m_BtnCancel;
		public System.Windows.Forms.Button m_BtnHelp;
		public System.Windows.Forms.Button m_BtnBack;
		private System.Windows.Forms.Label label1;
		
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public DataFormatterPropertySheet()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// This is set after InitializeComponent, which does not set StartPosition, so the page
			// opens centred on the screen.
			StartPosition = FormStartPosition.CenterScreen;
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

		/// <summary>
		/// A wizard page: Back, Next and Cancel under a line; FormDataFormatter wires the buttons.
		/// </summary>
		private void InitializeComponent()
		{
			this.label1 = new Label();
			this.m_BtnBack = new Button();
			this.m_BtnNext = new Button();
			this.m_BtnCancel = new Button();
			this.label1.BorderStyle = BorderStyle.Fixed3D;
			this.label1.Location = new System.Drawing.Point(8, 256);
			this.label1.Size = new System.Drawing.Size(384, 2);
			this.m_BtnBack.Location = new System.Drawing.Point(144, 268);
			this.m_BtnBack.Text = "< Back";
			this.m_BtnNext.Location = new System.Drawing.Point(224, 268);
			this.m_BtnNext.Text = "Next >";
			this.m_BtnCancel.Location = new System.Drawing.Point(312, 268);
			this.m_BtnCancel.Text = "Cancel";
			this.AcceptButton = this.m_BtnNext;
			this.ClientSize = new System.Drawing.Size(400, 301);
			this.Controls.AddRange(new Control[] { this.label1, this.m_BtnBack, this.m_BtnNext, this.m_BtnCancel });
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
		}

		private static string GetStringLiteral(string f_pStrLiteralId)
		{
			return CApplicationSettings.GetStringLiteral(f_pStrLiteralId);
		}

		
	}
}
