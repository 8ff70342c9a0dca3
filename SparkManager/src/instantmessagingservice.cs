/*
 * Models an instant message and a chat session as XMLObject subclasses that write their fields as
 * child XML elements and read them back from an XML string. SerializeProperties writes each field
 * by element name, turning enum fields into names through the type helpers and booleans through
 * WriteBoolElement. DeserializeProperties reverses this with GetElement lookups by the same names.
 * The session also nests contact identities, each written and parsed by the identity's own
 * property methods. The == operators settle null cases themselves and otherwise defer to Equals,
 * which checks the base class first and then every field.
 */
using System;
using System.Collections;
using System.Xml;
using System.Xml.Schema;


namespace SparkManager
{
	/// <summary>
	/// A single message with its session link, sender, recipient, plain and formatted body, offline
	/// flag and timestamp kept as text.
	/// </summary>
	public class InstantMessage : XMLObject
	{
		public String sessionId;
		public InstantMessageSessionState.TYPE	sessionState;
		public InstantMessageType.TYPE 	type;
		public String from;
		public String to;
		public String body;
		public String formattedBody;
		public Boolean isOffline;
		public String timestamp;

		#region XMLObject Overrides

		/// <summary>
		/// Casting to object makes the null checks compare references, so they do not call this
		/// operator again.
		/// </summary>
		public static bool operator ==(InstantMessage lhs, InstantMessage rhs)
		{
			// If both are null then return true
			if( (object)lhs == null && (object)rhs == null )
				return true;

			// Only the left side is null
			if( ((object)lhs == null && (object)rhs != null) )
				return false;

			// Only the right side is null
			if( ((object)lhs != null && (object)rhs == null) )
				return false;

			return lhs.Equals(rhs);
		}

		public static bool operator !=(InstantMessage lhs, InstantMessage rhs)
		{
			return !(lhs == rhs);
		}

		public override bool Equals( Object obj )
		{
			// Rejects null and objects of any other type before the cast below.
			if ((obj as InstantMessage) == null)
				return false;

			// Field comparison runs only if the base class also reports equality.
			if (!base.Equals(obj))
				return false;

			InstantMessage SerializeableObj = (InstantMessage)obj;

			if (this.sessionId != SerializeableObj.sessionId)
				return false;

			if (this.sessionState != SerializeableObj.sessionState)
				return false;

			if (this.type != SerializeableObj.type)
				return false;

			if (this.from != SerializeableObj.from)
				return false;

			if (this.to != SerializeableObj.to)
				return false;

			if (this.body != SerializeableObj.body)
				return false;

			if (this.formattedBody != SerializeableObj.formattedBody)
				return false;

			if (this.isOffline != SerializeableObj.isOffline)
				return false;

			if (this.timestamp != SerializeableObj.timestamp)
				return false;

			return true;
		}

		public override int GetHashCode()
		{
			// Uses the base hash, so it does not read any field that Equals compares here.
			return base.GetHashCode();
		}

		public override void SerializeProperties( XmlTextWriter xmlWriter )
		{
			xmlWriter.WriteElementString("sessionId", sessionId);
			// Enums are stored by name, and the same helper pair converts them back in
			// DeserializeProperties.
			xmlWriter.WriteElementString("sessionState", InstantMessageSessionState.GetNameFromType(sessionState));
			xmlWriter.WriteElementString("type", InstantMessageType.GetNameFromType(type));
			xmlWriter.WriteElementString("from", from);
			xmlWriter.WriteElementString("to", to);
			xmlWriter.WriteElementString("body", body);
			xmlWriter.WriteElementString("formattedBody", formattedBody);
			WriteBoolElement(xmlWriter, "isOffline", isOffline);
			xmlWriter.WriteElementString("timestamp", timestamp);
		}

		public override void DeserializeProperties( String sXML )
		{
			sessionId = GetElement(sXML, "sessionId");
			// The element names here must match those written in SerializeProperties, or the field
			// does not round-trip.
			sessionState = InstantMessageSessionState.GetTypeFromName(GetElement(sXML, "sessionState"));
			type = InstantMessageType.GetTypeFromName(GetElement(sXML, "type"));
			from = GetElement(sXML, "from");
			to = GetElement(sXML, "to");
			body = GetElement(sXML, "body");
			formattedBody = GetElement(sXML, "formattedBody");
			isOffline = GetElementAsBool(sXML, "isOffline");
			timestamp = GetElement(sXML, "timestamp");
		}

		#endregion
	}

