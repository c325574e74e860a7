/*
 * Drives the monitoring tabs of MainForm: periodic pings of every host in the ping tree, a
 * traceroute table and repeated HTTP requests to one website. Timers start the work and the
 * network calls run on new threads. Each result comes back through an event, and the matching
 * handler hands it to the UI thread with BeginInvoke, placing the payload in the sender argument.
 * The ping tree's node index is the shared key that selects a host's grid row, graph data slot and
 * line colour. pingCount, reset by Start, decides whether replies add to the counts already in the
 * grid.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ChartDirector;
using WebResponse;

namespace PingApps
{
	public partial class MainForm : System.Windows.Forms.Form
	{
        /// <summary>
        /// Start begins polling every host of the ping tree every PingPollValue seconds; Stop ends
        /// it. The address column is filled once, when polling starts.
        /// </summary>
        private void startbtn_Click(object sender, EventArgs e)
        {
            // The button's caption holds the state: a caption containing Start means polling is
            // off.
            if (startbtn.Text.IndexOf("Start") != -1)
            {
                // With no hosts, the caption stays Start and no timer runs.
                if (PingTreeView.Nodes[0].Nodes.Count == 0)
                {
                    custommessagebox.ShowBox("\rPlease add a Host name");
                    return;
                }
                startbtn.Text = "Stop";
                System.Collections.ArrayList hosts = new System.Collections.ArrayList();
                foreach (TreeNode node in PingTreeView.Nodes[0].Nodes)
                {
                    hosts.Add(node.Text);
                }
                // Addresses are resolved once on a separate thread. hostAddresses receives them in
                // tree order, so array index i matches grid row i.
                tracedetails reachable = new tracedetails();
                reachable.reachableResponse += new tracedetails.PingReachable(hostAddresses);
                new System.Threading.Thread(new System.Threading.ThreadStart(delegate { reachable.isDestinationReachable(hosts); })).Start();
                // Both counters go back to zero, so the first reply after Start replaces the grid
                // counts instead of adding to them.
                pingCount = 0;
                hostgraphCount = 0;
                // An interval of 1 ms makes the first poll fire almost at once; the tick then
                // switches to the real interval.
                timer1.Interval = 1;
                timer1.Start();
                chartupdatetimer.Start();
            }
            else
            {
                startbtn.Text = "Start";
                timer1.Stop();
                chartupdatetimer.Stop();
            }
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Converts seconds to milliseconds: a PingPollValue of 5 gives 5000 ms from the next
            // tick on.
            timer1.Interval = PingPollValue * 1000;
            pingCount++;
            hostgraphCount++;
            threadInvoke();
        }

        /// <summary>
        /// Pings every host of the ping tree once, each on a thread of its own; the results come
        /// back through pingResult.
        /// </summary>
        public void threadInvoke()
        {
            foreach (TreeNode node in PingTreeView.Nodes[0].Nodes)
            {
                // Each host gets a new worker on every poll. node.Index is carried through so the
                // reply lands in the same grid row and graph slot.
                workerthread worker = new workerthread();
                worker.setHostName(node.Text);
                worker.setIndex(node.Index);
                worker.setgivenUserName(node.Text);
                // The handler is attached before the thread starts, because sendPing invokes
                // sndResult without checking for subscribers.
                worker.sndResult += new workerthread.SendResult(pingResult);
                new System.Threading.Thread(new System.Threading.ThreadStart(worker.sendPing)).Start();
            }
        }

        private void hostAddresses(string[] addresses)
        {
            Object[] a = { addresses, EventArgs.Empty };
            // BeginInvoke unpacks the object array into the two EventHandler parameters, so the
            // string array arrives as sender.
            this.BeginInvoke(new EventHandler(hostAddressesHandler), a);
        }

        private void hostAddressesHandler(object sender, EventArgs e)
        {
            string[] addresses = (string[])sender;
            // Stops at the shorter of the two lengths; a null entry leaves its cell as it was.
            for (int i = 0; i < addresses.Length && i < dataGridView1.RowCount; i++)
            {
                if (addresses[i] != null)
                    dataGridView1.Rows[i].Cells["ipAddress"].Value = addresses[i];
            }
        }

        /// <summary>
        /// Raised on the worker's thread: the table goes to the UI thread in the sender slot.
        /// </summary>
        private void pingResult(System.Collections.Hashtable tbl)
        {
            Object[] a = { tbl, EventArgs.Empty };
            this.BeginInvoke(new EventHandler(pingResultHandler), a);
        }

        private void pingResultHandler(object sender, EventArgs e)
        {
            System.Collections.Hashtable tbl = (System.Collections.Hashtable)sender;
            // A row past the end of the grid, such as one for a host removed since the ping
            // started, is dropped.
            int row = (int)tbl["gridIndex"];
            if (row >= dataGridView1.RowCount)
                return;
            DataGridViewCellCollection cells = dataGridView1.Rows[row].Cells;
            System.Collections.ArrayList roundTrip = (System.Collections.ArrayList)tbl["RoundTripTime"];
            System.Collections.ArrayList ttl = (System.Collections.ArrayList)tbl["TTL"];
            // These counts are stored as strings in the table, and Convert.ToInt32 parses them.
            int success = Convert.ToInt32(tbl["successCount"]);
            int failure = Convert.ToInt32(tbl["failureCount"]);
            // The counts add up over the polls since Start or the refresh, which reset pingCount.
            if (pingCount > 1)
            {
                // From the second poll on, the new result is added to the shown totals: a cell
                // showing 4 plus a reply with successCount 1 becomes 5.
                success += Convert.ToInt32(cells["successCount"].Value);
                failure += Convert.ToInt32(cells["failureCount"].Value);
            }
            // The status icon follows this ping alone, not the running totals.
            cells["status"].Value = Convert.ToInt32(tbl["successCount"]) > 0 ? global::PingApps.Properties.Resources.status_green : global::PingApps.Properties.Resources.status_red;
            // An address already filled in by hostAddresses is kept; the worker's address only
            // fills an empty cell.
            if (cells["ipAddress"].Value == null)
                cells["ipAddress"].Value = tbl["ipAddress"];
            // Only the first entry of each list is shown. A null list, which the worker sends when
            // the ping threw, shows "0".
            cells["roundTripTime"].Value = roundTrip != null && roundTrip.Count > 0 ? roundTrip[0] : "0";
            cells["ttl"].Value = ttl != null && ttl.Count > 0 ? ttl[0] : "0";
            cells["successCount"].Value = success.ToString();
            cells["failureCount"].Value = failure.ToString();
            cells["bufferSize"].Value = tbl["bufferSize"];
            cells["ttlAverage"].Value = tbl["ttlAverage"];
            // dnsName is null after a failed ping, so the last known name stays in the cell.
            if (tbl["dnsName"] != null)
                cells["dnsName"].Value = tbl["dnsName"];

            // A reply that did not come back has no round trip to chart.
            double label = (double)tbl["labels"];
            // workerthread sends -1 for a failed ping and the shared reply counter otherwise.
            if (label >= 0)
            {
                // The two lists for a row are created together and grow together, so data and x
                // values keep the same length.
                if (pingGraphData[row] == null)
                {
                    pingGraphData[row] = new System.Collections.ArrayList();
                    pingGraphLabels[row] = new System.Collections.ArrayList();
                }
                ((System.Collections.ArrayList)pingGraphData[row]).Add((double)tbl["hostdata"]);
                ((System.Collections.ArrayList)pingGraphLabels[row]).Add(label);
            }
        }

        /// <summary>
        /// Draws the round-trip times of every host as a line of its own.
        /// </summary>
        private void chartupdatetimer_Tick(object sender, EventArgs e)
        {
            // Nothing is drawn before the first successful reply or after clearGraph.
            if (pingGraphData.Count == 0)
                return;
            // 700 by 340 pixels, with a white background and a white border.
            XYChart c = new XYChart(700, 340, 0xffffff, 0xffffff, 0);
            c.setPlotArea(55, 15, 620, 270, 0xffffff, -1, -0x1000000, 0xffffff);
            c.addLegend(55, 315, false, "Microsoft Sans Serif", 8).setBackground(-0x1000000);
            c.yAxis().setTitle("RoundTripTime(ms)", "Arial", 8);
            c.xAxis().setColors(0xcccccc);
            c.yAxis().setColors(0xcccccc);
            // Colours repeat every six hosts: the host at index 7 uses 7 % 6 = 1, the second
            // colour.
            int[] colors = { 0x3366cc, 0xdc3912, 0xff9900, 0x109618, 0x990099, 0x0099c6 };
            foreach (TreeNode node in PingTreeView.Nodes[0].Nodes)
            {
                System.Collections.ArrayList data = (System.Collections.ArrayList)pingGraphData[node.Index];
                // A host that has had no successful reply gets no line.
                if (data == null)
                    continue;
                LineLayer layer = c.addLineLayer((double[])data.ToArray(typeof(double)), colors[node.Index % colors.Length], node.Text);
                // The x values are the labels from workerthread, so the points of all hosts share
                // one increasing scale.
                layer.setXData((double[])((System.Collections.ArrayList)pingGraphLabels[node.Index]).ToArray(typeof(double)));
            }
            graphWinchartViewer.Image = c.makeImage();
            graphPlotted = true;
        }

        /// <summary>
        /// Drops the graph's data and its image.
        /// </summary>
        public void clearGraph()
        {
            // Clearing the slots makes chartupdatetimer_Tick return early until new replies
            // arrive.
            pingGraphData.Clear();
            pingGraphLabels.Clear();
            graphWinchartViewer.Image = null;
            graphPlotted = false;
        }

        private void Trace_btn_Click(object sender, EventArgs e)
        {
            killAllThreads();
            // Rejects empty text and any text containing a space or an apostrophe, the two
            // characters in the regex class.
            if (string.IsNullOrEmpty(trace_cmb.Text) || System.Text.RegularExpressions.Regex.IsMatch(trace_cmb.Text, "[' ']"))
            {
                custommessagebox.ShowBox("\rPlease enter valid Host name");
                trace_cmb.Focus();
            }
            else
            {
                treeView1.SelectedNode = null;
                index = -1;
                loadingLabel.Text = "Fetching Trace details";
                // The old hops are removed before the new trace starts, so a failed trace does not
                // leave them on screen.
                clearTraceTable();
                getTraceDetails(trace_cmb.Text);
            }
        }

        /// <summary>
        /// Traces the route to the host on a thread of its own, once a ping shows that it replies.
        /// </summary>
        public void getTraceDetails(string host)
        {
            traceHostName = host;
            // Index 0 puts the loading panel in front of its siblings while the trace runs.
            WebResponsePanel.Controls.SetChildIndex(LoadingIconPanel, 0);
            traceDetails = new tracedetails();
            traceDetails.setHostName(host);
            traceDetails.PResponse += new tracedetails.PingResponse(traceReachable);
            traceDetails.traceDs += new tracedetails.TraceDetails(traceResult);
            // simplePing runs first, and its outcome arrives in traceReachable through PResponse.
            traceThread = new System.Threading.Thread(new System.Threading.ThreadStart(delegate { traceDetails.simplePing(host); }));
            traceThread.Start();
        }

        private void traceReachable(Object[] reachable)
        {
            // reachable[0] is the host and reachable[1] tells whether it replied. When it replied,
            // storeTraceValue is called on the thread that raised the event, and the hops come
            // back through traceResult.
            if ((bool)reachable[1])
            {
                traceDetails.storeTraceValue();
            }
            else
            {
                Object[] a = { reachable[0], EventArgs.Empty };
                this.BeginInvoke(new EventHandler(traceUnreachableHandler), a);
            }
        }

        private void traceUnreachableHandler(object sender, EventArgs e)
        {
            // Bringing the trace panel to the front hides the loading panel.
            WebResponsePanel.Controls.SetChildIndex(TraceTableLayoutPanel, 0);
            custommessagebox.ShowBox("\r" + sender + " is not reachable");
        }

        private void traceResult(System.Collections.ArrayList traceArrayList)
        {
            Object[] a = { traceArrayList, EventArgs.Empty };
            this.BeginInvoke(new EventHandler(traceResultHandler), a);
        }

        /// <summary>
        /// One row a hop: its number, address, time in ms and a bar of its share of the slowest hop.
        /// </summary>
        private void traceResultHandler(object sender, EventArgs e)
        {
            System.Collections.ArrayList hops = (System.Collections.ArrayList)sender;
            clearTraceTable();
            for (int i = 0; i < hops.Count; i++)
            {
                System.Collections.Hashtable hop = (System.Collections.Hashtable)hops[i];
                // A hop without a time shows *, and its bar gets zero width.
                string rtl = hop.ContainsKey("rtl") ? (string)hop["rtl"] : "*";
                Panel bar = new Panel();
                bar.BackColor = Color.FromArgb(140, 178, 216);
                bar.Margin = new Padding(3, 7, 3, 0);
                bar.Height = 11;
                // Scales the hop's time so the slowest hop's bar is 180 pixels, using integer
                // arithmetic: 30 ms with a maxGraph of 120 gives 30 * 180 / 120 = 45 pixels. A hop
                // with a time gets at least 1 pixel, and a maxGraph of 0 counts as 1.
                bar.Width = rtl == "*" ? 0 : Math.Max(1, Convert.ToInt32(rtl) * 180 / Math.Max(1, (int)hop["maxGraph"]));
                string[] texts = { (i + 1).ToString(), hop.ContainsKey("ipAddress") ? (string)hop["ipAddress"] : "*", rtl + " ms" };
                // Each hop row is a fixed 25 pixels high.
                tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
                for (int column = 0; column < texts.Length; column++)
                {
                    Label label = new Label();
                    label.Margin = new Padding(3, 6, 3, 0);
                    label.AutoSize = true;
                    label.Text = texts[column];
                    // Columns 0 to 2 hold the hop number, address and time; column 3 holds the
                    // bar.
                    tableLayoutPanel1.Controls.Add(label, column, i);
                }
                tableLayoutPanel1.Controls.Add(bar, 3, i);
                tableLayoutPanel1.RowCount = i + 1;
            }
            WebResponsePanel.Controls.SetChildIndex(TraceTableLayoutPanel, 0);
        }

        public void clearTraceTable()
        {
            tableLayoutPanel1.Controls.Clear();
            tableLayoutPanel1.RowStyles.Clear();
            tableLayoutPanel1.RowCount = 0;
        }

        /// <summary>
        /// Requests the website every httpPoll seconds until Stop, each request on a thread of its
        /// own; the first one goes out at once.
        /// </summary>
        public void httpMonitoring(string site)
        {
            // Text that already starts with http, including https, is used unchanged; anything
            // else gets the http scheme.
            if (!site.StartsWith("http"))
                site = "http://" + site;
            // Each call makes a new Metrics object, and both its events are wired before the first
            // request goes out.
            WebsiteMetrics = new Metrics(site);
            WebsiteMetrics.connectDetails += new Metrics.ConnectionMetricsDetails(webResponseDetails);
            WebsiteMetrics.printException += new Metrics.exceptionMessage(webResponseException);
            // As with timer1, the 1 ms interval sends the first request at once.
            timer2.Interval = 1;
            timer2.Start();
        }

        private void timer2_Tick(object sender, EventArgs e)
        {
            // For example, an httpPoll of 10 gives one request every 10000 ms.
            timer2.Interval = httpPoll * 1000;
            // A request still running after a whole poll interval is ended and reported.
            if (webResponseThread != null && webResponseThread.IsAlive)
            {
                webResponseThread.Abort();
                // The next request, started just below, reuses this same Metrics object.
                WebsiteMetrics.disconnect();
            }
            webResponseThread = new System.Threading.Thread(new System.Threading.ThreadStart(WebsiteMetrics.connect));
            webResponseThread.Start();
        }

        private void webResponseDetails(ConnectionParameters values)
        {
            Object[] a = { values, EventArgs.Empty };
            this.BeginInvoke(new EventHandler(webResponseDetailsHandler), a);
        }

        private void webResponseDetailsHandler(object sender, EventArgs e)
        {
            ConnectionParameters values = (ConnectionParameters)sender;
            // The first result after start begins all four series empty. Only date and
            // response_values are checked, but all four arrays are reassigned together below.
            if (date == null || response_values == null)
            {
                date = new DateTime[0];
                response_values = new double[0];
                tcpConnection_values = new double[0];
                redirection_values = new double[0];
            }
            // Each series is passed with its newest value to a shift method and replaced by the
            // array returned, keeping the four arrays in step with date.
            date = values.shiftTimeArray(date, DateTime.Now);
            response_values = values.shiftResponseArray(response_values, values.getResponseTime());
            tcpConnection_values = values.shiftResponseArray(tcpConnection_values, values.getTcpConnectionTime());
            redirection_values = values.shiftResponseArray(redirection_values, values.getRedirectionTime());
            // The graph object is not kept; it is built from the viewer and the four series.
            new ResponseTimeGraph(ResponseGraphWinChartViewer, date, response_values, tcpConnection_values, redirection_values);
            ResponseGraphWinChartViewer.Visible = true;
            // Clears any message left by webResponseExceptionHandler.
            TabSelectionLabel.Text = "";
            WebResponsePanel.Controls.SetChildIndex(DnsPanel, 0);
            DnsPanel.Controls.SetChildIndex(WebsiteMainTableLayoutPanel, 0);
        }

        private void webResponseException(string exception)
        {
            Object[] a = { exception, EventArgs.Empty };
            this.BeginInvoke(new EventHandler(webResponseExceptionHandler), a);
        }

        private void webResponseExceptionHandler(object sender, EventArgs e)
        {
            // The error text is shown and the DNS panel comes to the front as on success, but the
            // graph is not updated.
            TabSelectionLabel.Text = (string)sender;
            WebResponsePanel.Controls.SetChildIndex(DnsPanel, 0);
        }

        /// <summary>
        /// Stops the web response polling and the request still running.
        /// </summary>
        public void killWebResponseThread()
        {
            // The timer is stopped first, so no tick can start a new request after the running one
            // is aborted.
            timer2.Stop();
            if (webResponseThread != null && webResponseThread.IsAlive)
                webResponseThread.Abort();
        }
	}
}
