/*
 * Defines the client monitoring messages: a request and response that set the local user's
 * presence, request and response pairs that subscribe to and unsubscribe from presence events for
 * users found by a search, and two presence events sent from service to client. Every class has
 * null-aware == and != operators that hand off to Equals. Equals checks the runtime type, then the
 * base class fields, then the fields the class adds, while GetHashCode returns only the base hash.
 * Classes that carry data override SerializeProperties, which writes child elements to an
 * XmlTextWriter, and DeserializeProperties, which reads the same element names back from an XML
 * string with the inherited GetElement helpers. A nested PresenceData is written inside a wrapper
 * element and rebuilt by passing the string found for that element to
 * PresenceData.DeserializeProperties.
 */
using System;
using System.Xml;
using System.Collections;

namespace SparkManager
{
    #region Client Monitoring messages from client to service
    /// <summary>
    /// A request to set the local user presence
    /// </summary>
    public class SetLocalUserPresenceRequest : BaseRequest
    {
        /// <summary>
        /// Written inside a presence element only when non-null. DeserializeProperties replaces it
        /// only when that element is found, so a message without one leaves the earlier value in
        /// place, which is null on a new instance.
        /// </summary>
        public PresenceData     presence;
        /// <summary>
        /// Unlike presence, this is always serialized, and it takes part in Equals; it starts false
        /// on construction.
        /// </summary>
        public bool             isFinal                 = false;
        public SetLocalUserPresenceRequest()
        {
        }
        /// <summary>
        /// Both operands are cast to object so the null tests compare references instead of
        /// re-entering this operator. Two nulls are equal, exactly one null is unequal, and only
        /// two non-null requests reach Equals.
        /// </summary>
        public static bool operator == ( SetLocalUserPresenceRequest lhs, SetLocalUserPresenceRequest rhs )
        {
            if ( (object) lhs == null && (object) rhs == null )
            {
                return true;
            }
            else if ( (object) lhs == null || (object) rhs == null )
            {
                return false;
            }
            else return lhs.Equals( rhs );
        }

        public static bool operator != ( SetLocalUserPresenceRequest lhs, SetLocalUserPresenceRequest rhs )
        {
            // Written as the negation of == so the two operators always agree, null operands
            // included.
            return !( lhs == rhs );
        }

        public override bool Equals( object obj )
        {
            // obj as T yields null when obj is null or of another type. Comparing that with a
            // typed null goes through the overloaded ==, which takes its both-null branch and
            // returns true, so such objects are rejected without recursing into Equals.
            if ( obj as SetLocalUserPresenceRequest == (SetLocalUserPresenceRequest) null ) return false;
            else if ( !base.Equals( (BaseRequest) obj ) ) return false;
            else
            {
                // The cast cannot fail here because the type test above already passed and the
                // base fields matched.
                SetLocalUserPresenceRequest o = ( SetLocalUserPresenceRequest ) obj;
                // PresenceData is compared with !=, which uses the operator PresenceData defines
                // if it has one, and otherwise reference identity.
                if ( presence != o.presence ) return false;
                if ( isFinal != o.isFinal ) return false;
                return true;
            }
        }

        public override int GetHashCode()
        {
            // Uses only the base class hash, so presence and isFinal do not affect it.
            return base.GetHashCode();
        }

        /// <summary>
        ///  Write out the parameters for this class
        /// </summary>
        /// <param name="xmlWriter">xml writer</param>
        public override void SerializeProperties( XmlTextWriter xmlWriter )
        {
            // With presence null no presence element is written, and DeserializeProperties on the
            // other side then finds nothing to rebuild.
            if ( presence != null )
            {
                xmlWriter.WriteStartElement( null, "presence", null );
                presence.SerializeProperties( xmlWriter );
                xmlWriter.WriteEndElement();
            }
            // Paired with GetElementAsBool in DeserializeProperties; both sides must use the
            // element name isFinal.
            WriteBoolElement( xmlWriter, "isFinal", isFinal );
        }

