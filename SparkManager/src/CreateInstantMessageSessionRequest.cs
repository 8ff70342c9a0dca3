using System;
using System.Xml;

namespace SparkManager
{
    /// <summary>
    /// Request class for the CreateInstantMessageSession request
    /// </summary>
    public class CreateInstantMessageSessionRequest : BaseRequest
    {
        #region Class Members

        /// <summary>
        /// The Remote user to chat with
        /// </summary>
        public string to;

        /// <summary>
        /// The native address type 
        /// </summary>
        public HandleSubtype.TYPE addressType;

        #endregion

        #region Operator Overload

        /// <summary>
        /// Equals overload
        /// </summary>
        public static bool operator ==(CreateInstantMessageSessionRequest lhs, CreateInstantMessageSessionRequest rhs)
        {
            // if both are null, return true.
            if (((object)lhs == null) && ((object)rhs == null))
                return (true);
            // lhs isn't null, so we can call Equals()
            else if (((object)lhs == null) || ((object)rhs == null))
                return (false);
            else
                return (lhs.Equals(rhs));
        }

        /// <summary>
        /// Not equals overload
        /// </summary>
        public static bool operator !=(CreateInstantMessageSessionRequest lhs, CreateInstantMessageSessionRequest rhs)
        {
            // Defined through == so the two operators always agree, null operands included.
            return (!(lhs == rhs));
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Performs an equals operation on two CreateInstantMessageSessionRequest objects
        /// </summary>
        /// <param name="obj">An CreateInstantMessageSessionRequest object</param>
        /// <returns>true if both objects are the same</returns>
        public override bool Equals(Object obj)
        {
            // Null or any object that is not this type, or not derived from it, compares unequal.
            if (obj as CreateInstantMessageSessionRequest == null) return (false);
            if (!base.Equals(obj)) return (false);
            CreateInstantMessageSessionRequest temp = (CreateInstantMessageSessionRequest)obj;
            if (this.to != temp.to) return (false);
            // The same target with a different address type counts as a different request.
            if (this.addressType != temp.addressType) return (false);

            return (true);
        }

        /// <summary>
        /// Default get hash code for override
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Override of the virtual serialize call so we can serialize object properties correctly.
        /// </summary>
        /// <param name="xmlWriter">The XML writer</param>
        public override void SerializeProperties(XmlTextWriter xmlWriter)
        {
            xmlWriter.WriteElementString("to", this.to);
            // The address type is written as a name through HandleSubtype. It has to stay in step
            // with GetTypeFromName used when reading.
            xmlWriter.WriteElementString("addressType", HandleSubtype.GetNameFromType(this.addressType));
        }

        /// <summary>
        /// Parses the CreateInstantMessageSessionRequest object out of an XML string
        /// </summary>
        /// <param name="sXML">The XML string to parse</param>
        public override void DeserializeProperties(string sXML)
        {
            this.to = GetElement(sXML, "to");
            // The name is turned back into the enum by HandleSubtype, so any name it does not know
            // depends on that lookup.
            this.addressType = HandleSubtype.GetTypeFromName(GetElement(sXML, "addressType"));
        }

        #endregion
    }
}
