/*
 * Reduces a host name or URL to a bare host name, then queries its A, SOA, MX, NS and TXT records
 * through Ping.DnsUtils.DnsMx. Each Get method stores its result in a field and then raises the
 * matching event with it. The get...Results methods return those stored values, which stay null
 * until the matching query has run. Events are raised without a null check, so a handler must be
 * attached to each event a call raises before that call.
 */
using System;
using System.Diagnostics;
using System.Net.Sockets;

namespace PingApps
{
    public class DnsLookup
    {
        private string websiteName;
        private Ping.DnsUtils.SOARecordDetails soaRec;
        private Ping.DnsUtils.MXRecordDetails[] mxRec;
        private Ping.DnsUtils.NameServerRecord[] nsRec;
        private Ping.DnsUtils.TXTRecordDetails[] txtRec;
        private Ping.DnsUtils.ARecord[] addrRec = null;

        public event DnsAddressDetails Adetails;

        public event DnsSOADetails SOADetails;

        public event DnsMXDetails MXDetails;

        public event DnsNSDetails NSDetails;

        public event DnsTXTDetails TXTDetails;

        public DnsLookup(string hostname)
        {
            if(hostname.StartsWith("http"))
            {
                if (hostname.IndexOf("\\") != -1)
                {
                    // With backslashes, only the text after the last one is kept, so "http:\\host"
                    // yields "host".
                    int pos = hostname.LastIndexOf("\\");
                    websiteName = hostname.Substring(pos+1);
                }
                else
                {
                    // A name that only begins with "http", such as "httpbin.org", has no "//" and
                    // is kept whole.
                    int pos = hostname.LastIndexOf("//");
                    websiteName = pos == -1 ? hostname : hostname.Substring(pos + 2);
                }
            }
            else
            {
                websiteName = hostname;
            }
        }

        /// <summary>
        /// Runs the queries in the order A, SOA, MX, NS, TXT, each raising its own event before the
        /// next starts.
        /// </summary>
        public void GetDNSRecordDetails()
        {
            GetARecords();
            GetDNSSOARecords();
            GetDNSMXRecords();
            GetDNSNSRecords();
            GetDNSTXTRecords();
        }

        public void GetARecords()
        {
            addrRec = Ping.DnsUtils.DnsMx.GetARecords(websiteName);
            // Only the first element is checked, so the lookup must return at least one record; a
            // null or empty address puts an error message on that record instead of dropping it.
            if (addrRec[0].getAddress() == null || addrRec[0].getAddress().Length == 0)
            {
                addrRec[0].setError( " Address Record not available for this host  " + websiteName);
            }
            Adetails(addrRec);
        }

        public Ping.DnsUtils.ARecord[] getAddressRecordResults()
        {
            return addrRec;
        }

        public void GetDNSSOARecords()
        {
            soaRec = Ping.DnsUtils.DnsMx.GetSOARecords(websiteName);
            SOADetails(soaRec);
        }

        public void GetDNSMXRecords()
        {
            mxRec = Ping.DnsUtils.DnsMx.GetMXRecords(websiteName);
            MXDetails(mxRec);
        }

        public void GetDNSNSRecords()
        {
            nsRec = Ping.DnsUtils.DnsMx.GetNameServerRecords(websiteName);
            // Debug.WriteLine output appears only in builds where DEBUG is defined.
            Debug.WriteLine("coming to NS record .......");
            NSDetails(nsRec);
        }

        public void GetDNSTXTRecords()
        {
            txtRec = Ping.DnsUtils.DnsMx.GetTXTRecords(websiteName);
            Debug.WriteLine("coming to text record .......");
            TXTDetails(txtRec);
        }

        public Ping.DnsUtils.SOARecordDetails getSOARecordResults()
        {
            return soaRec;
        }

        public Ping.DnsUtils.MXRecordDetails[] getMXRecordResults()
        {
            return mxRec;
        }

        public Ping.DnsUtils.NameServerRecord[] getNSRecordResults()
        {
            return nsRec;
        }

        public Ping.DnsUtils.TXTRecordDetails[] getTXTRecordResults()
        {
            return txtRec;
        }

        public delegate void DnsAddressDetails(Ping.DnsUtils.ARecord[] values);

        public delegate void DnsMXDetails(Ping.DnsUtils.MXRecordDetails[] values);

        public delegate void DnsNSDetails(Ping.DnsUtils.NameServerRecord[] values);

        /// <summary>
        /// Unlike the other four handler types, the SOA handler receives a single record rather
        /// than an array.
        /// </summary>
        public delegate void DnsSOADetails(Ping.DnsUtils.SOARecordDetails values);

        public delegate void DnsTXTDetails(Ping.DnsUtils.TXTRecordDetails[] values);

    }
}
