/*
 * Defines presence records that write themselves as XML child elements and read themselves back
 * from an XML string. PresenceElement, PersonPresence and DevicePresence are flat records of
 * scalar fields. PresenceData nests PresenceElement records under channelData and personData tags.
 * UserPresentity nests a PersonPresence under a person tag and DevicePresence records under
 * repeated devices tags. Each container calls the child's SerializeProperties between its own
 * start and end tags, and on reading hands the extracted inner XML to a fresh child's
 * DeserializeProperties, so the tag names written and read must stay identical.
 */
using System;
using System.Xml;

namespace SparkManager
{
    public class PresenceElement : XMLObject
	{
		/// <summary>
		/// Enum-typed fields go out as text through each helper's GetNameFromType and come back
		/// through GetTypeFromName, so those helpers' name tables decide the XML text.
		/// </summary>
		public PresenceState.TYPE state;
		public PresenceChannel.TYPE channel;
		public VendorClass.TYPE vClass;
		public String message;
		/// <summary>
		/// Starts at 80 only for objects built in code; DeserializeProperties always overwrites it
		/// with whatever GetElementAsInt returns for the priority tag.
		/// </summary>
		public int priority = 80;
		public String contact;
		public LocationMode.TYPE mode;

				/// <summary>
				/// Handles null on either side before calling Equals, so two nulls are equal and a
				/// null never equals an instance; casting to object keeps these null tests from
				/// re-entering this operator.
				/// </summary>
				public static bool operator == (PresenceElement lhs, PresenceElement rhs)
				{
					if (((object)lhs == null) && ((object)rhs == null)) return true;

					if (((object)lhs == null) || ((object)rhs == null)) return false;

					return (lhs.Equals(rhs));
				}

				public static bool operator != (PresenceElement lhs, PresenceElement rhs)
				{
					return !(lhs == rhs);
				}

				/// <summary>
				/// The as-test calls the overloaded == with a null right side, which is false for
				/// any instance, so arguments of other types are rejected before the cast. After
				/// the inherited check, fields are compared one by one, and strings compare by
				/// value.
				/// </summary>
				public override bool Equals(Object obj)
				{
					if (obj as PresenceElement == null) return false;
					if (base.Equals(obj) == false) return false;
					PresenceElement cmp = (PresenceElement)obj;

					if (state != cmp.state) return false;
					if (channel != cmp.channel) return false;
					if (vClass != cmp.vClass) return false;
					if (message != cmp.message) return false;
					if (priority != cmp.priority) return false;
					if (contact != cmp.contact) return false;
					if (mode != cmp.mode) return false;

					return true;
				}

				public override int GetHashCode()
				{
					return base.GetHashCode();
				}

				/// <summary>
				/// Writes one child element per field in a fixed order; message is omitted when
				/// null, while contact is written whatever its value. priority goes out as decimal
				/// text, e.g. 80 becomes "80".
				/// </summary>
				public override void SerializeProperties(XmlTextWriter xmlWriter)
		{
			xmlWriter.WriteElementString("state", PresenceState.GetNameFromType(state));
			xmlWriter.WriteElementString("channel", PresenceChannel.GetNameFromType(channel));
			xmlWriter.WriteElementString("vClass", VendorClass.GetNameFromType(vClass));
			if (message != null)
			{
				xmlWriter.WriteElementString("message", message);
			}
			xmlWriter.WriteElementString("priority", Convert.ToString(priority));
			xmlWriter.WriteElementString("contact", contact);
			xmlWriter.WriteElementString("mode", LocationMode.GetNameFromType(mode));
		}

		/// <summary>
		/// Every field is reassigned from the tag of the same name in sXML, so values set before
		/// the call, such as the priority default, do not survive.
		/// </summary>
		public override void DeserializeProperties(String sXML)
		{
			//state
			state = PresenceState.GetTypeFromName(GetElement(sXML, "state"));

			//channel
			channel = PresenceChannel.GetTypeFromName(GetElement(sXML, "channel"));

			//vClass
			vClass = VendorClass.GetTypeFromName(GetElement(sXML, "vClass"));

			//message
			message = GetElement(sXML, "message");

			//priority
			priority = GetElementAsInt(sXML, "priority");

			//contact
			contact = GetElement(sXML, "contact");

			//mode
			mode = LocationMode.GetTypeFromName(GetElement(sXML, "mode"));
		}
	}

