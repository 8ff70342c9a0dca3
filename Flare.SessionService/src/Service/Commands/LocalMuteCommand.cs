/*
 * Mutes or unmutes audio or video on one session locally; doApplyLocalMute picks a mute or an
 * unmute request in the constructor. A response is matched by request id and skipped if ignored.
 * After that, only the type fitting the direction is handled: MuteAdaptorResponse when muting,
 * UnmuteAdaptorResponse when unmuting. For audio, success sets the session's IsAudioMuted to the
 * requested state and reports success, then waits for a MuteStateEvent confirming that state.
 * Failure sets the flag the other way, reports failure and destroys the command.
 * IsApplicableToSession returns false for every id.
 */
namespace Flare.SessionService.Service.Commands
{
    using Galdevia.UCA.Logger;
    using Flare.Framework.Enums;
    using Flare.Framework.Interfaces;
    using Flare.SessionService.Interfaces;
    using global::SparkManager;
    using System.Diagnostics;
    using Flare.SessionService.Service.Requests;
    //This Command defines a client Side Mute
    public class LocalMuteCommand : FlowMessage
    {
        /// <summary>
        /// Cast to FlareSession in the response handlers when the media is audio. In HandleEvent a
        /// null session skips the connection check, so an event from any connection can match.
        /// </summary>
        private readonly IFlareSession sessionToLocalMute;
        /// <summary>
        /// Fixes the direction three ways: the request type, which response type is accepted, and
        /// the muted value a confirming event must report.
        /// </summary>
        private readonly bool doApplyLocalMute;
        private readonly MediaType.TYPE mediaType;
        internal LocalMuteCommand(ICommandResponseHandler commandResponseHandler, IFlareSession session, bool doApplyLocalMute, MediaType.TYPE mediaType, ILogger logger)
            : base(logger)
        {
            // The hash code lets the create, handle and destroy log lines of one instance be
            // matched up.
            logger.Write(TraceEventType.Information, string.Format("Create LocalMuteCommand HashCode={0}", GetHashCode()));
            CommandResponseHandler = commandResponseHandler;
            this.sessionToLocalMute = session;
            this.doApplyLocalMute = doApplyLocalMute;
            this.mediaType = mediaType;
            if (doApplyLocalMute)
            {
                CurrentRequest = new LocalMuteRequest(this, mediaType);
            }
            else
            {
                CurrentRequest = new LocalUnmuteRequest(this, mediaType);
            }
        }

        internal override void Destroy()
        {
            logger.Write(TraceEventType.Information, string.Format("Destory LocalMuteCommand HashCode={0}", GetHashCode()));
            base.Destroy();
        }

        internal override void HandleResponse(BaseResponse response)
        {
            // Checked before the type test, so replies to any other request are dropped whatever
            // their type.
            if(CurrentRequest.SparkMessage.requestId != response.requestId)
            {
                return;
            }

            // An ignored message leaves the command waiting for a later response or event.
            if ((int)ReturnCode.RC_MessageIgnored == response.statusCode)
            {
                return;
            }

            var muteResponse = response as MuteAdaptorResponse;
            // A reply of the opposite direction, such as an UnmuteAdaptorResponse while muting,
            // fails both type checks and is ignored.
            if (muteResponse != null && doApplyLocalMute)
            {
                HandleMuteResponse(muteResponse);
                return;
            }

            var unmuteResponse = response as UnmuteAdaptorResponse;
            if (unmuteResponse != null && !doApplyLocalMute)
            {
                HandleUnmuteResponse(unmuteResponse);
                return;
            }
        }

