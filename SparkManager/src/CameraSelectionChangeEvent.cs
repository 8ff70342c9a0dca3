using System;
using System.Xml;

namespace SparkManager
{
    /// <summary>
    /// Event class object for the CameraSelectionChange event
    /// </summary>
    public class CameraSelectionChangeEvent : BaseMessage
    {

        #region Class Members

        /// <summary>
        /// Whether the selected camera should be acquired
        /// </summary>
        public bool acquireCameraMode;

        /// <summary>
        /// The selected camera device name
        /// </summary>
        public string selectedCamera;

        /// <summary>
        /// The details of the camera selected
        /// </summary>
        public CameraDriverInfo cameraDriverInfo = null;

        #endregion

        #region Operator Overload

        /// <summary>
        /// Equals overload
        /// </summary>
        public static bool operator ==(CameraSelectionChangeEvent lhs, CameraSelectionChangeEvent rhs)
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
        public static bool operator !=(CameraSelectionChangeEvent lhs, CameraSelectionChangeEvent rhs)
        {
            // Defined through == so the two operators always agree, null operands included.
            return (!(lhs == rhs));
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Performs an equals operation on two CameraSelectionChangeEvent objects
        /// </summary>
        /// <param name="obj">An CameraSelectionChangeEvent object</param>
        /// <returns>true if both objects are the same</returns>
        public override bool Equals(Object obj)
        {
            // Null or any object that is not this type, or not derived from it, compares unequal.
            if (obj as CameraSelectionChangeEvent == null) return (false);
            if (!base.Equals(obj)) return (false);
            CameraSelectionChangeEvent temp = (CameraSelectionChangeEvent)obj;
            if (this.acquireCameraMode != temp.acquireCameraMode) return (false);
            if (this.selectedCamera != temp.selectedCamera) return (false);
            // This uses CameraDriverInfo's overloaded !=, so two separate driver objects with
            // equal fields count as equal. Two nulls also match.
            if (this.cameraDriverInfo != temp.cameraDriverInfo) return (false);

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
            base.WriteBoolElement(xmlWriter, "acquireCameraMode", this.acquireCameraMode);
            xmlWriter.WriteElementString("selectedCamera", this.selectedCamera);
            // The nested element is left out entirely when there is no driver info.
            if (this.cameraDriverInfo != null)
            {
                // The driver fields are written inside a cameraDriverInfo wrapper, and that
                // wrapper's content is read back below as one string.
                xmlWriter.WriteStartElement(null, "cameraDriverInfo", null);
                cameraDriverInfo.SerializeProperties(xmlWriter);
                xmlWriter.WriteEndElement();
            }
        }

        /// <summary>
        /// Parses the CameraSelectionChangeEvent object out of an XML string
        /// </summary>
        /// <param name="sXML">The XML string to parse</param>
        public override void DeserializeProperties(string sXML)
        {
            this.acquireCameraMode = base.GetElementAsBool(sXML, "acquireCameraMode");
            this.selectedCamera = base.GetElement(sXML,"selectedCamera");
            string subelement = base.GetElement(sXML, "cameraDriverInfo");
            // An absent or empty element leaves cameraDriverInfo unchanged rather than setting it
            // to null.
            if (subelement != "")
            {
                this.cameraDriverInfo = new CameraDriverInfo();
                this.cameraDriverInfo.DeserializeProperties(subelement);
            }
        }

        #endregion
    }
}
