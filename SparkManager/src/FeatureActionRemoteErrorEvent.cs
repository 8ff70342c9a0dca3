using System;
using System.Xml;



namespace SparkManager
{
/// <summary>
/// An event reporting a failed feature action, with a numeric status and a reason text.
/// </summary>
public class FeatureActionRemoteErrorEvent : BaseMessage
{
public ASTFeature feature;
public int statusCode;
public string reason; 

public static bool operator == (FeatureActionRemoteErrorEvent lhs, FeatureActionRemoteErrorEvent rhs)
{
 /* The test for null must use the base class Object, because
 the definition of operator == for FeatureActionRemoteErrorEvent would cause an infinite loop.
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

public static bool operator != (FeatureActionRemoteErrorEvent lhs, FeatureActionRemoteErrorEvent rhs)
{
 return !(lhs == rhs);
}

public override bool Equals(object obj)
{
 /* If this and obj do not refer to the same type, then they are not equal. */
 
 // If parameter is null return false.
 if (obj as FeatureActionRemoteErrorEvent == null) return false;
 
 // Return false if the fields from base class do not match.
 if (base.Equals (obj) == false) return false;

 // Save some typing.
 FeatureActionRemoteErrorEvent other = (FeatureActionRemoteErrorEvent) obj;
 
 // Uses the == that ASTFeature declares, or compares references if it declares none.
 if (feature != other.feature) return false;
 if (statusCode != other.statusCode) return false;
 if (reason != other.reason) return false;
  
 return true;
}

public override int GetHashCode() { return base.GetHashCode(); }

public override void SerializeProperties (XmlTextWriter xmlWriter)
{
 if (feature != null)
 {
 xmlWriter.WriteStartElement (null, "feature", null);
 feature.SerializeProperties (xmlWriter);
 xmlWriter.WriteEndElement();
 }

 // The status goes out as decimal text and is read back through GetElementAsInt. Reason is written
 // even when null.
 xmlWriter.WriteElementString ("statusCode", Convert.ToString(statusCode));
 xmlWriter.WriteElementString ("reason", reason);
}

public override void DeserializeProperties (string sXML)
{
 
 string sVal;

 sVal = GetElement (sXML, "feature");
 // An empty or missing feature element leaves the current feature unchanged, while statusCode and
 // reason are always overwritten.
 if (sVal != "")
 {
 feature = new ASTFeature();
 feature.DeserializeProperties (sVal);
 }
 statusCode = GetElementAsInt (sXML, "statusCode");
 reason = GetElement (sXML, "reason");
}



}; // class FeatureActionRemoteErrorEvent


}; // namespace SparkManager
