using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

namespace EZConfig
{
    /// <summary>
    /// This Object is the actual Configuration for a Device that is displayed in the MDI window.
    /// </summary>
    public partial class FormConfigure : Form
	{
		#region Member Variables

		private Container components = null;
		private ConfigureFormEventHandler m_pfnEventHandler;
		private ToolBar m_ConfigureToolBar;
		public ResourceManager m_pRm;
		public	string	m_strFont;
		private Size	m_szClientDftSize;
        public Size m_oMaxFormSize;
	
			
		// EDIT controls -> define text box in configuration	
		public TextBox				m_pTbTextBox;
		// BUTTON controls -> refers to command items
		public Button				m_pBtnButton;

		// Each device will have a copy of its current location
        public FormRect	m_oCurrentLocation;

		// RADIO controls -> used to display configuration options in two column layouts
		public int m_nRadioNumber;
		// Each Group box has one static label.
        public static STATICGROUPTYPE [] m_oStaticGroup = new STATICGROUPTYPE[30];
		// Each editbox has a static label to describe what the device takes.
		public Label	m_pLbEditLabel;
		// Each FormConfigure will have an array of command buttons,
		// but they are dynamically allocated and suitable for removal later
        public static	Point	[] m_oButtonPosition = new Point[40];

		// Each FormConfigure will have only one check
		public CheckBox				m_pChkCheckBox;
		// The control that has the real focus in the FormConfig -> needed for toolbar duplicates
		public TextBox m_pCurrentFocusedTxtBox;
		// GROUPBOX that contains multiple controls grouped within it
		public GroupBox			m_pGbStaticHeader;	// This is an easier handle for identifying static header, no need check the ID
		// Manage Static Label Group Header to an Array.
		public GroupBox			m_pGroupBox;
		// C O M B O B O X controls ->
		public ComboBox				m_pCbComboBox;
		
		public bool m_bIsFromUser;
		// Used to set which tree object the data are for
		private static int m_nUniqueValue		= 0;
		public Device	m_pCurrentDevice;

		#endregion
		
		#region Deal_With_The_Toolbar

		public enum m_configureEvents {
			EV_CHECKBOX_CHANGED=m_configureEvents.EV_HELP_ID + 2, 
			EV_COMBOBOX_CHANGED=m_configureEvents.EV_HELP_ID + 1,
			EV_HELP_ID=30,
			EV_HELP_ABOUT=29,
			EV_DEVICE_WRITE_ALL_TABLES=28,
			EV_DEVICE_WRITE_SETTINGS=27,
			EV_DEVICE_DISCONNECT=26,
			EV_DEVICE_CONNECT=25,
			EV_COMMUNICATION_WINDOW=24,
			EV_VIEW_DEFAULT_LAYOUT=23,
			EV_VIEW_APPLICATION_EXPLORER=22,
			EV_VIEW_CONFIGURE_TOOLBAR=21,
			EV_VIEW_PORT_SETTINGS_WINDOW=20,
			EV_WINDOW_POPUP=19,
			EV_WINDOW_PREV=18,
			EV_WINDOW_NEXT=17,
			EV_EDIT_FILE_DESC=16,
			EV_TEXT_BOX_FOCUSED=15,
			EV_TEXT_BOX_CHANGED=14,
			EV_SYMBOLOGY_PRIO_WIZARD_CLICK=13,
			EV_DATA_WIZARD_CLICK=12,
			EV_BUTTON_CLICK=11,
			EV_FILE_EXIT=10,
			EV_FILE_PREFERENCES=9,
			EV_FILE_PRINT_SETTINGS=8,
			EV_FILE_PRINT_PREVIEW=7,
			EV_PRINT_CLONE_2D_BAR_CODE=6,
			EV_PRINT_CLONE_1D_BAR_CODE=5,
			EV_PRINT_CONFIGURATION=4,
			EV_FILE_SAVE_AS=3,
			EV_FILE_SAVE=2,
			EV_FILE_OPEN=1
		};

        private class LicenseDetails
        {
            public string strLicenseStatus;
            public string strLicenseName;
        }

		public event ConfigureFormEventHandler m_pEventHandler
		 {
		    add
		    {
		        lock (this)
		        {
		            m_pfnEventHandler = (ConfigureFormEventHandler)System.Delegate.Combine(m_pfnEventHandler, value);
		        }
		    }
		    remove
		    {
		        lock (this)
		        {
		            m_pfnEventHandler = (ConfigureFormEventHandler)System.Delegate.Remove(m_pfnEventHandler, value);
		        }
		    }
		}


		protected void raise_m_pEventHandler(object sender, int eventIndex, System.EventArgs e)
		{
			ConfigureFormEventHandler handler = m_pfnEventHandler;
			if (handler != null)
			{
				handler(sender, eventIndex, e);
			}
		}


