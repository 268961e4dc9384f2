/*
 * Dialog that asks whether to save on close, with yes and no buttons, a question icon and a "Don't
 * ask again" check box. Its text comes from CApplicationSettings string lookups.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
namespace EZConfig
{
    public partial class frmAskSaveOnClose : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label	    m_pLblMessage;
        private System.Windows.Forms.Button	    m_pBtnNoSave;
        private System.Windows.Forms.CheckBox	m_pChkDontAskAgain;
        private System.Windows.Forms.PictureBox	m_pPicQuestIcon;
        private System.Windows.Forms.Button	    m_pBtnYesSave;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The control fields stay null until InitializeComponent assigns them, so they must not be
        /// used before this call.
        /// </summary>
        public frmAskSaveOnClose()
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
            // components is disposed only on an explicit dispose, not from the finalizer path.
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
        private void InitializeComponent()
        {
            this.m_pPicQuestIcon = new System.Windows.Forms.PictureBox();
            this.m_pLblMessage = new System.Windows.Forms.Label();
            this.m_pBtnYesSave = new System.Windows.Forms.Button();
            this.m_pBtnNoSave = new System.Windows.Forms.Button();
            this.m_pChkDontAskAgain = new System.Windows.Forms.CheckBox();
            this.m_pPicQuestIcon.Image = System.Drawing.SystemIcons.Question.ToBitmap();
            this.m_pPicQuestIcon.Bounds = new System.Drawing.Rectangle(12, 12, 32, 32);
            this.m_pLblMessage.Bounds = new System.Drawing.Rectangle(56, 12, 232, 40);
            this.m_pLblMessage.Text = "The image taken from the device has not been saved. Do you want to save it?";
            this.m_pBtnYesSave.Location = new System.Drawing.Point(56, 60);
            this.m_pBtnYesSave.Text = "&Yes";
            this.m_pBtnYesSave.Click += new EventHandler(this.m_pBtnYesSave_Click);
            this.m_pBtnNoSave.Location = new System.Drawing.Point(148, 60);
            this.m_pBtnNoSave.Text = "&No";
            this.m_pBtnNoSave.Click += new EventHandler(this.m_pBtnNoSave_Click);
            this.m_pChkDontAskAgain.Bounds = new System.Drawing.Rectangle(12, 96, 200, 20);
            this.m_pChkDontAskAgain.Text = "Don't ask again";
            this.m_pChkDontAskAgain.CheckedChanged += new EventHandler(this.m_pChkDontAskAgain_CheckedChanged);
            this.AcceptButton = this.m_pBtnYesSave;
            this.CancelButton = this.m_pBtnNoSave;
            this.ClientSize = new System.Drawing.Size(300, 124);
            this.Controls.AddRange(new Control[] { this.m_pPicQuestIcon, this.m_pLblMessage, this.m_pBtnYesSave, this.m_pBtnNoSave, this.m_pChkDontAskAgain });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Save Image";
        }

        private void m_pBtnYesSave_Click(object sender, EventArgs e)
        {
            CApplicationSettings.m_bImageIsToSave = true;
            Close();
        }

        private void m_pBtnNoSave_Click(object sender, EventArgs e)
        {
            CApplicationSettings.m_bImageIsToSave = false;
            Close();
        }

        private void m_pChkDontAskAgain_CheckedChanged(object sender, EventArgs e)
        {
            CApplicationSettings.m_bIsDontAskAgain = m_pChkDontAskAgain.Checked;
        }
//------------------------------------------------------------------------------
        private static string GetStringLiteral(String f_pStrLiteralId)
        {
            // Shared lookup for the dialog's displayed text.
            return CApplicationSettings.GetStringLiteral(f_pStrLiteralId);
        }
//------------------------------------------------------------------------------
    }
}
