/*
 * Shows a tree of generated nodes and expands them in one of three modes chosen by radio buttons.
 * The constructor lays out the controls, fills the info label, then builds the tree recursively
 * from a shared table of random child counts and a running node counter. In hover mode the hover
 * handler expands the hovered node. In click mode the click handler toggles a node only when the
 * click lands inside its text. In Default mode neither handler acts.
 */
using System;
using System.Windows.Forms;
using LidorSystems.IntegralUI;
using LidorSystems.IntegralUI.Lists;
using System.Drawing;
using LidorSystems.IntegralUI.Style;
using LidorSystems.IntegralUI.Controls;
using TreeView = LidorSystems.IntegralUI.Lists.TreeView;
using TreeNode = LidorSystems.IntegralUI.Lists.TreeNode;
using Label = LidorSystems.IntegralUI.Controls.Label;


namespace IntegralUI_WinForms_Samples
{
    public class Form1 : Form
    {
    	private System.ComponentModel.IContainer components;
		private TreeView treeView1;
		private Label labelInfo;
		private RadioButton rbExpandHover;
		private RadioButton rbExpandClick;
		private RadioButton rbDefault;

        /// <summary>
        /// The child-count table and node counter are shared across the CreateNode recursion, and
        /// InitList resets both before each build.
        /// </summary>
        int[] randomInts;
        int nodeCount;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
				
