using System;
using System.Xml;



namespace SparkManager
{
/// <summary>
/// An event carrying the data of a single feature as a nested element.
/// </summary>
public class FeatureDataEvent : BaseMessage
{
public ASTFeature feature;

public static bool operator == (FeatureDataEvent lhs, FeatureDataEvent rhs)
{
 /* The test for null must use the base class Object, because
 the definition of operator == for FeatureDataEvent would cause an infinite loop.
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

public static bool operator != (FeatureDataEvent lhs, FeatureDataEvent rhs)
{
 return !(lhs == rhs);
}

public override bool Equals(object obj)
{
 /* If this and obj do not refer to the same type, then they are not equal. */
 
 // If parameter is null return false.
 if (obj as FeatureDataEvent == null) return false;
 
 // Return false if the fields from base class do not match.
 if (base.Equals (obj) == false) return false;

 // Save some typing.
 FeatureDataEvent other = (FeatureDataEvent) obj;
 
 // Uses the == that ASTFeature declares, or compares references if it declares none.
 if (feature != other.feature) return false;
  
 return true;
}

/// <summary>
/// Equals always requires the base fields to match, so hashing on the base alone keeps equal
/// messages on equal hashes.
/// </summary>
public override int GetHashCode() { return base.GetHashCode(); }

public override void SerializeProperties (XmlTextWriter xmlWriter)
{
 // A null feature writes no element.
 if (feature != null)
 {
 xmlWriter.WriteStartElement (null, "feature", null);
 feature.SerializeProperties (xmlWriter);
 xmlWriter.WriteEndElement();
 }
}

public override void DeserializeProperties (string sXML)
{
 
 string sVal;

 sVal = GetElement (sXML, "feature");
 // An empty or missing feature element leaves the current feature unchanged.
 if (sVal != "")
 {
 feature = new ASTFeature();
 feature.DeserializeProperties (sVal);
 }
}



}; // class FeatureDataEvent


}; // namespace SparkManager
