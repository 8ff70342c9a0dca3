/*
 * Carries a list of component names as a request message and converts it to and from XML, where
 * each name becomes a repeated componentNames element with no wrapper. Equality first runs the
 * base request check and then compares the name arrays in order, element by element. The == and !=
 * operators deal with null references themselves and otherwise defer to Equals.
 */
#region Using Directives

using System;
using System.Xml;
using System.Collections;

#endregion

namespace SparkManager
{
	public class GetLoggerSettingsRequest: BaseRequest
	{
		#region Fields

		/// <summary>
		/// Null means no componentNames elements are written; DeserializeProperties replaces it
		/// only when at least one element is found.
		/// </summary>
		public string[] componentNames;

		#endregion

		#region Methods

		public static bool operator == (GetLoggerSettingsRequest lhs, GetLoggerSettingsRequest rhs)
		{
			// Casting to object compares references directly, so these null checks do not call
			// this operator again.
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

	   	public static bool operator != (GetLoggerSettingsRequest lhs, GetLoggerSettingsRequest rhs)
		{
			return !(lhs == rhs);
		}

		public override bool Equals(Object obj)
		{
			// The `as` result is compared through this class's == operator, whose object casts
			// return false for a null operand, so an argument of another type yields false without
			// recursion.
			if (obj as GetLoggerSettingsRequest == null)  return false;
			if (!base.Equals(obj))  return false;
			GetLoggerSettingsRequest readOnlyObj = (GetLoggerSettingsRequest)obj;

			if ((componentNames == null)&& (readOnlyObj.componentNames != null) || 
				(componentNames != null) && (readOnlyObj.componentNames == null)) 
			{
				return false;
			}

			if ((componentNames != null) && (readOnlyObj.componentNames != null))
			{
				if (componentNames.Length != readOnlyObj.componentNames.Length) return false;
				// Order matters: {"a","b"} and {"b","a"} have the same length but differ at index
				// 0, so they are unequal.
				for (int index = 0; index < componentNames.Length; index++)
				{
					if (componentNames[index] != readOnlyObj.componentNames[index]) return false;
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
			if (this.componentNames != null)
			{
				foreach(string item in this.componentNames)
				{
					{
						xmlWriter.WriteElementString("componentNames", item);
					}
				}
			}
		}

		public override void DeserializeProperties(string sXML)
		{
			int index;
			
			// GetLoggerSettingsRequest Property
			string xmlElement;
	
			// Collection members buffer
			ArrayList alXMLCompanyTypes = new ArrayList();
	
			// Collection local members
			string componentNames_item;
					
			// Deserialize componentNames
			index = 0;
			alXMLCompanyTypes.Clear();
	
			// Get componentNames
			xmlElement = GetElement(sXML, "componentNames", ref index);
	
			// Names are collected until GetElement returns an empty string; index is passed by
			// reference so successive calls can step through the repeated elements.
			while (!xmlElement.Equals(""))
			{
				// Load the temporary storage
				componentNames_item = xmlElement;
	
				// Add the element buffer
				alXMLCompanyTypes.Add(componentNames_item);
	
				// Get the next element
				xmlElement = GetElement(sXML, "componentNames", ref index);
			}
	
			// Add the picklist members to the buffer object
			if (alXMLCompanyTypes.Count > 0)
			{
				// Reached only when something was read; with no elements, componentNames keeps
				// whatever value it held before the call.
				componentNames = new string[alXMLCompanyTypes.Count];
	
				for (int i=0; i<alXMLCompanyTypes.Count; i++)
				{
					componentNames[i] = (string)alXMLCompanyTypes[i];
				}
			}
		}

		#endregion
	}
}
