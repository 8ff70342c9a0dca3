/*
 * Request to play an alert, identified by a string id and an integer value, with bools selecting
 * audio, video and continuous playback. Every field is written on each serialization and read back
 * without presence tracking. Equals compares all five fields, comparing the string by value.
 */
using System;
using System.Xml;

namespace SparkManager
{
public class PlayAlertRequest:BaseRequest {
public string alertId;
public int alertValue;
public bool audio;
public bool video;
public bool continuous;

public static bool operator ==(PlayAlertRequest lhs, PlayAlertRequest rhs) {
if (ReferenceEquals(lhs, null) && ReferenceEquals(rhs, null)) return true;
else if (ReferenceEquals(lhs, null) || ReferenceEquals(rhs, null)) return false;
return lhs.Equals(rhs);
}

public static bool operator !=(PlayAlertRequest lhs, PlayAlertRequest rhs) { return !(lhs == rhs); }

public override bool Equals(object obj) {
PlayAlertRequest item = obj as PlayAlertRequest;
if (item == null) return false;
if (!base.Equals(obj)) return false;
PlayAlertRequest tmp = (PlayAlertRequest)obj;
// The string != operator compares contents, so two separate strings with the same text are equal,
// and null equals only null.
if (alertId != tmp.alertId) return false;
if (alertValue != tmp.alertValue) return false;
if (audio != tmp.audio) return false;
if (video != tmp.video) return false;
if (continuous != tmp.continuous) return false;
return true;
}

public override int GetHashCode() { return base.GetHashCode(); }


 

public override void SerializeProperties(XmlTextWriter xmlWriter) {
 // alertId is passed straight to WriteElementString. The bools are written through
 // WriteBoolElement so they use the same format that GetElementAsBool reads.
 xmlWriter.WriteElementString("alertId", alertId);
 xmlWriter.WriteElementString("alertValue", Convert.ToString(alertValue));
 WriteBoolElement(xmlWriter, "audio", audio);
 WriteBoolElement(xmlWriter, "video", video);
 WriteBoolElement(xmlWriter, "continuous", continuous);
 } 




public override void DeserializeProperties(string sXML) {
 // No Specified flags are used here, so a missing element cannot be told apart from a value read
 // by the helper.
 alertId = GetElement(sXML, "alertId");
 alertValue = GetElementAsInt(sXML, "alertValue");
 audio = GetElementAsBool(sXML, "audio");
 video = GetElementAsBool(sXML, "video");
 continuous = GetElementAsBool(sXML, "continuous");
 } 


}
}
