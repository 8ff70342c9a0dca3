namespace DalteRix.Modules.Common.Events.EventArgs
{
    /// <summary>
    /// Payload of StartingNewConversationEvent, published when the user starts an outgoing call
    /// that has no session yet.
    /// </summary>
    public class StartingNewConversationArgs : System.EventArgs
    {
    }
}
