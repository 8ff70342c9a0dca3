/*
 * Reports a session id together with a restriction cause as a BaseMessage, comparing both by
 * value. The cause enum travels as text: GetNameFromType turns it into a name when writing, and
 * GetTypeFromName maps the name back when reading.
 */
using System;
using System.Windows;
using System.Xml;

namespace SparkManager
{
	public class ConferenceVideoCapabilitiesRestrictedEvent : BaseMessage
	{
		public int sessionId;
		public ConferenceVideoCapabilitiesRestrictionCause.TYPE cause;

		public static bool operator==( ConferenceVideoCapabilitiesRestrictedEvent lhs, ConferenceVideoCapabilitiesRestrictedEvent rhs )
		{
			// If both are null, or both are same instance, return true.
			if (System.Object.ReferenceEquals(lhs, rhs))
			{
				return true;
			}

			// If one is null, but not both, return false.
			if (((object) lhs == null) || ((object) rhs == null))
			{
				return false;
			}

			return lhs.Equals( rhs );
		}

		public static bool operator!=( ConferenceVideoCapabilitiesRestrictedEvent lhs, ConferenceVideoCapabilitiesRestrictedEvent rhs )
		{
			return !( lhs == rhs );
		}

		public override bool Equals(object obj)
		{
			if ( obj as ConferenceVideoCapabilitiesRestrictedEvent == null ) return false;
			if ( !base.Equals( obj ) ) return false;

			ConferenceVideoCapabilitiesRestrictedEvent that = (ConferenceVideoCapabilitiesRestrictedEvent) obj;

			if ( this.sessionId != that.sessionId ) return false;
			// cause is an enum value, so this is a plain value comparison.
			if ( this.cause != that.cause ) return false;

			return true;
		}

		/// <summary>
		/// The hash ignores sessionId and cause and comes from the base only.
		/// </summary>
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public override void SerializeProperties(XmlTextWriter xmlWriter)
		{
			xmlWriter.WriteElementString( "sessionId", Convert.ToString( this.sessionId ) );
			// Writing and reading must use the same name mapping, or a round trip yields a
			// different cause.
			xmlWriter.WriteElementString( "cause", ConferenceVideoCapabilitiesRestrictionCause.GetNameFromType( this.cause ) );
		}

		public override void DeserializeProperties(string sXML)
		{
			// The integer is read with the base's GetElementAsInt under the same element name
			// written above.
			this.sessionId = GetElementAsInt(sXML, "sessionId");
			this.cause = ConferenceVideoCapabilitiesRestrictionCause.GetTypeFromName(GetElement(sXML, "cause"));
		}
	}
}
