using System;
using System.Xml;

namespace SparkManager
{
    /// <summary>
    /// Initiates request to start monitoring the microphone level
    /// </summary>
    public class StartMonitorMicrophoneLevelRequest : BaseRequest
    {
        /// <summary>
        /// Both operands are tested with Object.ReferenceEquals rather than == so the null checks
        /// never re-enter this operator. A null left side equals only a null right side; any other
        /// case is left to Equals.
        /// </summary>
        public static bool operator ==(StartMonitorMicrophoneLevelRequest lhs, StartMonitorMicrophoneLevelRequest rhs)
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
        /// Defined as the negation of == so the two operators can never disagree.
        /// </summary>
        public static bool operator !=(StartMonitorMicrophoneLevelRequest lhs, StartMonitorMicrophoneLevelRequest rhs)
        {
            return !(lhs == rhs);
        }
    
        /// <summary>
        /// This type adds no fields, so once obj is known to be a
        /// StartMonitorMicrophoneLevelRequest, equality is whatever base.Equals decides.
        /// </summary>
        public override bool Equals(object obj)
        {
            // The == null here binds to this class's own operator, because the left operand is
            // typed StartMonitorMicrophoneLevelRequest. For a non-null obj that operator calls
            // obj.Equals(null), which returns false at this same line through the null-null
            // branch, so the check ends after one extra hop. Operator == must keep its left-null
            // short cut or this call chain never ends.
            if (obj as StartMonitorMicrophoneLevelRequest == null) return false;
            else
                if (!base.Equals(obj)) return false;
                else
                {
                    StartMonitorMicrophoneLevelRequest castObj = (StartMonitorMicrophoneLevelRequest)obj;
                    return true;
                }

        }

        /// <summary>
        /// Only the base hash is used, since there are no fields here to add. Because Equals also
        /// requires base.Equals, equal requests get equal hash codes as long as the base type keeps
        /// its own Equals and GetHashCode consistent.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }

    /// <summary>
    /// Indicates if monitoring the microphone level can proceed or not.
    /// </summary>
    public class StartMonitorMicrophoneLevelResponse : BaseResponse
    {
        /// <summary>
        /// Same null handling as the request types: null equals only null, and everything else goes
        /// to Equals.
        /// </summary>
        public static bool operator ==(StartMonitorMicrophoneLevelResponse lhs, StartMonitorMicrophoneLevelResponse rhs)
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

        public static bool operator !=(StartMonitorMicrophoneLevelResponse lhs, StartMonitorMicrophoneLevelResponse rhs)
        {
            return !(lhs == rhs);
        }
    
        /// <summary>
        /// No fields of its own, so equality rests entirely on the type test and base.Equals.
        /// </summary>
        public override bool Equals(object obj)
        {
            // As in the other types, this null test runs through the overloaded operator and
            // relies on Equals(null) returning false here.
            if (obj as StartMonitorMicrophoneLevelResponse == null) return false;
            else
                if (!base.Equals(obj)) return false;
                else
                {
                    StartMonitorMicrophoneLevelResponse castObj = (StartMonitorMicrophoneLevelResponse)obj;
                    return true;
                }

        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }

    /// <summary>
    /// Microphone level has been changed.
    /// </summary>
    public class MicrophoneLevelEvent : BaseMessage
    {
        /// <summary>
        /// Compared in Equals and carried through XML as the "level" element, but it is not part of
        /// the hash code.
        /// </summary>
        public int level;

        /// <summary>
        /// A null left side equals only a null right side; otherwise lhs.Equals decides, which also
        /// covers a null right side.
        /// </summary>
        public static bool operator ==(MicrophoneLevelEvent lhs,MicrophoneLevelEvent rhs)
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

        public static bool operator !=(MicrophoneLevelEvent lhs,MicrophoneLevelEvent rhs)
        {
            return !(lhs == rhs);
        }
    
        /// <summary>
        /// Two events are equal only if base.Equals agrees and both carry the same level.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj as MicrophoneLevelEvent == null) return false;
            else
                if (!base.Equals(obj)) return false;
                else
                {
                    MicrophoneLevelEvent castObj = (MicrophoneLevelEvent)obj;
                    if (this.level != castObj.level) return false;
                    return true;
                }

        }

