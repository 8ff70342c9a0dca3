/*
 * Promotes a two-party call into a conference by running up to three sub-commands in order: create
 * the conference, merge the call into it (with a 20-second timer task), and optionally invite one
 * more participant. ExecuteNext dequeues one sub-command per call and hands it to the performer,
 * replacing the memento and reverter with ones for that step. Results come back through
 * HandleCommandRequestResponse, either straight from sub-commands or translated from session
 * events in HandleEvent. Success handlers advance with ExecuteNext, and failure handlers set
 * hasSubCommandFailed and call Destroy. Destroy then restores the current step's memento and runs
 * its reverter before unregistering the request id.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using SparkManager;
using Flare.Framework;
using Flare.Framework.Base;
using Flare.Framework.Commands;
using Flare.Framework.Enums;
using Flare.Framework.Interfaces;
using Flare.Framework.Utility;

using Flare.SessionService.Enums;
using Flare.SessionService.Interfaces;
using Flare.SessionService.Service.Commands;
using Flare.SessionService.Service.Mementos;
using Flare.SessionService.Service.Response;

using Galdevia.UCA.Logger;

namespace Flare.SessionService.Service.Commands
{
	internal class PromoteP2PToConferenceCommand : FlowMessage, ICommandResponseHandler
	{
		/// <summary>
		/// Taken from RequestIdGenerator at construction. It is associated on the first ExecuteNext
		/// and unassociated in Destroy.
		/// </summary>
		private readonly int requestId;
		private readonly SessionPerformer performer;

		private readonly AacConference targetConference;
		private readonly TwoPartySession p2pToPromote;
		private readonly IParticipant participantToInvite;
		private readonly IParticipant localUserParticipant;

		// commands and memento queues
		private readonly Queue<FlowMessage> commandsQueue;
		/// <summary>
		/// Each Setup*Memento method clears both stacks before pushing, so at most one memento and
		/// one reverter exist at a time. Reversion therefore only undoes the step that was running
		/// when the failure happened.
		/// </summary>
		private readonly Stack<BasicMemento> mementoStack;
		// memento reversion commands queue
		private readonly Stack<IReverter> reverterStack;
		/// <summary>
		/// This is the sub-command last handed to the performer. It becomes null when the queue
		/// runs out or in Destroy. HandleEvent checks its type so that CreateConferenceCommand
		/// receives ConferenceUpdatedEvent itself.
		/// </summary>
		private FlowMessage currentCommand;

		/// <summary>
		/// Makes sure AssociateWithNewRequestId is sent only on the first ExecuteNext, not on each
		/// step.
		/// </summary>
		private bool hasRegisteredCommand;

		/// <summary>
		/// Set at the end of Destroy. Failure handlers check it so that a duplicate failure
		/// response cannot destroy and revert a second time.
		/// </summary>
		private bool isDestroyed;
		/// <summary>
		/// Failure handlers set this before calling Destroy, and Destroy runs RunReversionLogic
		/// only when it is true. Success and "ended" paths leave it false, so nothing is reverted
		/// on those paths.
		/// </summary>
		private bool hasSubCommandFailed;

		// save this info to restore original hold state if escalation fails
		private bool wasP2pToPromoteOriginallyHeld;
		/// <summary>
		/// On the two merge-success paths, a true value triggers a DeviceMuteCommand once the call
		/// is in the conference.
		/// </summary>
		private bool wasP2pToPromoteOriginallyMuted;

		#region Constructor
		/// <summary>
		/// Casts the interface arguments to AacConference and TwoPartySession, so passing any other
		/// implementation throws InvalidCastException. Hold and mute are snapshotted before any
		/// sub-command runs, so the restore logic compares against the pre-promotion state.
		/// IsP2PPromotionInProgress is set here; this class clears it only in
		/// HandleMoveSessionToConferenceSessionEndedEvent.
		/// </summary>
		internal PromoteP2PToConferenceCommand(
			SessionService service,
			SessionPerformer performer,
			ICommandResponseHandler commandResponseHandler,
			IAacConference targetConference,
			IParticipant participantToInvite,
			IParticipant localUserParticipant,
			MediaType.TYPE mediaType,
			bool isModerator,
			ITwoPartySession p2pToPromote,
			ILogger logger) : base(logger)
		{
			Service = service;
			this.performer = performer;
			CommandResponseHandler = commandResponseHandler;

			this.targetConference = (AacConference)targetConference;
			this.p2pToPromote = (TwoPartySession)p2pToPromote;

			this.participantToInvite = participantToInvite;
			this.localUserParticipant = localUserParticipant;

			commandsQueue = new Queue<FlowMessage>();
			mementoStack = new Stack<BasicMemento>();
			reverterStack = new Stack<IReverter>();
			requestId = RequestIdGenerator.GetNextRequestId();

			wasP2pToPromoteOriginallyHeld = p2pToPromote.IsHeld;
			wasP2pToPromoteOriginallyMuted = p2pToPromote.IsAudioMuted;

			// set lock
			this.targetConference.IsP2PPromotionInProgress = true;
			// Must run after the fields above are assigned, because every queued sub-command
			// receives targetConference, p2pToPromote or participantToInvite.
			InitCommandStack(mediaType, isModerator);
		}
		#endregion
		internal AacConference TargetConference
		{
			get { return targetConference; }
		}
		// any changes to commands or memento queue needs to be reflected
		// in the selection logic of SetupNextCommand() & SetupCurrentMemento()
		private void InitCommandStack(MediaType.TYPE mediaType, bool isModerator)
		{
			// The conference starts RECVONLY on video when the call's video is muted, so the
			// camera stays off after the merge.
			commandsQueue.Enqueue(new CreateConferenceCommand(this
				, targetConference, mediaType, p2pToPromote.IsVideoMuted
					? MediaDirection.TYPE.RECVONLY
					: MediaDirection.TYPE.SENDRECV, logger, Service.CurrentRemoteVideoWindows, isModerator));

			// The merge command gets this instance as its response handler, so merge, move and add
			// results are dispatched through HandleCommandRequestResponse below.
			var mergeCommand = new MergeP2PToConferenceCommand
					   (Service, this, targetConference, p2pToPromote, logger);

			// The timer task watches for the participant entering the conference within 20 seconds
			// (TimeSpan(0,0,20)).
			mergeCommand.TimerTask = new ParticipantEnteredInMergeToCachedConferenceTimerTask (Service, 
				mergeCommand, 
				new TimeSpan(0,0,20), 
				targetConference, 
				p2pToPromote); 


			// Queue order is create, then merge, then the optional invite. SetupNextCommand relies
			// on this order when it picks mementos.
			commandsQueue.Enqueue (mergeCommand); 

			// the participant invite to be added only once, and that too after the escalation is complete
			if (participantToInvite != null)
			{
				// Queued only when there is someone to invite. When participantToInvite is null,
				// the promotion finishes after the merge.
				commandsQueue.Enqueue(new AddConferenceParticipantCommand(
						Service, this, targetConference, participantToInvite, logger));
			}
		}

		/// <summary>
		/// Selects a memento and reverter by the runtime type of the dequeued command. An empty
		/// queue leaves currentCommand null, which makes ExecuteNext call Destroy.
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

				else if (currentCommand is MergeP2PToConferenceCommand)
				{
					SetupMergeP2PToConferenceMemento();
				}

				else if (currentCommand is AddConferenceParticipantCommand)
				{
					// reverts the escalation condition to the stable state of 'participantsMergedInConference'
					SetupAddParticipantToConferenceMemento();
				}
			}
			else
			{
				currentCommand = null;
			}
		}

		/// <summary>
		/// Snapshots the two-party session before the conference is created, so a create failure
		/// can roll the call back.
		/// </summary>
		private void SetupCreateConferenceMemento()
		{
			mementoStack.Clear();
			mementoStack.Push(new TwoPartySessionMemento(p2pToPromote));
			reverterStack.Clear();
			reverterStack.Push(new MementoReverters.CreateConferenceInPromoteP2PToConferenceMementoReverter
				(Service, this, targetConference, p2pToPromote));
		}

		// Restores the original status of the participant who was part of P2P
		private void SetupMergeP2PToConferenceMemento()
		{
			mementoStack.Clear();
			mementoStack.Push(new TwoPartySessionMemento(p2pToPromote));
			reverterStack.Clear();
			reverterStack.Push(new MementoReverters.MergeP2PToConferenceInPromoteP2PToConferenceMementoReverter
				(Service, this, targetConference, p2pToPromote, false));
		}
        
 		//Taken care of Classic AAC escalation failure
		private void SetupAddParticipantToConferenceMemento()
		{
			// Snapshots the conference rather than the two-party session, because the invite step
			// changes only the conference.
			mementoStack.Clear();
			mementoStack.Push(new ConferenceMemento(targetConference));
			reverterStack.Clear();
			reverterStack.Push(new MementoReverters.AddConferenceParticipantMementoReverter
				(Service, this, targetConference, participantToInvite));
		}

		/// <summary>
		/// Sends Hold or Unhold only when the current state differs from the snapshot. For example,
		/// if the call was originally unheld and is now held, Unhold is sent. It returns early
		/// without changes when the session has no Proxy.
		/// </summary>
		private void RestoreP2PToPromoteOriginalHeldState()
		{
			if (p2pToPromote.Proxy == null) {
				logger.Write(System.Diagnostics.TraceEventType.Information, 
				             string.Format ("PromoteP2PToConferenceCommand::RestoreP2PToPromoteOriginalHeldState() - Encountered a null Proxy (possible in MX escalation cases) for sessionId={0}", 
				               p2pToPromote.ConnectionId));
				return; 

			} 
			if (wasP2pToPromoteOriginallyHeld != p2pToPromote.IsHeld)
			{
				if (wasP2pToPromoteOriginallyHeld)
				{
					p2pToPromote.Proxy.Hold();
				}
				else
				{
					p2pToPromote.Proxy.Unhold();
				}
			}
		}

		#region FlowMessage implementation

		/// <summary>
		/// Ignores responses. Progress is driven through HandleCommandRequestResponse and
		/// HandleEvent instead.
		/// </summary>
		internal override void HandleResponse(BaseResponse response)
		{
		}

		/// <summary>
		/// Returns true only when an event was consumed, and returns false once obsolete so that
		/// events fall through to other flow messages. All branches ignore events whose conference
		/// or connection id does not match targetConference.
		/// </summary>
		internal override bool HandleEvent(BaseMessage incomingEvent)
		{
			if (IsObsolete)
			{
				return false;
			}

			ConferenceUpdatedEvent conferenceUpdatedEvent;
			ConferenceParticipantUpdatedEvent participantUpdatedEvent;
			ConferenceParticipantEnteredEvent participantEnteredEvent;
			HeldEvent heldEvent;

			// allow CreateConferenceCommand to process all events
			if (!(currentCommand is CreateConferenceCommand) &&
				(conferenceUpdatedEvent = incomingEvent as ConferenceUpdatedEvent) != null)
			{
				// The updated event is fed back to this instance as a
				// FlareCreateConferenceResponse, which applies the new conference data in
				// HandleConferenceUpdatedEvent.
				if (targetConference.ConferenceId == conferenceUpdatedEvent.conferenceId)
				{
					logger.Write(System.Diagnostics.TraceEventType.Information, string.Format(
					   "PromoteP2PToConferenceCommand::HandleEvent() ConferenceUpdatedEvent for conferenceId={0}", 
					   targetConference.ConferenceId));

					HandleCommandRequestResponse(
						new FlareCreateConferenceResponse(targetConference,
							conferenceUpdatedEvent,
							SparkResponseStatusType.CreateConferenceUpdatedEventReceivedAsSk));
					return true;
				}
			}

			else if ((participantEnteredEvent = incomingEvent as ConferenceParticipantEnteredEvent) != null)
			{
				if (targetConference.ConferenceId == participantEnteredEvent.conferenceId)
				{
					// Only the first participant flagged localUser produces a response, and that
					// response goes to the parent handler rather than to this instance. Events
					// without a local-user participant return false.
					foreach (var participant in participantEnteredEvent.participants)
					{
						// only check for participantEntered event of local user
						// which will indicate that we have been successfully added as participant
						// to the conference (which in turn completes the promote-to-conference process
						if (participant.localUser)
						{
							logger.Write(System.Diagnostics.TraceEventType.Information,
							   string.Format("PromoteP2PToConferenceCommand::HandleEvent() ConferenceParticipantEnteredEvent for localUser conferenceId={0} participantUri={1}", targetConference.ConferenceId, participant.participantAddress));

							CommandResponseHandler.HandleCommandRequestResponse(
								new FlareAddParticipantResponse(
									targetConference, participantEnteredEvent, localUserParticipant,
									SparkResponseStatusType.ParticipantEnteredEventReceivedAsSucess));
							return true;
						}
					}
				}
			}

			else if ((participantUpdatedEvent = incomingEvent as ConferenceParticipantUpdatedEvent) != null)
			{
				if (targetConference.ConferenceId == participantUpdatedEvent.conferenceId)
				{
					// Updates for participants the conference does not already know are not
					// consumed and return false.
					ConferenceParticipant conferenceParticipant =
						targetConference.GetParticipantByAacParticipantId(participantUpdatedEvent.participant.participantId);

					if (conferenceParticipant != null)
					{
						logger.Write(System.Diagnostics.TraceEventType.Information,
						   string.Format("PromoteP2PToConferenceCommand::HandleEvent() ConferenceParticipantUpdatedEvent for conferenceId={0} participantUri={1}", targetConference.ConferenceId, conferenceParticipant.UriHandle));

						CommandResponseHandler.HandleCommandRequestResponse(
							new FlareAddParticipantResponse(
								targetConference, participantUpdatedEvent, conferenceParticipant,
								SparkResponseStatusType.ConferenceParticipantUpdatedEvent));
						return true;
					}
				}
			}

			// if held event is received before merge, currentCommand will already have changed.
			// we need to update conference state for p2pToPromote hold event, but wont be able to since 
			// currentCommand is no longer MergeP2PToConferenceCommand.
			// setting conference to held in this case is okay since all merge related logic has passed (merge
			// will succeed, we wouldnt reach here otherwise)
			else if ((heldEvent = incomingEvent as HeldEvent) != null)
			{
				// Held events are matched by the conference's ConnectionId, not its ConferenceId.
				if (targetConference.ConnectionId == heldEvent.connectionId)
				{
					logger.Write(System.Diagnostics.TraceEventType.Information,
					   string.Format("PromoteP2PToConferenceCommand::HandleEvent() HeldEvent for conferenceId={0}", targetConference.ConferenceId));
					targetConference.CurrentState = SessionState.Held;
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Lets the flow routing associate this command with targetConference's id.
		/// </summary>
		internal override bool IsApplicableToSession(int conferenceId)
		{
			return (targetConference.ConferenceId == conferenceId);
		}

		/// <summary>
		/// IsObsolete is set first so events arriving during teardown are ignored. Reversion runs
		/// before the request id is unassociated and before base.Destroy, while the memento and
		/// reverter for the failed step still exist. The queue is then cleared so no further
		/// sub-command can start.
		/// </summary>
		internal override void Destroy()
		{
			IsObsolete = true;
			if (hasSubCommandFailed)
			{
				RunReversionLogic();
			}
			SendRequestProcessUpdateNotification(requestId, FlowMessageUpdateType.UnassociateWithOldRequestId);
			base.Destroy();

			currentCommand = null;
			commandsQueue.Clear();
			mementoStack.Clear();

			isDestroyed = true;
		}

		/// <summary>
		/// Advances one step per call. It is called for the first step and again from
		/// HandleCreateConferenceSuccessResponse and HandleConferenceParticipantEnteredEvent.
		/// Example with no invitee: call 1 queues create, call 2 queues merge, call 3 finds the
		/// queue empty and calls Destroy.
		/// </summary>
		internal override bool ExecuteNext()
		{
			if (!hasRegisteredCommand)
			{
				SendRequestProcessUpdateNotification(requestId, FlowMessageUpdateType.AssociateWithNewRequestId);
				hasRegisteredCommand = true;
			}

			SetupNextCommand();

			if (currentCommand != null)
			{
				performer.QueueFlowMessage(currentCommand);
			}
			else
			{
				Destroy();
			}

			// if we ever return false, we will execute Destroy() and
			// add ourselves to the InvalidatedMessages list and be removed
			// regardless of whether we have finished executing all commands.
			return true;
		}

		/// <summary>
		/// Reports the merge failure to the two-party session (PromoteP2PToConference when web
		/// collaboration launch is flagged, otherwise MergeP2PToConferenceFailed). It marks the
		/// call's first participant as failed in the conference and restores the hold state. It
		/// neither sets hasSubCommandFailed nor calls Destroy.
		/// </summary>
		internal void ProcessMergeTimeoutFailure(IFlareSession sourceSession)
		{
			if (targetConference.LaunchWebCollabWhenEscalationComplete == true)
			{
				p2pToPromote.HandleCommandRequestResponse(new CommandBaseResponse(
																	  this, SparkResponseStatusType.PromoteP2PToConference));

			}
			else
			{
				p2pToPromote.HandleCommandRequestResponse(new CommandBaseResponse(
																  this, SparkResponseStatusType.MergeP2PToConferenceFailed));
			}

			if (p2pToPromote.Participants.Count > 0)
			{
				targetConference.MarkToBeMergedParticipantFailed(
					p2pToPromote.Participants[0].UriHandle);
			}

			RestoreP2PToPromoteOriginalHeldState();
		}

		/// <summary>
		/// Each memento is offered to both the conference and the two-party session, then reverters
		/// are popped and executed last-in first-out, which empties both stacks.
		/// </summary>
		private void RunReversionLogic()
		{
			while (mementoStack.Count > 0)
			{
				BasicMemento memento = mementoStack.Pop();
				targetConference.RestoreFromMemento(memento);
				p2pToPromote.RestoreFromMemento(memento);
			}
			while (reverterStack.Count > 0)
			{
				reverterStack.Pop().Execute();
			}
		}

		/// <summary>
		/// Each IsMergePending flag is cleared only when that session still has a Proxy.
		/// </summary>
		private void ResetIsMergePendingStatus()
		{
			if (p2pToPromote.Proxy != null)
			{
				p2pToPromote.IsMergePending = false;
			}
			if (targetConference.Proxy != null)
			{
				targetConference.IsMergePending = false;
			}

		}
		#endregion

		#region ICommandResponseHandler implementation

		/// <summary>
		/// The create, move and add responses are dispatched before the IsObsolete check, so they
		/// can still arrive after teardown; their failure handlers guard with isDestroyed instead.
		/// A media-mute failure is logged and then thrown to the caller as ExternalException.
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
			else if (requestResponse is FlareAddParticipantResponse)
			{
				HandleAddParticipantResponse(requestResponse as FlareAddParticipantResponse);
			}
            
			else if (requestResponse.ResponseType == SparkResponseStatusType.MediaMuteEventReceivedAsFailure)
			{
				logger.Write(System.Diagnostics.TraceEventType.Error, "Device mute failed for conferenceId={0}", targetConference.ConferenceId);
				throw new ExternalException(String.Format("Device mute failed for conferenceId={0}",
					targetConference.ConferenceId));
			}

			if (IsObsolete)
			{
				return;
			}

			// Wrapped all the handlers under a non-destroyed instance condition
			// so that dups shouldnt cause issues
			if (requestResponse is FlareSessionEndedResponse)
			{
				HandleFlareSessionEndedEvent(requestResponse as FlareSessionEndedResponse);
			}
			
		}

		/// <summary>
		/// Maps the create-conference status to its handler. Statuses not listed here are ignored.
		/// </summary>
		private void HandleCreateConferenceResponse(FlareCreateConferenceResponse response)
		{
			switch (response.ResponseType)
			{

				case SparkResponseStatusType.CreateConferenceResponseReceivedAsSuccess:
					HandleCreateConferenceSuccessResponse(response);
					break;

				case SparkResponseStatusType.CreateConferenceResponseReceivedAsInprogress:
					HandleCreateConferenceInProgressResponse(response);
					break;

				case SparkResponseStatusType.CreateConferenceResponseReceivedAsFailed:
					HandleCreateConferenceFailedResponse(response);
					break;

				case SparkResponseStatusType.CreateConferenceCreatedEventReceivedAsSk:
					HandleConferenceCreatedEvent(response);
					break;

				case SparkResponseStatusType.CreateConferenceUpdatedEventReceivedAsSk:
					HandleConferenceUpdatedEvent(response);
					break;
			}
		}

		/// <summary>
		/// Stores the new conference's connection id, which HandleEvent later uses to match
		/// HeldEvent, then advances to the merge step.
		/// </summary>
		private void HandleCreateConferenceSuccessResponse(FlareCreateConferenceResponse response)
		{
			targetConference.ConnectionId = response.ResponseMsg.connectionId;
			ExecuteNext();
		}

		/// <summary>
		/// Stores the conference id early, so later events and IsApplicableToSession can match this
		/// conference before creation completes.
		/// </summary>
		private void HandleCreateConferenceInProgressResponse(FlareCreateConferenceResponse response)
		{
			targetConference.ConferenceId = response.ResponseMsg.conferenceId;
		}

		/// <summary>
		/// Notifies the two-party session and the conference, drops and removes all conference
		/// participants, and marks the call state as failed. It then clears merge-pending flags and
		/// restores hold. Destroy runs the create-step reverter because hasSubCommandFailed is set
		/// just before it.
		/// </summary>
		private void HandleCreateConferenceFailedResponse(FlareCreateConferenceResponse response)
		{
			if(targetConference.LaunchWebCollabWhenEscalationComplete == true)
			{
				p2pToPromote.HandleCommandRequestResponse(new CommandBaseResponse(
								this, SparkResponseStatusType.PromoteP2PToConference));
			}
			else
			{
				p2pToPromote.HandleCommandRequestResponse(new CommandBaseResponse(
								this, SparkResponseStatusType.MergeP2PToConferenceFailed));
			}
            
			targetConference.HandleCommandRequestResponse(new CommandBaseResponse(
							this, SparkResponseStatusType.MergeP2PToConferenceFailed));

			targetConference.MarkAllParticipantsDropped();
			targetConference.RemoveAllParticipants();

			targetConference.CallState = SessionState.Dropped_CreateConferenceFailed;

			ResetIsMergePendingStatus();
			RestoreP2PToPromoteOriginalHeldState();

			hasSubCommandFailed = true;
			Destroy();
		}

		/// <summary>
		/// Marks the conference as created and applies the conference data carried by the event.
		/// </summary>
		private void HandleConferenceCreatedEvent(FlareCreateConferenceResponse eventResponse)
		{
			targetConference.UpdateIsCreated(true);
			targetConference.Update(eventResponse.CreatedEvent.conference);
		}

		private void HandleConferenceUpdatedEvent(FlareCreateConferenceResponse eventResponse)
		{
			targetConference.Update(eventResponse.UpdatedEvent.conference);
		}

		/// <summary>
		/// Only Failed and Trying act. Trying is treated as the success signal, while Success and
		/// Proceeding are ignored.
		/// </summary>
		private void HandleMoveSessionToConferenceResponse(FlareMoveSessionToConferenceResponse response)
		{
			switch (response.ResponseType)
			{
				case SparkResponseStatusType.MoveSessionToConferenceResponseReceivedAsSuccess:
					break;

				case SparkResponseStatusType.MoveSessionToConferenceResponseReceivedAsFailed:
					HandleMoveSessionToConferenceFailedResponse(response);
					break;

				case SparkResponseStatusType.MoveSessionToConferenceProceeding:
					break;

				case SparkResponseStatusType.MoveSessionToConferenceTrying:
					HandleMoveSessionToConferenceSuccess();
					break;
			}
		}
        
 		//Taken care of Classic AAC escalation failure
		private void HandleMoveSessionToConferenceFailedResponse(FlareMoveSessionToConferenceResponse response)
		{
			// Failures for a different conference id are ignored, and isDestroyed stops a repeat
			// failure from tearing down twice.
			if(isDestroyed == false)
			{
				if (response.ResponseMsg.conferenceId == targetConference.ConferenceId)
				{
					if(targetConference.LaunchWebCollabWhenEscalationComplete == true)
					{
						p2pToPromote.HandleCommandRequestResponse(new CommandBaseResponse(
														  this, SparkResponseStatusType.PromoteP2PToConference));
					}
					else
					{
						p2pToPromote.HandleCommandRequestResponse(new CommandBaseResponse(
														  this, SparkResponseStatusType.MergeP2PToConferenceFailed));
					}

					RestoreP2PToPromoteOriginalHeldState();
                    
					hasSubCommandFailed = true;
					Destroy();
				}
			}
		}
  
 		//Taken care of Classic AAC escalation success
		private void HandleMoveSessionToConferenceSuccess()
		{
			// Forwards MoveP2PToConferenceDone to the parent handler. It neither advances nor
			// destroys this command.
			CommandResponseHandler.HandleCommandRequestResponse(
				new FlarePromoteP2PToConferenceResponse(
					targetConference, p2pToPromote, SparkResponseStatusType.MoveP2PToConferenceDone));
		}
        
 		//Taken care of Classic AAC escalation failure
		private void HandleAddParticipantFailedEvent(FlareAddParticipantResponse eventResponse)
		{
			if(isDestroyed == false)
			{
				if (eventResponse.ParticipantExitedEvent.conferenceId == targetConference.ConferenceId)
				{
					// Every add reverter gets the same fixed reason string, because an exited
					// event carries no reason of its own.
					foreach (var reverter in reverterStack)
					{
						MementoReverters.AddConferenceParticipantMementoReverter addReverter = null;
						if ((addReverter = reverter as MementoReverters.AddConferenceParticipantMementoReverter) != null)
						{
							addReverter.FailureReason = "487";
						}
					}
					hasSubCommandFailed = true;

					Destroy();
				}
			}
		}

		/// <summary>
		/// Checks whether any entered participant's address belongs to the two-party call. If so,
		/// the merge is done: it reports MergeP2PToConferenceEnded, activates the target session,
		/// clears merge flags, issues the mute command if needed, and advances to the invite step
		/// or to Destroy. Otherwise it reports the same status and destroys without the failure
		/// flag, so nothing is reverted.
		/// </summary>
		private void HandleConferenceParticipantEnteredEvent(FlareAddParticipantResponse eventResponse)
		{
			bool isSpawningIbParty = false;
			foreach (var participant in eventResponse.ParticipantEnteredEvent.participants)
			{
				if (p2pToPromote.GetParticipantByParticipantAddress(participant.participantAddress) != null)
				{
					isSpawningIbParty = true;

				}
			}
			if (isSpawningIbParty)
			{
				CommandResponseHandler.HandleCommandRequestResponse(
					new FlareAddParticipantResponse(targetConference, eventResponse.ParticipantEnteredEvent, eventResponse.ParticipantToAdd,
						SparkResponseStatusType.MergeP2PToConferenceEnded));

				if (p2pToPromote.Proxy != null)
				{
					((SessionProxy)p2pToPromote.Proxy).ActivateTargetSession();
				}

				ResetIsMergePendingStatus();

				if (wasP2pToPromoteOriginallyMuted)
				{
					var muteCommand = new DeviceMuteCommand(false, this);
					muteCommand.ExecuteNext();
				}
				ExecuteNext();
			}
			else
			{
				IsObsolete = true;
				CommandResponseHandler.HandleCommandRequestResponse(
					new FlareAddParticipantResponse(targetConference, eventResponse.ParticipantEnteredEvent, eventResponse.ParticipantToAdd,
						SparkResponseStatusType.MergeP2PToConferenceEnded));
				Destroy();
			}
		}

		/// <summary>
		/// Treats entry reported through an updated event as the end of this command. It reports
		/// MergeP2PToConferenceInProgress and destroys without reverting and without running the
		/// remaining queued steps.
		/// </summary>
		private void HandleParticipantEnteredThroughUpdatedEventSuccess(FlareAddParticipantResponse eventResponse)
		{
			IsObsolete = true;
			CommandResponseHandler.HandleCommandRequestResponse(
				new FlareAddParticipantResponse(
					targetConference, eventResponse.ParticipantUpdatedEvent, eventResponse.ParticipantToAdd,
					SparkResponseStatusType.MergeP2PToConferenceInProgress));
			Destroy();
		}

		/// <summary>
		/// Only reached while not obsolete, because HandleCommandRequestResponse checks IsObsolete
		/// first. Statuses not listed here are ignored.
		/// </summary>
		private void HandleFlareSessionEndedEvent(FlareSessionEndedResponse eventResponse)
		{
			switch(eventResponse.ResponseType)
			{
				case SparkResponseStatusType.MoveSessionToConferenceSessionEnded:
					HandleMoveSessionToConferenceSessionEndedEvent(eventResponse);
					break;

				case SparkResponseStatusType.MoveSessionToConferenceUnexpectedConferenceEnded:
					HandleMoveSessionToConferenceUnexpectedConferenceEndedEvent(eventResponse);
					break;

				case SparkResponseStatusType.MoveSessionToConferenceUnexpectedSessionEnded:
					HandleMoveSessionToConferenceUnexpectedSessionEndedEvent();
					break;
			}
		}
        
 		//Taken care of Classic AAC escalation success
		private void HandleMoveSessionToConferenceSessionEndedEvent(FlareSessionEndedResponse eventResponse)
		{
			// check the ended event is for the p2p being merged in
			if (p2pToPromote.ConnectionId == eventResponse.SessionEndedEvent.connectionId)
			{
				// This is the only place in this class where the promotion lock set in the
				// constructor is released. The command itself is not destroyed here.
				targetConference.IsP2PPromotionInProgress = false;

				CommandResponseHandler.HandleCommandRequestResponse
					(new FlarePromoteP2PToConferenceResponse
						(targetConference, p2pToPromote, SparkResponseStatusType.MoveP2PToConferenceDone));
				if (p2pToPromote.Proxy != null)
				{
					((SessionProxy)p2pToPromote.Proxy).ActivateTargetSession();
				}
				else
				{
					logger.Write(System.Diagnostics.TraceEventType.Information,
						"The associated Proxy object is NULL. ConnectionId={0}", p2pToPromote.ConnectionId);
				}

				if (wasP2pToPromoteOriginallyMuted)
				{
					var muteCommand = new DeviceMuteCommand(false, this);
					muteCommand.ExecuteNext();
				}

				ResetIsMergePendingStatus();
			}
		}
        
 		//Taken care of Classic AAC escalation failure
		private void HandleMoveSessionToConferenceUnexpectedConferenceEndedEvent(FlareSessionEndedResponse eventResponse)
		{
			// Ignores repeats after teardown and conference-ended events for other conference ids.
			if(isDestroyed == false)
			{
				// report the conference dropped and remove the p2p from the conference
				// BUT leave the P2P SESSION INTACT!!!!!
				if (targetConference.ConferenceId == eventResponse.ConferenceSessionEndedEvent.conferenceId)
				{
					// Becomes obsolete before reporting, so any events raised while the parent
					// handles the report are not consumed here. hasSubCommandFailed is set before
					// Destroy so that the current step is reverted.
					IsObsolete = true;
					CommandResponseHandler.HandleCommandRequestResponse
						(new FlareSessionEndedResponse
							(targetConference, eventResponse.ConferenceSessionEndedEvent, p2pToPromote,
							 SparkResponseStatusType.MoveSessionToConferenceUnexpectedConferenceEnded));

					hasSubCommandFailed = true;

					if(targetConference.LaunchWebCollabWhenEscalationComplete == true)
					{
						p2pToPromote.HandleCommandRequestResponse(new CommandBaseResponse(
																 this, SparkResponseStatusType.PromoteP2PToConference));
					}
					else
					{
						p2pToPromote.HandleCommandRequestResponse(new CommandBaseResponse(
							 this, SparkResponseStatusType.MergeP2PToConferenceFailed));
					}

					RestoreP2PToPromoteOriginalHeldState();
                    
					Destroy();
				}
			}
		}
        
 		//Taken care of Classic AAC escalation failure
		private void HandleMoveSessionToConferenceUnexpectedSessionEndedEvent()
		{
			// report the conference dropped and remove the p2p from the conference
			// BUT leave the P2P SESSION INTACT!!!!!
			foreach (var reverter in reverterStack)
			{
				// Flags only the first merge reverter found, so that reverting that step accounts
				// for the two-party session having ended. Repeats are guarded by the IsObsolete
				// check in HandleCommandRequestResponse, since Destroy sets that flag.
				var mergeReverter = reverter as MementoReverters.MergeP2PToConferenceInPromoteP2PToConferenceMementoReverter;
				if (mergeReverter != null)
				{
					// dont clear prior media flows to the merging p2p (since the p2p
					// hasnt been merged into the conference yet).
					mergeReverter.HasP2PSessionEnded = true;
					break;
				}
			}

			if(targetConference.LaunchWebCollabWhenEscalationComplete == true)
			{
				p2pToPromote.HandleCommandRequestResponse(new CommandBaseResponse(
														  this, SparkResponseStatusType.PromoteP2PToConference));
			}
			else
			{
				p2pToPromote.HandleCommandRequestResponse(new CommandBaseResponse(
																  this, SparkResponseStatusType.MergeP2PToConferenceFailed));
			}

			RestoreP2PToPromoteOriginalHeldState();
            
			hasSubCommandFailed = true;
			Destroy();
		}
 		//Taken care of Classic AAC escalation failure
		private void HandleAddParticipantResponse(FlareAddParticipantResponse requestResponse)
		{
			// Success and in-progress responses need no action. An exited event counts as failure,
			// and two statuses share the entered handler.
			switch (requestResponse.ResponseType)
			{
				case SparkResponseStatusType.AddParticipantResponseReceivedAsSuccess:
					break;

				// A2C;AddConferenceParticipant failure(s)
				case SparkResponseStatusType.AddParticipantResponseReceivedAsFailed:
					HandleAddParticipantFailedResponse(requestResponse);
					break;

				case SparkResponseStatusType.AddParticipantResponseReceivedAsInprogress:
					break;

				case SparkResponseStatusType.ParticipantExitedEventReceivedAsFailed:
					HandleAddParticipantFailedEvent (requestResponse); 
					break;

				case SparkResponseStatusType.ParticipantEnteredEventReceivedAsSucess:
				case SparkResponseStatusType.AddP2PConferenceAdded:
					HandleConferenceParticipantEnteredEvent(requestResponse);
					break;

				case SparkResponseStatusType.ParticipantEnteredThroughUpdatedEventReceivedAsSucess:
					HandleParticipantEnteredThroughUpdatedEventSuccess(requestResponse);
					break;

				
			}
		}
        
 		//Taken care of Classic AAC escalation failure
		private void HandleAddParticipantFailedResponse(FlareAddParticipantResponse requestResponse)
		{
			if(isDestroyed == false)
			{
				foreach (var reverter in reverterStack)
				{
					MementoReverters.AddConferenceParticipantMementoReverter addReverter = null;
					if ((addReverter = reverter as MementoReverters.AddConferenceParticipantMementoReverter) != null)
					{
						// The reason from the failed add response is passed to the add reverter,
						// which runs during the Destroy just below.
						addReverter.FailureReason = requestResponse.ResponseMsg.reason;
					}
				}
				hasSubCommandFailed = true;
				Destroy();
			}
		}
		#endregion
	}
}
