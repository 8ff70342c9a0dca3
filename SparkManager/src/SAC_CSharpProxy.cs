/*
 * Defines the data classes for QoS settings, per-stream media information, and receive and send
 * media metrics, each mapping its public fields to XML child elements. Every class overrides
 * SerializeProperties to write one element per field, in declaration order, to an XmlTextWriter.
 * It overrides DeserializeProperties to read the same names back from an XML string through the
 * XMLObject helpers. The composite metrics classes nest the smaller blocks as child objects, each
 * wrapped in its own named element. Equality is by value: the overloaded == handles nulls and
 * hands off to Equals, which compares nested blocks through their own operators.
 */
using System;
using System.Windows;
using System.Xml;
using System.Collections;
namespace SparkManager
{
    /// <summary>
    /// QoS settings for one media type: layer-2 and DSCP marking values, a port range, RTCP
    /// monitoring settings and RSVP reservation settings.
    /// </summary>
    public class QosData : XMLObject
    {
        public MediaType.TYPE mediaType;
        public int tag8021p;
        public int dscp;
        public int portLow;
        public int portHigh;
        public bool rtcpEnabled;
        public string rtcpMonitorAddress;
        public int rtcpMonitorPort;
        public int rtcpPeriod;
        public bool rsvpEnabled;
        public QosRSVPType.TYPE rsvpType;
        public int rsvpRefreshInterval;
        public bool rsvpFailedRetryReservation;

        /// <summary>
        /// Two null references are equal, and a null is never equal to an instance. ReferenceEquals
        /// is used for these checks because lhs == null would call this same operator again and
        /// recurse without end.
        /// </summary>
        public static bool operator ==(QosData lhs, QosData rhs)
        {
            if (Object.ReferenceEquals(lhs,null) && Object.ReferenceEquals(rhs,null))  
            {
                return true;
            }
            if (Object.ReferenceEquals(lhs,null) || Object.ReferenceEquals(rhs,null))  
            {
                return false;
            }
            return lhs.Equals(rhs);
        }
        public static bool operator !=(QosData lhs, QosData rhs) { return !(lhs == rhs); } 
        /// <summary>
        /// Value comparison: both the base-class check and every field below must match. It returns
        /// at the first difference, so the order of checks only affects speed, not the result.
        /// </summary>
        public override bool Equals(object obj)
        {
            // The as cast gives null for a null argument or for any other type. The == here is
            // this class's own operator, which returns true for two nulls, so the method returns
            // false without casting.
            if (obj as QosData == null) return false;
            // The base class's Equals must agree before any field is compared, and a false there
            // ends the comparison at once.
            if (!base.Equals(obj)) return false;       
            QosData t = (QosData)obj;
            if (this.mediaType != t.mediaType) return false;
            if(this.tag8021p != t.tag8021p)return false;
            if(this.dscp != t.dscp)return false;
            if(this.portLow != t.portLow)return false;
            if(this.portHigh != t.portHigh)return false;
            if(this.rtcpEnabled != t.rtcpEnabled)return false;
            // String != compares by value, so two distinct string instances holding the same
            // address text count as equal. Two nulls also count as equal.
            if(this.rtcpMonitorAddress!= t.rtcpMonitorAddress)return false;
            if(this.rtcpMonitorPort != t.rtcpMonitorPort)return false;
            if(this.rtcpPeriod != t.rtcpPeriod)return false;
            if(this.rsvpEnabled != t.rsvpEnabled)return false;
            if(this.rsvpType != t.rsvpType)return false;
            if(this.rsvpRefreshInterval != t.rsvpRefreshInterval)return false;
            if(this.rsvpFailedRetryReservation != t.rsvpFailedRetryReservation)return false;
            return true;
        }
        public override int GetHashCode() { return base.GetHashCode(); }
        /// <summary>
        /// Element names written here must match the names read in DeserializeProperties, or a
        /// value is lost on the round trip. Enums are written as names, through their
        /// GetNameFromType helpers, rather than as numbers.
        /// </summary>
        public override void SerializeProperties(XmlTextWriter xmlWriter)
        {
            xmlWriter.WriteElementString("mediaType", MediaType.GetNameFromType(mediaType));
            xmlWriter.WriteElementString("tag8021p", Convert.ToString(tag8021p));
            xmlWriter.WriteElementString("dscp", Convert.ToString(dscp));
            xmlWriter.WriteElementString("portLow", Convert.ToString(portLow));
            xmlWriter.WriteElementString("portHigh", Convert.ToString(portHigh));
            // Booleans go through the shared WriteBoolElement helper, so their text form matches
            // what GetElementAsBool reads back.
            WriteBoolElement(xmlWriter, "rtcpEnabled", rtcpEnabled);
            xmlWriter.WriteElementString("rtcpMonitorAddress", rtcpMonitorAddress);
            xmlWriter.WriteElementString("rtcpMonitorPort", Convert.ToString(rtcpMonitorPort));
            xmlWriter.WriteElementString("rtcpPeriod", Convert.ToString(rtcpPeriod));
            WriteBoolElement(xmlWriter, "rsvpEnabled", rsvpEnabled);
            xmlWriter.WriteElementString("rsvpType", QosRSVPType.GetNameFromType(rsvpType));
            xmlWriter.WriteElementString("rsvpRefreshInterval", Convert.ToString(rsvpRefreshInterval));
            WriteBoolElement(xmlWriter, "rsvpFailedRetryReservation", rsvpFailedRetryReservation);
        }
        /// <summary>
        /// Each field is looked up by its element name in sXML and overwritten. Enum names are
        /// turned back into values by the matching GetTypeFromName helpers.
        /// </summary>
        public override void DeserializeProperties(string sXML)
        {
            mediaType = MediaType.GetTypeFromName(GetElement(sXML, "mediaType"));
            tag8021p = GetElementAsInt(sXML, "tag8021p");
            dscp = GetElementAsInt(sXML, "dscp");
            portLow = GetElementAsInt(sXML, "portLow");
            portHigh = GetElementAsInt(sXML, "portHigh");
            rtcpEnabled = GetElementAsBool(sXML, "rtcpEnabled");
            rtcpMonitorAddress = GetElement(sXML, "rtcpMonitorAddress");
            rtcpMonitorPort = GetElementAsInt(sXML, "rtcpMonitorPort");
            rtcpPeriod = GetElementAsInt(sXML, "rtcpPeriod");
            rsvpEnabled = GetElementAsBool(sXML, "rsvpEnabled");
            rsvpType = QosRSVPType.GetTypeFromName(GetElement(sXML, "rsvpType"));
            rsvpRefreshInterval = GetElementAsInt(sXML, "rsvpRefreshInterval");
            rsvpFailedRetryReservation = GetElementAsBool(sXML, "rsvpFailedRetryReservation");
        }
    }
    /// <summary>
    /// Addressing, state and codec information for one media stream. It is the only class here
    /// holding a repeated child (mediaFormats) and an optional value (sessionId).
    /// </summary>
    public class MediaInformation : XMLObject
    {
        public MediaType.TYPE mediaType;
        public string localIPAddress;
        public int localRtpPort;
        public string remoteIPAddress;
        public int remoteRtpPort;
        public string remoteRTCPAddress;
        public int remoteRTCPPort;
        public MediaStates.TYPE mediaState;
        public string protocol;
        public int mediaMaxBitRate;
        /// <summary>
        /// When serialized, this array becomes a sequence of sibling mediaFormats elements, one per
        /// non-null entry, rather than a single container element.
        /// </summary>
        public MediaFormat[] mediaFormats;
        public int sessionId;
        /// <summary>
        /// Controls whether sessionId is written at all. On reading, it records whatever the lookup
        /// in DeserializeProperties reported for sessionId.
        /// </summary>
        public bool sessionIdSpecified;