        /// <summary>
        ///  Read the parameters for this class
        /// </summary>
        /// <param name="sXML"></param>
        public override void DeserializeProperties( string sXML )
        {
            string sInfo = GetElement( sXML, "presence" );
            // An empty string from GetElement counts as the element being absent, so nothing is
            // rebuilt in that case.
            if ( sInfo != "" )
            {
                presence = new PresenceData();
                presence.DeserializeProperties( sInfo );
            }
            // Assigned on every call, whether or not the element was present, unlike presence
            // above.
            isFinal = GetElementAsBool( sXML, "isFinal" );

        }
    }
    #endregion
    #region Client Monitoring responses service to client
    /// <summary>
    /// Response to SetLocalUserPresenceRequest
    /// </summary>
    public class SetLocalUserPresenceResponse : BaseResponse
    {
        public SetLocalUserPresenceResponse()
        {
        }
        public static bool operator == ( SetLocalUserPresenceResponse lhs, SetLocalUserPresenceResponse rhs )
        {
            if ( (object) lhs == null && (object) rhs == null )
            {
                return true;
            }
            else if ( (object) lhs == null || (object) rhs == null )
            {
                return false;
            }
            else return lhs.Equals( rhs );
        }
        public static bool operator != ( SetLocalUserPresenceResponse lhs, SetLocalUserPresenceResponse rhs )
        {
            return !( lhs == rhs );
        }
        public override bool Equals( object obj )
        {
            // The response adds no fields, so equality comes down to the type check plus
            // BaseResponse equality.
            if ( obj as SetLocalUserPresenceResponse == (SetLocalUserPresenceResponse) null ) return false;
            else if ( !base.Equals( (BaseResponse) obj ) ) return false;
            else
            {
                SetLocalUserPresenceResponse o = ( SetLocalUserPresenceResponse ) obj;
                return true;
            }
        }
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
    #endregion

    #region Subscribing for search result presence events.
    /// <summary>
    /// A request to subscribe for presence events on users returned as a result of a search.
    /// </summary>
    /// 
    public class SubscribeSearchResultPresenceRequest : BaseRequest
    {
        /// <summary>
        /// Array of URIs for which events are desired.
        /// </summary>
        public string[] usersURIList;

        public SubscribeSearchResultPresenceRequest()
        {
        }

        /// <summary>
        /// Equality comparer (operator ==)
        /// </summary>
        /// <param name="lhs">SubscribeSearchResultPresenceRequest</param>
        /// <param name="rhs">SubscribeSearchResultPresenceRequest</param>
        /// <returns>true if lhs == rhs</returns>
        public static bool operator == ( SubscribeSearchResultPresenceRequest lhs, SubscribeSearchResultPresenceRequest rhs )
        {
            // Same null handling as the other message operators: reference tests on object casts,
            // then Equals for two non-null operands.
            if ( (object) lhs == null && (object) rhs == null )
            {
                return true;
            }
            else if ( (object) lhs == null || (object) rhs == null )
            {
                return false;
            }
            else return lhs.Equals( rhs );
        }
        public static bool operator != ( SubscribeSearchResultPresenceRequest lhs, SubscribeSearchResultPresenceRequest rhs )
        {
            return !( lhs == rhs );
        }

