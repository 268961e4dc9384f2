using System;
using System.Collections;
using System.Drawing;
using System.Runtime.CompilerServices;

namespace EZConfig
{
	// uses windows 'dialogUnits' to figure out easy method to move to more universal layout
	// better than just pixel locations

	/// <summary>
	/// Manages the configure forms that get built. Includes member vars that data about
	/// the forms and form manager.
	/// </summary>
	public class ConfigureManager
	{
		#region VARS

		public int		m_nCountOfFormsBuilt;
		private Device 			m_rDevice;
		private DeviceDataFile  m_rDevFile;

		private int 					m_NumberOfTreeItems;
		private static string			m_strDefaultFont;
		private bool					m_bNewTreeNode;
		private TreeNumberList m_NumberInTreeList;
		private int						m_EntryNumber;
		private static int m_currentFormBeingBuilt;

		// Holds the largest Form Size
		private System.Drawing.Size m_MaxFormSize;
		private System.Drawing.Rectangle m_oCurrentPosition;
		private Point [] m_oButtonPosition;

		private ArrayList m_strarrayTreeItemName; // Holds the name for each of the tree members.
		private ArrayList	m_rConfigureForms;
		
		#endregion
				
		#region METHODS

		/// <summary>
		/// Constructor to the Configure Form Manager
		/// </summary>
		public ConfigureManager()
		{
			// Initialize Variables
			m_rDevice = null;
			m_rDevFile = null;
		
			// Initialize the Array of Display Forms
			m_rConfigureForms = new ArrayList();
			m_strarrayTreeItemName = new ArrayList();
			m_currentFormBeingBuilt = -1;
			m_strDefaultFont = "Microsoft Sans Serif";

			m_bNewTreeNode = false;
			m_nCountOfFormsBuilt = 0;
		}

		/// <summary>
		/// Delete all forms that have been rendered into configuration forms
		/// </summary>
		public void DeleteAllForms()
		{
			int nIndex;
			for (nIndex = 0; nIndex < m_rConfigureForms.Count; ++nIndex)
			{
				(m_rConfigureForms[nIndex] as FormConfigure).Hide();
				(m_rConfigureForms[nIndex] as FormConfigure).Close();
			}
			m_rConfigureForms.Clear();
		}
        
		/// <summary>
		/// Called by main program to pass program information
		/// </summary>
		
		public void SetupDeviceFile(ref Device Device, ref DeviceDataFile deviceFile)
		{
			m_rDevice = Device;
			m_rDevFile = deviceFile;
		}

		/// <summary>
		/// Builds one configure page per tree item that the device's settings definitions name (the
		/// Page of an entry), with the controls of its entries in their order; the entries of one
		/// Group other than "None" are framed by a static header.
		/// </summary>
		public void BuildForms()
		{
			string strPage = null, strGroup = null;
			int nGroup = 0;
			for (m_EntryNumber = 0; m_EntryNumber < m_rDevFile.GetNumTableEntries(); m_EntryNumber++)
			{
				Hashtable pEntry = m_rDevFile.GetEntry(m_EntryNumber);
				string strCommandName = (string)pEntry["Tag"], strControlName = (string)pEntry["Text"];
				string strTypeName = (string)pEntry["Type"], strGroupListName = (string)pEntry["Group"];
				if ((string)pEntry["Page"] == "" || strTypeName == "")
				{
					continue;
				}
				if ((string)pEntry["Page"] != strPage || strGroupListName != strGroup)
				{
					if (strPage != null)
					{
						this[m_currentFormBeingBuilt].CloseStaticGroup(nGroup);
					}
					nGroup = (nGroup + 1) % FormConfigure.m_oStaticGroup.Length;
					FormConfigure.m_oStaticGroup[nGroup] = new FormConfigure.STATICGROUPTYPE();
					FormConfigure.m_oStaticGroup[nGroup].m_strName = strGroup = strGroupListName;
					FormConfigure.m_oStaticGroup[nGroup].m_nStartIndex = m_EntryNumber;
				}
				if ((string)pEntry["Page"] != strPage)
				{
					strPage = (string)pEntry["Page"];
					m_bNewTreeNode = !m_strarrayTreeItemName.Contains(strPage);
					if (m_bNewTreeNode)
					{
						FormConfigure pForm = new FormConfigure();
						pForm.m_strFont = m_strDefaultFont;
						pForm.Set_ClientDftSize(new Size(100, 100));
						pForm.m_pCurrentDevice = m_rDevice;
						pForm.Text = strPage;
						m_rConfigureForms.Add(pForm);
						m_strarrayTreeItemName.Add(strPage);
						m_nCountOfFormsBuilt++;
					}
					m_currentFormBeingBuilt = m_strarrayTreeItemName.IndexOf(strPage);
				}
				if (strGroupListName != "None" && FormConfigure.m_oStaticGroup[nGroup].m_nNumberControls == 0)
				{
					BuildStaticHeader(m_currentFormBeingBuilt, nGroup);
				}
				Size pControl = new Size();
				DetermineSize(ref pControl, ref m_rDevice, m_EntryNumber, ref strCommandName, ref strControlName, ref strTypeName, ref strGroupListName);
				this[m_currentFormBeingBuilt].AddSettingControl(m_EntryNumber, strTypeName, strControlName, pControl);
				FormConfigure.m_oStaticGroup[nGroup].m_nNumberControls++;
			}
			if (strPage != null)
			{
				this[m_currentFormBeingBuilt].CloseStaticGroup(nGroup);
			}
			m_NumberOfTreeItems = m_nCountOfFormsBuilt;
		}

