/*
 * Small dialog that asks whether a prefix or a suffix is wanted and stores the answer as
 * m_nSelectionType. It also tells subscribers the dialog's screen position each time the dialog
 * moves, through a custom event backed by a private delegate.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
namespace EZConfig
{
	public partial class PreSufSelectDlg : DataFormatterPropertySheet
	{
		public delegate void FormLocationchangedEventHandler(object sender, Point frm_loc);

		private FormLocationchangedEventHandler m_pLocationChangedHandler;

		/// <summary>
		/// 0 or 1, set by the radio button handler. It stays 0 until a button changes.
		/// </summary>
		public int m_nSelectionType;

		private Label label1;

		private GroupBox groupBox1;

		private RadioButton m_RadioBtnSuffix;

		private RadioButton m_RadioBtnPrefix;

		private Container components;

		/// <summary>
		/// Both accessors are synchronized on the instance, so concurrent subscribe and unsubscribe
		/// calls cannot lose a handler in Combine or Remove.
		/// </summary>
		public event FormLocationchangedEventHandler m_pEventHandler
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				m_pLocationChangedHandler = (FormLocationchangedEventHandler)Delegate.Combine(m_pLocationChangedHandler, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				m_pLocationChangedHandler = (FormLocationchangedEventHandler)Delegate.Remove(m_pLocationChangedHandler, value);
			}
		}

		[SpecialName]
		protected void raise_m_pEventHandler(object sender, Point frm_loc)
		{
			// Copying to a local first means an unsubscribe between the null check and the call
			// cannot leave a null delegate to invoke.
			FormLocationchangedEventHandler handler = m_pLocationChangedHandler;
			if (handler != null)
			{
				handler(sender, frm_loc);
			}
		}

		public PreSufSelectDlg()
		{
			InitializeComponent();
			StartPosition = FormStartPosition.CenterScreen;
		}

		private void InitializeComponent()
		{
			this.label1 = new Label();
			this.groupBox1 = new GroupBox();
			this.m_RadioBtnPrefix = new RadioButton();
			this.m_RadioBtnSuffix = new RadioButton();
			this.label1.ForeColor = SystemColors.ActiveCaption;
			this.label1.Location = new Point(8, 8);
			this.label1.Size = new Size(376, 32);
			this.label1.Text = "Send the data before the bar code data (prefix) or after it (suffix)?";
			this.groupBox1.Location = new Point(16, 48);
			this.groupBox1.Size = new Size(200, 76);
			this.m_RadioBtnPrefix.Checked = true;
			this.m_RadioBtnPrefix.Location = new Point(16, 20);
			this.m_RadioBtnPrefix.Text = "Prefix";
			this.m_RadioBtnPrefix.CheckedChanged += new EventHandler(this.OnPrefixSuffixCheck_Changed);
			this.m_RadioBtnSuffix.Location = new Point(16, 44);
			this.m_RadioBtnSuffix.Text = "Suffix";
			this.groupBox1.Controls.AddRange(new Control[] { this.m_RadioBtnPrefix, this.m_RadioBtnSuffix });
			this.Controls.AddRange(new Control[] { this.label1, this.groupBox1 });
			this.Text = "Prefix or Suffix";
			this.LocationChanged += new EventHandler(this.PerSufSelect_LocationChanged);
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
		/// The value depends only on the sending button: 0 when it has just become checked and 1
		/// when it has just become unchecked.
		/// </summary>
		private void OnPrefixSuffixCheck_Changed(object sender, EventArgs e)
		{
			if ((sender as RadioButton).Checked)
			{
				m_nSelectionType = 0;
			}
			else
			{
				m_nSelectionType = 1;
			}
		}

		private void PerSufSelect_LocationChanged(object sender, EventArgs e)
		{
			// Sends the dialog's own Location, not the sender's, as the position passed to
			// subscribers.
			Point frm_loc = base.Location;
			raise_m_pEventHandler(sender, frm_loc);
		}

		private static string GetStringLiteral(string f_pStrLiteralId)
		{
			return CApplicationSettings.GetStringLiteral(f_pStrLiteralId);
		}
	}
}
