using Flare.SessionService.Interfaces;

namespace DalteRix.Modules.Common.Events.EventArgs
{
    /// <summary>
    /// Payload of ConversationStagingAreaRenderEvent: the session whose staging area is shown
    /// (IsVisible) or hidden.
    /// </summary>
    public class ConversationStagingAreaEventArg : System.EventArgs
    {
        public IFlareSession Session { get; set; }

        public bool IsVisible { get; set; }
    }
}
