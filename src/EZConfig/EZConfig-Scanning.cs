/*
 * Windows Forms dialogs and helpers for scanner setup. A data-format dialog collects up to two
 * text values and a symbology, and a code-length dialog takes a length or an any-length code and
 * reports its own moves through an event. CommandCenter passes menu, raw and non-menu commands to
 * a background thread through two native events, so only one command runs at a time. It also keeps
 * a case-insensitive history in its combo box and lays command barcode images out in columns.
 * MatrixDeviceDataFile splits separator-delimited lines into titled columns, DeviceDataFile wraps
 * a pointer to native configuration settings with a current-table index, and small wrapper classes
 * carry delegates to native code as function pointers.
 */
using System.Runtime.InteropServices;

namespace EZConfig
{
	using Microsoft.VisualC;
	using System;
	using System.Collections;
	using System.Collections.Specialized;
	using System.ComponentModel;
	using System.ComponentModel.Design;
	using System.Configuration.Install;
	using System.Drawing;
	using System.Drawing.Printing;
	using System.IO;
	using System.Reflection;
	using System.Runtime.InteropServices;
	using System.Runtime.Serialization;
	using System.Runtime.Serialization.Formatters.Binary;
	using System.Security;
	using System.Security.Cryptography;
	using System.Text;
	using System.Threading;
	using System.Windows.Forms;
	using System.Xml.Serialization;

	public partial class DataFormatCmdDlg : Form
	{
		/// <summary>
		/// Static, so the symbology chosen in any instance of this dialog is shared by all
		/// instances and stays after the dialog closes.
		/// </summary>
		public static string m_pStrSymbology;
		/// <summary>
		/// Text of the first box; the control-character button appends to this field and to the box
		/// together, so the two stay in step.
		/// </summary>
		public string m_pStrData1;
		public string m_pStrData2;
		public string m_pStrTitle;
		public string m_pStrDescription;
		public string m_pStrBox1;
		public string m_pStrBox2;
		public int m_nLengthData1;
		public int m_nLengthData2;
		/// <summary>
		/// When true, the control-character button is disabled while the first box has focus.
		/// </summary>
		public bool m_bNumeric1;
		public bool m_bNumeric2;
		/// <summary>
		/// Holds a FOCUSED_TXT_BOX value, 0 for the first box and 1 for the second; the GotFocus
		/// handlers set it and OnControlChar_Click reads it.
		/// </summary>
		public int m_pFocus;
		private Label m_pLabFormatCmd;
		private Label m_pLabFormatCmdDesc;
		private Label m_pLabBox1Desc;
		private TextBox m_pTxtBxData1;
		private Label m_pLabBox2Desc;
		private Button m_pBtnCntrlChar;
		public ComboBox m_pCmbBxSymbologyList;
		public Label label1;
		private TextBox m_pTxtBxData2;
		private Label label2;
		private StringCollection m_pStrarraySymbology;
		private Button button1;
		private Button button3;
		public enum FOCUSED_TXT_BOX
		{
			TxtBx_DATA2 = 1,
			TxtBx_DATA1 = 0
		}

		private IContainer components;

