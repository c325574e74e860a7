//SOA Details 

using System;

namespace Ping.DnsUtils
{
	/// <summary>
	/// Holds the single SOA answer built by GetSOARecords, every value as text. After a failed
	/// query, or when no SOA node was seen, it is returned with only its defaults.
	/// </summary>
	public class SOARecordDetails
	{
		private System.String PrimaryNameServer = "";
		/// <summary>
		/// MailServer receives the SOA administrator name, not an MX host.
		/// </summary>
		private System.String MailServer = "";
		/// <summary>
		/// SerialNo through Retry have no initializer, so they stay null until set.
		/// </summary>
		private System.String SerialNo;
		private System.String Refresh;
		private System.String Expire;
		private System.String DefaultTtl;
		private System.String Retry;
		/// <summary>
		/// error and exception start as "0"; a failed query puts a message or the decimal status
		/// into one of them.
		/// </summary>
		private System.String error = "0";
		private System.String exception = "0";
		
		
		public System.String getPrimaryNameServer()
		{
			return PrimaryNameServer;
		}
		
		public void  setPrimaryNameServer(System.String primaryserver)
		{
			PrimaryNameServer = primaryserver;
		}
		
		public System.String getMailServer()
		{
			return MailServer;
		}
		
		public void  setMailServer(System.String mailserver)
		{
			MailServer = mailserver;
		}
		
		public System.String getSerialNo()
		{
			return SerialNo;
		}
		
		public void  setSerialNo(System.String serialnumber)
		{
			SerialNo = serialnumber;
		}
		
		public System.String getRefresh()
		{
			return Refresh;
		}
		
		public void  setRefresh(System.String refreshValue)
		{
			Refresh = refreshValue;
		}
		
		public System.String getExpire()
		{
			return Expire;
		}
		
		public void  setExpire(System.String expireValue)
		{
			Expire = expireValue;
		}
		
		public System.String getRetry()
		{
			return Retry;
		}
		
		public void  setRetry(System.String retryValue)
		{
			Retry = retryValue;
		}
		
		public System.String getDefaultTTL()
		{
			return DefaultTtl;
		}
		
		public void  setDefaultTTL(System.String defaultTtlValue)
		{
			DefaultTtl = defaultTtlValue;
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