		/// <summary>
		/// Build a static header to hold various controls
		/// </summary>
		public void BuildStaticHeader(int f_nTreeNodeNum, int f_nNumber)
		{
			int nFormNum = m_currentFormBeingBuilt;
			(m_rConfigureForms[nFormNum] as FormConfigure).AddStaticHeaderControl( f_nNumber);
		}

		/// <summary>
		/// Getter for the value of the tree node string array
		/// </summary>
		public ArrayList GetTreeStringArray()
		{
			return m_strarrayTreeItemName; 
		}

		/// <summary>
		/// Allows you to use the [] operator for this class, and references to the
		/// the interal arry of Forms being built
		/// </summary>
		[IndexerName("Form")]
		public FormConfigure this[ int TreeNodeNum ]
		{
			get
			{
				return m_rConfigureForms[TreeNodeNum] as FormConfigure;
			}
		}


		private string GetStringLiteral(string f_pStrLiteralId)
		{
			return EZConfig.CApplicationSettings.GetStringLiteral(f_pStrLiteralId);
		}


		private int GetNumberOfTreeItems()
		{
			return m_NumberOfTreeItems;
		}


		private void DetermineSize(ref Size Control, ref Device Device, int f_nIndex,
			ref string f_pStrCommandName, ref string f_pStrControlName,
			ref string f_pStrTypeName, ref string f_pStrGroupListName)
		{

			bool bBlock;
			if(String.Compare(f_pStrTypeName, "CHECK") == 0)
			{
				int nFormNum = m_currentFormBeingBuilt;
				(m_rConfigureForms[nFormNum] as FormConfigure).DetermineControlSize(f_pStrControlName, ref Control);
			}
			else if ( (String.Compare(f_pStrTypeName, "RADIO1") == 0) || 
					  (String.Compare(f_pStrTypeName, "RADIO2") == 0) )
			{
				int nFormNum = m_currentFormBeingBuilt;
				(m_rConfigureForms[nFormNum] as FormConfigure).DetermineGroupBoxSize(ref Control, Device, f_pStrControlName, f_pStrCommandName,
					 f_pStrTypeName, f_pStrGroupListName);
			}
			else if( (f_pStrTypeName == "COMMAND" ) || 
					 (f_pStrTypeName == "MSGCMD" ) || 
					 (f_pStrTypeName == "DEFCMD" ) || (f_pStrTypeName == "PRIOCMD") )
			{
				int nFormNum = m_currentFormBeingBuilt;
				(m_rConfigureForms[nFormNum] as FormConfigure).DetermineControlSize(f_pStrControlName, ref Control);
				
			}
			else if ( (f_pStrTypeName == "EDIT") || 
					 (f_pStrTypeName == "EDIT_READONLY") || 
					 (f_pStrTypeName == "BLOCK") || 
					 (f_pStrTypeName == "BLOCK_STRING") )
			{
				if ( (f_pStrTypeName == "BLOCK") || 
					 (f_pStrTypeName == "BLOCK_STRING") )
					bBlock = true;
				else
					bBlock = false;

                SizeF pStaticTextSize = new SizeF();
                SizeF pEditSize = new SizeF();
				this[m_currentFormBeingBuilt].DetermineEditSize(f_pStrControlName, f_pStrTypeName, ref Device, 
					f_nIndex, ref pStaticTextSize, ref pEditSize,  ref Control, bBlock);
			}
			else if ((f_pStrTypeName == "COMBOBOX") || (f_pStrTypeName == "COMBOBOX_INT"))		// Compute combo box size
			{
				this[m_currentFormBeingBuilt].DetermineComboSize(ref Control, ( Device.m_ObArraySettings[f_nIndex] as DeviceSetting));

			}
		}

        private SizeF PixelsToFormUnits(ref SizeF PixelSize, int nPoints, string strFontName)
        {
            SizeF MapSize = new SizeF();
            return MapSize;
        }

		public void ReleaseResources()
		{
			GC.SuppressFinalize(this);
		}
		#endregion
	}

}
