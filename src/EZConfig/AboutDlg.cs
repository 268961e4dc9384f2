/*
 * Shows the product window as a fading splash or about box whose picture and label colour come
 * from the Settings section of the settings file. ShowSplashScreen runs the form on its own
 * background STA thread. Every timer1 tick moves Opacity by the shared static step. CloseForm only
 * makes that step negative, so the ticks that follow fade the form out and then close it.
 * m_pAboutDlg, m_pSlashThread and the opacity step are static and shared by all callers.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
namespace EZConfig
{
	/// <summary>
	/// Summary description for AboutDlg.
	/// </summary>
	public partial class AboutDlg : System.Windows.Forms.Form
	{		
        private System.Windows.Forms.Label	 m_lRelease;
        private System.Windows.Forms.Label	 m_lLicence;
        private System.Windows.Forms.Label	 m_lhhpDcrp_2;
        public  System.Windows.Forms.Button    m_btnOK;
        private System.Windows.Forms.Label   m_lemailid;
        private string m_ApplicationPath;
        public  static AboutDlg m_pAboutDlg = null;
        private static Thread m_pSlashThread = null;
        private System.Windows.Forms.Timer timer1;
        /// <summary>
        /// Fading in adds 0.05 per tick and takes 20 ticks to go from 0 to 1. Fading out takes 0.08
        /// per tick and reaches 0 after about 13 ticks.
        /// </summary>
        private static double m_dblOpacityIncrement = 0.05; 
        private static double m_dblOpacityDecrement = 0.08;
        private static int TIMER_INTERVAL = 50;

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if( components != null )
                    components.Dispose();
            }
            base.Dispose( disposing );
        }
        //-----------------------------------------------------------------------------
        private void m_btnOK_Click(object sender, System.EventArgs e)
        {
            Close();
        }
		//-----------------------------------------------------------------------------
        private void AboutDlg_Load(object sender, System.EventArgs e)
        {
            // Transparent label backgrounds let the product image show through behind the text.
            this.m_lRelease.BackColor = Color.Transparent;
            this.m_lhhpDcrp_2.BackColor = Color.Transparent;
            this.m_lemailid.BackColor = Color.Transparent;
            this.m_lLicence.BackColor = Color.Transparent;

            //set image
            BackgroundImage = Image.FromFile(IniReadValue("Settings", "ProductImage"));
            int r, g, b;
            // int.Parse throws when a value is missing or not a number, and the catch then falls
            // back to the default colour.
            try
            {
                r = int.Parse(IniReadValue("Settings", "TextColorR"));
                g = int.Parse(IniReadValue("Settings", "TextColorG"));
                b = int.Parse(IniReadValue("Settings", "TextColorB"));

                // If any single channel is out of range, all three are reset, not just that one.
                // The check runs before the byte casts, which would otherwise wrap, for example
                // 300 to 44.
                if ((r < 0) || (r > 255) || (g < 0) || (g > 255) || (b < 0) || (b > 255))
                {
                    r = 10; g = 16; b = 106; // Original RGB color
                }
            }
            catch (Exception)
            {
                //set words color default
                r = 10; g = 16; b = 106; // Original RGB color
            }
            //set words color
            byte by = (byte)b, bg = (byte)g, br = (byte)r;
            // The same colour is applied to the four labels and to the form itself.
            Color myWordsColor = Color.FromArgb(br, bg, by);
            this.m_lRelease.ForeColor = myWordsColor;
            this.m_lhhpDcrp_2.ForeColor = myWordsColor;
            this.m_lemailid.ForeColor = myWordsColor;
            this.m_lLicence.ForeColor = myWordsColor;
            this.ForeColor = myWordsColor;
        }

       

        //-----------------------------------------------------------------------------
        public static void ShowSplashScreen()
        {
            // IsBackground keeps the splash thread from holding the process open on exit. Windows
            // Forms needs the STA apartment on the thread that hosts the form.
            if (m_pAboutDlg == null)
            {
                m_pSlashThread = new Thread(new ThreadStart(ShowForm));
                m_pSlashThread.IsBackground = true;
                m_pSlashThread.ApartmentState = ApartmentState.STA;
                m_pSlashThread.Start();
            }
        }
        //-----------------------------------------------------------------------------
        public static void CloseForm()
        {
            // The form is not closed here; it closes on its own thread once the timer has faded it
            // out. The caller waits for that, as Mono's Windows Forms takes one UI thread at a time.
            while (m_pSlashThread != null && m_pAboutDlg == null)
                Thread.Sleep(TIMER_INTERVAL);
            if (m_pAboutDlg!= null && m_pAboutDlg.IsDisposed == false)
            {
                // Make it start going away.
                m_dblOpacityIncrement = -m_dblOpacityDecrement;
            }
            if (m_pSlashThread != null)
                m_pSlashThread.Join();
            // The statics are cleared, so a later ShowSplashScreen passes its null check.
            m_pSlashThread = null;
            m_pAboutDlg = null;
        }
        //-----------------------------------------------------------------------------
        private static string GetStringLiteral(string f_pStrLiteralId)
        {
            return CApplicationSettings.GetStringLiteral(f_pStrLiteralId);
        }

        private void timer1_Tick(object sender, System.EventArgs e)
        {
            // A positive step means fading in, and adding stops once Opacity reaches 1.
            if (m_dblOpacityIncrement > 0)
            {
                if (Opacity < 1)
                {
                    Opacity += m_dblOpacityIncrement;
                }
            }
            else
            {
                // A negative step subtracts until Opacity is no longer above 0. The next tick then
                // closes the form, about 14 ticks from full opacity.
                if (Opacity > 0)
                {
                    Opacity += m_dblOpacityIncrement;
                }
                else
                {
                    Close();
                }

            }
        }
    }
}
