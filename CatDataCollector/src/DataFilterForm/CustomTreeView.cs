/*
 * A check-box tree view that keeps check states consistent across levels. A user check or uncheck
 * is pushed down to every descendant. After any check change, each ancestor is rechecked, so it
 * stays checked only while all its children are. It also swallows double-clicks, stops top-level
 * nodes from collapsing, and reports through HasCheckedNodes whether any node at any depth is
 * checked.
 */
namespace CatDataCollector.DataFilterForm
{
    using CatCommon.ExceptionLog;
    using CatDataCollector.CatDataEvent;
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;

    public class CustomTreeView : TreeView
    {
        public CustomTreeView()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.AfterCheck += new TreeViewEventHandler(this.CustomTreeView_AfterCheck);
            this.BeforeCollapse += new TreeViewCancelEventHandler(CustomTreeView_BeforeCollapse);
        }

        protected override void WndProc(ref Message m)
        {
            // Returning without calling the base procedure means the control's default
            // double-click handling never runs.
            if (m.Msg == 0x203) // WM_LBUTTONDBLCLK
            {
                m.Result = IntPtr.Zero;
                return;
            }
            base.WndProc(ref m);
        }

        public bool HasCheckedNodes
        {
            get
            {
                // Checked nodes are gathered from every depth, so a single checked parent is
                // enough to make this true.
                return (CheckedNames(this.Nodes).Count > 0);
            }
        }

        /// <summary>
        /// Walks depth-first and adds a node's text before the text of its descendants; a null
        /// collection gives an empty list.
        /// </summary>
        private List<string> CheckedNames(TreeNodeCollection theNodes)
        {
            List<string> names = new List<string>();

            if (theNodes != null)
            {
                foreach (TreeNode node in theNodes)
                {
                    if (node.Checked)
                        names.Add(node.Text);
                    names.AddRange(CheckedNames(node.Nodes));
                }
            }
            return names;
        }

        private void CustomTreeView_AfterCheck(Object sender, TreeViewEventArgs e)
        {
            try
            {
                // Only mouse or keyboard changes cascade down. The Checked sets made by
                // CheckAllChildNodes raise AfterCheck with action Unknown, so they do not start
                // cascades of their own.
                if (e.Action != TreeViewAction.Unknown)
                {  
                    if (e.Node.Nodes.Count > 0)
                        CheckAllChildNodes(e.Node, e.Node.Checked);
                }
                // This runs for every change, including programmatic ones, so parents also follow
                // checks made by code.
                CheckParentNode(e.Node);
            }
            catch(Exception ex)
            {
                CatCommon.ExceptionLog.ExceptionLog.Instance.Write("CustomTreeView.CustomTreeView_AfterCheck", ex);
            }
        }

        private void CustomTreeView_BeforeCollapse(Object sender, TreeViewCancelEventArgs e)
        {
            try
            {
                // Only top-level nodes are kept open; deeper nodes collapse normally.
                if (e.Node.Parent == null)
                {
                    e.Cancel = true;
                }
            }
            catch (Exception ex)
            {
                CatCommon.ExceptionLog.ExceptionLog.Instance.Write("CustomTreeView.CustomTreeView_BeforeCollapse", ex);
            }
        }

        private void CheckAllChildNodes(TreeNode treeNode, bool nodeChecked)
        {
            try
            {
                foreach (TreeNode node in treeNode.Nodes)
                {
                    node.Checked = nodeChecked;
                    if (node.Nodes.Count > 0)
                    {
                        // If the current node has child nodes, call the CheckAllChildsNodes method recursively.
                        this.CheckAllChildNodes(node, nodeChecked);
                    }
                }
            }
            catch (Exception ex)
            {
                CatCommon.ExceptionLog.ExceptionLog.Instance.Write("CustomTreeView.CheckAllChildNodes", ex);
            }
        }

        /// <summary>
        /// Example: with two children, checking one leaves the parent unchecked, and checking the
        /// second checks it. The same test then repeats one level higher, up to the root.
        /// </summary>
        private void CheckParentNode(TreeNode treeNode)
        {
            try
            {
                if( treeNode.Parent != null )
                {
                    Boolean bAllChecked = true;
                    foreach ( TreeNode node in treeNode.Parent.Nodes )
                    {
                        if ( !node.Checked )
                        {
                            bAllChecked = false;
                            break;
                        }
                    }
                    treeNode.Parent.Checked = bAllChecked;
                    this.CheckParentNode(treeNode.Parent);
                }
            }
            catch (Exception ex)
            {
                CatCommon.ExceptionLog.ExceptionLog.Instance.Write("CustomTreeView.CheckParentNode", ex);
            }
        }
    }
}
