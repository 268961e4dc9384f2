/*
 * Child window that shows a barcode image at a zoom size set by its caller, inside an MDI parent.
 * On load it finds the parent's StatusBar and ToolBar by exact type and shows items in the
 * parent's menu. It also adds its own entry to a parent menu, and that entry reactivates the
 * window. Paint stretches m_Img to m_nZoomWd by m_nZoomHt and resizes the picture box and the form
 * to fit. Mouse moves over the image write the cursor position into status panel 1.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.ComponentModel;
using System.Windows.Forms;

namespace EZConfig
{
    /// <summary>
    /// Summary description for BarCodeWindow.
    /// </summary>
    public partial class BarCodeWindow : System.Windows.Forms.Form
    {

        public System.Windows.Forms.PictureBox m_picBarCode;
        public System.Windows.Forms.MenuItem m_mnuTemp;

        public System.Windows.Forms.Form m_pFrmParent = null;

        public System.Windows.Forms.ToolBar.ToolBarButtonCollection m_TBCollection = null;
        System.Windows.Forms.Menu.MenuItemCollection m_MenuItems = null;

        System.Windows.Forms.Control.ControlCollection m_CtrlCollection = null;

        System.Windows.Forms.StatusBar m_StatusBar = null;
        System.Windows.Forms.StatusBar.StatusBarPanelCollection m_Panel;
        System.Windows.Forms.StatusBarPanel m_Panel0;
        System.Windows.Forms.StatusBarPanel m_Panel1;
        System.Windows.Forms.StatusBarPanel m_Panel2;
        System.Windows.Forms.StatusBarPanel m_Panel3;

        public System.Drawing.Color m_Color;

        public System.Drawing.Bitmap m_Img = null;
        public System.Drawing.Bitmap m_Bitmap;

        System.Windows.Forms.ToolBarButton m_btnTBZoomIn;
        System.Windows.Forms.ToolBarButton m_btnTBZoomOut;
        System.Windows.Forms.ToolBarButton m_btnTBZoomSEP;

        System.Windows.Forms.ToolBar m_ToolBar;

        /// <summary>
        /// The zoom size is zero until a caller sets it, and until then Paint draws nothing
        /// visible.
        /// </summary>
        public int m_nZoomHt = 0;
        public int m_nZoomWd = 0;

        public int m_nZoomCount = 0;

   
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        //=======================================================================
        public BarCodeWindow()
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
            this.m_picBarCode = new System.Windows.Forms.PictureBox();
            this.SuspendLayout();
            this.m_picBarCode.MouseMove += new System.Windows.Forms.MouseEventHandler(this.m_picBarCode_MouseMove);
            this.Controls.Add(this.m_picBarCode);
            this.Load += new System.EventHandler(this.BarCodeWindow_Load);
            this.SizeChanged += new System.EventHandler(this.BarCodeWindow_SizeChanged);
            this.Activated += new System.EventHandler(this.BarCodeWindow_Activated);
            this.Deactivate += new System.EventHandler(this.BarCodeWindow_Deactivate);
            this.Closed += new System.EventHandler(this.BarCodeWindow_Closed);
            this.ResumeLayout(false);
        }
        //-----------------------------------------------------------------------
        /// <summary>
        /// Doubles (f_bIn) or halves the zoom size, at most two steps either way from the image's
        /// own size.
        /// </summary>
        public void Zoom(bool f_bIn)
        {
            if (f_bIn ? m_nZoomCount >= 2 : m_nZoomCount <= -2)
                return;
            m_nZoomCount += f_bIn ? 1 : -1;
            m_nZoomWd = f_bIn ? m_nZoomWd * 2 : m_nZoomWd / 2;
            m_nZoomHt = f_bIn ? m_nZoomHt * 2 : m_nZoomHt / 2;
            m_picBarCode.Invalidate();
        }
        //-----------------------------------------------------------------------
        /// <summary>
        /// Checks this window's menu entry and enables the zoom buttons.
        /// </summary>
        private void BarCodeWindow_Activated(object sender, EventArgs f_pE)
        {
            m_mnuTemp.Checked = true;
            m_btnTBZoomIn.Enabled = m_btnTBZoomOut.Enabled = true;
        }
        //-----------------------------------------------------------------------
        private void BarCodeWindow_Closed(object sender, EventArgs f_pE)
        {
            m_MenuItems[5].MenuItems.Remove(m_mnuTemp);
        }
        //-----------------------------------------------------------------------
        private void BarCodeWindow_SizeChanged(Object f_pSender, EventArgs f_pE)
        {					
            // Paint resets the picture box to the zoom size on its next pass, so this stretch
            // lasts only until then.
            m_picBarCode.Height = this.Height;
            m_picBarCode.Width = this.Width;
        }
        //-----------------------------------------------------------------------
        private void BarCodeWindow_Load(object sender, System.EventArgs f_pE)
        {			
			int nTB=0;
            // MdiParent and its Menu must be set before Load runs, since both are read here.
            m_pFrmParent = this.MdiParent;
            m_MenuItems = m_pFrmParent.Menu.MenuItems;

            m_CtrlCollection = m_pFrmParent.Controls;
            Type objStatusbarType = typeof(System.Windows.Forms.StatusBar);
            Int32 nCount1 = 0;            
            // GetType().Equals matches only the exact StatusBar type, not subclasses. If several
            // match, the last one wins. The parent must have a StatusBar with at least four
            // panels.
            if(nCount1 < m_CtrlCollection.Count)
            {
                do
                {
                    if(m_CtrlCollection[nCount1].GetType().Equals(objStatusbarType))
                    {
                        m_StatusBar = m_CtrlCollection[nCount1] as System.Windows.Forms.StatusBar;
                    }
                    ++nCount1;
                }
                while(nCount1 < m_CtrlCollection.Count);
            }
            m_Panel = m_StatusBar.Panels;

            m_Panel0 = m_Panel[0];
            m_Panel1 = m_Panel[1];
            m_Panel2 = m_Panel[2];
            m_Panel3 = m_Panel[3];

            // Items 3 to 6 of top-level menu 2 are shown while a barcode window is loaded.
            System.Windows.Forms.Menu.MenuItemCollection l_pItems = m_MenuItems[2].MenuItems;
            
            l_pItems[3].Visible = true;
            l_pItems[4].Visible = true;
            l_pItems[5].Visible = true;
            l_pItems[6].Visible = true;
            
            // Each window adds one entry, titled with its caption, under top-level menu 5.
            // Clicking the entry brings this window to the front through My_Click.
            MenuItem l_pParentMenu = this.MdiParent.Menu.MenuItems[5];
                       
            m_mnuTemp = new MenuItem(this.Text, new EventHandler(My_Click));

            l_pParentMenu.MenuItems.Add(m_mnuTemp);
            // the module switch hides the menu's items: the entry shows while the window does
            VisibleChanged += delegate { m_mnuTemp.Visible = Visible; };
            m_picBarCode.Paint += new PaintEventHandler(this.m_picBarCode_Paint);

            m_CtrlCollection = this.MdiParent.Controls;
            Type objToolbarType = typeof(System.Windows.Forms.ToolBar);
            nTB = 0;
            // Same exact-type scan for the ToolBar, which must have at least seven buttons for
            // indexes 4 to 6.
            if (nTB < m_CtrlCollection.Count)
            {
                do
                {
                    if (m_CtrlCollection[nTB].GetType().Equals(objToolbarType))
                    {
                        m_ToolBar = m_CtrlCollection[nTB] as System.Windows.Forms.ToolBar;
                    }
                    ++nTB;
                }
                while (nTB < m_CtrlCollection.Count);
            }
            m_TBCollection = m_ToolBar.Buttons;

            m_btnTBZoomIn = m_TBCollection[4];
            m_btnTBZoomOut = m_TBCollection[5];
            m_btnTBZoomSEP = m_TBCollection[6];
        }
        //-----------------------------------------------------------------------
        private void My_Click(Object f_sender, EventArgs f_e)
        {			
            this.Activate();
        }
        //-----------------------------------------------------------------------------
        private void m_picBarCode_Paint(object sender, PaintEventArgs f_pE)
        {
            // DrawImage with a single rectangle stretches the whole of m_Img to the zoom size, so
            // m_Img must be set before the first paint. Example: with a zoom of 200×100, the form
            // becomes 210×125.
            Graphics g = f_pE.Graphics;
            Rectangle rDest = new Rectangle(0, 0, m_nZoomWd, m_nZoomHt);

            m_picBarCode.Width = m_nZoomWd;
            m_picBarCode.Height = m_nZoomHt;

            g.DrawImage(m_Img, rDest);

            // a maximized or minimized window keeps the size its parent gives it
            if (WindowState != FormWindowState.Normal)
                return;
            this.Width = m_picBarCode.Width + 10;
            this.Height = m_picBarCode.Height + 25;
        }
        //-----------------------------------------------------------------------------
        private void m_picBarCode_MouseMove(Object f_pSender, MouseEventArgs f_pE)
        {
            // The coordinates are relative to the picture box, so "( 0,0 )" is the image's
            // top-left corner at the current zoom.
            Int32 nMouseX = f_pE.X;
            Int32 nMouseY = f_pE.Y;

            m_Panel1.Text = String.Format("( {0},{1} )", nMouseX, nMouseY);
        }
        //--------------------------------------------------------------------------
        private void BarCodeWindow_Deactivate(object sender, EventArgs f_pE)
        {            
            // Unchecks this window's menu entry and hides items 2 to 4 of top-level menu 2.
            m_mnuTemp.Checked = false;

            System.Windows.Forms.Menu.MenuItemCollection l_pItems = m_MenuItems[2].MenuItems;

            l_pItems[2].Visible = false;
            l_pItems[3].Visible = false;
            l_pItems[4].Visible = false;
        }
        //--------------------------------------------------------------------------
        private string GetStringLiteral(String f_pStrLiteralId)
        {
            // Looks up display text through CApplicationSettings.
            return CApplicationSettings.GetStringLiteral(f_pStrLiteralId);
        }
        //--------------------------------------------------------------------------
    }
}
