/*
 * Request that publishes a user's presence. It holds one person part, an array of device parts and
 * an expiration string. Serialization writes them in that order: the person wrapper if set, one
 * device wrapper per non-null entry, then expiration. Deserialization reads the same three names
 * and builds objects from the nested text. Equality compares person, then the device array entry
 * by entry, then expiration.
 */
using System;

using System.Xml;
using System.Collections;

namespace SparkManager
{
	/// <summary>
	/// PublishUserPresenceRequest
	/// </summary>
	public class PublishUserPresenceRequest : BaseRequest
	{
		public PersonPresence person; /* mandatory */
		public DevicePresence[]   	device; /* mandatory */
		public string   	expiration; /* mandatory */

		/***************************************
		 * Operators
		 * *************************************/
		public static bool operator == (PublishUserPresenceRequest lhs, PublishUserPresenceRequest rhs) 
		{
			if (((object)lhs == null) && ((object)rhs == null))
				return true;

			if (((object)lhs == null) || ((object)rhs == null))
				return false;

			return lhs.Equals(rhs);
		}
		
		public static bool operator != (PublishUserPresenceRequest lhs, PublishUserPresenceRequest rhs) 
		{
			return !(lhs == rhs);
		}
		
		public override bool Equals(object obj)
		{
			if (obj as PublishUserPresenceRequest == (PublishUserPresenceRequest)null)
				return false;

			if (!base.Equals(obj))
				return false;

					
			PublishUserPresenceRequest rhs = (PublishUserPresenceRequest) obj;

			// Compared with PersonPresence's operator, so the result depends on that type.
			if (this.person != rhs.person)
					return false;

			// A null array equals only a null array. Otherwise the lengths must match and each
			// index is compared with DevicePresence's != operator.
			if (this.device == null && rhs.device != null || this.device != null && rhs.device == null)
					return false;
			else
			{
				if (this.device != null && rhs.device != null)
				{
					if (this.device.Length != rhs.device.Length)
						return false;

					for (int i = 0; i < this.device.Length;i++)
					{
						if (this.device[i] != rhs.device[i])
							return false;
					}
				}
			}

			// Expiration is a string, compared by value.
			if (this.expiration != rhs.expiration)
					return false;
						
			return true;

		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public override void SerializeProperties(XmlTextWriter xmlWriter)
		{
			// The person element is written only when person is set.
			if (person != (PersonPresence)null) 
			{
				xmlWriter.WriteStartElement(null, "person", null);
				person.SerializeProperties(xmlWriter);
				xmlWriter.WriteEndElement();
			}
			if (device != null)
			{
				foreach (DevicePresence deviceIT in device)
				{
					// Null devices are skipped, so an array of three with one null writes two
					// device elements and is read back as a two-entry array.
					if (deviceIT == (DevicePresence)null)
						continue;
					xmlWriter.WriteStartElement(null, "device", null);
					deviceIT.SerializeProperties(xmlWriter);
					xmlWriter.WriteEndElement();
				}
			}
			// Written unconditionally, even when expiration is null.
			xmlWriter.WriteElementString("expiration", expiration);
		}

		public override void DeserializeProperties(string sXML)
		{
			/* Mandatory */
			string psPersonXML = GetElement(sXML, "person");
			// With no person text, person is not assigned and keeps its current value.
			if (psPersonXML != "")
			{
				person = new PersonPresence();
				person.DeserializeProperties(psPersonXML);
			}
			/* Mandatory */
			string psDeviceXML = "";
			ArrayList deviceTempList = new ArrayList();  
			int deviceIndex = 0;
			deviceTempList.Clear();
			// The ref index moves the search forward on each call, and an empty result ends the
			// loop.
			psDeviceXML = GetElement(sXML, "device", ref deviceIndex);
			while (psDeviceXML != "")
			{
				DevicePresence deviceTemp = new DevicePresence();
				deviceTemp.DeserializeProperties(psDeviceXML);
				deviceTempList.Add(deviceTemp);
				psDeviceXML = GetElement(sXML, "device", ref deviceIndex);
			}
			// With no device elements the array is not assigned.
			if (deviceTempList.Count > 0)
			{
				device = new DevicePresence[deviceTempList.Count];
				for (int i = 0; i < deviceTempList.Count; i++)
				{
					device[i] = (DevicePresence)deviceTempList[i];
				}
			}
				
			/* Mandatory */
			expiration = GetElement(sXML, "expiration");
				
		}
	}
} 
