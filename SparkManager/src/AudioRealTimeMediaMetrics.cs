/*
 * Carries optional real-time audio readings: two voice-activity flags, record and play power,
 * remote energy, and two CPU usage figures. Each value is paired with a Specified flag.
 * SerializeProperties writes an element only when its flag is true. DeserializeProperties sets
 * each flag from the presence result of the matching GetElementAsBool or GetElementAsInt call, so
 * absence survives an XML round trip. Equality compares every value and every flag.
 */
#pragma warning disable 1591

namespace SparkManager
{
    using System.Xml.Serialization;


    public class AudioRealTimeMediaMetrics : XMLObject
    {
    
        /// <summary>
        /// Meaningful only while localVADSpecified is true, because serialization skips it
        /// otherwise.
        /// </summary>
        public bool localVAD;
    
        /// <summary>
        /// Set by DeserializeProperties from the read's presence result. Code that fills localVAD
        /// must also set this flag, or the value is never written.
        /// </summary>
        public bool localVADSpecified;
    
        public bool remoteVAD;
    
        public bool remoteVADSpecified;
    
        public int recordPower;
    
        public bool recordPowerSpecified;
    
        public int playPower;
    
        public bool playPowerSpecified;
    
        public int remoteEnergy;
    
        public bool remoteEnergySpecified;
    
        public int VECPUUsage;
    
        public bool VECPUUsageSpecified;
    
        public int systemCPUUsage;
    
        public bool systemCPUUsageSpecified;

        /// <summary>
        /// Two nulls are equal, exactly one null is unequal, and otherwise Equals compares all
        /// fourteen fields.
        /// </summary>
        public static bool operator ==(AudioRealTimeMediaMetrics lhs, AudioRealTimeMediaMetrics rhs)
        {
            if (((object)lhs) == null && ((object)rhs) == null) { return true; }
            if (((object)lhs) == null || ((object)rhs == null)) { return false; }
            return lhs.Equals(rhs);
        }

        public static bool operator !=(AudioRealTimeMediaMetrics lhs, AudioRealTimeMediaMetrics rhs)
        {
            return !(lhs == rhs);
        }

        public override bool Equals(object obj)
        {
            if ((obj as AudioRealTimeMediaMetrics) == null) {
                return false;
            }

            // The base class must agree before the fields here are checked.
            if (!base.Equals(obj)) {
                return false;
            }

            AudioRealTimeMediaMetrics oCompare = (AudioRealTimeMediaMetrics) obj;

            // Values are compared even when their flags are false. Two objects with the same flags
            // but different unused values are therefore unequal.
            if (this.localVAD != oCompare.localVAD) {
                return  false;
            }

            if (this.localVADSpecified != oCompare.localVADSpecified) {
                return  false;
            }

            if (this.remoteVAD != oCompare.remoteVAD) {
                return  false;
            }

            if (this.remoteVADSpecified != oCompare.remoteVADSpecified) {
                return  false;
            }

            if (this.recordPower != oCompare.recordPower) {
                return  false;
            }

            if (this.recordPowerSpecified != oCompare.recordPowerSpecified) {
                return  false;
            }

            if (this.playPower != oCompare.playPower) {
                return  false;
            }

            if (this.playPowerSpecified != oCompare.playPowerSpecified) {
                return  false;
            }

            if (this.remoteEnergy != oCompare.remoteEnergy) {
                return  false;
            }

            if (this.remoteEnergySpecified != oCompare.remoteEnergySpecified) {
                return  false;
            }

            if (this.VECPUUsage != oCompare.VECPUUsage) {
                return  false;
            }

            if (this.VECPUUsageSpecified != oCompare.VECPUUsageSpecified) {
                return  false;
            }

            if (this.systemCPUUsage != oCompare.systemCPUUsage) {
                return  false;
            }

            if (this.systemCPUUsageSpecified != oCompare.systemCPUUsageSpecified) {
                return  false;
            }

            return true;
        }

        /// <summary>
        /// Returns the base class hash without mixing in any of the readings.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override void SerializeProperties(System.Xml.XmlTextWriter xmlWriter)
        {
            // Each Specified flag gates its element. An unset flag leaves the element out, so
            // default values such as 0 or false are not sent.
            if(this.localVADSpecified) {
                // Booleans go through the base helper WriteBoolElement, while the integers below
                // use Convert.ToString.
                WriteBoolElement(xmlWriter, "localVAD", this.localVAD);
            }
            if(this.remoteVADSpecified) {
                WriteBoolElement(xmlWriter, "remoteVAD", this.remoteVAD);
            }
            if(this.recordPowerSpecified) {
                xmlWriter.WriteElementString("recordPower", System.Convert.ToString(this.recordPower));
            }
            if(this.playPowerSpecified) {
                xmlWriter.WriteElementString("playPower", System.Convert.ToString(this.playPower));
            }
            if(this.remoteEnergySpecified) {
                xmlWriter.WriteElementString("remoteEnergy", System.Convert.ToString(this.remoteEnergy));
            }
            if(this.VECPUUsageSpecified) {
                xmlWriter.WriteElementString("VECPUUsage", System.Convert.ToString(this.VECPUUsage));
            }
            if(this.systemCPUUsageSpecified) {
                xmlWriter.WriteElementString("systemCPUUsage", System.Convert.ToString(this.systemCPUUsage));
            }
        }


        public override void DeserializeProperties(string sXML)
        {
            // One flag variable serves every read. Each Specified field is assigned straight after
            // its call so it captures that call's result before the next call passes the same
            // variable by ref again.
            bool bSpecified = false;

            // Reordering these pairs is safe only if each value line stays directly before its own
            // Specified assignment.
            this.localVAD = GetElementAsBool(sXML, "localVAD", ref bSpecified);
            this.localVADSpecified = bSpecified;
            this.remoteVAD = GetElementAsBool(sXML, "remoteVAD", ref bSpecified);
            this.remoteVADSpecified = bSpecified;
            this.recordPower = GetElementAsInt(sXML, "recordPower", ref bSpecified);
            this.recordPowerSpecified = bSpecified;
            this.playPower = GetElementAsInt(sXML, "playPower", ref bSpecified);
            this.playPowerSpecified = bSpecified;
            this.remoteEnergy = GetElementAsInt(sXML, "remoteEnergy", ref bSpecified);
            this.remoteEnergySpecified = bSpecified;
            this.VECPUUsage = GetElementAsInt(sXML, "VECPUUsage", ref bSpecified);
            this.VECPUUsageSpecified = bSpecified;
            this.systemCPUUsage = GetElementAsInt(sXML, "systemCPUUsage", ref bSpecified);
            this.systemCPUUsageSpecified = bSpecified;
    }
    }
}
