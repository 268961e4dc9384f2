/*
 * The symbology priority: the symbologies the device reads first (preferred, highest first) and
 * last (low priority). The device holds each list in one setting, PRISYM and PRILOW, as the code
 * IDs of its symbologies in hex pairs ("6A7A").
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Drawing;
using System.Windows.Forms;

namespace EZConfig
{
	/// <summary>
	/// The symbology priority the user chose in the symbology priority wizard.
	/// </summary>
	public class PreferedSymbology
	{
		public const string PREFERRED_CMD = "PRISYM", LOW_PRIORITY_CMD = "PRILOW";

		/// <summary>Names of the preferred symbologies, highest priority first.</summary>
		public ArrayList m_arrSymbologyList;
		/// <summary>The commands that set the priority: each list's tag and hex codes.</summary>
		public ArrayList m_arrCommandList;
		/// <summary>Names of the low-priority symbologies.</summary>
		public ArrayList m_arrLowPrioSelectedItems;
		/// <summary>Index of each preferred symbology in the device's symbologies.</summary>
		public ArrayList m_arrPreferredIndex;
		public ArrayList m_arrPreferedSymbologyHexCode;
		public ArrayList m_arrLowProrSymbologyhexCode;

		/// <summary>
		/// The priority that the device's current values of PRISYM and PRILOW hold.
		/// </summary>
		public PreferedSymbology(Device f_pDevice)
		{
			m_arrSymbologyList = new ArrayList();
			m_arrCommandList = new ArrayList();
			m_arrLowPrioSelectedItems = new ArrayList();
			m_arrPreferredIndex = new ArrayList();
			m_arrPreferedSymbologyHexCode = new ArrayList();
			m_arrLowProrSymbologyhexCode = new ArrayList();
			foreach (DeviceSetting pSetting in f_pDevice.m_ObArraySettings)
			{
				bool bPreferred = pSetting.m_strCmd == PREFERRED_CMD;
				if (!bPreferred && pSetting.m_strCmd != LOW_PRIORITY_CMD)
					continue;
				string strCodes = pSetting.GetCurrentValue(f_pDevice);
				m_arrCommandList.Add(pSetting.m_strCmd + strCodes);
				for (int i = 0; i + 1 < strCodes.Length; i += 2)
				{
					int nIndex = f_pDevice.m_strarrayCodeID.IndexOf(strCodes.Substring(i, 2));
					if (nIndex >= 0)
					{
						(bPreferred ? m_arrSymbologyList : m_arrLowPrioSelectedItems).Add(f_pDevice.m_strarraySymbolName[nIndex]);
						(bPreferred ? m_arrPreferedSymbologyHexCode : m_arrLowProrSymbologyhexCode).Add(f_pDevice.m_strarrayCodeID[nIndex]);
						if (bPreferred)
							m_arrPreferredIndex.Add(nIndex);
					}
				}
			}
		}
	}

	/// <summary>
	/// The symbology priority wizard: the user moves symbologies from all symbologies into the
	/// ordered preferred list and into the low-priority list, and back. OK keeps the choice in the
	/// lists it was given and sets the device's priority settings from their commands.
	/// </summary>
	public class frmSymbologyPriority : Form
	{
		private Label label1;
		private Label label2;
		private Label label3;
		private ListBox m_lstSymbologies;
		private ListBox m_lstPreferred;
		private ListBox m_lstLowPriority;
		private Button m_btnAddPreferred;
		private Button m_btnRemovePreferred;
		private Button m_btnAddLowPriority;
		private Button m_btnRemoveLowPriority;
		private Button m_btnUp;
		private Button m_btnDown;
		private Button m_btnOK;
		private Button m_btnCancel;

		private ArrayList m_arrSymbologyList, m_arrCommandList, m_arrLowPrioSelectedItems, m_arrPreferredIndex;
		private ArrayList m_arrPreferedSymbologyHexCode, m_arrLowProrSymbologyhexCode;
		private StringCollection m_strarrAllSymbologies;
		private Device m_pDevice;
		/// <summary>The text shown for each of all symbologies: its name and its code ID.</summary>
		private string[] m_strarrDisplay;

		public frmSymbologyPriority(ref ArrayList f_arrSymbologyList, ref ArrayList f_arrCommandList, ref ArrayList f_arrLowPrioSelectedItems,
			ref ArrayList f_arrPreferredIndex, ref StringCollection f_strarrAllSymbologies, bool f_bNewCodeIdSupport,
			ref ArrayList f_arrPreferedSymbologyHexCode, ref ArrayList f_arrLowProrSymbologyhexCode, Device f_pDevice)
		{
			InitializeComponent();
			m_arrSymbologyList = f_arrSymbologyList;
			m_arrCommandList = f_arrCommandList;
			m_arrLowPrioSelectedItems = f_arrLowPrioSelectedItems;
			m_arrPreferredIndex = f_arrPreferredIndex;
			m_arrPreferedSymbologyHexCode = f_arrPreferedSymbologyHexCode;
			m_arrLowProrSymbologyhexCode = f_arrLowProrSymbologyhexCode;
			m_strarrAllSymbologies = f_strarrAllSymbologies;
			m_pDevice = f_pDevice;
			m_strarrDisplay = new string[f_strarrAllSymbologies.Count];
			for (int i = 0; i < m_strarrDisplay.Length; i++)
			{
				string strCodeID = f_pDevice.m_strarrayCodeID[i];
				m_strarrDisplay[i] = f_strarrAllSymbologies[i] + " (" + (f_bNewCodeIdSupport ? strCodeID : ((char)Convert.ToInt32(strCodeID, 16)).ToString()) + ")";
				ListBox pList = f_arrPreferredIndex.Contains(i) ? null : f_arrLowPrioSelectedItems.Contains(f_strarrAllSymbologies[i]) ? m_lstLowPriority : m_lstSymbologies;
				if (pList != null)
					pList.Items.Add(m_strarrDisplay[i]);
			}
			foreach (int nIndex in f_arrPreferredIndex)
				m_lstPreferred.Items.Add(m_strarrDisplay[nIndex]);
		}

		private void InitializeComponent()
		{
			this.label1 = new Label();
			this.label2 = new Label();
			this.label3 = new Label();
			this.m_lstSymbologies = new ListBox();
			this.m_lstPreferred = new ListBox();
			this.m_lstLowPriority = new ListBox();
			this.m_btnAddPreferred = new Button();
			this.m_btnRemovePreferred = new Button();
			this.m_btnAddLowPriority = new Button();
			this.m_btnRemoveLowPriority = new Button();
			this.m_btnUp = new Button();
			this.m_btnDown = new Button();
			this.m_btnOK = new Button();
			this.m_btnCancel = new Button();
			this.label1.Location = new Point(8, 8);
			this.label1.Text = "Symbologies";
			this.label2.Location = new Point(214, 8);
			this.label2.Size = new Size(160, 16);
			this.label2.Text = "Preferred, highest first";
			this.label3.Location = new Point(214, 146);
			this.label3.Text = "Low priority";
			this.m_lstSymbologies.SetBounds(8, 32, 150, 224);
			this.m_lstPreferred.SetBounds(214, 32, 150, 104);
			this.m_lstLowPriority.SetBounds(214, 170, 150, 86);
			this.m_btnAddPreferred.SetBounds(166, 50, 40, 23);
			this.m_btnAddPreferred.Text = ">";
			this.m_btnRemovePreferred.SetBounds(166, 80, 40, 23);
			this.m_btnRemovePreferred.Text = "<";
			this.m_btnAddLowPriority.SetBounds(166, 180, 40, 23);
			this.m_btnAddLowPriority.Text = ">";
			this.m_btnRemoveLowPriority.SetBounds(166, 210, 40, 23);
			this.m_btnRemoveLowPriority.Text = "<";
			this.m_btnUp.SetBounds(372, 50, 60, 23);
			this.m_btnUp.Text = "Up";
			this.m_btnDown.SetBounds(372, 80, 60, 23);
			this.m_btnDown.Text = "Down";
			this.m_btnOK.Location = new Point(280, 266);
			this.m_btnOK.Text = "OK";
			this.m_btnOK.DialogResult = DialogResult.OK;
			this.m_btnCancel.Location = new Point(360, 266);
			this.m_btnCancel.Text = "Cancel";
			this.m_btnCancel.DialogResult = DialogResult.Cancel;
			this.m_btnAddPreferred.Click += delegate { MoveSelected(m_lstSymbologies, m_lstPreferred); };
			this.m_btnRemovePreferred.Click += delegate { MoveSelected(m_lstPreferred, m_lstSymbologies); };
			this.m_btnAddLowPriority.Click += delegate { MoveSelected(m_lstSymbologies, m_lstLowPriority); };
			this.m_btnRemoveLowPriority.Click += delegate { MoveSelected(m_lstLowPriority, m_lstSymbologies); };
			this.m_btnUp.Click += delegate { MovePreferred(-1); };
			this.m_btnDown.Click += delegate { MovePreferred(1); };
			this.m_btnOK.Click += new EventHandler(this.m_btnOK_Click);
			this.AcceptButton = this.m_btnOK;
			this.CancelButton = this.m_btnCancel;
			this.ClientSize = new Size(442, 298);
			this.Controls.AddRange(new Control[] { this.label1, this.label2, this.label3, this.m_lstSymbologies, this.m_btnAddPreferred,
				this.m_btnRemovePreferred, this.m_btnAddLowPriority, this.m_btnRemoveLowPriority, this.m_lstPreferred, this.m_btnUp, this.m_btnDown,
				this.m_lstLowPriority, this.m_btnOK, this.m_btnCancel });
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.Text = "Symbology Priority Wizard";
		}

		/// <summary>
		/// Moves the selected symbology to the end of another list, or back into all symbologies
		/// at its place there.
		/// </summary>
		private void MoveSelected(ListBox f_pFrom, ListBox f_pTo)
		{
			object pItem = f_pFrom.SelectedItem;
			if (pItem == null)
				return;
			f_pFrom.Items.Remove(pItem);
			int nAt = f_pTo == m_lstSymbologies ? 0 : f_pTo.Items.Count;
			while (nAt < f_pTo.Items.Count && Array.IndexOf(m_strarrDisplay, f_pTo.Items[nAt]) < Array.IndexOf(m_strarrDisplay, pItem))
				nAt++;
			f_pTo.Items.Insert(nAt, pItem);
			f_pTo.SelectedIndex = nAt;
		}

		/// <summary>
		/// Moves the selected preferred symbology up (-1) or down (1) in the priority.
		/// </summary>
		private void MovePreferred(int f_nStep)
		{
			int nIndex = m_lstPreferred.SelectedIndex;
			if (nIndex < 0 || nIndex + f_nStep < 0 || nIndex + f_nStep >= m_lstPreferred.Items.Count)
				return;
			object pItem = m_lstPreferred.Items[nIndex];
			m_lstPreferred.Items.RemoveAt(nIndex);
			m_lstPreferred.Items.Insert(nIndex + f_nStep, pItem);
			m_lstPreferred.SelectedIndex = nIndex + f_nStep;
		}

		/// <summary>
		/// Keeps the choice in the lists and sets each priority setting of the device to the hex
		/// codes of its list, so that writing the settings sends them.
		/// </summary>
		private void m_btnOK_Click(object sender, EventArgs e)
		{
			m_arrSymbologyList.Clear();
			m_arrPreferredIndex.Clear();
			m_arrPreferedSymbologyHexCode.Clear();
			m_arrLowPrioSelectedItems.Clear();
			m_arrLowProrSymbologyhexCode.Clear();
			foreach (object pItem in m_lstPreferred.Items)
			{
				int nIndex = Array.IndexOf(m_strarrDisplay, pItem);
				m_arrPreferredIndex.Add(nIndex);
				m_arrSymbologyList.Add(m_strarrAllSymbologies[nIndex]);
				m_arrPreferedSymbologyHexCode.Add(m_pDevice.m_strarrayCodeID[nIndex]);
			}
			foreach (object pItem in m_lstLowPriority.Items)
			{
				int nIndex = Array.IndexOf(m_strarrDisplay, pItem);
				m_arrLowPrioSelectedItems.Add(m_strarrAllSymbologies[nIndex]);
				m_arrLowProrSymbologyhexCode.Add(m_pDevice.m_strarrayCodeID[nIndex]);
			}
			m_arrCommandList.Clear();
			m_arrCommandList.Add(PreferedSymbology.PREFERRED_CMD + String.Concat(m_arrPreferedSymbologyHexCode.ToArray()));
			m_arrCommandList.Add(PreferedSymbology.LOW_PRIORITY_CMD + String.Concat(m_arrLowProrSymbologyhexCode.ToArray()));
			foreach (string strCommand in m_arrCommandList)
			{
				foreach (DeviceSetting pSetting in m_pDevice.m_ObArraySettings)
				{
					if (pSetting.m_strCmd == strCommand.Substring(0, 6))
						pSetting.SetCurrentValue(m_pDevice, strCommand.Substring(6));
				}
			}
		}
	}
}
