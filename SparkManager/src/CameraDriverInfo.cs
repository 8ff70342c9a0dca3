using System;
using System.Xml;

namespace SparkManager
{
    /// <summary>
    /// XML serialized class holding the properties of a camera driver
    /// </summary>
    public class CameraDriverInfo : XMLObject
    {

        #region Class Members

        /// <summary>
        /// The full device name, used as the unique identifier
        /// </summary>
        public string uniqueName;

        /// <summary>
        /// The Generic driver flag, true if it is a Generic driver
        /// </summary>
        public bool isGenericDriver = false;

        #endregion

        #region Operator Overload

        /// <summary>
        /// Equals overload
        /// </summary>
        public static bool operator ==(CameraDriverInfo lhs, CameraDriverInfo rhs)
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
        public static bool operator !=(CameraDriverInfo lhs, CameraDriverInfo rhs)
        {
            // Defined through == so the two operators always agree, null operands included.
            return (!(lhs == rhs));
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Performs an equals operation on two CameraDriverInfo objects
        /// </summary>
        /// <param name="obj">An CameraDriverInfo object</param>
        /// <returns>true if both objects are the same</returns>
        public override bool Equals(Object obj)
        {
            // Null or any object that is not this type, or not derived from it, compares unequal.
            if (obj as CameraDriverInfo == null) return (false);
            if (!base.Equals(obj)) return (false);
            CameraDriverInfo temp = (CameraDriverInfo)obj;

            // uniqueName serves as the identifier, but equality also requires the same
            // isGenericDriver flag.
            if (this.uniqueName != temp.uniqueName) return (false);
            if (this.isGenericDriver != temp.isGenericDriver) return (false);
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
            xmlWriter.WriteElementString("uniqueName", this.uniqueName);
            // Written with the base bool helper, and read back with GetElementAsBool so both sides
            // agree on the text form.
            this.WriteBoolElement(xmlWriter, "isGenericDriver", this.isGenericDriver);
        }

        /// <summary>
        /// Parses the CameraDriverInfo object out of an XML string
        /// </summary>
        /// <param name="sXML">The XML string to parse</param>
        public override void DeserializeProperties(string sXML)
        {
            // Both fields are assigned unconditionally, so isGenericDriver takes whatever the bool
            // reader returns and loses its false default.
            this.uniqueName = base.GetElement(sXML, "uniqueName");
            this.isGenericDriver = base.GetElementAsBool(sXML, "isGenericDriver");
        }

        #endregion 
    }
}
