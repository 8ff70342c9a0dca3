/*
 * Carries two integer ids plus a screen type and an action, both enums, as a BaseMessage. All four
 * fields take part in Equals and in the XML form. The enums are written as names through
 * InterruptScreenType and InterruptScreenAction and turned back into values by their
 * GetTypeFromName when read.
 */
using System;
using System.Windows;
using System.Xml;

namespace SparkManager
{
	public class InterruptScreenEvent : BaseMessage
	{
		public int clientId;
		public int requestId;
		public InterruptScreenType.TYPE type;
		public InterruptScreenAction.TYPE action;

		public static bool operator==( InterruptScreenEvent lhs, InterruptScreenEvent rhs )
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

		public static bool operator!=( InterruptScreenEvent lhs, InterruptScreenEvent rhs )
		{
			return !( lhs == rhs );
		}

		public override bool Equals(object obj)
		{
			// Null or non-InterruptScreenEvent arguments fail before the cast.
			if ( obj as InterruptScreenEvent == null ) return false;
			if ( !base.Equals( obj ) ) return false;

			InterruptScreenEvent that = (InterruptScreenEvent) obj;

			if ( this.clientId != that.clientId ) return false;
			if ( this.requestId != that.requestId ) return false;
			if ( this.type != that.type ) return false;
			if ( this.action != that.action ) return false;

			return true;
		}

		/// <summary>
		/// Returns the base hash alone; none of the four fields is mixed in.
		/// </summary>
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public override void SerializeProperties(XmlTextWriter xmlWriter)
		{
			xmlWriter.WriteElementString( "clientId", Convert.ToString( this.clientId ) );
			xmlWriter.WriteElementString( "requestId", Convert.ToString( this.requestId ) );
			// The element names here must match those read in DeserializeProperties, since each
			// field is looked up by name.
			xmlWriter.WriteElementString( "type", InterruptScreenType.GetNameFromType( this.type ) );
			xmlWriter.WriteElementString( "action", InterruptScreenAction.GetNameFromType( this.action ) );
		}

		public override void DeserializeProperties(string sXML)
		{
			this.clientId = GetElementAsInt(sXML, "clientId");
			this.requestId = GetElementAsInt(sXML, "requestId");
			// Each enum is looked up from its element text with the same mapping that wrote it.
			this.type = InterruptScreenType.GetTypeFromName(GetElement(sXML, "type"));
			this.action = InterruptScreenAction.GetTypeFromName(GetElement(sXML, "action"));
		}
	}
}