        /// <summary>
        /// level is left out of the hash. For example, events with level 3 and level 7 share a hash
        /// code but Equals still tells them apart. Equal events always hash alike, as long as the
        /// base hash is consistent.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Writes level as decimal text under the name "level", which must match the name read in
        /// DeserializeProperties.
        /// </summary>
        public override void SerializeProperties(XmlTextWriter xmlWriter)
        {
            xmlWriter.WriteElementString("level", Convert.ToString(this.level));
        }

        /// <summary>
        /// Reads the element written by SerializeProperties. Renaming the element on either side
        /// breaks the round trip.
        /// </summary>
        public override void DeserializeProperties(string sXML)
        {
            this.level = GetElementAsInt(sXML, "level");
        }
    }

    /// <summary>
    /// Initiates request to stop monitoring the microphone level
    /// </summary>
    public class EndMonitorMicrophoneLevelRequest : BaseRequest
    {
        /// <summary>
        /// Null equals only null; a non-null left side defers to Equals.
        /// </summary>
        public static bool operator ==(EndMonitorMicrophoneLevelRequest lhs, EndMonitorMicrophoneLevelRequest rhs)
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

        public static bool operator !=(EndMonitorMicrophoneLevelRequest lhs, EndMonitorMicrophoneLevelRequest rhs)
        {
            return !(lhs == rhs);
        }
    
        /// <summary>
        /// With no fields here, equality is the type test plus base.Equals.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj as EndMonitorMicrophoneLevelRequest == null) return false;
            else
                if (!base.Equals(obj)) return false;
                else
                {
                    EndMonitorMicrophoneLevelRequest castObj = (EndMonitorMicrophoneLevelRequest)obj;
                    return true;
                }

        }

        /// <summary>
        /// The base hash alone is used, since this type contributes nothing to Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }

    /// <summary>
    /// Indicates if monitoring the microphone level can stop or not.
    /// </summary>
    public class EndMonitorMicrophoneLevelResponse : BaseResponse
    {
        /// <summary>
        /// Null equals only null; a non-null left side defers to Equals.
        /// </summary>
        public static bool operator ==(EndMonitorMicrophoneLevelResponse lhs, EndMonitorMicrophoneLevelResponse rhs)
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

        public static bool operator !=(EndMonitorMicrophoneLevelResponse lhs, EndMonitorMicrophoneLevelResponse rhs)
        {
            return !(lhs == rhs);
        }
    
        /// <summary>
        /// No fields of its own, so only the type test and base.Equals matter.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj as EndMonitorMicrophoneLevelResponse == null) return false;
            else
                if (!base.Equals(obj)) return false;
                else
                {
                    EndMonitorMicrophoneLevelResponse castObj = (EndMonitorMicrophoneLevelResponse)obj;
                    return true;
                }

        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }

    /// <summary>
    /// Initiates request to start testing the receive clarity 
    /// </summary>
    public class StartReceiveClarityTestRequest : BaseRequest
    {
        /// <summary>
        /// Null equals only null; a non-null left side defers to Equals.
        /// </summary>
        public static bool operator ==(StartReceiveClarityTestRequest lhs, StartReceiveClarityTestRequest rhs)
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

        public static bool operator !=(StartReceiveClarityTestRequest lhs, StartReceiveClarityTestRequest rhs)
        {
            return !(lhs == rhs);
        }
    
        /// <summary>
        /// No fields of its own, so only the type test and base.Equals matter.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj as StartReceiveClarityTestRequest == null) return false;
            else
                if (!base.Equals(obj)) return false;
                else
                {
                    StartReceiveClarityTestRequest castObj = (StartReceiveClarityTestRequest)obj;
                    return true;
                }

        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }

    /// <summary>
    /// Indicates if testing of receive clarity can proceed or not.
    /// </summary>
    public class StartReceiveClarityTestResponse : BaseResponse
    {
        /// <summary>
        /// Null equals only null; a non-null left side defers to Equals.
        /// </summary>
        public static bool operator ==(StartReceiveClarityTestResponse lhs, StartReceiveClarityTestResponse rhs)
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

        public static bool operator !=(StartReceiveClarityTestResponse lhs, StartReceiveClarityTestResponse rhs)
        {
            return !(lhs == rhs);
        }
    
        /// <summary>
        /// No fields of its own, so only the type test and base.Equals matter.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj as StartReceiveClarityTestResponse == null) return false;
            else
                if (!base.Equals(obj)) return false;
                else
                {
                    StartReceiveClarityTestResponse castObj = (StartReceiveClarityTestResponse)obj;
                    return true;
                }

        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }

    /// <summary>
    /// Receive clarity test has completed.
    /// </summary>
    public class ReceiveClarityTestEndedEvent : BaseMessage
    {
        /// <summary>
        /// statusCode, reason and receiveClarity are all compared in Equals and all written to XML,
        /// but none of them is hashed.
        /// </summary>
        public int statusCode;
        public string reason;
        public int receiveClarity;

        /// <summary>
        /// Null equals only null; a non-null left side defers to Equals.
        /// </summary>
        public static bool operator ==(ReceiveClarityTestEndedEvent lhs,ReceiveClarityTestEndedEvent rhs)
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

        public static bool operator !=(ReceiveClarityTestEndedEvent lhs,ReceiveClarityTestEndedEvent rhs)
        {
            return !(lhs == rhs);
        }
    
        /// <summary>
        /// Equal only when base.Equals agrees and all three result fields match.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj as ReceiveClarityTestEndedEvent == null) return false;
            else
                if (!base.Equals(obj)) return false;
                else
                {
                    ReceiveClarityTestEndedEvent castObj = (ReceiveClarityTestEndedEvent)obj;
                    if (this.statusCode != castObj.statusCode) return false;
                    // String != compares contents ordinally, so two null reasons are equal, while
                    // null and an empty string are not.
                    if (this.reason != castObj.reason) return false;
                    if (this.receiveClarity != castObj.receiveClarity) return false;
                    return true;
                }

        }

        /// <summary>
        /// None of the three result fields is hashed. Events that differ only in, say,
        /// receiveClarity 40 versus 90 collide in a hash table but are not equal.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// The three element names written here must match the names read in DeserializeProperties.
        /// </summary>
        public override void SerializeProperties(XmlTextWriter xmlWriter)
        {
            xmlWriter.WriteElementString("statusCode", Convert.ToString(this.statusCode));
            // A null reason still produces an empty reason element, because WriteElementString
            // writes the start and end tags whatever the value.
            xmlWriter.WriteElementString("reason", this.reason);
            xmlWriter.WriteElementString("receiveClarity", Convert.ToString(this.receiveClarity));
        }

        /// <summary>
        /// Each field is looked up by the same element name that SerializeProperties wrote.
        /// </summary>
        public override void DeserializeProperties(string sXML)
        {
            this.statusCode = GetElementAsInt(sXML, "statusCode");
            this.reason = GetElement(sXML, "reason");
            this.receiveClarity = GetElementAsInt(sXML, "receiveClarity");
        }
    }

    /// <summary>
    /// Initiates request to start playback test 
    /// </summary>
    public class StartPlaybackTestRequest : BaseRequest
    {
        /// <summary>
        /// Null equals only null; a non-null left side defers to Equals.
        /// </summary>
        public static bool operator ==(StartPlaybackTestRequest lhs, StartPlaybackTestRequest rhs)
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

        public static bool operator !=(StartPlaybackTestRequest lhs, StartPlaybackTestRequest rhs)
        {
            return !(lhs == rhs);
        }
    
        /// <summary>
        /// No fields of its own, so only the type test and base.Equals matter.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj as StartPlaybackTestRequest == null) return false;
            else
                if (!base.Equals(obj)) return false;
                else
                {
                    StartPlaybackTestRequest castObj = (StartPlaybackTestRequest)obj;
                    return true;
                }

        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }

    /// <summary>
    /// Indicates if testing of playback can proceed or not.
    /// </summary>
    public class StartPlaybackTestResponse : BaseResponse
    {
        /// <summary>
        /// Null equals only null; a non-null left side defers to Equals.
        /// </summary>
        public static bool operator ==(StartPlaybackTestResponse lhs, StartPlaybackTestResponse rhs)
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

        public static bool operator !=(StartPlaybackTestResponse lhs, StartPlaybackTestResponse rhs)
        {
            return !(lhs == rhs);
        }
    
        /// <summary>
        /// No fields of its own, so only the type test and base.Equals matter.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj as StartPlaybackTestResponse == null) return false;
            else
                if (!base.Equals(obj)) return false;
                else
                {
                    StartPlaybackTestResponse castObj = (StartPlaybackTestResponse)obj;
                    return true;
                }

        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }

    /// <summary>
    /// Initiates request to stop the playback test 
    /// </summary>
    public class EndPlaybackTestRequest : BaseRequest
    {
        /// <summary>
        /// Null equals only null; a non-null left side defers to Equals.
        /// </summary>
        public static bool operator ==(EndPlaybackTestRequest lhs, EndPlaybackTestRequest rhs)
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