	/// <summary>
	/// Holds identity strings, an optional contactId, a list of PresenceElement records under
	/// channelData and a single one under personData.
	/// </summary>
	public class PresenceData : XMLObject
	{
		public String userId;
		public String presentity;
		public int contactId;
		/// <summary>
		/// Decides whether contactId is written at all; after reading, it holds the flag
		/// GetElementAsInt set through its ref argument.
		/// </summary>
		public bool contactIdSpecified;
		public PresenceElement[] channelData;
		public PresenceElement personData;
		/// <summary>
		/// True for objects built in code; reading replaces it with the parsed isCalculated tag.
		/// </summary>
		public bool isCalculated = true;

				public static bool operator == (PresenceData lhs, PresenceData rhs)
				{
					if (((object)lhs == null) && ((object)rhs == null)) return true;

					if (((object)lhs == null) || ((object)rhs == null)) return false;

					return (lhs.Equals(rhs));
				}

				public static bool operator != (PresenceData lhs, PresenceData rhs)
				{
					return !(lhs == rhs);
				}

				/// <summary>
				/// channelData passes when both sides are null and fails when exactly one is;
				/// otherwise the lengths must match and each pair goes through the overloaded !=,
				/// which also handles null slots. For example [a, b] and [a, c] differ if b and c
				/// differ in any field.
				/// </summary>
				public override bool Equals(Object obj)
				{
					if (obj as PresenceData == null) return false;
					if (base.Equals(obj) == false) return false;
					PresenceData cmp = (PresenceData)obj;

					if (userId != cmp.userId) return false;
					if (presentity != cmp.presentity) return false;
					if (contactId != cmp.contactId) return false;
					if (contactIdSpecified != cmp.contactIdSpecified) return false;
					if ((channelData == null) && (cmp.channelData != null)) return false;

					if ((channelData != null) && (cmp.channelData == null))
					{
						return false;
					}
					else
					{
						if (channelData != null)
						{
							if (channelData.Length != cmp.channelData.Length) return false;

							for (int i = 0; i < channelData.Length; i++)
							{
								if (channelData[i] != cmp.channelData[i]) return false;
							}
						}
					}
					if (personData != cmp.personData) return false;
					if (isCalculated != cmp.isCalculated) return false;

					return true;
				}

				public override int GetHashCode()
				{
					return base.GetHashCode();
				}

				/// <summary>
				/// contactId is written only when contactIdSpecified is set, so a value of 0 with
				/// the flag clear leaves no tag. Null channelData slots are skipped, so [a, null,
				/// b] is written as two channelData elements and reads back as a two-item array.
				/// </summary>
				public override void SerializeProperties(XmlTextWriter xmlWriter)
		{
			xmlWriter.WriteElementString("userId", userId);
			xmlWriter.WriteElementString("presentity", presentity);
			if (contactIdSpecified)
			{
				xmlWriter.WriteElementString("contactId", Convert.ToString(contactId));
			}
			if (channelData != null)
			{
				foreach (PresenceElement pe in channelData)
				{
					if (pe == null) continue;

					xmlWriter.WriteStartElement(null, "channelData", null);
					pe.SerializeProperties(xmlWriter);
					xmlWriter.WriteEndElement();
				}
			}
			if (personData != null)
			{
				xmlWriter.WriteStartElement(null, "personData", null);
				personData.SerializeProperties(xmlWriter);
				xmlWriter.WriteEndElement();
			}
			WriteBoolElement(xmlWriter, "isCalculated", isCalculated);
		}

		public override void DeserializeProperties(String sXML)
		{
			int fromIndex;
			string tmpValue = "";

			//userId
			userId = GetElement(sXML, "userId");

			//presentity
			presentity = GetElement(sXML, "presentity");

			//contactId
			bool contactIdClientSpecified = false;
			// The flag starts false and is passed by ref, so the presence of the tag is reported
			// separately from the parsed number.
			contactId = GetElementAsInt(sXML, "contactId", ref contactIdClientSpecified);
			contactIdSpecified = contactIdClientSpecified;

			//channelData
			fromIndex = 0;

			System.Collections.ArrayList channelDataList = new System.Collections.ArrayList();
			channelDataList.Clear();

			// fromIndex is shared by ref across calls; the loop relies on each call moving it past
			// the block just read and stops at the first empty result, collecting the blocks in
			// document order.
			tmpValue = GetElement(sXML, "channelData", ref fromIndex);
			while (tmpValue != "")
			{
				PresenceElement channelDataElem = new PresenceElement();
				channelDataElem.DeserializeProperties(tmpValue);

				channelDataList.Add(channelDataElem);

				tmpValue = GetElement(sXML, "channelData", ref fromIndex);
			}

			// The array is built only when at least one block was found; with none, channelData
			// keeps its earlier value, null on a fresh object.
			if (channelDataList.Count > 0)
			{
				channelData = new PresenceElement[channelDataList.Count];
				for (int i=0; i<channelDataList.Count; i++)
				{
					channelData[i] = (PresenceElement)channelDataList[i];
				}
			}

			//personData
			tmpValue = GetElement(sXML, "personData");
			// personData is created only when its tag yields text; otherwise the field is left as
			// it was.
			if (tmpValue != "")
			{
				personData = new PresenceElement();
				personData.DeserializeProperties(tmpValue);
			}

			//isCalculated
			isCalculated = GetElementAsBool(sXML, "isCalculated");
		}
	}

