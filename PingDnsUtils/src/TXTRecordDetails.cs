/*
 * Carries one TXT string for a domain, or, as the placeholder from GetTXTRecords, just the domain
 * with any failure text. error and exception default to "0", and hostname is set on both paths.
 */
using System;

namespace Ping.DnsUtils
{
	public class TXTRecordDetails
	{
		private System.String TextValue = "";
		private System.String error = "0";
		private System.String exception = "0";
		private System.String hostname = "";
		
		public System.String getTextValue()
		{
			return TextValue;
		}
		
		public void  setTextValue(System.String text)
		{
			TextValue = text;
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
		
		public System.String getHostName()
		{
			return hostname;
		}
		
		public void  setHostName(System.String host)
		{
			hostname = host;
		}
	}
}