        /// <summary>
        /// Equality comparer (operator ==)
        /// </summary>
        /// <param name="obj">SubscribeSearchResultPresenceRequest</param>
        /// <returns>true if equal</returns>
        public override bool Equals( object obj )
        {
            // The typed-null comparison runs through the overloaded == and rejects null or other
            // types without calling Equals again.
            if ( obj as SubscribeSearchResultPresenceRequest == (SubscribeSearchResultPresenceRequest) null ) return false;
            else if ( !base.Equals( (BaseRequest) obj ) ) return false;
            else
            {
                SubscribeSearchResultPresenceRequest o = (SubscribeSearchResultPresenceRequest) obj;
                // A null list and a non-null list are unequal even when the non-null one has no
                // entries.
                if ( this.usersURIList == null && o.usersURIList != null ||
                     this.usersURIList != null && o.usersURIList == null )
                {
                    return false;
                }

                // Both lists are present, so they must have the same length and the same strings
                // in the same order. For example {"a","b"} matches {"a","b"} but not {"b","a"} or
                // {"a"}.
                if ( this.usersURIList != null && o.usersURIList != null )
                {
                    if ( this.usersURIList.Length != o.usersURIList.Length )
                        return false;

                    for ( int i = 0; i < this.usersURIList.Length; ++i )
                    {
                        // String != compares values ordinally, so URIs that differ only in letter
                        // case are unequal.
                        if ( this.usersURIList[i] != o.usersURIList[i] )
                            return false;
                    }
                }
                return true;
            }
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Write out the parameters for this class
        /// </summary>
        /// <param name="xmlWriter">xml writer</param>
        public override void SerializeProperties( XmlTextWriter xmlWriter )
        {
            // A null list writes nothing. An empty array writes an empty usersURIList element.
            // Otherwise each URI becomes a uri child, in array order.
            if ( this.usersURIList != null )
            {
                xmlWriter.WriteStartElement( null, "usersURIList", null );
                foreach ( string userURI in usersURIList )
                {
                    // WriteElementString escapes characters such as < and & in the value, so URIs
                    // need no encoding beforehand.
                    xmlWriter.WriteElementString( "uri", userURI);
                }
                xmlWriter.WriteEndElement();
            }
        }

        /// <summary>
        /// Read the parameters for this class
        /// </summary>
        /// <param name="sXML">xml holding the user URIs</param>
        public override void DeserializeProperties( string sXML )
        {
            int start;
            string temp = "";

            // URIs are gathered in an ArrayList first because their count is known only after the
            // scan; Clear on the new list changes nothing.
            ArrayList tempList = new ArrayList();
            start = 0;
            tempList.Clear();

            // The uri scan below runs over the string returned for usersURIList, not over the
            // whole of sXML.
            string usersURIListString = GetElement( sXML, "usersURIList" );

            // start is passed by ref, and the loop below ends only when GetElement returns an
            // empty string, so the scan relies on each call moving start past the uri it returned.
            temp = GetElement( usersURIListString, "uri", ref start );
            // The loop stops at the first empty string returned, whatever the reason for it.
            while ( temp != "" )
            {
                string userURI = temp;
                tempList.Add( userURI );
                temp = GetElement( usersURIListString, "uri", ref start );
            }
            // With no URIs found, usersURIList is left as it was (null on a new instance) and is
            // never set to an empty array. With three URIs found, a three-element array is filled
            // in scan order.
            if ( tempList.Count > 0 )
            {
                usersURIList = new string[tempList.Count];
                for ( int x = 0; x < tempList.Count; x++ )
                {
                    usersURIList[x] = (string) tempList[x];
                }
            }
        }
    }

    /// <summary>
    /// Response to SubscribeSearchResultPresenceRequest
    /// </summary>
    public class SubscribeSearchResultPresenceResponse : BaseResponse
    {
        public SubscribeSearchResultPresenceResponse()
        {
        }

        public static bool operator == ( SubscribeSearchResultPresenceResponse lhs, SubscribeSearchResultPresenceResponse rhs )
        {
            if ( (object) lhs == null && (object) rhs == null )
            {
                return true;
            }
            else if ( (object) lhs == null || (object) rhs == null )
            {
                return false;
            }
            else return lhs.Equals( rhs );
        }

        public static bool operator != ( SubscribeSearchResultPresenceResponse lhs, SubscribeSearchResultPresenceResponse rhs )
        {
            return !( lhs == rhs );
        }

