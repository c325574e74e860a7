/*
 * Handles the main window's report, e-mail, DNS-record and settings actions. To save a report, the
 * code picks the control that holds the current tab's data and renders it and its child controls
 * into bitmaps through drawControl. SaveAsPDF then lays those images on one PDF page; the save
 * dialogs, the e-mail button and saveCurrentWizard all reach it. A DNS lookup runs on its own
 * thread and raises one callback per record type. Each callback re-posts its data to the UI
 * thread, where handlers append rows to one shared table. Poll values and the host list are
 * written to a text file on close and read back through addHost.
 */
using System;
using System.Data;
using System.Linq;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using PdfSharp.Pdf;
using PdfSharp.Drawing;
using System.IO;
using System.Threading;
using ChartDirector;
using System.Diagnostics;
using WebResponse;
using Ping.DnsUtils;
using System.Data.OleDb;
using System.Resources;

namespace PingApps
{
    ///<summary>
    /// The main form of the Ping application.
    ///</summary>
    public partial class MainForm : System.Windows.Forms.Form
    {
        ///<summary>
        /// Saves the monitoring details into pdf file.
        ///</summary>
        public string saveCurrentWizard()
        {
            // Every part of the time comes from one DateTime.Now reading, so the parts agree. They
            // are joined into the file names unpadded: month 3, day 5 at 9:07:04 gives
            // "-3-5-9-7-4". Two saves in the same second get the same name.
            DateTime currenttime = DateTime.Now;
            int currentYear = currenttime.Year;
            int currentMonth = currenttime.Month;
            int currentDate = currenttime.Day;
            int currentHour = currenttime.Hour;
            int currentMinutes = currenttime.Minute;
            int currentSeconds = currenttime.Second;

            // Stays null when the selected tab has nothing to save, and null is what callers such
            // as email_pbclick read as "no file".
            string pdfFileName = null;
            // Stays null unless the ping graph has an image; SaveAsPDF skips a null second
            // control, so the report then holds only the grid.
            Control pingChart = null;
            bool status;

            // tabSelectionIndex chooses what is saved: 0 the ping grid and graph, 1 the trace
            // table, 2 the DNS table, 3 the response chart; any other value shows the no-values
            // message.
            if (tabSelectionIndex == 0)
            {

                 if (graphWinchartViewer.Image != null)
                {
                    pingChart = this.graphWinchartViewer;
                    
                }


                // An empty grid skips the save and falls through to the final return, which gives
                // null without any message.
                if (dataGridView1.RowCount > 0)        //Check whether data is present in dataGridView
                {
                    // The file goes to the program's startup folder; the user is not asked for a
                    // path here.
                    pdfFileName = Application.StartupPath+"\\pingdata_"+currentYear+"-"+currentMonth+"-"+currentDate+"-"+currentHour+"-"+currentMinutes+"-"+currentSeconds+".pdf";
                    // Passing roundedBorderPanel4 lets SaveAsPDF find the grid inside it and draw
                    // the grid alone, widened to show all its columns.
                    status = SaveAsPDF(roundedBorderPanel4, pdfFileName, "Ping Data  ", pingChart );
                    // SaveAsPDF leaves the grid at its widened width, so it is set back to 708
                    // pixels whether or not the save worked.
                    dataGridView1.Width = 708;

                    if(status)
                    {
                        return pdfFileName;
                    }
                    else
                    {
                        // SaveAsPDF turns any exception into false, so this message is shown for
                        // every failure of the save.
                        custommessagebox.ShowBox("File not saved , check permission " + Application.StartupPath);
                        return null;
                    }
                }

            }
            else if (tabSelectionIndex == 1)
            {

                // A trace report needs rows in the trace table and the host the trace was run for;
                // traceHostName goes into both the file name and the title.
                if (tableLayoutPanel1.RowCount > 0 && traceHostName!=null) 
                {
                    string host ;
                    if(traceHostName != null)
                         host = traceHostName;
                    else
                        host = "";
                    pdfFileName = Application.StartupPath+"\\tracedetails_"+host+"_"+currentYear+"-"+currentMonth+"-"+currentDate+"-"+currentHour+"-"+currentMinutes+"-"+currentSeconds+".pdf";
                   bool trace_status = SaveAsPDF(tableLayoutPanel1, pdfFileName, "Trace Details - " + host, null);

                   if (trace_status)
                   {
                       return pdfFileName;
                   }
                   else
                   {
                       custommessagebox.ShowBox("File not saved , check permission " + Application.StartupPath);
                       return null;
                   }

                }

            }

            else if (tabSelectionIndex == 2)
            {
                // The DNS report uses the table that the record handlers fill, with
                // WebResponseHostLabel, set by invokeDnsLookupDetails, as its title.
                if (IpAddressTableLayoutPanel.RowCount > 0)
                {
                    pdfFileName = Application.StartupPath+"\\dnslookup_"+currentYear+"-"+currentMonth+"-"+currentDate+"-"+currentHour+"-"+currentMinutes+"-"+currentSeconds+".pdf";
                    status = SaveAsPDF(IpAddressTableLayoutPanel, pdfFileName, WebResponseHostLabel.Text, null);
                    if(status)
                    {
                        return pdfFileName;
                    }
                    else
                    {
                        custommessagebox.ShowBox("File not saved , check permission " + Application.StartupPath);
                        return null;
                    }
                }

            }

            else if (tabSelectionIndex == 3)
            {

                // The response chart is saved only once it has an image; it goes in as the only
                // control, under the same host label as the DNS report.
                if (ResponseGraphWinChartViewer.Image != null )
                {
                    pdfFileName = Application.StartupPath+"\\webresponse_"+currentYear+"-"+currentMonth+"-"+currentDate+"-"+currentHour+"-"+currentMinutes+"-"+currentSeconds+".pdf";
                    
                    
                    status = SaveAsPDF(ResponseGraphWinChartViewer, pdfFileName, WebResponseHostLabel.Text, null);
                    if(status)
                    {
                        return pdfFileName;
                    }
                    else
                    {
                        custommessagebox.ShowBox("File not saved , check permission " + Application.StartupPath);
                        return null;
                    }
                }

            }
            else
            {
                // Reached only for a tab index outside 0 to 3; tabs in that range with no data
                // return through the last line instead, without this message.
                custommessagebox.ShowBox("\rCurrent wizard does not has values....");
                return null;
            }
            // Only reached when the chosen tab had no data, so pdfFileName is still null here.
            return pdfFileName;

        }




