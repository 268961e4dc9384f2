using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Configuration.Install;

using System.Runtime.InteropServices;

namespace EZConfig
{
	public partial class frmImageOperations : System.Windows.Forms.Form
	{

		#region Vaiable Declaration Section
		/// <summary>
		/// These values are raised through m_pEventHandler as plain Int32 indexes. The
		/// port-settings menu handler sends EV_SHOW_PORT_SETTING_WINDOW (1) or
		/// EV_HIDE_PORT_SETTING_WINDOW (2) depending on its checked state, so subscribers compare
		/// against these numbers.
		/// </summary>
		public enum m_ImagingEvents{EV_SHOW_PORT_SETTING_WINDOW=1,EV_HIDE_PORT_SETTING_WINDOW=2,EV_OPEN_NEW_WINDOW_BASELINE=3,EV_OPEN_NEW_WINDOW_PROCESSED=4,EV_SHOW_TOOLBAR=5,EV_HIDE_TOOLBAR=6};

        /// <summary>
        /// The numbers are explicit and not sequential, so casting a member to int gives 8, 6 or 0
        /// rather than its position; keep them fixed if anything converts them.
        /// </summary>
        public enum ImageFormat
            {BMP_FORMAT=8,JPG_FORMAT=6,KIM_FORMAT=0}
		
		public enum ImageMode{SNAPSHOT_MODE=0,PREVIEW_MODE=1};
	
		/// <summary>
		/// LeftButton is 0, MiddleButton 1 and RightButton 2. ChangeTempPictureBoxSize tests
		/// RightButton with a bitwise AND, so reordering these members changes which clicks shrink
		/// the image.
		/// </summary>
		private enum MouseButton{LeftButton =0, MiddleButton,RightButton};
        private enum MouseState {MouseDown=0, MouseUp};
		/// <summary>
		/// Names the crop line a drag moves. None (0) is the state in which a click on the baseline
		/// panel zooms instead.
		/// </summary>
		private enum MovingLine {None = 0, LeftLine, RightLine, TopLine, BottomLine};
		private enum MouseCursor {Normal = 0, WE, NS, NWSE, NESW};
	
		#endregion
		
		#region Imaging Interface Variable Declaration Section
        

		/// <summary>
		/// Static, so every instance of the form shares one magnification level.
		/// </summary>
		private static int m_iMagnification=5; // Determines Spot Magnification Level
		
		/// <summary>
		/// eventIndex carries an m_ImagingEvents value cast to Int32.
		/// </summary>
		public delegate void ImagingFormEventHandler(System.Object sender, Int32 eventIndex);
		public event ImagingFormEventHandler m_pEventHandler;

		/// <summary>
		/// Static, so the flag is shared across the process rather than kept per window.
		/// </summary>
		public static bool m_bIsImagingExist=false; // to check if the imaging view has been opened

		private System.Windows.Forms.TabControl m_ptbImageOps;
		private System.Windows.Forms.TabPage m_ptbImgProcessed;
		private System.Windows.Forms.TabPage m_ptbImgBaseline;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.PictureBox pictureBox1;
		
		private System.Windows.Forms.ComboBox hComboHandle;        
		private System.Windows.Forms.Form  frmFullScrnForm;
        /// <summary>
        /// Magnifier form that is shown on mouse down and hidden on mouse up or mouse leave while
        /// spot magnify is on; it must exist before those handlers run in that mode.
        /// </summary>
        private frmZoom m_ZoomedImage;
        /// <summary>
        /// Full-screen toolbar form, created on first use by FullScreenOnSpotStatus. Its
        /// CurrentSpotMagnifyState is copied into spotMagnifyStatus on mouse down.
        /// </summary>
        private FullScreenMenuOption m_pobjFullScreenFrm;

		/// <summary>
		/// Last value read from the full-screen toolbar; spotMagnifyStatus, below it, is the flag
		/// every mouse handler tests before showing or hiding the magnifier.
		/// </summary>
		private bool m_bMagnifyState;      //Spot Magnify State
		private bool spotMagnifyStatus;
        /// <summary>
        /// Counts Tab presses for the tab control's KeyUp handler. Because it is static, all
        /// instances share one count.
        /// </summary>
        private static int m_iTempCouter=0;
		private static bool m_bIsGraterThanEndLimit;
		
		public bool m_bPortWindowVisible;
		public bool m_bImageSettingWindowVisible;
		public int  m_nLeftPanWidth;
		public int  m_nMenuBarWidth;
		public int  m_nPortWindowWidth;
		public int  m_nImageSettingTabWith;

		/// <summary>
		/// Path of the last baseline file shown from a device capture.
		/// </summary>
		private string m_strBaseFile=null;
		
		private System.Windows.Forms.Panel m_pnlPortSettings;
		private System.Windows.Forms.ToolBar m_TBScn;
		private System.Windows.Forms.Panel m_pnlLeftDockBar;
		private System.Windows.Forms.Panel m_pImageSettingsWin;
		private System.Windows.Forms.TreeView m_trvLeftDisplay;
		private System.Windows.Forms.Panel m_pImageSettings;
		private System.Windows.Forms.CheckBox m_pchkImgAutoFitImg;
		
		

		//--------------------------------------------------------------------------
		#region Class Variables
        public bool m_bIs8bitGrayScale;
		private bool m_bIsProcessImShrinked=true;
		/// <summary>
		/// Zoom percentages that mouse positions are divided by to get image coordinates: at 50
		/// percent, a pointer at x=100 maps to image x=200.
		/// </summary>
		private double m_dBaseZoomPercentage = 100;
		private double m_dLastZoomPercentage = 100;
		private double m_dProcessedZoomPercentage = 100;
		private int m_nBaseImageViewWidth;
		private int m_nBaseImageViewheight;
		private int m_nProcessImageViewWidth;
		private int m_nProcessImageViewHeight;

		private bool m_bImageCaptured = false;
		
		private bool m_bProcessImageCaptured = false;
		private bool m_bAutoFit                = true;
		/// <summary>
		/// Natural width of the loaded baseline bitmap. It is refreshed whenever a baseline is
		/// shown or auto-fit is turned off.
		/// </summary>
		private int	m_nCapturedBaseLineImageWidth;
		/// <summary>
		/// Natural width and height of the processed image, recorded when it is loaded.
		/// </summary>
		private int m_nInitialImageSize;
		private int m_nInitialImageHeight;
	    private bool m_bIsLargeSensorSize;
		private int m_nBaseLineImgSize;
		private int m_nProcessImgSize;
		#endregion

		#region Declarartion Of Controls
		private System.Windows.Forms.TabControl m_pTbpImageSettings;
		private System.Windows.Forms.PageSetupDialog m_pDlgPageSetup;
		private System.CodeDom.Compiler.TempFileCollection m_pTempFileCollection;

		/// <summary>
		/// Native document pointer handed in by the Show methods and later passed to
		/// Module1.ImageUnifySaveImage when saving.
		/// </summary>
		private unsafe CDibDoc  *m_pDibDoc = null;
        private System.Windows.Forms.HelpProvider m_pHelpProvider;
		/// <summary>
		/// Set true once an image arrives from the device through either Show method.
		/// </summary>
		public bool m_bIsTakenFromDevice=false;

		//---------------------------------- General Variable
		public bool m_bTestCycle = false;
		public bool m_bIsIniLoaded = false;
		
		public string m_pstrFileExt;
		private System.Windows.Forms.Label m_pLblGainName;
		private System.Windows.Forms.ComboBox m_pComboForFileFormat;
		public int intCheck;
		
		#region Controls Declaration ---Controls Declaration
		private System.Windows.Forms.GroupBox m_pGrpSizeQuality;
		private System.Windows.Forms.Panel m_pPnlImageView;

		private System.Windows.Forms.PictureBox m_pPicImageView;
		
		private System.Windows.Forms.GroupBox m_pGrpImageType;
		private System.Windows.Forms.RadioButton m_pOptGrayScale;
		private System.Windows.Forms.RadioButton m_pOptBlackWhite;
		private System.Windows.Forms.Button m_pBtnDecrease;
		private System.Windows.Forms.Button m_pBtnIncreament;
		private System.Windows.Forms.Label m_pLblUncompressed;
		private System.Windows.Forms.Label m_pLblCompressed;
		private System.Windows.Forms.Label m_pLblImgQuality;
		private System.Windows.Forms.Label m_pLblRatio;
		private System.Windows.Forms.TrackBar m_pTbrImgQuality;
		private System.Windows.Forms.GroupBox m_pGrpCaptureSettings;
		
		private System.Windows.Forms.TrackBar m_pTbrExposure;
		private System.Windows.Forms.TrackBar m_pTbrGain;
		private System.Windows.Forms.CheckBox m_pChkLedDuringCapture;
		private System.Windows.Forms.Label m_pLblImageProfile;
		private System.Windows.Forms.ComboBox m_pCmbImageProfile;
		private System.Windows.Forms.Label m_pLblExposureSec;
		private System.Windows.Forms.Label m_pLblGain;
		private System.Windows.Forms.Label m_pLblExposure;
		private System.Windows.Forms.GroupBox m_pGrpImageProcessing;
		private System.Windows.Forms.CheckBox m_pChkHistogram;
		private System.Windows.Forms.CheckBox m_pChkFlipImage;
		private System.Windows.Forms.Label m_pLblGammaCorrection;
		private System.Windows.Forms.Label m_pLblDocFilter;
		private System.Windows.Forms.Label m_pLblEdgeSharp;
		private System.Windows.Forms.Label m_pLblGammPer;
		private System.Windows.Forms.Label m_pLblDocFilterPer;
		private System.Windows.Forms.Label m_pLblEdgeSharpPer;
		private System.Windows.Forms.CheckBox m_pChkEdgeSharpeningEnabler;
		private System.Windows.Forms.CheckBox m_pChkDocFilterEnabler;
		private System.Windows.Forms.CheckBox m_pChkGammaCorrEnabler;
		private System.Windows.Forms.TextBox m_pTxtEdgeSharpPer;
		private System.Windows.Forms.TextBox m_pTxtDocFilterPer;
		private System.Windows.Forms.TextBox m_pTxtGammaCorrPer;
		private System.Windows.Forms.TrackBar m_pTbrGamma;
		private System.Windows.Forms.TrackBar m_pTbrDocumentFilter;
		private System.Windows.Forms.TrackBar m_pTbrEdgeSharp;
		private System.Windows.Forms.Button m_pBtnCaptureImage;
		private System.Windows.Forms.CheckBox m_pchkImgAutocrop;
		private System.Windows.Forms.Button m_pBtnCaptureProcess;
		private System.Windows.Forms.Button m_pBtnSnapShot;
		private System.Windows.Forms.Button m_pBtnPreviewMode;
		private System.Windows.Forms.Button m_pBtnRestoreDefault;
		private System.Windows.Forms.Label m_pLblCropRect;
		private System.Windows.Forms.Label m_pLblCropRectDisplay;
		private System.Windows.Forms.Label m_pLblImageFromFile;
		private System.Windows.Forms.Label m_pLblImgPath;
		
		private System.Windows.Forms.MenuItem m_pMnuImgView;
		private System.Windows.Forms.MenuItem m_pMnuImgToolbar;
		private System.Windows.Forms.MenuItem m_pMnuImgPortSettingsWindow;
		private System.Windows.Forms.MenuItem m_pMnuImgSettings;
		
		private System.Windows.Forms.MenuItem m_pMnuImgDevice;
        private System.Windows.Forms.MenuItem m_pMnuImgConnect;

