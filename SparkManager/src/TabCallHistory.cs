/*
 * Defines XML message types for call history entries, history notes, deleting history entries,
 * fetching IMMessage objects and ring tone settings, each built on BaseRequest, BaseResponse,
 * BaseMessage or XMLObject. Each type keeps its data in public fields, writes them as child
 * elements in SerializeProperties and reads them back in DeserializeProperties through the base
 * helpers GetElement, GetElementAsInt and GetElementAsUInt. Repeated elements become arrays: the
 * reader walks successive occurrences with a position cursor, collects them in an ArrayList and
 * then copies them into a typed array. Nested objects write and read themselves inside a wrapper
 * element. Every type pairs overloaded == and != with an Equals override that defers to the base
 * class first and then compares its own fields, while GetHashCode is left to the base class.
 */
using System;
// ucaUI includes
using Galdevia.UCA.Logger;
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Practices.Unity;

namespace SparkManager
{
#region Serialization Classes
    /// <summary>
    /// Request with no fields of its own, so serialization is inherited from BaseRequest and
    /// equality reduces to the base comparison.
    /// </summary>
    public class GetCallHistoryEntriesRequest: BaseRequest
    {

        /// <summary>
        /// Compares by value rather than by reference: a null left side equals only a null right
        /// side, and every other case goes through Equals, so x == null with a non-null x ends in
        /// x.Equals(null) and yields false.
        /// </summary>
        public static bool operator ==(GetCallHistoryEntriesRequest lhs, GetCallHistoryEntriesRequest rhs)
        {
            // Check for null on left side.
            if (Object.ReferenceEquals(lhs, null))
            {
                if (Object.ReferenceEquals(rhs, null))
                {
                    // null == null = true.
                    return true;
                }

                // Only the left side is null.
                return false;
            }
            // Equals handles case of null on right side.
            return lhs.Equals(rhs);
        }
        
        /// <summary>
        /// Defined as the exact negation of ==, so the null rules and the field comparison live in
        /// one place and cannot drift apart.
        /// </summary>
        public static bool operator !=(GetCallHistoryEntriesRequest lhs, GetCallHistoryEntriesRequest rhs)
        {
            return !(lhs == rhs);
        }
        
        /// <summary>
        /// Trace for a null or wrongly typed obj: the as-cast gives null, the overloaded == sees
        /// two nulls and returns true, and Equals returns false. For a non-null match, == calls
        /// Equals(null) on it, which takes that same path once and returns false, so the check
        /// never recurses further.
        /// </summary>
        public override bool Equals(object obj)
        {
            // If parameter is null return false.
            if( (obj as GetCallHistoryEntriesRequest)== null)
            {
                return false;
            }
            // Return true if the fields match:
            if (!base.Equals(obj)) {
                // Base fields are compared first, so a mismatch there returns before any field
                // declared in this class is examined.
                return false;
            }
            // With nothing declared here, a match at the base level is already a full match.
            GetCallHistoryEntriesRequest p = (GetCallHistoryEntriesRequest)obj;
            return (true);
        }

        /// <summary>
        /// Returns the base class hash unchanged; fields declared in these classes never feed into
        /// it, so instances that differ only in those fields can share a hash code.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
	}
	
    /// <summary>
    /// Response that wraps one CallHistoryList, nested under a callHistoryList element in the XML.
    /// </summary>
    public class GetCallHistoryEntriesResponse: BaseResponse
    {
        /// <summary>
        /// Stays null until DeserializeProperties finds a callHistoryList element or a caller
        /// assigns one; while null it is left out of the XML entirely.
        /// </summary>
        public CallHistoryList callHistoryList = null;
        
        public static bool operator ==(GetCallHistoryEntriesResponse lhs, GetCallHistoryEntriesResponse rhs)
        {
            // Check for null on left side.
            if (Object.ReferenceEquals(lhs, null))
            {
                if (Object.ReferenceEquals(rhs, null))
                {
                    // null == null = true.
                    return true;
                }

                // Only the left side is null.
                return false;
            }
            // Equals handles case of null on right side.
            return lhs.Equals(rhs);
        }
        
        public static bool operator !=(GetCallHistoryEntriesResponse lhs, GetCallHistoryEntriesResponse rhs)
        {
            return !(lhs == rhs);
        }
        
        public override bool Equals(object obj)
        {
            // If parameter is null return false.
            if( (obj as GetCallHistoryEntriesResponse)== null)
            {
                return false;
            }
            // Return true if the fields match:
            if (!base.Equals(obj)) {
                return false;
            }
            GetCallHistoryEntriesResponse p = (GetCallHistoryEntriesResponse)obj;
            // Object.Equals returns true when both lists are null, false when only one is, and
            // otherwise defers to the list's own Equals.
            if (!Object.Equals(callHistoryList, p.callHistoryList)) {
                return false;
            }
            return (true);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        
        /// <summary>
        /// Opens a callHistoryList element, lets the nested list write its own children inside it,
        /// then closes it; the end element must come after the nested call so the list's output
        /// stays enclosed.
        /// </summary>
        public override void SerializeProperties( System.Xml.XmlTextWriter xmlWriter)
        {
            if ( callHistoryList != null )
            {
                xmlWriter.WriteStartElement(null, "callHistoryList", null);
                callHistoryList.SerializeProperties(xmlWriter);
                xmlWriter.WriteEndElement();
            }
        }
        
        public override void DeserializeProperties( String sXML )
        {

            // GetElement returns the inner text of the callHistoryList element as a fragment that
            // the nested list parses.
            string sExtracted = GetElement(sXML, "callHistoryList");
            // An empty result skips the read, so callHistoryList keeps its current value, which is
            // null on a freshly built object.
            if (sExtracted != "" ){
                // A new list is created for every read, so parsed data never lands in a list
                // object shared with an earlier value.
                callHistoryList = new CallHistoryList();
                callHistoryList.DeserializeProperties(sExtracted);
            }
        }
	}


