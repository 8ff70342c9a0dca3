/*
 * Event message that names one user by id. It has value equality and is written as a single userId
 * element.
 */
using System;

using System.Xml;

namespace SparkManager
{
	/// <summary>
	/// PresenceBlockedEvent
	/// </summary>
	public class PresenceBlockedEvent : BaseMessage
	{
		public string   	userId; /* mandatory */

		/***************************************
		 * Operators
		 * *************************************/
		public static bool operator == (PresenceBlockedEvent lhs, PresenceBlockedEvent rhs) 
		{
			if (((object)lhs == null) && ((object)rhs == null))
				return true;

			if (((object)lhs == null) || ((object)rhs == null))
				return false;

			return lhs.Equals(rhs);
		}
		
		public static bool operator != (PresenceBlockedEvent lhs, PresenceBlockedEvent rhs) 
		{
			return !(lhs == rhs);
		}
		
		public override bool Equals(object obj)
		{
			if (obj as PresenceBlockedEvent == (PresenceBlockedEvent)null)
				return false;

			if (!base.Equals(obj))
				return false;

					
			PresenceBlockedEvent rhs = (PresenceBlockedEvent) obj;

			// Compared by string value; when both ids are null they count as equal.
			if (this.userId != rhs.userId)
					return false;
						
			return true;

		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public override void SerializeProperties(XmlTextWriter xmlWriter)
		{
			// There is no null check here, so the element write is attempted even when userId is
			// null, unlike the optional fields in the request types.
			xmlWriter.WriteElementString("userId", userId);
		}

		/// <summary>
		/// The parsed value is stored as GetElement returns it, with no check for absence.
		/// </summary>
		public override void DeserializeProperties(string sXML)
		{
			/* Mandatory */
			userId = GetElement(sXML, "userId");
				
		}
	}
} 
