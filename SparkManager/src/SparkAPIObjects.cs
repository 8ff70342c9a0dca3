/*
 * Defines the XML-serializable request, response and event objects for instant-message sessions,
 * messages, passwords and participants, plus the contact and contact-identity records they carry.
 * Each class pairs a null-aware ==/!= with a field-by-field Equals. It writes its fields as child
 * elements in SerializeProperties and rebuilds them from an XML string in DeserializeProperties,
 * using the base helpers GetElement, GetElementAsBool and GetElementAsInt. A nested object is
 * written inside a wrapper element named after its field, and read back by handing that element's
 * text to a fresh instance's DeserializeProperties. Repeated fields become one element per array
 * entry and are read back by calling GetElement with a shared index until it returns an empty
 * string.
 */
using System;
using System.Xml;

namespace SparkManager
	{
	/// <summary>
	/// Event carrying a newly created session, whether it is incoming, and an optional contact id
	/// whose presence is tracked separately by contactIdSpecified.
	/// </summary>
	public class InstantMessageSessionCreatedEvent : BaseMessage
		{
		public bool incoming;
		public InstantMessageSession session;
		public int contactId;
		/// <summary>
		/// Set by DeserializeProperties from the parse result and checked by SerializeProperties,
		/// so contactId is written only when this is true; an unspecified default of 0 never
		/// appears in the XML.
		/// </summary>
		public bool contactIdSpecified;

		public static bool operator ==(InstantMessageSessionCreatedEvent lhs, InstantMessageSessionCreatedEvent rhs)
			{
			// Both operands are cast to Object so these checks compare references instead of
			// calling this operator again, which would recurse without end. Two nulls are equal,
			// one null is unequal, and only two non-null objects reach Equals.
			if (((Object)lhs == null) && ((Object)rhs == null))
				{ return true; }
			else if (((Object)lhs == null) || ((Object)rhs == null))
				{ return false; }
			return (lhs.Equals(rhs)); //use Equals() to do the comparison
			}

		public static bool operator !=(InstantMessageSessionCreatedEvent lhs, InstantMessageSessionCreatedEvent rhs)
			{
			// Defined as the negation of == so both operators always agree, null operands
			// included.
			return !(lhs == rhs);
			}

		public override Boolean Equals(Object obj)
			{
			// The as cast yields null both for a null argument and for an object of another type,
			// so either case is unequal before any field is compared.
			if (obj as InstantMessageSessionCreatedEvent == null) { return (false); }
			// The base class fields must match first; only then are this class's own fields
			// compared.
			if (!base.Equals(obj)) { return (false); }

			InstantMessageSessionCreatedEvent iMObj = (InstantMessageSessionCreatedEvent)obj;

			// Fields are checked in order and the first difference returns false. contactId and
			// contactIdSpecified are compared separately, so two events holding the same id but
			// different specified flags are unequal.
			if (this.incoming != iMObj.incoming) { return (false); } else
			if (this.session != iMObj.session) { return (false); } else
			if (this.contactId != iMObj.contactId) { return (false); } else
			if (this.contactIdSpecified != iMObj.contactIdSpecified) { return (false); }
			return (true);
			}

		public override int GetHashCode()
			{
			return (base.GetHashCode());
			}

		//serialization
		public override void SerializeProperties(XmlTextWriter xmlWriter)
			{
			// incoming is written on every call, unlike session and contactId, which are written
			// only under their conditions below.
			WriteBoolElement(xmlWriter, "incoming", this.incoming);

			// A null session writes nothing; on the read side a session is only built when
			// GetElement returns non-empty text for this element.
			if (this.session != null)
			{
				// The session's own fields become children of a session wrapper element;
				// DeserializeProperties passes that element's text back to
				// InstantMessageSession.DeserializeProperties.
				xmlWriter.WriteStartElement(null, "session", null);
				this.session.SerializeProperties(xmlWriter);
				xmlWriter.WriteEndElement();
			}

			// Example: contactId 42 with contactIdSpecified true writes a contactId element with
			// text 42; with the flag false the element is omitted even though the field still
			// holds 42.
			if (this.contactIdSpecified == true) xmlWriter.WriteElementString("contactId", Convert.ToString(this.contactId));
			}

		public override void DeserializeProperties(String sXML)
			{
			String sTemp;
			// A ref argument must be assigned before the call; GetElementAsInt then reports
			// through it whether contactId was read.
			Boolean bParsedValid = false;

			this.incoming = this.GetElementAsBool(sXML, "incoming");

			sTemp = this.GetElement(sXML, "session");
			// On empty text the session field is not reset, so deserializing into a reused object
			// keeps its previous session.
			if (sTemp != "")
			{
				this.session = new InstantMessageSession();
				this.session.DeserializeProperties(sTemp);
			}

			this.contactId = this.GetElementAsInt(sXML, "contactId", ref bParsedValid);
			// Copying the parse result into contactIdSpecified lets a later SerializeProperties
			// reproduce the presence or absence of contactId.
			this.contactIdSpecified = bParsedValid;
			}

		}

	/// <summary>
	/// Request to end a session, identified by sessionId together with the from value; both strings
	/// are written on every serialization.
	/// </summary>
	public class EndInstantMessageSessionRequest : BaseRequest
		{
		public String sessionId;
		public String from;

		public static bool operator ==(EndInstantMessageSessionRequest lhs, EndInstantMessageSessionRequest rhs)
			{
			if (((Object)lhs == null) && ((Object)rhs == null))
				{ return true; }
			else if (((Object)lhs == null) || ((Object)rhs == null))
				{ return false; }
			return (lhs.Equals(rhs)); //use Equals() to do the comparison
			}

		public static bool operator !=(EndInstantMessageSessionRequest lhs, EndInstantMessageSessionRequest rhs)
			{
			return !(lhs == rhs);
			}

		public override Boolean Equals(Object obj)
			{
			if (obj as EndInstantMessageSessionRequest == null) { return (false); }
			if (!base.Equals(obj)) { return (false); }

			EndInstantMessageSessionRequest iMObj = (EndInstantMessageSessionRequest)obj;

			// String != compares by value, so a null field differs from any non-null one,
			// including an empty string.
			if (this.sessionId != iMObj.sessionId) { return (false); } else
			if (this.from != iMObj.from) { return (false); };
			return (true);
			}

		public override int GetHashCode()
			{
			return (base.GetHashCode());
			}

		//serialization
		public override void SerializeProperties(XmlTextWriter xmlWriter)
			{
			xmlWriter.WriteElementString("sessionId", this.sessionId);
			xmlWriter.WriteElementString("from", this.from);
			}

		public override void DeserializeProperties(String sXML)
			{
			// Each field is read by name on its own, so either element can be missing without
			// affecting the other.
			this.sessionId = this.GetElement(sXML, "sessionId");
			this.from = this.GetElement(sXML, "from");
			}

		}

	/// <summary>
	/// Response with no fields of its own; it does not override the serialization methods, so those
	/// come entirely from BaseResponse.
	/// </summary>
	public class EndInstantMessageSessionResponse : BaseResponse
		{

		public static bool operator ==(EndInstantMessageSessionResponse lhs, EndInstantMessageSessionResponse rhs)
			{
			if (((Object)lhs == null) && ((Object)rhs == null))
				{ return true; }
			else if (((Object)lhs == null) || ((Object)rhs == null))
				{ return false; }
			return (lhs.Equals(rhs)); //use Equals() to do the comparison
			}

		public static bool operator !=(EndInstantMessageSessionResponse lhs, EndInstantMessageSessionResponse rhs)
			{
			return !(lhs == rhs);
			}

		public override Boolean Equals(Object obj)
			{
			if (obj as EndInstantMessageSessionResponse == null) { return (false); }
			if (!base.Equals(obj)) { return (false); }

			EndInstantMessageSessionResponse iMObj = (EndInstantMessageSessionResponse)obj;

			// With no extra fields, only the type check and base.Equals decide the result.
			return (true);
			}

		public override int GetHashCode()
			{
			return (base.GetHashCode());
			}

		}

	/// <summary>
	/// Event with the same two fields, equality rules and XML layout as
	/// EndInstantMessageSessionRequest, but derived from BaseMessage.
	/// </summary>
	public class InstantMessageSessionEndedEvent : BaseMessage
		{
		public String sessionId;
		public String from;

		public static bool operator ==(InstantMessageSessionEndedEvent lhs, InstantMessageSessionEndedEvent rhs)
			{
			if (((Object)lhs == null) && ((Object)rhs == null))
				{ return true; }
			else if (((Object)lhs == null) || ((Object)rhs == null))
				{ return false; }
			return (lhs.Equals(rhs)); //use Equals() to do the comparison
			}

		public static bool operator !=(InstantMessageSessionEndedEvent lhs, InstantMessageSessionEndedEvent rhs)
			{
			return !(lhs == rhs);
			}

		public override Boolean Equals(Object obj)
			{
			if (obj as InstantMessageSessionEndedEvent == null) { return (false); }
			if (!base.Equals(obj)) { return (false); }

			InstantMessageSessionEndedEvent iMObj = (InstantMessageSessionEndedEvent)obj;

			if (this.sessionId != iMObj.sessionId) { return (false); } else
			if (this.from != iMObj.from) { return (false); };
			return (true);
			}

		public override int GetHashCode()
			{
			return (base.GetHashCode());
			}

		//serialization
		public override void SerializeProperties(XmlTextWriter xmlWriter)
			{
			xmlWriter.WriteElementString("sessionId", this.sessionId);
			xmlWriter.WriteElementString("from", this.from);
			}

		public override void DeserializeProperties(String sXML)
			{
			this.sessionId = this.GetElement(sXML, "sessionId");
			this.from = this.GetElement(sXML, "from");
			}
		}

	/// <summary>
	/// Request wrapping one InstantMessage, written as a message element that holds the message's
	/// own fields.
	/// </summary>
	public class SendInstantMessageRequest : BaseRequest
		{
		public InstantMessage message;

		public static bool operator ==(SendInstantMessageRequest lhs, SendInstantMessageRequest rhs)
			{
			if (((Object)lhs == null) && ((Object)rhs == null))
				{ return true; }
			else if (((Object)lhs == null) || ((Object)rhs == null))
				{ return false; }
			return (lhs.Equals(rhs)); //use Equals() to do the comparison
			}

		public static bool operator !=(SendInstantMessageRequest lhs, SendInstantMessageRequest rhs)
			{
			return !(lhs == rhs);
			}

		public override Boolean Equals(Object obj)
			{
			if (obj as SendInstantMessageRequest == null) { return (false); }
			if (!base.Equals(obj)) { return (false); }

			SendInstantMessageRequest iMObj = (SendInstantMessageRequest)obj;

			if (this.message != iMObj.message) { return (false); };
			return (true);
			}

		public override int GetHashCode()
			{
			return (base.GetHashCode());
			}

		//serialization
		public override void SerializeProperties(XmlTextWriter xmlWriter)
			{
			// For a null message nothing is written, so the request serializes with no child
			// elements of its own.
			if (this.message != null)
			{
				xmlWriter.WriteStartElement(null, "message", null);
				this.message.SerializeProperties(xmlWriter);
				xmlWriter.WriteEndElement();
			}
			}

		public override void DeserializeProperties(String sXML)
			{
			String sTemp;
			sTemp = this.GetElement(sXML, "message");
			// A message object is created only when GetElement returns non-empty text; otherwise
			// message keeps whatever value it had.
			if (sTemp != "")
			{
				this.message = new InstantMessage();
				this.message.DeserializeProperties(sTemp);
			}
			}
		}

	/// <summary>
	/// Response with no fields of its own; equality reduces to the type check plus base.Equals.
	/// </summary>
	public class SendInstantMessageResponse : BaseResponse
		{

		public static bool operator ==(SendInstantMessageResponse lhs, SendInstantMessageResponse rhs)
			{
			if (((Object)lhs == null) && ((Object)rhs == null))
				{ return true; }
			else if (((Object)lhs == null) || ((Object)rhs == null))
				{ return false; }
			return (lhs.Equals(rhs)); //use Equals() to do the comparison
			}

		public static bool operator !=(SendInstantMessageResponse lhs, SendInstantMessageResponse rhs)
			{
			return !(lhs == rhs);
			}

		public override Boolean Equals(Object obj)
			{
			if (obj as SendInstantMessageResponse == null) { return (false); }
			if (!base.Equals(obj)) { return (false); }

			SendInstantMessageResponse iMObj = (SendInstantMessageResponse)obj;

			return (true);
			}

		public override int GetHashCode()
			{
			return (base.GetHashCode());
			}

		}

	/// <summary>
	/// Event whose only field is an InstantMessage; its equality and XML handling follow the same
	/// pattern as SendInstantMessageRequest.
	/// </summary>
	public class InstantMessageReceivedEvent : BaseMessage
		{
		public InstantMessage message;
		public static bool operator ==(InstantMessageReceivedEvent lhs, InstantMessageReceivedEvent rhs)
			{
			if (((Object)lhs == null) && ((Object)rhs == null))
				{ return true; }
			else if (((Object)lhs == null) || ((Object)rhs == null))
				{ return false; }
			return (lhs.Equals(rhs)); //use Equals() to do the comparison
			}

		public static bool operator !=(InstantMessageReceivedEvent lhs, InstantMessageReceivedEvent rhs)
			{
			return !(lhs == rhs);
			}

		public override Boolean Equals(Object obj)
			{
			if (obj as InstantMessageReceivedEvent == null) { return (false); }
			if (!base.Equals(obj)) { return (false); }

			InstantMessageReceivedEvent iMObj = (InstantMessageReceivedEvent)obj;

			if (this.message != iMObj.message) { return (false); };
			return (true);
			}

		public override int GetHashCode()
			{
			return (base.GetHashCode());
			}

		//serialization
		public override void SerializeProperties(XmlTextWriter xmlWriter)
			{
			if (this.message != null)
			{
				xmlWriter.WriteStartElement(null, "message", null);
				this.message.SerializeProperties(xmlWriter);
				xmlWriter.WriteEndElement();
			}
			}

		public override void DeserializeProperties(String sXML)
			{
			String sTemp;
			sTemp = this.GetElement(sXML, "message");
			if (sTemp != "")
			{
				this.message = new InstantMessage();
				this.message.DeserializeProperties(sTemp);
			}
			}
		}

	/// <summary>
	/// Event carrying the delivered InstantMessage, handled the same way as
	/// InstantMessageReceivedEvent but kept as a distinct type, so the two never compare equal.
	/// </summary>
	public class InstantMessageDeliveredEvent : BaseMessage
		{
		public InstantMessage message;

		public static bool operator ==(InstantMessageDeliveredEvent lhs, InstantMessageDeliveredEvent rhs)
			{
			if (((Object)lhs == null) && ((Object)rhs == null))
				{ return true; }
			else if (((Object)lhs == null) || ((Object)rhs == null))
				{ return false; }
			return (lhs.Equals(rhs)); //use Equals() to do the comparison
			}

		public static bool operator !=(InstantMessageDeliveredEvent lhs, InstantMessageDeliveredEvent rhs)
			{
			return !(lhs == rhs);
			}

		public override Boolean Equals(Object obj)
			{
			if (obj as InstantMessageDeliveredEvent == null) { return (false); }
			if (!base.Equals(obj)) { return (false); }

			InstantMessageDeliveredEvent iMObj = (InstantMessageDeliveredEvent)obj;

			if (this.message != iMObj.message) { return (false); };
			return (true);
			}

		public override int GetHashCode()
			{
			return (base.GetHashCode());
			}

		//serialization
		public override void SerializeProperties(XmlTextWriter xmlWriter)
			{
			if (this.message != null)
			{
				xmlWriter.WriteStartElement(null, "message", null);
				this.message.SerializeProperties(xmlWriter);
				xmlWriter.WriteEndElement();
			}
			}

		public override void DeserializeProperties(String sXML)
			{
			String sTemp;
			sTemp = this.GetElement(sXML, "message");
			if (sTemp != "")
			{
				this.message = new InstantMessage();
				this.message.DeserializeProperties(sTemp);
			}
			}
		}

	/// <summary>
	/// Request to change a session's state; sessionState is an enum that travels through the XML as
	/// a name string.
	/// </summary>
	public class SetInstantMessageSessionStateRequest : BaseRequest
		{
		public String sessionId;
		public String from;
		public InstantMessageSessionState.TYPE sessionState;

		public static bool operator ==(SetInstantMessageSessionStateRequest lhs, SetInstantMessageSessionStateRequest rhs)
			{
			if (((Object)lhs == null) && ((Object)rhs == null))
				{ return true; }
			else if (((Object)lhs == null) || ((Object)rhs == null))
				{ return false; }
			return (lhs.Equals(rhs)); //use Equals() to do the comparison
			}

		public static bool operator !=(SetInstantMessageSessionStateRequest lhs, SetInstantMessageSessionStateRequest rhs)
			{
			return !(lhs == rhs);
			}

		public override Boolean Equals(Object obj)
			{
			if (obj as SetInstantMessageSessionStateRequest == null) { return (false); }
			if (!base.Equals(obj)) { return (false); }

			SetInstantMessageSessionStateRequest iMObj = (SetInstantMessageSessionStateRequest)obj;

			// The enum sessionState is compared last, after both identifying strings have matched.
			if (this.sessionId != iMObj.sessionId) { return (false); } else
			if (this.from != iMObj.from) { return (false); } else
			if (this.sessionState != iMObj.sessionState) { return (false); };
			return (true);
			}

		public override int GetHashCode()
			{
			return (base.GetHashCode());
			}

		//serialization
		public override void SerializeProperties(XmlTextWriter xmlWriter)
			{
			xmlWriter.WriteElementString("sessionId", this.sessionId);
			xmlWriter.WriteElementString("from", this.from);
			// The enum is written as the string returned by
			// InstantMessageSessionState.GetNameFromType and read back with GetTypeFromName, so
			// the two helpers must stay inverse for a round trip to preserve sessionState.
			xmlWriter.WriteElementString("sessionState", InstantMessageSessionState.GetNameFromType(this.sessionState));
			}

		public override void DeserializeProperties(String sXML)
			{
			this.sessionId = this.GetElement(sXML, "sessionId");
			this.from = this.GetElement(sXML, "from");
			// Whatever GetTypeFromName returns for a missing or unrecognised name is stored as
			// sessionState.
			this.sessionState = InstantMessageSessionState.GetTypeFromName(this.GetElement(sXML, "sessionState"));
			}

		}

	/// <summary>
	/// Response with no fields of its own; equality reduces to the type check plus base.Equals.
	/// </summary>
	public class SetInstantMessageSessionStateResponse : BaseResponse
		{

		public static bool operator ==(SetInstantMessageSessionStateResponse lhs, SetInstantMessageSessionStateResponse rhs)
			{
			if (((Object)lhs == null) && ((Object)rhs == null))
				{ return true; }
			else if (((Object)lhs == null) || ((Object)rhs == null))
				{ return false; }
			return (lhs.Equals(rhs)); //use Equals() to do the comparison
			}

		public static bool operator !=(SetInstantMessageSessionStateResponse lhs, SetInstantMessageSessionStateResponse rhs)
			{
			return !(lhs == rhs);
			}

		public override Boolean Equals(Object obj)
			{
			if (obj as SetInstantMessageSessionStateResponse == null) { return (false); }
			if (!base.Equals(obj)) { return (false); }

			SetInstantMessageSessionStateResponse iMObj = (SetInstantMessageSessionStateResponse)obj;

			return (true);
			}

		public override int GetHashCode()
			{
			return (base.GetHashCode());
			}

		}

	/// <summary>
	/// Event reporting a session state change, adding userId to the session identifiers and the new
	/// state.
	/// </summary>
	public class InstantMessageSessionStateChangedEvent : BaseMessage
		{
		public String userId;
		public String sessionId;
		public String from;
		public InstantMessageSessionState.TYPE state;

		public static bool operator ==(InstantMessageSessionStateChangedEvent lhs, InstantMessageSessionStateChangedEvent rhs)
			{
			if (((Object)lhs == null) && ((Object)rhs == null))
				{ return true; }
			else if (((Object)lhs == null) || ((Object)rhs == null))
				{ return false; }
			return (lhs.Equals(rhs)); //use Equals() to do the comparison
			}

		public static bool operator !=(InstantMessageSessionStateChangedEvent lhs, InstantMessageSessionStateChangedEvent rhs)
			{
			return !(lhs == rhs);
			}

		public override Boolean Equals(Object obj)
			{
			if (obj as InstantMessageSessionStateChangedEvent == null) { return (false); }
			if (!base.Equals(obj)) { return (false); }

			InstantMessageSessionStateChangedEvent iMObj = (InstantMessageSessionStateChangedEvent)obj;

			// All four fields must match for equality, so the same state change reported for two
			// different users compares unequal.
			if (this.userId != iMObj.userId) { return (false); } else
			if (this.sessionId != iMObj.sessionId) { return (false); } else
			if (this.from != iMObj.from) { return (false); } else
			if (this.state != iMObj.state) { return (false); };
			return (true);
			}

		public override int GetHashCode()
			{
			return (base.GetHashCode());
			}

		//serialization
		public override void SerializeProperties(XmlTextWriter xmlWriter)
			{
			xmlWriter.WriteElementString("userId", this.userId);
			xmlWriter.WriteElementString("sessionId", this.sessionId);
			xmlWriter.WriteElementString("from", this.from);
			// state uses the same name mapping as
			// SetInstantMessageSessionStateRequest.sessionState.
			xmlWriter.WriteElementString("state", InstantMessageSessionState.GetNameFromType(this.state));
			}

		public override void DeserializeProperties(String sXML)
			{
			this.userId = this.GetElement(sXML, "userId");
			this.sessionId = this.GetElement(sXML, "sessionId");
			this.from = this.GetElement(sXML, "from");
			this.state = InstantMessageSessionState.GetTypeFromName(this.GetElement(sXML, "state"));
			}
		}

	/// <summary>
	/// Event carrying an array of contact-to-identity mappings, serialized as repeated identityMap
	/// elements.
	/// </summary>
	public class InstantMessageIdentityUpdatedEvent : BaseMessage
		{
		public InstantMessageContactIdentity[] identityMap;

		public static bool operator ==(InstantMessageIdentityUpdatedEvent lhs, InstantMessageIdentityUpdatedEvent rhs)
			{
			if (((Object)lhs == null) && ((Object)rhs == null))
				{ return true; }
			else if (((Object)lhs == null) || ((Object)rhs == null))
				{ return false; }
			return (lhs.Equals(rhs)); //use Equals() to do the comparison
			}

		public static bool operator !=(InstantMessageIdentityUpdatedEvent lhs, InstantMessageIdentityUpdatedEvent rhs)
			{
			return !(lhs == rhs);
			}

		public override Boolean Equals(Object obj)
			{
			if (obj as InstantMessageIdentityUpdatedEvent == null) { return (false); }
			if (!base.Equals(obj)) { return (false); }

			InstantMessageIdentityUpdatedEvent iMObj = (InstantMessageIdentityUpdatedEvent)obj;

			// Exactly one null array makes the events unequal; when both are null the element loop
			// is skipped and they compare equal.
			if (((this.identityMap == null) && (iMObj.identityMap != null)) ||
					((this.identityMap != null) && (iMObj.identityMap == null)))
				{ return (false); }
			else
			{
				if ((this.identityMap != null) && (iMObj.identityMap != null))
				{
					// Arrays must match in length and then element by element in the same order,
					// each pair compared with InstantMessageContactIdentity's operators, which
					// defer to its Equals. The same entries in another order compare unequal.
					if (this.identityMap.Length != iMObj.identityMap.Length) { return (false); }
					for (int i = 0; i < this.identityMap.Length; i++)
					{
						if (this.identityMap[i] != iMObj.identityMap[i]) { return (false); }
					}
				}
			}

			return (true);
			}

		public override int GetHashCode()
			{
			return (base.GetHashCode());
			}

		//serialization
		public override void SerializeProperties(XmlTextWriter xmlWriter)
			{
			if (this.identityMap != null)
			{
				// Each non-null entry becomes its own identityMap element and null entries are
				// skipped. Example: [a, null, b] writes two elements and reads back as an array of
				// length 2.
				foreach (InstantMessageContactIdentity identityMap in this.identityMap)
				{
					if (identityMap == null) continue;
					xmlWriter.WriteStartElement(null, "identityMap", null);
					identityMap.SerializeProperties(xmlWriter);
					xmlWriter.WriteEndElement();
				}
			}
			}

		public override void DeserializeProperties(String sXML)
			{
			// iCurIndex is the cursor shared across the ref calls to GetElement, so each call can
			// return the next identityMap element after the previous one.
			int iCurIndex;
			String sTemp = "";
			System.Collections.ArrayList sTempArray = new System.Collections.ArrayList();

			iCurIndex = 0;
			sTempArray.Clear();
			sTemp = this.GetElement(sXML, "identityMap", ref iCurIndex);
			// The loop ends at the first call that returns an empty string.
			while (sTemp != "")
			{
				InstantMessageContactIdentity iMCIdent = new InstantMessageContactIdentity();
				iMCIdent.DeserializeProperties(sTemp);
				sTempArray.Add(iMCIdent);
				sTemp = this.GetElement(sXML, "identityMap", ref iCurIndex);
			}
			// When no elements are found the field is left untouched, so a fresh object keeps
			// identityMap null rather than an empty array, which Equals would treat as different
			// from null.
			if (sTempArray.Count > 0)
			{
				// The ArrayList collects an unknown number of entries first; the typed array is
				// then sized exactly to Count and filled in the order the elements were found.
				this.identityMap = new InstantMessageContactIdentity[sTempArray.Count];
				for (int i = 0; i < sTempArray.Count; i++)
				{
					this.identityMap[i] = (InstantMessageContactIdentity)sTempArray[i];
				}
			}
			}
		}

	/// <summary>
	/// Event naming the user, by userId, for whom a password is needed.
	/// </summary>
	public class InstantMessagePasswordRequiredEvent : BaseMessage
		{
		public String userId;

		public static bool operator ==(InstantMessagePasswordRequiredEvent lhs, InstantMessagePasswordRequiredEvent rhs)
			{
			if (((Object)lhs == null) && ((Object)rhs == null))
				{ return true; }
			else if (((Object)lhs == null) || ((Object)rhs == null))
				{ return false; }
			return (lhs.Equals(rhs)); //use Equals() to do the comparison
			}

		public static bool operator !=(InstantMessagePasswordRequiredEvent lhs, InstantMessagePasswordRequiredEvent rhs)
			{
			return !(lhs == rhs);
			}

		public override Boolean Equals(Object obj)
			{
			if (obj as InstantMessagePasswordRequiredEvent == null) { return (false); }
			if (!base.Equals(obj)) { return (false); }

			InstantMessagePasswordRequiredEvent iMObj = (InstantMessagePasswordRequiredEvent)obj;

			if (this.userId != iMObj.userId) { return (false); };
			return (true);
			}

		public override int GetHashCode()
			{
			return (base.GetHashCode());
			}

		//serialization
		public override void SerializeProperties(XmlTextWriter xmlWriter)
			{
			xmlWriter.WriteElementString("userId", this.userId);
			}

		public override void DeserializeProperties(String sXML)
			{
			this.userId = this.GetElement(sXML, "userId");
			}

		}

	/// <summary>
	/// Request carrying userId and userPassword, both written as element text and compared by value
	/// in Equals.
	/// </summary>
	public class SetInstantMessagePasswordRequest : BaseRequest
		{
		public String userId;
		public String userPassword;

		public static bool operator ==(SetInstantMessagePasswordRequest lhs, SetInstantMessagePasswordRequest rhs)
			{
			if (((Object)lhs == null) && ((Object)rhs == null))
				{ return true; }
			else if (((Object)lhs == null) || ((Object)rhs == null))
				{ return false; }
			return (lhs.Equals(rhs)); //use Equals() to do the comparison
			}

		public static bool operator !=(SetInstantMessagePasswordRequest lhs, SetInstantMessagePasswordRequest rhs)
			{
			return !(lhs == rhs);
			}

		public override Boolean Equals(Object obj)
			{
			if (obj as SetInstantMessagePasswordRequest == null) { return (false); }
			if (!base.Equals(obj)) { return (false); }

			SetInstantMessagePasswordRequest iMObj = (SetInstantMessagePasswordRequest)obj;

			if (this.userId != iMObj.userId) { return (false); } else
			if (this.userPassword != iMObj.userPassword) { return (false); };
			return (true);
			}

		public override int GetHashCode()
			{
			return (base.GetHashCode());
			}

		//serialization
		public override void SerializeProperties(XmlTextWriter xmlWriter)
			{
			xmlWriter.WriteElementString("userId", this.userId);
			xmlWriter.WriteElementString("userPassword", this.userPassword);
			}

		public override void DeserializeProperties(String sXML)
			{
			this.userId = this.GetElement(sXML, "userId");
			this.userPassword = this.GetElement(sXML, "userPassword");
			}
		}

	/// <summary>
	/// Response with no fields of its own; equality reduces to the type check plus base.Equals.
	/// </summary>
	public class SetInstantMessagePasswordResponse : BaseResponse
		{

		public static bool operator ==(SetInstantMessagePasswordResponse lhs, SetInstantMessagePasswordResponse rhs)
			{
			if (((Object)lhs == null) && ((Object)rhs == null))
				{ return true; }
			else if (((Object)lhs == null) || ((Object)rhs == null))
				{ return false; }
			return (lhs.Equals(rhs)); //use Equals() to do the comparison
			}

		public static bool operator !=(SetInstantMessagePasswordResponse lhs, SetInstantMessagePasswordResponse rhs)
			{
			return !(lhs == rhs);
			}

		public override Boolean Equals(Object obj)
			{
			if (obj as SetInstantMessagePasswordResponse == null) { return (false); }
			if (!base.Equals(obj)) { return (false); }

			SetInstantMessagePasswordResponse iMObj = (SetInstantMessagePasswordResponse)obj;

			return (true);
			}

		public override int GetHashCode()
			{
			return (base.GetHashCode());
			}

		}

	/// <summary>
	/// Request adding participants, given as plain strings, to the session named by sessionId.
	/// </summary>
	public class AddInstantMessageParticipantsRequest : BaseRequest
		{
		public String sessionId;
		public String[] participants;

		public static bool operator ==(AddInstantMessageParticipantsRequest lhs, AddInstantMessageParticipantsRequest rhs)
			{
			if (((Object)lhs == null) && ((Object)rhs == null))
				{ return true; }
			else if (((Object)lhs == null) || ((Object)rhs == null))
				{ return false; }
			return (lhs.Equals(rhs)); //use Equals() to do the comparison
			}

		public static bool operator !=(AddInstantMessageParticipantsRequest lhs, AddInstantMessageParticipantsRequest rhs)
			{
			return !(lhs == rhs);
			}

		public override Boolean Equals(Object obj)
			{
			if (obj as AddInstantMessageParticipantsRequest == null) { return (false); }
			if (!base.Equals(obj)) { return (false); }

			AddInstantMessageParticipantsRequest iMObj = (AddInstantMessageParticipantsRequest)obj;

			// sessionId is checked first; the participant arrays then follow the same null, length
			// and order rules as identityMap, with strings compared by value.
			if (this.sessionId != iMObj.sessionId) { return (false); } else
			if (((this.participants == null) && (iMObj.participants != null)) ||
					((this.participants != null) && (iMObj.participants == null)))
				{ return (false); }
			else
			{
				if ((this.participants != null) && (iMObj.participants != null))
				{
					if (this.participants.Length != iMObj.participants.Length) { return (false); }
					for (int i = 0; i < this.participants.Length; i++)
					{
						if (this.participants[i] != iMObj.participants[i]) { return (false); }
					}
				}
			}
			return (true);
			}

		public override int GetHashCode()
			{
			return (base.GetHashCode());
			}

		//serialization
		public override void SerializeProperties(XmlTextWriter xmlWriter)
			{
			xmlWriter.WriteElementString("sessionId", this.sessionId);
			if (this.participants != null)
			{
				// Each string becomes its own participants element, in array order.
				foreach (String participants in this.participants)
				{
					xmlWriter.WriteElementString("participants", participants);
				}
			}
			}

		public override void DeserializeProperties(String sXML)
			{
			int iCurIndex;
			String sTemp = "";
			System.Collections.ArrayList sTempArray = new System.Collections.ArrayList();
			// sessionId is read with the plain GetElement; only the repeated participants elements
			// use the index-advancing overload.
			this.sessionId = this.GetElement(sXML, "sessionId");
			iCurIndex = 0;
			sTempArray.Clear();
			sTemp = this.GetElement(sXML, "participants", ref iCurIndex);
			// Example: two participants elements with texts a and b give participants = [a, b];
			// with none, participants keeps its previous value.
			while (sTemp != "")
			{
				String str = sTemp;
				sTempArray.Add(str);
				sTemp = this.GetElement(sXML, "participants", ref iCurIndex);
			}
			if (sTempArray.Count > 0)
			{
				this.participants = new String[sTempArray.Count];
				for (int i = 0; i < sTempArray.Count; i++)
				{
					this.participants[i] = (String)sTempArray[i];
				}
			}
			}

		}

	/// <summary>
	/// Response with no fields of its own; equality reduces to the type check plus base.Equals.
	/// </summary>
	public class AddInstantMessageParticipantsResponse : BaseResponse
		{

		public static bool operator ==(AddInstantMessageParticipantsResponse lhs, AddInstantMessageParticipantsResponse rhs)
			{
			if (((Object)lhs == null) && ((Object)rhs == null))
				{ return true; }
			else if (((Object)lhs == null) || ((Object)rhs == null))
				{ return false; }
			return (lhs.Equals(rhs)); //use Equals() to do the comparison
			}

		public static bool operator !=(AddInstantMessageParticipantsResponse lhs, AddInstantMessageParticipantsResponse rhs)
			{
			return !(lhs == rhs);
			}

		public override Boolean Equals(Object obj)
			{
			if (obj as AddInstantMessageParticipantsResponse == null) { return (false); }
			if (!base.Equals(obj)) { return (false); }

			AddInstantMessageParticipantsResponse iMObj = (AddInstantMessageParticipantsResponse)obj;

			return (true);
			}

		public override int GetHashCode()
			{
			return (base.GetHashCode());
			}

		}

	/// <summary>
	/// Event listing a session's participants as InstantMessageContactIdentity records rather than
	/// the strings used by AddInstantMessageParticipantsRequest, though it reuses the element name
	/// participants for the nested objects.
	/// </summary>
	public class InstantMessageParticipantsUpdatedEvent : BaseMessage
		{
		public String sessionId;
		public InstantMessageContactIdentity[] participants;

		public static bool operator ==(InstantMessageParticipantsUpdatedEvent lhs, InstantMessageParticipantsUpdatedEvent rhs)
			{
			if (((Object)lhs == null) && ((Object)rhs == null))
				{ return true; }
			else if (((Object)lhs == null) || ((Object)rhs == null))
				{ return false; }
			return (lhs.Equals(rhs)); //use Equals() to do the comparison
			}

		public static bool operator !=(InstantMessageParticipantsUpdatedEvent lhs, InstantMessageParticipantsUpdatedEvent rhs)
			{
			return !(lhs == rhs);
			}

		public override Boolean Equals(Object obj)
			{
			if (obj as InstantMessageParticipantsUpdatedEvent == null) { return (false); }
			if (!base.Equals(obj)) { return (false); }

			InstantMessageParticipantsUpdatedEvent iMObj = (InstantMessageParticipantsUpdatedEvent)obj;

			if (this.sessionId != iMObj.sessionId) { return (false); } else
			if (((this.participants == null) && (iMObj.participants != null)) ||
					((this.participants != null) && (iMObj.participants == null)))
				{ return (false); }
			else
			{
				if ((this.participants != null) && (iMObj.participants != null))
				{
					if (this.participants.Length != iMObj.participants.Length) { return (false); }
					for (int i = 0; i < this.participants.Length; i++)
					{
						if (this.participants[i] != iMObj.participants[i]) { return (false); }
					}
				}
			}
			return (true);
			}

		public override int GetHashCode()
			{
			return (base.GetHashCode());
			}

		//serialization
		public override void SerializeProperties(XmlTextWriter xmlWriter)
			{
			xmlWriter.WriteElementString("sessionId", this.sessionId);
			if (this.participants != null)
			{
				foreach (InstantMessageContactIdentity participants in this.participants)
				{
					// Null entries are skipped, so a deserialized copy can be shorter than the
					// original and then compare unequal to it.
					if (participants == null) continue;
					xmlWriter.WriteStartElement(null, "participants", null);
					participants.SerializeProperties(xmlWriter);
					xmlWriter.WriteEndElement();
				}
			}
			}

		public override void DeserializeProperties(String sXML)
			{
			int iCurIndex;
			String sTemp = "";
			System.Collections.ArrayList sTempArray = new System.Collections.ArrayList();
			this.sessionId = this.GetElement(sXML, "sessionId");
			iCurIndex = 0;
			sTempArray.Clear();
			// Each participants element's text is handed to a new InstantMessageContactIdentity,
			// using the same cursor loop as identityMap.
			sTemp = this.GetElement(sXML, "participants", ref iCurIndex);
			while (sTemp != "")
			{
				InstantMessageContactIdentity iMCIdent = new InstantMessageContactIdentity();
				iMCIdent.DeserializeProperties(sTemp);
				sTempArray.Add(iMCIdent);
				sTemp = this.GetElement(sXML, "participants", ref iCurIndex);
			}
			if (sTempArray.Count > 0)
			{
				this.participants = new InstantMessageContactIdentity[sTempArray.Count];
				for (int i = 0; i < sTempArray.Count; i++)
				{
					this.participants[i] = (InstantMessageContactIdentity)sTempArray[i];
				}
			}
			}
		}

	/// <summary>
	/// Contact record with id, name and presence subscription state; it derives from XMLObject
	/// directly rather than from the request, response or event bases.
	/// </summary>
	public class InstantMessageContact : XMLObject
		{
		public String id;
		public String name;
		public PresenceSubscriptionState.TYPE subscription;
		public Boolean subscriptionPending;

		public static bool operator ==(InstantMessageContact lhs, InstantMessageContact rhs)
			{
			if (((Object)lhs == null) && ((Object)rhs == null))
				{ return true; }
			else if (((Object)lhs == null) || ((Object)rhs == null))
				{ return false; }
			// rhs is cast to Object so the call resolves to the Equals(Object) override below.
			return (lhs.Equals((Object)rhs)); //use Equals() to do the comparison
			}

		public static bool operator !=(InstantMessageContact lhs, InstantMessageContact rhs)
			{
			return !(lhs == rhs);
			}

		public override Boolean Equals(Object obj)
			{
			if (obj as InstantMessageContact == null) { return (false); }
			if (!base.Equals(obj)) { return (false); }

			InstantMessageContact iMObj = (InstantMessageContact)obj;

			if (this.id != iMObj.id) { return (false); } else
			if (this.name != iMObj.name) { return (false); } else
			if (this.subscription != iMObj.subscription) { return (false); } else
			if (this.subscriptionPending != iMObj.subscriptionPending) { return (false); };
			return (true);
			}

		public override int GetHashCode()
			{
			return (base.GetHashCode());
			}

		//serialization
		public override void SerializeProperties(XmlTextWriter xmlWriter)
			{
			xmlWriter.WriteElementString("id", this.id);
			xmlWriter.WriteElementString("name", this.name);
			// subscription is written by name through PresenceSubscriptionState.GetNameFromType
			// and read back with GetTypeFromName; subscriptionPending uses the same boolean
			// helpers as incoming.
			xmlWriter.WriteElementString("subscription", PresenceSubscriptionState.GetNameFromType(this.subscription));
			WriteBoolElement(xmlWriter, "subscriptionPending", this.subscriptionPending);
			}

		public override void DeserializeProperties(String sXML)
			{
			this.id = this.GetElement(sXML, "id");
			this.name = this.GetElement(sXML, "name");
			this.subscription = PresenceSubscriptionState.GetTypeFromName(this.GetElement(sXML, "subscription"));
			this.subscriptionPending = this.GetElementAsBool(sXML, "subscriptionPending");
			}

		}

	/// <summary>
	/// Maps a numeric contactId to an identity string; the identity-update and participants-update
	/// events store arrays of it.
	/// </summary>
	public class InstantMessageContactIdentity : XMLObject
		{
		public int contactId;
		public String identity;

		public static bool operator ==(InstantMessageContactIdentity lhs, InstantMessageContactIdentity rhs)
			{
			if (((Object)lhs == null) && ((Object)rhs == null))
				{ return true; }
			else if (((Object)lhs == null) || ((Object)rhs == null))
				{ return false; }
			return (lhs.Equals((Object)rhs)); //use Equals() to do the comparison
			}

		public static bool operator !=(InstantMessageContactIdentity lhs, InstantMessageContactIdentity rhs)
			{
			return !(lhs == rhs);
			}

		public override Boolean Equals(Object obj)
			{
			if (obj as InstantMessageContactIdentity == null) { return (false); }
			if (!base.Equals(obj)) { return (false); }

			InstantMessageContactIdentity iMObj = (InstantMessageContactIdentity)obj;

			if (this.contactId != iMObj.contactId) { return (false); } else
			if (this.identity != iMObj.identity) { return (false); };
			return (true);
			}

		public override int GetHashCode()
			{
			return (base.GetHashCode());
			}

		//serialization
		public override void SerializeProperties(XmlTextWriter xmlWriter)
			{
			// Unlike InstantMessageSessionCreatedEvent, contactId is always written here, so an id
			// of 0 appears as a contactId element with text 0.
			xmlWriter.WriteElementString("contactId", Convert.ToString(this.contactId));
			xmlWriter.WriteElementString("identity", this.identity);
			}

		public override void DeserializeProperties(String sXML)
			{
			// This GetElementAsInt overload reports no parse status, so there is no companion flag
			// like contactIdSpecified to mark a missing id.
			this.contactId = this.GetElementAsInt(sXML, "contactId");
			this.identity = this.GetElement(sXML, "identity");
			}
		}
	}
