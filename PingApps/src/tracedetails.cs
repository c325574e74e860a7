using System;
using System.Collections;
using System.Net;
using System.Net.NetworkInformation;
using System.Data;
using System.Diagnostics;

namespace PingApps
{
    using Ping = System.Net.NetworkInformation.Ping;
    class tracedetails
    {
        public string hostName;
        
        // Delegates used to hand results back to the caller.
        public delegate void TraceDetails(ArrayList traceArrayList);
        public delegate void PingResponse(Object[] reachable);
        public delegate void PingReachable(string[] hostnames);
        public delegate void UpdateStatus( string message );

        //declare event of delegate TraceDetails
        public event TraceDetails traceDs;
        public event UpdateStatus statusMsg; 
        // declare event of delegate PingResponse
        public event PingResponse PResponse;
        public event PingReachable reachableResponse;

        //set Host Name method
        public void setHostName(string h)
        {
            hostName = h; 
        }

        int maxGraphValue = 0;
        ArrayList traceArrayList = new ArrayList();

        public void isDestinationReachable(ArrayList hostnames)
        {
            int timeout = 1000;
            int bufferSize = 32;
            byte[] buffer = new byte[bufferSize];

            Ping ping = new Ping();

            int hostCount = hostnames.Count;
            // One slot per input host in the same order, so the caller can match results by
            // position; null marks a host whose ping threw or gave no reply.
            string[] reachableHostName = new string[hostCount];//array for storing response from ping.
            int index = 0;

            foreach (string hostname in hostnames)
            {  
                try
                {
                    // A host that does not answer within the timeout gets its address from DNS
                    // below.
                    PingReply reply = ping.Send(hostname, timeout, buffer, null);
                    /**
                     * CHECK IF REPLY IS NOT NULL.
                     * ON SUCCESS USE THE REPLY ADDRESS, OTHERWISE RESOLVE THE HOSTNAME.
                     * */
                    if (reply != null)
                    {
                        // Only an address as typed is shown as typed; a name such as "8ball.net"
                        // shows the address that answered.
                        IPAddress typedAddress;
                        bool isIpAddress = IPAddress.TryParse(hostname, out typedAddress);

                        if (reply.Status == IPStatus.Success)
                        {
                            if (!isIpAddress)
                            {
                                reachableHostName[index] = reply.Address.ToString();
                            }
                            else
                            {
                                reachableHostName[index] = hostname;
                            }
                        }
                        else
                        {
                            if (isIpAddress)
                            {
                                reachableHostName[index] = hostname;
                            }
                            else
                            {
                                try
                                {
                                    // Takes the first address DNS returns; if lookup fails or
                                    // returns none, the typed name is shown unchanged.
                                    reachableHostName[index] = Dns.GetHostAddresses(hostname)[0].ToString();
                                }
                                catch (Exception)
                                {
                                    reachableHostName[index] = hostname;
                                }
                            }
                        }
                    }
                    else
                    {
                        reachableHostName[index] = null;
                    }
                }
                catch (Exception)
                {
                    Debug.WriteLine("coming to catch");
                    reachableHostName[index] = null;
                }
                Debug.WriteLine("reply value is  " + reachableHostName[index]);
                index++;
            }

            ping.Dispose();
            //call the method defined in the Form
            reachableResponse.Invoke(reachableHostName);


        }

        /**
         * RETURNS TRUE WHEN THE VALUE STARTS WITH A DIGIT.
         * */
        public bool IsNumeric(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return false;
            }
            int digit;
            // Converts only the first character; true means it is a digit 0-9.
            return int.TryParse(Convert.ToString(value[0]), out digit);
        }

