using System;
using System.Xml;
using Galdevia.UCA.Logger;
using Microsoft.Practices.Unity;
using Microsoft.Practices.ServiceLocation;

namespace SparkManager
{
    /// <summary>
    /// An event holding conferenceId beyond BaseMessage. Equality and XML cover only that id and
    /// the inherited fields.
    /// </summary>
    public class ConferenceResumedEvent : BaseMessage
    {
        public int conferenceId;
        #region Compare Operators

        /// <summary>
        /// The object casts stop the null tests from calling this operator, so the obj as
        /// ConferenceResumedEvent == null test in Equals completes.
        /// </summary>
        public static bool operator ==(ConferenceResumedEvent lhs, ConferenceResumedEvent rhs)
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

        public static bool operator !=(ConferenceResumedEvent lhs, ConferenceResumedEvent rhs)
        {
            return !(lhs == rhs);
        }

        public override bool Equals(object obj)
        {
            if (obj as ConferenceResumedEvent == null) return false;
            // The base comparison must hold before the id is checked.
            if (base.Equals(obj) == false) return false;

            ConferenceResumedEvent compareTo = (ConferenceResumedEvent)obj;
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
        /// Shares its element name with DeserializeProperties, so keep the two in step.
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