        public override bool Equals( object obj )
        {
            // The response carries no data of its own, so beyond the type check only the base
            // fields decide equality.
            if ( obj as SubscribeSearchResultPresenceResponse == (SubscribeSearchResultPresenceResponse) null ) return false;
            else if ( !base.Equals( (BaseResponse) obj ) ) return false;
            else
            {
                SubscribeSearchResultPresenceResponse o = (SubscribeSearchResultPresenceResponse) obj;
                return true;
            }
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

    }
    #endregion

    #region Unsubscribing for search result presence events.
    /// <summary>
    /// Request object to unscribe for search result presence events.
    /// </summary>
    public class UnsubscribeSearchResultPresenceRequest : BaseRequest
    {
        /// <summary>
        /// Array of URIs for which events are no more desired.
        /// </summary>
        public string[] usersURIList;

        public UnsubscribeSearchResultPresenceRequest()
        {
        }

        /// <summary>
        /// Equality comparer (operator ==)
        /// </summary>
        /// <param name="lhs">UnsubscribeSearchResultPresenceRequest</param>
        /// <param name="rhs">UnsubscribeSearchResultPresenceRequest</param>
        /// <returns>true if lhs == rhs</returns>
        public static bool operator == ( UnsubscribeSearchResultPresenceRequest lhs, UnsubscribeSearchResultPresenceRequest rhs )
        {
            if ( (object) lhs == null && (object) rhs == null )
            {
                return true;
            }
            else if ( (object) lhs == null || (object) rhs == null )
            {
                return false;
            }
            else return lhs.Equals( rhs );
        }
        public static bool operator != ( UnsubscribeSearchResultPresenceRequest lhs, UnsubscribeSearchResultPresenceRequest rhs )
        {
            return !( lhs == rhs );
        }

        /// <summary>
        /// Equality comparer (operator ==)
        /// </summary>
        /// <param name="obj">UnsubscribeSearchResultPresenceRequest</param>
        /// <returns>true if equal</returns>
        public override bool Equals( object obj )
        {
            // Equality, serialization and parsing mirror SubscribeSearchResultPresenceRequest;
            // only the class differs, so the same XML shape is used for both directions of the
            // subscription.
            if ( obj as UnsubscribeSearchResultPresenceRequest == (UnsubscribeSearchResultPresenceRequest) null ) return false;
            else if ( !base.Equals( (BaseRequest) obj ) ) return false;
            else
            {
                UnsubscribeSearchResultPresenceRequest o = (UnsubscribeSearchResultPresenceRequest) obj;
                // A null list against a non-null list, even an empty one, makes the requests
                // unequal.
                if ( this.usersURIList == null && o.usersURIList != null ||
                     this.usersURIList != null && o.usersURIList == null )
                {
                    return false;
                }

                if ( this.usersURIList != null && o.usersURIList != null )
                {
                    if ( this.usersURIList.Length != o.usersURIList.Length )
                        return false;

                    // Entries are compared pairwise by position, so the same URIs in another order
                    // do not match.
                    for ( int i = 0; i < this.usersURIList.Length; ++i )
                    {
                        if ( this.usersURIList[i] != o.usersURIList[i] )
                            return false;
                    }
                }
                return true;
            }
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Write out the parameters for this class
        /// </summary>
        /// <param name="xmlWriter">xml writer</param>
        public override void SerializeProperties( XmlTextWriter xmlWriter )
        {
            // A null list produces no output at all, so the receiver sees no usersURIList element.
            if ( this.usersURIList != null )
            {
                xmlWriter.WriteStartElement( null, "usersURIList", null );
                foreach ( string userURI in usersURIList )
                {
                    xmlWriter.WriteElementString( "uri", userURI);
                }
                xmlWriter.WriteEndElement();
            }
        }

        /// <summary>
        /// Read the parameters for this class
        /// </summary>
        /// <param name="sXML">xml holding the user URIs</param>
        public override void DeserializeProperties( string sXML )
        {
            int start;
            string temp = "";

            ArrayList tempList = new ArrayList();
            start = 0;
            tempList.Clear();

            string usersURIListString = GetElement( sXML, "usersURIList" );

            // Each call advances start through usersURIListString; the loop stops at the first
            // empty string returned.
            temp = GetElement( usersURIListString, "uri", ref start );
            while ( temp != "" )
            {
                string userURI = temp;
                tempList.Add( userURI );
                temp = GetElement( usersURIListString, "uri", ref start );
            }
            // An empty scan leaves usersURIList untouched rather than assigning a zero-length
            // array.
            if ( tempList.Count > 0 )
            {
                usersURIList = new string[tempList.Count];
                for ( int x = 0; x < tempList.Count; x++ )
                {
                    usersURIList[x] = (string) tempList[x];
                }
            }
        }
    }

