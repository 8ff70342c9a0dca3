/*
 * Merges two two-party calls into one new conference by running three sub-commands in order:
 * create the conference, move the target call into it, then move the source call into it.
 * commandsQueue holds the pending sub-commands, and its Count also marks the phase: non-empty
 * while the target merge runs, and empty during the source merge or after a failure handler
 * cleared it. Before each sub-command starts, SetupNextCommand snapshots the affected sessions
 * into mementoStack and pushes one reverter, so that a failure routed through Destroy can restore
 * state. Sub-command results arrive through HandleCommandRequestResponse and events through
 * HandleEvent. Both drive ExecuteNext to advance the flow, and outcomes are forwarded to the outer
 * CommandResponseHandler.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.InteropServices;
using Galdevia.UCA.Logger;
using Flare.Framework.Base;
using Flare.Framework.Commands;
using Flare.Framework.Commands.Response;
using Flare.Framework.Enums;
using Flare.Framework.Interfaces;
using Flare.Framework.Utility;
using Flare.SessionService.Enums;
using Flare.SessionService.Interfaces;
using Flare.SessionService.Service.Commands.MementoReverters;
using Flare.SessionService.Service.Mementos;
using Flare.SessionService.Service.Response;
using SparkManager;

namespace Flare.SessionService.Service.Commands
{
    /// <summary>
    /// Acts both as a flow message queued on the performer and as the response handler for its
    /// sub-commands, which are built with this command as their handler.
    /// </summary>
    internal class MergeP2PToP2PCommand : FlowMessage, ICommandResponseHandler
    {
        /// <summary>
        /// Taken once at construction. ExecuteNext associates it with the flow on the first call,
        /// and Destroy unassociates it at the final teardown.
        /// </summary>
        private readonly int requestId;
        /// <summary>
        /// Receives each sub-command through QueueFlowMessage in ExecuteNext.
        /// </summary>
        private readonly SessionPerformer performer;

        private readonly AacConference targetConference;
        /// <summary>
        /// Moved into the conference first. Its video mute state also sets the conference's video
        /// direction.
        /// </summary>
        private readonly TwoPartySession p2pTarget;
        /// <summary>
        /// Moved into the conference second. Its merge carries a 20-second timer task.
        /// </summary>
        private readonly TwoPartySession p2pSource;
        /// <summary>
        /// Forwarded as the entered participant when the local user joins. Destroy sets its
        /// ParticipationState on every call.
        /// </summary>
        private readonly ConferenceParticipant localUserParticipant;

        /// <summary>
        /// Pending sub-commands in run order. After each dequeue, Count gives the phase: 2 left
        /// once creation starts, 1 while the target merge runs and 0 while the source merge runs.
        /// Failure handlers clear the queue to force the final teardown.
        /// </summary>
        private readonly Queue<FlowMessage> commandsQueue;
        /// <summary>
        /// Snapshots for the running sub-command only. Each Setup method clears the stack first, so
        /// a revert undoes just the current phase.
        /// </summary>
        private readonly Stack<BasicMemento> mementoStack;
        /// <summary>
        /// Holds the single reverter for the current phase. The session-ended handler finds it here
        /// to flag which call ended before Destroy executes it.
        /// </summary>
        private readonly Stack<IReverter> reverterStack;

        /// <summary>
        /// Last dequeued sub-command. It keeps its value when SetupNextCommand finds the queue
        /// empty.
        /// </summary>
        private FlowMessage currentCommand;
        /// <summary>
        /// Guards the one-time request id association in ExecuteNext.
        /// </summary>
        private bool hasRegisteredCommand;

        /// <summary>
        /// Set when the target call's merge is marked done. It decides which snapshots the source
        /// phase takes and whether the source merge is reported as a move or as a promotion.
        /// </summary>
        private bool hasFirstMergeSucceeded;
        /// <summary>
        /// Set by failure handlers just before they call Destroy, so that Destroy runs the revert.
        /// Destroy clears it again afterwards.
        /// </summary>
        private bool hasSubCommandFailed;
        /// <summary>
        /// Set by the final teardown in Destroy. Failure handlers check it so that a late failure
        /// is ignored.
        /// </summary>
        private bool isDestroyed;

        /// <summary>
        /// Captured before any merge step runs, so the call that ends up in the conference can be
        /// returned to its original mute state.
        /// </summary>
        private bool wasP2pSourceOriginallyMuted;
        private bool wasP2pTargetOriginallyMuted;

        #region Merge P2P To P2P Session flow

        /// <summary>
        /// Casts the interface arguments to concrete types, so passing any other implementation
        /// throws InvalidCastException here. Mute states are read before any sub-command has run.
        /// </summary>
        internal MergeP2PToP2PCommand(SessionService service, SessionPerformer performer, ICommandResponseHandler commandResponseHandler,
            IAacConference targetConference,
            IFlareSession p2pTarget,
            IFlareSession p2pSource,
            ConferenceParticipant localUserParticipant,
            MediaType.TYPE mediaType, 
            bool isModerator,
            ILogger logger)
            : base(logger)
        {
            Service = service;
            this.performer = performer;
            CommandResponseHandler = commandResponseHandler;

            this.targetConference = (AacConference)targetConference;
            this.p2pTarget = (TwoPartySession)p2pTarget;
            this.p2pSource = (TwoPartySession)p2pSource;
            this.localUserParticipant = localUserParticipant;

            commandsQueue = new Queue<FlowMessage>();
            mementoStack = new Stack<BasicMemento>();
            reverterStack = new Stack<IReverter>();

            requestId = RequestIdGenerator.GetNextRequestId();
            wasP2pSourceOriginallyMuted = p2pSource.IsAudioMuted;
            wasP2pTargetOriginallyMuted = p2pTarget.IsAudioMuted;

            InitCommandStack(mediaType, isModerator);
        }

        internal AacConference TargetConference { get { return targetConference; } }

        /// <summary>
        /// Fills commandsQueue with the three sub-commands in the order they must run. Nothing
        /// starts until ExecuteNext dequeues the first one.
        /// </summary>
        private void InitCommandStack(MediaType.TYPE mediaType, bool isModerator)
        {
            // A non-video target keeps SEND_RECV. A video target whose video is muted creates the
            // conference as RECVONLY, so the muted camera state carries over.
            var videoDirection = MediaDirection.TYPE.SEND_RECV;
            if (p2pTarget.IsVideo)
            {
                videoDirection = p2pTarget.IsVideoMuted ? MediaDirection.TYPE.RECVONLY : MediaDirection.TYPE.SEND_RECV;
            }
            // Runs first because both merges need the conference it creates. The service's current
            // remote video windows are passed through.
            commandsQueue.Enqueue(new CreateConferenceCommand(
                this,
                targetConference,
                mediaType,
                videoDirection,
                logger,
                Service.CurrentRemoteVideoWindows,
                isModerator));

            // Target merge goes second. Its entered event later triggers ExecuteNext for the
            // source merge.
            commandsQueue.Enqueue(new MergeP2PToConferenceCommand(Service, this, targetConference, p2pTarget, logger));

            var sourceMergeCommand = new MergeP2PToConferenceCommand(Service, this, targetConference, p2pSource, logger);
            // Only the source merge gets a timer task. The task is set to 20 seconds and bound to
            // the conference and the source session.
            sourceMergeCommand.TimerTask = new ParticipantEnteredInMergeToCachedConferenceTimerTask(
                Service,
                sourceMergeCommand,
                new TimeSpan(0, 0, 20),
                targetConference,
                p2pSource);

            commandsQueue.Enqueue(sourceMergeCommand);
        }

        /// <summary>
        /// Dequeues the next sub-command and takes the matching snapshots. The check for a
        /// MergeP2PToConferenceCommand with entries left picks out the target merge: when it is
        /// dequeued the source merge is still queued (Count 1). Dequeuing the source merge leaves
        /// Count 0, so it falls to the else branch. An empty queue changes nothing.
        /// </summary>
        private void SetupNextCommand()
        {
            if (commandsQueue.Count > 0)
            {
                currentCommand = commandsQueue.Dequeue();
                if (currentCommand is CreateConferenceCommand)
                {
                    SetupCreateConferenceMemento();
                }
                else if (currentCommand is MergeP2PToConferenceCommand && commandsQueue.Count > 0)
                {
                    SetupFirstMergeP2PToConferenceMemento();
                }
                else
                {
                    SetupSecondMergeP2PToConferenceMemento();
                }
            }
        }

        /// <summary>
        /// Before the conference exists both calls are snapshotted. Because this is a stack, a
        /// revert restores the source first and then the target.
        /// </summary>
        private void SetupCreateConferenceMemento()
        {
            mementoStack.Clear();
            mementoStack.Push(new TwoPartySessionMemento(p2pTarget));
            mementoStack.Push(new TwoPartySessionMemento(p2pSource));

            reverterStack.Clear();
            reverterStack.Push(new CreateConferenceInMergeP2PToP2PMementoReverter(Service, this, targetConference, p2pTarget, p2pSource));
        }

        /// <summary>
        /// Only the target call moves in this phase, so only it is snapshotted.
        /// </summary>
        private void SetupFirstMergeP2PToConferenceMemento()
        {
            mementoStack.Clear();
            mementoStack.Push(new TwoPartySessionMemento(p2pTarget));

            reverterStack.Clear();
            reverterStack.Push(new FirstMergeInP2PToP2PMergeMementoReverter(Service, this, targetConference, p2pTarget, p2pSource));
        }

        /// <summary>
        /// hasFirstMergeSucceeded is read at the moment ExecuteNext starts the source merge. If the
        /// target has already merged, the conference and the source are snapshotted. Otherwise both
        /// calls are, matching the promotion path in ProcessEventMarkingEndOfMerge.
        /// </summary>
        private void SetupSecondMergeP2PToConferenceMemento()
        {
            mementoStack.Clear();
            if (hasFirstMergeSucceeded)
            {
                mementoStack.Push(new ConferenceMemento(targetConference));
                mementoStack.Push(new TwoPartySessionMemento(p2pSource));
            }
            else
            {
                mementoStack.Push(new TwoPartySessionMemento(p2pTarget));
                mementoStack.Push(new TwoPartySessionMemento(p2pSource));
            }

            reverterStack.Clear();
            reverterStack.Push(new SecondMergeInP2PToP2PMergeMementoReverter(Service, this, targetConference, p2pTarget, p2pSource));
        }

        #endregion

        /// <summary>
        /// Clears IsMergePending only for sessions that have a proxy. The cast requires the session
        /// to be a FlareSession.
        /// </summary>
        private void ResetIsMergePendingStatus(IFlareSession session)
        {
            if (session.Proxy != null)
            {
                ((FlareSession)session).IsMergePending = false;
            }
        }

        #region Process before send to Spark

        /// <summary>
        /// Left empty because all progress comes through events and sub-command responses.
        /// </summary>
        internal override void HandleResponse(BaseResponse response)
        {
        }

        #endregion

        #region Process after received from Spark
        /// <summary>
        /// Turns raw events for this conference into responses. Returns true only when an event was
        /// consumed, and refuses every event once IsObsolete is set.
        /// </summary>
        internal override bool HandleEvent(BaseMessage incomingEvent)
        {
            if (IsObsolete)
            {
                return false;
            }

            ConferenceUpdatedEvent conferenceUpdatedEvent = null;
            ConferenceParticipantUpdatedEvent conferenceParticipantUpdatedEvent = null;
            ConferenceParticipantEnteredEvent conferenceParticipantEnteredEvent = null;
            HeldEvent heldEvent = null;

            // ConferenceUpdatedEvent only for second command, CreateConferenceCommand, will be handled via its own flow
            if (!(currentCommand is CreateConferenceCommand) && (conferenceUpdatedEvent = incomingEvent as ConferenceUpdatedEvent) != null)
            {
                // A matching update is routed back through this command's own
                // HandleCommandRequestResponse as an UPDATED_EVENT response, which refreshes the
                // conference data. During the create phase the condition above fails, and since no
                // later branch matches this type, the method returns false.
                if (targetConference.ConferenceId == conferenceUpdatedEvent.conferenceId)
                {
                    logger.Write(TraceEventType.Information,
                        string.Format("MergeP2PToP2PCommand::HandleEvent() ConferenceUpdatedEvent for targetConferenceId={0}",
                            targetConference.ConferenceId));
                    HandleCommandRequestResponse(
                        new FlareCreateConferenceResponse(
                            targetConference,
                            conferenceUpdatedEvent,
                            SparkResponseStatusType.SPARK_RESPONSE_STATUS_TYPE_CREATE_CONFERENCE_UPDATED_EVENT));
                    return true;
                }
            }
            else if ((conferenceParticipantUpdatedEvent = incomingEvent as ConferenceParticipantUpdatedEvent) != null)
            {
                if (targetConference.ConferenceId == conferenceParticipantUpdatedEvent.conferenceId)
                {
                    // Participants unknown to the conference leave the event unconsumed. Known
                    // participants are reported to the outer handler as in progress, not to this
                    // command.
                    ConferenceParticipant participant =
                        targetConference.GetParticipantByAacParticipantId(conferenceParticipantUpdatedEvent.participant.participantId);
                    if (participant != null)
                    {
                        logger.Write(TraceEventType.Information,
                            string.Format(
                                "MergeP2PToP2PCommand::HandleEvent() ConferenceParticipantUpdatedEvent for conferenceId={0} participantUri={1}",
                                targetConference.ConferenceId,
                                participant.UriHandle));
                        CommandResponseHandler.HandleCommandRequestResponse(
                            new FlareAddParticipantResponse(
                                targetConference,
                                conferenceParticipantUpdatedEvent,
                                participant,
                                SparkResponseStatusType.
                                    SPARK_RESPONSE_STATUS_TYPE_ADD_PARTICIPANT_IN_PROGRESS));
                        return true;
                    }
                }
            }
            else if ((conferenceParticipantEnteredEvent = incomingEvent as ConferenceParticipantEnteredEvent) != null)
            {
                if (targetConference.ConferenceId == conferenceParticipantEnteredEvent.conferenceId)
                {
                    // Only the local user's entry is reported, using the stored
                    // localUserParticipant rather than the received entry. A list without the
                    // local user returns false.
                    foreach (SparkManager.ConferenceParticipant receivedParticipant in conferenceParticipantEnteredEvent.participants)
                    {
                        if (receivedParticipant.localUser)
                        {
                            logger.Write(TraceEventType.Information,
                                string.Format("MergeP2PToP2PCommand::HandleEvent() ConferenceParticipantEnteredEvent for localUser conferenceId={0} participantUri={1}",
                                    targetConference.ConferenceId,
                                    receivedParticipant.participantAddress));
                            CommandResponseHandler.HandleCommandRequestResponse(
                                new FlareAddParticipantResponse(
                                    targetConference,
                                    conferenceParticipantEnteredEvent,
                                    localUserParticipant,
                                    SparkResponseStatusType.
                                        SPARK_RESPONSE_STATUS_TYPE_ADD_PARTICIPANT_ENTERED));
                            return true;
                        }
                    }
                }
            }
            else if ((heldEvent = incomingEvent as HeldEvent) != null)
            {
                // Held events carry a connection id, so they are matched against ConnectionId,
                // which is stored when creation succeeds.
                if (targetConference.ConnectionId == heldEvent.connectionId)
                {
                    logger.Write(TraceEventType.Information, string.Format("MergeP2PToP2PCommand::HandleEvent() HeldEvent for conferenceId={0}", targetConference.ConferenceId));
                    targetConference.CurrentState = SessionState.HELD;
                    return true;
                }
            }
            else if (incomingEvent is SessionMediaVideoActivityEvent)
            {
                SessionMediaVideoActivityEvent sessionMediaVideoActivityEvent = (SessionMediaVideoActivityEvent) incomingEvent;
                // Events for any other conference return false, so another flow can take them.
                if (targetConference.ConferenceId != sessionMediaVideoActivityEvent.conferenceId)
                {
                    return false;
                }

                VideoActivityInformation eventVideoActivity = null;

                // A null or empty activity list is consumed without change. Otherwise only the
                // first entry is read.
                if (sessionMediaVideoActivityEvent.videoActivityInfo != null && sessionMediaVideoActivityEvent.videoActivityInfo.Length > 0)
                {
                    eventVideoActivity = sessionMediaVideoActivityEvent.videoActivityInfo[0];
                }
                else
                {
                    return true;
                }
                // After this update, control reaches the final return, so the event is reported as
                // not consumed.
                targetConference.IsVideo = eventVideoActivity.videoActive;

            }
            return false;
        }

        #endregion

        #region Apply Logic

        /// <summary>
        /// ConferenceId is assigned by the in-progress create response. Before that, the comparison
        /// uses whatever value the conference already held.
        /// </summary>
        internal override bool IsApplicableToSession(int conferenceId)
        {
            return targetConference.ConferenceId == conferenceId;
        }

        /// <summary>
        /// Does two jobs: it undoes the current phase when the failure flag is set, and it tears
        /// down once no sub-commands remain. While the source merge is still queued, only the
        /// revert runs and the command stays live for ExecuteNext. For example, a failed target
        /// merge leaves Count 1, so no teardown happens.
        /// </summary>
        internal override void Destroy()
        {
            if (hasSubCommandFailed)
            {
                // Clearing the flag after reverting keeps a second Destroy call from reverting
                // again.
                RunReversionLogic();
                hasSubCommandFailed = false;
            }

            // Teardown runs only when the queue is empty, either after the source merge was
            // dequeued or after a handler cleared the queue.
            if (commandsQueue.Count == 0)
            {
                IsObsolete = true;
                SendRequestProcessUpdateNotification(requestId, FlowMessageUpdateType.UnassociateWithOldRequestId);
                base.Destroy();
                currentCommand = null;
                commandsQueue.Clear();
                mementoStack.Clear();
                isDestroyed = true;
            }

            // Setting ParticipationState AFTER obsoleting command to prevent RemoveConferenceParticipantCommand
            localUserParticipant.ParticipationState = ParticipationState.DIALING_IN_PROGRESS;
        }

        /// <summary>
        /// Starts the next sub-command. The association runs once, before the first sub-command, so
        /// responses for the whole flow match this requestId. Always returns true.
        /// </summary>
        internal override bool ExecuteNext()
        {
            // we need to update requestId  to each command to pass HandleResponse and HandleEvent filters
            if (!hasRegisteredCommand)
            {
                SendRequestProcessUpdateNotification(requestId, FlowMessageUpdateType.AssociateWithNewRequestId);
                hasRegisteredCommand = true;
            }

            SetupNextCommand();

            // Snapshots are taken in SetupNextCommand before the sub-command is queued, so they
            // hold the state from before it runs.
            performer.QueueFlowMessage(currentCommand);
            return true;
        }

        /// <summary>
        /// Reports a failed merge to the given session. When that session has participants, only
        /// the first one's UriHandle is marked as failed in the conference.
        /// </summary>
        internal void ProcessMergeTimeoutFailure(IFlareSession sourceSession)
        {
            ((FlareSession)sourceSession).HandleCommandRequestResponse(new MultiSessionOperationResponse(this, SparkResponseStatusType.SPARK_RESPONSE_STATUS_TYPE_PROCESS_MERGE_SESSION_FAILED, targetConference, sourceSession));

            if (sourceSession.Participants.Count > 0)
            {
                targetConference.MarkToBeMergedParticipantFailed(sourceSession.Participants[0].UriHandle);
            }
        }

        /// <summary>
        /// Memento restores run before the reverters. Each popped memento is handed to all three
        /// sessions. Because each Setup method clears both stacks, only the current phase's
        /// snapshots and its single reverter are involved.
        /// </summary>
        private void RunReversionLogic()
        {
            // Revert everything to initial stage
            while (mementoStack.Count > 0)
            {
                var memento = mementoStack.Pop();
                targetConference.RestoreFromMemento(memento);
                p2pTarget.RestoreFromMemento(memento);
                p2pSource.RestoreFromMemento(memento);
            }
            while (reverterStack.Count > 0)
            {
                reverterStack.Pop().Execute();
            }
        }
        #endregion

        #region ICommandResponseHandler Implementation

        /// <summary>
        /// Create and move responses are handled even after the command is obsolete, while
        /// added-participant and session-ended responses are handled only while it is live. Network
        /// failures from the DeviceMuteCommand and DeviceUnmuteCommand issued with this handler are
        /// logged and thrown to the caller as ExternalException.
        /// </summary>
        public void HandleCommandRequestResponse(CommandBaseResponse requestResponse)
        {
            if (requestResponse is FlareCreateConferenceResponse)
            {
                HandleCreateConferenceResponse(requestResponse as FlareCreateConferenceResponse);
            }
            else if (requestResponse is FlareMoveSessionToConferenceResponse)
            {
                HandleMoveSessionToConferenceResponse(requestResponse as FlareMoveSessionToConferenceResponse);
            }
            else
            {
                if (requestResponse.ResponseType ==
                    SparkResponseStatusType.SPARK_RESPONSE_STATUS_TYPE_DEVICE_UNMUTE_FAILED_NETWORK_ERROR)
                {
                    logger.Write(TraceEventType.Error,
                        "Device unmute failed for sourceConnectionId={0} targetConnectionId={1} conferenceId={2}",
                        p2pSource.ConnectionId,
                        p2pTarget.ConnectionId,
                        targetConference.ConferenceId);

                    throw new ExternalException(
                        string.Format(
                            "Device unmute failed for sourceConnectionId={0} targetConnectionId={1} conferenceId={2}",
                            p2pSource.ConnectionId,
                            p2pTarget.ConnectionId,
                            targetConference.ConferenceId));
                }
                if (requestResponse.ResponseType ==
                    SparkResponseStatusType.SPARK_RESPONSE_STATUS_TYPE_DEVICE_MUTE_FAILED_NETWORK_ERROR)
                {
                    logger.Write(TraceEventType.Error,
                        "Device mute failed for sourceConnectionId={0} targetConnectionId={1} conferenceId={2}",
                        p2pSource.ConnectionId,
                        p2pTarget.ConnectionId,
                        targetConference.ConferenceId);

                    throw new ExternalException(
                        string.Format(
                            "Device mute failed for sourceConnectionId={0} targetConnectionId={1} conferenceId={2}",
                            p2pSource.ConnectionId,
                            p2pTarget.ConnectionId,
                            targetConference.ConferenceId));
                }
            }

            // The create and move response types checked above also reach this point, but they
            // match neither branch.
            if (!IsObsolete)
            {
                if (requestResponse is FlareAddParticipantResponse)
                {
                    HandleAddParticipantEvent(requestResponse as FlareAddParticipantResponse);
                }
                else if (requestResponse is FlareSessionEndedResponse)
                {
                    HandleFlareSessionEndedEvent(requestResponse as FlareSessionEndedResponse);
                }
            }
        }

        /// <summary>
        /// Statuses not listed here are ignored.
        /// </summary>
        private void HandleCreateConferenceResponse(FlareCreateConferenceResponse response)
        {
            switch (response.ResponseType)
            {
                case SparkResponseStatusType.SPARK_RESPONSE_STATUS_TYPE_CREATE_CONFERENCE_IN_PROGRESS:
                    HandleCreateConferenceInProgressResponse(response);
                    break;

                case SparkResponseStatusType.SPARK_RESPONSE_STATUS_TYPE_CREATE_CONFERENCE_SUCCESS:
                    HandleCreateConferenceSuccessResponse(response);
                    break;

                case SparkResponseStatusType.SPARK_RESPONSE_STATUS_TYPE_CREATE_CONFERENCE_FAILED:
                    HandleCreateConferenceFailedResponse();
                    break;

                case SparkResponseStatusType.SPARK_RESPONSE_STATUS_TYPE_CREATE_CONFERENCE_CREATED_EVENT:
                    HandleConferenceCreatedEvent(response);
                    break;

                case SparkResponseStatusType.SPARK_RESPONSE_STATUS_TYPE_CREATE_CONFERENCE_UPDATED_EVENT:
                    HandleConferenceUpdatedEvent(response);
                    break;
            }
        }

        /// <summary>
        /// Storing the connection id before ExecuteNext lets HeldEvent matching work while the
        /// target merge starts.
        /// </summary>
        private void HandleCreateConferenceSuccessResponse(FlareCreateConferenceResponse response)
        {
            targetConference.ConnectionId = response.ResponseMsg.connectionId;
            ExecuteNext();
        }

        /// <summary>
        /// Setting the id here is what lets HandleEvent and IsApplicableToSession match this
        /// conference.
        /// </summary>
        private void HandleCreateConferenceInProgressResponse(FlareCreateConferenceResponse response)
        {
            targetConference.ConferenceId = response.ResponseMsg.conferenceId;
        }

        /// <summary>
        /// The queue is cleared before Destroy so that Destroy, after reverting both calls, also
        /// tears the command down. The isDestroyed check ignores failures that arrive after
        /// teardown.
        /// </summary>
        private void HandleCreateConferenceFailedResponse()
        {
            if (!isDestroyed)
            {
                hasSubCommandFailed = true;

                ((SessionProxy) p2pTarget.Proxy).TargetSession = null;
                p2pTarget.HandleCommandRequestResponse(new MultiSessionOperationResponse(this,
                    SparkResponseStatusType.SPARK_RESPONSE_STATUS_TYPE_PROCESS_MERGE_SESSION_FAILED, p2pSource,
                    p2pTarget));
                commandsQueue.Clear();
                Destroy();
            }
        }

        /// <summary>
        /// Other move statuses are ignored.
        /// </summary>
        private void HandleMoveSessionToConferenceResponse(FlareMoveSessionToConferenceResponse response)
        {
            switch (response.ResponseType)
            {
                case SparkResponseStatusType.SPARK_RESPONSE_STATUS_TYPE_MOVE_AAC_PARTICIPANT_FAILED:
                    HandleMoveSessionToConferenceFailedResponse(response);
                    break;

                case SparkResponseStatusType.SPARK_RESPONSE_STATUS_TYPE_MOVE_AAC_PARTICIPANT_SUCCESS:
                    HandleMoveSessionToConferenceSuccess(response);
                    break;
            }
        }

        /// <summary>
        /// A non-empty queue means the target merge is running. A failure for the target call
        /// notifies that call, points the source proxy at the conference and lets Destroy revert
        /// the target snapshot without teardown. In the source phase only a failure for the source
        /// call counts, and Destroy then reverts and tears down.
        /// </summary>
        private void HandleMoveSessionToConferenceFailedResponse(
            FlareMoveSessionToConferenceResponse response)
        {
            if (!isDestroyed)
            {
                if (commandsQueue.Count > 0)
                {
                    if (p2pTarget.ConnectionId == response.ResponseMsg.connectionId)
                    {
                        hasSubCommandFailed = true;
                        p2pTarget.HandleCommandRequestResponse(new MultiSessionOperationResponse(this,
                            SparkResponseStatusType.SPARK_RESPONSE_STATUS_TYPE_PROCESS_MERGE_SESSION_FAILED,
                            targetConference, p2pTarget));

                        ((SessionProxy) p2pSource.Proxy).TargetSession = targetConference;
                        Destroy();
                    }

                    // Runs whether or not the connection id matched, so any failure in this phase
                    // moves on to the source merge.
                    hasSubCommandFailed = false;
                    ExecuteNext();
                }
                else
                {
                    if (p2pSource.ConnectionId == response.ResponseMsg.connectionId)
                    {
                        hasSubCommandFailed = true;
                        ((SessionProxy) p2pSource.Proxy).TargetSession = null;
                        p2pSource.HandleCommandRequestResponse(new MultiSessionOperationResponse(this,
                            SparkResponseStatusType.SPARK_RESPONSE_STATUS_TYPE_PROCESS_MERGE_SESSION_FAILED,
                            targetConference, p2pSource));
                        Destroy();
                    }
                }
            }
        }

        /// <summary>
        /// A move success marks the end of the merge for the call it names.
        /// </summary>
        private void HandleMoveSessionToConferenceSuccess(FlareMoveSessionToConferenceResponse eventResponse)
        {
            ProcessEventMarkingEndOfMerge(eventResponse.P2PSession.ConnectionId);
        }

        /// <summary>
        /// Marks the conference as created before copying the event's conference data into it.
        /// </summary>
        private void HandleConferenceCreatedEvent(FlareCreateConferenceResponse eventResponse)
        {
            targetConference.UpdateIsCreated(true);
            //update target conference with connectionId
            targetConference.Update(eventResponse.CreatedEvent.conference);
        }

        private void HandleConferenceUpdatedEvent(FlareCreateConferenceResponse eventResponse)
        {
            //update target conference with the number of participants
            targetConference.Update(eventResponse.UpdatedEvent.conference);
        }

        /// <summary>
        /// Only entered events advance the flow. Other statuses are ignored.
        /// </summary>
        private void HandleAddParticipantEvent(FlareAddParticipantResponse eventResponse)
        {
            switch (eventResponse.ResponseType)
            {
                case SparkResponseStatusType.SPARK_RESPONSE_STATUS_TYPE_MOVE_AAC_PARTICIPANT_ENTERED_EVENT:
                    HandleConferenceParticipantEnteredEvent(eventResponse);
                    break;
            }
        }

        /// <summary>
        /// The queue state picks the phase: with entries left, entered participants are matched by
        /// address against the target call, and otherwise against the source call. For example, if
        /// the target call holds a participant whose address appears in the entered list, success
        /// is forwarded and ExecuteNext starts the source merge. A list with no match changes
        /// nothing.
        /// </summary>
        private void HandleConferenceParticipantEnteredEvent(FlareAddParticipantResponse eventResponse)
        {
            var hasParticipant = false;

            if (commandsQueue.Count > 0)
            {
                foreach (SparkManager.ConferenceParticipant receivedConferenceParticipant in eventResponse.ParticipantEnteredEvent.participants)
                {
                    if (p2pTarget.GetParticipantByParticipantAddress(receivedConferenceParticipant.participantAddress) != null)
                    {
                        hasParticipant = true;
                        break;
                    }
                }

                if (hasParticipant)
                {
                    CommandResponseHandler.HandleCommandRequestResponse(
                        new FlareAddParticipantResponse(
                            targetConference,
                            eventResponse.ParticipantEnteredEvent,
                            eventResponse.ParticipantToAdd,
                            SparkResponseStatusType.SPARK_RESPONSE_STATUS_TYPE_ADD_PARTICIPANT_SUCCESS));
                    ExecuteNext();
                }
            }
            else
            {
                foreach (SparkManager.ConferenceParticipant receivedConferenceParticipant in eventResponse.ParticipantEnteredEvent.participants)
                {
                    if (p2pSource.GetParticipantByParticipantAddress(receivedConferenceParticipant.participantAddress) != null)
                    {
                        hasParticipant = true;
                        break;
                    }
                }

                if (hasParticipant)
                {
                    // Set before forwarding, so any add-participant or session-ended response that
                    // reaches this command during the forward is ignored. Destroy then tears down
                    // because the queue is empty.
                    IsObsolete = true;
                    CommandResponseHandler.HandleCommandRequestResponse(
                        new FlareAddParticipantResponse(
                            targetConference,
                            eventResponse.ParticipantEnteredEvent,
                            eventResponse.ParticipantToAdd,
                            SparkResponseStatusType.SPARK_RESPONSE_STATUS_TYPE_ADD_PARTICIPANT_SUCCESS));
                    Destroy();
                }
            }
        }

        /// <summary>
        /// Other statuses are ignored.
        /// </summary>
        private void HandleFlareSessionEndedEvent(FlareSessionEndedResponse eventResponse)
        {
            switch (eventResponse.ResponseType)
            {
                case SparkResponseStatusType.SPARK_RESPONSE_STATUS_TYPE_MOVE_AAC_PARTICIPANT_SESSION_ENDED:
                    HandleMoveSessionToConferenceSessionEndedEvent(eventResponse);
                    break;

                case SparkResponseStatusType.SPARK_RESPONSE_STATUS_TYPE_MOVE_AAC_PARTICIPANT_UNEXPECTED_CONFERENCE_ENDED_EVENT:
                    HandleMoveSessionToConferenceUnexpectedConferenceEndedEvent(eventResponse);
                    break;

                case SparkResponseStatusType.SPARK_RESPONSE_STATUS_TYPE_MOVE_AAC_PARTICIPANT_UNEXPECTED_SESSION_ENDED_EVENT:
                    HandleMoveSessionToConferenceUnexpectedSessionEndedEvent(eventResponse);
                    break;
            }
        }

        /// <summary>
        /// A call ending after its move is treated as the end of that call's merge.
        /// </summary>
        private void HandleMoveSessionToConferenceSessionEndedEvent(FlareSessionEndedResponse eventResponse)
        {
            ProcessEventMarkingEndOfMerge(eventResponse.SessionEndedEvent.connectionId);
        }

        /// <summary>
        /// Reports the lost conference to the outer handler and the failure to the target call,
        /// then reverts through Destroy. If the source merge is still queued, Destroy skips
        /// teardown, but IsObsolete already stops further events.
        /// </summary>
        private void HandleMoveSessionToConferenceUnexpectedConferenceEndedEvent(FlareSessionEndedResponse eventResponse)
        {
            if (!isDestroyed)
            {
                IsObsolete = true;
                CommandResponseHandler.HandleCommandRequestResponse(
                    new FlareSessionEndedResponse(
                        targetConference,
                        eventResponse.ConferenceSessionEndedEvent,
                        p2pTarget,
                        p2pSource,
                        SparkResponseStatusType.SPARK_RESPONSE_STATUS_TYPE_PROMOTE_P2P_TO_CONFERENCE_UNEXPECTED_CONFERENCE_ENDED_EVENT));
                p2pTarget.HandleCommandRequestResponse(new MultiSessionOperationResponse(this,
                    SparkResponseStatusType.SPARK_RESPONSE_STATUS_TYPE_PROCESS_MERGE_SESSION_FAILED, p2pSource, p2pTarget));

                hasSubCommandFailed = true;
                Destroy();
            }
        }

        /// <summary>
        /// Identifies which call ended by its connection id. The flags are set on the reverter
        /// before Destroy because Destroy executes it. The loop finds nothing when the current
        /// phase holds a different reverter type.
        /// </summary>
        private void HandleMoveSessionToConferenceUnexpectedSessionEndedEvent(
            FlareSessionEndedResponse eventResponse)
        {
            if (p2pTarget.ConnectionId == eventResponse.SessionEndedEvent.connectionId)
            {
                FirstMergeInP2PToP2PMergeMementoReverter MementoReverter = null;
                foreach (IReverter reverter in reverterStack)
                {
                    if ((MementoReverter = reverter as FirstMergeInP2PToP2PMergeMementoReverter) != null)
                    {
                        MementoReverter.HasTargetP2PSessionEnded = true;
                        break;
                    }
                }

                p2pTarget.HandleCommandRequestResponse(new MultiSessionOperationResponse(this,
                    SparkResponseStatusType.SPARK_RESPONSE_STATUS_TYPE_PROCESS_MERGE_SESSION_FAILED, targetConference,
                    p2pTarget));
                ((SessionProxy) p2pSource.Proxy).TargetSession = targetConference;
                hasSubCommandFailed = true;
                Destroy();
                // The target ended during its phase. Destroy reverts without teardown because the
                // queue is not empty, and the flow then continues with the source merge.
                ExecuteNext();
            }
            else if (p2pSource.ConnectionId == eventResponse.SessionEndedEvent.connectionId)
            {
                SecondMergeInP2PToP2PMergeMementoReverter MementoReverter = null;
                foreach (IReverter reverter in reverterStack)
                {
                    if ((MementoReverter = reverter as SecondMergeInP2PToP2PMergeMementoReverter) != null)
                    {
                        MementoReverter.HasSourceP2PSessionEnded = true;
                        // Passes the outcome of the target merge on to the reverter.
                        MementoReverter.HasFirstMergeSucceeded = hasFirstMergeSucceeded;
                        break;
                    }
                }

                p2pTarget.HandleCommandRequestResponse(new MultiSessionOperationResponse(this,
                    SparkResponseStatusType.SPARK_RESPONSE_STATUS_TYPE_PROCESS_MERGE_SESSION_FAILED, targetConference,
                    p2pTarget));
                hasSubCommandFailed = true;
                Destroy();
            }
        }

        #endregion

        /// <summary>
        /// Marks a merge as done for the call with the given connection id. In the target phase
        /// only the target call counts: it is activated on its proxy, its pending flag is cleared,
        /// hasFirstMergeSucceeded is set and its original mute state is reapplied. In the source
        /// phase only the source call counts, and the result depends on whether the target merge
        /// succeeded. Ids that match neither case are ignored.
        /// </summary>
        private void ProcessEventMarkingEndOfMerge(int p2pSessionConnectionId)
        {
            if (commandsQueue.Count > 0)
            {
                if (p2pTarget.ConnectionId == p2pSessionConnectionId)
                {
                    CommandResponseHandler.HandleCommandRequestResponse(new FlarePromoteP2PToConferenceResponse(targetConference, p2pTarget, SparkResponseStatusType.MoveP2PToConferenceDone));
                    ((SessionProxy)p2pTarget.Proxy).ActivateTargetSession();
                    hasFirstMergeSucceeded = true;
                    ResetIsMergePendingStatus(p2pTarget);

                    // Reapplies the mute state captured in the constructor. The responses come
                    // back to this command, where network failures throw.
                    if (wasP2pTargetOriginallyMuted)
                    {
                        new DeviceMuteCommand(false, this).ExecuteNext();
                    }
                    else
                    {
                        new DeviceUnmuteCommand(false, this).ExecuteNext();
                    }
                }
            }
            else
            {
                if (p2pSource.ConnectionId == p2pSessionConnectionId)
                {
                    // With the target already merged, the source is reported as a participant move
                    // into the conference.
                    if (hasFirstMergeSucceeded)
                    {
                        CommandResponseHandler.HandleCommandRequestResponse(new FlareMoveSessionToConferenceResponse(targetConference, p2pSource, SparkResponseStatusType.SPARK_RESPONSE_STATUS_TYPE_MOVE_AAC_PARTICIPANT_SUCCESS));
                    }
                    else
                    {
                        // Without the target merge, the source call alone reached the conference.
                        // It is reported as promoted, the target's move is reported to the service
                        // as failed with an empty event map, and the source's mute state is
                        // reapplied.
                        CommandResponseHandler.HandleCommandRequestResponse(new FlarePromoteP2PToConferenceResponse(targetConference, p2pSource, SparkResponseStatusType.MoveP2PToConferenceDone));
                        var eventMap = new Dictionary<object, SparkResponseStatusType>();
                        Service.SparkResponseReceived(p2pTarget, SparkResponseStatusType.SPARK_RESPONSE_STATUS_TYPE_MOVE_AAC_PARTICIPANT_FAILED, eventMap);

                        ((SessionProxy)p2pSource.Proxy).ActivateTargetSession();
                        ResetIsMergePendingStatus(p2pSource);
                        ResetIsMergePendingStatus(targetConference);

                        if (wasP2pSourceOriginallyMuted)
                        {
                            new DeviceMuteCommand(false, this).ExecuteNext();
                        }
                        else
                        {
                            new DeviceUnmuteCommand(false, this).ExecuteNext();
                        }
                    }
                }
            }
        }
    }
}
