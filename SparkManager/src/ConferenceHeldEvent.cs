using System;
using System.Xml;
using Galdevia.UCA.Logger;
using Microsoft.Practices.Unity;
using Microsoft.Practices.ServiceLocation;

namespace SparkManager
{
    /// <summary>
    /// An event that adds conferenceId to BaseMessage. Equality and XML both cover the inherited
    /// fields and that one id.
    /// </summary>
    public class ConferenceHeldEvent : BaseMessage
    {
        public int conferenceId;
        #region Compare Operators

        /// <summary>
        /// The object casts let the obj as ConferenceHeldEvent == null test in Equals return
        /// without calling this operator again.
        /// </summary>
        public static bool operator ==(ConferenceHeldEvent lhs, ConferenceHeldEvent rhs)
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

        public static bool operator !=(ConferenceHeldEvent lhs, ConferenceHeldEvent rhs)
        {
            return !(lhs == rhs);
        }

        public override bool Equals(object obj)
        {
            if (obj as ConferenceHeldEvent == null) return false;
            // The inherited comparison must hold before conferenceId decides the result.
            if (base.Equals(obj) == false) return false;

            ConferenceHeldEvent compareTo = (ConferenceHeldEvent)obj;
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
        /// Written under the same name DeserializeProperties reads, so both must change together.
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
