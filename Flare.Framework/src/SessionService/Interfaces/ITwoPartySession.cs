namespace Flare.SessionService.Interfaces
{
    using Flare.Framework.Enums;
    using Flare.SessionService.Enums;

    /// <summary>
    /// TwoPartySession interface declaration
    /// </summary>
    public interface ITwoPartySession : IFlareSession
    {
        bool IsBeingEscalated { get; set; }

        /// <summary>
        /// When we are trying to escalate, and the conference is 
        /// being formed, this property should be set to false if for 
        /// any reason one of the 2party sessions could not be escalated
        /// </summary>
        bool EscalationSucceeded { get; set; }
    }
}