		/// <summary>
		/// Scratch state reused by the processed-view mouse-move handler: the image under the
		/// cursor, the same image as a Bitmap, and the sampled pixel colour.
		/// </summary>
		private System.Drawing.Bitmap m_tempbitmap;
		private System.Drawing.Image m_Img;
		private System.Drawing.Color m_Color;
		
		#endregion

       private	Bitmap      m_pBitmap;
	   private Bitmap      m_pTempBitmap ;
	   /// <summary>
	   /// m_pBaseBitmap is the unprocessed source that UpdateImage clones on each call, so effects
	   /// never stack. m_pBitmapBaseLine holds the full-size processed result.
	   /// </summary>
	   private Bitmap      m_pBaseBitmap;
	   private Bitmap      m_pBitmapProcessed;
	   private Bitmap      m_pBitmapBaseLine;
	   private Bitmap      m_pZoomedTempBitmap;
	
	   private Bitmap	   m_pBitmapOriginal;
	   private Bitmap      m_pProcessedBitmapOriginal;
	   /// <summary>
	   /// Zoom references: m_pBitmapZoom receives the scaled copy that UpdateImage last displayed.
	   /// </summary>
	   private Bitmap      m_pBitmapZoom;
	   private Bitmap      m_pProcessBitmapZoom;
		
		#region Controls Declaration ---Menus and Region Declaration
		private System.Windows.Forms.MenuItem m_pMnuImgFile;
		private System.Windows.Forms.MenuItem m_pMnuImgOpenImg;
		private System.Windows.Forms.MenuItem m_pMnuImgOpenBaseImg;
		private System.Windows.Forms.MenuItem m_pMnuImgOpenProcessImg;
		private System.Windows.Forms.OpenFileDialog m_pDlgOpenFile;
		private System.Windows.Forms.SaveFileDialog m_pDlgSaveFile;
		
		private System.Windows.Forms.TabPage m_pTbpSizeQuality;
		private System.Windows.Forms.TabPage m_pTbpCapture;
		private System.Windows.Forms.TabPage m_pTbpProcessing;

		//-------------------------------------------------------------
		public static string m_pStrFileName =null;
		
		#endregion

		//------------------------------------------- 
		#region  Declared as Property
		#region Declaration of Bitmap
		public System.Drawing.Image CurrentImage
        {
			get
			{
				// Draws into a fresh bitmap so the caller gets its own copy, which stays usable if
				// the picture box image is later replaced. The baseline view must hold an image,
				// since its Width is read first.
				System.Drawing.Image dummy = new Bitmap(m_pPicImageView.Image.Width, m_pPicImageView.Image.Height);
				using (Graphics g = Graphics.FromImage(dummy))
					g.DrawImage(m_pPicImageView.Image,0,0);
				return dummy;
			}
		}
		#endregion

		#region Declaration of REGISTRY_SETTINGS
		public REGISTRY_SETTINGS m_regSettings; 
		#endregion

		#region Array of CAPTURE_SETTING Structure
		public CAPTURE_SETTINGS[] m_ArrCaptureProfile;
		#endregion
		
		#region Declaration of string
		public string m_strBaselineImgPath; 
		#endregion

		#region Declaration of bool type variables
		/// <summary>
		/// Starts true. A newly shown image clears it, SaveImageToDisk sets it again, and
		/// SaveImageToFile writes only while it is false.
		/// </summary>
		public bool m_bIsImageSaved = true;
		#endregion

		#region Declaration of Thread
		public System.Threading.ThreadStart m_pDelThreadCycleCode;
		/// <summary>
		/// The background test-cycle thread. The Stop handler joins it and then sets it to null.
		/// </summary>
		public System.Threading.Thread      m_pThreadTestCycle;
		#endregion

		#region Declaration of Integer
		/// <summary>
		/// Per-stage bit masks. TestCycleThread ORs the first m_nNumTestCycle entries into the set
		/// of allowed bits, so the count must not exceed the array length.
		/// </summary>
		public int[] m_nCycleTest; 
		public int m_nNumTestCycle = 0;
		public string m_strProcessedImgPath;
		public bool m_bIsBlankImageOpen;
		public bool m_bIsPreviewModeOn;
		public bool m_bIsMainFormClosing = false;
		public bool m_bIsImageProcessingOn = false;
	  	public bool m_bIsGammaSliderMoved = false;
        public bool m_bIsDocumentSliderMoved = false;
		#endregion

		#region Declaration Of ImageFormat
        private ImageFormat m_ImageFormat = ImageFormat.BMP_FORMAT;
		#endregion

		#region Declaration Of String
		private string m_pStrCompressedMsg = null;
		private string m_pStrBytesMsg = null;
		private string m_pStrRatio = null;
		private string m_pStrUncompressSize = null;

		/// <summary>
		/// 640 by 480 bound the coordinates shown in the status bar and are passed as the crop
		/// rectangle limits.
		/// </summary>
		private int m_nMaxImgWidth = 640;
		private int m_nMaxImgHeight = 480;

		private MouseState m_MouseState;
		private MouseCursor m_MouseCursor;
		private MovingLine m_MovingLine;
		/// <summary>
		/// Crop line that would be grabbed at the pointer. It is copied into m_MovingLine on mouse
		/// down, and a baseline click zooms only while it is None.
		/// </summary>
		private MovingLine m_canMove=0;
		private MovingLine m_canMove2=0;
		private MouseButton m_MouseButton;
		/// <summary>
		/// Set once a baseline image has been shown. UpdateImage touches the views only while it is
		/// true.
		/// </summary>
		private bool m_bBaselineImage = false;
		private bool m_bProcessImage=false;

		private int m_nLeftLineX=0;
		private int m_nTopLineY=0;
		private int m_nBottomLineY=0;
		private int m_nRightLineX=0;
		private int m_nCurrentLeft;
		private int m_nCurrentRight;
		private int m_nCurrentTop;
		private int m_nCurrentBottom;

		/// <summary>
		/// Paths shown in the window title after a save. Inside SaveImageToDisk they briefly hold "
		/// : " plus the path before being reset to the bare path.
		/// </summary>
		public string l_pstrBaseLineImgPath="";
		public string l_pstrProcessedImgPath="";
		#endregion

		#region Declaration Of Structures
		/// <summary>
		/// m_saveSettings supplies the crop edges and processing flags that
		/// SetStructureForWriteSettings copies into the native structs.
		/// </summary>
		private SAVE_LOAD_SETTINGS m_saveSettings;
		private SAVE_LOAD_SETTINGS m_saveSettingsForDevice;
		#endregion

		#region Declaration Of Structures
		/// <summary>
		/// Current processing settings. Every checkbox and slider handler updates one member and
		/// then passes the whole struct to UpdateImage.
		/// </summary>
		private CImageProcessing.ImageSettingAttribute		m_ImgAttributes;
		#endregion

		#region Declaration Of bool type variables
		/// <summary>
		/// Decides which view ShowBaselineImage fills: true with no snapshot pending sends the
		/// image to the baseline tab, otherwise it goes to the processed tab.
		/// </summary>
		private bool						m_bIsBaseline;
		private bool						m_bAutocropEnabled;
		private bool m_bIsSnapShot = false;
		#endregion

		#region Declaration Of ControlCollection  to get all the controls on to form
		private System.Windows.Forms.Control.ControlCollection		m_CtrlCollection;
		
		#region OBJECTS INITIALISED
		private System.Windows.Forms.StatusBar m_StatusBar;
		private System.Windows.Forms.StatusBar.StatusBarPanelCollection m_Panel;
		private System.Windows.Forms.StatusBarPanel m_Panel2;
		#endregion

		private System.Windows.Forms.Control		m_pobjControl;
		private System.Drawing.Rectangle			m_objMdiClientArea;
		#endregion

		#region Declaration Of String
		private string						m_pStrOpenFileName;
		#endregion

		#region Declaration Of bool type variables
		private bool						m_bIsWindowShown;
		private bool						m_bIsFlip;
		#endregion
	
		#region Declaration Of bool type variables       
		/// <summary>
		/// Pause flag that TestCycleThread reads on each pass; while it is true the loop only
		/// sleeps.
		/// </summary>
		private bool						m_pIsThreadSuspend;
		#endregion
 	

		#endregion
		#endregion
		

		
		
		#endregion
		#region Menus, MenuItems Using In The Form
		private System.Windows.Forms.MainMenu mnuImagingView;

		public System.Windows.Forms.MainMenu MainMenu
		{
			get
			{
				return mnuImagingView;
			}
		}
		

		private System.Windows.Forms.MenuItem m_pMnuImgZoomIn;
		private System.Windows.Forms.MenuItem m_pMnuImgZoomOut;
		private System.Windows.Forms.MenuItem m_pMnuImgCommunications;
		private System.Windows.Forms.MenuItem m_pMnuImgHelp;
		private System.Windows.Forms.MenuItem m_pMnuImgAbout;
		private System.Windows.Forms.MenuItem m_pMnuImgHelpTopics;
		private System.Windows.Forms.MenuItem m_pMnuImgPortSetting;
		private System.Windows.Forms.Label m_pLblQualityPer;
			    
        public System.Windows.Forms.TabPage m_pBaselineTab;
        public System.Windows.Forms.TabPage m_pProcessedTab;
		private System.Windows.Forms.Panel m_pPnlProcessedImageView;
		private System.Windows.Forms.PictureBox m_pPicProcessedImageView;
        public System.Windows.Forms.TabControl m_ptbCtrlImageOps;

        private System.Windows.Forms.MenuItem m_pMnuImgDisconnect;
        private System.Windows.Forms.TabPage m_pTbpEnable;
        private System.Windows.Forms.GroupBox m_pGrpProcessEnableTest;       
        private System.Windows.Forms.Button m_pBtnStop;
        private System.Windows.Forms.Button m_pBtnPause;
        private System.Windows.Forms.Button m_pBtnPlay;
        private System.Windows.Forms.TrackBar m_pTbrCycleSpeed;
        private System.Windows.Forms.Label m_pLblCycleSpeed;
        private System.Windows.Forms.CheckBox m_pChkEdgeSharp;        
        private System.Windows.Forms.CheckBox m_pChkDocFilter;        
        private System.Windows.Forms.CheckBox m_pChkGammCorrection;       
        private System.Windows.Forms.CheckBox m_pChkHistogramst;
        private System.Windows.Forms.PictureBox tempPicBox;
        private System.Windows.Forms.Panel tempPanel;
        private System.Windows.Forms.Label m_pLblCycle;
        private System.Windows.Forms.MenuItem menuItem1;
        private System.Windows.Forms.MenuItem menuItem2;
        private System.Windows.Forms.MenuItem menuItem3;
        private System.Windows.Forms.MenuItem m_mnuExit;
        private System.Windows.Forms.MenuItem menuItem4;
        private System.Windows.Forms.MenuItem menuItem5;
        private System.Windows.Forms.MenuItem menuItem6;
        private System.Windows.Forms.MenuItem menuItem7;
        private System.Windows.Forms.Label m_pLblHistogramTest;
        private System.Windows.Forms.Label m_pLblGammaTest;
        private System.Windows.Forms.Label m_pLblDocTest;
        private System.Windows.Forms.Label m_pLblEdgeTest;
        private System.Windows.Forms.MenuItem m_pMnuImgFunctionExp;      

		/// <summary>
		/// Required designer variable.
		/// </summary>
		public System.ComponentModel.Container components=null;
		#endregion	
		
