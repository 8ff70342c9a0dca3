/*
 * Holds the LoggerSettings entries of a logger settings response and moves them to and from XML.
 * Serialization wraps each non-null entry in its own loggerSettings element and lets the entry
 * write its own fields inside it. Deserialization reverses this, building a fresh LoggerSettings
 * from each element's content in document order. Equality requires the base response to match and
 * the arrays to agree in nullness, length and every position.
 */
#region Using Directives

using System;
using System.Xml;
using System.Collections;

#endregion

namespace SparkManager
{
	public class GetLoggerSettingsResponse: BaseResponse
	{
		#region Fields

		public LoggerSettings[] loggerSettings;

		#endregion

		#region Constructors and Finalizers

		/// <summary>
		/// Initializes a new instance of the <see cref="GetLoggerSettingsResponse"/> class.
		/// </summary>
		public GetLoggerSettingsResponse()
		{
		}

		#endregion

		#region Methods

		public static bool operator == (GetLoggerSettingsResponse lhs, GetLoggerSettingsResponse rhs)
		{
			if(((object)lhs == null) && ((object)rhs == null))
			{
				return true;
			}
			else if(((object)lhs == null) || ((object)rhs == null))
			{
				return false;
			}
			return lhs.Equals(rhs);
		}

	   	public static bool operator != (GetLoggerSettingsResponse lhs, GetLoggerSettingsResponse rhs)
		{
			return !(lhs == rhs);
		}

		public override bool Equals(Object obj)
		{
			if (obj as GetLoggerSettingsResponse == null)  return false;
			if (!base.Equals(obj))  return false;
			GetLoggerSettingsResponse readOnlyObj = (GetLoggerSettingsResponse)obj;

			if ((loggerSettings == null)&& (readOnlyObj.loggerSettings != null) || 
				(loggerSettings != null) && (readOnlyObj.loggerSettings == null)) 
			{
				return false;
			}

			if ((loggerSettings != null) && (readOnlyObj.loggerSettings != null))
			{
				if (loggerSettings.Length != readOnlyObj.loggerSettings.Length) return false;
				for (int index = 0; index < loggerSettings.Length; index++)
				{
					// For LoggerSettings, != is the overloaded operator, so entries are compared
					// field by field through LoggerSettings.Equals rather than by reference.
					if (loggerSettings[index] != readOnlyObj.loggerSettings[index]) return false;
				}
			}

			return true;
		}

		public override int GetHashCode()
		{
		// The hash comes only from the base class, so the loggerSettings array plays no part in
		// it.
		return base.GetHashCode();
		}

		public override void SerializeProperties(XmlTextWriter xmlWriter)
		{
			if (this.loggerSettings != null)
			{
				foreach(LoggerSettings item in this.loggerSettings)
				{
					// Null entries are skipped, so {a, null, b} is written as two elements and
					// reads back as a two-entry array.
					if (item != null)
					{
						xmlWriter.WriteStartElement(null, "loggerSettings", null);
						item.SerializeProperties(xmlWriter);
						xmlWriter.WriteEndElement();
					}
				}
			}
		}

		public override void DeserializeProperties(string sXML)
		{
			int index;
			
			// GetLoggerSettingsResponse Property
			string xmlElement;
	
			// Collection members buffer
			ArrayList alXMLCompanyTypes = new ArrayList();
	
			// Collection local members
			LoggerSettings loggerSettings_item;
					
			// Deserialize loggerSettings
			index = 0;
			alXMLCompanyTypes.Clear();
	
			// Get loggerSettings
			xmlElement = GetElement(sXML, "loggerSettings", ref index);
	
			while (!xmlElement.Equals(""))
			{
				// Load the temporary storage
				loggerSettings_item = new LoggerSettings();
				// Each element's content goes to a new LoggerSettings, which reads its name, both
				// category lists and its level from it.
				loggerSettings_item.DeserializeProperties(xmlElement);
	
				// Add the element buffer
				alXMLCompanyTypes.Add(loggerSettings_item);
	
				// Get the next element
				xmlElement = GetElement(sXML, "loggerSettings", ref index);
			}
	
			// Add the picklist members to the buffer object
			if (alXMLCompanyTypes.Count > 0)
			{
				// Built only when at least one element was read; otherwise loggerSettings keeps
				// its earlier value.
				loggerSettings = new LoggerSettings[alXMLCompanyTypes.Count];
	
				for (int i=0; i<alXMLCompanyTypes.Count; i++)
				{
					loggerSettings[i] = (LoggerSettings)alXMLCompanyTypes[i];
				}
			}
		}

		#endregion
	}
}
