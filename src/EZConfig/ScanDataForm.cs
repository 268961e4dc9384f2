/*
 * An MDI child window that collects text from the device. Data arrives through AppendData, either
 * directly or through the parent's delegate to ShowDeviceData, optionally with a tag in front and
 * control characters shown as names. While active, it enables the parent's Save, Print and Edit
 * items and the toolbar buttons it finds by position at load. Its bounds go to the ScanData\Bounds
 * setting on deactivation and come back after the parent loads. Its context menu enables undo,
 * clipboard and selection items from the current state.
 */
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
	/// <summary>
	/// m_bScanDataTextFlag marks unsaved edits: SaveData clears it, and the context menu enables
	/// Undo only while it is set.
	/// </summary>
	public bool m_bScanDataTextFlag;
	/// <summary>
	/// OpenData sets this before loading, so the TextChanged the load causes is not counted as an
	/// edit; the handler then clears it.
	/// </summary>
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
	/// <summary>
	/// Flips on each click, so Undo and Redo alternate, starting with Undo.
	/// </summary>
	private bool m_UndoRedoFlag = false;
	/// <summary>names of the control characters 0..31, as the window shows them</summary>
	private static readonly string[] m_strarrControlNames = "NUL SOH STX ETX EOT ENQ ACK BEL BS HT LF VT FF CR SO SI DLE DC1 DC2 DC3 DC4 NAK SYN ETB CAN EM SUB ESC FS GS RS US".Split(' ');

	public ScanDataForm()
	{
		InitializeComponent();
		m_bIsScanDataWindow = true;
		m_nWidth = Width;
		m_nHeight = Height;
		// Captured once from the designed layout, so that button Top = Height - 8 - m_ndiff.
		// ScanDataForm_SizeChanged solves this for each new height to keep the buttons anchored to
		// the bottom.
		m_ndiff = Height - 8 - m_btnScanDataFonts.Top;
		// This is an assignment, not +=, so the most recently constructed window replaces any
		// earlier one as the target of the parent's device-data delegate.
		frmApplicationWindow.m_pDelegate = new frmApplicationWindow.RunOnSameThread(ShowDeviceData);
	}

	private void InitializeComponent()
	{
		this.m_Components = new System.ComponentModel.Container();
		this.m_rtbScanData = new RichTextBox();
		this.m_btnScanDataFonts = new Button();
		this.m_btnFontDefault = new Button();
		this.m_btnScanDataClear = new Button();
		this.m_chkScanDataCheckBox = new CheckBox();
		this.m_ChkEnableTags = new CheckBox();
		this.m_dlgFontScanData = new FontDialog();
		this.m_dlgSaveScanData = new SaveFileDialog();
		this.m_mnuUndo = new MenuItem("&Undo", new EventHandler(this.m_mnuUndo_Click));
		this.m_mnuSep1 = new MenuItem("-");
		this.m_mnuCut = new MenuItem("Cu&t", new EventHandler(this.m_mnuCut_Click));
		this.m_mnuCopy = new MenuItem("&Copy", new EventHandler(this.m_mnuCopy_Click));
		this.m_mnuPaste = new MenuItem("&Paste", new EventHandler(this.m_mnuPaste_Click));
		this.m_mnuSep2 = new MenuItem("-");
		this.m_mnuDelete = new MenuItem("&Delete", new EventHandler(this.m_mnuDelete_Click));
		this.m_mnuSelectAll = new MenuItem("Select &All", new EventHandler(this.m_mnuSelectAll_Click));
		this.m_mnuPopUp = new ContextMenu(new MenuItem[] { this.m_mnuUndo, this.m_mnuSep1, this.m_mnuCut, this.m_mnuCopy,
			this.m_mnuPaste, this.m_mnuSep2, this.m_mnuDelete, this.m_mnuSelectAll });
		this.m_mnuPopUp.Popup += new EventHandler(this.m_mnuPopUp_Popup);
		this.SuspendLayout();
		this.m_rtbScanData.Bounds = new Rectangle(4, 4, 612, 233);
		this.m_rtbScanData.ContextMenu = this.m_mnuPopUp;
		this.m_rtbScanData.TextChanged += new EventHandler(this.ScanDataRichEdit_TextChanged);
		this.m_rtbScanData.KeyPress += new KeyPressEventHandler(this.ScanDataRichEdit_KeyPress);
		this.m_btnScanDataFonts.Location = new Point(4, 258);
		this.m_btnScanDataFonts.Text = "&Fonts...";
		this.m_btnScanDataFonts.Click += new EventHandler(this.m_btnScanDataFonts_Click);
		this.m_btnFontDefault.Bounds = new Rectangle(84, 258, 90, 23);
		this.m_btnFontDefault.Text = "&Default Font";
		this.m_btnFontDefault.Click += new EventHandler(this.m_btnFontDefault_Click);
		this.m_btnScanDataClear.Location = new Point(180, 258);
		this.m_btnScanDataClear.Text = "C&lear";
		this.m_btnScanDataClear.Click += new EventHandler(this.ScanDataClear_Click);
		this.m_chkScanDataCheckBox.Bounds = new Rectangle(270, 258, 140, 24);
		this.m_chkScanDataCheckBox.Text = "&Control Characters";
		this.m_chkScanDataCheckBox.CheckedChanged += new EventHandler(this.m_chkScanDataCheckBox_CheckedChanged);
		this.m_ChkEnableTags.Bounds = new Rectangle(420, 258, 110, 24);
		this.m_ChkEnableTags.Text = "Enable &Tags";
		this.m_ChkEnableTags.CheckedChanged += new EventHandler(this.m_ChkEnableTags_CheckedChanged);
		this.m_dlgFontScanData.ShowColor = true;
		this.m_dlgSaveScanData.Filter = "Text files (*.txt)|*.txt|All files (*.*)|*.*";
		this.ClientSize = new Size(632, 290);
		this.Controls.AddRange(new Control[] { this.m_rtbScanData, this.m_btnScanDataFonts, this.m_btnFontDefault,
			this.m_btnScanDataClear, this.m_chkScanDataCheckBox, this.m_ChkEnableTags });
		this.StartPosition = FormStartPosition.Manual;
		this.Text = "Scan Data";
		this.Load += new EventHandler(this.ScanDataForm_Load);
		this.Activated += new EventHandler(this.ScanDataForm_Activated);
		this.Deactivate += new EventHandler(this.ScanDataForm_Deactivate);
		// Mono raises neither for a window that a click activates: the focus of its controls tells
		foreach (Control pControl in this.Controls)
		{
			pControl.GotFocus += new EventHandler(this.ScanDataForm_Activated);
			pControl.LostFocus += new EventHandler(this.ScanDataControl_LostFocus);
		}
		this.SizeChanged += new EventHandler(this.ScanDataForm_SizeChanged);
		this.EnabledChanged += new EventHandler(this.ScanDataForm_EnabledChanged);
		this.ResumeLayout(false);
	}

	/// <summary>
	/// Finds the parent's menu items and toolbar buttons this window drives and takes the size
	/// it was last left at.
	/// </summary>
	private void ScanDataForm_Load(object f_pSender, System.EventArgs f_pE)
	{
		// Relies on the parent's menu order. File items 1, 2, 8, 9 and 10 are Save, Save As, Print
		// Setup, Print Preview and Print, and Edit items 0 to 2 are Cut, Copy and Paste. Toolbar
		// buttons 1, 2, 4 and 5 are Save, Print, Zoom In and Zoom Out. EnableOrDisable and
		// OnMainWndEditItem use these fields, so they need this handler to have run.
		m_micItems = MdiParent.Menu.MenuItems;
		MenuItemCollection l_pFile = m_micItems[0].MenuItems, l_pEdit = m_micItems[1].MenuItems;
		m_mnuSave = l_pFile[1];
		m_mnuSaveAs = l_pFile[2];
		m_mnuPrintSetup = l_pFile[8];
		m_mnuprintPriview = l_pFile[9];
		m_mnuPrint = l_pFile[10];
		m_mnuMainWndCut = l_pEdit[0];
		m_mnuMainWndCopy = l_pEdit[1];
		m_mnuMainWndPaste = l_pEdit[2];
		m_TBCollection = ((frmApplicationWindow)MdiParent).ToolBarHandel.Buttons;
		m_btnTBSave = m_TBCollection[1];
		m_btnTBPrint = m_TBCollection[2];
		m_btnTBZoomIn = m_TBCollection[4];
		m_btnTBZoomOut = m_TBCollection[5];
		// the parent loads after its first children and scales them then: the size is taken after that
		MdiParent.Load += new EventHandler(RestoreScanWindowDimensions);
	}

	private void RestoreScanWindowDimensions(object f_pSender, System.EventArgs f_pE)
	{
		// Bounds are applied only when the setting splits into exactly four parts, read as left,
		// top, width and height, as SaveScanWindowDimensions writes them. An empty value splits
		// into one part and is skipped, and a non-numeric part makes int.Parse throw.
		string[] l_strarrBounds = CApplicationSettings.ReadSetting(@"ScanData\Bounds", "").Split(',');
		if (l_strarrBounds.Length == 4)
		{
			Bounds = new Rectangle(int.Parse(l_strarrBounds[0]), int.Parse(l_strarrBounds[1]), int.Parse(l_strarrBounds[2]), int.Parse(l_strarrBounds[3]));
		}
	}

	private void SaveScanWindowDimensions()
	{
		CApplicationSettings.WriteSetting(@"ScanData\Bounds", Left + "," + Top + "," + Width + "," + Height);
	}

	/// <summary>
	/// Shows what the device sent on its own (frmApplicationWindow.m_pStrDeviceData).
	/// </summary>
	private void ShowDeviceData()
	{
		AppendData(GetStringLiteral("IDS_TAG_DATA"), frmApplicationWindow.m_pStrDeviceData);
	}

	/// <summary>
	/// Appends data at the end of the text: led by its tag when tags are enabled, with its control
	/// characters shown when they are to be seen.
	/// </summary>
	public void AppendData(string f_strTag, string f_strData)
	{
		// Example: with tags on and control characters shown, tag T and data "12\r" become "[T]
		// 12<CR>". The tag passes through the expansion too.
		if (m_bEnableTags)
			f_strData = "[" + f_strTag + "] " + f_strData;
		m_rtbScanData.AppendText(m_chkScanDataCheckBox.Checked ? ExpandControlChars(f_strData) : f_strData);
	}

	/// <summary>
	/// Writes each control character but the line feed by its name in angle brackets, e.g. &lt;CR&gt;.
	/// </summary>
	internal static string ExpandControlChars(string f_strText)
	{
		System.Text.StringBuilder l_strText = new System.Text.StringBuilder();
		// Each character below space indexes the 32 names directly, e.g. '\r' (13) becomes <CR>.
		// Line feed is kept so lines still break, and characters from space upward pass through
		// unchanged.
		foreach (char c in f_strText)
		{
			if (c < ' ' && c != '\n')
				l_strText.Append('<').Append(m_strarrControlNames[c]).Append('>');
			else
				l_strText.Append(c);
		}
		return l_strText.ToString();
	}

	/// <summary>
	/// The reverse of ExpandControlChars.
	/// </summary>
	internal static string CollapseControlChars(string f_strText)
	{
		// Replaces each <NAME> with the character at that name's index; the closing bracket keeps
		// <SO> from matching inside <SOH>. Any such bracketed name in the text becomes a control
		// character, wherever it came from.
		for (int i = 0; i < m_strarrControlNames.Length; i++)
			f_strText = f_strText.Replace("<" + m_strarrControlNames[i] + ">", ((char)i).ToString());
		return f_strText;
	}

	private void ExPandControlCharsSet()
	{
		// Rewrites the whole text, which raises TextChanged and so marks the text as edited.
		// SaveData writes the text as shown, so a file saved while the box is checked holds the
		// names, not the characters.
		m_rtbScanData.Text = m_chkScanDataCheckBox.Checked ? ExpandControlChars(m_rtbScanData.Text) : CollapseControlChars(m_rtbScanData.Text);
	}

	private void m_ChkEnableTags_CheckedChanged(object sender, System.EventArgs e)
	{
		m_bEnableTags = m_ChkEnableTags.Checked;
	}

	private void m_btnScanDataFonts_Click(object sender, System.EventArgs e)
	{
		// The dialog opens on the current font and colour; cancelling changes nothing.
		m_dlgFontScanData.Font = m_rtbScanData.Font;
		m_dlgFontScanData.Color = m_rtbScanData.ForeColor;
		if (m_dlgFontScanData.ShowDialog() == DialogResult.OK)
		{
			m_rtbScanData.Font = m_fntChildFont = m_dlgFontScanData.Font;
			m_rtbScanData.ForeColor = m_dlgFontScanData.Color;
			m_bFontSelected = m_bColorApplied = true;
		}
	}

	private void m_btnFontDefault_Click(object sender, System.EventArgs e)
	{
		m_rtbScanData.Font = Font;
		m_rtbScanData.ForeColor = SystemColors.WindowText;
		m_bFontSelected = m_bColorApplied = false;
	}

	/// <summary>
	/// Reads a text file into the window.
	/// </summary>
	public void OpenData()
	{
		OpenFileDialog l_dlgOpen = new OpenFileDialog();
		// Uses the save dialog's filter, so opening and saving offer the same file types.
		l_dlgOpen.Filter = m_dlgSaveScanData.Filter;
		if (l_dlgOpen.ShowDialog() == DialogResult.OK)
		{
			m_bSaveDataFlag = true;
			m_rtbScanData.Text = System.IO.File.ReadAllText(l_dlgOpen.FileName);
			m_strFilePath = l_dlgOpen.FileName;
		}
	}

	/// <summary>
	/// Writes the text to its file; asks for the file first when f_bAskName is true or it has none.
	/// </summary>
	public void SaveData(bool f_bAskName)
	{
		// A cancelled dialog returns without writing and leaves m_strFilePath unchanged. Once a
		// path is set, by an earlier save or by OpenData, a plain save reuses it.
		if (f_bAskName || m_strFilePath == null)
		{
			if (m_dlgSaveScanData.ShowDialog() != DialogResult.OK)
				return;
			m_strFilePath = m_dlgSaveScanData.FileName;
		}
		System.IO.File.WriteAllText(m_strFilePath, m_rtbScanData.Text);
		m_bScanDataTextFlag = false;
	}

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
	

	/// <summary>
	/// Only the height is compared with m_nHeight, the last height seen. The button row goes to
	/// Height - m_ndiff - 8, and the text box height becomes Height - m_ndiff - 10 - button height.
	/// Example: with m_ndiff 30 and a new height of 400, the row moves to y 362 and the box becomes
	/// 360 minus the button height tall. A change in width alone reassigns the same positions and
	/// only resizes the box's width.
	/// </summary>
	private void ScanDataForm_SizeChanged(object f_pSender, System.EventArgs f_pE)
	{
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
		// The main window's items are switched off only when Module1.g_bScanModule is set. The
		// bounds are saved on every deactivation, so the setting follows the latest size.
		if(Module1.g_bScanModule)
		{
			EnableOrDisable(false);
		}
		SaveScanWindowDimensions();
	}

	private void ScanDataControl_LostFocus(object f_pSender, System.EventArgs f_pE)
	{
		// Focus moving between this window's own controls leaves it the active child, so only a
		// move to another child counts as deactivation.
		if(MdiParent.ActiveMdiChild != this)
		{
			ScanDataForm_Deactivate(f_pSender, f_pE);
		}
	}

	/// <summary>
	/// A closing dialog enables the windows again and, under Mono, leaves the focus with none of
	/// them: while this window is the active one, it and the control that had the focus take it
	/// back once the dialog is gone.
	/// </summary>
	private void ScanDataForm_EnabledChanged(object f_pSender, System.EventArgs f_pE)
	{
		if(Enabled && MdiParent.ActiveMdiChild == this && ActiveControl != null)
		{
			BeginInvoke(new MethodInvoker(delegate { Activate(); ActiveControl.Focus(); }));
		}
	}

	/// <summary>
	/// Recomputed at every opening: Paste needs text on the clipboard, Cut, Copy and Delete need a
	/// selection, Select All needs any text, and Undo needs the unsaved-edit flag.
	/// </summary>
	private void m_mnuPopUp_Popup(object sender, System.EventArgs e)
	{
		//pastepart
		if( Clipboard.ContainsData( DataFormats.Text ) )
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
		// Passing true keeps the data on the clipboard after the application exits.
		Clipboard.SetDataObject(m_DataObj, true);
	}

	private void m_mnuPaste_Click(object sender, System.EventArgs e)
	{
		if( Clipboard.ContainsData( DataFormats.Text ) )
		{
			
			Object l_pClipData = Clipboard.GetDataObject().GetData( DataFormats.Text );
			if(l_pClipData != null)
			{
				m_rtbScanData.SelectedText = l_pClipData.ToString();
			}
		}
	}

	private void m_mnuCut_Click(object sender, System.EventArgs e)
	{
		m_mnuCopy_Click(sender, e);
		m_rtbScanData.SelectedText = "";
	}

	/// <summary>
	/// The main window's Edit > Cut, Copy, Paste and Clear All (known by their text), done as this
	/// window's own menu and Clear button do.
	/// </summary>
	public void OnMainWndEditItem(string f_strItem)
	{
		// Matches the parent's current item texts; any text that matches none of the three clears
		// the whole window.
		if(f_strItem == m_mnuMainWndCut.Text)
			m_mnuCut_Click(this, EventArgs.Empty);
		else if(f_strItem == m_mnuMainWndCopy.Text)
			m_mnuCopy_Click(this, EventArgs.Empty);
		else if(f_strItem == m_mnuMainWndPaste.Text)
			m_mnuPaste_Click(this, EventArgs.Empty);
		else
			ScanDataClear_Click(this, EventArgs.Empty);
	}

	private void m_mnuDelete_Click(object sender, System.EventArgs e)
	{
		m_rtbScanData.SelectedText = "";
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
		// The constructor sets m_bIsScanDataWindow true, so this line is skipped unless that field
		// is changed.
		if(!m_bIsScanDataWindow)
			m_NewWndMenuItem.Checked = f_enable;


		//Save
		m_mnuSave.Enabled = f_enable;
		m_mnuSaveAs.Enabled = f_enable;
		m_mnuPrintSetup.Enabled = f_enable;
		m_mnuprintPriview.Enabled = f_enable;
		m_mnuPrint.Enabled = f_enable;
		
		//Editem
		MenuItem l_mnuEdit = m_micItems[1];
		m_mnuSubitems = l_mnuEdit;
		MenuItem.MenuItemCollection l_mnuEDTItem = l_mnuEdit.MenuItems;
		m_mnuSubitemsList = l_mnuEDTItem;
		// Edit item 0 is made visible on every call, and item 3 follows f_enable.
		l_mnuEDTItem[0].Visible = true;
		l_mnuEDTItem[3].Visible = f_enable;
		
		m_mnuMainWndCut.Enabled = f_enable;
		m_mnuMainWndCopy.Enabled = f_enable;
		m_mnuMainWndPaste.Enabled = f_enable;

		MenuItem l_mnuView = m_micItems[2];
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
