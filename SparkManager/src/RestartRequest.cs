using System;
using System.Xml;



namespace SparkManager
{
/// <summary>
/// A restart request with two optional flags. Each value travels only when its Specified partner is
/// true.
/// </summary>
public class RestartRequest : BaseRequest
{
public bool forcedRestart;
public bool forcedRestartSpecified;
public bool skipUpdate;
public bool skipUpdateSpecified;

public static bool operator == (RestartRequest lhs, RestartRequest rhs)
{
 /* The test for null must use the base class Object, because
 the definition of operator == for RestartRequest would cause an infinite loop.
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

public static bool operator != (RestartRequest lhs, RestartRequest rhs)
{
 return !(lhs == rhs);
}

public override bool Equals(object obj)
{
 /* If this and obj do not refer to the same type, then they are not equal. */
 
 // If parameter is null return false.
 if (obj as RestartRequest == null) return false;
 
 // Return false if the fields from base class do not match.
 if (base.Equals (obj) == false) return false;

 // Save some typing.
 RestartRequest other = (RestartRequest) obj;
 
 // Values and Specified flags are compared separately, so an unsent value that differs still makes
 // two requests unequal.
 if (forcedRestart != other.forcedRestart) return false;
 if (forcedRestartSpecified != other.forcedRestartSpecified) return false;
 if (skipUpdate != other.skipUpdate) return false;
 if (skipUpdateSpecified != other.skipUpdateSpecified) return false;
  
 return true;
}

public override int GetHashCode() { return base.GetHashCode(); }

public override void SerializeProperties (XmlTextWriter xmlWriter)
{
 // An unspecified flag writes no element at all, rather than writing false.
 if (forcedRestartSpecified)
 {
 WriteBoolElement (xmlWriter, "forcedRestart", forcedRestart);
 }
 if (skipUpdateSpecified)
 {
 WriteBoolElement (xmlWriter, "skipUpdate", skipUpdate);
 }
}

public override void DeserializeProperties (string sXML)
{
 bool specified = false;
 

 forcedRestart = GetElementAsBool (sXML, "forcedRestart", ref specified);
 // The same specified variable serves both reads, so it must be copied into each flag before the
 // next call overwrites it.
 forcedRestartSpecified = specified;
 skipUpdate = GetElementAsBool (sXML, "skipUpdate", ref specified);
 skipUpdateSpecified = specified;
}



}; // class RestartRequest


}; // namespace SparkManager
