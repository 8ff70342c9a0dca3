/*
 * Request naming a connection and session by integer id. SerializeProperties always writes both
 * ids as elements, and DeserializeProperties reads them back under the same names. Equality also
 * requires BaseRequest equality.
 */
using System;
using System.Xml;

namespace SparkManager
{
public class GetRemoteAdaptorMetricsRequest:BaseRequest {
public int connectionId;
public int sessionId;

public static bool operator ==(GetRemoteAdaptorMetricsRequest lhs, GetRemoteAdaptorMetricsRequest rhs) {
if (ReferenceEquals(lhs, null) && ReferenceEquals(rhs, null)) return true;
else if (ReferenceEquals(lhs, null) || ReferenceEquals(rhs, null)) return false;
return lhs.Equals(rhs);
}

public static bool operator !=(GetRemoteAdaptorMetricsRequest lhs, GetRemoteAdaptorMetricsRequest rhs) { return !(lhs == rhs); }

public override bool Equals(object obj) {
GetRemoteAdaptorMetricsRequest item = obj as GetRemoteAdaptorMetricsRequest;
if (item == null) return false;
if (!base.Equals(obj)) return false;
GetRemoteAdaptorMetricsRequest tmp = (GetRemoteAdaptorMetricsRequest)obj;
if (connectionId != tmp.connectionId) return false;
if (sessionId != tmp.sessionId) return false;
return true;
}

/// <summary>
/// Only the base hash is used. Requests that differ only in connectionId or sessionId share a hash
/// code, which is still consistent with Equals.
/// </summary>
public override int GetHashCode() { return base.GetHashCode(); }


 

public override void SerializeProperties(XmlTextWriter xmlWriter) {
 // Both ids are written unconditionally, even when 0, because these fields have no Specified
 // flags.
 xmlWriter.WriteElementString("connectionId", Convert.ToString(connectionId));
 xmlWriter.WriteElementString("sessionId", Convert.ToString(sessionId));
 } 




public override void DeserializeProperties(string sXML) {
 // Element names must match the ones SerializeProperties writes for a round trip to restore the
 // same ids.
 connectionId = GetElementAsInt(sXML, "connectionId");
 sessionId = GetElementAsInt(sXML, "sessionId");
 } 


}
}
