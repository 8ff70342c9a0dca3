/*
 * Defines the presence messages: getting one contact's presence, getting the list of all presence
 * states known for the local user, a retained-presence event, and setting the presence note and
 * the availability, with their responses and a note-updated event. Each class has null-aware ==
 * and != operators that call Equals, an Equals that checks the type, then the base fields, then
 * its own fields, and a GetHashCode that returns only the base hash. Optional integers in
 * GetPresenceRequest pair each value with a Specified flag that decides whether it is written.
 * Repeated PresenceData results are written as repeated elements and collected back into an array
 * by scanning with a start index that moves forward.
 */
using System;
using System.Xml;
using System.Collections;

namespace SparkManager
{
    #region Get contact presence messages from client to service
    /// <summary>
    /// A request to get presence
    /// </summary>
    public class GetPresenceRequest : BaseRequest
    {
        /// <summary>
        /// Sent only when contactIdSpecified is true.
        /// </summary>
        public int              contactId;
        /// <summary>
        /// Controls whether contactId is written. On read it is set from the flag that
        /// GetElementAsInt returns through its ref argument.
        /// </summary>
        public bool             contactIdSpecified      = false;
        /// <summary>
        /// Written only when non-null.
        /// </summary>
        public string           userId;
        public int              expires;
        /// <summary>
        /// Controls whether expires is written; it is set on read the same way as
        /// contactIdSpecified.
        /// </summary>
        public bool             expiresSpecified        = false;
        public GetPresenceRequest()
        {
        }
        public static bool operator == ( GetPresenceRequest lhs, GetPresenceRequest rhs )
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

        public static bool operator != ( GetPresenceRequest lhs, GetPresenceRequest rhs )
        {
            return !( lhs == rhs );
        }

        public override bool Equals( object obj )
        {
            // Null or a different type fails the typed-null comparison through the overloaded ==
            // without calling Equals again.
            if ( obj as GetPresenceRequest == (GetPresenceRequest) null ) return false;
            else if ( !base.Equals( (BaseRequest) obj ) ) return false;
            else
            {
                GetPresenceRequest o = ( GetPresenceRequest ) obj;
                // contactId and expires are compared even when their flags are false, so two
                // requests that would write the same XML still differ if an unsent value differs.
                if ( contactId != o.contactId ) return false;
                if ( contactIdSpecified != o.contactIdSpecified ) return false;
                if ( userId != o.userId ) return false;
                if ( expires != o.expires ) return false;
                if ( expiresSpecified != o.expiresSpecified ) return false;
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
            // For example, contactId 42 with contactIdSpecified false writes no contactId element,
            // so the 42 never reaches the receiver.
            if ( contactIdSpecified )
            {
                xmlWriter.WriteElementString( "contactId", System.Convert.ToString( contactId ) );
            }
            if ( userId != null )
            {
                xmlWriter.WriteElementString( "userId", userId );
            }
            if ( expiresSpecified )
            {
                xmlWriter.WriteElementString( "expires", System.Convert.ToString( expires ) );
            }
        }

        /// <summary>
        ///  Read the parameters for this class
        /// </summary>
        /// <param name="sXML"></param>
        public override void DeserializeProperties( string sXML )
        {
            // One specd variable serves both lookups. Each flag is copied right after its own
            // call, so the second call cannot change contactIdSpecified.
            bool specd = false;
            contactId = GetElementAsInt( sXML, "contactId", ref specd );
            contactIdSpecified = specd;
            // userId takes GetElement's result directly with no absence check, unlike
            // SerializeProperties, which skips a null userId.
            userId = GetElement( sXML, "userId" );
            expires = GetElementAsInt( sXML, "expires", ref specd );
            expiresSpecified = specd;
        }
    }
    #endregion
    #region Get contact presence messages from service to client
    /// <summary>
    /// Response to GetPresenceRequest
    /// </summary>
    public class GetPresenceResponse : BaseResponse
    {
        /// <summary>
        /// Wrapped in a data element when written; a missing or empty element on read leaves this
        /// field unchanged.
        /// </summary>
        public PresenceData     data;
        public GetPresenceResponse()
        {
        }
        public static bool operator == ( GetPresenceResponse lhs, GetPresenceResponse rhs )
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
        public static bool operator != ( GetPresenceResponse lhs, GetPresenceResponse rhs )
        {
            return !( lhs == rhs );
        }
        public override bool Equals( object obj )
        {
            if ( obj as GetPresenceResponse == (GetPresenceResponse) null ) return false;
            else if ( !base.Equals( (BaseResponse) obj ) ) return false;
            else
            {
                GetPresenceResponse o = ( GetPresenceResponse ) obj;
                // Compared with PresenceData's != operator after the base fields match.
                if ( data != o.data ) return false;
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
            // A null data writes no element, so the response body can be empty.
            if ( data != null )
            {
                xmlWriter.WriteStartElement( null, "data", null );
                data.SerializeProperties( xmlWriter );
                xmlWriter.WriteEndElement();
            }
        }

        /// <summary>
        ///  Read the parameters for this class
        /// </summary>
        /// <param name="sXML"></param>
        public override void DeserializeProperties( string sXML )
        {
            string sData = GetElement( sXML, "data" );
            // An empty string counts as no data element, and no PresenceData is created.
            if ( sData != "" )
            {
                data = new PresenceData();
                data.DeserializeProperties( sData );
            }
        }
    }
    #endregion

