using System;
using System.Xml;
using Galdevia.UCA.Logger;
using Microsoft.Practices.Unity;
using Microsoft.Practices.ServiceLocation;

namespace SparkManager
{
    /// <summary>
    /// Origin and target are compared separately, so a transfer from 3 to 7 differs from one from 7
    /// to 3.
    /// </summary>
    public class TransferConferenceRequest : BaseRequest
    {
        public int originConferenceId;
        public int targetConferenceId;
        #region Compare Operators

        /// <summary>
        /// The object casts keep these checks from calling this operator again, which the obj as
        /// TransferConferenceRequest == null test in Equals needs.
        /// </summary>
        public static bool operator ==(TransferConferenceRequest lhs, TransferConferenceRequest rhs)
        {
            // if both objects are null, return true
            if ((lhs as Object) == null && (rhs as Object) == null)
            {
                return true;
            }
            // by using object as Type, if the object is null, it will automatically set it to null
            else if (((object)lhs == null) || ((object)rhs == null))
            {
                return false;
            }

            return lhs.Equals(rhs);
        }

        public static bool operator !=(TransferConferenceRequest lhs, TransferConferenceRequest rhs)
        {
            return !(lhs == rhs);
        }

        public override bool Equals(object obj)
        {
            if (obj as TransferConferenceRequest == null) return false;
            // Base fields are compared before the two ids.
            if (base.Equals(obj) == false) return false;

            TransferConferenceRequest compareTo = (TransferConferenceRequest)obj;
            if (originConferenceId != compareTo.originConferenceId) return false;
            if (targetConferenceId != compareTo.targetConferenceId) return false;
            return true; 
        }

        // override GetHashCode so that when you override == and !=, you don't get compiler warnings
        // warning CS0661: 'Conference' defines operator == or operator != but does not override Object.GetHashCode()

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        #endregion

    
        #region XML Methods

        /// <summary>
        /// The names must match DeserializeProperties exactly. Exchanging them on one side would
        /// swap origin and target after a round trip.
        /// </summary>
        public override void SerializeProperties(XmlTextWriter xmlWriter)
        {
            xmlWriter.WriteElementString("originConferenceId", System.Convert.ToString(originConferenceId));
            xmlWriter.WriteElementString("targetConferenceId", System.Convert.ToString(targetConferenceId));
        }

        public override void DeserializeProperties(string sXML)
        {
            originConferenceId = GetElementAsInt(sXML, "originConferenceId");
            targetConferenceId = GetElementAsInt(sXML, "targetConferenceId");
        }
        #endregion    
    }
}
