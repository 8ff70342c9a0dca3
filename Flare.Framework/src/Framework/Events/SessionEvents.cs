using Flare.Framework.Enums;
using Flare.SessionService.Interfaces;
using Microsoft.Practices.Prism.Events;

namespace Flare.Framework.Events
{
    /// <summary>
    /// Prism event raised when something happens to a session (FlareSessionChangeInfo.Type says what).
    /// </summary>
    public class FlareSessionChangeEvent : CompositePresentationEvent<FlareSessionChangeInfo>
    {
    }

    /// <summary>
    /// Payload of FlareSessionChangeEvent: the session, what happened, an optional value and, for
    /// events between two sessions, the other session.
    /// </summary>
    public class FlareSessionChangeInfo
    {
        public FlareSessionChangeInfo(IFlareSession session, FlareSessionEventType type)
            : this(session, type, null)
        {
        }

        public FlareSessionChangeInfo(IFlareSession session, FlareSessionEventType type, object data)
        {
            this.Session = session;
            this.Type = type;
            this.Data = data;
        }

        public IFlareSession Session { get; private set; }

        public FlareSessionEventType Type { get; private set; }

        public object Data { get; private set; }

        public IFlareSession TargetSession { get; set; }
    }

    /// <summary>
    /// Prism event raised when a property of a session changes.
    /// </summary>
    public class SessionPropertyChangeEvent : CompositePresentationEvent<SessionPropertyChangeInfo>
    {
    }

    /// <summary>
    /// Payload of SessionPropertyChangeEvent: the session, the property and its new value.
    /// </summary>
    public class SessionPropertyChangeInfo
    {
        public SessionPropertyChangeInfo(IFlareSession session, SessionPropertyEventType type, object data)
        {
            this.Session = session;
            this.Type = type;
            this.Data = data;
        }

        public IFlareSession Session { get; private set; }

        public SessionPropertyEventType Type { get; private set; }

        public object Data { get; private set; }
    }

    /// <summary>
    /// Prism event raised when a property of a session's participant changes.
    /// </summary>
    public class ParticipantPropertyChangeEvent : CompositePresentationEvent<ParticipantPropertyChangeInfo>
    {
    }

    /// <summary>
    /// Payload of ParticipantPropertyChangeEvent: the session, the participant, the property and its
    /// new value.
    /// </summary>
    public class ParticipantPropertyChangeInfo
    {
        public ParticipantPropertyChangeInfo(IFlareSession session, IParticipant participant, ParticipantPropertyEventType type, object data)
        {
            this.Session = session;
            this.Participant = participant;
            this.Type = type;
            this.Data = data;
        }

        public IFlareSession Session { get; private set; }

        public IParticipant Participant { get; private set; }

        public ParticipantPropertyEventType Type { get; private set; }

        public object Data { get; private set; }
    }

    /// <summary>
    /// Prism event raised by the session service (sessions added or removed, free lines changed).
    /// </summary>
    public class SessionServiceChangeEvent : CompositePresentationEvent<SessionServiceChangeInfo>
    {
    }

    /// <summary>
    /// Payload of SessionServiceChangeEvent: what changed and its value (e.g. the free line count).
    /// </summary>
    public class SessionServiceChangeInfo
    {
        public SessionServiceChangeInfo(SessionServiceEventType type, object data)
        {
            this.Type = type;
            this.Data = data;
        }

        public SessionServiceEventType Type { get; private set; }

        public object Data { get; private set; }
    }

    /// <summary>
    /// Prism event raised when web collaboration is switched on or off for a session.
    /// </summary>
    public class CollabToggleActionEvent : CompositePresentationEvent<IFlareSession>
    {
    }

    /// <summary>
    /// Prism event that republishes the engine's response status for a session.
    /// </summary>
    public class SparkResponseStatusEvent : CompositePresentationEvent<Flare.Framework.CustomEventArgs.SparkResponseStatusEventArgs>
    {
    }

    /// <summary>
    /// Prism event raised when a transfer failed.
    /// </summary>
    public class TransferFailedEvent : CompositePresentationEvent<TransferSessionResponsePayload>
    {
    }

    /// <summary>
    /// Payload of TransferFailedEvent: the status and the sessions of the transfer.
    /// </summary>
    public class TransferSessionResponsePayload
    {
        public TransferSessionResponsePayload(SparkResponseStatusType responseType, IFlareSession transfereeSession)
            : this(responseType, transfereeSession, null)
        {
        }

        public TransferSessionResponsePayload(SparkResponseStatusType responseType, IFlareSession transfereeSession, IFlareSession transferTargetSession)
        {
            this.ResponseType = responseType;
            this.TransfereeSession = transfereeSession;
            this.TransferTargetSession = transferTargetSession;
        }

        public SparkResponseStatusType ResponseType { get; private set; }

        public IFlareSession TransfereeSession { get; private set; }

        public IFlareSession TransferTargetSession { get; private set; }
    }
}
