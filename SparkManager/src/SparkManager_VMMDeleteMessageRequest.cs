/*
 * Request listing message ids to delete, and its empty response. The ids sit in a string array
 * that Equals compares by null state, length and element order, and that serializes as one
 * repeated VMMMessageId element per id. DeserializeProperties walks those repeated elements with a
 * moving start position, gathers them in an ArrayList and copies them into a new array. The
 * response adds no fields.
 */
using System;
using System.Xml;
using System.Collections;

namespace SparkManager
{
    public class VMMDeleteMessageRequest : BaseRequest
    {
        /// <summary>
        /// May be null; SerializeProperties then writes nothing, and Equals treats two nulls as
        /// equal.
        /// </summary>
        public string[] VMMMessageId;

        public static bool operator ==(VMMDeleteMessageRequest lhs, VMMDeleteMessageRequest rhs)
        {
            if (System.Object.ReferenceEquals(lhs, null) &&
                System.Object.ReferenceEquals(rhs, null))
            {
                // Both null
                return true;
            }

            if (System.Object.ReferenceEquals(lhs, null) ||
                System.Object.ReferenceEquals(rhs, null))
            {
                return false;
            }

            // Return true if the fields match:
            return lhs.Equals(rhs);
        }

        public static bool operator !=(VMMDeleteMessageRequest lhs, VMMDeleteMessageRequest rhs)
        {
            return !(lhs == rhs);
        }

        public override bool Equals(object obj)
        {
            if (obj as VMMDeleteMessageRequest == null) return false;

            if (base.Equals(obj) == false)
            {
                return false;
            }

            VMMDeleteMessageRequest otherObj = (VMMDeleteMessageRequest)obj;

            // Check all class specific properties
            if (this.VMMMessageId == null && otherObj.VMMMessageId != null || this.VMMMessageId != null && otherObj.VMMMessageId == null)
            {
                return false;
            }
            else
            {
                // Reached when both arrays are null or both are non-null; with both null the
                // arrays count as equal and the loop is skipped.
                if (this.VMMMessageId != null && otherObj.VMMMessageId != null)
                {
                    if (this.VMMMessageId.Length != otherObj.VMMMessageId.Length) return false;
                    // Order counts: {"a","b"} and {"b","a"} have equal length but differ at index
                    // 0, so they are unequal.
                    for (int i = 0; i < this.VMMMessageId.Length; i++)
                    {																											
                        if (this.VMMMessageId[i] != otherObj.VMMMessageId[i]) return false;
                    }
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
            if (VMMMessageId != null)
            {                
                // Each id becomes its own sibling VMMMessageId element with no wrapper, so an
                // empty array writes nothing, the same as null.
                foreach (string elem in VMMMessageId)
                {
                    xmlWriter.WriteElementString("VMMMessageId", elem);
                }                             
            }
        }

        public override void DeserializeProperties(string sXML)
        {
            // startPos is passed by ref to each GetElement call and carries the position from one
            // call to the next, which lets the loop reach successive VMMMessageId elements.
            int startPos = 0;
            string sBuffer = "";
            ArrayList tempList = new ArrayList();

            startPos = 0;
            tempList.Clear();       
            sBuffer = GetElement(sXML, "VMMMessageId", ref startPos);
    
            // The loop stops at the first empty result, so ids are taken in document order up to
            // that point.
            while (sBuffer != "")
            {
                string tempListObj = sBuffer;
                tempList.Add(tempListObj);
                sBuffer = GetElement(sXML, "VMMMessageId", ref startPos);
            }

            // When no id was found, the array is left as it was rather than set to null or to an
            // empty array.
            if (tempList.Count > 0)
            {
                VMMMessageId = new string[tempList.Count];
                for (int i = 0; i < tempList.Count; i++)
                {
                    VMMMessageId[i] = (string)tempList[i];
                }
            }
        }
    }

    public class VMMDeleteMessageResponse : BaseResponse
    {
        public static bool operator ==(VMMDeleteMessageResponse lhs, VMMDeleteMessageResponse rhs)
        {
            if (System.Object.ReferenceEquals(lhs, null) &&
                System.Object.ReferenceEquals(rhs, null))
            {
                // Both null
                return true;
            }

            if (System.Object.ReferenceEquals(lhs, null) ||
                System.Object.ReferenceEquals(rhs, null))
            {
                return false;
            }

            // Return true if the fields match:
            return lhs.Equals(rhs);
        }

        public static bool operator !=(VMMDeleteMessageResponse lhs, VMMDeleteMessageResponse rhs)
        {
            return !(lhs == rhs);
        }

        public override bool Equals(object obj)
        {
            if (obj as VMMDeleteMessageResponse == null) return false;

            if (base.Equals(obj) == false)
            {
                return false;
            }

            VMMDeleteMessageResponse otherObj = (VMMDeleteMessageResponse)obj;

            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
