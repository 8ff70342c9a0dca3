/*
 * Response to a tone request with optional audio and video reason codes and audio and video tone
 * ids. Each value has a Specified flag. Only flagged values reach the XML, and parsing sets each
 * flag from whether its element exists. Equals requires all values and flags to match on top of
 * base equality.
 */
using System;
using System.Xml;

namespace SparkManager
{
public class PlayToneResponse:BaseResponse {
public int reasonAudio;
/// <summary>
/// reasonAudioSpecified gates reasonAudio in both directions. The other three flags below do the
/// same for their values.
/// </summary>
public bool reasonAudioSpecified;
public int reasonVideo;
public bool reasonVideoSpecified;
public int audioToneId;
public bool audioToneIdSpecified;
public int videoToneId;
public bool videoToneIdSpecified;

public static bool operator ==(PlayToneResponse lhs, PlayToneResponse rhs) {
if (ReferenceEquals(lhs, null) && ReferenceEquals(rhs, null)) return true;
else if (ReferenceEquals(lhs, null) || ReferenceEquals(rhs, null)) return false;
return lhs.Equals(rhs);
}

public static bool operator !=(PlayToneResponse lhs, PlayToneResponse rhs) { return !(lhs == rhs); }

public override bool Equals(object obj) {
PlayToneResponse item = obj as PlayToneResponse;
if (item == null) return false;
if (!base.Equals(obj)) return false;
PlayToneResponse tmp = (PlayToneResponse)obj;
if (reasonAudio != tmp.reasonAudio) return false;
if (reasonAudioSpecified != tmp.reasonAudioSpecified) return false;
if (reasonVideo != tmp.reasonVideo) return false;
if (reasonVideoSpecified != tmp.reasonVideoSpecified) return false;
if (audioToneId != tmp.audioToneId) return false;
if (audioToneIdSpecified != tmp.audioToneIdSpecified) return false;
if (videoToneId != tmp.videoToneId) return false;
if (videoToneIdSpecified != tmp.videoToneIdSpecified) return false;
return true;
}

/// <summary>
/// Only the base hash is used, so these fields have no effect on hashing.
/// </summary>
public override int GetHashCode() { return base.GetHashCode(); }


 

/// <summary>
/// Each field is checked on its own. For example, only videoToneIdSpecified set emits just the
/// videoToneId element.
/// </summary>
public override void SerializeProperties(XmlTextWriter xmlWriter) {
 if (reasonAudioSpecified) {
  xmlWriter.WriteElementString("reasonAudio", Convert.ToString(reasonAudio));
 } 
 if (reasonVideoSpecified) {
  xmlWriter.WriteElementString("reasonVideo", Convert.ToString(reasonVideo));
 } 
 if (audioToneIdSpecified) {
  xmlWriter.WriteElementString("audioToneId", Convert.ToString(audioToneId));
 } 
 if (videoToneIdSpecified) {
  xmlWriter.WriteElementString("videoToneId", Convert.ToString(videoToneId));
 } 
 } 




public override void DeserializeProperties(string sXML) {
 // The shared flag is overwritten by each GetElementAsInt call, so the assignment that follows
 // each call must stay directly after it.
 bool specified = false;
 reasonAudio = GetElementAsInt(sXML, "reasonAudio", ref specified);
 reasonAudioSpecified = specified;
 reasonVideo = GetElementAsInt(sXML, "reasonVideo", ref specified);
 reasonVideoSpecified = specified;
 audioToneId = GetElementAsInt(sXML, "audioToneId", ref specified);
 audioToneIdSpecified = specified;
 videoToneId = GetElementAsInt(sXML, "videoToneId", ref specified);
 videoToneIdSpecified = specified;
 } 


}
}
