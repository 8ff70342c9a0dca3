using System;
using System.Xml;
using Galdevia.UCA.Logger;
using Microsoft.Practices.Unity;
using Microsoft.Practices.ServiceLocation;

namespace SparkManager
{
    /// <summary>
    /// Echoes the two ids. Each is compared by its own name, so reversed ids make the responses
    /// unequal.
    /// </summary>
    public class TransferConferenceResponse : BaseResponse
    {
        public int originConferenceId;
        public int targetConferenceId;
        #region Compare Operators

        /// <summary>
        /// Going through object avoids recursing into this operator, which Equals reaches via obj
        /// as TransferConferenceResponse == null.
        /// </summary>
        public static bool operator ==(TransferConferenceResponse lhs, TransferConferenceResponse rhs)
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

        public static bool operator !=(TransferConferenceResponse lhs, TransferConferenceResponse rhs)
        {
            return !(lhs == rhs);
        }

        public override bool Equals(object obj)
        {
            if (obj as TransferConferenceResponse == null) return false;
            // Inherited response fields must match before origin and target are checked.
            if (base.Equals(obj) == false) return false;

            TransferConferenceResponse compareTo = (TransferConferenceResponse)obj;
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
        /// These element names are the ones DeserializeProperties reads, so keep both sides in step
        /// or the ids swap or go missing.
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
