namespace EZConfig
{
	/// <summary>
	/// The tree of modules in the left dock bar.
	/// </summary>
	public class LPTreeView : System.Windows.Forms.TreeView
	{
	}

	/// <summary>
	/// The auxiliary image window.
	/// </summary>
	public class FormImageAux : System.Windows.Forms.Form
	{
	}

	public partial class frmApplicationWindow
	{
		/// <summary>
		/// The native sink of the application's transfer progress.
		/// </summary>
		public struct ApplicationEventHandler
		{
			public int m_nHandle;
		}
	}
}