		/// <summary>
		/// Disposes the designer container only on an explicit dispose, then lets the base form
		/// release its own resources.
		/// </summary>
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				if (this.components != null)
				{
					this.components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Appends the expanded-ASCII text picked in ControlCharSelectionDlg to whichever box last
		/// had focus, updating both the field and the visible box; a focus value other than 0 or 1
		/// leaves both boxes unchanged.
		/// </summary>
		private void OnControlChar_Click(object sender, EventArgs e)
		{
			ControlCharSelectionDlg dlg = new ControlCharSelectionDlg(false);
			if (dlg.ShowDialog() == DialogResult.OK)
			{
				int nFocus = this.m_pFocus;
				if (nFocus != (int) FOCUSED_TXT_BOX.TxtBx_DATA1)
				{
					if (nFocus == (int) FOCUSED_TXT_BOX.TxtBx_DATA2)
					{
						this.m_pStrData2 = this.m_pStrData2 + dlg.m_pStrExpandedAscii;
						this.m_pTxtBxData2.Text = this.m_pStrData2;
					}
					return;
				}
				this.m_pStrData1 = this.m_pStrData1 + dlg.m_pStrExpandedAscii;
				this.m_pTxtBxData1.Text = this.m_pStrData1;
			}
		}

		/// <summary>
		/// Closes with an OK result only when OnOKButton returns true, so a failed check keeps the
		/// dialog open.
		/// </summary>
		private void OnOK_Click(object sender, EventArgs e)
		{
			if (this.OnOKButton())
			{
				base.DialogResult = DialogResult.OK;
				this.Close();
			}
		}

		private void OnCancel_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// The title, description and box captions must be set before the form loads, and the
		/// captions must not be null because their Length is read. With both captions empty only
		/// the text is shown and the control-character button is disabled; with only the first
		/// caption the second box is hidden; any other mix, including only the second caption,
		/// shows both boxes and focuses the first.
		/// </summary>
		private void OnDataFormatCmd_Load(object sender, EventArgs e)
		{
			this.m_pLabFormatCmd.Text = this.m_pStrTitle;
			this.m_pLabFormatCmd.ForeColor = SystemColors.ActiveCaption;
			this.m_pLabFormatCmdDesc.Text = this.m_pStrDescription;
			this.m_pLabBox1Desc.Text = this.m_pStrBox1;
			this.m_pLabBox2Desc.Text = this.m_pStrBox2;
			if ((this.m_pStrBox1.Length == 0) && (this.m_pStrBox2.Length == 0))
			{
				this.m_pTxtBxData1.Visible = false;
				this.m_pTxtBxData2.Visible = false;
				this.m_pLabBox1Desc.Visible = false;
				this.m_pLabBox2Desc.Visible = false;
				this.m_pBtnCntrlChar.Enabled = false;
			}
			else if ((this.m_pStrBox1.Length > 0) && (this.m_pStrBox2.Length == 0))
			{
				this.m_pTxtBxData2.Visible = false;
				this.m_pLabBox2Desc.Visible = false;
				this.m_pTxtBxData1.Focus();
			}
			else
			{
				this.m_pTxtBxData1.Focus();
			}
		}

		private void OnTxtBoxData2_GotFocus(object sender, EventArgs e)
		{
			this.m_pFocus = (int) FOCUSED_TXT_BOX.TxtBx_DATA2;
			if (this.m_bNumeric2)
			{
				this.m_pBtnCntrlChar.Enabled = false;
			}
			else
			{
				this.m_pBtnCntrlChar.Enabled = true;
			}
		}

		private void OnTxtBoxData1_GotFocus(object sender, EventArgs e)
		{
			this.m_pFocus = (int) FOCUSED_TXT_BOX.TxtBx_DATA1;
			if (this.m_bNumeric1)
			{
				this.m_pBtnCntrlChar.Enabled = false;
			}
			else
			{
				this.m_pBtnCntrlChar.Enabled = true;
			}
		}

		private string GetStringLiteral(string f_pStrLiteralId)
		{
			return CApplicationSettings.GetStringLiteral(f_pStrLiteralId);
		}

		private void OnSymbologySelectionForm_Activated(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// A negative index means nothing is selected, so the shared symbology keeps its last
		/// value.
		/// </summary>
		private void OnCmbBxSelection_Changed(object sender, EventArgs e)
		{
			int nSelectedIndex = this.m_pCmbBxSymbologyList.SelectedIndex;
			if (nSelectedIndex >= 0)
			{
				m_pStrSymbology = this.m_pCmbBxSymbologyList.Items[nSelectedIndex].ToString();
			}
		}
	}

	public partial class CodeLengthSelectionDlg : DataFormatterPropertySheet
	{
		public delegate void FormLocationchangedEventHandler(object sender, Point frm_loc);

		/// <summary>
		/// Raised from LocationChanged with the form's current Location.
		/// </summary>
		public event FormLocationchangedEventHandler m_pEventHandler;
		public string m_pStrCodeLength;
		private TextBox m_pTxtBxCodeLength;
		private CheckBox m_pChkBxApplyFormatToAnyLength;
		private Label label1;
		private string m_pStrANY_LENGTH_CODE;

		private IContainer components;

		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				if (this.components != null)
				{
					this.components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Ticking the box writes the any-length code into the disabled length box, which fires
		/// OnCodeLengthText_Changed and so also updates m_pStrCodeLength; unticking re-enables the
		/// box and selects its text for overwriting.
		/// </summary>
		private void OnApplyFormatToAnyLengthChkState_Changed(object sender, EventArgs e)
		{
			if (this.m_pChkBxApplyFormatToAnyLength.Checked)
			{
				this.m_pTxtBxCodeLength.Enabled = false;
				this.m_pTxtBxCodeLength.Text = this.m_pStrANY_LENGTH_CODE;
				this.m_pChkBxApplyFormatToAnyLength.Focus();
			}
			else
			{
				this.m_pTxtBxCodeLength.Enabled = true;
				this.m_pTxtBxCodeLength.SelectAll();
				this.m_pTxtBxCodeLength.Focus();
			}
		}

		/// <summary>
		/// Copies every change into m_pStrCodeLength and passes non-empty text by reference to
		/// CheckData, which may rewrite the stored value; an empty box is stored as empty without a
		/// check.
		/// </summary>
		private void OnCodeLengthText_Changed(object sender, EventArgs e)
		{
			string strCodeLength = this.m_pTxtBxCodeLength.Text;
			this.m_pStrCodeLength = strCodeLength;
			if (strCodeLength.Length != 0)
			{
				this.CheckData(ref this.m_pStrCodeLength);
			}
		}

		private void CodeLengthSelectionDlg_LocationChanged(object sender, EventArgs e)
		{
			// The handler is copied to a local before the null test, so a subscriber removed
			// between the test and the call cannot cause a null invocation.
			FormLocationchangedEventHandler handler = this.m_pEventHandler;
			if (handler != null)
			{
				handler(sender, base.Location);
			}
		}

		private static string GetStringLiteral(string f_pStrLiteralId)
		{
			return CApplicationSettings.GetStringLiteral(f_pStrLiteralId);
		}
	}

	public partial class CommandCenter : Form
	{
		/// <summary>
		/// Keeps CommandThread looping; once false, the thread leaves its loop at the next check,
		/// which comes at most about two seconds later when it is idle.
		/// </summary>
		private static bool l_bExecuteCommand;
		private Label lableInterfaceMessage;
		private Button m_btnBuild1DCommandBarCode;
		/// <summary>
		/// Native event a send button sets to wake the worker; the worker resets it after each
		/// command.
		/// </summary>
		private unsafe static void* SendCommandEvent;
		/// <summary>
		/// Native event that is set while the worker is idle; send buttons wait on it and reset it,
		/// and the worker sets it again when a command finishes.
		/// </summary>
		private unsafe static void* WaitCommandEvent;
		/// <summary>
		/// Chooses what the worker runs on its next wake-up: 0 sends m_strCmd as a menu command, 1
		/// a raw command, 2 a non-menu command.
		/// </summary>
		private int l_nCommandFunctionNo = 0;
		private int l_nNonMenuCommandStatus = 0;
		private int l_nRawCommandStatus = 0;
		private Thread m_pCommandThread;
		private ArrayList l_pbarcodes;
		/// <summary>
		/// Widest image per column; index 0 is set to 0 and column n is stored at index n, so the
		/// array needs one slot more than the number of columns.
		/// </summary>
		private int[] MaxWidthInColumn;
		private ArrayList l_pbcCommands;
		private string[] strbcCommands;
		private Label m_lbCmdCent;
		private HelpProvider m_pCCHelpProvider = null;
		private delegate void CommandEventHandler(object sender, int eventIndex);

		private enum CommandEvents
		{
			EV_BUILD_COMMAND_BAR_CODE = 7,
			EV_DISPLAY_ALL_SETTINGS = 6,
			EV_DISPLAY_REVISION = 5,
			EV_DISPLAY_RANGES = 4,
			EV_SCAN_SEND_RAW_COMMAND = 3,
			EV_SCAN_NON_MENU_COMMAND = 2,
			EV_SCAN_COMMAND = 1,
		}

		private event CommandEventHandler m_pEventHandler;
		public ComboBox m_cmbComm;
		public Form m_ParentForm = null;
		public Menu.MenuItemCollection m_mnuItemsCollection = null;
		public DataObject m_DataObj = null;
		public bool m_UndoRedoFlag = false;
		public BarCodeWindow m_BarWin;
		private Button m_btnSendMenuCmd;
		private Button m_btnSendNonMenuCmd;
		private Button m_btnSendRawCmd;
		private Button m_btnDispalyAllSetting;
		private Button m_btnDisplaySettingRanges;
		private Button m_btnDisplayFirmwareRevision;
		private Button m_btnBuildCommandBarCode;
		private IContainer m_Components = null;
		private Control.ControlCollection m_CtrlCollection;
		private ToolBar m_ToolBar;
		private ToolBar.ToolBarButtonCollection m_TBCollection;
		private ToolBarButton m_btnTBZoomIn;
		private ToolBarButton m_btnTBZoomOut;
		private ToolBarButton m_btnTBZoomSEP;
		private ToolBarButton m_btnTBSave;
		private ToolBarButton m_btnTBPrint;
		private unsafe CDeviceHandler* m_DeviceHandler;
		private ContextMenu m_mnuPopUp;
		private MenuItem m_mnuUndo;
		private MenuItem m_mnuSep1;
		private MenuItem m_mnuCut;
		private MenuItem m_mnuCopy;
		private MenuItem m_mnuPaste;
		private MenuItem m_mnuDelete;
		private MenuItem m_mnuSep2;
		private MenuItem m_mnuSelectAll;
		private MenuItem m_mnuDeviceSubItems;
		private MenuItem m_mnuImageShiping;
		private Label m_lbCmdCenter;
		private ChildForm m_frmChild = null;
		private Bitmap m_bmImage;
		/// <summary>
		/// Command text the worker sends for function 0; LastSentCmd and the barcode button write
		/// it.
		/// </summary>
		private string m_strCmd = "";
		private bool m_bCommTextFlag;
		private static int m_BarCodeNumber = 0;
		public bool m_bDeviceConnectStatus = false;
		public bool m_bstrSentCommand_commandcenter_Status = false;
		public string m_strSentCommand_commandcenter;

		/// <summary>
		/// Native entry point taking an array of command strings and its length and returning a
		/// pointer to native bitmap pointers.
		/// </summary>
		[DllImport("OneDBarCode.dll", CharSet = CharSet.None, ExactSpelling = false)]
		private static extern unsafe CBitmap** CreateBarcode(string[] strBarcode, int length);

		[DllImport("OneDBarCode.dll", CharSet = CharSet.None, ExactSpelling = false)]
		private static extern unsafe void FreeBmpCollection(CBitmap** p0, int p1);

		/// <summary>
		/// Worker loop that waits up to 2000 ms on SendCommandEvent. A result of 258 is the Win32
		/// timeout, after which it rechecks l_bExecuteCommand, while 0 means signaled. On a signal
		/// it runs the function chosen by l_nCommandFunctionNo, or nothing when
		/// Module1.g_bCanSendCommand is false. It then resets SendCommandEvent before setting
		/// WaitCommandEvent, so a click made right after the worker turns idle is not wiped out.
		/// Exceptions are caught so the loop keeps running, and the worker then turns idle as well.
		/// </summary>
		private unsafe void CommandThread()
		{
			do
			{
				if (!l_bExecuteCommand)
				{
					break;
				}
				try
				{
					uint nWaitResult = Module1.WaitForSingleObject(SendCommandEvent, 0x7D0);
					if (nWaitResult == 258)
					{
						continue;
					}
					if (nWaitResult == 0)
					{
						if (Module1.g_bCanSendCommand)
						{
							int nFunctionNo = this.l_nCommandFunctionNo;
							if (nFunctionNo == 0)
							{
								this.ExecuteCommand(m_strCmd);
								Module1.ResetEvent(SendCommandEvent);
								Module1.SetEvent(WaitCommandEvent);
							}
							else
							{
								if (nFunctionNo == 1)
								{
									this.SendRawCommand();
									Module1.ResetEvent(SendCommandEvent);
									Module1.SetEvent(WaitCommandEvent);
									// The continue only jumps to the loop condition, which is
									// always true, so this branch ends the same way as the others.
									continue;
								}
								if (nFunctionNo == 2)
								{
									this.SendNonMenuCommand();
									Module1.ResetEvent(SendCommandEvent);
									Module1.SetEvent(WaitCommandEvent);
								}
							}
						}
						else
						{
							Module1.ResetEvent(SendCommandEvent);
							Module1.SetEvent(WaitCommandEvent);
						}
					}
				}
				catch (Exception)
				{
					Module1.ResetEvent(SendCommandEvent);
					Module1.SetEvent(WaitCommandEvent);
				}
			}
			while (true);
		}

		/// <summary>
		/// Reading or writing this uses the same text the worker sends as the next menu command.
		/// </summary>
		public string LastSentCmd
		{
			get
			{
				return this.m_strCmd;
			}
			set
			{
				this.m_strCmd = value;
			}
		}

		private void CommandCenter_Activated(object f_pSender, EventArgs f_pE)
		{
		}

		/// <summary>
		/// Handshake with the worker: waits up to 1000 ms for WaitCommandEvent and does nothing if
		/// the worker stays busy. It resets the idle event, writes function number 2 and only then
		/// sets SendCommandEvent, because the worker reads the number as soon as it wakes. The
		/// status check runs at once and does not wait for the command to finish.
		/// </summary>
		private unsafe void m_btnSendNonMenuCmd_Click(object f_pSender, EventArgs f_pE)
		{
			if (Module1.WaitForSingleObject(WaitCommandEvent, 0x3E8) == 0)
			{
				Module1.ResetEvent(WaitCommandEvent);
				this.l_nCommandFunctionNo = 2;
				Module1.SetEvent(SendCommandEvent);
				if (this.l_nNonMenuCommandStatus == 1)
				{
					CommandEventHandler handler = this.m_pEventHandler;
					if (handler != null)
					{
						handler(f_pSender, (int) CommandEvents.EV_SCAN_NON_MENU_COMMAND);
					}
				}
			}
		}

		/// <summary>
		/// Same handshake as the non-menu button with function number 1; EV_SCAN_SEND_RAW_COMMAND
		/// is raised only when l_nRawCommandStatus is 1 at the moment of the check.
		/// </summary>
		private unsafe void m_btnSendRawCmd_Click(object f_pSender, EventArgs f_pE)
		{
			if (Module1.WaitForSingleObject(WaitCommandEvent, 0x3E8) == 0)
			{
				Module1.ResetEvent(WaitCommandEvent);
				this.l_nCommandFunctionNo = 1;
				Module1.SetEvent(SendCommandEvent);
				if (this.l_nRawCommandStatus == 1)
				{
					CommandEventHandler handler = this.m_pEventHandler;
					if (handler != null)
					{
						handler(f_pSender, (int) CommandEvents.EV_SCAN_SEND_RAW_COMMAND);
					}
				}
			}
		}


		/// <summary>
		/// The typed command becomes m_strCmd, is built into a barcode and moved to the top of the
		/// history; the edit text is then set back from m_strCmd after the item list has changed.
		/// </summary>
		private void m_btnBuildCommandBarCode_Click(object f_pSender, EventArgs f_pE)
		{
			string strCommand = this.m_cmbComm.Text;
			this.m_strCmd = strCommand;
			this.BuildBarCode(strCommand);
			this.StoreCmd();
			this.m_cmbComm.Text =  this.m_strCmd;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		private unsafe bool CalculateFinalBitmapSize(Hashtable image, int* MaxWidth, int* MaxHeight, int* f_pnPerColumn, int* f_pnColumns)
		{
			int nCommandCount = this.strbcCommands.Length;
			int nIndex = 0;
			int nColumnCount = 0;
			this.MaxWidthInColumn[0] = 0;
			while (*MaxWidth < 30000)
			{
				int nHeight = 0;
				this.MaxWidthInColumn[*f_pnColumns + 1] = 0;
				while (nIndex < nCommandCount)
				{
					// Commands with no image, or whose entry is not a Bitmap, are skipped and add
					// no height.
					if (image.Contains(this.strbcCommands[nIndex]))
					{
						Bitmap bitmap = image[this.strbcCommands[nIndex]] as Bitmap;
						if (bitmap != null)
						{
							int nColumnWidth;
							if (bitmap.Width > this.MaxWidthInColumn[*f_pnColumns + 1])
							{
								nColumnWidth = bitmap.Width;
							}
							else
							{
								nColumnWidth = this.MaxWidthInColumn[*f_pnColumns + 1];
							}
							this.MaxWidthInColumn[*f_pnColumns + 1] = nColumnWidth;
							// The image that does not fit has already widened this column, and
							// breaking leaves nIndex on it so it opens the next column. Example:
							// images 9000 high give heights 9020, 18040 and 27060; a fourth would
							// reach 36080, so it starts column two.
							if (nHeight + bitmap.Height + 20 >= 30000)
							{
								break;
							}
							nHeight = bitmap.Height + nHeight + 20;
							nColumnCount++;
						}
					}
					nIndex++;
				}
				int nColumnStep = this.MaxWidthInColumn[*f_pnColumns + 1] + 200;
				// Example: three images 100 pixels high give nHeight 360, so MaxHeight becomes 370
				// on the first column.
				if (*MaxHeight == 0)
				{
					*MaxHeight = nHeight + 10;
				}
				if (*f_pnPerColumn == 0)
				{
					*f_pnPerColumn = nColumnCount;
				}
				*f_pnColumns = *f_pnColumns + 1;
				int nNewWidth = nColumnStep + *MaxWidth;
				// A column that would push the total past 30000 is counted in f_pnColumns but not
				// added to MaxWidth, and the method then returns false unless all commands were
				// already placed.
				if (nNewWidth > 30000)
				{
					break;
				}
				*MaxWidth = nNewWidth;
				if (nIndex >= nCommandCount)
				{
					return true;
				}
			}
			return nIndex >= nCommandCount;
		}

		private void m_mnuUndo_Click(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Copies only the selected part of the command text; passing true to SetDataObject keeps
		/// the data on the clipboard after the application exits.
		/// </summary>
		private void m_mnuCopy_Click(object sender, EventArgs e)
		{
			this.m_DataObj = new DataObject();
			this.m_DataObj.SetData(DataFormats.Text, this.m_cmbComm.SelectedText);
			Clipboard.SetDataObject(this.m_DataObj, true);
		}

		/// <summary>
		/// Replaces the current selection with the clipboard text, or inserts it at the caret when
		/// nothing is selected.
		/// </summary>
		private void m_mnuPaste_Click(object sender, EventArgs e)
		{
			if (Clipboard.ContainsData(DataFormats.Text))
			{
				object clipboardData = Clipboard.GetDataObject().GetData(DataFormats.Text);
				if (clipboardData != null)
				{
					this.m_cmbComm.SelectedText = clipboardData.ToString();
				}
			}
		}

		private void m_mnuSelectAll_Click(object sender, EventArgs e)
		{
			this.m_cmbComm.SelectAll();
		}

		/// <summary>
		/// Items are enabled just before the menu opens. Paste needs text on the clipboard; Cut,
		/// Copy and Delete need a selection; Select All needs any text; Undo needs a text change
		/// recorded by m_cmbComm_TextChanged.
		/// </summary>
		private void m_mnuPopUp_Popup(object sender, EventArgs e)
		{
			if (Clipboard.ContainsData(DataFormats.Text))
			{
				this.m_mnuPaste.Enabled = true;
			}
			else
			{
				this.m_mnuPaste.Enabled = false;
			}
			if (this.m_cmbComm.SelectedText.Length == 0)
			{
				this.m_mnuCut.Enabled = false;
				this.m_mnuCopy.Enabled = false;
				this.m_mnuDelete.Enabled = false;
			}
			else
			{
				this.m_mnuCut.Enabled = true;
				this.m_mnuCopy.Enabled = true;
				this.m_mnuDelete.Enabled = true;
			}
			if (this.m_cmbComm.Text.Length == 0)
			{
				this.m_mnuSelectAll.Enabled = false;
			}
			else
			{
				this.m_mnuSelectAll.Enabled = true;
			}
			if (!this.m_bCommTextFlag)
			{
				this.m_mnuUndo.Enabled = false;
			}
			else
			{
				this.m_mnuUndo.Enabled = true;
			}
		}

		private void m_cmbComm_TextChanged(object sender, EventArgs e)
		{
			this.m_bCommTextFlag = true;
		}

		/// <summary>
		/// Each call creates a new BarCodeWindow under this form's MDI parent and replaces the
		/// reference in m_BarWin.
		/// </summary>
		private void GetBarCodeWindow()
		{
			this.m_BarWin = new BarCodeWindow();
			this.m_BarWin.MdiParent = this.MdiParent;
			((frmApplicationWindow)this.MdiParent).m_ArrScanImgList.Add(this.m_BarWin);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool StoreCmd()
		{
			if (this.m_cmbComm.Text.Trim().Length > 0)
			{
				int nIndex = 0;
				if (this.m_cmbComm.Items.Count == 0)
				{
					this.m_cmbComm.Items.Add(this.m_cmbComm.Text);
				}
				while (nIndex < this.m_cmbComm.Items.Count)
				{
					if (string.Compare(this.m_cmbComm.Items[nIndex].ToString().ToUpper(), this.m_cmbComm.Text.ToUpper()) == 0)
					{
						this.m_cmbComm.Items.Insert(0, this.m_cmbComm.Text);
						this.m_cmbComm.Items.RemoveAt(nIndex + 1);
						break;
					}
					if (nIndex == (this.m_cmbComm.Items.Count - 1))
					{
						this.m_cmbComm.Items.Insert(0, this.m_cmbComm.Text);
						break;
					}
					nIndex++;
				}
				return true;
			}
			return false;
		}

		public void EnableOrDisable([MarshalAs(UnmanagedType.U1)] bool f_enable)
		{
		}

		private void CommandCenter_Deactivate(object sender, EventArgs e)
		{
		}

		private void m_lbCmdCent_Click(object sender, EventArgs e)
		{
		}

		private string GetStringLiteral(string f_pStrLiteralId)
		{
			return CApplicationSettings.GetStringLiteral(f_pStrLiteralId);
		}

		/// <summary>
		/// Enter in the command box sends the text as a menu command, as the menu-command button
		/// does.
		/// </summary>
		private void m_cmbComm_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (e.KeyChar == '\r')
			{
				this.m_btnSendMenuCmd_Click(sender, e);
			}
		}
	}

	/// <summary>
	/// Serializes one string, the file description. The deserialization constructor reads the same
	/// key that GetObjectData writes, so the two key strings must stay identical or saved data will
	/// not load.
	/// </summary>
	[
		Serializable
	]
	public class ConfigurationFileInfo : ISerializable
	{
		public String m_strFileDescription; 
	
		public ConfigurationFileInfo(SerializationInfo info, StreamingContext context)
		{
			this.m_strFileDescription = info.GetString("m_strFileDescription");
		}

		public ConfigurationFileInfo(string f_strFileDesc)
		{
			this.m_strFileDescription = f_strFileDesc;
		}

		public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("m_strFileDescription", this.m_strFileDescription);
		}

		/// <summary>
		/// Stops the empty finalizer from running for this instance.
		/// </summary>
		public void ReleaseResources()
		{
			GC.SuppressFinalize(this);
		}

		~ConfigurationFileInfo()
		{
		}
	}
}

/// <summary>
/// Sequential layout with the delegate marshaled as a native function pointer, so native code can
/// call back into managed code. The wrapper and its delegate must stay referenced while native code
/// may call that pointer, because the garbage collector does not track native copies.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
internal class Progress_Delegate_Wrapper
{
	[MarshalAs(UnmanagedType.FunctionPtr)]
	public ProgressDelegate _theDelegate;

	public Progress_Delegate_Wrapper()
	{
	}
}

/// <summary>
/// Same shape as Progress_Delegate_Wrapper, carrying a ProgressReportDelegate.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
internal class Delegate_Wrapper
{
	[MarshalAs(UnmanagedType.FunctionPtr)]
	public ProgressReportDelegate _theDelegate;

	public Delegate_Wrapper()
	{
	}
}

/// <summary>
/// Same shape as Progress_Delegate_Wrapper, carrying a ReceivedDataDelegate.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
internal class Data_Delegate_Wrapper
{
	[MarshalAs(UnmanagedType.FunctionPtr)]
	public ReceivedDataDelegate _theDelegate;

	public Data_Delegate_Wrapper()
	{
	}
}

namespace EZConfig
{
	using System;
	using System.Collections;
	using System.Collections.Specialized;
	using System.IO;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using System.Security;
	using System.Security.Cryptography;
	using System.Windows.Forms;
	using System.Xml.Serialization;

	public partial class MatrixDeviceDataFile
	{
		// Fields
		private static int MAX_NUM_COLUMNS = 15;
		/// <summary>
		/// Cleared by SetupDataFile along with the titles.
		/// </summary>
		public ArrayList m_strarrayData;
		private int m_nNumEntries;
		private int m_nNumColumns;
		private ArrayList m_strarrayTitle;
		private string m_strFileName;
		/// <summary>
		/// Must be exactly one character, because every parse converts it with Convert.ToChar,
		/// which throws for any other length.
		/// </summary>
		private string m_strSeparator;
		private StreamReader m_pRead;

		// Methods
		public MatrixDeviceDataFile(string f_pStrFileName, ArrayList f_strarrayTitle, string f_pStrSeparator)
		{
			// Both lists are created before SetupDataFile runs, because it clears them.
			this.m_strarrayData = new ArrayList();
			this.m_strarrayTitle = new ArrayList();
			this.SetupDataFile(f_pStrFileName, f_strarrayTitle, f_pStrSeparator);
		}

		public MatrixDeviceDataFile()
		{
			this.m_strarrayData = new ArrayList();
			this.m_strarrayTitle = new ArrayList();
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool SetupDataFile(string f_pStrFileName, ArrayList f_strarrayTitle, string f_pStrSeparator)
		{
			int nIndex;
			this.m_strarrayData.Clear();
			this.m_strarrayTitle.Clear();
			this.m_strarrayTitle.Capacity = MatrixDeviceDataFile.MAX_NUM_COLUMNS;
			this.m_strFileName = f_pStrFileName;
			this.m_nNumColumns = f_strarrayTitle.Count;
			int nNumColumns = this.m_nNumColumns;
			if (nNumColumns > MatrixDeviceDataFile.MAX_NUM_COLUMNS)
			{
				this.m_nNumColumns = MatrixDeviceDataFile.MAX_NUM_COLUMNS;
				return false;
			}
			nIndex = 0;
			if (0 < nNumColumns)
			{
				do
				{
					this.m_strarrayTitle.Insert(nIndex, f_strarrayTitle[nIndex]);
					nIndex++;
				}
				while (nIndex < this.m_nNumColumns);
			}
			this.m_strSeparator = f_pStrSeparator;
			// The entry count restarts at zero for the new file.
			this.m_nNumEntries = 0;
			return true;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool GetRow(int f_nIndex, ref ArrayList f_strarrayItem)
		{
			int nIndex;
			bool bResult;
			string strItem = null;
			bResult = true;
			nIndex = 0;
			if (0 < this.m_nNumColumns)
			{
				do
				{
					bResult = this.GetItem(f_nIndex, this.m_strarrayTitle[nIndex].ToString(), ref strItem) & bResult;
					f_strarrayItem.Insert(nIndex, strItem);
					nIndex++;
				}
				while (nIndex < this.m_nNumColumns);
			}
			return bResult;
		}

		public int GetNumTableEntries()
		{
			return this.m_nNumEntries;
		}

		/// <summary>
		/// The item of a row in the column of that title. The file, a title line and then one record
		/// a line, is read at the first call after SetupDataFile.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		private unsafe bool GetItem(int f_nIndex, string f_pStrTitle, ref string f_pStrItem)
		{
			f_pStrItem = "";
			if (this.m_strarrayData.Count == 0)
			{
				this.m_pRead = new StreamReader(this.m_strFileName);
				this.m_pRead.ReadLine();
				string strLine;
				while ((strLine = this.m_pRead.ReadLine()) != null)
				{
					if (strLine.Trim().Length > 0)
						this.m_strarrayData.Add(strLine);
				}
				this.m_pRead.Close();
				this.m_nNumEntries = this.m_strarrayData.Count;
			}
			int nColumn = this.m_strarrayTitle.IndexOf(f_pStrTitle);
			if (nColumn < 0 || f_nIndex < 0 || f_nIndex >= this.m_nNumEntries)
				return false;
			string strRow = (string)this.m_strarrayData[f_nIndex];
			int nPosition = 0;
			for (int i = 0; i < nColumn; i++)
				this.SkipString(ref strRow, &nPosition);
			return this.BuildString(ref strRow, &nPosition, nColumn == this.m_nNumColumns - 1, ref f_pStrItem, nColumn);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		private unsafe bool BuildString(ref string f_rStrInput, int* f_rPosition, [MarshalAs(UnmanagedType.U1)] bool f_bLastColumn, ref string f_pStrReturn, int f_nColNum)
		{
			int nLength;
			nLength = f_rStrInput.Length;
			if (*f_rPosition >= nLength)
			{
				return false;
			}
			if (f_bLastColumn)
			{
				do
				{
					f_pStrReturn = f_pStrReturn + Convert.ToString(f_rStrInput[*f_rPosition]);
					*f_rPosition = *f_rPosition + 1;
				}
				while (*f_rPosition < nLength);
			}
			else if (f_rStrInput[*f_rPosition] != Convert.ToChar(this.m_strSeparator))
			{
				do
				{
					if ((((f_nColNum != 0) && (f_nColNum != 3)) && ((f_nColNum != 9) && (f_nColNum != 10))) || !Char.IsWhiteSpace(f_rStrInput[*f_rPosition]))
					{
						f_pStrReturn = f_pStrReturn + Convert.ToString(f_rStrInput[*f_rPosition]);
					}
					*f_rPosition = *f_rPosition + 1;
					if (*f_rPosition >= nLength)
					{
						return false;
					}
				}
				while (f_rStrInput[*f_rPosition] != Convert.ToChar(this.m_strSeparator));
			}
			f_pStrReturn = f_pStrReturn.TrimStart(null);
			f_pStrReturn = f_pStrReturn.TrimEnd(null);
			return true;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		private unsafe bool SkipString(ref string f_pStrInputString, int* f_nPosition)
		{
			int nLength;
			bool bFound;
			bFound = false;
			nLength = f_pStrInputString.Length;
			if (*f_nPosition >= nLength)
			{
				return false;
			}
			if (f_pStrInputString[*f_nPosition] != Convert.ToChar(this.m_strSeparator))
			{
				bFound = true;
				do
				{
					*f_nPosition = *f_nPosition + 1;
					if (*f_nPosition < nLength)
					{
						continue;
					}
					return false;
				}
				while (f_pStrInputString[*f_nPosition] != Convert.ToChar(this.m_strSeparator));
			}
			*f_nPosition = *f_nPosition + 1;
			return bFound;
		}

		public void ReleaseResources()
		{
			GC.SuppressFinalize(this);
		}
	}

	/// <summary>
	/// This class stores the device configuration settings for each device
	/// </summary>
	public class DeviceDataFile
	{
		public string m_strProductName;
		/// <summary>
		/// Current table from where the commands are read
		/// </summary>
		private int m_nCurrentTable;

		/// <summary>
		/// Pointer to native device configuration settings
		/// </summary>
		private unsafe CDeviceConfigurationSettings* m_pDeviceConfig;
		
		/// <summary>
		/// Initialize the m_strProductName to input parameter.
		/// </summary>
		/// <param name="productName">Product Name</param>
		public DeviceDataFile(string productName)
		{
			this.m_strProductName = productName;
			// Initialize the m_nCurrentTable to 0
			m_nCurrentTable = 0;
		}

		public unsafe DeviceDataFile ()
		{
			// Initialize the m_nCurrentTable to 0
			m_nCurrentTable = 0;
		}
		
		/// <summary>
		/// Returns the number of commands in device data file
		/// </summary>
		public unsafe int GetNumTableEntries()
		{
			// Returns 0 until SetDeviceConfigurationSettings supplies a non-null pointer.
			if(m_pDeviceConfig != null)
				return m_pDeviceConfig->nTableNumEntries;
			return 0;
		}
		/// <summary>
		/// Returns the pointer to native Device configuration settings 
		/// </summary>
		public unsafe CDeviceConfigurationSettings *GetDeviceConfigurationSettings()
		{
			return m_pDeviceConfig;
		}

		/// <summary>
		/// Set the device configuration settings 
		/// </summary>
		/// <param name="pDeviceConfigurationSettings"></param>
		public unsafe void SetDeviceConfigurationSettings(CDeviceConfigurationSettings *pDeviceConfigurationSettings)
		{
			// Only the pointer is stored, not the settings it points to, so the native settings
			// must remain valid while this object uses them.
			m_pDeviceConfig = pDeviceConfigurationSettings;
		}

		/// <summary>
		/// Returns the current command table which is currently active
		/// </summary>
		public int GetCurrentTable()
		{
			return m_nCurrentTable;
		}

		/// <summary>
		/// Sets the current command table
		/// </summary>
		/// <param name="iCurrentTable">Index of the table to make current</param>
		public void SetCurrentTable(int iCurrentTable)
		{
			// No range check is made against GetNumTables.
			m_nCurrentTable = iCurrentTable;
		}

		/// <summary>
		/// Get the total number of tables in device data file
		/// </summary>
		public unsafe int GetNumTables()
		{
			// Reads the native vector's begin and end addresses as 32-bit ints at int offsets 1
			// and 2 and divides their distance by the entry size. Example: begin 4000 and end 4120
			// give 120 / 40 = 3; a begin of 0 means an empty vector and gives 0.
			CDeviceConfigurationSettings* pDeviceConfig = m_pDeviceConfig;
			if(pDeviceConfig != null)
			{
				// The native settings start with the vector of command entries
				std.vector* pVector = (std.vector*) pDeviceConfig;
				int* pVectorFields = (int*) pVector;
				uint nFirst = (uint) pVectorFields[1];
				int numTable;
				if (nFirst == 0)
				{
					numTable = 0;
				}
				else
				{
					// Each native command entry takes 40 bytes
					numTable = (pVectorFields[2] - (int) nFirst) / 40;
				}
				return numTable;
			}
			return 0;
		}

		/// <summary>
		/// One entry of the settings definitions: its items by column title (Tag, Default, Min, Max,
		/// AllTables, Values, Names, Type, Page, Group, Text, CodeID), "" where the entry has none.
		/// </summary>
		public unsafe Hashtable GetEntry(int f_nEntry)
		{
			return CDeviceConfigurationSettings.m_pEntries[m_pDeviceConfig->m_nHandle - 1][f_nEntry];
		}

		public void ReleaseResources()
		{
			GC.SuppressFinalize(this);
		}
	}
}
