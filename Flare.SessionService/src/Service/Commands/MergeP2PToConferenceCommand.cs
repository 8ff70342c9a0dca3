/*
 * Drives the move of a point-to-point session into an AAC conference as a command flow. The
 * constructor builds the move request and copies the remote endpoint handle. ExecuteNext abandons
 * the flow if either side is terminating, and HandleResponse reacts to the matching move response.
 * HandleEvent then waits for two events that can arrive in either order: the conference reporting
 * the participant as added, and the point-to-point session ending. A success response starts a
 * timeout monitor. Each failure path in the handlers marks the command obsolete, reports to the
 * handler and conference, marks the participant failed and destroys the command.
 */
using System.Diagnostics;
using System;
using Galdevia.UCA.Logger;
using Flare.SessionService.Enums;
using Flare.SessionService.Interfaces;
using Flare.SessionService.Service.Commands.MementoReverters;
using Flare.SessionService.Service.Requests;
using Flare.SessionService.Service.Response;
using SparkManager;
using Flare.Framework.Base;
using Flare.Framework.Enums;
using System.Windows.Threading;
using Flare.Framework.Interfaces;
using Flare.Framework.Commands.Response;

namespace Flare.SessionService.Service.Commands
{
    internal class MergeP2PToConferenceCommand : FlowMessage
    {
        private readonly AacConference targetConference;
        private readonly TwoPartySession p2pSession;
        /// <summary>
        /// Timer handle returned when monitoring starts after a success response; Destroy stops it
        /// so it no longer fires once the command is finished.
        /// </summary>
        private DispatcherTimer eventTimer;
        private TimerUtilityTask timerTask;
        /// <summary>
        /// The participant-entered and session-ended events can arrive in either order; these two
        /// flags record which has been seen, and whichever event comes second destroys the command.
        /// </summary>
        private bool sessionEndedReceived;
        private bool remoteParticipantEnteredEventReceived;
        /// <summary>
        /// Copied once at construction from the first participant of the session and used to mark
        /// that participant failed in the conference on every failure path.
        /// </summary>
        private string p2pSessionRemoteEndpointUriHandle;

        /// <summary>
        /// Lets a caller supply the timeout task before a success response; HandleResponse creates
        /// a default task only when this is still null.
        /// </summary>
        internal TimerUtilityTask TimerTask
        {
            get { return timerTask; }
            set { timerTask = value; }
        }

        /// <summary>
        /// Requires a session with at least one participant, since index 0 is read, and a
        /// conference that is an AacConference, or the cast throws InvalidCastException. The
        /// session is set not to handle session-changed events, and the request is built with the
        /// cast conference.
        /// </summary>
        internal MergeP2PToConferenceCommand(SessionService service, ICommandResponseHandler commandResponseHandler, IConference targetConference, TwoPartySession p2pSession, ILogger logger)
            : base(logger)
        {
            Service = service;
            CommandResponseHandler = commandResponseHandler;
            this.targetConference = (AacConference)targetConference;
            this.p2pSession = p2pSession;
            this.p2pSession.ShouldHandleSessionChangedEvent = false;
            this.p2pSessionRemoteEndpointUriHandle = p2pSession.Participants[0].UriHandle;
            CurrentRequest = new FlareMoveSessionToConferenceRequest(this, this.targetConference, p2pSession);
        }

        /// <summary>
        /// Clears the merge-pending flag only when the session has a proxy; in that case the
        /// session must be a FlareSession for the cast to succeed.
        /// </summary>
        private void ResetIsMergePendingStatus(IFlareSession session)
        {
            if (session.Proxy != null)
            {
                ((FlareSession)session).IsMergePending = false;
            }
        }

        /// <summary>
        /// Stops the timer, if monitoring was started, before the base teardown.
        /// </summary>
        internal override void Destroy()
        {
            if (eventTimer != null)
            {
                eventTimer.Stop();
            }

            base.Destroy();
        }