    /// <summary>
    /// Response to UnsubscribeSearchResultPresenceRequest
    /// </summary>
    public class UnsubscribeSearchResultPresenceResponse : BaseResponse
    {
        public UnsubscribeSearchResultPresenceResponse()
        {
        }

        public static bool operator == ( UnsubscribeSearchResultPresenceResponse lhs, UnsubscribeSearchResultPresenceResponse rhs )
        {
            if ( (object) lhs == null && (object) rhs == null )
            {
                return true;
            }
            else if ( (object) lhs == null || (object) rhs == null )
            {
                return false;
            }
            else return lhs.Equals( rhs );
        }

        public static bool operator != ( UnsubscribeSearchResultPresenceResponse lhs, UnsubscribeSearchResultPresenceResponse rhs )
        {
            return !( lhs == rhs );
        }

        public override bool Equals( object obj )
        {
            // Another response type with no fields: the type check and the base comparison decide
            // the result.
            if ( obj as UnsubscribeSearchResultPresenceResponse == (UnsubscribeSearchResultPresenceResponse) null ) return false;
            else if ( !base.Equals( (BaseResponse) obj ) ) return false;
            else
            {
                UnsubscribeSearchResultPresenceResponse o = (UnsubscribeSearchResultPresenceResponse) obj;
                return true;
            }
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

    }
    #endregion

    #region Client Monitoring events service to client
    /// <summary>
    /// Local user presence event
    /// </summary>
    public class LocalUserPresenceEvent : BaseMessage
    {
        /// <summary>
        /// Wrapped in a presence element when written; a missing or empty element on read leaves
        /// this field unchanged.
        /// </summary>
        public PresenceData     presence;
        public LocalUserPresenceEvent()
        {
        }
        public static bool operator == ( LocalUserPresenceEvent lhs, LocalUserPresenceEvent rhs )
        {
            if ( (object) lhs == null && (object) rhs == null )
            {
                return true;
            }
            else if ( (object) lhs == null || (object) rhs == null )
            {
                return false;
            }
            else return lhs.Equals( rhs );
        }

        public static bool operator != ( LocalUserPresenceEvent lhs, LocalUserPresenceEvent rhs )
        {
            return !( lhs == rhs );
        }

        public override bool Equals( object obj )
        {
            // Compares against BaseMessage, not BaseRequest, because events derive from
            // BaseMessage.
            if ( obj as LocalUserPresenceEvent == (LocalUserPresenceEvent) null ) return false;
            else if ( !base.Equals( (BaseMessage) obj ) ) return false;
            else
            {
                LocalUserPresenceEvent o = ( LocalUserPresenceEvent ) obj;
                // The only field this event adds; compared with PresenceData's != operator.
                if ( presence != o.presence ) return false;
                return true;
            }
        }
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        ///  Write out the parameters for this class
        /// </summary>
        /// <param name="xmlWriter">xml writer</param>
        public override void SerializeProperties( XmlTextWriter xmlWriter )
        {
            // Nothing is written when presence is null, so a serialized event may have no child
            // elements.
            if ( presence != null )
            {
                xmlWriter.WriteStartElement( null, "presence", null );
                presence.SerializeProperties( xmlWriter );
                xmlWriter.WriteEndElement();
            }
        }

