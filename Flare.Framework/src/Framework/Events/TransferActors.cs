namespace Flare.Framework.Events
{
    /// <summary>
    /// Names of the parties of a completed transfer, published with TransferSucceededEvent.
    /// </summary>
    public class TransferActors
    {
        public string TransfereeName { get; set; }

        public string TargetName { get; set; }
    }
}
