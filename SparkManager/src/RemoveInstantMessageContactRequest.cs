using System;
using System.Xml;

namespace SparkManager
{
    /// <summary>
    /// Request class for the RemoveInstantMessageContact request
    /// </summary>
    public class RemoveInstantMessageContactRequest : BaseRequest
    {
        #region Class Members

        /// <summary>
        /// UserId of the contact to remove
        /// </summary>
        public string userId;

        #endregion

        #region Operator Overload

        /// <summary>
        /// Equals overload
        /// </summary>
        public static bool operator ==(RemoveInstantMessageContactRequest lhs, RemoveInstantMessageContactRequest rhs)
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
        public static bool operator !=(RemoveInstantMessageContactRequest lhs, RemoveInstantMessageContactRequest rhs)
        {
            // Defined through == so the two operators always agree, null operands included.
            return (!(lhs == rhs));
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Performs an equals operation on two RemoveInstantMessageContactRequest objects
        /// </summary>
        /// <param name="obj">An RemoveInstantMessageContactRequest object</param>
        /// <returns>true if both objects are the same</returns>
        public override bool Equals(Object obj)
        {
            // Null or any object that is not this type, or not derived from it, compares unequal.
            if (obj as RemoveInstantMessageContactRequest == null) return (false);
            if (!base.Equals(obj)) return (false);
            RemoveInstantMessageContactRequest temp = (RemoveInstantMessageContactRequest)obj;
            // userId is the only field this request adds to equality.
            if (this.userId != temp.userId) return (false);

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
            // The element name must match the one read back in DeserializeProperties.
            xmlWriter.WriteElementString("userId", this.userId);
        }

        /// <summary>
        /// Parses the RemoveInstantMessageContactRequest object out of an XML string
        /// </summary>
        /// <param name="sXML">The XML string to parse</param>
        public override void DeserializeProperties(string sXML)
        {
            // Assigned unconditionally from GetElement, replacing any earlier value.
            this.userId = GetElement(sXML, "userId");
        }

        #endregion
    }
}
