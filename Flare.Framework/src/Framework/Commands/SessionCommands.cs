/*
 * Wraps the engine's call-control actions on a single session (answering, declining, ending,
 * holding, resuming, muting, transferring, joining and placing calls) as AbstractCommand
 * subclasses. Each class keeps its inputs in readonly fields or properties, and its CreateRequest
 * override turns them into one engine request. SuccessStatus and FailureStatus give the status
 * pair tied to each command. Most commands derive from SessionCommand and read the session's
 * ConnectionId when the request is built. The two commands for incoming calls take their
 * connection id directly instead. Only CreateP2PSessionCommand examines the response, and it
 * writes the engine's new connection id back into its session.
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
    /// Answers an incoming call with the session's media (audio, or video for a video session).
    /// </summary>
    public class AcceptIncomingSessionCommand : AbstractCommand
    {
        /// <summary>
        /// The session is used here only to read IsVideo when the request is built and to hand back
        /// through GetSession. The request is addressed by the connectionId field, not by the
        /// session's own ConnectionId.
        /// </summary>
        private readonly IFlareSession session;
        private readonly int connectionId;

        public AcceptIncomingSessionCommand(IFlareSession session, int connectionId, int targetId, ICommandResponseHandler responseHandler)
            : base(responseHandler)
        {
            this.session = session;
            this.connectionId = connectionId;
        }

        /// <summary>
        /// A method rather than a property, unlike the Session property of the other commands. It
        /// returns the same session object that was passed to the constructor.
        /// </summary>
        public IFlareSession GetSession()
        {
            return this.session;
        }

        protected override SparkResponseStatusType SuccessStatus
        {
            get { return SparkResponseStatusType.AcceptIncomingSessionSucceeded; }
        }

        protected override SparkResponseStatusType FailureStatus
        {
            get { return SparkResponseStatusType.AcceptIncomingSessionFailed; }
        }

        protected override BaseRequest CreateRequest()
        {
            // Answers with video only for a video session; an audio-only incoming call gives
            // MediaType.TYPE.AUDIO. The id sent is the constructor's connectionId as given, not a
            // value read from the session.
            return new AcceptSessionRequest { connectionId = this.connectionId, type = this.session.IsVideo ? MediaType.TYPE.VIDEO : MediaType.TYPE.AUDIO };
        }
    }

    /// <summary>
    /// Declines an incoming call with the given denial code.
    /// </summary>
    public class IgnoreIncomingSessionCommand : AbstractCommand
    {
        /// <summary>
        /// The session is exposed through Session but is not sent; the request carries only these
        /// two numbers.
        /// </summary>
        private readonly int connectionId;
        private readonly int denialCode;

        public IgnoreIncomingSessionCommand(IFlareSession session, int connectionId, int denialCode, ICommandResponseHandler responseHandler)
            : base(responseHandler)
        {
            this.Session = session;
            this.connectionId = connectionId;
            this.denialCode = denialCode;
        }

        public IFlareSession Session { get; private set; }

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
            // denialCode is passed through unchanged, with no check or mapping here.
            return new DenySessionRequest { connectionId = this.connectionId, denialCode = this.denialCode };
        }
    }

    /// <summary>
    /// Base of the commands on one two-party session, which the engine knows by its connection id.
    /// </summary>
    public abstract class SessionCommand : AbstractCommand
    {
        /// <summary>
        /// Every subclass in this file reads Session in CreateRequest, so a null session makes
        /// building the request throw a NullReferenceException.
        /// </summary>
        protected SessionCommand(IFlareSession session, ICommandResponseHandler responseHandler)
            : base(responseHandler)
        {
            this.Session = session;
        }

        /// <summary>
        /// The private setter fixes the session for the command's lifetime. Its ConnectionId is
        /// read fresh on each CreateRequest, so an id set on the session later is the one that is
        /// sent.
        /// </summary>
        public IFlareSession Session { get; private set; }
    }

    /// <summary>
    /// Ends a two-party call.
    /// </summary>
    public class EndP2PSessionCommand : SessionCommand
    {
        public EndP2PSessionCommand(IFlareSession session, ICommandResponseHandler responseHandler)
            : base(session, responseHandler)
        {
        }

        /// <summary>
        /// Here, as in the hold, unhold, mute, unmute and create commands, the success status is a
        /// call-state value such as Terminate. The failure status, by contrast, names the request
        /// that failed.
        /// </summary>
        protected override SparkResponseStatusType SuccessStatus
        {
            get { return SparkResponseStatusType.Terminate; }
        }

        protected override SparkResponseStatusType FailureStatus
        {
            get { return SparkResponseStatusType.EndSessionReqFailed; }
        }

        protected override BaseRequest CreateRequest()
        {
            return new EndSessionRequest { connectionId = this.Session.ConnectionId };
        }
    }

    /// <summary>
    /// Puts a two-party call on hold.
    /// </summary>
    public class HoldP2PSessionCommand : SessionCommand
    {
        public HoldP2PSessionCommand(IFlareSession session, ICommandResponseHandler responseHandler)
            : base(session, responseHandler)
        {
        }

        protected override SparkResponseStatusType SuccessStatus
        {
            get { return SparkResponseStatusType.Hold; }
        }

        protected override SparkResponseStatusType FailureStatus
        {
            get { return SparkResponseStatusType.HoldSessionReqFailed; }
        }

        protected override BaseRequest CreateRequest()
        {
            // Holds only this connection; nothing in this command touches other sessions.
            return new HoldSessionRequest { connectionId = this.Session.ConnectionId };
        }
    }

    /// <summary>
    /// Takes a two-party call off hold. The other managed sessions and the device mute state are
    /// not needed: the engine holds the other calls and keeps the device mute itself.
    /// </summary>
    public class UnholdP2PSessionCommand : SessionCommand
    {
        public UnholdP2PSessionCommand(IFlareSession session, IList<IFlareSession> sessionsManaged, bool isDeviceAudioMuted, ICommandResponseHandler responseHandler)
            : base(session, responseHandler)
        {
        }

        protected override SparkResponseStatusType SuccessStatus
        {
            get { return SparkResponseStatusType.Unhold; }
        }

        protected override SparkResponseStatusType FailureStatus
        {
            get { return SparkResponseStatusType.UnholdP2PSessionReqFailed; }
        }

        protected override BaseRequest CreateRequest()
        {
            return new UnholdSessionRequest { connectionId = this.Session.ConnectionId };
        }
    }

    /// <summary>
    /// Mutes the audio, or the video, that a call sends.
    /// </summary>
    public class SessionMuteCommand : SessionCommand
    {
        private readonly bool isVideo;

        public SessionMuteCommand(IFlareSession session, bool isVideo, ICommandResponseHandler responseHandler)
            : base(session, responseHandler)
        {
            this.isVideo = isVideo;
        }

        protected override SparkResponseStatusType SuccessStatus
        {
            get { return SparkResponseStatusType.Mute; }
        }

        protected override SparkResponseStatusType FailureStatus
        {
            get { return SparkResponseStatusType.SessionMuteReqFailed; }
        }

        protected override BaseRequest CreateRequest()
        {
            // The flag picks the media: true gives VIDEO and false gives AUDIO. Unlike
            // DeviceMuteCommand, this request carries a connectionId, so it affects this call
            // only.
            return new MuteSessionRequest { connectionId = this.Session.ConnectionId, type = this.isVideo ? MediaType.TYPE.VIDEO : MediaType.TYPE.AUDIO };
        }
    }

    /// <summary>
    /// Unmutes the audio, or the video, that a call sends.
    /// </summary>
    public class SessionUnmuteCommand : SessionCommand
    {
        private readonly bool isVideo;

        public SessionUnmuteCommand(IFlareSession session, bool isVideo, ICommandResponseHandler responseHandler)
            : base(session, responseHandler)
        {
            this.isVideo = isVideo;
        }

        protected override SparkResponseStatusType SuccessStatus
        {
            get { return SparkResponseStatusType.Unmute; }
        }

        protected override SparkResponseStatusType FailureStatus
        {
            get { return SparkResponseStatusType.SessionUnmuteReqFailed; }
        }

        protected override BaseRequest CreateRequest()
        {
            // Makes the same media choice as SessionMuteCommand, so a mute and an unmute built
            // with the same flag act on the same stream.
            return new UnmuteSessionRequest { connectionId = this.Session.ConnectionId, type = this.isVideo ? MediaType.TYPE.VIDEO : MediaType.TYPE.AUDIO };
        }
    }

    /// <summary>
    /// Transfers a call to an address without consulting the target first.
    /// </summary>
    public class BlindTransferCommand : SessionCommand
    {
        /// <summary>
        /// Kept only to be copied into the request. The transfer target string is passed as given,
        /// with no check for null or empty.
        /// </summary>
        private readonly bool applyDialingRules;

        public BlindTransferCommand(IFlareSession transfereeSession, bool applyDialingRules, string transferTarget, ICommandResponseHandler responseHandler)
            : base(transfereeSession, responseHandler)
        {
            this.applyDialingRules = applyDialingRules;
            this.TransferTarget = transferTarget;
        }

        /// <summary>
        /// Another name for the inherited Session, meaning the call being transferred.
        /// </summary>
        public IFlareSession TransfereeSession
        {
            get { return this.Session; }
        }

        public string TransferTarget { get; private set; }

        protected override SparkResponseStatusType SuccessStatus
        {
            get { return SparkResponseStatusType.TransferSuccess; }
        }

        protected override SparkResponseStatusType FailureStatus
        {
            get { return SparkResponseStatusType.TransferFailed; }
        }

        protected override BaseRequest CreateRequest()
        {
            // Both connectionId and lineAppearanceId are read from the transferee when the request
            // is built. applyDialingRulesSpecified is always true, so the request marks the
            // dialing-rules flag as given even when its value is false.
            return new TransferSessionRequest
            {
                connectionId = this.Session.ConnectionId,
                lineAppearanceId = this.Session.LineAppearanceId,
                transferTarget = this.TransferTarget,
                applyDialingRules = this.applyDialingRules,
                applyDialingRulesSpecified = true
            };
        }
    }

    /// <summary>
    /// Joins a call that is in progress on a shared line.
    /// </summary>
    public class JoinLineInUseCommand : SessionCommand
    {
        public JoinLineInUseCommand(IFlareSession session, ICommandResponseHandler responseHandler)
            : base(session, responseHandler)
        {
        }

        protected override SparkResponseStatusType SuccessStatus
        {
            get { return SparkResponseStatusType.JoinLineInUseReqSuccess; }
        }

        protected override SparkResponseStatusType FailureStatus
        {
            get { return SparkResponseStatusType.JoinLineInUseReqFailed; }
        }

        protected override BaseRequest CreateRequest()
        {
            // Joins with video when the shared-line session is a video session, otherwise with
            // audio. The session's own ConnectionId names the call to join.
            return new JoinSessionRequest { connectionId = this.Session.ConnectionId, type = this.Session.IsVideo ? MediaType.TYPE.VIDEO : MediaType.TYPE.AUDIO };
        }
    }

    /// <summary>
    /// Places an outgoing two-party call to the session's remote address; on success the session
    /// takes the connection id the engine gave the call.
    /// </summary>
    public class CreateP2PSessionCommand : SessionCommand
    {
        /// <summary>
        /// Copied into the request as applyDialingRules, and, as in the transfer, its Specified
        /// companion is always set to true.
        /// </summary>
        private readonly bool isDialingRuleApplied;

        public CreateP2PSessionCommand(ITwoPartySession session, bool isDialingRuleApplied, ICommandResponseHandler responseHandler)
            : base(session, responseHandler)
        {
            this.isDialingRuleApplied = isDialingRuleApplied;
        }

        protected override SparkResponseStatusType SuccessStatus
        {
            get { return SparkResponseStatusType.Connect; }
        }

        protected override SparkResponseStatusType FailureStatus
        {
            get { return SparkResponseStatusType.CreateP2PSessionReqFailed; }
        }

        protected override BaseRequest CreateRequest()
        {
            // Dials the UriHandle of the participant at index 0, so the session must have that
            // participant before the request is built. No connection id is sent, because the call
            // does not have one until the response assigns it.
            return new CreateSessionRequest
            {
                remoteAddress = this.Session.Participants[0].UriHandle,
                mediaType = this.Session.IsVideo ? MediaType.TYPE.VIDEO : MediaType.TYPE.AUDIO,
                applyDialingRules = this.isDialingRuleApplied,
                applyDialingRulesSpecified = true
            };
        }

        protected override void OnResponse(BaseResponse response)
        {
            // The cast yields null for any other response type, so only a CreateSessionResponse
            // can update the session.
            var created = response as CreateSessionResponse;
            // Both checks must hold before the id is stored. A CreateSessionResponse with a
            // failing statusCode leaves ConnectionId unchanged. For example, statusCode equal to
            // (int)ReturnCode.RC_SUCCESS with connectionId 7 sets the session's ConnectionId to 7.
            if (created != null && response.statusCode == (int)ReturnCode.RC_SUCCESS)
            {
                this.Session.ConnectionId = created.connectionId;
            }
            // Runs after the id is stored and on every path. Whatever the base does with the
            // response therefore sees the session already holding its new connection id.
            base.OnResponse(response);
        }
    }
}
