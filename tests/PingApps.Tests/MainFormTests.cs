/*
 * Drives MainForm and the SMTP settings dialog through Ui, reaching controls and fields by name.
 * One test clicks each heading and checks which panel is in front and how the shared DNS button
 * and label are relabelled. Another closes a form and checks that a new MainForm loads the saved
 * host and poll value. A third checks when the poll panel hides on mouse leave, and a fourth
 * checks that dragging the dialog's title moves the dialog.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Xunit;

namespace PingApps.Tests
{
    public class MainFormTests
    {
        [Fact]
        public void TheMainWindowShowsATipAndReachesEveryTab()
        {
            Ui.Run(() =>
            {
                MainForm form = Ui.NewMainForm();
                Control web = Ui.Get<Control>(form, "WebResponsePanel");
                Control dns = Ui.Get<Control>(form, "DnsPanel");
                Assert.NotEqual("", Ui.Get<Label>(form, "tipLabel").Text);

                Ui.Click(Ui.Get<Label>(form, "traceDetailsLabel"));
                // The trace view puts commonTableLayoutPanel first among the form's controls and
                // the trace table in front inside WebResponsePanel.
                Assert.Same(Ui.Get<Control>(form, "commonTableLayoutPanel"), form.Controls[0]);
                Assert.Same(Ui.Get<Control>(form, "TraceTableLayoutPanel"), Ui.Front(web));

                Ui.Click(Ui.Get<Label>(form, "dnsLabelImage"));
                Assert.Same(dns, Ui.Front(web));
                Assert.Same(Ui.Get<Control>(form, "dnsDetailsPanel"), Ui.Front(dns));
                // The DNS tab labels the shared button Get, and the web response tab below
                // relabels it Start and renames the field label.
                Assert.Equal("Get", Ui.Get<Control>(form, "DnsRecordButton").Text);

                Ui.Click(Ui.Get<Label>(form, "webResponseLabelImage"));
                Assert.Same(Ui.Get<Control>(form, "WebsiteMainTableLayoutPanel"), Ui.Front(dns));
                Assert.Equal("Start", Ui.Get<Control>(form, "DnsRecordButton").Text);
                Assert.Equal("WebSite :", Ui.Get<Control>(form, "DnsLabel").Text);

                Ui.Click(Ui.Get<Label>(form, "pingHeadingLabel"));
                Assert.Same(Ui.Get<Control>(form, "pingPanel"), form.Controls[0]);
                form.Close();
            });
        }

        [Fact]
        public void ClosingSavesTheHostsAndPollValuesForTheNextStart()
        {
            Ui.Run(() =>
            {
                MainForm form = Ui.NewMainForm();
                Ui.AddHost(form, "localhost");
                Ui.Get<NumericUpDown>(form, "numericUpDown2").Value = 30;
                Ui.Click(Ui.Get<Control>(form, "pollButton"));
                // Closing through closebox after pollButton saves the poll value 30 and the host
                // list, and the next MainForm constructor reads them back.
                Ui.Click(Ui.Get<Control>(form, "closebox"));

                MainForm next = new MainForm();
                Assert.Equal(30, Ui.Get<int>(next, "PingPollValue"));
                Assert.Equal("localhost", Ui.Get<TreeView>(next, "PingTreeView").Nodes[0].Nodes[0].Text);
                // One saved host gives one grid row in the restored form.
                Assert.Equal(1, Ui.Get<DataGridView>(next, "dataGridView1").RowCount);
                // Disposed without being shown, because the checks only need what the constructor
                // loaded.
                next.Dispose();
            });
        }

        [Fact]
        public void ThePollPanelStaysOpenOverItsOwnControlsAndClosesWhenLeft()
        {
            Ui.Run(() =>
            {
                MainForm form = Ui.NewMainForm();
                Control panel = Ui.Get<Control>(form, "panel5");
                Ui.Click(Ui.Get<Control>(form, "settings"));
                Assert.True(panel.Visible);
                // A point inside the panel: the leave event is ignored while the cursor is still
                // over the panel, as when it moves onto one of its controls.
                Cursor.Position = panel.PointToScreen(new System.Drawing.Point(200, 30));
                Ui.Call(panel, "OnMouseLeave", EventArgs.Empty);
                Assert.True(panel.Visible);
                // A point outside the panel, so the same leave event now hides it.
                Cursor.Position = form.PointToScreen(new System.Drawing.Point(100, 300));
                Ui.Call(panel, "OnMouseLeave", EventArgs.Empty);
                Assert.False(panel.Visible);
                form.Close();
            });
        }

        [Fact]
        public void TheSmtpSettingsDialogFollowsADragOnItsTitle()
        {
            Ui.Run(() =>
            {
                settings dialog = new settings();
                dialog.Show();
                Control title = Ui.Get<Control>(dialog, "pictureBox1");
                int left = dialog.Left, top = dialog.Top;
                // Press at (40,10) and move to (45,8): the dialog should follow the cursor by 5 to
                // the right and 2 up.
                Ui.Call(title, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 40, 10, 0));
                Ui.Call(title, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, 45, 8, 0));
                Ui.Call(title, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 45, 8, 0));
                Assert.Equal(left + 5, dialog.Left);
                Assert.Equal(top - 2, dialog.Top);
                dialog.Close();
            });
        }
    }
}
