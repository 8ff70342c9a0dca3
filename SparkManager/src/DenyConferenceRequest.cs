using System;
using System.Xml;
using Galdevia.UCA.Logger;
using Microsoft.Practices.Unity;
using Microsoft.Practices.ServiceLocation;

namespace SparkManager
{
    /// <summary>
    /// Same fields and element names as ConferenceDeniedEvent. Equality needs the BaseRequest
    /// comparison plus both ints to match.
    /// </summary>
    public class DenyConferenceRequest : BaseRequest
    {
        public int conferenceId;
        public int denialCode;
        #region Compare Operators

        /// <summary>
        /// Casting to object stops these checks from calling this operator again, which lets the
        /// obj as DenyConferenceRequest == null test in Equals finish.
        /// </summary>
        public static bool operator ==(DenyConferenceRequest lhs, DenyConferenceRequest rhs)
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

        public static bool operator !=(DenyConferenceRequest lhs, DenyConferenceRequest rhs)
        {
            return !(lhs == rhs);
        }

        public override bool Equals(object obj)
        {
            if (obj as DenyConferenceRequest == null) return false;
            // The base check runs first, so requests that differ only in inherited fields are
            // unequal even with identical conferenceId and denialCode.
            if (base.Equals(obj) == false) return false;

            DenyConferenceRequest compareTo = (DenyConferenceRequest)obj;
            if (conferenceId != compareTo.conferenceId) return false;
            if (denialCode != compareTo.denialCode) return false;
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

        public override void SerializeProperties(XmlTextWriter xmlWriter)
        {
            xmlWriter.WriteElementString("conferenceId", System.Convert.ToString(conferenceId));
            xmlWriter.WriteElementString("denialCode", System.Convert.ToString(denialCode));
        }

        /// <summary>
        /// Reads the same two element names SerializeProperties writes, so rename both sides
        /// together.
        /// </summary>
        public override void DeserializeProperties(string sXML)
        {
            conferenceId = GetElementAsInt(sXML, "conferenceId");
            denialCode = GetElementAsInt(sXML, "denialCode");
        }
        #endregion    
    }
}
