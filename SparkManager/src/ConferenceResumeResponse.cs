using System;
using System.Xml;
using Galdevia.UCA.Logger;
using Microsoft.Practices.Unity;
using Microsoft.Practices.ServiceLocation;

namespace SparkManager
{
    /// <summary>
    /// A response that carries only conferenceId on top of BaseResponse, for both equality and XML.
    /// </summary>
    public class ConferenceResumeResponse : BaseResponse
    {
        public int conferenceId;
        #region Compare Operators

        /// <summary>
        /// Going through object keeps these checks from recursing, which Equals relies on with obj
        /// as ConferenceResumeResponse == null.
        /// </summary>
        public static bool operator ==(ConferenceResumeResponse lhs, ConferenceResumeResponse rhs)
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

        public static bool operator !=(ConferenceResumeResponse lhs, ConferenceResumeResponse rhs)
        {
            return !(lhs == rhs);
        }

        public override bool Equals(object obj)
        {
            if (obj as ConferenceResumeResponse == null) return false;
            // Inherited response fields decide first, and conferenceId is compared only when they
            // agree.
            if (base.Equals(obj) == false) return false;

            ConferenceResumeResponse compareTo = (ConferenceResumeResponse)obj;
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
        /// The element name here and in DeserializeProperties must stay the same for the id to
        /// round-trip.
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
