/*
 * Carries one integer, lineId, as a BaseMessage, comparing it by value and writing or reading it
 * as a single XML element under the same name.
 */
using System;
using System.Windows;
using System.Xml;

namespace SparkManager
{
	public class ActivateKeyEvent : BaseMessage
	{
		public int lineId;

		/// <summary>
		/// The reference check settles the same-instance and both-null cases, so only two distinct
		/// non-null operands reach Equals.
		/// </summary>
		public static bool operator==( ActivateKeyEvent lhs, ActivateKeyEvent rhs )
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

		public static bool operator!=( ActivateKeyEvent lhs, ActivateKeyEvent rhs )
		{
			return !( lhs == rhs );
		}

		public override bool Equals(object obj)
		{
			if ( obj as ActivateKeyEvent == null ) return false;
			if ( !base.Equals( obj ) ) return false;

			ActivateKeyEvent that = (ActivateKeyEvent) obj;

			if ( this.lineId != that.lineId ) return false;

			return true;
		}

		/// <summary>
		/// Returns the base hash only, so lineId plays no part in hashing.
		/// </summary>
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public override void SerializeProperties(XmlTextWriter xmlWriter)
		{
			xmlWriter.WriteElementString( "lineId", Convert.ToString( this.lineId ) );
		}

		public override void DeserializeProperties(string sXML)
		{
			// The element name must match the one SerializeProperties writes, or the read misses
			// the value.
			this.lineId = GetElementAsInt(sXML, "lineId");
		}
	}
}
