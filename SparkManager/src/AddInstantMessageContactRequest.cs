using System;
using System.Xml;

namespace SparkManager
{
    /// <summary>
    /// Request class for the AddInstantMessageContact request
    /// </summary>
    public class AddInstantMessageContactRequest : BaseRequest
    {
        #region Class Members

        /// <summary>
        /// User Identity of the new contact
        /// </summary>
        public string userId;

        /// <summary>
        /// User alias of the new contact
        /// </summary>
        public string userName;

        #endregion

        #region Operator Overload

        /// <summary>
        /// Equals overload
        /// </summary>
        public static bool operator ==(AddInstantMessageContactRequest lhs, AddInstantMessageContactRequest rhs)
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
        public static bool operator !=(AddInstantMessageContactRequest lhs, AddInstantMessageContactRequest rhs)
        {
            // Defined through == so the two operators always agree, null operands included.
            return (!(lhs == rhs));
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Performs an equals operation on two AddInstantMessageContactRequest objects
        /// </summary>
        /// <param name="obj">An AddInstantMessageContactRequest object</param>
        /// <returns>true if both objects are the same</returns>
        public override bool Equals(Object obj)
        {
            // Null or any object that is not this type, or not derived from it, compares unequal.
            if (obj as AddInstantMessageContactRequest == null) return (false);
            // The base comparison must hold before the contact fields are checked.
            if (!base.Equals(obj)) return (false);
            AddInstantMessageContactRequest temp = (AddInstantMessageContactRequest)obj;
            // Both userId and userName must match. The same identity with a different alias counts
            // as a different request.
            if (this.userId != temp.userId) return (false);
            if (this.userName != temp.userName) return (false);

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
            xmlWriter.WriteElementString("userId", this.userId);
            xmlWriter.WriteElementString("userName", this.userName);
        }

        /// <summary>
        /// Parses the AddInstantMessageContactRequest object out of an XML string
        /// </summary>
        /// <param name="sXML">The XML string to parse</param>
        public override void DeserializeProperties(string sXML)
        {
            // Both fields are assigned unconditionally from GetElement, replacing any earlier
            // values.
            this.userId = GetElement(sXML, "userId");
            this.userName = GetElement(sXML, "userName");
        }

        #endregion
    }
}
