using System;
using System.Collections;
using System.Xml;

namespace SparkManager
{
    /// <summary>
    /// Push state responset to state request.
    /// </summary>
    public class PushStateResponse : BaseResponse
    {
        /// <summary>
        /// State of phone -- If ready to be pushed or not.
        /// </summary>
        public Boolean phoneInPushableState;

        /// <summary>
        /// Associated properties.
        /// </summary>
        public Property[] propertyList;

        /// <summary>
        /// Equals operator.
        /// </summary>
        /// <param name="lhs">The object on the left-hand side of the operator.</param>
        /// <param name="rhs">The object on the right-hand side of the operator.</param>
        /// <returns>True if the objects are equal. False otherwise.</returns>
        public static bool operator ==(PushStateResponse lhs, PushStateResponse rhs)
        {

            // Casting to object keeps the null tests off this operator; both null is equal, one
            // null is not.
            if (((object)lhs == null) && ((object)rhs == null))
                return (true);
            else if (((object)lhs == null) || ((object)rhs == null))
                return (false);
            else
                return (lhs.Equals(rhs));
        }

        /// <summary>
        /// Not equal operator.
        /// </summary>
        /// <param name="lhs">The object on the left-hand side of the operator.</param>
        /// <param name="rhs">The object on the right-hand side of the operator.</param>
        /// <returns>True if the objects are not equal. False otherwise.</returns>
        public static bool operator !=(PushStateResponse lhs, PushStateResponse rhs)
        {
            return (!(lhs == rhs));
        }

        /// <summary>
        /// Method to determine equality.
        /// </summary>
        /// <param name="obj">The object to compare with this object.</param>
        /// <returns>True if the objects are equal. False otherwise.</returns>
        public override bool Equals(object obj)
        {
            if ((obj as PushStateResponse) == (PushStateResponse)null)
                return (false);
            else
                if (!(base.Equals(obj)))
                    return (false);
                else
                {
                    PushStateResponse compareObj = (PushStateResponse)obj;
                    if (this.phoneInPushableState != compareObj.phoneInPushableState)
                        return (false);
                    else
                        if ((this.propertyList == null && compareObj.propertyList != null) || (this.propertyList != null && compareObj.propertyList == null))
                            return (false);
                        else
                        {
                            // Reached only when both lists are null or both are set; two null
                            // lists are equal, while a null list never equals an empty array.
                            if (this.propertyList != null && compareObj.propertyList != null)
                            {
                                if (this.propertyList.Length != compareObj.propertyList.Length)
                                    return (false);
                                // Items are compared pairwise in order, so the same properties in
                                // a different order are unequal.
                                for (int i = 0; i < this.propertyList.Length; i++)
                                {
                                    if (this.propertyList[i] != compareObj.propertyList[i])
                                        return (false);
                                }
                            }
                            return (true);
                        }
                }
        }

        /// <summary>
        /// The hash function.
        /// </summary>
        /// <returns>The hash code.</returns>
        public override int GetHashCode()
        {
            // Only the base hash is used, so neither field affects it.
            return base.GetHashCode();
        }

        /// <summary>
        /// Serialize the properties.
        /// </summary>
        /// <param name="xmlWriter">The xml writer.</param>
        public override void SerializeProperties(XmlTextWriter xmlWriter)
        {
            this.WriteBoolElement(xmlWriter, "phoneInPushableState", this.phoneInPushableState);
            // With a null list no propertyList element is written at all.
            if (this.propertyList != null)
            {
                xmlWriter.WriteStartElement(null, "propertyList", null);
                foreach (Property obj in this.propertyList)
                {
                    // Null items are skipped, so the written list can be shorter than the array.
                    if (obj == null)
                        continue;
                    xmlWriter.WriteStartElement(null, "property", null);
                    obj.SerializeProperties(xmlWriter);
                    xmlWriter.WriteEndElement();
                }
                xmlWriter.WriteEndElement();
            }
        }

        /// <summary>
        /// Deserialize the properties.
        /// </summary>
        /// <param name="sXML">The serialized XML string</param>
        public override void DeserializeProperties(string sXML)
        {
            int count;
            string element = "";
            ArrayList list = new ArrayList();
            this.phoneInPushableState = this.GetElementAsBool(sXML, "phoneInPushableState");
            count = 0;
            list.Clear();
            string sInfo = this.GetElement(sXML, "propertyList");
            // count is passed by reference as the search position and starts at 0; the scan covers
            // only the propertyList text, not the whole message.
            element = this.GetElement(sInfo, "property", ref count);
            // An empty result ends the scan.
            while (element != "")
            {
                Property f = new Property();
                f.DeserializeProperties(element);
                list.Add(f);
                element = this.GetElement(sInfo, "property", ref count);
            }
            // When no property is read, propertyList is left as it was, so on a fresh object an
            // empty array written out reads back as null.
            if (list.Count > 0)
            {
                this.propertyList = new Property[list.Count];
                for (int i = 0; i < list.Count; i++)
                {
                    this.propertyList[i] = (Property)list[i];
                }
            }
        }
    }
}
