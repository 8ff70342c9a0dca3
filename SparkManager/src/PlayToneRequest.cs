/*
 * Request to play a tone: a tone string, audio and video bools, and a repeat count that defaults
 * to 1. All four fields are always serialized and read back by name. Equality compares each field
 * after the BaseRequest check.
 */
using System;
using System.Xml;

namespace SparkManager
{
public class PlayToneRequest:BaseRequest {
public string tone;
public bool audio;
public bool video;
/// <summary>
/// The default of 1 applies to requests built in code. DeserializeProperties overwrites it with
/// whatever GetElementAsInt returns.
/// </summary>
public int repeat= 1;

public static bool operator ==(PlayToneRequest lhs, PlayToneRequest rhs) {
if (ReferenceEquals(lhs, null) && ReferenceEquals(rhs, null)) return true;
else if (ReferenceEquals(lhs, null) || ReferenceEquals(rhs, null)) return false;
return lhs.Equals(rhs);
}

public static bool operator !=(PlayToneRequest lhs, PlayToneRequest rhs) { return !(lhs == rhs); }

public override bool Equals(object obj) {
PlayToneRequest item = obj as PlayToneRequest;
if (item == null) return false;
if (!base.Equals(obj)) return false;
PlayToneRequest tmp = (PlayToneRequest)obj;
// The string comparison is by content, not by reference.
if (tone != tmp.tone) return false;
if (audio != tmp.audio) return false;
if (video != tmp.video) return false;
if (repeat != tmp.repeat) return false;
return true;
}

public override int GetHashCode() { return base.GetHashCode(); }


 

public override void SerializeProperties(XmlTextWriter xmlWriter) {
 xmlWriter.WriteElementString("tone", tone);
 WriteBoolElement(xmlWriter, "audio", audio);
 WriteBoolElement(xmlWriter, "video", video);
 // repeat is written as its decimal text, for example 3 becomes "3", which is the form
 // GetElementAsInt reads back.
 xmlWriter.WriteElementString("repeat", Convert.ToString(repeat));
 } 




public override void DeserializeProperties(string sXML) {
 tone = GetElement(sXML, "tone");
 audio = GetElementAsBool(sXML, "audio");
 video = GetElementAsBool(sXML, "video");
 repeat = GetElementAsInt(sXML, "repeat");
 } 


}
}
