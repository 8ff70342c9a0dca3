/*
 * Returns the list of conference resources as an array of ConferenceResource records. Each
 * non-null record is written as its own resources element holding that record's properties, and
 * reading collects every resources element in turn into a new array. Equality compares the base
 * part and then the arrays entry by entry.
 */
using System;
using System.Xml;
namespace SparkManager
{
    /// <summary>
    /// This class maps to:
    /// class GetConferenceResourceListResponse : public BaseResponse 
    /// </summary>

    public class GetConferenceResourceListResponse : BaseResponse
    {
        public ConferenceResource[] resources;
        /// <summary>
        /// Null operands are checked as object references so this operator is not reentered.
        /// </summary>
        public static bool operator ==(GetConferenceResourceListResponse lhs, GetConferenceResourceListResponse rhs)
        {
            if (((object)lhs == null) && ((object)rhs == null))
            {
                return true;
            }
            else if (((object)lhs == null) || ((object)rhs == null))
            {
                return false;
            }
            else
            {
                return lhs.Equals(rhs);
            }
        }

        public static bool operator !=(GetConferenceResourceListResponse lhs, GetConferenceResourceListResponse rhs)
        {
            return !(lhs == rhs);
        }

        public override bool Equals(object obj)
        {
            if ((obj as GetConferenceResourceListResponse) == null)
                return false;

            if (!base.Equals(obj))
                return false;

            GetConferenceResourceListResponse rhs = (GetConferenceResourceListResponse)obj;
            // A null list and a present one are unequal even when the present one is empty.
            if ((resources == null && rhs.resources != null) || (resources != null && rhs.resources == null))
            {
                return false;
            }
            if ((resources != null) && (rhs.resources != null))
            {
                if (resources.Length != rhs.resources.Length)
                    return false;

                for (int i = 0; i < resources.Length; i++)
                {
                    // Entries are compared in order with ConferenceResource's != operator, so the
                    // same resources in a different order are unequal.
                    if (resources[i] != rhs.resources[i])
                        return false;
                }
            }
            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }


        /// <summary>
        /// Serialize the current object to XML
        /// </summary>
        /// <param name="xmlWriter"></param>

        public override void SerializeProperties(XmlTextWriter xmlWriter)
        {
            if (resources != null)
            {
                foreach (ConferenceResource o_resources in resources)
                {
                    // Null records are skipped, so {r1, null, r2} writes two resources elements
                    // and reads back as an array of two.
                    if (o_resources == null) continue;
                    xmlWriter.WriteStartElement(null, "resources", null);
                    o_resources.SerializeProperties(xmlWriter);
                    xmlWriter.WriteEndElement();
                }
            }
        }

        /// <summary>
        /// Deserialize an XML to the current object
        /// </summary>
        /// <param name="sXML"></param>

        public override void DeserializeProperties(String sXML)
        {
            Int32 iPos = 0;
            String sElement = "";
            System.Collections.ArrayList sElementList = new System.Collections.ArrayList();
            iPos = 0;
            sElementList.Clear();
            // iPos starts at 0 and is passed by reference; the loop relies on GetElement returning
            // the next resources element's content on each call and an empty string once none
            // remain.
            sElement = GetElement(sXML, "resources", ref iPos);
            while (sElement != "")
            {
                ConferenceResource element = new ConferenceResource();
                element.DeserializeProperties(sElement);
                sElementList.Add(element);
                sElement = GetElement(sXML, "resources", ref iPos);
            }
            // With no resources element the array is not assigned, so a new object keeps null and
            // a reused one keeps its previous list; a zero-length array therefore reads back as
            // null.
            if (sElementList.Count > 0)
            {
                resources = new ConferenceResource[sElementList.Count];
                for (Int32 i = 0; i < sElementList.Count; ++i)
                {
                    resources[i] = (ConferenceResource)sElementList[i];
                }
            }
        }
    }
}
