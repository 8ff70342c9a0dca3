using System;
using System.Xml;



namespace SparkManager
{
/// <summary>
/// A request for part of a debug log file. Start and count are optional and travel only when their
/// Specified flags are true.
/// </summary>
public class GetDebugLogRequest : BaseRequest
{
public string logFile;
public int start;
public bool startSpecified;
public int count;
public bool countSpecified; 

public static bool operator == (GetDebugLogRequest lhs, GetDebugLogRequest rhs)
{
 /* The test for null must use the base class Object, because
 the definition of operator == for GetDebugLogRequest would cause an infinite loop.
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

public static bool operator != (GetDebugLogRequest lhs, GetDebugLogRequest rhs)
{
 return !(lhs == rhs);
}

public override bool Equals(object obj)
{
 /* If this and obj do not refer to the same type, then they are not equal. */
 
 // If parameter is null return false.
 if (obj as GetDebugLogRequest == null) return false;
 
 // Return false if the fields from base class do not match.
 if (base.Equals (obj) == false) return false;

 // Save some typing.
 GetDebugLogRequest other = (GetDebugLogRequest) obj;
 
 if (logFile != other.logFile) return false;
 // Values and flags are compared separately, so an unsent start or count that differs still makes
 // two requests unequal.
 if (start != other.start) return false;
 if (startSpecified != other.startSpecified) return false;
 if (count != other.count) return false;
 if (countSpecified != other.countSpecified) return false;
  
 return true;
}

public override int GetHashCode() { return base.GetHashCode(); }

public override void SerializeProperties (XmlTextWriter xmlWriter)
{
 // logFile is always written, even when null.
 xmlWriter.WriteElementString ("logFile", logFile);
 if (startSpecified)
 {
 xmlWriter.WriteElementString ("start", Convert.ToString(start));
 }
 if (countSpecified)
 {
 xmlWriter.WriteElementString ("count", Convert.ToString(count));
 }
}

public override void DeserializeProperties (string sXML)
{
 bool specified = false;
 

 logFile = GetElement (sXML, "logFile");
 start = GetElementAsInt (sXML, "start", ref specified);
 // specified is shared by both reads, so each result must be copied into its flag before the next
 // call overwrites it.
 startSpecified = specified;
 count = GetElementAsInt (sXML, "count", ref specified);
 countSpecified = specified;
}



}; // class GetDebugLogRequest


}; // namespace SparkManager
