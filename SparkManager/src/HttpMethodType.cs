/*
 * Maps HTTP method names to enum values and back. Only GET and POST are recognised, and anything
 * else becomes UNDEFINED or an empty name.
 */
using System;

namespace SparkManager
{
    public class HttpMethodType
    {
        public enum TYPE
        {
            UNDEFINED,
            GET,
            POST,
        }
        public static string GetNameFromType(TYPE eType)
        {

            switch (eType)
            {
                case TYPE.GET: return "GET";
                case TYPE.POST: return "POST";
            }

            return "";
        }
        public static TYPE GetTypeFromName(string sName)
        {
            // Matching is case-sensitive, so "get" returns UNDEFINED. A null sName throws.
            if (sName.CompareTo("GET") == 0)
            {
                return TYPE.GET;
            }
            else if (sName.CompareTo("POST") == 0)
            {
                return TYPE.POST;
            }

            return TYPE.UNDEFINED;
        }
    };
}
