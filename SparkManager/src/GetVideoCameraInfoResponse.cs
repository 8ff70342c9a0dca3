using System;
using System.Xml;

namespace SparkManager
{
    /// <summary>
    /// Response class for the GetVideoCameraInfo request
    /// </summary>
    public class GetVideoCameraInfoResponse : BaseResponse
    {

        #region Class Members

        /// <summary>
        /// The selected camera device name
        /// </summary>
        public string selectedCamera;

        /// <summary>
        /// The list of camera device names
        /// </summary>
        public string[] cameraList;

        #endregion

        #region Operator Overload

        /// <summary>
        /// Equals overload
        /// </summary>
        public static bool operator ==(GetVideoCameraInfoResponse lhs, GetVideoCameraInfoResponse rhs)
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
        public static bool operator !=(GetVideoCameraInfoResponse lhs, GetVideoCameraInfoResponse rhs)
        {
            // Defined through == so the two operators always agree, null operands included.
            return (!(lhs == rhs));
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Performs an equals operation on two GetVideoCameraInfoResponse objects
        /// </summary>
        /// <param name="obj">An GetVideoCameraInfoResponse object</param>
        /// <returns>true if both objects are the same</returns>
        public override bool Equals(Object obj)
        {
            // The as-cast result goes through the overloaded ==, which handles a null right side,
            // so null or any unrelated type gives false here.
            if (obj as GetVideoCameraInfoResponse == null) return (false);
            // The base comparison must hold before the camera fields are checked.
            if (!base.Equals(obj)) return (false);

            // This cast cannot fail, since the as-check above already passed.
            GetVideoCameraInfoResponse temp = (GetVideoCameraInfoResponse)obj;
            if (this.selectedCamera != temp.selectedCamera) return (false);
            // A null list never matches a present one, even when the present list is empty.
            if ((this.cameraList == null && temp.cameraList != null) ||
                (this.cameraList != null && temp.cameraList == null))
            {
                return (false);
            }
            else if ((this.cameraList != null) && (temp.cameraList != null))
            {
                // Lists match only with the same names in the same order, so ["A","B"] and
                // ["B","A"] differ.
                if (this.cameraList.Length != temp.cameraList.Length) return (false);
                for (int i = 0; i < this.cameraList.Length; ++i)
                {
                    if (this.cameraList[i] != temp.cameraList[i]) return (false);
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
        /// Override of the virtual serialize call so we can serialize object properties, one property per line
        /// </summary>
        /// <param name="xmlWriter">The XML writer</param>
        public override void SerializeProperties(XmlTextWriter xmlWriter)
        {
            xmlWriter.WriteElementString("selectedCamera", this.selectedCamera);
            if (this.cameraList != null)
            {
                // Each name becomes its own repeated cameraList element. An empty array writes
                // nothing and so reads back as no list at all.
                foreach (string item in this.cameraList)
                {
                    xmlWriter.WriteElementString("cameraList", item);
                }
            }
        }

        /// <summary>
        /// Parses the GetVideoCameraInfoResponse object out of an XML string
        /// </summary>
        /// <param name="sXML">The XML string to parse</param>
        public override void DeserializeProperties(string sXML)
        {
            int offset;
            string element;
            System.Collections.ArrayList list;

            this.selectedCamera = base.GetElement(sXML, "selectedCamera");

            offset = 0;
            list = new System.Collections.ArrayList();
            list.Clear();
            // offset carries the search position between calls, so each call returns the next
            // cameraList element. The scan stops at the first empty string returned.
            element = GetElement(sXML, "cameraList", ref offset);
            while (element != "")
            {
                list.Add(element);
                element = GetElement(sXML, "cameraList", ref offset);
            }
            // When no element is found, cameraList keeps its previous value and is not cleared.
            if (list.Count > 0)
            {
                this.cameraList = new string[list.Count];
                for (int i = 0; i < list.Count; i++)
                {
                    this.cameraList[i] = (string)list[i];
                }
            }
        }
        #endregion
    }
}
