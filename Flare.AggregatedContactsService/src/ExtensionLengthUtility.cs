/*
 * Picks the extension length: when dialing rules are on it reads a comma-separated configured
 * list, otherwise it uses DefaultExtensionLength of 3.
 */
using System;

namespace Flare.AggregatedContactsService
{
    public static class ExtensionLengthUtility
    {
        
        public static readonly int DefaultExtensionLength = 3;

        public static int GetExtensionLength(bool dialingRulesEnabled, string extensionLengthListConfigValue) 
        {
            if ( dialingRulesEnabled )
            {                
                string[] extensionList = extensionLengthListConfigValue.Split(',');
                // With several entries the smallest wins: "4,3,5" starts at 4, drops to 3 and
                // stays 3; an empty or non-numeric entry makes Int32.Parse throw.
                if (extensionList.Length > 1)
                {
                    int extensionLength = Int32.Parse(extensionList[0]);
                    foreach (string extension in extensionList)
                    {
                        if (extensionLength >= Int32.Parse(extension))
                        {
                            extensionLength = Int32.Parse(extension);
                        }
                    }
                    return extensionLength;
                }
                else
                {
                    // A single blank entry falls back to the default, while a null config value
                    // throws at Split before reaching here.
                    if (!String.IsNullOrWhiteSpace(extensionList[0]))
                    {
                        return Int32.Parse(extensionList[0]);
                    }
                   else
                     {
                        return DefaultExtensionLength;
                    }
                }
            }
            else
            {
                return DefaultExtensionLength;
            }
        }
    }
}
