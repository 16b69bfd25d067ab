// Stand-in for the commercial control library that Form1 imports: its tree view, tree node and
// event types. The tree work is handed to the framework's own System.Windows.Forms.TreeView.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace LidorSystems.IntegralUI
{
    public delegate void ObjectEventHandler(object sender, ObjectEventArgs e);

    public class ObjectEventArgs : EventArgs
    {
        public ObjectEventArgs(object obj)
        {
            Object = obj;
        }

        public object Object { get; private set; }
    }
}

namespace LidorSystems.IntegralUI.Lists
{
    public class TreeView : Panel, ISupportInitialize
    {
        private System.Windows.Forms.TreeView tree = new System.Windows.Forms.TreeView();

        public TreeView()
        {
            BorderStyle = BorderStyle.FixedSingle;
            ContentPanel = new Panel();
            Controls.Add(ContentPanel);
            // With no border of its own and filling ContentPanel, the tree shares ContentPanel's client space.
            tree.BorderStyle = BorderStyle.None;
            tree.Dock = DockStyle.Fill;
            ContentPanel.Controls.Add(tree);
            RootNode = new TreeNode("");
            RootNode.rootNodes = tree.Nodes;
            tree.NodeMouseHover += (sender, e) => ItemMouseHover?.Invoke(this, new ObjectEventArgs(e.Node));
            tree.Click += (sender, e) => OnClick(e);
        }

        public event ObjectEventHandler ItemMouseHover;

        public Panel ContentPanel { get; private set; }

        public TreeNode RootNode { get; private set; }

        public void SuspendUpdate()
        {
            tree.BeginUpdate();
        }

        public void ResumeUpdate()
        {
            tree.EndUpdate();
        }

        // p is in ContentPanel's client space.
        public TreeNode GetNodeAt(Point p)
        {
            return tree.GetNodeAt(p) as TreeNode;
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class TreeNode : System.Windows.Forms.TreeNode
    {
        // Set on the root alone, which is never shown: its nodes are the tree's top-level nodes.
        internal TreeNodeCollection rootNodes;

        public TreeNode(string text) : base(text)
        {
        }

        public new TreeNodeCollection Nodes
        {
            get { return rootNodes ?? base.Nodes; }
        }

        // The caption's rectangle, in ContentPanel's client space.
        public Rectangle TextRect
        {
            get { return Bounds; }
        }
    }
}
