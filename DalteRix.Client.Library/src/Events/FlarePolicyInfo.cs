namespace DalteRix.Client.Library.Events
{
    /// <summary>
    /// Names the policy to switch to.
    /// </summary>
    public class FlarePolicyInfo
    {
        /// <summary>
        /// The identifier of the policy.
        /// </summary>
        public string PolicyName { get; set; }
    }
}
