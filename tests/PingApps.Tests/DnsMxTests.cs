/*
 * Runs DnsMx lookups against the zones served by the LocalDnsServer fixture, which xUnit builds
 * once before the class's first test and disposes after its last. A, NS and TXT answers are
 * checked field by field, with the TTL and error fields compared as strings. Lookups of absent
 * names or record types are checked for one placeholder record whose error or exception field
 * carries the failure. MX and SOA lookups are expected to throw NotSupportedException here.
 */
using System;
using Ping.DnsUtils;
using Xunit;

namespace PingApps.Tests
{
    public class DnsMxTests : IClassFixture<LocalDnsServer>
    {
        [Fact]
        public void RecordsOfTheLocalZoneComeBackThroughDnsApi()
        {
            ARecord[] a = DnsMx.GetARecords("www.pingapps.test");
            Assert.Single(a);
            Assert.Equal("127.0.0.1", a[0].getAddress());
            Assert.Equal("localhost", a[0].getAHostName());
            // The TTL comes back as text and matches the 3600 given in the zone data.
            Assert.Equal("3600", a[0].getTTL());

            NameServerRecord[] ns = DnsMx.GetNameServerRecords("pingapps.test");
            Assert.Single(ns);
            Assert.Equal("localhost", ns[0].getHostName());
            Assert.Equal("127.0.0.1", ns[0].getIpAddress());

            TXTRecordDetails[] txt = DnsMx.GetTXTRecords("pingapps.test");
            Assert.Single(txt);
            Assert.Equal("v=spf1 -all", txt[0].getTextValue());
            // A successful lookup reports its error field as the string 0.
            Assert.Equal("0", txt[0].getError());

            // An alias answers with its CNAME ahead of the address, a name server with its
            // address record beside it.
            Assert.Equal("127.0.0.1", Assert.Single(DnsMx.GetARecords("alias.localhost")).getAddress());
            ns = DnsMx.GetNameServerRecords("localhost");
            Assert.Equal("localhost", Assert.Single(ns).getHostName());
            Assert.Equal("127.0.0.1", ns[0].getIpAddress());
        }

        [Fact]
        public void MissingNamesAndRecordsGiveThePlaceholder()
        {
            ARecord[] a = DnsMx.GetARecords("nothere.pingapps.test");
            Assert.Single(a);
            Assert.Equal("DNS record does not exist", a[0].getError());
            Assert.Equal("", a[0].getAddress());

            // NS reads 9501 as a missing record; a name that does not exist is another failure.
            NameServerRecord[] ns = DnsMx.GetNameServerRecords("nothere.pingapps.test");
            Assert.Equal("win32 exception", ns[0].getException());
            Assert.Equal("", ns[0].getHostName());

            // For TXT, a name that exists without TXT data gets the placeholder message and keeps
            // the queried host name.
            TXTRecordDetails[] txt = DnsMx.GetTXTRecords("www.pingapps.test");
            Assert.Equal("DNS record does not exist", txt[0].getError());
            Assert.Equal("www.pingapps.test", txt[0].getHostName());
            // A TXT lookup of a name missing from the zone instead reports the code 9003 in the
            // exception field.
            Assert.Equal("9003", DnsMx.GetTXTRecords("nothere.pingapps.test")[0].getException());
        }

        [Fact]
        public void MxAndSoaRefuseEveryPlatformButWindows()
        {
            // Each call is expected to throw before any record is returned.
            Assert.Throws<NotSupportedException>(() => DnsMx.GetMXRecords("pingapps.test"));
            Assert.Throws<NotSupportedException>(() => DnsMx.GetSOARecords("pingapps.test"));
        }
    }
}
