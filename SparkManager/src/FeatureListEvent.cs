using System;
using System.Xml;



namespace SparkManager
{
/// <summary>
/// An event carrying a feature list together with server and session state. It compares field by
/// field and round-trips through XML.
/// </summary>
public class FeatureListEvent : BaseMessage
{
public ASTFeatureList list;
public bool serverDown;
public int audixSessionId; 

public static bool operator == (FeatureListEvent lhs, FeatureListEvent rhs)
{
 /* The test for null must use the base class Object, because
 the definition of operator == for FeatureListEvent would cause an infinite loop.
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

public static bool operator != (FeatureListEvent lhs, FeatureListEvent rhs)
{
 return !(lhs == rhs);
}

public override bool Equals(object obj)
{
 /* If this and obj do not refer to the same type, then they are not equal. */
 
 // If parameter is null return false.
 if (obj as FeatureListEvent == null) return false;
 
 // Return false if the fields from base class do not match.
 if (base.Equals (obj) == false) return false;

 // Save some typing.
 FeatureListEvent other = (FeatureListEvent) obj;
 
 // Uses the == that ASTFeatureList declares, or compares references if it declares none.
 if (list != other.list) return false;
 if (serverDown != other.serverDown) return false;
 if (audixSessionId != other.audixSessionId) return false;
  
 return true;
}

/// <summary>
/// Equals always requires the base fields to match, so hashing on the base alone keeps equal
/// messages on equal hashes.
/// </summary>
public override int GetHashCode() { return base.GetHashCode(); }

public override void SerializeProperties (XmlTextWriter xmlWriter)
{
 // A null list writes no element at all.
 if (list != null)
 {
 xmlWriter.WriteStartElement (null, "list", null);
 list.SerializeProperties (xmlWriter);
 xmlWriter.WriteEndElement();
 }

 WriteBoolElement (xmlWriter, "serverDown", serverDown);
 xmlWriter.WriteElementString ("audixSessionId", Convert.ToString(audixSessionId));
}

public override void DeserializeProperties (string sXML)
{
 
 string sVal;

 sVal = GetElement (sXML, "list");
 // An empty or missing list element leaves any list already held untouched rather than clearing
 // it.
 if (sVal != "")
 {
 list = new ASTFeatureList();
 list.DeserializeProperties (sVal);
 }
 serverDown = GetElementAsBool (sXML, "serverDown");
 audixSessionId = GetElementAsInt (sXML, "audixSessionId");
}



}; // class FeatureListEvent


}; // namespace SparkManager