		#region Imaging Interface Functions
		/// <summary>
		/// Copies the toggle from the full-screen toolbar form. The caller must ensure that form
		/// exists, as the mouse-down handler does before calling.
		/// </summary>
		private void UpdateSpotMagniftCurrState()
		{
           
			m_bMagnifyState = m_pobjFullScreenFrm.CurrentSpotMagnifyState;
			
			if(m_bMagnifyState==true)spotMagnifyStatus=true;
			else						spotMagnifyStatus=false;
		}

		/// <summary>
		/// Creates the full-screen toolbar form on first use. In both cases it sets the stored
		/// state and the button's Checked together, so the two stay equal.
		/// </summary>
		public void FullScreenOnSpotStatus(bool f_bStatus)
		{
            if (m_pobjFullScreenFrm == null)
            {
                m_pobjFullScreenFrm = new FullScreenMenuOption();
                m_pobjFullScreenFrm.CurrentSpotMagnifyState = f_bStatus;
                m_pobjFullScreenFrm.m_objbtSpoyMagnify.Checked = f_bStatus;
            }
            else
            {
                m_pobjFullScreenFrm.CurrentSpotMagnifyState = f_bStatus;
                m_pobjFullScreenFrm.m_objbtSpoyMagnify.Checked = f_bStatus;
            }
		}
		
		public void AdjustSizeOfOpenImage()
        {
            // Re-fits both views after the panel size changes. Each picture box is made 20 pixels
            // smaller than its panel in both directions; for example, a 700 by 520 panel gives a
            // 680 by 500 box.
            if ((this.m_pPnlImageView != null) && (this.m_pPicImageView != null))
            {

                #region Code for Baseline image resizing when Size of image view panel got changed.

                this.m_pPicImageView.Size = new System.Drawing.Size(this.m_pPnlImageView.Width - 20, this.m_pPnlImageView.Height - 20);
                this.m_nBaseImageViewWidth = this.m_pPicImageView.Width;
                this.m_nBaseImageViewheight = this.m_pPicImageView.Height;

                // Check for Auto fit image menu item status
                if (m_bAutoFit == true)
                {
                    // If Auto fit flag set, then call for shrink image
                    this.ShrinkImage();
                }
                else// If it is unchecked
                {
                    // With auto-fit off, the image keeps its natural size and the picture box is
                    // resized to the bitmap instead of the panel.
                    this.m_pPicImageView.SizeMode = PictureBoxSizeMode.Normal;
                    this.m_pBitmapBaseLine = this.m_pPicImageView.Image as Bitmap;
                    this.m_nCapturedBaseLineImageWidth = this.m_pPicImageView.Image.Width;

                    Bitmap l_pBitmap = this.m_pBitmapBaseLine;

                    if (l_pBitmap != null)
                    {
                        this.m_pPicImageView.Width = l_pBitmap.Width;
                        this.m_pPicImageView.Height = this.m_pBitmapBaseLine.Height;
                        this.m_nBaseImageViewWidth = this.m_pBitmapBaseLine.Width;
                        this.m_nBaseImageViewheight = this.m_pBitmapBaseLine.Height;
                    }

                    WriteZoomPercentToSatusBar();
                }

                // Crop lines are laid out again against the fixed 640 by 480 limits after every
                // resize.
                SetCropRectangle(this.m_nMaxImgWidth, this.m_nMaxImgHeight);

                #endregion
            }
            if ((this.m_pPnlProcessedImageView != null) && (this.m_pPicProcessedImageView != null))
            {
                // These first two assignments record the panel size. They are replaced two lines
                // later by the picture box size, which is 20 pixels smaller.
                this.m_nProcessImageViewWidth = this.m_pPnlProcessedImageView.Width;
                this.m_nProcessImageViewHeight = this.m_pPnlProcessedImageView.Height;

                this.m_pPicProcessedImageView.Size = new System.Drawing.Size(this.m_pPnlProcessedImageView.Width - 20, this.m_pPnlProcessedImageView.Height - 20);
                this.m_nProcessImageViewWidth = this.m_pPicProcessedImageView.Width;
                this.m_nProcessImageViewHeight = this.m_pPicProcessedImageView.Height;
            }

		}

		#region ------Spot Magnify Related Functions and Properties--------
		public bool SpotMagnifyStatus
		{
			get
			{
				return spotMagnifyStatus;
			}
			set
			{
				spotMagnifyStatus = value;
			}
		}
		#endregion ------Spot Magnify Related Functions and Properties--------


		#region Combo handle related function
		/// <summary>
		/// Borrows the combo box owned by the main window. The result of the as cast is used
		/// without a check, so the parent must be a frmApplicationWindow.
		/// </summary>
		private void SetComboHandle()
		{
			Form objParent	   = this.MdiParent;
			frmApplicationWindow objMainWnd = objParent as frmApplicationWindow;
			hComboHandle = objMainWnd.ComboHandel;
		}
		#endregion

		#region   PortSetting Window Handel
		/// <summary>
		/// Like the toolbar, left dock bar and image-settings helpers below, this takes a control
		/// owned by the main window and dereferences the cast result directly, so it needs a
		/// frmApplicationWindow parent.
		/// </summary>
		private void SetPortSettingWinHandle()
		{
			Form objParent	   = this.MdiParent;			
			frmApplicationWindow objMainWnd = objParent as frmApplicationWindow;
			m_pnlPortSettings = objMainWnd.PortSettingWinHandel;
		}
		#endregion

		#region ToolBar Window Handel
		private void SetToolBarHandle()
		{
			Form objParent	   = this.MdiParent;			
			frmApplicationWindow objMainWnd = objParent as frmApplicationWindow;
			m_TBScn= objMainWnd.ToolBarHandel;
		}
		#endregion

		#region LeftDockBar Window Handel
		private void SetLeftDockBarWinHandle()
		{
			Form objParent	   = this.MdiParent;			
			frmApplicationWindow objMainWnd = objParent as frmApplicationWindow;
			m_pnlLeftDockBar = objMainWnd.LeftDockBarWinHandel;
		}
		#endregion
		
		#region ImageSettingsWin Window Handel
		private void SetImageSettingsWinHandle()
		{
			Form objParent	   = this.MdiParent;			
			frmApplicationWindow objMainWnd = objParent as frmApplicationWindow;
			m_pImageSettingsWin=objMainWnd.ImageSettingsWinHandel;
		}
		#endregion

		#region TreeView Display Handle
		/// <summary>
		/// Leaves m_trvLeftDisplay unchanged when the parent is not a frmApplicationWindow.
		/// </summary>
		private void SetTreeViewLftDisplayHandle()
		{
			Form objParent	   = this.MdiParent;			
			frmApplicationWindow objMainWnd = objParent as frmApplicationWindow;
			if(objMainWnd != null)
			{
			 m_trvLeftDisplay =   objMainWnd.TreeViewLftDisplayHandle;
			}
		}
		#endregion

		#region autofit check box handle
		/// <summary>
		/// Leaves the checkbox handle unchanged when the parent is not a frmApplicationWindow; the
		/// Shift+Tab handling in KeyUp tests it for null.
		/// </summary>
		private void SetAutoFitCheckBoxHandle()
		{
			Form objParent	   = this.MdiParent;			
			frmApplicationWindow objMainWnd = objParent as frmApplicationWindow;
			
			if(objMainWnd!=null)
			{
				m_pchkImgAutoFitImg = objMainWnd.CheckAutoFitBoxHandel;
			}
		}
		#endregion
		
		#region Setter function to hold the state of the flage  m_atoFit
		/// <summary>
		/// Only records the flag. It takes effect the next time AdjustSizeOfOpenImage or
		/// ShowBaselineImage runs.
		/// </summary>
		public void SetAutoFit(bool f_bIsAutoFit)
		{
			m_bAutoFit = f_bIsAutoFit;
		}

		#endregion

		#region RefreshMouseCoordinates
		/// <summary>
		/// Refresh the mouse coordinates
		/// </summary>
		public void RefreshMouseCoordinate()
		{
			// Blanks both status panels to a single space; it does nothing when there is no
			// frmApplicationWindow parent.
			Form objParent = this.MdiParent;
			frmApplicationWindow objMainWnd = objParent as frmApplicationWindow;
			if (objMainWnd != null)
			{
				objMainWnd.m_panel2.Text = " ";//refresh the mouse coordinates when mouse leaves the image view form
				objMainWnd.m_panel4.Text = " ";
			}
			
		}
		#endregion
         
		#region IsJPEGFileFormat
		/// <summary>
		/// Returns false when the form has no frmApplicationWindow parent. UpdateImage passes the
		/// result to ApplyImageSettings.
		/// </summary>
		private bool IsJPEGFileFormat()
		{
			bool blnRes=false;

			Form objParent	   = this.MdiParent;			
			frmApplicationWindow objMainWnd = objParent as frmApplicationWindow;
			
			if(objMainWnd !=null)
			{
				blnRes=objMainWnd.m_bIsJPEGFileFormat;
			}
			return blnRes;

		}
		#endregion
        
		#region FileExt
		public string FileExt
		{
			get
			{// Get the file format from this
				return m_pstrFileExt;
			}
			set
			{// Set the file from this value
				m_pstrFileExt = value;
			}

		}
		#endregion

		#region InvokeDisplayCompressSize
        public void InvokeDisplayCompressSize()
        {
            // Recomputes the size, compressed size and ratio display from the current settings,
            // for callers outside the form.
            DisplayCompressSize(m_ImgAttributes);
        }
		#endregion

		#region g_pChkGammCorrection_CheckedChanged
		/// <summary>
		/// Mirrors the local checkbox into the main window's enabler state. It writes only when the
		/// values differ, so nothing is assigned when they already match; the doc-filter and edge
		/// handlers below follow the same pattern.
		/// </summary>
		private void m_pChkGammCorrection_CheckedChanged(object sender, System.EventArgs e)
		{
			Form objParent = this.MdiParent;
			frmApplicationWindow objMainWnd = objParent as frmApplicationWindow;
			if(objMainWnd!=null)
			{
				if(m_pChkGammCorrection!=null)
				{
					if(objMainWnd.GammaCorrEnablerChkState!=m_pChkGammCorrection.Checked)
					{
						objMainWnd.GammaCorrEnablerChkState = m_pChkGammCorrection.Checked;
					}
				}
			}
		}
		#endregion
		
		#region private void m_pChkDocFilter_CheckedChanged
		private void m_pChkDocFilter_CheckedChanged(object sender, System.EventArgs e)
		{
			Form objParent = this.MdiParent;
			frmApplicationWindow objMainWnd = objParent as frmApplicationWindow;
			if(objMainWnd!=null)
			{
				if(m_pChkDocFilter!=null)
				{
					if(objMainWnd.DocFilterEnablerChkState!=m_pChkDocFilter.Checked)
					{
						objMainWnd.DocFilterEnablerChkState = m_pChkDocFilter.Checked;
					}
				}
			}
		}
		#endregion

		#region private void m_pChkEdgeSharp_CheckedChanged
		private void m_pChkEdgeSharp_CheckedChanged(object sender, System.EventArgs e)
		{
			Form objParent = this.MdiParent;
			frmApplicationWindow objMainWnd = objParent as frmApplicationWindow;
			if(objMainWnd!=null)
			{
				if(m_pChkEdgeSharp!=null)
				{
					if(objMainWnd.EdgeSharpeningEnablerChkState!=m_pChkEdgeSharp.Checked)
					{
						objMainWnd.EdgeSharpeningEnablerChkState = m_pChkEdgeSharp.Checked;
					}
				}
			}
		}
		#endregion
		
