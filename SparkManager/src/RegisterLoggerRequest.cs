/*
 * Defines a request carrying one optional LoggerSettings record, written nested under a
 * loggerSettings element and read back by passing that element's inner text to a new
 * LoggerSettings.
 */
using System;
using System.Xml;

namespace SparkManager
{
	public class RegisterLoggerRequest : BaseRequest
	{
		public LoggerSettings loggerSettings;

				public static bool operator == (RegisterLoggerRequest lhs, RegisterLoggerRequest rhs)
				{
					if (((object)lhs == null) && ((object)rhs == null)) return true;

					if (((object)lhs == null) || ((object)rhs == null)) return false;

					return (lhs.Equals(rhs));
				}

				public static bool operator != (RegisterLoggerRequest lhs, RegisterLoggerRequest rhs)
				{
					return !(lhs == rhs);
				}

				public override bool Equals(Object obj)
				{
					if (obj as RegisterLoggerRequest == null) return false;
					if (base.Equals(obj) == false) return false;
					RegisterLoggerRequest cmp = (RegisterLoggerRequest)obj;

					if (loggerSettings != cmp.loggerSettings) return false;

					return true;
				}

				public override int GetHashCode()
				{
					return base.GetHashCode();
				}

				/// <summary>
				/// Nothing is written when loggerSettings is null.
				/// </summary>
				public override void SerializeProperties(XmlTextWriter xmlWriter)
		{
			if (loggerSettings != null)
			{
				xmlWriter.WriteStartElement(null, "loggerSettings", null);
				loggerSettings.SerializeProperties(xmlWriter);
				xmlWriter.WriteEndElement();
			}
		}

		public override void DeserializeProperties(String sXML)
		{
			string s = GetElement(sXML, "loggerSettings");
			// Without a loggerSettings tag the field is not assigned, so its earlier value, null
			// on a fresh request, remains.
			if (s != "")
			{
				loggerSettings = new LoggerSettings();
				loggerSettings.DeserializeProperties(s);
			}
		}

	}
}
