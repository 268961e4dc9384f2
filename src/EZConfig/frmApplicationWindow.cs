/*
 * Runs the main MDI window of a scanning-device tool. It owns the menus, toolbar, status bar, the
 * left tree dock bar, the port settings panel and the image settings panel, and sends user actions
 * to the routines of the module that is current. m_CurrentNode and m_nCurrentSelModule select that
 * module, so many toolbar and menu handlers switch on them and then call scan, configure or
 * imaging routines, many of them on the imaging view m_ImagingView. Many handlers first call
 * KillFocus, which lets an active configure form refuse to lose focus, and they go on only when it
 * returns true. Device writes and download events gray the system Close item through DisableClose
 * and EnableClose, and the two dock panels are dragged by a title strip and docked on mouse up.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Threading;
using System.Windows.Forms;
using XtendedMenu;

namespace EZConfig {
	/// -------------------------------------------------------------------------
	/// <summary>
	/// EZConfig-Scanning Application window. This module interfaces the
	/// EZConfig-Scanning application to the device
	/// </summary>
	[PermissionSet(SecurityAction.Demand, Name="FullTrust")]
	public partial class frmApplicationWindow : Form {
		// Variable used to store the selection of the serial port
		private short m_nInterfaceConfigSelection = 0;

		#region Controls and Variables
		private System.Windows.Forms.PictureBox m_PicDeviceImage;
		private XtendedMenuItem l_pPlugInNamess;
		private XtendedMenuItem m_mnuScnFILE;
		private XtendedMenuItem m_mnuScnFILE_OPEN;
		private XtendedMenuItem m_mnuScnFileSave;
		private XtendedMenuItem m_mnuScnFileSaveAS;
		private XtendedMenuItem m_mnuScnFileClose;
		private XtendedMenuItem mnuCloseSep;
		private XtendedMenuItem mnuImageReadSettings;
		private XtendedMenuItem mnuLoadSettingsFromINI;
		private XtendedMenuItem mnuReadSettingFromDevice;
		private XtendedMenuItem mnuImageWriteSettings;
		private XtendedMenuItem menuItem9;
		private XtendedMenuItem mnuWriteSettingToDevice;
		private XtendedMenuItem mnuWriteSettingsSep;
		private XtendedMenuItem m_mnuScnFileSetup;
		private XtendedMenuItem m_mnuScnFilePreview;
		private XtendedMenuItem m_mnuScnFilePrint;
		private XtendedMenuItem m_mnuScnFileSep3;
		private XtendedMenuItem mnuItemConfPrintConfiguration;
		private XtendedMenuItem mnuItemConfPrintClone;
		private XtendedMenuItem mnuItemConfPrint2DClone;
		private XtendedMenuItem mnuItemConfPrintRS232;
		private XtendedMenuItem mnuItemPrintConfUSBSerCOM;
		private XtendedMenuItem mnuPrintSep;
		private XtendedMenuItem m_mnuScnFilePreferences;
		private XtendedMenuItem m_mnuScnFileExit;
		private System.Windows.Forms.OpenFileDialog m_dlgOpenFile;
		private System.Windows.Forms.OpenFileDialog m_pConfigureOpenFileDialog;
		private System.Windows.Forms.OpenFileDialog m_pConfigureOpenFileConfigure;
		private XtendedMenuItem m_mnuScnEdit;
		private XtendedMenuItem m_mnuScnEdit_CUT;
		private XtendedMenuItem m_mnuScnEdit_COPY;
		private XtendedMenuItem m_mnuScnEdit_PASTE;
		private XtendedMenuItem m_mnuScnEdit_CLEARALL;
		private XtendedMenuItem m_mnuScnEdit_SEP2;
		private XtendedMenuItem m_mnuScnEdit_MODIFY;
		private XtendedMenuItem m_mnuScnSelectStr;
		private XtendedMenuItem m_mnuScnStrSet1;
		private XtendedMenuItem m_mnuScnStrSet2;
		private XtendedMenuItem m_mnuScnStrSet3;
		private XtendedMenuItem m_mnuScnStrSet4;
		private XtendedMenuItem m_mnuScnStrSet5;
		private XtendedMenuItem m_mnuScnStrSet6;
		private XtendedMenuItem m_mnuScnStrSet7;
		private XtendedMenuItem m_mnuScnStrSet8;
		private XtendedMenuItem m_mnuScnStrSet9;
		private XtendedMenuItem m_mnuScnStrSet10;
		private XtendedMenuItem mnuItemConfFileDesc;
		private XtendedMenuItem m_mnuScnView;
		private XtendedMenuItem m_mnuScnViewToolBar;
		private XtendedMenuItem m_mnuScnFunExplorer;
		private XtendedMenuItem m_mnuScnViewSep1;
		private XtendedMenuItem m_mnuScnViewPortSettings;
		private XtendedMenuItem mnuViewImageSettings;
		private XtendedMenuItem m_mnuScnViewDataWindow;
		private XtendedMenuItem m_mnuScnViewCommand;
		private XtendedMenuItem m_mnuScnViewSep2;
		private XtendedMenuItem m_mnuScnViewZoomIn;
		private XtendedMenuItem m_mnuScnViewZoomOut;
		private XtendedMenuItem m_mnuScnViewSep3;
		private XtendedMenuItem m_mnuScnViewString;
		private XtendedMenuItem m_mnuScnViewF2;
		private XtendedMenuItem m_mnuScnViewF3;
		private XtendedMenuItem m_mnuScnViewF4;
		private XtendedMenuItem m_mnuScnViewF5;
		private XtendedMenuItem m_mnuScnViewF6;
		private XtendedMenuItem m_mnuScnViewF7;
		private XtendedMenuItem m_mnuScnViewF8;
		private XtendedMenuItem m_mnuScnViewF9;
		private XtendedMenuItem m_mnuScnViewF10;
		private XtendedMenuItem m_mnuScnViewF11;
		private XtendedMenuItem m_mnuScnViewF12;
		private XtendedMenuItem mnuViewRestoreDefault;
		private XtendedMenuItem m_mnuScnViewSep4;
		/// <summary>
		/// Public so that other forms can change the caption of the spot-magnifier item.
		/// mnuOnSpotMag_Click and OnSpotMagnifyToolButton compare and swap that caption between
		/// m_pstrOnSpotOn and m_pstrOnSpotOff, so the caption also serves as the on/off state of
		/// the magnifier.
		/// </summary>
		public XtendedMenuItem m_mnuScnViewOnSpotMag;
		public XtendedMenuItem m_mnuScnViewOnFullScreen;
		private XtendedMenuItem m_mnuScnPLUGINS;
		private XtendedMenuItem m_mnuScnDEVICE;
		private XtendedMenuItem m_mnuScnDEVICE_CONNECT;
		private XtendedMenuItem m_mnuScnDEVICE_SELECT;
		private XtendedMenuItem m_mnuScnDEVICE_INTERFACE_SELECT;
		private XtendedMenuItem m_mnuScnDEVICE_DISCONNECT;
		private XtendedMenuItem mnuDeviceSep1;
		private XtendedMenuItem mnuItemConfWriteSettings;
		private XtendedMenuItem mnuItemConfWriteAllTables;
		private XtendedMenuItem m_mnuScnStopReader;
		private XtendedMenuItem m_mnuForceReaderToBootMode;
		private XtendedMenuItem mnuDeviceSep2;
		private XtendedMenuItem m_mnuScnDEVICE_HOLDPOWER;
		private XtendedMenuItem mnuDeviceSep3;
		private XtendedMenuItem m_mnuScnDEVICE_TRIGGERON;
		private XtendedMenuItem mnuDeviceSep4;
		private XtendedMenuItem m_mnuScnDEVICE_SERIALPORT;
		private XtendedMenuItem m_mnuScnDEVICE_SHIP;
		private XtendedMenuItem m_mnuScnDEVICE_Buffer1;
		private XtendedMenuItem m_mnuScnDEVICE_Buffer2;
		public frmForceReaderMsg ForceReaderToBootModeDialog;
		private XtendedMenuItem m_mnuScnCOMMUNICATIONS;
		private XtendedMenuItem m_mnuScnCOMMUNICATIONS_PORTSETTINGS;
		private XtendedMenuItem m_mnuScnWINDOW;
		private XtendedMenuItem m_mnuScnWINDOW_CASCADE;
		private XtendedMenuItem m_mnuScnWINDOW_TILE;
		private XtendedMenuItem m_mnuScnWINDOW_CLOSEALL;
		private XtendedMenuItem mnuItemConfNext;
		private XtendedMenuItem mnuItemConfPrev;
		private XtendedMenuItem mnuWindowSep1;
		private XtendedMenuItem m_mnuScnHELP;
		private XtendedMenuItem m_mnuScnHELP_TOPICS;
		private XtendedMenuItem m_mnuScnHELP_ABOUT;
		/// <summary>
		/// Public status bar panels. m_pBtnCaptureProcess_Click writes the capture status into
		/// m_panel7, and m_pMnuCopyCommand_Click copies m_panel7's text to the clipboard.
		/// </summary>
		public System.Windows.Forms.StatusBarPanel m_panel1;
		public System.Windows.Forms.StatusBarPanel m_panel2;
		public System.Windows.Forms.StatusBarPanel m_panel3;
		public System.Windows.Forms.StatusBarPanel m_panel4;
		public System.Windows.Forms.StatusBarPanel m_panel5;
		public System.Windows.Forms.StatusBarPanel m_panel6;
		public System.Windows.Forms.StatusBarPanel m_panel7;
		public System.Windows.Forms.StatusBarPanel m_panelInterfaceConfigStatus;
		private System.Windows.Forms.StatusBar m_SBScn;
		private System.Windows.Forms.ToolBar m_TBScn;
		private System.Windows.Forms.ToolBarButton m_TBScnOPEN;
		private System.Windows.Forms.ToolBarButton m_TBScnSAVE;
		private System.Windows.Forms.ToolBarButton m_TBScnPRINT;
		private System.Windows.Forms.ToolBarButton m_TBScnCONNECT;
		private System.Windows.Forms.ToolBarButton m_TBScnDISCONNECT;
		private System.Windows.Forms.ToolBarButton m_TBScnCommPort;
		private System.Windows.Forms.ToolBarButton m_TBScnHELP;
		private System.Windows.Forms.ToolBarButton m_TBScnABOUT;
		private System.Drawing.Printing.PageSettings m_mnuScnPAGESETTINGS;
		private System.Windows.Forms.PrintDialog m_mnuScnPRINTDIALOG;
		private System.Drawing.Printing.PrintDocument m_mnuScnPRINT;
		private System.Windows.Forms.PageSetupDialog m_mnuScnPAGESETUP;
		private static System.Windows.Forms.SaveFileDialog m_dlgSave;
		/// <summary>
		/// Panel that is being dragged or docked. It is set on a title-strip mouse-down to either
		/// the left dock bar or the port settings panel, and it is read by the resize, mouse-move
		/// and mouse-up handlers. It can be null before the first drag, so those handlers check it
		/// first.
		/// </summary>
		private System.Windows.Forms.Panel m_pnlCurrent;
		/// <summary>
		/// Splitter that belongs to m_pnlCurrent. It is hidden while its panel floats and docked to
		/// the same side as the panel on mouse up.
		/// </summary>
		private System.Windows.Forms.Splitter m_sptCurrent;
		private System.Windows.Forms.HelpProvider m_pHelpProvider;
		/// <summary>
		/// True from a title-strip mouse-down until the next mouse up. MoveDockBarOnMouseMove only
		/// moves the panel while this is set.
		/// </summary>
		private bool m_bDock;
		/// <summary>
		/// Toggled by the Trigger menu handler, which then sets the menu check from it. It records
		/// what the window last sent and is not read back from the device.
		/// </summary>
		private bool m_btriggeronstatus;
		/// <summary>
		/// Toggled by the Hold Power menu handler in the same way as the trigger flag. The menu
		/// check always follows this flag.
		/// </summary>
		private bool m_bholdpowerstatus;
		private bool m_bIsConfigCommActivated;
		private bool m_bIsConnectionInProgress;
		/// <summary>
		/// ID_FILE_EXIT_Click reads this after it has called the Closing handler. A false value
		/// there means the exit is abandoned and Application.Exit is not called.
		/// </summary>
		private bool m_bApplicationIsClosing;
		/// <summary>
		/// Image windows searched by CheckIfFileAlreadyOpen by caption. Entries that are not forms,
		/// or forms that are disposed, are ignored by that search.
		/// </summary>
		internal ArrayList m_ArrImgList;
		internal ArrayList m_ArrScanImgList;
		// Model Number Label in Device Info
		private System.Windows.Forms.Label m_pLblModelNumber;
		private System.Windows.Forms.Label m_pLblFirmwareRevision;
		private System.Windows.Forms.Label m_pLblFirmwareSoftware;
		private System.Windows.Forms.Label m_pLblSerialNumber;
		private System.Windows.Forms.TextBox m_pLblFirmwareRevision_Text;
		private System.Windows.Forms.TextBox m_pLblModelNumber_Text;
		private System.Windows.Forms.TextBox m_pLblSerialNumber_Text;
		private System.Windows.Forms.TextBox m_pLblFirmwareSoftware_Text;
		private System.Windows.Forms.Panel m_pnlDeviceInfo;
		private CImageSettings m_pImgSettings;
		public static FormConfigureProgressBar m_pFrmProgressBar;
		public static FormConfigureProgressBar m_pShipProgressBar;
		public string m_strCommPort;
		public bool m_bProgressCallbackSet;
		/// <summary>
		/// Records whether the device-info panel carries the extra 58 px height that
		/// pnlDockBar_Resize adds while the toolbar is hidden. It keeps that growth from being
		/// applied twice and lets it be taken back exactly once.
		/// </summary>
		public bool m_bvalueChanged;
		public bool m_bOfflineDeviceInfo;
		public bool m_bAltSend;
		public bool m_bstrSentCommand_frmApp_Status;
		public bool m_bPluginsFound;
		private static System.Drawing.Pen m_pPen;
		public int m_tempNodeStateValue;
		public string m_strSelectednode;
		public string m_strPrevPrefSet;
		public static string m_pStrDeviceData;
		public static string m_pStrTempImgFileName;
		public static string m_pStrTempScnFileName;
		public string m_strDeviceDetails;
		public bool m_bIsReConnect;
		public bool m_bVerifyCompatibility;
		public bool m_bConnected;
		public bool m_bOneDBarCode;
		public bool m_bISDeviceInfoPopulated;
		public bool m_bIsReconnectinNo;
		public bool m_bRetValReconnect;
		public bool m_bIsReconnectToDeviceExecFinished;
		public bool m_bClearingTree;
		public bool m_bDeviceReconnect;
		public bool m_bIntialCheckForPortSett;
		public bool m_bRestoreScanModule;
		public bool m_bForceReaderToBootModeIsAvailable;
		public int m_nScanWndVisibile;
		/// <summary>
		/// Compared with the TreeKey values in mnuRestoreDefaultLayout_Click to choose which layout
		/// to restore.
		/// </summary>
		public int m_nCurrentSelModule;
		public static ScanDataForm m_frmData;
		public static ScanDataForm m_frmScan;
		public static ChildForm m_frmChild;
		public static ChildForm m_pFrmChildInImg;
		public static ChildForm m_pFrmChildFormToCreateForm;
		public static CommandCenter m_CmdForm;
		public System.Windows.Forms.DataObject m_DataObject;
		/// <summary>
		/// Array returned by the string set modifier dialog. m_mnuScnEdit_MODIFY_Click copies it
		/// row by row into m_strModifierString.
		/// </summary>
		public System.Array m_ModifierArray;
		public IEnumerator ModifierEnum;
		public string[,] m_strModifierString;
		public string[,] m_strTModifierString;
		public string m_pStrConfigCommNode;
		public StreamReader m_srFile;
		public StreamWriter m_swFile;
		public Image m_scnImg;
		public FileStream m_fsScan;
		public static int m_nBaseLineImgSize;
		public static int m_nProcessImgSize;
		public static string g_pstrAppName;
		public bool m_bIsJPEGFileFormat;
		public static string m_pstrOnSpotOn;
		public static string m_pstrOnSpotOff;
		public bool m_bIsSpotMagnifyOn;
		public bool m_bIsFirstTime;
		public static string m_pstrNewCmdStr;
		/// <summary>
		/// Mouse arguments saved on a title-strip mouse-down. MoveDockBarOnMouseMove measures every
		/// later move from this point.
		/// </summary>
		public MouseEventArgs m_pMousePos;
		/// <summary>
		/// Frame buffer passed to ShipImageToSerialPort. The two buffer menu items set it to 0 or
		/// 1, and they keep their checks in step with it.
		/// </summary>
		public int m_iFrameBuffer;
		public static int m_iFileFormat;
		public static int m_nNodeIndex;
		public bool m_bPrevFormLoadFinished;
		public TreeNode Prev_TreeNode;
		public static bool m_bIsChildFormActivated;
		public static FormImageAux m_pImageAux;
		/// <summary>
		/// Static so that every form can read the current view. OpenFileFromToolbar,
		/// SaveFileFromToolbar, the Edit popup and the print setup handler switch on it.
		/// </summary>
		public static CurrentSelection m_CurrentNode;
		public static ImageModeSelected m_CurrenImageMode;
		public static bool m_bIsPreviewModeActive;
		public static System.CodeDom.Compiler.TempFileCollection m_pTempFileCollection;
		public CurrentSelection m_PreviousNode;
		private PortSettings m_PortSettingCurrent;
		private PortSettings m_PortSettingDefault;
		/// <summary>
		/// Port settings last applied. ID_PORTNUMBERCombo_Leave uses nPortNumber as an index into
		/// the port combo items and skips its check when the value is negative.
		/// </summary>
		private PortSettings m_PortSettingConfigComm;
		private bool m_bIsConnected;
		private unsafe CDeviceHandler* l_pDevInterface;
		private int m_nDisplayFormIndex;
		private int m_nLastDisplayFormIndex;
		private int m_nClosedFormIndex;
		private Font m_fontScan;
		private int m_SCN_Count;
		private System.Windows.Forms.Form[] m_SCN_Formt;
		private Point[] m_ScnPoint;
		private Point[] m_ScnSize;
		private short[] m_nScnWindowState;
		private System.Windows.Forms.MainMenu m_menuScnTemp;
		private string m_strFileName;
		/// <summary>
		/// Zero-based index of the string set chosen last. String Set 1 stores 0 and String Set 10
		/// stores 9.
		/// </summary>
		private int m_nSCNStringClickFlag;
		private bool m_bIsWorkingWithPortSettings;
		public static frmDownload m_DownloadForm;
		public static System.Windows.Forms.TextBox m_pTxtCTS;
		/// <summary>
		/// Set by the download cancel and file-browse events and cleared by the browse-close event
		/// in DownloadEventHandler.
		/// </summary>
		private bool m_DwnBrowBtn;
		private bool m_bConfigureOpenFileCalled;
		public static frmImageOperations m_ImagingView;
		public static bool m_bIsImageDelayOn;
		public static int m_nImageDelay;
		private FormConfigure m_pConfigureForm;
		private FormConfigure m_ConfigSymbologies;
		private FormConfigure m_ConfigLinear;
		private ConfigurationFileInfo m_ConfigFileInfo;
		private string m_strCableType;
		private unsafe sbyte* m_strInterfaceCommand;
		private bool[] m_bCommentsAllowed;
		private System.Windows.Forms.MainMenu[] m_MainMenus;
		private System.Windows.Forms.ToolBarButton m_TBScnSEP1;
		private System.Windows.Forms.ToolBarButton m_TBScnSEP2;
		private System.Windows.Forms.ToolBarButton m_TBScnSEP3;
		private System.Windows.Forms.Splitter m_sptPortSetting;
		private System.Windows.Forms.ToolBarButton m_TBScnZoomIn;
		private System.Windows.Forms.ToolBarButton m_TBScnZoomOut;
		private System.Windows.Forms.ToolBarButton m_TBScnSEP4;
		private System.Windows.Forms.ImageList m_scnImgList;
		private System.Windows.Forms.ImageList m_TreeImgList;
		private System.Windows.Forms.Splitter m_sptLeftDisplay;
		private System.Windows.Forms.Panel m_pnlLeftDockBar;
		private System.Windows.Forms.Button m_btnCloseDockBar;
		private LPTreeView m_trvLeftDisplay;
		private bool m_bDeviceDetected;
		private System.Windows.Forms.ComboBox m_CmbBxDeviceTable;
		private System.Windows.Forms.TextBox m_pCurrentFocusedTxtBox;
		private System.Windows.Forms.Panel m_pImageSettings;
		private System.Windows.Forms.TabControl m_pTbpImageSettings;
		private System.Windows.Forms.TabPage m_pTbpSizeQuality;
		private System.Windows.Forms.GroupBox m_pGrpSizeQuality;
		private System.Windows.Forms.TabPage m_pTbpCapture;
		private System.Windows.Forms.GroupBox m_pGrpCaptureSettings;
		private System.Windows.Forms.Label m_pLblGainName;
		private System.Windows.Forms.Label m_pLblExposure;
		private System.Windows.Forms.Label m_pLblGain;
		private System.Windows.Forms.Label m_pLblExposureSec;
		private System.Windows.Forms.ComboBox m_pCmbImageProfile;
		private System.Windows.Forms.Label m_pLblImageProfile;
		private System.Windows.Forms.CheckBox m_pChkLedDuringCapture;
		private System.Windows.Forms.TrackBar m_pTbrGain;
		private System.Windows.Forms.TrackBar m_pTbrExposure;
		private System.Windows.Forms.TabPage m_pTbpEnable;
		private System.Windows.Forms.GroupBox m_pGrpProcessEnableTest;
		private System.Windows.Forms.TrackBar m_pTbrCycleSpeed;
		private System.Windows.Forms.Button m_pBtnStop;
		private System.Windows.Forms.Button m_pBtnPause;
		private System.Windows.Forms.Button m_pBtnPlay;
		private System.Windows.Forms.Label m_pLblCycleSpeed;
		private System.Windows.Forms.Label m_pLblCycle;
		private System.Windows.Forms.CheckBox m_pChkEdgeSharp;
		private System.Windows.Forms.CheckBox m_pChkDocFilter;
		private System.Windows.Forms.CheckBox m_pChkGammCorrection;
		private System.Windows.Forms.CheckBox m_pChkHistogramst;
		private System.Windows.Forms.TabPage m_pTbpProcessing;
		private System.Windows.Forms.GroupBox m_pGrpImageProcessing;
		private System.Windows.Forms.TrackBar m_pTbrEdgeSharp;
		private System.Windows.Forms.TrackBar m_pTbrDocumentFilter;
		private System.Windows.Forms.TrackBar m_pTbrGamma;
		private System.Windows.Forms.Label m_pLblEdgeSharpPer;
		private System.Windows.Forms.Label m_pLblDocFilterPer;
		private System.Windows.Forms.Label m_pLblGammPer;
		private System.Windows.Forms.CheckBox m_pChkFlipImage;
		private System.Windows.Forms.CheckBox m_pChkHistogram;
		private System.Windows.Forms.Label m_pLblImgPath;
		private System.Windows.Forms.Label m_pLblImageFromFile;
		private System.Windows.Forms.Label m_pLblCropRectDisplay;
		private System.Windows.Forms.Label m_pLblCropRect;
		private System.Windows.Forms.Label m_pLblImagingMsg;
		private System.Windows.Forms.Button m_pBtnRestoreImage;
		private System.Windows.Forms.Panel m_pImageAction;
		private System.Windows.Forms.Label m_pLblHistogramTest;
		private System.Windows.Forms.Label m_pLblGammaTest;
		private System.Windows.Forms.Label m_pLblDocTest;
		private System.Windows.Forms.Label m_pLblEdgeTest;
		private System.Windows.Forms.ToolBarButton m_ptbWriteToDevice;
		private System.Windows.Forms.ToolBarButton m_tbWriteTables;
		private System.Windows.Forms.ToolBarButton m_pSep2;
		private System.Windows.Forms.ToolBarButton m_tbDataFormatter;
		private System.Windows.Forms.ContextMenu m_pCtxMStringCommand;
		private System.Windows.Forms.MenuItem m_pMnuCopyCommand;
		private System.Windows.Forms.ToolBarButton m_tbSymbologyPriority;
		private System.Windows.Forms.ToolBarButton m_sep3;
		private System.Windows.Forms.Panel m_pnlPortSettings;
		private System.Windows.Forms.TextBox ID_PORTSETTINGSText;
		private System.Windows.Forms.Button ID_RTSButton;
		private System.Windows.Forms.ComboBox ID_HANDSHAKINGCombo;
		private System.Windows.Forms.ComboBox ID_STOPBITSCombo;
		private System.Windows.Forms.ComboBox ID_DATABITSCombo;
		private System.Windows.Forms.Label m_lblHandShaking;
		private System.Windows.Forms.Label m_lblStopBit;
		private System.Windows.Forms.Label m_lblDataBit;
		private System.Windows.Forms.ComboBox ID_PARITYCombo;
		private System.Windows.Forms.Label m_lblParity;
		private System.Windows.Forms.ComboBox ID_BAUDRATECombo;
		private System.Windows.Forms.Label m_lblBaudRate;
		private System.Windows.Forms.ComboBox ID_PORTNUMBERCombo;
		private System.Windows.Forms.Label m_lblPortNumber;
		private System.Windows.Forms.Button m_pBtnPortSettingClose;
		private System.Windows.Forms.Button m_pBtnConfigComm;
		public static bool m_bIsAuxWindowClosed;
		public int m_nImgWidth;
		public int m_nImgHeight;
		private System.Windows.Forms.GroupBox m_pGrpJpegImage;
		private System.Windows.Forms.TrackBar m_pTbrImgQuality;
		private System.Windows.Forms.Label m_pLblCompressed;
		private System.Windows.Forms.Label m_pLblUncompressed;
		private System.Windows.Forms.Button m_pBtnIncreament;
		private System.Windows.Forms.Button m_pBtnDecrease;
		private System.Windows.Forms.Label m_pLblQualityPer;
		private System.Windows.Forms.Label m_pLblRatio;
		private System.Windows.Forms.Label m_pLblImgQuality;
		private System.Windows.Forms.ComboBox m_pCmbFileFormat;
		private System.Windows.Forms.Label m_pLblSelFileForm;
		public System.Windows.Forms.Label m_pLblImgSize;
		private System.Windows.Forms.Label m_pLblImgSizeVal;
		private System.Windows.Forms.GroupBox m_pGrpCaptureImage;
		private System.Windows.Forms.Button m_pBtnCaptureProcess;
		private System.Windows.Forms.CheckBox m_pchkImgAutocrop;
		private System.Windows.Forms.Button m_pBtnCaptureImage;
		public System.Windows.Forms.ToolBarButton m_TBSpotMagnify;
		private System.Windows.Forms.RadioButton m_pOptBlackWhite;
		private System.Windows.Forms.RadioButton m_pOptGrayScale;
		private System.Windows.Forms.GroupBox m_pGrpImageType;
		private System.Windows.Forms.Button m_pBtnRestoreDefault;
		private System.Windows.Forms.CheckBox m_pChkAutoFit;
		private bool m_bAppExit;
		private DeviceDataFile m_pTempDeviceData;
		private unsafe ApplicationEventHandler* m_pAppEventHandler;
		public static RunOnSameThread m_pDelegate;
		public static RunOnSameThread m_pDelegateHourGlass;
		public static RunOnSameThread m_pDelSetParent;
		public static RunOnSameThread m_pDelChangeCursor;
		public static RunOnSameThread m_pDelDisconnectDevice;
		/// <summary>
		/// InitializeTreeItem sets this to true. pnlDockBar_Resize uses it to choose between
		/// placing only the close button and laying out the whole dock bar.
		/// </summary>
		private bool m_bStatus;
		private bool m_bFloating;
		private System.Windows.Forms.Form m_pFrmDockBar;
		private ArrayList m_strarrDefaultTreeItemList;
		private ArrayList m_strarrTreeItem;
		private System.Collections.Specialized.StringCollection m_strarrConfigureItems;
		private System.Collections.Specialized.StringCollection m_strarrLinearItems;
		private System.Collections.Specialized.StringCollection m_strarrOutputItems;
		private System.Collections.Specialized.StringCollection m_strarrSymbologyItems;
		private System.Windows.Forms.OpenFileDialog m_pConfigureOpenFileDlg;
		private string m_strCurrentOpenFile;
		private static string m_strOpenedTemplateFile;
		private static string m_strDeviceName;
		private bool m_bForceUserToSaveFile;
		/// <summary>
		/// Third condition for showing the table combo box, together with configure view and a
		/// checked toolbar item. EnableScanOptions(false) clears it.
		/// </summary>
		private bool m_bCmbBoxDevTableExists;
		private System.Windows.Forms.MenuItem menuItem3;
		private System.Windows.Forms.MenuItem menuItem4;
		private System.Windows.Forms.MenuItem menuItem5;
		private System.Windows.Forms.MenuItem menuItem6;
		private IContainer components;
		//  List of arrays containing TreeNodes
		private TreeNode[] m_arrTreeNodes;
		private TreeNode[] m_arrConfigureTreeNodes;
		private TreeNode[] m_arrSymbologyTreeNodes;
		private TreeNode[] m_arrLinearTreeNodes;
		private int m_nConfigureItems;
		private int m_nSymbologyItems;
		private int m_nLinearItems;
		private bool m_bOpenAgain;
		private bool m_bAutoDetectDevice;
		private string m_strAppPath;
		private string m_strUserCommPort;
		private CPrintOptions m_pPrintOption;
		private Font m_pPrintingFont;
		private System.Collections.Specialized.StringCollection m_strarrSettingName;
		private System.Collections.Specialized.StringCollection m_strarrSettingValue;
		private System.Collections.Specialized.StringCollection m_strarrSettingRange;
		private System.Collections.Specialized.StringCollection m_strarrayCommandError;
		private System.Collections.Specialized.StringCollection m_strarrayDongleCommands;
		private System.Collections.Specialized.StringCollection m_strarrayRangeError;
		private System.Collections.Specialized.StringCollection m_strarrayNoResponseError;
		private System.Windows.Forms.ToolTip m_pTooltip;
		private Thread m_pConnectThread;
		private int g_nResult;
		private bool m_bCreateForms;
		private bool m_bConnectThread;
		public DeviceDataFile m_pDeviceDataFile;
		public ConfigureManager m_pConfMgr;
		public static Device m_pDevice;
		public static Device m_pOfflineDevice;
		public static Device m_pOnlineDevice;
		public static Device m_pDeviceConnected;
		public DeviceName m_pDocDeviceName;
		public PreferedSymbology m_pPreferedSymbology;
		public ResourceManager Rm;
		public Hashtable m_treeHash;
		public Hashtable m_configureTreeHash;
		public bool m_bShowShipImagePropertiesMenuItem;
		public bool m_bShowShipImageMenuItem;
		public bool m_bShowForceReaderBootMode;
		public bool m_bLoadingFromFile;
		#endregion

		#region Linear BarCode Component
		/// <summary>
		/// Native entry points of OneDBarCode.dll. With DllImport's default character set, the
		/// string arguments of UpdateBarCodeString are marshalled as ANSI strings.
		/// </summary>
		[DllImport("OneDBarCode.dll", EntryPoint = "LaunchLinearBarCodeDialog")]
		private static extern void LaunchLinearBarCodeDialog();

		[DllImport("OneDBarCode.dll", EntryPoint = "UpdateBarCodeString")]
		private static extern void UpdateBarCodeString(string strBarcode, string strDeviceName);
		#endregion

		/// -------------------------------------------------------------------------
		/// <summary>
		/// Creates the scan data window as a child of this form.
		/// </summary>
		public void GetScanDataWindow() {
			// will automatically set the MdiParent property of the form to the form creating it
			m_frmScan = new ScanDataForm();
			// Each call replaces the static m_frmScan with a new form, and the previous instance
			// is not closed by this method. Setting MdiParent throws ArgumentException unless this
			// form is an MDI container.
			m_frmScan.MdiParent = this;
		}

		/// -------------------------------------------------------------------------
		/// <summary>
		/// All menu items are hidden & will be made visible when the
		/// appropriate topic is selected from the tree 
		/// </summary>
		private void HideAllMenuItems() {
			// Hides the items inside each menu but not the top-level menus themselves, so a menu
			// stays on the bar while it is empty. The submenus m_mnuScnSelectStr and
			// m_mnuScnViewString have their own items hidden here as well. The items of
			// m_mnuScnPLUGINS are not in this list and keep their visibility.
			for (int size = 0; size < m_mnuScnFILE.MenuItems.Count; size++) {
				m_mnuScnFILE.MenuItems[size].Visible = false;
			}
			for (int size = 0; size < m_mnuScnEdit.MenuItems.Count; size++) {
				m_mnuScnEdit.MenuItems[size].Visible = false;
			}
			for (int size = 0; size < m_mnuScnSelectStr.MenuItems.Count; size++) {
				m_mnuScnSelectStr.MenuItems[size].Visible = false;
			}
			for (int size = 0; size < m_mnuScnView.MenuItems.Count; size++) {
				m_mnuScnView.MenuItems[size].Visible = false;
			}
			for (int size = 0; size < m_mnuScnViewString.MenuItems.Count; size++) {
				m_mnuScnViewString.MenuItems[size].Visible = false;
			}
			for (int size = 0; size < m_mnuScnDEVICE.MenuItems.Count; size++) {
				m_mnuScnDEVICE.MenuItems[size].Visible = false;
			}
			for (int i=0; i<m_mnuScnCOMMUNICATIONS.MenuItems.Count; i++) {
				m_mnuScnCOMMUNICATIONS.MenuItems[i].Visible = false;
			}
			for (int size = 0; size < m_mnuScnWINDOW.MenuItems.Count; size++) {
				m_mnuScnWINDOW.MenuItems[size].Visible = false;
			}
			for (int size = 0; size < m_mnuScnHELP.MenuItems.Count; size++) {
				m_mnuScnHELP.MenuItems[size].Visible = false;
			}
		}
			
		/// -------------------------------------------------------------------------
		/// <summary>
		/// Method is called when the MDI_Parent window is initialised.
		/// This method is used to initialise private & global strings
		/// </summary>
		void InitializeTreeItem() {
			// m_bStatus set to true switches pnlDockBar_Resize to its full layout branch.
			// m_nLastDisplayFormIndex starts at -1, below any valid array index.
			m_bStatus = true;
			m_nLastDisplayFormIndex = -1;
			m_bFloating = false;
			// Fixed capacities: 100 form slots and 30 menu slots. Indexing past them throws
			// IndexOutOfRangeException, so code that stores into these arrays must stay within
			// those bounds.
			frmItems = new Form[100];
			// All the Main menus are made to be null
			m_MainMenus = new MainMenu[30];
			// Image processing m_ArrList is created
			m_ArrImgList = new ArrayList(1);
			// m_ArrList is created for g_pScanForm and g_pMenuForm
			// this list will hold the data window during scanning
			m_ArrScanImgList = new ArrayList(1);
			// this is the part of initializing ScanModule
			// this variable contains which form is opened at present
			// initially scan module is opened
			m_CurrentNode = CurrentSelection.SCAN_VIEW;
			// The data window and the command centre are created here as MDI children. Assigning
			// MdiParent throws unless this form is already an MDI container, so this must run
			// after that is set up.
			m_frmData = new ScanDataForm();
			// will automatically set the MdiParent property of the form to the form creating it
			m_frmData.MdiParent = this;
			m_CmdForm = new CommandCenter();
			m_CmdForm.MdiParent = this;
		}

		#region Printer Options

		/// -------------------------------------------------------------------------
		/// <summary>
		/// update the File Format, This function is called when the file
		/// Format changes.
		/// </summary>
		public ComboBox ComboHandel {
			// The setter replaces which ComboBox this form treats as the file-format list. Every
			// later use of m_pCmbFileFormat in this class then refers to the new control.
			get { return m_pCmbFileFormat; }
			set { m_pCmbFileFormat = value; }
		}

		/// -------------------------------------------------------------------------
		/// <summary>
		/// Handle to PortSettingWindow.
		/// </summary>
		public Panel PortSettingWinHandel {
			get { return m_pnlPortSettings; }
		}
		/// -------------------------------------------------------------------------

		/// <summary>
		/// This returns the toolbar Handel
		/// </summary>
		public ToolBar ToolBarHandel {
			get { return m_TBScn; }
		}

		/// <summary>
		/// handel to LeftDockBarWindow.
		/// </summary>
		public Panel LeftDockBarWinHandel {
			get {
				return m_pnlLeftDockBar;  //return that form
			}
		}

		/// <summary>
		/// handel to ImageSettings window.
		/// </summary>
		public Panel ImageSettingsWinHandel {
			get { return m_pImageSettings; }
		}

		/// <summary>
		/// handel to AutoFit check box.
		/// </summary>
		public CheckBox CheckAutoFitBoxHandel {
			get { return m_pChkAutoFit; }
		}

		/// <summary>
		/// handle to the left display tree.
		/// </summary>
		public TreeView TreeViewLftDisplayHandle {
			get { return m_trvLeftDisplay; }
		}
		#endregion

		/// -------------------------------------------------------------------------
		/// <summary>
		/// Diable the auto cable sense menu selection according to the capability
		/// of the device
		/// </summary>
		/// <param name="bValue">
		///  if true, Make sense as enable
		///  else sense ,make it grey and diable it so that the scanner can not
		///  set to that parameter
		///  </param>
		private void UpdateAutocableMenu(bool bValue) {
			// When the device lacks the capability, FormInterfacePanelString is called with -1 and
			// false before the menu item is disabled. With true, only the Enabled state of the
			// item changes.
			if(bValue == false) {
				// device does not support autocable sensing, so make the auto sense item false.
				FormInterfacePanelString(-1, false);
			}
			m_mnuScnDEVICE_INTERFACE_SELECT.Enabled = bValue;
		}

		/// -------------------------------------------------------------------------
		/// <summary>
		/// Show or hide the PortSetting window. 
		/// </summary>
		/// <param name="f_bShow">
		/// if true - show 
		/// else - hide
		/// </param>
		private void ShowPortSettingWindow(bool f_bShow) {
			// Toggole window visible state
			m_pnlPortSettings.Visible = f_bShow;
			// Toggle splitter state
			m_sptPortSetting.Visible = f_bShow;
			// Toggle Menu Item
			m_mnuScnCOMMUNICATIONS_PORTSETTINGS.Checked = f_bShow;
			// The View menu item, the Communications menu item and the toolbar button all show the
			// same state as the panel.
			m_mnuScnViewPortSettings.Checked = f_bShow;
			m_TBScnCommPort.Pushed = f_bShow;
			// AdjustView is called after each change to a docked panel's visibility in this class.
			// Here it runs only when the imaging view exists and is visible.
			if (m_ImagingView != null) {
				if (m_ImagingView.Visible) {
					m_ImagingView.AdjustView();
				}
			}
		}

		/// -------------------------------------------------------------------------
		/// <summary>
		/// This member function is used to load settings from the file
		/// in the current device object
		/// </summary>
		/// <returns></returns>
		private bool LoadSettingsFromFile() {
			//---------------------------------------------------------
			//
			// Entry point into the Device-Object
			//
			if (PrepareDeviceTabFileData() == true) {
				// The file data must be prepared before the device can build its settings from
				// m_pDeviceDataFile. A false result from either step makes the method return
				// false, and only success in both steps returns true.
				if (m_pDevice.CreateSettingsFromFile(m_pDeviceDataFile) == true) {
					return (true);
				} else {
					//----------------------------------------
					//
					// Something went wrong in server while
					// reading the setting file
					// Possibly a currupt setting file
					return(false);
				}
			}
			return (false);
		}

		#region Message Callbacks

		public void LoadMenuToolbar() {
		}

		#endregion

		/// -------------------------------------------------------------------------
		/// <summary>
		/// This event handles the Before Select event for the Treeview
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void trvLeftDisplay_BeforeSelect(object sender, TreeViewCancelEventArgs e) {
			// Cancelling the event keeps the current node selected when the active configure form
			// refuses to give up focus. The tree then does not switch the view away from that
			// form.
			if (KillFocus() == false)
				e.Cancel=true;

		}
		
		/// ------------------------------------------------------------------------
		/// <summary>
		/// Handles the MDIChildActivate event. This is is used to 
		/// have the download progress bar always on top of any MDI child window.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void frmApplicationWindow_MdiChildActivate(object sender, EventArgs e) {
			// With no active child the form goes back to its own main menu, m_mnuScnMenu. After
			// that, a live progress bar gets focus and a live download progress bar is raised, so
			// both stay above the child that was just activated.
			if(this.ActiveMdiChild == null) {
				this.Menu = this.m_mnuScnMenu;
			}
			if(m_pFrmProgressBar != null && !m_pFrmProgressBar.IsDisposed) {
				m_pFrmProgressBar.Focus(); 
			}
			// Each link of the chain is checked before BringToFront and SetFocus are called, and a
			// disposed bar is left alone.
			if(m_DownloadForm != null && m_DownloadForm.get_Device() != null && m_DownloadForm.get_Device().m_pDownloadPrgBar != null
				&& !m_DownloadForm.get_Device().m_pDownloadPrgBar.IsDisposed) {
				m_DownloadForm.get_Device().m_pDownloadPrgBar.BringToFront();
				m_DownloadForm.get_Device().SetFocus();
			}
		}
		
		/// -------------------------------------------------------------------------
		/// <summary>
		/// Event Handler for the activation of the application window
		/// </summary>
		/// <param name="sender">Sender of Event</param>
		/// <param name="e">Event Arguments</param>
		private void frmApplicationWindow_Activated(object sender, EventArgs e) {
			// Does the same as the MDI-child handler except for the menu swap, so the progress
			// bars also come forward when the main window itself is activated.
			if(m_pFrmProgressBar != null && !m_pFrmProgressBar.IsDisposed) {
				m_pFrmProgressBar.Focus();
			}
			if(m_DownloadForm != null && m_DownloadForm.get_Device() != null && m_DownloadForm.get_Device().m_pDownloadPrgBar != null 
				&& !m_DownloadForm.get_Device().m_pDownloadPrgBar.IsDisposed) {
				m_DownloadForm.get_Device().m_pDownloadPrgBar.BringToFront();
				m_DownloadForm.get_Device().SetFocus();
			}
		}

		#region Event to handle Dock Panel Resize and Close

		/// -------------------------------------------------------------------------
		/// <summary>
		/// Resizes the controls of the left dock bar.
		/// </summary>
		private void pnlDockBar_Resize(object sender, EventArgs e) {
			// While m_bStatus is false, only the close button is placed: 25 px in from the right
			// edge of the bar and 18 px above the top of the tree.
			if (m_bStatus != true) {
				int nOffset = m_pnlLeftDockBar.Width - 25;
				m_btnCloseDockBar.Left = m_pnlLeftDockBar.Left + nOffset;
				m_btnCloseDockBar.Top = m_trvLeftDisplay.Top - 18;
			} else {
				// Width is capped, so any width of 256 or more is set back to exactly 256.
				if (m_pnlLeftDockBar.Width >= 256) {
					m_pnlLeftDockBar.Width = 256;
				}
				// Toolbar hidden: the bar fills the client height above the status bar, and the
				// tree gets 94 px less than that height, minus the device-info panel. The
				// device-info panel sits 30 px below the tree and gains 58 px once, guarded by
				// m_bvalueChanged.
				if (!m_TBScn.Visible) {
					m_pnlLeftDockBar.Height = ClientSize.Height - m_SBScn.Height;
					m_trvLeftDisplay.Height = ClientSize.Height - 94 - m_SBScn.Height - m_pnlDeviceInfo.Height;
					m_pnlDeviceInfo.Location = new Point(8, m_trvLeftDisplay.Height + 30);
					if (!m_bvalueChanged) {
						m_pnlDeviceInfo.Height = m_pnlDeviceInfo.Height + 58;
					}
					m_bvalueChanged = true;
				} else {
					// Toolbar visible: the 58 px added while it was hidden is removed once, and
					// the bar is 40 px shorter to clear the toolbar. Example: client height 700,
					// status bar 22 and device info 120 give a bar height of 638, a tree height of
					// 700-74-22-120 = 484, and the device info at y = 514.
					if (m_bvalueChanged) {
						m_pnlDeviceInfo.Height = m_pnlDeviceInfo.Height - 58;
						m_bvalueChanged = false;
					}
					m_pnlLeftDockBar.Height = ClientSize.Height - 40 - m_SBScn.Height;
					m_trvLeftDisplay.Height = ClientSize.Height - 74 - m_SBScn.Height - m_pnlDeviceInfo.Height;
					m_pnlDeviceInfo.Location = new Point(8, m_trvLeftDisplay.Height + 30);
				}
				// The tree and the device-info panel are 15 px narrower than the bar, and the
				// close button is 18 px left of the tree's right edge.
				m_trvLeftDisplay.Width = m_pnlLeftDockBar.Width - 15;
				m_pnlDeviceInfo.Width = m_pnlLeftDockBar.Width - 15;
				m_btnCloseDockBar.Left = m_trvLeftDisplay.Right - 18;
			}
			// Both panels are repainted on every resize, and the imaging view is re-laid out when
			// it is visible.
			m_pnlLeftDockBar.Invalidate();
			m_pnlDeviceInfo.Invalidate();
			if (m_ImagingView != null && m_ImagingView.Visible) {
				m_ImagingView.AdjustView();
				m_ImagingView.Invalidate();
			}
		}

		/// -------------------------------------------------------------------------
		/// <summary>
		/// Closes the left dock bar.
		/// </summary>
		private void btnCloseDockBar_Click(object sender, EventArgs e) {
			// Hides the bar and its splitter together and clears the floating flag. The imaging
			// view then gets the freed space through AdjustView.
			m_pnlLeftDockBar.Hide();
			m_sptLeftDisplay.Hide();
			m_bFloating = false;
			if (m_ImagingView != null && m_ImagingView.Visible) {
				m_ImagingView.AdjustView();
			}
		}
		#endregion

		#region Event for Exit or Close

		private void ID_FILE_EXIT_Click(object sender, EventArgs e) {
			// Outside scan view only the Closing handler runs. In scan view the global close flag
			// is set first, then Closing runs, and Application.Exit is called only if
			// m_bApplicationIsClosing is still true. Both calls pass null as the event arguments.
			if (m_CurrentNode != CurrentSelection.SCAN_VIEW) {
				frmApplicationWindow_Closing(sender, null);
			} else {
				Module1.g_bMdiClose = true;
				frmApplicationWindow_Closing(sender, null);
				if (!m_bApplicationIsClosing) {	// cancelled: Application.Exit would ask again
					return;
				}
				Application.Exit();
			}
		}

		private void m_mnuScnWINDOW_CLOSEALL_Click(object sender, EventArgs e) {
			// Index 0 is skipped, so the first MDI child is never closed here. After each step the
			// child count is compared with the count read before it: a collection that got smaller
			// ends the loop, and an unchanged one moves to the next index. Example: with children
			// A, B and C and B visible, B is closed, the count drops from 3 to 2 and the loop
			// ends.
			int nIndex = 1;
			int nCount = MdiChildren.Length;
			while (nIndex < nCount) {
				if (MdiChildren[nIndex].Visible) {	// the windows of the other views, which the module switch hid, stay
					MdiChildren[nIndex].Close();
				}
				if (nCount < MdiChildren.Length) {
					break;
				}
				if (nCount == MdiChildren.Length) {
					nIndex++;
				}
				nCount = MdiChildren.Length;
			}
		}
		#endregion

		/// -------------------------------------------------------------------------
		/// <summary>
		/// Returns the caption of the application window.
		/// </summary>
		public string HeaderText {
			get { return this.Text; }
		}

		#region Method To Check If File Is Already Opened
		private bool CheckIfFileAlreadyOpen(string f_pStrFileName) {
			// Matches the caption with string.Compare, which is case-sensitive and culture-aware.
			// Disposed forms and entries that are not forms are skipped, and an empty list gives
			// false.
			foreach (object objItem in m_ArrImgList) {
				Form pForm = objItem as Form;
				if (pForm != null && !pForm.IsDisposed && string.Compare(pForm.Text, f_pStrFileName) == 0) {
					return true;
				}
			}
			return false;
		}
		#endregion

		private void ALT_Click(object sender, EventArgs e) {
		}

		/// -------------------------------------------------------------------------
		/// <summary>
		/// Opens the string set modifier and applies the selected set.
		/// </summary>
		private void m_mnuScnEdit_MODIFY_Click(object sender, EventArgs e) {
			StringSetModifier pModifier = new StringSetModifier();
			// The dialog is modal, so the copy below runs after it closes, whichever button closed
			// it.
			pModifier.ShowDialog();
			GetIntialSettings();
			Array pStrings = pModifier.Strings;
			m_ModifierArray = pStrings;
			ModifierEnum = pStrings.GetEnumerator();
			int nTotal = m_ModifierArray.Length;
			// nColumns is the length of the last dimension. A rectangular array enumerates with
			// its last index varying fastest, so each pass of the inner loop copies one row.
			// Example: a 10 x 5 array gives nTotal 50 and nColumns 5, and rows 0 to 9 are filled.
			// m_strModifierString must be at least that large, and an empty array copies nothing.
			int nColumns = m_ModifierArray.GetLength(m_ModifierArray.Rank - 1);
			int nRow = 0;
			for (int nDone = 0; nDone != nTotal; nDone += nColumns) {
				for (int nCol = 0; nCol < nColumns; nCol++) {
					ModifierEnum.MoveNext();
					m_strModifierString[nRow, nCol] = ModifierEnum.Current as string;
				}
				nRow++;
			}
			// The index chosen in the dialog becomes the current string set through the same three
			// calls a String Set menu click makes. The dialog is disposed only after its values
			// have been read.
			m_nSCNStringClickFlag = pModifier.m_nTempIndex;
			Module1.StringCheckFlag = pModifier.m_nTempIndex;
			SetModifierStrings(pModifier.m_nTempIndex);
			UpdateSCNMainMenu(pModifier.m_nTempIndex);
			CheckStringSet(pModifier.m_nTempIndex);
			pModifier.Dispose();
		}

		private void UpDateStringMenu(int i) {
		}

		private void m_mnuScnHELP_ABOUT_Click(object sender, EventArgs e) {
			if (KillFocus()) {
				// The using block disposes the About dialog after it closes. Nothing opens while
				// KillFocus refuses.
				using (AboutDlg pAbout = new AboutDlg()) {
					pAbout.ShowDialog();
				}
			}
		}

		/// -------------------------------------------------------------------------
		/// <summary>
		/// Saves the image of the active window if it was not saved yet.
		/// </summary>
		private void SaveUnsaveImage() {
			Form pActive = ActiveMdiChild;
			frmImageOperations pImgForm = pActive as frmImageOperations;
			ChildForm pChild = pActive as ChildForm;
			// An image-operations window is saved only when it holds an unsaved image taken from
			// the device. Any other active window, and also no active window, goes to save unless
			// it is a ChildForm whose image is already saved or was not opened from the device.
			if (pImgForm != null) {
				if (!pImgForm.m_bIsImageSaved && pImgForm.m_bIsTakenFromDevice) {
					SaveImageAsFileName();
				}
			} else if (pChild == null || (!pChild.m_bIsImageSaved && pChild.m_bIsOpenFromDevice)) {
				SaveImageAsFileName();
			}
		}

		private void m_mnuScnViewTOOLBAR_Click(object sender, EventArgs e) {
			ShowHideToolbar(sender, e);
		}

		private void m_mnuScnViewSTATUSBAR_Click(object sender, EventArgs e) {
		}

		private void m_mnuScnViewPORTSETTINGS_Click(object sender, EventArgs e) {
			// The sender must be a MenuItem. The new state is the opposite of its current check,
			// and ShowPortSettingWindow then sets that check itself.
			ShowPortSettingWindow(!(sender as MenuItem).Checked);
		}

		/// -------------------------------------------------------------------------
		/// <summary>
		/// Dispatches the toolbar button clicks.
		/// </summary>
		private void m_TBScnButtonClick(object sender, ToolBarButtonClickEventArgs e) {
			// Nothing runs while KillFocus refuses. The case numbers are positions in
			// m_TBScn.Buttons, so adding or moving a button shifts them. Positions not listed,
			// such as 3, 7, 10, 13, 16 and 18, do nothing apart from the final EnableClose.
			if (KillFocus()) {
				switch (m_TBScn.Buttons.IndexOf(e.Button)) {
				case 0:
					OpenFileFromToolbar(sender, e);
					break;
				case 1:
					SaveFileFromToolbar(sender, e);
					break;
				case 2:
					PrintActiveWindowContents(sender, e);
					break;
				case 4:
					// ZoomBarCodeWindow is tried first, and the image is zoomed only when it
					// returns false. The same rule holds for zooming out.
					if (!ZoomBarCodeWindow(true)) {
						ImageZoomIn(sender, e);
					}
					break;
				case 5:
					if (!ZoomBarCodeWindow(false)) {
						ImageZoomOut(sender, e);
					}
					break;
				case 6:
					OnSpotMagnifyToolButton(sender, e);
					break;
				case 8:
					// Both write paths are bracketed by DisableClose and EnableClose, so the Close
					// item is grayed while the write runs.
					DisableClose();
					WriteSettingsToDeviceFromToolbar(sender, e);
					EnableClose();
					break;
				case 9:
					DisableClose();
					WriteAllTablesFromToolbar(sender, e);
					EnableClose();
					break;
				case 11:
					DataFormatterFromToolbar(sender, e);
					break;
				case 12:
					SymbologyPriorityFromToolbar(sender, e);
					break;
				case 14:
					// After a connect the crop rectangle is reset from the stored m_nImgWidth and
					// m_nImgHeight, whenever an imaging view exists.
					ConnectDeviceFromToolbar(sender, e);
					if (m_ImagingView != null) {
						m_ImagingView.SetCropRectangle(m_nImgWidth, m_nImgHeight);
					}
					break;
				case 15:
					DisconnectDeviceFromToolbar(sender, e);
					break;
				case 17:
					PortSettingsFromToolbar(sender, e);
					break;
				case 19:
					HelpFromToolbar(sender, e);
					break;
				case 20:
					AboutFromToolbar(sender, e);
					break;
				default:
					break;
				}
				// Close is enabled again after every handled click, including clicks that never
				// disabled it.
				EnableClose();
			}
		}

		private void m_mnuScnCOMMUNICATIONS_PORTSETTINGS_Click(object sender, EventArgs e) {
			m_mnuScnViewPORTSETTINGS_Click(sender, e);
		}

		private void DeviceRevisionDisplay(object sender, EventArgs e) {
		}

		/// -------------------------------------------------------------------------
		/// <summary>
		/// call back for mnuScnFileSetup
		/// Page settings dialog box to select printer
		/// </summary>
		/// <param name="sender">object</param>
		/// <param name="e">Event</param>
		private void m_mnuScnFileSetup_Click(object sender, EventArgs e) {
			// Configure view uses the page settings of m_pConfPrintOption, and all other views use
			// m_pPrintOption. Nothing opens while KillFocus refuses.
			if (KillFocus()) {
				(m_CurrentNode == CurrentSelection.CONFIGURE_VIEW ? m_pConfPrintOption : m_pPrintOption).DisplayPageSettings();
			}
		}

		/// -------------------------------------------------------------------------
		/// <summary>
		/// Updates the Current Screen Shot the use Views currently.
		/// </summary>
		/// <param name="sender">Sender</param>
		/// <param name="e">Event Arguements</param>
		private void frmApplicationWindow_Resize(object sender, EventArgs e) {
			int max_y;
			StatusBar psb;
			// The current panel, then its splitter, then the port settings panel are raised in
			// that order, so the port settings panel ends on top.
			if(m_pnlCurrent != null) {
				m_pnlCurrent.BringToFront();
			}
			if(m_sptCurrent != null) {
				m_sptCurrent.BringToFront();
			}
			if(m_pnlPortSettings != null) {
				m_pnlPortSettings.BringToFront();
				this.m_pnlPortSettings.Invalidate();
			}
			max_y = 0;
			psb = this.m_SBScn;
			if(psb != null) {
				// max_y is the vertical middle of the status bar, and a current panel whose top
				// lies below it is pulled up to it. Example: a status bar with Bottom 700 and
				// Height 22 gives max_y 689.
				int statusBarVerticalMid = psb.Height / 2;
				max_y = this.m_SBScn.Bottom - statusBarVerticalMid;
			}
			if(m_pnlCurrent != null && m_pnlCurrent.Top > max_y) {
				this.m_pnlCurrent.Top = max_y;
			}

			if(m_ImagingView != null) {
				if(m_ImagingView.Visible) {
					m_ImagingView.AdjustView();
				}
			}
		}

		/// -------------------------------------------------------------------------
		/// <summary>
		/// Get the StringTable from the ApplicationSettings
		/// </summary>
		/// <param name="f_pStrLiteralId">Key Identifying the Literal</param>
		/// <returns></returns>
		private static string GetStringLiteral(string f_pStrLiteralId) {
			// Static wrapper over the shared application settings lookup, so text comes from one
			// string table.
			return (CApplicationSettings.GetStringLiteral(f_pStrLiteralId));
		}

		/// -------------------------------------------------------------------------
		/// <summary>
		/// This routine configures the controls on the image settings tab page.
		/// </summary>
		private void LoadControls() {
			// If the Reader is Connected
			IsImagingMessageDisplay();
			// Hands the form's designer controls to the CImageSettings object so that it can drive
			// them. m_pImgSettings and all these controls must already exist. The four test labels
			// are emptied at the end.
			m_pImgSettings.m_pBtnCaptureImage = this.m_pBtnCaptureImage;
			m_pImgSettings.m_pBtnCaptureProcess = this.m_pBtnCaptureProcess;
			m_pImgSettings.m_pBtnPause = this.m_pBtnPause;
			m_pImgSettings.m_pBtnPlay = this.m_pBtnPlay;
			m_pImgSettings.m_pBtnRestoreDefault = this.m_pBtnRestoreDefault;
			m_pImgSettings.m_pBtnStop = this.m_pBtnStop;
			m_pImgSettings.m_pChkDocFilter = this.m_pChkDocFilter;
			m_pImgSettings.m_pChkEdgeSharp = this.m_pChkEdgeSharp;
			m_pImgSettings.m_pChkGammCorrection = this.m_pChkGammCorrection;
			m_pImgSettings.m_pChkDocFilterEnabler = this.m_pChkDocFilterEnabler;
			m_pImgSettings.m_pChkEdgeSharpeningEnabler = this.m_pChkEdgeSharpeningEnabler;
			m_pImgSettings.m_pChkGammaCorrEnabler = this.m_pChkGammaCorrEnabler;
			m_pImgSettings.m_pChkFlipImage = this.m_pChkFlipImage;
			m_pImgSettings.m_pChkHistogram = this.m_pChkHistogram;
			m_pImgSettings.m_pChkHistogramst = this.m_pChkHistogramst;
			m_pImgSettings.m_pChkLedDuringCapture = this.m_pChkLedDuringCapture;
			m_pImgSettings.m_pCmbImageProfile = this.m_pCmbImageProfile;
			m_pImgSettings.m_pGrpImageType = this.m_pGrpImageType;
			m_pImgSettings.m_pGrpProcessEnableTest = this.m_pGrpProcessEnableTest;
			m_pImgSettings.m_pLblCompressed = this.m_pLblCompressed;
			m_pImgSettings.m_pLblCropRect = this.m_pLblCropRect;
			m_pImgSettings.m_pLblImagingMsg = m_pLblImagingMsg;
			m_pImgSettings.m_pLblCropRectDisplay = this.m_pLblCropRectDisplay;
			m_pImgSettings.m_pLblCycleSpeed = this.m_pLblCycleSpeed;
			m_pImgSettings.m_pLblDocFilterPer = this.m_pLblDocFilterPer;
			m_pImgSettings.m_pLblEdgeSharpPer =this.m_pLblEdgeSharpPer;
			m_pImgSettings.m_pLblExposure = this.m_pLblExposure;
			m_pImgSettings.m_pLblExposureSec = this.m_pLblExposureSec;
			m_pImgSettings.m_pLblGain = this.m_pLblGain;
			m_pImgSettings.m_pLblGammPer = this.m_pLblGammPer;
			m_pImgSettings.m_pTxtGammaCorrPer = m_pTxtGammaCorrPer;
			m_pImgSettings.m_pTxtDocFilterPer = m_pTxtDocFilterPer;
			m_pImgSettings.m_pTxtEdgeSharpPer = m_pTxtEdgeSharpPer;
			m_pImgSettings.m_pLblImgPath = this.m_pLblImgPath;
			m_pImgSettings.m_pLblImgQuality =this.m_pLblImgQuality;
			m_pImgSettings.m_pLblQualityPer = this.m_pLblQualityPer;
			m_pImgSettings.m_pLblRatio = this.m_pLblRatio;
			m_pImgSettings.m_pLblUncompressed = this.m_pLblUncompressed;
			m_pImgSettings.m_pOptBlackWhite = this.m_pOptBlackWhite;
			m_pImgSettings.m_pOptGrayScale = this.m_pOptGrayScale;
			m_pImgSettings.m_pTbpEnable = this.m_pTbpEnable;
			m_pImgSettings.m_pTbrCycleSpeed = this.m_pTbrCycleSpeed;
			m_pImgSettings.m_pTbrDocumentFilter = this.m_pTbrDocumentFilter;
			m_pImgSettings.m_pTbrEdgeSharp = this.m_pTbrEdgeSharp;
			m_pImgSettings.m_pTbrExposure = this.m_pTbrExposure;
			m_pImgSettings.m_pTbrGain = this.m_pTbrGain;
			m_pImgSettings.m_pTbrGamma = this.m_pTbrGamma;
			m_pImgSettings.m_pTbrImgQuality =this.m_pTbrImgQuality;
			m_pImgSettings.m_pLblHistogramTest = m_pLblHistogramTest;
			m_pImgSettings.m_pLblGammaTest = m_pLblGammaTest;
			m_pImgSettings.m_pLblDocTest = m_pLblDocTest;
			m_pImgSettings.m_pLblEdgeTest = m_pLblEdgeTest;
			m_pImgSettings.m_pLblHistogramTest.Text = "";
			m_pImgSettings.m_pLblGammaTest.Text = "";
			m_pImgSettings.m_pLblDocTest.Text = "";
			m_pImgSettings.m_pLblEdgeTest.Text = "";
			// The image settings panel itself is handed over last, after the test labels are
			// cleared.
			m_pImgSettings.m_pImageSettings = m_pImageSettings;
		}
		
		/// -------------------------------------------------------------------------
		/// <summary>
		/// Checkbox property.
		/// If checked, then display histogram.
		/// else undo histogram display 
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void m_pChkHistogramst_CheckedChanged(object sender, System.EventArgs e) {
			// Both histogram check boxes call the same view method. These check-box handlers call
			// m_ImagingView without a null check, so they need the imaging view to exist whenever
			// they can fire.
			m_ImagingView.Histogram_CheckedChanged();
		}

		/// -------------------------------------------------------------------------
		/// <summary>
		/// get the checkbox state of the doc filter
		/// </summary>
		/// <returns></returns>
		public bool DocFilterEnablerChkState {
			// MarshalAs U1 marshals the bool as one byte for interop callers. The property only
			// forwards to the check box, and setting it raises that check box's CheckedChanged
			// event.
			[return: MarshalAs(UnmanagedType.U1)]
			get {
				return(m_pChkDocFilterEnabler.Checked);
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set {
				m_pChkDocFilterEnabler.Checked = value;
			}
		}
		
		/// -------------------------------------------------------------------------
		/// <summary>
		/// get the checkbox state of the edge sharpness
		/// </summary>
		/// <returns></returns>

		public bool EdgeSharpeningEnablerChkState {
			// Same one-byte marshalling as the document filter property. It forwards to the edge
			// sharpening enabler check box.
			[return: MarshalAs(UnmanagedType.U1)]
			get {
				return(m_pChkEdgeSharpeningEnabler.Checked);
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set {
				m_pChkEdgeSharpeningEnabler.Checked = value;
			}
		}

		/// <summary>
		/// get the checkbox state of the GammaCorr
		/// </summary>
		/// <returns></returns>

		public bool GammaCorrEnablerChkState {
			// Same pattern for gamma correction. Setting it runs
			// m_pChkGammaCorrEnabler_CheckedChanged when the value changes.
			[return: MarshalAs(UnmanagedType.U1)]
			get {
				return(m_pChkGammaCorrEnabler.Checked);
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set {
				m_pChkGammaCorrEnabler.Checked = value;
			}
		}

		/// -------------------------------------------------------------------------
		/// <summary>
		/// The histogram effect added in the bitmap graphics
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void m_pChkDocFilter_CheckedChanged(object sender, System.EventArgs e) {
			m_ImagingView.chkDocFilter_CheckedChanged();
		}

		/// -------------------------------------------------------------------------
		/// <summary>
		/// The Gamma Corrcection effect added in the bitmap graphics
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void m_pChkGammCorrection_CheckedChanged(object sender, System.EventArgs e) {
			m_ImagingView.chkGammCorrection_CheckedChanged();
		}

		/// -------------------------------------------------------------------------
		/// <summary>
		/// The EdgeSharp effect added in the bitmap graphics
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void m_pChkEdgeSharp_CheckedChanged(object sender, System.EventArgs e) {
			m_ImagingView.chkEdgeSharp_CheckedChanged();
		}
		
		/// -------------------------------------------------------------------------
		/// <summary>
		/// The histogram effect added in the bitmap graphics
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void m_pChkHistogram_CheckedChanged(object sender, System.EventArgs e) {
			m_ImagingView.Histogram_CheckedChanged();
		}

		/// -------------------------------------------------------------------------
		/// <summary>
		/// This method is called when checkbox for FlipImageY is invoked.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void m_pChkFlipImage_CheckedChanged(object sender, System.EventArgs e){
			m_ImagingView.chkFlipImage_CheckedChanged();
		}
		
		/// -------------------------------------------------------------------------
		/// <summary>
		/// Image Profile Index Has Changed, So change the parameters
		/// </summary>
		/// <param name="f_sender"></param>
		/// <param name="e"></param>
		private void CmbImageProfile_SelectedIndexChanged(object f_sender, System.EventArgs e) {
			// Profile index 0 disables the exposure and gain sliders and their four labels, and
			// any other index enables them. The imaging view is told of the change after the
			// enabled state is set.
			if(m_pCmbImageProfile.SelectedIndex == 0) {
				m_pTbrExposure.Enabled = false;
				m_pTbrGain.Enabled = false;
				m_pLblExposure.Enabled = false;
				m_pLblGainName.Enabled = false;
				m_pLblExposureSec.Enabled = false;
				m_pLblGain.Enabled = false;
			} else {
				m_pTbrExposure.Enabled = true;
				m_pTbrGain.Enabled = true;
				m_pLblExposure.Enabled = true;
				m_pLblGainName.Enabled = true;
				m_pLblExposureSec.Enabled = true;
				m_pLblGain.Enabled = true;
			}
			m_ImagingView.CmbImageProfile_SelectedIndexChanged();
		}

		#region Tool Bar

		/// -------------------------------------------------------------------------
		/// <summary>
		///  Open file
		/// </summary>
		/// <param name="f_sender">object</param>
		/// <param name="f_pEvent">Event</param>
		private void OpenFileFromToolbar(object f_sender, EventArgs f_pEvent) {
			// The view decides which open path runs. DOWNLOAD_VIEW has no case, so the button does
			// nothing there.
			switch(m_CurrentNode) {
			case CurrentSelection.SCAN_VIEW: {
				this.m_mnuScnFILE_OPEN_Click(f_sender, f_pEvent);
			}
				break;
			case CurrentSelection.CONFIGURE_VIEW: {
				ConfigureDelegatedEventHandler(f_sender, ConfMenu.OPENFILE, f_pEvent);
			}
				break;
			case CurrentSelection.IMAGING_VIEW: {
				OpenImageToShow();
			}
				break;
			}
		}
			
		/// ------------------------------------------------------------------------
		/// <summary>
		/// Save file
		/// </summary>
		/// <param name="f_sender">object</param>
		/// <param name="f_pEvent">Event</param>
		private void SaveFileFromToolbar(object f_sender, EventArgs f_pEvent) {
			// Same view switch as open. In imaging view the save goes through SaveUnsaveImage, and
			// download view does nothing.
			switch(m_CurrentNode) {
			case CurrentSelection.SCAN_VIEW: {
				m_mnuScnFileSave_Click(f_sender, f_pEvent);
			}
				break;
			case CurrentSelection.CONFIGURE_VIEW: {
				ConfigureDelegatedEventHandler(f_sender, ConfMenu.SAVEFILE, f_pEvent);
			}
				break;
			case CurrentSelection.IMAGING_VIEW: {
				SaveUnsaveImage();
			}
				break;
			}
		}

		/// -------------------------------------------------------------------------
		/// <summary>
		/// Show or hide the port settings window from the toolbar
		/// </summary>
		private void PortSettingsFromToolbar(object f_sender, EventArgs f_pEvent) {
			// Toggles the panel and its splitter together. The menu checks are then taken from the
			// panel's real visibility, and m_pnlPortSettings_VisibleChanged also updates the
			// toolbar button.
			if (m_pnlPortSettings.Visible) {
				m_pnlPortSettings.Visible = false;
				m_sptPortSetting.Visible = false;
			} else {
				m_pnlPortSettings.Visible = true;
				m_sptPortSetting.Visible = true;
			}
			m_mnuScnViewPortSettings.Checked = m_pnlPortSettings.Visible;
			m_mnuScnCOMMUNICATIONS_PORTSETTINGS.Checked = m_pnlPortSettings.Visible;
			if (m_ImagingView != null && m_ImagingView.Visible) {
				m_ImagingView.AdjustView();
				m_ImagingView.Invalidate();
			}
		}

		private void DataFormatterFromToolbar(object f_sender, EventArgs f_pEvent) {
			OnDataFormatterWizard();
		}

		private void SymbologyPriorityFromToolbar(object f_sender, EventArgs f_pEvent) {
			OnSymbologyPriorityWizard();
		}

		private void DeviceRevisionFromToolbar(object f_sender, EventArgs f_pEvent) {
		}

		private void DisconnectDeviceFromToolbar(object f_sender, EventArgs f_pEvent) {
			DisconnectDevice();
		}

		/// -------------------------------------------------------------------------
		/// <summary>
		/// Switches the window into context help mode
		/// </summary>
		private void HelpFromToolbar(object f_sender, EventArgs f_pEvent) {
			// WM_SYSCOMMAND, SC_CONTEXTHELP
			Module1.SendMessage(this.Handle, 0x0112u, 0xF180u, 0u);
		}

		private void AboutFromToolbar(object f_sender, EventArgs f_pEvent) {
			// Goes through the About menu handler, so the same KillFocus check applies.
			m_mnuScnHELP_ABOUT_Click(f_sender, f_pEvent);
		}

		/// -------------------------------------------------------------------------
		/// <summary>
		/// Show or hide the toolbar
		/// </summary>
		private void ShowHideToolbar(object f_sender, EventArgs f_pEvent) {
			// The sender must be a MenuItem. Its check is flipped first, and the new value then
			// drives the toolbar and the table combo box.
			MenuItem pMenuItem = f_sender as MenuItem;
			pMenuItem.Checked = !pMenuItem.Checked;
			m_TBScn.Visible = pMenuItem.Checked;
			ShowHideGroupTableComboBox(pMenuItem.Checked);
			if (m_ImagingView != null && m_ImagingView.Visible) {
				m_ImagingView.AdjustView();
			}
		}

		/// -------------------------------------------------------------------------
		/// <summary>
		/// Show or hide the table combo box on the toolbar
		/// </summary>
		private void ShowHideGroupTableComboBox(bool f_bShow) {
			// The combo box is shown only in configure view when the toolbar is shown and
			// m_bCmbBoxDevTableExists is set. It is placed at a fixed offset, 775 px right of and
			// 15 px below the toolbar's origin, and every other case hides it.
			if (m_CurrentNode == CurrentSelection.CONFIGURE_VIEW) {
				if (f_bShow && m_bCmbBoxDevTableExists) {
					m_CmbBxDeviceTable.Left = m_TBScn.Left + 775;
					m_CmbBxDeviceTable.Top = m_TBScn.Top + 15;
					m_CmbBxDeviceTable.Visible = true;
				} else {
					m_CmbBxDeviceTable.Visible = false;
				}
			} else {
				m_CmbBxDeviceTable.Visible = false;
			}
		}

		/// -------------------------------------------------------------------------
		/// <summary>
		/// Show or hide all living forms of the list and drop the disposed ones
		/// </summary>
		private void ShowHideMultipleForms(ArrayList f_ArrList, bool f_bShow) {
			// Shows or hides every live form in the list.
			ArrayList pAliveForms = new ArrayList(2);
			foreach (object objItem in f_ArrList) {
				Form pForm = objItem as Form;
				if (pForm != null && !pForm.IsDisposed) {
					if (f_bShow) {
						pForm.Show();
					} else {
						pForm.Hide();
						// Hidden forms are set to Maximized, so they come back maximized the next
						// time they are shown.
						pForm.WindowState = FormWindowState.Maximized;
					}
					pAliveForms.Add(pForm);
				}
			}
			// The list is rebuilt in its old order with only the live forms, which drops disposed
			// forms and entries that are not forms.
			f_ArrList.Clear();
			f_ArrList.AddRange(pAliveForms);
		}
		
		#region Callbacks

		/// -------------------------------------------------------------------------
		/// <summary>
		/// File Open Event
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void m_dlgOpenFile_FileOk(object sender, System.ComponentModel.CancelEventArgs e) {
		}

		private void m_mnuScnWINDOW_CASCADE_Click(object sender, System.EventArgs e) {
			LayoutMdi(MdiLayout.Cascade);
		}

		private void m_mnuScnWINDOW_TILE_Click(object sender, System.EventArgs e) {
			// Tiles horizontally. The two handlers next to it cascade the windows or arrange
			// minimized icons.
			LayoutMdi(MdiLayout.TileHorizontal);
		}

		private void m_mnuScnWINDOW_ICONS_Click(object sender, System.EventArgs e) {
			LayoutMdi(MdiLayout.ArrangeIcons);
		}

		/// -------------------------------------------------------------------------
		/// <summary>
		/// Generic call back from all the child form
		/// </summary>
		/// <param name="f_sender">object</param>
		/// <param name="f_pEvent">Event</param>
		private void m_mnuScnFILE_Click(object f_sender, System.EventArgs f_pEvent) {
			// The result of KillFocus is not used here. The call only runs the leave-focus check
			// on an active configure form when the File menu opens.
			KillFocus();
		}

		private void PortSetting_Close(object sender, EventArgs e) {
			// Hides the port panel and its splitter and clears both menu checks and the toolbar
			// button, then re-lays out a visible imaging view.
			m_sptPortSetting.Visible = false;
			m_pnlPortSettings.Visible = false;
			m_mnuScnViewPortSettings.Checked = false;
			m_mnuScnCOMMUNICATIONS_PORTSETTINGS.Checked = false;
			m_TBScnCommPort.Pushed = false;
			if (m_ImagingView != null && m_ImagingView.Visible) {
				m_ImagingView.AdjustView();
			}
		}

		private void mnuLoadSettingsFromINI_Click(object sender, EventArgs e) {
			// Needs m_ImagingView to exist, since it is called without a check.
			m_ImagingView.LoadSettingsFromINIFile(sender, e);
		}

		private void mnuPrintCloningBarcode_Click(object sender, EventArgs e) {
			// Both clone-print handlers go on only when KillFocus agrees. The file description
			// handler below does not call KillFocus first.
			if (KillFocus()) {
				ConfigureDelegatedEventHandler(sender, ConfMenu.PRINTCLONE, e);
			}
		}

		private void mnuPrint2DCloningBarcode_Click(object sender, EventArgs e) {
			if (KillFocus()) {
				ConfigureDelegatedEventHandler(sender, ConfMenu.PRINT2DCLONE, e);
			}
		}

		private void mnuFileDescription_Click(object sender, EventArgs e) {
			ConfigureDelegatedEventHandler(sender, ConfMenu.FILEDESCRIPTION, e);
		}

		/// -------------------------------------------------------------------------
		/// <summary>
		/// Show or hide the image settings window
		/// </summary>
		private void mnuViewImageSettings_Click(object sender, EventArgs e) {
			// Acts only in imaging view. It flips visibility by inverting the menu check and keeps
			// the view's m_bImageSettingWindowVisible flag equal to the panel's visibility.
			if (m_CurrentNode == CurrentSelection.IMAGING_VIEW) {
				MenuItem pMenuItem = sender as MenuItem;
				m_pImageSettings.Visible = !pMenuItem.Checked;
				pMenuItem.Checked = !pMenuItem.Checked;
				if (m_pImageSettings.Visible) {
					m_ImagingView.m_bImageSettingWindowVisible = true;
				} else {
					m_ImagingView.m_bImageSettingWindowVisible = false;
				}
				if (m_ImagingView != null && m_ImagingView.Visible) {
					m_ImagingView.AdjustView();
				}
			}
		}

		private void mnuConfWriteSettingsToDevice_Click(object sender, EventArgs e) {
			WriteSettingsToDeviceFromToolbar(sender, e);
		}

		private void mnuWriteAllTablesToDevice_Click(object sender, EventArgs e) {
			WriteAllTablesFromToolbar(sender, e);
		}

		private void OnWindowNext_Click(object sender, EventArgs e) {
			// Next window goes straight to the configure handler. Previous window and the Window
			// popup first require KillFocus to agree.
			ConfigureDelegatedEventHandler(sender, ConfMenu.NEXTWINDOW, e);
		}

		private void OnWindowPrev_Click(object sender, EventArgs e) {
			if (KillFocus()) {
				ConfigureDelegatedEventHandler(sender, ConfMenu.PREVWINDOW, e);
			}
		}

		private void OnWindowPopup_Click(object sender, EventArgs e) {
			if (KillFocus()) {
				ConfigureDelegatedEventHandler(sender, ConfMenu.POPUPWINDOW, e);
			}
		}

		/// -------------------------------------------------------------------------
		/// <summary>
		/// Enables the clipboard items of the Edit menu when a text box has the focus
		/// </summary>
		private void OnEditPopup(object sender, EventArgs e) {
			// Only in configure view do Copy, Cut and Paste follow whether a live text box is
			// recorded as focused. In other views their enabled state is left as it was.
			if (m_CurrentNode == CurrentSelection.CONFIGURE_VIEW) {
				TextBox pTextBox = m_pCurrentFocusedTxtBox;
				if (pTextBox != null && !pTextBox.IsDisposed) {
					m_mnuScnEdit_COPY.Enabled = true;
					m_mnuScnEdit_CUT.Enabled = true;
					m_mnuScnEdit_PASTE.Enabled = true;
				} else {
					m_mnuScnEdit_COPY.Enabled = false;
					m_mnuScnEdit_CUT.Enabled = false;
					m_mnuScnEdit_PASTE.Enabled = false;
				}
			}
		}

		private void mnuShipImageToSerialPort_Click(object sender, EventArgs e) {
			// Ships only when the active child is a ChildForm, and it uses the buffer chosen by
			// the two buffer items.
			ChildForm pChild = ActiveMdiChild as ChildForm;
			if (pChild != null) {
				pChild.ShipImageToSerialPort(m_iFrameBuffer);
			}
		}

		private void mnuShipImagePropertiesBuf1_Click(object sender, EventArgs e) {
			// The two buffer items act as a radio pair: this one is checked and buffer 0 is
			// selected. The next handler selects buffer 1.
			m_mnuScnDEVICE_Buffer1.Checked = true;
			m_mnuScnDEVICE_Buffer2.Checked = false;
			m_iFrameBuffer = 0;
		}

		private void mnuShipImagePropertiesBuf2_Click(object sender, EventArgs e) {
			m_mnuScnDEVICE_Buffer1.Checked = false;
			m_mnuScnDEVICE_Buffer2.Checked = true;
			m_iFrameBuffer = 1;
		}

		/// -------------------------------------------------------------------------
		/// <summary>
		/// Restores all minimized child windows
		/// </summary>
		private void SetImagingDefaultLayout() {
			// Only minimized children are set back to Normal and raised, and all other windows
			// keep their state.
			Form[] pChildren = MdiChildren;
			for (int idx = 0; idx < pChildren.Length; idx++) {
				if (pChildren[idx].WindowState == FormWindowState.Minimized) {
					pChildren[idx].WindowState = FormWindowState.Normal;
					pChildren[idx].BringToFront();
				}
			}
		}

		/// -------------------------------------------------------------------------
		/// <summary>
		/// Restores the default layout of the current module
		/// </summary>
		private void mnuRestoreDefaultLayout_Click(object sender, EventArgs e) {
			// Scan restores the data window and tree defaults and clears m_bRestoreScanModule.
			// Imaging restores the tree and un-minimizes child windows. Any other module restores
			// the tree and sets m_bRestoreScanModule.
			switch (m_nCurrentSelModule) {
			case (int)TreeKey.SCAN:
				SetScanDataDefaultSettings();
				SetTreeDefaultSettings();
				m_bRestoreScanModule = false;
				break;
			case (int)TreeKey.IMAGING:
				SetTreeDefaultSettings();
				SetImagingDefaultLayout();
				break;
			default:
				m_bRestoreScanModule = true;
				SetTreeDefaultSettings();
				break;
			}
			// The port settings toolbar button and menu checks are cleared without changing the
			// panel's visibility.
			m_TBScnCommPort.Pushed = false;
			m_mnuScnCOMMUNICATIONS_PORTSETTINGS.Checked = false;
			m_mnuScnViewPortSettings.Checked = false;
		}

		/// -------------------------------------------------------------------------
		/// <summary>
		/// Finds the tree node of the previously selected module
		/// </summary>
		private TreeNode RestorePrevModule() {
			// Walks the '.'-separated path in m_strSelectednode down the tree and returns the
			// deepest node it can match. The first part picks a root by exact text, and if no root
			// matches, pNode is left on the last root by the foreach. Example: the path A.B.C,
			// where A has a child B but B has no child C, returns B.
			TreeNode pNode = null;
			TreeNode pPrevNode = null;
			string[] strParts = m_strSelectednode.Split(new char[] { '.' });
			foreach (TreeNode pRoot in m_trvLeftDisplay.Nodes) {
				pNode = pRoot;
				if (string.Compare(pNode.Text, strParts[0]) == 0) {
					break;
				}
			}
			// Each later part is searched only among the children of the node found last. The
			// first miss returns that node.
			for (int idx = 1; idx < strParts.Length; idx++) {
				pPrevNode = pNode;
				pNode = SearchNode(pNode, strParts[idx]);
				if (pNode == null) {
					return pPrevNode;
				}
			}
			if (pNode != null) {
				return pNode;
			}
			return pPrevNode;
		}

		/// -------------------------------------------------------------------------
		/// <summary>
		/// Searches a child node by its label
		/// </summary>
		private TreeNode SearchNode(TreeNode f_Node, string f_searchlabel) {
			// Looks only at direct children and returns the first exact, case-sensitive match, or
			// null when none matches.
			foreach (TreeNode pChild in f_Node.Nodes) {
				if (string.Compare(pChild.Text, f_searchlabel) == 0) {
					return pChild;
				}
			}
			return null;
		}

		private void mnuReadSettingFromDevice_Click(object f_sender, EventArgs f_event) {
			// The settings are read first, and then the device is disconnected and connected again
			// in that order. The write handler below follows the same sequence.
			m_ImagingView.ReadSettingsFromDevice(f_sender, f_event);
			DisconnectDevice();
			ConnectDevice();
		}

		private void m_mnuScnView_Select(object sender, EventArgs e) {
		}

		private void mnuWriteImageSettingToDevice(object f_sender, EventArgs f_event) {
			m_ImagingView.WriteSettingsToDevice(f_sender, f_event);
			DisconnectDevice();
			ConnectDevice();
		}

		private void mnuSaveImageSettingToFile_Click(object sender, EventArgs e) {
			m_ImagingView.WriteSettingsToINI(sender, e);
		}

		protected override void WndProc(ref Message m) {
			// WM_CLOSE sets the global close flag before default processing, so anything that runs
			// while the window closes already sees it set.
			const int WM_CLOSE = 0x0010;
			if (m.Msg == WM_CLOSE) {
				Module1.g_bMdiClose = true;
			}
			base.WndProc(ref m);
		}
		#endregion

		#region stringset call back
		/// -------------------------------------------------------------------------
		/// <summary>
		/// Call Back for String Set 1 
		/// </summary>
		/// <param name="f_sender">object</param>
		/// <param name="f_pEvent">The Event</param>
		private void StringSet1_Click(object f_sender, System.EventArgs f_pEvent) {
			// String Set 1 maps to index 0. The same index goes to m_nSCNStringClickFlag and
			// Module1.StringCheckFlag, then the modifier strings are applied, the main menu is
			// updated and the menu check is moved. The handlers for sets 2 to 10 repeat this with
			// indexes 1 to 9.
			m_nSCNStringClickFlag = 0;
			Module1.StringCheckFlag = 0; //Assign the Changed Global Variable to String1
			SetModifierStrings(0);
			UpdateSCNMainMenu(0);
			CheckStringSet(0);
		}
		
		/// -------------------------------------------------------------------------
		/// <summary>
		/// Call Back for String Set 2
		/// </summary>
		/// <param name="f_sender">Object </param>
		/// <param name="f_pEvent">Event</param>
		private void m_mnuScnStrSet2_Click(object f_sender, System.EventArgs f_pEvent) {
			m_nSCNStringClickFlag = 1;
			Module1.StringCheckFlag = 1; //Assign the Changed Global Variable to String2
			SetModifierStrings(1);
			UpdateSCNMainMenu(1);
			CheckStringSet(1);
		}

		/// -------------------------------------------------------------------------
		/// <summary>
		/// Call Back for String Set 3
		/// </summary>
		/// <param name="f_sender">Object</param>
		/// <param name="f_pEvent">Event</param>
		private void m_mnuScnStrSet3_Click(object f_sender, System.EventArgs f_pEvent) {
			m_nSCNStringClickFlag = 2;
			Module1.StringCheckFlag = 2; //Assign the Changed Global Variable to String3

			SetModifierStrings(2);
			UpdateSCNMainMenu(2);
			CheckStringSet(2);
		}

		/// -------------------------------------------------------------------------
		/// <summary>
		/// Call Back for String Set 4
		/// </summary>
		/// <param name="f_sender">Object</param>
		/// <param name="f_pEvent">Event</param>
		private void m_mnuScnStrSet4_Click(object f_sender, System.EventArgs f_pEvent) {
			m_nSCNStringClickFlag = 3;
			Module1.StringCheckFlag = 3; //Assign the Changed Global Variable to String4
			SetModifierStrings(3);
			UpdateSCNMainMenu(3);
			CheckStringSet(3);
		}

		/// -------------------------------------------------------------------------
		/// <summary>
		/// Call Back for String Set 5
		/// </summary>
		/// <param name="f_sender">Object</param>
		/// <param name="f_pEvent">Event</param>
		private void m_mnuScnStrSet5_Click(object f_sender, System.EventArgs f_pEvent) {
			m_nSCNStringClickFlag = 4;
			Module1.StringCheckFlag = 4; //Assign the Changed Global Variable to String5
			SetModifierStrings(4);

			UpdateSCNMainMenu(4);
			CheckStringSet(4);
		}

		/// -------------------------------------------------------------------------
		/// <summary>
		/// Call Back for String Set 6
		/// </summary>
		/// <param name="f_sender">Object</param>
		/// <param name="f_pEvent">Event</param>
		private void m_mnuScnStrSet6_Click(object f_sender, System.EventArgs f_pEvent) {
			m_nSCNStringClickFlag = 5;
			Module1.StringCheckFlag = 5; //Assign the Changed Global Variable to String6
			SetModifierStrings(5);

			UpdateSCNMainMenu(5);
			CheckStringSet(5);
		}

		/// -------------------------------------------------------------------------
		/// <summary>
		/// Call Back for String Set 7
		/// </summary>
		/// <param name="f_sender">Object</param>
		/// <param name="f_pEvent">Event</param>
		private void m_mnuScnStrSet7_Click(object f_sender, System.EventArgs f_pEvent) {
			m_nSCNStringClickFlag = 6;
			Module1.StringCheckFlag = 6; //Assign the Changed Global Variable to String7

			SetModifierStrings(6);
			UpdateSCNMainMenu(6);
			CheckStringSet(6);
		}

		/// -------------------------------------------------------------------------
		/// <summary>
		/// Call Back for String Set 8
		/// </summary>
		/// <param name="f_sender">Object</param>
		/// <param name="f_pEvent">Event</param>
		private void m_mnuScnStrSet8_Click(object f_sender, System.EventArgs f_pEvent) {
			m_nSCNStringClickFlag = 7;
			Module1.StringCheckFlag = 7; //Assign the Changed Global Variable to String8

			SetModifierStrings(7);
			UpdateSCNMainMenu(7);
			CheckStringSet(7);
		}

		/// -------------------------------------------------------------------------
		/// <summary>
		/// Call Back for String Set 9
		/// </summary>
		/// <param name="f_sender">Object</param>
		/// <param name="f_pEvent">Event</param>
		private void m_mnuScnStrSet9_Click(object f_sender, System.EventArgs f_pEvent) {
			m_nSCNStringClickFlag = 8;
			Module1.StringCheckFlag = 8; //Assign the Changed Global Variable to String9

			SetModifierStrings(8);
			UpdateSCNMainMenu(8);

			CheckStringSet(8);
		}

		/// -------------------------------------------------------------------------
		/// <summary>
		/// Call Back for String Set 10
		/// </summary>
		/// <param name="f_sender">Object</param>
		/// <param name="f_pEvent">Event</param>
		private void m_mnuScnStrSet10_Click(object f_sender, System.EventArgs f_pEvent) {
			m_nSCNStringClickFlag = 9;
			Module1.StringCheckFlag = 9; //Assign the Changed Global Variable to String10

			SetModifierStrings(9);
			UpdateSCNMainMenu(9);
			CheckStringSet(9);
		}

		/// -------------------------------------------------------------------------
		/// <summary>
		/// This Function updates the current Menu item of
		/// Scanner Module by Clearing the Checks in
		/// Menus and Checking the menu based on the param
		/// </summary>
		/// <param name="f_i">Menu Index to set check</param>
		private void CheckStringSet(int f_i) {
			if(this.Menu != null) {
				// Finds the string-set submenu by position: the second top-level menu, then its
				// second-to-last item. Example: if that menu has 8 items, the submenu is item 6.
				// The submenu must hold at least ten items, and f_i must be 0 to 9.
				Menu.MenuItemCollection topmenus = Menu.MenuItems[1].MenuItems;
				Menu.MenuItemCollection strMenus = topmenus
					[topmenus.Count-2].MenuItems;
				// All ten entries are unchecked before f_i is checked, so exactly one stays
				// checked. Nothing happens when the form has no menu.
				for(int idx=0; idx<10; ++idx) {
					strMenus[idx].Checked = false;
				}
				strMenus[f_i].Checked = true;
			}
		}

			/// -------------------------------------------------------------------------
		/// <summary>
		///  Get the String selection selected by user at present 
		/// </summary>
		public int StringCheckVal {
			get {
				// Returns the index of the first checked entry, or Count when none is checked.
				// Example: ten entries with none checked give 10.
				int i = 0;
				while(i < this.m_mnuScnSelectStr.MenuItems.Count) {
					if(this.m_mnuScnSelectStr.MenuItems[i].Checked)
						break;
					i++;
				}
				return(i);
			}
		}
		#endregion
	
		/// -------------------------------------------------------------------------
		/// <summary>
		///  This function is called when the Connection Operation should be cancelled
		/// </summary>
		private void CancelConnection() {
			CancelConnectionOperation();
		}

		#region DownLoad Callbacks
		/// -------------------------------------------------------------------------
		/// <summary>
		/// Event handler for the download module
		/// </summary>
		/// <param name="sender">Sender of the event</param>
		/// <param name="l_nEventIndex">Event that has occured</param>
		private void DownloadEventHandler(object sender, int l_nEventIndex) {
			// Maps download-module events onto window state. Cancel shows the port settings panel
			// and sets the browse flag, Close hides the panel, and the browse events set or clear
			// m_DwnBrowBtn.
			switch((DownloadEventIndex)l_nEventIndex) {
			case DownloadEventIndex.DOWNLOAD_CANCEL_EVENT: {
				this.m_sptPortSetting.Visible = true;
				this.m_pnlPortSettings.Visible = true;
				m_DwnBrowBtn = true;
				break;
			}
			case DownloadEventIndex.DOWNLOAD_CLOSE_EVENT: {
				this.m_sptPortSetting.Visible = false;
				this.m_pnlPortSettings.Visible = false;
				break;
			}  
			case DownloadEventIndex.DOWNLOAD_FILE_BROWSE_EVENT: {
				m_DwnBrowBtn = true;
				break;
			} 
			case DownloadEventIndex.DOWNLOAD_BROWSE_CLOSE_EVENT: {
				m_DwnBrowBtn = false;
				break;
			} 
			case DownloadEventIndex.DOWNLOAD_FIRMWARE_COMPLETE: {
				// After a firmware download the device is reconnected first, and then the toolbar
				// buttons and menu items are refreshed for it.
				AfterFirmWareDownLoadReconnectDevice();
				ShowHideToolbarButton();
				ShowHideMenuItems();
				break;
			}
			case DownloadEventIndex.DOWNLOAD_CONNECT_DEVICE: {
				ConnectDevice();
				break;
			} 
			case DownloadEventIndex.DOWNLOAD_DISCONNECT_DEVICE: {
				DisconnectDevice();
				break;
			} 
			case DownloadEventIndex.DOWNLOAD_DISABLE_CLOSE: {
				// Now Disable the Close operation, We
				// Don't want the User to close being
				// Access Memory
				DisableClose();
				break;
			} 
			// PROGRESS_ON changes nothing here. The Close item is grayed by DOWNLOAD_DISABLE_CLOSE
			// and enabled again by PROGRESS_OFF.
			case DownloadEventIndex.DOWNLOAD_PROGRESS_ON: {
				// We are Writing Something to Flash
				// so we don't want the user to interrupt
				// all this, by any means !
				break;
			} 
			case DownloadEventIndex.DOWNLOAD_PROGRESS_OFF: {
				// The Flash write is Complete So Let
				// the use close the window
				EnableClose();
				break;
			}
			default: {
				break;
			}
			}
		}
		#endregion

		#region Display Format Functions
		/// -------------------------------------------------------------------------
		/// <summary>
		/// Load all the values from the new Table 
		/// </summary>
		/// <param name="f_nTable">New Values to be loaded to</param>
		private void LoadNewTable(uint f_nTable) {
			// The configure controls are collected first, on every call, even when the requested
			// table is already current.
			GetAllConfigureControlSettings();
			if ((int)f_nTable != m_pDevice.GetCurrentTable()) {
				bool bTableChanged;
				// Whether the device is offline is passed as the second argument. New values are
				// loaded only when the device reports that the table changed.
				if (m_pDevice.m_pDeviceName.IsOffline()) {
					bTableChanged = m_pDevice.SetCurrentTableIndex(f_nTable, true);
				} else {
					bTableChanged = m_pDevice.SetCurrentTableIndex(f_nTable, false);
				}
				if (bTableChanged) {
					LoadNewValues();
				}
			}
		}
		
		/// -------------------------------------------------------------------------
		/// <summary>
		/// Invokes the dialog box for Symbology Priority Wizard.
		/// </summary>
		private void OnSymbologyPriorityWizard() {
			PreferedSymbology l_PreferedSymbology = m_pPreferedSymbology;
			// A new collection is filled with every symbology from the device. The list fields of
			// m_pPreferedSymbology are passed by ref together with the device's new-code-id flag,
			// and the modal dialog works on them.
			System.Collections.Specialized.StringCollection l_AllSymbologyList = new System.Collections.Specialized.StringCollection();
			// get all the symbologies from the device
			m_pDevice.GetAllSymbologies(ref l_AllSymbologyList);
			// Display the Wizard
			frmSymbologyPriority l_DlgSymbologyPriority
								= new frmSymbologyPriority(ref l_PreferedSymbology.m_arrSymbologyList, ref l_PreferedSymbology.m_arrCommandList,
									ref l_PreferedSymbology.m_arrLowPrioSelectedItems, ref l_PreferedSymbology.m_arrPreferredIndex,
									ref l_AllSymbologyList, m_pDevice.m_bNewCodeIdSupport, ref l_PreferedSymbology.m_arrPreferedSymbologyHexCode,
									ref l_PreferedSymbology.m_arrLowProrSymbologyhexCode, m_pDevice);
			l_DlgSymbologyPriority.ShowDialog(); 
		}
		#endregion

		#region Fetching the values from Config-Controls(Similar to write settings functions)
		/// -------------------------------------------------------------------------
		/// <summary>
		/// Update all the values in configure forms
		/// </summary>
		private void UpdateAllConfigureForms() {
			// For each built form, each control whose Tag is a ControlInfo is refreshed from the
			// device setting at m_nSettingsTableIndex, and untagged controls are skipped.
			// nTabIndex is the control's position in Controls, not its TabIndex property.
			FormConfigure pForm;
			int nTabIndex;
			ConfigureManager pConfMgr = this.m_pConfMgr;
			if(pConfMgr != null) {
				for(int idx = 0; idx < pConfMgr.m_nCountOfFormsBuilt; ++idx) {
					pForm = pConfMgr[idx];
					for(nTabIndex = 0; nTabIndex < pForm.Controls.Count; ++nTabIndex) {
						ControlInfo pCtrlMap = pForm.Controls[nTabIndex].Tag as ControlInfo;
						if(pCtrlMap != null) {
							DeviceSetting pDevSetting =
								m_pDevice.m_ObArraySettings[pCtrlMap.m_nSettingsTableIndex] as DeviceSetting;

							switch(pCtrlMap.m_nCtrlType) {
							case ControlTypes.TYPE_CHECKBOX: {
								CheckBox pCtrl = pForm.Controls[nTabIndex] as CheckBox;
								// A check box is checked only when the current value is exactly
								// "1". Any other value, including "0" or an empty string, unchecks
								// it.
								if(pDevSetting.GetCurrentValue(m_pDevice) == "1") {
									pCtrl.Checked = true;
								} else {
									pCtrl.Checked = false;
								}
								break;
							}
							// Spin boxes and decimal text boxes are left as they are by this
							// refresh.
							case ControlTypes.TYPE_SPINBOX:
								break;
							case ControlTypes.TYPE_TEXTBOX_DEC:
								break;
							case ControlTypes.TYPE_COMBOBOX: {
								ComboBox pCtrl = pForm.Controls[nTabIndex] as ComboBox;
								pForm.InitComboBox(pCtrl, pDevSetting, ref m_pDevice);
								break;
							}
							case ControlTypes.TYPE_RADIO: {
								RadioButton pCtrl = pForm.Controls[nTabIndex] as RadioButton;
								// A radio button whose group index lies outside the setting's list
								// is skipped. Otherwise the list entry is turned into a number by
								// ConvertAToI and back into a string, and DefaultAllRadioButtons
								// runs only when that equals the current value. Example: a current
								// value of "2" matches an entry that converts to 2.
								int nGroupIndex = pCtrlMap.m_nGroupIndex;
								if(pDevSetting.m_strarrayList.Count <= nGroupIndex) {
									break;
								}
								string strListValue = pDevSetting.m_strarrayList[nGroupIndex].ToString();
								string strCurrentValue = pDevSetting.GetCurrentValue(m_pDevice);
								string strListNumber = System.Convert.ToString(Module1.ConvertAToI(strListValue));
								if(strCurrentValue.CompareTo(strListNumber) != 0) {
									break;
								}
								pForm.DefaultAllRadioButtons(nTabIndex);
								break;
							}
							// All four text box kinds show the current value unchanged.
							case ControlTypes.TYPE_TEXTBOX:
							case ControlTypes.TYPE_CONVTEXTBOX:
							case ControlTypes.TYPE_STRING_TEXTBOX:
							case ControlTypes.TYPE_TEXTBOX_HEX: {
								TextBox pCtrl = pForm.Controls[nTabIndex] as TextBox;
								pCtrl.Text = pDevSetting.GetCurrentValue(m_pDevice);
								break;
							}
							case ControlTypes.TYPE_NEW_FONT_CMB: {
								ComboBox pCtrl = pForm.Controls[nTabIndex] as ComboBox;
								pForm.InitComboBox(pCtrl, pDevSetting, ref m_pDevice);
								break;
							}
							default:
								break;
							}
						}
					}
					// m_pConfMgr is read again after each form, and that instance's form count
					// bounds the next pass.
					pConfMgr = m_pConfMgr;
				}							
			}
		}

		/// <summary>
		/// Refreshes only plain TYPE_TEXTBOX controls whose setting command equals f_strCommand.
		/// Every matching control on every built form is updated, and other control types keep
		/// their text.
		/// </summary>
		private void UpdateConfigureFormForSingleControl(string f_strCommand) {
			FormConfigure pForm;
			int nTabIndex;
			ConfigureManager pConfMgr = this.m_pConfMgr;
			if(pConfMgr != null) {
				for(int idx = 0; idx < pConfMgr.m_nCountOfFormsBuilt; ++idx) {
					pForm = pConfMgr[idx];
					for(nTabIndex = 0; nTabIndex < pForm.Controls.Count; ++nTabIndex) {
						ControlInfo pCtrlMap = pForm.Controls[nTabIndex].Tag as ControlInfo;
						if(pCtrlMap != null) {
							DeviceSetting pDevSetting =
								m_pDevice.m_ObArraySettings[pCtrlMap.m_nSettingsTableIndex] as DeviceSetting;
							if(pDevSetting.m_strCmd == f_strCommand) {
								switch(pCtrlMap.m_nCtrlType) {
								case ControlTypes.TYPE_TEXTBOX: {
									TextBox pCtrl = pForm.Controls[nTabIndex] as TextBox;
									pCtrl.Text = pDevSetting.GetCurrentValue(m_pDevice);
									break;
								}
								default:
									break;
								}
							}
						}
					}
					pConfMgr = m_pConfMgr;
				}							
			}
		}

		/// -------------------------------------------------------------------------
		/// <summary>
		/// Returns the display text of the control bound to the command
		/// </summary>
		private string GetDisplayString(string f_strInput) {
			// Returns an empty string when there is no manager. The first control whose setting
			// command equals the input returns its display text, storing the command as that text
			// when it was null. With no match the input itself comes back. Example: an unmatched
			// "ABC" returns "ABC".
			ConfigureManager pConfMgr = this.m_pConfMgr;
			if (pConfMgr == null) {
				return "";
			}
			for (int idx = 0; idx < pConfMgr.m_nCountOfFormsBuilt; ++idx) {
				FormConfigure pForm = pConfMgr[idx];
				for (int nTabIndex = 0; nTabIndex < pForm.Controls.Count; ++nTabIndex) {
					ControlInfo pCtrlMap = pForm.Controls[nTabIndex].Tag as ControlInfo;
					if (pCtrlMap != null) {
						DeviceSetting pDevSetting =
							m_pDevice.m_ObArraySettings[pCtrlMap.m_nSettingsTableIndex] as DeviceSetting;
						if (f_strInput == pDevSetting.m_strCmd) {
							if (pCtrlMap.m_strText == null) {
								pCtrlMap.m_strText = f_strInput;
							}
							return pCtrlMap.m_strText;
						}
					}
				}
				pConfMgr = m_pConfMgr;
			}
			return f_strInput;
		}
		#endregion

		/// -------------------------------------------------------------------------
		/// <summary>
		/// This method loads the new table data on the Current Device
		/// as table index is changed.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void GroupTableCmbBox_Changed(object sender, System.EventArgs e) {
			(sender as ComboBox).Enabled = true;
			// The path of the selected node is saved before the table loads, so a tree node must
			// be selected. The combo box's selected index is used as the table number.
			m_strSelectednode = m_trvLeftDisplay.SelectedNode.FullPath;
			LoadNewTable((uint)(sender as ComboBox).SelectedIndex);
		}

		private void frmApplicationWindow_Closed(object sender, System.EventArgs e) {
		}
		#endregion

		#region Device Menu

		/// -------------------------------------------------------------------------
		/// <summary>
		/// This function is called when the DeviceMenu-CONNECT event is fired.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void m_mnuScnDEVICE_CONNECT_Click(object sender, System.EventArgs e) {
			// Clears the online device and lays the window out as disconnected before connecting,
			// so every connect starts from a disconnected state.
			if(KillFocus()) {
				m_pOnlineDevice = null;
				LayoutOnDisconnectDevice(true);
				ConnectDevice();
			}
		}

		private void m_mnuScnDEVICE_DISCONNECT_Click(object sender, System.EventArgs e) {
			if(KillFocus()) {
				DisconnectDevice();		
			}
		} 

		/// -------------------------------------------------------------------------
		/// <summary>
		/// Stop the scanner trigger 
		/// This can be used either by Trigger / Continuous
		/// and also to generate a attention event 
		/// (i.e) the similar _isstatus() call
		/// </summary>
		private void m_mnuScnStopReader_Click(object sender, System.EventArgs e) {
			OnStopReader();
		}
		
		/// -------------------------------------------------------------------------
		/// <summary>
		/// This method sets hold power.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private unsafe void m_mnuScnDEVICE_HOLDPOWER_Click(object sender, System.EventArgs e) {
			// The interface pointer is fetched before the flag flips. The flag then chooses on or
			// off, and the menu check is set from it in both branches.
			CDeviceHandler* a_pInterface = Module1.GetDeviceInterface();
			m_bholdpowerstatus = !m_bholdpowerstatus;
			if (m_bholdpowerstatus) {
				Module1.SetHoldPowerOn(a_pInterface);
				m_mnuScnDEVICE_HOLDPOWER.Checked = m_bholdpowerstatus;
			} else {
				Module1.SetHoldPowerOff(a_pInterface);
				m_mnuScnDEVICE_HOLDPOWER.Checked = m_bholdpowerstatus;
			}
		}
		
		/// -------------------------------------------------------------------------
		/// <summary>
		/// This method is called when trigger on option is selected in Device Menu.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private unsafe void m_mnuScnDEVICE_TRIGGERON_Click(object sender, System.EventArgs e) {
			// Same toggle pattern as hold power: the flag flips, the on or off call follows it,
			// and the check mirrors it.
			CDeviceHandler* a_pInterface = Module1.GetDeviceInterface();
			m_btriggeronstatus = !m_btriggeronstatus;
			if (m_btriggeronstatus) {
				Module1.SetTriggerOn(a_pInterface);
				m_mnuScnDEVICE_TRIGGERON.Checked = m_btriggeronstatus;
			} else {
				Module1.SetTriggerOff(a_pInterface);
				m_mnuScnDEVICE_TRIGGERON.Checked = m_btriggeronstatus;
			}
		}
		#endregion

		#region image Operations
		#region Button Click
		/// ------------------------------------------------------------------------
		/// <summary>
		/// Seeking A Processed Image
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private unsafe void m_pBtnCaptureProcess_Click(object sender, System.EventArgs e) {
			// Resets the processed image size, turns focus away from the tab page, shows the wait
			// cursor and disables both capture buttons before checking the device.
			m_nProcessImgSize = 0;
			m_ImagingView.ChangeFoucsOfTabPage(false);
			ChangeCursorToWait();
			m_pBtnCaptureImage.Enabled = false;
			m_pBtnCaptureProcess.Enabled = false;
			// Returns early when no device is connected or the imaging status is 0. The cursor is
			// restored and imaging and colour options are disabled, so both capture buttons stay
			// disabled.
			if(!Module1.g_bDeviceStatus || Module1.GetImagingStatus(Module1.GetDeviceInterface(),0) == 0) {
				ChangeMouseCursorToDefault();
				EnableImagingOptions(false);
				EnableColorOptions(false);
				return;
			}
			else {
				// Preview mode is cleared before the capture, and the processed mode is recorded
				// after it.
				m_bIsPreviewModeActive = false;
				string l_strCaptureStatus = m_ImagingView.btnCaptureProcess_Click(m_nImgWidth , m_nImgHeight , m_iFileFormat); 
				// The capture status goes into m_panel7 only when the view returned text, and the
				// panel then sizes to its contents.
				if(l_strCaptureStatus != null) {
						m_panel7.Text = l_strCaptureStatus;
						m_panel7.AutoSize = StatusBarPanelAutoSize.Contents;
				}
				m_CurrenImageMode = ImageModeSelected.PROCESSED_MODE;
				// The wait cursor is left on the view and its panel when this handler returns.
				m_ImagingView.Cursor = System.Windows.Forms.Cursors.WaitCursor;
				m_ImagingView.SetPanelCursor(true);
			}
		}
		#endregion

		#region Button For Reset Settings
		/// ------------------------------------------------------------------------
		/// <summary>
		/// Event fired when RestoreSettings button is clicked 
		/// will restore the ImageSetting window to default positions
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void m_pBtnRestoreDefault_Click(object sender, System.EventArgs e) {
		// Besides the view's own reset, auto crop and auto fit are both unchecked, and the auto
		// fit check box is checked for null first.
		m_ImagingView.btnRestoreDefault_Click();
			m_pchkImgAutocrop.Checked = false;
		if(m_pChkAutoFit != null) {
			this.m_pChkAutoFit.Checked = false;
		}
		}
		#endregion

		#region Methods For Exposure, Gain, Image Quality, Cycle Speed
		/// -------------------------------------------------------------------------
		/// <summary>
		/// You should be able to capture in Auto Crop AND 
		/// Manual Crop mode when the Check Box is unChecked
		/// </summary>
		/// <param name="sender">Object Sender</param>
		/// <param name="e">Event</param>
		private void m_pchkImgAutocrop_CheckedChanged(object sender, System.EventArgs e) {
			// The view gets the new checked state as an argument.
			bool bIsChecked = this.m_pchkImgAutocrop.Checked;
			m_ImagingView.chkImgAutocrop_CheckedChanged(bIsChecked);
		}
		/// -------------------------------------------------------------------------
		/// <summary>
		/// This method is called when slider for Exposure is moved.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void m_pTbrExposure_Scroll(object sender, System.EventArgs e) {
			// These slider and button handlers forward to m_ImagingView without a null check, so
			// the imaging view must exist whenever they can fire.
			m_ImagingView.tbrExposure_Scroll();
		}

		/// -------------------------------------------------------------------------
		/// <summary>
		/// This method is called when the slider for Gain is moved.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void m_pTbrGain_Scroll(object sender, System.EventArgs e) {
			m_ImagingView.tbrGain_Scroll();
		}

		/// -------------------------------------------------------------------------
		/// <summary>
		/// This method is called when the slider for JpegImageQuality is moved.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void m_pTbrImgQuality_Scroll(object sender, System.EventArgs e) {
			m_ImagingView.tbrImgQuality_Scroll();
		}

		/// -------------------------------------------------------------------------
		/// <summary>
		/// This method is called when btnIncreament button is clicked.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void m_pBtnIncreament_Click(object sender, System.EventArgs e) {
			m_ImagingView.btnIncreament_Click();
		}

		/// -------------------------------------------------------------------------
		/// <summary>
		/// This method is called when the btnDecrease button is clicked.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void m_pBtnDecrease_Click(object sender, System.EventArgs e) {
			m_ImagingView.btnDecrease_Click();
		}
		/// -------------------------------------------------------------------------
		/// <summary>
		/// This method is called when slider for CycleSpeed is moved.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void m_pTbrCycleSpeed_Scroll(object sender, System.EventArgs e) {
			m_ImagingView.tbrCycleSpeed_Scroll();
		}
		#endregion

		#region Methods Enable Timer, Disable Timer, Stop Timer

		/// -------------------------------------------------------------------------
		/// <summary>
		/// This method is called when play button in EnableProcessTest Group Box is clicked.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void m_pBtnPlay_Click(object sender, System.EventArgs e) {
			m_ImagingView.m_pBtnPlay_Click();
		}
		
		/// -------------------------------------------------------------------------
		/// <summary>
		/// This method is called when Pause button in EnableProcessTest Group Box is clicked.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void m_pBtnPause_Click(object sender, System.EventArgs e) {
			m_ImagingView.m_pBtnPause_Click();
		}

		/// -------------------------------------------------------------------------
		/// <summary>
		/// This method is called when Stop button in EnableProcessTest Group Box is clicked.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void  m_pBtnStop_Click(object sender, System.EventArgs e) {
			m_ImagingView.m_pBtnStop_Click();
		}
		#endregion

		#region Adding image effects

		/// -------------------------------------------------------------------------
		/// <summary>
		/// Gamma correction slider.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void m_pTbrGamma_Scroll(object sender, System.EventArgs e) {
			// The moved flag is set before the scroll call, so the view sees that the slider moved
			// while it handles it. The document filter slider does the same, and the edge
			// sharpening slider sets no flag.
			if(m_ImagingView != null) {
				m_ImagingView.m_bIsGammaSliderMoved = true;
				m_ImagingView.tbrGamma_Scroll();
			}
		}

		/// -------------------------------------------------------------------------
		/// <summary>
		/// DocFilter slider.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void m_pTbrDocumentFilter_Scroll(object sender, System.EventArgs e) {
			if(m_ImagingView != null) {
				m_ImagingView.m_bIsDocumentSliderMoved = true;
				m_ImagingView.tbrDocumentFilter_Scroll();
			}
		}

		/// -------------------------------------------------------------------------
		/// <summary>
		/// Edge Sharp slider.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void m_pTbrEdgeSharp_Scroll(object sender, System.EventArgs e) {
			m_ImagingView.tbrEdgeSharp_Scroll();
		}
		
		/// -------------------------------------------------------------------------
		/// <summary>
		/// This method displays message as need device for imaging function.
		/// </summary>
		private void IsImagingMessageDisplay() {
			// The message label is visible exactly while Module1.g_bDeviceStatus is false.
			if (Module1.g_bDeviceStatus) {
				this.m_pLblImagingMsg.Visible = false; 
			} else {
				this.m_pLblImagingMsg.Visible = true; 
			}
		}
		#endregion
		#endregion

		#region Toolbar
		private void OnSpotMagnifyToolButton(object sender, ToolBarButtonClickEventArgs e) {
			// The click has already toggled the button's Pushed state, so that state decides the
			// direction. The menu caption is set to the opposite action string, which
			// mnuOnSpotMag_Click later reads back as the state, and ImageIndex is set to 18 or 17.
			if(m_ImagingView != null) {
				if(e.Button.Pushed) {
					m_TBSpotMagnify.ImageIndex = 18;
					m_ImagingView.SpotMagnifyStatus = true;
					m_mnuScnViewOnSpotMag.VxCaption = m_pstrOnSpotOff;
					m_ImagingView.FullScreenOnSpotStatus(true);
				} else {
					m_TBSpotMagnify.ImageIndex = 17;
					m_ImagingView.SpotMagnifyStatus = false;
					m_mnuScnViewOnSpotMag.VxCaption = m_pstrOnSpotOn;
					m_ImagingView.FullScreenOnSpotStatus(false);
				}
			}
		}
		#endregion

		#region Class Variables
		private System.Windows.Forms.Form [] frmItems;
		private MainMenu mnuApplication;
		private MenuItem mnuFile;
		private MenuItem mnuOpen;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.ToolBar m_TBApplication;
		private System.Windows.Forms.ToolBarButton tbbFirst;
		private System.Windows.Forms.ToolBarButton tbbSecond;
		private System.Windows.Forms.ToolBarButton tbbThird;
		private System.Windows.Forms.CheckBox m_pChkEdgeSharpeningEnabler;
		private System.Windows.Forms.CheckBox m_pChkDocFilterEnabler;
		private System.Windows.Forms.CheckBox m_pChkGammaCorrEnabler;
		private System.Windows.Forms.TextBox m_pTxtEdgeSharpPer;
		private System.Windows.Forms.TextBox m_pTxtDocFilterPer;
		private System.Windows.Forms.TextBox m_pTxtGammaCorrPer;
		#endregion
		
		#region Class Embedded Controls
		private MainMenu m_mnuScnMenu;
		#endregion
		
		#region Class Variables
		public System.Windows.Forms.Form m_ActiveHolderForm;
		#endregion

		#region KillFocus Member Handling
		private bool m_bContinueWrite = false;
		private bool m_bDeviceConnected = false;

		/// -------------------------------------------------------------------------
		/// <summary>
		/// This function determines if the control may lose the focus or not
		/// </summary>
		private bool KillFocus() {
			// Returns true at once when there is no active child or when it is not a
			// FormConfigure. Otherwise RaiseLeaveFocusEvent decides: true returns
			// m_bContinueWrite, which stays false until some form has let focus go without that
			// event. Example: in a fresh window, a configure form that reports the event gives
			// false, and the caller stops.
			if (ActiveMdiChild == null) {
				return true;
			}
			FormConfigure pForm = ActiveMdiChild as FormConfigure;
			if (pForm == null) {
				return true;
			}
			if (pForm.RaiseLeaveFocusEvent()) {
				return m_bContinueWrite;
			}
			// The first time a form lets focus go, m_bContinueWrite becomes true for the rest of
			// the session.
			if (!m_bContinueWrite) {
				m_bContinueWrite = true;
			}
			return true;
		}

		/// -------------------------------------------------------------------------
		/// <summary>
		/// Waits up to six seconds for the sub product to be connected again.
		/// </summary>
		private bool WaitForReSync() {
			// Busy-waits, with no sleep, until the sub product reports connected. The uint
			// subtraction stays correct across a tick-count wrap. After 6000 ms it gives up and
			// returns true only when the device does not require sync before a write.
			uint nStartTime = Module1.GetTickCount();
			while (m_pDevice.IsSubProductConnected() != true) {
				if (Module1.GetTickCount() - nStartTime >= 6000u) {
					return !m_pDevice.m_bSyncBeforeWrite;
				}
			}
			return true;
		}
		#endregion

		#region Panel Mouse Events
		/// -------------------------------------------------------------------------
		/// <summary>
		/// Docks the moved panel to the nearest side on mouse up
		/// </summary>
		private void DockPanelOnMouseUp(object sender, MouseEventArgs e) {
			// Ends the drag, so mouse moves stop moving the panel.
			m_bDock = false;
			Panel pPanel = m_pnlCurrent;
			if (pPanel != null) {
				// A left edge within 5 px of the client's left docks the panel left, and a right
				// edge within 5 px of the client width docks it right. Otherwise it stays undocked
				// as set on mouse-down. Example: with a client width of 1000, a right edge of 997
				// gives 1002 >= 1000, so it docks right.
				if (pPanel.Left < 5) {
					m_sptCurrent.Visible = true;
					m_pnlCurrent.Dock = DockStyle.Left;
					m_sptCurrent.Dock = DockStyle.Left;
					// After docking, the image settings and action panels are raised so they are
					// not hidden behind the docked panel.
					m_pImageSettings.BringToFront();
					m_pImageAction.BringToFront();
				} else if (m_pnlCurrent.Right + 5 >= ClientSize.Width) {
					m_sptCurrent.Visible = true;
					m_pnlCurrent.Dock = DockStyle.Right;
					m_sptCurrent.Dock = DockStyle.Right;
					m_pImageSettings.BringToFront();
					m_pImageAction.BringToFront();
				}
				// Keeps the panel's top between 3 px and the middle of the status bar, with the
				// same max_y rule as the form's resize handler.
				int max_y = 0;
				StatusBar psb = m_SBScn;
				if (psb != null) {
					int statusBarVerticalMid = psb.Height / 2;
					max_y = m_SBScn.Bottom - statusBarVerticalMid;
				}
				if (m_pnlCurrent.Top > max_y) {
					m_pnlCurrent.Top = max_y;
				} else if (m_pnlCurrent.Top < 3) {
					m_pnlCurrent.Top = 3;
				}
			}
			// The imaging view is re-laid out and repainted after every drop.
			if (m_ImagingView != null && m_ImagingView.Visible) {
				m_ImagingView.AdjustView();
				m_ImagingView.Invalidate();
			}
		}

		private void PreparePanelTomoveOnMouseDown() {
			// Undocks the panel so that it can be positioned freely, hides its splitter, and
			// raises both so the panel is drawn above other controls while it moves.
			m_bDock = true;
			m_sptCurrent.Visible = false;
			m_pnlCurrent.Dock = DockStyle.None;
			m_pnlCurrent.BringToFront();
			m_sptCurrent.BringToFront();
		}

		private void MoveDockBarOnMouseMove(object sender, MouseEventArgs e) {
			if (m_bDock == true && m_pnlCurrent != null) {
				// The panel shifts by the distance the mouse has moved from the mouse-down point.
				// Example: Left 100, pressed at X 40 and moved to X 55 gives Left 115.
				int nOffsetX = m_pnlCurrent.Left - m_pMousePos.X;
				m_pnlCurrent.Left = e.X + nOffsetX;
				int nOffsetY = m_pnlCurrent.Top - m_pMousePos.Y;
				m_pnlCurrent.Top = e.Y + nOffsetY;
			}
		}

		private void m_pnlLeftDockBar_MouseDown(object sender, MouseEventArgs e) {
			// Only a press inside the title strip starts a drag: X from 6 to the tree width minus
			// 8, and Y from 3 to 19. The tree's width bounds the strip, not the panel's.
			if (e.X > 5 && e.X < m_trvLeftDisplay.Width - 7 && e.Y > 2 && e.Y < 20) {
				m_pMousePos = e;
				m_pnlCurrent = m_pnlLeftDockBar;
				m_sptCurrent = m_sptLeftDisplay;
				PreparePanelTomoveOnMouseDown();
			}
		}

		private void m_pnlPortSettings_MouseDown(object sender, MouseEventArgs e) {
			// The same title-strip test with the panel's own width and Y from 3 to 21. The imaging
			// view is adjusted on every press, even outside the strip.
			if (e.X > 5 && e.X < m_pnlPortSettings.Width - 7 && e.Y > 2 && e.Y < 22) {
				m_pMousePos = e;
				m_pnlCurrent = m_pnlPortSettings;
				m_sptCurrent = m_sptPortSetting;
				PreparePanelTomoveOnMouseDown();
			}
			if (m_ImagingView != null && m_ImagingView.Visible) {
				m_ImagingView.AdjustView();
				m_ImagingView.Invalidate();
			}
		}

		private void PortSettingBtn_Click(object sender, EventArgs e) {
		}
		#endregion

		#region OperatingProcedureWithDevice

		/// -------------------------------------------------------------------------------
		/// <summary>
		/// Changes the mouse cursor back to default.
		/// </summary>
		private void ChangeMouseCursorToDefault() {
			// Clears the view's processing flag and puts the default cursor back on the view, its
			// panel, this form and the live imaging child. It undoes ChangeCursorToWait.
			if(m_ImagingView != null) {
				m_ImagingView.m_bIsImageProcessingOn = false;
				m_ImagingView.Cursor = System.Windows.Forms.Cursors.Default ;
				m_ImagingView.SetPanelCursor(false);
			}
			this.Cursor = System.Windows.Forms.Cursors.Default;
			if(m_pFrmChildInImg != null && !m_pFrmChildInImg.IsDisposed) {
				m_pFrmChildInImg.Cursor = System.Windows.Forms.Cursors.Default;
			}
		}
		#endregion

		#region Imaging Module
		#region Action Panel Related
		/// -------------------------------------------------------------------------
		/// <summary>
		/// This function displays Image Buttons.
		/// </summary>
		private unsafe void ShowImageButtons() {
			// Imaging status 0 disables capture, the device read and write items and the colour
			// options. Otherwise they are enabled, and the colour options also need preview
			// support.
			if (Module1.GetImagingStatus(Module1.GetDeviceInterface(), 0) == 0) { 
				this.m_pBtnCaptureImage.Enabled = false;
				this.m_pBtnCaptureProcess.Enabled = false;
				this.mnuReadSettingFromDevice.Enabled = false;
				this.mnuWriteSettingToDevice.Enabled = false;
				this.EnableColorOptions(false);
			} else {
				this.m_pBtnCaptureImage.Enabled = true;
				this.m_pBtnCaptureProcess.Enabled = true;
				mnuReadSettingFromDevice.Enabled = true;
				mnuWriteSettingToDevice.Enabled = true;
				if (Module1.IsPreviewSupport(Module1.GetDeviceInterface()) == true) {
					this.EnableColorOptions(true);
				} else {
					this.EnableColorOptions(false);
				}
			}
		}
		#endregion
		#endregion

		#region Disable & Enable MenuItems When Any File is loaded.
		private void EnableMenuItems() {
			// Re-enables the five File items. The zoom, magnifier, full screen and edit items and
			// the four toolbar buttons that DisableMenuItems turns off are not switched back on
			// here.
			m_mnuScnFileSave.Enabled = true;
			m_mnuScnFileSaveAS.Enabled = true;
			m_mnuScnFileSetup.Enabled = true;
			m_mnuScnFilePrint.Enabled = true;
			m_mnuScnFilePreview.Enabled = true;
		}

		#region Disable MenuItems
		private void DisableMenuItems() {
			m_mnuScnFileSave.Enabled = false;
			m_mnuScnFileSaveAS.Enabled = false;
			m_mnuScnFileSetup.Enabled = false;
			m_mnuScnFilePrint.Enabled = false;
			m_mnuScnFilePreview.Enabled = false;
			m_mnuScnViewZoomIn.Enabled = false;
			m_mnuScnViewZoomOut.Enabled = false;
			m_mnuScnViewOnSpotMag.Enabled = false;
			m_mnuScnViewOnFullScreen.Enabled = false;
			m_mnuScnEdit_CUT.Enabled = false;
			m_mnuScnEdit_COPY.Enabled = false;
			m_mnuScnEdit_PASTE.Enabled = false;
			m_TBScnZoomIn.Enabled = false;
			m_TBScnZoomOut.Enabled = false;
			m_TBScnPRINT.Enabled = false;
			m_TBScnSAVE.Enabled = false;
		}
		#endregion
		#endregion

		#region Port Setting Window
		/// ----------------------------------------------------------------------------------------------
		/// <summary>
		/// This method changes the color of Apply button to red if any port Setting values are changed. 
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ID_BAUDRATECombo_SelectedIndexChanged(object sender, EventArgs e) {
			// Turns the Apply button red to mark a pending change. Changes made while the panel is
			// hidden, such as values loaded in code, leave the button as it is, and the other
			// settings combos follow the same rule.
			if (m_pnlPortSettings.Visible) {
				m_pBtnConfigComm.BackColor = Color.Red;
			}
		}

		private void ID_PARITYCombo_SelectedIndexChanged(object sender, EventArgs e) {
			if (m_pnlPortSettings.Visible) {
				m_pBtnConfigComm.BackColor = Color.Red;
			}
		}

		private void ID_DATABITSCombo_SelectedIndexChanged(object sender, EventArgs e) {
			if (m_pnlPortSettings.Visible) {
				m_pBtnConfigComm.BackColor = Color.Red;
			}
		}

		private void ID_STOPBITSCombo_SelectedIndexChanged(object sender, EventArgs e) {
			if (m_pnlPortSettings.Visible) {
				m_pBtnConfigComm.BackColor = Color.Red;
			}
		}

		private void ID_PORTNUMBERCombo_SelectedIndexChanged(object sender, EventArgs e) {
			if (m_pnlPortSettings.Visible) {
				m_pBtnConfigComm.BackColor = Color.Red;
			}
		}

		/// ----------------------------------------------------------------------------------------------
		/// <summary>
		/// This method obtains the list of available Com Ports when the list is opened.
		/// </summary>
		private void ID_PORTNUMBERCombo_DropDown(object sender, EventArgs e) {
			// The port list is reloaded each time it drops down.
			LoadComports_PortSettings();
		}

		/// ----------------------------------------------------------------------------------------------
		/// <summary>
		/// Callback For the ID_PORTNUMBERCombo Mouse Hover
		/// </summary>
		private void ID_PORTNUMBERCombo_MouseHover(object sender, EventArgs e) {
			// Shows the full port text as a tooltip 20 px right of and 20 px below the combo's
			// corner. Leaving the combo and closing its list both hide it.
			string strPort = ID_PORTNUMBERCombo.Text;
			m_pTooltip.Show(strPort, ID_PORTNUMBERCombo, 20, 20);
		}

		private void ID_PORTNUMBERCombo_MouseLeave(object sender, EventArgs e) {
			m_pTooltip.Hide(ID_PORTNUMBERCombo);
		}

		/// ----------------------------------------------------------------------------------------------
		/// <summary>
		/// Callback For the ID_PORTNUMBERCombo DropDownClosed Event
		/// </summary>
		private void ID_PORTNUMBERCombo_DropDownClosed(object sender, EventArgs e) {
			m_pTooltip.Hide(ID_PORTNUMBERCombo);
		}

		/// -------------------------------------------------------------------------
		/// <summary>
		/// This method is the drawing method for ComboBox.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ID_PORTNUMBERCombo_DrawItem(object sender, DrawItemEventArgs e) {
			// Index -1 is drawn for the edit part when no item is selected, so only the background
			// is painted.
			if (e.Index < 0) {
				e.DrawBackground();
				return;
			}
			string strItem = ID_PORTNUMBERCombo.GetItemText(ID_PORTNUMBERCombo.Items[e.Index]);
			e.DrawBackground();
			// A new brush in the item's foreground colour is made and disposed for each item
			// drawn.
			SolidBrush pBrush = new SolidBrush(e.ForeColor);
			RectangleF rcItem = e.Bounds;
			e.Graphics.DrawString(strItem, e.Font, pBrush, rcItem);
			pBrush.Dispose();
			// The highlighted item's text is shown as a tooltip 20 px below that item.
			if ((e.State & DrawItemState.Selected) == DrawItemState.Selected) {
				m_pTooltip.Show(strItem, ID_PORTNUMBERCombo, 20, e.Bounds.Bottom + 20);
			}
		}

		private void ID_HANDSHAKINGCombo_SelectedIndexChanged(object sender, EventArgs e) {
			if (m_pnlPortSettings.Visible) {
				m_pBtnConfigComm.BackColor = Color.Red;
				// The RTS button is usable only with handshaking index 0, and any other selection
				// disables it. This happens only while the panel is visible.
				if (ID_HANDSHAKINGCombo.SelectedIndex != 0) {
					ID_RTSButton.Enabled = false;
				} else {
					ID_RTSButton.Enabled = true;
				}
			}
		}

		/// ----------------------------------------------------------------------------------------------
		/// <summary>
		/// This method changes the color of Apply button to red if the selection of Port
		/// is changed after opening Port settings window. 
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ID_PORTNUMBERCombo_Leave(object sender, EventArgs e) {
			// Marks the Apply button red when the trimmed text differs from the item at the
			// applied port index. A negative index or one past the list skips the check.
			if (m_pnlPortSettings.Visible && m_PortSettingConfigComm.nPortNumber >= 0) {
				int nPort = m_PortSettingConfigComm.nPortNumber;
				if (nPort < ID_PORTNUMBERCombo.Items.Count && string.Compare(ID_PORTNUMBERCombo.Text.Trim(), ID_PORTNUMBERCombo.Items[nPort].ToString().Trim()) != 0) {
					m_pBtnConfigComm.BackColor = Color.Red;
				}
			}
		}

		/// ----------------------------------------------------------------------------------------------
		/// <summary>
		/// This method is called when m_pnlPortSettings Visibility is changed
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void m_pnlPortSettings_VisibleChanged(object sender, EventArgs e) {
			// Keeps both menu checks, the toolbar button and the view's m_bPortWindowVisible flag
			// equal to the panel's visibility. Hiding it also re-lays out or repaints the imaging
			// view.
			if (m_pnlPortSettings.Visible) {
				m_mnuScnViewPortSettings.Checked = true;
				m_mnuScnCOMMUNICATIONS_PORTSETTINGS.Checked = true;
				m_TBScnCommPort.Pushed = true;
				if (m_ImagingView != null) {
					m_ImagingView.m_bPortWindowVisible = true;
				}
			} else {
				m_mnuScnViewPortSettings.Checked = false;
				m_mnuScnCOMMUNICATIONS_PORTSETTINGS.Checked = false;
				m_TBScnCommPort.Pushed = false;
				if (m_ImagingView != null) {
					m_ImagingView.m_bPortWindowVisible = false;
				}
				if (m_ImagingView != null) {
					if (m_ImagingView.Visible) {
						m_ImagingView.AdjustView();
						m_ImagingView.Invalidate();
					} else {
						m_ImagingView.Invalidate();
					}
				}
			}
		}

		private void ID_PORTSETTINGSText_TextChanged(object sender, EventArgs e) {
		}
		#endregion

		#region Change mouse cursor to Wait
		/// <summary>
		/// Sets the wait cursor on the imaging child, this form and the view, and marks image
		/// processing as running. ChangeMouseCursorToDefault undoes this.
		/// </summary>
		private void ChangeCursorToWait() {
			if (m_pFrmChildInImg != null) {
				m_pFrmChildInImg.Cursor = System.Windows.Forms.Cursors.WaitCursor;
			}
			this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
			if (m_ImagingView != null) {
				m_ImagingView.m_bIsImageProcessingOn = true;
				m_ImagingView.Cursor = System.Windows.Forms.Cursors.WaitCursor;
				m_ImagingView.SetPanelCursor(true);
			}
		}
		#endregion

		#region Enable Disable Scan Options
		/// -------------------------------------------------------------------------
		/// <summary>
		/// This method enables/disables menu items in device list.
		/// </summary>
		/// <param name="f_nIsEnable">bool</param>
		private void EnableScanOptions(bool f_nIsEnable) {
			try {
				// The hold power and trigger items and both ship flags follow f_nIsEnable.
				m_mnuScnDEVICE_HOLDPOWER.Enabled = f_nIsEnable;
				m_mnuScnDEVICE_TRIGGERON.Enabled = f_nIsEnable;
				m_bShowShipImageMenuItem = m_bShowShipImagePropertiesMenuItem = f_nIsEnable;
				// Both ship items are enabled only when enabling and the active child is a
				// ChildForm.
				m_mnuScnDEVICE_SERIALPORT.Enabled = m_mnuScnDEVICE_SHIP.Enabled = f_nIsEnable && ActiveMdiChild is ChildForm;
				// Disabling also hides the table combo and clears m_bCmbBoxDevTableExists, so
				// ShowHideGroupTableComboBox keeps it hidden later.
				if(!f_nIsEnable) {
					m_mnuScnDEVICE_SERIALPORT.Enabled = false;
					m_mnuScnDEVICE_SHIP.Enabled = false;
					m_CmbBxDeviceTable.Visible = false;
					m_bCmbBoxDevTableExists = false;
				}
			} catch(Exception exp) {
				System.Windows.Forms.MessageBox.Show(exp.Message);
			}
		}
		#endregion

		#region Enable/Disable Imaging Buttons
		/// <summary>
		/// The capture buttons and the device read and write items share one on/off switch.
		/// </summary>
		private void EnableImagingOptions(bool f_bSetEnable) {
			m_pBtnCaptureImage.Enabled = f_bSetEnable;
			m_pBtnCaptureProcess.Enabled = f_bSetEnable;
			mnuReadSettingFromDevice.Enabled = f_bSetEnable;
			mnuWriteSettingToDevice.Enabled = f_bSetEnable;
		}
		#endregion

		#region GroupImageProcessing
		/// ----------------------------------------------------------------------------------------------
		/// <summary>
		/// Event for enabling/disabling Gamma Correction
		/// for Image Processing
		/// </summary>
		private void m_pChkGammaCorrEnabler_CheckedChanged(object sender, EventArgs e) {
			// Enables or disables the matching slider and text box first. The view's state is set
			// only when the two differ.
			GammaCorrTbTlbEnabler();
			if (m_pChkGammaCorrEnabler.Checked != m_ImagingView.GammCorrectionChkState) {
				m_ImagingView.GammCorrectionChkState = m_pChkGammaCorrEnabler.Checked;
			}
		}

		/// ----------------------------------------------------------------------------------------------
		/// <summary>
		/// Event for enabling/disabling Document Filtering
		/// for Image Processing
		/// </summary>
		private void m_pChkDocFilterEnabler_CheckedChanged(object sender, EventArgs e) {
			DocFilterTbTlbEnabler();
			if (m_ImagingView.DocFilterChkState != m_pChkDocFilterEnabler.Checked) {
				m_ImagingView.DocFilterChkState = m_pChkDocFilterEnabler.Checked;
			}
		}

		private void m_pChkEdgeSharpeningEnabler_CheckedChanged(object sender, EventArgs e) {
			EdgeShrpTbTlbEnabler();
			if (m_ImagingView.EdgeSharpChkState != m_pChkEdgeSharpeningEnabler.Checked) {
				m_ImagingView.EdgeSharpChkState = m_pChkEdgeSharpeningEnabler.Checked;
			}
		}

		/// <summary>
		/// Each enabler helper ties one text box and one slider to its check box, so both are
		/// usable only while it is checked.
		/// </summary>
		private void EdgeShrpTbTlbEnabler() {
			if (m_pChkEdgeSharpeningEnabler.Checked) {
				m_pTxtEdgeSharpPer.Enabled = true;
				m_pTbrEdgeSharp.Enabled = true;
			} else {
				m_pTxtEdgeSharpPer.Enabled = false;
				m_pTbrEdgeSharp.Enabled = false;
			}
		}

		private void GammaCorrTbTlbEnabler() {
			if (m_pChkGammaCorrEnabler.Checked) {
				m_pTxtGammaCorrPer.Enabled = true;
				m_pTbrGamma.Enabled = true;
			} else {
				m_pTxtGammaCorrPer.Enabled = false;
				m_pTbrGamma.Enabled = false;
			}
		}

		private void DocFilterTbTlbEnabler() {
			if (m_pChkDocFilterEnabler.Checked) {
				m_pTxtDocFilterPer.Enabled = true;
				m_pTbrDocumentFilter.Enabled = true;
			} else {
				m_pTxtDocFilterPer.Enabled = false;
				m_pTbrDocumentFilter.Enabled = false;
			}
		}

		/// -------------------------------------------------------------------------
		/// <summary>
		/// set the slider position from the value of the text box.
		/// </summary>
		/// <param name="tbr"> Track Bar Type </param>
		/// <param name="positionText"> Slider Position Value </param>
		/// <param name="prevPosition"> int </param>
		private void PositionSlider(TrackBar tbr, double positionText, int prevPosition) {
			// A range of 17 means the text value is divided by 15 first. Example: 150 becomes 10
			// and 157 becomes 10.47.
			int nRange = tbr.Maximum - tbr.Minimum;
			if (nRange == 17) {
				positionText = positionText / 15d;
			}
			// Values above the minimum and up to the maximum are accepted, and the cast then
			// truncates them, so 10.47 sets 10. A range of 23 calls the edge-sharp scroll, and any
			// other range calls the document-filter scroll.
			if (positionText > Convert.ToDouble(tbr.Minimum) && positionText <= Convert.ToDouble(tbr.Maximum)) {
				tbr.Value = (int)positionText;
				if (nRange == 23) {
					m_ImagingView.tbrEdgeSharp_Scroll();
				} else {
					m_ImagingView.tbrDocumentFilter_Scroll();
				}
			} else if (positionText == 0d) {
				tbr.Value = Convert.ToInt32(Math.Round(positionText));
				if (nRange == 23) {
					m_ImagingView.tbrEdgeSharp_Scroll();
				} else {
					m_ImagingView.tbrDocumentFilter_Scroll();
				}
			} else {
				// Any other value puts the slider back at prevPosition without a scroll call.
				// Example: with a range of 0 to 17, 300 becomes 20 and is rejected.
				tbr.Value = prevPosition;
			}
		}

		/// -------------------------------------------------------------------------
		/// <summary>
		/// set the gamma slider position from the value of the text box.
		/// </summary>
		/// <param name="tbr"> Track Bar Type </param>
		/// <param name="positionText"> Slider Position Value </param>
		/// <param name="prevPosition"> int </param>
		private void PositionGammaSlider(TrackBar tbr, double positionText, int prevPosition) {
			// Accepts 0 to 1000 and rounds with Math.Round, which rounds halves to even: 12.6 sets
			// 13 and 12.5 sets 12. Values outside that range go back to prevPosition.
			if (positionText > 0d && positionText <= 1000d) {
				tbr.Value = Convert.ToInt32(Math.Round(positionText));
				m_ImagingView.tbrGamma_Scroll();
			} else if (positionText == 0d) {
				tbr.Value = Convert.ToInt32(Math.Round(positionText));
				m_ImagingView.tbrGamma_Scroll();
			} else {
				tbr.Value = prevPosition;
			}
		}
		#endregion

		private void m_pGrpSizeQuality_Enter(object sender, EventArgs e) {
		}

		#region Status Bar
		/// -------------------------------------------------------------------------
		/// <summary>
		/// Copies the last command string to the clipboard
		/// </summary>
		private void m_pMnuCopyCommand_Click(object sender, EventArgs e) {
			// Copies the text of the m_panel7 status panel to the clipboard.
			Clipboard.SetDataObject(m_panel7.Text);
		}

		private void m_SBScn_Click(object sender, EventArgs e) {
		}

		private void m_SBScn_PanelClick(object sender, StatusBarPanelClickEventArgs e) {
			// Opens the copy menu at the click point only for a right click on panel index 6.
			if (e.Button == MouseButtons.Right && m_SBScn.Panels.IndexOf(e.StatusBarPanel) == 6) {
				Point ptMenu = new Point(e.X, e.Y);
				m_pCtxMStringCommand.Show(m_SBScn, ptMenu);
			}
		}
		#endregion

		#region ImagingCallbacks
		/// -------------------------------------------------------------------------
		/// <summary>
		/// Toggles the on spot magnifier from the View menu
		/// </summary>
		private void mnuOnSpotMag_Click(object sender, EventArgs e) {
			// The menu caption holds the state: the "on" string means the magnifier is off.
			// Otherwise, including when the view or button is missing, the else branch turns it
			// off.
			if (string.Compare(m_mnuScnViewOnSpotMag.VxCaption, m_pstrOnSpotOn) == 0 && m_ImagingView != null && m_TBSpotMagnify != null) {
				m_mnuScnViewOnSpotMag.VxCaption = m_pstrOnSpotOff;
				m_TBSpotMagnify.ImageIndex = 18;
				m_ImagingView.SpotMagnifyStatus = true;
				m_TBSpotMagnify.Pushed = true;
				m_ImagingView.FullScreenOnSpotStatus(true);
			} else {
				m_mnuScnViewOnSpotMag.VxCaption = m_pstrOnSpotOn;
				m_TBSpotMagnify.ImageIndex = 17;
				m_ImagingView.SpotMagnifyStatus = false;
				m_TBSpotMagnify.Pushed = false;
				m_ImagingView.FullScreenOnSpotStatus(false);
			}
		}

		private void m_mnuScnViewOnFullScreen_Click(object sender, EventArgs e) {
			// Passes null as the key arguments and true as the flag to the view's key handler.
			m_ImagingView.EventForKeyDown(sender, null, true);
		}

		private void m_pChkAutoFit_CheckedChanged(object sender, EventArgs e) {
			// The view gets the new state only when it exists, and the check box change is kept
			// either way.
			bool bAutoFit = m_pChkAutoFit.Checked;
			if (m_ImagingView != null) {
				m_ImagingView.SetAutoFit(bAutoFit);
			}
		}
		#endregion

		#region Close Button of the System Menu
		/// -------------------------------------------------------------------------
		/// <summary>
		/// Enables the Close item of the system menu
		/// </summary>
		private void EnableClose() {
			// Reading Handle creates the window handle if it does not exist yet. DisableClose
			// below grays the same item.
			IntPtr hWnd = this.Handle;
			// SC_CLOSE, MF_ENABLED
			Module1.EnableMenuItem(Module1.GetSystemMenu(hWnd.ToInt32(), 0), 0xF060, 0);
		}

		/// -------------------------------------------------------------------------
		/// <summary>
		/// Disables the Close item of the system menu
		/// </summary>
		private void DisableClose() {
			IntPtr hWnd = this.Handle;
			// SC_CLOSE, MF_GRAYED
			Module1.EnableMenuItem(Module1.GetSystemMenu(hWnd.ToInt32(), 0), 0xF060, 1);
		}
		#endregion

		#region Nested Types
		/// <summary>
		/// View identifiers start at 1. OpenFileFromToolbar and SaveFileFromToolbar have cases for
		/// only the first three.
		/// </summary>
		public enum CurrentSelection : int {
			SCAN_VIEW = 1,
			CONFIGURE_VIEW = 2,
			IMAGING_VIEW = 3,
			DOWNLOAD_VIEW = 4,
		}

		/// <summary>
		/// END_HTAG_IMAGE_FORMATS is one past the last format, so the values 0 to 15 are the 16
		/// formats.
		/// </summary>
		public enum HTAG_IMAGE_FORMATS : int {
			HTAG_IMAGE_KIM = 0,
			HTAG_IMAGE_TIF_BINARY = 1,
			HTAG_IMAGE_TIF_GRP = 2,
			HTAG_IMAGE_TIF_GRAYSCALE = 3,
			HTAG_IMAGE_UNFORMATTED_BINARY = 4,
			HTAG_IMAGE_UNFORMATTED_GRAYSCALE = 5,
			HTAG_IMAGE_JPEG = 6,
			HTAG_IMAGE_OUTLINED_IMAGE = 7,
			HTAG_IMAGE_BMP = 8,
			HTAG_IMAGE_LOSSLESS_HUFFMAN = 9,
			HTAG_IMAGE_TIFF_COLOR = 10,
			HTAG_IMAGE_UNCOMPRESSED_TIFF_COLOR = 11,
			HTAG_IMAGE_JPEG_COLOR = 12,
			HTAG_IMAGE_UNCOMPRESSED_COLOR = 13,
			HTAG_IMAGE_BMP_COLOR = 14,
			HTAG_IMAGE_UNCOMPRESSED_RAW_COLOR = 15,
			END_HTAG_IMAGE_FORMATS = 16,
		}

		public enum ImageModeSelected : int {
			BASELINE_MODE = 1,
			PROCESSED_MODE = 2,
			PREVIEW_MODE = 3,
			SNAPSHOT_MODE = 4,
		}

		/// <summary>
		/// nPortNumber is used as an index into the port number combo items, and a negative value
		/// skips the port check in ID_PORTNUMBERCombo_Leave.
		/// </summary>
		public struct PortSettings {
			public int nPortNumber;
			public int nBaudRate;
			public int nParityBits;
			public int nDataBits;
			public int nStopBit;
			public int nHandShaking;
		}

		/// <summary>
		/// Parameterless delegates stored in the static RunOnSameThread fields of this class.
		/// </summary>
		public delegate void RunOnSameThread();

		public delegate void RunOnSameThreadUpdateTreenode();

		/// <summary>
		/// Module keys 30 to 35. mnuRestoreDefaultLayout_Click casts them to int to compare them
		/// with m_nCurrentSelModule.
		/// </summary>
		public enum TreeKey : int {
			SCAN = 30,
			CONFIGURE = 31,
			SYMBOLOGIES = 32,
			LINEAR = 33,
			IMAGING = 34,
			DOWNLOAD = 35,
		}
		#endregion
	}
}
