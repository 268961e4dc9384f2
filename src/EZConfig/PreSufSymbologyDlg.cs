/*
 * Dialog page that offers a list of symbology names in a combo box and keeps the chosen name in
 * m_pStrSymbology for the caller to read after the dialog closes.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;
namespace EZConfig
{
	public class PreSufSymbologyDlg : DataFormatterPropertySheet
	{
		public string m_pStrSymbology;

		private ComboBox m_ComboBxSymbologyList;

		private Label label1;

		/// <summary>
		/// Must be filled before the page loads, because Load copies it into the combo box.
		/// </summary>
		private StringCollection m_pStrarrSymbologyStrings;

		private Container components;

		public PreSufSymbologyDlg(StringCollection f_pStrarrSymbologyStrings)
		{
			m_pStrarrSymbologyStrings = f_pStrarrSymbologyStrings;
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			label1 = new Label();
			m_ComboBxSymbologyList = new ComboBox();
			label1.ForeColor = System.Drawing.SystemColors.ActiveCaption;
			label1.Location = new System.Drawing.Point(8, 8);
			label1.Size = new System.Drawing.Size(376, 32);
			label1.Text = "Choose the symbology that the prefix or suffix is added to.";
			m_ComboBxSymbologyList.DropDownStyle = ComboBoxStyle.DropDownList;
			m_ComboBxSymbologyList.Location = new System.Drawing.Point(16, 48);
			m_ComboBxSymbologyList.Size = new System.Drawing.Size(360, 21);
			m_ComboBxSymbologyList.SelectedIndexChanged += new EventHandler(OnCmbBxSelection_Changed);
			Controls.AddRange(new Control[] { label1, m_ComboBxSymbologyList });
			Text = "Symbology Selection";
			Load += new EventHandler(OnSymbologySelectionPage_Load);
		}

		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Copies every string into the combo, selects the first and also sets m_pStrSymbology to
		/// it directly. With an empty list nothing is selected and m_pStrSymbology keeps its
		/// earlier value.
		/// </summary>
		private void OnSymbologySelectionPage_Load(object sender, EventArgs e)
		{
			for (int nIndex = 0; nIndex < m_pStrarrSymbologyStrings.Count; nIndex++)
			{
				m_ComboBxSymbologyList.Items.Add(m_pStrarrSymbologyStrings[nIndex]);
			}
			if (m_ComboBxSymbologyList.Items.Count > 0)
			{
				m_ComboBxSymbologyList.SelectedIndex = 0;
			}
			if (m_pStrarrSymbologyStrings.Count > 0)
			{
				m_pStrSymbology = m_pStrarrSymbologyStrings[0];
			}
		}

		private void OnSymbologySelectionPage_Activated(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// A negative index means nothing is selected, and in that case the previous choice is
		/// kept.
		/// </summary>
		private void OnCmbBxSelection_Changed(object sender, EventArgs e)
		{
			int selectedIndex = m_ComboBxSymbologyList.SelectedIndex;
			if (selectedIndex >= 0)
			{
				m_pStrSymbology = m_ComboBxSymbologyList.Items[selectedIndex].ToString();
			}
		}

		private static string GetStringLiteral(string f_pStrLiteralId)
		{
			return CApplicationSettings.GetStringLiteral(f_pStrLiteralId);
		}
	}
}
