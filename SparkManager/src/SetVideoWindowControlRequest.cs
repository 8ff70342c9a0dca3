using System;
using System.Xml;

namespace SparkManager
{
    /// <summary>
    /// Request class for the SetVideoWindowControl request
    /// </summary>
    public class SetVideoWindowControlRequest : BaseRequest
    {

        #region Class Members

        /// <summary>
        /// The local video window specification
        /// </summary>
        public string localWindow = "0";

        /// <summary>
        /// The remote video window specification.
        /// </summary>
        public string remoteWindow = "0";

        /// <summary>
        /// The list of multi-party remote video window specification
        /// </summary>
        public string[] remoteWindowList;

        #endregion


        #region Operator Overload

        /// <summary>
        /// Equals overload
        /// </summary>
        public static bool operator ==(SetVideoWindowControlRequest lhs, SetVideoWindowControlRequest rhs)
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
        public static bool operator !=(SetVideoWindowControlRequest lhs, SetVideoWindowControlRequest rhs)
        {
            // Defined through == so the two operators always agree, null operands included.
            return (!(lhs == rhs));
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Performs an equals operation on two SetVideoWindowControlRequest objects
        /// </summary>
        /// <param name="obj">An SetVideoWindowControlRequest object</param>
        /// <returns>true if both objects are the same</returns>
        public override bool Equals(Object obj)
        {
            // Null or any object that is not this type, or not derived from it, compares unequal.
            if (obj as SetVideoWindowControlRequest == null) return (false);
            if (!base.Equals(obj)) return (false);
            SetVideoWindowControlRequest temp = (SetVideoWindowControlRequest)obj;
            // Window specifications are compared as text, so "0" and "00" count as different.
            if (this.localWindow != temp.localWindow) return (false);
            if (this.remoteWindow != temp.remoteWindow) return (false);
            // A null list never matches a present one, even when the present list is empty.
            if ((this.remoteWindowList == null && temp.remoteWindowList != null) ||
                (this.remoteWindowList != null && temp.remoteWindowList == null))
            {
                return (false);
            }
            else if ((this.remoteWindowList != null) && (temp.remoteWindowList != null))
            {
                // Entries must match one for one and in the same order.
                if (this.remoteWindowList.Length != temp.remoteWindowList.Length) return (false);
                for (int i = 0; i < this.remoteWindowList.Length; ++i)
                {
                    if (this.remoteWindowList[i] != temp.remoteWindowList[i]) return (false);
                }
            }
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
            // Both single windows are always written, so unset ones go out as their "0" defaults.
            xmlWriter.WriteElementString("localWindow", this.localWindow);
            xmlWriter.WriteElementString("remoteWindow", this.remoteWindow);
            if (this.remoteWindowList != null)
            {
                // Each entry becomes its own repeated remoteWindowList element. An empty array
                // writes nothing and so reads back as no list.
                foreach (string item in this.remoteWindowList)
                {
                    xmlWriter.WriteElementString("remoteWindowList", item);
                }
            }
        }

        /// <summary>
        /// Parses the SetVideoWindowControlRequest object out of an XML string
        /// </summary>
        /// <param name="sXML">The XML string to parse</param>
        public override void DeserializeProperties(string sXML)
        {
            int offset;
            string element;
            System.Collections.ArrayList list;

            // These assignments are unconditional, so the "0" defaults are replaced by whatever
            // GetElement returns.
            this.localWindow = base.GetElement(sXML, "localWindow");
            this.remoteWindow = base.GetElement(sXML, "remoteWindow");

            offset = 0;
            list = new System.Collections.ArrayList();
            list.Clear();
            // offset carries the search position between calls, so each call returns the next
            // remoteWindowList element. The scan stops at the first empty string returned.
            element = GetElement(sXML, "remoteWindowList", ref offset);
            while (element != "")
            {
                list.Add(element);
                element = GetElement(sXML, "remoteWindowList", ref offset);
            }
            // When no element is found, remoteWindowList keeps its previous value and is not
            // cleared.
            if (list.Count > 0)
            {
                this.remoteWindowList = new string[list.Count];
                for (int i = 0; i < list.Count; i++)
                {
                    this.remoteWindowList[i] = (string)list[i];
                }
            }
        }

        #endregion
    }
}
