/*
 * Event message with a single isUpdated flag. The flag takes part in equality after the base
 * check, and it is written with WriteBoolElement and read with GetElementAsBool under the same
 * name.
 */
using System;
using System.Xml;

namespace SparkManager
{
	public class PersonalizedLabelsUpdatedEvent : BaseMessage
	{
		/// <summary>
		/// Declared ahead of the operators; DeserializeProperties overwrites it on every call.
		/// </summary>
		public bool isUpdated;
   	/// <summary>
   	/// Object casts avoid recursion into this operator; two nulls are equal and one null is not.
   	/// </summary>
   	public static bool operator == (PersonalizedLabelsUpdatedEvent lhs,  PersonalizedLabelsUpdatedEvent rhs)
   	{
     	if ( ((object)lhs == null) && ((object)rhs == null)) 
     	{ 
       	return true; 
     	}
     	else if (((object)lhs == null) || ((object)rhs == null)) 
     	{ 
       	return false; 
     	}
     	return lhs.Equals(rhs);
   	}
    
   	public static bool operator != (PersonalizedLabelsUpdatedEvent lhs,  PersonalizedLabelsUpdatedEvent rhs)
   	{
     	return !(lhs == rhs);
   	}
     
   	public override bool Equals(System.Object obj)
   	{
     	if (!(obj is PersonalizedLabelsUpdatedEvent)) return false;
     	//Continue with comparision process
     	if (!base.Equals((Object) obj))  return false;  
            
     	PersonalizedLabelsUpdatedEvent rhs = (PersonalizedLabelsUpdatedEvent) obj;
		// Runs only when base.Equals has already matched, so it decides between events with equal
		// base data.
		if (this.isUpdated != rhs.isUpdated) return false;  

     	return true;
   	}
    
   	public override int GetHashCode() 
   	{
     	return base.GetHashCode();
   	}

	//De serialization and Serialization

		//for serialization ...
		public override void SerializeProperties (XmlTextWriter xmlWriter)
		{
			WriteBoolElement(xmlWriter, "isUpdated", isUpdated);
		}

		//for deserialization 
		public override void DeserializeProperties (string sXML)
		{
			isUpdated = GetElementAsBool(sXML, "isUpdated");
		}
	}
}
