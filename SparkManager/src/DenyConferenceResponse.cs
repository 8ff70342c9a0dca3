using System;
using System.Xml;
using Galdevia.UCA.Logger;
using Microsoft.Practices.Unity;
using Microsoft.Practices.ServiceLocation;

namespace SparkManager
{
    /// <summary>
    /// Beyond the BaseResponse fields, only conferenceId takes part in equality and in the XML.
    /// </summary>
    public class DenyConferenceResponse : BaseResponse
    {
        public int conferenceId;
        #region Compare Operators

        /// <summary>
        /// The object casts keep the null checks out of this operator, so the obj as
        /// DenyConferenceResponse == null test in Equals ends.
        /// </summary>
        public static bool operator ==(DenyConferenceResponse lhs, DenyConferenceResponse rhs)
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

        public static bool operator !=(DenyConferenceResponse lhs, DenyConferenceResponse rhs)
        {
            return !(lhs == rhs);
        }

        public override bool Equals(object obj)
        {
            if (obj as DenyConferenceResponse == null) return false;
            // Inherited response fields must compare equal before the id is looked at.
            if (base.Equals(obj) == false) return false;

            DenyConferenceResponse compareTo = (DenyConferenceResponse)obj;
            if (conferenceId != compareTo.conferenceId) return false;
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
        /// "conferenceId" is also the name DeserializeProperties looks up, so both sides must
        /// change together.
        /// </summary>
        public override void SerializeProperties(XmlTextWriter xmlWriter)
        {
            xmlWriter.WriteElementString("conferenceId", System.Convert.ToString(conferenceId));
        }

        public override void DeserializeProperties(string sXML)
        {
            conferenceId = GetElementAsInt(sXML, "conferenceId");
        }
        #endregion    
    }
}
