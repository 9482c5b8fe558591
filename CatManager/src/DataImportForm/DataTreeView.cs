/*
 * Provides a tree view whose check boxes stay consistent between levels. Checking a node by user
 * action applies the same state to all its descendants, and each parent is checked only while all
 * its children are. Top-level nodes cannot be collapsed, and double-clicks are swallowed so they
 * cannot expand, collapse or toggle nodes. HasCheckedNodes reports whether anything in the tree is
 * checked.
 */
using System;
using System.Windows.Forms;

using CatCommon.ExceptionLog;

namespace CatManager.DataImportForm
{
	public class DataTreeView : TreeView
	{
		public DataTreeView()
		{
			InitializeComponent();
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.DataTreeView_AfterCheck);
            this.BeforeCollapse += new System.Windows.Forms.TreeViewCancelEventHandler(this.DataTreeView_BeforeCollapse);

		}
		#endregion
		
		/// <summary>
		/// Collects every checked node's text across the whole tree and reports whether the list is
		/// non-empty.
		/// </summary>
		public bool HasCheckedNodes
		{
			get
			{
				System.Collections.Generic.List<string> CheckedList = new System.Collections.Generic.List<string>();
				CheckedList = CheckedNames(Nodes);
				return (CheckedList.Count > 0);
			}
		}
		
		/// <summary>
		/// Depth-first: a node's own text comes before its descendants'. Duplicate texts are all
		/// kept. A null collection gives an empty list.
		/// </summary>
		private System.Collections.Generic.List<string> CheckedNames(TreeNodeCollection theNodes)
		{
			System.Collections.Generic.List<string> CheckedList = new System.Collections.Generic.List<string>();
			if (theNodes != null)
			{
				foreach (TreeNode theNode in theNodes)
				{
					if (theNode.Checked)
					{
						CheckedList.Add(theNode.Text);
					}
					CheckedList.AddRange(CheckedNames(theNode.Nodes));
				}
			}
			return CheckedList;
			
		}
#region	Event Handler
        /// <summary>
        /// Catch checked pressed event
        /// </summary>
		private void DataTreeView_AfterCheck(object sender, TreeViewEventArgs e)
		{
			try
			{
				// Programmatic changes arrive with TreeViewAction.Unknown. Skipping them stops the
				// Checked assignments in CheckAllChildNodes from starting another cascade for
				// every child.
				if ((e.Action != TreeViewAction.Unknown) && (e.Node.Nodes.Count > 0))
				{
					CheckAllChildNodes(e.Node, e.Node.Checked);
				}
				// Runs for programmatic changes too. Each parent update raises AfterCheck again,
				// which simply recomputes the same ancestors.
				CheckParentNode(e.Node);
			}
			catch (Exception ex)
			{
				ExceptionLog.Instance.Write("DataTreeView.DataTreeView_AfterCheck",ex);
			}

		}
        /// <summary>
        /// Catch before collapse event
        /// </summary>
        private void DataTreeView_BeforeCollapse(object sender, TreeViewCancelEventArgs e)
        {
            try
            {
                // Stops nodes from being collapsed.
                if (e.Node.Parent == null)
                {
                    e.Cancel = true;
                }
            }
            catch (Exception ex)
            {
                ExceptionLog.Instance.Write("DataTreeView.DataTreeView_BeforeCollapse", ex);
            }
                
        }
#endregion Event Handler

        /// <summary>
        /// Check all checkboxes
        /// </summary>
        /// <param name="treeNode">Tree to select from</param>
        /// <param name="nodeChecked">True/False = Checked/Unchecked</param>
		private void CheckAllChildNodes(TreeNode treeNode, bool nodeChecked)
		{
			try
			{
				foreach (TreeNode node in treeNode.Nodes)
				{
					node.Checked = nodeChecked;
					if (node.Nodes.Count > 0)
					{
						CheckAllChildNodes(node, nodeChecked);
					}
				}
			}
			catch (Exception e)
			{
				ExceptionLog.Instance.Write("DataTreeView.CheckAllChildNodes", e);
			}
		}

        /// <summary>
        /// Check Parent Node
        /// </summary>
        /// <param name="treeNode">Tree to select from</param>
		private void CheckParentNode(TreeNode treeNode)
		{
			try
			{
				if (treeNode.Parent != null)
				{
					bool bAllChecked = true;
					foreach (TreeNode node in treeNode.Parent.Nodes)
					{
						if (!node.Checked)
						{
							bAllChecked = false;
							break;
						}
					}
					// A parent is checked only when every one of its children is. For example,
					// unchecking one of three children unchecks the parent and, in turn, each
					// ancestor above it.
					treeNode.Parent.Checked = bAllChecked;
					CheckParentNode(treeNode.Parent);
				}
			}
			catch (Exception e)
			{
				ExceptionLog.Instance.Write("DataTreeView.CheckParentNode", e);
			}
		}


        protected override void WndProc(ref Message m)
        {
            // Ignore double clicks on the node.
            const int WM_LBUTTONDBLCLK = 0x0203;
            if (m.Msg == WM_LBUTTONDBLCLK)
            {
                // Marks the double-click as handled without passing it to the base control.
                m.Result = IntPtr.Zero;
            }
            else
            {
                base.WndProc(ref m);
            }
        }

	}
}
