using System;
using System.Xml;



namespace SparkManager
{
/// <summary>
/// A response carrying endpoint details as a nested data element.
/// </summary>
public class GetEndpointInfoResponse : BaseResponse
{
public EndpointInfo data;

public static bool operator == (GetEndpointInfoResponse lhs, GetEndpointInfoResponse rhs)
{
 /* The test for null must use the base class Object, because
 the definition of operator == for GetEndpointInfoResponse would cause an infinite loop.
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

public static bool operator != (GetEndpointInfoResponse lhs, GetEndpointInfoResponse rhs)
{
 return !(lhs == rhs);
}

public override bool Equals(object obj)
{
 /* If this and obj do not refer to the same type, then they are not equal. */
 
 // If parameter is null return false.
 if (obj as GetEndpointInfoResponse == null) return false;
 
 // Return false if the fields from base class do not match.
 if (base.Equals (obj) == false) return false;

 // Save some typing.
 GetEndpointInfoResponse other = (GetEndpointInfoResponse) obj;
 
 // Uses the == that EndpointInfo declares, or compares references if it declares none.
 if (data != other.data) return false;
  
 return true;
}

/// <summary>
/// Equals always requires the base fields to match, so hashing on the base alone keeps equal
/// messages on equal hashes.
/// </summary>
public override int GetHashCode() { return base.GetHashCode(); }

public override void SerializeProperties (XmlTextWriter xmlWriter)
{
 // Null data writes no element.
 if (data != null)
 {
 xmlWriter.WriteStartElement (null, "data", null);
 data.SerializeProperties (xmlWriter);
 xmlWriter.WriteEndElement();
 }
}

public override void DeserializeProperties (string sXML)
{
 
 string sVal;

 sVal = GetElement (sXML, "data");
 // An empty or missing data element leaves the current data unchanged rather than clearing it.
 if (sVal != "")
 {
 data = new EndpointInfo();
 data.DeserializeProperties (sVal);
 }
}



}; // class GetEndpointInfoResponse


}; // namespace SparkManager
