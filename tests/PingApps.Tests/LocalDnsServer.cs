using System;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Threading;

namespace PingApps.Tests
{
    /// <summary>
    /// Unbound on 127.0.0.1 serving the zone pingapps.test, and the zone localhost with an alias and
    /// the name server's address record, and the dnsapi stand-in pointed at it. Its names resolve
    /// through /etc/hosts where DnsMx looks a name or address up itself.
    /// </summary>
    public class LocalDnsServer : IDisposable
    {
        /// <summary>
        /// The same port goes into the unbound configuration, the environment variable and the
        /// readiness probe.
        /// </summary>
        public const int Port = 5391;
        readonly Process unbound;

        public LocalDnsServer()
        {
            string folder = Path.Combine(Path.GetTempPath(), "pingapps-dns-" + Process.GetCurrentProcess().Id);
            Directory.CreateDirectory(folder);
            string config = Path.Combine(folder, "unbound.conf");
            string zone = Path.Combine(folder, "localhost.zone");
            // alias.localhost is a CNAME to localhost, so an alias lookup returns the CNAME
            // followed by the address record.
            File.WriteAllText(zone, string.Join("\n",
                "localhost. 3600 IN SOA localhost. admin.localhost. 1 7200 3600 1209600 300",
                "localhost. 3600 IN NS localhost.",
                "localhost. 3600 IN A 127.0.0.1",
                "alias.localhost. 3600 IN CNAME localhost.",
                ""));
            // pingapps.test is a static local zone, so names and types it does not list get
            // negative answers. nodefault on localhost drops the built-in localhost data so the
            // auth-zone file can answer for it.
            File.WriteAllText(config, string.Join("\n",
                "server:",
                "  interface: 127.0.0.1",
                "  port: " + Port,
                "  do-ip6: no",
                "  username: \"\"",
                "  chroot: \"\"",
                "  directory: \"" + folder + "\"",
                "  pidfile: \"\"",
                "  use-syslog: no",
                "  module-config: \"iterator\"",
                "  access-control: 127.0.0.0/8 allow",
                "  local-zone: \"pingapps.test.\" static",
                "  local-data: \"pingapps.test. 3600 IN SOA localhost. admin.pingapps.test. 2024010101 7200 3600 1209600 300\"",
                "  local-data: \"pingapps.test. 3600 IN NS localhost.\"",
                "  local-data: \"pingapps.test. 3600 IN MX 10 mail.pingapps.test.\"",
                "  local-data: 'pingapps.test. 3600 IN TXT \"v=spf1 -all\"'",
                "  local-data: \"www.pingapps.test. 3600 IN A 127.0.0.1\"",
                "  local-zone: \"localhost.\" nodefault",
                "auth-zone:",
                "  name: \"localhost.\"",
                "  zonefile: \"" + zone + "\"",
                "remote-control:",
                "  control-enable: no",
                ""));
            // -d keeps unbound in the foreground, so the Process handle is the server itself and
            // Kill stops it.
            unbound = Process.Start(new ProcessStartInfo("/usr/sbin/unbound", "-d -c " + config) { UseShellExecute = false });
            // This is an environment variable of the whole test process, so it applies to all
            // later lookups in the run.
            Environment.SetEnvironmentVariable("PINGAPPS_DNS_SERVER", "127.0.0.1:" + Port);
            for (int i = 0; i < 100; i++)
            {
                try
                {
                    // A successful connect means unbound is accepting TCP, and the client is
                    // closed at once.
                    using (new TcpClient("127.0.0.1", Port))
                        return;
                }
                catch (SocketException)
                {
                    Thread.Sleep(100);
                }
            }
            // Reached after 100 refused attempts, about ten seconds of waiting.
            throw new Exception("unbound did not start");
        }

        public void Dispose()
        {
            unbound.Kill();
            // WaitForExit blocks until the killed process has ended.
            unbound.WaitForExit();
        }
    }
}
