/*
 * Event that reports a change to an access-list entry. It carries the entry and an action string.
 * The entry is written as an acl wrapper around its own serialized properties when it is set,
 * followed by the action element, and reading rebuilds the entry only when acl text is found.
 */
using System;

using System.Xml;

namespace SparkManager
{
	/// <summary>
	/// UserACLUpdatedEvent
	/// </summary>
	public class UserACLUpdatedEvent : BaseMessage
	{
		public UserACLEntry 	acl; /* mandatory */
		public string   	action; /* mandatory */

		/***************************************
		 * Operators
		 * *************************************/
		public static bool operator == (UserACLUpdatedEvent lhs, UserACLUpdatedEvent rhs) 
		{
			if (((object)lhs == null) && ((object)rhs == null))
				return true;

			if (((object)lhs == null) || ((object)rhs == null))
				return false;

			return lhs.Equals(rhs);
		}
		
		public static bool operator != (UserACLUpdatedEvent lhs, UserACLUpdatedEvent rhs) 
		{
			return !(lhs == rhs);
		}
		
		public override bool Equals(object obj)
		{
			if (obj as UserACLUpdatedEvent == (UserACLUpdatedEvent)null)
				return false;

			if (!base.Equals(obj))
				return false;

					
			UserACLUpdatedEvent rhs = (UserACLUpdatedEvent) obj;

			// Compared with UserACLEntry's != operator, so the result depends on that type.
			if (this.acl != rhs.acl)
					return false;

			if (this.action != rhs.action)
					return false;
						
			return true;

		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public override void SerializeProperties(XmlTextWriter xmlWriter)
		{
			// The acl wrapper is written only when acl is set, even though the field is marked
			// mandatory.
			if (acl != (UserACLEntry)null) 
			{
				xmlWriter.WriteStartElement(null, "acl", null);
				acl.SerializeProperties(xmlWriter);
				xmlWriter.WriteEndElement();
			}
			// Written unconditionally, even when action is null.
			xmlWriter.WriteElementString("action", action);
		}

		public override void DeserializeProperties(string sXML)
		{
			/* Mandatory */
			string psAclXML = GetElement(sXML, "acl");
			// With no acl text, acl is not assigned and stays null on a new instance.
			if (psAclXML != "")
			{
				acl = new UserACLEntry();
				acl.DeserializeProperties(psAclXML);
			}
			/* Mandatory */
			action = GetElement(sXML, "action");
				
		}
	}
} 
