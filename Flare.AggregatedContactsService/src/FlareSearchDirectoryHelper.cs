/*
 * Converts between FlareSearchDirectory values, their configured name strings and contact data
 * source types, so a directory selection can be stored as one delimited string and read back.
 * Personal, Outlook and Ldap map to the Ppm, Outlook and Ldap names in both directions; other enum
 * values become an empty name, and unknown names or sources become the enum's zero value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Flare.AggregatedContactsService.Enums;
using Flare.AggregatedContactsService.Constants;
using SparkManager;
using Flare.Framework.Utility;

namespace Flare.AggregatedContactsService
{
    public class FlareSearchDirectoryHelper
    {
        public static string ConvertDirectoryListToString(List<FlareSearchDirectory> directories)
        {
            List<string> list = new List<string>();
            string directoryName;
            foreach (FlareSearchDirectory type in directories)
            {
                directoryName = GetDirectoryName(type);
                // Duplicates are dropped keeping first-seen order; unmapped directories all give
                // an empty name, so at most one empty entry is written.
                if (!list.Contains(directoryName))
                {
                    list.Add(directoryName);
                }
            }
            // Items are joined with the shared ListDelimiter, the same delimiter
            // ConvertStringToDirectoryList splits on, so the output parses back.
            return ListHelper.ListToString(list, AggregatedContactsServiceConstants.ListDelimiter);
        }

        public static List<FlareSearchDirectory> ConvertStringToDirectoryList(string value)
        {
            List<FlareSearchDirectory> directories = new List<FlareSearchDirectory>();
            List<string> directoryNames = ListHelper.StringToList(value, AggregatedContactsServiceConstants.ListDelimiter);
            FlareSearchDirectory directory;
            foreach (string name in directoryNames)
            {
                directory = GetDirectoryType(name);
                // Every unrecognised name maps to the same zero value, so several of them collapse
                // into a single entry.
                if (!directories.Contains(directory))
                {
                    directories.Add(directory);
                }
            }
            return directories;
        }


        public static FlareSearchDirectory ConvertContactDataSourceToDirectory(ContactDataSource.TYPE dataSource)
        {
            // new FlareSearchDirectory() is the enum's zero value, returned for any data source
            // other than PPM, OUTLOOK and LDAP.
            FlareSearchDirectory directory = new FlareSearchDirectory();
            switch (dataSource)
            {
                case ContactDataSource.TYPE.PPM:
                    directory = FlareSearchDirectory.Personal;
                    break;
                case ContactDataSource.TYPE.OUTLOOK:
                    directory = FlareSearchDirectory.Outlook;
                    break;
                case ContactDataSource.TYPE.LDAP:
                    directory = FlareSearchDirectory.Ldap;
                    break;
                default:
                    break;
            }

            return directory;
        }

        private static string GetDirectoryName(FlareSearchDirectory type)
        {
            // Empty string is the name for any directory outside the three mapped values.
            string name = string.Empty;
            switch (type)
            {
                case FlareSearchDirectory.Personal:
                    name = AggregatedContactsServiceConstants.DirectoryPpm;
                    break;
                case FlareSearchDirectory.Outlook:
                    name = AggregatedContactsServiceConstants.DirectoryOutlook;
                    break;
                case FlareSearchDirectory.Ldap:
                    name = AggregatedContactsServiceConstants.DirectoryLdap;
                    break;
                default:
                    break;
            }
            return name;
        }

        private static FlareSearchDirectory GetDirectoryType(string name)
        {
            FlareSearchDirectory directory = new FlareSearchDirectory();
            // Names are compared with string ==, which is ordinal and case-sensitive, so only the
            // exact constant text matches.
            if (name == AggregatedContactsServiceConstants.DirectoryPpm)
            {
                directory = FlareSearchDirectory.Personal;
            }
            else if (name == AggregatedContactsServiceConstants.DirectoryOutlook)
            {
                directory = FlareSearchDirectory.Outlook;
            }
            else if (name == AggregatedContactsServiceConstants.DirectoryLdap)
            {
                directory = FlareSearchDirectory.Ldap;
            }
            return directory;
        }
    }
}
