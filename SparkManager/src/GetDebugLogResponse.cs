using System;
using System.Xml;



namespace SparkManager
{
/// <summary>
/// A response holding a count and a block of debug log text.
/// </summary>
public class GetDebugLogResponse : BaseResponse
{
public int count;
public string data;

public static bool operator == (GetDebugLogResponse lhs, GetDebugLogResponse rhs)
{
 /* The test for null must use the base class Object, because
 the definition of operator == for GetDebugLogResponse would cause an infinite loop.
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

public static bool operator != (GetDebugLogResponse lhs, GetDebugLogResponse rhs)
{
 return !(lhs == rhs);
}

public override bool Equals(object obj)
{
 /* If this and obj do not refer to the same type, then they are not equal. */
 
 // If parameter is null return false.
 if (obj as GetDebugLogResponse == null) return false;
 
 // Return false if the fields from base class do not match.
 if (base.Equals (obj) == false) return false;

 // Save some typing.
 GetDebugLogResponse other = (GetDebugLogResponse) obj;
 
 if (count != other.count) return false;
 if (data != other.data) return false;
  
 return true;
}

public override int GetHashCode() { return base.GetHashCode(); }

public override void SerializeProperties (XmlTextWriter xmlWriter)
{
 // count is always written as decimal text, while data is written only when it is not null.
 xmlWriter.WriteElementString ("count", Convert.ToString(count));
 if (data != null)
 {
 xmlWriter.WriteElementString ("data", data);
 }
}

public override void DeserializeProperties (string sXML)
{
 
 count = GetElementAsInt (sXML, "count");
 // Both fields are overwritten on every read, so earlier text is never kept.
 data = GetElement (sXML, "data");
}



}; // class GetDebugLogResponse


}; // namespace SparkManager
