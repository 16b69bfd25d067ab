/*
 * Drives Form1 as a user would: the pointer moves by setting the system cursor, clicks go through
 * the xdotool program, and the message loop is pumped so hover and click handling runs before each
 * assertion. xUnit builds a new instance per test, so each test gets its own shown form, which
 * Dispose closes.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using IntegralUI_WinForms_Samples;
using Xunit;
using Label = LidorSystems.IntegralUI.Controls.Label;
using TreeNode = LidorSystems.IntegralUI.Lists.TreeNode;
using TreeView = LidorSystems.IntegralUI.Lists.TreeView;

// Form1 as the program creates it, shown under Xvfb and driven with the real pointer.
public class Form1Tests : IDisposable
{
    private readonly Form1 form = new Form1();
    private readonly TreeView tree;

    public Form1Tests()
    {
        form.Show();
        tree = (TreeView)form.Controls["treeView1"];
        // Parks the pointer at the screen origin and pumps so that pending layout and paint
        // messages run before tests read node rectangles.
        Cursor.Position = new Point(0, 0);
        Pump(500);
    }

    public void Dispose()
    {
        form.Dispose();
    }

    [Fact]
    public void StartShowsHundredTopLevelNodesWithSubtreesUpToFiveLevelsAndTheInfoText()
    {
        // The top-level nodes must be exactly Node 1 to Node 100, in that order.
        Assert.Equal(Enumerable.Range(1, 100).Select(i => "Node " + i), tree.RootNode.Nodes.Cast<TreeNode>().Select(n => n.Text));
        AssertNames(tree.RootNode.Nodes.Cast<TreeNode>(), "Node ", 1);
        Assert.Contains("<b>   1. Position mouse cursor over node space</b>", ((Label)form.Controls["labelInfo"]).Content);
    }

    [Fact]
    public void HoverExpandsANodeAndNeverCollapsesIt()
    {
        TreeNode node = NodeWithChildren();
        PointAt(node, node.TextRect.Width / 2);
        // Stops pumping as soon as the node is expanded; the assertion fails only if three seconds
        // pass first.
        Pump(3000, () => node.IsExpanded);
        Assert.True(node.IsExpanded);

        // Leaving and hovering again must not collapse the node that is already expanded.
        Cursor.Position = new Point(0, 0);
        Pump(300);
        PointAt(node, node.TextRect.Width / 2);
        Pump(1500);
        Assert.True(node.IsExpanded);
    }

    [Fact]
    public void ClickInsideTheTextTogglesANodeAndBesideItsCaptionDoesNothing()
    {
        ((RadioButton)form.Controls["rbExpandClick"]).Checked = true;
        TreeNode node = NodeWithChildren();
        ClickAt(node, node.TextRect.Width / 2);
        Assert.True(node.IsExpanded);
        ClickAt(node, node.TextRect.Width / 2);
        Assert.False(node.IsExpanded);
        ClickAt(node, node.TextRect.Width + 40);
        Assert.False(node.IsExpanded);
    }

    [Fact]
    public void DefaultLeavesHoverAndTextClickAloneButTheExpandBoxToggles()
    {
        ((RadioButton)form.Controls["rbDefault"]).Checked = true;
        TreeNode node = NodeWithChildren();
        PointAt(node, node.TextRect.Width / 2);
        Pump(1500);
        ClickAt(node, node.TextRect.Width / 2);
        Assert.False(node.IsExpanded);
        // Mono draws the expand box centred 10 pixels left of the caption.
        ClickAt(node, -10);
        Assert.True(node.IsExpanded);
        ClickAt(node, -10);
        Assert.False(node.IsExpanded);
    }

    private static void AssertNames(IEnumerable<TreeNode> nodes, string parentName, int level)
    {
        foreach (TreeNode n in nodes)
        {
            Assert.True(level <= 5, n.Text + " is deeper than five levels");
            // A child's name is its parent's name plus digits: under Node 3 the pattern is ^Node
            // 3[0-9]+$, so Node 312 passes.
            Assert.Matches("^" + parentName + "[0-9]+$", n.Text);
            AssertNames(n.Nodes.Cast<TreeNode>(), n.Text, level + 1);
        }
    }

    private TreeNode NodeWithChildren()
    {
        return tree.RootNode.Nodes.Cast<TreeNode>().First(n => n.Nodes.Count > 0);
    }

    private void PointAt(TreeNode node, int x)
    {
        Rectangle r = node.TextRect;
        // x is an offset from the caption's left edge, negative to land left of it; y is the
        // caption's vertical centre.
        Cursor.Position = tree.ContentPanel.PointToScreen(new Point(r.Left + x, r.Top + r.Height / 2));
    }

    // Pumps for longer than a double click takes, so that two clicks stay two single clicks.
    private void ClickAt(TreeNode node, int x)
    {
        PointAt(node, x);
        // Clicks the left button where the pointer stands; waiting for the process to exit makes
        // sure the click was sent before pumping.
        Process.Start("xdotool", "click 1").WaitForExit();
        Pump(1000);
    }

    private static void Pump(int milliseconds, Func<bool> until = null)
    {
        Stopwatch watch = Stopwatch.StartNew();
        // The condition is tested before each pass, so one that is already true returns without
        // pumping.
        while (watch.ElapsedMilliseconds < milliseconds && (until == null || !until()))
        {
            Application.DoEvents();
            Thread.Sleep(10);
        }
    }
}
