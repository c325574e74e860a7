/*
 * Holds one address answer from GetARecords: the address, its reverse host name and the TTL, all
 * as text. The same type also serves as the placeholder when the query fails.
 */
using Microsoft.Win32;
using System;


namespace Ping.DnsUtils
{
    public class ARecord
    {
        private String Address = "";  // address
        private String AHostName = "";  // reverse hostname

        /// <summary>
        /// TTL has no initializer, so a placeholder record keeps it null.
        /// </summary>
        private String TTL;
        /// <summary>
        /// error and exception start as "0"; a failed query sets one of them.
        /// </summary>
        private String error = "0";
        private String exception = "0";


        public String getAddress()
        {
            return Address;
        }

        public void setAddress(String ipaddress)
        {
            Address = ipaddress;
        }

        public String getAHostName()
        {
            return AHostName;
        }

        public void setAHostName(String host)
        {
            AHostName = host;
        }

        public String getTTL()
        {
            return TTL;
        }

        public void setTTL(String ttl)
        {
            TTL = ttl;
        }

        public String getError()
        {
            return error;
        }

        public void setError(String err)
        {
            error = err;
        }

        public String getException()
        {
            return exception;
        }

        public void setException(String exe)
        {
            exception = exe;
        }
    }
}
