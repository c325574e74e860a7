/*
 * Checks one URL for each connect call and turns the timestamps gathered by
 * CustomDefaultTraceListener into millisecond durations. The request is sent synchronously, and
 * during GetResponse the listener records times into PerformanceMetrics. After the response
 * returns, those times are subtracted to give the connection, redirection and response times.
 * Results go out through the connectDetails event and failures through printException, so both
 * need subscribers before connect runs.
 */
using System;
using System.Net;
using System.Diagnostics;

namespace WebResponse
{
    public class Metrics
    {




        const int BUFFER_SIZE = 1024;
        /// <summary>
        /// This value is the request Timeout. When it runs out, GetResponse throws and the catch
        /// block reports the message.
        /// </summary>
        const int DefaultTimeout = 5000;   // 5 seconds timeout

        private double DNS_time = 0;
        public bool responseStatus = false;
        public double tcp_connect_time = 0;
        public double redirection_time = 0;
        public double response_time = 0;
        string website;
        bool successfulResponse = false;

        public delegate void ConnectionMetricsDetails(ConnectionParameters values);
        public event ConnectionMetricsDetails connectDetails;
        public delegate void exceptionMessage(string exception);
        public event exceptionMessage printException;
        DateTime finalTime;

        // Construct a web response object for a URL.

        public Metrics(String websitename)
        {


            website = websitename;
            tcp_connect_time = 0;
            redirection_time = 0;
            response_time = 0;

        }

        public void disconnect()
        {
            // This only reports a timeout through printException and does not stop a request that
            // is running.
            printException("Time out exception ................." + website);

        }

        public void connect()
        {

            DateTime start_time = DateTime.Now;

            ConnectionParameters values = new ConnectionParameters();

            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(website);
                request.Timeout = DefaultTimeout;
                HttpWebResponse response = (HttpWebResponse)request.GetResponse();

                Debug.WriteLine("Response ############  " + response.StatusCode);

                if (HttpStatusCode.OK == response.StatusCode)//statuscode==200
                {
                    successfulResponse = true;

                    response.Close();
                    // This is the time from WebRequest.Create to the first GET line. Example:
                    // Create at 0 ms, first GET at 40 ms, second GET at 150 ms and status 200 at
                    // 400 ms give 40, 110 and 250 ms when there is a redirect.
                    this.tcp_connect_time = (PerformanceMetrics.firstGetRequestTime - PerformanceMetrics.tcpConnectionTime).TotalMilliseconds;

                    // A negative difference is not stored, so the parameter keeps its default of
                    // 0.
                    if (tcp_connect_time >= 0)
                    {
                        values.setTcpConnectionTime(this.tcp_connect_time);
                    }

                    values.setStatus(1);

                    if (PerformanceMetrics.redirectionFlag == true)
                    {

                        this.redirection_time = (PerformanceMetrics.secondRequestTime - PerformanceMetrics.firstGetRequestTime).TotalMilliseconds;
                        this.response_time = (PerformanceMetrics.ResponseTime - PerformanceMetrics.secondRequestTime).TotalMilliseconds;

                        if (this.redirection_time >= 0)
                        {
                            values.setRedirectionTime(this.redirection_time);
                        }

                        if (this.response_time >= 0)
                        {
                            values.setResponseTime(this.response_time);
                        }
                    }
                    else
                    {
                        // Without a redirect, the response time runs from the first GET, and both
                        // values are stored without the negative check.
                        this.redirection_time = 0;
                        this.response_time = (PerformanceMetrics.ResponseTime - PerformanceMetrics.firstGetRequestTime).TotalMilliseconds;

                        values.setRedirectionTime(this.redirection_time);
                        values.setResponseTime(this.response_time);
                    }

                    // The shared flag is cleared in every path, so the next check treats its GET
                    // as the first request.
                    PerformanceMetrics.redirectionFlag = false;

                    responseStatus = true;
                }
                else
                {
                    // Any other status is closed as well, so its connection goes back to the pool.
                    response.Close();
                    printException("Not receive response " + website);
                    values.setStatus(0);
                    PerformanceMetrics.redirectionFlag = false;


                }



                // This event is raised only after a response arrives. An exception skips it, and
                // then only printException fires.
                connectDetails(values);



            }
            catch (Exception ex)
            {
                Debug.WriteLine("coming to catch ############  " + ex.Message);
                PerformanceMetrics.redirectionFlag = false;
                printException(ex.Message + " \r " + website);



            }


        }






    }
}
