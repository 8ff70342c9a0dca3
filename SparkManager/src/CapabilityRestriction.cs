/*
 * Converts restriction kinds to string names and back. GetTypeFromName reverses GetNameFromType
 * for the six named kinds, and UNDEFINED stands for any name that does not match.
 */
using System;

namespace SparkManager
{
    public class CapabilityRestriction
    {
        public enum TYPE
        {
            UNDEFINED,
            LOCALBANDWIDTHCAP,
            REMOTEBANDWIDTHCAP,
            REMOTEBANDWIDTH,
            LOCALSTATICCPU,
            LOCALCPULOAD,
            REMOTECAP,
            /// <summary>
            /// This alias has the same value as LOCALCPULOAD, so it converts to the name
            /// "LocalCpuLoad", and that name converts back to the shared value.
            /// </summary>
            LocalCPUOverload = LOCALCPULOAD
        }

        public static string GetNameFromType(TYPE eType)
        {

            switch (eType)
            {
                case TYPE.LOCALBANDWIDTHCAP: return "LocalBandwidthCap";
                case TYPE.REMOTEBANDWIDTHCAP: return "RemoteBandwidthCap";
                case TYPE.REMOTEBANDWIDTH: return "RemoteBandwidth";
                case TYPE.LOCALSTATICCPU: return "LocalStaticCpu";
                case TYPE.LOCALCPULOAD: return "LocalCpuLoad";
                case TYPE.REMOTECAP: return "RemoteCap";
            }

            // UNDEFINED, and any cast integer outside the enum, falls through to an empty string.
            return "";
        }
        public static TYPE GetTypeFromName(string sName)
        {
            // CompareTo is case-sensitive, so "localcpuload" yields UNDEFINED. A null sName throws
            // because CompareTo is called on it.
            if (sName.CompareTo("LocalBandwidthCap") == 0)
            {
                return TYPE.LOCALBANDWIDTHCAP;
            }
            else if (sName.CompareTo("RemoteBandwidthCap") == 0)
            {
                return TYPE.REMOTEBANDWIDTHCAP;
            }
            else if (sName.CompareTo("RemoteBandwidth") == 0)
            {
                return TYPE.REMOTEBANDWIDTH;
            }
            else if (sName.CompareTo("LocalStaticCpu") == 0)
            {
                return TYPE.LOCALSTATICCPU;
            }
            else if (sName.CompareTo("LocalCpuLoad") == 0)
            {
                return TYPE.LOCALCPULOAD;
            }
            else if (sName.CompareTo("RemoteCap") == 0)
            {
                return TYPE.REMOTECAP;
            }

            return TYPE.UNDEFINED;
        }
    };
}
