/*
 * Saves the ping, trace and DNS tabs as PDF reports and reads them back with PdfSharp. Strings
 * flattens a page's content into its string operands, Picture takes the page's single XObject, and
 * PictureIsDrawn scans that image's raw bytes for dark values. The mail test stores SMTP settings
 * through the settings dialog, then answers the pingEmail window from a form timer while a thread
 * plays a minimal SMTP server on a loopback port. The user's SMTP registry values are put back
 * afterwards, and the received mail is checked for the recipient, subject and report attachment.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Ping.DnsUtils;
using PdfSharp.Pdf;
using PdfSharp.Pdf.Content;
using PdfSharp.Pdf.Content.Objects;
using PdfSharp.Pdf.IO;
using Xunit;

namespace PingApps.Tests
{
    public class ReportTests
    {
        /// <summary>
        /// Recurses through sequences and operator operands so that strings nested in text objects
        /// are found, and other objects give nothing.
        /// </summary>
        static string[] Strings(CObject content)
        {
            if (content is CString)
                return new[] { ((CString)content).Value };
            if (content is CSequence)
                return ((CSequence)content).SelectMany(Strings).ToArray();
            if (content is COperator)
                return ((COperator)content).Operands.SelectMany(Strings).ToArray();
            return new string[0];
        }

        /// <summary>The page's one picture, as the dictionary of its image.</summary>
        static PdfDictionary Picture(PdfPage page)
        {
            PdfDictionary pictures = page.Resources.Elements.GetDictionary("/XObject");
            // Assert.Single fails the test when the page has no picture or more than one.
            return pictures.Elements.GetDictionary(Assert.Single(pictures.Elements.Keys));
        }

        /// <summary>Whether the report's picture holds dark pixels, such as a table's text.</summary>
        static bool PictureIsDrawn(string file)
        {
            using (PdfDocument pdf = PdfReader.Open(file, PdfDocumentOpenMode.Import))
                return Picture(pdf.Pages[0]).Stream.UnfilteredValue.Any(value => value < 100);
        }

        static MainForm FormWithAHost()
        {
            MainForm form = Ui.NewMainForm();
            Ui.AddHost(form, "localhost");
            return form;
        }

        [Fact]
        public void ThePingTabIsSavedAsAPdfWithItsTitleAndTable()
        {
            Ui.Run(() =>
            {
                MainForm form = FormWithAHost();
                // saveCurrentWizard writes a PDF of the current tab and returns its path.
                string file = form.saveCurrentWizard();
                // Backslashes are turned into slashes so that the prefix check also matches a
                // Windows-style path.
                Assert.StartsWith(Path.Combine(Application.StartupPath, "pingdata_"), file.Replace('\\', '/'));
                Assert.Equal(708, Ui.Get<Control>(form, "dataGridView1").Width);
                using (PdfDocument pdf = PdfReader.Open(file, PdfDocumentOpenMode.Import))
                {
                    PdfPage page = pdf.Pages[0];
                    Assert.Contains("Ping Data  ", Strings(ContentReader.ReadContent(page)));
                    // The grid is drawn as wide as its visible columns, 157 + 50 + 7 * 100 + 150, and its border.
                    Assert.Equal(1059, Picture(page).Elements.GetInteger("/Width"));
                }

                // A folder that does not exist makes SaveAsPDF return false rather than throw.
                Assert.False(form.SaveAsPDF(Ui.Get<Control>(form, "dataGridView1"), "/nonexistent-folder/report.pdf", "Ping Data", null));
                form.Close();
            });
        }

        [Fact]
        public void TheTraceAndDnsTabsAreSavedWithTheirTablesDrawn()
        {
            Ui.Run(() =>
            {
                MainForm form = Ui.NewMainForm();
                Ui.Click(Ui.Get<Control>(form, "traceDetailsLabel"));
                Ui.Get<ComboBox>(form, "trace_cmb").Text = "127.0.0.1";
                Ui.Click(Ui.Get<Control>(form, "Trace_btn"));
                // Waiting for rows in the result table ensures the saved picture has text to draw.
                Assert.True(Ui.WaitFor(() => Ui.Get<TableLayoutPanel>(form, "tableLayoutPanel1").RowCount > 0));
                Assert.True(PictureIsDrawn(form.saveCurrentWizard()));

                Ui.Click(Ui.Get<Control>(form, "dnsLabelImage"));
                ARecord record = new ARecord();
                record.setAddress("127.0.0.1");
                record.setAHostName("localhost");
                // The record goes straight to the DNS handler, so no lookup is needed before the
                // save.
                form.DNSAddressRecordMonitoringHandler(new ARecord[] { record }, EventArgs.Empty);
                Assert.True(PictureIsDrawn(form.saveCurrentWizard()));
                form.Close();
            });
        }

        [Fact]
        public void TheEmailIconMailsTheReportThroughTheSmtpSettings()
        {
            // Port 0 gives a free port, which is read back below for the settings dialog.
            TcpListener smtp = new TcpListener(IPAddress.Loopback, 0);
            smtp.Start();
            StringBuilder received = new StringBuilder();
            // Serves a single client: 220 on connect, 250 to each command, 354 after DATA, body
            // lines recorded until a lone dot, and 221 on QUIT.
            Thread server = new Thread(() =>
            {
                using (TcpClient client = smtp.AcceptTcpClient())
                using (StreamReader reader = new StreamReader(client.GetStream()))
                using (StreamWriter writer = new StreamWriter(client.GetStream()) { AutoFlush = true, NewLine = "\r\n" })
                {
                    writer.WriteLine("220 localhost");
                    string line;
                    bool data = false;
                    while ((line = reader.ReadLine()) != null)
                    {
                        if (data)
                        {
                            received.AppendLine(line);
                            if (line == ".") { data = false; writer.WriteLine("250 queued"); }
                        }
                        else if (line.StartsWith("DATA")) { data = true; writer.WriteLine("354 go on"); }
                        else if (line.StartsWith("QUIT")) { writer.WriteLine("221 bye"); break; }
                        else { received.AppendLine(line); writer.WriteLine("250 ok"); }
                    }
                }
            });
            server.Start();
            // The SMTP settings saved before the test are put back after it.
            const string smtpKey = "Software\\PingApps\\SMTP";
            Dictionary<string, object> saved = null;
            // The existing values under the key are copied so that the finally block can write
            // them back.
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(smtpKey))
                if (key != null)
                    saved = key.GetValueNames().ToDictionary(name => name, name => key.GetValue(name));
            try
            {
                Ui.Run(() =>
                {
                    settings smtpSettings = new settings();
                    smtpSettings.sendserver_txtfd.Text = "127.0.0.1";
                    smtpSettings.serverport_txt.Text = ((IPEndPoint)smtp.LocalEndpoint).Port.ToString();
                    smtpSettings.username_txt.Text = "";
                    smtpSettings.pw_mtbox.Text = "";
                    smtpSettings.checkBox1.Checked = true;
                    // Set_btn stores the local server, port and empty credentials that the mail
                    // step then uses.
                    Ui.Click(smtpSettings.Set_btn);

                    MainForm form = FormWithAHost();
                    string message = null, report = null;
                    // The timer ticks on the UI thread while the click that opens the email window
                    // is still running, so it can fill in and send that window.
                    System.Windows.Forms.Timer answer = new System.Windows.Forms.Timer { Interval = 100 };
                    answer.Tick += (s, e) =>
                    {
                        pingEmail email = Application.OpenForms.OfType<pingEmail>().FirstOrDefault();
                        if (email == null)
                            return;
                        // The first send, made with no recipient, captures the validation message,
                        // and later ticks skip it.
                        if (message == null)
                            message = Ui.Message(() => Ui.Click(email.send_btn));
                        email.to_txt.Text = "admin@pingapps.test";
                        // The first attachment is the report file that gets mailed.
                        report = (string)email.attachments_lst.Items[0];
                        Ui.Click(email.send_btn);
                        // Stopped after the real send so the window is handled only once.
                        answer.Stop();
                    };
                    answer.Start();
                    Ui.Click(Ui.Get<Control>(form, "email_pbbox"));
                    answer.Stop();
                    Assert.Equal("Please enter the email address", message);
                    // The mailed report is closed again: the next report of the same second replaces it.
                    File.Open(report, FileMode.Open, FileAccess.Write, FileShare.None).Close();
                    form.Close();
                });
            }
            finally
            {
                // The key is deleted outright, then recreated only when it held values before the
                // test.
                Registry.CurrentUser.DeleteSubKeyTree(smtpKey, false);
                if (saved != null)
                    using (RegistryKey key = Registry.CurrentUser.CreateSubKey(smtpKey))
                        foreach (KeyValuePair<string, object> value in saved)
                            key.SetValue(value.Key, value.Value);
            }
            // Waits up to ten seconds for the mail session to end before reading what the server
            // received.
            server.Join(10000);
            smtp.Stop();
            string mail = received.ToString();
            Assert.Contains("RCPT TO:<admin@pingapps.test>", mail);
            Assert.Contains("Subject: Ping Tool report", mail);
            // The attachment name may be quoted and must follow the pingdata_ pattern.
            Assert.Matches("filename=\"?pingdata_[0-9-]+\\.pdf", mail);
        }
    }
}
