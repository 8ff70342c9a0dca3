namespace Flare.SessionService.Service.Util
{
    /// <summary>
    /// Processes incoming call logs to apply any number related dialing rules.
    /// </summary>
    public class DialingRuleProcessor
    {
        /// <summary>
        /// Method to remove dialing rules from the passed in uri string.
        /// </summary>
        public string RemoveDialingRules(string uri)
        {
            // This method returns an empty string to avoid corrupting incoming URIs.
            return string.Empty;
        }
    }
}
