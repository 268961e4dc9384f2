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
//------------------------------------------------------------------------------
        private static string GetStringLiteral(String f_pStrLiteralId)
        {
            // Shared lookup for the dialog's displayed text.
            return CApplicationSettings.GetStringLiteral(f_pStrLiteralId);
        }
//------------------------------------------------------------------------------
    }
}
