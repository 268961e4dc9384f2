/*
 * Lets the user pick a symbology from the collection given to the constructor and keeps the choice
 * in m_pStrSymbology. Each activation, and each Shown, rebuilds the combo box and selects the
 * entry equal to m_pStrSymbology, or else the first entry. A choice the user commits is written
 * back to the field, and form moves are forwarded to m_pEventHandler subscribers.
 */
namespace EZConfig
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Collections.Specialized ;
	using System.Windows.Forms;
	public class FormatSymbologySelectionDlg : DataFormatterPropertySheet
	{
		#region Fields
		
		private FormLocationchangedEventHandler m_pLocationChangedHandler;

		public string m_pStrSymbology;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox m_pCmbBxSymbologyList;
		private StringCollection m_pStrarraySymbology;
		private System.ComponentModel.Container components;

		#endregion


		public FormatSymbologySelectionDlg(StringCollection f_pStrarraySymbology)
		{
			m_pStrarraySymbology = f_pStrarraySymbology;
			this.InitializeComponent();
		}

		protected override void Dispose(System.Boolean disposing)
		{
			if (disposing)
			{
				if(null != components)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}


		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.m_pCmbBxSymbologyList = new System.Windows.Forms.ComboBox();
			this.SuspendLayout();

			this.label1.ForeColor = System.Drawing.SystemColors.ActiveCaption;
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(376, 32);
			this.label1.TabIndex = 0;
			this.label1.Text = @"Choose a symbology from the following pull-down list.  The data format(s) will be applied to the symbology you select." ;

			this.m_pCmbBxSymbologyList.Location = new System.Drawing.Point(16, 48);
			this.m_pCmbBxSymbologyList.Name = "m_pCmbBxSymbologyList";
			this.m_pCmbBxSymbologyList.Size = new System.Drawing.Size(360, 21);
			this.m_pCmbBxSymbologyList.TabIndex = 1;
			this.m_pCmbBxSymbologyList.SelectionChangeCommitted += new System.EventHandler(this.OnCmbBxSelection_Changed);

			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(400, 301);
			this.Controls.Add(this.m_pCmbBxSymbologyList);
			this.Controls.Add(this.label1);
			this.Name = "FormatSymbologySelectionDlg";
			this.Text = "Symbology Selection";
			this.Activated += new System.EventHandler(this.OnSymbologySelectionForm_Activated);
			// Mono raises Activated only under a window manager; Shown comes with every ShowDialog.
			this.Shown += new EventHandler(this.OnSymbologySelectionForm_Activated);

			this.LocationChanged += new System.EventHandler(this.FormatSymbologySelectionDlg_LocationChanged);
			this.ResumeLayout(false);
		}

		private void OnSymbologySelectionForm_Activated(object sender, System.EventArgs e)
		{
			// This runs on every activation, so clearing first stops the list gaining a duplicate
			// set each time.
			this.m_pCmbBxSymbologyList.Items.Clear();

			int nIndex;

			for (nIndex = 0; nIndex < m_pStrarraySymbology.Count; nIndex++)
			{
				this.m_pCmbBxSymbologyList.Items.Add(m_pStrarraySymbology[nIndex]);
			}

			// Defaults to the first entry when m_pStrSymbology matches none; setting SelectedIndex
			// in code does not raise SelectionChangeCommitted, so this default is not copied into
			// m_pStrSymbology.
			this.m_pCmbBxSymbologyList.SelectedIndex = 0;

			for (nIndex = 0; nIndex < this.m_pCmbBxSymbologyList.Items.Count; nIndex++)
			{
				string strItem = m_pCmbBxSymbologyList.Items[nIndex].ToString();

				// Exact, case-sensitive string comparison; the first match wins.
				if (m_pStrSymbology == strItem)
				{
					m_pCmbBxSymbologyList.SelectedIndex = nIndex;
					break;
				}
			}
		}


		private void OnCmbBxSelection_Changed(object sender, System.EventArgs e)
		{
			// SelectionChangeCommitted fires only for user choices, so only those reach
			// m_pStrSymbology.
			int nIndex = m_pCmbBxSymbologyList.SelectedIndex;

			if (nIndex >= 0)
			{
				m_pStrSymbology = m_pCmbBxSymbologyList.Items[nIndex].ToString();
			}
		}

		private void FormatSymbologySelectionDlg_LocationChanged(object sender, System.EventArgs e)
		{
			Point frmLoc;
			frmLoc = this.Location;
			if (m_pLocationChangedHandler != null)
			{
				m_pLocationChangedHandler(sender, frmLoc);
			}
		}

		#region Properties
		/// <summary>
		/// Subscribers are combined into the private delegate that
		/// FormatSymbologySelectionDlg_LocationChanged invokes with the form's location.
		/// </summary>
		public event FormLocationchangedEventHandler m_pEventHandler
		{
		add
		{
		m_pLocationChangedHandler += value;
		}

		remove
		{
		m_pLocationChangedHandler -= value;
		}
		}

		#endregion

		#region Interfaces
		public delegate void FormLocationchangedEventHandler(object sender, System.Drawing.Point frm_loc);

		#endregion

	}
}