        public static bool operator !=(EndPlaybackTestRequest lhs, EndPlaybackTestRequest rhs)
        {
            return !(lhs == rhs);
        }
    
        /// <summary>
        /// No fields of its own, so only the type test and base.Equals matter.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj as EndPlaybackTestRequest == null) return false;
            else
                if (!base.Equals(obj)) return false;
                else
                {
                    EndPlaybackTestRequest castObj = (EndPlaybackTestRequest)obj;
                    return true;
                }

        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }

    /// <summary>
    /// Indicates if the playback test is stopped 
    /// </summary>
    public class EndPlaybackTestResponse : BaseResponse
    {
        /// <summary>
        /// Null equals only null; a non-null left side defers to Equals.
        /// </summary>
        public static bool operator ==(EndPlaybackTestResponse lhs, EndPlaybackTestResponse rhs)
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

        public static bool operator !=(EndPlaybackTestResponse lhs, EndPlaybackTestResponse rhs)
        {
            return !(lhs == rhs);
        }
    
        /// <summary>
        /// No fields of its own, so only the type test and base.Equals matter.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj as EndPlaybackTestResponse == null) return false;
            else
                if (!base.Equals(obj)) return false;
                else
                {
                    EndPlaybackTestResponse castObj = (EndPlaybackTestResponse)obj;
                    return true;
                }

        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }

    /// <summary>
    /// Initiates request to start ringer test 
    /// </summary>
    public class StartRingerTestRequest : BaseRequest
    {
        /// <summary>
        /// Null equals only null; a non-null left side defers to Equals.
        /// </summary>
        public static bool operator ==(StartRingerTestRequest lhs, StartRingerTestRequest rhs)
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

        public static bool operator !=(StartRingerTestRequest lhs, StartRingerTestRequest rhs)
        {
            return !(lhs == rhs);
        }
    
        /// <summary>
        /// No fields of its own, so only the type test and base.Equals matter.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj as StartRingerTestRequest == null) return false;
            else
                if (!base.Equals(obj)) return false;
                else
                {
                    StartRingerTestRequest castObj = (StartRingerTestRequest)obj;
                    return true;
                }

        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }

    /// <summary>
    /// Indicates if testing of ringer can proceed or not.
    /// </summary>
    public class StartRingerTestResponse : BaseResponse
    {
        /// <summary>
        /// Null equals only null; a non-null left side defers to Equals.
        /// </summary>
        public static bool operator ==(StartRingerTestResponse lhs, StartRingerTestResponse rhs)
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

        public static bool operator !=(StartRingerTestResponse lhs, StartRingerTestResponse rhs)
        {
            return !(lhs == rhs);
        }
    
        /// <summary>
        /// No fields of its own, so only the type test and base.Equals matter.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj as StartRingerTestResponse == null) return false;
            else
                if (!base.Equals(obj)) return false;
                else
                {
                    StartRingerTestResponse castObj = (StartRingerTestResponse)obj;
                    return true;
                }

        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }

    /// <summary>
    /// Initiates request to stop the ringer test 
    /// </summary>
    public class EndRingerTestRequest : BaseRequest
    {
        /// <summary>
        /// Null equals only null; a non-null left side defers to Equals.
        /// </summary>
        public static bool operator ==(EndRingerTestRequest lhs, EndRingerTestRequest rhs)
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

        public static bool operator !=(EndRingerTestRequest lhs, EndRingerTestRequest rhs)
        {
            return !(lhs == rhs);
        }
    
        /// <summary>
        /// No fields of its own, so only the type test and base.Equals matter.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj as EndRingerTestRequest == null) return false;
            else
                if (!base.Equals(obj)) return false;
                else
                {
                    EndRingerTestRequest castObj = (EndRingerTestRequest)obj;
                    return true;
                }

        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }

    /// <summary>
    /// Indicates if the ringer test is stopped 
    /// </summary>
    public class EndRingerTestResponse : BaseResponse
    {
        /// <summary>
        /// Null equals only null; a non-null left side defers to Equals.
        /// </summary>
        public static bool operator ==(EndRingerTestResponse lhs, EndRingerTestResponse rhs)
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

        public static bool operator !=(EndRingerTestResponse lhs, EndRingerTestResponse rhs)
        {
            return !(lhs == rhs);
        }
    
