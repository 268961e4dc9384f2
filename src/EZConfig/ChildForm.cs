/*
 * Shows one image or bar code picture in a PictureBox and links it to native imaging code through
 * unsafe pointers such as m_pDibDoc, DeviceContext and m_pBitString. The constructors record the
 * source path and the starting saved state, and only one of them makes the window an MDI child.
 * Mouse handlers record drag points and zoom in or out on left and right clicks. SaveImageToDisk
 * passes the file name to native code and marks the image saved, which ChildForm_Closing checks
 * before it asks about saving. When the window closes, ChildForm_Closing may offer to save an
 * unsaved device image. It then stops acquisition and detaches the image channel in native code,
 * and finally disposes the bitmaps the form holds.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using XtendedMenu;

namespace EZConfig
{
    /// <summary>
    /// Summary description for ChildForm.
    /// </summary>
    public partial class ChildForm : System.Windows.Forms.Form
    {
        public System.CodeDom.Compiler.TempFileCollection m_pTempFileCollection;
        private SaveFileDialog m_pDlgSave;
        private bool m_bControlsInitialized;

        public FormWindowState m_WindowState;
        public bool m_bIsOpenFromImaging;
        
        private System.Windows.Forms.Menu.MenuItemCollection m_MenuItems; // top level items for window
        private System.Windows.Forms.Control.ControlCollection m_CtrlCollection; // collection of controls within window
        private System.Windows.Forms.ToolBar m_ToolBar; // toolbar within window
        private System.Windows.Forms.ToolBar.ToolBarButtonCollection m_TBCollection;
        private System.Windows.Forms.ToolBarButton m_btnTBZoomIn; // toolbar bitmap buttons zoom in
        private System.Windows.Forms.ToolBarButton m_btnTBZoomOut; // toolbar bitmap buttons zoom out
        private System.Windows.Forms.ToolBarButton m_btnTBZoomSEP; // toolbar bitmap buttons zoom sep
        private System.Windows.Forms.StatusBar m_StatusBar; // window's status bar
        private System.Windows.Forms.StatusBar.StatusBarPanelCollection m_Panel;
        private System.Windows.Forms.StatusBarPanel m_Panel0;
        private System.Windows.Forms.StatusBarPanel m_Panel1;
        private System.Windows.Forms.StatusBarPanel m_Panel2;
        private System.Windows.Forms.StatusBarPanel m_Panel3;

        private System.ComponentModel.Container m_Components;//member variable for container
        private System.Drawing.Bitmap m_tempbitmap;
        private System.Windows.Forms.ToolBarButton m_btnTBSave; // toolbar bitmap buttons save
        private System.Windows.Forms.ToolBarButton m_btnTBPrint; // toolbar bitmap buttons print
        private System.Windows.Forms.MenuItem m_mnuSave;        
        private System.Windows.Forms.MenuItem m_mnuSaveAs;
        private System.Windows.Forms.MenuItem m_mnuPrintSetup;
        private System.Windows.Forms.MenuItem m_mnuprintPriview;
        private System.Windows.Forms.MenuItem m_mnuPrint;
        private System.Windows.Forms.MenuItem m_mnuFileSubItems;
        private System.Windows.Forms.MenuItem m_mnuMainWndCut;
        private System.Windows.Forms.MenuItem m_mnuMainWndCopy;
        private System.Windows.Forms.MenuItem m_mnuMainWndPaste;
        private System.Windows.Forms.MenuItem m_mnuEditSubItems;
        private System.Windows.Forms.MenuItem m_mnuDeviceSubItems;
        private System.Windows.Forms.MenuItem m_mnuImageToSerialPort; // the menu item for serial port
		public System.Windows.Forms.PictureBox m_picDisplayImg;
        private System.Windows.Forms.MenuItem m_mnuImageShiping;

       public System.Windows.Forms.Form m_pFrmParent;
        public System.Windows.Forms.MenuItem m_mnuTemp;
        public string m_strFileName;// image FileName includes path
        public string m_strFilePath;// image FileName
        public System.Drawing.Bitmap m_Bitmap;
        public System.Drawing.Image m_Img;
        public Color m_Color;        
        public int m_nZoomHt;        
        public int m_nZoomWd;
        public int m_nZoomCount;
        public static int m_ChildWndSequence;
        public XtendedMenuItem m_NewMenuItem; // each child window has one menu item
        public bool m_MouseLeave;
        public bool m_IsBarCode;
        public bool m_bIsImageSaved; // to check for unsaved changes.
        public bool m_bIsOpenFromDevice; // to set the device open param.
        
        // to be used with imaging engine.
        public unsafe DeviceContext* DeviceContext;
		public int m_xprevPoint;
		public int m_yprevPoint;
		public int m_xDownPoint;
		public int m_yDownPoint;
		public double m_zoomFactor;
		public bool m_bDragging;
        
        public uint m_HandleDC;
        public System.Windows.Forms.Form m_commandcenter;
        public CImageTracker m_RGBTracker; 
        public unsafe CDibDoc*	m_pDibDoc;		// Pointer to the Dib document object.
        public Graphics m_picGraphicsDC;

        // to create any type of document.
        public DOCTYPE m_docType;
        public enum DOCTYPE {BARCODE, KIM, BITMAP, CLIPBOARD};

        public enum ZOOMTYPE {ZOOMOUT, ZOOMIN};
        
        public  unsafe BITSTRING*    m_pBitString;
        public string     m_strText;
        
        public System.Windows.Forms.Cursor m_SCN_Cursor;
        public int m_zoomPer;

        static ChildForm()
        {
        }

        /// <summary>
        /// This is the only constructor that sets MdiParent. Like the other constructors that take
        /// a path, it starts with m_bIsImageSaved true, so closing does not prompt until something
        /// clears that flag.
        /// </summary>
        public unsafe ChildForm(string f_absolutePath, System.Windows.Forms.Form f_oParent)            
        {
			InitializeComponent();
            m_strFilePath = f_absolutePath;
            m_MouseLeave = true;
            MdiParent = f_oParent;
            m_pDibDoc = null;
            m_bIsImageSaved = true;
            m_bIsOpenFromDevice = false;
            m_bIsOpenFromImaging = false;
            m_pTempFileCollection = new System.CodeDom.Compiler.TempFileCollection();
        }
        /// <summary>
        /// m_docType is set only here; the other constructors leave it at its default of BARCODE,
        /// the enum's zero value.
        /// </summary>
        public unsafe ChildForm(string f_absolutePath, DOCTYPE f_docType)            
        {
			InitializeComponent();
			m_strFilePath = f_absolutePath;
			m_MouseLeave = true;
			m_pDibDoc = null;
			m_bIsImageSaved = true;
            m_bIsOpenFromDevice = false;
			m_docType = f_docType;
            m_pTempFileCollection = new System.CodeDom.Compiler.TempFileCollection();
            m_bIsOpenFromImaging = false;
        }

        public unsafe ChildForm(string f_absolutePath, bool f_IsBarCode)            
        {
			InitializeComponent();
			m_strFilePath = f_absolutePath;
			m_IsBarCode = f_IsBarCode;
			m_MouseLeave = true;
			m_pDibDoc = null;
			m_bIsImageSaved = true;
			m_bIsOpenFromDevice = false;
            m_pTempFileCollection = new System.CodeDom.Compiler.TempFileCollection();
            m_bIsOpenFromImaging = false;
        }
        public unsafe ChildForm(string f_absolutePath)            
        {
			InitializeComponent();
			m_strFilePath = f_absolutePath;
			m_MouseLeave = true;
			m_pDibDoc = null;
			m_bIsImageSaved = true;
			m_bIsOpenFromDevice = false;
            m_pTempFileCollection = new System.CodeDom.Compiler.TempFileCollection();
            m_bIsOpenFromImaging = false;
        }

        /// <summary>
        /// This is the only constructor that creates m_RGBTracker, and the only one that starts
        /// with the image marked unsaved.
        /// </summary>
        public unsafe ChildForm() 
        {
			InitializeComponent();
			m_RGBTracker = new CImageTracker();
			m_pDibDoc = null;
			m_bIsImageSaved = false;
			m_bIsOpenFromDevice = false;
            m_pTempFileCollection = new System.CodeDom.Compiler.TempFileCollection();
            m_bIsOpenFromImaging = false;
        }

		private void ChildForm_MouseMove(object f_pSender, System.Windows.Forms.MouseEventArgs f_pE)
		{
			// The cursor is reset to the default arrow on every mouse move over the form.
			Cursor.Current = Cursors.Default;
		}

        /// <summary>
        /// The pointer is stored as given, so the memory it points to must stay valid for as long
        /// as this form uses m_pBitString.
        /// </summary>
        public unsafe void ChildForm_Setval(string f_strText, BITSTRING*    f_pBitString)
        {
            m_strText = f_strText;
            m_pBitString = f_pBitString;
        }

        public void InitializeControls( bool bStatus)
        {
            m_bControlsInitialized = bStatus;
        }

        private void ChildForm_Load(Object f_pSender, EventArgs f_pE)
        {
            InitializeControls();
        }

        private void My_Click(object f_sender, EventArgs f_e) 
        {
            Activate();
        }
        
        /// <summary>
        /// Records where the press happened so that later drag handling can measure movement from
        /// this point.
        /// </summary>
        private void Image_MouseDown(Object f_pSender, System.Windows.Forms.MouseEventArgs e) 
		{
			m_xDownPoint = e.X ;
			m_yDownPoint = e.Y ; 
			m_picDisplayImg.Invalidate();
            m_bDragging = true;
        }

		private void ChildForm_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) 
		{		
			// A left click zooms in and a right click zooms out; other buttons are ignored.
			if (e.Button == MouseButtons.Left ) 
			{
				UpdateZoomWindow(ZOOMTYPE.ZOOMIN);
			}
			else
			if (e.Button == MouseButtons.Right ) 
			{
				UpdateZoomWindow(ZOOMTYPE.ZOOMOUT);
			}
		}

		private void ChildForm_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
		}

		private void Img_DragLeave(object sender, System.EventArgs e)
		{
			m_MouseLeave=true;
		}

		private void ChildForm_MouseEnter(object sender, System.EventArgs e)
		{
		}

		public unsafe void SaveImageToDisk(string f_pStrFileName, int f_nFormat)
		{
			// StringToHGlobalAnsi copies the name into unmanaged ANSI memory for the native save
			// call. The pointer is turned back into an IntPtr below so that FreeHGlobal can
			// release that copy.
			sbyte* strFileName = (sbyte*)Marshal.StringToHGlobalAnsi(f_pStrFileName).ToPointer();
			Module1.ImageUnifySaveImage(m_pDibDoc, strFileName, f_nFormat);
			// Free the string pointer.
			IntPtr ptr = new IntPtr(strFileName);
			Marshal.FreeHGlobal(ptr);
			// Marking the image saved stops ChildForm_Closing from offering to save it again.
			m_bIsImageSaved = true;
			// set the image file name in the caption
			Text = f_pStrFileName;
		}

		/// <summary>
		/// Only the direct children of m_commandcenter are searched, and the type must match
		/// ComboBox exactly, so a class derived from ComboBox is not found. The first match
		/// receives the text; the method returns false when no combo box exists. m_commandcenter
		/// must be set before this is called.
		/// </summary>
		public bool SearchForComboCtrlInCommandCenter(System.String cmd)
		{
			bool findType = false;
			System.Windows.Forms.Control.ControlCollection ctrls = m_commandcenter.Controls;

			System.Type comboType = typeof(System.Windows.Forms.ComboBox);
			
			for (int i = 0; i < ctrls.Count; i++)
			{
				if (ctrls[i].GetType().Equals(comboType) )
				{
					findType = true;
					System.Windows.Forms.ComboBox pComboBox = ctrls[i] as System.Windows.Forms.ComboBox;
					pComboBox.Text = cmd;
					break;
				}
			}
			return findType;
		}

        private unsafe void ChildForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The prompt appears only for an image opened from a device that is unsaved while the
            // don't-ask-again setting is off. After the dialog closes,
            // CApplicationSettings.m_bImageIsToSave decides whether SaveImageAsFileName runs.
            if(m_bIsOpenFromDevice == true)
            {
                if(m_bIsImageSaved == false)
                {
                    BringToFront();
                    if(!CApplicationSettings.m_bIsDontAskAgain)
                    {
                        frmAskSaveOnClose l_frmAskSaveOnClose = new frmAskSaveOnClose();
                        l_frmAskSaveOnClose.ShowDialog();
                        if(CApplicationSettings.m_bImageIsToSave)
                        {
                            SaveImageAsFileName();
                        }
                    }
                }
            }
            // The flag is set to true whatever the user answered.
            m_bIsImageSaved = true;
            //  Detach device if it is open and acquiring
            if (Module1.IsImageAcquiring(NativeModule.GetApplication()) != 0)
            {
                Module1.StopImageAcquisition(NativeModule.GetApplication());
            }
            if( Module1.IsImageChannelAttached(NativeModule.GetApplication()) != 0)
            {
                Module1.AttachImageChannel(NativeModule.GetApplication(), false,0, 0, 0, 6, 1);
            }

            //Internal clean up
            Hide();
            if (m_tempbitmap != null)
            {
                m_tempbitmap = null;
            }
	        if (m_Bitmap != null)
	        {
	            // Dispose frees the GDI+ bitmap at once, and clearing the field stops later code
	            // from using the disposed object.
	            m_Bitmap.Dispose();
	            m_Bitmap = null;
	        }
	        if (m_Img != null)
	        {
	            m_Img.Dispose();
	            m_Img = null;
	        }
	        if (m_picDisplayImg != null)
	        {
	            m_picDisplayImg.Dispose();
		        m_picDisplayImg.Image = null;
	        }
            // GC.Collect(0) collects only generation 0.
            GC.Collect(0);
            Module1.Sleep(1000);
        }
        /// <summary>
        /// Returns a new bitmap of the same size with the displayed image drawn into it. The caller
        /// owns the copy and should dispose it, and the PictureBox must hold an image when this is
        /// read.
        /// </summary>
        public System.Drawing.Image CurrentImage 
        {
            get
            {
                System.Drawing.Image pCurrentImage = new System.Drawing.Bitmap(m_picDisplayImg.Image.Width, 
                    m_picDisplayImg.Image.Height);
                System.Drawing.Graphics pGraphics = System.Drawing.Graphics.FromImage(pCurrentImage);
                pGraphics.DrawImage(m_picDisplayImg.Image, 0, 0);
                pGraphics.Dispose();
                return pCurrentImage;
            }
        }
        private string GetStringLiteral(string f_pStrLiteralId)
        {
            return CApplicationSettings.GetStringLiteral(f_pStrLiteralId);
        }
    }
}
