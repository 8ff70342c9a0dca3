/*
 * Request carrying one media type, stored in XML as a name. MediaType's helpers convert the enum
 * to and from that name for writing and reading.
 */
using System;
using System.Xml;

namespace SparkManager
{
public class UnmuteAdaptorRequest:BaseRequest {
public MediaType.TYPE mediaType;

public static bool operator ==(UnmuteAdaptorRequest lhs, UnmuteAdaptorRequest rhs) {
if (ReferenceEquals(lhs, null) && ReferenceEquals(rhs, null)) return true;
else if (ReferenceEquals(lhs, null) || ReferenceEquals(rhs, null)) return false;
return lhs.Equals(rhs);
}

public static bool operator !=(UnmuteAdaptorRequest lhs, UnmuteAdaptorRequest rhs) { return !(lhs == rhs); }

public override bool Equals(object obj) {
UnmuteAdaptorRequest item = obj as UnmuteAdaptorRequest;
if (item == null) return false;
if (!base.Equals(obj)) return false;
UnmuteAdaptorRequest tmp = (UnmuteAdaptorRequest)obj;
if (mediaType != tmp.mediaType) return false;
return true;
}

/// <summary>
/// Only the base hash is used, so mediaType does not affect hashing.
/// </summary>
public override int GetHashCode() { return base.GetHashCode(); }


 

public override void SerializeProperties(XmlTextWriter xmlWriter) {
 // The XML holds the name that MediaType.GetNameFromType gives, not the enum's numeric value.
 xmlWriter.WriteElementString("mediaType", MediaType.GetNameFromType(mediaType));
 } 




public override void DeserializeProperties(string sXML) {
 // Parsing depends on MediaType.GetTypeFromName accepting the names GetNameFromType produces.
 mediaType = MediaType.GetTypeFromName(GetElement(sXML, "mediaType"));
 } 


}
}
