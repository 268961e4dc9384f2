/*
 * Lets the user pick a firmware file and then confirm it after seeing what its header declares.
 * SelectFile runs a standard open dialog and stores the chosen folder in the FirmwareFolder
 * setting. It then reads the header through Intel.ReadHeader, parses it with EZConfig.DeviceName,
 * fills four read-only boxes and shows this form modally, so Open or Cancel decides the result.
 * The static VX methods pass window, dialog and font calls on to their Module1 counterparts.
 */
using System.Drawing;
using System.IO;
using System.Windows.Forms;

/// <summary>
/// Chooses a firmware file: an open dialog in the folder used last, then what the chosen file says
/// about itself (product, revision, date, description), for the user to take the file or not.
/// </summary>
public class COpenFirmWareFileDialog : Form
{
	private uint m_lastDialogHandle = 0;
	System.Text.StringBuilder m_cfilenameBuild = new System.Text.StringBuilder(255);
	public string m_cfilename;
	public string m_pfilename;
	bool m_flag = true;
	private Label m_lbProduct;
	private Label m_lbRevision;
	private Label m_lbDate;
	private Label m_lbFileDescription;
	private TextBox m_tbFileDescrition;
	private TextBox m_tbProduct;
	private TextBox m_tbRevision;
	private TextBox m_tbdate;
	/// <summary>
	/// Set by the constructor that takes a flag; the constructor without arguments sets it to
	/// false.
	/// </summary>
	private bool m_bIsFromConfigure;
	private string GetStringLiteral(string f_pStrLiteralId)
	{
		return EZConfig.CApplicationSettings.GetStringLiteral(f_pStrLiteralId);
	}
	
	
	//Constructor
	public COpenFirmWareFileDialog( bool f_bIsFromConfigure)
	{
		m_bIsFromConfigure = f_bIsFromConfigure;
		InitializeComponent();
	}
    public COpenFirmWareFileDialog()
    {
		
		m_bIsFromConfigure = false;
		InitializeComponent();
    }

	/// <summary>
	/// Builds the layout in code: labels sit at x 8 and boxes at x 112, on rows 28 pixels apart.
	/// The buttons' DialogResult values, together with AcceptButton and CancelButton, let Enter and
	/// Escape close the modal form with OK or Cancel. That result is what the final ShowDialog in
	/// SelectFile returns.
	/// </summary>
	private void InitializeComponent()
	{
		Button pOpen = new Button();
		Button pCancel = new Button();
		m_lbProduct = new Label();
		m_lbRevision = new Label();
		m_lbDate = new Label();
		m_lbFileDescription = new Label();
		m_tbProduct = new TextBox();
		m_tbRevision = new TextBox();
		m_tbdate = new TextBox();
		m_tbFileDescrition = new TextBox();
		m_lbProduct.Bounds = new Rectangle(8, 11, 100, 20);
		m_lbProduct.Text = "Product:";
		m_lbRevision.Bounds = new Rectangle(8, 39, 100, 20);
		m_lbRevision.Text = "Revision:";
		m_lbDate.Bounds = new Rectangle(8, 67, 100, 20);
		m_lbDate.Text = "Date:";
		m_lbFileDescription.Bounds = new Rectangle(8, 95, 100, 20);
		m_lbFileDescription.Text = "File Description:";
		m_tbProduct.Bounds = new Rectangle(112, 8, 272, 20);
		m_tbRevision.Bounds = new Rectangle(112, 36, 272, 20);
		m_tbdate.Bounds = new Rectangle(112, 64, 272, 20);
		m_tbFileDescrition.Bounds = new Rectangle(112, 92, 272, 20);
		m_tbProduct.ReadOnly = m_tbRevision.ReadOnly = m_tbdate.ReadOnly = m_tbFileDescrition.ReadOnly = true;
		pOpen.Bounds = new Rectangle(228, 124, 75, 24);
		pOpen.Text = "&Open";
		pOpen.DialogResult = DialogResult.OK;
		pCancel.Bounds = new Rectangle(309, 124, 75, 24);
		pCancel.Text = "Cancel";
		pCancel.DialogResult = DialogResult.Cancel;
		AcceptButton = pOpen;
		CancelButton = pCancel;
		ClientSize = new Size(392, 156);
		Controls.AddRange(new Control[] { m_lbProduct, m_lbRevision, m_lbDate, m_lbFileDescription, m_tbProduct, m_tbRevision,
			m_tbdate, m_tbFileDescrition, pOpen, pCancel });
		FormBorderStyle = FormBorderStyle.FixedDialog;
		MaximizeBox = false;
		MinimizeBox = false;
		ShowInTaskbar = false;
		StartPosition = FormStartPosition.CenterParent;
	}

