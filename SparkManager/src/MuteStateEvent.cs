/*
 * Event reporting the mute state of one connection and session. The two ids are always serialized.
 * The audio and video mute bools are optional, each guarded by a Specified flag that controls
 * writing and records presence when reading. Equals checks ids, values and flags after the
 * BaseMessage comparison.
 */
using System;
using System.Xml;

namespace SparkManager
{
public class MuteStateEvent:BaseMessage {
/// <summary>
/// connectionId and sessionId have no Specified flags and are always emitted.
/// </summary>
public int connectionId;
public int sessionId;
public bool audioMuted;
public bool audioMutedSpecified;
public bool videoMuted;
public bool videoMutedSpecified;

public static bool operator ==(MuteStateEvent lhs, MuteStateEvent rhs) {
if (ReferenceEquals(lhs, null) && ReferenceEquals(rhs, null)) return true;
else if (ReferenceEquals(lhs, null) || ReferenceEquals(rhs, null)) return false;
return lhs.Equals(rhs);
}

public static bool operator !=(MuteStateEvent lhs, MuteStateEvent rhs) { return !(lhs == rhs); }

public override bool Equals(object obj) {
MuteStateEvent item = obj as MuteStateEvent;
if (item == null) return false;
if (!base.Equals(obj)) return false;
MuteStateEvent tmp = (MuteStateEvent)obj;
if (connectionId != tmp.connectionId) return false;
if (sessionId != tmp.sessionId) return false;
if (audioMuted != tmp.audioMuted) return false;
if (audioMutedSpecified != tmp.audioMutedSpecified) return false;
if (videoMuted != tmp.videoMuted) return false;
if (videoMutedSpecified != tmp.videoMutedSpecified) return false;
return true;
}

/// <summary>
/// Only the base hash is used. Events differing only in these fields share a hash code.
/// </summary>
public override int GetHashCode() { return base.GetHashCode(); }


 

public override void SerializeProperties(XmlTextWriter xmlWriter) {
 xmlWriter.WriteElementString("connectionId", Convert.ToString(connectionId));
 xmlWriter.WriteElementString("sessionId", Convert.ToString(sessionId));
 // The mute bools go through WriteBoolElement and are written only when their flags are set, so an
 // unset state produces no element.
 if (audioMutedSpecified) {
  WriteBoolElement(xmlWriter, "audioMuted", audioMuted);
 } 
 if (videoMutedSpecified) {
  WriteBoolElement(xmlWriter, "videoMuted", videoMuted);
 } 
 } 




public override void DeserializeProperties(string sXML) {
 // The shared specified variable is only used for the bool lookups. The id lookups do not touch
 // it.
 bool specified = false;
 connectionId = GetElementAsInt(sXML, "connectionId");
 sessionId = GetElementAsInt(sXML, "sessionId");
 // audioMutedSpecified must be assigned before the videoMuted lookup reuses the flag.
 audioMuted = GetElementAsBool(sXML, "audioMuted", ref specified);
 audioMutedSpecified = specified;
 videoMuted = GetElementAsBool(sXML, "videoMuted", ref specified);
 videoMutedSpecified = specified;
 } 


}
}
