/*
 * Carries two arrays, call sessions and conference entries, as a BaseMessage. Equals walks both
 * arrays element by element. SerializeProperties wraps each non-null entry in a per-item element
 * inside a list element. DeserializeProperties walks those item elements with a moving index and
 * hands each one to the item's own DeserializeProperties. CallSessionInfoListResponse uses the
 * same fields and layout.
 */
using System;
using System.Windows;
using System.Xml;

namespace SparkManager
{
	public class CallSessionInfoListEvent : BaseMessage
	{
		public CallSessionInformation[] callList;
		public ConferenceListElement[] confList;

		public static bool operator==( CallSessionInfoListEvent lhs, CallSessionInfoListEvent rhs )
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

		public static bool operator!=( CallSessionInfoListEvent lhs, CallSessionInfoListEvent rhs )
		{
			return !( lhs == rhs );
		}

		public override bool Equals(object obj)
		{
			if ( obj as CallSessionInfoListEvent == null ) return false;
			if ( !base.Equals( obj ) ) return false;

			CallSessionInfoListEvent that = (CallSessionInfoListEvent) obj;

			// Null against non-null is unequal, but two null arrays count as equal and skip the
			// loop below.
			if ( this.callList == null && that.callList != null || this.callList != null && that.callList == null ) return false;
			if ( this.callList != null && that.callList != null )
			{
				if ( this.callList.Length != that.callList.Length ) return false;
				for ( int i = 0; i < callList.Length; i++ )
				{
					// Items are compared in order with CallSessionInformation's != operator, so
					// the same items in a different order are unequal.
					if( callList[i] != that.callList[i] )
						return false;
				}
			}
			if ( this.confList == null && that.confList != null || this.confList != null && that.confList == null ) return false;
			if ( this.confList != null && that.confList != null )
			{
				if ( this.confList.Length != that.confList.Length ) return false;
				for ( int i = 0; i < confList.Length; i++ )
				{
					if( confList[i] != that.confList[i] )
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
			// A null array writes no wrapper at all, while an empty array writes an empty callList
			// element.
			if ( this.callList != null )
			{
				xmlWriter.WriteStartElement( string.Empty, "callList", null );
				foreach( CallSessionInformation item in this.callList )
				{
					// Null items are dropped, so an array of three with one null is written as two
					// callSessions elements and reads back with length 2.
					if (item != null)
					{
						xmlWriter.WriteStartElement( string.Empty, "callSessions", null );
						item.SerializeProperties( xmlWriter );
						xmlWriter.WriteEndElement();
					}
				}
				xmlWriter.WriteEndElement();
			}
			if ( this.confList != null )
			{
				xmlWriter.WriteStartElement( string.Empty, "confList", null );
				foreach( ConferenceListElement item in this.confList )
				{
					if (item != null)
					{
						xmlWriter.WriteStartElement( string.Empty, "conferenceSessions", null );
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

			indexCounter = 0;
			list.Clear();
			string tmpElement = GetElement(sXML, "callList");
			// indexCounter is passed by ref so that successive calls can return successive
			// callSessions elements. The loop ends when GetElement yields an empty string.
			element = GetElement(tmpElement, "callSessions", ref indexCounter);
			while (element != "")
			{
				CallSessionInformation item = new CallSessionInformation();
				item.DeserializeProperties(element);
				list.Add(item);
				element = GetElement(tmpElement, "callSessions", ref indexCounter);
			}
			// When no items are found, the field keeps whatever it held before; it is not set to
			// null or to an empty array.
			if (list.Count > 0)
			{
				this.callList = new CallSessionInformation[list.Count];
				for ( int i = 0; i < list.Count; i++ )
				{
					callList[i] = (CallSessionInformation)list[i];
				}
			}

			// The counter and list are reset so that the conference pass starts from the beginning
			// of its own confList text.
			indexCounter = 0;
			list.Clear();
			tmpElement = GetElement(sXML, "confList");
			element = GetElement(tmpElement, "conferenceSessions", ref indexCounter);
			while (element != "")
			{
				ConferenceListElement item = new ConferenceListElement();
				item.DeserializeProperties(element);
				list.Add(item);
				element = GetElement(tmpElement, "conferenceSessions", ref indexCounter);
			}
			if (list.Count > 0)
			{
				this.confList = new ConferenceListElement[list.Count];
				for ( int i = 0; i < list.Count; i++ )
				{
					confList[i] = (ConferenceListElement)list[i];
				}
			}
		}
	}
}
