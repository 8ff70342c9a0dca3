using System;
using System.Collections;
using System.Xml;



namespace SparkManager
{
/// <summary>
/// A response listing helper application names. It is written as one apps element holding one app
/// element per name.
/// </summary>
public class GetHelperAppsResponse : BaseResponse
{
public string[] apps;

public static bool operator == (GetHelperAppsResponse lhs, GetHelperAppsResponse rhs)
{
 /* The test for null must use the base class Object, because
 the definition of operator == for GetHelperAppsResponse would cause an infinite loop.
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

public static bool operator != (GetHelperAppsResponse lhs, GetHelperAppsResponse rhs)
{
 return !(lhs == rhs);
}

public override bool Equals(object obj)
{
 /* If this and obj do not refer to the same type, then they are not equal. */
 
 // If parameter is null return false.
 if (obj as GetHelperAppsResponse == null) return false;
 
 // Return false if the fields from base class do not match.
 if (base.Equals (obj) == false) return false;

 // Save some typing.
 GetHelperAppsResponse other = (GetHelperAppsResponse) obj;
 
 // A null list and an empty array differ. Null matches only null.
 if ((apps == null && other.apps != null) || (apps != null && other.apps == null))
 {
 return false;
 }
 
 if (apps != null && other.apps != null)
 {
 if (apps.Length != other.apps.Length) return false;
 
 // Order matters here, so the same names in another order are unequal.
 for (int i = 0; i < apps.Length; i++)
 {
 if (apps[i] != other.apps[i]) return false;
 }
 }
 
 return true;
}

public override int GetHashCode() { return base.GetHashCode(); }

public override void SerializeProperties (XmlTextWriter xmlWriter)
{
 // A null list writes nothing, while an empty array writes an empty apps element.
 if (apps != null)
 {
 xmlWriter.WriteStartElement (null, "apps", null);
 foreach (string item in apps)
 {
 xmlWriter.WriteElementString ("app", item);
 }
 xmlWriter.WriteEndElement();
 }
}

public override void DeserializeProperties (string sXML)
{
 int nPos;
 string sVal = "";
 ArrayList alItems = new ArrayList();

 nPos = 0;
 alItems.Clear();
 string sElement = GetElement (sXML, "apps");
 // nPos carries the search position between calls, so each call returns the next app inside
 // sElement.
 sVal = GetElement (sElement, "app", ref nPos);
 while (sVal != "")
 {
 string sItem = sVal;
 alItems.Add (sItem);
 sVal = GetElement (sElement, "app", ref nPos);
 }
 
 // When no app is found, apps keeps whatever it held before.
 if (alItems.Count > 0)
 {
 apps = new string [alItems.Count];
 for (int i = 0; i < alItems.Count; i++)
 {
 apps[i] = (string)alItems[i];
 }
 }
}



}; // class GetHelperAppsResponse


}; // namespace SparkManager
