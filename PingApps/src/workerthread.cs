/*
 * Sends a single ICMP echo to one host and reports the outcome. A caller sets the host, grid index
 * and given name, subscribes to sndResult, and runs sendPing on its own thread. sendPing sends a
 * 32-byte request with a one-second timeout, fills a Hashtable under fixed keys and raises
 * sndResult on that same thread. The static pingInstance is shared by every worker and advances on
 * each successful reply from any host, giving replies a common, increasing x value.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Net;
using System.Threading;
using System.Diagnostics;
using System.Net.NetworkInformation;

namespace PingApps
{
    using Ping = System.Net.NetworkInformation.Ping;
    class workerthread
    {
        private MainForm Frm1;
        ArrayList roundTripTimeList;
        ArrayList ttlTimeList;
        /// <summary>
        /// Stays -1 until a reply or failure status arrives; after that it holds the sent payload
        /// size, 32.
        /// </summary>
        int bufferSize = -1;
        int pingCount; int badCount = 0;
        /// <summary>
        /// Filled once per sendPing. Hashtable.Add throws on a duplicate key, so each instance can
        /// publish only once.
        /// </summary>
        Hashtable results = new Hashtable();
        public string hostName;
        public string dnsName;
        public string hostIpAddress;
        public string ipAddress;
        public int gridIndex;        
        public string givenUserName;
        public string successHostName;
        public string failureHostName;
        public string droppedHostName;
        private static Thread pingStart;
        /// <summary>
        /// Shared by all workers: read as the label of a successful reply, then incremented.
        /// </summary>
        private static int pingInstance = 0;
        public static int hostcount = 0;

        public delegate void SendResult(Hashtable tbl);
        /// <summary>
        /// Must have a subscriber before sendPing runs, since it is invoked without a null check.
        /// </summary>
        public event SendResult sndResult;
        public delegate void updateStatusBar(string status);
        public event updateStatusBar SendStatus;

        public void setIndex(int index)
        {
            gridIndex = index;
        }

        public void setgivenUserName(string s)
        {
            givenUserName = s;
        }

        public void setHostName(string h)
        {
            hostName = h;
        }



        public void setIpAddress(string ip)
        {
            hostIpAddress = ip;
        }



        public void sendPing()
        {
            

            // A reply slower than 1000 ms comes back with a non-success status and takes the
            // failure branch.
            int timeOutMs = 1000;
            int msgSize = 32;

            byte[] sendData = new byte[msgSize];

            int successCount = 0;
            int failureCount = 0;
            int ttlSum = 0;
            Ping pingSender = new Ping();

            // With null options, the request uses the default TTL and fragmentation settings.
            PingOptions options = null;
            double roundTripTime = -1;
            // Both stay -1 on failure; the receiver skips charting when labels is negative.
            double label = -1;
            PingReply reply = null;
           
                try
                {
                    
                    // Blocks this thread until the reply arrives or the timeout expires.
                    reply = pingSender.Send(this.hostName, timeOutMs, sendData, options);
                    // The lists are created only after Send returns, so when Send throws both stay
                    // null and are published as null.
                    roundTripTimeList = new ArrayList();
                    ttlTimeList = new ArrayList();

                    if (reply == null)
                    {
                        Debug.WriteLine("rep value :" + reply);
                        return;
                    }
                    if (reply.Status == IPStatus.Success)
                    {

                        // Only a success sets dnsName, and it sets it to the host text itself;
                        // after a failure it stays null.
                        this.dnsName = this.hostName;
                        this.successHostName = this.hostName;
                        successCount++;
                        // Read before the increment: if pingInstance is 7, this reply is labelled
                        // 7 and the next success gets 8.
                        label = pingInstance;

                        roundTripTime = reply.RoundtripTime;
                        roundTripTimeList.Add((reply.RoundtripTime).ToString());

                        // A reply without options, such as an IPv6 one, carries no TTL.
                        if (reply.Options != null)
                        {
                            ttlSum += reply.Options.Ttl;
                            ttlTimeList.Add((reply.Options.Ttl).ToString());
                        }

                        if (ipAddress == null)
                        {
                            this.ipAddress = reply.Address.ToString();

                        }
                        if (bufferSize == -1)
                        {
                            bufferSize = msgSize;
                        }

                        pingInstance++;
                    }
                    else
                    {
                        failureCount++;
                        // A failure records "0" for time and TTL, so neither list is empty in this
                        // branch.
                        roundTripTimeList.Add("0");
                        ttlTimeList.Add("0");
                        if (this.ipAddress == null)
                        {
                            // With no reply address, the host text is used as the address.
                            this.ipAddress = this.hostName;
                        }// if
                        if (bufferSize == -1)
                        {
                            bufferSize = msgSize;
                        }// if
                    }// else

                }
                catch (Exception ex)
                {
                    // After an exception the worker waits one second. After more than three
                    // failures it returns without publishing; otherwise it goes on and publishes
                    // the ping as a failed one.
                    Thread.Sleep(1000);
                    failureCount++;
                    badCount++;
                    if (badCount > 3) return;

                }
                finally
                {
                    // Runs on every path out of the try, including the early returns.
                    pingSender.Dispose();
                }
            

            results.Add("RoundTripTime", roundTripTimeList);

            results.Add("TTL", ttlTimeList);
            results.Add("hostName", this.hostName);
            results.Add("givenUserName", this.givenUserName);

            results.Add("ipAddress", this.ipAddress);
            results.Add("successCount", successCount.ToString());
            results.Add("failureCount", failureCount.ToString());
            results.Add("bufferSize", bufferSize.ToString());
            // The TTL of this single reply, or 0 when no TTL came back.
            results.Add("ttlAverage", ttlSum.ToString());
            results.Add("dnsName", this.dnsName);
            results.Add("hostdata", roundTripTime);
            // Boxed as a double, the type pingResultHandler unboxes it to.
            results.Add("labels", label);
            results.Add("gridIndex", this.gridIndex);
            // Raised on the ping thread, so receivers must move to the UI thread themselves.
            sndResult.Invoke(results);
        }
    }



    // class workerthread
}
