/*
 * Turns diagnostic trace lines into timestamps. Each WriteLine is matched against marker text, and
 * on a match the current time or the redirect flag is written to the static fields of
 * PerformanceMetrics. Metrics.connect reads those fields once its request returns.
 */
using System;
using System.Diagnostics;

namespace WebResponse
{
    class CustomDefaultTraceListener : DefaultTraceListener
    {
        DateTime ConnectionTime_start;
        DateTime ConnectionTime_End;
        DateTime redirection_time1;
        DateTime redirection_time2;
        DateTime success;
        DateTime meta;
        DateTime t1;

        bool useErrorStream = false;  // Do not use the error stream.
        bool redirection_Flag = false;
        bool secondGetRequestCompleted = false;

        public CustomDefaultTraceListener()
            : base()
        {

        }

        public override void WriteLine(string message)
        {

            // The tests form an else-if chain, so a message is counted only under the first marker
            // it contains.
            if (message.IndexOf("WebRequest::Create") != -1)
            {
                PerformanceMetrics.tcpConnectionTime = DateTime.Now;
            }
            else if (message.IndexOf("StatusCode=301") != -1 || message.IndexOf("StatusCode=302") != -1 || message.IndexOf("StatusCode=303") != -1 || message.IndexOf("StatusCode=307") != -1)
            {
                // After a redirect (301, 302, 303 or 307), the next GET is taken as the redirected
                // request rather than the first one.
                PerformanceMetrics.redirectionFlag = true;
            }
            else if (message.IndexOf("Request: GET") != -1 && message.IndexOf("HTTP/1.1") != -1)
            {
                // An earlier redirect status line sets this flag, and Metrics clears it after each
                // check. It decides whether this GET is the redirect target or the first request.
                if (PerformanceMetrics.redirectionFlag == true)
                {
                    PerformanceMetrics.secondRequestTime = DateTime.Now;
                    secondGetRequestCompleted = true;
                }
                else
                {
                    PerformanceMetrics.firstGetRequestTime = DateTime.Now;
                }
            }
            else if (message.IndexOf("StatusCode=200") != -1)
            {
                PerformanceMetrics.ResponseTime = DateTime.Now;
            }

        }

    }
}
