/*
 * Converts jitter buffer modes between the TYPE enum and the names "jbNone", "jbStatic" and
 * "jbDynamic", with UNDEFINED and "" marking anything unmatched.
 */
using System;

namespace SparkManager
{
    public class JitterBufferTypes
    {
        /// <summary>
        /// JBNONE, with value 1, is a real mode distinct from UNDEFINED, with value 0.
        /// </summary>
        public enum TYPE { UNDEFINED = 0, JBNONE, JBSTATIC, JBDYNAMIC }
        public static string GetNameFromType(TYPE eType)
        {
            string sType = "";

            switch(eType)
            {
            case TYPE.JBNONE:
                sType = "jbNone";
                break;
            case TYPE.JBSTATIC:
                    sType = "jbStatic";
                    break;
            case TYPE.JBDYNAMIC:
                    sType = "jbDynamic";
                    break;
              // UNDEFINED, or a cast value beyond 3, returns "".
              default:
                    break;
            }
            return sType;
        }
        public static TYPE GetTypeFromName(string sName)
        {
            // Names must keep the "jb" prefix and exact case, so "none" or "JbNone" gives
            // UNDEFINED.
            if(sName.CompareTo("jbNone") == 0)
            {
                return TYPE.JBNONE;
            }
            else if(sName.CompareTo("jbStatic") == 0)
            {
                return TYPE.JBSTATIC;
            }
            else if(sName.CompareTo("jbDynamic") == 0)
            {
                return TYPE.JBDYNAMIC;
            }
            return TYPE.UNDEFINED;
        }
    }
}
