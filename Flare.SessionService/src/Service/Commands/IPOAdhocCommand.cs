/*
 * Builds multiparty calls on top of the session layer in two ways. IPOAdhocCommand asks for a
 * point-to-point audio session toward a conference server address, tracks that new leg through
 * session events, and treats the ending of the originating session as the point where the merge is
 * complete. CreateAACAdHocConferenceCommand runs a CreateConferenceCommand first and then one
 * AddConferenceParticipantCommand per participant, acting as the create command's response handler
 * and passing results on to its own handler. Every command is a FlowMessage: request results
 * arrive through HandleResponse, asynchronous events through HandleEvent, and a true return claims
 * the event. On failure, Destroy pops stacks of reverters, and for IPOAdhocCommand session
 * mementos too, to undo partial work; on success the reversion is skipped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Flare.SessionService.Service;
using Flare.SessionService.Service.Mementos;
using Flare.SessionService.Service.Commands.MementoReverters;
using System.Threading;
using SparkManager;
using Galdevia.UCA.Logger;
using System.Diagnostics;
using Flare.SessionService.Service.Requests;
using Flare.SessionService.Service.Response;
using Flare.SessionService.Service.Util;
using Flare.Framework.Base;
using Flare.Framework.Interfaces;
using Flare.SessionService.Interfaces;
using Flare.Framework.Enums;
using Flare.SessionService.Enums;
using Flare.Framework.Commands;
using Flare.Framework.Models;

namespace Flare.SessionService.Service.Commands
{
    /// <summary>
    /// This class encapsulates Adhoc AAC (Adhoc Ad Hoc Conferencing) features for creating a 2 party+ Conference
    /// </summary>
    internal class IPOAdhocCommand : FlowMessage
    {
        /// <summary>
        /// Stays null until a SessionCreatedEvent from the conference server arrives, and is set
        /// back to null when that leg ends or fails; almost every adhoc event branch, and
        /// IsApplicableToSession, matches on its ConnectionId.
        /// </summary>
        private ITwoPartySession adhocSession;
        private ITwoPartySession fromSession;
        private ITwoPartySession toSession;
        /// <summary>
        /// Optional; when null, every memento, reversion and event branch that refers to the third
        /// session is skipped.
        /// </summary>
        private ITwoPartySession thirdSession;
        private readonly SessionPerformer performer;
        private readonly string conferenceServerAddress;
        /// <summary>
        /// Signalled when the create-session response reports success, and disposed in Destroy.
        /// </summary>
        private AutoResetEvent adhocSuccessfulAutoResetEvent;
        /// <summary>
        /// Snapshots of the participating two-party sessions, taken in the constructor before any
        /// change, so Destroy can restore them if the merge does not complete.
        /// </summary>
        private readonly Stack<BasicMemento> mementoStack;
        private readonly Stack<IReverter> reverterStack;
        /// <summary>
        /// Set only by AddAdhocSession just before its Destroy call; Destroy reads it to choose
        /// between reverting and keeping the result, then resets it.
        /// </summary>
        private bool isSuccess = false;

        /// <summary>
        /// Builds the audio request toward the conference server as CurrentRequest, so later
        /// responses can be matched by its request id, and snapshots the sessions before any event
        /// can change them.
        /// </summary>
        internal IPOAdhocCommand(SessionService service, SessionPerformer performer, ICommandResponseHandler commandResponseHandler, string conferenceServerAddress, ITwoPartySession fromSession, ITwoPartySession toSession, ITwoPartySession thirdSession, ILogger logger):base(logger)
        {
            this.CommandResponseHandler = commandResponseHandler;
            this.fromSession = fromSession;
            this.toSession = toSession;
            if (thirdSession != null)
                this.thirdSession = thirdSession;
            this.Service = service;
            this.performer = performer;
             this.conferenceServerAddress = conferenceServerAddress;
            this.adhocSuccessfulAutoResetEvent = new AutoResetEvent(false);
            // The same conferenceServerAddress later identifies the SessionCreatedEvent of the new
            // leg in HandleEvent.
            CreateP2PAudioSessionRequest audioRequest = new CreateP2PAudioSessionRequest(this, conferenceServerAddress);
            this.CurrentRequest = audioRequest;
            mementoStack = new Stack<BasicMemento>();
            reverterStack = new Stack<IReverter>();
            this.SetupAdhocMemento();
        }

        /// <summary>
        /// Clears both stacks first, so a repeated call cannot leave duplicate snapshots or
        /// reverters. Mementos are pushed in the order from, to, then third, so RunReversionLogic
        /// pops them in the reverse order. A single reverter is pushed, holding all three sessions.
        /// </summary>
        private void SetupAdhocMemento() 
        {
            this.mementoStack.Clear();
            this.mementoStack.Push(new TwoPartySessionMemento(this.fromSession));
            this.mementoStack.Push(new TwoPartySessionMemento(this.toSession));
            if (this.thirdSession != null)
                this.mementoStack.Push(new TwoPartySessionMemento(this.thirdSession));

            this.reverterStack.Clear();
            this.reverterStack.Push(new CreateIPOAdhocSessionMementoReverter(this.Service, this, this.fromSession, this.toSession, this.thirdSession));
        }
        
       /// <summary>
       /// Only a CreateSessionResponse for the current request counts. Success marks the request
       /// and signals the event, and an in-progress status is ignored while later responses are
       /// awaited. Any other status reports CreateConferenceFailedResponse upward, with
       /// adhocSession possibly still null, and destroys the command; since isSuccess is false at
       /// that point, Destroy runs the reversion.
       /// </summary>
       internal override void HandleResponse(BaseResponse response)
       {
            CreateSessionResponse audioResponse = null;
            if ((audioResponse = response as CreateSessionResponse) != null)
            {
                // Responses for other requests can reach this handler, so the request id filter
                // keeps another command's result from being taken as this one's.
                if (this.CurrentRequest.SparkMessage.requestId != audioResponse.requestId)
                {
                    return;
                }

                if (audioResponse.statusCode == (int)ReturnCode.RC_SUCCESS)
                {
                    this.CurrentRequest.RequestResponse = SparkResponseStatusType.AdhocCreateSessionSuccessResponse;
                    logger.Write(TraceEventType.Information, String.Format("IPOAdhocCommand::HandleResponse() CreateSessionResponse for SessionID={0} remoteAddress={1}", audioResponse.connectionId, audioResponse.remoteAddress));
                    adhocSuccessfulAutoResetEvent.Set();
                }
                else if (audioResponse.statusCode != (int)ReturnCode.RC_IN_PROGRESS)
                {
                    logger.Write(TraceEventType.Information, String.Format("IPOAdhocCommand::HandleResponse() CreateSessionResponse failed for SessionID={0} remoteAddress={1} with Status Code {2}", audioResponse.connectionId, audioResponse.remoteAddress, audioResponse.statusCode.ToString()));
                    this.CurrentRequest.RequestResponse = SparkResponseStatusType.CreateConferenceFailedResponse;

                    this.CommandResponseHandler.HandleCommandRequestResponse(
                        new FlareCreateP2PSessionResponse(adhocSession, audioResponse, SparkResponseStatusType.CreateConferenceFailedResponse));
                    this.Destroy();
                }

            }
       }
             
        /// <summary>
        /// On failure, reversion runs before base.Destroy and before the memento stack is cleared;
        /// clearing first would leave nothing to restore.
        /// </summary>
        internal override  void Destroy()
        {
            //If Adhoc Session Fails then remove the Adhoc Session
            if (!this.isSuccess)
                this.RunReversionLogic();

            isSuccess = false;
            base.Destroy();
            mementoStack.Clear();
            if (this.adhocSuccessfulAutoResetEvent != null)
            {
                adhocSuccessfulAutoResetEvent.Dispose();
            }

        }

        /// <summary>
        /// Pops every memento and applies it to the from, to and (if present) third sessions, then
        /// runs the reverters last-in first-out. The casts need each session to be a concrete
        /// TwoPartySession; any other implementation throws InvalidCastException here.
        /// </summary>
        private void RunReversionLogic()
        {
            while (this.mementoStack.Count > 0)
            {
                BasicMemento sessionMemento = this.mementoStack.Pop();
                ((TwoPartySession)this.fromSession).RestoreFromMemento(sessionMemento);
                ((TwoPartySession)this.toSession).RestoreFromMemento(sessionMemento);
                if (this.thirdSession != null)
                    ((TwoPartySession)this.thirdSession).RestoreFromMemento(sessionMemento);
            }

            while (reverterStack.Count > 0)
            {
                IReverter reverterToExecute = this.reverterStack.Pop();
                reverterToExecute.Execute();
            }
        }
        
        /// <summary>
        /// Returns true when the event belongs to one of this command's sessions, and false so that
        /// other flow messages can take it. An obsolete command claims nothing. Apart from
        /// SessionCreatedEvent, events for the adhoc leg only match once adhocSession has been set.
        /// </summary>
        internal override bool HandleEvent(BaseMessage incomingEvent)
        {
            bool retVal;
            if(this.IsObsolete) 
            {
                retVal = false;
            }

            else if (incomingEvent is SessionUpdatedEvent)
            {
                SessionUpdatedEvent evt = (SessionUpdatedEvent)incomingEvent;
                if (adhocSession != null && evt.connectionId == adhocSession.ConnectionId)
                {
                    #region Display Name is empty when changing from video call
                    // When the first participant's display name differs from the remote user name
                    // in the update, that participant is replaced with one built from the event's
                    // address and name. A matching name still returns true.
                    if (adhocSession.Participants.Count > 0 && adhocSession.Participants[0].DisplayName != evt.remoteUserName)
                    {
                        IParticipant participant = null;

                        if (adhocSession.Participants.Count > 0)
                        {
                            participant = adhocSession.Participants[0];
                            this.Service.ReplaceFlareSessionParticipant(adhocSession, evt.remoteAddress, evt.remoteUserName,
                                                        participant, true);

                            logger.Write(TraceEventType.Information, String.Format("IPOAdhocCommand::HandleEvent() SessionUpdatedEvent for SessionID={0} participantUri={1}", evt.connectionId, evt.remoteAddress));
                            retVal = true;
                        }
                        else
                            retVal = true;
                    }
                    else
                        retVal = true;
                    #endregion Display Name is empty when changing from video call
                }
                else
                    retVal = false;
            }
            else if (incomingEvent is SessionCreatedEvent)
            {
                SessionCreatedEvent evt = (SessionCreatedEvent)incomingEvent;
                // The match is a substring test, so any remote address that contains the
                // configured server address string counts as the adhoc leg.
                if (evt.remoteAddress.Contains(conferenceServerAddress))
                {
                    // Reuses a session already stored for this connection id. Otherwise it creates
                    // one and stores it, so later lookups by connection id through the performer
                    // find the same object.
                    adhocSession = (ITwoPartySession)performer.GetSessionFromConnectionId(evt.connectionId);
                    if (adhocSession == null)
                    {
                        adhocSession = this.Service.CreateIPOAdhocSession(evt);
                        performer.StoreSessionAgainstId(evt.connectionId, adhocSession);

                        logger.Write(TraceEventType.Information, String.Format("IPOAdhocCommand::HandleEvent() SessionCreatedEvent for SessionID={0} participantUri={1}", evt.connectionId, evt.remoteAddress));
                    }
                    retVal = true;
                }
                else
                    retVal = false;
            }
            else if (incomingEvent is SessionEndedEvent)
            {

                // SessionEndedEvent is only examined once the adhoc leg exists. Before that, ended
                // events for from, to or third return false.
                SessionEndedEvent evt = (SessionEndedEvent)incomingEvent;
                if (adhocSession != null)
                {
                    // When the adhoc leg itself ends, it is removed and marked Ended, the command
                    // becomes obsolete and its request id is unassociated. Service is dropped
                    // without calling Destroy, so no reversion runs, and a pending AddAdhocSession
                    // returns early because of IsObsolete.
                    if (evt.connectionId == adhocSession.ConnectionId)
                    {
                        performer.RemoveSession(adhocSession.ConnectionId);
                        this.Service.ChangeState(adhocSession, SessionState.Ended);
                        logger.Write(TraceEventType.Information, String.Format("IPOAdhocCommand::HandleEvent() SessionEndedEvent for SessionID={0} cause={1}", evt.connectionId, evt.cause));

                        adhocSession = null;
                        this.IsObsolete = true;

                        if (this.CurrentRequest != null)
                        {
                            this.SendRequestProcessUpdateNotification(this.CurrentRequest.SparkMessage.requestId,
                                                FlowMessageUpdateType.UnassociateWithOldRequestId);
                        }
                        this.CurrentRequest = null;
                        this.Service = null;
                        retVal = true;

                    }
                    else if (fromSession != null && evt.connectionId == fromSession.ConnectionId)
                    {
                        // The from session ending is taken as the sign that the merge is complete.
                        // Its participants are marked Dropped, the adhoc leg's first participant
                        // gets the group avatar image, and the from session is removed and ended
                        // before completion is posted.
                        foreach (IParticipant participant in fromSession.Participants) 
                        {
                            this.Service.ApplyNewParticipationState(fromSession, participant, ParticipationState.Dropped);
                        }

                        // Since we are doing an adhoc conference, rest the participant's image back to group image since the UI uses the participant's
                        // uri to when setting the Video image uri on the PictureInPicture Window
                        if (adhocSession.Participants != null && adhocSession.Participants.Count > 0)
                        {
                            ((Participant)adhocSession.Participants[0]).ImageUri = new Uri("pack://application:,,,/DalteRix.Modules.Common.Resources;component/Images/avatar-group-dark.png", UriKind.Absolute);
                        }

                        fromSession.IsVideo = false;
                        performer.RemoveSession(fromSession.ConnectionId);
                        fromSession.CallState = SessionState.Ended;
                        // BeginInvoke runs AddAdhocSession later on the WPF application dispatcher
                        // thread, so this method returns before the notification and Destroy
                        // happen.
                        System.Windows.Application.Current.Dispatcher.BeginInvoke(new Action(() => AddAdhocSession()));
                        retVal = true;
                    }
                    else if (toSession != null && evt.connectionId == toSession.ConnectionId)
                    {
                        // The to session ending only removes and ends that session; it does not
                        // complete or destroy the command.
                        performer.RemoveSession(toSession.ConnectionId);
                        toSession.CallState = SessionState.Ended;
                        this.Service.ChangeState(toSession, SessionState.Ended);
                        retVal = true;
                    }
                    else if (thirdSession != null && evt.connectionId == thirdSession.ConnectionId)
                    {
                        performer.RemoveSession(thirdSession.ConnectionId);
                        thirdSession.CallState = SessionState.Ended;
                        // Unlike the to session, the third session is also ended explicitly
                        // through End(true) before its state change is published.
                        thirdSession.End(true);
                        this.Service.ChangeState(thirdSession, SessionState.Ended);
                        retVal = true;
                    }
                    else
                        retVal = false;
                }
                else
                    retVal = false;
            }


        else if (incomingEvent is HeldEvent)
            {
                HeldEvent evt = (HeldEvent)incomingEvent;
                // A held adhoc leg is shown as LocalHold; UnheldEvent and EstablishedEvent both
                // return it to Established.
                if (adhocSession != null && evt.connectionId == adhocSession.ConnectionId)
                {
                    logger.Write(TraceEventType.Information, String.Format("IPOAdhocCommand::HandleEvent() HeldEvent for SessionID={0}", evt.connectionId));
                    this.Service.ChangeState(adhocSession, SessionState.LocalHold);
                    retVal = true;
                }
                else
                    retVal = false;
            }
            else if (incomingEvent is UnheldEvent)
            {
                UnheldEvent evt = (UnheldEvent)incomingEvent;
                if (adhocSession != null && evt.connectionId == adhocSession.ConnectionId)
                {
                    logger.Write(TraceEventType.Information, String.Format("IPOAdhocCommand::HandleEvent() UnheldEvent for SessionID={0}", evt.connectionId));
                    // An unheld event on the adhoc session sets its state to Established.
                    this.Service.ChangeState(adhocSession, SessionState.Established);
                    retVal = true;
                }
                else
                    retVal = false;
            }
            else if (incomingEvent is EstablishedEvent)
            {

                EstablishedEvent evt = (EstablishedEvent)incomingEvent;
                if (adhocSession != null && evt.connectionId == adhocSession.ConnectionId)
                {
                    logger.Write(TraceEventType.Information, String.Format("IPOAdhocCommand::HandleEvent() EstablishedEvent for SessionID={0} participantUri={1}", evt.connectionId, evt.remoteUserName));
                    this.Service.ChangeState(adhocSession, SessionState.Established);

                    retVal = true;
                }
                else
                    retVal = false;
            }
            else if (incomingEvent is FailedEvent)
            {

                FailedEvent evt = (FailedEvent)incomingEvent;
                // A failure on the adhoc leg ends it and clears the reference before Destroy;
                // isSuccess is still false, so Destroy restores the sessions and runs the
                // reverter.
                if (adhocSession != null && evt.connectionId == adhocSession.ConnectionId)
                {

                    this.Service.ChangeState(adhocSession, SessionState.Ended);

                    logger.Write(TraceEventType.Information, String.Format("IPOAdhocCommand::HandleEvent() SessionEndedEvent for SessionID={0} ErrorCode={1}", evt.connectionId, evt.errorCode));
                    adhocSession = null;
                    this.Destroy();
                    retVal = true;
                }
                else
                    retVal = false;
            }
            else
            {
                retVal = false;
            }

            return retVal;
        }

        /// <summary>
        /// Always false until the adhoc leg is known, and false again after it ends or fails,
        /// because adhocSession is reset then.
        /// </summary>
        internal override bool IsApplicableToSession(int sessionId)
        {
            if (adhocSession != null)
            {
                return adhocSession.ConnectionId == sessionId;
            }
            return false;

        }

        /// <summary>
        /// Runs on the dispatcher after the from session ends. It does nothing if the adhoc leg has
        /// already ended. Otherwise isSuccess is set before Destroy so the snapshots are discarded
        /// rather than restored, and the service is told the from session is now carried by the
        /// adhoc session.
        /// </summary>
        private void AddAdhocSession()
        {
            if (this.IsObsolete)
                return;

            isSuccess = true;
            this.Service.NotifyAdhocSessionCreated(this.fromSession, this.adhocSession);
            this.Destroy();
        }

    } // Class ends



    /// <summary>
    /// Sequences the creation of a conference and then its participant additions. It receives the
    /// create command's results as its ICommandResponseHandler and forwards them, rebuilt around
    /// its own conference, to its own handler.
    /// </summary>
    internal class CreateAACAdHocConferenceCommand : FlowMessage, ICommandResponseHandler
    {
        /// <summary>
        /// Generated once per command, and used both to associate the command with flow tracking in
        /// ExecuteNext and to unassociate it in Destroy.
        /// </summary>
        private readonly int requestId;
        private readonly SessionPerformer performer;
        private readonly AacConference conference;
        private readonly IList<IParticipant> participantsToAdd;
        /// <summary>
        /// Holds a CreateConferenceCommand first, followed by one AddConferenceParticipantCommand
        /// per participant, in list order.
        /// </summary>
        private readonly Queue<FlowMessage> commandsQueue;
        private readonly Stack<IReverter> reverterStack;
        /// <summary>
        /// Makes sure the associate notification is sent only once, even though ExecuteNext runs
        /// again after the create command succeeds.
        /// </summary>
        private bool hasRegisteredCommand;
        /// <summary>
        /// Set only by the failed-create path; Destroy runs the reverters only when it is true.
        /// </summary>
        private bool hasCreateConferenceFailed;

        // Constructors
        internal CreateAACAdHocConferenceCommand(SessionService service, SessionPerformer performer, ICommandResponseHandler commandResponseHandler, IConference conference, IList<IParticipant> participantsToAdd, MediaType.TYPE mediaType, bool isModerator, ILogger logger) : base(logger)
        {
            this.Service = service;
            this.performer = performer;
            CommandResponseHandler = commandResponseHandler;
            this.conference = (AacConference)conference;
            this.participantsToAdd = participantsToAdd;

            // Setup CommandSequence & Memento
            commandsQueue = new Queue<FlowMessage>();
            reverterStack = new Stack<IReverter>();
            this.requestId = Flare.Framework.Utility.RequestIdGenerator.GetNextRequestId();
            InitCommandStack(mediaType, isModerator);
        }


        private void InitCommandStack(MediaType.TYPE mediaType, bool isModerator)
        {
            // The create command gets this command as its handler, so its results come back to
            // HandleCommandRequestResponse here. The add commands get the outer handler, so their
            // results go past this command. The video direction is always send-and-receive.
            commandsQueue.Enqueue(new CreateConferenceCommand(this, conference, mediaType, MediaDirection.TYPE.DIRECTION_SENDRECV, logger, this.Service.CurrentRemoteVideoWindows));
            foreach (IParticipant participant in participantsToAdd)
            {
                commandsQueue.Enqueue(new AddConferenceParticipantCommand(this.Service, CommandResponseHandler, conference, participant, logger));
            }
        }

        /// <summary>
        /// The first call queues only the create command. The next call, made after create success,
        /// dequeues one add command per participant. With two participants the queue holds three
        /// entries: the first call leaves two, and the second call empties it. With no participants
        /// the second call finds an empty queue and does nothing.
        /// </summary>
        private void ExecuteNextCommand()
        {
            if (commandsQueue.Count > 0)
            {
                if (commandsQueue.Peek() is CreateConferenceCommand)
                {
                    // The reverter is set up just before the create command is queued, so a
                    // failure of that command has something to undo.
                    SetupCreateConferenceMemento();
                    performer.QueueFlowMessage(commandsQueue.Dequeue());
                }
                else if (commandsQueue.Peek() is AddConferenceParticipantCommand)
                {
                    foreach (IParticipant participant in participantsToAdd)
                    {
                        performer.QueueFlowMessage(commandsQueue.Dequeue());
                    }
                }
            }
        }

        private void SetupCreateConferenceMemento()
        {
            reverterStack.Clear();
            reverterStack.Push(new CreateAACAdHocConferenceMementoReverter(this.Service, this, conference));
        }

        #region FlowMessage Implementation
        internal override void HandleResponse(BaseResponse response)
        {
            // Intentionally ignored (async operation)
        }

        /// <summary>
        /// Claims SessionMediaVideoActivityEvent only for its own conference, and never while its
        /// id is -1. When the event says remote video is inactive, it only turns IsVideo off; an
        /// active report never turns it back on.
        /// </summary>
        internal override bool HandleEvent(BaseMessage incomingEvent)
        {
            if (incomingEvent is SessionMediaVideoActivityEvent)
            {
                SessionMediaVideoActivityEvent evt = (SessionMediaVideoActivityEvent)incomingEvent;

                // The remote video mute/unmute IPO does not work when the call is going through Aura service position
                if (conference.ConferenceId != evt.conferenceId || 
                    // Tone heard when changing from voice to video call
                    // Don't handle SessionMediaVideoActivityEvent with ConferenceId = -1
                    conference.ConferenceId == -1)
                {
                    return false;
                }
                
                VideoActivityInformation info = null;

                // Only the first activity entry is read. A null or empty array still returns true
                // without changing anything.
                if (evt.videoActivityInfo != null && evt.videoActivityInfo.Length > 0)
                {
                    info = evt.videoActivityInfo[0];
                }
                else
                { 
                    return true; // not consuming, but on the right conference
                }
                
                if (conference.IsVideo)
                {
                    if (!info.videoActive)
                    {
                        conference.IsVideo = false;
                    }
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Marks the command obsolete, reverts only if creation failed, and always unassociates the
        /// request id. Clearing the queue afterwards means no add command still waiting in it will
        /// ever be queued.
        /// </summary>
        internal override void Destroy()
        {
            IsObsolete = true;
            if (hasCreateConferenceFailed)
            {
                RunReversionLogic();
            }
            this.SendRequestProcessUpdateNotification(requestId, FlowMessageUpdateType.UnassociateWithOldRequestId);
            base.Destroy();
            commandsQueue.Clear();
        }

        /// <summary>
        /// Always returns true. Each call advances the sequence by one stage through
        /// ExecuteNextCommand.
        /// </summary>
        internal override bool ExecuteNext()
        {
            if (!hasRegisteredCommand)
            {
                SendRequestProcessUpdateNotification(requestId, FlowMessageUpdateType.AssociateWithNewRequestId);
                hasRegisteredCommand = true;
            }

            ExecuteNextCommand();
            return true;
        }

        internal override bool IsApplicableToSession(int conferenceId)
        {
            return conference.ConferenceId == conferenceId;
        }

        #endregion FlowMessage Implementation

        #region Revert Logic

        /// <summary>
        /// Executes reverters last-in first-out; SetupCreateConferenceMemento clears the stack
        /// before pushing, so it holds at most one.
        /// </summary>
        private void RunReversionLogic()
        {
            while (reverterStack.Count > 0)
            {
                IReverter reverterToExecute = reverterStack.Pop();
                reverterToExecute.Execute();
            }
        }

        #endregion Revert Logic

        #region ICommandResponseHandler Implementation

        /// <summary>
        /// Create-conference results are routed by their ResponseType. A DeviceMuteFailed result,
        /// which can come from the unmute command started on create success, is logged and rethrown
        /// as ExternalException to whoever delivered it. Other response types are ignored.
        /// </summary>
        public void HandleCommandRequestResponse(CommandBaseResponse requestResponse)
        {
            if (requestResponse is FlareCreateConferenceResponse)
            {
                this.HandleCreateConferenceResponse(requestResponse as FlareCreateConferenceResponse);
            }
            else if (requestResponse.ResponseType == SparkResponseStatusType.DeviceMuteFailed)
            {
                logger.Write(TraceEventType.Error, "Device unmute failed for conferenceId={0}", conference.ConferenceId);
                throw new System.Runtime.InteropServices.ExternalException(string.Format("Device unmute failed for conferenceId={0}", conference.ConferenceId));
            }
        }

        /// <summary>
        /// Response types not listed here are dropped without effect.
        /// </summary>
        private void HandleCreateConferenceResponse(FlareCreateConferenceResponse response)
        {
            switch (response.ResponseType)
            {
                case SparkResponseStatusType.CreateConferenceSuccessResponse:
                    HandleCreateConferenceSuccessResponse(response);
                    break;
                case SparkResponseStatusType.CreateConferenceInProgressResponse:
                    HandleCreateConferenceInProgressResponse(response);
                    break;
                case SparkResponseStatusType.CreateConferenceFailedResponse:
                    HandleCreateConferenceFailedResponse(response);
                    break;
                case SparkResponseStatusType.ConferenceCreatedEventResponse:
                    HandleConferenceCreatedEvent(response);
                    break;
                case SparkResponseStatusType.ConferenceUpdatedEventResponse:
                    this.HandleConferenceUpdatedEvent(response);
                    break;
            }
        }

        /// <summary>
        /// Records the connection id and forwards success, then calls ExecuteNext to queue the
        /// participant additions. ExecuteNext has to run before Destroy, because Destroy clears the
        /// queue. Destroy does not revert here, because hasCreateConferenceFailed is still false.
        /// </summary>
        private void HandleCreateConferenceSuccessResponse(FlareCreateConferenceResponse response)
        {
            this.conference.ConnectionId = response.ResponseMsg.connectionId;
            this.CommandResponseHandler.HandleCommandRequestResponse(new FlareCreateConferenceResponse(conference, response.ResponseMsg, SparkResponseStatusType.CreateConferenceSuccessResponse));
            ExecuteNext();
           
            // Perform DeviceMuteUnmute with Video
            AbstractCommand deviceUnmuteCommand = new DeviceUnmuteCommand(false, this);
            // The unmute command is given this command as its handler, so its DeviceMuteFailed
            // result comes back here and is thrown.
            deviceUnmuteCommand.ExecuteNext();
            
            Destroy();
        }

        private void HandleCreateConferenceInProgressResponse(FlareCreateConferenceResponse response)
        {
            this.CommandResponseHandler.HandleCommandRequestResponse(new FlareCreateConferenceResponse(conference, response.ResponseMsg, SparkResponseStatusType.CreateConferenceInProgressResponse));
        }

        /// <summary>
        /// Ends the conference locally by dropping and removing all participants and setting Ended.
        /// The flag is set before Destroy so the reverter pushed before creation runs, and failure
        /// is forwarded upward before teardown.
        /// </summary>
        private void HandleCreateConferenceFailedResponse(FlareCreateConferenceResponse response)
        {
            conference.HandleCommandRequestResponse(new CommandBaseResponse(this, SparkResponseStatusType.ConferenceEndedEventResponse));
            
            conference.MarkAllParticipantsDropped();
            conference.RemoveAllParticipants();
            conference.CallState = SessionState.Ended;
            hasCreateConferenceFailed = true;

            this.CommandResponseHandler.HandleCommandRequestResponse(new FlareCreateConferenceResponse(conference, response.ResponseMsg, SparkResponseStatusType.CreateConferenceFailedResponse));
            Destroy();
        }

        /// <summary>
        /// Forwards the created event with this command's conference; the outer handler never sees
        /// the child command's response object.
        /// </summary>
        private void HandleConferenceCreatedEvent(FlareCreateConferenceResponse eventResponse)
        {
            this.CommandResponseHandler.HandleCommandRequestResponse(new FlareCreateConferenceResponse(conference, eventResponse.CreatedEvent, SparkResponseStatusType.ConferenceCreatedEventResponse));
        }

        private void HandleConferenceUpdatedEvent(FlareCreateConferenceResponse eventResponse)
        {
              this.CommandResponseHandler.HandleCommandRequestResponse(new FlareCreateConferenceResponse(conference, eventResponse.UpdatedEvent, SparkResponseStatusType.ConferenceUpdatedEventResponse));
        }

        #endregion ICommandResponseHandler Implementation
    }

    /// <summary>
    /// Sends a single create-conference request and turns its response and the following conference
    /// events into FlareCreateConferenceResponse results for its handler. It ends itself when the
    /// conference connection is established or fails.
    /// </summary>
    internal class CreateConferenceCommand : FlowMessage
    {
        private readonly AacConference conference;

        /// <summary>
        /// Used only to test for the isfocus property on SessionUpdatedEvent.
        /// </summary>
        private readonly SessionPropertyListUtility sessionPropertyUtil = new SessionPropertyListUtility();

        // Constructors
        internal CreateConferenceCommand(ICommandResponseHandler commandResponseHandler, IConference conference, MediaType.TYPE mediaType, MediaDirection.TYPE videoDirection, ILogger logger, VideoConferenceSetupModel remoteVideoWindows, bool isModerator = false)
            : base(logger)
        {
            CommandResponseHandler = commandResponseHandler;
            this.conference = (AacConference)conference;
            // CurrentRequest's request id is what HandleResponse uses to filter responses.
            CurrentRequest = new Flare.SessionService.Service.Requests.CreateConferenceRequest(this, mediaType, videoDirection, remoteVideoWindows, isModerator);
        }

        #region FlowMessage Implementation
        /// <summary>
        /// In progress stores the conference id, success stores both ids, and any other status
        /// reports failure, ends the conference and destroys the command. The conference id must be
        /// set at this point because every event branch in HandleEvent compares against it.
        /// </summary>
        internal override void HandleResponse(BaseResponse response)
        {
            if (response is CreateConferenceResponse)
            {
                CreateConferenceResponse audioResponse = response as CreateConferenceResponse;
                if (CurrentRequest.SparkMessage.requestId != audioResponse.requestId)
                {
                    return;
                }

                logger.Write(TraceEventType.Information, String.Format("Handling CreateConferenceResponse for conferenceId={0}", audioResponse.conferenceId));

                if ((int)ReturnCode.RC_IN_PROGRESS == audioResponse.statusCode)
                {
                    conference.ConferenceId = audioResponse.conferenceId;
                    CommandResponseHandler.HandleCommandRequestResponse(new FlareCreateConferenceResponse(conference, audioResponse, SparkResponseStatusType.CreateConferenceInProgressResponse));
                }

                else if ((int)ReturnCode.RC_SUCCESS == audioResponse.statusCode)
                {
                    CurrentRequest.RequestResponse = SparkResponseStatusType.CreateConferenceSuccessResponse;
                    conference.ConferenceId = audioResponse.conferenceId;
                    conference.ConnectionId = audioResponse.connectionId;
                    CommandResponseHandler.HandleCommandRequestResponse(new FlareCreateConferenceResponse(conference, audioResponse, SparkResponseStatusType.CreateConferenceSuccessResponse));
                }
                else
                {
                    CurrentRequest.RequestResponse = SparkResponseStatusType.CreateConferenceFailedResponse;
                    CommandResponseHandler.HandleCommandRequestResponse(new FlareCreateConferenceResponse(conference, audioResponse, SparkResponseStatusType.CreateConferenceFailedResponse));
                    conference.CallState = SessionState.Ended;
                    Destroy();
                }
            }
        }
        /// <summary>
        /// An obsolete command claims nothing. Conference events match on ConferenceId, while
        /// established and failed events match on the conference's ConnectionId, which is known
        /// only after a success response.
        /// </summary>
        internal override bool HandleEvent(BaseMessage incomingEvent)
        {
            if(IsObsolete) 
            {
                return false;
            }
            SessionUpdatedEvent sessionUpdatedEvent = null;
            ConferenceCreatedEvent conferenceCreatedEvent = null;
            ConferenceUpdatedEvent conferenceUpdatedEvent = null;
            EstablishedEvent establishedEvent = null;
            FailedEvent failedEvent = null;

            if ((sessionUpdatedEvent = incomingEvent as SessionUpdatedEvent) != null)
            {
                if (conference.ConferenceId == sessionUpdatedEvent.conferenceId)
                {
                    // Only updates carrying the isfocus property add a participant, marked
                    // Established. Other updates for this conference fall through to the final
                    // return false.
                    if (sessionPropertyUtil.CheckPropertyExists(sessionUpdatedEvent.propertyList, "isfocus"))
                    {
                        conference.AddParticipant(sessionUpdatedEvent.remoteAddress, sessionUpdatedEvent.remoteUserName, true, ParticipationState.Established);
                        return true;
                    }
                }
            }
            else if ((conferenceCreatedEvent = incomingEvent as ConferenceCreatedEvent) != null)
            {
                if (conference.ConferenceId == conferenceCreatedEvent.conferenceId)
                {
                    logger.Write(TraceEventType.Information, String.Format("Handling ConferenceCreatedEvent for conferenceId={0}", conferenceCreatedEvent.conferenceId));
                    CommandResponseHandler.HandleCommandRequestResponse(new FlareCreateConferenceResponse(conference, conferenceCreatedEvent, SparkResponseStatusType.ConferenceCreatedEventResponse));
                    return true;
                }
            }
            else if ((conferenceUpdatedEvent = incomingEvent as ConferenceUpdatedEvent) != null)
            {
                if (conference.ConferenceId == conferenceUpdatedEvent.conferenceId)
                {
                    logger.Write(TraceEventType.Information, String.Format("Handling ConferenceUpdatedEvent for conferenceId={0}", conferenceUpdatedEvent.conferenceId));
                    CommandResponseHandler.HandleCommandRequestResponse(new FlareCreateConferenceResponse(conference, conferenceUpdatedEvent, SparkResponseStatusType.ConferenceUpdatedEventResponse));
                    return true;
                }
            }
            else if ((establishedEvent = incomingEvent as EstablishedEvent) != null)
            {
                // Establishment of the conference connection finishes this command. The state
                // becomes Established unless a P2P promotion is in progress, and the remote
                // session's participant is marked Dropped.
                if (establishedEvent.connectionId == conference.ConnectionId)
                {
                    if (!conference.IsP2PPromotionInProgress)
                    {
                        conference.CallState = SessionState.Established;
                    }

                    conference.RemoteSessionParticipant.ParticipationState = ParticipationState.Dropped;
                    Destroy();
                    return true;
                }
            }
            else if ((failedEvent = incomingEvent as FailedEvent) != null && failedEvent.connectionId == conference.ConnectionId)
            {
                // On a failed conference connection, the conference is ended, its participants are
                // dropped and removed, and the call state goes to NoCall rather than Ended.
                // Failure is reported before Destroy, and this branch then falls through to the
                // final return false.
                conference.HandleCommandRequestResponse(new CommandBaseResponse(this, SparkResponseStatusType.ConferenceEndedEventResponse));
                
                conference.MarkAllParticipantsDropped();
                conference.RemoveAllParticipants();
                conference.CallState = SessionState.NoCall;
                CommandResponseHandler.HandleCommandRequestResponse(new FlareCreateConferenceResponse(conference, failedEvent, SparkResponseStatusType.CreateConferenceFailedResponse));
                Destroy();
            }
            return false;
        }

        internal override bool IsApplicableToSession(int conferenceId)
        {
            return conference.ConferenceId == conferenceId;
        }
        #endregion
    }
}