		private void InitializeComponent()
		{
			LidorSystems.IntegralUI.Style.ControlColorStyle controlColorStyle3 = new LidorSystems.IntegralUI.Style.ControlColorStyle();
			LidorSystems.IntegralUI.Style.ControlFormatStyle controlFormatStyle3 = new LidorSystems.IntegralUI.Style.ControlFormatStyle();
			this.treeView1 = new LidorSystems.IntegralUI.Lists.TreeView();
			this.labelInfo = new LidorSystems.IntegralUI.Controls.Label();
			this.rbExpandHover = new System.Windows.Forms.RadioButton();
			this.rbExpandClick = new System.Windows.Forms.RadioButton();
			this.rbDefault = new System.Windows.Forms.RadioButton();
			((System.ComponentModel.ISupportInitialize)(this.treeView1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.labelInfo)).BeginInit();
			this.SuspendLayout();
			// 
			// treeView1.ContentPanel
			// 
			this.treeView1.ContentPanel.BackColor = System.Drawing.Color.Transparent;
			this.treeView1.ContentPanel.Location = new System.Drawing.Point(3, 3);
			this.treeView1.ContentPanel.Name = "";
			this.treeView1.ContentPanel.Size = new System.Drawing.Size(332, 331);
			this.treeView1.ContentPanel.TabIndex = 3;
			this.treeView1.ContentPanel.TabStop = false;
			this.treeView1.Cursor = System.Windows.Forms.Cursors.Default;
			this.treeView1.Location = new System.Drawing.Point(5, 5);
			this.treeView1.Name = "treeView1";
			this.treeView1.Size = new System.Drawing.Size(338, 337);
			this.treeView1.TabIndex = 0;
			this.treeView1.Text = "treeView1";
			this.treeView1.ItemMouseHover += new ObjectEventHandler(this.treeView1_ItemMouseHover);
			this.treeView1.Click += new System.EventHandler(this.treeView1_Click);
			// 
			// labelInfo
			// 
			this.labelInfo.BackColor = System.Drawing.Color.Transparent;
			controlColorStyle3.BackColor = System.Drawing.Color.LightYellow;
			controlColorStyle3.BackFadeColor = System.Drawing.Color.Ivory;
			this.labelInfo.ColorStyle = controlColorStyle3;
			controlFormatStyle3.Padding = new System.Windows.Forms.Padding(5);
			this.labelInfo.FormatStyle = controlFormatStyle3;
			this.labelInfo.Location = new System.Drawing.Point(5, 348);
			this.labelInfo.Name = "labelInfo";
			this.labelInfo.Size = new System.Drawing.Size(494, 170);
			this.labelInfo.TabIndex = 1;
			this.labelInfo.Text = "label1";
			// 
			// rbExpandHover
			// 
			this.rbExpandHover.AutoSize = true;
			this.rbExpandHover.Checked = true;
			this.rbExpandHover.Location = new System.Drawing.Point(361, 23);
			this.rbExpandHover.Name = "rbExpandHover";
			this.rbExpandHover.Size = new System.Drawing.Size(108, 17);
			this.rbExpandHover.TabIndex = 3;
			this.rbExpandHover.TabStop = true;
			this.rbExpandHover.Text = "Expand on Hover";
			this.rbExpandHover.UseVisualStyleBackColor = true;
			// 
			// rbExpandClick
			// 
			this.rbExpandClick.AutoSize = true;
			this.rbExpandClick.Location = new System.Drawing.Point(361, 46);
			this.rbExpandClick.Name = "rbExpandClick";
			this.rbExpandClick.Size = new System.Drawing.Size(102, 17);
			this.rbExpandClick.TabIndex = 4;
			this.rbExpandClick.Text = "Expand on Click";
			this.rbExpandClick.UseVisualStyleBackColor = true;
			// 
			// rbDefault
			// 
			this.rbDefault.AutoSize = true;
			this.rbDefault.Location = new System.Drawing.Point(361, 69);
			this.rbDefault.Name = "rbDefault";
			this.rbDefault.Size = new System.Drawing.Size(59, 17);
			this.rbDefault.TabIndex = 5;
			this.rbDefault.Text = "Default";
			this.rbDefault.UseVisualStyleBackColor = true;
			// 
			// Form1
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(504, 523);
			this.Controls.Add(this.rbDefault);
			this.Controls.Add(this.rbExpandClick);
			this.Controls.Add(this.rbExpandHover);
			this.Controls.Add(this.labelInfo);
			this.Controls.Add(this.treeView1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Form1";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "IntegralUI TreeView - Expand Node on Hover or by Clicking Node\'s Text";
			((System.ComponentModel.ISupportInitialize)(this.treeView1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.labelInfo)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
        }
        	
        public Form1()
        {
            // The controls must exist before the label content and the tree are filled in.
            InitializeComponent();
			
			CreateLabelContent();
            InitList();
        }
		
		private void CreateLabelContent()
		{
			string html = "<div style=\"font:Verdana,9,r\">In this sample we are demonstrating how to expand nodes by:<br></br>";
			html += "<b>   1. Position mouse cursor over node space</b><br></br>";
			html += "<b>   2. Clicking node's text</b><br></br><br></br>";
			html += "If you want to see how node expands in first case, just hover with mouse cursor over some node. After inital delay of 500ms, the node will expand.<br></br>";
			html += "In order to see the second case in action, first check the radio button on right panel to switch functionality. Then click inside text space of some node. In this case, the node will expand or collapse only when it is clickied inside its text space.";
			html += "</div>";
			
			labelInfo.Content = html;
		}
		
		private void InitList()
		{
			treeView1.SuspendUpdate();	
		
			nodeCount = 0;
			randomInts = CreateRandomInts();
			
			CreateNode(treeView1.RootNode, "", 0);
						
			treeView1.ResumeUpdate();
		}
		
		private void CreateNode(TreeNode parentNode, string prefix, int level)
		{
			// Children of the root are level 0, so at most five levels of nodes are created.
			if( level == 5)
				return;
			
			// Below the first level, counts come from the table, indexed by how many nodes exist
			// so far and wrapping at 99. For example, after 7 nodes a new branch reads slot 7.
			int count = randomInts[nodeCount % 99];
			if ( level == 0 )
				count = 100;
				
			TreeNode n = null;
			for( int i=1; i<=count; i++ )
			{
				n = new TreeNode( "Node " + prefix + i.ToString() );
				parentNode.Nodes.Add(n);
				nodeCount++;
				// Prefixes join digits with no separator, so child 2 under prefix "3" is named
				// "Node 32".
				CreateNode(n, prefix+i.ToString(), level+1);
			}			
		}
		
		private int[] CreateRandomInts()
		{
			int[] ri = new int[100];
			Random r = new Random();
			
			for( int i=0; i<ri.Length; i++ )
			{
				// The upper bound is exclusive, so counts range from 0 to 4, and a 0 makes the
				// node a leaf.
				ri[i] = r.Next(0, 5);
			}
			
			return ri;			
		}
		
		private void treeView1_ItemMouseHover(object sender, ObjectEventArgs e)
		{
			if( rbExpandHover.Checked && e.Object is TreeNode)
			{
				TreeNode tn = (TreeNode)e.Object;
				tn.Expand();
			}
		}
		
		private void treeView1_Click(object sender, EventArgs e)
		{
			if( rbExpandClick.Checked )
			{
				// The mouse point is mapped into content panel coordinates, and that one point is
				// used for both the node lookup and the text-bounds test.
				Point p = treeView1.ContentPanel.PointToClient(Control.MousePosition);

				TreeNode tn = treeView1.GetNodeAt(p);
				
				if( tn != null )
				{
					// Clicks on the node outside its text bounds leave it unchanged.
					if( tn.TextRect.Contains(p) )
						tn.Toggle();
				}				
			}
		}

   }
}
