/*
 * Request to subscribe to presence, made up of optional fields. Value-type fields (int, bool,
 * UInt64) each have a matching Specified flag that decides whether they are written. Reference
 * fields are written only when they are not null. Deserialization fills each value field and its
 * flag together, collects every userIds element into a string array, and reads the strings
 * directly. Equality compares every field, including the flags.
 */
using System;

using System.Xml;
using System.Collections;

namespace SparkManager
{
	public class SubscribePresenceRequest : BaseRequest
	{
		/// <summary>
		/// Paired with contactIdSpecified, because an int cannot be null to show that it is absent.
		/// </summary>
		public int  	contactId; /* optional */
		public bool contactIdSpecified;
		public string[]  	userIds; /* optional */
		public string   	level; /* optional */
		/// <summary>
		/// Both detail and includeRPID are paired with Specified flags that decide whether they are
		/// written.
		/// </summary>
		public bool detail; /* optional */
		public bool detailSpecified;
		public bool includeRPID; /* optional */
		public bool includeRPIDSpecified;
		public UInt64   	duration; /* optional */
		public bool durationSpecified;
		public string   	identifier; /* optional */

		/***************************************
		 * Operators
		 * *************************************/
		public static bool operator == (SubscribePresenceRequest lhs, SubscribePresenceRequest rhs) 
		{
			if (((object)lhs == null) && ((object)rhs == null))
				return true;

			if (((object)lhs == null) || ((object)rhs == null))
				return false;

			return lhs.Equals(rhs);
		}
		
		public static bool operator != (SubscribePresenceRequest lhs, SubscribePresenceRequest rhs) 
		{
			return !(lhs == rhs);
		}
		
		public override bool Equals(object obj)
		{
			if (obj as SubscribePresenceRequest == (SubscribePresenceRequest)null)
				return false;

			if (!base.Equals(obj))
				return false;

					
			SubscribePresenceRequest rhs = (SubscribePresenceRequest) obj;

			// The value and its flag are compared separately. For example, two requests with
			// contactIdSpecified false but contactId 0 and 5 are not equal.
			if (this.contactId != rhs.contactId)
					return false;
			if (this.contactIdSpecified != rhs.contactIdSpecified)
				return false;
			// A null array equals only a null array. Non-null arrays need the same length and
			// equal strings at each index, in the same order.
			if (this.userIds == null && rhs.userIds != null || this.userIds != null && rhs.userIds == null)
					return false;
			else
			{
				if (this.userIds != null && rhs.userIds != null)
				{
					if (this.userIds.Length != rhs.userIds.Length)
						return false;

					for (int i = 0; i < this.userIds.Length;i++)
					{
						if (this.userIds[i] != rhs.userIds[i])
							return false;
					}
				}
			}

			if (this.level != rhs.level)
					return false;

			if (this.detail != rhs.detail)
					return false;
			if (this.detailSpecified != rhs.detailSpecified)
				return false;
			if (this.includeRPID != rhs.includeRPID)
					return false;
			if (this.includeRPIDSpecified != rhs.includeRPIDSpecified)
				return false;
			// duration and its flag follow the same value-and-flag comparison as contactId.
			if (this.duration != rhs.duration)
					return false;
			if (this.durationSpecified != rhs.durationSpecified)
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
			// contactId is written only when its flag is set, whatever its value. A value of 0 is
			// written when the flag is true and left out when it is false.
			if (this.contactIdSpecified) 
			{
				xmlWriter.WriteElementString("contactId", Convert.ToString(contactId));
			}
			if (userIds != null)
			{
				foreach (string userIdsIT in userIds)
				{
					// Every entry is written, with no null filter.
					xmlWriter.WriteElementString("userIds", userIdsIT);
				}
			}
			if (level != null)
			{
				xmlWriter.WriteElementString("level", level);
			}
			if (this.detailSpecified) 
			{
				// Bool elements go through the inherited WriteBoolElement, so their text format is
				// set by that helper, not here.
				WriteBoolElement(xmlWriter, "detail", detail);
			}
			if (this.includeRPIDSpecified) 
			{
				WriteBoolElement(xmlWriter, "includeRPID", includeRPID);
			}
			if (this.durationSpecified) 
			{
				// The UInt64 is turned into text with Convert.ToString before it is written.
				xmlWriter.WriteElementString("duration", Convert.ToString(duration));
			}
			if (identifier != null)
			{
				xmlWriter.WriteElementString("identifier", identifier);
			}
		}

		public override void DeserializeProperties(string sXML)
		{
			/* optional */
			string psUserIdsXML = "";
			ArrayList userIdsTempList = new ArrayList();  
			int userIdsIndex = 0;
			// This one flag variable is passed by ref to every typed read in this method,
			// including the bool and UInt64 reads below. Each Specified field is copied right
			// after its own call, because the next call is handed the same variable.
			bool contactIdFlag = false;
			contactId = GetElementAsInt(sXML, "contactId", ref contactIdFlag); contactIdSpecified = contactIdFlag;
			userIdsTempList.Clear();
			// The ref index carries the position between calls; the loop ends when an empty string
			// comes back.
			psUserIdsXML = GetElement(sXML, "userIds", ref userIdsIndex);
			while (psUserIdsXML != "")
			{
				string userIdsTemp = psUserIdsXML;
				userIdsTempList.Add(userIdsTemp);
				psUserIdsXML = GetElement(sXML, "userIds", ref userIdsIndex);
			}
			// With no userIds elements the array is not assigned and keeps its prior value.
			if (userIdsTempList.Count > 0)
			{
				userIds = new string[userIdsTempList.Count];
				for (int i = 0; i < userIdsTempList.Count; i++)
				{
					userIds[i] = (string)userIdsTempList[i];
				}
			}
				
			/* optional */
			level = GetElement(sXML, "level");
				
			/* optional */
			detail = GetElementAsBool(sXML, "detail", ref contactIdFlag); detailSpecified = contactIdFlag;
				
			/* optional */
			includeRPID = GetElementAsBool(sXML, "includeRPID", ref contactIdFlag); includeRPIDSpecified = contactIdFlag;
				
			/* optional */
			duration = GetElementAsULong(sXML, "duration", ref contactIdFlag); durationSpecified = contactIdFlag;
				
			/* optional */
			identifier = GetElement(sXML, "identifier");
				
		}
	}
} 
