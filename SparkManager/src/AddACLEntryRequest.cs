/*
 * Request that carries four strings for adding an access-list entry, with value equality and
 * conversion to and from XML. SerializeProperties writes each field as a child element of the same
 * name, and DeserializeProperties reads those names back from the element text using the inherited
 * GetElement helper.
 */
using System;

using System.Xml;

namespace SparkManager
{
	/// <summary>
	/// AddACLEntryRequest
	/// </summary>
	public class AddACLEntryRequest : BaseRequest
	{
		/// <summary>
		/// This field and the three below are marked mandatory, but neither method here enforces
		/// that; a null field is simply not written.
		/// </summary>
		public string   	watcherId; /* mandatory */
		public string   	watcherURI; /* mandatory */
		public string   	action; /* mandatory */
		public string   	level; /* mandatory */

		/***************************************
		 * Operators
		 * *************************************/
		public static bool operator == (AddACLEntryRequest lhs, AddACLEntryRequest rhs) 
		{
			// Both sides are cast to object so the null tests compare references and do not call
			// this operator again; two nulls are equal and one null is not.
			if (((object)lhs == null) && ((object)rhs == null))
				return true;

			if (((object)lhs == null) || ((object)rhs == null))
				return false;

			return lhs.Equals(rhs);
		}
		
		public static bool operator != (AddACLEntryRequest lhs, AddACLEntryRequest rhs) 
		{
			return !(lhs == rhs);
		}
		
		public override bool Equals(object obj)
		{
			// The as-cast gives null for a null or differently typed argument, and the operator
			// above then returns true, so Equals is false for such input before base.Equals runs.
			if (obj as AddACLEntryRequest == (AddACLEntryRequest)null)
				return false;

			if (!base.Equals(obj))
				return false;

					
			AddACLEntryRequest rhs = (AddACLEntryRequest) obj;

			// Strings are compared with ==, which compares by value, so two null fields count as
			// equal.
			if (this.watcherId != rhs.watcherId)
					return false;

			if (this.watcherURI != rhs.watcherURI)
					return false;

			if (this.action != rhs.action)
					return false;

			if (this.level != rhs.level)
					return false;
						
			return true;

		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public override void SerializeProperties(XmlTextWriter xmlWriter)
		{
			// Null fields are left out of the output instead of being written as empty elements.
			if (watcherId != null)
			{
				xmlWriter.WriteElementString("watcherId", watcherId);
			}
			if (watcherURI != null)
			{
				xmlWriter.WriteElementString("watcherURI", watcherURI);
			}
			if (action != null)
			{
				xmlWriter.WriteElementString("action", action);
			}
			if (level != null)
			{
				xmlWriter.WriteElementString("level", level);
			}
		}

		public override void DeserializeProperties(string sXML)
		{
			/* Mandatory */
			watcherId = GetElement(sXML, "watcherId");
				
			/* Mandatory */
			watcherURI = GetElement(sXML, "watcherURI");
				
			/* Mandatory */
			action = GetElement(sXML, "action");
				
			/* Mandatory */
			level = GetElement(sXML, "level");
				
		}
	}
} 
