/*
 * Carries an array of LoggerSettings as a request and converts it to and from XML, writing each
 * non-null entry inside its own loggerSettings element. Reading walks those elements in order,
 * builds a LoggerSettings from each, and replaces the array only when at least one was found.
 * Equality needs the base request to match and the arrays to agree in nullness, length and every
 * position.
 */
#region Using Directives

using System;
using System.Xml;
using System.Collections;

#endregion

namespace SparkManager
{
	public class SetLoggerComponentSettingsRequest: BaseRequest
	{
		#region Fields

		public LoggerSettings[] loggerSettings;

		#endregion

		#region Methods

		public static bool operator == (SetLoggerComponentSettingsRequest lhs, SetLoggerComponentSettingsRequest rhs)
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

	   	public static bool operator != (SetLoggerComponentSettingsRequest lhs, SetLoggerComponentSettingsRequest rhs)
		{
			return !(lhs == rhs);
		}

		public override bool Equals(Object obj)
		{
			if (obj as SetLoggerComponentSettingsRequest == null)  return false;
			if (!base.Equals(obj))  return false;
			SetLoggerComponentSettingsRequest readOnlyObj = (SetLoggerComponentSettingsRequest)obj;

			// Exactly one side null means unequal; both null skips the element loop and reaches
			// the true result.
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
					// Uses LoggerSettings' overloaded !=, which compares entries field by field.
					if (loggerSettings[index] != readOnlyObj.loggerSettings[index]) return false;
				}
			}

			return true;
		}

		public override int GetHashCode()
		{
		return base.GetHashCode();
		}

		public override void SerializeProperties(XmlTextWriter xmlWriter)
		{
			if (this.loggerSettings != null)
			{
				foreach(LoggerSettings item in this.loggerSettings)
				{
					// Because null entries are skipped, a deserialized copy can be shorter than
					// the original and then compare unequal to it.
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
			
			// SetLoggerComponentSettingsRequest Property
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
	
			// Each non-empty loggerSettings element becomes a new LoggerSettings; index is passed
			// by reference so successive calls can step through the repeated elements.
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
				// Copies the buffered entries in document order; with no elements found,
				// loggerSettings keeps its previous value.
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
