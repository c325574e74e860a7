/*
 * Runs an HttpListener on a free loopback port. A background thread takes requests one at a time,
 * counts each in Requests, hands it to the handler and closes the response. Answer writes a fixed
 * HTML body with a given status. Dispose closes the listener, so the pending GetContext throws and
 * the thread returns.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace PingApps.Tests
{
    /// <summary>An HTTP server on 127.0.0.1 whose handler answers every request.</summary>
    public class LocalHttpServer : IDisposable
    {
        readonly HttpListener listener = new HttpListener();
        public readonly string Url;
        public int Requests;

        public LocalHttpServer(Action<HttpListenerContext> handler)
        {
            // An HttpListener prefix must end with a slash.
            Url = "http://127.0.0.1:" + FreePort() + "/";
            listener.Prefixes.Add(Url);
            listener.Start();
            new Thread(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext context;
                    try { context = listener.GetContext(); }
                    catch (Exception) { return; }
                    // Incremented atomically because this public counter is changed from the
                    // background thread.
                    Interlocked.Increment(ref Requests);
                    handler(context);
                    // Closing here sends what the handler wrote, so handlers do not close the
                    // response themselves.
                    context.Response.Close();
                }
            }) { IsBackground = true }.Start();
        }

        public static void Answer(HttpListenerContext context, int status)
        {
            context.Response.StatusCode = status;
            byte[] body = Encoding.ASCII.GetBytes("<html>ping</html>");
            context.Response.OutputStream.Write(body, 0, body.Length);
        }

        /// <summary>A port on 127.0.0.1 that nothing listens on.</summary>
        public static int FreePort()
        {
            // Port 0 lets the system pick a free port, and stopping the probe releases it for the
            // caller.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        public void Dispose()
        {
            listener.Close();
        }
    }
}