        /// <summary>
        /// If either side is already terminating, the merge is abandoned without calling the base
        /// step. The session is reported ended with P2P_CALL_ENDED, the conference gets a
        /// multi-session failure and the participant is marked failed. The command is only marked
        /// obsolete here, not destroyed.
        /// </summary>
        internal override bool ExecuteNext()
        {
            if (p2pSession.CallState == SessionState.TERMINATING || targetConference.CallState == SessionState.TERMINATING)
            {
                IsObsolete = true;
                // A SessionEndedEvent carrying just the session's connection id is built so the
                // handler can treat this like a real session end.
                CommandResponseHandler.HandleCommandRequestResponse(new FlareSessionEndedResponse(p2pSession, new SessionEndedEvent { connectionId = p2pSession.ConnectionId }, Framework.Enums.SparkResponseStatusType.P2P_CALL_ENDED));
                // Unlike the handler paths, this conference notification is sent even when the
                // response handler is a MergeP2PToP2PCommand.
                targetConference.HandleCommandRequestResponse(new MultiSessionOperationResponse(this, Framework.Enums.SparkResponseStatusType.MULTI_SESSION_OPERATION_FAILED, p2pSession, targetConference));
                targetConference.MarkToBeMergedParticipantFailed(p2pSessionRemoteEndpointUriHandle);
                return true;
            }

            return base.ExecuteNext();
        }

        /// <summary>
        /// Ignored once obsolete; only move-to-conference responses are considered.
        /// </summary>
        internal override void HandleResponse(BaseResponse response)
        {
            if (IsObsolete)
            {
                return;
            }

            var resp = response as MoveSessionToConferenceResponse;
            if (resp != null)
            {
                // Responses to any other request id are dropped, so they cannot drive this
                // command.
                if (CurrentRequest.SparkMessage.requestId != resp.requestId)
                {
                    return;
                }

                logger.Write(TraceEventType.Information, string.Format("Session Moved to Conference response connectionId={0} with conferenceId={1} status code={2} reason={3}", resp.connectionId, resp.conferenceId, resp.statusCode, response.reason));
                // In progress means keep waiting: the status is reset to UNKNOWN and nothing else
                // changes.
                if ((int)ReturnCode.RC_IN_PROGRESS == resp.statusCode)
                {
                    CurrentRequest.RequestResponse = Framework.Enums.SparkResponseStatusType.UNKNOWN;
                }
                else if ((int)ReturnCode.RC_SUCCESS == resp.statusCode)
                {
                    // MERGED_INTO_CONFERENCE is the status the session-ended branch checks to tell
                    // an expected end of the point-to-point leg from a failed merge.
                    CurrentRequest.RequestResponse = Framework.Enums.SparkResponseStatusType.MERGED_INTO_CONFERENCE;
                    CommandResponseHandler.HandleCommandRequestResponse(new FlareMoveSessionToConferenceResponse(targetConference, p2pSession, resp, Framework.Enums.SparkResponseStatusType.MERGED_INTO_CONFERENCE, true));
                    // The default task times out after TimeSpan(0, 0, 20), i.e. 20 seconds,
                    // reporting MERGE_TIMEOUT; a task set earlier through TimerTask is reused.
                    if (TimerTask == null)
                    {
                        TimerTask = new ParticipantEnterInMergeToConferenceTimerTask(Service, this, new System.TimeSpan(0, 0, 20), targetConference, p2pSession, Framework.Enums.SparkResponseStatusType.MERGE_TIMEOUT);
                    }

                    eventTimer = TimerUtility.Instance.StartMonitor(TimerTask);
                }
                else
                {
                    // Any other status code is a failure: the command becomes obsolete so later
                    // responses and events are ignored, then it reports and destroys itself.
                    CurrentRequest.RequestResponse = Framework.Enums.SparkResponseStatusType.MERGE_FAILED;
                    IsObsolete = true;
                    CommandResponseHandler.HandleCommandRequestResponse(new FlareMoveSessionToConferenceResponse(targetConference, p2pSession, resp, Framework.Enums.SparkResponseStatusType.MERGE_FAILED, true));
                    // When the handler is a MergeP2PToP2PCommand the conference is not sent the
                    // multi-session failure; that handler has already received the MERGE_FAILED
                    // response above.
                    if (!(CommandResponseHandler is MergeP2PToP2PCommand))
                    {
                        targetConference.HandleCommandRequestResponse(new MultiSessionOperationResponse(this, Framework.Enums.SparkResponseStatusType.MULTI_SESSION_OPERATION_FAILED, p2pSession, targetConference));
                    }

                    targetConference.MarkToBeMergedParticipantFailed(p2pSessionRemoteEndpointUriHandle);
                    Destroy();
                }
            }
        }

