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
                Ui.Click(Ui.Get<Control>(form, "traceDetailsLabel"));
                Ui.Get<ComboBox>(form, "trace_cmb").Text = "127.0.0.1";
                Ui.Click(Ui.Get<Control>(form, "Trace_btn"));
                TableLayoutPanel table = Ui.Get<TableLayoutPanel>(form, "tableLayoutPanel1");
                Assert.True(Ui.WaitFor(() => table.RowCount > 0));
                Assert.Equal("1", table.GetControlFromPosition(0, 0).Text);
                Assert.Equal("127.0.0.1", table.GetControlFromPosition(1, 0).Text);
                Assert.Equal("127.0.0.1", Ui.Get<string>(form, "traceHostName"));
                Assert.Same(Ui.Get<Control>(form, "TraceTableLayoutPanel"), Ui.Front(Ui.Get<Control>(form, "WebResponsePanel")));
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
                Assert.Equal("no-such-host.invalid is not reachable", Ui.Message(() => Ui.Click(Ui.Get<Control>(form, "Trace_btn"))));
                Assert.Equal(0, Ui.Get<TableLayoutPanel>(form, "tableLayoutPanel1").RowCount);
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
