/*
 * Converts access control categories between the TYPE enum and the lowercase names "presence",
 * "im", "voice" and "video"; each defined member round-trips, so
 * GetTypeFromName(GetNameFromType(TYPE.IM)) gives TYPE.IM.
 */
using System;

namespace SparkManager
{
    public class AccessControlType
    {
        /// <summary>
        /// UNDEFINED is 0, so an unset TYPE field reads as no category; PRESENCE through VIDEO take
        /// 1 to 4.
        /// </summary>
        public enum TYPE { UNDEFINED = 0, PRESENCE, IM, VOICE, VIDEO }
        public static string GetNameFromType(TYPE eType)
        {
            string sType = "";

            switch (eType)
            {
                case TYPE.PRESENCE:
                    sType = "presence";
                    break;
                case TYPE.IM:
                    sType = "im";
                    break;
                case TYPE.VOICE:
                    sType = "voice";
                    break;
                case TYPE.VIDEO:
                    sType = "video";
                    break;
                // UNDEFINED and out-of-range casts return "", which GetTypeFromName maps back to
                // UNDEFINED.
                default:
                    break;
            }
            return sType;
        }
        public static TYPE GetTypeFromName(string sName)
        {
            // Names must be lowercase as written, so "IM" returns UNDEFINED; a null sName throws.
            if (sName.CompareTo("presence") == 0)
            {
                return TYPE.PRESENCE;
            }
            else if (sName.CompareTo("im") == 0)
            {
                return TYPE.IM;
            }
            else if (sName.CompareTo("voice") == 0)
            {
                return TYPE.VOICE;
            }
            else if (sName.CompareTo("video") == 0)
            {
                return TYPE.VIDEO;
            }
            return TYPE.UNDEFINED;
        }
    }
}
