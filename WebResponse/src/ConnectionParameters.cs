/*
 * Holds the results of one site check (DNS, TCP connection, redirection and response times plus a
 * status) and keeps short rolling histories. Metrics fills an instance through the setters and
 * passes it to its connectDetails subscribers. Both shift methods follow one rule: a history grows
 * by copying until it holds seven entries, and after that the oldest entry is dropped in place.
 */
using System;

namespace WebResponse
{
    public class ConnectionParameters
    {

        double DnsTime;
        double TcpConnectionTime = 0;
        /// <summary>
        /// Status starts at 1, the value Metrics sets for a 200 response; Metrics sets 0 for any
        /// other status.
        /// </summary>
        double status = 1;
        double RedirectionTime = 0;
        double ResponseTime = 0;

        public ConnectionParameters()
        {
            TcpConnectionTime = 0;
            RedirectionTime = 0;
            status = 1;
            ResponseTime = 0;


        }

        //setters and getters

        public void setTcpConnectionTime(double value)
        {
            TcpConnectionTime = value;
        }

        public double getTcpConnectionTime()
        {
            return TcpConnectionTime;

        }

        public void setRedirectionTime(double value)
        {
            RedirectionTime = value;
        }

        public double getRedirectionTime()
        {
            return RedirectionTime;

        }

        public void setResponseTime(double value)
        {
            ResponseTime = value;
        }

        public double getResponseTime()
        {
            return ResponseTime;
        }


        public void setStatus(double value)
        {
            status = value;
        }

        public double getStatus()
        {
            return status;
        }


        public void setDnsTime(double value)
        {
            DnsTime = value;
        }

        public double getDnsTime()
        {
            return DnsTime;
        }




        //for dataanalysis

        public double[] shiftResponseArray(double[] data, double newValue)
        {

            // The copy is kept only while its length is under 8, so the history stops growing at 7
            // entries. Example: 6 values come back as a new array of 7, while 7 values plus one
            // more stay at 7 with the first dropped.
            double[] newData = new double[data.Length + 1];

            if (newData.Length < 8)
            {
                for (int i = 0; i < data.Length;i++)
                {
                    newData[i] = data[i];
                }
                newData[data.Length] = newValue;

                return newData;

            }
            else
            {
                // This branch overwrites the caller's array and returns that same instance, not a
                // copy.
                for (int i = 1; i < data.Length; i++)
                {
                    data[i - 1] = data[i];
                }

                data[data.Length - 1] = newValue;

                return data;

            }

        }

        /// <summary>
        /// Uses the same growth and window rule as shiftResponseArray, for the timestamps that go
        /// with each value.
        /// </summary>
        public DateTime[] shiftTimeArray(DateTime[] dates, DateTime newValue)
        {

            DateTime[] newData = new DateTime[dates.Length + 1];

            if (newData.Length < 8)
            {
                for (int i = 0; i < dates.Length; i++)
                {
                    newData[i] = dates[i];
                }

                newData[dates.Length] = newValue;

                return newData;

            }
            else
            {

                for (int i = 1; i < dates.Length; i++)
                {
                    dates[i - 1] = dates[i];
                }

                dates[dates.Length - 1] = newValue;

                return dates;


            }


        }


    }
}
