using System;
using System.Collections;
using System.Xml;

namespace SparkManager
{
    /// <summary>
    /// The request to redirect to another user.
    /// </summary>
    public class SMRedirectRequest : BaseRequest
    {
        /// <summary>
        /// The user id to redirect to.
        /// </summary>
        public string userId;

        /// <summary>
        /// The return code associated with the request.
        /// </summary>
        public int returnCode;

        /// <summary>
        /// The other contacts associated with the request.
        /// </summary>
        public string[] contacts;

        /// <summary>
        /// The registrar associated with the request.
        /// </summary>
        public string registrar;

        /// <summary>
        /// Equals operator.
        /// </summary>
        /// <param name="lhs">The object on the left-hand side of the operator.</param>
        /// <param name="rhs">The object on the right-hand side of the operator.</param>
        /// <returns>True if the objects are equal. False otherwise.</returns>
        public static bool operator ==(SMRedirectRequest lhs, SMRedirectRequest rhs)
        {

            // Reference checks via object avoid recursion into this operator; both null is equal,
            // one null is not.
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
        public static bool operator !=(SMRedirectRequest lhs, SMRedirectRequest rhs)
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
            // The overloaded == is true only when the cast yields null, so null or another type is
            // unequal.
            if ((obj as SMRedirectRequest) == (SMRedirectRequest)null)
                return (false);
            else
                if (!(base.Equals(obj)))
                    return (false);
                else
                {
                    SMRedirectRequest compareObj = (SMRedirectRequest)obj;
                    if (this.userId != compareObj.userId)
                        return (false);
                    else if (this.returnCode != compareObj.returnCode)
                        return (false);
                    else
                        if ((this.contacts == null && compareObj.contacts != null) || (this.contacts != null && compareObj.contacts == null))
                            return (false);
                        else
                        {
                            // Reached only when both arrays are null or both are set; a null array
                            // never equals an empty one.
                            if (this.contacts != null && compareObj.contacts != null)
                            {
                                if (this.contacts.Length != compareObj.contacts.Length)
                                    return (false);
                                // Contacts are compared pairwise in order by string value, so the
                                // same contacts reordered are unequal.
                                for (int i = 0; i < this.contacts.Length; i++)
                                {
                                    if (this.contacts[i] != compareObj.contacts[i])
                                        return (false);
                                }
                            }
                            // registrar is checked only after the contacts match.
                            if (this.registrar != compareObj.registrar)
                                return (false);
                            else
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
            return base.GetHashCode();
        }

        /// <summary>
        /// Serialize the properties.
        /// </summary>
        /// <param name="xmlWriter">The xml writer.</param>
        public override void SerializeProperties(XmlTextWriter xmlWriter)
        {
            xmlWriter.WriteElementString("userId", this.userId);
            xmlWriter.WriteElementString("returnCode", Convert.ToString(this.returnCode));
            // Each contact becomes its own contacts element with no enclosing list element; a null
            // array writes none.
            if (this.contacts != null)
            {
                foreach (string contact in this.contacts)
                    xmlWriter.WriteElementString("contacts", contact);
            }
            xmlWriter.WriteElementString("registrar", this.registrar);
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
            this.userId = this.GetElement(sXML, "userId");
            this.returnCode = this.GetElementAsInt(sXML, "returnCode");
            count = 0;
            list.Clear();
            // count is passed by reference as the search position and starts at 0; contacts
            // elements are searched across the whole message.
            element = this.GetElement(sXML, "contacts", ref count);
            // An empty result ends the scan, so a contact that reads as empty also ends it there.
            while (element != "")
            {
                string f = element;
                list.Add(f);
                element = this.GetElement(sXML, "contacts", ref count);
            }
            // When no contact is read, contacts keeps its prior value, so a fresh object stays
            // null.
            if (list.Count > 0)
            {
                this.contacts = new string[list.Count];
                for (int i = 0; i < list.Count; i++)
                {
                    this.contacts[i] = (string)list[i];
                }
            }
            // registrar is read by name, independent of where the contacts end.
            this.registrar = this.GetElement(sXML, "registrar");
        }
    }
}
