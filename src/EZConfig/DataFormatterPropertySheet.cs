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

		private static string GetStringLiteral(string f_pStrLiteralId)
		{
			return CApplicationSettings.GetStringLiteral(f_pStrLiteralId);
		}

		
	}
}
