using System;
using System.Xml;



namespace SparkManager
{
/// <summary>
/// A request to apply an action to a feature, with a selection string.
/// </summary>
public class FeatureActionRequest : BaseRequest
{
public ASTFeature feature;
public FeatureAction.TYPE action;
public string selection;

public static bool operator == (FeatureActionRequest lhs, FeatureActionRequest rhs)
{
 /* The test for null must use the base class Object, because
 the definition of operator == for FeatureActionRequest would cause an infinite loop.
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

public static bool operator != (FeatureActionRequest lhs, FeatureActionRequest rhs)
{
 return !(lhs == rhs);
}

public override bool Equals(object obj)
{
 /* If this and obj do not refer to the same type, then they are not equal. */
 
 // If parameter is null return false.
 if (obj as FeatureActionRequest == null) return false;
 
 // Return false if the fields from base class do not match.
 if (base.Equals (obj) == false) return false;

 // Save some typing.
 FeatureActionRequest other = (FeatureActionRequest) obj;
 
 // Uses the == that ASTFeature declares, or compares references if it declares none.
 if (feature != other.feature) return false;
 if (action != other.action) return false;
 if (selection != other.selection) return false;
  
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

 // The action travels by name, so FeatureAction.GetNameFromType and GetTypeFromName must stay
 // inverse to each other for the value to round-trip.
 xmlWriter.WriteElementString ("action", FeatureAction.GetNameFromType (action));
 // Written even when selection is null, unlike the feature.
 xmlWriter.WriteElementString ("selection", selection);
}

public override void DeserializeProperties (string sXML)
{
 
 string sVal;

 sVal = GetElement (sXML, "feature");
 // An empty or missing feature element leaves the current feature unchanged, while action and
 // selection are always overwritten.
 if (sVal != "")
 {
 feature = new ASTFeature();
 feature.DeserializeProperties (sVal);
 }
 action = FeatureAction.GetTypeFromName ( GetElement (sXML, "action"));
 selection = GetElement (sXML, "selection");
}



}; // class FeatureActionRequest


}; // namespace SparkManager
