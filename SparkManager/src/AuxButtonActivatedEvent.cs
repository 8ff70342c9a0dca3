/*
 * Carries a button's type string and integer location as a BaseMessage, with value equality and a
 * two-element XML form that DeserializeProperties reads back under the same names.
 */
using System;
using System.Windows;
using System.Xml;

namespace SparkManager
{
	public class AuxButtonActivatedEvent : BaseMessage
	{
		public string buttonType;
		public int buttonLocation;

		public static bool operator==( AuxButtonActivatedEvent lhs, AuxButtonActivatedEvent rhs )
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

		public static bool operator!=( AuxButtonActivatedEvent lhs, AuxButtonActivatedEvent rhs )
		{
			return !( lhs == rhs );
		}

		public override bool Equals(object obj)
		{
			// The as-cast rejects null and objects of other types before the unchecked cast below.
			if ( obj as AuxButtonActivatedEvent == null ) return false;
			if ( !base.Equals( obj ) ) return false;

			AuxButtonActivatedEvent that = (AuxButtonActivatedEvent) obj;

			// String != compares contents, so two separately built events with equal text still
			// match, and two null types also match.
			if ( this.buttonType != that.buttonType ) return false;
			if ( this.buttonLocation != that.buttonLocation ) return false;

			return true;
		}

		/// <summary>
		/// Uses only the base hash; buttonType and buttonLocation don't feed into it.
		/// </summary>
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public override void SerializeProperties(XmlTextWriter xmlWriter)
		{
			xmlWriter.WriteElementString( "buttonType", this.buttonType );
			xmlWriter.WriteElementString( "buttonLocation", Convert.ToString( this.buttonLocation ) );
		}

		public override void DeserializeProperties(string sXML)
		{
			this.buttonType = GetElement(sXML, "buttonType");
			this.buttonLocation = GetElementAsInt(sXML, "buttonLocation");
		}
	}
}
