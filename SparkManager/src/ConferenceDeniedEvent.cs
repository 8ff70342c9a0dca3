using System;
using System.Xml;
using Galdevia.UCA.Logger;
using Microsoft.Practices.Unity;
using Microsoft.Practices.ServiceLocation;

namespace SparkManager
{
    /// <summary>
    /// Equality needs the BaseMessage comparison plus matching conferenceId and denialCode, and
    /// both ints travel as decimal text elements.
    /// </summary>
    public class ConferenceDeniedEvent : BaseMessage
    {
        public int conferenceId;
        public int denialCode;
        #region Compare Operators

        /// <summary>
        /// The object casts keep these null tests from re-entering this operator. Equals relies on
        /// that when it tests obj as ConferenceDeniedEvent against null.
        /// </summary>
        public static bool operator ==(ConferenceDeniedEvent lhs, ConferenceDeniedEvent rhs)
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

        public static bool operator !=(ConferenceDeniedEvent lhs, ConferenceDeniedEvent rhs)
        {
            return !(lhs == rhs);
        }

        public override bool Equals(object obj)
        {
            if (obj as ConferenceDeniedEvent == null) return false;
            // Inherited fields are checked before the two ints, so matching ids alone never make
            // two events equal.
            if (base.Equals(obj) == false) return false;

            ConferenceDeniedEvent compareTo = (ConferenceDeniedEvent)obj;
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

        /// <summary>
        /// These element names must match the ones DeserializeProperties reads, or the values do
        /// not survive a round trip.
        /// </summary>
        public override void SerializeProperties(XmlTextWriter xmlWriter)
        {
            xmlWriter.WriteElementString("conferenceId", System.Convert.ToString(conferenceId));
            xmlWriter.WriteElementString("denialCode", System.Convert.ToString(denialCode));
        }

        public override void DeserializeProperties(string sXML)
        {
            conferenceId = GetElementAsInt(sXML, "conferenceId");
            denialCode = GetElementAsInt(sXML, "denialCode");
        }
        #endregion    
    }
}
