/*
 * Converts video restriction causes to and from their camelCase text names. GetNameFromType and
 * GetTypeFromName use the same nine name strings, so those nine values round-trip. Any other value
 * becomes an empty string going out and UNDEFINED coming back.
 */
using System;

namespace SparkManager
{
    public class ConferenceVideoCapabilitiesRestrictionCause
    {
        /// <summary>
        /// UNDEFINED is the first member, so it is the default value of any TYPE field. It is also
        /// what GetTypeFromName returns for any name it does not recognize.
        /// </summary>
        public enum TYPE
        {
            UNDEFINED,

            DECLINEDINSUFFICIENTWANBANDWIDTH,
            DECLINEDNOTENABLEDFORUSER,
            DECLINEDNOTENABLEDFORCONFERENCE,
            REDUCEDMAXBANDWIDTHFORCONFERENCE,
            DECLINEDMAXBANDWIDTHFORUSER,
            REDUCEDMAXBANDWIDTHFORUSER,
            REDUCEDPRIORITY,
            DECLINEDUNKNOWNLOCATION,
            DECLINEDNOLICENSE,
            /// <summary>
            /// The members from here down have no case in either method: GetNameFromType returns an
            /// empty string for them, and no name parses back to them.
            /// </summary>
            MediaRequestRejected,
            ConfParamUpdate,
            RemoteEndpointVideoNotEnabled,
            LocalCPUOverload,
            LocalCPUOverloadReset,
            DurationTimeRestriction,
            BwTimeRestriction,
            BwMinimumRestriction,
            NetworkOutageRestriction
        }

        public static string GetNameFromType(TYPE eType)
        {
            switch (eType)
            {
                case TYPE.DECLINEDINSUFFICIENTWANBANDWIDTH:
                    return "declinedInsufficientWANBandwidth";
                case TYPE.DECLINEDNOTENABLEDFORUSER:
                    return "declinedNotEnabledForUser";
                case TYPE.DECLINEDNOTENABLEDFORCONFERENCE:
                    return "declinedNotEnabledForConference";
                case TYPE.REDUCEDMAXBANDWIDTHFORCONFERENCE:
                    return "reducedMaxBandwidthForConference";
                case TYPE.DECLINEDMAXBANDWIDTHFORUSER:
                    return "declinedMaxBandwidthForUser";
                case TYPE.REDUCEDMAXBANDWIDTHFORUSER:
                    return "reducedMaxBandwidthForUser";
                case TYPE.REDUCEDPRIORITY:
                    return "reducedPriority";
                case TYPE.DECLINEDUNKNOWNLOCATION:
                    return "declinedUnknownLocation";
                case TYPE.DECLINEDNOLICENSE:
                    return "declinedNoLicense";
                // Covers UNDEFINED and the nine members declared after DECLINEDNOLICENSE; passing
                // the returned "" to GetTypeFromName yields UNDEFINED.
                default:
                    return "";
            }
        }

        public static TYPE GetTypeFromName(string sName)
        {
            // CompareTo compares case-sensitively, so "DeclinedNoLicense" matches nothing and ends
            // as UNDEFINED. A null sName throws NullReferenceException here instead of reaching
            // the fallback.
            if (sName.CompareTo("declinedInsufficientWANBandwidth") == 0)
                return TYPE.DECLINEDINSUFFICIENTWANBANDWIDTH;
            else if (sName.CompareTo("declinedNotEnabledForUser") == 0)
                return TYPE.DECLINEDNOTENABLEDFORUSER;
            else if (sName.CompareTo("declinedNotEnabledForConference") == 0)
                return TYPE.DECLINEDNOTENABLEDFORCONFERENCE;
            else if (sName.CompareTo("reducedMaxBandwidthForConference") == 0)
                return TYPE.REDUCEDMAXBANDWIDTHFORCONFERENCE;
            else if (sName.CompareTo("declinedMaxBandwidthForUser") == 0)
                return TYPE.DECLINEDMAXBANDWIDTHFORUSER;
            else if (sName.CompareTo("reducedMaxBandwidthForUser") == 0)
                return TYPE.REDUCEDMAXBANDWIDTHFORUSER;
            else if (sName.CompareTo("reducedPriority") == 0)
                return TYPE.REDUCEDPRIORITY;
            else if (sName.CompareTo("declinedUnknownLocation") == 0)
                return TYPE.DECLINEDUNKNOWNLOCATION;
            else if (sName.CompareTo("declinedNoLicense") == 0)
                return TYPE.DECLINEDNOLICENSE;

            // Reached for empty, misspelled or differently cased names.
            return TYPE.UNDEFINED;
        }
    }
}
