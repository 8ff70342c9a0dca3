namespace Flare.SessionService.Interfaces
{
    /// <summary>
    /// Marks a session that is a conference.
    /// </summary>
    public interface IConference : IFlareSession
    {
    }
}