        /// <summary>
        /// Open a save dialog box to save the current chart into an image file.
        /// </summary>
        /// <param name="filename">The default file name.</param>
        /// <returns>true if successfully output sucessfully.</returns>
        public bool saveFileName(string filename, Control component)
        {

            // The filter offers png and all files, but SaveAsBitmap always writes png, whatever
            // extension the chosen name has.
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.InitialDirectory = Application.StartupPath;
            dialog.FileName = filename;
            dialog.Title = "Save Report As ";
            dialog.Filter = "Your extension here (*.png) | *.png | All Files (*.*)|*.* ";
            DialogResult result = dialog.ShowDialog();
            // Any result other than Cancel is taken as a confirmed path.
            if (result == DialogResult.Cancel)
            {
                return false;

            }
            else
            {
                //Save the chart as image file
                String filepath = Path.GetFullPath(dialog.FileName);
                // The component and its visible child controls are drawn into one bitmap and
                // written at the absolute path from Path.GetFullPath.
                SaveAsBitmap(component, filepath);
                return true;
            }
        }


        /// <summary>
        /// Shows the same pdf save dialog as savePDFFileName but only returns the chosen absolute
        /// path, or null on Cancel, leaving the writing to the caller.
        /// </summary>
        public string invokeSaveDialog(string filename)
        {
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.InitialDirectory = Application.StartupPath;
            dialog.FileName = filename;
            dialog.Title = "Save Report As ";
            dialog.Filter = "Your extension here (*.pdf) | *.pdf | All Files (*.*)|*.* ";
            DialogResult result = dialog.ShowDialog();
            if (result == DialogResult.Cancel)
            {
                return null ;

            }
            else
            {
                string filepath = Path.GetFullPath(dialog.FileName);
                return filepath;

            }
        }

        ///<summary>
        /// Open a save dialog box to save the current panel as a pdf file.
        /// </summary>
        /// <param name="filename">The default file name.</param>
        /// <param name="message">The name of the chart.</param>
        /// <returns>true if successfully saved the pdf.</returns>  
        public bool savePDFFileName(string filename, Control component, string message, Control component2)
        {

            // Same dialog set-up as invokeSaveDialog; here the chosen path goes straight to
            // SaveAsPDF.
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.InitialDirectory = Application.StartupPath;
            dialog.FileName = filename;
            dialog.Title = "Save Report As ";
            dialog.Filter = "Your extension here (*.pdf) | *.pdf | All Files (*.*)|*.* ";
            DialogResult result = dialog.ShowDialog();
            if (result == DialogResult.Cancel)
            {
                return false;

            }
            else
            {
                //Save the chart as pdf file
                String filepath = Path.GetFullPath(dialog.FileName);
                // component2 is drawn under component on the same page; false comes back both on
                // Cancel and on a failed save.
                return SaveAsPDF(component, filepath, message, component2);
            }
        }

        ///<summary>
        /// Saves pdf and opens the email dialog.
        /// The pdf saved is attached to the email,
        /// so the details can be sent by email
        /// </summary>
        private void email_pbclick(object sender, EventArgs e)
        {
            // The icon is swapped first, so it changes as soon as the click is handled, before the
            // save runs.
            email_pbbox.Image = PingApps.Properties.Resources.mail_icon_23x22;

            pingEmail prompt = new pingEmail();
            // The report is written to the startup folder under a timestamped name with no dialog;
            // a null result means nothing was saved, and the mail dialog is then not shown.
            string pdfFile = saveCurrentWizard();
            if (pdfFile != null)
            {
                prompt.addAttachments(pdfFile);

                prompt.ShowDialog();

            }
            // The prompt is disposed on both paths, including when it was never shown.
            prompt.Dispose();
        }

        /// <summary>
        /// Opens the mail dialog with no attachment, unlike email_pbclick.
        /// </summary>
        public void invokeEmail()
        {
            pingEmail prompt = new pingEmail();
            prompt.ShowDialog();
            prompt.Dispose();
        }

        ///<summary>Closes the mainform and the thread associated if present.
        ///</summary>
        private void closebox_Click(object sender, EventArgs e)
        {
            // The values are written first, while PingTreeView still holds the host list that
            // writeValuesToFile saves.
            writeValuesToFile();
            // Running lookup and trace threads are aborted before the form closes.
            killAllThreads();
            this.Close();
        }


        /// <summary>
        /// Clears the dataGridView1
        /// </summary>
        ///
        private void ClearAll_Click(object sender, EventArgs e)
        {

            // Removes the controls hosted inside the grid, then empties the trace table and the
            // graph through their own methods.
            dataGridView1.Controls.Clear();
            clearTraceTable();
            clearGraph();

        }
        ///<summary>
        ///runs on mouse hover on Trace button
        ///</summary>
        private void traceBtn_MouseHover(object sender, EventArgs e)
        {

            // Hovering swaps the gradient so the darker colour is on top; traceBtn_leave and
            // traceBtn_MouseUp put the light colour back on top.
            Trace_btn.TopColor = Color.FromArgb(210, 210, 201);
            Trace_btn.BottomColor = Color.FromArgb(249, 249, 249);
        }

        ///<summary>
        ///runs on mouse  leave on Stop button
        /// </summary>
        private void stopbtn_mouseLeave(object sender, EventArgs e)
        {
        }

        ///<summary>
        ///Repaints the mainform on resize
        ///</summary>
        private void MainForm_Resize(object sender, EventArgs e)
        {
            // Invalidate makes the whole form repaint after a size change, so whatever the form
            // draws itself is redrawn at the new size.
            this.Invalidate();
        }

        ///<summary>
        ///Runs on mouse down on a close button
        ///changes the image associated with the picturebox 
        /// </summary>
        private void closebox_MouseClick(object sender, MouseEventArgs e)
        {
            // The close, help and minimize boxes each switch between click, rollover and default
            // pictures from the program's resources as the pointer presses, hovers and leaves.
            closebox.Image = PingApps.Properties.Resources.close_click_24x22;

        }

        ///<summary>
        ///Runs on mouse hover on the close button
        ///changes the image associated with the picturebox
        /// </summary>  
        private void closebox_MouseHOver(object sender, EventArgs e)
        {
            closebox.Image = PingApps.Properties.Resources.close_rollover_24x22;

        }