		#region GetExposureValFromSlider
		/// <summary>
		/// Converts a device exposure value back to a slider position by dividing by 78.74 and
		/// rounding. For example, 157 gives 1.99, which rounds to 2. Any value up to 78.74,
		/// including 0 and negatives, gives position 1.
		/// </summary>
		public short GetPositionForExposureSlider(short nExposure)
		{
			double dTemp;
			double dExposure;
			dExposure = nExposure;
			if (dExposure > 78.74)
			{
				dTemp = dExposure / 78.74;
			}
			else
			{
				dTemp = 1;
			}
			short nRetValue = 0;
			nRetValue = (short)System.Math.Round(dTemp);
			return nRetValue;
		}
		#region Get Exposure for middle Position of Exposure
		public short GetExposureValFromSlider(bool bIsForDisplayText)
		{
			// One slider position maps to two scales. For display text it is position times 10, so
			// position 2 shows 20; for the device it is position times 78.74 rounded, so position
			// 2 sends 157.
			if (bIsForDisplayText)
			{
				return (short)System.Math.Round((double)(m_pTbrExposure.Value * 10));
			}
			else
			{
				return (short)System.Math.Round(m_pTbrExposure.Value * 78.74);
			}
		}
		#endregion
		public short GetGainValFromSlider()
		{
			// Positions 3 and 4 map to gains 4 and 8. Any other position is returned unchanged, so
			// position 2 gives gain 2.
			if (m_pTbrGain.Value == 4)
			{
				return 8;
			}
			else if (m_pTbrGain.Value == 3)
			{
				return 4;
			}
			else
			{
				return (short)m_pTbrGain.Value;

			}
		}
		public short GetPosForGainSlider(short nGain)
		{
			// Inverse of GetGainValFromSlider: gain 8 gives position 4 and gain 4 gives position
			// 3. Other values from 1 to 8 pass through unchanged, and anything outside that range
			// falls back to 1.
			if (nGain == 8)
			{
				return 4;
			}
			else if (nGain == 4)
			{
				return 3;
			}
			else if (nGain >= 1 && nGain <= 8)
			{
				return nGain;
			}
			return 1;
		}
		public short GetSliderPosAsPerGammaCorrection(double f_dGammCorrection)
		{
			// Zero is handled first because its logarithm is undefined. Otherwise the position is
			// ten times the base-10 log of the gamma rounded to one decimal: 2.04 rounds to 2.0,
			// log10 gives 0.301, times 10 is 3.01, so the position is 3.
			if (f_dGammCorrection == 0)
			{
				return 0;
			}
			
			f_dGammCorrection = System.Math.Round(f_dGammCorrection, 1);

			double	dGammaCorrectionPos = System.Math.Log10(f_dGammCorrection) * 10;
			return (short)System.Math.Round(dGammaCorrectionPos);
		}
		public short GetSliderPosAsPerDocFilter(int f_dDocFilter)
		{
			// Convert.ToInt16 throws OverflowException for values outside -32768 to 32767 instead
			// of wrapping.
			return Convert.ToInt16(f_dDocFilter);
		}
		public short GetSliderPosAsPerEdgeSharpen(int f_dEdgeSharpen)
		{
			return Convert.ToInt16(f_dEdgeSharpen);

		}
		#endregion

		#region "Window" Menu EventHandlers
		

		#region mnuImgPrintSetup_Click
		private void mnuImgPrintSetup_Click(object sender, System.EventArgs e)
		{
			m_pDlgPageSetup.ShowDialog();
		}
		#endregion

		#region tbrEdgeSharp_Scroll
		public void tbrEdgeSharp_Scroll()
		{
            // Stores the edge-sharpen slider value in m_ImgAttributes, resyncs the percentage text
            // box, and re-renders when either edge checkbox is on. Any exception is swallowed, so
            // a failed render leaves the view as it was.
            try
            {
                // Get the  Edge Strength Value
                Int16 iTemp = (Int16)m_pTbrEdgeSharp.Value;
                m_ImgAttributes.nEdgeSharpen = iTemp;
                double dTemp = 0;
                // With an empty text box and a value of 0 or less, CompareTo between the empty
                // string and the value text is nonzero, so the box stays empty.
                if ((m_pTxtEdgeSharpPer.Text.Length == 0) && (iTemp <= 0))
                {
                    if (m_pTxtEdgeSharpPer.Text.CompareTo(iTemp.ToString()) == 0)
                    {
                        m_pTxtEdgeSharpPer.Text = iTemp.ToString();
                    }
                }
                else
                {
                    // Rewrites the text only when it does not parse or its whole-number part
                    // differs. For slider value 5, "5.0" is kept while "4" becomes "5".
                    if (!double.TryParse(m_pTxtEdgeSharpPer.Text, out dTemp) || (Int32)dTemp != iTemp)
                    {
                        m_pTxtEdgeSharpPer.Text = iTemp.ToString();
                    }

                }
                // Either edge checkbox is enough to re-render. The slider value has already been
                // stored above even when no re-render follows.
                if ((m_pChkEdgeSharp.Checked == true) || (m_pChkEdgeSharpeningEnabler.Checked == true))
                {
                    // Apply Edge sharping to a Image
                    UpdateImage(m_ImgAttributes);
                }
            }
            catch (Exception)
            {
            }
			
		}
		#endregion

		#region WriteSettingsToINI
		public void WriteSettingsToINI(object f_psender, System.EventArgs f_pEvent)
		{
			this.SaveLoadSettings();
		}
		#endregion
        
		#region Access Specifier for ChecKBox DocFilterChkState
		public bool DocFilterChkState
		{
			get
			{
				return m_pChkDocFilter.Checked;
			}
			set
			{
				m_pChkDocFilter.Checked=value;
			}

		}
		#endregion

		#region Access Specifier for ChecKBox EdgeSharpChkState
		public bool EdgeSharpChkState
		{
			get
			{
				return m_pChkEdgeSharp.Checked;
			}
			set
			{
				m_pChkEdgeSharp.Checked=value;
			}

		}
		#endregion

		#region Access Specifier for ChecKBox Gamma Correction
		public bool GammCorrectionChkState
		{
			get
			{
				return m_pChkGammCorrection.Checked;
			}
			set
			{			
				m_pChkGammCorrection.Checked=value;
			}
		}
		#endregion
		#region LoadSettingsFromINIFile
		public void LoadSettingsFromINIFile(object sender, System.EventArgs e)
		{
			ReadSettingsFromINI();
		}
		#endregion

		#region Histogram related functions
		#region Histogram_CheckedChanged
		public void Histogram_CheckedChanged()
		{
            // Both histogram flags come from the two histogram checkboxes. The Play button's state
            // ignores bHistogram and depends only on the four flags tested below.
            m_ImgAttributes.bHistogram = m_pChkHistogram.Checked;
            m_ImgAttributes.bHistogramStretch = m_pChkHistogramst.Checked;
            UpdateImage(m_ImgAttributes);
			//if none else left then disable the play button
			if ((m_ImgAttributes.bDocumentFilter == false) && (m_ImgAttributes.bEdgeSharpen == false) &&
				(m_ImgAttributes.bGammaCorrection == false) && (m_ImgAttributes.bHistogramStretch == false))
				m_pBtnPlay.Enabled = false;
			else
				m_pBtnPlay.Enabled = true;
		}
		#endregion
		#endregion

		#region  Capture image related functions
		#region chkFlipImage_CheckedChanged
		public void chkFlipImage_CheckedChanged()
		{
			// A flip takes effect through a full re-render of the baseline from its source bitmap.
			m_ImgAttributes.bFlipImage = m_pChkFlipImage.Checked;
			UpdateImage(m_ImgAttributes);			
		}
		#endregion	
		#endregion

		#region image procesing related functions
		#region Enable and Cisable related functions
		#region checkboxes States
        #region DocFilterState
		/// <summary>
		/// Reads the enabler state from the main window, not from a local checkbox. It dereferences
		/// the cast result, so it needs a frmApplicationWindow parent; the gamma and edge helpers
		/// below work the same way.
		/// </summary>
		private bool DocFilterState()
		{
		
			Form objParent		   = this.MdiParent;			
			frmApplicationWindow objMainWnd = objParent as frmApplicationWindow;		

			return objMainWnd.DocFilterEnablerChkState;
		}
		#endregion
		#region GammaCorrState
		private bool GammaCorrState()
		{
			Form objParent		   = this.MdiParent;			
			frmApplicationWindow objMainWnd = objParent as frmApplicationWindow;	
			
			return objMainWnd.GammaCorrEnablerChkState;
		}
		#endregion

		private bool EdgeSharpState()
		{
			Form objParent		   = this.MdiParent;			
			frmApplicationWindow objMainWnd = objParent as frmApplicationWindow;	

			return objMainWnd.EdgeSharpeningEnablerChkState;
		}
		#endregion
		#region Functions and event handlers
		#region chkDocFilter_CheckedChanged
		public void chkDocFilter_CheckedChanged()
		{
			// Play stays enabled while any of document filter, edge sharpen, gamma correction or
			// histogram stretch is on. The image is re-rendered after the button state is set; the
			// gamma and edge handlers below follow the same order.
			m_ImgAttributes.bDocumentFilter = DocFilterState();
            if (m_ImgAttributes.bDocumentFilter == false && m_ImgAttributes.bEdgeSharpen == false &&
                m_ImgAttributes.bGammaCorrection == false && m_ImgAttributes.bHistogramStretch == false)
                m_pBtnPlay.Enabled = false;
            else
                m_pBtnPlay.Enabled = true;

            UpdateImage(m_ImgAttributes);			
		
			
		}
		#endregion

		#region chkGammCorrection_CheckedChanged
		public void chkGammCorrection_CheckedChanged()
		{
			m_ImgAttributes.bGammaCorrection =  GammaCorrState();
			if ((m_ImgAttributes.bDocumentFilter == false) && (m_ImgAttributes.bEdgeSharpen == false) &&
				(m_ImgAttributes.bGammaCorrection == false) && (m_ImgAttributes.bHistogramStretch == false))
				m_pBtnPlay.Enabled = false;
			else
				m_pBtnPlay.Enabled = true;

			UpdateImage(m_ImgAttributes);			
		}
		#endregion

		#region chkEdgeSharp_CheckedChanged
		public void chkEdgeSharp_CheckedChanged()
		{			
			m_ImgAttributes.bEdgeSharpen		= EdgeSharpState();
			if ((m_ImgAttributes.bDocumentFilter == false) && (m_ImgAttributes.bEdgeSharpen == false) &&
				(m_ImgAttributes.bGammaCorrection == false) && (m_ImgAttributes.bHistogramStretch == false))
				m_pBtnPlay.Enabled = false;
			else
				m_pBtnPlay.Enabled = true;

            UpdateImage(m_ImgAttributes);
		}
		#endregion
		#endregion
		#endregion
		//------------------View ToolBar	
		#endregion
		#region mnuImgSettings_Click
		private void mnuImgSettings_Click(object sender, System.EventArgs e)
		{
			// The menu check mark and the panel visibility are each flipped on their own, so they
			// agree only if they started in step.
			m_pMnuImgSettings.Checked = !m_pMnuImgSettings.Checked;
			m_pImageSettingsWin.Visible = !m_pImageSettingsWin.Visible;
		}
		#endregion

		#region MnuImgPortSettingsWindow_Click
		private void MnuImgPortSettingsWindow_Click(object sender, System.EventArgs e)
		{

			// Checked means the port window is showing. Unchecking also maximises this form before
			// raising the hide event.
			if(m_pMnuImgPortSettingsWindow.Checked)
			{				
                this.WindowState = FormWindowState.Maximized;
				m_pMnuImgPortSettingsWindow.Checked = false;
                // raise the m_pEventHandler
                raise_m_pEventHandler(sender, (Int32)m_ImagingEvents.EV_HIDE_PORT_SETTING_WINDOW);	

			}
			else
			{
				m_pMnuImgPortSettingsWindow.Checked = true;
                // raise the m_pEventHandler
                raise_m_pEventHandler(sender, (Int32)m_ImagingEvents.EV_SHOW_PORT_SETTING_WINDOW);
			}
		}
		#endregion


