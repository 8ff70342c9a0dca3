namespace Flare.SessionService
{
    /// <summary>
    /// Adds nothing to GenericRequest and performs no operation.
    /// </summary>
    internal class NoOperationCommand : GenericRequest
    {
    }
}