	/// <summary>
	/// Shows the open dialog in the folder used last, then what the chosen file says about itself.
	/// </summary>
	/// <returns>true when the user takes the file; m_cfilename is its path, m_pfilename its name</returns>
	public bool SelectFile(IWin32Window f_pOwner)
	{
		OpenFileDialog pOpen = new OpenFileDialog();
		pOpen.Filter = GetStringLiteral("IDS_FIRMWARE_FILES");
		pOpen.InitialDirectory = EZConfig.CApplicationSettings.ReadSetting("FirmwareFolder");
		bool bChosen = pOpen.ShowDialog(f_pOwner) == DialogResult.OK;
		// The path is stored before the choice is checked, so m_cfilename is overwritten even when
		// the open dialog is cancelled. m_pfilename changes only when a file is chosen.
		m_cfilename = pOpen.FileName;
		pOpen.Dispose();
		if (!bChosen)
			return false;
		m_pfilename = Path.GetFileName(m_cfilename);
		// The folder is saved before the header is read, so the next call starts in this folder
		// even if reading or parsing the header throws.
		EZConfig.CApplicationSettings.WriteSetting("FirmwareFolder", Path.GetDirectoryName(m_cfilename));
		string strHeader = Intel.ReadHeader(m_cfilename);
		EZConfig.DeviceName pName = new EZConfig.DeviceName(ref strHeader);
		m_tbProduct.Text = pName.GetProductName();
		m_tbRevision.Text = pName.GetBaseNumberString() + "-" + pName.GetRevNumber();
		m_tbdate.Text = pName.GetDeviceInfo("Date");
		m_tbFileDescrition.Text = pName.GetDeviceInfo("Description");
		Text = m_pfilename;
		// This is the second modal step: the result is true only when this form closes with OK,
		// from Open or Enter.
		return ShowDialog(f_pOwner) == DialogResult.OK;
	}

    public bool IsEndsWith(string f_filename, string f_ext)
    {
        // Plain string.EndsWith, which compares case-sensitively and culture-sensitively.
        return f_filename.EndsWith(f_ext);
    }

	/// <summary>
	/// When f_bIsFromConfigure is true, only the description is emptied and product, revision and
	/// date keep their text; otherwise all four boxes are cleared.
	/// </summary>
	public void ClearFields(bool f_bIsFromConfigure)
	{
		if(f_bIsFromConfigure == false)
		{
			m_tbFileDescrition.Text = "";
			m_tbProduct.Text = "";
			m_tbRevision.Text = "";
			m_tbdate.Text = "";
		}
		else
		{
			m_tbFileDescrition.Text = "";
		}
	}
	
	public static uint VXSendMessage(uint Hdc, uint Msg_Const, uint wParam , string lParam)
	{
		// Whatever SendMessage returns is dropped; this wrapper returns 0 in every case.
		Module1.SendMessage(Hdc,Msg_Const,wParam,lParam);
					
		return 0;
	}
	
	public static uint VXFindWindowEx(uint hwndParent, uint hwndChildAfter, string lpszClass, string lpszWindow)
	{
		
		return Module1.FindWindowEx(hwndParent, hwndChildAfter, lpszClass, lpszWindow);
		
	}

	public static uint VXSetWindowPos(uint hwnd, int hwndAfter, int X, int Y, int cx, int cy, uint uFlags)
	{
		return Module1.SetWindowPos(hwnd, hwndAfter, X, Y, cx, cy, uFlags);
	}
	
	public static uint VXCreateWindow(uint ExFlags, string ClassName, string WindowName, uint Style, int X, int Y, int cx, int cy, 
	uint ParentWnd, uint Menu, uint Instance,System.IntPtr Context)
	{
		System.IntPtr pContext = new System.IntPtr(0);
		return Module1.CreateWindowEx(ExFlags, ClassName, WindowName, Style, X, Y, cx, cy, ParentWnd, Menu, Instance, pContext);

	}
	
	public static uint VXGetWindowLong(uint hwnd, int index)
	{
		return Module1.GetWindowLong(hwnd, index);
	}

	public static uint VXGetDlgItem(uint hwnd, int CtrlId)
	{
		return Module1.GetDlgItem(hwnd, CtrlId);
	}
	
	public static uint VXGetDlgItemText ( uint hwnd, int CtrlId, System.Text.StringBuilder Text, int Index)
	{
		return Module1.GetDlgItemText(hwnd, CtrlId, Text, Index);		
	}

	public static uint VXCreateFont(int Height, int Width, int escapement, int orientation, uint weight,
					   uint fdwItalic, uint fdwUnderline, uint fdwStrikeOut, uint fdwCharSet, uint fwdOutputPrecision,
					   uint fdwClipPreecision,uint fdwQuality,uint fdwPitchAndFamily, string face)
	{
		return Module1.CreateFont(Height, Width, escapement, orientation, weight,
                        fdwItalic, fdwUnderline, fdwStrikeOut, fdwCharSet, fwdOutputPrecision,
                        fdwClipPreecision,fdwQuality,fdwPitchAndFamily, face);
	}
}
