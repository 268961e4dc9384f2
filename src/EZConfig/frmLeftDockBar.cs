using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace EZConfig
{
	/// <summary>
	/// It displays a Dockable Window holding a copy of the top level items of a passed Tree View.
	/// </summary>
	public class frmLeftDockBar : System.Windows.Forms.Form
	{
		public TreeView trvAppItem;
        private TreeView m_pTrvPassed;
		private System.ComponentModel.Container components = null;
		private ArrayList m_ArrListCurrentLevel;
		private ArrayList m_ArrListNextLevel;
        private string m_pStrSelectedItem;

        private bool m_bIsNodeSelected;
        
        /// <summary>
        /// Creates the dockable window for the passed Tree View.
        /// </summary>
        /// <param name="f_pElement">
        /// It holds the treeview instance whose nodes are shown in this window.
        /// </param>
        /// <param name="f_pStrSelectedItem">
        /// Text of the node to be selected initially.
        /// </param>
		public frmLeftDockBar(TreeView f_pElement, string f_pStrSelectedItem)
		{
            m_pTrvPassed = f_pElement;

			InitializeComponent();

			m_ArrListCurrentLevel = new ArrayList();
			m_ArrListNextLevel = new ArrayList();

            m_pStrSelectedItem = f_pStrSelectedItem;

            m_bIsNodeSelected = false;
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

		private void InitializeComponent()
		{
            this.trvAppItem = new System.Windows.Forms.TreeView();
            this.SuspendLayout();
			// 
			// trvAppItem
			// 
			this.trvAppItem.Dock = System.Windows.Forms.DockStyle.Fill;
			this.trvAppItem.ImageIndex = -1;
			this.trvAppItem.Location = new System.Drawing.Point(0, 0);
			this.trvAppItem.Name = "trvAppItem";
			this.trvAppItem.SelectedImageIndex = -1;
			this.trvAppItem.Size = new System.Drawing.Size(168, 437);
			this.trvAppItem.TabIndex = 0;

			this.trvAppItem.AfterSelect += new TreeViewEventHandler(trvAppItem_AfterSelect);
            // 
            // frmLeftDockBar
            // 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(168, 437);
			this.Controls.Add(this.trvAppItem);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmLeftDockBar";
			this.Text = "frmLeftDockBar";
			this.Load += new System.EventHandler(this.frmLeftDockBar_Load);
			this.LocationChanged += new System.EventHandler(this.frmLeftDockBar_LocationChanged);
            this.ResumeLayout(false);
		}

		#region Event Handlers

		/// <summary>
		/// Raises the Click event when a treenode is selected.
		/// </summary>
		/// <param name="sender">It is an object which invokes the event</param>
		/// <param name="e">Event object</param>
		public void trvAppItem_AfterSelect(System.Object sender, TreeViewEventArgs e)
		{
			this.OnClick(e);
		}

		/// <summary>
		/// Raises the Click event when the mdichild is moved.
		/// </summary>
		/// <param name="sender">It is an object which invokes the event</param>
		/// <param name="e">Event object</param>
		private void frmLeftDockBar_LocationChanged(object sender, System.EventArgs e)
		{
            if (this.MdiParent != null)
            {
                OnClick(e);
            }
		}
		#endregion

		/// <summary>
		/// All the treenodes of the passed treeview will be 
		/// copied into another treeview.
		/// </summary>
		private void InitializeArrayList(ArrayList f_ArrListCurrentLevel, ArrayList f_ArrListNextLevel)
        {
            TreeNode[] pNodePassed = new TreeNode[m_pTrvPassed.Nodes.Count];
            trvAppItem.Nodes.Clear();

			TreeNode[] cloneArray = new TreeNode[m_pTrvPassed.Nodes.Count];
			m_pTrvPassed.Nodes.CopyTo(pNodePassed, 0);
			
			for(int i = 0;i < m_pTrvPassed.Nodes.Count;i++)
			{
				cloneArray[i] = pNodePassed[i].Clone() as TreeNode;
			}

			trvAppItem.Nodes.AddRange(cloneArray);
			
			for(int i = 0;i < trvAppItem.Nodes.Count;i++)
			{
				f_ArrListNextLevel.Add(trvAppItem.Nodes[i].Nodes);
				if(m_pStrSelectedItem == trvAppItem.Nodes[i].Text)
				{
					trvAppItem.SelectedNode = trvAppItem.Nodes[i];
                    trvAppItem.Select();
                    m_bIsNodeSelected = true;
				}
			}
		}
		
		/// <summary>
		/// This will call the function intializing arraylist.
		/// </summary>
		private void frmLeftDockBar_Load(object sender, System.EventArgs e)
		{								
			InitializeArrayList(m_ArrListCurrentLevel,m_ArrListNextLevel);
		}

        private static string GetStringLiteral(string f_pStrLiteralId)
        {
            return CApplicationSettings.GetStringLiteral(f_pStrLiteralId);
        }

	}
}