	/// <summary>
	/// Flat record whose fields each map to a child element of the same name; isCalculated goes
	/// through the inherited WriteBoolElement and GetElementAsBool helpers.
	/// </summary>
	public class PersonPresence : XMLObject
	{
		public String entity;
		public String modeIcon;
		public String modeLabel;
		public String modeType;
		public String note;
		public String status;
		public bool isCalculated;
		public String systemMessage;
		public String userId;

				public static bool operator == (PersonPresence lhs, PersonPresence rhs)
				{
					if (((object)lhs == null) && ((object)rhs == null)) return true;

					if (((object)lhs == null) || ((object)rhs == null)) return false;

					return (lhs.Equals(rhs));
				}

				public static bool operator != (PersonPresence lhs, PersonPresence rhs)
				{
					return !(lhs == rhs);
				}

				/// <summary>
				/// All nine fields are compared by value after the inherited check; one differing
				/// string, including a null against an empty one, makes the records unequal.
				/// </summary>
				public override bool Equals(Object obj)
				{
					if (obj as PersonPresence == null) return false;
					if (base.Equals(obj) == false) return false;
					PersonPresence cmp = (PersonPresence)obj;

					if (entity != cmp.entity) return false;
					if (modeIcon != cmp.modeIcon) return false;
					if (modeLabel != cmp.modeLabel) return false;
					if (modeType != cmp.modeType) return false;
					if (note != cmp.note) return false;
					if (status != cmp.status) return false;
					if (isCalculated != cmp.isCalculated) return false;
					if (systemMessage != cmp.systemMessage) return false;
					if (userId != cmp.userId) return false;

					return true;
				}

				public override int GetHashCode()
				{
					return base.GetHashCode();
				}

				/// <summary>
				/// Unlike PresenceElement's message, no field is skipped when null.
				/// </summary>
				public override void SerializeProperties(XmlTextWriter xmlWriter)
		{
			xmlWriter.WriteElementString("entity", entity);
			xmlWriter.WriteElementString("modeIcon", modeIcon);
			xmlWriter.WriteElementString("modeLabel", modeLabel);
			xmlWriter.WriteElementString("modeType", modeType);
			xmlWriter.WriteElementString("note", note);
			xmlWriter.WriteElementString("status", status);
			WriteBoolElement(xmlWriter, "isCalculated", isCalculated);
			xmlWriter.WriteElementString("systemMessage", systemMessage);
			xmlWriter.WriteElementString("userId", userId);
		}

		public override void DeserializeProperties(String sXML)
		{
			//entity
			entity = GetElement(sXML, "entity");

			//modeIcon
			modeIcon = GetElement(sXML, "modeIcon");

			//modeLabel
			modeLabel = GetElement(sXML, "modeLabel");

			//modeType
			modeType = GetElement(sXML, "modeType");

			//note
			note = GetElement(sXML, "note");

			//status
			status = GetElement(sXML, "status");

			//isCalculated
			isCalculated = GetElementAsBool(sXML, "isCalculated");

			//systemMessage
			systemMessage = GetElement(sXML, "systemMessage");

			//userId
			userId = GetElement(sXML, "userId");
		}
	}

	public class DevicePresence : XMLObject
	{
		public String deviceClass;
		public String modeType;
		public String activity;
		public String contact;
		public String extendedState;
		public String normalizedState;
		public String id;
		public String status;

				public static bool operator == (DevicePresence lhs, DevicePresence rhs)
				{
					if (((object)lhs == null) && ((object)rhs == null)) return true;

					if (((object)lhs == null) || ((object)rhs == null)) return false;

					return (lhs.Equals(rhs));
				}

				public static bool operator != (DevicePresence lhs, DevicePresence rhs)
				{
					return !(lhs == rhs);
				}

				public override bool Equals(Object obj)
				{
					if (obj as DevicePresence == null) return false;
					if (base.Equals(obj) == false) return false;
					DevicePresence cmp = (DevicePresence)obj;

					if (deviceClass != cmp.deviceClass) return false;
					if (modeType != cmp.modeType) return false;
					if (activity != cmp.activity) return false;
					if (contact != cmp.contact) return false;
					if (extendedState != cmp.extendedState) return false;
					if (normalizedState != cmp.normalizedState) return false;
					if (id != cmp.id) return false;
					if (status != cmp.status) return false;

					return true;
				}