		public void OnButton_Click(object sender, System.EventArgs e)
		{
			raise_m_pEventHandler(sender, ((int) FormConfigure.m_configureEvents.EV_BUTTON_CLICK), e);
		}
		
		#endregion

		#region PRE_AND_POST_PROCESSING_Logic

		public void Set_ClientDftSize(Size szClientDefaultSize)
		{ 
			m_szClientDftSize = szClientDefaultSize;
		}
		
		public Size Get_ClientDftSize()
		{ 
			return m_szClientDftSize;
		}

		public void DetermineEditSize(string strControl, string f_pStrTypeName, ref Device Device,int f_nIndex, ref SizeF pStaticTextSize, ref SizeF pEditSize,ref Size Control, bool bBlock)
		{
			string strPostEditSizeControl;
			DeviceSetting aSetting = (DeviceSetting)Device.m_ObArraySettings[f_nIndex];
			if (bBlock)
			{
				//overrides to force the larger block sizes
				strPostEditSizeControl = "WWWWWWWWWWWWWWWWWWWW";
			}
			else if ( (aSetting.m_nMin != aSetting.m_nMax) && (f_pStrTypeName != "EDIT_READONLY") )
			{
				strPostEditSizeControl = Convert.ToString( aSetting.m_nMax);
			}
			else
			{
				strPostEditSizeControl = aSetting.GetCurrentValue(Device); 
			}
			strPostEditSizeControl = strPostEditSizeControl + "WW";
            pEditSize = MfxStringToDialogUnits(strPostEditSizeControl, 20, m_strFont);
			pEditSize.Height += 3;
			
			string strStaticControl = strControl + "W";
            pStaticTextSize =  MfxStringToDialogUnits(strStaticControl, 20, m_strFont);
			pStaticTextSize.Height += 3;

			if(strControl.CompareTo("Minimum Length")==0)
			{
				//if static-text string width is changes, plus 2
				pStaticTextSize.Width += 2;
			}

			// Store the resulting size
			Control.Height = (int)pEditSize.Height;
			Control.Width = (int)(pEditSize.Width + pStaticTextSize.Width + 0);		
		}

		public void DetermineControlSize(string f_pStrControlName, ref Size Control)
		{
            Size pControl = MfxStringToDialogUnits(f_pStrControlName, 20, m_strFont); 
			
			// Store the resulting size
			Control.Width = pControl.Width + 17;
			Control.Height = pControl.Height + 3;
		}

        public unsafe void DetermineNumberOfButtons(string f_pStrTypeName, ref ArrayList strarrayButton, int* l_nNumberOfButtons, int* l_nNumInColumn1, ref bool bTwoColumns)
        {
            // Remove any N/A's from the string array before getting the size
            int nIndex = 0;
            if (0 < strarrayButton.Count)
            {
                do
                {
                    if (String.Compare((string)(strarrayButton[nIndex]), "N/A") == 0)
                    {
                        strarrayButton.RemoveAt(nIndex);
                        nIndex--;
                    }

                    nIndex++;
                }
                while (nIndex < strarrayButton.Count);
            }

            int nNumberOfButtons = strarrayButton.Count;
            *l_nNumberOfButtons = nNumberOfButtons;

            if (nNumberOfButtons > 40)
            {
                *l_nNumberOfButtons = 40;
            }

            // Check to see if this is a 2 column button
            if (f_pStrTypeName == "RADIO2")
            {
                bTwoColumns = true;
                *l_nNumInColumn1 = *l_nNumberOfButtons / 2 + 1;
            }
            else
            {
                bTwoColumns = false;
                *l_nNumInColumn1 = *l_nNumberOfButtons;
            }
        }
	
		// Initialize the STATICGROUPTYPE structures
		public void AddStaticGroupHeaderToControlCollection(int f_nGroupBoxNum)
		{
            if ((null != m_oStaticGroup[f_nGroupBoxNum].m_pGbStaticGroupBox) &&
                (String.Compare(m_oStaticGroup[f_nGroupBoxNum].m_strName, "None") != 0))
            {
                // need to add this control to the list of controls stored for this object                
                this.Controls.Add(m_oStaticGroup[f_nGroupBoxNum].m_pGbStaticGroupBox);

            }
        }

		public Size MfxPixelsToDialogUnits(ref SizeF PixelSize, int l_nPoints, string l_pStrFontName) 
		{
			double	 xt2, yt2;
			Size tmval = new Size();
			Size clval = Get_ClientDftSize();

	        xt2 = (int)(PixelSize.Width * 100d);
			tmval.Width  = (int)(xt2 / clval.Width);

			yt2 = (int)(PixelSize.Height * 100d);
			tmval.Height = (int)(yt2 / clval.Height);
			
			return(tmval);
		}
		
