/*
 * Stand-in for the third-party XtendedMenu library (not to be had here): only the member the
 * program calls, a menu item whose caption is set and read through VxCaption.
 */
namespace XtendedMenu
{
	/// <summary>
	/// Menu item whose caption is set and read through VxCaption.
	/// </summary>
	public class XtendedMenuItem : System.Windows.Forms.MenuItem
	{
		public XtendedMenuItem() { }
		public XtendedMenuItem(string f_strCaption) : base(f_strCaption) { }

		public string VxCaption
		{
			get { return Text; }
			set { Text = value; }
		}
	}
}
