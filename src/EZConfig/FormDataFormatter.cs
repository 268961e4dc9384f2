/*
 * Keeps per-symbology prefix and suffix entries and data-format entries for the main and auxiliary
 * port in four ArrayLists, and drives the dialogs that edit them. Add buttons build a chain of
 * wizard forms into m_pDataFormatterChildForms and show the first one modally, while
 * m_nCurrentChildFormIndex tracks the step that Back and Cancel act on. Edit and delete handlers
 * take the selected symbology and search the matching list for an entry of the right kind, prefix
 * or suffix. Edit creates an entry when none is found, and both refresh the list box afterwards.
 * Checkbox handlers turn each check into a "0" or "1" string, and OK maps the formatter-state
 * radio buttons to a code in m_pStrFormatState before closing.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Specialized;

namespace EZConfig
{
	public partial class FormDataFormatter : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TabPage PrefixSuffixTabPage;
		private System.Windows.Forms.TabPage DataFormatTabPage;
		private System.Windows.Forms.Button button5;
		private System.Windows.Forms.Button button6;
		private System.Windows.Forms.Button m_BtnDeletePrefix;
		private System.Windows.Forms.Button button8;
		private System.Windows.Forms.Button button18;
		private System.Windows.Forms.Button button19;
		private System.Windows.Forms.Button button20;
		private System.Windows.Forms.Button button21;
        private System.Windows.Forms.Button button22;
		private System.Windows.Forms.Button button23;
		/// <summary>
		/// Last location passed to UpdateFormsLocation; an X of 0 is treated as no location
		/// recorded yet.
		/// </summary>
		private System.Drawing.Point m_prevPoint;
		/// <summary>
		/// Wizard forms built by the Create...Pages methods; index 0 is always the page shown
		/// first, and Back and Cancel walk this list.
		/// </summary>
		private ArrayList m_pDataFormatterChildForms;
		/// <summary>
		/// Step of the wizard currently shown; every Add handler resets it to 0 before showing page
		/// 0.
		/// </summary>
		private int m_nCurrentChildFormIndex;
        private System.Windows.Forms.Button button9;
		private System.Windows.Forms.Button button10;
		private System.Windows.Forms.Button button11;
		private System.Windows.Forms.Button button12;
		private System.Windows.Forms.Button m_BtnAddPrefix;
		private System.Windows.Forms.ListBox m_LstBxPrefix;
		/// <summary>
		/// Full list of symbology names; SymbologiesToAdd and AuxSymbologiesToAdd compare it
		/// against existing entries, and both data-format builders receive it.
		/// </summary>
		private StringCollection m_pStrarraySymbology;
		/// <summary>
		/// Main-port prefix and suffix entries; the edit handlers look up at most one prefix and
		/// one suffix per symbology here, told apart by m_bIsAPrefix.
		/// </summary>
		private ArrayList m_pObArrayPrefixSuffix = new System.Collections.ArrayList();
		/// <summary>
		/// Main-port data-format entries; a count above one enables button22 and button23.
		/// </summary>
		private ArrayList m_pObArrayFormat = new System.Collections.ArrayList();
        /// <summary>
        /// Auxiliary-port counterparts of the two lists above, edited only through the Aux
        /// handlers.
        /// </summary>
        private ArrayList m_pObArrayAuxPrefixSuffix = new System.Collections.ArrayList();
        private ArrayList m_pObArrayAuxFormat = new System.Collections.ArrayList();

		/// <summary>
		/// Term ID list passed, together with the symbology list, to both data-format page
		/// builders.
		/// </summary>
		private ArrayList m_pStrarrayTermID;
		private System.Drawing.Font m_Font;
        private bool m_bAuxPresent;
		private bool m_bAux;
		/// <summary>
		/// Passed to every PreSufDataSheetDlg, which inserts it as the code ID.
		/// </summary>
		private string m_pStrCodeID;
		/// <summary>
		/// Format-state code written by the OK handler; it stays null if the form closes any other
		/// way.
		/// </summary>
		private string m_pStrFormatState = null;
        private string m_pStrAuxFormatState = null;
        private System.Windows.Forms.TabControl m_TabCntrlDataFormatter;
		private System.Windows.Forms.GroupBox m_GrpBxTransmit;
		private System.Windows.Forms.CheckBox m_ChkBxAimId;
		private System.Windows.Forms.CheckBox m_ChkBxCodeId;
		private System.Windows.Forms.GroupBox m_GrpBxDataEnable;
		private System.Windows.Forms.CheckBox m_ChkBxSuffixOn;
		private System.Windows.Forms.CheckBox m_ChkBxPrefixOn;
		/// <summary>
		/// Entry most recently started by the main-port Add wizard.
		/// </summary>
		private PreSufEntry m_pPrefixSuffix = null;
		private FormatKeyEntry m_pFormatKey = null;
		private System.Windows.Forms.RadioButton m_pRadioBtnRequired;
		private System.Windows.Forms.RadioButton m_pRadioBtnOn;
		private System.Windows.Forms.RadioButton m_pRadioBtnOff;
		private System.Windows.Forms.GroupBox m_pGrpBxFormatterState;
		private System.Windows.Forms.ListBox m_pLstBxDataFormat;
		private System.Windows.Forms.TabPage AuxPreSufTabPage;
		private System.Windows.Forms.TabPage AuxDataFormatTabPage;
		/// <summary>
		/// Entry most recently started by the aux-port Add wizard.
		/// </summary>
		private PreSufEntry m_pAuxPrefixSuffix = null;
		private FormatKeyEntry m_pAuxFormatKey = null;
		private System.Windows.Forms.Button button4;
		private System.Windows.Forms.Button button24;
		private System.Windows.Forms.Button button25;
		private System.Windows.Forms.Button button26;
		private System.Windows.Forms.Button button28;
		private System.Windows.Forms.Button button29;
		private System.Windows.Forms.Button button30;
		private System.Windows.Forms.Button button31;
		private System.Windows.Forms.Button button32;
		private System.Windows.Forms.Button button33;
		private System.Windows.Forms.Button button34;
		private System.Windows.Forms.Button button35;
		private System.Windows.Forms.Button button36;
		private System.Windows.Forms.Button button37;
		private System.Windows.Forms.Button button38;
		private System.Windows.Forms.Button button39;
		private System.Windows.Forms.Button button40;
		private System.Windows.Forms.Button button41;
		private System.Windows.Forms.ListBox m_pLstBxAuxSymbology;
		private System.Windows.Forms.ListBox m_pLstBxAuxDataFormat;
		private System.Windows.Forms.GroupBox m_pGrpBxAuxFormatterState;
		private System.Windows.Forms.RadioButton m_pRadioBtnAuxRequired;
		private System.Windows.Forms.RadioButton m_pRadioBtnAuxOn;
		private System.Windows.Forms.RadioButton m_pRadioBtnAuxOff;
		private System.Windows.Forms.Button m_BtnAuxAdd;
		/// <summary>
		/// Set to true every time a data-format Add wizard is started.
		/// </summary>
		private bool m_bPreSufAdded;
		private System.Windows.Forms.DataGrid m_pDGDataFormat;
		private System.Windows.Forms.DataGrid m_DgBxPrefix;
		private System.Windows.Forms.DataGridTableStyle dataGridTableStyle1;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn1;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn2;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn3;
		private System.Windows.Forms.DataGridTableStyle dataGridTableStyle2;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn4;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn5;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn6;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn7;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn8;
		private	System.Windows.Forms.RadioButton m_pRadioBtnDFOn;
		private	System.Windows.Forms.RadioButton m_pRadioBtnDFRequired;
		/// <summary>
		/// Required designer variable.
		/// </summary>
        
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Feature states kept as strings: UpdateCheckBoxes checks a box on "1" and hides it on
		/// "HIDE_BUTTON", and the checkbox handlers write back "0" or "1".
		/// </summary>
		public string m_pStrPrefixOn;
		public string m_pStrSuffixOn;
		public string m_pStrCodeIDState;
		public string m_pStrAimIDState;

        /// <summary>
        /// Wizard pages for the main port; m_pPreSufSymbology has no aux counterpart.
        /// </summary>
        public PreSufSymbologyDlg m_pPreSufSymbology = null;
		public PreSufSelectDlg m_pPreSufSelect = null; 
		public PreSufSelectDataDlg m_pPreSufData = null;
        
        public TermIdSelectionDlg m_pFormatTermIDPage = null;
		public PrimAltSelectionDlg m_pFormatAltPage = null;
		public CodeLengthSelectionDlg m_pFormatLengthPage = null;
		public DataSelectionDlg m_pFormatDataPage = null;
		public FormatSymbologySelectionDlg m_pFormatSymbolPage = null;

        /// <summary>
        /// Wizard pages for the auxiliary port, mirroring the main-port set above.
        /// </summary>
        public PreSufSelectDlg m_pAuxPreSufSelect = null;
		public PreSufSelectDataDlg m_pAuxPreSufData = null;
		public TermIdSelectionDlg m_pAuxFormatTermIDPage = null;
        public PrimAltSelectionDlg m_pAuxFormatAltPage = null;
		public CodeLengthSelectionDlg m_pAuxFormatLengthPage = null;
		public DataSelectionDlg m_pAuxFormatDataPage = null;
		public FormatSymbologySelectionDlg m_pAuxFormatSymbolPage = null;
        
        public Device m_pDeviceobj;
        public string m_strDeviceName;

		private static int MAX_PRE_SUF_DLGS = 3;
		/// <summary>
		/// Read-only views of the state strings, so the caller can read the results after the form
		/// closes.
		/// </summary>
		public string PrefixOn
		{
			get {return m_pStrPrefixOn;}
		}
		public string SuffixOn
		{
			get {return m_pStrSuffixOn;}
		}
		public string CodeIDState
		{
			get {return m_pStrCodeIDState;}
		} 
		public string AimIDState
		{
			get {return m_pStrAimIDState;}
		}

		/// <summary>
		/// null unless OK was pressed while one of the five state radio buttons was checked;
		/// otherwise a code from "0" to "4".
		/// </summary>
		public string FormatState
		{
			get
			{
				return m_pStrFormatState;
			}
		}

        /// <summary>
        /// Turns on the delete and edit buttons for the main prefix/suffix list; the delete
        /// handlers call the disabling counterpart when the list becomes empty.
        /// </summary>
        private void EnablePrefixSufixButtons()
		{
			m_BtnDeletePrefix.Enabled = true;
			button5.Enabled = true;
			button6.Enabled = true;
			button8.Enabled = true;
		}

		private void DisablePrefixSufixButtons()
		{
			button5.Enabled = false;
			button6.Enabled = false;
			button8.Enabled = false;
			m_BtnDeletePrefix.Enabled = false;
		}

        /// <summary>
        /// Enables the per-entry data-format buttons; button22 and button23 need at least two
        /// entries, so with one entry they stay off.
        /// </summary>
        private void EnableDataformatItems()
		{
			button19.Enabled = true;
			button20.Enabled = true;
			button21.Enabled = true;

			if (m_pObArrayFormat.Count > 1)
			{
                button22.Enabled = true;
				button23.Enabled = true;
			}
			else
			{
                button22.Enabled = false;
				button23.Enabled = false;
			}
		}

		/// <summary>
		/// Disables buttons 19 to 21 but still sets button22 and button23 from the entry count,
		/// using the same rule as EnableDataformatItems.
		/// </summary>
		private void DisableDataformatItems()
		{
			button19.Enabled = false;
			button20.Enabled = false;
			button21.Enabled = false;
			if (m_pObArrayFormat.Count > 1)
			{
                button22.Enabled = true;
				button23.Enabled = true;
			}
			else
			{
                button22.Enabled = false;
				button23.Enabled = false;
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
        
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
        
		private void button1_Click(object sender, EventArgs e)
		{

		}

		private void OnOk_Click(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Starts the main-port add wizard only when some symbology still has no entry; if none is
		/// left, nothing happens. The first page is shown modally, so this call blocks until the
		/// wizard closes.
		/// </summary>
		private void OnPrefixSuffixAdd_Click(object sender, System.EventArgs e)
		{
            PreSufEntry pNewPrefixSuffix;

			StringCollection pStrarraySymbology = new StringCollection();

			if (SymbologiesToAdd(ref pStrarraySymbology))
			{
                pNewPrefixSuffix = new PreSufEntry();

                m_pPrefixSuffix = pNewPrefixSuffix;

				// Must run before index 0 is read below, because it fills
				// m_pDataFormatterChildForms.
				CreatePrefixSuffixPages(ref pStrarraySymbology, ref pNewPrefixSuffix);

				m_nCurrentChildFormIndex = 0;
				((Form)m_pDataFormatterChildForms[0]).ShowDialog();

			}
		}

		/// <summary>
		/// Steps back one wizard page by closing the active form; at index 0 the decrement gives
		/// -1, so nothing happens on the first page.
		/// </summary>
		public void OnBack_Click(object sender, EventArgs e)
		{
			int nChildFormIndex = m_nCurrentChildFormIndex - 1;
			if (nChildFormIndex != -1)
			{
				// Closing the current modal page ends its ShowDialog call.
				((Form)m_pDataFormatterChildForms[m_nCurrentChildFormIndex]).Close();
				m_nCurrentChildFormIndex = nChildFormIndex;
			}
		}

		/// <summary>
		/// Ends every wizard page in the list, starting from index 0, by setting its result; a
		/// stacked modal page that is closed directly only closes when it is the top one. With an
		/// empty list the guard skips the loop.
		/// </summary>
		public void OnCancel_Click(object sender, EventArgs e)
		{
			int nCount = 0;

			if (nCount < m_pDataFormatterChildForms.Count)
			{
				do
				{
					((Form)m_pDataFormatterChildForms[nCount]).DialogResult = DialogResult.Cancel;

					nCount++;
				}while (nCount < m_pDataFormatterChildForms.Count);
			}
		}

		/// <summary>
		/// Edits the prefix for the selected symbology. The loop stops at the first entry with that
		/// symbology and m_bIsAPrefix true. If it runs off the end, a new prefix entry is built,
		/// and it is added only when the data sheet returns OK. E.g. with [A suffix, B prefix] and
		/// A selected, both are passed and a fresh A prefix is created.
		/// </summary>
		private void OnEditPrefix()
		{
			PreSufEntry pPrefixSuffix;

			PreSufDataSheetDlg pPrefixSufdlg;
			
			string strSymbology = null;

			bool bNewEntry;

			// False means nothing is selected; then neither the dialog nor the list refresh runs.
			if(GetCurrentSelection(ref strSymbology))
			{
				// search to see whether an existing entry is present. If not create a default entry.
				int nUpper = 0;
				// With an empty list the search is skipped and a new entry is made directly.
				if (nUpper < m_pObArrayPrefixSuffix.Count)
				{
					for(;;)
					{
						pPrefixSuffix = m_pObArrayPrefixSuffix[nUpper] as PreSufEntry;

						if(strSymbology == pPrefixSuffix.m_pStrSymbology)
						{
							if(pPrefixSuffix.m_bIsAPrefix == true)
							{
								bNewEntry = false;
	
								break;
							}
						}
						// Reaching the end without a match means this symbology has no prefix yet.
						if(++nUpper >= m_pObArrayPrefixSuffix.Count)
						{
							bNewEntry = true;

							pPrefixSuffix = new PreSufEntry();

							pPrefixSuffix.m_pStrSymbology = strSymbology;

							pPrefixSuffix.m_bIsAPrefix = true;
							break;
						}
					}
				}
				else
				{
					bNewEntry = true;

					pPrefixSuffix = new PreSufEntry();

					pPrefixSuffix.m_pStrSymbology = strSymbology;

					pPrefixSuffix.m_bIsAPrefix = true;
				}

				pPrefixSufdlg = new PreSufDataSheetDlg(m_pStrCodeID);

				// Seeds the dialog with the entry's current text; a new entry supplies whatever
				// PreSufEntry starts with.
				pPrefixSufdlg.m_pStrData = pPrefixSuffix.m_pStrData;

				if (pPrefixSufdlg.ShowDialog() == DialogResult.OK)
				{
					// SetData receives the full text plus the left and right parts the dialog
					// produced.
					pPrefixSuffix.SetData(pPrefixSufdlg.m_pStrData, pPrefixSufdlg.m_pStrLeftData, pPrefixSufdlg.m_pStrRightData);

					if (bNewEntry == true)
					{
						m_pObArrayPrefixSuffix.Add(pPrefixSuffix);
					}
				}
				// Runs even after Cancel, so the list box always reflects m_pObArrayPrefixSuffix.
				UpdatePrefixListBox();
			}
		}

		/// <summary>
		/// Same search and create-on-OK flow as OnEditPrefix, but it matches entries whose
		/// m_bIsAPrefix is false.
		/// </summary>
		private void OnEditSuffix()
		{
			PreSufEntry pPrefixSuffix = null;

			PreSufDataSheetDlg pPrefixSufdlg;
	
			string strSymbology = null;

			bool bNewEntry;

			if(GetCurrentSelection(ref strSymbology))
			{
				// search to see whether an existing entry is present. If not create a default entry.
				int nUpper = 0;
				if (nUpper < m_pObArrayPrefixSuffix.Count)
				{
					for(;;)
					{
						pPrefixSuffix = m_pObArrayPrefixSuffix[nUpper] as PreSufEntry;

						if(strSymbology == pPrefixSuffix.m_pStrSymbology)
						{
							if(pPrefixSuffix.m_bIsAPrefix == false)
							{
								bNewEntry = false;
	
								break;
							}
						}
						if(++nUpper >= m_pObArrayPrefixSuffix.Count)
						{
							bNewEntry = true;

							pPrefixSuffix = new PreSufEntry();

							pPrefixSuffix.m_pStrSymbology = strSymbology;

							pPrefixSuffix.m_bIsAPrefix = false;

							break;
						}
					}
				}
				else
				{
					bNewEntry = true;

					pPrefixSuffix = new PreSufEntry();

					pPrefixSuffix.m_pStrSymbology = strSymbology;

					pPrefixSuffix.m_bIsAPrefix = false;
				}

				pPrefixSufdlg = new PreSufDataSheetDlg(m_pStrCodeID);
				
				pPrefixSufdlg.m_pStrData = pPrefixSuffix.m_pStrData;

				if (pPrefixSufdlg.ShowDialog() == DialogResult.OK)
				{
					pPrefixSuffix.SetData(pPrefixSufdlg.m_pStrData, pPrefixSufdlg.m_pStrLeftData, 
											pPrefixSufdlg.m_pStrRightData);

					if (bNewEntry == true)
					{
						m_pObArrayPrefixSuffix.Add(pPrefixSuffix);
					}
				}
				UpdatePrefixListBox();
			}
		}

		/// <summary>
		/// Auxiliary-port version of OnEditPrefix: the selection comes from GetAuxCurrentSelection
		/// and entries live in m_pObArrayAuxPrefixSuffix.
		/// </summary>
		private void OnAuxEditPrefix()
		{
			PreSufEntry pPrefixSuffix;

			PreSufDataSheetDlg pPrefixSufdlg;
			
			string strSymbology = null;

			bool bNewEntry;

			if(GetAuxCurrentSelection(ref strSymbology))
			{
				// search to see whether an existing entry is present. If not create a default entry.
				int nUpper = 0;
				if (nUpper < m_pObArrayAuxPrefixSuffix.Count)
				{
					for(;;)
					{
						pPrefixSuffix = m_pObArrayAuxPrefixSuffix[nUpper] as PreSufEntry;

						if(strSymbology == pPrefixSuffix.m_pStrSymbology)
						{
							if(pPrefixSuffix.m_bIsAPrefix == true)
							{
								bNewEntry = false;
	
								break;
							}
						}
						if(++nUpper >= m_pObArrayAuxPrefixSuffix.Count)
						{
							bNewEntry = true;

							pPrefixSuffix = new PreSufEntry();

							pPrefixSuffix.m_pStrSymbology = strSymbology;

							pPrefixSuffix.m_bIsAPrefix = true;
							break;
						}
					}
				}
				else
				{
					bNewEntry = true;

					pPrefixSuffix = new PreSufEntry();

					pPrefixSuffix.m_pStrSymbology = strSymbology;

					pPrefixSuffix.m_bIsAPrefix = true;
				}

				pPrefixSufdlg = new PreSufDataSheetDlg(m_pStrCodeID);

				pPrefixSufdlg.m_pStrData = pPrefixSuffix.m_pStrData;

				if (pPrefixSufdlg.ShowDialog() == DialogResult.OK)
				{
					pPrefixSuffix.SetData(pPrefixSufdlg.m_pStrData, pPrefixSufdlg.m_pStrLeftData, pPrefixSufdlg.m_pStrRightData);

					if (bNewEntry == true)
					{
						m_pObArrayAuxPrefixSuffix.Add(pPrefixSuffix);
					}
				}
				UpdateAuxPrefixListBox();
			}
		}

		/// <summary>
		/// Auxiliary-port version of OnEditSuffix, with the same lookup and the same rule of adding
		/// only on OK.
		/// </summary>
		private void OnAuxEditSuffix()
		{
			PreSufEntry pPrefixSuffix = null;

			PreSufDataSheetDlg pPrefixSufdlg;
	
			string strSymbology = null;

			bool bNewEntry;

			if(GetAuxCurrentSelection(ref strSymbology))
			{
				// search to see whether an existing entry is present. If not create a default entry.
				int nUpper = 0;
				if (nUpper < m_pObArrayAuxPrefixSuffix.Count)
				{
					for(;;)
					{
						pPrefixSuffix = m_pObArrayAuxPrefixSuffix[nUpper] as PreSufEntry;

						if(strSymbology == pPrefixSuffix.m_pStrSymbology)
						{
							if(pPrefixSuffix.m_bIsAPrefix == false)
							{
								bNewEntry = false;
	
								break;
							}
						}
						if(++nUpper >= m_pObArrayAuxPrefixSuffix.Count)
						{
							bNewEntry = true;

							pPrefixSuffix = new PreSufEntry();

							pPrefixSuffix.m_pStrSymbology = strSymbology;

							pPrefixSuffix.m_bIsAPrefix = false;

							break;
						}
					}
				}
				else
				{
					bNewEntry = true;

					pPrefixSuffix = new PreSufEntry();

					pPrefixSuffix.m_pStrSymbology = strSymbology;

					pPrefixSuffix.m_bIsAPrefix = false;
				}

				// The data sheet takes m_pStrCodeID on both ports.
				pPrefixSufdlg = new PreSufDataSheetDlg(m_pStrCodeID);
				
				pPrefixSufdlg.m_pStrData = pPrefixSuffix.m_pStrData;

				if (pPrefixSufdlg.ShowDialog() == DialogResult.OK)
				{
					pPrefixSuffix.SetData(pPrefixSufdlg.m_pStrData, pPrefixSufdlg.m_pStrLeftData, 
											pPrefixSufdlg.m_pStrRightData);

					if (bNewEntry == true)
					{
						m_pObArrayAuxPrefixSuffix.Add(pPrefixSuffix);
					}
				}
				UpdateAuxPrefixListBox();
			}
		}

		/// <summary>
		/// Picks the main or aux page builder by the selected tab's caption, so renaming either tab
		/// stops its builder from running. Both builders receive the shared symbology and term ID
		/// lists and the same fresh FormatKeyEntry.
		/// </summary>
		private void OnDataFormatAdd_Click(object sender, System.EventArgs e)
		{
			FormatKeyEntry pNewDataFormat = new FormatKeyEntry();

			m_bPreSufAdded = true;

			if (m_TabCntrlDataFormatter.SelectedTab.Text == "Data Format")
			{
				CreateDataFormatPages(ref m_pStrarraySymbology, ref m_pStrarrayTermID, pNewDataFormat, m_bAux);
			}

			else if (m_TabCntrlDataFormatter.SelectedTab.Text == "Aux Data Format" )
			{
                CreateAuxDataFormatPages(ref m_pStrarraySymbology, ref m_pStrarrayTermID, pNewDataFormat, m_bAuxPresent);

			}

			// Whichever builder ran, the wizard starts at page 0 of m_pDataFormatterChildForms and
			// blocks here until it closes.
			m_nCurrentChildFormIndex = 0;
			((Form)m_pDataFormatterChildForms[0]).ShowDialog();
		}
 
		/// <summary>
		/// Dispatches on the tab caption; on any other tab the click does nothing.
		/// </summary>
		private void OnDataFormatEdit_Click(object sender, System.EventArgs e)
		{
            if (m_TabCntrlDataFormatter.SelectedTab.Text == "Data Format")
			{
				OnDataforEditButton();
			}

			else if (m_TabCntrlDataFormatter.SelectedTab.Text == "Aux Data Format" )
			{
				OnAuxDataforEditButton();
			}
		}

		/// <summary>
		/// The flag passed on says whether the aux list, rather than the main one, is cleared.
		/// </summary>
		private void OnDataFormatDeleteAll_Click(object sender, System.EventArgs e)
		{
			if (m_TabCntrlDataFormatter.SelectedTab.Text == "Aux Data Format" )
			{
				OnDataforDeleteAllButton(true);
			}

			else if (m_TabCntrlDataFormatter.SelectedTab.Text == "Data Format")
			{
				OnDataforDeleteAllButton(false);
			}
		}

		/// <summary>
		/// true targets the aux format list and false the main one; other tabs are ignored.
		/// </summary>
		private void OnDataFormatMoveUp_Click(object sender, System.EventArgs e)
		{
			if (m_TabCntrlDataFormatter.SelectedTab.Text == "Aux Data Format")
			{
				OnDataforMoveupButton(true);
			}

			else if (m_TabCntrlDataFormatter.SelectedTab.Text == "Data Format")
			{
				OnDataforMoveupButton(false);
			}
		}

		private void OnDataFormatMoveDown_Click(object sender, System.EventArgs e)
		{
			if (m_TabCntrlDataFormatter.SelectedTab.Text == "Aux Data Format")
			{
				OnDataforMovedownButton(true);
			}

			else if (m_TabCntrlDataFormatter.SelectedTab.Text == "Data Format")
			{
				OnDataforMovedownButton(false);
			}
		}

		private void OnPreSufDeleteAll_Click(object sender, System.EventArgs e)
		{
			OnDeleteAll_Click();
		}

        /// <summary>
        /// Maps the first checked radio button, tested in this order, to a code: Off "0", Required
        /// "1", On "2", DFOn "3", DFRequired "4". If none is checked, the previous value is kept.
        /// The aux buttons give m_pStrAuxFormatState the same way: Off "0", Required "1", On "2".
        /// </summary>
        private void OnDataFormatterOK_Click(object sender, System.EventArgs e)
		{
			if (m_pRadioBtnOff.Checked == true)
			{
				m_pStrFormatState = "0";
			}
			else if (m_pRadioBtnRequired.Checked == true)
			{
				m_pStrFormatState = "1";
			}
			else if(m_pRadioBtnOn.Checked == true)
			{
				m_pStrFormatState = "2";
			}
			else if(m_pRadioBtnDFOn.Checked == true)
			{
				m_pStrFormatState = "3";
			}
			else if(m_pRadioBtnDFRequired.Checked == true)
			{
				m_pStrFormatState = "4";
			}

			if (m_pRadioBtnAuxOff.Checked == true)
			{
				m_pStrAuxFormatState = "0";
			}
			else if (m_pRadioBtnAuxRequired.Checked == true)
			{
				m_pStrAuxFormatState = "1";
			}
			else if (m_pRadioBtnAuxOn.Checked == true)
			{
				m_pStrAuxFormatState = "2";
			}

			Close();
		}

		private void OnDataFormatterCancel_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Apply closes the form the same way Cancel does and leaves m_pStrFormatState untouched.
		/// </summary>
		private void OnDataFormatterApply_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Appends to the caller's collection every symbology that has no entry of either kind in
		/// m_pObArrayPrefixSuffix, and returns true if any was appended. E.g. names [A, B, C] with
		/// entries A prefix and C suffix yield [B] and true. A symbology with only a prefix counts
		/// as present.
		/// </summary>
		private bool SymbologiesToAdd(ref StringCollection f_pStrarraySymbology)
		{
			//return which ones need to be added to the list

			int nUpper1, nUpper2;
			bool bReturnValue = false;

			nUpper1 = 0;
			// An empty master list returns false without touching the collection.
			if (nUpper1 < m_pStrarraySymbology.Count)
			{
				do
				{
					bool bFound = false;
					nUpper2 = 0;
					if (nUpper2 < m_pObArrayPrefixSuffix.Count)
					{
						do
						{

							PreSufEntry pPreSufTemp = m_pObArrayPrefixSuffix[nUpper2] as PreSufEntry;
							if (m_pStrarraySymbology[nUpper1] == pPreSufTemp.m_pStrSymbology)
							{
								bFound = true;
								break;
							}
						}while (++nUpper2 < m_pObArrayPrefixSuffix.Count);
					}
					if (!bFound)
					{
						//need to add this one to this logical array
						f_pStrarraySymbology.Add(m_pStrarraySymbology[nUpper1]);
						bReturnValue = true;
					}

				}while (++nUpper1 < m_pStrarraySymbology.Count);
			}
			return bReturnValue;
		}

		/// <summary>
		/// Same check against m_pObArrayAuxPrefixSuffix; the master name list is shared with the
		/// main port.
		/// </summary>
		private bool AuxSymbologiesToAdd(ref StringCollection f_pStrarraySymbology)
		{
			//return which ones need to be added to the list

			int nUpper1, nUpper2;
			bool bReturnValue = false;

			nUpper1 = 0;
			if (nUpper1 < m_pStrarraySymbology.Count)
			{
				do
				{
					bool bFound = false;
					nUpper2 = 0;
					if (nUpper2 < m_pObArrayAuxPrefixSuffix.Count)
					{
						do
						{

							PreSufEntry pPreSufTemp = m_pObArrayAuxPrefixSuffix[nUpper2] as PreSufEntry;
							if (m_pStrarraySymbology[nUpper1] == pPreSufTemp.m_pStrSymbology)
							{
								bFound = true;
								break;
							}
						}while (++nUpper2 < m_pObArrayAuxPrefixSuffix.Count);
					}
					if (!bFound)
					{
						//need to add this one to this logical array
						f_pStrarraySymbology.Add(m_pStrarraySymbology[nUpper1]);
						bReturnValue = true;
					}

				}while (++nUpper1 < m_pStrarraySymbology.Count);
			}
			return bReturnValue;
		}

		/// <summary>
		/// Pushes the state strings into the checkboxes: "1" checks a box, "HIDE_BUTTON" hides it,
		/// and any other value leaves it as designed.
		/// </summary>
		private void UpdateCheckBoxes()
		{
			if (m_pStrPrefixOn == "1")
			{
				m_ChkBxPrefixOn.Checked = true;
			}


			else if (m_pStrPrefixOn == "HIDE_BUTTON")
			{
				m_ChkBxPrefixOn.Visible = false;
			}

			if (m_pStrSuffixOn == "1" )
			{
				m_ChkBxSuffixOn.Checked = true;
			}


			else if (m_pStrSuffixOn == "HIDE_BUTTON")
			{
				m_ChkBxSuffixOn.Visible = false;

			}

			if (m_pStrAimIDState == "1")
			{
				m_ChkBxAimId.Checked = true;
			}


			else if (m_pStrAimIDState == "HIDE_BUTTON")
			{
				m_ChkBxAimId.Visible = false;
			}

			if (m_pStrCodeIDState == "1")
			{
				m_ChkBxCodeId.Checked = true;
			}

			else if (m_pStrCodeIDState == "HIDE_BUTTON")
			{
				m_ChkBxCodeId.Visible = false;
			}

		}

		/// <summary>
		/// Removes every main-port entry for the selected symbology, prefix and suffix alike, then
		/// disables the edit buttons if the list became empty.
		/// </summary>
		private void OnDelete_Click()
		{
			//we want to just delete the records for this one
			int nUpper;

			PreSufEntry pPrefixSuffix;

			string strSymbology = null;

			if (GetCurrentSelection(ref strSymbology))
			{
				//go through this erasing all with this symbology
				nUpper = 0;
				if (nUpper < m_pObArrayPrefixSuffix.Count)
				{
					for(;;)
					{
						pPrefixSuffix = m_pObArrayPrefixSuffix[nUpper] as PreSufEntry;

						if(strSymbology == pPrefixSuffix.m_pStrSymbology)
						{
							if (pPrefixSuffix != null)
							{
								pPrefixSuffix.DisposePreSufEntry();
							}
							// After RemoveAt the next item moves into this index, so the decrement
							// cancels the ++ below and the same slot is tested again. E.g. [A, A,
							// B] with A selected removes index 0 twice and leaves [B].
							m_pObArrayPrefixSuffix.RemoveAt(nUpper);

							nUpper --;
						}

						if (++nUpper >= m_pObArrayPrefixSuffix.Count)
						{
							break;
						}
					}
				}

				UpdatePrefixListBox();

				if (m_pObArrayPrefixSuffix.Count == 0)
				{
					DisablePrefixSufixButtons();
				}

			}
		}

		/// <summary>
		/// Calls DisposePreSufEntry on every entry before clearing the list, then refreshes the
		/// list box and disables the buttons.
		/// </summary>
		private void OnDeleteAll_Click()
		{
			int nUpper;

			PreSufEntry pPrefixSuffix;

			nUpper = 0;
			if (nUpper < m_pObArrayPrefixSuffix.Count)
			{
				for(;;)
				{
					pPrefixSuffix = m_pObArrayPrefixSuffix[nUpper] as PreSufEntry;

					if (pPrefixSuffix != null)
					{
						pPrefixSuffix.DisposePreSufEntry();
					}

					if (++nUpper >= m_pObArrayPrefixSuffix.Count)
					{
						break;
					}
				}
			}

			m_pObArrayPrefixSuffix.Clear();

			UpdatePrefixListBox();

			DisablePrefixSufixButtons();
		}

		/// <summary>
		/// Each of these four handlers stores "1" when its box is checked and "0" otherwise into
		/// the matching public state string.
		/// </summary>
		private void OnPrefixEnable_Check(object sender, System.EventArgs e)
		{
			m_pStrPrefixOn = (((CheckBox)sender).Checked == false ? 0 : 1).ToString();
		}

		private void OnSuffixEnable_Check(object sender, System.EventArgs e)
		{
			m_pStrSuffixOn = (((CheckBox)sender).Checked == false ? 0 : 1).ToString();
		}

		private void OnPrefixCodid_Check(object sender, System.EventArgs e)
		{
			m_pStrCodeIDState = (((CheckBox)sender).Checked == false ? 0 : 1).ToString();
		}

		private void OnPrefixAimid_Check(object sender, System.EventArgs e)
		{
			m_pStrAimIDState = (((CheckBox)sender).Checked == false ? 0 : 1).ToString();
		}


		/// <summary>
		/// Aux counterpart of OnPrefixSuffixAdd_Click; it shares the same
		/// m_pDataFormatterChildForms list and index.
		/// </summary>
		private void OnAuxPreSufAdd_Click(object sender, System.EventArgs e)
		{
            PreSufEntry pNewPrefixSuffix;

			StringCollection pStrarraySymbology = new StringCollection();

			if (AuxSymbologiesToAdd(ref pStrarraySymbology))
			{
                pNewPrefixSuffix = new PreSufEntry();

                m_pAuxPrefixSuffix = pNewPrefixSuffix;

				CreateAuxPrefixSuffixPages(ref pStrarraySymbology, ref pNewPrefixSuffix);

				m_nCurrentChildFormIndex = 0;
				((Form)m_pDataFormatterChildForms[0]).ShowDialog();

			}
		}

		/// <summary>
		/// Picks by the clicked control's caption: exactly "Edit Prefix" edits the prefix, and any
		/// other caption edits the suffix.
		/// </summary>
		private void OnAuxPreSufEdit_Click(object sender, System.EventArgs e)
		{
            if(((Control)sender).Text == "Edit Prefix")
			{
				OnAuxEditPrefix();
			}
			else
			{
				OnAuxEditSuffix();
			}
		}

		/// <summary>
		/// Same remove-in-place loop as OnDelete_Click, applied to the aux list; it changes no
		/// button state.
		/// </summary>
		private void OnAuxDelete_Click(object sender, System.EventArgs e)
		{
			//we want to just delete the records for this one
			int nUpper;

			PreSufEntry pPrefixSuffix;

			string strSymbology = null;


			if (GetAuxCurrentSelection(ref strSymbology))
			{
				//go through this erasing all with this symbology
				nUpper = 0;
				if (nUpper < m_pObArrayAuxPrefixSuffix.Count)
				{
					for(;;)
					{
						pPrefixSuffix = m_pObArrayAuxPrefixSuffix[nUpper] as PreSufEntry;

						if (strSymbology == pPrefixSuffix.m_pStrSymbology)
						{
							if (pPrefixSuffix != null)
							{
								pPrefixSuffix.DisposePreSufEntry();
							}
							m_pObArrayAuxPrefixSuffix.RemoveAt(nUpper);

							nUpper --;
						}

						if (++nUpper >= m_pObArrayAuxPrefixSuffix.Count)
						{
							break;
						}
					}
				}

				UpdateAuxPrefixListBox();
			}
		}

		/// <summary>
		/// Disposes and clears all aux prefix and suffix entries, then refreshes the aux list box.
		/// </summary>
		private void OnAuxDeleteAll_Click(object sender, System.EventArgs e)
		{
			int nUpper;

			PreSufEntry pPrefixSuffix;

			nUpper = 0;
			if (nUpper < m_pObArrayAuxPrefixSuffix.Count)
			{
				for(;;)
				{
					pPrefixSuffix = m_pObArrayAuxPrefixSuffix[nUpper] as PreSufEntry;

					if (pPrefixSuffix != null)
					{
						pPrefixSuffix.DisposePreSufEntry();
					}

					if (++nUpper >= m_pObArrayAuxPrefixSuffix.Count)
					{
						break;
					}
				}
			}

			m_pObArrayAuxPrefixSuffix.Clear();

			UpdateAuxPrefixListBox();
		}

		/// <summary>
		/// Disposes each format entry of the chosen port, then clears that list. For the main port
		/// the count is 0 right after Clear, so the DisableDataformatItems branch is the one that
		/// runs.
		/// </summary>
		private void OnDataforDeleteAllButton(bool f_bAuxTabPage)
		{
			int nUpper;

			if (f_bAuxTabPage == true)
			{
				nUpper = 0;
				if (nUpper < m_pObArrayAuxFormat.Count)
				{
					for(;;)
					{
						FormatKeyEntry pDataFormat = m_pObArrayAuxFormat[nUpper] as FormatKeyEntry;

						if (pDataFormat != null)
						{
							pDataFormat.DisposeKeyEntry();
						}

						if (++nUpper >= m_pObArrayAuxFormat.Count)
						{
							break;
						}
					}
				}

				m_pObArrayAuxFormat.Clear();

				UpdateAuxFormatListBox();
			}

			else
			{
				nUpper = 0;
				if (nUpper < m_pObArrayFormat.Count)
				{
					for(;;)
					{
						FormatKeyEntry pDataFormat = m_pObArrayFormat[nUpper] as FormatKeyEntry;

						if (pDataFormat != null)
						{
							pDataFormat.DisposeKeyEntry();
						}

						if (++nUpper >= m_pObArrayFormat.Count)
						{
							break;
						}
					}
				}

				m_pObArrayFormat.Clear();

				UpdateFormatListBox();

				if (m_pObArrayFormat.Count > 0)
				{
					if (m_pObArrayFormat.Count > 1)
					{
                        button22.Enabled = true;
						button23.Enabled = true;
					}
					else
					{
                        button22.Enabled = false;
						button23.Enabled = false;
					}
				}
				else
				{
                    DisableDataformatItems();
				}

			}
		}

		/// <summary>
		/// Looks up display text by ID from the shared application settings.
		/// </summary>
		private string GetStringLiteral(string f_pStrLiteralId)
		{
			return CApplicationSettings.GetStringLiteral(f_pStrLiteralId);
		}

		/// <summary>
		/// Moves every wizard page to form_loc so the pages stay stacked, but only when the wizard
		/// is past its first page.
		/// </summary>
		private void UpdateFormsLocation(object sender, System.Drawing.Point form_loc)
		{
			//change the location of our child windows

			int nUpper;

			if(m_nCurrentChildFormIndex > 0)//we only do this if we have a current child form
			{
				// An X of 0 is read as no previous point recorded yet.
				if(m_prevPoint.X == 0)
				{
					m_prevPoint = form_loc;
				}

				nUpper = 0;
				if (nUpper < m_pDataFormatterChildForms.Count)
				{
					do
					{
						((Form)m_pDataFormatterChildForms[nUpper]).Location = form_loc;
					}while (++nUpper < m_pDataFormatterChildForms.Count);
				}
				// Records the location applied to the pages for the next call.
				m_prevPoint = form_loc;
			}
		}

		private void AddValueToDataGrid()
		{
		}

		private void PrefixSuffixTabPage_Click(object sender, System.EventArgs e)
		{
		}
	}
}
