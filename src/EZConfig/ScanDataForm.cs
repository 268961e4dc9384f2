using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using MenuItemCollection = System.Windows.Forms.Menu.MenuItemCollection;
using System.Windows.Forms;
using XtendedMenu;

namespace EZConfig
{
public partial class ScanDataForm : System.Windows.Forms.Form
{
	public CheckBox m_chkScanDataCheckBox;
	public bool m_bIsScanDataWindow;
	public bool m_bEnableTags;
	public bool m_bColorApplied;
	public bool m_bFontSelected;
	public RichTextBox m_rtbScanData;
	public Font m_fntChildFont;
	public bool m_bScanDataTextFlag;
	public bool m_bSaveDataFlag;
	public bool m_bScanDataFlag;

	public MenuItem m_mnuTemp;
	public string m_strFileName, m_strFilePath;
	public int m_nWidth, m_nHeight;
	public XtendedMenuItem m_NewWndMenuItem;
	public string m_FontName;
	public float m_FontSize;
	public int m_FontStyle;
	
	public long m_FrontColor;
	public int m_ndiff;
	public string m_strSentCommand_Scandata;
	public bool m_bstrSentCommand_ScanData_Status;
	HelpProvider m_pSDWHelpProvider;
	private System.Windows.Forms.Button m_btnScanDataFonts;
	private System.Windows.Forms.Button m_btnScanDataClear;
	public CheckBox m_ChkEnableTags;
	private FontDialog m_dlgFontScanData;
	private SaveFileDialog m_dlgSaveScanData;
	

	private MenuItemCollection m_micItems;
	// MEMBER VARIABLES
	private System.ComponentModel.Container m_Components;
	private Button m_btnFontDefault;
	
	Control.ControlCollection m_CtrlCollection;
	ToolBar	m_ToolBar;
	ToolBar.ToolBarButtonCollection m_TBCollection;
	
	private ContextMenu m_mnuPopUp ;
	private MenuItem m_mnuUndo ;
	private MenuItem m_mnuSep1;
	private MenuItem m_mnuCut ;
	private MenuItem m_mnuCopy ;
	private MenuItem m_mnuPaste ;
	private MenuItem m_mnuSep2;
	private MenuItem m_mnuDelete ;
	private MenuItem m_mnuSelectAll ;
	private MenuItem m_mnuSave ;
	private MenuItem m_mnuSaveAs ;
	private MenuItem m_mnuPrintSetup ;
	private MenuItem m_mnuprintPriview ;
	private MenuItem m_mnuPrint ;
	private MenuItem m_mnuFileSubItems ;
	private MenuItem m_mnuMainWndCut;
	private MenuItem m_mnuMainWndCopy ;
	private MenuItem m_mnuMainWndPaste ;
	private MenuItem m_mnuEditSubItems ;
	private ToolBarButton m_btnTBZoomIn ;
	private ToolBarButton m_btnTBZoomOut ;
	private ToolBarButton m_btnTBZoomSEP ;
	
	private ToolBarButton m_btnTBSave ;
	private ToolBarButton m_btnTBPrint ;
	
	DataObject m_DataObj;

	private MenuItem m_mnuSubitems;
	private MenuItemCollection m_mnuSubitemsList;

	private MenuItem m_mnuViewitems;
	private MenuItemCollection m_mnuViewitemsList;

	private MenuItem m_mnuWindowItems;
	private MenuItemCollection m_mnuWindowItemsList;

	private MenuItem m_mnuDeviceSubItems;
	private MenuItem m_mnuImageToSerialPort;
	private MenuItem m_mnuImageShiping;
	public static int SearchIndex = 0;
	private bool m_UndoRedoFlag = false;

	protected override void Dispose( bool disposing)
	{
		if( disposing)
		{
			if(m_Components != null)
				m_Components.Dispose();
		}
		base.Dispose( disposing );
	}
	
	private void ScanDataForm_Activated(object f_pSender, System.EventArgs f_pE)
	{
		EnableOrDisable(true);
	}

	private void ScanDataClear_Click(object f_pSender, System.EventArgs f_pE)
	{
		m_rtbScanData.Clear();
	}

	
	private void ScanDataRichEdit_TextChanged(object f_pSender, System.EventArgs f_pE)
	{
		if(m_bSaveDataFlag == true)
		{
			m_bScanDataTextFlag = false;
			m_bSaveDataFlag = false;
		}
		else
		{
			m_bScanDataTextFlag = true;
		}
			
	}
		
