/*
 * Response reporting audio and video mute state as XML. Each bool has a companion Specified flag.
 * SerializeProperties writes an element only when its flag is set, and DeserializeProperties sets
 * the flag from whether the element was found. Equals compares values and flags, so a missing
 * element and an explicit false are not equal.
 */
using System;
using System.Xml;

namespace SparkManager
{
public class GetMuteStateResponse:BaseResponse {
public bool audioMuted;
/// <summary>
/// When false, audioMuted is not written, and after parsing it means the audioMuted element was
/// absent.
/// </summary>
public bool audioMutedSpecified;
public bool videoMuted;
public bool videoMutedSpecified;

public static bool operator ==(GetMuteStateResponse lhs, GetMuteStateResponse rhs) {
if (ReferenceEquals(lhs, null) && ReferenceEquals(rhs, null)) return true;
else if (ReferenceEquals(lhs, null) || ReferenceEquals(rhs, null)) return false;
return lhs.Equals(rhs);
}

public static bool operator !=(GetMuteStateResponse lhs, GetMuteStateResponse rhs) { return !(lhs == rhs); }

public override bool Equals(object obj) {
GetMuteStateResponse item = obj as GetMuteStateResponse;
if (item == null) return false;
if (!base.Equals(obj)) return false;
GetMuteStateResponse tmp = (GetMuteStateResponse)obj;
if (audioMuted != tmp.audioMuted) return false;
if (audioMutedSpecified != tmp.audioMutedSpecified) return false;
if (videoMuted != tmp.videoMuted) return false;
if (videoMutedSpecified != tmp.videoMutedSpecified) return false;
return true;
}

public override int GetHashCode() { return base.GetHashCode(); }


 

public override void SerializeProperties(XmlTextWriter xmlWriter) {
 if (audioMutedSpecified) {
  WriteBoolElement(xmlWriter, "audioMuted", audioMuted);
 } 
 if (videoMutedSpecified) {
  WriteBoolElement(xmlWriter, "videoMuted", videoMuted);
 } 
 } 




public override void DeserializeProperties(string sXML) {
 // One flag variable is reused for both lookups. Each result must be copied into its own Specified
 // field before the next call overwrites it.
 bool specified = false;
 audioMuted = GetElementAsBool(sXML, "audioMuted", ref specified);
 audioMutedSpecified = specified;
 videoMuted = GetElementAsBool(sXML, "videoMuted", ref specified);
 videoMutedSpecified = specified;
 } 


}
}