        /**
         * METHOD WHICH WILL TAKE A HOSTNAME AND SEND A PING REQUEST ON A HOSTNAME.
         * */
        public void simplePing(string hostName) 
        {
            int bufferSize = 32;
            byte[] buffer = new byte[bufferSize];
            bool isHostReachable = false;
            Object[] parameters = new Object[2];
            parameters[0] = hostName;
            //set 5 second timeout on ping (5000 milliseconds)
            int timeout = 5000;
            Ping ping = new Ping();
            try
            {
                PingReply pingReply = ping.Send(hostName, timeout, buffer, null);
                /**CHECK A NULL.
                 *IF SUCCESS CALL PRESPONSE DELEGATE AND DO THE NECESSARY THINGS
                 */
                if (pingReply != null)
                {
                    if (pingReply.Status == IPStatus.Success)
                    {
                        //host replied => it's reachable
                        isHostReachable = true;

                        parameters[1] = isHostReachable;
                        // Every path raises PResponse exactly once with {hostName, reachable};
                        // parameters[1] stays false unless the status is Success.
                        PResponse.Invoke(parameters);
                    }
                    else
                    {
                        //host didn't reply
                        parameters[1] = isHostReachable;
                        PResponse.Invoke(parameters);
                    }
                }
                else
                {
                    parameters[1] = isHostReachable;
                    PResponse.Invoke(parameters);
                }
            }
            catch (Exception)
            {
                parameters[1] = isHostReachable;
                PResponse.Invoke(parameters);
            }
            ping.Dispose();
        }
        /**
         * METHOD TO STORE TRACE(tracert) IN ITSELF HASHTABLE AND THEN ADD IT INTO ARRAYLIST
         * 
         * STORE IP,RTL(ROUND TRIP TIME) FOR AT MAX 30 HOPS( default maximum for windows os)
         * */
        public void storeTraceValue()
        {
            Ping ping = new Ping();
            PingOptions pingOptions = new PingOptions();
            Stopwatch stopWatch = new Stopwatch();

            byte[] buffer = new byte[32];
            
            // Start TTL at 1 and increase it by one for each hop
            // until the recipient address has been reached.
            pingOptions.DontFragment = true;
            pingOptions.Ttl = 1;

            int HopLimit = 30;          // maximum of 30 hops

            int pingReplyTime = 0;
            string[] ttlValues = new string[HopLimit];

            int maxVal = 0;             //max round trip latency node for each hostname

            string hopAddress = null;
            string rtl = null;

            // Reset per trace so the chart scale from a previous host does not carry over.
            maxGraphValue = 0;
            /**
             * CHECK IF THE ARRAY LIST CONTAINS ANYTHING.IF YES CLEAR THAT ARRAYLIST.
             * TYPICALLY DONE TO CLEAR DATA BEFOR USER TYP IN NEW HOSTNAME TO REQUEST.
             * */
            if (traceArrayList.Count > 0)
            {
                // The same list instance is handed to traceDs, so clearing it also empties what a
                // previous handler still holds.
                traceArrayList.Clear();
            }
            try
            {
                // The loop counter runs from 0 while pingOptions.Ttl starts at 1, so entry n in
                // the list is hop n+1.
                for (int ttl = 0; ttl < HopLimit; ttl++)
                {
                    Hashtable dataInfo = new Hashtable();
                    stopWatch.Reset();  
                    stopWatch.Start();

                    // Each send uses the current Ttl, so a router that drops the packet answers
                    // from its own address and becomes this hop's entry.
                    PingReply reply = ping.Send(hostName, 5000, buffer, pingOptions);
                    // A hop that never answers has no address and adds no "ipAddress" or "rtl"
                    // keys, but its entry is still added with the previous hop's time.
                    if (reply.Address != null)
                    {
                        hopAddress = reply.Address.ToString();
                        //get the round trip time for a specific hop node
                        rtl = stopWatch.ElapsedMilliseconds.ToString();
                        if (hopAddress != null)
                        {
                            dataInfo.Add("ipAddress", hopAddress);
                        }
                        else
                        {
                            hopAddress = "null";
                            dataInfo.Add("ipAddress", hopAddress);//Ip address
                        }
                        dataInfo.Add("rtl", rtl);               // round trip time or latency
                    }
                    // Convert.ToInt16 throws above 32767 ms; the catch below then returns without
                    // raising traceDs.
                    pingReplyTime = Convert.ToInt16(rtl);
                    // Running maximum for the chart scale, e.g. hop times 4, 12, 9 give maxGraph
                    // 4, 12, 12.
                    maxGraphValue = Math.Max(maxVal, pingReplyTime);
                    maxVal = maxGraphValue;
                    dataInfo.Add("maxGraph", maxGraphValue);
                    dataInfo.Add("traceHostName", hostName);
                    traceArrayList.Add(dataInfo);
                    stopWatch.Stop();
                    // Success means the target itself answered, so the trace ends; otherwise it
                    // stops after HopLimit hops.
                    if (reply.Status == IPStatus.Success)
                    {
                        // We've reached the destination! Trace Complete.
                        ttl = HopLimit;
                        break;
                    }
                    else
                    {
                        if (ttl < HopLimit)
                        {
                            ttlValues[ttl] = ttl.ToString();
                        }
                        else
                        {
                            break;
                       
                        }
                    }
                    pingOptions.Ttl++;   // Increase TTL by 1 to discover next node further out
                }
            }
            catch (Exception e)
            {
                // Any failure mid-trace drops the whole result and no event is raised, so the
                // screen gets nothing for this host.
                stopWatch.Stop();
                return;
            }
            finally
            {
                ping.Dispose();
            }
            traceDs.Invoke(traceArrayList);
        }
    }
}
