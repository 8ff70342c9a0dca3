using System;
using System.Xml;

namespace SparkManager
{
    /// <summary>
    /// Request class for the SetCameraAcquireMode request
    /// </summary>
    public class SetCameraAcquireModeRequest : BaseRequest
    {

        #region Class Members

        /// <summary>
        /// Set whether the selected camera should be acquired for this window
        /// </summary>
        public bool acquireCamera; 

        #endregion

        #region Operator Overload

        /// <summary>
        /// Equals overload
        /// </summary>
        public static bool operator ==(SetCameraAcquireModeRequest lhs, SetCameraAcquireModeRequest rhs)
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
        public static bool operator !=(SetCameraAcquireModeRequest lhs, SetCameraAcquireModeRequest rhs)
        {
            // Defined through == so the two operators always agree, null operands included.
            return (!(lhs == rhs));
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Performs an equals operation on two SetCameraAcquireModeRequest objects
        /// </summary>
        /// <param name="obj">An SetCameraAcquireModeRequest object</param>
        /// <returns>true if both objects are the same</returns>
        public override bool Equals(Object obj)
        {
            // Null or any object that is not this type, or not derived from it, compares unequal.
            if (obj as SetCameraAcquireModeRequest == null) return (false);
            // The base comparison must hold as well as the flag below.
            if (!base.Equals(obj)) return (false);
            SetCameraAcquireModeRequest temp = (SetCameraAcquireModeRequest)obj;
            // The flag is the only field this request adds to equality.
            if (this.acquireCamera != temp.acquireCamera) return (false);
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
            // Written with the base bool helper. It has to be read back with the matching
            // GetElementAsBool so both sides agree on the text form.
            base.WriteBoolElement(xmlWriter, "acquireCamera", this.acquireCamera);
        }

        /// <summary>
        /// Parses the SetCameraAcquireModeRequest object out of an XML string
        /// </summary>
        /// <param name="sXML">The XML string to parse</param>
        public override void DeserializeProperties(string sXML)
        {
            this.acquireCamera = GetElementAsBool(sXML, "acquireCamera");
        }

        #endregion
    }
}