	/// <summary>
	/// A chat session between users, optionally multi-user, carrying an array of participant
	/// identities.
	/// </summary>
	public class InstantMessageSession : XMLObject
	{
		public String sessionId;
		public String from;
		public String to;
		public String remoteUser;
		public Boolean isMultiUser;
		public InstantMessageContactIdentity[] participants;

		#region XMLObject Overrides

		public static bool operator ==(InstantMessageSession lhs, InstantMessageSession rhs)
		{
			// If both are null then return true
			if( (object)lhs == null && (object)rhs == null )
				return true;

			// Only the left side is null
			if( ((object)lhs == null && (object)rhs != null) )
				return false;

			// Only the right side is null
			if( ((object)lhs != null && (object)rhs == null) )
				return false;

			return lhs.Equals(rhs);
		}

		public static bool operator !=(InstantMessageSession lhs, InstantMessageSession rhs)
		{
			return !(lhs == rhs);
		}

		public override bool Equals( Object obj )
		{
			if ((obj as InstantMessageSession) == null)
				return false;

			if (!base.Equals(obj))
				return false;

			InstantMessageSession SerializeableObj = (InstantMessageSession)obj;

			if (this.sessionId != SerializeableObj.sessionId)
				return false;

			if (this.from != SerializeableObj.from)
				return false;

			if (this.to != SerializeableObj.to)
				return false;

			if (this.remoteUser != SerializeableObj.remoteUser)
				return false;

			if (this.isMultiUser != SerializeableObj.isMultiUser)
				return false;

			// Exactly one side null means unequal, and both null counts as equal, so the element
			// loop is skipped.
			if( (this.participants == null && SerializeableObj.participants != null) || (this.participants != null && SerializeableObj.participants == null) )
			{
				return false;
			}
			else if( this.participants != null && SerializeableObj.participants != null )
			{
				if (this.participants.Length != SerializeableObj.participants.Length)
					return false;

				for (int n=0; n<this.participants.Length; n++ )
				{
					// Elements are compared pairwise by position, so the same participants in a
					// different order make the sessions unequal.
					if( this.participants[n] != SerializeableObj.participants[n] )
						return false;
				}
			}

			return true;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public override void SerializeProperties( XmlTextWriter xmlWriter )
		{
			xmlWriter.WriteElementString("sessionId", sessionId);
			xmlWriter.WriteElementString("from", from);
			xmlWriter.WriteElementString("to", to);
			xmlWriter.WriteElementString("remoteUser", remoteUser);
			WriteBoolElement(xmlWriter, "isMultiUser", isMultiUser);

			if ( participants != null )
			{
				foreach (InstantMessageContactIdentity participant in participants)
				{
					// Null entries are dropped, so a deserialized session can hold fewer
					// participants than the array that was written.
					if( participant == null ) continue; //skip it if it's null

					// Each participant becomes its own repeated participants element wrapping that
					// identity's properties, the shape the read loop below expects.
					xmlWriter.WriteStartElement(null, "participants", null);
					participant.SerializeProperties(xmlWriter);
					xmlWriter.WriteEndElement();
				}
			}
		}

		public override void DeserializeProperties( String sXML )
		{
			int startIndex;
			String participant;
			ArrayList participants = new ArrayList();

			sessionId = GetElement(sXML, "sessionId");
			from = GetElement(sXML, "from");
			to = GetElement(sXML, "to");
			remoteUser = GetElement(sXML, "remoteUser");
			isMultiUser = GetElementAsBool(sXML, "isMultiUser");

			// startIndex is passed by ref so each GetElement call resumes after the previous match
			// and walks the repeated participants elements in order.
			startIndex = 0;
			participants.Clear();
			participant = GetElement(sXML, "participants", ref startIndex);
			// The loop ends when GetElement returns an empty string. An element that is present
			// but empty also stops it.
			while (participant != "")
			{
				InstantMessageContactIdentity newParticipant = new InstantMessageContactIdentity();
				newParticipant.DeserializeProperties(participant);
				participants.Add(newParticipant);

				participant = GetElement(sXML, "participants", ref startIndex);
			}
			// The temporary list is copied into a typed array. When no participants are found, the
			// field keeps whatever value it already had.
			if (participants.Count > 0)
			{
				this.participants = new InstantMessageContactIdentity[participants.Count];
				for (int x=0; x<participants.Count;x++)
				{
					this.participants[x] = (InstantMessageContactIdentity)participants[x];
				}
			}
		}

		#endregion
	}
}
