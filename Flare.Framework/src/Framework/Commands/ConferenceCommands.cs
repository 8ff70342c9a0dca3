/*
 * Each command sends one engine request for a conference and tells its response handler how the
 * engine answered. A subclass builds the request in CreateRequest, mostly from
 * Conference.ConferenceId, and names the status for RC_SUCCESS and for every other code. The
 * caller constructs the command and calls ExecuteNext; AbstractCommand then sends the request
 * under a fresh request id, waits for the response carrying that id, and passes the chosen status
 * with the command as context.
 */
using System.Collections.Generic;
using Flare.Framework.Base;
using Flare.Framework.Enums;
using Flare.Framework.Interfaces;
using Flare.SessionService.Interfaces;
using SparkManager;

namespace Flare.Framework.Commands
{
    /// <summary>
    /// Base of the commands on a conference, which the engine knows by its conference id.
    /// </summary>
    public abstract class ConferenceCommand : AbstractCommand
    {
        /// <summary>
        /// Takes the engine from the container through the base constructor, so an IEngine must be
        /// registered before any conference command is built.
        /// </summary>
        protected ConferenceCommand(IFlareSession conference, ICommandResponseHandler responseHandler)
            : base(responseHandler)
        {
            this.Conference = conference;
        }

        /// <summary>
        /// Read in CreateRequest, which ExecuteNext calls, so the id and video flag used are those
        /// the session has at send time, not at construction.
        /// </summary>
        public IFlareSession Conference { get; private set; }
    }

    /// <summary>
    /// Puts a conference on hold.
    /// </summary>
    public class HoldConferenceCommand : ConferenceCommand
    {
        public HoldConferenceCommand(IFlareSession conference, ICommandResponseHandler responseHandler)
            : base(conference, responseHandler)
        {
        }

        /// <summary>
        /// Hold is reported only for status code RC_SUCCESS; any other code reports
        /// ConferenceHoldFailed.
        /// </summary>
        protected override SparkResponseStatusType SuccessStatus
        {
            get { return SparkResponseStatusType.Hold; }
        }

        protected override SparkResponseStatusType FailureStatus
        {
            get { return SparkResponseStatusType.ConferenceHoldFailed; }
        }

        /// <summary>
        /// A null Conference throws here inside ExecuteNext, before the command subscribes to
        /// engine messages or sends anything.
        /// </summary>
        protected override BaseRequest CreateRequest()
        {
            return new ConferenceHoldRequest { conferenceId = this.Conference.ConferenceId };
        }
    }

    /// <summary>
    /// Takes a conference off hold. The other managed sessions and the device mute state are not
    /// needed: the engine holds the other calls and keeps the device mute itself.
    /// </summary>
    public class UnholdConferenceCommand : ConferenceCommand
    {
        public UnholdConferenceCommand(IFlareSession conference, IList<IFlareSession> sessionsManaged, bool isDeviceAudioMuted, ICommandResponseHandler responseHandler)
            : base(conference, responseHandler)
        {
        }

        /// <summary>
        /// Unhold pairs with the Hold status that HoldConferenceCommand reports for the same
        /// conference id.
        /// </summary>
        protected override SparkResponseStatusType SuccessStatus
        {
            get { return SparkResponseStatusType.Unhold; }
        }

        protected override SparkResponseStatusType FailureStatus
        {
            get { return SparkResponseStatusType.UnholdConferenceReqFailed; }
        }

        protected override BaseRequest CreateRequest()
        {
            return new ConferenceResumeRequest { conferenceId = this.Conference.ConferenceId };
        }
    }

    /// <summary>
    /// Leaves a conference, or ends it for everyone when dropAllParticipants is set.
    /// </summary>
    public class EndConferenceSessionCommand : ConferenceCommand
    {
        private readonly bool dropAllParticipants;

        public EndConferenceSessionCommand(IFlareSession conference, bool dropAllParticipants, ICommandResponseHandler responseHandler)
            : base(conference, responseHandler)
        {
            this.dropAllParticipants = dropAllParticipants;
        }

        /// <summary>
        /// The same completion status is reported whether or not dropAllParticipants was set, so a
        /// handler can't tell the two kinds of end apart from it.
        /// </summary>
        protected override SparkResponseStatusType SuccessStatus
        {
            get { return SparkResponseStatusType.AACEndSessionRequestComplete; }
        }

        protected override SparkResponseStatusType FailureStatus
        {
            get { return SparkResponseStatusType.EndConferenceRequestFailed; }
        }

        protected override BaseRequest CreateRequest()
        {
            return new EndConferenceRequest { conferenceId = this.Conference.ConferenceId, dropAllParticipants = this.dropAllParticipants };
        }
    }

    /// <summary>
    /// Joins an incoming conference with the conference's media (audio, or video for a video
    /// conference).
    /// </summary>
    public class AcceptIncomingAACConferenceCommand : ConferenceCommand
    {
        public AcceptIncomingAACConferenceCommand(IFlareSession conference, ICommandResponseHandler responseHandler)
            : base(conference, responseHandler)
        {
        }

        protected override SparkResponseStatusType SuccessStatus
        {
            get { return SparkResponseStatusType.AcceptIncomingConferenceSucceeded; }
        }

        protected override SparkResponseStatusType FailureStatus
        {
            get { return SparkResponseStatusType.AcceptIncomingConferenceFailed; }
        }

        protected override BaseRequest CreateRequest()
        {
            // For example a session with IsVideo true is accepted with VIDEO, and one with IsVideo
            // false with AUDIO.
            return new AcceptConferenceRequest { conferenceId = this.Conference.ConferenceId, mediaType = this.Conference.IsVideo ? MediaType.TYPE.VIDEO : MediaType.TYPE.AUDIO };
        }
    }

    /// <summary>
    /// Declines an incoming conference.
    /// </summary>
    public class IgnoreIncomingConferenceCommand : ConferenceCommand
    {
        private readonly int conferenceId;

        /// <summary>
        /// The id to deny is passed separately and stored; the request does not read
        /// Conference.ConferenceId.
        /// </summary>
        public IgnoreIncomingConferenceCommand(IFlareSession conference, int conferenceId, ICommandResponseHandler responseHandler)
            : base(conference, responseHandler)
        {
            this.conferenceId = conferenceId;
        }

        protected override SparkResponseStatusType SuccessStatus
        {
            get { return SparkResponseStatusType.IgnoreSessionReqSuccess; }
        }

        protected override SparkResponseStatusType FailureStatus
        {
            get { return SparkResponseStatusType.IgnoreSessionReqFailed; }
        }

        protected override BaseRequest CreateRequest()
        {
            // Because only the stored id is read, the request is built even when conference is
            // null; the response still reaches the handler with this command as context.
            return new DenyConferenceRequest { conferenceId = this.conferenceId };
        }
    }
}