		#region Zoom
		public void ImageZoomOut(object sender, System.EventArgs e)
		{
			// Direction is passed through m_MouseButton before the shared zoom routine runs:
			// RightButton zooms out and LeftButton zooms in.
			m_MouseButton = MouseButton.RightButton;
			ZoomInZoomOut();			
		}
	
		public void ImageZoomIn(object sender, System.EventArgs e)
		{
			m_MouseButton = MouseButton.LeftButton;
			ZoomInZoomOut();			
		}
		#endregion

		#region Preferences
		private void MnuImgPreferences_Click(object sender, System.EventArgs e)
		{
			frmPreferences objPreferences =new frmPreferences();
			objPreferences.ShowDialog();
		}
		#endregion

		#region PrintImage

		public void PrintImage(object sender, System.EventArgs e)
		{
			// Prints the image currently in the baseline view, then releases the print helper's
			// resources.
			CPrintOptions pobjPrint = new CPrintOptions();
			pobjPrint.PrintImage(this.m_pPicImageView.Image);
			if (pobjPrint != null)
			{
				pobjPrint.ReleaseResources();
			}
		
		}
		#endregion

		#region mnuImgPrintPreview_Click
		internal void mnuImgPrintPreview_Click(object sender, System.EventArgs e)
		{
			CPrintOptions pobjPrint = new CPrintOptions();
			pobjPrint.ImagePreview(this.m_pPicImageView.Image	);
			if (pobjPrint != null)
			{
				pobjPrint.ReleaseResources();
			}
		}

		private void printDoc_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
		{
			// Draws the baseline image at a fixed offset of 8 by 80 page units from the origin.
			e.Graphics.DrawImage(this.m_pPicImageView.Image, 8, 80);
		}



		#endregion

		#endregion

		#region Show Base Line Image
		/// <summary>
		/// Shows a device capture. The baseline branch reloads the file into three separate
		/// bitmaps, fits or sizes the view, re-applies processing, resets the crop lines and
		/// refreshes the size text; otherwise the file goes to the processed tab. Any exception
		/// retries the whole call through a counter kept in Module1, up to five retries, before
		/// giving up and re-enabling the capture buttons.
		/// </summary>
		public unsafe void ShowBaselineImage(CDibDoc *f_pDibDoc, string f_pStrFileName)
		{


            m_bImageCaptured = true;
            this.AdjustView();
            // The view is first fitted to the panel minus 20 pixels. ShrinkImage or the
            // auto-fit-off branch later resizes it again.
            this.m_pPicImageView.Size = new System.Drawing.Size(this.m_pPnlImageView.Width - 20, this.m_pPnlImageView.Height - 20);
			this.m_nBaseImageViewWidth= this.m_pPicImageView.Width; 
			this.m_nBaseImageViewheight= this.m_pPicImageView.Height;

 			this.m_pPicImageView.SizeMode = PictureBoxSizeMode.Normal;

			if (f_pDibDoc  != null)
			{
				try
				{
                  
					if (m_pDibDoc != null)
						m_pDibDoc = null;
					m_pDibDoc = f_pDibDoc;
					m_bIsTakenFromDevice	= true;

					m_pLblImgPath.Text = "";

						// Check is Base Line or Processed Image is coming to imaging view
					if(m_bIsBaseline ==true && !m_bIsSnapShot)
					{
                        this.m_strBaseFile =f_pStrFileName;
						m_bBaselineImage = true;
						// Convert it to Bitmap
                        m_pTempBitmap = Image.FromFile(f_pStrFileName) as Bitmap;
						m_pBaseBitmap = Image.FromFile(f_pStrFileName) as Bitmap;
					// Assign the Captured Image as Bitmap to imaging view
						m_pBitmapBaseLine	   = Image.FromFile(f_pStrFileName) as Bitmap;
						m_nCapturedBaseLineImageWidth = m_pBitmapBaseLine.Width;
						ShrinkImage();
						// Set before UpdateImage runs, because UpdateImage applies processing only
						// while this flag is true.
						m_bIs8bitGrayScale=true;
						m_bIsBlankImageOpen = false;// when the image is captured from the device then blank image flag is reset
						// After ShrinkImage the view holds the fitted image, which becomes both
						// the original and the zoom reference.
						Image TempImage = m_pPicImageView.Image;
                        
						m_pBitmapOriginal		=	TempImage as Bitmap;
						m_pBitmapZoom			=	TempImage as Bitmap;
						m_bIsSnapShot			=	false;
						#region AutoCrop Check Box
						if(m_bAutoFit==false)
						{
							if(m_pPicImageView !=null)
							{
								m_pPicImageView.SizeMode = PictureBoxSizeMode.Normal;
								// With auto-fit off, the file is loaded again at full size and the
								// view is sized to match it.
								m_pPicImageView.Image = Image.FromFile(f_pStrFileName);
								
								m_pBitmapBaseLine =  m_pPicImageView.Image as Bitmap;

								System.Threading.Thread.Sleep(50);
								//the image is refreshed after a short wait and the size of the
								//captured image view is taken from the loaded image
								Bitmap temp = new Bitmap(m_pBitmapBaseLine, new Size(m_pBitmapBaseLine.Width, m_pBitmapBaseLine.Height));
								if (temp != null)
								{
									m_nCapturedBaseLineImageWidth = temp.Width;
									WriteZoomPercentToSatusBar();
									m_pPicImageView.Width=temp.Width;
									m_pPicImageView.Height=temp.Height;
									m_nBaseImageViewWidth = temp.Width;
									m_nBaseImageViewheight = temp.Height;
								}
							}
						}	
						else
							m_pBitmapBaseLine =  m_pPicImageView.Image as Bitmap;
						#endregion
						
						// Processing, crop lines and size text are refreshed in that order after
						// the view is sized, because UpdateImage scales its result to the current
						// view image size.
						this.UpdateImage(m_ImgAttributes);

						// Set all the crop values for Line display
						this.SetCropRectangle(m_nMaxImgWidth, m_nMaxImgHeight);
					

                        // Display Uncompressed and Compressed Image size as well as ratio
                        this.DisplayCompressSize(m_ImgAttributes);
						m_pPicImageView.Invalidate();

					}
					else // It Should be Processed Image So Change the Tabbed Control to Processed Tab
					{
						// The grayscale flag is cleared after this call, so later UpdateImage
						// calls skip processing until the flag is set again.
						ShowProcessedImage(f_pStrFileName);	
						m_bIs8bitGrayScale=false;
					}
                    // Reached on success. The capture buttons are re-enabled and the image is
                    // marked unsaved, so SaveImageToFile will write it.
                    this.m_pBtnCaptureProcess.Enabled = true;
					this.m_pBtnCaptureImage.Enabled = true;
                    m_bIsImageSaved = false;
				}
				catch(Exception)
				{
					// This method never resets the counter, so once it exceeds 5, later failures
					// skip the retry and go straight to re-enabling the buttons.
					Module1.g_nShowImageRetryCount++;
					if(Module1.g_nShowImageRetryCount<=5)
					{
						ShowBaselineImage(f_pDibDoc,f_pStrFileName);
					}
					else
					{
                        this.m_pBtnCaptureProcess.Enabled = true;
                        this.m_pBtnCaptureImage.Enabled = true;
					}
				}					
			}
		}
		#endregion
		
		
        
		#region ShowProcessedImg
		/// <summary>
		/// Shows a device capture in the processed tab at natural size. The file is loaded once to
		/// read its dimensions and again into the picture box, and the box is then sized to that
		/// image.
		/// </summary>
		public unsafe void ShowProcessedImg(CDibDoc *f_pDibDoc, string f_pStrFileName)
		{
			m_bProcessImageCaptured = true;
            AdjustView();
            
            // Set the auto fit view display 
            this.m_nProcessImageViewWidth = this.m_pPnlProcessedImageView.Width;
            this.m_nProcessImageViewHeight = this.m_pPnlProcessedImageView.Height;
			
            this.m_pPicProcessedImageView.Size = new System.Drawing.Size(this.m_pPnlProcessedImageView.Width - 20, this.m_pPnlProcessedImageView.Height - 20);
            this.m_nProcessImageViewWidth = this.m_pPicProcessedImageView.Width;
			this.m_nProcessImageViewHeight= this.m_pPicProcessedImageView.Height;
  
            this.m_pPicProcessedImageView.SizeMode = PictureBoxSizeMode.Normal;

			if (f_pDibDoc  != null)
			{
				try
				{
					if (m_pDibDoc != null)
						m_pDibDoc = null;
					m_pDibDoc = f_pDibDoc;
					//this is used to make the sharpness slider of beta processing usable in the Beta Image Processing
					m_bIsTakenFromDevice	= true;

						m_pLblImgPath.Text = "";
		
					#region Assign the Processed Image As Bitmap to the Processed View
						m_pBitmapProcessed	   = Image.FromFile(f_pStrFileName) as Bitmap;

						if (m_pBitmapProcessed != null)
						{
							// Natural dimensions. They are overwritten further down with the
							// displayed image size, which is the same while the image is not
							// shrunk.
							m_nInitialImageSize = m_pBitmapProcessed.Width;
							m_nInitialImageHeight = m_pBitmapProcessed.Height;
						}
                        
                        #region AutoCrop Check Box
                        m_bIsProcessImShrinked = false;
                        if (m_pPicProcessedImageView != null)
						{
							m_pPicProcessedImageView.SizeMode = PictureBoxSizeMode.Normal;
							m_pPicProcessedImageView.Image = Image.FromFile(f_pStrFileName);

							// Disposes the first load, which was used only for its size, before
							// the field is pointed at the picture box image.
							if (m_pBitmapProcessed != null)
								m_pBitmapProcessed.Dispose();
							m_pBitmapProcessed =  m_pPicProcessedImageView.Image as Bitmap;
							if (m_pBitmapProcessed != null)
							{
								m_pPicProcessedImageView.Width=m_pBitmapProcessed.Width;
								m_pPicProcessedImageView.Height=m_pBitmapProcessed.Height;
								m_nProcessImageViewWidth=m_pBitmapProcessed.Width;
								m_nProcessImageViewHeight=m_pBitmapProcessed.Height;
							}
						}
						WriteZoomPercentToSatusBar();
                        #endregion

					#endregion
          
						m_bIs8bitGrayScale=true;
						m_bIsBlankImageOpen = false;// when the image is captured from the device then blank image flag is reset

						Image TempImage = m_pPicProcessedImageView.Image;

						m_pProcessedBitmapOriginal			 =	TempImage as Bitmap;
						m_pProcessBitmapZoom				 =	TempImage as Bitmap;
						m_bIsSnapShot						 =	false;
					#region Apply Effects To Image

                    // UpdateImage changes only the baseline view or the full-screen copy. The
                    // processed bitmap is re-read from its picture box right after.
                    this.UpdateImage(m_ImgAttributes);
					#endregion
		
					m_pBitmapProcessed = m_pPicProcessedImageView.Image as Bitmap;

					Int32 nPicProcessedWidth = 0;
					Int32 nPicProcessedHeight = 0;
					if ((m_pPicProcessedImageView != null) && (m_pPicProcessedImageView.Image != null))
					{
						nPicProcessedWidth = m_pPicProcessedImageView.Image.Width;
						nPicProcessedHeight = m_pPicProcessedImageView.Image.Height;
					}
					#region Check Zoom Width And Height
                    // m_bIsProcessImShrinked was cleared above. While it is still false, the
                    // displayed size is recorded as the initial size and the box is sized to it.
                    if (m_bIsProcessImShrinked == false)
					{
						m_nInitialImageSize		= nPicProcessedWidth;
						m_nInitialImageHeight	= nPicProcessedHeight;
						if (m_pPicProcessedImageView != null)
						{
							m_pPicProcessedImageView.Width = nPicProcessedWidth;
							m_pPicProcessedImageView.Height = nPicProcessedHeight;
						}

						WriteZoomPercentToSatusBar();
					}
					#endregion

					this.m_pBtnCaptureProcess.Enabled = true;
                    this.m_pBtnCaptureImage.Enabled = true;
					m_bIsImageSaved = false;
					WriteZoomPercentToSatusBar();
                    m_pPicProcessedImageView.Invalidate();
				}
				catch(Exception)
				{
					this.m_pBtnCaptureProcess.Enabled = true;
					this.m_pBtnCaptureImage.Enabled = true;
				}
			}
			
		}