        ///<summary>
        ///Runs on mouse down on a help box
        ///changes the image associated with the picturebox
        /// </summary>
        private void help_mouseclick(object sender, MouseEventArgs e)
        {
            help.Image = PingApps.Properties.Resources.help_click_29x29;
        }

        ///<summary>
        ///Runs on mouse hover on the help box
        ///changes the image associated with the picturebox
        /// </summary>
        private void help_mouseHover(object sender, EventArgs e)
        {
            help.Image = PingApps.Properties.Resources.help_rollover_29x29;
        }

        ///<summary>
        ///Runs on mouse up on add button
        ///
        /// </summary>
        private void AddButton_MouseClick(object sender, MouseEventArgs e)
        {
            // The pattern "[' ']" is a character class matching an apostrophe or a space anywhere,
            // so "my host" and "o'host" are both refused, as is an empty box.
            if (string.IsNullOrEmpty(AddHostTextBox.Text) || System.Text.RegularExpressions.Regex.IsMatch(AddHostTextBox.Text, "[' ']"))
            {
                custommessagebox.ShowBox("\rPlease enter valid Host name");
                AddHostTextBox.Focus();
            }
            else
            {
                // The box is cleared only after a valid host is added, so a refused name stays in
                // place for editing.
                addHost(AddHostTextBox.Text);
                AddHostTextBox.Text = "";
            }
        }

        ///<summary>
        ///Adds a host to the ping tree and its grid row, to the host tree of the other tabs and
        ///to the trace list.
        /// </summary>
        private void addHost(string host)
        {
            // Both trees must already have a root node at index 0; the host becomes a child of it,
            // with the host string also kept in Tag.
            PingTreeView.Nodes[0].Nodes.Add(new TreeNode(host) { Tag = host });
            PingTreeView.Nodes[0].Expand();
            treeView1.Nodes[0].Nodes.Add(new TreeNode(host) { Tag = host });
            treeView1.Nodes[0].Expand();
            // No duplicate check is made: adding the same host twice gives two tree nodes, two
            // list entries and two grid rows.
            trace_cmb.Items.Add(host);
            // Rows.Add with one value puts the host in the first column of a new grid row; the
            // other cells stay empty.
            dataGridView1.Rows.Add(host);
        }

        ///<summary>
        /// Runs on mouse leave from the help box
        ///changes the image associated with the picturebox
        /// </summary>
        private void help_mouse(object sender, EventArgs e)
        {
            help.Image = PingApps.Properties.Resources.help_default_29x29;
        }

        ///<summary>
        ///Runs on mouse down on the listbox of trace
        /// </summary>
        private void trace_MouseClick(object sender, MouseEventArgs e)
        {
            trace_cmb.Focus();
        }

        ///<summary>
        ///Runs on mouse leave from teh trace button
        ///changes the colour of the trace button
        /// </summary>
        private void traceBtn_leave(object sender, EventArgs e)
        {
            Trace_btn.TopColor = Color.FromArgb(249, 249, 249);
            Trace_btn.BottomColor = Color.FromArgb(210, 210, 201);

        }

        ///<summary>
        ///Runs on mouse up on the start button
        ///changes the colour of the start button
        /// </summary>
        private void startbtn_mouseup(object sender, MouseEventArgs e)
        {
            // Puts the light colour back on top once the press ends.
            startbtn.TopColor = Color.FromArgb(249, 249, 249);
            startbtn.BottomColor = Color.FromArgb(210, 210, 201);

        }

        ///<summary>
        ///Runs on mouse up on the Trace button
        ///changes the colour of the trace button
        /// </summary>
        private void traceBtn_MouseUp(object sender, MouseEventArgs e)
        {
            Trace_btn.TopColor = Color.FromArgb(249, 249, 249);
            Trace_btn.BottomColor = Color.FromArgb(210, 210, 201);

        }

        ///<summary>
        ///Runs on mouse up on the start button
        ///changes the colour of the start button
        /// </summary>
        private void Addbtn_mouseup(object sender, MouseEventArgs e)
        {
            startbtn.TopColor = Color.FromArgb(249, 249, 249);
            startbtn.BottomColor = Color.FromArgb(210, 210, 201);


        }


        private void panel3_Paint(object sender, PaintEventArgs e)
        {

        }

        ///<summary>
        ///Draws a red border around a roundedpanel1.
        ///</summary>
        private void roundpanel1_paint(object sender, PaintEventArgs e)
        {
            Graphics graphics = e.Graphics;
            // The cast requires this handler to be attached only to Panel controls; the border
            // follows the panel's client rectangle.
            Panel panel = (Panel)sender;
            ControlPaint.DrawBorder(graphics, panel.ClientRectangle, Color.Red, ButtonBorderStyle.Solid);

        }

        ///<summary>
        ///Draws a gray border around the roundpanel 4.
        ///</summary>
        private void roundpanel4_border(object sender, PaintEventArgs e)
        {
            Graphics graphics = e.Graphics;
            Panel panel = (Panel)sender;
            ControlPaint.DrawBorder(graphics, panel.ClientRectangle, Color.FromArgb(230, 230, 230), ButtonBorderStyle.Solid);
        }

        ///<summary>
        /// Closes teh Settings tab when mouse down occurs on the Ping panel
        /// </summary>
        private void dgv1_click(object sender, EventArgs e)
        {
                // Clearing settingsPanel is what lets settingsPanelVisibilty hide the panel later.
                // Here panel5 is hidden and sent behind at once, and focus returns to the ping
                // grid.
                settingsPanel = false;
                panel5.Visible = false;
                panel5.SendToBack();
                dataGridView1.Select();


        }

        ///<summary>
        ///Opens the free tools page in the browser
        ///Method runs on mouse down on the logo</summary>
        private void logo_click(object sender, EventArgs e)
        {
            // The id read from the values file is appended to the link's query string; it is empty
            // when the file held none.
            string downloadIDString = getDownloadID();
            try
            {
                System.Diagnostics.Process.Start("http://www.welrerel.com//free-tools.html?plink=ping"+downloadIDString+"");
            }
            catch(Exception ex)
            {
                // Any failure to start the browser ends in this message; the exception itself is
                // not shown.
                custommessagebox.ShowBox("Error in launching the browser.");
            }
        }


