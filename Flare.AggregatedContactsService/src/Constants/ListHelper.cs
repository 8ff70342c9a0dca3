namespace Flare.AggregatedContactsService.Constants
{
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Turns lists of names into delimited strings and back.
    /// </summary>
    public static class ListHelper
    {
        public static string ListToString(List<string> list, char delimiter)
        {
            return string.Join(delimiter.ToString(), list);
        }

        /// <summary>
        /// Empty entries are dropped; a null or empty value gives an empty list.
        /// </summary>
        public static List<string> StringToList(string value, char delimiter)
        {
            if (string.IsNullOrEmpty(value))
            {
                return new List<string>();
            }

            return value.Split(delimiter).Select(item => item.Trim()).Where(item => item.Length > 0).ToList();
        }
    }
}
