namespace DalteRix.Shell.Enums
{
    /// <summary>
    /// How much height a conversation line takes in the shell: Active, Ringing and Alert lines are
    /// full lines, Held, Ignored and LineInUse lines are collapsed, and Setup is the panel for a
    /// new conversation.
    /// </summary>
    public enum ConversationHeightState
    {
        Setup,
        Active,
        Ringing,
        Alert,
        Held,
        Ignored,
        LineInUse
    }
}