        /// <summary>
        ///  Read the parameters for this class
        /// </summary>
        /// <param name="sXML"></param>
        public override void DeserializeProperties( string sXML )
        {
            string sInfo = GetElement( sXML, "presence" );
            // Only a non-empty presence string creates a new PresenceData; otherwise the existing
            // value stays.
            if ( sInfo != "" )
            {
                presence = new PresenceData();
                presence.DeserializeProperties( sInfo );
            }
        }
    }

    /// <summary>
    /// PresenceEvent class holds presence state changes for individual users.
    /// </summary>
    public class PresenceEvent : BaseMessage
    {
        /// <summary>
        /// Each non-null entry is written as its own presData element, and reading collects those
        /// elements back in document order.
        /// </summary>
        public PresenceData[]   presData;
        public PresenceEvent()
        {
        }
        public static bool operator == ( PresenceEvent lhs, PresenceEvent rhs )
        {
            if ( (object) lhs == null && (object) rhs == null )
            {
                return true;
            }
            else if ( (object) lhs == null || (object) rhs == null )
            {
                return false;
            }
            else return lhs.Equals( rhs );
        }

        public static bool operator != ( PresenceEvent lhs, PresenceEvent rhs )
        {
            return !( lhs == rhs );
        }

        public override bool Equals( object obj )
        {
            if ( obj as PresenceEvent == (PresenceEvent) null ) return false;
            else if ( !base.Equals( (BaseMessage) obj ) ) return false;
            else
            {
                PresenceEvent o = (PresenceEvent) obj;
                // One side null and the other not is unequal, whether or not the non-null array
                // has entries.
                if ( this.presData == null && o.presData != null ||
                     this.presData != null && o.presData == null )
                {
                    return false;
                }

                if ( this.presData != null && o.presData != null )
                {
                    if ( this.presData.Length != o.presData.Length )
                        return false;

                    // Entries are compared position by position with PresenceData's != operator,
                    // so order matters.
                    for ( int i = 0; i < this.presData.Length; ++i )
                    {
                        if ( this.presData[i] != o.presData[i] )
                            return false;
                    }
                }
                return true;
            }
        }
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        ///  Write out the parameters for this class
        /// </summary>
        /// <param name="xmlWriter">xml writer</param>
        public override void SerializeProperties( XmlTextWriter xmlWriter )
        {
            if ( presData != null )
            {
                foreach ( PresenceData pd in presData )
                {
                    // Null entries are skipped, so an array of three with one null writes two
                    // presData elements, and reading that output gives a two-element array.
                    if ( pd == null )
                        continue;
                    xmlWriter.WriteStartElement( null, "presData", null );
                    pd.SerializeProperties( xmlWriter );
                    xmlWriter.WriteEndElement();
                }
            }
        }

        /// <summary>
        ///  Read the parameters for this class
        /// </summary>
        /// <param name="sXML"></param>
        public override void DeserializeProperties( string sXML )
        {
            int start;
            string temp = "";

            ArrayList tempList = new ArrayList();
            start = 0;
            tempList.Clear();

            // start is moved by each GetElement call; the loop ends at the first empty string
            // returned.
            temp = GetElement( sXML, "presData", ref start );
            while ( temp != "" )
            {
                // Each found presData string is parsed into a fresh PresenceData before being
                // stored.
                PresenceData pd = new PresenceData();
                pd.DeserializeProperties( temp );
                tempList.Add( pd );
                temp = GetElement( sXML, "presData", ref start );
            }
            // No presData elements leaves presData as it was instead of making an empty array;
            // otherwise the array matches the found count, in document order.
            if ( tempList.Count > 0 )
            {
                presData = new PresenceData[tempList.Count];
                for ( int x = 0; x < tempList.Count; x++ )
                {
                    presData[x] = (PresenceData) tempList[x];
                }
            }
        }
    }
    #endregion
}
