/*
 * Static timestamps and a redirect flag that CustomDefaultTraceListener writes and Metrics.connect
 * reads and resets.
 */
using System;

namespace WebResponse
{
    class PerformanceMetrics
    {
        public static DateTime tcpConnectionTime;
        public static DateTime firstGetRequestTime;
        public static DateTime firstResponseTime;
        public static DateTime secondRequestTime;
        public static DateTime ResponseTime;
        public static bool redirectionFlag = false;

    }
}