        /// <summary>
        /// Each branch first checks that the event belongs to this merge, by conference id or by
        /// the session's connection id, before acting on it.
        /// </summary>
        internal override bool HandleEvent(BaseMessage incomingEvent)
        {
            if (IsObsolete)
            {
                return false;
            }

            if (incomingEvent is ConferenceParticipantEnteredEvent)
            {
                ConferenceParticipantEnteredEvent participantEnteredEvent = incomingEvent as ConferenceParticipantEnteredEvent;
                // Takes the first participant in ADDED state that the conference still lists as a
                // not-connected, to-be-merged participant. For example, if the event lists A as
                // ADDED but not pending and B as ADDED and pending, B is chosen.
                if (targetConference.ConferenceId == participantEnteredEvent.conferenceId)
                {
                    IParticipant participantEntered = null;
                    foreach (SparkManager.ConferenceParticipant conferenceParticipant in participantEnteredEvent.participants)
                    {
                        if (conferenceParticipant.participationState == SparkManager.ConferenceParticipationState.TYPE.ADDED)
                        {
                            participantEntered = targetConference.GetNotConnectedParticipantFromToBeMergedList(conferenceParticipant.participantAddress);
                            if (participantEntered != null)
                            {
                                break;
                            }
                        }
                    }

                    // If no matching participant is found, the event falls through and the method
                    // returns false.
                    if (participantEntered != null)
                    {
                        logger.Write(TraceEventType.Information, string.Format("MergeP2PToConferenceCommand::HandleEvent() ConferenceParticipantEnteredEvent for conferenceId={0} participantUri={1} sessionEndedReceived={2}", targetConference.ConferenceId, participantEntered.UriHandle, sessionEndedReceived));
                        // When the participant enters first, the handler is told so and the
                        // conference's merge-pending flag is cleared here; if the session end came
                        // first, that branch has already cleared it.
                        if (!sessionEndedReceived)
                        {
                            CommandResponseHandler.HandleCommandRequestResponse(new FlareMoveSessionToConferenceResponse(targetConference, p2pSession, SparkResponseStatusType.PARTICIPANT_ENTERED_BEFORE_SESSION_ENDED_EVENT));
                            ResetIsMergePendingStatus(targetConference);
                        }

                        CurrentRequest.RequestResponse = Framework.Enums.SparkResponseStatusType.PARTICIPANT_ENTERED;
                        // Escalation is marked successful on both orderings of the two events.
                        p2pSession.EscalationSucceeded = true;

                        CommandResponseHandler.HandleCommandRequestResponse(new FlareAddParticipantResponse(targetConference, participantEnteredEvent, participantEntered, Framework.Enums.SparkResponseStatusType.PARTICIPANT_ENTERED));
                        remoteParticipantEnteredEventReceived = true;
                        // The session end was already seen, so this is the second of the two
                        // events and the command is finished.
                        if (sessionEndedReceived)
                        {
                            Destroy();
                        }

                        return true;
                    }
                }
            }
            else if (incomingEvent is SessionEndedEvent)
            {
                SessionEndedEvent sessionEndedEvent = incomingEvent as SessionEndedEvent;
                if (p2pSession.ConnectionId == sessionEndedEvent.connectionId)
                {
                    logger.Write(TraceEventType.Information, string.Format("MergeP2PToConferenceCommand::HandleEvent() SessionEndedEvent for targetConferenceId={0} p2pSessionConnectionId={1} requestResponse status={2} remoteParticipantEnteredEventReceived={3}", targetConference.ConferenceId, p2pSession.ConnectionId, CurrentRequest.RequestResponse, remoteParticipantEnteredEventReceived));
                    // The move was accepted but the participant has not entered yet: the end is
                    // recorded and the session set terminating, while the command stays alive for
                    // the participant-entered event.
                    if (CurrentRequest.RequestResponse == Framework.Enums.SparkResponseStatusType.MERGED_INTO_CONFERENCE && !remoteParticipantEnteredEventReceived)
                    {
                        sessionEndedReceived = true;
                        p2pSession.EscalationSucceeded = true;
                        CurrentRequest.RequestResponse = Framework.Enums.SparkResponseStatusType.SESSION_ENDED_BEFORE_PARTICIPANT_ENTERED_EVENT;
                        CommandResponseHandler.HandleCommandRequestResponse(new FlareSessionEndedResponse(p2pSession, sessionEndedEvent, Framework.Enums.SparkResponseStatusType.SESSION_ENDED_BEFORE_PARTICIPANT_ENTERED_EVENT));
                        p2pSession.CallState = SessionState.TERMINATING;
                        ResetIsMergePendingStatus(targetConference);
                    }
                    else if (remoteParticipantEnteredEventReceived)
                    {
                        p2pSession.EscalationSucceeded = true;
                        ResetIsMergePendingStatus(p2pSession);
                        ResetIsMergePendingStatus(targetConference);
                        Destroy();
                    }
                    else
                    {
                        CurrentRequest.RequestResponse = SparkResponseStatusType.P2P_CALL_ENDED;
                        IsObsolete = true;
                        CommandResponseHandler.HandleCommandRequestResponse(new FlareSessionEndedResponse(p2pSession, sessionEndedEvent, SparkResponseStatusType.P2P_CALL_ENDED));
                        if (!(CommandResponseHandler is MergeP2PToP2PCommand))
                        {
                            targetConference.HandleCommandRequestResponse(new MultiSessionOperationResponse(this, Framework.Enums.SparkResponseStatusType.MULTI_SESSION_OPERATION_FAILED, p2pSession, targetConference));
                        }

                        targetConference.MarkToBeMergedParticipantFailed(p2pSessionRemoteEndpointUriHandle);
                        logger.Write(TraceEventType.Information, "ReadyToEnd Session=>{0}", p2pSession);
                        p2pSession.Proxy.ReadyToEnd();
                        p2pSession.CallState = SessionState.TERMINATING;
                        Destroy();
                    }

                    return true;
                }
            }
            else if (incomingEvent is ConferenceEndedEvent)
            {
                ConferenceEndedEvent conferenceMonitorEndedEvent = incomingEvent as ConferenceEndedEvent;
                // Once the target conference has ended the merge cannot complete, whichever events
                // have already arrived, so the command fails and destroys itself.
                if (conferenceMonitorEndedEvent.conferenceId == targetConference.ConferenceId)
                {
                    logger.Write(TraceEventType.Information, string.Format("MergeP2PToConferenceCommand::HandleEvent() ConferenceEndedEvent for targetConferenceId={0} p2pSessionConnectionId={1}", targetConference.ConferenceId, p2pSession.ConnectionId));
                    IsObsolete = true;
                    CommandResponseHandler.HandleCommandRequestResponse(new FlareSessionEndedResponse(targetConference, conferenceMonitorEndedEvent, p2pSession, Framework.Enums.SparkResponseStatusType.MERGE_TARGET_SESSION_ENDED));
                    if (!(CommandResponseHandler is MergeP2PToP2PCommand))
                    {
                        targetConference.HandleCommandRequestResponse(new MultiSessionOperationResponse(this, Framework.Enums.SparkResponseStatusType.MULTI_SESSION_OPERATION_FAILED, p2pSession, targetConference));
                    }

                    targetConference.MarkToBeMergedParticipantFailed(p2pSessionRemoteEndpointUriHandle);
                    Destroy();
                    return true;
                }
            }
            else if (incomingEvent is SessionMediaVideoActivityEvent)
            {
                // Only the first entry of the activity array sets the conference's video flag. A
                // missing or empty array returns true without changing it, while an applied update
                // falls through to return false.
                SessionMediaVideoActivityEvent videoActivity = (SessionMediaVideoActivityEvent)incomingEvent;
                if (targetConference.ConferenceId != videoActivity.conferenceId)
                {
                    return false;
                }

                VideoActivityInformation selectedVideoStream = null;
                if (videoActivity.videoActivityInfo != null && videoActivity.videoActivityInfo.Length > 0)
                {
                    selectedVideoStream = videoActivity.videoActivityInfo[0];
                }
                else
                {
                    return true;
                }

                targetConference.IsVideo = selectedVideoStream.videoActive;
            }

            return false;
        }