    /// <summary>
    /// Event message rather than a request or response; it carries a single CallHistoryData entry
    /// under the callHistoryEntry element.
    /// </summary>
    public class CallHistoryEntryEvent: BaseMessage
    {
        /// <summary>
        /// Null unless set or read; a null entry is not written, so a receiver parsing the XML
        /// finds no callHistoryEntry element and leaves its own field null.
        /// </summary>
        public CallHistoryData callHistoryEntry= null;
        
        /// <summary>
        /// Same null rules as the other types in this file: a null left side matches only null,
        /// anything else is settled by Equals.
        /// </summary>
        public static bool operator ==(CallHistoryEntryEvent lhs, CallHistoryEntryEvent rhs)
        {
            // Check for null on left side.
            if (Object.ReferenceEquals(lhs, null))
            {
                if (Object.ReferenceEquals(rhs, null))
                {
                    // null == null = true.
                    return true;
                }

                // Only the left side is null.
                return false;
            }
            // Equals handles case of null on right side.
            return lhs.Equals(rhs);
        }
        
        public static bool operator !=(CallHistoryEntryEvent lhs, CallHistoryEntryEvent rhs)
        {
            return !(lhs == rhs);
        }
        
        public override bool Equals(object obj)
        {
            // If parameter is null return false.
            if( (obj as CallHistoryEntryEvent)== null)
            {
                return false;
            }
            // Return true if the fields match:
            if (!base.Equals(obj)) {
                return false;
            }
            CallHistoryEntryEvent p = (CallHistoryEntryEvent)obj;
            // Entry comparison goes through Object.Equals, which treats two null entries as equal
            // and otherwise calls CallHistoryData's Equals.
            if (!Object.Equals(callHistoryEntry, p.callHistoryEntry)) {
                return false;
            }
            return (true);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        
        public override void SerializeProperties( System.Xml.XmlTextWriter xmlWriter)
        {
            if ( callHistoryEntry != null )
            {
                // The entry writes its fields inside this wrapper element, which
                // DeserializeProperties later looks up by the same name.
                xmlWriter.WriteStartElement(null, "callHistoryEntry", null);
                callHistoryEntry.SerializeProperties(xmlWriter);
                xmlWriter.WriteEndElement();
            }
        }
        
        public override void DeserializeProperties( String sXML )
        {

            // The element name here must match the one written in SerializeProperties, or the
            // entry is silently skipped on read.
            string sExtracted = GetElement(sXML, "callHistoryEntry");
            if (sExtracted != "" ){
                // Built fresh on each read and filled from the extracted fragment before being
                // kept.
                callHistoryEntry = new CallHistoryData();
                callHistoryEntry.DeserializeProperties(sExtracted);
            }
        }
	}

    /// <summary>
    /// Request that sends a single integer callHistoryId.
    /// </summary>
    public class GetHistoryNotesRequest: BaseRequest
    {
        /// <summary>
        /// Defaults to 0 and is always written, so a request whose id was never set still sends
        /// callHistoryId 0.
        /// </summary>
        public int callHistoryId = 0;
        
        public static bool operator ==(GetHistoryNotesRequest lhs, GetHistoryNotesRequest rhs)
        {
            // Check for null on left side.
            if (Object.ReferenceEquals(lhs, null))
            {
                if (Object.ReferenceEquals(rhs, null))
                {
                    // null == null = true.
                    return true;
                }

                // Only the left side is null.
                return false;
            }
            // Equals handles case of null on right side.
            return lhs.Equals(rhs);
        }
        
        public static bool operator !=(GetHistoryNotesRequest lhs, GetHistoryNotesRequest rhs)
        {
            return !(lhs == rhs);
        }
        
        public override bool Equals(object obj)
        {
            // If parameter is null return false.
            if( (obj as GetHistoryNotesRequest)== null)
            {
                return false;
            }
            // Return true if the fields match:
            if (!base.Equals(obj)) {
                return false;
            }
            GetHistoryNotesRequest p = (GetHistoryNotesRequest)obj;
            // Object.Equals on two ints boxes both and compares their values, so 5 and 5 match
            // while 5 and 6 do not.
            if (!Object.Equals(callHistoryId, p.callHistoryId)) {
                return false;
            }
            return (true);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        
        public override void SerializeProperties( System.Xml.XmlTextWriter xmlWriter)
        {
            // Convert.ToString gives the decimal text of the int, so an id of 42 is written as
            // <callHistoryId>42</callHistoryId>.
            xmlWriter.WriteElementString("callHistoryId", Convert.ToString(callHistoryId));
        }
        
        public override void DeserializeProperties( String sXML )
        {
            // Reads the text back as an int under the same element name used by
            // SerializeProperties.
            callHistoryId = GetElementAsInt(sXML, "callHistoryId");
        }
	}
	
  
    /// <summary>
    /// Response whose only field is the notes string.
    /// </summary>
    public class GetHistoryNotesResponse: BaseResponse
    {
        /// <summary>
        /// Null until a caller sets it or DeserializeProperties reads it.
        /// </summary>
        public string notes = null;
        
