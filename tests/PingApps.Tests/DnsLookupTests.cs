/*
 * xUnit tests of MainForm's DNS view, each run inside Ui.Run on a fresh form. One runs DnsLookup
 * on a worker thread with the form's five record handlers attached. One feeds each monitoring
 * handler directly and checks the rows of IpAddressTableLayoutPanel. One checks that a host
 * containing a space is refused before any row is added.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using Ping.DnsUtils;
using Xunit;

namespace PingApps.Tests
{
    /// <summary>
    /// xUnit creates one LocalDnsServer before the first test of this class and shares it across
    /// all three tests.
    /// </summary>
    public class DnsLookupTests : IClassFixture<LocalDnsServer>
    {
        /// <summary>
        /// Returns the text in column 0 of the last row, the cell the handlers under test are
        /// expected to fill with a record or a "not available" line.
        /// </summary>
        static string LastRow(TableLayoutPanel table)
        {
            return table.GetControlFromPosition(0, table.RowCount - 1).Text;
        }

        [Fact]
        public void TheLookupFillsTheAddressRowsUntilTheSoaGuardStopsIt()
        {
            Ui.Run(() =>
            {
                MainForm form = Ui.NewMainForm();
                Ui.Click(Ui.Get<Control>(form, "dnsLabelImage"));
                // Joined as invokeDnsLookupDetails joins it, on a thread of its own.
                DnsLookup lookup = new DnsLookup("http://www.pingapps.test");
                lookup.Adetails += new DnsLookup.DnsAddressDetails(form.DNSAddressRecord);
                lookup.SOADetails += new DnsLookup.DnsSOADetails(form.DNSSOARecord);
                lookup.MXDetails += new DnsLookup.DnsMXDetails(form.DNSMXRecord);
                lookup.NSDetails += new DnsLookup.DnsNSDetails(form.DNSNSRecord);
                lookup.TXTDetails += new DnsLookup.DnsTXTDetails(form.DNSTXTRecord);
                Exception stopped = null;
                // The lookup's exception is caught on the worker thread and stored, because an
                // exception escaping a thread would end the test process instead of failing one
                // assertion.
                Thread thread = new Thread(() => { try { lookup.GetDNSRecordDetails(); } catch (Exception ex) { stopped = ex; } });
                thread.Start();
                TableLayoutPanel table = Ui.Get<TableLayoutPanel>(form, "IpAddressTableLayoutPanel");
                // Waits for both the thread to end and the table to reach one row, since the row
                // may be added through the form after the thread's own work is done.
                Assert.True(Ui.WaitFor(() => !thread.IsAlive && table.RowCount == 1));
                Assert.Equal("127.0.0.1", table.GetControlFromPosition(0, 0).Text);
                Assert.Equal("localhost", table.GetControlFromPosition(1, 0).Text);
                // If the lookup ended without throwing, stopped stays null and this assertion
                // fails.
                Assert.IsType<NotSupportedException>(stopped);
                form.Close();
            });
        }

        [Fact]
        public void EachRecordTypeAddsItsHeadingAndItsRowsOrNotAvailable()
        {
            Ui.Run(() =>
            {
                MainForm form = Ui.NewMainForm();
                TableLayoutPanel table = Ui.Get<TableLayoutPanel>(form, "IpAddressTableLayoutPanel");
                // A default ARecord, with nothing set, is expected to be reported as not available
                // rather than as an empty row.
                form.DNSAddressRecordMonitoringHandler(new ARecord[] { new ARecord() }, EventArgs.Empty);
                Assert.Equal("ARecord is not available", LastRow(table));

                form.DNSMXRecordMonitoringHandler(new MXRecordDetails[0], EventArgs.Empty);
                Assert.Equal("MX Record is not available", LastRow(table));
                // The heading sits one row above its content, so an empty MX array still adds both
                // the heading and the "not available" line.
                Assert.Equal("MX Record", table.GetControlFromPosition(0, table.RowCount - 2).Text);
                MXRecordDetails mx = new MXRecordDetails();
                mx.setNameExchange("mail.pingapps.test");
                mx.setPreferences("10");
                form.DNSMXRecordMonitoringHandler(new MXRecordDetails[] { mx }, EventArgs.Empty);
                Assert.Equal("MailExchange - mail.pingapps.test", LastRow(table));
                // For a record that is present, column 0 holds the exchange and column 1 the
                // preference, each prefixed with its label.
                Assert.Equal("Preference - 10", table.GetControlFromPosition(1, table.RowCount - 1).Text);

                form.DNSNSRecordMonitoringHandler(new NameServerRecord[] { new NameServerRecord() }, EventArgs.Empty);
                Assert.Equal("NS Record is not available", LastRow(table));

                // The panel is hidden first so the next assertion proves that the TXT handler
                // makes it visible again.
                Ui.Get<Control>(form, "dnsDetailsPanel").Visible = false;
                form.DNSTXTRecordMonitoringHandler(new TXTRecordDetails[] { new TXTRecordDetails() }, EventArgs.Empty);
                Assert.Equal("TXT Record is not available", LastRow(table));
                Assert.True(Ui.Get<Control>(form, "dnsDetailsPanel").Visible);
                Assert.Same(Ui.Get<Control>(form, "DnsPanel"), Ui.Front(Ui.Get<Control>(form, "WebResponsePanel")));
                // Nine is the total after all five handler calls, so rows from earlier calls are
                // expected to remain in the table.
                Assert.Equal(9, table.RowCount);
                form.Close();
            });
        }

        [Fact]
        public void AnEmptyOrSpacedHostGetsTheMessage()
        {
            Ui.Run(() =>
            {
                MainForm form = Ui.NewMainForm();
                Ui.Click(Ui.Get<Control>(form, "dnsLabelImage"));
                Ui.Get<TextBox>(form, "DnsHostTextBox").Text = "www pingapps";
                // The click is expected to show this message, and the zero row count below shows
                // the lookup never added rows.
                Assert.Equal("Please enter valid Host name", Ui.Message(() => Ui.Click(Ui.Get<Control>(form, "DnsRecordButton"))));
                Assert.Equal(0, Ui.Get<TableLayoutPanel>(form, "IpAddressTableLayoutPanel").RowCount);
                form.Close();
            });
        }
    }
}