        /// <summary>
        /// Minimizes the window; the three handlers below only swap the minimize box's picture on
        /// hover, leave and click.
        /// </summary>
        private void minimize_Click(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Minimized;
        }

        private void minimize_MouseHover(object sender, EventArgs e)
        {
            minimize.Image = PingApps.Properties.Resources.minimize_rollover_27x29;
        }

        private void minimize_MouseLeave(object sender, EventArgs e)
        {
            minimize.Image = PingApps.Properties.Resources.minimize_default_27x29;
        }

        private void minimize_MouseClick(object sender, MouseEventArgs e)
        {
            minimize.Image = PingApps.Properties.Resources.minimize_click_27x29;
        }


        private void tabPage3_Click(object sender, EventArgs e)
        {

        }

        private void DnsALabel_Click(object sender, EventArgs e)
        {

        }


        ///<summary>
        ///Gets the dns records associated with the host and displays it as a list
        /// </summary>
        public void invokeDnsLookupDetails(string dnshostname)
        {
            // The details panel stays hidden until the TXT handler shows it, so partial results
            // are not seen while the lookup runs.
            dnsDetailsPanel.Visible = false;

             // Old rows are cleared here as well as in the address handler, so the table is empty
             // from the start of the new lookup.
             IpAddressTableLayoutPanel.RowStyles.Clear();
            // The earlier host's labels are disposed, which also takes them out of the table.
            while (IpAddressTableLayoutPanel.Controls.Count > 0)
                IpAddressTableLayoutPanel.Controls[0].Dispose();
              IpAddressTableLayoutPanel.Controls.Clear();
              // The scroll position goes back to the top for the new host's rows.
              dnsDetailsPanel.VerticalScroll.Value = 0;
              IpAddressTableLayoutPanel.RowCount = 0;
            IpAddressTableLayoutPanel.ColumnCount = 2;


            // This label text becomes the pdf title when the DNS tab is saved.
            this.WebResponseHostLabel.Text = "DNS Records  : "+ dnshostname;
            // All five handlers are attached before the thread starts, so no record callback can
            // be raised before a handler is in place.
            dnsLookup = new DnsLookup(dnshostname);
            dnsLookup.Adetails += new DnsLookup.DnsAddressDetails(DNSAddressRecord);
            dnsLookup.SOADetails += new DnsLookup.DnsSOADetails(DNSSOARecord);
            dnsLookup.MXDetails += new DnsLookup.DnsMXDetails(DNSMXRecord);
            dnsLookup.NSDetails += new DnsLookup.DnsNSDetails(DNSNSRecord);
            dnsLookup.TXTDetails += new DnsLookup.DnsTXTDetails(DNSTXTRecord);
            // The thread is kept in DnslookupThread so killAllThreads can abort it when another
            // action starts or the window closes.
            DnslookupThread = new Thread(new ThreadStart(dnsLookup.GetDNSRecordDetails));
            DnslookupThread.Start();
        }
        /// <summary>
        /// Runs on button down on DNSRecordButton in the WebResponse Panel
        /// </summary>
        private void DnsRecordButton_Click(object sender, EventArgs e)
        {
            // Any running DNS lookup or trace is aborted before the button decides what to do,
            // even when the host then turns out to be invalid.
            killAllThreads();
            // Same check as the add box: the text must not be empty or contain a space or an
            // apostrophe.
            if (string.IsNullOrEmpty(DnsHostTextBox.Text) || System.Text.RegularExpressions.Regex.IsMatch(DnsHostTextBox.Text, "[' ']"))
            {
                custommessagebox.ShowBox("\rPlease enter valid Host name");
                // SetChildIndex 0 brings a control to the front of WebResponsePanel's z-order;
                // that is how this panel switches between the DNS panel and the loading icon.
                WebResponsePanel.Controls.SetChildIndex(DnsPanel, 0);
                index = -1;
                DnsHostTextBox.Focus();
            }
            else if (DnsRecordButton.Text.IndexOf("Get") != -1)
            {
                // The button's text decides the action: text containing "Get" runs a DNS lookup,
                // "Start" begins HTTP monitoring, and anything else is taken as Stop. The tree
                // selection is cleared so no earlier host stays selected.
                treeView1.SelectedNode = null;
                index = -1;
                WebResponsePanel.Controls.SetChildIndex(LoadingIconPanel, 0);
                invokeDnsLookupDetails(DnsHostTextBox.Text.ToString());

            }
            else if (DnsRecordButton.Text.IndexOf("Start") != -1)
            {
                WebResponseHostLabel.Text = "";
                // The button now reads "Stop", so the next click goes to the last branch and ends
                // the monitoring.
                DnsRecordButton.Text = "Stop";
                DnsHostTextBox.Focus();
                 DnsRecordButton.TopColor = Color.FromArgb(249, 249, 249);
                 DnsRecordButton.BottomColor = Color.FromArgb(210, 210, 201);
                WebResponsePanel.Controls.SetChildIndex(LoadingIconPanel, 0);
                loadingLabel.Text = "Fetching Http Response";
                this.WebResponseHostLabel.Text = "WebResponse : " + DnsHostTextBox.Text;
                this.TabSelectionLabel.Text = "";
                // httpMonitoring is given the host text exactly as typed.
                httpMonitoring(DnsHostTextBox.Text.ToString());
            }
           else
            {
                // Back to "Start" so the next click begins monitoring again. The web response
                // thread is stopped separately, since killAllThreads covers only the lookup and
                // trace threads.
                DnsRecordButton.Text = "Start";
                killAllThreads();
                killWebResponseThread();
                this.date = null;
                this.response_values = null;
                ResponseGraphWinChartViewer.Visible = true;
                DnsHostTextBox.Focus();
                WebResponsePanel.Controls.SetChildIndex(DnsPanel, 0);
            }


        }

        /// <summary>
        /// The DnsLookup thread raises this. The records are passed as the sender of an
        /// EventHandler, so BeginInvoke runs DNSAddressRecordMonitoringHandler on the UI thread,
        /// which owns the table. BeginInvoke returns at once, so the lookup thread does not wait
        /// for the rows to be built.
        /// </summary>
        public void DNSAddressRecord(ARecord[] values)
        {
            if (this.InvokeRequired)
            {
                Object[] a = { values, EventArgs.Empty };
                this.BeginInvoke(new EventHandler(DNSAddressRecordMonitoringHandler), a);
            }
        }

