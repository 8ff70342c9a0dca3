/*
 * Event describing a video capability restriction on one window. It carries connection,
 * conference, window and session ids, a restriction type enum and a VideoStopped bool. All six
 * fields are always written and read back by name. The enum passes through CapabilityRestriction's
 * name conversion, and Equals compares every field after base equality.
 */
using System;
using System.Xml;

namespace SparkManager
{
public class VideoCapabilityRestrictionEvent:BaseMessage {
public int connectionId;
public int conferenceId;
public int windowId;
public int sessionId;
/// <summary>
/// Stored in XML as a name produced by CapabilityRestriction, not as the enum's number.
/// </summary>
public CapabilityRestriction.TYPE restrictionType;
public bool VideoStopped;

public static bool operator ==(VideoCapabilityRestrictionEvent lhs, VideoCapabilityRestrictionEvent rhs) {
if (ReferenceEquals(lhs, null) && ReferenceEquals(rhs, null)) return true;
else if (ReferenceEquals(lhs, null) || ReferenceEquals(rhs, null)) return false;
return lhs.Equals(rhs);
}

public static bool operator !=(VideoCapabilityRestrictionEvent lhs, VideoCapabilityRestrictionEvent rhs) { return !(lhs == rhs); }

public override bool Equals(object obj) {
VideoCapabilityRestrictionEvent item = obj as VideoCapabilityRestrictionEvent;
if (item == null) return false;
if (!base.Equals(obj)) return false;
VideoCapabilityRestrictionEvent tmp = (VideoCapabilityRestrictionEvent)obj;
if (connectionId != tmp.connectionId) return false;
if (conferenceId != tmp.conferenceId) return false;
if (windowId != tmp.windowId) return false;
if (sessionId != tmp.sessionId) return false;
if (restrictionType != tmp.restrictionType) return false;
if (VideoStopped != tmp.VideoStopped) return false;
return true;
}

/// <summary>
/// Only the base hash is used. None of the six fields affect hashing.
/// </summary>
public override int GetHashCode() { return base.GetHashCode(); }


 

public override void SerializeProperties(XmlTextWriter xmlWriter) {
 // None of these fields have Specified flags, so each is written on every call, with ids of 0
 // written as "0".
 xmlWriter.WriteElementString("connectionId", Convert.ToString(connectionId));
 xmlWriter.WriteElementString("conferenceId", Convert.ToString(conferenceId));
 xmlWriter.WriteElementString("windowId", Convert.ToString(windowId));
 xmlWriter.WriteElementString("sessionId", Convert.ToString(sessionId));
 // CapabilityRestriction.GetNameFromType turns the enum into the element text that GetTypeFromName
 // reads back in DeserializeProperties.
 xmlWriter.WriteElementString("restrictionType", CapabilityRestriction.GetNameFromType(restrictionType));
 WriteBoolElement(xmlWriter, "VideoStopped", VideoStopped);
 } 




public override void DeserializeProperties(string sXML) {
 // The reads use the same element names as the writes, including the capitalised VideoStopped,
 // because the lookups match by name.
 connectionId = GetElementAsInt(sXML, "connectionId");
 conferenceId = GetElementAsInt(sXML, "conferenceId");
 windowId = GetElementAsInt(sXML, "windowId");
 sessionId = GetElementAsInt(sXML, "sessionId");
 restrictionType = CapabilityRestriction.GetTypeFromName(GetElement(sXML, "restrictionType"));
 VideoStopped = GetElementAsBool(sXML, "VideoStopped");
 } 


}
}
