/*
 * Builds a dialog of stacked labels, optionally followed by a progress bar, and sizes the form to
 * fit them. Callers set the bar's range and position while connecting or writing. Pressing Escape
 * sets the shared Escape flag, raises the cancel event, fills the bar and closes the form. The
 * write flag is static, and while it is true the Closing handler refuses every close, including
 * the one Escape triggers.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using System.Runtime.InteropServices;

// NOTE: The label controls are created dynamically along with the progress bar control.
namespace EZConfig
{
    public class FormConfigureProgressBar : Form
    {
        public delegate void CancelConnection();

        public enum m_CancelConnectionEvents
        {
            EV_CANCEL_CONNECTION = 1
        };
        
        private static bool m_bIsConnectionProcess = false;
        private static bool m_bIsWriteProcess = false;
        /// <summary>
        /// Static and public, so the flag is shared by all instances and stays set until a caller
        /// clears it, either through EscKeyPress_Val or directly.
        /// </summary>
        public static bool m_bIsEscPress = false;
        
        public event CancelConnection m_pEventHandler_Cancel;

        private ProgressBar m_pPrgBar;

        public ProgressBar PrgBar
        {
            get { return m_pPrgBar; }
        }

        private static int LABEL_SEPARATION_HEIGHT = 8;
        
        private Font m_pHighlightFont, m_pUnHighlightFont;

        private System.ComponentModel.Container components;
        
        /// <summary>
        /// Labels are added first, so indexes 0 to count-1 reach them. The progress bar's index, or
        /// any index at or past Controls.Count, gives null.
        /// </summary>
        public Label this[int f_nItemIndex]
        {
            get
            {
                Label pTemp = null;
                if(f_nItemIndex < Controls.Count)
                    pTemp = Controls[f_nItemIndex] as Label;
                return pTemp;
            }
        }

        /// <summary>
        /// A dialog of f_nNumberOfLabels step labels, and a progress bar unless f_bIsMsg. Escape
        /// cancels the connection or settings transfer under way.
        /// </summary>
        public FormConfigureProgressBar(int f_nNumberOfLabels, [MarshalAs(UnmanagedType.U1)] bool f_bIsMsg)
        {
            components = new System.ComponentModel.Container();
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            KeyPreview = true;
            Width = 300;
            CreateControls(f_nNumberOfLabels, f_bIsMsg);
            KeyDown += new KeyEventHandler(FormConfigureProgressBar_KeyDown);
            Closing += new CancelEventHandler(FormConfigureProgressBar_Closing);
            m_pEventHandler_Cancel += new CancelConnection(CancelConnectionOperation);
        }

        public bool EscKeyPress_Val
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get => m_bIsEscPress;
            [param: MarshalAs(UnmanagedType.U1)]
            set => m_bIsEscPress = value;
        }

        public bool ControlBox_Val { [param: MarshalAs(UnmanagedType.U1)] set => ControlBox = value; }

        public bool ConnectProcess_Val { [param: MarshalAs(UnmanagedType.U1)] set => m_bIsConnectionProcess = value; }

        public bool WriteInProcess_Val { [param: MarshalAs(UnmanagedType.U1)] set => m_bIsWriteProcess = value; }

        public void SetRange(int f_nMin, int f_nMax)
        {
            m_pPrgBar.Minimum = f_nMin; 
            m_pPrgBar.Maximum = f_nMax;
        }

        public void SetPos(int f_nStep)
        {
            // A bar already at its maximum is zeroed before the new value is set: with Maximum 200
            // and Value 200, SetPos(10) goes to 0 and then to 10. Values outside Minimum to
            // Maximum throw, as ProgressBar.Value requires.
            if (m_pPrgBar.Value >= m_pPrgBar.Maximum)
                m_pPrgBar.Value = 0;
            m_pPrgBar.Value = f_nStep;
        }

        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if(disposing)
            {
                if(components != null) components.Dispose();
            }
            base.Dispose(disposing);
        }

        protected void CreateControls(int f_nNumberOfLabels, [MarshalAs(UnmanagedType.U1)] bool f_bIsMsg)
        {
            int nLableTopPos = 8;
            // Each label sits 24 pixels below the previous one. With 3 labels the tops are 8, 32
            // and 56, the bar goes at 80, and the form height is 24 * 3 + 74 = 146.
            for (uint i = 0; i < f_nNumberOfLabels; i++)
            {
                Label pLabel = new Label();
                pLabel.Left = 8;
                pLabel.Top = nLableTopPos;
                pLabel.Width = 274;
                pLabel.Height = 21;
                Controls.Add(pLabel);
                nLableTopPos = LABEL_SEPARATION_HEIGHT + nLableTopPos + 16;
            }

            // A message form gets no progress bar and m_pPrgBar stays null, so SetRange, SetPos
            // and the Escape handler need a form built with f_bIsMsg false.
            if (!f_bIsMsg)
            {
                m_pPrgBar = new ProgressBar();
                m_pPrgBar.Left = 8;
                m_pPrgBar.Top = nLableTopPos;
                m_pPrgBar.Width = 274;
                m_pPrgBar.Height = 24;
                m_pPrgBar.Step = 5;
                m_pPrgBar.Maximum = 200;
                Controls.Add(m_pPrgBar);
            }
            // Form's height is calculated here.
            Height = (LABEL_SEPARATION_HEIGHT + 16) * f_nNumberOfLabels + 74;
        }

        private void FormConfigureProgressBar_KeyDown(object sender, KeyEventArgs e)
        {
                // Key value 27 is Escape. Subscribers receive the cancel before the bar is filled
                // and the form closes.
                if (e.KeyValue == 27)
                {
                    m_bIsEscPress = true;
                    raise_m_pEventHandler_Cancel();
                    SetPos(PrgBar.Maximum);
                    this.Close();
                }

                // Alt+F4 (key value 115) sets the Escape flag but does not raise the cancel event.
                if (e.Alt && e.KeyValue == 115)
                {
                    m_bIsEscPress = true;
                }
        }

        private unsafe void CancelConnectionOperation()
        {
            CSDKWrapper* l_pTheCSDKWrapper = NativeModule.GetSDKWrapper(NativeModule.GetApplication());
            if (l_pTheCSDKWrapper != null)
            {
                NativeModule.CancelSDKOperation(l_pTheCSDKWrapper);
                NativeModule.DisconnectSDK(l_pTheCSDKWrapper);
            }

            CDSMWrapper* l_pTheCDSMWrapper = NativeModule.GetDSMWrapper(NativeModule.GetApplication());
            if (l_pTheCDSMWrapper != null)
            {
                NativeModule.CancelDSMOperation(l_pTheCDSMWrapper);
            }
        }

        private void FormConfigureProgressBar_Closing(object sender, CancelEventArgs e)
        {
            if (m_bIsWriteProcess == true)
                e.Cancel = true;
        }

        private static string GetStringLiteral(string f_pStrLiteralId)
        {
            return CApplicationSettings.GetStringLiteral(f_pStrLiteralId);
        }

        protected void raise_m_pEventHandler_Cancel()
        {
            // Copies the delegate first, so a subscriber removed between the null check and the
            // call cannot leave a null to invoke.
            CancelConnection pHandler = m_pEventHandler_Cancel;
            if (pHandler != null)
                pHandler();
        }

    }
}
