/*
 * Holds audio settings (jitter buffer type, delay and low-water-mark values, two gain strings and
 * five on/off flags) and converts them to and from XML through the XMLObject hooks.
 * SerializeProperties writes one element per field: the enum by name, ints as decimal text and
 * bools through WriteBoolElement. DeserializeProperties reads the same element names back with the
 * matching typed getters. Equals compares every field by value once base.Equals agrees, and ==
 * wraps it with null handling.
 */
using System;
using System.Xml;

namespace SparkManager
{
    public class AudioSettings : XMLObject
    {
        public JitterBufferTypes.TYPE jitterBufferType;
        public int jitterBufferPlayoutDelay;
        public int jitterLowWaterMark;
        public bool enableLowWaterMarkAlgorithm;
        /// <summary>
        /// The gains are kept as text, so Equals compares them as strings, and "1.0" and "1"
        /// differ.
        /// </summary>
        public string receiveGain;
        public string transmitGain;
        public bool fullDuplex;
        public bool echoCancellation;
        public bool comfortNoise;
        public bool ringToInternalPCSoundDevice;

        /// <summary>
        /// Object casts keep the null tests as reference checks so this operator does not recurse.
        /// Both null is equal; one null is not.
        /// </summary>
        public static bool operator ==(AudioSettings lhs, AudioSettings rhs)
        {
            if ((Object)lhs == null && (Object)rhs == null)
                return (true);
            else if ((Object)lhs == null || (Object)rhs == null)
                return (false);
            else
                return (lhs.Equals(rhs));
        }

        public static bool operator !=(AudioSettings lhs, AudioSettings rhs)
        {
            return !(lhs == rhs);
        }

        public override bool Equals(Object obj)
        {
            AudioSettings lhs = obj as AudioSettings;
            // Uses the overloaded == above, which answers false for a non-null lhs against null
            // without calling Equals.
            if (lhs == null)
                return false;
            else if (!base.Equals(obj))
                return false;

            // Fields are checked in declaration order, and the first mismatch returns false.
            AudioSettings rhs = (AudioSettings)obj;

            if (jitterBufferType != rhs.jitterBufferType)
                return false;
            if (jitterBufferPlayoutDelay != rhs.jitterBufferPlayoutDelay)
                return false;
            if (jitterLowWaterMark != rhs.jitterLowWaterMark)
                return false;
            if (enableLowWaterMarkAlgorithm != rhs.enableLowWaterMarkAlgorithm)
                return false;
            if (receiveGain != rhs.receiveGain)
                return false;
            if (transmitGain != rhs.transmitGain)
                return false;
            if (fullDuplex != rhs.fullDuplex)
                return false;
            if (echoCancellation != rhs.echoCancellation)
                return false;
            if (comfortNoise != rhs.comfortNoise)
                return false;
            if (ringToInternalPCSoundDevice != rhs.ringToInternalPCSoundDevice)
                return false;
            return true;
        }

        /// <summary>
        /// Defers to the base hash and uses none of the fields compared in Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override void SerializeProperties(XmlTextWriter xmlWriter)
        {
            // Each element name written here must match the name read back in
            // DeserializeProperties, or that field will not round-trip.
            xmlWriter.WriteElementString("jitterBufferType", JitterBufferTypes.GetNameFromType(jitterBufferType));
            // Convert.ToString gives plain decimal text, so 60 becomes "60", which GetElementAsInt
            // reads back.
            xmlWriter.WriteElementString("jitterBufferPlayoutDelay", Convert.ToString(jitterBufferPlayoutDelay));
            xmlWriter.WriteElementString("jitterLowWaterMark", Convert.ToString(jitterLowWaterMark));
            WriteBoolElement(xmlWriter, "enableLowWaterMarkAlgorithm", enableLowWaterMarkAlgorithm);
            xmlWriter.WriteElementString("receiveGain", receiveGain);
            xmlWriter.WriteElementString("transmitGain", transmitGain);
            WriteBoolElement(xmlWriter, "fullDuplex", fullDuplex);
            WriteBoolElement(xmlWriter, "echoCancellation", echoCancellation);
            WriteBoolElement(xmlWriter, "comfortNoise", comfortNoise);
            WriteBoolElement(xmlWriter, "ringToInternalPCSoundDevice", ringToInternalPCSoundDevice);
        }

        public override void DeserializeProperties(string sXML)
        {
            // Every field is assigned on read whether or not its element is present. What a
            // missing element yields depends on the XMLObject getters.
            jitterBufferType = JitterBufferTypes.GetTypeFromName(GetElement(sXML, "jitterBufferType"));
            jitterBufferPlayoutDelay = GetElementAsInt(sXML, "jitterBufferPlayoutDelay");
            jitterLowWaterMark = GetElementAsInt(sXML, "jitterLowWaterMark");
            enableLowWaterMarkAlgorithm = GetElementAsBool(sXML, "enableLowWaterMarkAlgorithm");
            receiveGain = GetElement(sXML, "receiveGain");
            transmitGain = GetElement(sXML, "transmitGain");
            fullDuplex = GetElementAsBool(sXML, "fullDuplex");
            echoCancellation = GetElementAsBool(sXML, "echoCancellation");
            comfortNoise = GetElementAsBool(sXML, "comfortNoise");
            ringToInternalPCSoundDevice = GetElementAsBool(sXML, "ringToInternalPCSoundDevice");
        }
    }
}
