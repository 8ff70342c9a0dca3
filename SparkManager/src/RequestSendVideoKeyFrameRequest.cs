/*
 * Request targeting one connection and session by integer ids. Both ids are always written as
 * elements and read back by the same names. Equality checks both ids after the BaseRequest
 * comparison.
 */
using System;
using System.Xml;

namespace SparkManager
{
public class RequestSendVideoKeyFrameRequest:BaseRequest {
public int connectionId;
public int sessionId;

public static bool operator ==(RequestSendVideoKeyFrameRequest lhs, RequestSendVideoKeyFrameRequest rhs) {
if (ReferenceEquals(lhs, null) && ReferenceEquals(rhs, null)) return true;
else if (ReferenceEquals(lhs, null) || ReferenceEquals(rhs, null)) return false;
return lhs.Equals(rhs);
}

public static bool operator !=(RequestSendVideoKeyFrameRequest lhs, RequestSendVideoKeyFrameRequest rhs) { return !(lhs == rhs); }

public override bool Equals(object obj) {
RequestSendVideoKeyFrameRequest item = obj as RequestSendVideoKeyFrameRequest;
if (item == null) return false;
if (!base.Equals(obj)) return false;
RequestSendVideoKeyFrameRequest tmp = (RequestSendVideoKeyFrameRequest)obj;
if (connectionId != tmp.connectionId) return false;
if (sessionId != tmp.sessionId) return false;
return true;
}

/// <summary>
/// Only the base hash is used. Requests with different ids can hash alike.
/// </summary>
public override int GetHashCode() { return base.GetHashCode(); }


 

public override void SerializeProperties(XmlTextWriter xmlWriter) {
 // Neither id has a Specified flag, so 0 is written as "0" rather than being omitted.
 xmlWriter.WriteElementString("connectionId", Convert.ToString(connectionId));
 xmlWriter.WriteElementString("sessionId", Convert.ToString(sessionId));
 } 




public override void DeserializeProperties(string sXML) {
 // Element names here must stay identical to those in SerializeProperties for the ids to survive a
 // round trip.
 connectionId = GetElementAsInt(sXML, "connectionId");
 sessionId = GetElementAsInt(sXML, "sessionId");
 } 


}
}
