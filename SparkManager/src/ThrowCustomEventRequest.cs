/*
 * Holds an event name and an array of Property entries as a BaseRequest, with the same fields,
 * equality and XML layout as CustomEvent. The name is a plain element. The array becomes an
 * eventData element with one property child per non-null entry. DeserializeProperties scans those
 * children back with a ref index and rebuilds each entry through Property's own
 * DeserializeProperties.
 */
using System;
using System.Windows;
using System.Xml;

namespace SparkManager
{
	public class ThrowCustomEventRequest : BaseRequest
	{
		public string eventName;
		public Property[] eventData;

		public static bool operator==( ThrowCustomEventRequest lhs, ThrowCustomEventRequest rhs )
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

		public static bool operator!=( ThrowCustomEventRequest lhs, ThrowCustomEventRequest rhs )
		{
			return !( lhs == rhs );
		}

		public override bool Equals(object obj)
		{
			if ( obj as ThrowCustomEventRequest == null ) return false;
			if ( !base.Equals( obj ) ) return false;

			ThrowCustomEventRequest that = (ThrowCustomEventRequest) obj;

			// Strings compare by content, and a null name equals only another null name.
			if ( this.eventName != that.eventName ) return false;
			// The nullness of the two arrays must agree before their contents are compared.
			if ( this.eventData == null && that.eventData != null || this.eventData != null && that.eventData == null ) return false;
			if ( this.eventData != null && that.eventData != null )
			{
				if ( this.eventData.Length != that.eventData.Length ) return false;
				for ( int i = 0; i < eventData.Length; i++ )
				{
					if( eventData[i] != that.eventData[i] )
						return false;
				}
			}

			return true;
		}

		/// <summary>
		/// The hash is the base one, unaffected by eventName or eventData.
		/// </summary>
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public override void SerializeProperties(XmlTextWriter xmlWriter)
		{
			xmlWriter.WriteElementString( "eventName", this.eventName );
			// A null array writes no eventData element; an empty array writes one with no
			// children.
			if ( this.eventData != null )
			{
				xmlWriter.WriteStartElement( string.Empty, "eventData", null );
				foreach( Property item in this.eventData )
				{
					// Null entries are skipped, so the number of property children can be less
					// than eventData.Length.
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
			element = GetElement(tmpElement, "property", ref indexCounter);
			while (element != "")
			{
				Property item = new Property();
				item.DeserializeProperties(element);
				list.Add(item);
				element = GetElement(tmpElement, "property", ref indexCounter);
			}
			// If nothing was found, eventData is not assigned, so any earlier value survives.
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
