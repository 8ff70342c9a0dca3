/*
 * Request for the list of stored messages, and the response carrying their headers. The request
 * has no fields. The response holds an array of VMMMessageHeader objects and compares them by
 * position using the header type's != operator. It writes them as header elements wrapped in one
 * list element, and each header writes its own properties. DeserializeProperties reverses this: it
 * cuts out the list element, walks its header elements and has a new VMMMessageHeader parse each
 * one.
 */
using System;
using System.Xml;
using System.Collections;

namespace SparkManager
{
    public class VMMMessageListRequest : BaseRequest
    {
        public static bool operator ==(VMMMessageListRequest lhs, VMMMessageListRequest rhs)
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

        public static bool operator !=(VMMMessageListRequest lhs, VMMMessageListRequest rhs)
        {
            return !(lhs == rhs);
        }

        public override bool Equals(object obj)
        {
            if (obj as VMMMessageListRequest == null) return false;

            if (base.Equals(obj) == false)
            {
                return false;
            }

            VMMMessageListRequest otherObj = (VMMMessageListRequest)obj;
            
            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }

    public class VMMMessageListResponse : BaseResponse
    {        
        /// <summary>
        /// May be null; then no list element is written, and Equals treats two null lists as equal.
        /// </summary>
        public VMMMessageHeader[] list;

        public static bool operator ==(VMMMessageListResponse lhs, VMMMessageListResponse rhs)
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

        public static bool operator !=(VMMMessageListResponse lhs, VMMMessageListResponse rhs)
        {
            return !(lhs == rhs);
        }

        public override bool Equals(object obj)
        {
            if (obj as VMMMessageListResponse == null) return false;

            if (base.Equals(obj) == false)
            {
                return false;
            }

            VMMMessageListResponse otherObj = (VMMMessageListResponse)obj;

            // Check all class specific properties
            if (this.list == null && otherObj.list != null || this.list != null && otherObj.list == null)
            {
                return false;
            }
            else
            {
                if (this.list != null && otherObj.list != null)
                {
                    if (this.list.Length != otherObj.list.Length) return false;
                    for (int i = 0; i < this.list.Length; i++)
                    {																											
                        // Element comparison uses VMMMessageHeader's != operator, and order
                        // matters: the same headers in a different order make the responses
                        // unequal.
                        if (this.list[i] != otherObj.list[i]) return false;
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
            if (list != null)
            {                
                // The wrapper is written even for an empty array, giving a list element with no
                // headers; DeserializeProperties then finds no header and leaves list as it was.
                xmlWriter.WriteStartElement(null, "list", null);
                
                foreach (VMMMessageHeader elem in list)
                {
                    // Null entries are skipped, so an array with a null inside writes fewer
                    // headers than its length and reads back shorter.
                    if (elem == null) continue;

                    xmlWriter.WriteStartElement(null, "header", null);
                    elem.SerializeProperties(xmlWriter);
                    xmlWriter.WriteEndElement();
                }

                xmlWriter.WriteEndElement();           
            }
        }

        public override void DeserializeProperties(string sXML)
        {
            int startPos = 0;
            string sBuffer = "";
            ArrayList tempList = new ArrayList();

            startPos = 0;
            tempList.Clear();
            // Headers are searched only inside the content of the list element, so a header
            // element elsewhere in the message is not picked up.
            string sTempmessagelist = GetElement(sXML, "list");
            // startPos goes by ref, so successive calls move through the header elements one after
            // another.
            sBuffer = GetElement(sTempmessagelist, "header", ref startPos);
    
            while (sBuffer != "")
            {
                VMMMessageHeader tempListObj = new VMMMessageHeader();
                                tempListObj.DeserializeProperties(sBuffer);
                
                tempList.Add(tempListObj);
                sBuffer = GetElement(sTempmessagelist, "header", ref startPos);
            }

            // When no header is found, the existing list value is kept rather than cleared.
            if (tempList.Count > 0)
            {
                list = new VMMMessageHeader[tempList.Count];
                for (int i = 0; i < tempList.Count; i++)
                {
                    list[i] = (VMMMessageHeader)tempList[i];
                }
            }
        }
    }
}