	private void My_Click(object f_pSender, System.EventArgs f_pE)
	{	
		Activate();
	}
	

	private void ScanDataForm_SizeChanged(object f_pSender, System.EventArgs f_pE)
	{
		int l_nButtonHeight = m_btnScanDataFonts.Height;
		Point l_pClearButtonLocation = new Point();
		Point l_pFontButtonLocation = new Point();
		Point l_pCheckBoxLocation = new Point();
		Point l_pEnableTagsCheckBoxLocation = new Point();
		Point l_pBtnFontDefaultLocation = new Point();

		l_pFontButtonLocation = m_btnScanDataFonts.Location;
		l_pClearButtonLocation = m_btnScanDataClear.Location;
		l_pCheckBoxLocation = m_chkScanDataCheckBox.Location;
		l_pEnableTagsCheckBoxLocation = m_ChkEnableTags.Location;
		l_pBtnFontDefaultLocation = m_btnFontDefault.Location;

		int l_nNewHeight;
		int l_nPrevHeight;
		
		if(m_nHeight < this.Height)
		{
			l_nNewHeight = this.Height;
			m_nHeight = l_nNewHeight;

			l_pFontButtonLocation.Y = l_nNewHeight - m_ndiff - 8;
			l_pClearButtonLocation.Y = -8 -m_ndiff + m_nHeight;
			l_pCheckBoxLocation.Y = -8 -m_ndiff + m_nHeight;
			l_pEnableTagsCheckBoxLocation.Y = -8 -m_ndiff + m_nHeight;
			l_pBtnFontDefaultLocation.Y = -8 -m_ndiff + m_nHeight;
			m_rtbScanData.Height = -10 -m_ndiff - m_btnScanDataFonts.Height + m_nHeight;
		}
		else if(m_nHeight > this.Height)
		{
			l_nPrevHeight = this.Height;
			m_nHeight = l_nPrevHeight;

			l_pFontButtonLocation.Y = l_nPrevHeight - m_ndiff - 8;
			l_pClearButtonLocation.Y = -8 -m_ndiff + m_nHeight;
			l_pCheckBoxLocation.Y = -8 -m_ndiff + m_nHeight;
			l_pEnableTagsCheckBoxLocation.Y = -8 -m_ndiff + m_nHeight;
			l_pBtnFontDefaultLocation.Y = -8 -m_ndiff + m_nHeight;
			m_rtbScanData.Height = -10 -m_ndiff - m_btnScanDataFonts.Height + m_nHeight;
		}

		m_btnScanDataFonts.Location = l_pFontButtonLocation ;
		m_btnScanDataClear.Location = l_pClearButtonLocation;
		m_chkScanDataCheckBox.Location = l_pCheckBoxLocation;
		m_ChkEnableTags.Location = l_pEnableTagsCheckBoxLocation;
		m_btnFontDefault.Location = l_pBtnFontDefaultLocation;
		m_rtbScanData.Width = this.Width - 20;
	}

	private void ScanDataRichEdit_KeyPress(object f_pSender, System.Windows.Forms.KeyPressEventArgs f_pE)
	{
		if(m_bSaveDataFlag == true)
		{
			m_bScanDataTextFlag = false;
			m_bSaveDataFlag = false;
		}
		else
		{
			m_bScanDataTextFlag = true;
		}
	}

	private void ScanDataForm_Deactivate(object f_pSender, System.EventArgs f_pE)
	{
		if(Module1.g_bScanModule)
		{
			EnableOrDisable(false);
		}
		SaveScanWindowDimensions();
	}

