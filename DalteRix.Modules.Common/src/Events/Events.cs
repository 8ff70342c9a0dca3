using DalteRix.Modules.Common.Events.EventArgs;
using Microsoft.Practices.Prism.Events;

namespace DalteRix.Modules.Common.Events
{
    /// <summary>
    /// Published on every change of the login state.
    /// </summary>
    public class LoginStatusEvent : CompositePresentationEvent<LoginStatusEventArg>
    {
    }

    /// <summary>
    /// Published when the staging area of a new conversation is shown or hidden.
    /// </summary>
    public class ConversationStagingAreaRenderEvent : CompositePresentationEvent<ConversationStagingAreaEventArg>
    {
    }

    /// <summary>
    /// Published when the application starts to shut down.
    /// </summary>
    public class ApplicationShuttingDownEvent : CompositePresentationEvent<object>
    {
    }

    /// <summary>
    /// Published when the calendar date changes.
    /// </summary>
    public class DateChangedEvent : CompositePresentationEvent<System.EventArgs>
    {
    }
}
