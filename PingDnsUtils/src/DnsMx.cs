/*
 * Looks up A, NS, TXT, MX and SOA records for a domain through the Windows dnsapi DnsQuery_W call
 * and copies the native answers into managed detail objects. Each query method calls DnsQuery,
 * walks the returned linked list through pNext, marshals every node into a struct laid out for its
 * record type, keeps only the nodes it can use, and frees the whole list in a finally block with
 * DnsRecordListFree. The array methods never return an empty array: a failed query, or an answer
 * with nothing usable, yields one placeholder object, whose error or exception field holds the
 * failure text when the query failed. A and NS lookups add a second resolution per record through
 * System.Net.Dns, either a reverse name or the server's addresses.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Net;


namespace Ping.DnsUtils
{
    /// <summary>
    /// All members are static and nothing is shared between calls: each query owns its native list
    /// from DnsQuery until its own finally frees it.
    /// </summary>
    public class DnsMx
    {
        // Function imports

        [DllImport("dnsapi", EntryPoint = "DnsQuery_W", CharSet = CharSet.Unicode, SetLastError = true, ExactSpelling = true)]
        private static extern int DnsQuery(
        	[MarshalAs(UnmanagedType.VBByRefStr)] ref string pszName,
        	QueryTypes wType,
        	QueryOptions options,
        	int aipServers,
        	ref IntPtr ppQueryResults,
        	int pReserved);

        /// <summary>Gets A record</summary>
        /// <param name="domain">the domain for which the A record is fetched
        ///          </param>
        /// <returns> ARecord
        /// </returns>

        public static ARecord[] GetARecords(string domain)
        {

            // pointers
            IntPtr queryResults = System.IntPtr.Zero;
            // Walks the native linked list. queryResults keeps the list head so the whole list can
            // be freed afterwards.
            IntPtr node = System.IntPtr.Zero;

            // records
            DnsRecord recARecord;

            // arraylist
            System.Collections.ArrayList al = new System.Collections.ArrayList();

            // record values
            ARecord Aval = new ARecord();

            // The finally below also runs for the early return on a failed query, passing whatever
            // queryResults then holds.
            try
            {
                // Dns Query
                int status = DnsQuery(ref domain, QueryTypes.DNS_TYPE_A, QueryOptions.DNS_QUERY_BYPASS_CACHE, 0, ref queryResults, 0);
                // Any nonzero status ends the lookup at once with a one-element array holding
                // Aval.
                if (status != 0)
                {
                    // Only status 9003 becomes the missing-record message; any other status is
                    // reduced to generic text in the exception field, and its number is not kept.
                    if (status == 9003)
                    {
                        Aval.setError("DNS record does not exist");
                    }
                    else
                    {
                        Aval.setException("win32 exception");
                    }
                    al.Add(Aval);
                    return (ARecord[])al.ToArray(typeof(ARecord));
                }
                node = queryResults;
                while (!node.Equals(System.IntPtr.Zero))
                {
                    ARecord rec = new ARecord();
                    // The struct layout has to match the native record exactly, or IpAddress is
                    // read from the wrong offset.
                    recARecord = (DnsRecord)Marshal.PtrToStructure(node, typeof(DnsRecord));
                    // An alias answers with its CNAME nodes ahead of the address nodes; only a
                    // type 1 node holds an address.
                    if (recARecord.wType != (int)QueryTypes.DNS_TYPE_A)
                    {
                        node = recARecord.pNext;
                        continue;
                    }
                    String address = new IPAddress(recARecord.IpAddress).ToString();
                    // Any failure in the reverse lookup is swallowed, so that address is left out
                    // of the result rather than failing the whole call.
                    try
                    {
                        // The address is set first, but rec is added to the list only after the
                        // reverse lookup succeeds.
                        rec.setAddress(address);
                        // t only times the reverse lookup for the debug trace.
                        DateTime t = System.DateTime.Now;
                        System.Diagnostics.Debug.WriteLine("In address record  " + address);
                        // Passing an address string makes GetHostEntry do a reverse lookup of that
                        // address.
                        System.Net.IPHostEntry hostentry = System.Net.Dns.GetHostEntry(address);
                        if (hostentry != null)
                        {
                            String host = hostentry.HostName;
                            // Addresses whose reverse name is empty or starts with lower-case "ns"
                            // are dropped: "ns1.example.net" is left out, while "mail.example.net"
                            // and "NS1.example.net" are kept.
                            if (!host.StartsWith("ns") && !host.Equals(""))
                            {
                                rec.setAHostName(host);
                                System.Diagnostics.Debug.WriteLine("Time to calculate the reverse dns {0} {1} " + (System.DateTime.Now - t).TotalMilliseconds + "   " + rec.getAHostName());
                                // The TTL is the seconds value from the DNS answer, kept as
                                // decimal text, e.g. "3600".
                                rec.setTTL(recARecord.dwTtl + "");
                                al.Add(rec);
                            }
                        }
                    }
                    catch (System.Exception)
                    {
                    }
                    // Every path through the loop body has to advance node; the continue above
                    // does so itself.
                    node = recARecord.pNext;
                }
            }
            finally
            {
                // All native strings were copied into managed objects before this point, so
                // nothing read from the list is used after it is freed.
                DnsRecordListFree(queryResults, DnsFreeRecordList);
            }
            // A successful query whose addresses were all filtered out or failed reverse lookup
            // still returns one element: Aval, with error and exception left at "0".
            if (al.Count == 0)
                al.Add(Aval);

            return (ARecord[])al.ToArray(typeof(ARecord));
        }


        /// <summary>Gets NS record</summary>
        /// <param name="domain">the domain for which the NS record is fetched
        ///          </param>
        /// <returns> NSRecord
        /// </returns>

        public static NameServerRecord[] GetNameServerRecords(string domain)
        {
            // pointers
            IntPtr queryResults = System.IntPtr.Zero;
            IntPtr node = System.IntPtr.Zero;

            // record values
            NameServerRecord nsrvalue = new NameServerRecord();

            // records
            DnsPtr recNSRecord;

            // arraylist
            System.Collections.ArrayList nsRecord = new System.Collections.ArrayList();

            try
            {
                int status = DnsQuery(ref domain, QueryTypes.DNS_TYPE_NS, QueryOptions.DNS_QUERY_BYPASS_CACHE, 0, ref queryResults, 0);
                if (status != 0)
                {
                    // Here status 9501 gets the missing-record message; every other nonzero
                    // status, 9003 included, gets the generic exception text.
                    if (status == 9501)
                    {
                        nsrvalue.setError("DNS record does not exist");
                    }
                    else
                    {
                        nsrvalue.setException("win32 exception");
                    }
                    // The failure placeholder is returned alone, with HostName and IpAddress still
                    // "".
                    nsRecord.Add(nsrvalue);
                    return (NameServerRecord[])nsRecord.ToArray(typeof(NameServerRecord));
                }
                node = queryResults;
                while (!node.Equals(System.IntPtr.Zero))
                {
                    // DnsPtr reads the header plus one pointer, which for an NS node is the
                    // server's host name.
                    recNSRecord = (DnsPtr)Marshal.PtrToStructure(node, typeof(DnsPtr));
                    // The list also holds the answer's additional address records (glue); only a
                    // type 2 node holds a host name.
                    if (recNSRecord.wType != (int)QueryTypes.DNS_TYPE_NS)
                    {
                        node = recNSRecord.pNext;
                        continue;
                    }
                    NameServerRecord nsrd = new NameServerRecord();
                    try
                    {
                        // Copies the native name before the list is freed; the check below skips
                        // names that are null, empty or longer than 126 characters.
                        String text = Marshal.PtrToStringAuto(recNSRecord.pNameHost);
                        //pNameHost
                        if ((null != text) && (text.Length > 0 && text.Length <= 126))
                        {
                            nsrd.setHostName(text);
                            System.Diagnostics.Debug.WriteLine("value of text is in the NS   " + text);

                            // Forward lookup of the server name; only the first address returned
                            // is kept, so a server with several addresses yields one entry.
                            System.Net.IPAddress[] ips = System.Net.Dns.GetHostAddresses(text);

                            if (ips != null)
                            {
                                nsrd.setIpAddress(ips[0].ToString());
                                System.Diagnostics.Debug.WriteLine("IP address value is  " + ips[0]);
                                // The server is added only after both name and address are set; if
                                // a lookup throws, the catch logs it and the server is left out.
                                nsRecord.Add(nsrd);
                            }
                        }
                    }
                    catch (System.Exception e)
                    {
                        System.Diagnostics.Debug.WriteLine("exception while getting ns values " + e.Message);
                    }
                    node = recNSRecord.pNext;
                }
            }
            finally
            {
                DnsRecordListFree(queryResults, DnsFreeRecordList);
            }
            // An answer with no server that survived the checks still returns one element:
            // nsrvalue with its defaults.
            if (nsRecord.Count == 0)
            {
                nsRecord.Add(nsrvalue);
            }
            return (NameServerRecord[])nsRecord.ToArray(typeof(NameServerRecord));
        }


        /// <summary>Gets TXT record</summary>
        /// <param name="domain">the domain for which the TXT record is fetched
        ///          </param>
        /// <returns> TXTRecord
        /// </returns>

        public static TXTRecordDetails[] GetTXTRecords(string domain)
        {
            // pointers
            IntPtr queryResults = System.IntPtr.Zero;
            IntPtr node = System.IntPtr.Zero;

            //arraylist
            System.Collections.ArrayList txtList = new System.Collections.ArrayList();

            // records
            TXTRecord recTXTRecord;
            
            // record values
            TXTRecordDetails txtvalue = new TXTRecordDetails();

            try
            {
                int status = DnsQuery(ref domain, QueryTypes.DNS_TYPE_TXT, QueryOptions.DNS_QUERY_BYPASS_CACHE, 0, ref queryResults, 0);
                if (status != 0)
                {
                    // Status 9501 gets the missing-record message; any other nonzero status goes
                    // into the exception field as its decimal text, e.g. status 123 becomes "123".
                    if (status == 9501)
                    {
                        txtvalue.setError("DNS record does not exist");
                    }
                    else
                    {
                        txtvalue.setException("" + status);
                    }
                    // The failure placeholder is also tagged with the queried domain.
                    txtvalue.setHostName(domain);
                    txtList.Add(txtvalue);
                    return (TXTRecordDetails[])txtList.ToArray(typeof(TXTRecordDetails));
                }
                node = queryResults;
                while (!node.Equals(System.IntPtr.Zero))
                {
                    // TXTRecord reads the header, the string count and the first pointer of the
                    // string array.
                    recTXTRecord = (TXTRecord)Marshal.PtrToStructure(node, typeof(TXTRecord));
                    // trd is created for every node but added only when a usable string was read.
                    TXTRecordDetails trd = new TXTRecordDetails();
                    // Only nodes holding exactly one string are read; a node with zero, or two or
                    // more, strings is skipped whole, not partly.
                    if (recTXTRecord.dwStringCount != 1)
                    {
                        node = recTXTRecord.pNext;
                        continue;
                    }
                    try
                    {
                        // With exactly one string, the pointer in pStringArray is the only one to
                        // follow.
                        String value = Marshal.PtrToStringAuto(recTXTRecord.pStringArray);
                        // pStringArray

                        System.Diagnostics.Debug.WriteLine("value of text is in the text record before setting   " + value);
                        // Null or empty strings leave the node out.
                        if (value != null && value.Length > 0)
                        {
                            // Every result, success or placeholder, is tagged with the queried
                            // domain, not the node's own name.
                            trd.setHostName(domain);
                            trd.setTextValue(value);

                            System.Diagnostics.Debug.WriteLine("value of text is in the text record    " + value);
                            // The value is also printed to the console, not only to the debug
                            // trace.
                            Console.WriteLine("text1 value is  ............" + value);
                            txtList.Add(trd);
                        }
                    }
                    catch (System.Exception e)
                    {
                        System.Diagnostics.Debug.WriteLine("Exception is  " + e.Message);
                    }
                    node = recTXTRecord.pNext;
                }
            }
            finally
            {
                DnsRecordListFree(queryResults, DnsFreeRecordList);
            }
            // With nothing usable, the placeholder is returned with the domain set and error and
            // exception still "0".
            if (txtList.Count == 0)
            {
                txtvalue.setHostName(domain);
                txtList.Add(txtvalue);
            }
            return (TXTRecordDetails[])txtList.ToArray(typeof(TXTRecordDetails));
        }


        /// <summary>Gets MX records</summary>
        /// <param name="domain">the domain for which the MX records are fetched
        ///          </param>
        /// <returns> an array of MX record details
        /// </returns>

        public static MXRecordDetails[] GetMXRecords(string domain)
        {
            // is win2k?
            if (System.Environment.OSVersion.Platform != System.PlatformID.Win32NT)
            {
                // Any platform ID other than Win32NT throws before a query is made; GetSOARecords
                // has the same check, while the other lookups do not.
                throw new System.NotSupportedException();
            }
            IntPtr queryResults = System.IntPtr.Zero;
            IntPtr node = System.IntPtr.Zero;
            MXRecord recMXRecord;
            MXRecordDetails mxvalue = new MXRecordDetails();
            
            //List of MXRecordDetails
            System.Collections.ArrayList mxRecord = new System.Collections.ArrayList();

            try
            {
                int status = DnsQuery(ref domain, QueryTypes.DNS_TYPE_MX, QueryOptions.DNS_QUERY_BYPASS_CACHE, 0, ref queryResults, 0);
                if (status != 0)
                {
                    // On failure the placeholder carries the status and is returned alone.
                    if (status == 9003)
                    {
                        // Status 9003 sets error to an empty string, and any other status sets it
                        // to its decimal text; either replaces the default "0", while the
                        // exception field stays "0".
                        mxvalue.setError("");
                    }
                    else
                    {
                        mxvalue.setError(status + "");
                    }
                    mxRecord.Add(mxvalue);
                    return (MXRecordDetails[])mxRecord.ToArray(typeof(MXRecordDetails));
                }
                node = queryResults;
                while (!node.Equals(System.IntPtr.Zero))
                {
                    // MXRecord reads the header, the exchange name pointer, the 16-bit preference
                    // and a padding field.
                    recMXRecord = (MXRecord)Marshal.PtrToStructure(node, typeof(MXRecord));
                    MXRecordDetails mrd = new MXRecordDetails();
                    // A failure while reading one node is swallowed, and only that node is lost.
                    try
                    {
                        // Nodes of any other type in the answer list are skipped.
                        if (recMXRecord.wType == (int)QueryTypes.DNS_TYPE_MX)
                        {
                            // pNameExchange
                            String nameExchangeServer = Marshal.PtrToStringAuto(recMXRecord.pNameExchange);
                            // The exchange name is copied before the list is freed.
                            mrd.setNameExchange(nameExchangeServer);
                            // Preference and TTL are stored as decimal text, e.g. "10" and "3600";
                            // under DNS rules, a lower preference marks the preferred exchange.
                            mrd.setPreferences(recMXRecord.wPreference + "");
                            mrd.setDefaultTtl(recMXRecord.dwTtl + "");
                            mxRecord.Add(mrd);
                        }
                    }
                    catch (System.Exception)
                    {
                    }
                    node = recMXRecord.pNext;
                }
            }
            finally
            {
                DnsRecordListFree(queryResults, DnsFreeRecordList);
            }
            // An answer without MX nodes returns mxvalue with error "0".
            if (mxRecord.Count == 0)
            {
                mxRecord.Add(mxvalue);
            }
            return (MXRecordDetails[])mxRecord.ToArray(typeof(MXRecordDetails));
        }

        // return soa details for a given domain
        public static SOARecordDetails GetSOARecords(string domain)
        {
            // is win2k?
            if (System.Environment.OSVersion.Platform != System.PlatformID.Win32NT)
            {
                throw new System.NotSupportedException();
            }
            IntPtr queryResults = System.IntPtr.Zero;
            IntPtr node = System.IntPtr.Zero;
            SOARecord recSOARecord;
            // soavalue is the only result object; it is returned on every path, filled or not.
            SOARecordDetails soavalue = new SOARecordDetails();
            try
            {  
                int status = DnsQuery(ref domain, QueryTypes.DNS_TYPE_SOA, QueryOptions.DNS_QUERY_BYPASS_CACHE, 0, ref queryResults, 0);
                if (status != 0)
                {
                    // Status 9003 gets the missing-record message; any other status goes into the
                    // exception field as decimal text.
                    if (status == 9003)
                    {
                        soavalue.setError("DNS record does not exist");
                    }
                    else
                    {
                        soavalue.setException(status + "");
                    }
                    // Returned at once with SerialNo, Refresh, Expire, DefaultTTL and Retry still
                    // null.
                    return soavalue;
                }
                node = queryResults;
                while (!node.Equals(System.IntPtr.Zero))
                {
                    recSOARecord = (SOARecord) Marshal.PtrToStructure(node, typeof(SOARecord));
                    // Each SOA node writes into the same object, so if there are several SOA
                    // nodes, the last one's values are returned.
                    if (recSOARecord.wType == (int)QueryTypes.DNS_TYPE_SOA)
                    {                         
                        try
                        {
                            // PtrToStringAuto gives null for a zero pointer; the ?? keeps the
                            // field an empty string instead.
                            soavalue.setPrimaryNameServer(Marshal.PtrToStringAuto(recSOARecord.pNamePrimaryServer) ?? "");
                            
                            // The SOA administrator name is stored in the MailServer field.
                            soavalue.setMailServer(Marshal.PtrToStringAuto(recSOARecord.pNameAdministrator) ?? "");
                            
                            // dwSerialNo is a signed int, so a serial above int.MaxValue prints
                            // negative: 3000000000 is stored as "-1294967296".
                            soavalue.setSerialNo(recSOARecord.dwSerialNo + "");
                            
                            // The refresh, expire, default TTL and retry timers are stored as
                            // decimal seconds text.
                            soavalue.setRefresh(recSOARecord.dwRefresh + "");
                           
                            soavalue.setExpire(recSOARecord.dwExpire + "");
                            
                            soavalue.setDefaultTTL(recSOARecord.dwDefaultTtl + "");

                            soavalue.setRetry(recSOARecord.dwRetry + "");
                        }
                        catch (System.Exception)
                        {
                            
                        }
                    }

                    node = recSOARecord.pNext;
                }
            }
            finally
            {
                DnsRecordListFree(queryResults, DnsFreeRecordList);
            }

            // With no SOA node in the answer, soavalue comes back with only its defaults, its
            // numeric fields null.
            return soavalue;
        }


        /// <summary>
        /// Values are DNS record type numbers; each query passes one as its query type, and the
        /// loops compare node wType against the same value.
        /// </summary>
        private enum QueryTypes : int
        {
            DNS_TYPE_A = 1,
            DNS_TYPE_NS = 2,
            DNS_TYPE_CNAME = 5,
            DNS_TYPE_SOA = 6,
            DNS_TYPE_PTR = 12,
            DNS_TYPE_HINFO = 13,
            DNS_TYPE_MX = 15,
            DNS_TYPE_TXT = 16,
            DNS_TYPE_AAAA = 28
        }

        /// <summary>
        /// Every record struct starts with the same header, pNext through dwReserved, followed by
        /// its type's data; fields are marshaled in declaration order, so their order and sizes
        /// must match the native record.
        /// </summary>
        private struct DnsRecord
        {
            public IntPtr pNext;
            public string pName;
            /// <summary>
            /// wType is 16-bit; it is compared against enum values cast to int.
            /// </summary>
            public short wType;
            public short wDataLength;
            public int flags;
            public int dwTtl;
            public int dwReserved;
            /// <summary>
            /// The four address bytes as stored in the answer.
            /// </summary>
            public uint IpAddress;
        }

        private struct TXTRecord
        {
            public IntPtr pNext;
            public string pName;
            public short wType;
            public short wDataLength;
            public int flags;
            public int dwTtl;
            public int dwReserved;
            public int dwStringCount;
            public IntPtr pStringArray;
        }

        /// <summary>
        /// Used for NS answers; pNameHost is the single name pointer after the header.
        /// </summary>
        private struct DnsPtr
        {
            public IntPtr pNext;
            public string pName;
            public short wType;
            public short wDataLength;
            public int flags;
            public int dwTtl;
            public int dwReserved;
            public IntPtr pNameHost;
        }

        // MX Record structure
        private struct MXRecord
        {
            public IntPtr pNext;
            public string pName;
            public short wType;
            public short wDataLength;
            public int flags;
            public int dwTtl;
            public int dwReserved;
            public IntPtr pNameExchange;
            public short wPreference;
            /// <summary>
            /// Pad keeps the struct's size in step with the native record after the 16-bit
            /// preference.
            /// </summary>
            public short Pad;
        }

        // SOA Record
        private struct SOARecord
        {
            public IntPtr pNext;
            public string pName;
            public short wType;
            public short wDataLength;
            public int flags;
            public int dwTtl;
            public int dwReserved;
            public IntPtr pNamePrimaryServer;
            public IntPtr pNameAdministrator;
            public int dwSerialNo;
            public int dwRefresh;
            public int dwRetry;
            public int dwExpire;
            public int dwDefaultTtl;
        } // SOA Record


        // Not in use NS record
        private struct NSRecord
        {
            public IntPtr pNext;
            public string pName;
            public short wType;
            public short wDataLength;
            public int flags;
            public int dwTtl;
            public int dwReserved;
        }

        /// <summary>
        /// Bit flags that may be combined; only DNS_QUERY_BYPASS_CACHE is passed, so no lookup uses
        /// cached answers.
        /// </summary>
        private enum QueryOptions : int
        {
            DNS_QUERY_ACCEPT_TRUNCATED_RESPONSE = 1,
            DNS_QUERY_BYPASS_CACHE = 8,
            DNS_QUERY_DONT_RESET_TTL_VALUES = 1048576,
            DNS_QUERY_NO_HOSTS_FILE = 64,
            DNS_QUERY_NO_LOCAL_NAME = 32,
            DNS_QUERY_NO_NETBT = 128,
            DNS_QUERY_NO_RECURSION = 4,
            DNS_QUERY_NO_WIRE_QUERY = 16,
            DNS_QUERY_RESERVED = -16777216,
            DNS_QUERY_RETURN_MESSAGE = 512,
            DNS_QUERY_STANDARD = 0,
            DNS_QUERY_TREAT_AS_FQDN = 4096,
            DNS_QUERY_USE_TCP_ONLY = 2,
            DNS_QUERY_WIRE_ONLY = 256,
        }
        // Free type 1 frees every record of the list and the strings it points to; 0 frees only
        // one flat block.
        private const int DnsFreeRecordList = 1;
        [DllImport("dnsapi", EntryPoint = "DnsRecordListFree", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern void DnsRecordListFree(IntPtr pRecordList, int FreeType);
    }
}
