using System;
using System.Xml;



namespace SparkManager
{
/// <summary>
/// A request to show one helper application, named by app.
/// </summary>
public class ShowHelperAppRequest : BaseRequest
{
public string app;

public static bool operator == (ShowHelperAppRequest lhs, ShowHelperAppRequest rhs)
{
 /* The test for null must use the base class Object, because
 the definition of operator == for ShowHelperAppRequest would cause an infinite loop.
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

public static bool operator != (ShowHelperAppRequest lhs, ShowHelperAppRequest rhs)
{
 return !(lhs == rhs);
}

public override bool Equals(object obj)
{
 /* If this and obj do not refer to the same type, then they are not equal. */
 
 // If parameter is null return false.
 if (obj as ShowHelperAppRequest == null) return false;
 
 // Return false if the fields from base class do not match.
 if (base.Equals (obj) == false) return false;

 // Save some typing.
 ShowHelperAppRequest other = (ShowHelperAppRequest) obj;
 
 // String == compares contents. Null matches only null.
 if (app != other.app) return false;
  
 return true;
}

public override int GetHashCode() { return base.GetHashCode(); }

public override void SerializeProperties (XmlTextWriter xmlWriter)
{
 // Always written, even when app is null.
 xmlWriter.WriteElementString ("app", app);
}

public override void DeserializeProperties (string sXML)
{
 
 // Replaces app on every read.
 app = GetElement (sXML, "app");
}



}; // class ShowHelperAppRequest


}; // namespace SparkManager
