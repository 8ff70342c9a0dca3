/*
 * Response to an alert request with four optional integers: audio and video reason codes and audio
 * and video alert ids. Each has a Specified flag. Serialization emits only flagged fields, and
 * parsing sets each flag from whether its element was found. Equality compares every value and
 * flag pair.
 */
using System;
using System.Xml;

namespace SparkManager
{
public class PlayAlertResponse:BaseResponse {
public int reasonAudio;
/// <summary>
/// The reasonVideo, audioAlertId and videoAlertId flags each follow the same rule: when false, the
/// paired value is neither written nor considered present after parsing.
/// </summary>
public bool reasonAudioSpecified;
public int reasonVideo;
public bool reasonVideoSpecified;
public int audioAlertId;
public bool audioAlertIdSpecified;
public int videoAlertId;
public bool videoAlertIdSpecified;

public static bool operator ==(PlayAlertResponse lhs, PlayAlertResponse rhs) {
if (ReferenceEquals(lhs, null) && ReferenceEquals(rhs, null)) return true;
else if (ReferenceEquals(lhs, null) || ReferenceEquals(rhs, null)) return false;
return lhs.Equals(rhs);
}

public static bool operator !=(PlayAlertResponse lhs, PlayAlertResponse rhs) { return !(lhs == rhs); }

public override bool Equals(object obj) {
PlayAlertResponse item = obj as PlayAlertResponse;
if (item == null) return false;
if (!base.Equals(obj)) return false;
PlayAlertResponse tmp = (PlayAlertResponse)obj;
if (reasonAudio != tmp.reasonAudio) return false;
if (reasonAudioSpecified != tmp.reasonAudioSpecified) return false;
if (reasonVideo != tmp.reasonVideo) return false;
if (reasonVideoSpecified != tmp.reasonVideoSpecified) return false;
if (audioAlertId != tmp.audioAlertId) return false;
if (audioAlertIdSpecified != tmp.audioAlertIdSpecified) return false;
if (videoAlertId != tmp.videoAlertId) return false;
if (videoAlertIdSpecified != tmp.videoAlertIdSpecified) return false;
return true;
}

/// <summary>
/// Only the base hash is used. Responses differing only in these eight fields share a hash code.
/// </summary>
public override int GetHashCode() { return base.GetHashCode(); }


 

/// <summary>
/// The four fields are written independently, so any subset can appear. For example, only audio
/// flags set yields just reasonAudio and audioAlertId elements.
/// </summary>
public override void SerializeProperties(XmlTextWriter xmlWriter) {
 if (reasonAudioSpecified) {
  xmlWriter.WriteElementString("reasonAudio", Convert.ToString(reasonAudio));
 } 
 if (reasonVideoSpecified) {
  xmlWriter.WriteElementString("reasonVideo", Convert.ToString(reasonVideo));
 } 
 if (audioAlertIdSpecified) {
  xmlWriter.WriteElementString("audioAlertId", Convert.ToString(audioAlertId));
 } 
 if (videoAlertIdSpecified) {
  xmlWriter.WriteElementString("videoAlertId", Convert.ToString(videoAlertId));
 } 
 } 




public override void DeserializeProperties(string sXML) {
 // One flag variable serves all four lookups. Each flag field must be assigned immediately after
 // its own lookup, before the next call overwrites the variable.
 bool specified = false;
 reasonAudio = GetElementAsInt(sXML, "reasonAudio", ref specified);
 reasonAudioSpecified = specified;
 reasonVideo = GetElementAsInt(sXML, "reasonVideo", ref specified);
 reasonVideoSpecified = specified;
 audioAlertId = GetElementAsInt(sXML, "audioAlertId", ref specified);
 audioAlertIdSpecified = specified;
 videoAlertId = GetElementAsInt(sXML, "videoAlertId", ref specified);
 videoAlertIdSpecified = specified;
 } 


}
}