        public void DNSAddressRecordMonitoringHandler(object sender, EventArgs e)
        {
            // This handler rebuilds the table from nothing. Its rows must therefore arrive before
            // the SOA, MX, NS and TXT rows, which the other handlers append after it.
            ARecord[] values = (ARecord[])sender;
            HeadingRecordLabel.Visible = true;
            int rowcount = 0;
            IpAddressTableLayoutPanel.RowStyles.Clear();
            // Disposing a label removes it from the table's Controls, so Controls[0] moves on with
            // each pass and the loop ends when all labels are gone.
            while (IpAddressTableLayoutPanel.Controls.Count > 0)
                IpAddressTableLayoutPanel.Controls[0].Dispose();
            IpAddressTableLayoutPanel.Controls.Clear();
            IpAddressTableLayoutPanel.RowCount = 0;
            IpAddressTableLayoutPanel.ColumnCount = 2;
            // Two equal columns each take half of the table's width.
            IpAddressTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            IpAddressTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            // Treated as having no address: an empty array, or a single record whose address
            // string is empty. One column and one "not available" row are then shown instead.
            if ((values != null && values.Length==1 && values[0].getAddress()!=null && values[0].getAddress().Length == 0)||(values !=null && values.Length ==0))
            {
                IpAddressTableLayoutPanel.ColumnCount = 1;
                IpAddressTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
                Label label1 = new Label();
                label1.Name = "label1empty";
                label1.Text = "ARecord is not available";
                label1.Margin = new Padding(3, 6, 3, 0);
                label1.AutoSize = true;

                label1.TextAlign = ContentAlignment.MiddleLeft;
                label1.ForeColor = Color.Black;
                label1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular);

                IpAddressTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
                IpAddressTableLayoutPanel.Controls.Add(label1, 0, 0);
                IpAddressTableLayoutPanel.RowCount = 1;
            }
            else
            {
                // Each record fills one row, address in column 0 and host name in column 1. With
                // two records the rows are 0 and 1 and RowCount ends at 2, where the SOA handler
                // starts.
                for (int i = 0; i < values.Length; i++)
                {
                    ARecord ar = values[i];
                    rowcount++;
                    Label label1 = new Label();
                    label1.Name = "label1" + i;
                    label1.Margin = new Padding(3, 6, 3, 0);
                    label1.BackColor = Color.Transparent;
                    Label label2 = new Label();
                    label2.Margin = new Padding(3, 6, 3, 0);
                    label2.Name = "label2" + i;
                    label2.BackColor = Color.Transparent;
                    label1.Text = ar.getAddress();
                    label2.Text = ar.getAHostName();
                    label1.AutoSize = true;
                    label2.AutoSize = true;

                    label1.TextAlign = ContentAlignment.MiddleLeft;
                    label2.TextAlign = ContentAlignment.MiddleLeft;
                    label1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular);
                    label2.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular);
                    // Every row is a fixed 25 pixels high.
                    IpAddressTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
                    IpAddressTableLayoutPanel.Controls.Add(label1, 0, rowcount - 1);
                    IpAddressTableLayoutPanel.Controls.Add(label2, 1, rowcount - 1);
                    IpAddressTableLayoutPanel.RowCount = rowcount;
                }
                loadingLabel.Text = "Fetching Address Record";
            }
        }


        public void DNSSOARecord(SOARecordDetails values)
        {
            if (this.InvokeRequired)
            {
                Object[] a = { values, EventArgs.Empty };
                this.BeginInvoke(new EventHandler(DNSSOARecordMonitoringHandler), a);
            }

        }

        public void DNSSOARecordMonitoringHandler(object sender, EventArgs e)
        {
            // The SOA rows start after whatever rows the table already holds; RowCount is raised
            // after each row so the next one lands below it.
            int rowCount = IpAddressTableLayoutPanel.RowCount;


            SOARecordDetails soaDetails = (SOARecordDetails)sender;
            Label heading = new Label();
            heading.Name = "soaheadinglabel";
            heading.Margin = new Padding(3, 6, 3, 0);
            heading.BackColor = Color.Transparent;
            heading.AutoSize = true;
            heading.Location = new Point(250, 3);
            heading.TextAlign = ContentAlignment.MiddleLeft;
            heading.Font = new Font("Trebuchet MS", 9F, FontStyle.Bold);
            heading.Text = "SOA Record";
            IpAddressTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
            IpAddressTableLayoutPanel.Controls.Add(heading, 0, rowCount);
            rowCount++;
            IpAddressTableLayoutPanel.RowCount = rowCount;


            // The values are shown only when the record exists and has a primary name server.
            // Otherwise a single "not available" row follows the heading.
            if (soaDetails != null && soaDetails.getPrimaryNameServer().Length != 0)
            {
                Label primaryServerLabel = new Label();
                primaryServerLabel.Name = "label1primary";
                primaryServerLabel.Margin = new Padding(3, 6, 3, 0);
                primaryServerLabel.BackColor = Color.Transparent;
                Label mailServerLabel = new Label();
                mailServerLabel.Margin = new Padding(3, 6, 3, 0);
                mailServerLabel.Name = "label2primaryValue";
                mailServerLabel.BackColor = Color.Transparent;
                Label serialLabel = new Label();
                serialLabel.Name = "label3mail";
                serialLabel.Margin = new Padding(3, 6, 3, 0);
                Label refreshLabel = new Label();
                refreshLabel.Margin = new Padding(3, 6, 3, 0);
                refreshLabel.BackColor = Color.Transparent;
                serialLabel.Name = "label4mailValue";
                serialLabel.BackColor = Color.Transparent;
                Label expireLabel = new Label();
                expireLabel.Name = "label1primary";
                expireLabel.BackColor = Color.Transparent;
                expireLabel.Margin = new Padding(3, 6, 3, 0);
                expireLabel.BackColor = Color.Transparent;
                Label retryLabel = new Label();
                retryLabel.Name = "label1primary";
                retryLabel.Margin = new Padding(3, 6, 3, 0);
                retryLabel.BackColor = Color.Transparent;
                primaryServerLabel.AutoSize = true;
                mailServerLabel.AutoSize = true;
                serialLabel.AutoSize = true;
                refreshLabel.AutoSize = true;
                expireLabel.AutoSize = true;
                retryLabel.AutoSize = true;

                primaryServerLabel.TextAlign = ContentAlignment.MiddleLeft;
                mailServerLabel.TextAlign = ContentAlignment.MiddleLeft;
                serialLabel.TextAlign = ContentAlignment.MiddleLeft;
                refreshLabel.TextAlign = ContentAlignment.MiddleLeft;
                expireLabel.TextAlign = ContentAlignment.MiddleLeft;
                retryLabel.TextAlign = ContentAlignment.MiddleLeft;


                primaryServerLabel.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular);
                mailServerLabel.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular);
                serialLabel.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular);
                refreshLabel.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular);
                expireLabel.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular);
                retryLabel.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular);
                primaryServerLabel.ForeColor = Color.Black;
                mailServerLabel.ForeColor = Color.Black;
                serialLabel.ForeColor = Color.Black;
                refreshLabel.ForeColor = Color.Black;
                expireLabel.ForeColor = Color.Black;
                retryLabel.ForeColor = Color.Black;
                // The six values are shown in pairs across three rows: server and mail server,
                // serial and refresh, expire and retry.
                primaryServerLabel.Text = "PrimaryServer - " + soaDetails.getPrimaryNameServer();
                mailServerLabel.Text = "MailServer - " + soaDetails.getMailServer();
                serialLabel.Text = "Serial - " + soaDetails.getSerialNo();
                refreshLabel.Text = "Refresh - " + soaDetails.getRefresh();
                expireLabel.Text = "Expire - " + soaDetails.getExpire();
                retryLabel.Text = "Retry - " + soaDetails.getRetry();


                // With two address rows and the heading at row 2, these pairs land on rows 3, 4
                // and 5, and RowCount ends at 6.
                IpAddressTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
                IpAddressTableLayoutPanel.Controls.Add(primaryServerLabel, 0, rowCount);
                IpAddressTableLayoutPanel.Controls.Add(mailServerLabel, 1, rowCount);
                rowCount++;
                IpAddressTableLayoutPanel.RowCount = rowCount;


                IpAddressTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
                IpAddressTableLayoutPanel.Controls.Add(serialLabel, 0, rowCount);
                IpAddressTableLayoutPanel.Controls.Add(refreshLabel, 1, rowCount);
                rowCount++;
                IpAddressTableLayoutPanel.RowCount = rowCount;

                IpAddressTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
                IpAddressTableLayoutPanel.Controls.Add(expireLabel, 0, rowCount);
                IpAddressTableLayoutPanel.Controls.Add(retryLabel, 1, rowCount);
                rowCount++;
                IpAddressTableLayoutPanel.RowCount = rowCount;
            }
            else
            {

                // In this case the SOA part takes two rows in all, heading and notice.
                Label notAvailableLabel = new Label();
                notAvailableLabel.Name = "label1primary";
                notAvailableLabel.Margin = new Padding(3, 6, 3, 0);
                notAvailableLabel.BackColor = Color.Transparent;
                notAvailableLabel.AutoSize = true;

                notAvailableLabel.TextAlign = ContentAlignment.MiddleLeft;
                notAvailableLabel.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular);
                notAvailableLabel.Text = "Soa Record is not available";
                IpAddressTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
                IpAddressTableLayoutPanel.Controls.Add(notAvailableLabel, 0, rowCount);
                rowCount++;
                IpAddressTableLayoutPanel.RowCount = rowCount;


            }
            // The loading label's text is updated as each record type is handled.
            loadingLabel.Text = "Fetching SOA Record";


        }

        public void DNSMXRecord(MXRecordDetails[] values)
        {
            if (this.InvokeRequired)
            {
                Object[] a = { values, EventArgs.Empty };
                this.BeginInvoke(new EventHandler(DNSMXRecordMonitoringHandler), a);

            }
        }

        public void DNSMXRecordMonitoringHandler(object sender, EventArgs e)
        {
            // The MX lookup gives only its placeholder when the query failed or no exchanger was
            // readable.
            MXRecordDetails[] values = (MXRecordDetails[])sender;
            // A bold heading row comes first, whether or not any exchangers follow.
            addDnsRow("MX Record", null, true);
            // The result counts as empty when the array is null or empty, or when the first entry
            // has no exchanger name; only the first entry is checked.
            if (values == null || values.Length == 0 || values[0].getNameExchange().Length == 0)
            {
                addDnsRow("MX Record is not available", null, false);
            }
            else
            {
                foreach (MXRecordDetails mx in values)
                {
                    // One row per entry, exchanger name on the left and preference on the right.
                    addDnsRow("MailExchange - " + mx.getNameExchange(), "Preference - " + mx.getPreferences(), false);
                }
            }
            loadingLabel.Text = "Fetching MX Record";
        }

        public void DNSNSRecord(NameServerRecord[] values)
        {
            if (this.InvokeRequired)
            {
                Object[] a = { values, EventArgs.Empty };
                this.BeginInvoke(new EventHandler(DNSNSRecordMonitoringHandler), a);
            }
        }

        public void DNSNSRecordMonitoringHandler(object sender, EventArgs e)
        {
            NameServerRecord[] values = (NameServerRecord[])sender;
            addDnsRow("NS Record", null, true);
            // Same rule as for MX: only the first entry's host name is checked for emptiness.
            if (values == null || values.Length == 0 || values[0].getHostName().Length == 0)
            {
                addDnsRow("NS Record is not available", null, false);
            }
            else
            {
                foreach (NameServerRecord ns in values)
                {
                    // Name server host name in column 0, its address in column 1.
                    addDnsRow(ns.getHostName(), ns.getIpAddress(), false);
                }
            }
            loadingLabel.Text = "Fetching NS Record";
        }

        public void DNSTXTRecord(TXTRecordDetails[] values)
        {
            if (this.InvokeRequired)
            {
                Object[] a = { values, EventArgs.Empty };
                this.BeginInvoke(new EventHandler(DNSTXTRecordMonitoringHandler), a);
            }
        }

        public void DNSTXTRecordMonitoringHandler(object sender, EventArgs e)
        {
            TXTRecordDetails[] values = (TXTRecordDetails[])sender;
            addDnsRow("TXT Record", null, true);
            // A null or empty result, or one whose first text is blank, shows one "not available"
            // row.
            if (values == null || values.Length == 0 || values[0].getTextValue().Length == 0)
            {
                addDnsRow("TXT Record is not available", null, false);
            }
            else
            {
                foreach (TXTRecordDetails txt in values)
                {
                    // Each text value gets a row of its own with a single label.
                    addDnsRow(txt.getTextValue(), null, false);
                }
            }
            // The TXT records come last, so the lookup is complete: the loading panel gives way
            // to the records.
            WebResponsePanel.Controls.SetChildIndex(DnsPanel, 0);
            // Bringing the details panel to the front of DnsPanel and making it visible shows the
            // whole table at once.
            DnsPanel.Controls.SetChildIndex(dnsDetailsPanel, 0);
            dnsDetailsPanel.Visible = true;
        }

        ///<summary>
        /// Appends one row of one or two labels after the rows already in the DNS table, styled as
        /// the SOA rows; a heading row is bold.
        /// </summary>
        private void addDnsRow(string text1, string text2, bool heading)
        {
            // The new row goes at the current RowCount, so rows appear in the order of the calls.
            int rowCount = IpAddressTableLayoutPanel.RowCount;
            IpAddressTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
            string[] texts = { text1, text2 };
            // The loop stops at the first null text: a null text2 gives a one-label row, and a
            // null text1 gives an empty row that still takes 25 pixels. At RowCount 6,
            // addDnsRow("MX Record", null, true) puts one bold label at column 0, row 6, and
            // RowCount becomes 7.
            for (int column = 0; column < 2 && texts[column] != null; column++)
            {
                Label label = new Label();
                label.Margin = new Padding(3, 6, 3, 0);
                label.BackColor = Color.Transparent;
                label.AutoSize = true;
                label.TextAlign = ContentAlignment.MiddleLeft;
                label.ForeColor = Color.Black;
                // Headings use the same font as the SOA heading; other rows use the font of the
                // SOA value labels.
                label.Font = heading ? new Font("Trebuchet MS", 9F, FontStyle.Bold) : new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular);
                label.Text = texts[column];
                IpAddressTableLayoutPanel.Controls.Add(label, column, rowCount);
            }
            IpAddressTableLayoutPanel.RowCount = rowCount + 1;
        }

        ///<summary>
        /// Saves the current tab as a pdf report at the path chosen in the save dialog.
        /// </summary>
        private void mainsave_pbbox_Click(object sender, EventArgs e)
        {
            // component stays null when the current tab has no data; the checks match those in
            // saveCurrentWizard.
            Control component = null, component2 = null;
            // Tabs 2 and 3 keep the host label as their title.
            string title = WebResponseHostLabel.Text;
            if (tabSelectionIndex == 0 && dataGridView1.RowCount > 0)
            {
                component = roundedBorderPanel4;
                title = "Ping Data  ";
                // The graph is added under the grid only when it has been drawn.
                if (graphWinchartViewer.Image != null)
                    component2 = graphWinchartViewer;
            }
            else if (tabSelectionIndex == 1 && tableLayoutPanel1.RowCount > 0 && traceHostName != null)
            {
                component = tableLayoutPanel1;
                title = "Trace Details - " + traceHostName;
            }
            else if (tabSelectionIndex == 2 && IpAddressTableLayoutPanel.RowCount > 0)
            {
                component = IpAddressTableLayoutPanel;
            }
            else if (tabSelectionIndex == 3 && ResponseGraphWinChartViewer.Image != null)
            {
                component = ResponseGraphWinChartViewer;
            }

            if (component == null)
            {
                custommessagebox.ShowBox("\rCurrent wizard does not has values....");
            }
            else
            {
                // The user picks the path, starting from "report.pdf". The grid width is reset to
                // 708 afterwards because SaveAsPDF may have widened it; the reset also runs when
                // the dialog was cancelled.
                savePDFFileName("report.pdf", component, title, component2);
                dataGridView1.Width = 708;
            }
        }

        ///<summary>
        /// Saves the ping graph as a png image at the path chosen in the save dialog.
        /// </summary>
        private void saveGraph_pbbox_Click(object sender, EventArgs e)
        {
            // Nothing happens when no graph image exists yet; otherwise the user picks a png path.
            if (graphWinchartViewer.Image != null)
                saveFileName("pinggraph.png", graphWinchartViewer);
        }

        ///<summary>
        /// Writes a pdf page with the title, the component drawn as an image and component2 below
        /// it. Returns false when the file could not be written.
        /// </summary>
        public bool SaveAsPDF(Control component, string file, string title, Control component2)
        {
            try
            {
                // The font resolver is a process-wide PdfSharp setting, so it is set once and kept
                // for later saves; a resolver set elsewhere is left alone.
                if (PdfSharp.Fonts.GlobalFontSettings.FontResolver == null)
                    PdfSharp.Fonts.GlobalFontSettings.FontResolver = new PdfSharp.Snippets.Font.FailsafeFontResolver();
                // The ping grid is widened to show all its columns while it is drawn.
                if (component.Contains(dataGridView1))
                {
                    // Contains is true when the grid is anywhere inside component, so a panel
                    // holding the grid is replaced by the grid itself. The width becomes the sum
                    // of the visible column widths plus 2: columns of 100, 150 and 200 give 452,
                    // so no column is cut off. Callers set the width back afterwards.
                    dataGridView1.Width = dataGridView1.Columns.Cast<DataGridViewColumn>().Where(column => column.Visible).Sum(column => column.Width) + 2;
                    component = dataGridView1;
                }
                PdfDocument document = new PdfDocument();
                PdfPage page = document.AddPage();
                XGraphics gfx = XGraphics.FromPdfPage(page);
                // The title goes 40 points from the left and 50 from the top of the page, with
                // WinAnsi encoding.
                gfx.DrawString(title, new XFont("Arial", 14, XFontStyleEx.Bold, new XPdfFontOptions(PdfFontEncoding.WinAnsi)), XBrushes.Black, 40, 50);
                // top is where the next image starts, in points below the page's top edge.
                double top = 70;
                // component is drawn first and component2 under it; a null entry is skipped, so
                // component2 is optional.
                foreach (Control control in new Control[] { component, component2 })
                {
                    if (control == null)
                        continue;
                    // Each control is rendered to a bitmap, saved as png into memory and read by
                    // PdfSharp from that stream, which is rewound to position 0 first.
                    MemoryStream stream = new MemoryStream();
                    drawControl(control).Save(stream, System.Drawing.Imaging.ImageFormat.Png);
                    stream.Position = 0;
                    XImage image = XImage.FromStream(stream);
                    // Images are scaled down to fit 40-point side margins but never scaled up, and
                    // the height keeps the aspect ratio. On a page 595 points wide the limit is
                    // 515, so an image 1030 by 400 points is drawn 515 by 200, and the next image
                    // starts 220 points lower.
                    double width = Math.Min(page.Width.Point - 80, image.PointWidth);
                    double height = image.PointHeight * width / image.PointWidth;
                    gfx.DrawImage(image, 40, top, width, height);
                    top += height + 20;
                }
                // Any exception above, from drawing the controls through writing the file, is
                // caught and turned into false.
                document.Save(file);
                return true;
            }
            catch (Exception ex)
            {
                // Only the message goes to the debug output; callers see just false.
                Debug.WriteLine("Exception while saving the pdf :" + ex.Message);
                return false;
            }
        }

        ///<summary>
        /// Saves the component as a png image at the path.
        /// </summary>
        public void SaveAsBitmap(Control component, string path)
        {
            // The control and its visible children are drawn into one bitmap and written as png,
            // whatever the path's extension.
            drawControl(component).Save(path, System.Drawing.Imaging.ImageFormat.Png);
        }

        /// <summary>
        /// Renders a control into a new bitmap of its own size, then draws each visible child on
        /// top, recursively, so nested controls come out too. The caller owns the returned bitmap,
        /// while each child's bitmap is disposed once it has been drawn.
        /// </summary>
        private Bitmap drawControl(Control control)
        {
            // new Bitmap throws for a zero width or height, which is why children with no size are
            // filtered out below.
            Bitmap bitmap = new Bitmap(control.Width, control.Height);
            control.DrawToBitmap(bitmap, new Rectangle(0, 0, control.Width, control.Height));
            // Mono draws no child controls here: each visible one is drawn at its place, the front one last.
            using (Graphics graphics = Graphics.FromImage(bitmap))
                foreach (Control child in control.Controls.Cast<Control>().Reverse().Where(child => child.Visible && child.Width > 0 && child.Height > 0))
                    using (Bitmap image = drawControl(child))
                        graphics.DrawImage(image, child.Bounds);
            return bitmap;
        }

        ///<summary>
        /// Shows the tip of the day in the window.
        /// </summary>
        public void getTipoftheday()
        {
            tipLabel.Text = GeneralUtil.gettip();
        }

        ///<summary>
        /// Stops the DNS lookup and trace threads that are still running.
        /// </summary>
        public void killAllThreads()
        {
            // Covers only the DNS lookup and trace threads; threads never started or already
            // finished are skipped.
            foreach (Thread thread in new Thread[] { DnslookupThread, traceThread })
            {
                if (thread != null && thread.IsAlive)
                    thread.Abort();
            }
        }

        ///<summary>
        /// Hides the settings panel unless the pointer is over it.
        /// </summary>
        public void settingsPanelVisibilty()
        {
            // settingsPanel is cleared by dgv1_click; while it stays true, the panel is left as it
            // is.
            if (!settingsPanel)
            {
                panel5.Visible = false;
                panel5.SendToBack();
            }
        }

        /// <summary>
        /// The values file sits next to the executable, so every run from that folder shares it.
        /// </summary>
        private string valuesFile = Path.Combine(Application.StartupPath, "PingValues.txt");
        /// <summary>
        /// Starts empty and is filled only from a DownloadID line in the values file;
        /// writeValuesToFile writes that line back only when the id is not empty.
        /// </summary>
        private string downloadID = "";

        ///<summary>
        /// Saves the poll values, the id of this copy and the host list, one "name=value" a line.
        /// </summary>
        public void writeValuesToFile()
        {
            try
            {
                // The file is rewritten from scratch each time: poll values 5 and 10 with one host
                // give the lines "PingPoll=5", "HttpPoll=10" and "Host=" followed by the host.
                using (StreamWriter writer = new StreamWriter(valuesFile))
                {
                    writer.WriteLine("PingPoll=" + PingPollValue);
                    writer.WriteLine("HttpPoll=" + httpPoll);
                    if (downloadID.Length > 0)
                        writer.WriteLine("DownloadID=" + downloadID);
                    // Hosts are taken from the children of PingTreeView's root in tree order,
                    // which is the order addHost added them.
                    foreach (TreeNode node in PingTreeView.Nodes[0].Nodes)
                        writer.WriteLine("Host=" + node.Text);
                }
            }
            catch (Exception ex)
            {
                // A failed write is only logged, so closing goes on.
                Debug.WriteLine("Exception while writing the values :" + ex.Message);
            }
        }

        private void readValuesFromFile()
        {
            // Any exception ends the whole read: a poll value that is not a number or lies outside
            // the spin box's range throws. The lines after it are then skipped, while those before
            // it stay applied.
            try
            {
                // A missing file leaves the defaults in place.
                if (!File.Exists(valuesFile))
                    return;
                foreach (string line in File.ReadAllLines(valuesFile))
                {
                    // Splitting into at most two parts keeps any '=' in the value, so "Host=a=b"
                    // adds the host "a=b". A line that names no known key is ignored.
                    string[] pair = line.Split(new char[] { '=' }, 2);
                    // Each host line goes through addHost, so it reaches both trees, the trace
                    // list and the grid, in file order.
                    if (pair[0] == "Host")
                        addHost(pair[1]);
                    else if (pair[0] == "PingPoll")
                        numericUpDown2.Value = Convert.ToDecimal(pair[1]);
                    else if (pair[0] == "HttpPoll")
                        numericUpDown3.Value = Convert.ToDecimal(pair[1]);
                    else if (pair[0] == "DownloadID")
                        downloadID = pair[1];
                }
            }
            catch (Exception ex)
            {
                Debug.WriteLine("Exception while reading the values :" + ex.Message);
            }
        }

        ///<summary>
        /// The id of this copy, kept with the program's values; empty when there is none.
        /// </summary>
        public string getDownloadID()
        {
            // Holds the stored id only after readValuesFromFile has read a DownloadID line;
            // otherwise it is empty.
            return downloadID;
        }
    }
}
