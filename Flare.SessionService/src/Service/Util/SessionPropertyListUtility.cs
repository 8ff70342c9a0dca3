/*
 * Queries and edits arrays of SparkManager Property objects by name, or by name and value. The
 * lookups return false for a null array, and the two name checks also return false for a blank
 * name. RemoveProperty and GetPropertyValue call CheckPropertyExists first, so they only search
 * for a name known to be present.
 */
using System.Linq;
using SparkManager;

namespace Flare.SessionService.Service.Util
{
    public class SessionPropertyListUtility
    {
        
        internal bool CheckPropertyExists(Property[] propertyList, string propertyName)
        {
            if (propertyList != null && !string.IsNullOrWhiteSpace(propertyName))
            {
                // String == compares case-sensitively, so "IsFocus" does not match "isfocus".
                return propertyList.Where(property => property.name == propertyName).Count() > 0;
            }
            return false;
        }

        internal bool CheckPropertyExists(Property[] propertyList, string propertyName, string propertyValue)
        {
            if (propertyList != null && !string.IsNullOrWhiteSpace(propertyName))
            {
                // propertyValue is not checked, so a null value matches properties whose value is
                // null.
                return propertyList.Where(property => property.name == propertyName && property.value == propertyValue).Count() > 0;
            }
            return false;
        }

        internal bool SipJoinTypeIsBridge(Property[] propertyList)
        {
            if (propertyList != null)
            {
                return (propertyList.Where(property => property.name == Constants.SessionServiceConstants.SipJoinTypeSessionPropertyName && property.value == Constants.SessionServiceConstants.BridgedSipJoinTypeSessionPropertyValue).Count() > 0);
            }
            return false;
        }

        internal Property[] RemoveProperty(Property[] properties, string propertyName)
        {
            // Only the first property with that name is removed; for [a, b, a], removing a gives
            // [b, a]. A null array or a blank name returns the input unchanged.
            if (properties != null && CheckPropertyExists(properties, propertyName))
            {
                var listProperties = properties.ToList();
                listProperties.RemoveAt(listProperties.FindIndex(p => p.name.Equals(propertyName)));
                // A new array is returned and the one passed in is left as it was, so callers must
                // use the result.
                properties = listProperties.ToArray();
            }
            return properties;
        }

        internal string GetPropertyValue(Property[] properties, string propertyName)
        {
            string result = null;
            if (properties != null && CheckPropertyExists(properties, propertyName))
            {
                var listProperties = properties.ToList();
                // Find returns the first match, so with duplicate names the earlier value wins; an
                // absent or blank name gives null.
                result = listProperties.Find(p => p.name.Equals(propertyName)).value;
            }
            return result;
        }
    }
}