        public static bool operator ==(GetHistoryNotesResponse lhs, GetHistoryNotesResponse rhs)
        {
            // Check for null on left side.
            if (Object.ReferenceEquals(lhs, null))
            {
                if (Object.ReferenceEquals(rhs, null))
                {
                    // null == null = true.
                    return true;
                }

                // Only the left side is null.
                return false;
            }
            // Equals handles case of null on right side.
            return lhs.Equals(rhs);
        }
        
        public static bool operator !=(GetHistoryNotesResponse lhs, GetHistoryNotesResponse rhs)
        {
            return !(lhs == rhs);
        }
        
        public override bool Equals(object obj)
        {
            // If parameter is null return false.
            if( (obj as GetHistoryNotesResponse)== null)
            {
                return false;
            }
            // Return true if the fields match:
            if (!base.Equals(obj)) {
                return false;
            }
            GetHistoryNotesResponse p = (GetHistoryNotesResponse)obj;
            // Object.Equals on strings compares the characters ordinally and case-sensitively, and
            // null matches only null.
            if (!Object.Equals(notes, p.notes)) {
                return false;
            }
            return (true);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        
        public override void SerializeProperties( System.Xml.XmlTextWriter xmlWriter)
        {
            // The notes text is written on every call, unlike the nested objects in this file,
            // which are skipped when null.
            xmlWriter.WriteElementString("notes", notes);
        }
        
        public override void DeserializeProperties( String sXML )
        {
            // Assigned straight from GetElement, so after a read the field holds whatever
            // GetElement returns for that name and never keeps a previous value.
            notes = GetElement(sXML, "notes");
        }
	}

    /// <summary>
    /// Request that carries both a callHistoryId and the notes text in one message.
    /// </summary>
    public class SaveHistoryNotesRequest: BaseRequest
    {
        /// <summary>
        /// Uses the same element names as GetHistoryNotesRequest and GetHistoryNotesResponse, so id
        /// and notes share one XML form across all three types.
        /// </summary>
        public int callHistoryId = 0;
        public string notes = null;
        
        public static bool operator ==(SaveHistoryNotesRequest lhs, SaveHistoryNotesRequest rhs)
        {
            // Check for null on left side.
            if (Object.ReferenceEquals(lhs, null))
            {
                if (Object.ReferenceEquals(rhs, null))
                {
                    // null == null = true.
                    return true;
                }

                // Only the left side is null.
                return false;
            }
            // Equals handles case of null on right side.
            return lhs.Equals(rhs);
        }
        
        public static bool operator !=(SaveHistoryNotesRequest lhs, SaveHistoryNotesRequest rhs)
        {
            return !(lhs == rhs);
        }
        
        public override bool Equals(object obj)
        {
            // If parameter is null return false.
            if( (obj as SaveHistoryNotesRequest)== null)
            {
                return false;
            }
            // Return true if the fields match:
            if (!base.Equals(obj)) {
                return false;
            }
            SaveHistoryNotesRequest p = (SaveHistoryNotesRequest)obj;
            // The id is compared before the text, so a differing id returns false without looking
            // at notes.
            if (!Object.Equals(callHistoryId, p.callHistoryId)) {
                return false;
            }
            if (!Object.Equals(notes, p.notes)) {
                return false;
            }
            return (true);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        
        public override void SerializeProperties( System.Xml.XmlTextWriter xmlWriter)
        {
            // Both fields are always written, the id as decimal text and the notes as a plain
            // string element.
            xmlWriter.WriteElementString("callHistoryId", Convert.ToString(callHistoryId));
            xmlWriter.WriteElementString("notes", notes);
        }
        
        public override void DeserializeProperties( String sXML )
        {
            // Each field is looked up by its own element name, one read per field.
            callHistoryId = GetElementAsInt(sXML, "callHistoryId");
            notes = GetElement(sXML, "notes");
        }
	}
	
  
    /// <summary>
    /// Response with no fields of its own; whatever it reports comes from BaseResponse.
    /// </summary>
    public class SaveHistoryNotesResponse: BaseResponse
    {
        
        public static bool operator ==(SaveHistoryNotesResponse lhs, SaveHistoryNotesResponse rhs)
        {
            // Check for null on left side.
            if (Object.ReferenceEquals(lhs, null))
            {
                if (Object.ReferenceEquals(rhs, null))
                {
                    // null == null = true.
                    return true;
                }

                // Only the left side is null.
                return false;
            }
            // Equals handles case of null on right side.
            return lhs.Equals(rhs);
        }
        
        public static bool operator !=(SaveHistoryNotesResponse lhs, SaveHistoryNotesResponse rhs)
        {
            return !(lhs == rhs);
        }
        
        public override bool Equals(object obj)
        {
            // If parameter is null return false.
            if( (obj as SaveHistoryNotesResponse)== null)
            {
                return false;
            }
            // Return true if the fields match:
            if (!base.Equals(obj)) {
                return false;
            }
            SaveHistoryNotesResponse p = (SaveHistoryNotesResponse)obj;
            return (true);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
	}

	/// <summary>
	/// Request listing history ids plus an optional numberToDelete whose presence is tracked by a
	/// separate flag.
	/// </summary>
	public class DeleteCallHistoryEntriesRequest : BaseRequest
	{
		/// <summary>
		/// Null means no ids; each id is written as its own historyId element, with no enclosing
		/// list element.
		/// </summary>
		public int[] historyId = null;
		/// <summary>
		/// Sent only when numberToDeleteSpecified is true, because on its own a value of 0 could
		/// not be told apart from a value that was never given.
		/// </summary>
		public int numberToDelete = 0;
		public Boolean numberToDeleteSpecified = false;
		
