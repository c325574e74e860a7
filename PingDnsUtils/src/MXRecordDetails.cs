//MX Reord Details
using System;

namespace Ping.DnsUtils
{
	/// <summary>
	/// One MX answer, with exchange host, preference and TTL kept as the text GetMXRecords sets.
	/// The same type serves as the placeholder when nothing usable is found.
	/// </summary>
	public class MXRecordDetails
	{
		private System.String NameExchange = "";
		/// <summary>
		/// Preferences holds the number as text, e.g. "10", so it must be parsed before numeric
		/// comparison.
		/// </summary>
		private System.String Preferences = "";
		/// <summary>
		/// defaultTtl, exception and error start as "0"; after a failed query the placeholder's
		/// error holds the status text, or "" for status 9003.
		/// </summary>
		private System.String defaultTtl = "0";
		private System.String exception = "0";
		private System.String error = "0";

        private string ipaddress = "";
		
		public System.String getNameExchange()
		{
			return NameExchange;
		}
		
		public void  setNameExchange(System.String nameExchangeServer)
		{
			NameExchange = nameExchangeServer;
		}

        public string getIPAddress()
        {
            return ipaddress;
        }

        public void setIPAddress(string ipaddress)
        {
            this.ipaddress = ipaddress;
        }

		
		public System.String getPreferences()
		{
			return Preferences;
		}
		
		public void  setPreferences(System.String MXpreference)
		{
			Preferences = MXpreference;
		}
		
		public System.String getDefaultTtl()
		{
			return defaultTtl;
		}
		
		public void  setDefaultTtl(System.String ttlValue)
		{
			defaultTtl = ttlValue;
		}
		
		public void  setError(System.String err)
		{
			error = err;
		}
		
		public System.String getError()
		{
			return error;
		}
		
		public System.String getException()
		{
			return exception;
		}
		
		public void  setException(System.String exe)
		{
			exception = exe;
		}
	}
}
