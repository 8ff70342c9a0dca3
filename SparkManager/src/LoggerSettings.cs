/*
 * Describes one component's logging setup: its name, the categories it offers, the subset selected
 * and a chosen level. The logger settings requests and response nest it, wrapping it in a
 * loggerSettings element and calling SerializeProperties, then passing that element's content to
 * DeserializeProperties when reading. Equality checks the name, both category arrays position by
 * position, and the level.
 */
#region Using Directives

using System;
using System.Collections;
using System.Xml;

#endregion

namespace SparkManager
{
	public class LoggerSettings: XMLObject
	{
		#region Fields

		public string componentName;
		public string[] availableLogCategories;
		public string[] selectedLogCategories;
		/// <summary>
		/// Written as the name LogLevel.GetNameFromType gives and read back through
		/// LogLevel.GetTypeFromName, so the two must stay inverse for the level to survive a round
		/// trip.
		/// </summary>
		public LogLevel.TYPE selectedLogLevel;

		#endregion

		#region Methods

		public static bool operator == (LoggerSettings lhs, LoggerSettings rhs)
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

	   	public static bool operator != (LoggerSettings lhs, LoggerSettings rhs)
		{
			return !(lhs == rhs);
		}

		public override bool Equals(Object obj)
		{
			if (obj as LoggerSettings == null)
				return false;

			if (!base.Equals(obj))
				return false;

			LoggerSettings readOnlyObj = (LoggerSettings)obj;

			// Strings compare by value; two null names count as equal.
			if (this.componentName != readOnlyObj.componentName)
				return false;

			// Each array must be null on both sides or non-null on both; a null array and an empty
			// array are therefore unequal.
			if ((this.availableLogCategories == null) && (readOnlyObj.availableLogCategories != null) || 
				(this.availableLogCategories != null) && (readOnlyObj.availableLogCategories == null)) 
			{
				return false;
			}

			if ((this.availableLogCategories != null) && (readOnlyObj.availableLogCategories != null))
			{
				if (this.availableLogCategories.Length != readOnlyObj.availableLogCategories.Length) return false;
				for (int index = 0; index < this.availableLogCategories.Length; index++)
				{
					// Position-sensitive: the same categories in a different order make the
					// settings unequal.
					if (this.availableLogCategories[index] != readOnlyObj.availableLogCategories[index]) return false;
				}
			}

			if ((this.selectedLogCategories == null) && (readOnlyObj.selectedLogCategories != null) || 
				(this.selectedLogCategories != null) && (readOnlyObj.selectedLogCategories == null)) 
			{
				return false;
			}

			if ((this.selectedLogCategories != null) && (readOnlyObj.selectedLogCategories != null))
			{
				if (this.selectedLogCategories.Length != readOnlyObj.selectedLogCategories.Length) return false;
				for (int index = 0; index < this.selectedLogCategories.Length; index++)
				{
					if (this.selectedLogCategories[index] != readOnlyObj.selectedLogCategories[index]) return false;
				}
			}

			if (this.selectedLogLevel != readOnlyObj.selectedLogLevel)
				return false;

			return true;
		}

		public override int GetHashCode()
		{
		return base.GetHashCode();
		}

		public override void SerializeProperties(XmlTextWriter xmlWriter)
		{
			xmlWriter.WriteElementString("componentName", this.componentName);
			// Categories go out as repeated elements with no wrapper, available ones first, then
			// selected ones; a null array writes nothing.
			if (this.availableLogCategories != null)
			{
				foreach(string item in this.availableLogCategories)
				{
					{
						xmlWriter.WriteElementString("availableLogCategories", item);
					}
				}
			}
			if (this.selectedLogCategories != null)
			{
				foreach(string item in this.selectedLogCategories)
				{
					{
						xmlWriter.WriteElementString("selectedLogCategories", item);
					}
				}
			}
			xmlWriter.WriteElementString("selectedLogLevel", LogLevel.GetNameFromType(this.selectedLogLevel));
		}

		public override void DeserializeProperties(string sXML)
		{
			int index;
			
			// LoggerSettings Property
			string xmlElement;
	
			// Collection members buffer
			ArrayList alXMLCompanyTypes = new ArrayList();
	
			// Collection local members
			string availableLogCategories_item;
	
			string selectedLogCategories_item;
	
			// A single value, read with the GetElement overload that takes no index.
			this.componentName = GetElement(sXML, "componentName");

			// Deserialize availableLogCategories
			index = 0;
			// One buffer serves both lists, so it is cleared and index reset before each; without
			// the Clear, selected categories would be appended after the available ones.
			alXMLCompanyTypes.Clear();
	
			// Get availableLogCategories
			xmlElement = GetElement(sXML, "availableLogCategories", ref index);
	
			while (!xmlElement.Equals(""))
			{
				// Load the temporary storage
				availableLogCategories_item = xmlElement;
	
				// Add the element buffer
				alXMLCompanyTypes.Add(availableLogCategories_item);
	
				// Get the next element
				xmlElement = GetElement(sXML, "availableLogCategories", ref index);
			}
	
			// Add the picklist members to the buffer object
			if (alXMLCompanyTypes.Count > 0)
			{
				// Set only when elements were found, so an absent list leaves the field as it was
				// before the call.
				this.availableLogCategories = new string[alXMLCompanyTypes.Count];
	
				for (int i=0; i<alXMLCompanyTypes.Count; i++)
				{
					this.availableLogCategories[i] = (string)alXMLCompanyTypes[i];
				}
			}

			// Deserialize selectedLogCategories
			index = 0;
			alXMLCompanyTypes.Clear();
	
			// Get selectedLogCategories
			xmlElement = GetElement(sXML, "selectedLogCategories", ref index);
	
			while (!xmlElement.Equals(""))
			{
				// Load the temporary storage
				selectedLogCategories_item = xmlElement;
	
				// Add the element buffer
				alXMLCompanyTypes.Add(selectedLogCategories_item);
	
				// Get the next element
				xmlElement = GetElement(sXML, "selectedLogCategories", ref index);
			}
	
			// Add the picklist members to the buffer object
			if (alXMLCompanyTypes.Count > 0)
			{
				this.selectedLogCategories = new string[alXMLCompanyTypes.Count];
	
				for (int i=0; i<alXMLCompanyTypes.Count; i++)
				{
					this.selectedLogCategories[i] = (string)alXMLCompanyTypes[i];
				}
			}
			// Read last, by name, and converted from its text form to a LogLevel.TYPE.
			this.selectedLogLevel = LogLevel.GetTypeFromName(GetElement(sXML, "selectedLogLevel"));
		}

		#endregion
	}
}