		public static bool operator ==(DeleteCallHistoryEntriesRequest lhs, DeleteCallHistoryEntriesRequest rhs)
        {
            // Check for null on left side.
            if (Object.ReferenceEquals(lhs, null))
            {
                if (Object.ReferenceEquals(rhs, null))
                {
                    // null == null = true.
                    return true;
                }

                // Only the left side is null.
                return false;
            }
            // Equals handles case of null on right side.
            return lhs.Equals(rhs);
        }
        
        public static bool operator !=(DeleteCallHistoryEntriesRequest lhs, DeleteCallHistoryEntriesRequest rhs)
        {
            return !(lhs == rhs);
        }
        
        public override bool Equals(object obj)
        {
            // If parameter is null return false.
            if( (obj as DeleteCallHistoryEntriesRequest)== null)
            {
                return false;
            }
            // Return true if the fields match:
            if (!base.Equals(obj)) {
                return false;
            }
            DeleteCallHistoryEntriesRequest p = (DeleteCallHistoryEntriesRequest)obj;
            // Two null arrays are equal and a null against a non-null array is not; two non-null
            // arrays match only with the same length and the same values in the same order, so
            // {1,2} equals {1,2} but not {2,1}.
            if (historyId==null && p.historyId != null || historyId != null && p.historyId == null)
            {
                return false;
            } else if (historyId != null && p.historyId != null)
            {
                // The length check runs before the loop so the index never passes the end of the
                // shorter array.
                if (!Object.Equals(historyId.Length, p.historyId.Length))
                {
                    return false;
                }
                for (int i = 0; i < historyId.Length; i+=1)
                {
                    // Values are compared position by position, and the first difference ends the
                    // method.
                    if (!Object.Equals(historyId[i], p.historyId[i])) {
                        return false;
                    }
                }
            }
            // The value and its flag are compared separately, so two requests holding the same
            // number but different flags are unequal.
            if (!Object.Equals(numberToDelete, p.numberToDelete)) {
                return false;
            }
            if (!Object.Equals(numberToDeleteSpecified, p.numberToDeleteSpecified)) {
                return false;
            }
            return (true);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        
        public override void SerializeProperties( System.Xml.XmlTextWriter xmlWriter)
        {
            if (historyId != null)
            {
                // With historyId {7, 9} this writes
                // <historyId>7</historyId><historyId>9</historyId>; an empty array writes nothing
                // and therefore reads back as null, not as an empty array.
                foreach (int val in historyId)
                {
                    xmlWriter.WriteElementString("historyId", Convert.ToString(val));
                }
            }
            // A false flag leaves numberToDelete out of the XML whatever its value is.
            if (numberToDeleteSpecified)
            {
                xmlWriter.WriteElementString("numberToDelete", Convert.ToString(numberToDelete));
            }
        }
        
        public override void DeserializeProperties( String sXML )
        {
            int pos = 0;
            String sTL="";
            ArrayList arTL = new ArrayList();
            
            // Starts false and is handed to GetElementAsInt by reference.
            Boolean booleanElementSpecified = false;
            
            // pos is the cursor GetElement moves forward on each call with ref pos, so repeated
            // calls return successive historyId occurrences; starting at 0 begins the search at
            // the top of the fragment.
            pos = 0;
            arTL.Clear();
            sTL = GetElement(sXML, "historyId", ref pos);
            // The loop ends on the first empty result, so the ids collected are those found before
            // it, in document order.
            while (sTL != "") 
            {
                // Convert.ToInt32 throws FormatException for text that is not a whole number and
                // OverflowException outside the int range, which aborts the read while historyId
                // still holds its old value.
                int val = Convert.ToInt32(sTL);
                arTL.Add( val );
                sTL = GetElement(sXML, "historyId", ref pos );
            }
            // The array is replaced only when at least one id was found; with none, historyId
            // keeps its previous value, null on a new object.
            if ( arTL.Count > 0)
            {
                historyId = new int[arTL.Count];
                for (int i=0; i < arTL.Count; i++) 
                {
                    // ArrayList stores boxed objects, so each entry is unboxed back to int here.
                    historyId[i] = (int)arTL[i];
                }
            }
            // Whatever GetElementAsInt leaves in the ref flag becomes numberToDeleteSpecified,
            // which in turn decides whether SerializeProperties writes numberToDelete again.
            numberToDelete = GetElementAsInt(sXML, "numberToDelete", ref booleanElementSpecified);
            numberToDeleteSpecified = booleanElementSpecified;
        }
	}
	

	/// <summary>
	/// Response with no fields of its own; equality is settled by BaseResponse alone.
	/// </summary>
	public class DeleteCallHistoryEntriesResponse : BaseResponse
	{

		public static bool operator ==(DeleteCallHistoryEntriesResponse lhs, DeleteCallHistoryEntriesResponse rhs)
        {
            // Check for null on left side.
            if (Object.ReferenceEquals(lhs, null))
            {
                if (Object.ReferenceEquals(rhs, null))
                {
                    // null == null = true.
                    return true;
                }

                // Only the left side is null.
                return false;
            }
            // Equals handles case of null on right side.
            return lhs.Equals(rhs);
        }

        public static bool operator !=(DeleteCallHistoryEntriesResponse lhs, DeleteCallHistoryEntriesResponse rhs)
        {
            return !(lhs == rhs);
        }
        
        public override bool Equals(object obj)
        {
            // If parameter is null return false.
            if( (obj as DeleteCallHistoryEntriesResponse)== null)
            {
                return false;
            }
            // Return true if the fields match:
            if (!base.Equals(obj)) {
                return false;
            }
            DeleteCallHistoryEntriesResponse p = (DeleteCallHistoryEntriesResponse)obj;
            return (true);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
	}
	

