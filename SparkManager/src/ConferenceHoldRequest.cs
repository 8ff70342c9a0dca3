using System;
using System.Xml;
using Galdevia.UCA.Logger;
using Microsoft.Practices.Unity;
using Microsoft.Practices.ServiceLocation;

namespace SparkManager
{
    /// <summary>
    /// Only conferenceId is added to the BaseRequest fields, for both comparison and XML exchange.
    /// </summary>
    public class ConferenceHoldRequest : BaseRequest
    {
        public int conferenceId;
        #region Compare Operators

        /// <summary>
        /// Null checks go through object so they do not recurse into this operator. Equals calls it
        /// with obj as ConferenceHoldRequest and null.
        /// </summary>
        public static bool operator ==(ConferenceHoldRequest lhs, ConferenceHoldRequest rhs)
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

        public static bool operator !=(ConferenceHoldRequest lhs, ConferenceHoldRequest rhs)
        {
            return !(lhs == rhs);
        }

        public override bool Equals(object obj)
        {
            if (obj as ConferenceHoldRequest == null) return false;
            // Base fields are compared first, so two requests with the same conferenceId can still
            // differ.
            if (base.Equals(obj) == false) return false;

            ConferenceHoldRequest compareTo = (ConferenceHoldRequest)obj;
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
        /// The element name written here is the one DeserializeProperties reads, and the two must
        /// stay identical.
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
