/*
 * Response holding optional integer reason codes for audio and for video. Each code is paired with
 * a Specified flag. Only flagged codes are written, and a flag is set from whether its element
 * appears when parsing. Equality compares codes and flags alike.
 */
using System;
using System.Xml;

namespace SparkManager
{
public class MuteAdaptorResponse:BaseResponse {
public int reasonAudio;
/// <summary>
/// When false, reasonAudio is omitted from the XML regardless of its value.
/// </summary>
public bool reasonAudioSpecified;
public int reasonVideo;
public bool reasonVideoSpecified;

public static bool operator ==(MuteAdaptorResponse lhs, MuteAdaptorResponse rhs) {
if (ReferenceEquals(lhs, null) && ReferenceEquals(rhs, null)) return true;
else if (ReferenceEquals(lhs, null) || ReferenceEquals(rhs, null)) return false;
return lhs.Equals(rhs);
}

public static bool operator !=(MuteAdaptorResponse lhs, MuteAdaptorResponse rhs) { return !(lhs == rhs); }

public override bool Equals(object obj) {
MuteAdaptorResponse item = obj as MuteAdaptorResponse;
if (item == null) return false;
if (!base.Equals(obj)) return false;
MuteAdaptorResponse tmp = (MuteAdaptorResponse)obj;
if (reasonAudio != tmp.reasonAudio) return false;
if (reasonAudioSpecified != tmp.reasonAudioSpecified) return false;
if (reasonVideo != tmp.reasonVideo) return false;
if (reasonVideoSpecified != tmp.reasonVideoSpecified) return false;
return true;
}

/// <summary>
/// Only the base hash is used, so responses with different reason codes can share a hash code.
/// </summary>
public override int GetHashCode() { return base.GetHashCode(); }


 

public override void SerializeProperties(XmlTextWriter xmlWriter) {
 // A code of 0 with its flag set is still written, while a non-zero code with its flag clear is
 // dropped.
 if (reasonAudioSpecified) {
  xmlWriter.WriteElementString("reasonAudio", Convert.ToString(reasonAudio));
 } 
 if (reasonVideoSpecified) {
  xmlWriter.WriteElementString("reasonVideo", Convert.ToString(reasonVideo));
 } 
 } 




public override void DeserializeProperties(string sXML) {
 // The shared flag must be copied after each lookup, because the following call overwrites it.
 bool specified = false;
 reasonAudio = GetElementAsInt(sXML, "reasonAudio", ref specified);
 reasonAudioSpecified = specified;
 reasonVideo = GetElementAsInt(sXML, "reasonVideo", ref specified);
 reasonVideoSpecified = specified;
 } 


}
}