	/// <summary>
	/// Event that carries history ids in the same repeated historyId form as
	/// DeleteCallHistoryEntriesRequest, but without a count.
	/// </summary>
	public class CallHistoryEntriesDeletedEvent : BaseMessage
	{
		/// <summary>
		/// Null unless set or read; the array is never replaced by an empty one during a read.
		/// </summary>
		public int[] historyId = null;
		
		public static bool operator ==(CallHistoryEntriesDeletedEvent lhs, CallHistoryEntriesDeletedEvent rhs)
        {
            // Check for null on left side.
            if (Object.ReferenceEquals(lhs, null))
            {
                if (Object.ReferenceEquals(rhs, null))
                {
                    // null == null = true.
                    return true;
                }

                // Only the left side is null.
                return false;
            }
            // Equals handles case of null on right side.
            return lhs.Equals(rhs);
        }
        
        public static bool operator !=(CallHistoryEntriesDeletedEvent lhs, CallHistoryEntriesDeletedEvent rhs)
        {
            return !(lhs == rhs);
        }
        
        public override bool Equals(object obj)
        {
            // If parameter is null return false.
            if( (obj as CallHistoryEntriesDeletedEvent)== null)
            {
                return false;
            }
            // Return true if the fields match:
            if (!base.Equals(obj)) {
                return false;
            }
            CallHistoryEntriesDeletedEvent p = (CallHistoryEntriesDeletedEvent)obj;
            // Same array rules as the delete request: null matches only null, and non-null arrays
            // need equal length and equal values in order.
            if (historyId==null && p.historyId != null || historyId != null && p.historyId == null)
            {
                return false;
            } else if (historyId != null && p.historyId != null)
            {
                if (!Object.Equals(historyId.Length, p.historyId.Length))
                {
                    return false;
                }
                for (int i = 0; i < historyId.Length; i+=1)
                {
                    // Values are compared one index at a time, stopping at the first mismatch.
                    if (!Object.Equals(historyId[i], p.historyId[i])) {
                        return false;
                    }
                }
            }
            return (true);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        
        public override void SerializeProperties( System.Xml.XmlTextWriter xmlWriter)
        {
            if (historyId != null)
            {
                foreach (int val in historyId)
                {
                    // Each id becomes its own historyId element in array order, which is the order
                    // DeserializeProperties reads them back in.
                    xmlWriter.WriteElementString("historyId", Convert.ToString(val));
                }
            }
        }
        
        public override void DeserializeProperties( String sXML )
        {
            int pos = 0;
            String sTL="";
            ArrayList arTL = new ArrayList();
            
            // The cursor starts at the top so the first call finds the first historyId element.
            pos = 0;
            arTL.Clear();
            sTL = GetElement(sXML, "historyId", ref pos);
            while (sTL != "") 
            {
                // Non-numeric or out-of-range text throws here and leaves historyId as it was,
                // since the array is assigned only after the loop.
                int val = Convert.ToInt32(sTL);
                arTL.Add( val );
                sTL = GetElement(sXML, "historyId", ref pos );
            }
            // No historyId elements means the field is left untouched rather than set to an empty
            // array.
            if ( arTL.Count > 0)
            {
                historyId = new int[arTL.Count];
                for (int i=0; i < arTL.Count; i++) 
                {
                    historyId[i] = (int)arTL[i];
                }
            }
        }
	}
	
    /// <summary>
    /// Response that pairs a connectionId with an array of IMMessage objects, each nested under its
    /// own messages element.
    /// </summary>
    public class GetIMMessageResponse: BaseResponse
    {
        /// <summary>
        /// Always written, so an unset id goes out as 0.
        /// </summary>
        public int connectionId = 0;
        public IMMessage[] messages = null;
        
        public static bool operator ==(GetIMMessageResponse lhs, GetIMMessageResponse rhs)
        {
            // Check for null on left side.
            if (Object.ReferenceEquals(lhs, null))
            {
                if (Object.ReferenceEquals(rhs, null))
                {
                    // null == null = true.
                    return true;
                }

                // Only the left side is null.
                return false;
            }
            // Equals handles case of null on right side.
            return lhs.Equals(rhs);
        }
        
        public static bool operator !=(GetIMMessageResponse lhs, GetIMMessageResponse rhs)
        {
            return !(lhs == rhs);
        }
        
