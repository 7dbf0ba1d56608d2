/*
 * Report-failure exception whose three constructors all chain to the message-and-inner-exception
 * form, which also clears the inherited ShowMessageBox flag.
 */
using System;

using Common;

namespace BELBERIA.Reports
{
	public class ReportsException : MeDiagException
	{
		public ReportsException()
			: this((string) null)
		{
		}

		public ReportsException(string message)
			: this(message, null)
		{
		}

		public ReportsException(string message, Exception innerException)
			: base(message, innerException)
		{
			ShowMessageBox = false;
		}
	}
}