        /// <summary>
        /// No fields of its own, so only the type test and base.Equals matter.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj as EndRingerTestResponse == null) return false;
            else
                if (!base.Equals(obj)) return false;
                else
                {
                    EndRingerTestResponse castObj = (EndRingerTestResponse)obj;
                    return true;
                }

        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }

    /// <summary>
    /// Initiates request to start background noise test 
    /// </summary>
    public class StartBackgroundNoiseTestRequest : BaseRequest
    {
        /// <summary>
        /// Null equals only null; a non-null left side defers to Equals.
        /// </summary>
        public static bool operator ==(StartBackgroundNoiseTestRequest lhs, StartBackgroundNoiseTestRequest rhs)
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

        public static bool operator !=(StartBackgroundNoiseTestRequest lhs, StartBackgroundNoiseTestRequest rhs)
        {
            return !(lhs == rhs);
        }
    
        /// <summary>
        /// No fields of its own, so only the type test and base.Equals matter.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj as StartBackgroundNoiseTestRequest == null) return false;
            else
                if (!base.Equals(obj)) return false;
                else
                {
                    StartBackgroundNoiseTestRequest castObj = (StartBackgroundNoiseTestRequest)obj;
                    return true;
                }

        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }

    /// <summary>
    /// Indicates if testing for background noise can proceed or not.
    /// </summary>
    public class StartBackgroundNoiseTestResponse : BaseResponse
    {
        /// <summary>
        /// Null equals only null; a non-null left side defers to Equals.
        /// </summary>
        public static bool operator ==(StartBackgroundNoiseTestResponse lhs, StartBackgroundNoiseTestResponse rhs)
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

        public static bool operator !=(StartBackgroundNoiseTestResponse lhs, StartBackgroundNoiseTestResponse rhs)
        {
            return !(lhs == rhs);
        }
    
        /// <summary>
        /// No fields of its own, so only the type test and base.Equals matter.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj as StartBackgroundNoiseTestResponse == null) return false;
            else
                if (!base.Equals(obj)) return false;
                else
                {
                    StartBackgroundNoiseTestResponse castObj = (StartBackgroundNoiseTestResponse)obj;
                    return true;
                }

        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }

    /// <summary>
    /// Background noise test has completed.
    /// </summary>
    public class BackgroundNoiseTestEndedEvent : BaseMessage
    {
        /// <summary>
        /// Both fields are compared in Equals and written to XML, but neither is hashed.
        /// </summary>
        public int statusCode;
        public string reason;

        /// <summary>
        /// Null equals only null; a non-null left side defers to Equals.
        /// </summary>
        public static bool operator ==(BackgroundNoiseTestEndedEvent lhs,BackgroundNoiseTestEndedEvent rhs)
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

        public static bool operator !=(BackgroundNoiseTestEndedEvent lhs,BackgroundNoiseTestEndedEvent rhs)
        {
            return !(lhs == rhs);
        }
    
        /// <summary>
        /// Equal only when base.Equals agrees and both statusCode and reason match.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj as BackgroundNoiseTestEndedEvent == null) return false;
            else
                if (!base.Equals(obj)) return false;
                else
                {
                    BackgroundNoiseTestEndedEvent castObj = (BackgroundNoiseTestEndedEvent)obj;
                    if (this.statusCode != castObj.statusCode) return false;
                    // String != compares contents, so two null reasons count as equal, while null
                    // and an empty string do not.
                    if (this.reason != castObj.reason) return false;
                    return true;
                }

        }

        /// <summary>
        /// statusCode and reason are left out of the hash. Equal events still hash alike, but
        /// events that differ only in these fields can collide.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// The element names must match those read in DeserializeProperties. A null reason still
        /// writes an empty reason element.
        /// </summary>
        public override void SerializeProperties(XmlTextWriter xmlWriter)
        {
            xmlWriter.WriteElementString("statusCode", Convert.ToString(this.statusCode));
            xmlWriter.WriteElementString("reason", this.reason);
        }

