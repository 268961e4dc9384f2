/*
 * The data formatter's layout, its wizard pages and its lists. A wizard is a chain of modal
 * pages: Next shows the following page on top of the current one, Back closes the top page, and
 * Finish copies the pages' results into the entry, adds it to its list and closes every page.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Windows.Forms;

namespace EZConfig
{
	public partial class FormDataFormatter
	{
		/// <summary>
		/// Edits the caller's entry lists in place; each state is "0"/"1" (the formatter states
		/// "0" to "4") or "HIDE_BUTTON" where the device lacks the setting.
		/// </summary>
		public FormDataFormatter(StringCollection f_pStrarraySymbology, ArrayList f_pStrarrayTermID, ArrayList f_pObArrayPrefixSuffix, ArrayList f_pObArrayFormat,
			ArrayList f_pObArrayAuxPrefixSuffix, ArrayList f_pObArrayAuxFormat, string f_pStrCodeID, string f_pStrPrefixOn, string f_pStrSuffixOn,
			string f_pStrCodeIDState, string f_pStrAimIDState, string f_pStrFormatState, string f_pStrAuxFormatState, bool f_bAuxPresent)
		{
			// The constructor keeps references to the caller's lists rather than copies. Adds,
			// edits, deletes and moves made here therefore change the caller's lists directly.
			m_pStrarraySymbology = f_pStrarraySymbology;
			m_pStrarrayTermID = f_pStrarrayTermID;
			m_pObArrayPrefixSuffix = f_pObArrayPrefixSuffix;
			m_pObArrayFormat = f_pObArrayFormat;
			m_pObArrayAuxPrefixSuffix = f_pObArrayAuxPrefixSuffix;
			m_pObArrayAuxFormat = f_pObArrayAuxFormat;
			m_pStrCodeID = f_pStrCodeID;
			m_pStrPrefixOn = f_pStrPrefixOn;
			m_pStrSuffixOn = f_pStrSuffixOn;
			m_pStrCodeIDState = f_pStrCodeIDState;
			m_pStrAimIDState = f_pStrAimIDState;
			m_bAuxPresent = f_bAuxPresent;
			// Stays empty until a wizard is opened; SetPages then replaces it with that wizard's
			// pages.
			m_pDataFormatterChildForms = new ArrayList();
			// Must run before the calls below, which read check boxes, radio buttons and tab pages
			// that InitializeComponent creates.
			InitializeComponent();
			UpdateCheckBoxes();
			// The array order, not the on-screen order, maps state to button. Example: "1" checks
			// Required and "2" checks On, though On is drawn above Required. "3" and "4" pick the
			// keep-prefix/suffix variants.
			CheckStateRadioButton(m_pGrpBxFormatterState, new RadioButton[] { m_pRadioBtnOff, m_pRadioBtnRequired, m_pRadioBtnOn, m_pRadioBtnDFOn, m_pRadioBtnDFRequired }, f_pStrFormatState);
			// The aux group has only three buttons, so "3" or "4" check nothing here.
			CheckStateRadioButton(m_pGrpBxAuxFormatterState, new RadioButton[] { m_pRadioBtnAuxOff, m_pRadioBtnAuxRequired, m_pRadioBtnAuxOn }, f_pStrAuxFormatState);
			// Only the aux tabs are removed; their list boxes still exist and are still filled
			// below.
			if (!m_bAuxPresent)
			{
				m_TabCntrlDataFormatter.TabPages.Remove(AuxPreSufTabPage);
				m_TabCntrlDataFormatter.TabPages.Remove(AuxDataFormatTabPage);
			}
			// Fills all four lists. The main prefix and format lists also enable or disable their
			// buttons, depending on whether they hold entries.
			UpdatePrefixListBox();
			UpdateFormatListBox();
			UpdateAuxPrefixListBox();
			UpdateAuxFormatListBox();
		}

		/// <summary>
		/// null unless OK was pressed; "0" to "2" like FormatState.
		/// </summary>
		public string AuxFormatState
		{
			get { return m_pStrAuxFormatState; }
		}

		/// <summary>
		/// The aux data format tab wires the same handlers as the main data format tab.
		/// OnDataFormatDelete_Click, for one, tells the two apart by the selected tab's caption.
		/// Buttons on each tab sit at x 396, 30 apart.
		/// </summary>
		private void InitializeComponent()
		{
			this.m_TabCntrlDataFormatter = new TabControl();
			this.PrefixSuffixTabPage = new TabPage("Prefix/Suffix");
			this.DataFormatTabPage = new TabPage("Data Format");
			this.AuxPreSufTabPage = new TabPage("Aux Prefix/Suffix");
			this.AuxDataFormatTabPage = new TabPage("Aux Data Format");
			this.m_TabCntrlDataFormatter.SetBounds(8, 8, 504, 356);
			this.m_TabCntrlDataFormatter.TabPages.AddRange(new TabPage[] { this.PrefixSuffixTabPage, this.DataFormatTabPage, this.AuxPreSufTabPage, this.AuxDataFormatTabPage });

			this.m_LstBxPrefix = AddControl<ListBox>(this.PrefixSuffixTabPage, "", 8, 8, 380);
			(this.m_BtnAddPrefix = AddControl<Button>(this.PrefixSuffixTabPage, "Add...", 396, 8, 92)).Click += new EventHandler(this.OnPrefixSuffixAdd_Click);
			(this.button5 = AddControl<Button>(this.PrefixSuffixTabPage, "Edit Prefix", 396, 38, 92)).Click += delegate { OnEditPrefix(); };
			(this.button6 = AddControl<Button>(this.PrefixSuffixTabPage, "Edit Suffix", 396, 68, 92)).Click += delegate { OnEditSuffix(); };
			(this.m_BtnDeletePrefix = AddControl<Button>(this.PrefixSuffixTabPage, "Delete", 396, 98, 92)).Click += delegate { OnDelete_Click(); };
			(this.button8 = AddControl<Button>(this.PrefixSuffixTabPage, "Delete All", 396, 128, 92)).Click += new EventHandler(this.OnPreSufDeleteAll_Click);
			this.m_GrpBxDataEnable = AddControl<GroupBox>(this.PrefixSuffixTabPage, "Send", 8, 224, 184);
			(this.m_ChkBxPrefixOn = AddControl<CheckBox>(this.m_GrpBxDataEnable, "Prefix", 12, 24, 160)).CheckedChanged += new EventHandler(this.OnPrefixEnable_Check);
			(this.m_ChkBxSuffixOn = AddControl<CheckBox>(this.m_GrpBxDataEnable, "Suffix", 12, 52, 160)).CheckedChanged += new EventHandler(this.OnSuffixEnable_Check);
			this.m_GrpBxTransmit = AddControl<GroupBox>(this.PrefixSuffixTabPage, "Transmit", 204, 224, 184);
			(this.m_ChkBxCodeId = AddControl<CheckBox>(this.m_GrpBxTransmit, "Code ID", 12, 24, 160)).CheckedChanged += new EventHandler(this.OnPrefixCodid_Check);
			(this.m_ChkBxAimId = AddControl<CheckBox>(this.m_GrpBxTransmit, "AIM ID", 12, 52, 160)).CheckedChanged += new EventHandler(this.OnPrefixAimid_Check);

			this.m_pLstBxDataFormat = AddControl<ListBox>(this.DataFormatTabPage, "", 8, 8, 380);
			(this.button18 = AddControl<Button>(this.DataFormatTabPage, "Add...", 396, 8, 92)).Click += new EventHandler(this.OnDataFormatAdd_Click);
			(this.button19 = AddControl<Button>(this.DataFormatTabPage, "Edit...", 396, 38, 92)).Click += new EventHandler(this.OnDataFormatEdit_Click);
			(this.button20 = AddControl<Button>(this.DataFormatTabPage, "Delete", 396, 68, 92)).Click += new EventHandler(this.OnDataFormatDelete_Click);
			(this.button21 = AddControl<Button>(this.DataFormatTabPage, "Delete All", 396, 98, 92)).Click += new EventHandler(this.OnDataFormatDeleteAll_Click);
			(this.button22 = AddControl<Button>(this.DataFormatTabPage, "Move Up", 396, 128, 92)).Click += new EventHandler(this.OnDataFormatMoveUp_Click);
			(this.button23 = AddControl<Button>(this.DataFormatTabPage, "Move Down", 396, 158, 92)).Click += new EventHandler(this.OnDataFormatMoveDown_Click);
			this.m_pGrpBxFormatterState = AddControl<GroupBox>(this.DataFormatTabPage, "Data Formatter", 8, 224, 380);
			this.m_pRadioBtnOff = AddControl<RadioButton>(this.m_pGrpBxFormatterState, "Off", 12, 20, 170);
			this.m_pRadioBtnOn = AddControl<RadioButton>(this.m_pGrpBxFormatterState, "On", 12, 44, 170);
			this.m_pRadioBtnRequired = AddControl<RadioButton>(this.m_pGrpBxFormatterState, "Required", 12, 68, 170);
			this.m_pRadioBtnDFOn = AddControl<RadioButton>(this.m_pGrpBxFormatterState, "On, keep prefix/suffix", 190, 20, 180);
			this.m_pRadioBtnDFRequired = AddControl<RadioButton>(this.m_pGrpBxFormatterState, "Required, keep prefix/suffix", 190, 44, 180);

			this.m_pLstBxAuxSymbology = AddControl<ListBox>(this.AuxPreSufTabPage, "", 8, 8, 380);
			(this.m_BtnAuxAdd = AddControl<Button>(this.AuxPreSufTabPage, "Add...", 396, 8, 92)).Click += new EventHandler(this.OnAuxPreSufAdd_Click);
			(this.button24 = AddControl<Button>(this.AuxPreSufTabPage, "Edit Prefix", 396, 38, 92)).Click += new EventHandler(this.OnAuxPreSufEdit_Click);
			(this.button25 = AddControl<Button>(this.AuxPreSufTabPage, "Edit Suffix", 396, 68, 92)).Click += new EventHandler(this.OnAuxPreSufEdit_Click);
			(this.button26 = AddControl<Button>(this.AuxPreSufTabPage, "Delete", 396, 98, 92)).Click += new EventHandler(this.OnAuxDelete_Click);
			(this.button28 = AddControl<Button>(this.AuxPreSufTabPage, "Delete All", 396, 128, 92)).Click += new EventHandler(this.OnAuxDeleteAll_Click);

			this.m_pLstBxAuxDataFormat = AddControl<ListBox>(this.AuxDataFormatTabPage, "", 8, 8, 380);
			(this.button29 = AddControl<Button>(this.AuxDataFormatTabPage, "Add...", 396, 8, 92)).Click += new EventHandler(this.OnDataFormatAdd_Click);
			(this.button30 = AddControl<Button>(this.AuxDataFormatTabPage, "Edit...", 396, 38, 92)).Click += new EventHandler(this.OnDataFormatEdit_Click);
			(this.button31 = AddControl<Button>(this.AuxDataFormatTabPage, "Delete", 396, 68, 92)).Click += new EventHandler(this.OnDataFormatDelete_Click);
			(this.button32 = AddControl<Button>(this.AuxDataFormatTabPage, "Delete All", 396, 98, 92)).Click += new EventHandler(this.OnDataFormatDeleteAll_Click);
			(this.button33 = AddControl<Button>(this.AuxDataFormatTabPage, "Move Up", 396, 128, 92)).Click += new EventHandler(this.OnDataFormatMoveUp_Click);
			(this.button34 = AddControl<Button>(this.AuxDataFormatTabPage, "Move Down", 396, 158, 92)).Click += new EventHandler(this.OnDataFormatMoveDown_Click);
			this.m_pGrpBxAuxFormatterState = AddControl<GroupBox>(this.AuxDataFormatTabPage, "Aux Data Formatter", 8, 224, 380);
			this.m_pRadioBtnAuxOff = AddControl<RadioButton>(this.m_pGrpBxAuxFormatterState, "Off", 12, 20, 170);
			this.m_pRadioBtnAuxOn = AddControl<RadioButton>(this.m_pGrpBxAuxFormatterState, "On", 12, 44, 170);
			this.m_pRadioBtnAuxRequired = AddControl<RadioButton>(this.m_pGrpBxAuxFormatterState, "Required", 12, 68, 170);

			this.button9 = AddControl<Button>(this, "OK", 356, 372, 75);
			this.button9.DialogResult = DialogResult.OK;
			this.button9.Click += new EventHandler(this.OnDataFormatterOK_Click);
			this.button10 = AddControl<Button>(this, "Cancel", 436, 372, 75);
			this.button10.DialogResult = DialogResult.Cancel;
			this.button10.Click += new EventHandler(this.OnDataFormatterCancel_Click);
			this.CancelButton = this.button10;
			this.ClientSize = new System.Drawing.Size(520, 404);
			this.Controls.Add(this.m_TabCntrlDataFormatter);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "Data Formatter";
		}

		/// <summary>
		/// Designer helper: a control with its text and bounds (list boxes and group boxes are
		/// taller), added to its parent.
		/// </summary>
		private static T AddControl<T>(Control f_pParent, string f_strText, int f_nX, int f_nY, int f_nWidth) where T : Control, new()
		{
			// new() is allowed by the constraint, so any parameterless control type works.
			T pControl = new T();
			pControl.Text = f_strText;
			// Heights are fixed by type: 212 for a list box, 96 for a group box, 23 for anything
			// else. Callers give only the width.
			pControl.SetBounds(f_nX, f_nY, f_nWidth, pControl is ListBox ? 212 : pControl is GroupBox ? 96 : 23);
			f_pParent.Controls.Add(pControl);
			// Returning the control lets callers attach a Click or CheckedChanged handler in the
			// same expression.
			return pControl;
		}

		/// <summary>
		/// "HIDE_BUTTON" hides the group; "0", "1", ... check that button.
		/// </summary>
		private static void CheckStateRadioButton(GroupBox f_pGroup, RadioButton[] f_pRadioBtns, string f_pStrState)
		{
			int nState;
			// Hiding happens before parsing. "HIDE_BUTTON" fails TryParse, so no button is checked
			// in a hidden group.
			f_pGroup.Visible = f_pStrState != "HIDE_BUTTON";
			// Text that doesn't parse, or an index outside the array, leaves every button in the
			// group unchecked.
			if (int.TryParse(f_pStrState, out nState) && nState >= 0 && nState < f_pRadioBtns.Length)
			{
				f_pRadioBtns[nState].Checked = true;
			}
		}

		#region Wizard pages

		private void CreatePrefixSuffixPages(ref StringCollection f_pStrarraySymbology, ref PreSufEntry f_pPrefixSuffix)
		{
			// OnNext_Click reads m_bAux on Finish to pick the main or aux prefix/suffix list.
			m_bAux = false;
			// Page order matters: 0 symbology, 1 prefix-or-suffix choice, 2 data. OnNext_Click
			// casts by these positions.
			m_pPreSufSymbology = new PreSufSymbologyDlg(f_pStrarraySymbology);
			m_pPreSufSelect = new PreSufSelectDlg();
			m_pPreSufData = new PreSufSelectDataDlg(ref f_pPrefixSuffix, m_pStrCodeID);
			// Only the second and third pages get the location handler.
			m_pPreSufSelect.m_pEventHandler += UpdateFormsLocation;
			m_pPreSufData.m_pEventHandler += UpdateFormsLocation;
			SetPages(m_pPreSufSymbology, m_pPreSufSelect, m_pPreSufData);
		}

		/// <summary>
		/// The aux port shares the symbology page.
		/// </summary>
		private void CreateAuxPrefixSuffixPages(ref StringCollection f_pStrarraySymbology, ref PreSufEntry f_pPrefixSuffix)
		{
			m_bAux = true;
			// Rebuilds the shared symbology page field. Only the choice and data pages have
			// aux-specific fields.
			m_pPreSufSymbology = new PreSufSymbologyDlg(f_pStrarraySymbology);
			m_pAuxPreSufSelect = new PreSufSelectDlg();
			m_pAuxPreSufData = new PreSufSelectDataDlg(ref f_pPrefixSuffix, m_pStrCodeID);
			m_pAuxPreSufSelect.m_pEventHandler += UpdateFormsLocation;
			m_pAuxPreSufData.m_pEventHandler += UpdateFormsLocation;
			SetPages(m_pPreSufSymbology, m_pAuxPreSufSelect, m_pAuxPreSufData);
		}

		/// <summary>
		/// Terminal ID, primary/alternate, symbology, code length and data pages, seeded from the
		/// entry (a new one or the one being edited).
		/// </summary>
		private void CreateDataFormatPages(ref StringCollection f_pStrarraySymbology, ref ArrayList f_pStrarrayTermID, FormatKeyEntry f_pDataFormat, bool f_bAux)
		{
			m_bAux = false;
			// Finish fills the entry held here. When editing, it is the list's own entry, so
			// Finish changes it in place.
			m_pFormatKey = f_pDataFormat;
			m_pFormatTermIDPage = new TermIdSelectionDlg(f_pStrarrayTermID);
			m_pFormatAltPage = new PrimAltSelectionDlg();
			m_pFormatSymbolPage = new FormatSymbologySelectionDlg(f_pStrarraySymbology);
			m_pFormatLengthPage = new CodeLengthSelectionDlg();
			m_pFormatDataPage = new DataSelectionDlg();
			SetDataFormatPages(f_pDataFormat, m_pFormatTermIDPage, m_pFormatAltPage, m_pFormatSymbolPage, m_pFormatLengthPage, m_pFormatDataPage);
		}

		private void CreateAuxDataFormatPages(ref StringCollection f_pStrarraySymbology, ref ArrayList f_pStrarrayTermID, FormatKeyEntry f_pDataFormat, bool f_bAuxPresent)
		{
			m_bAux = true;
			m_pAuxFormatKey = f_pDataFormat;
			m_pAuxFormatTermIDPage = new TermIdSelectionDlg(f_pStrarrayTermID);
			m_pAuxFormatAltPage = new PrimAltSelectionDlg();
			m_pAuxFormatSymbolPage = new FormatSymbologySelectionDlg(f_pStrarraySymbology);
			m_pAuxFormatLengthPage = new CodeLengthSelectionDlg();
			m_pAuxFormatDataPage = new DataSelectionDlg();
			SetDataFormatPages(f_pDataFormat, m_pAuxFormatTermIDPage, m_pAuxFormatAltPage, m_pAuxFormatSymbolPage, m_pAuxFormatLengthPage, m_pAuxFormatDataPage);
		}

		private void SetDataFormatPages(FormatKeyEntry f_pDataFormat, TermIdSelectionDlg f_pTermIDPage, PrimAltSelectionDlg f_pAltPage,
			FormatSymbologySelectionDlg f_pSymbolPage, CodeLengthSelectionDlg f_pLengthPage, DataSelectionDlg f_pDataPage)
		{
			f_pTermIDPage.m_pStrTermID = f_pDataFormat.m_pStrTermID;
			// A new entry has no primary text yet, so the page starts on "Pri".
			f_pAltPage.m_pStrAlternateSelection = f_pDataFormat.m_pStrPrimary == null ? "Pri" : f_pDataFormat.m_pStrPrimary;
			// A missing symbology defaults to the first in the device's list, when that list isn't
			// empty.
			f_pSymbolPage.m_pStrSymbology = f_pDataFormat.m_pStrSymbology == null && m_pStrarraySymbology.Count > 0 ? m_pStrarraySymbology[0] : f_pDataFormat.m_pStrSymbology;
			f_pLengthPage.m_pStrCodeLength = f_pDataFormat.m_pStrCodeLength;
			f_pDataPage.m_pStrData = f_pDataFormat.m_pStrData;
			// The term ID page, the first, gets no location handler; the other four do.
			f_pAltPage.m_pEventHandler += UpdateFormsLocation;
			f_pSymbolPage.m_pEventHandler += UpdateFormsLocation;
			f_pLengthPage.m_pEventHandler += UpdateFormsLocation;
			f_pDataPage.m_pEventHandler += UpdateFormsLocation;
			// Five pages, in the order OnNext_Click reads them by index: 0 term ID, 1
			// primary/alternate, 2 symbology, 3 length, 4 data.
			SetPages(f_pTermIDPage, f_pAltPage, f_pSymbolPage, f_pLengthPage, f_pDataPage);
		}

		/// <summary>
		/// Makes the pages the wizard's steps: no Back on the first, Finish on the last.
		/// </summary>
		private void SetPages(params DataFormatterPropertySheet[] f_pPages)
		{
			// Replacing the list drops the previous wizard's pages, so indexes always refer to the
			// current wizard.
			m_pDataFormatterChildForms = new ArrayList(f_pPages);
			foreach (DataFormatterPropertySheet pPage in f_pPages)
			{
				// Every page shares the same handlers. Which page raised the click doesn't matter;
				// the position is kept in m_nCurrentChildFormIndex.
				pPage.m_BtnBack.Click += new EventHandler(OnBack_Click);
				pPage.m_BtnNext.Click += new EventHandler(OnNext_Click);
				pPage.m_BtnCancel.Click += new EventHandler(OnCancel_Click);
			}
			// Requires at least one page.
			f_pPages[0].m_BtnBack.Enabled = false;
			f_pPages[f_pPages.Length - 1].m_BtnNext.Text = "Finish";
		}

		/// <summary>
		/// Shows the next page on top of the current one; on the last page it finishes the entry
		/// and closes all pages.
		/// </summary>
		private void OnNext_Click(object sender, EventArgs e)
		{
			// Each Next opens the following page modally, on top of the current one, and
			// ShowDialog returns only once it closes. Example with three pages: index 0 to 1 to 2,
			// then Next (now Finish) on page 2 falls through to finishing.
			if (m_nCurrentChildFormIndex < m_pDataFormatterChildForms.Count - 1)
			{
				m_nCurrentChildFormIndex++;
				((Form)m_pDataFormatterChildForms[m_nCurrentChildFormIndex]).ShowDialog();
				// Returning keeps a page that was closed from then running the finishing steps.
				return;
			}
			// Tells the wizards apart by page 2: the prefix/suffix wizard has its data page there,
			// the data format wizard has its symbology page, for which the cast yields null.
			PreSufSelectDataDlg pDataPage = m_pDataFormatterChildForms[2] as PreSufSelectDataDlg;
			if (pDataPage != null)
			{
				PreSufEntry pPrefixSuffix = pDataPage.GetPrefixSuffix();
				pPrefixSuffix.SetSymbology(((PreSufSymbologyDlg)m_pDataFormatterChildForms[0]).m_pStrSymbology);
				// Selection type 0 means prefix; any other value means suffix.
				pPrefixSuffix.SetIsAPrefix(((PreSufSelectDlg)m_pDataFormatterChildForms[1]).m_nSelectionType == 0);
				pPrefixSuffix.SetData(pDataPage.m_pStrData, pDataPage.m_pStrLeftData, pDataPage.m_pStrRightData);
				(m_bAux ? m_pObArrayAuxPrefixSuffix : m_pObArrayPrefixSuffix).Add(pPrefixSuffix);
			}
			else
			{
				// Picks the main or aux entry by the flag the page-creating method set.
				FormatKeyEntry pDataFormat = m_bAux ? m_pAuxFormatKey : m_pFormatKey;
				PrimAltSelectionDlg pAltPage = (PrimAltSelectionDlg)m_pDataFormatterChildForms[1];
				pDataFormat.SetTermID(((TermIdSelectionDlg)m_pDataFormatterChildForms[0]).m_pStrTermID);
				pDataFormat.m_cPrimary = (sbyte)pAltPage.m_nAlternateSelection;
				// Selection 0 gives "Pri"; selection 2 gives "A2". The same number is also stored
				// as a signed byte.
				pDataFormat.m_pStrPrimary = pAltPage.m_nAlternateSelection == 0 ? "Pri" : "A" + pAltPage.m_nAlternateSelection;
				pDataFormat.SetSymbology(((FormatSymbologySelectionDlg)m_pDataFormatterChildForms[2]).m_pStrSymbology);
				pDataFormat.SetCodeLength(((CodeLengthSelectionDlg)m_pDataFormatterChildForms[3]).m_pStrCodeLength);
				// A data format has only the data text, with no left or right parts.
				pDataFormat.SetData(((DataSelectionDlg)m_pDataFormatterChildForms[4]).m_pStrData, null, null);
				ArrayList pObArrayFormat = m_bAux ? m_pObArrayAuxFormat : m_pObArrayFormat;
				// An entry being edited came from this list, so it is found and not added a second
				// time; only new entries are appended.
				if (!pObArrayFormat.Contains(pDataFormat))
				{
					pObArrayFormat.Add(pDataFormat);
				}
			}
			// Reuses the cancel handler to close the pages. All four lists are then refilled,
			// since either port's list may have changed.
			OnCancel_Click(sender, e);
			UpdatePrefixListBox();
			UpdateAuxPrefixListBox();
			UpdateFormatListBox();
			UpdateAuxFormatListBox();
		}

		#endregion

		#region Lists

		private bool GetCurrentSelection(ref string f_pStrSymbology)
		{
			return GetSelectedSymbology(m_LstBxPrefix, m_pObArrayPrefixSuffix, ref f_pStrSymbology);
		}

		private bool GetAuxCurrentSelection(ref string f_pStrSymbology)
		{
			return GetSelectedSymbology(m_pLstBxAuxSymbology, m_pObArrayAuxPrefixSuffix, ref f_pStrSymbology);
		}

		/// <summary>
		/// A prefix/suffix list box shows one row per symbology, in the order of the entries.
		/// </summary>
		private static bool GetSelectedSymbology(ListBox f_pListBox, ArrayList f_pObArray, ref string f_pStrSymbology)
		{
			// Row numbers match FillPreSufListBox, which lists symbologies in the order they first
			// appear among the entries.
			ArrayList pSymbologies = GetListedSymbologies(f_pObArray);
			// SelectedIndex is -1 with no selection; both that and a stale index return false,
			// leaving the ref argument untouched.
			if (f_pListBox.SelectedIndex < 0 || f_pListBox.SelectedIndex >= pSymbologies.Count)
			{
				return false;
			}
			f_pStrSymbology = (string)pSymbologies[f_pListBox.SelectedIndex];
			return true;
		}

		private static ArrayList GetListedSymbologies(ArrayList f_pObArray)
		{
			ArrayList pSymbologies = new ArrayList();
			// Example: entries [A prefix, B suffix, A suffix] give [A, B], so row 1 means B.
			foreach (PreSufEntry pPrefixSuffix in f_pObArray)
			{
				if (!pSymbologies.Contains(pPrefixSuffix.m_pStrSymbology))
				{
					pSymbologies.Add(pPrefixSuffix.m_pStrSymbology);
				}
			}
			return pSymbologies;
		}

		private void UpdatePrefixListBox()
		{
			FillPreSufListBox(m_LstBxPrefix, m_pObArrayPrefixSuffix);
			// Button state follows only the main list; the aux lists have no such toggle.
			if (m_pObArrayPrefixSuffix.Count > 0)
			{
				EnablePrefixSufixButtons();
			}
			else
			{
				DisablePrefixSufixButtons();
			}
		}

		private void UpdateAuxPrefixListBox()
		{
			FillPreSufListBox(m_pLstBxAuxSymbology, m_pObArrayAuxPrefixSuffix);
		}

		private void UpdateFormatListBox()
		{
			FillFormatListBox(m_pLstBxDataFormat, m_pObArrayFormat);
			if (m_pObArrayFormat.Count > 0)
			{
				EnableDataformatItems();
			}
			else
			{
				DisableDataformatItems();
			}
		}

		private void UpdateAuxFormatListBox()
		{
			FillFormatListBox(m_pLstBxAuxDataFormat, m_pObArrayAuxFormat);
		}

		/// <summary>
		/// A row such as "Code 128    Prefix: AB    Suffix: \[0x0D]".
		/// </summary>
		private static void FillPreSufListBox(ListBox f_pListBox, ArrayList f_pObArray)
		{
			f_pListBox.Items.Clear();
			foreach (string strSymbology in GetListedSymbologies(f_pObArray))
			{
				string strPrefix = "", strSuffix = "";
				// Scans every entry for each symbology. If a symbology had two prefixes, the later
				// one's data would show.
				foreach (PreSufEntry pPrefixSuffix in f_pObArray)
				{
					if (pPrefixSuffix.m_pStrSymbology != strSymbology)
					{
						continue;
					}
					if (pPrefixSuffix.m_bIsAPrefix)
					{
						strPrefix = "    Prefix: " + pPrefixSuffix.m_pStrData;
					}
					else
					{
						strSuffix = "    Suffix: " + pPrefixSuffix.m_pStrData;
					}
				}
				// A symbology with no suffix entry shows only its prefix part, and the reverse.
				f_pListBox.Items.Add(strSymbology + strPrefix + strSuffix);
			}
		}

		/// <summary>
		/// A row such as "Pri    Any Terminal    Code 128    Any length    {F1}".
		/// </summary>
		private static void FillFormatListBox(ListBox f_pListBox, ArrayList f_pObArray)
		{
			f_pListBox.Items.Clear();
			foreach (FormatKeyEntry pDataFormat in f_pObArray)
			{
				// "9999", the code CodeLengthSelectionDlg uses for any length, and an empty length
				// both show "Any length". "12" shows "Length 12".
				string strLength = pDataFormat.GetCodeLength();
				f_pListBox.Items.Add(pDataFormat.m_pStrPrimary + "    " + pDataFormat.GetTermID() + "    " + pDataFormat.GetSymbology() + "    "
					+ (strLength == "9999" || strLength == "" ? "Any length" : "Length " + strLength) + "    " + pDataFormat.GetData());
			}
		}

		#endregion

		#region Data format edit, delete, move

		private void OnDataforEditButton()
		{
			// With nothing selected the button does nothing.
			if (m_pLstBxDataFormat.SelectedIndex >= 0)
			{
				// Passes the listed entry itself, so finishing edits it in place rather than
				// adding a copy.
				CreateDataFormatPages(ref m_pStrarraySymbology, ref m_pStrarrayTermID, (FormatKeyEntry)m_pObArrayFormat[m_pLstBxDataFormat.SelectedIndex], false);
				// Resets the position before the first page opens; ShowDialog blocks until the
				// whole chain of pages closes.
				m_nCurrentChildFormIndex = 0;
				((Form)m_pDataFormatterChildForms[0]).ShowDialog();
			}
		}

		private void OnAuxDataforEditButton()
		{
			if (m_pLstBxAuxDataFormat.SelectedIndex >= 0)
			{
				CreateAuxDataFormatPages(ref m_pStrarraySymbology, ref m_pStrarrayTermID, (FormatKeyEntry)m_pObArrayAuxFormat[m_pLstBxAuxDataFormat.SelectedIndex], m_bAuxPresent);
				m_nCurrentChildFormIndex = 0;
				((Form)m_pDataFormatterChildForms[0]).ShowDialog();
			}
		}

		/// <summary>
		/// Deletes the selected data format of the tab shown.
		/// </summary>
		private void OnDataFormatDelete_Click(object sender, EventArgs e)
		{
			// Both data format tabs share this handler, so the tab caption decides which list to
			// change.
			bool bAux = m_TabCntrlDataFormatter.SelectedTab.Text == "Aux Data Format";
			ListBox pListBox = bAux ? m_pLstBxAuxDataFormat : m_pLstBxDataFormat;
			if (pListBox.SelectedIndex >= 0)
			{
				(bAux ? m_pObArrayAuxFormat : m_pObArrayFormat).RemoveAt(pListBox.SelectedIndex);
				// Refilling the list box clears its selection.
				UpdateFormatListBox();
				UpdateAuxFormatListBox();
			}
		}

		private void OnDataforMoveupButton(bool f_bAux)
		{
			MoveDataFormat(f_bAux, -1);
		}

		private void OnDataforMovedownButton(bool f_bAux)
		{
			MoveDataFormat(f_bAux, 1);
		}

		/// <summary>
		/// Swaps the selected data format with its neighbour and keeps it selected.
		/// </summary>
		private void MoveDataFormat(bool f_bAux, int f_nStep)
		{
			ListBox pListBox = f_bAux ? m_pLstBxAuxDataFormat : m_pLstBxDataFormat;
			ArrayList pObArrayFormat = f_bAux ? m_pObArrayAuxFormat : m_pObArrayFormat;
			// Example: the first row moved up gives -1, and the last row moved down gives Count;
			// both return unchanged.
			int nIndex = pListBox.SelectedIndex, nNewIndex = nIndex + f_nStep;
			if (nIndex < 0 || nNewIndex < 0 || nNewIndex >= pObArrayFormat.Count)
			{
				return;
			}
			// Swaps the two entries in the list itself, so the order the caller sees changes too.
			object pDataFormat = pObArrayFormat[nIndex];
			pObArrayFormat[nIndex] = pObArrayFormat[nNewIndex];
			pObArrayFormat[nNewIndex] = pDataFormat;
			UpdateFormatListBox();
			UpdateAuxFormatListBox();
			// Selects the moved row again after the refill cleared the selection.
			pListBox.SelectedIndex = nNewIndex;
		}

		#endregion
	}

	public partial class DataFormatCmdDlg
	{
		public DataFormatCmdDlg()
		{
			InitializeComponent();
		}

		/// <summary>
		/// The TextChanged delegates keep m_pStrData1 and m_pStrData2 equal to the boxes' text;
		/// OnOKButton converts those fields. The OK button sets no DialogResult, unlike Cancel.
		/// </summary>
		private void InitializeComponent()
		{
			this.m_pLabFormatCmd = new Label();
			this.m_pLabFormatCmdDesc = new Label();
			this.m_pLabBox1Desc = new Label();
			this.m_pTxtBxData1 = new TextBox();
			this.m_pLabBox2Desc = new Label();
			this.m_pTxtBxData2 = new TextBox();
			this.m_pBtnCntrlChar = new Button();
			this.button1 = new Button();
			this.button3 = new Button();
			this.m_pLabFormatCmd.Location = new System.Drawing.Point(8, 8);
			this.m_pLabFormatCmd.Size = new System.Drawing.Size(336, 16);
			this.m_pLabFormatCmdDesc.Location = new System.Drawing.Point(8, 28);
			this.m_pLabFormatCmdDesc.Size = new System.Drawing.Size(336, 32);
			this.m_pLabBox1Desc.Location = new System.Drawing.Point(8, 68);
			this.m_pLabBox1Desc.Size = new System.Drawing.Size(200, 16);
			this.m_pTxtBxData1.Location = new System.Drawing.Point(8, 86);
			this.m_pTxtBxData1.Size = new System.Drawing.Size(200, 20);
			this.m_pTxtBxData1.GotFocus += new EventHandler(this.OnTxtBoxData1_GotFocus);
			this.m_pTxtBxData1.TextChanged += delegate { m_pStrData1 = m_pTxtBxData1.Text; };
			this.m_pLabBox2Desc.Location = new System.Drawing.Point(8, 112);
			this.m_pLabBox2Desc.Size = new System.Drawing.Size(200, 16);
			this.m_pTxtBxData2.Location = new System.Drawing.Point(8, 130);
			this.m_pTxtBxData2.Size = new System.Drawing.Size(200, 20);
			this.m_pTxtBxData2.GotFocus += new EventHandler(this.OnTxtBoxData2_GotFocus);
			this.m_pTxtBxData2.TextChanged += delegate { m_pStrData2 = m_pTxtBxData2.Text; };
			this.m_pBtnCntrlChar.Location = new System.Drawing.Point(220, 85);
			this.m_pBtnCntrlChar.Size = new System.Drawing.Size(124, 23);
			this.m_pBtnCntrlChar.Text = "Control Char...";
			this.m_pBtnCntrlChar.Click += new EventHandler(this.OnControlChar_Click);
			this.button1.Location = new System.Drawing.Point(188, 164);
			this.button1.Text = "OK";
			this.button1.Click += new EventHandler(this.OnOK_Click);
			this.button3.DialogResult = DialogResult.Cancel;
			this.button3.Location = new System.Drawing.Point(268, 164);
			this.button3.Text = "Cancel";
			this.button3.Click += new EventHandler(this.OnCancel_Click);
			this.AcceptButton = this.button1;
			this.CancelButton = this.button3;
			this.ClientSize = new System.Drawing.Size(352, 196);
			this.Controls.AddRange(new Control[] { this.m_pLabFormatCmd, this.m_pLabFormatCmdDesc, this.m_pLabBox1Desc, this.m_pTxtBxData1,
				this.m_pLabBox2Desc, this.m_pTxtBxData2, this.m_pBtnCntrlChar, this.button1, this.button3 });
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "Format Command";
			this.Load += new EventHandler(this.OnDataFormatCmd_Load);
		}

		/// <summary>
		/// Turns the boxes into the command's parameters: a numeric box into its length in
		/// decimal digits ("5" gives "05"), a character box into hex pairs of its length ("\[CR]"
		/// gives "0D"). Shows a message and returns false when a box doesn't fit.
		/// </summary>
		private bool OnOKButton()
		{
			// Both boxes are checked before either field is assigned. A failure leaves both fields
			// as typed.
			string strData1 = GetBoxData(m_pStrData1, m_nLengthData1, m_bNumeric1);
			string strData2 = GetBoxData(m_pStrData2, m_nLengthData2, m_bNumeric2);
			if (strData1 == null || strData2 == null)
			{
				MessageBox.Show(this, GetStringLiteral("IDS_FORMAT_DATA_INVALID"), Text);
				return false;
			}
			// Only the fields change to the padded or hex form; the boxes keep what was typed.
			m_pStrData1 = strData1;
			m_pStrData2 = strData2;
			return true;
		}

		private static string GetBoxData(string f_pStrData, int f_nLength, bool f_bNumeric)
		{
			// Null counts as empty, which a numeric box always rejects.
			string strData = f_pStrData == null ? "" : f_pStrData;
			if (f_bNumeric)
			{
				// Trimming every digit leaves nothing only if all characters are digits. With
				// length 2: "5" gives "05", "123" gives null (too long), "5a" gives null.
				return strData.Length > 0 && strData.Length <= f_nLength && strData.Trim("0123456789".ToCharArray()).Length == 0 ? strData.PadLeft(f_nLength, '0') : null;
			}
			strData = Device.DataToHex(strData, null, null);
			// The converted text must have exactly the expected length. Shorter or longer input is
			// rejected, not padded.
			return strData.Length == f_nLength ? strData : null;
		}
	}

	public partial class CodeLengthSelectionDlg
	{
		public CodeLengthSelectionDlg()
		{
			// Set before the form loads, since the load handler compares against it.
			m_pStrANY_LENGTH_CODE = "9999";
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.label1 = new Label();
			this.m_pTxtBxCodeLength = new TextBox();
			this.m_pChkBxApplyFormatToAnyLength = new CheckBox();
			this.label1.ForeColor = System.Drawing.SystemColors.ActiveCaption;
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Size = new System.Drawing.Size(376, 32);
			this.label1.Text = "Enter the length of the bar codes (1 to 9998 characters) that the data format is applied to.";
			this.m_pTxtBxCodeLength.Location = new System.Drawing.Point(16, 48);
			this.m_pTxtBxCodeLength.MaxLength = 4;
			this.m_pTxtBxCodeLength.TextChanged += new EventHandler(this.OnCodeLengthText_Changed);
			this.m_pChkBxApplyFormatToAnyLength.Location = new System.Drawing.Point(16, 80);
			this.m_pChkBxApplyFormatToAnyLength.Size = new System.Drawing.Size(300, 24);
			this.m_pChkBxApplyFormatToAnyLength.Text = "Apply the format to any length";
			this.m_pChkBxApplyFormatToAnyLength.CheckedChanged += new EventHandler(this.OnApplyFormatToAnyLengthChkState_Changed);
			this.Controls.AddRange(new Control[] { this.label1, this.m_pTxtBxCodeLength, this.m_pChkBxApplyFormatToAnyLength });
			this.Text = "Code Length";
			this.Load += new EventHandler(this.OnCodeLengthForm_Load);
			this.LocationChanged += new EventHandler(this.CodeLengthSelectionDlg_LocationChanged);
		}

		/// <summary>
		/// No length or the any-length code ticks the any-length box.
		/// </summary>
		private void OnCodeLengthForm_Load(object sender, EventArgs e)
		{
			// No length, or "9999", ticks the any-length box and leaves the text box empty.
			if (m_pStrCodeLength == null || m_pStrCodeLength == m_pStrANY_LENGTH_CODE)
			{
				m_pChkBxApplyFormatToAnyLength.Checked = true;
			}
			else
			{
				m_pTxtBxCodeLength.Text = m_pStrCodeLength;
			}
		}

		/// <summary>
		/// Keeps the digits only, rewriting the box when it held anything else.
		/// </summary>
		private void CheckData(ref string f_pStrCodeLength)
		{
			// Example: "12a3" becomes "123" and the box is rewritten. "123" already matches, so
			// the box is left alone.
			string strDigits = "";
			foreach (char cChar in f_pStrCodeLength)
			{
				strDigits += char.IsDigit(cChar) ? cChar.ToString() : "";
			}
			if (strDigits != f_pStrCodeLength)
			{
				m_pTxtBxCodeLength.Text = strDigits;
			}
			f_pStrCodeLength = strDigits;
		}
	}
}