        public static bool operator ==(MediaInformation lhs, MediaInformation rhs)
        {
            if (Object.ReferenceEquals(lhs, null) && Object.ReferenceEquals(rhs, null))
            {
                return true;
            }
            if (Object.ReferenceEquals(lhs, null) || Object.ReferenceEquals(rhs, null))
            {
                return false;
            }
            return lhs.Equals(rhs);
        }
        public static bool operator !=(MediaInformation lhs, MediaInformation rhs) { return !(lhs == rhs); }
        /// <summary>
        /// Also compares mediaFormats element by element, so two arrays with the same formats in a
        /// different order are unequal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj as MediaInformation == null) return false;
            if (!base.Equals(obj)) return false;
            MediaInformation t = (MediaInformation)obj;
            if (this.mediaType != t.mediaType) return false;
            if (this.localIPAddress != t.localIPAddress) return false;
            if (this.localRtpPort != t.localRtpPort) return false;
            if (this.remoteIPAddress != t.remoteIPAddress) return false;
            if (this.remoteRtpPort != t.remoteRtpPort) return false;
            if (this.remoteRTCPAddress != t.remoteRTCPAddress) return false;
            if (this.remoteRTCPPort != t.remoteRTCPPort) return false;
            if (this.mediaState != t.mediaState) return false;
            if (this.protocol != t.protocol) return false;
            if (this.mediaMaxBitRate != t.mediaMaxBitRate) return false;
            // Exactly one side null means the objects differ. A null array and an empty array also
            // differ, since only the second passes the null test.
            if ((this.mediaFormats == null && t.mediaFormats != null) ||(this.mediaFormats != null && t.mediaFormats == null))
            {
                return false;
            }
            // Lengths must match before the loop, so the index is valid for both arrays. For
            // example, lengths 2 and 3 return false here without comparing any entry.
            if ((this.mediaFormats != null) && (t.mediaFormats != null))
            {
                if (this.mediaFormats.Length != t.mediaFormats.Length) return false;
                for (int i = 0; i < this.mediaFormats.Length; i++)
                {
                    // Entries are compared with MediaFormat's own != operator, in index order.
                    if (this.mediaFormats[i] != t.mediaFormats[i]) return false;
                }
            }
            if (this.sessionId != t.sessionId) return false;
            if (this.sessionIdSpecified != t.sessionIdSpecified) return false;
            return true;
        }
        public override int GetHashCode() { return base.GetHashCode(); }
        /// <summary>
        /// Writes the scalar fields first, then one mediaFormats element per format, then sessionId
        /// only when flagged as specified.
        /// </summary>
        public override void SerializeProperties(XmlTextWriter xmlWriter)
        {
            xmlWriter.WriteElementString("mediaType", MediaType.GetNameFromType(mediaType));
            xmlWriter.WriteElementString("localIPAddress", localIPAddress);
            xmlWriter.WriteElementString("localRtpPort", Convert.ToString(localRtpPort));
            xmlWriter.WriteElementString("remoteIPAddress", remoteIPAddress);
            xmlWriter.WriteElementString("remoteRtpPort", Convert.ToString(remoteRtpPort));
            xmlWriter.WriteElementString("remoteRTCPAddress", remoteRTCPAddress);
            xmlWriter.WriteElementString("remoteRTCPPort", Convert.ToString(remoteRTCPPort));
            xmlWriter.WriteElementString("mediaState", MediaStates.GetNameFromType(mediaState));
            xmlWriter.WriteElementString("protocol", protocol);
            xmlWriter.WriteElementString("mediaMaxBitRate", Convert.ToString(mediaMaxBitRate));
            // A null array writes nothing. An empty array writes nothing as well.
            if (mediaFormats != null)
            {
                foreach (MediaFormat c in mediaFormats)
                {
                    // Null entries are skipped. An array such as [A, null, B] therefore writes two
                    // elements and is read back as a two-entry array, which no longer equals the
                    // original.
                    if (c == null) continue;
                    // Each format's fields are written inside its own mediaFormats wrapper, with
                    // no prefix or namespace. The matching read takes each wrapper's content and
                    // hands it to a new MediaFormat.
                    xmlWriter.WriteStartElement(null, "mediaFormats", null);
                    c.SerializeProperties(xmlWriter);
                    xmlWriter.WriteEndElement();
                }
            }
            // When the flag is false, no sessionId element is emitted, so the reader can tell that
            // sessionId was absent rather than zero.
            if (sessionIdSpecified)
            {
                xmlWriter.WriteElementString("sessionId", Convert.ToString(sessionId));
            }
        }
        /// <summary>
        /// Reads the scalars by name and collects all repeated mediaFormats elements into a list
        /// before building the array. It then reads sessionId together with a presence flag.
        /// </summary>
        public override void DeserializeProperties(string sXML)
        {
            int offset;
            string element;
            ArrayList arl = new ArrayList();
            bool temp = false;
            mediaType = MediaType.GetTypeFromName(GetElement(sXML, "mediaType"));
            localIPAddress = GetElement(sXML, "localIPAddress");
            localRtpPort = GetElementAsInt(sXML, "localRtpPort");
            remoteIPAddress = GetElement(sXML, "remoteIPAddress");
            remoteRtpPort = GetElementAsInt(sXML, "remoteRtpPort");
            remoteRTCPAddress = GetElement(sXML, "remoteRTCPAddress");
            remoteRTCPPort = GetElementAsInt(sXML, "remoteRTCPPort");
            mediaState = MediaStates.GetTypeFromName(GetElement(sXML, "mediaState"));
            protocol = GetElement(sXML, "protocol");
            mediaMaxBitRate = GetElementAsInt(sXML, "mediaMaxBitRate");
            offset = 0;
            arl.Clear();
            // The offset is passed by reference so that successive calls return successive
            // mediaFormats elements rather than the first one each time. The loop stops when a
            // call yields an empty string.
            element = GetElement(sXML, "mediaFormats", ref offset);
            while (element != "")
            {
                // A fresh MediaFormat is built for each element, so no entry shares state with
                // another.
                MediaFormat c = new MediaFormat();
                c.DeserializeProperties(element);
                arl.Add(c);
                element = GetElement(sXML, "mediaFormats", ref offset);
            }
            // The array is replaced only when at least one format was found. With no mediaFormats
            // elements, the field keeps whatever value it had before this call: null on a new
            // object.
            if (arl.Count > 0)
            {
                this.mediaFormats = new MediaFormat[arl.Count];
                // Copies from the untyped ArrayList into a typed array in the order the elements
                // appeared in the XML.
                for (int n = 0; n < arl.Count; n++)
                {
                    this.mediaFormats[n] = (MediaFormat)arl[n];
                }
            }
            // The overload taking a ref bool stores its result in temp. That result is copied into
            // sessionIdSpecified, pairing this read with the conditional write in
            // SerializeProperties.
            sessionId = GetElementAsInt(sXML, "sessionId",ref temp);
            sessionIdSpecified = temp;
        }
    }
    /// <summary>
    /// Metrics shared by receive and send streams in every media type: the negotiated format, the
    /// addresses, encryption, and the packet, rate, jitter and loss counters.
    /// </summary>
    public class CommonRxTxMediaMetrics : XMLObject
    {
        /// <summary>
        /// An optional nested object. It is written only when set, and created on reading only when
        /// its element is present.
        /// </summary>
        public MediaFormat mediaFormat;
        public MediaStates.TYPE mediaState;
        public string srcAddrIP;
        public int srcAddrPort;
        public string destAddrIP;
        public int destAddrPort;
        public EncryptionConfig.TYPE encryption;
        public int packetCount;
        public int targetBitRate;
        public int actualBitRate;
        public int jitter;
        public int packetLossTotal;
        public int packetLossFraction;
        public int bytesCount;

        public static bool operator ==(CommonRxTxMediaMetrics lhs, CommonRxTxMediaMetrics rhs)
        {
            if (Object.ReferenceEquals(lhs, null) && Object.ReferenceEquals(rhs, null))
            {
                return true;
            }
            if (Object.ReferenceEquals(lhs, null) || Object.ReferenceEquals(rhs, null))
            {
                return false;
            }
            return lhs.Equals(rhs);
        }
        public static bool operator !=(CommonRxTxMediaMetrics lhs, CommonRxTxMediaMetrics rhs) { return !(lhs == rhs); }
        public override bool Equals(object obj)
        {
            if (obj as CommonRxTxMediaMetrics == null) return false;
            if (!base.Equals(obj)) return false;
            CommonRxTxMediaMetrics t = (CommonRxTxMediaMetrics)obj;
            // Uses MediaFormat's overloaded != operator, so two nulls are equal and null against
            // an instance is unequal.
            if (this.mediaFormat != t.mediaFormat) return false;
            if (this.mediaState != t.mediaState) return false;
            if (this.srcAddrIP != t.srcAddrIP) return false;
            if (this.srcAddrPort != t.srcAddrPort) return false;
            if (this.destAddrIP != t.destAddrIP) return false;
            if (this.destAddrPort != t.destAddrPort) return false;
            if (this.encryption != t.encryption) return false;
            if (this.packetCount != t.packetCount) return false;
            if (this.targetBitRate != t.targetBitRate) return false;
            if (this.actualBitRate != t.actualBitRate) return false;
            if (this.jitter != t.jitter) return false;
            if (this.packetLossTotal != t.packetLossTotal) return false;
            if (this.packetLossFraction != t.packetLossFraction) return false;
            if (this.bytesCount != t.bytesCount) return false;
            return true;
        }
        public override int GetHashCode() { return base.GetHashCode(); }
        public override void SerializeProperties(XmlTextWriter xmlWriter)
        {
            // The mediaFormat wrapper element is written only for a non-null format. When it is
            // absent, the reader leaves mediaFormat unchanged.
            if (mediaFormat != null)
            {
                xmlWriter.WriteStartElement(null, "mediaFormat", null);
                mediaFormat.SerializeProperties(xmlWriter);
                xmlWriter.WriteEndElement();
            }
            xmlWriter.WriteElementString("mediaState", MediaStates.GetNameFromType(mediaState));
            xmlWriter.WriteElementString("srcAddrIP", srcAddrIP);
            xmlWriter.WriteElementString("srcAddrPort", Convert.ToString(srcAddrPort));
            xmlWriter.WriteElementString("destAddrIP", destAddrIP);
            xmlWriter.WriteElementString("destAddrPort", Convert.ToString(destAddrPort));
            // The encryption enum is written by name through EncryptionConfig, and read back
            // through its GetTypeFromName.
            xmlWriter.WriteElementString("encryption", EncryptionConfig.GetNameFromType(encryption));
            xmlWriter.WriteElementString("packetCount", Convert.ToString(packetCount));
            xmlWriter.WriteElementString("targetBitRate", Convert.ToString(targetBitRate));
            xmlWriter.WriteElementString("actualBitRate", Convert.ToString(actualBitRate));
            xmlWriter.WriteElementString("jitter", Convert.ToString(jitter));
            xmlWriter.WriteElementString("packetLossTotal", Convert.ToString(packetLossTotal));
            xmlWriter.WriteElementString("packetLossFraction", Convert.ToString(packetLossFraction));
            xmlWriter.WriteElementString("bytesCount", Convert.ToString(bytesCount));
        }
        public override void DeserializeProperties(string sXML)
        {
            // A non-empty result means the wrapper was present: a new MediaFormat is filled from
            // that text. Otherwise mediaFormat is not touched.
            string element = GetElement(sXML, "mediaFormat");
            if (element != "")
            {
                mediaFormat = new MediaFormat();
                mediaFormat.DeserializeProperties(element);
            }
            mediaState = MediaStates.GetTypeFromName(GetElement(sXML, "mediaState"));
            srcAddrIP = GetElement(sXML, "srcAddrIP");
            srcAddrPort = GetElementAsInt(sXML, "srcAddrPort");
            destAddrIP = GetElement(sXML, "destAddrIP");
            destAddrPort = GetElementAsInt(sXML, "destAddrPort");
            encryption = EncryptionConfig.GetTypeFromName(GetElement(sXML, "encryption"));
            packetCount = GetElementAsInt(sXML, "packetCount");
            targetBitRate = GetElementAsInt(sXML, "targetBitRate");
            actualBitRate = GetElementAsInt(sXML, "actualBitRate");
            jitter = GetElementAsInt(sXML, "jitter");
            packetLossTotal = GetElementAsInt(sXML, "packetLossTotal");
            packetLossFraction = GetElementAsInt(sXML, "packetLossFraction");
            bytesCount = GetElementAsInt(sXML, "bytesCount");
        }
    }
    /// <summary>
    /// Receive-only counters (network and packetization delay, jitter buffer size, peak jitter),
    /// kept as a separate block so the receive composites can nest it.
    /// </summary>
    public class CommonRxMediaMetrics : XMLObject
    {
        public int oneWayNetworkDelay;
        public int packetizationDelay;
        public int jitterBufferSize;
        public int maxJitterMs;

        public static bool operator ==(CommonRxMediaMetrics lhs, CommonRxMediaMetrics rhs)
        {
            if (Object.ReferenceEquals(lhs, null) && Object.ReferenceEquals(rhs, null))
            {
                return true;
            }
            if (Object.ReferenceEquals(lhs, null) || Object.ReferenceEquals(rhs, null))
            {
                return false;
            }
            return lhs.Equals(rhs);
        }
        public static bool operator !=(CommonRxMediaMetrics lhs, CommonRxMediaMetrics rhs) { return !(lhs == rhs); }
        public override bool Equals(object obj)
        {
            if (obj as CommonRxMediaMetrics == null) return false;
            if (!base.Equals(obj)) return false;
            CommonRxMediaMetrics t = (CommonRxMediaMetrics)obj;
            if (this.oneWayNetworkDelay != t.oneWayNetworkDelay) return false;
            if (this.packetizationDelay != t.packetizationDelay) return false;
            if (this.jitterBufferSize != t.jitterBufferSize) return false;
            if (this.maxJitterMs != t.maxJitterMs) return false;
            return true;
        }
        public override int GetHashCode() { return base.GetHashCode(); }
        public override void SerializeProperties(XmlTextWriter xmlWriter)
        {
            xmlWriter.WriteElementString("oneWayNetworkDelay", Convert.ToString(oneWayNetworkDelay));
            xmlWriter.WriteElementString("packetizationDelay", Convert.ToString(packetizationDelay));
            xmlWriter.WriteElementString("jitterBufferSize", Convert.ToString(jitterBufferSize));
            xmlWriter.WriteElementString("maxJitterMs", Convert.ToString(maxJitterMs));
        }
        public override void DeserializeProperties(string sXML)
        {
            oneWayNetworkDelay = GetElementAsInt(sXML, "oneWayNetworkDelay");
            packetizationDelay = GetElementAsInt(sXML, "packetizationDelay");
            jitterBufferSize = GetElementAsInt(sXML, "jitterBufferSize");
            maxJitterMs = GetElementAsInt(sXML, "maxJitterMs");
        }
    }
    /// <summary>
    /// Send-only values: the layer-2 priority tag and the DSCP value applied to outgoing RTP.
    /// </summary>
    public class CommonTxMediaMetrics : XMLObject
    {
        public int rtp8021pTag;
        public int rtpDSCPVal;

        public static bool operator ==(CommonTxMediaMetrics lhs, CommonTxMediaMetrics rhs)
        {
            if (Object.ReferenceEquals(lhs, null) && Object.ReferenceEquals(rhs, null))
            {
                return true;
            }
            if (Object.ReferenceEquals(lhs, null) || Object.ReferenceEquals(rhs, null))
            {
                return false;
            }
            return lhs.Equals(rhs);
        }
        public static bool operator !=(CommonTxMediaMetrics lhs, CommonTxMediaMetrics rhs) { return !(lhs == rhs); }
        public override bool Equals(object obj)
        {
            if (obj as CommonTxMediaMetrics == null) return false;
            if (!base.Equals(obj)) return false;
            CommonTxMediaMetrics t = (CommonTxMediaMetrics)obj;
            if (this.rtp8021pTag != t.rtp8021pTag) return false;
            if (this.rtpDSCPVal != t.rtpDSCPVal) return false;
            return true;
        }
        public override int GetHashCode() { return base.GetHashCode(); }
        public override void SerializeProperties(XmlTextWriter xmlWriter)
        {
            xmlWriter.WriteElementString("rtp8021pTag", Convert.ToString(rtp8021pTag));
            xmlWriter.WriteElementString("rtpDSCPVal", Convert.ToString(rtpDSCPVal));
        }
        public override void DeserializeProperties(string sXML)
        {
            rtp8021pTag = GetElementAsInt(sXML, "rtp8021pTag");
            rtpDSCPVal = GetElementAsInt(sXML, "rtpDSCPVal");
        }
    }
    /// <summary>
    /// Video-specific counters shared by both directions: frame rates, fast-update count, octet
    /// count and resolution.
    /// </summary>
    public class SpecificVideoRxTxMetrics : XMLObject
    {
        public int targetFrameRate;
        public int actualFrameRate;
        public int fastUpdateCount;
        public int octetCount;
        /// <summary>
        /// Width and height are unsigned. They are read back with GetElementAsUInt rather than the
        /// int helper the other fields use.
        /// </summary>
        public uint resolutionWidth;
        public uint resolutionHeight;

        public static bool operator ==(SpecificVideoRxTxMetrics lhs, SpecificVideoRxTxMetrics rhs)
        {
            if (Object.ReferenceEquals(lhs, null) && Object.ReferenceEquals(rhs, null))
            {
                return true;
            }
            if (Object.ReferenceEquals(lhs, null) || Object.ReferenceEquals(rhs, null))
            {
                return false;
            }
            return lhs.Equals(rhs);
        }
        public static bool operator !=(SpecificVideoRxTxMetrics lhs, SpecificVideoRxTxMetrics rhs) { return !(lhs == rhs); }
        public override bool Equals(object obj)
        {
            if (obj as SpecificVideoRxTxMetrics == null) return false;
            if (!base.Equals(obj)) return false;
            SpecificVideoRxTxMetrics t = (SpecificVideoRxTxMetrics)obj;
            if (this.targetFrameRate != t.targetFrameRate) return false;
            if (this.actualFrameRate != t.actualFrameRate) return false;
            if (this.fastUpdateCount != t.fastUpdateCount) return false;
            if (this.octetCount != t.octetCount) return false;
            if (this.resolutionWidth != t.resolutionWidth) return false;
            if (this.resolutionHeight != t.resolutionHeight) return false;
            return true;
        }
        public override int GetHashCode() { return base.GetHashCode(); }
        public override void SerializeProperties(XmlTextWriter xmlWriter)
        {
            xmlWriter.WriteElementString("targetFrameRate", Convert.ToString(targetFrameRate));
            xmlWriter.WriteElementString("actualFrameRate", Convert.ToString(actualFrameRate));
            xmlWriter.WriteElementString("fastUpdateCount", Convert.ToString(fastUpdateCount));
            xmlWriter.WriteElementString("octetCount", Convert.ToString(octetCount));
            xmlWriter.WriteElementString("resolutionWidth", Convert.ToString(resolutionWidth));
            xmlWriter.WriteElementString("resolutionHeight", Convert.ToString(resolutionHeight));
        }
        public override void DeserializeProperties(string sXML)
        {
            targetFrameRate = GetElementAsInt(sXML, "targetFrameRate");
            actualFrameRate = GetElementAsInt(sXML, "actualFrameRate");
            fastUpdateCount = GetElementAsInt(sXML, "fastUpdateCount");
            octetCount = GetElementAsInt(sXML, "octetCount");
            resolutionWidth = GetElementAsUInt(sXML, "resolutionWidth");
            resolutionHeight = GetElementAsUInt(sXML, "resolutionHeight");
        }
    }
    /// <summary>
    /// Receive-side video metrics, built from three nested blocks (common, video-specific and
    /// receive-only) plus an octet loss count.
    /// </summary>
    public class VideoRxMediaMetrics : XMLObject
    {
        public CommonRxTxMediaMetrics commonRxTx;
        public SpecificVideoRxTxMetrics videoOnlyRxTx;
        public CommonRxMediaMetrics commonRx;
        public int octetLoss;

        public static bool operator ==(VideoRxMediaMetrics lhs, VideoRxMediaMetrics rhs)
        {
            if (Object.ReferenceEquals(lhs, null) && Object.ReferenceEquals(rhs, null))
            {
                return true;
            }
            if (Object.ReferenceEquals(lhs, null) || Object.ReferenceEquals(rhs, null))
            {
                return false;
            }
            return lhs.Equals(rhs);
        }
        public static bool operator !=(VideoRxMediaMetrics lhs, VideoRxMediaMetrics rhs) { return !(lhs == rhs); }
        public override bool Equals(object obj)
        {
            if (obj as VideoRxMediaMetrics == null) return false;
            if (!base.Equals(obj)) return false;
            VideoRxMediaMetrics t = (VideoRxMediaMetrics)obj;
            // Each nested block is compared through its own == or != operator. Both null counts as
            // equal, and one null counts as unequal; otherwise the blocks are compared field by
            // field.
            if (this.commonRxTx != t.commonRxTx) return false;
            if (this.videoOnlyRxTx != t.videoOnlyRxTx) return false;
            if (this.commonRx != t.commonRx) return false;
            if (this.octetLoss != t.octetLoss) return false;
            return true;
        }
        public override int GetHashCode() { return base.GetHashCode(); }
        /// <summary>
        /// Each non-null block is written inside an element named after its field. The block's own
        /// SerializeProperties writes the children, so the layout nests one level per block.
        /// </summary>
        public override void SerializeProperties(XmlTextWriter xmlWriter)
        {
            if (commonRxTx != null)
            {
                xmlWriter.WriteStartElement(null, "commonRxTx", null);
                commonRxTx.SerializeProperties(xmlWriter);
                xmlWriter.WriteEndElement();
            }
            if (videoOnlyRxTx != null)
            {
                xmlWriter.WriteStartElement(null, "videoOnlyRxTx", null);
                videoOnlyRxTx.SerializeProperties(xmlWriter);
                xmlWriter.WriteEndElement();
            }
            if (commonRx != null)
            {
                xmlWriter.WriteStartElement(null, "commonRx", null);
                commonRx.SerializeProperties(xmlWriter);
                xmlWriter.WriteEndElement();
            }
            xmlWriter.WriteElementString("octetLoss", Convert.ToString(octetLoss));
        }
        /// <summary>
        /// Each wrapper is looked up by name. Only when it is found is a new block created and
        /// filled from the returned text, so a missing block leaves the field as it was.
        /// </summary>
        public override void DeserializeProperties(string sXML)
        {
            string element = GetElement(sXML, "commonRxTx");
            if (element != "")
            {
                commonRxTx = new CommonRxTxMediaMetrics();
                commonRxTx.DeserializeProperties(element);
            }
            string element1 = GetElement(sXML, "videoOnlyRxTx");
            if (element1 != "")
            {
                videoOnlyRxTx = new SpecificVideoRxTxMetrics();
                videoOnlyRxTx.DeserializeProperties(element1);
            }
            string element2 = GetElement(sXML, "commonRx");
            if (element2 != "")
            {
                commonRx = new CommonRxMediaMetrics();
                commonRx.DeserializeProperties(element2);
            }
            // octetLoss is a plain integer read directly from this level, not from inside any
            // nested block.
            octetLoss = GetElementAsInt(sXML, "octetLoss");
        }
    }
    /// <summary>
    /// Send-side video metrics: the common block, the video-specific block and the send-only block,
    /// with no scalar fields of their own.
    /// </summary>
    public class VideoTxMediaMetrics : XMLObject
    {
        public CommonRxTxMediaMetrics commonRxTx;
        public SpecificVideoRxTxMetrics videoOnlyRxTx;
        public CommonTxMediaMetrics commonTx;

        public static bool operator ==(VideoTxMediaMetrics lhs, VideoTxMediaMetrics rhs)
        {
            if (Object.ReferenceEquals(lhs, null) && Object.ReferenceEquals(rhs, null))
            {
                return true;
            }
            if (Object.ReferenceEquals(lhs, null) || Object.ReferenceEquals(rhs, null))
            {
                return false;
            }
            return lhs.Equals(rhs);
        }
        public static bool operator !=(VideoTxMediaMetrics lhs, VideoTxMediaMetrics rhs) { return !(lhs == rhs); }
        public override bool Equals(object obj)
        {
            if (obj as VideoTxMediaMetrics == null) return false;
            if (!base.Equals(obj)) return false;
            VideoTxMediaMetrics t = (VideoTxMediaMetrics)obj;
            if (this.commonRxTx != t.commonRxTx) return false;
            if (this.videoOnlyRxTx != t.videoOnlyRxTx) return false;
            if (this.commonTx != t.commonTx) return false;
            return true;
        }
        public override int GetHashCode() { return base.GetHashCode(); }
        /// <summary>
        /// Writes the same commonRxTx and videoOnlyRxTx wrappers as the receive class, then
        /// commonTx in place of commonRx.
        /// </summary>
        public override void SerializeProperties(XmlTextWriter xmlWriter)
        {
            if (commonRxTx != null)
            {
                xmlWriter.WriteStartElement(null, "commonRxTx", null);
                commonRxTx.SerializeProperties(xmlWriter);
                xmlWriter.WriteEndElement();
            }
            if (videoOnlyRxTx != null)
            {
                xmlWriter.WriteStartElement(null, "videoOnlyRxTx", null);
                videoOnlyRxTx.SerializeProperties(xmlWriter);
                xmlWriter.WriteEndElement();
            }
            if (commonTx != null)
            {
                xmlWriter.WriteStartElement(null, "commonTx", null);
                commonTx.SerializeProperties(xmlWriter);
                xmlWriter.WriteEndElement();
            }
        }
        /// <summary>
        /// Rebuilds only the blocks whose wrapper element is present, in the same order they are
        /// written.
        /// </summary>
        public override void DeserializeProperties(string sXML)
        {
            string element = GetElement(sXML, "commonRxTx");
            if (element != "")
            {
                commonRxTx = new CommonRxTxMediaMetrics();
                commonRxTx.DeserializeProperties(element);
            }
            string element1 = GetElement(sXML, "videoOnlyRxTx");
            if (element1 != "")
            {
                videoOnlyRxTx = new SpecificVideoRxTxMetrics();
                videoOnlyRxTx.DeserializeProperties(element1);
            }
            string element2 = GetElement(sXML, "commonTx");
            if (element2 != "")
            {
                commonTx = new CommonTxMediaMetrics();
                commonTx.DeserializeProperties(element2);
            }
        }
    }
    /// <summary>
    /// Receive-side audio metrics: the common block, an integer audio counter, the receive-only
    /// block, a received-network quality rating and a discarded-packet count.
    /// </summary>
    public class AudioRxMediaMetrics : XMLObject
    {
        public CommonRxTxMediaMetrics commonRxTx;
        /// <summary>
        /// Unlike the video classes, where videoOnlyRxTx is a nested object, this is a single
        /// integer written as a plain element.
        /// </summary>
        public int audioOnlyRxTx;
        public CommonRxMediaMetrics commonRx;
        public AudioQuality.TYPE recvNetworkQuality;
        public int discardedPackets;

        public static bool operator ==(AudioRxMediaMetrics lhs, AudioRxMediaMetrics rhs)
        {
            if (Object.ReferenceEquals(lhs, null) && Object.ReferenceEquals(rhs, null))
            {
                return true;
            }
            if (Object.ReferenceEquals(lhs, null) || Object.ReferenceEquals(rhs, null))
            {
                return false;
            }
            return lhs.Equals(rhs);
        }
        public static bool operator !=(AudioRxMediaMetrics lhs, AudioRxMediaMetrics rhs) { return !(lhs == rhs); }
        public override bool Equals(object obj)
        {
            if (obj as AudioRxMediaMetrics == null) return false;
            if (!base.Equals(obj)) return false;
            AudioRxMediaMetrics t = (AudioRxMediaMetrics)obj;
            if (this.commonRxTx != t.commonRxTx) return false;
            // Compared as a plain integer value. The neighbouring block fields use their types'
            // overloaded operators.
            if (this.audioOnlyRxTx != t.audioOnlyRxTx) return false;
            if (this.commonRx != t.commonRx) return false;
            if (this.recvNetworkQuality != t.recvNetworkQuality) return false;
            if (this.discardedPackets != t.discardedPackets) return false;
            return true;
        }
        public override int GetHashCode() { return base.GetHashCode(); }
        public override void SerializeProperties(XmlTextWriter xmlWriter)
        {
            if (commonRxTx != null)
            {
                xmlWriter.WriteStartElement(null, "commonRxTx", null);
                commonRxTx.SerializeProperties(xmlWriter);
                xmlWriter.WriteEndElement();
            }
            // Written between the two block wrappers, so the element order matches the order of
            // the field declarations.
            xmlWriter.WriteElementString("audioOnlyRxTx", Convert.ToString(audioOnlyRxTx));
            if (commonRx != null)
            {
                xmlWriter.WriteStartElement(null, "commonRx", null);
                commonRx.SerializeProperties(xmlWriter);
                xmlWriter.WriteEndElement();
            }
            // The quality enum is stored by name through AudioQuality and restored with its
            // GetTypeFromName.
            xmlWriter.WriteElementString("recvNetworkQuality", AudioQuality.GetNameFromType(recvNetworkQuality));
            xmlWriter.WriteElementString("discardedPackets", Convert.ToString(discardedPackets));
        }
        /// <summary>
        /// Rebuilds commonRxTx and commonRx only when their wrappers are found. The scalar fields
        /// are always overwritten from whatever the helpers return.
        /// </summary>
        public override void DeserializeProperties(string sXML)
        {
            string element = GetElement(sXML, "commonRxTx");
            if (element != "")
            {
                commonRxTx = new CommonRxTxMediaMetrics();
                commonRxTx.DeserializeProperties(element);
            }
            audioOnlyRxTx = GetElementAsInt(sXML, "audioOnlyRxTx");
            string element2 = GetElement(sXML, "commonRx");
            if (element2 != "")
            {
                commonRx = new CommonRxMediaMetrics();
                commonRx.DeserializeProperties(element2);
            }
            recvNetworkQuality = AudioQuality.GetTypeFromName(GetElement(sXML, "recvNetworkQuality"));
            discardedPackets = GetElementAsInt(sXML, "discardedPackets");
        }
    }
}
