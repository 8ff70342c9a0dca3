using System;
using System.Xml;



namespace SparkManager
{
/// <summary>
/// A response to a feature invocation, carrying a single string field.
/// </summary>
public class FeatureInvocationResponse : BaseResponse
{
public string fnu;

public static bool operator == (FeatureInvocationResponse lhs, FeatureInvocationResponse rhs)
{
 /* The test for null must use the base class Object, because
 the definition of operator == for FeatureInvocationResponse would cause an infinite loop.
 The cast avoids a compiler warning. */
 
 if ((((object)lhs) == null) && (((object)rhs) == null))
 { // Both are null.
 return true;
 }
 else if (((object)lhs) == null || ((object)rhs) == null)
 {
 // Only one is null.
 return false;
 }
 else return lhs.Equals(rhs);
}

public static bool operator != (FeatureInvocationResponse lhs, FeatureInvocationResponse rhs)
{
 return !(lhs == rhs);
}

public override bool Equals(object obj)
{
 /* If this and obj do not refer to the same type, then they are not equal. */
 
 // If parameter is null return false.
 if (obj as FeatureInvocationResponse == null) return false;
 
 // Return false if the fields from base class do not match.
 if (base.Equals (obj) == false) return false;

 // Save some typing.
 FeatureInvocationResponse other = (FeatureInvocationResponse) obj;
 
 // String == compares contents, so two separate strings with the same text match. Null matches
 // only null.
 if (fnu != other.fnu) return false;
  
 return true;
}

public override int GetHashCode() { return base.GetHashCode(); }

public override void SerializeProperties (XmlTextWriter xmlWriter)
{
 // Always written, even when fnu is null.
 xmlWriter.WriteElementString ("fnu", fnu);
}

public override void DeserializeProperties (string sXML)
{
 
 // Replaces fnu on every read, whatever was held before.
 fnu = GetElement (sXML, "fnu");
}



}; // class FeatureInvocationResponse


}; // namespace SparkManager
