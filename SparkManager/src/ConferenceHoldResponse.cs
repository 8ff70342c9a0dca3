using System;
using System.Xml;
using Galdevia.UCA.Logger;
using Microsoft.Practices.Unity;
using Microsoft.Practices.ServiceLocation;

namespace SparkManager
{
    /// <summary>
    /// A response that adds conferenceId to the BaseResponse fields and compares and serializes
    /// only that extra field.
    /// </summary>
    public class ConferenceHoldResponse : BaseResponse
    {
        public int conferenceId;
        #region Compare Operators

        /// <summary>
        /// Casting to object avoids re-entering this operator, which Equals uses when it compares
        /// obj as ConferenceHoldResponse with null.
        /// </summary>
        public static bool operator ==(ConferenceHoldResponse lhs, ConferenceHoldResponse rhs)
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

        public static bool operator !=(ConferenceHoldResponse lhs, ConferenceHoldResponse rhs)
        {
            return !(lhs == rhs);
        }

        public override bool Equals(object obj)
        {
            if (obj as ConferenceHoldResponse == null) return false;
            // Matching ids are not enough on their own, because inherited fields must match first.
            if (base.Equals(obj) == false) return false;

            ConferenceHoldResponse compareTo = (ConferenceHoldResponse)obj;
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
        /// The element name is shared with DeserializeProperties, so renaming one side breaks the
        /// round trip.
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
