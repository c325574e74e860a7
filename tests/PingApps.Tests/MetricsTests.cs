/*
 * Tests Metrics against LocalHttpServer instances. Connect subscribes to connectDetails and
 * printException, calls connect, and returns only what the events delivered before connect
 * returned. The cases cover a 200 answer, an error status, a refused port, a success other than
 * 200, and redirection and response times taken from trace lines written into
 * CustomDefaultTraceListener. A last test checks the seven-slot value and time windows of
 * ConnectionParameters.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using WebResponse;
using Xunit;

namespace PingApps.Tests
{
    public class MetricsTests
    {
        static List<object> Connect(string url, out List<string> errors)
        {
            List<object> results = new List<object>();
            List<string> messages = new List<string>();
            Metrics metrics = new Metrics(url);
            // The handlers add to local lists, so anything raised after connect returns is missing
            // from the result.
            metrics.connectDetails += values => results.Add(values);
            metrics.printException += message => messages.Add(message);
            metrics.connect();
            errors = messages;
            return results;
        }

        [Fact]
        public void ASiteThatAnswers200ReportsItsTimings()
        {
            using (LocalHttpServer server = new LocalHttpServer(context => LocalHttpServer.Answer(context, 200)))
            {
                List<string> errors;
                List<object> results = Connect(server.Url, out errors);
                Assert.Empty(errors);
                ConnectionParameters values = (ConnectionParameters)Assert.Single(results);
                // A 200 answer gives status 1 and no error message.
                Assert.Equal(1, values.getStatus());
            }
        }

        [Fact]
        public void AnErrorStatusOrARefusedConnectionReachesPrintException()
        {
            List<string> errors;
            using (LocalHttpServer server = new LocalHttpServer(context => LocalHttpServer.Answer(context, 404)))
            {
                Assert.Empty(Connect(server.Url, out errors));
                // A 404 produces no connection details, only one message naming the requested URL.
                Assert.Contains(server.Url, Assert.Single(errors));
            }
            // FreePort returns a port with no listener, so this connection is refused.
            string closed = "http://127.0.0.1:" + LocalHttpServer.FreePort() + "/";
            Assert.Empty(Connect(closed, out errors));
            Assert.Contains(closed, Assert.Single(errors));

            // Another success status is reported as no response, and its connection is freed for
            // the next request.
            using (LocalHttpServer server = new LocalHttpServer(context => LocalHttpServer.Answer(context, 202)))
            {
                // Three rounds in a row show that each 202 request still completes after the one
                // before it.
                for (int i = 0; i < 3; i++)
                {
                    Assert.Equal(0, ((ConnectionParameters)Assert.Single(Connect(server.Url, out errors))).getStatus());
                    Assert.StartsWith("Not receive response", Assert.Single(errors));
                }
            }
        }

        [Theory]
        [InlineData(301)]
        [InlineData(302)]
        [InlineData(303)]
        [InlineData(307)]
        public void TheTraceLinesGiveTheRedirectionAndResponseTimes(int redirectStatus)
        {
            // The listener type is found by name, and the true argument lets its non-public
            // constructor be used.
            TraceListener listener = (TraceListener)Activator.CreateInstance(typeof(Metrics).Assembly.GetType("WebResponse.CustomDefaultTraceListener"), true);
            bool redirect = true;
            using (LocalHttpServer server = new LocalHttpServer(context =>
            {
                // The handler writes the trace lines itself, spaced by sleeps, so the measured
                // gaps are known.
                listener.WriteLine("[12] Request: GET / HTTP/1.1");
                if (redirect)
                {
                    // 400 ms pass between the first GET and the redirect status line, then 200 ms
                    // until the final 200. That gives a redirection time near 400 and a response
                    // time near 200, checked against the ranges 390 to 590 and 190 to 390.
                    Thread.Sleep(400);
                    listener.WriteLine("[12] Received status line: Version=1.1, StatusCode=" + redirectStatus + ", StatusDescription=Moved.");
                    // A line with a GET and a 200 only counts as the request.
                    listener.WriteLine("[12] Request: GET /moved HTTP/1.1 StatusCode=200");
                }
                Thread.Sleep(200);
                listener.WriteLine("[12] Received status line: Version=1.1, StatusCode=200, StatusDescription=OK.");
                LocalHttpServer.Answer(context, 200);
            }))
            {
                List<string> errors;
                // Marks the creation of the request for this URL in the trace before connect runs.
                listener.WriteLine("WebRequest::Create(" + server.Url + ")");
                ConnectionParameters values = (ConnectionParameters)Connect(server.Url, out errors)[0];
                Assert.InRange(values.getRedirectionTime(), 390, 590);
                Assert.InRange(values.getResponseTime(), 190, 390);
                Assert.True(values.getTcpConnectionTime() >= 0);

                // The flag is cleared after each request, so the next one counts from its first GET.
                redirect = false;
                values = (ConnectionParameters)Connect(server.Url, out errors)[0];
                // Without a redirect status line the redirection time is 0, while the response
                // time is still measured.
                Assert.Equal(0, values.getRedirectionTime());
                Assert.InRange(values.getResponseTime(), 190, 390);
            }
        }

        [Fact]
        public void TheTimeAndValueWindowsHoldTheLastSeven()
        {
            ConnectionParameters parameters = new ConnectionParameters();
            double[] values = new double[0];
            DateTime[] times = new DateTime[0];
            // Starting from empty arrays, each call adds one entry until the window holds seven.
            for (int i = 1; i <= 7; i++)
            {
                values = parameters.shiftResponseArray(values, i);
                times = parameters.shiftTimeArray(times, new DateTime(2026, 1, 1).AddSeconds(i));
            }
            Assert.Equal(new double[] { 1, 2, 3, 4, 5, 6, 7 }, values);
            // A full window is shifted in place: adding 8 to 1..7 drops the 1 and returns the same
            // array holding 2..8.
            double[] shifted = parameters.shiftResponseArray(values, 8);
            Assert.Same(values, shifted);
            Assert.Equal(new double[] { 2, 3, 4, 5, 6, 7, 8 }, shifted);
            // Times follow the same rule: the oldest drops out and the new one goes last, so the
            // length stays 7.
            DateTime[] shiftedTimes = parameters.shiftTimeArray(times, new DateTime(2026, 1, 2));
            Assert.Equal(7, shiftedTimes.Length);
            Assert.Equal(new DateTime(2026, 1, 1).AddSeconds(2), shiftedTimes[0]);
            Assert.Equal(new DateTime(2026, 1, 2), shiftedTimes[6]);
        }
    }
}
