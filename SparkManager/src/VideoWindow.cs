using System;
using System.Xml;

namespace SparkManager
{
    /// <summary>
    /// XML serialized class to hold the video window specifications
    /// </summary>
    public class VideoWindow : XMLObject
    {

        #region Class Members

        /// <summary>
        /// The handle specification
        /// </summary>
        public string handle = "0";

        /// <summary>
        /// The zOrder specification
        /// </summary>
        public string zOrder = "0";

        /// <summary>
        /// The left position specification
        /// </summary>
        public string left = "0";

        /// <summary>
        /// The top position specification
        /// </summary>
        public string top = "0";

        /// <summary>
        /// The right position specification
        /// </summary>
        public string right = "1.0";

        /// <summary>
        /// The bottom position specification
        /// </summary>
        public string bottom = "1.0";

        #endregion

        #region Operator Overload

        /// <summary>
        /// Equals overload
        /// </summary>
        public static bool operator ==(VideoWindow lhs, VideoWindow rhs)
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
        public static bool operator !=(VideoWindow lhs, VideoWindow rhs)
        {
            // Defined through == so the two operators always agree, null operands included.
            return (!(lhs == rhs));
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Performs an equals operation on two VideoWindow objects
        /// </summary>
        /// <param name="obj">An VideoWindow object</param>
        /// <returns>true if both objects are the same</returns>
        public override bool Equals(Object obj)
        {
            // Null or any object that is not this type, or not derived from it, compares unequal.
            if (obj as VideoWindow == null) return (false);
            if (!base.Equals(obj)) return (false);
            VideoWindow temp = (VideoWindow)obj;

            // All six values are compared as text, so a right of "1.0" and a right of "1" make
            // different windows here.
            if (this.handle != temp.handle) return (false);
            if (this.zOrder != temp.zOrder) return (false);           
            if (this.left != temp.left) return (false);
            if (this.top != temp.top) return (false);
            if (this.right != temp.right) return (false);
            if (this.bottom != temp.bottom) return (false);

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
            // All six elements are always written, so unset fields go out as their "0" and "1.0"
            // defaults.
            xmlWriter.WriteElementString("handle", this.handle);
            xmlWriter.WriteElementString("zOrder", this.zOrder);
            xmlWriter.WriteElementString("left", this.left);
            xmlWriter.WriteElementString("top", this.top);
            xmlWriter.WriteElementString("right", this.right);
            xmlWriter.WriteElementString("bottom", this.bottom);
        }

        /// <summary>
        /// Parses the VideoWindow object out of an XML string
        /// </summary>
        /// <param name="sXML">The XML string to parse</param>
        public override void DeserializeProperties(string sXML)
        {
            // Each assignment is unconditional, so the constructor defaults are replaced by
            // whatever GetElement returns for every name.
            this.handle = base.GetElement(sXML, "handle");
            this.zOrder = base.GetElement(sXML, "zOrder");
            this.left = base.GetElement(sXML, "left");
            this.top = base.GetElement(sXML, "top");
            this.right = base.GetElement(sXML, "right");
            this.bottom = base.GetElement(sXML, "bottom");
        }

        #endregion
    }
}
