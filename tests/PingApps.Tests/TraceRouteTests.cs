/*
 * Drives the main window's trace view on the shared window thread. Each test builds a fresh form,
 * opens the view by clicking its label, starts a trace from the button or a tree node, and pumps
 * messages until the result table has rows. Controls and handlers are reached by reflection, so
 * renaming one of these form fields or handlers breaks the tests at run time, not at build. A
 * message box that no Ui.Message call reads fails the test, so the unresolvable-host test reads
 * both of its boxes that way.
 */
using System.Windows.Forms;
using Xunit;

namespace PingApps.Tests
{
    public class TraceRouteTests
    {
        [Fact]
        public void TheRouteOfAHostFillsTheTable()
        {
            Ui.Run(() =>
            {
                MainForm form = Ui.NewMainForm();
                // The label is clicked before the host is typed, because the final check expects
                // the trace table to be in front of the shared panel.
                Ui.Click(Ui.Get<Control>(form, "traceDetailsLabel"));
                Ui.Get<ComboBox>(form, "trace_cmb").Text = "127.0.0.1";
                Ui.Click(Ui.Get<Control>(form, "Trace_btn"));
                TableLayoutPanel table = Ui.Get<TableLayoutPanel>(form, "tableLayoutPanel1");
                // Rows appear only while the form's messages are pumped, so WaitFor keeps pumping
                // for up to 20 seconds; false means no hop arrived in time.
                Assert.True(Ui.WaitFor(() => table.RowCount > 0));
                // Column 0 holds the hop number and column 1 the address: a loopback target
                // answers at the first hop, so row 0 reads 1 and 127.0.0.1.
                Assert.Equal("1", table.GetControlFromPosition(0, 0).Text);
                Assert.Equal("127.0.0.1", table.GetControlFromPosition(1, 0).Text);
                Assert.Equal("127.0.0.1", Ui.Get<string>(form, "traceHostName"));
                // Front returns the panel's Controls[0], so this checks that the trace table was
                // brought to the front of WebResponsePanel.
                Assert.Same(Ui.Get<Control>(form, "TraceTableLayoutPanel"), Ui.Front(Ui.Get<Control>(form, "WebResponsePanel")));
                form.Close();
            });
        }

        [Fact]
        public void ClickingAHostInTheListTracesIt()
        {
            Ui.Run(() =>
            {
                MainForm form = Ui.NewMainForm();
                Ui.AddHost(form, "127.0.0.1");
                Ui.Click(Ui.Get<Control>(form, "traceDetailsLabel"));
                TreeView tree = Ui.Get<TreeView>(form, "treeView1");
                // The added host is expected as the first child of the first root node.
                TreeNode node = tree.Nodes[0].Nodes[0];
                // Mono raises NodeMouseClick before it selects the node, and its own selection then
                // raises AfterSelect once more for the node that the handler has selected.
                Ui.Call(form, "treeView1_NodeMouseClick", tree, new TreeNodeMouseClickEventArgs(node, MouseButtons.Left, 1, 40, node.Bounds.Y + 2));
                // The click handler must select the node itself, which is checked before
                // AfterSelect is raised.
                Assert.Same(node, tree.SelectedNode);
                // AfterSelect is raised by hand to replay the second event Mono's own selection
                // would send.
                Ui.Call(form, "treeView1_AfterSelect", tree, new TreeViewEventArgs(node, TreeViewAction.ByMouse));
                TableLayoutPanel table = Ui.Get<TableLayoutPanel>(form, "tableLayoutPanel1");
                Assert.True(Ui.WaitFor(() => table.RowCount > 0));
                Assert.Equal("127.0.0.1", table.GetControlFromPosition(1, 0).Text);
                form.Close();
            });
        }

        [Fact]
        public void AHostThatDoesNotResolveGetsAMessageAndNoRows()
        {
            Ui.Run(() =>
            {
                MainForm form = Ui.NewMainForm();
                Ui.Click(Ui.Get<Control>(form, "traceDetailsLabel"));
                Ui.Get<ComboBox>(form, "trace_cmb").Text = "no-such-host.invalid";
                // Message runs the click and waits up to 30 seconds for the box the window
                // thread's timer closes, then returns its text; the failed lookup must leave the
                // table without rows.
                Assert.Equal("no-such-host.invalid is not reachable", Ui.Message(() => Ui.Click(Ui.Get<Control>(form, "Trace_btn"))));
                Assert.Equal(0, Ui.Get<TableLayoutPanel>(form, "tableLayoutPanel1").RowCount);
                // An empty host must be refused with its own message.
                Assert.Equal("Please enter valid Host name", Ui.Message(() =>
                {
                    Ui.Get<ComboBox>(form, "trace_cmb").Text = "";
                    Ui.Click(Ui.Get<Control>(form, "Trace_btn"));
                }));
                form.Close();
            });
        }
    }
}