        /// <summary>
        /// Reads statusCode and reason under the same names that SerializeProperties wrote.
        /// </summary>
        public override void DeserializeProperties(string sXML)
        {
            this.statusCode = GetElementAsInt(sXML, "statusCode");
            this.reason = GetElement(sXML, "reason");
        }
    }

    /// <summary>
    /// Initiates request to stop the background noise test 
    /// </summary>
    public class EndBackgroundNoiseTestRequest : BaseRequest
    {
        /// <summary>
        /// Null equals only null; a non-null left side defers to Equals.
        /// </summary>
        public static bool operator ==(EndBackgroundNoiseTestRequest lhs, EndBackgroundNoiseTestRequest rhs)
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

        public static bool operator !=(EndBackgroundNoiseTestRequest lhs, EndBackgroundNoiseTestRequest rhs)
        {
            return !(lhs == rhs);
        }
    
        /// <summary>
        /// No fields of its own, so only the type test and base.Equals matter.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj as EndBackgroundNoiseTestRequest == null) return false;
            else
                if (!base.Equals(obj)) return false;
                else
                {
                    EndBackgroundNoiseTestRequest castObj = (EndBackgroundNoiseTestRequest)obj;
                    return true;
                }

        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }

    /// <summary>
    /// Indicates if the background noise test is stopped 
    /// </summary>
    public class EndBackgroundNoiseTestResponse : BaseResponse
    {
        /// <summary>
        /// Null equals only null; a non-null left side defers to Equals.
        /// </summary>
        public static bool operator ==(EndBackgroundNoiseTestResponse lhs, EndBackgroundNoiseTestResponse rhs)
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

        public static bool operator !=(EndBackgroundNoiseTestResponse lhs, EndBackgroundNoiseTestResponse rhs)
        {
            return !(lhs == rhs);
        }
    
        /// <summary>
        /// No fields of its own, so only the type test and base.Equals matter.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj as EndBackgroundNoiseTestResponse == null) return false;
            else
                if (!base.Equals(obj)) return false;
                else
                {
                    EndBackgroundNoiseTestResponse castObj = (EndBackgroundNoiseTestResponse)obj;
                    return true;
                }

        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }

    /// <summary>
    /// Initiates request to end Audio Tuning Wizard
    /// </summary>
    public class AudioTuningWizardCompletedRequest : BaseRequest
    {
        /// <summary>
        /// Null equals only null; a non-null left side defers to Equals.
        /// </summary>
        public static bool operator ==(AudioTuningWizardCompletedRequest lhs, AudioTuningWizardCompletedRequest rhs)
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

        public static bool operator !=(AudioTuningWizardCompletedRequest lhs, AudioTuningWizardCompletedRequest rhs)
        {
            return !(lhs == rhs);
        }
    
        /// <summary>
        /// No fields of its own, so only the type test and base.Equals matter.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj as AudioTuningWizardCompletedRequest == null) return false;
            else
                if (!base.Equals(obj)) return false;
                else
                {
                    AudioTuningWizardCompletedRequest castObj = (AudioTuningWizardCompletedRequest)obj;
                    return true;
                }

        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }

    /// <summary>
    /// Indicates if Audio Tuning Wizard can end or not.
    /// </summary>
    public class AudioTuningWizardCompletedResponse : BaseResponse
    {
        /// <summary>
        /// Null equals only null; a non-null left side defers to Equals.
        /// </summary>
        public static bool operator ==(AudioTuningWizardCompletedResponse lhs, AudioTuningWizardCompletedResponse rhs)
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

        public static bool operator !=(AudioTuningWizardCompletedResponse lhs, AudioTuningWizardCompletedResponse rhs)
        {
            return !(lhs == rhs);
        }
    
        /// <summary>
        /// No fields of its own, so only the type test and base.Equals matter.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj as AudioTuningWizardCompletedResponse == null) return false;
            else
                if (!base.Equals(obj)) return false;
                else
                {
                    AudioTuningWizardCompletedResponse castObj = (AudioTuningWizardCompletedResponse)obj;
                    return true;
                }

        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }

    /// <summary>
    /// Initiates request to play audio file 
    /// </summary>
    public class PlayAudioFileRequest : BaseRequest
    {
        /// <summary>
        /// All six fields take part in Equals and in the XML round trip, but none of them is
        /// hashed.
        /// </summary>
        public string fileName;
        public bool playLocal;
        public bool mixLocal;
        public bool playRemote;
        public bool mixRemote;
        public bool repeat;

        /// <summary>
        /// Null equals only null; a non-null left side defers to Equals.
        /// </summary>
        public static bool operator ==(PlayAudioFileRequest lhs, PlayAudioFileRequest rhs)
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

        public static bool operator !=(PlayAudioFileRequest lhs, PlayAudioFileRequest rhs)
        {
            return !(lhs == rhs);
        }
    
        /// <summary>
        /// All six fields must match. Two requests for the same file that differ only in repeat are
        /// therefore not equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj as PlayAudioFileRequest == null) return false;
            else
                if (!base.Equals(obj)) return false;
                else
                {
                    PlayAudioFileRequest castObj = (PlayAudioFileRequest)obj;
                    // String != compares contents, so two null file names are equal.
                    if (this.fileName != castObj.fileName) return false;
                    if (this.playLocal != castObj.playLocal) return false;
                    if (this.mixLocal != castObj.mixLocal) return false;
                    if (this.playRemote != castObj.playRemote) return false;
                    if (this.mixRemote != castObj.mixRemote) return false;
                    if (this.repeat != castObj.repeat) return false;
                    return true;
                }

        }

        /// <summary>
        /// None of the six fields is hashed. Requests for different files collide in a hash table
        /// but are still told apart by Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// fileName goes through WriteElementString, while the five flags go through
        /// WriteBoolElement and are read back with GetElementAsBool. A new flag needs a matching
        /// name on both sides.
        /// </summary>
        public override void SerializeProperties(XmlTextWriter xmlWriter)
        {
            // A null fileName still writes an empty fileName element.
            xmlWriter.WriteElementString("fileName", this.fileName);
            WriteBoolElement(xmlWriter, "playLocal", this.playLocal);
            WriteBoolElement(xmlWriter, "mixLocal", this.mixLocal);
            WriteBoolElement(xmlWriter, "playRemote", this.playRemote);
            WriteBoolElement(xmlWriter, "mixRemote", this.mixRemote);
            WriteBoolElement(xmlWriter, "repeat", this.repeat);
        }

        /// <summary>
        /// Each value is read under the same element name that SerializeProperties wrote. The bool
        /// flags must be read with GetElementAsBool to match how they were written.
        /// </summary>
        public override void DeserializeProperties(string sXML)
        {
            this.fileName = GetElement(sXML, "fileName");
            this.playLocal = GetElementAsBool(sXML, "playLocal");
            this.mixLocal = GetElementAsBool(sXML, "mixLocal");
            this.playRemote = GetElementAsBool(sXML, "playRemote");
            this.mixRemote = GetElementAsBool(sXML, "mixRemote");
            this.repeat = GetElementAsBool(sXML, "repeat");
        }
    }

    /// <summary>
    /// Indicates if playback of audio file can proceed or not.
    /// </summary>
    public class PlayAudioFileResponse : BaseResponse
    {
        /// <summary>
        /// Null equals only null; a non-null left side defers to Equals.
        /// </summary>
        public static bool operator ==(PlayAudioFileResponse lhs, PlayAudioFileResponse rhs)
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

        public static bool operator !=(PlayAudioFileResponse lhs, PlayAudioFileResponse rhs)
        {
            return !(lhs == rhs);
        }
    
        /// <summary>
        /// No fields of its own, so only the type test and base.Equals matter.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj as PlayAudioFileResponse == null) return false;
            else
                if (!base.Equals(obj)) return false;
                else
                {
                    PlayAudioFileResponse castObj = (PlayAudioFileResponse)obj;
                    return true;
                }

        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }

    /// <summary>
    /// Initiates request to stop the audio file 
    /// </summary>
    public class StopAudioFileRequest : BaseRequest
    {
        /// <summary>
        /// Null equals only null; a non-null left side defers to Equals.
        /// </summary>
        public static bool operator ==(StopAudioFileRequest lhs, StopAudioFileRequest rhs)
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

        public static bool operator !=(StopAudioFileRequest lhs, StopAudioFileRequest rhs)
        {
            return !(lhs == rhs);
        }
    
        /// <summary>
        /// No fields of its own, so only the type test and base.Equals matter.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj as StopAudioFileRequest == null) return false;
            else
                if (!base.Equals(obj)) return false;
                else
                {
                    StopAudioFileRequest castObj = (StopAudioFileRequest)obj;
                    return true;
                }

        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }

    /// <summary>
    /// Indicates if playback of audio file can stop or not.
    /// </summary>
    public class StopAudioFileResponse : BaseResponse
    {
        /// <summary>
        /// Null equals only null; a non-null left side defers to Equals.
        /// </summary>
        public static bool operator ==(StopAudioFileResponse lhs, StopAudioFileResponse rhs)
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

        public static bool operator !=(StopAudioFileResponse lhs, StopAudioFileResponse rhs)
        {
            return !(lhs == rhs);
        }
    
        /// <summary>
        /// No fields of its own, so only the type test and base.Equals matter.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj as StopAudioFileResponse == null) return false;
            else
                if (!base.Equals(obj)) return false;
                else
                {
                    StopAudioFileResponse castObj = (StopAudioFileResponse)obj;
                    return true;
                }

        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }

    /// <summary>
    /// Initiates request to record audio file 
    /// </summary>
    public class RecordAudioFileRequest : BaseRequest
    {
        /// <summary>
        /// fileName, frequency and maxSize are compared in Equals and carried through XML, but none
        /// of them is hashed.
        /// </summary>
        public string fileName;
        public int frequency;
        public int maxSize;

        /// <summary>
        /// Null equals only null; a non-null left side defers to Equals.
        /// </summary>
        public static bool operator ==(RecordAudioFileRequest lhs, RecordAudioFileRequest rhs)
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

        public static bool operator !=(RecordAudioFileRequest lhs, RecordAudioFileRequest rhs)
        {
            return !(lhs == rhs);
        }
    
        /// <summary>
        /// Equal only when base.Equals agrees and the file name, frequency and maxSize all match.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj as RecordAudioFileRequest == null) return false;
            else
                if (!base.Equals(obj)) return false;
                else
                {
                    RecordAudioFileRequest castObj = (RecordAudioFileRequest)obj;
                    if (this.fileName != castObj.fileName) return false;
                    if (this.frequency != castObj.frequency) return false;
                    if (this.maxSize != castObj.maxSize) return false;
                    return true;
                }

        }

        /// <summary>
        /// The three request fields are left out of the hash. Equal requests still hash alike, but
        /// requests that differ only in these fields can share a hash code.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// The names written here must match those read in DeserializeProperties. The two ints are
        /// written as decimal text, and a null fileName writes an empty element.
        /// </summary>
        public override void SerializeProperties(XmlTextWriter xmlWriter)
        {
            xmlWriter.WriteElementString("fileName", this.fileName);
            xmlWriter.WriteElementString("frequency", Convert.ToString(this.frequency));
            xmlWriter.WriteElementString("maxSize", Convert.ToString(this.maxSize));
        }

        /// <summary>
        /// Reads each field under the same element name that SerializeProperties wrote.
        /// </summary>
        public override void DeserializeProperties(string sXML)
        {
            this.fileName = GetElement(sXML, "fileName");
            this.frequency = GetElementAsInt(sXML, "frequency");
            this.maxSize = GetElementAsInt(sXML, "maxSize");
        }
    }

    /// <summary>
    /// Indicates if recording of audio file can proceed or not.
    /// </summary>
    public class RecordAudioFileResponse : BaseResponse
    {
        /// <summary>
        /// Null equals only null; a non-null left side defers to Equals.
        /// </summary>
        public static bool operator ==(RecordAudioFileResponse lhs, RecordAudioFileResponse rhs)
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

        public static bool operator !=(RecordAudioFileResponse lhs, RecordAudioFileResponse rhs)
        {
            return !(lhs == rhs);
        }
    
        /// <summary>
        /// No fields of its own, so only the type test and base.Equals matter.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj as RecordAudioFileResponse == null) return false;
            else
                if (!base.Equals(obj)) return false;
                else
                {
                    RecordAudioFileResponse castObj = (RecordAudioFileResponse)obj;
                    return true;
                }

        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }

    /// <summary>
    /// Initiates request to stop the audio file recording 
    /// </summary>
    public class StopAudioFileRecordingRequest : BaseRequest
    {
        /// <summary>
        /// Null equals only null; a non-null left side defers to Equals.
        /// </summary>
        public static bool operator ==(StopAudioFileRecordingRequest lhs, StopAudioFileRecordingRequest rhs)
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

        public static bool operator !=(StopAudioFileRecordingRequest lhs, StopAudioFileRecordingRequest rhs)
        {
            return !(lhs == rhs);
        }
    
        /// <summary>
        /// No fields of its own, so only the type test and base.Equals matter.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj as StopAudioFileRecordingRequest == null) return false;
            else
                if (!base.Equals(obj)) return false;
                else
                {
                    StopAudioFileRecordingRequest castObj = (StopAudioFileRecordingRequest)obj;
                    return true;
                }

        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
