namespace Flare.SessionService
{
    /// <summary>
    /// Adds nothing to GenericRequest and performs no operation.
    /// </summary>
    internal class NoOperationCommand : GenericRequest
    {
        /// <summary>
        /// Sends nothing; there is nothing that can fail.
        /// </summary>
        public override bool SendRequest()
        {
            return true;
        }
    }
}