        public override bool Equals(object obj)
        {
            // If parameter is null return false.
            if( (obj as GetIMMessageResponse)== null)
            {
                return false;
            }
            // Return true if the fields match:
            if (!base.Equals(obj)) {
                return false;
            }
            GetIMMessageResponse p = (GetIMMessageResponse)obj;
            // The id is checked before the messages, so a differing id returns without walking the
            // array.
            if (!Object.Equals(connectionId, p.connectionId)) {
                return false;
            }
            // A null array and a non-null one are unequal; two non-null arrays must match in
            // length before their elements are compared.
            if (messages==null && p.messages != null || messages != null && p.messages == null)
            {
                return false;
            } else if (messages != null && p.messages != null)
            {
                if (!Object.Equals(messages.Length, p.messages.Length))
                {
                    return false;
                }
                for (int i = 0; i < messages.Length; i+=1)
                {
                    // Elements are compared with IMMessage's != operator, so element equality
                    // follows however IMMessage defines it.
                    if (messages[i] != p.messages[i]) {
                        return false;
                    }
                }
            }
            return (true);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        
        public override void SerializeProperties( System.Xml.XmlTextWriter xmlWriter)
        {
            // Written first and unconditionally, ahead of any messages elements.
            xmlWriter.WriteElementString("connectionId", Convert.ToString(connectionId));
            if (messages != null)
            {
                foreach (IMMessage  val in messages)
                {
                    // Null entries are skipped, so {a, null, b} is written as two messages
                    // elements and reads back as an array of length 2.
                    if ( val == null )
                    {
                        continue;
                    }
                    
                    // Each message gets its own wrapper element, which GetElement later returns
                    // one at a time as a separate fragment.
                    xmlWriter.WriteStartElement(null, "messages", null);
                    val.SerializeProperties(xmlWriter);
                    xmlWriter.WriteEndElement();
                }
            }
        }
        
        public override void DeserializeProperties( String sXML )
        {
            int pos = 0;
            String sTL="";
            ArrayList arTL = new ArrayList();
            
            connectionId = GetElementAsInt(sXML, "connectionId");
            pos = 0;
            arTL.Clear();
            // Each call with ref pos returns the next messages fragment, which is parsed into a
            // fresh IMMessage before the cursor moves on.
            sTL = GetElement(sXML, "messages", ref pos);
            while (sTL != "" ){ 
                IMMessage val = new IMMessage();
                val.DeserializeProperties(sTL);
                arTL.Add( val );
                sTL = GetElement(sXML, "messages", ref pos );
            }
            // With no messages elements the field keeps its previous value instead of becoming an
            // empty array.
            if ( arTL.Count > 0)
            {
                messages = new IMMessage[arTL.Count];
                for (int i = 0; i < arTL.Count; i++) 
                {
                    // The cast back from object is safe here because only IMMessage instances were
                    // added to arTL in the loop above.
                    messages[i] = (IMMessage) arTL[i];
                }
            }
        }
	}
	
	/// <summary>
	/// XML object holding ring tone settings: scalar uint values, uint lists for frequency and
	/// amplitude, an array of Note and four Cadence arrays that differ only in their element names.
	/// </summary>
	public class RingTone : XMLObject
	{
		public string name = null;
		/// <summary>
		/// Scalar uint fields default to 0 and are always written, so an unset value still appears
		/// in the XML as 0.
		/// </summary>
		public uint waveType = 0;
		public uint activeFrequency = 0;
		/// <summary>
		/// Written as one freq element per value; amplitude below uses the same repeated form with
		/// its own element name.
		/// </summary>
		public uint[] freq = null;
		public uint[] amplitude = null;
		public uint loopCount = 0;
		public uint timeout = 0;
		/// <summary>
		/// Stored and compared as a value of its own; nothing in this class ties it to the length
		/// of notes.
		/// </summary>
		public uint noOfNotes = 0;
		public Note[] notes = null;
		/// <summary>
		/// The four cadence arrays share one handling pattern: nulls are skipped on write, each
		/// entry is wrapped in an element named after its field, and each list is read back
		/// independently.
		/// </summary>
		public Cadence[] internalCadence = null;
		public Cadence[] externalCadence = null;
		public Cadence[] priorityCadence = null;
		public Cadence[] intercomCadence = null;
		
		public static bool operator ==(RingTone lhs, RingTone rhs)
        {
            // Check for null on left side.
            if (Object.ReferenceEquals(lhs, null))
            {
                if (Object.ReferenceEquals(rhs, null))
                {
                    // null == null = true.
                    return true;
                }

                // Only the left side is null.
                return false;
            }
            // Equals handles case of null on right side.
            return lhs.Equals(rhs);
        }
        
        public static bool operator !=(RingTone lhs, RingTone rhs)
        {
            return !(lhs == rhs);
        }
        
