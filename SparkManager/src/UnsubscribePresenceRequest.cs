/*
 * Request to end a presence subscription, with three optional fields. The int contactId has a
 * Specified flag that decides whether it is written, and the two strings are written only when
 * they are not null. Deserialization sets the flag together with the value, and equality compares
 * all four fields.
 */
using System;

using System.Xml;

namespace SparkManager
{
	public class UnsubscribePresenceRequest : BaseRequest
	{
		public int  	contactId; /* optional */
		/// <summary>
		/// Needed because an int cannot be null to show that it is absent.
		/// </summary>
		public bool contactIdSpecified;
		public string   	URI; /* optional */
		public string   	identifier; /* optional */

		/***************************************
		 * Operators
		 * *************************************/
		public static bool operator == (UnsubscribePresenceRequest lhs, UnsubscribePresenceRequest rhs) 
		{
			if (((object)lhs == null) && ((object)rhs == null))
				return true;

			if (((object)lhs == null) || ((object)rhs == null))
				return false;

			return lhs.Equals(rhs);
		}
		
		public static bool operator != (UnsubscribePresenceRequest lhs, UnsubscribePresenceRequest rhs) 
		{
			return !(lhs == rhs);
		}
		
		public override bool Equals(object obj)
		{
			if (obj as UnsubscribePresenceRequest == (UnsubscribePresenceRequest)null)
				return false;

			if (!base.Equals(obj))
				return false;

					
			UnsubscribePresenceRequest rhs = (UnsubscribePresenceRequest) obj;

			// Value and flag are compared separately, so two requests with the flag unset but
			// different contactId values are not equal.
			if (this.contactId != rhs.contactId)
					return false;
			if (this.contactIdSpecified != rhs.contactIdSpecified)
				return false;
			// URI and identifier are compared by string value.
			if (this.URI != rhs.URI)
					return false;

			if (this.identifier != rhs.identifier)
					return false;
						
			return true;

		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public override void SerializeProperties(XmlTextWriter xmlWriter)
		{
			// Written only when the flag is set, so a contactId of 0 is still sent when
			// contactIdSpecified is true.
			if (this.contactIdSpecified) 
			{
				xmlWriter.WriteElementString("contactId", Convert.ToString(contactId));
			}
			if (URI != null)
			{
				xmlWriter.WriteElementString("URI", URI);
			}
			if (identifier != null)
			{
				xmlWriter.WriteElementString("identifier", identifier);
			}
		}

		public override void DeserializeProperties(string sXML)
		{
			// The typed read sets this flag by ref, and its value is then copied into
			// contactIdSpecified.
			bool contactIdFlag = false;
			/* optional */
			contactId = GetElementAsInt(sXML, "contactId", ref contactIdFlag); contactIdSpecified = contactIdFlag;
				
			/* optional */
			URI = GetElement(sXML, "URI");
				
			/* optional */
			identifier = GetElement(sXML, "identifier");
				
		}
	}
} 