		#endregion

			

		#region ImageDisplay And Related Events

		#region pnlImageView_MouseUp
		public void pnlImageView_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Ends any drag or magnification. The compressed-size text is refreshed only when the
			// magnifier is off.
			m_MouseState = MouseState.MouseUp;   // Reset the Mouse Event
			m_MovingLine = MovingLine.None;
			if(true==spotMagnifyStatus)
			{// If Spot Magnify Sttaus is set, hide the Form
				m_ZoomedImage.Hide();
			}

            if (spotMagnifyStatus == false)
            {
                // Display Image Size. File Size and Ratio if Spot Magnify State is not set
                DisplayCompressSize(m_ImgAttributes);
            }

		}
		#endregion
		#region pnlProcessedImageView_MouseUp
		public void pnlProcessedImageView_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Same reset as the baseline panel, but without refreshing the size text.
			m_MouseState = MouseState.MouseUp;
			m_MovingLine = MovingLine.None;
			if(true==spotMagnifyStatus)
			{
				m_ZoomedImage.Hide();
			}
		}
		#endregion

		#region pnlImageView_MouseLeave
		public void pnlImageView_MouseLeave(object sender, System.EventArgs e)
		{
			// Blanks the status coordinates and ends any drag or magnification when the pointer
			// leaves.
			RefreshMouseCoordinate();
			m_MouseState = MouseState.MouseUp;
			m_MovingLine = MovingLine.None;
			if(true==spotMagnifyStatus)
			{
				m_ZoomedImage.Hide();
			}
		}
		#endregion

		#region m_pPnlImageView_Resize
		private void pnlImageView_Resize(object sender, System.EventArgs e)
		{
			// Forces a repaint of the panel after a resize.
			m_pPnlImageView.Invalidate();
		}
		#endregion

		#region frmImagingView_SizeChanged
		private void frmImagingView_SizeChanged(object sender, System.EventArgs e)
		{
		}
		#endregion

		#endregion

		#region UpdateImage
		private void UpdateImage(CImageProcessing.ImageSettingAttribute f_ImgAttributes)
		{
			// Re-renders the baseline from m_pBaseBitmap. It clones the source, applies
			// f_ImgAttributes when the grayscale flag is set, and scales the result to the size on
			// screen: into tempPicBox while the full-screen form is visible, otherwise into the
			// baseline view. Any exception, including one from a missing base bitmap, is swallowed
			// and leaves the views unchanged.
			try
			{
				// Fills m_pBitmapOriginal from the view the first time a baseline exists.
				if((m_pBitmapOriginal  ==	null) && m_bBaselineImage)
					m_pBitmapOriginal  =	m_pPicImageView.Image as Bitmap;

                m_pTempBitmap = m_pBaseBitmap;
                // Cloning keeps m_pBaseBitmap unmodified, so each call starts from the raw image
                // and settings do not stack.
                m_pTempBitmap = m_pBaseBitmap.Clone() as Bitmap;
				#region Apply Effects To Image
				CImageProcessing ip = new CImageProcessing();
				if(m_bIs8bitGrayScale == true)
				{
                    Bitmap  pProcessedBitmap=null;
					bool isJPEGFormat = false;
					isJPEGFormat = IsJPEGFileFormat();
					m_pTempBitmap = ip.ApplyImageSettings(m_pTempBitmap,f_ImgAttributes, isJPEGFormat);

                    Bitmap  l_pBitmap = null;
                 
                    // Check for Base line or Processed Image and get the image view and convert as Bitmap
                    if (m_bBaselineImage)
                    {
                        // Check for the Image Control is Assign to the Baseline Image viewer
                        if (m_pPicImageView.Image != null)
                        {
                            Form objFormView = this.frmFullScrnForm;
                            if (objFormView != null)
                            {
                                if (objFormView.Visible)
                                {
                                    // In full screen the result is scaled to the temp box's
                                    // current image size; for example, a 1280 by 1024 result in a
                                    // 640 by 512 box is drawn at 640 by 512.
                                    if (m_pTempBitmap != null)
                                        l_pBitmap = new Bitmap(m_pTempBitmap, (this.tempPicBox.Image.Width), (this.tempPicBox.Image.Height));


                                    if (null != l_pBitmap)
                                        this.tempPicBox.Image = l_pBitmap;
                                }
                                else
                                {
                                    if (m_pTempBitmap != null)
                                    {
                                        // l_pBitmap matches the displayed size, while
                                        // pProcessedBitmap keeps the full processed resolution for
                                        // m_pBitmapBaseLine.
                                        l_pBitmap = new Bitmap(m_pTempBitmap, (this.m_pPicImageView.Image.Width), (this.m_pPicImageView.Image.Height));
                                        pProcessedBitmap = new Bitmap(m_pTempBitmap, m_pTempBitmap.Width, m_pTempBitmap.Height);
                                    }

                                    if (null != l_pBitmap)
                                    {
                                        this.m_pPicImageView.Image = l_pBitmap;
                                        this.m_pBitmapBaseLine = pProcessedBitmap;
                                    }

                                }


                            }
                            else
                            {
                                if (m_pTempBitmap != null)
                                {
                                    l_pBitmap = new Bitmap(m_pTempBitmap, (this.m_pPicImageView.Image.Width), (this.m_pPicImageView.Image.Height));
                                    pProcessedBitmap = new Bitmap(m_pTempBitmap, m_pTempBitmap.Width, m_pTempBitmap.Height);
                                }

                                if (null != l_pBitmap)
                                {
                                    this.m_pPicImageView.Image = l_pBitmap;
                                    this.m_pBitmapBaseLine = pProcessedBitmap;
                                }
                            }

                        }
                    }

					// On the grayscale path this is the scaled result, or null when no baseline
					// view was updated. With the flag off, m_pBitmapZoom keeps its previous value.
					m_pBitmapZoom = l_pBitmap;
				}
				#endregion
			}
			catch(Exception)
			{
			}
		}

		#endregion

		#region getControlCollection
		private void getControlCollection()
		{
			// The loop overwrites m_pobjControl on each pass, so the last control in Controls wins
			// and its children are taken. At least one control is required.
			foreach(System.Windows.Forms.Control ctrl in this.Controls)
			{
				m_pobjControl	=	ctrl;
			}
			this.m_CtrlCollection	=	m_pobjControl.Controls;
		}
		#endregion
 
        
	    #region TestCycleThread
	    /// <summary>
	    /// Combines the allowed stage masks. Then, every speed times 0.25 seconds, it steps a 4-bit
	    /// counter from 0 to 15 and applies each combination whose bits are all allowed. With masks
	    /// 1 and 4 (allowed 5), combinations 0, 1, 4 and 5 run and the rest are skipped.
	    /// </summary>
	    private void TestCycleThread()
	    {
		    int nCount;
		    int nVar;
		    int nTestCycle = 0;

		    nVar = 0;
		    m_bTestCycle = true;
		
		   
		    for (nCount = 0; nCount < m_nNumTestCycle; nCount++)
		    {
			    nVar |= m_nCycleTest[nCount];
		    }
		
		    do
		    {
			    // A slider value of 4 waits one second per step. The pause check comes after the
			    // sleep.
			    System.Threading.Thread.Sleep(TimeSpan.FromSeconds(m_pTbrCycleSpeed.Value * 0.25));
			    // In a do-while, continue jumps to the while test, so Stop still ends a paused
			    // loop.
			    if (m_pIsThreadSuspend)
			    {
				    continue;	// paused: wait for Play or Stop
			    }
			
			    // Runs a combination only if ANDing it with the allowed bits leaves it unchanged,
			    // meaning every one of its bits is allowed.
			    if((nTestCycle&nVar) == nTestCycle)
			    {
				    ApplyTestImageProcess(nTestCycle);
			    }
			    nTestCycle++;
			    // Wraps to 0 after 15, once all four bits have been combined.
			    if (nTestCycle >= 0x10)
			    {
				    nTestCycle = 0;
			    }
		    }
		    while(m_bTestCycle);
	    }
	    #endregion


	    #region m_pBtnPause_Click
	    public void m_pBtnPause_Click()
	    {
			
            // Only sets the pause flag. The thread keeps running and resumes when the flag is
            // cleared.
            if(m_pThreadTestCycle !=null && m_pThreadTestCycle.IsAlive)
			{
				m_pIsThreadSuspend = true;
			}
			m_pBtnPlay.Enabled = true;
		    m_pBtnPause.Enabled = false;
	    }
	    #endregion
        
        #region m_pBtnStop_Click
	    public void m_pBtnStop_Click()
	    {
		    m_pBtnStop.Enabled = false;
		    m_pBtnPlay.Enabled = true;
		    m_pBtnPause.Enabled = false;
		    
		    // Clears the run and pause flags. Join then blocks the caller until the loop finishes
		    // its current sleep and sees the run flag, which takes up to one speed interval.
		    if(m_pThreadTestCycle !=null && m_pThreadTestCycle.IsAlive)
		    {
			    m_bTestCycle = false;
                if (m_pIsThreadSuspend == true)
                {
                    m_pIsThreadSuspend = false;
                }
			    m_pThreadTestCycle.Join();
			    m_pThreadTestCycle = null;
		    }
		    // The processing checkboxes are re-enabled even when no thread was running.
		    EnableDisableProcessingControl(true);
	    }
	    #endregion

	    #region EnableDisableProcessingControl
	    private void EnableDisableProcessingControl(bool f_bSetValue)
	    {
		    
		    m_pChkEdgeSharp.Enabled = f_bSetValue;        
		    m_pChkDocFilter.Enabled = f_bSetValue;        
		    m_pChkGammCorrection.Enabled = f_bSetValue;       
		    m_pChkHistogramst.Enabled	= f_bSetValue;
            // Re-enabling also blanks the four test labels to a single space.
            if (f_bSetValue == true)
            {
                m_pLblHistogramTest.Text = " ";
                m_pLblGammaTest.Text = " ";
                m_pLblDocTest.Text = " ";
                m_pLblEdgeTest.Text = " ";
            }

	    }
	    #endregion
		#region SaveImageToFile
		/// <summary>
		/// Fills the native acquisition and transfer structs. Crop edges and processing flags come
		/// from m_saveSettings, exposure and gain from the sliders through their device
		/// conversions, and quality from the quality slider.
		/// </summary>
		private unsafe void SetStructureForWriteSettings(_tagIMAGE_ACQUISITION *imgAcqu, _tagIMAGE_TRANSFER *imgTrans)
		{
			imgTrans->bottom=m_saveSettings.nImgBottom;
			imgTrans->right=m_saveSettings.nImgRight;
			imgTrans->top=m_saveSettings.nImgTop;
			imgTrans->left=m_saveSettings.nImgLeft;

			imgAcqu->exposure=GetExposureValFromSlider(false);
			imgAcqu->gain=GetGainValFromSlider();

			//image acquisition
			int nUseCaptureLEDs = (m_saveSettings.bUseCaptureLEDs == 1) ? 1 : 0;
			imgAcqu->greenLED=nUseCaptureLEDs;
			imgAcqu->redLED=nUseCaptureLEDs;
			//image transfer
			imgTrans->ssEnhanceImageQuality=m_pTbrImgQuality.Value;
			byte ssHistogram, ssFlipImage;
            // Any nonzero stored flag becomes 1, so the native side sees only 0 or 1.
            ssHistogram = (m_saveSettings.bHistogram == 0) ? (byte)0 : (byte)1;
		    imgTrans->ssHistogram=ssHistogram;
            ssFlipImage = (m_saveSettings.bFlipImage == 0) ? (byte)0 : (byte)1;
			imgTrans->ssFlipImage=ssFlipImage;
			// The cast to uint drops the fraction, so a gamma of 2.7 is written as 2.
			imgTrans->ssGamma=(uint)m_saveSettings.dGamma;

			imgTrans->ssUltraText=m_saveSettings.nUltraText;
			imgTrans->ssEdgeStrength=m_saveSettings.nEdgeSharpen;
		}
		
		/// <summary>
		/// Writes the retained native document only while the current image is unsaved. Formats
		/// below 4 pass through unchanged and others are shifted by 2, so format 4 is passed as 6.
		/// The ANSI path from StringToHGlobalAnsi is freed with FreeHGlobal after the call, and the
		/// path is recorded either way.
		/// </summary>
		public unsafe void SaveImageToFile(string f_pStrFileName, int f_nFormat)
		{
            sbyte* pszFor8BitImages;
			
			System.IntPtr pttrFileName =Marshal.StringToHGlobalAnsi(f_pStrFileName);
			pszFor8BitImages = (sbyte*) pttrFileName.ToPointer();
			if(false == m_bIsImageSaved)
			{
				if(f_nFormat < 4)
					Module1.ImageUnifySaveImage(m_pDibDoc, pszFor8BitImages, f_nFormat);
				else
					Module1.ImageUnifySaveImage(m_pDibDoc, pszFor8BitImages, f_nFormat+2);
			}
			
			m_pStrOpenFileName = f_pStrFileName;
			 
			System.IntPtr ptr=new System.IntPtr(pszFor8BitImages);
			Marshal.FreeHGlobal(ptr);
		}

		/// <summary>
		/// Updates the window title and the last-path setting for the selected tab, then always
		/// saves through Module1, marks the image saved and shows the path.
		/// </summary>
		public unsafe void SaveImageToDisk(string f_pStrFileName, int f_nFormat)
		{
			string strSpace = " : ";

			l_pstrBaseLineImgPath = strSpace;
			l_pstrBaseLineImgPath = strSpace + f_pStrFileName;
			SetMainApplicationHeader(m_pBaselineTab.Text + l_pstrBaseLineImgPath);
			
			// On the baseline tab, the title shows the tab text plus " : path", and the bare path
			// is stored in pStrLastBaselineImage.
			if(m_pBaselineTab == m_ptbCtrlImageOps.SelectedTab)
			{
				l_pstrBaseLineImgPath =strSpace; 
				l_pstrBaseLineImgPath		=	strSpace + f_pStrFileName;
				l_pstrBaseLineImgPath.Trim();	
				
				// " : " plus any non-empty path is longer than 2, so the title shows the tab text
				// alone only when the path is empty.
				if(l_pstrBaseLineImgPath.Length >2) 
				{						
					SetMainApplicationHeader(m_pBaselineTab.Text + l_pstrBaseLineImgPath);
					l_pstrBaseLineImgPath = f_pStrFileName;
				}
				else
				{
					SetMainApplicationHeader(m_pBaselineTab.Text);
				}
				m_regSettings.pStrLastBaselineImage = l_pstrBaseLineImgPath;
			}
			else
			{
				// On the processed tab, the path can reach the title only when m_bProcessImage is
				// set; otherwise the title is just the tab text.
				if(m_bProcessImage)
				{
					l_pstrProcessedImgPath				=strSpace;
					l_pstrProcessedImgPath				=strSpace+f_pStrFileName;
					l_pstrProcessedImgPath.Trim();
					if(l_pstrBaseLineImgPath.Length >2) 
					{						
						SetMainApplicationHeader(m_pProcessedTab.Text  +l_pstrProcessedImgPath );
						l_pstrProcessedImgPath=f_pStrFileName;
					}
					else
					{
						SetMainApplicationHeader(m_pProcessedTab.Text);
					}		
				}	
				else
				{
					SetMainApplicationHeader(m_pProcessedTab.Text);
				}

				m_regSettings.pStrLastProcessImage = l_pstrProcessedImgPath;
			}
			
			
			sbyte* pszFileName;
			
			// A second ANSI copy for the unconditional save, freed after the call.
			System.IntPtr ptrFileName =Marshal.StringToHGlobalAnsi(f_pStrFileName);

			pszFileName =  (sbyte*)ptrFileName.ToPointer();
			
			Module1.ImageUnifySaveImage(m_pDibDoc, pszFileName, f_nFormat);
			m_bIsImageSaved = true;
			m_pLblImgPath.Text  = f_pStrFileName;
			m_pStrOpenFileName = f_pStrFileName;

			
			System.IntPtr pttrFileName =new System.IntPtr(pszFileName);
			Marshal.FreeHGlobal(pttrFileName);
		}
		#endregion
		
        
		#region pnlImagingView_Click
		
		public void pnlImagingView_Click(object sender, System.EventArgs e)
		{
			// Clicks zoom only when no crop line is under the pointer, so grabbing a line does not
			// also zoom.
			if(m_canMove == MovingLine.None)
			{
				ZoomInZoomOut();
			}
		}
        #endregion

		#region GetStringLiteral
		private string GetStringLiteral(string f_pStrLiteralId)
		{
			return CApplicationSettings.GetStringLiteral(f_pStrLiteralId);
		}
        #endregion

		#region ChangeFoucsOfTabPage
		public  void ChangeFoucsOfTabPage(bool f_bIsBaseline)
		{
			try
			{
				// Index 0 is the baseline tab and 1 the processed tab. Exceptions while switching
				// are ignored.
				if (f_bIsBaseline == true)
				{
                    m_ptbCtrlImageOps.SelectedIndex = 0;
					m_pBaselineTab.Focus();
				}
				else
				{
                    m_ptbCtrlImageOps.SelectedIndex = 1;
					m_pProcessedTab.Focus();
				}
            }
            catch (Exception)
            {
            }
		}
		#endregion

		#region SetPanelCursor
		public void SetPanelCursor(bool f_bIsProcessingOn)
		{
            // Sets or clears the wait cursor on the tab control, the selected page and that page's
            // panel and picture box. Any other selected index changes nothing.
            if(this.m_ptbCtrlImageOps.SelectedIndex == 0)
            {
                if (f_bIsProcessingOn == true)
                {
                    this.m_ptbCtrlImageOps.Cursor = Cursors.WaitCursor;
                    this.m_pBaselineTab.Cursor = Cursors.WaitCursor;
                    this.m_pPnlImageView.Cursor = Cursors.WaitCursor;
                    this.m_pPicImageView.Cursor = Cursors.WaitCursor;
                }
                else
                {
                    this.m_ptbCtrlImageOps.Cursor = Cursors.Default;
                    this.m_pBaselineTab.Cursor = Cursors.Default;
                    this.m_pPicImageView.Cursor = Cursors.Default;
                    this.m_pPnlImageView.Cursor = Cursors.Default;
                }
            }
            else if (this.m_ptbCtrlImageOps.SelectedIndex == 1)
            {
                if (f_bIsProcessingOn == true)
                {
                    this.m_ptbCtrlImageOps.Cursor = Cursors.WaitCursor;
                    this.m_pProcessedTab.Cursor = Cursors.WaitCursor;
                    this.m_pPnlProcessedImageView.Cursor = Cursors.WaitCursor;
                    this.m_pPicProcessedImageView.Cursor = Cursors.WaitCursor;
                }
                else
                {
                    this.m_ptbCtrlImageOps.Cursor = Cursors.Default;
                    this.m_pProcessedTab.Cursor = Cursors.Default;
                    this.m_pPnlProcessedImageView.Cursor = Cursors.Default;
                    this.m_pPicProcessedImageView.Cursor = Cursors.Default;
                   
                }
            }
		}
		#endregion
        #region UI Event Handlers for Operating with the Image

        #region m_pPnlImageView_Paint
        private void m_pPnlImageView_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {

        }
        #endregion

        #region m_pPnlProcessImageView MouseClick
        /// <summary>
        /// To Zoom in and Zoom out the current image
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_pPnlProcessedImageView_Click(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Stores the button in m_MouseButton, which ZoomInZoomOut reads for direction. Zooming
            // is skipped while spot magnify is on.
            switch (e.Button)
            {
                case System.Windows.Forms.MouseButtons.Left:
                    m_MouseButton = MouseButton.LeftButton;
                    break;
                case System.Windows.Forms.MouseButtons.Right:
                    m_MouseButton = MouseButton.RightButton;
                    break;
                default:
                    m_MouseButton = MouseButton.MiddleButton;
                    break;

            }
            if (this.spotMagnifyStatus == false)
            {
                ZoomInZoomOut();
            }
        }
        #endregion

        #region frmImagingView_KeyDown
        private void frmImageOperations_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            EventForKeyDown(sender, e, false);
        }
        #endregion
        #region m_pPicProcessedImageView_MouseMove
        private void m_pPicProcessedImageView_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            int nOriginalWidth = 0;
            int nOriginalHeight = 0;
            m_Img = ((PictureBox)sender).Image;
            m_tempbitmap = m_Img as Bitmap;
            // Position and colour reach the status panels only while a capture button is enabled
            // or no device is connected, and only while the processed view shows the default
            // cursor.
            if ((m_pBtnCaptureImage.Enabled) || (m_pBtnCaptureProcess.Enabled) || (!Module1.g_bDeviceStatus))
            {
                if (m_Img != null)
                {
                    nOriginalWidth = m_Img.Width;
                    nOriginalHeight = m_Img.Height;
                }  
                if ((this.m_pPicProcessedImageView.Cursor == Cursors.Default))
                {                    
                    if (e != null)
                    {
                        Form objParent = this.MdiParent;
                        frmApplicationWindow objMainWnd = objParent as frmApplicationWindow;
                        if (objMainWnd != null)
                        {
                            if (objMainWnd.m_panel2 != null)
                            {
								int iX,iY;
								// Image coordinates undo the zoom: at 200 percent, pointer x=300
								// is image x=150. Positions outside 0 to 640 by 0 to 480 blank the
								// panel.
								double dZoom = sender == m_pPicImageView ? m_dBaseZoomPercentage : m_dProcessedZoomPercentage;
								iX=(int)Math.Round((e.X*100)/dZoom);
								iY=(int) Math.Round((e.Y*100)/dZoom);
								if((iX)<=m_nMaxImgWidth && (iY)<=m_nMaxImgHeight && iX>=0  && iY>=0)
									objMainWnd.m_panel2.Text = string.Format("( {0},{1} )", iX, iY ); //Display Mouse coordinates on Status bar    
								else 
									objMainWnd.m_panel2.Text = "";
                            }

                            if ((m_Img != null) && (m_tempbitmap != null))
                            {
                                // The colour is sampled at the raw pointer position in the
                                // displayed bitmap. Outside that bitmap the panel shows white and
                                // the coordinates are blanked.
                                if ((e.X > 0) && (e.Y > 0) && (e.X < nOriginalWidth) && (e.Y < nOriginalHeight))
                                {
                                    m_Color = m_tempbitmap.GetPixel(e.X, e.Y);
                                    if (objMainWnd.m_panel4 != null)
                                    {
                                        objMainWnd.m_panel4.Width = 190;
                                        objMainWnd.m_panel4.Text = m_Color.ToString();
                                    }
                                }
                                else
                                {
                                    m_Color = Color.White;
                                    if (objMainWnd.m_panel4 != null)
                                    {
                                        objMainWnd.m_panel4.Width = 190;
                                        objMainWnd.m_panel4.Text = m_Color.ToString();
                                    }
                                    if (objMainWnd.m_panel2 != null)
                                    {
                                        objMainWnd.m_panel2.Text = " ";
                                    }
                                }
                            }

                            // Moving with the button held feeds the magnifier.
                            if (MouseState.MouseDown == m_MouseState)
                            {
                                MagnifyImage(e);
                            }
                        }
                    }
                }                
            }
        }
        #endregion

        #region m_pPicImageView_MouseLeave
        private void m_pPicImageView_MouseLeave(object sender, System.EventArgs e)
        {
            // clears the status bar values unless the cursor is waiting during auto capturing of the image
            if (this.m_pPicImageView.Cursor != Cursors.WaitCursor)
            {
                Form objParent = this.MdiParent;
                frmApplicationWindow objMainWnd = objParent as frmApplicationWindow;
                objMainWnd.m_panel2.Text = " "; //Display Mouse coordinates on Status bar 
                objMainWnd.m_panel4.Text = " ";

            }    
        }
        #endregion

        #region m_pPicProcessedImageView_MouseLeave
        private void m_pPicProcessedImageView_MouseLeave(object sender, System.EventArgs e)
        {
            // Clears the panels only when the processed view shows the default cursor.
            if (this.m_pPicProcessedImageView.Cursor == Cursors.Default)
            {
                Form objParent = this.MdiParent;
                frmApplicationWindow objMainWnd = objParent as frmApplicationWindow;
                objMainWnd.m_panel2.Text = " "; //Display Mouse coordinates on Status bar    
                objMainWnd.m_panel4.Text = " ";
            }
        }
        #endregion
        
        #region frmFullScrnForm_KeyDown
        private void frmFullScrnForm_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // F6 or Escape leaves full screen. Alt+F4 closes the full-screen form and releases the
            // toolbar form, setting the field to null so FullScreenOnSpotStatus creates a new one.
            if(e.KeyValue == (int)System.Windows.Forms.Keys.F6 || e.KeyValue==(int)System.Windows.Forms.Keys.Escape)
            {                
                this.ExitFullScreenMode();                
            }
            else if(e.Alt && e.KeyValue == (int)System.Windows.Forms.Keys.F4)
            {
                frmFullScrnForm.Close();
                if (this.m_pobjFullScreenFrm != null)
                {
                    this.m_pobjFullScreenFrm.Hide();
                    this.m_pobjFullScreenFrm.ReleaseResources();
                    this.m_pobjFullScreenFrm = null;
                }
            }
            
        }
        #endregion

       

        #region m_objBtExitFullScreen_Click
        private void m_objBtExitFullScreen_Click(object sender, System.EventArgs e)
        {
            this.ExitFullScreenMode();
        }
        #endregion

        
        #region FullScreenMenuOption_KeyDown
        private void FullScreenMenuOption_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
        }
        #endregion

        #region tempPanel_Click
        public void tempPanel_Click(object sender, System.EventArgs e)
        {
            // Zooms the full-screen temp picture; the direction comes from the button stored by
            // the last mouse down.
            PictureBox l_pPicBox = this.tempPicBox;
            if (l_pPicBox != null)
                this.ZoomInZoomOutTempPnl(l_pPicBox);
        }
        #endregion

        #endregion

        #region Performimg Zoom/ZoomOut 
        private void ZoomInZoomOutTempPnl(System.Windows.Forms.PictureBox picBox)
        {
            // Skipped entirely in preview mode. The wait cursor covers the resize and the baseline
            // re-render.
            if (m_bIsPreviewModeOn == false)
            {
                this.Cursor = Cursors.WaitCursor;
                #region check for dimenssion 
                ChangeTempPictureBoxSize(picBox);
                #endregion

                if (this.m_bBaselineImage)
                    UpdateImage(m_ImgAttributes);

                this.Cursor = Cursors.Default;
            }
        }
        #endregion
        #region ChangeImageTempSize
        private void ChangeTempPictureBoxSize(System.Windows.Forms.PictureBox pImageView)
        {
            double dfMag;
            //if one of the dimenssion, either width or height of the image is greater that the maxSize allowed
            if (MouseButton.LeftButton == this.m_MouseButton)
            {
                if (pImageView.Image != null)
                {
                    if (pImageView.Image.Width > pImageView.Image.Height)
                    {
                        double ftW = (float)(pImageView.Image.Width + 100);
                        dfMag = ftW / (float)pImageView.Image.Width;
                    }
                    else if (pImageView.Image.Height > pImageView.Image.Width)
                    {
                        double ftH = (float)(pImageView.Image.Height + 100);
                        dfMag = ftH / (float)pImageView.Image.Height;
                    }
                    else
                    {
                        double ftW = (float)(pImageView.Image.Width + 100);
                        dfMag = ftW / (float)pImageView.Image.Width;
                    }
                    Decimal dfFactor = (decimal)dfMag;
                    ChangeImageTempSize(dfFactor, pImageView);
                }
            }

            //if one of the dimenssion, either width or height of the image is less that the minSize allowed
            if ((MouseButton.RightButton & this.m_MouseButton) != 0)
            {
                if (pImageView.Image != null)
                {
                    if (pImageView.Image.Width > pImageView.Image.Height)
                    {
                        double ftW = (float)(pImageView.Image.Width - 100);
                        dfMag = ftW / (float)pImageView.Image.Width;
                    }
                    else if (pImageView.Image.Height > pImageView.Image.Width)
                    {
                        double ftH = (float)(pImageView.Image.Height - 100);

                        dfMag = ftH / (float)pImageView.Image.Height;
                    }
                    else
                    {
                        double ftW = (float)(pImageView.Image.Width - 100);

                        dfMag = ftW / (float)pImageView.Image.Width;
                    }
                    Decimal dfFactor = (decimal)dfMag;
                    ChangeImageTempSize(dfFactor, pImageView);
                }
            }
        }
        #endregion
        #region Mouse Events for StampedView
        #region pnlProcessedTemp_MouseDown
        public void pnlProcessedTemp_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {

            // Refreshes the spot-magnify state from the toolbar form before anything else. It then
            // records the press, copies the grabbable crop line into m_MovingLine, maps the
            // button, and shows the magnifier when the temp picture has an image and magnify is
            // on.
            if (this.m_pobjFullScreenFrm != null)
            {
                UpdateSpotMagniftCurrState();
            }
            m_MouseState = MouseState.MouseDown;
            m_MovingLine = m_canMove;
            switch (e.Button)
            {
                case System.Windows.Forms.MouseButtons.Left:
                    m_MouseButton = MouseButton.LeftButton;
                    break;
                case System.Windows.Forms.MouseButtons.Right:
                    m_MouseButton = MouseButton.RightButton;
                    break;
                default:
                    m_MouseButton = MouseButton.MiddleButton;
                    break;
            }

            if ((tempPicBox.Image != null) && (this.spotMagnifyStatus == true))
            {
                m_ZoomedImage.Show();
                MagnifyTempImage(e, tempPicBox);
            }
        }
        #endregion
        #region pnlProcessedView_MouseLeave
        public void pnlProcessView_MouseLeave(object sender, System.EventArgs e)
        {
            // Same reset as the other panels on leave: ends the drag and hides the magnifier if
            // spot magnify is on.
            m_MouseState = MouseState.MouseUp;
            m_MovingLine = MovingLine.None;
            if (this.spotMagnifyStatus == true)
            {
                m_ZoomedImage.Hide();
            }

        }
        #endregion
        #endregion
        #region SetCaptureButtonEnable
        public void SetCaptureBaselineButtonEnable()
		{
			m_pBtnCaptureImage.Enabled = true;
		}

		public void SetCaptureProcessedButtonEnable()
		{
            m_pBtnCaptureProcess.Enabled = true;
		}
		#endregion
        #region UpdateFileSize
        public void UpdateFileSize(int f_nTabIndex, int f_nFileSize)
		{
			// Tab index 0 stores the baseline size and 1 the processed size; both refresh the byte
			// display. Other indexes are ignored.
			if (f_nTabIndex == 0)
			{
				m_nBaseLineImgSize = f_nFileSize;
				UpdateImageSizeInBytes(f_nFileSize);
			}
			else if (f_nTabIndex == 1)
			{
				m_nProcessImgSize = f_nFileSize;
				UpdateImageSizeInBytes(f_nFileSize);
			}	
        }
		#endregion
        #region Events _ tabPage 
        private void m_ptbCtrlImageOps_Leave(object sender, System.EventArgs e)
        {

        }
        #endregion

        #region m_ptbCtrlImageOps_KeyDown
        private void m_ptbCtrlImageOps_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
        }
        #endregion

        #region m_ptbCtrlImageOps_KeyPress
        private void m_ptbCtrlImageOps_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
        }
        #endregion

        #region m_ptbCtrlImageOps_KeyUp
        private void m_ptbCtrlImageOps_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Without Shift, Tab alternates focus between the tab control and the tree view
            // through the static counter, and only while the left dock bar handle is set.
            // Shift+Tab moves focus to the auto-fit checkbox and resets the count.
            if (e.KeyValue == (int)Keys.Tab && !e.Shift)
            {
                if (m_pnlLeftDockBar != null)
                {
                    m_iTempCouter++;
                    if (m_iTempCouter == 1)
                    {
                        m_ptbCtrlImageOps.Focus();
                    }
                    else if (m_iTempCouter == 2)
                    {
                        m_trvLeftDisplay.Focus();
                        m_iTempCouter = 0;

                    }
                    else
                    {
                        m_iTempCouter = 0;

                    }
                    
                }
            }
            else if ((e.KeyValue == (int)Keys.Tab) && e.Shift &&  (m_pchkImgAutoFitImg != null))
            {
                m_iTempCouter++;
                m_pchkImgAutoFitImg.Focus();
                m_iTempCouter = 0;
            }
        }
        #endregion

        #region raise_m_pEventHandler
        protected void raise_m_pEventHandler(System.Object sender, Int32 eventIndex)
        {
            // The delegate is copied to a local before the null test, so a handler removed between
            // the test and the call cannot leave it null.
            ImagingFormEventHandler pHandler = m_pEventHandler;
            if (pHandler != null)
            {
                pHandler(sender, eventIndex);
            }
        }
        #endregion

        #region ReleaseResources
        public void ReleaseResources()
        {
            // Finalization is suppressed first, then Dispose(true) runs the form's disposal.
            System.GC.SuppressFinalize(this);
            this.Dispose(true);
        }
        #endregion
        #endregion
	}
}
