/*
 * Carries LoggerSettings entries as a request message and serializes each non-null entry inside a
 * loggerSettings element of its own. Deserialization scans for those elements in order, builds a
 * LoggerSettings from each one's content, and assigns the array only when something was read.
 * Equals combines the base request check with a positional comparison of the two arrays.
 */
#region Using Directives

using System;
using System.Xml;
using System.Collections;

#endregion

namespace SparkManager
{
	public class SetLoggerSettingsRequest: BaseRequest
	{
		#region Fields

		public LoggerSettings[] loggerSettings;

		#endregion

		#region Methods

		public static bool operator == (SetLoggerSettingsRequest lhs, SetLoggerSettingsRequest rhs)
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

	   	public static bool operator != (SetLoggerSettingsRequest lhs, SetLoggerSettingsRequest rhs)
		{
			return !(lhs == rhs);
		}

		public override bool Equals(Object obj)
		{
			if (obj as SetLoggerSettingsRequest == null)  return false;
			if (!base.Equals(obj))  return false;
			SetLoggerSettingsRequest readOnlyObj = (SetLoggerSettingsRequest)obj;

			// A null array and a non-null one, even an empty one, are unequal.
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
					// The overloaded LoggerSettings != compares entries by their fields, so
					// separately built but identical entries match.
					if (loggerSettings[index] != readOnlyObj.loggerSettings[index]) return false;
				}
			}

			return true;
		}

		public override int GetHashCode()
		{
		// Only the base class contributes to the hash; loggerSettings is not mixed in.
		return base.GetHashCode();
		}

		public override void SerializeProperties(XmlTextWriter xmlWriter)
		{
			if (this.loggerSettings != null)
			{
				foreach(LoggerSettings item in this.loggerSettings)
				{
					// Null entries write nothing, so the element count can be lower than
					// loggerSettings.Length.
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
			
			// SetLoggerSettingsRequest Property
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
	
			// The loop stops at the first empty GetElement result.
			while (!xmlElement.Equals(""))
			{
				// Load the temporary storage
				loggerSettings_item = new LoggerSettings();
				loggerSettings_item.DeserializeProperties(xmlElement);
	
				// Add the element buffer
				alXMLCompanyTypes.Add(loggerSettings_item);
	
				// Get the next element
				xmlElement = GetElement(sXML, "loggerSettings", ref index);
			}
	
			// Add the picklist members to the buffer object
			if (alXMLCompanyTypes.Count > 0)
			{
				// Not reached when no elements were found, so an earlier array is left in place.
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
