/*
 * Holds four integer fields and one flag about a button's LED state, sent as a BaseMessage. Equals
 * compares all five fields after the base comparison. The serialize and deserialize methods write
 * and read the fields under matching element names, with the flag going through the base's bool
 * helpers rather than Convert.
 */
using System;
using System.Windows;
using System.Xml;

namespace SparkManager
{
	public class AuxLedStateUpdatedEvent : BaseMessage
	{
		public int buttonId;
		public int buttonLEDState;
		public int buttonIcon;
		public int buttonLocation;
		public bool active;

		public static bool operator==( AuxLedStateUpdatedEvent lhs, AuxLedStateUpdatedEvent rhs )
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

		public static bool operator!=( AuxLedStateUpdatedEvent lhs, AuxLedStateUpdatedEvent rhs )
		{
			return !( lhs == rhs );
		}

		public override bool Equals(object obj)
		{
			// Null or another type fails here, and the cast below relies on this check.
			if ( obj as AuxLedStateUpdatedEvent == null ) return false;
			if ( !base.Equals( obj ) ) return false;

			AuxLedStateUpdatedEvent that = (AuxLedStateUpdatedEvent) obj;

			if ( this.buttonId != that.buttonId ) return false;
			if ( this.buttonLEDState != that.buttonLEDState ) return false;
			if ( this.buttonIcon != that.buttonIcon ) return false;
			if ( this.buttonLocation != that.buttonLocation ) return false;
			if ( this.active != that.active ) return false;

			return true;
		}

		/// <summary>
		/// The hash comes from the base alone, so events differing only in these five fields hash
		/// alike.
		/// </summary>
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public override void SerializeProperties(XmlTextWriter xmlWriter)
		{
			xmlWriter.WriteElementString( "buttonId", Convert.ToString( this.buttonId ) );
			xmlWriter.WriteElementString( "buttonLEDState", Convert.ToString( this.buttonLEDState ) );
			xmlWriter.WriteElementString( "buttonIcon", Convert.ToString( this.buttonIcon ) );
			xmlWriter.WriteElementString( "buttonLocation", Convert.ToString( this.buttonLocation ) );
			// The bool goes through WriteBoolElement, paired with GetElementAsBool on the read
			// side, so both must agree on its text form.
			WriteBoolElement( xmlWriter, "active", this.active );
		}

		public override void DeserializeProperties(string sXML)
		{
			this.buttonId = GetElementAsInt(sXML, "buttonId");
			this.buttonLEDState = GetElementAsInt(sXML, "buttonLEDState");
			this.buttonIcon = GetElementAsInt(sXML, "buttonIcon");
			this.buttonLocation = GetElementAsInt(sXML, "buttonLocation");
			this.active = GetElementAsBool(sXML, "active");
		}
	}
}
