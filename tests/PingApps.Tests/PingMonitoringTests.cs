/*
 * Adds hosts to MainForm through Ui and pings them. The first test checks the grid rows, the graph
 * data for each host, the graph panel slid in by View Graph, saving the graph as an image,
 * stopping the timer and clearing. The second test checks the messages for an empty or spaced host
 * name and for starting with no hosts.
 */
using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace PingApps.Tests
{
    public class PingMonitoringTests
    {
        [Fact]
        public void StartPingsEveryHostAndFillsItsRowAndGraph()
        {
            Ui.Run(() =>
            {
                MainForm form = Ui.NewMainForm();
                Ui.AddHost(form, "127.0.0.1");
                Ui.AddHost(form, "localhost");
                DataGridView grid = Ui.Get<DataGridView>(form, "dataGridView1");
                // Before a graph is plotted, View Graph asks for the pings first and stays usable.
                LinkLabel viewGraph = Ui.Get<LinkLabel>(form, "viewGraphTextLabel");
                Assert.Equal("Ping started for all host then click view Graph", Ui.Message(() =>
                    Ui.Call(viewGraph, "OnLinkClicked", new LinkLabelLinkClickedEventArgs(viewGraph.Links[0]))));
                Assert.True(viewGraph.Enabled);
                Ui.Click(Ui.Get<Control>(form, "startbtn"));
                // Both rows and the graphPlotted flag are waited for because the ping results
                // arrive after the click has returned.
                Assert.True(Ui.WaitFor(() => grid.Rows[0].Cells["successCount"].Value != null && grid.Rows[1].Cells["successCount"].Value != null
                    && Ui.Get<bool>(form, "graphPlotted")));
                for (int row = 0; row < 2; row++)
                {
                    DataGridViewCellCollection cells = grid.Rows[row].Cells;
                    Assert.Equal("127.0.0.1", cells["ipAddress"].Value);
                    // One round of pings gives one success and no failures per host.
                    Assert.Equal("1", cells["successCount"].Value);
                    Assert.Equal("0", cells["failureCount"].Value);
                    Assert.NotNull(cells["roundTripTime"].Value);
                }
                Assert.Equal("localhost", grid.Rows[1].Cells["dnsName"].Value);

                // The graph holds a line per host, and the View Graph link slides it in on the
                // window's own thread.
                Assert.Equal(1, ((ArrayList)Ui.Get<Hashtable>(form, "pingGraphData")[0]).Count);
                Assert.Equal(1, ((ArrayList)Ui.Get<Hashtable>(form, "pingGraphData")[1]).Count);
                Control graph = Ui.Get<Control>(form, "graphWinchartViewer");
                Assert.NotNull(((PictureBox)graph).Image);
                // With cross-thread checks on, touching a control off the window's thread during
                // the slide throws.
                Control.CheckForIllegalCrossThreadCalls = true;
                try
                {
                    Ui.Call(viewGraph, "OnLinkClicked", new LinkLabelLinkClickedEventArgs(viewGraph.Links[0]));
                    Assert.True(Ui.WaitFor(() => !Ui.Get<Control>(form, "pingPanel").Visible));
                }
                finally
                {
                    Control.CheckForIllegalCrossThreadCalls = false;
                }
                Assert.Same(Ui.Get<Control>(form, "GraphPanel"), form.Controls[0]);
                // Once the slide ends the graph panel sits at fixed bounds below the header.
                Assert.Equal(new System.Drawing.Rectangle(1, 80, 714, 376), Ui.Get<Control>(form, "GraphPanel").Bounds);
                string png = Path.Combine(Path.GetTempPath(), "pinggraph-" + Guid.NewGuid() + ".png");
                form.SaveAsBitmap(graph, png);
                // The saved file is checked by its first four bytes.
                Assert.Equal(new byte[] { 0x89, 0x50, 0x4E, 0x47 }, new BinaryReader(File.OpenRead(png)).ReadBytes(4));
                Ui.Click(Ui.Get<Control>(form, "backLabel"));
                Assert.Same(Ui.Get<Control>(form, "pingPanel"), form.Controls[0]);

                Ui.Click(Ui.Get<Control>(form, "startbtn"));
                // A second click on startbtn stops the polling timer.
                Assert.False(Ui.Get<Timer>(form, "timer1").Enabled);
                Ui.Click(Ui.Get<Control>(form, "ClearAll"));
                // ClearAll also removes the plotted graph image.
                Assert.Null(((PictureBox)graph).Image);
                form.Close();
            });
        }

        [Fact]
        public void AnEmptyOrSpacedHostNameGetsAMessageAndIsNotAdded()
        {
            Ui.Run(() =>
            {
                MainForm form = Ui.NewMainForm();
                // An empty name and a name with a space get the same message, and neither is added
                // to the host tree.
                Assert.Equal("Please enter valid Host name", Ui.Message(() => Ui.AddHost(form, "")));
                Assert.Equal("Please enter valid Host name", Ui.Message(() => Ui.AddHost(form, "my host")));
                Assert.Empty(Ui.Get<TreeView>(form, "PingTreeView").Nodes[0].Nodes);
                // Starting with no hosts gives its own message.
                Assert.Equal("Please add a Host name", Ui.Message(() => Ui.Click(Ui.Get<Control>(form, "startbtn"))));
                form.Close();
            });
        }
    }
}
