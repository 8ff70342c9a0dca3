using System;
using System.Xml;
using Galdevia.UCA.Logger;
using Microsoft.Practices.Unity;
using Microsoft.Practices.ServiceLocation;

namespace SparkManager
{
    /// <summary>
    /// Compared and serialized by the BaseRequest fields plus a single conferenceId.
    /// </summary>
    public class ConferenceResumeRequest : BaseRequest
    {
        public int conferenceId;
        #region Compare Operators

        /// <summary>
        /// The null checks cast to object, so they never call this operator again. Equals depends
        /// on that for its obj as ConferenceResumeRequest == null test.
        /// </summary>
        public static bool operator ==(ConferenceResumeRequest lhs, ConferenceResumeRequest rhs)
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

        public static bool operator !=(ConferenceResumeRequest lhs, ConferenceResumeRequest rhs)
        {
            return !(lhs == rhs);
        }

        public override bool Equals(object obj)
        {
            if (obj as ConferenceResumeRequest == null) return false;
            // The base comparison comes first, so equal ids with different inherited fields still
            // compare unequal.
            if (base.Equals(obj) == false) return false;

            ConferenceResumeRequest compareTo = (ConferenceResumeRequest)obj;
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
        /// "conferenceId" must match the name DeserializeProperties reads, or the id is not
        /// restored.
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
