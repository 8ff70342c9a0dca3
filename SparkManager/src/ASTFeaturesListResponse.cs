using System;
using System.Xml;



namespace SparkManager
{
/// <summary>
/// A response carrying a feature list. It compares field by field and reads and writes the list as
/// a nested element.
/// </summary>
public class ASTFeaturesListResponse : BaseResponse
{
public ASTFeatureList list;

public static bool operator == (ASTFeaturesListResponse lhs, ASTFeaturesListResponse rhs)
{
 /* The test for null must use the base class Object, because
 the definition of operator == for ASTFeaturesListResponse would cause an infinite loop.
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

public static bool operator != (ASTFeaturesListResponse lhs, ASTFeaturesListResponse rhs)
{
 return !(lhs == rhs);
}

public override bool Equals(object obj)
{
 /* If this and obj do not refer to the same type, then they are not equal. */
 
 // If parameter is null return false.
 if (obj as ASTFeaturesListResponse == null) return false;
 
 // Return false if the fields from base class do not match.
 if (base.Equals (obj) == false) return false;

 // Save some typing.
 ASTFeaturesListResponse other = (ASTFeaturesListResponse) obj;
 
 // Uses the == that ASTFeatureList declares, or compares references if it declares none.
 if (list != other.list) return false;
  
 return true;
}

public override int GetHashCode() { return base.GetHashCode(); }

public override void SerializeProperties (XmlTextWriter xmlWriter)
{
 // A null list writes no element, so a reader finds it absent.
 if (list != null)
 {
 xmlWriter.WriteStartElement (null, "list", null);
 list.SerializeProperties (xmlWriter);
 xmlWriter.WriteEndElement();
 }
}

public override void DeserializeProperties (string sXML)
{
 
 string sVal;

 sVal = GetElement (sXML, "list");
 // An empty or missing list element leaves the current list as it was rather than setting it to
 // null.
 if (sVal != "")
 {
 list = new ASTFeatureList();
 list.DeserializeProperties (sVal);
 }
}



}; // class ASTFeaturesListResponse


}; // namespace SparkManager