        /// <summary>
        /// Matches on the conference id only; the point-to-point session's connection id is not
        /// considered.
        /// </summary>
        internal override bool IsApplicableToSession(int conferenceId)
        {
            return targetConference.ConferenceId == conferenceId;
        }

        /// <summary>
        /// Routes a failure of the given session to the owning command through its
        /// ProcessMergeTimeoutFailure when the handler is a MergeP2PToP2PCommand or a
        /// PromoteP2PToConferenceCommand. For any other handler the conference receives
        /// MULTI_SESSION_OPERATION_FAILED for that session.
        /// </summary>
        internal void NotifyFailure(TwoPartySession session)
        {
            if (CommandResponseHandler is MergeP2PToP2PCommand)
            {
                ((MergeP2PToP2PCommand)CommandResponseHandler).ProcessMergeTimeoutFailure(session);
            }
            else if (CommandResponseHandler is PromoteP2PToConferenceCommand)
            {
                ((PromoteP2PToConferenceCommand)CommandResponseHandler).ProcessMergeTimeoutFailure(session);
            }
            else
                targetConference.HandleCommandRequestResponse(new MultiSessionOperationResponse(this, Framework.Enums.SparkResponseStatusType.MULTI_SESSION_OPERATION_FAILED, session, targetConference));
        }
    }
}
