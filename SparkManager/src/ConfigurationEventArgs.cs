/*
 * Event data that hands event handlers the ReturnCode given to its constructor, read-only.
 */
using System;

namespace SparkManager
{
	public class ConfigurationEventArgs : EventArgs
	{
		// private members
		private ReturnCode returnCode = ReturnCode.RC_FAILED;

		public ReturnCode ReturnCode
		{
			get
			{
				return returnCode;
			}
		}

		public ConfigurationEventArgs (ReturnCode returnCode)
		{
			this.returnCode = returnCode;
		}
	}
}
