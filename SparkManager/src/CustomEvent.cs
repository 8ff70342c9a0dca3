/*
 * Carries a named event with an array of Property entries as a BaseMessage. Equals compares the
 * name as a string and the array position by position. SerializeProperties writes eventName, then
 * an eventData element holding one property child per non-null entry. DeserializeProperties reads
 * the name and scans those children back into a new array. ThrowCustomEventRequest uses the same
 * fields and layout.
 */
using System;
using System.Windows;
using System.Xml;

namespace SparkManager
{
	public class CustomEvent : BaseMessage
	{
		public string eventName;
		public Property[] eventData;

		public static bool operator==( CustomEvent lhs, CustomEvent rhs )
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

		public static bool operator!=( CustomEvent lhs, CustomEvent rhs )
		{
			return !( lhs == rhs );
		}

		public override bool Equals(object obj)
		{
			if ( obj as CustomEvent == null ) return false;
			if ( !base.Equals( obj ) ) return false;

			CustomEvent that = (CustomEvent) obj;

			if ( this.eventName != that.eventName ) return false;
			// Two null arrays are equal; one null array against an empty or filled array is not.
			if ( this.eventData == null && that.eventData != null || this.eventData != null && that.eventData == null ) return false;
			if ( this.eventData != null && that.eventData != null )
			{
				if ( this.eventData.Length != that.eventData.Length ) return false;
				for ( int i = 0; i < eventData.Length; i++ )
				{
					// Entries are checked at matching positions with Property's != operator.
					if( eventData[i] != that.eventData[i] )
						return false;
				}
			}

			return true;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public override void SerializeProperties(XmlTextWriter xmlWriter)
		{
			xmlWriter.WriteElementString( "eventName", this.eventName );
			if ( this.eventData != null )
			{
				xmlWriter.WriteStartElement( string.Empty, "eventData", null );
				foreach( Property item in this.eventData )
				{
					// Null entries are left out, so [p1, null, p2] is written as two property
					// children and reads back with length 2.
					if (item != null)
					{
						xmlWriter.WriteStartElement( string.Empty, "property", null );
						item.SerializeProperties( xmlWriter );
						xmlWriter.WriteEndElement();
					}
				}
				xmlWriter.WriteEndElement();
			}
		}

		public override void DeserializeProperties(string sXML)
		{
			int indexCounter;
			string element = "";
			System.Collections.ArrayList list = new System.Collections.ArrayList();

			eventName = GetElement(sXML, "eventName");

			indexCounter = 0;
			list.Clear();
			string tmpElement = GetElement(sXML, "eventData");
			// The ref counter lets each call return the next property child, and an empty result
			// ends the scan.
			element = GetElement(tmpElement, "property", ref indexCounter);
			while (element != "")
			{
				Property item = new Property();
				item.DeserializeProperties(element);
				list.Add(item);
				element = GetElement(tmpElement, "property", ref indexCounter);
			}
			// If no property children were read, eventData keeps its previous value.
			if (list.Count > 0)
			{
				this.eventData = new Property[list.Count];
				for ( int i = 0; i < list.Count; i++ )
				{
					eventData[i] = (Property)list[i];
				}
			}
		}
	}
}
