using System;
using System.Windows.Forms;

namespace EZConfig
{
	public partial class frmApplicationWindow
	{
		public frmApplicationWindow()
		{
			IsMdiContainer = true;
			InitializeTreeItem();
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.m_mnuScnMenu = new MainMenu();
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(1016, 705);
			this.IsMdiContainer = true;
			this.Menu = this.m_mnuScnMenu;
			this.Name = "frmApplicationWindow";
			this.Text = "EZConfig";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.frmApplicationWindow_Closing);
		}
	}
}
