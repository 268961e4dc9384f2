using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace EZConfig
{
	public partial class AboutDlg
	{
		public AboutDlg()
		{
			m_ApplicationPath = Path.GetDirectoryName(typeof(AboutDlg).Assembly.Location);
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.m_lRelease = new System.Windows.Forms.Label();
			this.m_lLicence = new System.Windows.Forms.Label();
			this.m_lhhpDcrp_2 = new System.Windows.Forms.Label();
			this.m_lemailid = new System.Windows.Forms.Label();
			this.m_btnOK = new System.Windows.Forms.Button();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();
			// 
			// m_lRelease
			// 
			this.m_lRelease.Location = new System.Drawing.Point(16, 160);
			this.m_lRelease.Name = "m_lRelease";
			this.m_lRelease.Size = new System.Drawing.Size(368, 16);
			this.m_lRelease.Text = "Release " + Application.ProductVersion;
			// 
			// m_lLicence
			// 
			this.m_lLicence.Location = new System.Drawing.Point(16, 180);
			this.m_lLicence.Name = "m_lLicence";
			this.m_lLicence.Size = new System.Drawing.Size(368, 16);
			this.m_lLicence.Text = "Licensed to the registered user of this copy.";
			// 
			// m_lhhpDcrp_2
			// 
			this.m_lhhpDcrp_2.Location = new System.Drawing.Point(16, 200);
			this.m_lhhpDcrp_2.Name = "m_lhhpDcrp_2";
			this.m_lhhpDcrp_2.Size = new System.Drawing.Size(368, 16);
			this.m_lhhpDcrp_2.Text = "Configuration of barcode scanners.";
			// 
			// m_lemailid
			// 
			this.m_lemailid.Location = new System.Drawing.Point(16, 220);
			this.m_lemailid.Name = "m_lemailid";
			this.m_lemailid.Size = new System.Drawing.Size(280, 16);
			// 
			// m_btnOK
			// 
			this.m_btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.m_btnOK.Location = new System.Drawing.Point(312, 226);
			this.m_btnOK.Name = "m_btnOK";
			this.m_btnOK.Size = new System.Drawing.Size(72, 24);
			this.m_btnOK.Text = "OK";
			this.m_btnOK.Click += new System.EventHandler(this.m_btnOK_Click);
			// 
			// timer1
			// 
			this.timer1.Interval = TIMER_INTERVAL;
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// AboutDlg
			// 
			this.AcceptButton = this.m_btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(400, 260);
			this.Controls.Add(this.m_btnOK);
			this.Controls.Add(this.m_lemailid);
			this.Controls.Add(this.m_lhhpDcrp_2);
			this.Controls.Add(this.m_lLicence);
			this.Controls.Add(this.m_lRelease);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AboutDlg";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "About";
			this.Load += new System.EventHandler(this.AboutDlg_Load);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Runs the splash on its own thread: no border or OK button, fading in from transparent.
		/// </summary>
		private static void ShowForm()
		{
			AboutDlg pSplash = new AboutDlg();
			pSplash.FormBorderStyle = FormBorderStyle.None;
			pSplash.m_btnOK.Visible = false;
			pSplash.Opacity = 0;
			pSplash.timer1.Start();
			m_pAboutDlg = pSplash;
			Application.Run(pSplash);
		}

		/// <summary>
		/// Reads a value of the settings file beside the program.
		/// </summary>
		private string IniReadValue(string f_pStrSection, string f_pStrKey)
		{
			StringBuilder strValue = new StringBuilder(255);
			Module1.GetPrivateProfileString(f_pStrSection, f_pStrKey, "", strValue, 255, Path.Combine(m_ApplicationPath, "Settings.ini"));
			return strValue.ToString();
		}
	}
}