		public void InitComboBox(ComboBox pComboBox, DeviceSetting f_pSetting, ref Device Device)
		{
			int	nIndex;
			string	strStringValue;
			int nPos;
			int nNumberOfSavedItems, nMaxWidth, nWidth;
			string strSelectedItem = null;
			int nSetIndex = 0;
			pComboBox.Items.Clear();
			nNumberOfSavedItems = f_pSetting.m_strarrayFileList.Count;
			if (nNumberOfSavedItems > 0)
			{
				Graphics g = pComboBox.CreateGraphics();
				nMaxWidth = -1;
				for (nIndex = 0; nIndex < nNumberOfSavedItems; nIndex++)
				{
					strStringValue = f_pSetting.m_strarrayFileList[nIndex].ToString();
					strStringValue = Module1.RemoveWhiteSpaces(strStringValue);
					if (strStringValue != "N/A" && strStringValue != "")
					{
						// It's not one of the default string - add it
						pComboBox.Items.Add(strStringValue);
						SizeF stSize = g.MeasureString(strStringValue, pComboBox.Font);
						nWidth = (int) stSize.Width;
						if (nWidth > nMaxWidth)
							nMaxWidth = nWidth;
					}
				}
				g.Dispose();
				if (pComboBox.Items.Count > 0)
				{
                    string strCurrentValue = f_pSetting.GetCurrentValue(Device);	// Get Device[index] value
					for (nIndex = 0; nIndex < f_pSetting.m_strarrayFileList.Count; nIndex++)
					{
						if (nIndex >= f_pSetting.m_strarrayList.Count)
						{
							break;
						}
						if (String.Compare((string)f_pSetting.m_strarrayList[nIndex], strCurrentValue) == 0)
						{
							// We found the right string, so find the right file name in the same position in
							// the file list
							strSelectedItem = (string) f_pSetting.m_strarrayFileList[nIndex];
							break;
						}
					}

					for (nPos = 0; nPos < pComboBox.Items.Count; nPos++)
					{
						if ((string) (pComboBox.Items[nPos]) == strSelectedItem )
						{
							nSetIndex = nPos;
							break;
						}
					}
					pComboBox.Width = nMaxWidth + 20;
					pComboBox.SelectedIndex = nSetIndex;
				}
			}
		}

		#endregion
		
		public bool RaiseLeaveFocusEvent()
		{
			if(this.ActiveControl != null)
			{
				if(this.ActiveControl.GetType().ToString() == "System.Windows.Forms.TextBox")
				{
					OnControl_LeftFocus(this.ActiveControl, null);	// No action on focus
					return true;
				}
				return false;
			} 
			return false;
		}

		#region Component Designer created code
		protected override void Dispose(bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormConfigure));
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.AutoScroll = true;
			this.AutoScrollMargin = new System.Drawing.Size(10, 10);
			this.ClientSize = new System.Drawing.Size(792, 673);
			this.ControlBox = false;
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.HelpButton = true;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimizeBox = false;
			this.Name = "FormConfigure";
			this.Text = "FormConfigure";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;		
		}
		#endregion

		private string GetStringLiteral(string f_pStrLiteralId)
		{
			return EZConfig.CApplicationSettings.GetStringLiteral(f_pStrLiteralId);
		}

		public void OnCheckBox_Click(Object sender, EventArgs e)
		{
			raise_m_pEventHandler(sender, ((int) FormConfigure.m_configureEvents.EV_CHECKBOX_CHANGED), e);
		}

		private void OnDataFormat_Click(Object sender, EventArgs e)
		{
			raise_m_pEventHandler(sender, ((int) FormConfigure.m_configureEvents.EV_DATA_WIZARD_CLICK), e);
		}

		private void OnPriorityWizard_Click(Object sender, EventArgs e)
		{
			raise_m_pEventHandler(sender, ((int) FormConfigure.m_configureEvents.EV_SYMBOLOGY_PRIO_WIZARD_CLICK), e);
		}

		private void OnControl_Focused(object sender,EventArgs e)
		{
			raise_m_pEventHandler(sender, ((int) FormConfigure.m_configureEvents.EV_TEXT_BOX_FOCUSED), e);
			
		}
		private void OnControl_LeftFocus(object sender, EventArgs e)
		{
			raise_m_pEventHandler(sender, ((int) FormConfigure.m_configureEvents.EV_TEXT_BOX_CHANGED), e);
		}

		private void OnComboBox_Changed(object sender, System.EventArgs e)
		{
			raise_m_pEventHandler(sender, ((int) FormConfigure.m_configureEvents.EV_COMBOBOX_CHANGED), e);
		}

		#region Nested Objects

		public delegate void ConfigureFormEventHandler (object sender, int eventIndex, EventArgs  e);

		/// <summary>
		/// This structure is used to register a group box header
		/// </summary>
		public class STATICGROUPTYPE
		{
			public string				m_strName;		// Name - used for the Help "Main Topic"
			public int					m_nStartIndex;
			public int					m_nNumberControls;
			public FormRect				m_oBox;
			public bool					m_bExists;
			public GroupBox				m_pGbStaticGroupBox;
		} 

		#endregion
	}

}
