/*
 * Event listing video activity entries for a connection and a conference. Serialization writes
 * both ids, then wraps each non-null VideoActivityInformation in its own videoActivityInfo
 * element. Deserialization scans repeated videoActivityInfo elements in order, parses each into a
 * new object and collects them into the array. Equals compares the ids and the arrays element by
 * element.
 */
using System;
using System.Xml;
using System.Collections;

namespace SparkManager
{
public class SessionMediaVideoActivityEvent:BaseMessage {
public int connectionId;
public int conferenceId;
/// <summary>
/// May be null. Null and non-null arrays compare unequal in Equals.
/// </summary>
public VideoActivityInformation[] videoActivityInfo;
public static bool operator ==(SessionMediaVideoActivityEvent lhs, SessionMediaVideoActivityEvent rhs) {
if (ReferenceEquals(lhs, null) && ReferenceEquals(rhs, null)) return true;
else if (ReferenceEquals(lhs, null) || ReferenceEquals(rhs, null)) return false;
return lhs.Equals(rhs);
}

public static bool operator !=(SessionMediaVideoActivityEvent lhs, SessionMediaVideoActivityEvent rhs) { return !(lhs == rhs); }

public override bool Equals(object obj) {
SessionMediaVideoActivityEvent item = obj as SessionMediaVideoActivityEvent;
if (item == null) return false;
if (!base.Equals(obj)) return false;
SessionMediaVideoActivityEvent tmp = (SessionMediaVideoActivityEvent)obj;
if (connectionId != tmp.connectionId) return false;
if (conferenceId != tmp.conferenceId) return false;
// Exactly one of the arrays being null makes the events unequal. Two null arrays pass both checks.
if ((videoActivityInfo == null && tmp.videoActivityInfo != null) || (videoActivityInfo != null && tmp.videoActivityInfo == null)) return false;
if (videoActivityInfo != null && tmp.videoActivityInfo != null) {
if (videoActivityInfo.Length != tmp.videoActivityInfo.Length) return false;
// Elements are compared position by position with VideoActivityInformation's != operator, so the
// same entries in a different order are unequal.
for (int i = 0; i < videoActivityInfo.Length; i++)
if (videoActivityInfo[i] != tmp.videoActivityInfo[i]) return false;
}
return true;
}

public override int GetHashCode() { return base.GetHashCode(); }


public override void SerializeProperties(XmlTextWriter xmlWriter) {
 xmlWriter.WriteElementString("connectionId", Convert.ToString(connectionId));
 xmlWriter.WriteElementString("conferenceId", Convert.ToString(conferenceId));
 if (videoActivityInfo!=null)
	foreach (VideoActivityInformation item in videoActivityInfo) {
	    // Null entries are skipped, so an array like [a, null, b] is written as two elements.
	    if (item==null) continue;
	    // Each entry's own properties are nested inside a videoActivityInfo start and end pair
	    // written here.
	    xmlWriter.WriteStartElement(null,"videoActivityInfo", null);
	    item.SerializeProperties(xmlWriter);
	    xmlWriter.WriteEndElement();
	}
} 




public override void DeserializeProperties(string sXML) {
  int nIndex;
  string sTemp="";
  ArrayList arrayList = new ArrayList();
  connectionId = GetElementAsInt(sXML,"connectionId");
  conferenceId = GetElementAsInt(sXML,"conferenceId");
  nIndex=0;
  arrayList.Clear();
  // GetElement advances nIndex through its ref parameter, so each call returns the next
  // videoActivityInfo element. An empty string ends the scan.
  sTemp = GetElement(sXML, "videoActivityInfo", ref nIndex);
  while (sTemp!="") {
   VideoActivityInformation temp = new VideoActivityInformation();
   temp.DeserializeProperties(sTemp);
   arrayList.Add(temp);
   sTemp = GetElement(sXML, "videoActivityInfo", ref nIndex);
  }
  // If no element was found, videoActivityInfo is not assigned and keeps its prior value. With two
  // elements found, a two-entry array is built in scan order.
  if (arrayList.Count>0) {
   videoActivityInfo = new VideoActivityInformation[arrayList.Count];
   for (int i=0;i<arrayList.Count;i++)
    videoActivityInfo[i] =  (VideoActivityInformation)arrayList[i];
  }
 }
}
}