        internal override bool HandleEvent(BaseMessage incomingEvent)
        {
            var muteStateEvent = incomingEvent as MuteStateEvent;
            if (muteStateEvent != null)
            {
                // Events for other connections are left for other commands and return false.
                if (sessionToLocalMute != null && sessionToLocalMute.ConnectionId != muteStateEvent.connectionId)
                {
                    return false;
                }
                // The event must report the state that was asked for. When muting audio,
                // audioMutedSpecified must be set and audioMuted must be true; an event with
                // audioMuted false returns false, and the command keeps waiting.
                if (MediaType.TYPE.MEDIA_TYPE_AUDIO == mediaType
                    && muteStateEvent.audioMutedSpecified
                    && doApplyLocalMute == muteStateEvent.audioMuted)
                {
                    logger.Write(TraceEventType.Information, string.Format("Processing MuteEvent for mediaType={0} isAudioMuted={1} HashCode={2}", mediaType, muteStateEvent.audioMuted, GetHashCode()));
                    CommandResponseHandler.HandleCommandRequestResponse(new Response.FlareLocalMuteResponse(sessionToLocalMute, muteStateEvent, mediaType, muteStateEvent.audioMuted, SparkResponseStatusType.LOCAL_AUDIOMUTE_RECEIVED_MUTE_EVENT_SUCCESS));
                }
                else if (MediaType.TYPE.MEDIA_TYPE_VIDEO == mediaType
                    && muteStateEvent.videoMutedSpecified
                    && doApplyLocalMute == muteStateEvent.videoMuted)
                {
                    // The video branch changes no session flag, because only the audio mute state
                    // is mirrored on the session.
                    CommandResponseHandler.HandleCommandRequestResponse(new Response.FlareLocalMuteResponse(sessionToLocalMute, muteStateEvent, mediaType, muteStateEvent.videoMuted, SparkResponseStatusType.LOCAL_AUDIOMUTE_RECEIVED_MUTE_EVENT_SUCCESS));
                }
                else
                {
                    return false;
                }
                // Both confirming branches reach this point, so a matching event always ends the
                // command.
                Destroy();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Always false, whatever the session id.
        /// </summary>
        internal override bool IsApplicableToSession(int sessionId)
        {
            return false;
        }

        private void HandleMuteResponse(MuteAdaptorResponse muteResponse)
        {
            logger.Write(TraceEventType.Information, string.Format("Handle Mute Response status={0} HashCode={1}", (ReturnCode)muteResponse.statusCode, GetHashCode()));
            // Any status other than RC_Normal, apart from the ignored status already filtered,
            // counts as a failure.
            if (muteResponse.statusCode == (int)ReturnCode.RC_Normal)
            {
                // Only audio is mirrored on the session. A video mute leaves IsAudioMuted
                // unchanged.
                if (MediaType.TYPE.MEDIA_TYPE_AUDIO == mediaType)
                {
                    ((FlareSession)sessionToLocalMute).IsAudioMuted = true;
                }
                CommandResponseHandler.HandleCommandRequestResponse(new Response.FlareLocalMuteResponse(sessionToLocalMute, muteResponse, mediaType, SparkResponseStatusType.LOCAL_AUDIOMUTE_COMMAND_RESPONSE_SUCCESS));
            }
            else
            {
                // A failed mute records the session as not audio-muted.
                if (MediaType.TYPE.MEDIA_TYPE_AUDIO == mediaType)
                {
                    ((FlareSession)sessionToLocalMute).IsAudioMuted = false;
                }
                CommandResponseHandler.HandleCommandRequestResponse(new Response.FlareLocalMuteResponse(sessionToLocalMute, muteResponse, mediaType, SparkResponseStatusType.LOCAL_AUDIOMUTE_COMMAND_RESPONSE_FAILURE));
                // Failure ends the command at once. On success it stays alive for the
                // MuteStateEvent in HandleEvent.
                Destroy();
            }
        }

        private void HandleUnmuteResponse(UnmuteAdaptorResponse unmuteResponse)
        {
            logger.Write(TraceEventType.Information, string.Format("Handle Unmute Response status={0} HashCode={1}", (ReturnCode)unmuteResponse.statusCode, GetHashCode()));
            // Mirrors HandleMuteResponse with the flag values swapped: success clears IsAudioMuted
            // and failure sets it.
            if (unmuteResponse.statusCode == (int)ReturnCode.RC_Normal)
            {
                if (MediaType.TYPE.MEDIA_TYPE_AUDIO == mediaType)
                {
                    ((FlareSession)sessionToLocalMute).IsAudioMuted = false;
                }
                CommandResponseHandler.HandleCommandRequestResponse(new Response.FlareLocalMuteResponse(sessionToLocalMute, unmuteResponse, mediaType, SparkResponseStatusType.LOCAL_UNMUTE_COMMAND_RESPONSE_SUCCESS));
            }
            else
            {
                if (MediaType.TYPE.MEDIA_TYPE_AUDIO == mediaType)
                {
                    ((FlareSession)sessionToLocalMute).IsAudioMuted = true;
                }
                CommandResponseHandler.HandleCommandRequestResponse(new Response.FlareLocalMuteResponse(sessionToLocalMute, unmuteResponse, mediaType, SparkResponseStatusType.LOCAL_UNMUTE_COMMAND_RESPONSE_FAILURE));
                // A failed unmute ends the command now; a successful one waits for an event
                // reporting the media as unmuted.
                Destroy();
            }
        }
    }
}
