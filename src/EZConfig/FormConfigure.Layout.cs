/*
 * The building half of a configure page: its controls, one set per setting, laid out top to
 * bottom, those of one group framed by a static header box. Sizes are in dialog units, which the
 * page's client default size (pixels per 100 units) turns into pixels.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace EZConfig
{
	public partial class FormConfigure
	{
		public FormConfigure()
		{
			InitializeComponent();
			WindowState = FormWindowState.Normal;
			m_oCurrentLocation = new FormRect();
			m_oCurrentLocation.m_nLeft = 10;
			m_oCurrentLocation.m_nTop = 10;
		}

		/// <summary>
		/// A page is maximized only while it shows, and once the main window has set the menu of
		/// the Configure view: Mono gives the main window the menu of its topmost maximized child,
		/// hidden or not, as a copy taken when the child is maximized.
		/// </summary>
		protected override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged(e);
			if (!Visible)
				WindowState = FormWindowState.Normal;
			else if (IsHandleCreated)
				BeginInvoke(new MethodInvoker(delegate { WindowState = Visible ? FormWindowState.Maximized : WindowState; }));
		}

		/// <summary>
		/// Opens static group f_nNumber at the current location: its box, titled with the group's
		/// name, frames the controls added until CloseStaticGroup.
		/// </summary>
		public void AddStaticHeaderControl(int f_nNumber)
		{
			m_pGbStaticHeader = new GroupBox();
			m_pGbStaticHeader.Text = m_oStaticGroup[f_nNumber].m_strName;
			m_oStaticGroup[f_nNumber].m_pGbStaticGroupBox = m_pGbStaticHeader;
			m_oStaticGroup[f_nNumber].m_oBox = new FormRect();
			m_oStaticGroup[f_nNumber].m_oBox.m_nLeft = m_oCurrentLocation.m_nLeft;
			m_oStaticGroup[f_nNumber].m_oBox.m_nTop = m_oCurrentLocation.m_nTop;
			m_oStaticGroup[f_nNumber].m_bExists = true;
			m_oCurrentLocation.m_nLeft += 10;
			m_oCurrentLocation.m_nTop += 20;
			m_oCurrentLocation.m_nRight = 0;
		}

		/// <summary>
		/// Sizes the box of static group f_nNumber around its controls and puts it behind them.
		/// </summary>
		public void CloseStaticGroup(int f_nNumber)
		{
			if (m_oStaticGroup[f_nNumber].m_bExists)
			{
				FormRect pBox = m_oStaticGroup[f_nNumber].m_oBox;
				m_oCurrentLocation.m_nLeft = pBox.m_nLeft;
				m_oStaticGroup[f_nNumber].m_pGbStaticGroupBox.SetBounds(pBox.m_nLeft, pBox.m_nTop,
					m_oCurrentLocation.m_nRight + 10 - pBox.m_nLeft, m_oCurrentLocation.m_nTop - pBox.m_nTop);
				m_oCurrentLocation.m_nTop += 10;
			}
			AddStaticGroupHeaderToControlCollection(f_nNumber);
		}

		/// <summary>
		/// A radio group: its title and one row per value (two columns for RADIO2).
		/// </summary>
		public unsafe void DetermineGroupBoxSize(ref Size Control, Device f_pDevice, string f_pStrControlName, string f_pStrCommandName, string f_pStrTypeName, string f_pStrGroupListName)
		{
			ArrayList strarrayButton = null;
			foreach (DeviceSetting pSetting in f_pDevice.m_ObArraySettings)
			{
				if (pSetting.m_strCmd == f_pStrCommandName)
				{
					strarrayButton = new ArrayList(pSetting.m_strarrayFileList);
				}
			}
			int nNumberOfButtons, nNumInColumn1;
			bool bTwoColumns = false;
			DetermineNumberOfButtons(f_pStrTypeName, ref strarrayButton, &nNumberOfButtons, &nNumInColumn1, ref bTwoColumns);
			int nWidth = 0;
			foreach (string strButton in strarrayButton)
			{
				nWidth = Math.Max(nWidth, MfxStringToDialogUnits(strButton, 20, m_strFont).Width + 17);
			}
			Control.Width = Math.Max((bTwoColumns ? 2 : 1) * nWidth, MfxStringToDialogUnits(f_pStrControlName, 20, m_strFont).Width) + 16;
			Control.Height = nNumInColumn1 * 20 + 24;
		}

		/// <summary>
		/// A combo box as wide as its longest display name.
		/// </summary>
		public void DetermineComboSize(ref Size Control, DeviceSetting f_pDeviceSetting)
		{
			Control.Width = 40;
			Control.Height = 23;
			foreach (string strName in f_pDeviceSetting.m_strarrayFileList)
			{
				Control.Width = Math.Max(Control.Width, MfxStringToDialogUnits(strName, 20, m_strFont).Width + 20);
			}
		}

		/// <summary>
		/// The size of the text in the font, at least f_nPoints high, in dialog units.
		/// </summary>
		public Size MfxStringToDialogUnits(string f_pStrText, int f_nPoints, string f_pStrFontName)
		{
			using (Font pFont = new Font(f_pStrFontName, Font.SizeInPoints))
			{
				SizeF pPixels = TextRenderer.MeasureText(f_pStrText, pFont);
				pPixels.Height = Math.Max(pPixels.Height, f_nPoints);
				return MfxPixelsToDialogUnits(ref pPixels, f_nPoints, f_pStrFontName);
			}
		}

		/// <summary>
		/// Checks the radio button at f_nControlIndex and clears the others of its group.
		/// </summary>
		public void DefaultAllRadioButtons(int f_nControlIndex)
		{
			Control pChecked = Controls[f_nControlIndex];
			GroupBox pGroup = ((ControlInfo)pChecked.Tag).m_pRadioBtnGroupBox;
			foreach (Control pControl in Controls)
			{
				ControlInfo pInfo = pControl.Tag as ControlInfo;
				if (pInfo != null && pInfo.m_pRadioBtnGroupBox == pGroup)
				{
					((RadioButton)pControl).Checked = pControl == pChecked;
				}
			}
		}

		/// <summary>
		/// Adds the controls of setting f_nIndex below those added before, each a direct child of
		/// the page with a ControlInfo tag: a check box, a command button, a radio group (a group
		/// box behind one radio button per value), or a label beside a combo box or a text box.
		/// </summary>
		public void AddSettingControl(int f_nIndex, string f_pStrTypeName, string f_pStrControlName, Size f_pSize)
		{
			DeviceSetting pSetting = (DeviceSetting)m_pCurrentDevice.m_ObArraySettings[f_nIndex];
			int nLeft = m_oCurrentLocation.m_nLeft, nTop = m_oCurrentLocation.m_nTop, nWidth = f_pSize.Width;
			Control pControl;
			ControlInfo.m_ctrlType nType;
			if (f_pStrTypeName == "CHECK")
			{
				m_pChkCheckBox = new CheckBox();
				m_pChkCheckBox.Click += new EventHandler(OnCheckBox_Click);
				pControl = m_pChkCheckBox;
				nType = ControlInfo.m_ctrlType.CTRL_CHECK_BUTTON;
			}
			else if (f_pStrTypeName.EndsWith("CMD") || f_pStrTypeName == "COMMAND")
			{
				m_pBtnButton = new Button();
				m_pBtnButton.Click += f_pStrTypeName == "PRIOCMD" ? new EventHandler(OnPriorityWizard_Click) : OnButton_Click;
				pControl = m_pBtnButton;
				nType = ControlInfo.m_ctrlType.CTRL_BUTTON;
			}
			else if (f_pStrTypeName.StartsWith("RADIO"))
			{
				m_pGroupBox = new GroupBox();
				int nColumns = f_pStrTypeName == "RADIO2" ? 2 : 1, nRows = (f_pSize.Height - 24) / 20, nButton = 0;
				for (int i = 0; i < pSetting.m_strarrayFileList.Count && nButton < 40; i++)
				{
					if ((string)pSetting.m_strarrayFileList[i] == "N/A")
						continue;
					RadioButton pRadio = new RadioButton();
					pRadio.AutoCheck = false;
					pRadio.Text = (string)pSetting.m_strarrayFileList[i];
					pRadio.SetBounds(nLeft + 8 + nButton / nRows * (nWidth - 16) / nColumns, nTop + 16 + nButton % nRows * 20, (nWidth - 16) / nColumns, 20);
					ControlInfo pInfo = new ControlInfo(ControlInfo.m_ctrlType.CTRL_RADIO_BUTTON, f_nIndex, f_pStrControlName);
					pInfo.m_nGroupIndex = i;
					pInfo.m_pRadioBtnGroupBox = m_pGroupBox;
					pRadio.Tag = pInfo;
					pRadio.Click += new EventHandler(OnCheckBox_Click);
					Controls.Add(pRadio);
					nButton++;
				}
				m_pGroupBox.Text = f_pStrControlName;
				m_pGroupBox.SetBounds(nLeft, nTop, nWidth, f_pSize.Height);
				Controls.Add(m_pGroupBox);
				pControl = null;
				nType = ControlInfo.m_ctrlType.CTRL_GROUP_BOX;
			}
			else
			{
				m_pLbEditLabel = new Label();
				m_pLbEditLabel.Text = f_pStrControlName;
				int nLabelWidth = MfxStringToDialogUnits(f_pStrControlName + "W", 20, m_strFont).Width;
				m_pLbEditLabel.SetBounds(nLeft, nTop + 3, nLabelWidth, 20);
				Controls.Add(m_pLbEditLabel);
				if (f_pStrTypeName.StartsWith("COMBOBOX"))
				{
					m_pCbComboBox = new ComboBox();
					m_pCbComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
					m_pCbComboBox.SelectedIndexChanged += new EventHandler(OnComboBox_Changed);
					pControl = m_pCbComboBox;
					nType = f_pStrTypeName == "COMBOBOX" ? ControlInfo.m_ctrlType.CTRL_COMBO_BOX : ControlInfo.m_ctrlType.CTRL_COMBO_BOX_INT;
				}
				else
				{
					m_pTbTextBox = new TextBox();
					m_pTbTextBox.ReadOnly = f_pStrTypeName == "EDIT_READONLY";
					m_pTbTextBox.Enter += new EventHandler(OnControl_Focused);
					m_pTbTextBox.Leave += new EventHandler(OnControl_LeftFocus);
					pControl = m_pTbTextBox;
					nType = f_pStrTypeName == "EDIT" ? ControlInfo.m_ctrlType.CTRL_TEXT_BOX : f_pStrTypeName == "BLOCK" ? ControlInfo.m_ctrlType.CTRL_BLOCK
						: f_pStrTypeName == "BLOCK_STRING" ? ControlInfo.m_ctrlType.CTRL_BLOCK_STRING : ControlInfo.m_ctrlType.CTRL_TEXT_READONLY;
					nWidth -= nLabelWidth;
				}
				nLeft += nLabelWidth;
			}
			if (pControl != null)
			{
				pControl.Text = nType == ControlInfo.m_ctrlType.CTRL_CHECK_BUTTON || nType == ControlInfo.m_ctrlType.CTRL_BUTTON ? f_pStrControlName : "";
				pControl.SetBounds(nLeft, nTop, nWidth, f_pSize.Height);
				ControlInfo pInfo = new ControlInfo(nType, f_nIndex, f_pStrControlName);
				pInfo.m_strButtonType = f_pStrTypeName;
				pControl.Tag = pInfo;
				Controls.Add(pControl);
			}
			m_oCurrentLocation.m_nTop += f_pSize.Height + 6;
			m_oCurrentLocation.m_nRight = Math.Max(m_oCurrentLocation.m_nRight, nLeft + nWidth);
			if (pSetting.m_strCmd == "DFMBK3" && m_pCurrentDevice.m_bDataEditWizardMode)
			{
				// The data formatter's button; it has no setting of its own.
				Button pDataFormat = new Button();
				pDataFormat.Text = "Data Formatter...";
				pDataFormat.SetBounds(m_oCurrentLocation.m_nLeft, m_oCurrentLocation.m_nTop, 120, 23);
				pDataFormat.Click += new EventHandler(OnDataFormat_Click);
				Controls.Add(pDataFormat);
				m_oCurrentLocation.m_nTop += 29;
			}
		}
	}

	/// <summary>
	/// A rectangle on a configure page.
	/// </summary>
	public class FormRect
	{
		public int m_nLeft, m_nTop, m_nRight;
	}

	/// <summary>
	/// The numbers of the configure pages in the tree.
	/// </summary>
	public class TreeNumberList
	{
	}
}