        public override bool Equals(object obj)
        {
            // If parameter is null return false.
            if( (obj as RingTone)== null)
            {
                return false;
            }
            // Return true if the fields match:
            if (!base.Equals(obj)) {
                return false;
            }
            RingTone p = (RingTone)obj;
            // Fields are compared in declaration order, and the first mismatch returns false
            // without checking the rest.
            if (!Object.Equals(name, p.name)) {
                return false;
            }
            if (!Object.Equals(waveType, p.waveType)) {
                return false;
            }
            if (!Object.Equals(activeFrequency, p.activeFrequency)) {
                return false;
            }
            // uint arrays follow the same rules as the int arrays elsewhere: null only equals
            // null, otherwise the lengths and every value in order must match.
            if (freq==null && p.freq != null || freq != null && p.freq == null)
            {
                return false;
            } else if (freq != null && p.freq != null)
            {
                if (!Object.Equals(freq.Length, p.freq.Length))
                {
                    return false;
                }
                for (int i = 0; i < freq.Length; i+=1)
                {
                    if (!Object.Equals(freq[i], p.freq[i])) {
                        return false;
                    }
                }
            }
            if (amplitude==null && p.amplitude != null || amplitude != null && p.amplitude == null)
            {
                return false;
            } else if (amplitude != null && p.amplitude != null)
            {
                if (!Object.Equals(amplitude.Length, p.amplitude.Length))
                {
                    return false;
                }
                for (int i = 0; i < amplitude.Length; i+=1)
                {
                    if (!Object.Equals(amplitude[i], p.amplitude[i])) {
                        return false;
                    }
                }
            }
            if (!Object.Equals(loopCount, p.loopCount)) {
                return false;
            }
            if (!Object.Equals(timeout, p.timeout)) {
                return false;
            }
            if (!Object.Equals(noOfNotes, p.noOfNotes)) {
                return false;
            }
            if (notes==null && p.notes != null || notes != null && p.notes == null)
            {
                return false;
            } else if (notes != null && p.notes != null)
            {
                if (!Object.Equals(notes.Length, p.notes.Length))
                {
                    return false;
                }
                for (int i = 0; i < notes.Length; i+=1)
                {
                    // Note elements are compared with Note's own != operator, so their equality
                    // depends on how Note defines it.
                    if (notes[i] != p.notes[i]) {
                        return false;
                    }
                }
            }
            if (internalCadence==null && p.internalCadence != null || internalCadence != null && p.internalCadence == null)
            {
                return false;
            } else if (internalCadence != null && p.internalCadence != null)
            {
                if (!Object.Equals(internalCadence.Length, p.internalCadence.Length))
                {
                    return false;
                }
                for (int i = 0; i < internalCadence.Length; i+=1)
                {
                    // Each cadence array is compared with Cadence's != operator, one index at a
                    // time after the length check.
                    if (internalCadence[i] != p.internalCadence[i]) {
                        return false;
                    }
                }
            }
            if (externalCadence==null && p.externalCadence != null || externalCadence != null && p.externalCadence == null)
            {
                return false;
            } else if (externalCadence != null && p.externalCadence != null)
            {
                if (!Object.Equals(externalCadence.Length, p.externalCadence.Length))
                {
                    return false;
                }
                for (int i = 0; i < externalCadence.Length; i+=1)
                {
                    if (externalCadence[i] != p.externalCadence[i]) {
                        return false;
                    }
                }
            }
            if (priorityCadence==null && p.priorityCadence != null || priorityCadence != null && p.priorityCadence == null)
            {
                return false;
            } else if (priorityCadence != null && p.priorityCadence != null)
            {
                if (!Object.Equals(priorityCadence.Length, p.priorityCadence.Length))
                {
                    return false;
                }
                for (int i = 0; i < priorityCadence.Length; i+=1)
                {
                    if (priorityCadence[i] != p.priorityCadence[i]) {
                        return false;
                    }
                }
            }
            if (intercomCadence==null && p.intercomCadence != null || intercomCadence != null && p.intercomCadence == null)
            {
                return false;
            } else if (intercomCadence != null && p.intercomCadence != null)
            {
                if (!Object.Equals(intercomCadence.Length, p.intercomCadence.Length))
                {
                    return false;
                }
                for (int i = 0; i < intercomCadence.Length; i+=1)
                {
                    if (intercomCadence[i] != p.intercomCadence[i]) {
                        return false;
                    }
                }
            }
            return (true);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        
        /// <summary>
        /// Scalars and lists are written in declaration order; each repeated field is written as a
        /// run of same-named elements.
        /// </summary>
        public override void SerializeProperties( System.Xml.XmlTextWriter xmlWriter)
        {
            // name is written even when it is null, unlike the optional arrays.
            xmlWriter.WriteElementString("name", name);
            xmlWriter.WriteElementString("waveType", Convert.ToString(waveType));
            xmlWriter.WriteElementString("activeFrequency", Convert.ToString(activeFrequency));
            if (freq != null)
            {
                foreach (uint val in freq)
                {
                    xmlWriter.WriteElementString("freq", Convert.ToString(val));
                }
            }
            if (amplitude != null)
            {
                foreach (uint val in amplitude)
                {
                    xmlWriter.WriteElementString("amplitude", Convert.ToString(val));
                }
            }
            xmlWriter.WriteElementString("loopCount", Convert.ToString(loopCount));
            xmlWriter.WriteElementString("timeout", Convert.ToString(timeout));
            xmlWriter.WriteElementString("noOfNotes", Convert.ToString(noOfNotes));
            if (notes != null)
            {
                foreach (Note  val in notes)
                {
                    // A null note is skipped, so the count of notes elements can be smaller than
                    // notes.Length.
                    if ( val == null )
                    {
                        continue;
                    }
                    
                    xmlWriter.WriteStartElement(null, "notes", null);
                    val.SerializeProperties(xmlWriter);
                    xmlWriter.WriteEndElement();
                }
            }
            if (internalCadence != null)
            {
                foreach (Cadence  val in internalCadence)
                {
                    if ( val == null )
                    {
                        continue;
                    }
                    
                    xmlWriter.WriteStartElement(null, "internalCadence", null);
                    val.SerializeProperties(xmlWriter);
                    xmlWriter.WriteEndElement();
                }
            }
            if (externalCadence != null)
            {
                foreach (Cadence  val in externalCadence)
                {
                    if ( val == null )
                    {
                        continue;
                    }
                    
                    xmlWriter.WriteStartElement(null, "externalCadence", null);
                    val.SerializeProperties(xmlWriter);
                    xmlWriter.WriteEndElement();
                }
            }
            if (priorityCadence != null)
            {
                foreach (Cadence  val in priorityCadence)
                {
                    if ( val == null )
                    {
                        continue;
                    }
                    
                    xmlWriter.WriteStartElement(null, "priorityCadence", null);
                    val.SerializeProperties(xmlWriter);
                    xmlWriter.WriteEndElement();
                }
            }
            if (intercomCadence != null)
            {
                foreach (Cadence  val in intercomCadence)
                {
                    if ( val == null )
                    {
                        continue;
                    }
                    
                    xmlWriter.WriteStartElement(null, "intercomCadence", null);
                    val.SerializeProperties(xmlWriter);
                    xmlWriter.WriteEndElement();
                }
            }
        }
        
        /// <summary>
        /// One cursor and one ArrayList serve every repeated field in turn; the pos = 0 and
        /// arTL.Clear() before each list are required, otherwise a list would start searching where
        /// the previous one stopped and would also carry over the previous list's values.
        /// </summary>
        public override void DeserializeProperties( String sXML )
        {
            int pos = 0;
            String sTL="";
            ArrayList arTL = new ArrayList();
            
            // Single-valued fields are looked up directly by element name without the cursor.
            name = GetElement(sXML, "name");
            waveType = GetElementAsUInt(sXML, "waveType");
            activeFrequency = GetElementAsUInt(sXML, "activeFrequency");
            pos = 0;
            arTL.Clear();
            sTL = GetElement(sXML, "freq", ref pos);
            while (sTL != "") 
            {
                // Convert.ToUInt32 throws for negative, non-numeric or too large text, ending the
                // read with freq unchanged.
                uint val = Convert.ToUInt32(sTL);
                arTL.Add( val );
                sTL = GetElement(sXML, "freq", ref pos );
            }
            if ( arTL.Count > 0)
            {
                // Replaced only when at least one freq element was found.
                freq = new uint[arTL.Count];
                for (int i=0; i < arTL.Count; i++) 
                {
                    freq[i] = (uint)arTL[i];
                }
            }
            // Reset for the amplitude list, so its search restarts at the top of the fragment
            // instead of after the last freq.
            pos = 0;
            arTL.Clear();
            sTL = GetElement(sXML, "amplitude", ref pos);
            while (sTL != "") 
            {
                // Same conversion and failure rules as freq above.
                uint val = Convert.ToUInt32(sTL);
                arTL.Add( val );
                sTL = GetElement(sXML, "amplitude", ref pos );
            }
            if ( arTL.Count > 0)
            {
                amplitude = new uint[arTL.Count];
                for (int i=0; i < arTL.Count; i++) 
                {
                    amplitude[i] = (uint)arTL[i];
                }
            }
            // These three scalar reads sit between the list reads but do not depend on pos, so
            // their position in the method does not matter.
            loopCount = GetElementAsUInt(sXML, "loopCount");
            timeout = GetElementAsUInt(sXML, "timeout");
            noOfNotes = GetElementAsUInt(sXML, "noOfNotes");
            pos = 0;
            arTL.Clear();
            // Each notes fragment is parsed into a fresh Note before the cursor moves to the next
            // one.
            sTL = GetElement(sXML, "notes", ref pos);
            while (sTL != "" ){ 
                Note val = new Note();
                val.DeserializeProperties(sTL);
                arTL.Add( val );
                sTL = GetElement(sXML, "notes", ref pos );
            }
            // With no notes elements the array is left as it was rather than emptied.
            if ( arTL.Count > 0)
            {
                notes = new Note[arTL.Count];
                for (int i = 0; i < arTL.Count; i++) 
                {
                    notes[i] = (Note) arTL[i];
                }
            }
            // From here the four cadence arrays are read with the same pattern, each after its own
            // cursor reset and list clear.
            pos = 0;
            arTL.Clear();
            sTL = GetElement(sXML, "internalCadence", ref pos);
            while (sTL != "" ){ 
                // A fresh Cadence is built for every fragment so no two array slots share one
                // object.
                Cadence val = new Cadence();
                val.DeserializeProperties(sTL);
                arTL.Add( val );
                sTL = GetElement(sXML, "internalCadence", ref pos );
            }
            if ( arTL.Count > 0)
            {
                internalCadence = new Cadence[arTL.Count];
                for (int i = 0; i < arTL.Count; i++) 
                {
                    internalCadence[i] = (Cadence) arTL[i];
                }
            }
            pos = 0;
            arTL.Clear();
            sTL = GetElement(sXML, "externalCadence", ref pos);
            while (sTL != "" ){ 
                Cadence val = new Cadence();
                val.DeserializeProperties(sTL);
                arTL.Add( val );
                sTL = GetElement(sXML, "externalCadence", ref pos );
            }
            if ( arTL.Count > 0)
            {
                // Sized from the collected count, which excludes nothing: every fragment found
                // becomes one Cadence.
                externalCadence = new Cadence[arTL.Count];
                for (int i = 0; i < arTL.Count; i++) 
                {
                    externalCadence[i] = (Cadence) arTL[i];
                }
            }
            pos = 0;
            arTL.Clear();
            sTL = GetElement(sXML, "priorityCadence", ref pos);
            while (sTL != "" ){ 
                Cadence val = new Cadence();
                val.DeserializeProperties(sTL);
                arTL.Add( val );
                sTL = GetElement(sXML, "priorityCadence", ref pos );
            }
            if ( arTL.Count > 0)
            {
                // The cast back from object is safe because arTL was cleared before this loop and
                // holds only Cadence instances.
                priorityCadence = new Cadence[arTL.Count];
                for (int i = 0; i < arTL.Count; i++) 
                {
                    priorityCadence[i] = (Cadence) arTL[i];
                }
            }
            pos = 0;
            arTL.Clear();
            sTL = GetElement(sXML, "intercomCadence", ref pos);
            while (sTL != "" ){ 
                Cadence val = new Cadence();
                val.DeserializeProperties(sTL);
                arTL.Add( val );
                sTL = GetElement(sXML, "intercomCadence", ref pos );
            }
            if ( arTL.Count > 0)
            {
                // Last list read; like the others it replaces the field only when at least one
                // intercomCadence element was present.
                intercomCadence = new Cadence[arTL.Count];
                for (int i = 0; i < arTL.Count; i++) 
                {
                    intercomCadence[i] = (Cadence) arTL[i];
                }
            }
        }
	}
#endregion

}