	private void m_mnuPopUp_Popup(object sender, System.EventArgs e)
	{
		//pastepart
		if( Clipboard.GetDataObject().GetDataPresent( DataFormats.Text ) )
		{
			m_mnuPaste.Enabled = true;
		}
		else
		{
			m_mnuPaste.Enabled = false;
		}
		//cut/copy/delete
		if(m_rtbScanData.SelectedText.Length == 0)
		{
			m_mnuCut.Enabled = false;
			m_mnuCopy.Enabled = false;
			m_mnuDelete.Enabled = false;
		}
		else
		{
			m_mnuCut.Enabled = true;
			m_mnuCopy.Enabled = true;
			m_mnuDelete.Enabled = true;
		}
		if(m_rtbScanData.Text.Length == 0)
		{
			m_mnuSelectAll.Enabled= false;
		}
		else
		{
			m_mnuSelectAll.Enabled = true;
		}
		if(m_bScanDataTextFlag == false)
		{
			m_mnuUndo.Enabled = false;
		}
		else
		{
			m_mnuUndo.Enabled = true;
		}
	}

	private void m_mnuUndo_Click(object sender, System.EventArgs e)
	{
		
		if(m_UndoRedoFlag == false)
		{
			m_rtbScanData.Undo();
			m_UndoRedoFlag = true;
		}
		else
		{
			m_rtbScanData.Redo();
			m_UndoRedoFlag = false;
		}
		
	}
	private void m_mnuCopy_Click(object sender, System.EventArgs e)
	{
		m_DataObj = new DataObject();
		m_DataObj.SetData(DataFormats.Text, m_rtbScanData.SelectedText);
		Clipboard.SetDataObject(m_DataObj, true);
	}

	private void m_mnuPaste_Click(object sender, System.EventArgs e)
	{
		if( Clipboard.GetDataObject().GetDataPresent( DataFormats.Text ) )
		{
			
			Object l_pClipData = Clipboard.GetDataObject().GetData( DataFormats.Text );
			if(l_pClipData != null)
			{
				m_rtbScanData.SelectedText = l_pClipData.ToString();
			}
		}
	}

	private void m_mnuDelete_Click(object sender, System.EventArgs e)
	{
		m_rtbScanData.Clear();
	}

	private void m_mnuSelectAll_Click(object sender, System.EventArgs e)
	{
		m_rtbScanData.SelectAll();
	}
	
	public void m_chkScanDataCheckBox_CheckedChanged(object sender, System.EventArgs e)
	{
		ExPandControlCharsSet();	
	}

	public void EnableOrDisable(bool f_enable)
	{
		if(!m_bIsScanDataWindow)
			m_NewWndMenuItem.Checked = f_enable;


		//Save
		MenuItem l_mnuFile = (MenuItem)m_micItems[0];

		m_mnuSave.Enabled = f_enable;
		m_mnuSaveAs.Enabled = f_enable;
		m_mnuPrintSetup.Enabled = f_enable;
		m_mnuprintPriview.Enabled = f_enable;
		m_mnuPrint.Enabled = f_enable;
		
		//Editem
		MenuItem l_mnuEdit = (MenuItem)m_micItems[1];
		m_mnuSubitems = l_mnuEdit;
		MenuItem.MenuItemCollection l_mnuEDTItem = l_mnuEdit.MenuItems;
		m_mnuSubitemsList = l_mnuEDTItem;
		l_mnuEDTItem[0].Visible = true;
		l_mnuEDTItem[3].Visible = f_enable;
		
		m_mnuMainWndCut.Enabled = f_enable;
		m_mnuMainWndCopy.Enabled = f_enable;
		m_mnuMainWndPaste.Enabled = f_enable;

		MenuItem l_mnuView = (MenuItem)m_micItems[2];
		m_mnuViewitems = l_mnuView;
		MenuItem.MenuItemCollection l_mnuViewItem = l_mnuView.MenuItems;
		m_mnuViewitemsList = l_mnuViewItem;

		m_btnTBSave.Enabled = f_enable;	//Save for Toolbar
		m_btnTBPrint.Enabled = f_enable;	//Print Odf for Toolbar
		
		//Zoon In and Zoom Out
		m_btnTBZoomIn.Enabled = false;	//ZoomIn Button on Toolbar is disabled by default
		m_btnTBZoomOut.Enabled = false;	//ZoomOut Button on Toolbar is disabled by default
		l_mnuViewItem[8].Enabled = false; // View-> ShowScanData is disabled
		l_mnuViewItem[9].Enabled = false; // View-> RspWnd is disabled
	}
		
	private string GetStringLiteral(string f_pStrLiteralId) 
	{
		return  CApplicationSettings.GetStringLiteral(f_pStrLiteralId);
	}
	
}
}
