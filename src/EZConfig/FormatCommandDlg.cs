/*
 * Shows a modal list of format commands and composes the chosen command with its parameters into
 * m_pStrTotalData, which the caller reads after ShowDialog returns. Load fills the list with the
 * titles from FormatCommands. OK or a double-click runs SetFormatCommand, which opens
 * DataFormatCmdDlg for the parameters. If no command is selected or the parameter dialog is
 * cancelled, OK keeps this dialog open and a double-click does nothing.
 */
namespace EZConfig
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Collections.Specialized ;
	using System.Windows.Forms;
	
	public partial class FormatCommandDlg : System.Windows.Forms.Form
	{
		#region Fields

		/// <summary>
		/// Static, so every instance shares it, and the overloaded constructor replaces the value
		/// seen by all of them.
		/// </summary>
		public static StringCollection m_pStrarraySymbology;
		public string m_pStrTotalData;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.ListBox m_LstBxFormatCmd;
		private FormatCommands m_pFormatCommands;
		private System.ComponentModel.Container components;

		#endregion


		public FormatCommandDlg(StringCollection f_pStrarrSymbologyStrings) : this()
		{
			m_pStrarraySymbology = f_pStrarrSymbologyStrings;
		}

		public FormatCommandDlg()
		{
			m_pFormatCommands = new FormatCommands();
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.label1 = new Label();
			this.m_LstBxFormatCmd = new ListBox();
			this.button1 = new Button();
			this.button2 = new Button();
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Size = new System.Drawing.Size(320, 16);
			this.label1.Text = "Select a format command:";
			this.m_LstBxFormatCmd.Location = new System.Drawing.Point(8, 28);
			this.m_LstBxFormatCmd.Size = new System.Drawing.Size(320, 199);
			this.m_LstBxFormatCmd.DoubleClick += new EventHandler(this.OnLstBxFormatCmdSel_DblClick);
			this.button1.DialogResult = DialogResult.OK;
			this.button1.Location = new System.Drawing.Point(172, 236);
			this.button1.Text = "OK";
			this.button1.Click += new EventHandler(this.OnOK_Click);
			this.button2.DialogResult = DialogResult.Cancel;
			this.button2.Location = new System.Drawing.Point(252, 236);
			this.button2.Text = "Cancel";
			this.button2.Click += new EventHandler(this.OnCancel_Click);
			this.AcceptButton = this.button1;
			this.CancelButton = this.button2;
			this.ClientSize = new System.Drawing.Size(336, 268);
			this.Controls.AddRange(new Control[] { this.label1, this.m_LstBxFormatCmd, this.button1, this.button2 });
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "Format Commands";
			this.Load += new EventHandler(this.OnFormatCmdForm_Load);
		}

		/// <summary>
		/// Asks for the selected command's parameters and, on OK, sets m_pStrTotalData to the
		/// command in curly braces followed by its parameters, e.g. "{F2}05".
		/// </summary>
		private bool SetFormatCommand()
		{
			// With no selection this returns false, which OnOK_Click turns into keeping the dialog
			// open.
			if (m_LstBxFormatCmd.SelectedIndex < 0)
			{
				return false;
			}
			DataFormatCmdDlg dlg = new DataFormatCmdDlg();
			string strCommand = null;
			// The list index is passed straight through, so it relies on the list holding titles
			// in the order that GetAllTitleStrings returned them, as OnFormatCmdForm_Load adds
			// them.
			m_pFormatCommands.GetCommand(m_LstBxFormatCmd.SelectedIndex, dlg, ref strCommand);
			if (dlg.ShowDialog() != DialogResult.OK)
			{
				return false;
			}
			m_pStrTotalData = "{" + strCommand + "}" + dlg.m_pStrData1 + dlg.m_pStrData2;
			return true;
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
		
		private void OnOK_Click(System.Object sender, System.EventArgs e)
		{
			if (SetFormatCommand())
			{
				Close();	
			}
			else
			{
				// button1's DialogResult of OK is applied before Click runs; resetting it to None
				// here cancels that, so the form stays open.
				DialogResult = DialogResult.None;
			}
		}

		private void OnCancel_Click(System.Object sender, System.EventArgs e)
		{
			// m_pStrTotalData is left as it was, so the caller sees no new command.
			Close();	// Be sure to close this dialog WITHOUT saving current settings
		}

		private void OnLstBxFormatCmdSel_DblClick(object sender, System.EventArgs e)
		{
			// On failure nothing happens and the list stays open for another pick.
			if (SetFormatCommand())
			{
				// Use the OK result to indicate a change in the data to be displayed on the associated property page
				DialogResult = DialogResult.OK;
				Close();					
			}
		}

		private void OnFormatCmdForm_Load(object sender, System.EventArgs e)
		{
			ArrayList strarrayTitleStrings = null;
			
			strarrayTitleStrings = new ArrayList();
			// GetAllTitleStrings fills the list passed by ref; its order decides the index that
			// each title maps to in SetFormatCommand.
			m_pFormatCommands.GetAllTitleStrings(ref strarrayTitleStrings);

			int nIndex;

			for (nIndex = 0; nIndex < strarrayTitleStrings.Count; nIndex++)
			{
				m_LstBxFormatCmd.Items.Add(strarrayTitleStrings[nIndex]);
			}			
		}


		private string GetStringLiteral(string f_pStrLiteralId)
		{
			return CApplicationSettings.GetStringLiteral( f_pStrLiteralId );

		}		//GetStringLiteral()

		private void m_LstBxFormatCmd_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		
		}
	}
}