				public override int GetHashCode()
				{
					return base.GetHashCode();
				}

				public override void SerializeProperties(XmlTextWriter xmlWriter)
		{
			xmlWriter.WriteElementString("deviceClass", deviceClass);
			xmlWriter.WriteElementString("modeType", modeType);
			xmlWriter.WriteElementString("activity", activity);
			xmlWriter.WriteElementString("contact", contact);
			xmlWriter.WriteElementString("extendedState", extendedState);
			xmlWriter.WriteElementString("normalizedState", normalizedState);
			xmlWriter.WriteElementString("id", id);
			xmlWriter.WriteElementString("status", status);
		}

		public override void DeserializeProperties(String sXML)
		{
			//deviceClass
			deviceClass = GetElement(sXML, "deviceClass");

			//modeType
			modeType = GetElement(sXML, "modeType");

			//activity
			activity = GetElement(sXML, "activity");

			//contact
			contact = GetElement(sXML, "contact");

			//extendedState
			extendedState = GetElement(sXML, "extendedState");

			//normalizedState
			normalizedState = GetElement(sXML, "normalizedState");

			//id
			id = GetElement(sXML, "id");

			//status
			status = GetElement(sXML, "status");
		}
	}

	/// <summary>
	/// Pairs one PersonPresence with any number of DevicePresence records, each device wrapped in
	/// its own devices element.
	/// </summary>
	public class UserPresentity : XMLObject
	{
		public PersonPresence person;
		public DevicePresence[] devices;

				public static bool operator == (UserPresentity lhs, UserPresentity rhs)
				{
					if (((object)lhs == null) && ((object)rhs == null)) return true;

					if (((object)lhs == null) || ((object)rhs == null)) return false;

					return (lhs.Equals(rhs));
				}

				public static bool operator != (UserPresentity lhs, UserPresentity rhs)
				{
					return !(lhs == rhs);
				}

				/// <summary>
				/// person goes through the overloaded !=, so two nulls pass; devices then follows
				/// the same null, length and element-by-element rule as PresenceData.channelData.
				/// </summary>
				public override bool Equals(Object obj)
				{
					if (obj as UserPresentity == null) return false;
					if (base.Equals(obj) == false) return false;
					UserPresentity cmp = (UserPresentity)obj;

					if (person != cmp.person) return false;
					if ((devices == null) && (cmp.devices != null)) return false;

					if ((devices != null) && (cmp.devices == null))
					{
						return false;
					}
					else
					{
						if (devices != null)
						{
							if (devices.Length != cmp.devices.Length) return false;

							for (int i = 0; i < devices.Length; i++)
							{
								if (devices[i] != cmp.devices[i]) return false;
							}
						}
					}
					
					return true;
				}

				public override int GetHashCode()
				{
					return base.GetHashCode();
				}

				/// <summary>
				/// person is written only when set; null device slots are skipped, so fewer devices
				/// can be read back than the array held.
				/// </summary>
				public override void SerializeProperties(XmlTextWriter xmlWriter)
		{
			if (person != null)
			{
				xmlWriter.WriteStartElement(null, "person", null);
				person.SerializeProperties(xmlWriter);
				xmlWriter.WriteEndElement();
			}
			if (devices != null)
			{
				foreach (DevicePresence dp in devices)
				{
					if (dp == null) continue;

					xmlWriter.WriteStartElement(null, "devices", null);
					dp.SerializeProperties(xmlWriter);
					xmlWriter.WriteEndElement();
				}
			}
		}

		public override void DeserializeProperties(String sXML)
		{
			int fromIndex;
			string tmpValue = "";

			//person
			tmpValue = GetElement(sXML, "person");
			if (tmpValue != "")
			{
				person = new PersonPresence();
				person.DeserializeProperties(tmpValue);
			}

			//devices
			fromIndex = 0;

			System.Collections.ArrayList devicesList = new System.Collections.ArrayList();
			devicesList.Clear();

			// Same scan as in PresenceData: fromIndex advances by ref and the loop ends at the
			// first empty result; with no devices blocks the field is left unchanged.
			tmpValue = GetElement(sXML, "devices", ref fromIndex);
			while (tmpValue != "")
			{
				DevicePresence devicesElem = new DevicePresence();
				devicesElem.DeserializeProperties(tmpValue);

				devicesList.Add(devicesElem);

				tmpValue = GetElement(sXML, "devices", ref fromIndex);
			}

			if (devicesList.Count > 0)
			{
				devices = new DevicePresence[devicesList.Count];
				for (int i=0; i<devicesList.Count; i++)
				{
					devices[i] = (DevicePresence)devicesList[i];
				}
			}
		}
	}
}
