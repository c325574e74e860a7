//nameserver Records
using System;
namespace Ping.DnsUtils
{
	public class NameServerRecord
	{
		/// <summary>
		/// HostName and IpAddress are public fields as well as reachable through the accessors;
		/// both stay "" on a placeholder.
		/// </summary>
		public System.String HostName = "";
		public System.String IpAddress = "";
		/// <summary>
		/// error and exception start as "0"; GetNameServerRecords writes failure text into one of
		/// them.
		/// </summary>
		private System.String error = "0";
		private System.String exception = "0";
		
		public System.String getIpAddress()
		{
			return IpAddress;
		}
		
		public void  setIpAddress(System.String ipaddress)
		{
			IpAddress = ipaddress;
		}
		
		public System.String getHostName()
		{
			return HostName;
		}
		
		public void  setHostName(System.String hostname)
		{
			HostName = hostname;
		}
		
		public void  setError(System.String err)
		{
			error = err;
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