    #region Get multiple users presence messages from client to service
    /// <summary>
    /// A request to get all presence states known for local user
    /// </summary>
    public class GetPresenceListRequest : BaseRequest
    {
        public GetPresenceListRequest()
        {
        }
        public static bool operator == ( GetPresenceListRequest lhs, GetPresenceListRequest rhs )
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

        public static bool operator != ( GetPresenceListRequest lhs, GetPresenceListRequest rhs )
        {
            return !( lhs == rhs );
        }

        public override bool Equals( object obj )
        {
            // The request carries no fields, so only its type and base fields decide equality.
            if ( obj as GetPresenceListRequest == (GetPresenceListRequest) null ) return false;
            else if ( !base.Equals( (BaseRequest) obj ) ) return false;
            else
            {
                GetPresenceListRequest o = ( GetPresenceListRequest ) obj;
                return true;
            }
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
    #endregion

    #region Get multiple users presence messages from service to client
    /// <summary>
    /// Response to GetPresenceListRequest
    /// </summary>
    public class GetPresenceListResponse : BaseResponse
    {
        /// <summary>
        /// Each non-null entry is written as a separate data element; reading rebuilds them in
        /// document order.
        /// </summary>
        public PresenceData[]   data;
        public GetPresenceListResponse()
        {
        }
        public static bool operator == ( GetPresenceListResponse lhs, GetPresenceListResponse rhs )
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
        public static bool operator != ( GetPresenceListResponse lhs, GetPresenceListResponse rhs )
        {
            return !( lhs == rhs );
        }
        public override bool Equals( object obj )
        {
            if ( obj as GetPresenceListResponse == (GetPresenceListResponse) null ) return false;
            else if ( !base.Equals( (BaseResponse) obj ) ) return false;
            else
            {
                GetPresenceListResponse o = ( GetPresenceListResponse ) obj;
                // A null array against a non-null one is unequal even if the non-null array has no
                // entries.
                if ( this.data == null && o.data != null ||
                     this.data != null && o.data == null )
                {
                    return false;
                }

                if ( this.data != null && o.data != null )
                {
                    if ( this.data.Length != o.data.Length )
                        return false;

                    // Entries must match position by position, so the same states in another order
                    // make the responses unequal.
                    for ( int i = 0; i < this.data.Length; ++i )
                    {
                        if ( this.data[i] != o.data[i] )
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
            if ( data != null )
            {
                foreach ( PresenceData pd in data )
                {
                    // Null entries are skipped, so five entries with two nulls write three data
                    // elements and read back as a three-element array.
                    if ( pd == null )
                        continue;
                    xmlWriter.WriteStartElement( null, "data", null );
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

            // start is passed by ref and moves forward with each match; the loop ends at the first
            // empty string returned.
            temp = GetElement( sXML, "data", ref start );
            while ( temp != "" )
            {
                PresenceData pd = new PresenceData();
                pd.DeserializeProperties( temp );
                tempList.Add( pd );
                temp = GetElement( sXML, "data", ref start );
            }
            // When nothing is found, data keeps its earlier value (null on a new instance) rather
            // than becoming an empty array.
            if ( tempList.Count > 0 )
            {
                data = new PresenceData[tempList.Count];
                for ( int x = 0; x < tempList.Count; x++ )
                {
                    data[x] = (PresenceData) tempList[x];
                }
            }
        }
    }
    #endregion
    #region Retained presence update from service to client
    /// <summary>
    /// Retained presence received event from service to client
    /// </summary>
    public class RetainedPresenceReceivedEvent : BaseMessage
    {
        /// <summary>
        /// Written inside a presenceData wrapper only when non-null.
        /// </summary>
        public PresenceData     presenceData;
        /// <summary>
        /// Written on every call without a null check, unlike presenceData.
        /// </summary>
        public string           statusMessage;
        public RetainedPresenceReceivedEvent()
        {
        }
        public static bool operator == ( RetainedPresenceReceivedEvent lhs, RetainedPresenceReceivedEvent rhs )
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

        public static bool operator != ( RetainedPresenceReceivedEvent lhs, RetainedPresenceReceivedEvent rhs )
        {
            return !( lhs == rhs );
        }

        public override bool Equals( object obj )
        {
            if ( obj as RetainedPresenceReceivedEvent == (RetainedPresenceReceivedEvent) null ) return false;
            else if ( !base.Equals( (BaseMessage) obj ) ) return false;
            else
            {
                RetainedPresenceReceivedEvent o = ( RetainedPresenceReceivedEvent ) obj;
                // Both the presence data and the status message must match; the strings are
                // compared ordinally.
                if ( presenceData != o.presenceData ) return false;
                if ( statusMessage != o.statusMessage ) return false;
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
            if ( presenceData != null )
            {
                xmlWriter.WriteStartElement( null, "presenceData", null );
                presenceData.SerializeProperties( xmlWriter );
                xmlWriter.WriteEndElement();
            }
            xmlWriter.WriteElementString( "statusMessage", statusMessage );
        }

        /// <summary>
        ///  Read the parameters for this class
        /// </summary>
        /// <param name="sXML"></param>
        public override void DeserializeProperties( string sXML )
        {
            string sFind = GetElement( sXML, "presenceData" );
            // Only a non-empty presenceData string builds a new PresenceData; otherwise the field
            // is left as it was.
            if ( sFind != "" )
            {
                presenceData = new PresenceData();
                presenceData.DeserializeProperties( sFind );
            }
            // Replaced on every call with whatever GetElement returns.
            statusMessage = GetElement( sXML, "statusMessage" );
        }
    }
    #endregion

    #region Set presence state messages from client to service
    /// <summary>
    /// A request to set presence note
    /// </summary>
    public class SetPresenceNoteRequest : BaseRequest
    {
        /// <summary>
        /// Written and read under the element name presenceNote, the same name
        /// PresenceNoteUpdatedEvent uses.
        /// </summary>
        public string           presenceNote;
        public SetPresenceNoteRequest()
        {
        }
        public static bool operator == ( SetPresenceNoteRequest lhs, SetPresenceNoteRequest rhs )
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

        public static bool operator != ( SetPresenceNoteRequest lhs, SetPresenceNoteRequest rhs )
        {
            return !( lhs == rhs );
        }

        public override bool Equals( object obj )
        {
            if ( obj as SetPresenceNoteRequest == (SetPresenceNoteRequest) null ) return false;
            else if ( !base.Equals( (BaseRequest) obj ) ) return false;
            else
            {
                SetPresenceNoteRequest o = ( SetPresenceNoteRequest ) obj;
                // Ordinal string comparison; a null note and an empty note are unequal.
                if ( presenceNote != o.presenceNote ) return false;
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
            // Written without a null check.
            xmlWriter.WriteElementString( "presenceNote", presenceNote );
        }

        /// <summary>
        ///  Read the parameters for this class
        /// </summary>
        /// <param name="sXML"></param>
        public override void DeserializeProperties( string sXML )
        {
            // Overwritten on every read with GetElement's result.
            presenceNote = GetElement( sXML, "presenceNote" );
        }
    }
    #endregion
    #region Set presence state messages from service to client
    /// <summary>
    /// Response to SetPresenceNoteRequest
    /// </summary>
    public class SetPresenceNoteResponse : BaseResponse
    {
        public SetPresenceNoteResponse()
        {
        }
        public static bool operator == ( SetPresenceNoteResponse lhs, SetPresenceNoteResponse rhs )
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
        public static bool operator != ( SetPresenceNoteResponse lhs, SetPresenceNoteResponse rhs )
        {
            return !( lhs == rhs );
        }
        public override bool Equals( object obj )
        {
            // No fields are added, so the base comparison decides the result.
            if ( obj as SetPresenceNoteResponse == (SetPresenceNoteResponse) null ) return false;
            else if ( !base.Equals( (BaseResponse) obj ) ) return false;
            else
            {
                SetPresenceNoteResponse o = ( SetPresenceNoteResponse ) obj;
                return true;
            }
        }
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }

    /// <summary>
    /// Presence note updated event from service to client
    /// </summary>
    public class PresenceNoteUpdatedEvent : BaseMessage
    {
        public string           presenceNote;
        public PresenceNoteUpdatedEvent()
        {
        }
        public static bool operator == ( PresenceNoteUpdatedEvent lhs, PresenceNoteUpdatedEvent rhs )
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

        public static bool operator != ( PresenceNoteUpdatedEvent lhs, PresenceNoteUpdatedEvent rhs )
        {
            return !( lhs == rhs );
        }

        public override bool Equals( object obj )
        {
            if ( obj as PresenceNoteUpdatedEvent == (PresenceNoteUpdatedEvent) null ) return false;
            else if ( !base.Equals( (BaseMessage) obj ) ) return false;
            else
            {
                PresenceNoteUpdatedEvent o = ( PresenceNoteUpdatedEvent ) obj;
                // The note is the only field this event compares beyond BaseMessage.
                if ( presenceNote != o.presenceNote ) return false;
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
            xmlWriter.WriteElementString( "presenceNote", presenceNote );
        }

        /// <summary>
        ///  Read the parameters for this class
        /// </summary>
        /// <param name="sXML"></param>
        public override void DeserializeProperties( string sXML )
        {
            // Overwritten on every read; nothing here separates an absent element from an empty
            // one.
            presenceNote = GetElement( sXML, "presenceNote" );
        }
    }
    #endregion
    #region Set presence state messages from client to service
    /// <summary>
    /// A request to set presence availability
    /// </summary>
    public class SetPresenceAvailabilityRequest : BaseRequest
    {
        /// <summary>
        /// Starts true on construction, but DeserializeProperties overwrites it with whatever
        /// GetElementAsBool returns.
        /// </summary>
        public bool             calculate               = true;
        /// <summary>
        /// Sent as a name, not a number, through PresenceState's name conversion.
        /// </summary>
        public PresenceState.TYPE        availability;
        public SetPresenceAvailabilityRequest()
        {
        }
        public static bool operator == ( SetPresenceAvailabilityRequest lhs, SetPresenceAvailabilityRequest rhs )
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

        public static bool operator != ( SetPresenceAvailabilityRequest lhs, SetPresenceAvailabilityRequest rhs )
        {
            return !( lhs == rhs );
        }

        public override bool Equals( object obj )
        {
            if ( obj as SetPresenceAvailabilityRequest == (SetPresenceAvailabilityRequest) null ) return false;
            else if ( !base.Equals( (BaseRequest) obj ) ) return false;
            else
            {
                SetPresenceAvailabilityRequest o = ( SetPresenceAvailabilityRequest ) obj;
                if ( calculate != o.calculate ) return false;
                // Enum values are compared directly after calculate.
                if ( availability != o.availability ) return false;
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
            // calculate is always written, so the receiver never depends on the default.
            WriteBoolElement( xmlWriter, "calculate", calculate );
            // GetNameFromType here and GetTypeFromName on read must map each other's output for
            // availability to survive a round trip.
            xmlWriter.WriteElementString( "availability", PresenceState.GetNameFromType( availability ) );
        }

        /// <summary>
        ///  Read the parameters for this class
        /// </summary>
        /// <param name="sXML"></param>
        public override void DeserializeProperties( string sXML )
        {
            calculate = GetElementAsBool( sXML, "calculate" );
            // The availability element is read as a string and turned back into the enum value by
            // name.
            availability = PresenceState.GetTypeFromName( GetElement( sXML, "availability" ) );
        }
    }
    #endregion
}
