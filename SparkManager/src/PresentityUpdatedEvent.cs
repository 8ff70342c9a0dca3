/*
 * Event that reports a presence update. It has two strings and optional person and device presence
 * parts. The strings are always written as elements. Each presence part is written as a wrapper
 * element around its own serialized properties only when it is set, and it is rebuilt only when
 * that wrapper's text is found. Equality checks every field in turn after base.Equals.
 */
using System;

using System.Xml;

namespace SparkManager
{
	/// <summary>
	/// PresentityUpdatedEvent
	/// </summary>
	public class PresentityUpdatedEvent : BaseMessage
	{
		public string   	propertyType; /* mandatory */
		public string   	fullRPID; /* mandatory */
		public PersonPresence personPresence; /* optional */
		public DevicePresence devicePresence; /* optional */

		/***************************************
		 * Operators
		 * *************************************/
		public static bool operator == (PresentityUpdatedEvent lhs, PresentityUpdatedEvent rhs) 
		{
			if (((object)lhs == null) && ((object)rhs == null))
				return true;

			if (((object)lhs == null) || ((object)rhs == null))
				return false;

			return lhs.Equals(rhs);
		}
		
		public static bool operator != (PresentityUpdatedEvent lhs, PresentityUpdatedEvent rhs) 
		{
			return !(lhs == rhs);
		}
		
		public override bool Equals(object obj)
		{
			if (obj as PresentityUpdatedEvent == (PresentityUpdatedEvent)null)
				return false;

			if (!base.Equals(obj))
				return false;

					
			PresentityUpdatedEvent rhs = (PresentityUpdatedEvent) obj;

			// The two strings are compared by value.
			if (this.propertyType != rhs.propertyType)
					return false;

			if (this.fullRPID != rhs.fullRPID)
					return false;

			// The presence parts are compared with the operators of PersonPresence and
			// DevicePresence, so the outcome depends on those types.
			if (this.personPresence != rhs.personPresence)
					return false;

			if (this.devicePresence != rhs.devicePresence)
					return false;
						
			return true;

		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public override void SerializeProperties(XmlTextWriter xmlWriter)
		{
			// Written without a null check, unlike the two optional parts below.
			xmlWriter.WriteElementString("propertyType", propertyType);
			xmlWriter.WriteElementString("fullRPID", fullRPID);
			// The cast to PersonPresence makes this comparison use that type's != operator.
			if (personPresence != (PersonPresence)null) 
			{
				xmlWriter.WriteStartElement(null, "personPresence", null);
				personPresence.SerializeProperties(xmlWriter);
				xmlWriter.WriteEndElement();
			}
			if (devicePresence != (DevicePresence)null) 
			{
				xmlWriter.WriteStartElement(null, "devicePresence", null);
				devicePresence.SerializeProperties(xmlWriter);
				xmlWriter.WriteEndElement();
			}
		}

		public override void DeserializeProperties(string sXML)
		{
			/* Mandatory */
			propertyType = GetElement(sXML, "propertyType");
				
			/* Mandatory */
			fullRPID = GetElement(sXML, "fullRPID");
				
			/* optional */
			string psPersonPresenceXML = GetElement(sXML, "personPresence");
			// When the element is missing the field is not assigned, so a new instance keeps null.
			if (psPersonPresenceXML != "")
			{
				personPresence = new PersonPresence();
				personPresence.DeserializeProperties(psPersonPresenceXML);
			}

			/* optional */
			string psDevicePresenceXML = GetElement(sXML, "devicePresence");
			// Same rule for the device part: a new object is created only when its text was found.
			if (psDevicePresenceXML != "")
			{
				devicePresence = new DevicePresence();
				devicePresence.DeserializeProperties(psDevicePresenceXML);
			}
		}
	}
} 
