/*
 * Tests the web response monitor. Start opens its view, sets httpPoll to 1, enters the site and
 * clicks the start button. After that, each poll appends to the date, response and TCP connection
 * arrays and redraws the chart, and a second click on the same button stops polling. One test
 * polls a local HTTP server that answers 200. The other test points at a free port and expects the
 * status label to name the site.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace PingApps.Tests
{
    public class WebResponseMonitoringTests
    {
        static void Start(MainForm form, string site)
        {
            Ui.Click(Ui.Get<Control>(form, "webResponseLabelImage"));
            // httpPoll is written before the start click, so two polls can finish within WaitFor's
            // 20 seconds.
            Ui.Set(form, "httpPoll", 1);
            Ui.Get<TextBox>(form, "DnsHostTextBox").Text = site;
            Ui.Click(Ui.Get<Control>(form, "DnsRecordButton"));
        }

        [Fact]
        public void EachPollAddsToTheSeriesAndRedrawsTheChart()
        {
            using (LocalHttpServer server = new LocalHttpServer(context => LocalHttpServer.Answer(context, 200)))
            {
                Ui.Run(() =>
                {
                    MainForm form = Ui.NewMainForm();
                    Start(form, server.Url.Replace("http://", ""));
                    // Two entries in date mean two polls; the two other arrays must grow in step.
                    Assert.True(Ui.WaitFor(() => Ui.Get<DateTime[]>(form, "date") != null && Ui.Get<DateTime[]>(form, "date").Length == 2));
                    Assert.Equal(2, Ui.Get<double[]>(form, "response_values").Length);
                    Assert.Equal(2, Ui.Get<double[]>(form, "tcpConnection_values").Length);
                    PictureBox chart = Ui.Get<PictureBox>(form, "ResponseGraphWinChartViewer");
                    Assert.NotNull(chart.Image);
                    Assert.True(chart.Visible);
                    // The plot area and its x axis end inside the picture, leaving its right edge blank.
                    Assert.Equal(Color.White.ToArgb(), ((Bitmap)chart.Image).GetPixel(chart.Image.Width - 10, 250).ToArgb());

                    // A second click stops monitoring: timer2 is disabled and date goes back to
                    // null.
                    Ui.Click(Ui.Get<Control>(form, "DnsRecordButton"));
                    Assert.False(Ui.Get<Timer>(form, "timer2").Enabled);
                    Assert.Null(Ui.Get<DateTime[]>(form, "date"));
                    int requests = server.Requests;
                    // A condition that never holds makes WaitFor just pump messages for two
                    // seconds; an unchanged request count shows no poll ran after stopping.
                    Ui.WaitFor(() => false, 2);
                    Assert.Equal(requests, server.Requests);
                    form.Close();
                });
            }
        }

        [Fact]
        public void AnUnreachableSiteShowsTheErrorInTheTab()
        {
            // The site points at a port that FreePort returns and that no server here listens on.
            string site = "http://127.0.0.1:" + LocalHttpServer.FreePort() + "/";
            Ui.Run(() =>
            {
                MainForm form = Ui.NewMainForm();
                Start(form, site);
                Label status = Ui.Get<Label>(form, "TabSelectionLabel");
                Assert.True(Ui.WaitFor(() => status.Text.Contains(site)));
                // A failed poll adds no point, so date stays null; the closing click stops polling
                // before the form closes.
                Assert.Null(Ui.Get<DateTime[]>(form, "date"));
                Ui.Click(Ui.Get<Control>(form, "DnsRecordButton"));
                form.Close();
            });
        }
    }
}
