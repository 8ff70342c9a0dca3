/*
 * Holds the same pair of arrays as CallSessionInfoListEvent, but as a BaseResponse, with the same
 * equality and XML layout. Each array is written as a list element containing one child per
 * non-null item. It is read back by scanning those children one at a time and handing each child's
 * text to a fresh item's DeserializeProperties.
 */
using System;
using System.Windows;
using System.Xml;

namespace SparkManager
{
	public class CallSessionInfoListResponse : BaseResponse
	{
		public CallSessionInformation[] callList;
		public ConferenceListElement[] confList;

		public static bool operator==( CallSessionInfoListResponse lhs, CallSessionInfoListResponse rhs )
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

		public static bool operator!=( CallSessionInfoListResponse lhs, CallSessionInfoListResponse rhs )
		{
			return !( lhs == rhs );
		}

		public override bool Equals(object obj)
		{
			if ( obj as CallSessionInfoListResponse == null ) return false;
			if ( !base.Equals( obj ) ) return false;

			CallSessionInfoListResponse that = (CallSessionInfoListResponse) obj;

			// Exactly one side null means unequal; both null passes without looking further.
			if ( this.callList == null && that.callList != null || this.callList != null && that.callList == null ) return false;
			if ( this.callList != null && that.callList != null )
			{
				if ( this.callList.Length != that.callList.Length ) return false;
				for ( int i = 0; i < callList.Length; i++ )
				{
					// Order matters: the arrays are equal only if each position holds items that
					// the element type's != operator judges equal.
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

		/// <summary>
		/// Base hash only; neither array contributes.
		/// </summary>
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public override void SerializeProperties(XmlTextWriter xmlWriter)
		{
			if ( this.callList != null )
			{
				xmlWriter.WriteStartElement( string.Empty, "callList", null );
				foreach( CallSessionInformation item in this.callList )
				{
					// Skipping null items means the written count can be less than
					// callList.Length; for example, [a, null] yields one callSessions child.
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
			// Each call with the ref counter moves on through tmpElement, and an empty string
			// stops the loop.
			element = GetElement(tmpElement, "callSessions", ref indexCounter);
			while (element != "")
			{
				CallSessionInformation item = new CallSessionInformation();
				item.DeserializeProperties(element);
				list.Add(item);
				element = GetElement(tmpElement, "callSessions", ref indexCounter);
			}
			// The ArrayList is copied into a typed array only when something was read; otherwise
			// callList is left as it was.
			if (list.Count > 0)
			{
				this.callList = new CallSessionInformation[list.Count];
				for ( int i = 0; i < list.Count; i++ )
				{
					callList[i] = (CallSessionInformation)list[i];
				}
			}

			// The reused counter and list must be reset here, or the confList scan would start
			// from the callList scan's position and keep its items.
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
			// The same rule applies to confList: zero conferenceSessions children leave the field
			// untouched.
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
