using System;
using System.Xml;
using Galdevia.UCA.Logger;
using Microsoft.Practices.Unity;
using Microsoft.Practices.ServiceLocation;

namespace SparkManager
{
    /// <summary>
    /// Both ids are compared by name, so a request from 3 to 7 is not equal to one from 7 to 3.
    /// </summary>
    public class MergeConferenceRequest : BaseRequest
    {
        public int originConferenceId;
        public int targetConferenceId;
        #region Compare Operators

        /// <summary>
        /// Null checks cast to object to avoid recursion. Equals calls this operator through obj as
        /// MergeConferenceRequest == null.
        /// </summary>
        public static bool operator ==(MergeConferenceRequest lhs, MergeConferenceRequest rhs)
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

        public static bool operator !=(MergeConferenceRequest lhs, MergeConferenceRequest rhs)
        {
            return !(lhs == rhs);
        }

        public override bool Equals(object obj)
        {
            if (obj as MergeConferenceRequest == null) return false;
            // Inherited fields must match before the two ids are compared.
            if (base.Equals(obj) == false) return false;

            MergeConferenceRequest compareTo = (MergeConferenceRequest)obj;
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
        /// Element names must match those read in DeserializeProperties. Swapping them would
        /// exchange origin and target on read.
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
