using System;
using System.Drawing;
using System.Windows.Forms;
using XtendedMenu;

namespace EZConfig
{
	public partial class frmApplicationWindow
	{
		public frmApplicationWindow()
		{
			IsMdiContainer = true;
			m_pstrOnSpotOn = GetStringLiteral("IDS_SPOT_MAGNIFIER_ON");
			m_pstrOnSpotOff = GetStringLiteral("IDS_SPOT_MAGNIFIER_OFF");
			InitializeTreeItem();
			InitializeComponent();
			m_pPrintOption = new CPrintOptions();
			GetIntialSettings();
			StringSet1_Click(this, EventArgs.Empty);
			LoadPortSettings();
			LayoutOnDisconnectDevice(false);
			m_trvLeftDisplay.SelectedNode = m_trvLeftDisplay.Nodes[0];
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.m_mnuScnMenu = new MainMenu();
			this.m_pTooltip = new ToolTip(this.components);
			this.SuspendLayout();
			#region Main menu
			this.m_mnuScnFILE = new XtendedMenuItem("&File");
			this.m_mnuScnFILE_OPEN = new XtendedMenuItem("&Open...");
			this.m_mnuScnFileSave = new XtendedMenuItem("&Save");
			this.m_mnuScnFileSaveAS = new XtendedMenuItem("Save &As...");
			this.m_mnuScnFileClose = new XtendedMenuItem("&Close");
			this.mnuCloseSep = new XtendedMenuItem("-");
			this.mnuImageReadSettings = new XtendedMenuItem("Read Image Settings");
			this.mnuLoadSettingsFromINI = new XtendedMenuItem("From &INI File...");
			this.mnuReadSettingFromDevice = new XtendedMenuItem("From &Device");
			this.mnuImageWriteSettings = new XtendedMenuItem("Write Image Settings");
			this.menuItem9 = new XtendedMenuItem("To &INI File...");
			this.mnuWriteSettingToDevice = new XtendedMenuItem("To &Device");
			this.mnuWriteSettingsSep = new XtendedMenuItem("-");
			this.m_mnuScnFileSetup = new XtendedMenuItem("Page Set&up...");
			this.m_mnuScnFilePreview = new XtendedMenuItem("Print Pre&view");
			this.m_mnuScnFilePrint = new XtendedMenuItem("&Print...");
			this.m_mnuScnFileSep3 = new XtendedMenuItem("-");
			this.mnuItemConfPrintConfiguration = new XtendedMenuItem("Print Confi&guration...");
			this.mnuItemConfPrintClone = new XtendedMenuItem("Print Cloning &Barcode...");
			this.mnuItemConfPrint2DClone = new XtendedMenuItem("Print &2D Cloning Barcode...");
			this.mnuItemConfPrintRS232 = new XtendedMenuItem("Print &RS232 Barcode...");
			this.mnuItemPrintConfUSBSerCOM = new XtendedMenuItem("Print USB Serial &COM Barcode...");
			this.mnuPrintSep = new XtendedMenuItem("-");
			this.m_mnuScnFilePreferences = new XtendedMenuItem("Pr&eferences...");
			this.m_mnuScnFileExit = new XtendedMenuItem("E&xit");
			this.m_mnuScnEdit = new XtendedMenuItem("&Edit");
			this.m_mnuScnEdit_CUT = new XtendedMenuItem("Cu&t");
			this.m_mnuScnEdit_COPY = new XtendedMenuItem("&Copy");
			this.m_mnuScnEdit_PASTE = new XtendedMenuItem("&Paste");
			this.m_mnuScnEdit_CLEARALL = new XtendedMenuItem("Clear &All");
			this.m_mnuScnEdit_SEP2 = new XtendedMenuItem("-");
			this.m_mnuScnEdit_MODIFY = new XtendedMenuItem("&Modify String Sets...");
			this.m_mnuScnSelectStr = new XtendedMenuItem("&Select String Set");
			this.m_mnuScnStrSet1 = new XtendedMenuItem();
			this.m_mnuScnStrSet2 = new XtendedMenuItem();
			this.m_mnuScnStrSet3 = new XtendedMenuItem();
			this.m_mnuScnStrSet4 = new XtendedMenuItem();
			this.m_mnuScnStrSet5 = new XtendedMenuItem();
			this.m_mnuScnStrSet6 = new XtendedMenuItem();
			this.m_mnuScnStrSet7 = new XtendedMenuItem();
			this.m_mnuScnStrSet8 = new XtendedMenuItem();
			this.m_mnuScnStrSet9 = new XtendedMenuItem();
			this.m_mnuScnStrSet10 = new XtendedMenuItem();
			this.mnuItemConfFileDesc = new XtendedMenuItem("File &Description...");
			this.m_mnuScnView = new XtendedMenuItem("&View");
			this.m_mnuScnViewToolBar = new XtendedMenuItem("&Toolbar");
			this.m_mnuScnFunExplorer = new XtendedMenuItem("&Function Explorer");
			this.m_mnuScnViewSep1 = new XtendedMenuItem("-");
			this.m_mnuScnViewPortSettings = new XtendedMenuItem("&Port Settings");
			this.mnuViewImageSettings = new XtendedMenuItem("&Image Settings");
			this.m_mnuScnViewDataWindow = new XtendedMenuItem("&Data Window");
			this.m_mnuScnViewCommand = new XtendedMenuItem("&Command Window");
			this.m_mnuScnViewSep2 = new XtendedMenuItem("-");
			this.m_mnuScnViewZoomIn = new XtendedMenuItem("Zoom &In");
			this.m_mnuScnViewZoomOut = new XtendedMenuItem("Zoom &Out");
			this.m_mnuScnViewSep3 = new XtendedMenuItem("-");
			this.m_mnuScnViewString = new XtendedMenuItem("&Strings F2-F12");
			this.m_mnuScnViewF2 = new XtendedMenuItem();
			this.m_mnuScnViewF3 = new XtendedMenuItem();
			this.m_mnuScnViewF4 = new XtendedMenuItem();
			this.m_mnuScnViewF5 = new XtendedMenuItem();
			this.m_mnuScnViewF6 = new XtendedMenuItem();
			this.m_mnuScnViewF7 = new XtendedMenuItem();
			this.m_mnuScnViewF8 = new XtendedMenuItem();
			this.m_mnuScnViewF9 = new XtendedMenuItem();
			this.m_mnuScnViewF10 = new XtendedMenuItem();
			this.m_mnuScnViewF11 = new XtendedMenuItem();
			this.m_mnuScnViewF12 = new XtendedMenuItem();
			this.mnuViewRestoreDefault = new XtendedMenuItem("&Restore Default Layout");
			this.m_mnuScnViewSep4 = new XtendedMenuItem("-");
			this.m_mnuScnViewOnSpotMag = new XtendedMenuItem(m_pstrOnSpotOn);
			this.m_mnuScnViewOnFullScreen = new XtendedMenuItem("F&ull Screen");
			this.m_mnuScnDEVICE = new XtendedMenuItem("&Device");
			this.m_mnuScnDEVICE_CONNECT = new XtendedMenuItem("&Connect");
			this.m_mnuScnDEVICE_SELECT = new XtendedMenuItem("&Select Device...");
			this.m_mnuScnDEVICE_INTERFACE_SELECT = new XtendedMenuItem("&Interface Select...");
			this.m_mnuScnDEVICE_DISCONNECT = new XtendedMenuItem("&Disconnect");
			this.mnuDeviceSep1 = new XtendedMenuItem("-");
			this.mnuItemConfWriteSettings = new XtendedMenuItem("&Write Settings");
			this.mnuItemConfWriteAllTables = new XtendedMenuItem("Write &All Tables");
			this.m_mnuScnStopReader = new XtendedMenuItem("S&top Reader");
			this.m_mnuForceReaderToBootMode = new XtendedMenuItem("Force Reader to &Boot Mode...");
			this.mnuDeviceSep2 = new XtendedMenuItem("-");
			this.m_mnuScnDEVICE_HOLDPOWER = new XtendedMenuItem("&Hold Power");
			this.mnuDeviceSep3 = new XtendedMenuItem("-");
			this.m_mnuScnDEVICE_TRIGGERON = new XtendedMenuItem("T&rigger On");
			this.mnuDeviceSep4 = new XtendedMenuItem("-");
			this.m_mnuScnDEVICE_SERIALPORT = new XtendedMenuItem("Ship Image to Serial &Port");
			this.m_mnuScnDEVICE_SHIP = new XtendedMenuItem("Ship Image Pr&operties");
			this.m_mnuScnDEVICE_Buffer1 = new XtendedMenuItem("Buffer &1");
			this.m_mnuScnDEVICE_Buffer2 = new XtendedMenuItem("Buffer &2");
			this.m_mnuScnCOMMUNICATIONS = new XtendedMenuItem("&Communications");
			this.m_mnuScnCOMMUNICATIONS_PORTSETTINGS = new XtendedMenuItem("&Port Settings");
			this.m_mnuScnWINDOW = new XtendedMenuItem("&Window");
			this.m_mnuScnWINDOW_CASCADE = new XtendedMenuItem("&Cascade");
			this.m_mnuScnWINDOW_TILE = new XtendedMenuItem("&Tile");
			this.m_mnuScnWINDOW_CLOSEALL = new XtendedMenuItem("Close &All");
			this.mnuWindowSep1 = new XtendedMenuItem("-");
			this.mnuItemConfNext = new XtendedMenuItem("&Next");
			this.mnuItemConfPrev = new XtendedMenuItem("&Previous");
			this.m_mnuScnHELP = new XtendedMenuItem("&Help");
			this.m_mnuScnHELP_TOPICS = new XtendedMenuItem("&Help Topics");
			this.m_mnuScnHELP_ABOUT = new XtendedMenuItem("&About...");

			this.m_mnuScnMenu.MenuItems.AddRange(new MenuItem[] { this.m_mnuScnFILE, this.m_mnuScnEdit, this.m_mnuScnView,
				this.m_mnuScnDEVICE, this.m_mnuScnCOMMUNICATIONS, this.m_mnuScnWINDOW, this.m_mnuScnHELP });
			this.m_mnuScnFILE.MenuItems.AddRange(new MenuItem[] { this.m_mnuScnFILE_OPEN, this.m_mnuScnFileSave, this.m_mnuScnFileSaveAS,
				this.m_mnuScnFileClose, this.mnuCloseSep, this.mnuImageReadSettings, this.mnuImageWriteSettings, this.mnuWriteSettingsSep,
				this.m_mnuScnFileSetup, this.m_mnuScnFilePreview, this.m_mnuScnFilePrint, this.m_mnuScnFileSep3,
				this.mnuItemConfPrintConfiguration, this.mnuItemConfPrintClone, this.mnuItemConfPrint2DClone, this.mnuItemConfPrintRS232,
				this.mnuItemPrintConfUSBSerCOM, this.mnuPrintSep, this.m_mnuScnFilePreferences, this.m_mnuScnFileExit });
			this.mnuImageReadSettings.MenuItems.AddRange(new MenuItem[] { this.mnuLoadSettingsFromINI, this.mnuReadSettingFromDevice });
			this.mnuImageWriteSettings.MenuItems.AddRange(new MenuItem[] { this.menuItem9, this.mnuWriteSettingToDevice });
			this.m_mnuScnEdit.MenuItems.AddRange(new MenuItem[] { this.m_mnuScnEdit_CUT, this.m_mnuScnEdit_COPY, this.m_mnuScnEdit_PASTE,
				this.m_mnuScnEdit_CLEARALL, this.m_mnuScnEdit_SEP2, this.m_mnuScnEdit_MODIFY, this.m_mnuScnSelectStr, this.mnuItemConfFileDesc });
			this.m_mnuScnSelectStr.MenuItems.AddRange(new MenuItem[] { this.m_mnuScnStrSet1, this.m_mnuScnStrSet2, this.m_mnuScnStrSet3,
				this.m_mnuScnStrSet4, this.m_mnuScnStrSet5, this.m_mnuScnStrSet6, this.m_mnuScnStrSet7, this.m_mnuScnStrSet8,
				this.m_mnuScnStrSet9, this.m_mnuScnStrSet10 });
			foreach (MenuItem pItem in this.m_mnuScnSelectStr.MenuItems) {
				pItem.RadioCheck = true;
			}
			this.m_mnuScnView.MenuItems.AddRange(new MenuItem[] { this.m_mnuScnViewToolBar, this.m_mnuScnFunExplorer, this.m_mnuScnViewSep1,
				this.m_mnuScnViewPortSettings, this.mnuViewImageSettings, this.m_mnuScnViewDataWindow, this.m_mnuScnViewCommand,
				this.m_mnuScnViewSep2, this.m_mnuScnViewZoomIn, this.m_mnuScnViewZoomOut, this.m_mnuScnViewSep3, this.m_mnuScnViewString,
				this.mnuViewRestoreDefault, this.m_mnuScnViewSep4, this.m_mnuScnViewOnSpotMag, this.m_mnuScnViewOnFullScreen });
			this.m_mnuScnViewString.MenuItems.AddRange(new MenuItem[] { this.m_mnuScnViewF2, this.m_mnuScnViewF3, this.m_mnuScnViewF4,
				this.m_mnuScnViewF5, this.m_mnuScnViewF6, this.m_mnuScnViewF7, this.m_mnuScnViewF8, this.m_mnuScnViewF9,
				this.m_mnuScnViewF10, this.m_mnuScnViewF11, this.m_mnuScnViewF12 });
			foreach (MenuItem pItem in this.m_mnuScnViewString.MenuItems) {
				pItem.Shortcut = Shortcut.F2 + pItem.Index;
				pItem.Click += new EventHandler(this.m_mnuScnViewString_Click);
			}
			this.m_mnuScnDEVICE.MenuItems.AddRange(new MenuItem[] { this.m_mnuScnDEVICE_CONNECT, this.m_mnuScnDEVICE_SELECT,
				this.m_mnuScnDEVICE_INTERFACE_SELECT, this.m_mnuScnDEVICE_DISCONNECT, this.mnuDeviceSep1, this.mnuItemConfWriteSettings,
				this.mnuItemConfWriteAllTables, this.m_mnuScnStopReader, this.m_mnuForceReaderToBootMode, this.mnuDeviceSep2,
				this.m_mnuScnDEVICE_HOLDPOWER, this.mnuDeviceSep3, this.m_mnuScnDEVICE_TRIGGERON, this.mnuDeviceSep4,
				this.m_mnuScnDEVICE_SERIALPORT, this.m_mnuScnDEVICE_SHIP });
			this.m_mnuScnDEVICE.Popup += new EventHandler(this.OnDevicePopup);
			this.m_mnuScnDEVICE_SHIP.MenuItems.AddRange(new MenuItem[] { this.m_mnuScnDEVICE_Buffer1, this.m_mnuScnDEVICE_Buffer2 });
			this.m_mnuScnCOMMUNICATIONS.MenuItems.Add(this.m_mnuScnCOMMUNICATIONS_PORTSETTINGS);
			this.m_mnuScnWINDOW.MenuItems.AddRange(new MenuItem[] { this.m_mnuScnWINDOW_CASCADE, this.m_mnuScnWINDOW_TILE,
				this.m_mnuScnWINDOW_CLOSEALL, this.mnuWindowSep1, this.mnuItemConfNext, this.mnuItemConfPrev });
			this.m_mnuScnHELP.MenuItems.AddRange(new MenuItem[] { this.m_mnuScnHELP_TOPICS, this.m_mnuScnHELP_ABOUT });
			this.m_mnuScnViewToolBar.Checked = true;
			this.m_mnuScnDEVICE_Buffer1.Checked = true;

			this.m_mnuScnFILE.Click += new EventHandler(this.m_mnuScnFILE_Click);
			this.m_mnuScnFILE_OPEN.Click += new EventHandler(this.OpenFileFromToolbar);
			this.m_mnuScnFileSave.Click += new EventHandler(this.SaveFileFromToolbar);
			this.mnuLoadSettingsFromINI.Click += new EventHandler(this.mnuLoadSettingsFromINI_Click);
			this.mnuReadSettingFromDevice.Click += new EventHandler(this.mnuReadSettingFromDevice_Click);
			this.menuItem9.Click += new EventHandler(this.mnuSaveImageSettingToFile_Click);
			this.mnuWriteSettingToDevice.Click += new EventHandler(this.mnuWriteImageSettingToDevice);
			this.m_mnuScnFileSetup.Click += new EventHandler(this.m_mnuScnFileSetup_Click);
			this.m_mnuScnFileSaveAS.Click += new EventHandler(this.m_mnuScnFileSaveAS_Click);
			this.m_mnuScnFilePreview.Click += new EventHandler(this.m_mnuScnFilePreview_Click);
			this.m_mnuScnFilePrint.Click += new EventHandler(this.PrintActiveWindowContents);
			this.mnuItemConfPrintClone.Click += new EventHandler(this.mnuPrintCloningBarcode_Click);
			this.mnuItemConfPrint2DClone.Click += new EventHandler(this.mnuPrint2DCloningBarcode_Click);
			this.m_mnuScnFilePreferences.Click += new EventHandler(this.m_mnuScnFilePreferences_Click);
			this.m_mnuScnFileExit.Click += new EventHandler(this.ID_FILE_EXIT_Click);
			this.m_mnuScnEdit.Popup += new EventHandler(this.OnEditPopup);
			this.m_mnuScnEdit_CUT.Click += new EventHandler(this.OnEditItem_Click);
			this.m_mnuScnEdit_COPY.Click += new EventHandler(this.OnEditItem_Click);
			this.m_mnuScnEdit_PASTE.Click += new EventHandler(this.OnEditItem_Click);
			this.m_mnuScnEdit_CLEARALL.Click += new EventHandler(this.OnEditItem_Click);
			this.m_mnuScnEdit_MODIFY.Click += new EventHandler(this.m_mnuScnEdit_MODIFY_Click);
			this.m_mnuScnStrSet1.Click += new EventHandler(this.StringSet1_Click);
			this.m_mnuScnStrSet2.Click += new EventHandler(this.m_mnuScnStrSet2_Click);
			this.m_mnuScnStrSet3.Click += new EventHandler(this.m_mnuScnStrSet3_Click);
			this.m_mnuScnStrSet4.Click += new EventHandler(this.m_mnuScnStrSet4_Click);
			this.m_mnuScnStrSet5.Click += new EventHandler(this.m_mnuScnStrSet5_Click);
			this.m_mnuScnStrSet6.Click += new EventHandler(this.m_mnuScnStrSet6_Click);
			this.m_mnuScnStrSet7.Click += new EventHandler(this.m_mnuScnStrSet7_Click);
			this.m_mnuScnStrSet8.Click += new EventHandler(this.m_mnuScnStrSet8_Click);
			this.m_mnuScnStrSet9.Click += new EventHandler(this.m_mnuScnStrSet9_Click);
			this.m_mnuScnStrSet10.Click += new EventHandler(this.m_mnuScnStrSet10_Click);
			this.mnuItemConfFileDesc.Click += new EventHandler(this.mnuFileDescription_Click);
			this.m_mnuScnFileClose.Click += new EventHandler(this.mnuConfFileClose_Click);
			this.mnuItemConfPrintConfiguration.Click += new EventHandler(this.mnuPrintConfiguration_Click);
			this.mnuItemConfPrintRS232.Click += new EventHandler(this.mnuPrintRS232BarCode_Click);
			this.mnuItemPrintConfUSBSerCOM.Click += new EventHandler(this.mnuPrintUSBSerialBarCode_Click);
			this.m_pConfigureOpenFileDlg = new OpenFileDialog();
			this.m_pConfigureOpenFileDlg.Filter = "Configuration files (*.cfg)|*.cfg|All files (*.*)|*.*";
			this.m_mnuForceReaderToBootMode.Click += new EventHandler(this.m_mnuForceReaderToBootMode_Click);
			this.m_mnuScnView.Select += new EventHandler(this.m_mnuScnView_Select);
			this.m_mnuScnViewToolBar.Click += new EventHandler(this.m_mnuScnViewTOOLBAR_Click);
			this.m_mnuScnFunExplorer.Click += new EventHandler(this.m_mnuScnFunExplorer_Click);
			this.m_mnuScnViewPortSettings.Click += new EventHandler(this.m_mnuScnViewPORTSETTINGS_Click);
			this.mnuViewImageSettings.Click += new EventHandler(this.mnuViewImageSettings_Click);
			this.m_mnuScnViewDataWindow.Click += new EventHandler(this.m_mnuScnViewDataWindow_Click);
			this.m_mnuScnViewCommand.Click += new EventHandler(this.m_mnuScnViewCommand_Click);
			this.m_mnuScnViewZoomIn.Click += new EventHandler(this.ImageZoomIn);
			this.m_mnuScnViewZoomOut.Click += new EventHandler(this.ImageZoomOut);
			this.mnuViewRestoreDefault.Click += new EventHandler(this.mnuRestoreDefaultLayout_Click);
			this.m_mnuScnViewOnSpotMag.Click += new EventHandler(this.mnuOnSpotMag_Click);
			this.m_mnuScnViewOnFullScreen.Click += new EventHandler(this.m_mnuScnViewOnFullScreen_Click);
			this.m_mnuScnDEVICE_CONNECT.Click += new EventHandler(this.m_mnuScnDEVICE_CONNECT_Click);
			this.m_mnuScnDEVICE_DISCONNECT.Click += new EventHandler(this.m_mnuScnDEVICE_DISCONNECT_Click);
			this.m_mnuScnDEVICE_SELECT.Click += new EventHandler(this.m_mnuScnDEVICE_SELECT_Click);
			this.m_mnuScnDEVICE_INTERFACE_SELECT.Click += new EventHandler(this.m_mnuScnDEVICE_INTERFACE_SELECT_Click);
			this.mnuItemConfWriteSettings.Click += new EventHandler(this.mnuConfWriteSettingsToDevice_Click);
			this.mnuItemConfWriteAllTables.Click += new EventHandler(this.mnuWriteAllTablesToDevice_Click);
			this.m_mnuScnStopReader.Click += new EventHandler(this.m_mnuScnStopReader_Click);
			this.m_mnuScnDEVICE_HOLDPOWER.Click += new EventHandler(this.m_mnuScnDEVICE_HOLDPOWER_Click);
			this.m_mnuScnDEVICE_TRIGGERON.Click += new EventHandler(this.m_mnuScnDEVICE_TRIGGERON_Click);
			this.m_mnuScnDEVICE_SERIALPORT.Click += new EventHandler(this.mnuShipImageToSerialPort_Click);
			this.m_mnuScnDEVICE_Buffer1.Click += new EventHandler(this.mnuShipImagePropertiesBuf1_Click);
			this.m_mnuScnDEVICE_Buffer2.Click += new EventHandler(this.mnuShipImagePropertiesBuf2_Click);
			this.m_mnuScnCOMMUNICATIONS_PORTSETTINGS.Click += new EventHandler(this.m_mnuScnCOMMUNICATIONS_PORTSETTINGS_Click);
			this.m_mnuScnWINDOW.Popup += new EventHandler(this.OnWindowPopup_Click);
			this.m_mnuScnWINDOW_CASCADE.Click += new EventHandler(this.m_mnuScnWINDOW_CASCADE_Click);
			this.m_mnuScnWINDOW_TILE.Click += new EventHandler(this.m_mnuScnWINDOW_TILE_Click);
			this.m_mnuScnWINDOW_CLOSEALL.Click += new EventHandler(this.m_mnuScnWINDOW_CLOSEALL_Click);
			this.mnuItemConfNext.Click += new EventHandler(this.OnWindowNext_Click);
			this.mnuItemConfPrev.Click += new EventHandler(this.OnWindowPrev_Click);
			this.m_mnuScnHELP_TOPICS.Click += new EventHandler(this.m_mnuScnHELP_TOPICS_Click);
			this.m_mnuScnHELP_ABOUT.Click += new EventHandler(this.m_mnuScnHELP_ABOUT_Click);
			#endregion

			#region Toolbar
			this.m_TBScn = new ToolBar();
			this.m_scnImgList = new ImageList(this.components);
			for (int nImage = 0; nImage < 19; nImage++) {
				// blank images; 17 and 18 are the spot magnifier off and on
				this.m_scnImgList.Images.Add(new Bitmap(16, 16));
			}
			this.m_TBScnOPEN = new ToolBarButton();
			this.m_TBScnSAVE = new ToolBarButton();
			this.m_TBScnPRINT = new ToolBarButton();
			this.m_TBScnSEP1 = new ToolBarButton();
			this.m_TBScnZoomIn = new ToolBarButton();
			this.m_TBScnZoomOut = new ToolBarButton();
			this.m_TBSpotMagnify = new ToolBarButton();
			this.m_TBScnSEP2 = new ToolBarButton();
			this.m_ptbWriteToDevice = new ToolBarButton();
			this.m_tbWriteTables = new ToolBarButton();
			this.m_TBScnSEP3 = new ToolBarButton();
			this.m_tbDataFormatter = new ToolBarButton();
			this.m_tbSymbologyPriority = new ToolBarButton();
			this.m_TBScnSEP4 = new ToolBarButton();
			this.m_TBScnCONNECT = new ToolBarButton();
			this.m_TBScnDISCONNECT = new ToolBarButton();
			this.m_pSep2 = new ToolBarButton();
			this.m_TBScnCommPort = new ToolBarButton();
			this.m_sep3 = new ToolBarButton();
			this.m_TBScnHELP = new ToolBarButton();
			this.m_TBScnABOUT = new ToolBarButton();
			this.m_TBScn.Buttons.AddRange(new ToolBarButton[] { this.m_TBScnOPEN, this.m_TBScnSAVE, this.m_TBScnPRINT, this.m_TBScnSEP1,
				this.m_TBScnZoomIn, this.m_TBScnZoomOut, this.m_TBSpotMagnify, this.m_TBScnSEP2, this.m_ptbWriteToDevice, this.m_tbWriteTables,
				this.m_TBScnSEP3, this.m_tbDataFormatter, this.m_tbSymbologyPriority, this.m_TBScnSEP4, this.m_TBScnCONNECT,
				this.m_TBScnDISCONNECT, this.m_pSep2, this.m_TBScnCommPort, this.m_sep3, this.m_TBScnHELP, this.m_TBScnABOUT });
			this.m_TBScnSEP1.Style = this.m_TBScnSEP2.Style = this.m_TBScnSEP3.Style = this.m_TBScnSEP4.Style
				= this.m_pSep2.Style = this.m_sep3.Style = ToolBarButtonStyle.Separator;
			this.m_TBSpotMagnify.Style = this.m_TBScnCommPort.Style = ToolBarButtonStyle.ToggleButton;
			this.m_TBSpotMagnify.ImageIndex = 17;
			this.m_TBScnOPEN.ToolTipText = "Open";
			this.m_TBScnSAVE.ToolTipText = "Save";
			this.m_TBScnPRINT.ToolTipText = "Print";
			this.m_TBScnZoomIn.ToolTipText = "Zoom In";
			this.m_TBScnZoomOut.ToolTipText = "Zoom Out";
			this.m_TBSpotMagnify.ToolTipText = "On-Spot Magnifier";
			this.m_ptbWriteToDevice.ToolTipText = "Write Settings to Device";
			this.m_tbWriteTables.ToolTipText = "Write All Tables to Device";
			this.m_tbDataFormatter.ToolTipText = "Data Formatter Wizard";
			this.m_tbSymbologyPriority.ToolTipText = "Symbology Priority Wizard";
			this.m_TBScnCONNECT.ToolTipText = "Connect";
			this.m_TBScnDISCONNECT.ToolTipText = "Disconnect";
			this.m_TBScnCommPort.ToolTipText = "Port Settings";
			this.m_TBScnHELP.ToolTipText = "Context Help";
			this.m_TBScnABOUT.ToolTipText = "About";
			this.m_TBScn.ImageList = this.m_scnImgList;
			this.m_TBScn.ButtonSize = new Size(36, 36);	// a toolbar 40 high, as the left dock bar's Resize leaves above it
			this.m_TBScn.ShowToolTips = true;
			this.m_TBScn.ButtonClick += new ToolBarButtonClickEventHandler(this.m_TBScnButtonClick);
			this.m_CmbBxDeviceTable = new ComboBox();
			this.m_CmbBxDeviceTable.DropDownStyle = ComboBoxStyle.DropDownList;
			this.m_CmbBxDeviceTable.Visible = false;
			this.m_CmbBxDeviceTable.SelectedIndexChanged += new EventHandler(this.GroupTableCmbBox_Changed);
			#endregion

			#region Status bar
			this.m_SBScn = new StatusBar();
			this.m_panel1 = new StatusBarPanel();
			this.m_panel2 = new StatusBarPanel();
			this.m_panel3 = new StatusBarPanel();
			this.m_panel4 = new StatusBarPanel();
			this.m_panel5 = new StatusBarPanel();
			this.m_panel6 = new StatusBarPanel();
			this.m_panel7 = new StatusBarPanel();
			this.m_panelInterfaceConfigStatus = new StatusBarPanel();
			this.m_panel1.AutoSize = StatusBarPanelAutoSize.Spring;
			this.m_panel7.AutoSize = StatusBarPanelAutoSize.Contents;
			this.m_SBScn.Panels.AddRange(new StatusBarPanel[] { this.m_panel1, this.m_panel2, this.m_panel3, this.m_panel4,
				this.m_panel5, this.m_panel6, this.m_panel7, this.m_panelInterfaceConfigStatus });
			this.m_SBScn.ShowPanels = true;
			this.m_SBScn.PanelClick += new StatusBarPanelClickEventHandler(this.m_SBScn_PanelClick);
			this.m_SBScn.Click += new EventHandler(this.m_SBScn_Click);
			this.m_pMnuCopyCommand = new MenuItem("&Copy");
			this.m_pMnuCopyCommand.Click += new EventHandler(this.m_pMnuCopyCommand_Click);
			this.m_pCtxMStringCommand = new ContextMenu(new MenuItem[] { this.m_pMnuCopyCommand });
			#endregion

			#region Left dock bar
			this.m_pnlLeftDockBar = new Panel();
			this.m_sptLeftDisplay = new Splitter();
			this.m_btnCloseDockBar = new Button();
			this.m_trvLeftDisplay = new LPTreeView();
			this.m_pnlDeviceInfo = new Panel();
			this.m_pLblModelNumber = new Label();
			this.m_pLblFirmwareRevision = new Label();
			this.m_pLblFirmwareSoftware = new Label();
			this.m_pLblSerialNumber = new Label();
			this.m_pLblModelNumber_Text = new TextBox();
			this.m_pLblFirmwareRevision_Text = new TextBox();
			this.m_pLblFirmwareSoftware_Text = new TextBox();
			this.m_pLblSerialNumber_Text = new TextBox();
			this.m_pnlLeftDockBar.BorderStyle = BorderStyle.Fixed3D;
			this.m_pnlLeftDockBar.Dock = DockStyle.Left;
			this.m_pnlLeftDockBar.Width = 200;
			this.m_pnlLeftDockBar.Controls.AddRange(new Control[] { this.m_btnCloseDockBar, this.m_trvLeftDisplay, this.m_pnlDeviceInfo });
			this.m_pnlLeftDockBar.Resize += new EventHandler(this.pnlDockBar_Resize);
			this.m_pnlLeftDockBar.MouseDown += new MouseEventHandler(this.m_pnlLeftDockBar_MouseDown);
			this.m_pnlLeftDockBar.MouseMove += new MouseEventHandler(this.MoveDockBarOnMouseMove);
			this.m_pnlLeftDockBar.MouseUp += new MouseEventHandler(this.DockPanelOnMouseUp);
			this.m_btnCloseDockBar.Bounds = new Rectangle(172, 0, 22, 22);
			this.m_btnCloseDockBar.Text = "x";
			this.m_btnCloseDockBar.Click += new EventHandler(this.btnCloseDockBar_Click);
			this.m_trvLeftDisplay.Bounds = new Rectangle(8, 22, 185, 400);
			this.m_trvLeftDisplay.HideSelection = false;
			this.m_trvLeftDisplay.PathSeparator = ".";
			this.m_trvLeftDisplay.Nodes.AddRange(new TreeNode[] { new TreeNode("Scan"), new TreeNode("Configure"),
				new TreeNode("Imaging"), new TreeNode("Download") });
			this.m_trvLeftDisplay.Nodes[0].Tag = (int)TreeKey.SCAN;
			this.m_trvLeftDisplay.Nodes[1].Tag = (int)TreeKey.CONFIGURE;
			this.m_trvLeftDisplay.Nodes[2].Tag = (int)TreeKey.IMAGING;
			this.m_trvLeftDisplay.Nodes[3].Tag = (int)TreeKey.DOWNLOAD;
			this.m_trvLeftDisplay.BeforeSelect += new TreeViewCancelEventHandler(this.trvLeftDisplay_BeforeSelect);
			this.m_trvLeftDisplay.AfterSelect += new TreeViewEventHandler(this.trvLeftDisplay_AfterSelect);
			this.m_pnlDeviceInfo.Bounds = new Rectangle(8, 430, 185, 104);
			this.m_pnlDeviceInfo.Controls.AddRange(new Control[] { this.m_pLblModelNumber, this.m_pLblFirmwareRevision,
				this.m_pLblFirmwareSoftware, this.m_pLblSerialNumber, this.m_pLblModelNumber_Text, this.m_pLblFirmwareRevision_Text,
				this.m_pLblFirmwareSoftware_Text, this.m_pLblSerialNumber_Text });
			this.m_pLblModelNumber.Bounds = new Rectangle(0, 6, 70, 20);
			this.m_pLblModelNumber.Text = "Model:";
			this.m_pLblFirmwareRevision.Bounds = new Rectangle(0, 30, 70, 20);
			this.m_pLblFirmwareRevision.Text = "Firmware:";
			this.m_pLblFirmwareSoftware.Bounds = new Rectangle(0, 54, 70, 20);
			this.m_pLblFirmwareSoftware.Text = "Software:";
			this.m_pLblSerialNumber.Bounds = new Rectangle(0, 78, 70, 20);
			this.m_pLblSerialNumber.Text = "Serial No.:";
			this.m_pLblModelNumber_Text.Bounds = new Rectangle(72, 4, 110, 20);
			this.m_pLblFirmwareRevision_Text.Bounds = new Rectangle(72, 28, 110, 20);
			this.m_pLblFirmwareSoftware_Text.Bounds = new Rectangle(72, 52, 110, 20);
			this.m_pLblSerialNumber_Text.Bounds = new Rectangle(72, 76, 110, 20);
			this.m_pLblModelNumber_Text.ReadOnly = this.m_pLblFirmwareRevision_Text.ReadOnly
				= this.m_pLblFirmwareSoftware_Text.ReadOnly = this.m_pLblSerialNumber_Text.ReadOnly = true;
			#endregion

			#region Port settings
			this.m_pnlPortSettings = new Panel();
			this.m_sptPortSetting = new Splitter();
			this.m_pBtnPortSettingClose = new Button();
			this.m_lblPortNumber = new Label();
			this.m_lblBaudRate = new Label();
			this.m_lblParity = new Label();
			this.m_lblDataBit = new Label();
			this.m_lblStopBit = new Label();
			this.m_lblHandShaking = new Label();
			this.ID_PORTNUMBERCombo = new ComboBox();
			this.ID_BAUDRATECombo = new ComboBox();
			this.ID_PARITYCombo = new ComboBox();
			this.ID_DATABITSCombo = new ComboBox();
			this.ID_STOPBITSCombo = new ComboBox();
			this.ID_HANDSHAKINGCombo = new ComboBox();
			this.ID_RTSButton = new Button();
			this.m_pBtnConfigComm = new Button();
			this.m_pnlPortSettings.BorderStyle = BorderStyle.Fixed3D;
			this.m_pnlPortSettings.Dock = this.m_sptPortSetting.Dock = DockStyle.Right;
			this.m_pnlPortSettings.Width = 200;
			this.m_pnlPortSettings.Visible = this.m_sptPortSetting.Visible = false;
			this.m_pnlPortSettings.Controls.AddRange(new Control[] { this.m_pBtnPortSettingClose, this.m_lblPortNumber, this.ID_PORTNUMBERCombo,
				this.m_lblBaudRate, this.ID_BAUDRATECombo, this.m_lblParity, this.ID_PARITYCombo, this.m_lblDataBit, this.ID_DATABITSCombo,
				this.m_lblStopBit, this.ID_STOPBITSCombo, this.m_lblHandShaking, this.ID_HANDSHAKINGCombo, this.ID_RTSButton, this.m_pBtnConfigComm });
			this.m_pnlPortSettings.MouseDown += new MouseEventHandler(this.m_pnlPortSettings_MouseDown);
			this.m_pnlPortSettings.MouseMove += new MouseEventHandler(this.MoveDockBarOnMouseMove);
			this.m_pnlPortSettings.MouseUp += new MouseEventHandler(this.DockPanelOnMouseUp);
			this.m_pnlPortSettings.VisibleChanged += new EventHandler(this.m_pnlPortSettings_VisibleChanged);
			this.m_pBtnPortSettingClose.Bounds = new Rectangle(172, 0, 22, 22);
			this.m_pBtnPortSettingClose.Text = "x";
			this.m_pBtnPortSettingClose.Click += new EventHandler(this.PortSetting_Close);
			this.m_lblPortNumber.Location = new Point(6, 30);
			this.m_lblPortNumber.Text = "Port:";
			this.m_lblBaudRate.Location = new Point(6, 58);
			this.m_lblBaudRate.Text = "Baud rate:";
			this.m_lblParity.Location = new Point(6, 86);
			this.m_lblParity.Text = "Parity:";
			this.m_lblDataBit.Location = new Point(6, 114);
			this.m_lblDataBit.Text = "Data bits:";
			this.m_lblStopBit.Location = new Point(6, 142);
			this.m_lblStopBit.Text = "Stop bits:";
			this.m_lblHandShaking.Location = new Point(6, 170);
			this.m_lblHandShaking.Text = "Handshaking:";
			this.ID_PORTNUMBERCombo.Bounds = new Rectangle(108, 26, 86, 21);
			this.ID_BAUDRATECombo.Bounds = new Rectangle(108, 54, 86, 21);
			this.ID_PARITYCombo.Bounds = new Rectangle(108, 82, 86, 21);
			this.ID_DATABITSCombo.Bounds = new Rectangle(108, 110, 86, 21);
			this.ID_STOPBITSCombo.Bounds = new Rectangle(108, 138, 86, 21);
			this.ID_HANDSHAKINGCombo.Bounds = new Rectangle(108, 166, 86, 21);
			this.ID_PORTNUMBERCombo.DropDownStyle = this.ID_BAUDRATECombo.DropDownStyle = this.ID_PARITYCombo.DropDownStyle
				= this.ID_DATABITSCombo.DropDownStyle = this.ID_STOPBITSCombo.DropDownStyle = this.ID_HANDSHAKINGCombo.DropDownStyle
				= ComboBoxStyle.DropDownList;
			this.ID_PORTNUMBERCombo.DrawMode = DrawMode.OwnerDrawFixed;
			this.ID_BAUDRATECombo.Items.AddRange(new object[] { "300", "600", "1200", "2400", "4800", "9600", "19200", "38400", "57600", "115200" });
			this.ID_PARITYCombo.Items.AddRange(new object[] { "None", "Odd", "Even", "Mark", "Space" });
			this.ID_DATABITSCombo.Items.AddRange(new object[] { "7", "8" });
			this.ID_STOPBITSCombo.Items.AddRange(new object[] { "1", "2" });
			this.ID_HANDSHAKINGCombo.Items.AddRange(new object[] { "None", "XON/XOFF", "RTS/CTS" });
			this.ID_PORTNUMBERCombo.SelectedIndexChanged += new EventHandler(this.ID_PORTNUMBERCombo_SelectedIndexChanged);
			this.ID_PORTNUMBERCombo.DropDown += new EventHandler(this.ID_PORTNUMBERCombo_DropDown);
			this.ID_PORTNUMBERCombo.DropDownClosed += new EventHandler(this.ID_PORTNUMBERCombo_DropDownClosed);
			this.ID_PORTNUMBERCombo.MouseHover += new EventHandler(this.ID_PORTNUMBERCombo_MouseHover);
			this.ID_PORTNUMBERCombo.MouseLeave += new EventHandler(this.ID_PORTNUMBERCombo_MouseLeave);
			this.ID_PORTNUMBERCombo.DrawItem += new DrawItemEventHandler(this.ID_PORTNUMBERCombo_DrawItem);
			this.ID_PORTNUMBERCombo.Leave += new EventHandler(this.ID_PORTNUMBERCombo_Leave);
			this.ID_BAUDRATECombo.SelectedIndexChanged += new EventHandler(this.ID_BAUDRATECombo_SelectedIndexChanged);
			this.ID_PARITYCombo.SelectedIndexChanged += new EventHandler(this.ID_PARITYCombo_SelectedIndexChanged);
			this.ID_DATABITSCombo.SelectedIndexChanged += new EventHandler(this.ID_DATABITSCombo_SelectedIndexChanged);
			this.ID_STOPBITSCombo.SelectedIndexChanged += new EventHandler(this.ID_STOPBITSCombo_SelectedIndexChanged);
			this.ID_HANDSHAKINGCombo.SelectedIndexChanged += new EventHandler(this.ID_HANDSHAKINGCombo_SelectedIndexChanged);
			this.ID_RTSButton.Location = new Point(8, 200);
			this.ID_RTSButton.Text = "RTS";
			this.m_pBtnConfigComm.Location = new Point(108, 200);
			this.m_pBtnConfigComm.Text = "&Apply";
			this.m_pBtnConfigComm.Click += new EventHandler(this.m_pBtnConfigComm_Click);
			#endregion

			#region Image settings and actions
			this.m_pImageSettings = new Panel();
			this.m_pTbpImageSettings = new TabControl();
			this.m_pTbpSizeQuality = new TabPage("Size/Quality");
			this.m_pTbpCapture = new TabPage("Capture");
			this.m_pTbpEnable = new TabPage("Test");
			this.m_pTbpProcessing = new TabPage("Processing");
			this.m_pLblSelFileForm = new Label();
			this.m_pCmbFileFormat = new ComboBox();
			this.m_pLblImgQuality = new Label();
			this.m_pLblQualityPer = new Label();
			this.m_pBtnDecrease = new Button();
			this.m_pTbrImgQuality = new TrackBar();
			this.m_pBtnIncreament = new Button();
			this.m_pLblUncompressed = new Label();
			this.m_pLblCompressed = new Label();
			this.m_pLblRatio = new Label();
			this.m_pGrpImageType = new GroupBox();
			this.m_pOptBlackWhite = new RadioButton();
			this.m_pOptGrayScale = new RadioButton();
			this.m_pLblImageProfile = new Label();
			this.m_pCmbImageProfile = new ComboBox();
			this.m_pLblExposure = new Label();
			this.m_pLblExposureSec = new Label();
			this.m_pTbrExposure = new TrackBar();
			this.m_pLblGainName = new Label();
			this.m_pLblGain = new Label();
			this.m_pTbrGain = new TrackBar();
			this.m_pChkLedDuringCapture = new CheckBox();
			this.m_pGrpProcessEnableTest = new GroupBox();
			this.m_pChkHistogramst = new CheckBox();
			this.m_pChkGammCorrection = new CheckBox();
			this.m_pChkDocFilter = new CheckBox();
			this.m_pChkEdgeSharp = new CheckBox();
			this.m_pLblHistogramTest = new Label();
			this.m_pLblGammaTest = new Label();
			this.m_pLblDocTest = new Label();
			this.m_pLblEdgeTest = new Label();
			this.m_pLblCycle = new Label();
			this.m_pLblCycleSpeed = new Label();
			this.m_pTbrCycleSpeed = new TrackBar();
			this.m_pBtnPlay = new Button();
			this.m_pBtnPause = new Button();
			this.m_pBtnStop = new Button();
			this.m_pChkEdgeSharpeningEnabler = new CheckBox();
			this.m_pTxtEdgeSharpPer = new TextBox();
			this.m_pLblEdgeSharpPer = new Label();
			this.m_pTbrEdgeSharp = new TrackBar();
			this.m_pChkDocFilterEnabler = new CheckBox();
			this.m_pTxtDocFilterPer = new TextBox();
			this.m_pLblDocFilterPer = new Label();
			this.m_pTbrDocumentFilter = new TrackBar();
			this.m_pChkGammaCorrEnabler = new CheckBox();
			this.m_pTxtGammaCorrPer = new TextBox();
			this.m_pLblGammPer = new Label();
			this.m_pTbrGamma = new TrackBar();
			this.m_pChkHistogram = new CheckBox();
			this.m_pChkFlipImage = new CheckBox();
			this.m_pLblImgPath = new Label();
			this.m_pLblCropRect = new Label();
			this.m_pLblCropRectDisplay = new Label();
			this.m_pLblImagingMsg = new Label();
			this.m_pChkAutoFit = new CheckBox();
			this.m_pBtnRestoreDefault = new Button();
			this.m_pImageAction = new Panel();
			this.m_pBtnCaptureImage = new Button();
			this.m_pBtnCaptureProcess = new Button();
			this.m_pchkImgAutocrop = new CheckBox();
			this.m_pImageSettings.Dock = DockStyle.Right;
			this.m_pImageSettings.Width = 260;
			this.m_pImageSettings.Visible = false;
			this.m_pImageSettings.Controls.AddRange(new Control[] { this.m_pTbpImageSettings, this.m_pLblImgPath, this.m_pLblCropRect,
				this.m_pLblCropRectDisplay, this.m_pLblImagingMsg, this.m_pChkAutoFit, this.m_pBtnRestoreDefault });
			this.m_pTbpImageSettings.Bounds = new Rectangle(2, 2, 256, 330);
			this.m_pTbpImageSettings.TabPages.AddRange(new TabPage[] { this.m_pTbpSizeQuality, this.m_pTbpCapture, this.m_pTbpEnable, this.m_pTbpProcessing });
			this.m_pTbpSizeQuality.Controls.AddRange(new Control[] { this.m_pLblSelFileForm, this.m_pCmbFileFormat, this.m_pLblImgQuality,
				this.m_pLblQualityPer, this.m_pBtnDecrease, this.m_pTbrImgQuality, this.m_pBtnIncreament, this.m_pLblUncompressed,
				this.m_pLblCompressed, this.m_pLblRatio, this.m_pGrpImageType });
			this.m_pLblSelFileForm.Location = new Point(8, 12);
			this.m_pLblSelFileForm.Text = "File format:";
			this.m_pCmbFileFormat.Bounds = new Rectangle(110, 8, 130, 21);
			this.m_pCmbFileFormat.DropDownStyle = ComboBoxStyle.DropDownList;
			this.m_pCmbFileFormat.Items.AddRange(new object[] { "KIM", "TIFF binary", "TIFF group 4", "TIFF grayscale", "Unformatted binary",
				"Unformatted grayscale", "JPEG", "Outlined image", "BMP" });
			this.m_pCmbFileFormat.SelectedIndexChanged += new EventHandler(this.m_pCmbFileFormat_SelectedIndexChanged);
			this.m_pCmbFileFormat.SelectedIndex = (int)HTAG_IMAGE_FORMATS.HTAG_IMAGE_BMP;
			this.m_pLblImgQuality.Location = new Point(8, 44);
			this.m_pLblImgQuality.Text = "JPEG quality:";
			this.m_pLblQualityPer.Location = new Point(110, 44);
			this.m_pBtnDecrease.Bounds = new Rectangle(8, 70, 24, 23);
			this.m_pBtnDecrease.Text = "-";
			this.m_pBtnDecrease.Click += new EventHandler(this.m_pBtnDecrease_Click);
			this.m_pTbrImgQuality.Bounds = new Rectangle(36, 64, 168, 45);
			this.m_pTbrImgQuality.Maximum = 100;
			this.m_pTbrImgQuality.TickFrequency = 10;
			this.m_pTbrImgQuality.Scroll += new EventHandler(this.m_pTbrImgQuality_Scroll);
			this.m_pBtnIncreament.Bounds = new Rectangle(208, 70, 24, 23);
			this.m_pBtnIncreament.Text = "+";
			this.m_pBtnIncreament.Click += new EventHandler(this.m_pBtnIncreament_Click);
			this.m_pLblUncompressed.Bounds = new Rectangle(8, 116, 230, 20);
			this.m_pLblCompressed.Bounds = new Rectangle(8, 140, 230, 20);
			this.m_pLblRatio.Bounds = new Rectangle(8, 164, 230, 20);
			this.m_pGrpImageType.Bounds = new Rectangle(8, 192, 230, 72);
			this.m_pGrpImageType.Text = "Image type";
			this.m_pGrpImageType.Controls.AddRange(new Control[] { this.m_pOptBlackWhite, this.m_pOptGrayScale });
			this.m_pOptBlackWhite.Location = new Point(8, 18);
			this.m_pOptBlackWhite.Text = "Black && White";
			this.m_pOptGrayScale.Location = new Point(8, 42);
			this.m_pOptGrayScale.Text = "Gray scale";
			this.m_pTbpCapture.Controls.AddRange(new Control[] { this.m_pLblImageProfile, this.m_pCmbImageProfile, this.m_pLblExposure,
				this.m_pLblExposureSec, this.m_pTbrExposure, this.m_pLblGainName, this.m_pLblGain, this.m_pTbrGain, this.m_pChkLedDuringCapture });
			this.m_pLblImageProfile.Location = new Point(8, 12);
			this.m_pLblImageProfile.Text = "Image profile:";
			this.m_pCmbImageProfile.Bounds = new Rectangle(110, 8, 130, 21);
			this.m_pCmbImageProfile.DropDownStyle = ComboBoxStyle.DropDownList;
			this.m_pCmbImageProfile.Items.AddRange(new object[] { "Bright light", "Low light", "Manual", "Normal light" });
			this.m_pCmbImageProfile.SelectedIndexChanged += new EventHandler(this.CmbImageProfile_SelectedIndexChanged);
			this.m_pLblExposure.Location = new Point(8, 44);
			this.m_pLblExposure.Text = "Exposure:";
			this.m_pLblExposureSec.Location = new Point(110, 44);
			this.m_pTbrExposure.Bounds = new Rectangle(8, 64, 230, 45);
			this.m_pTbrExposure.Scroll += new EventHandler(this.m_pTbrExposure_Scroll);
			this.m_pLblGainName.Location = new Point(8, 112);
			this.m_pLblGainName.Text = "Gain:";
			this.m_pLblGain.Location = new Point(110, 112);
			this.m_pTbrGain.Bounds = new Rectangle(8, 132, 230, 45);
			this.m_pTbrGain.Minimum = 1;
			this.m_pTbrGain.Maximum = 4;
			this.m_pTbrGain.Scroll += new EventHandler(this.m_pTbrGain_Scroll);
			this.m_pChkLedDuringCapture.Bounds = new Rectangle(8, 184, 200, 24);
			this.m_pChkLedDuringCapture.Text = "LEDs on during capture";
			this.m_pTbpEnable.Controls.Add(this.m_pGrpProcessEnableTest);
			this.m_pGrpProcessEnableTest.Bounds = new Rectangle(4, 4, 236, 290);
			this.m_pGrpProcessEnableTest.Text = "Process test";
			this.m_pGrpProcessEnableTest.Controls.AddRange(new Control[] { this.m_pChkHistogramst, this.m_pLblHistogramTest,
				this.m_pChkGammCorrection, this.m_pLblGammaTest, this.m_pChkDocFilter, this.m_pLblDocTest, this.m_pChkEdgeSharp,
				this.m_pLblEdgeTest, this.m_pLblCycle, this.m_pLblCycleSpeed, this.m_pTbrCycleSpeed, this.m_pBtnPlay, this.m_pBtnPause, this.m_pBtnStop });
			this.m_pChkHistogramst.Location = new Point(8, 18);
			this.m_pChkHistogramst.Text = "Histogram";
			this.m_pChkHistogramst.CheckedChanged += new EventHandler(this.m_pChkHistogramst_CheckedChanged);
			this.m_pLblHistogramTest.Location = new Point(120, 22);
			this.m_pChkGammCorrection.Location = new Point(8, 42);
			this.m_pChkGammCorrection.Text = "Gamma";
			this.m_pChkGammCorrection.CheckedChanged += new EventHandler(this.m_pChkGammCorrection_CheckedChanged);
			this.m_pLblGammaTest.Location = new Point(120, 46);
			this.m_pChkDocFilter.Location = new Point(8, 66);
			this.m_pChkDocFilter.Text = "Document filter";
			this.m_pChkDocFilter.CheckedChanged += new EventHandler(this.m_pChkDocFilter_CheckedChanged);
			this.m_pLblDocTest.Location = new Point(120, 70);
			this.m_pChkEdgeSharp.Location = new Point(8, 90);
			this.m_pChkEdgeSharp.Text = "Edge sharpen";
			this.m_pChkEdgeSharp.CheckedChanged += new EventHandler(this.m_pChkEdgeSharp_CheckedChanged);
			this.m_pLblEdgeTest.Location = new Point(120, 94);
			this.m_pLblCycle.Location = new Point(8, 124);
			this.m_pLblCycle.Text = "Cycle speed:";
			this.m_pLblCycleSpeed.Location = new Point(120, 124);
			this.m_pTbrCycleSpeed.Bounds = new Rectangle(8, 144, 220, 45);
			this.m_pTbrCycleSpeed.Scroll += new EventHandler(this.m_pTbrCycleSpeed_Scroll);
			this.m_pBtnPlay.Bounds = new Rectangle(8, 196, 70, 23);
			this.m_pBtnPlay.Text = "Play";
			this.m_pBtnPlay.Click += new EventHandler(this.m_pBtnPlay_Click);
			this.m_pBtnPause.Bounds = new Rectangle(84, 196, 70, 23);
			this.m_pBtnPause.Text = "Pause";
			this.m_pBtnPause.Click += new EventHandler(this.m_pBtnPause_Click);
			this.m_pBtnStop.Bounds = new Rectangle(160, 196, 70, 23);
			this.m_pBtnStop.Text = "Stop";
			this.m_pBtnStop.Click += new EventHandler(this.m_pBtnStop_Click);
			this.m_pTbpProcessing.Controls.AddRange(new Control[] { this.m_pChkEdgeSharpeningEnabler, this.m_pTxtEdgeSharpPer,
				this.m_pLblEdgeSharpPer, this.m_pTbrEdgeSharp, this.m_pChkDocFilterEnabler, this.m_pTxtDocFilterPer, this.m_pLblDocFilterPer,
				this.m_pTbrDocumentFilter, this.m_pChkGammaCorrEnabler, this.m_pTxtGammaCorrPer, this.m_pLblGammPer, this.m_pTbrGamma,
				this.m_pChkHistogram, this.m_pChkFlipImage });
			this.m_pChkEdgeSharpeningEnabler.Bounds = new Rectangle(8, 8, 130, 24);
			this.m_pChkEdgeSharpeningEnabler.Text = "Edge sharpen";
			this.m_pChkEdgeSharpeningEnabler.CheckedChanged += new EventHandler(this.m_pChkEdgeSharpeningEnabler_CheckedChanged);
			this.m_pTxtEdgeSharpPer.Bounds = new Rectangle(150, 10, 50, 20);
			this.m_pTxtEdgeSharpPer.Leave += new EventHandler(this.m_pTxtProcessingPer_Leave);
			this.m_pLblEdgeSharpPer.Bounds = new Rectangle(204, 12, 36, 20);
			this.m_pTbrEdgeSharp.Bounds = new Rectangle(8, 34, 230, 45);
			this.m_pTbrEdgeSharp.Maximum = 23;
			this.m_pTbrEdgeSharp.Scroll += new EventHandler(this.m_pTbrEdgeSharp_Scroll);
			this.m_pChkDocFilterEnabler.Bounds = new Rectangle(8, 80, 130, 24);
			this.m_pChkDocFilterEnabler.Text = "Document filter";
			this.m_pChkDocFilterEnabler.CheckedChanged += new EventHandler(this.m_pChkDocFilterEnabler_CheckedChanged);
			this.m_pTxtDocFilterPer.Bounds = new Rectangle(150, 82, 50, 20);
			this.m_pTxtDocFilterPer.Leave += new EventHandler(this.m_pTxtProcessingPer_Leave);
			this.m_pLblDocFilterPer.Bounds = new Rectangle(204, 84, 36, 20);
			this.m_pTbrDocumentFilter.Bounds = new Rectangle(8, 106, 230, 45);
			this.m_pTbrDocumentFilter.Maximum = 17;
			this.m_pTbrDocumentFilter.Scroll += new EventHandler(this.m_pTbrDocumentFilter_Scroll);
			this.m_pChkGammaCorrEnabler.Bounds = new Rectangle(8, 152, 130, 24);
			this.m_pChkGammaCorrEnabler.Text = "Gamma";
			this.m_pChkGammaCorrEnabler.CheckedChanged += new EventHandler(this.m_pChkGammaCorrEnabler_CheckedChanged);
			this.m_pTxtGammaCorrPer.Bounds = new Rectangle(150, 154, 50, 20);
			this.m_pTxtGammaCorrPer.Leave += new EventHandler(this.m_pTxtProcessingPer_Leave);
			this.m_pLblGammPer.Bounds = new Rectangle(204, 156, 36, 20);
			this.m_pTbrGamma.Bounds = new Rectangle(8, 178, 230, 45);
			this.m_pTbrGamma.Maximum = 1000;
			this.m_pTbrGamma.TickFrequency = 100;
			this.m_pTbrGamma.Scroll += new EventHandler(this.m_pTbrGamma_Scroll);
			this.m_pChkHistogram.Location = new Point(8, 228);
			this.m_pChkHistogram.Text = "Histogram";
			this.m_pChkHistogram.CheckedChanged += new EventHandler(this.m_pChkHistogram_CheckedChanged);
			this.m_pChkFlipImage.Location = new Point(120, 228);
			this.m_pChkFlipImage.Text = "Flip image";
			this.m_pChkFlipImage.CheckedChanged += new EventHandler(this.m_pChkFlipImage_CheckedChanged);
			this.m_pLblImgPath.Bounds = new Rectangle(4, 336, 250, 20);
			this.m_pLblCropRect.Location = new Point(4, 360);
			this.m_pLblCropRect.Text = "Crop rectangle:";
			this.m_pLblCropRectDisplay.Bounds = new Rectangle(110, 360, 140, 20);
			this.m_pLblImagingMsg.Bounds = new Rectangle(4, 384, 250, 32);
			this.m_pLblImagingMsg.ForeColor = Color.Red;
			this.m_pLblImagingMsg.Text = "Connect a device with an imager to capture images.";
			this.m_pChkAutoFit.Location = new Point(4, 420);
			this.m_pChkAutoFit.Text = "Auto fit";
			this.m_pChkAutoFit.CheckedChanged += new EventHandler(this.m_pChkAutoFit_CheckedChanged);
			this.m_pBtnRestoreDefault.Bounds = new Rectangle(120, 420, 120, 23);
			this.m_pBtnRestoreDefault.Text = "Restore Defaults";
			this.m_pBtnRestoreDefault.Click += new EventHandler(this.m_pBtnRestoreDefault_Click);
			this.m_pImageAction.Dock = DockStyle.Bottom;
			this.m_pImageAction.Height = 40;
			this.m_pImageAction.Visible = false;
			this.m_pImageAction.Controls.AddRange(new Control[] { this.m_pBtnCaptureImage, this.m_pBtnCaptureProcess, this.m_pchkImgAutocrop });
			this.m_pBtnCaptureImage.Bounds = new Rectangle(8, 8, 110, 23);
			this.m_pBtnCaptureImage.Text = "Capture Image";
			this.m_pBtnCaptureImage.Click += new EventHandler(this.m_pBtnCaptureImage_Click);
			this.m_pBtnCaptureProcess.Bounds = new Rectangle(124, 8, 160, 23);
			this.m_pBtnCaptureProcess.Text = "Capture Processed Image";
			this.m_pBtnCaptureProcess.Click += new EventHandler(this.m_pBtnCaptureProcess_Click);
			this.m_pchkImgAutocrop.Location = new Point(296, 8);
			this.m_pchkImgAutocrop.Text = "Auto crop";
			this.m_pchkImgAutocrop.CheckedChanged += new EventHandler(this.m_pchkImgAutocrop_CheckedChanged);
			#endregion

			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(1016, 705);
			this.Controls.AddRange(new Control[] { this.m_CmbBxDeviceTable, this.m_sptPortSetting, this.m_pnlPortSettings, this.m_pImageAction,
				this.m_pImageSettings, this.m_sptLeftDisplay, this.m_pnlLeftDockBar, this.m_SBScn, this.m_TBScn });
			this.IsMdiContainer = true;
			this.Menu = this.m_mnuScnMenu;
			this.Name = "frmApplicationWindow";
			this.Text = "EZConfig";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.frmApplicationWindow_Closing);
			this.Closed += new EventHandler(this.frmApplicationWindow_Closed);
			this.MdiChildActivate += new EventHandler(this.frmApplicationWindow_MdiChildActivate);
			this.Activated += new EventHandler(this.frmApplicationWindow_Activated);
			this.Resize += new EventHandler(this.frmApplicationWindow_Resize);
			this.Load += new EventHandler(this.pnlDockBar_Resize);	// Mono scales the dock bar's controls after its Resize
			this.ResumeLayout(false);
		}
	}
}
