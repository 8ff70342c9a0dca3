/*
 * Drives the side spotlight's participant frame and drop-target fade animations as a one-at-a-time
 * sequence of add, preview-add, remove and reset requests. Each public entry point runs at once
 * when no animation is in progress: it updates the ParticipantFrameModel's card mode, visibility
 * and group connection state, then fades the drop target through one shared Storyboard. While an
 * animation is in progress, the entry point queues an AnimationRequest instead. When the
 * storyboard completes, PostAnimationOperation raises a private event whose handler takes the next
 * queued request and replays it through the same entry point. When the drop target already has the
 * target opacity no animation runs, so the entry point raises that event itself to keep draining
 * the queue.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media.Animation;
using Flare.Framework.Enums;
using SpotlightView.CustomControl.Carousel.CustomControl;
using SpotlightView.CustomControl.Carousel.Enum;
using SpotlightView.CustomControl.Enum;
using SessionType = SpotlightView.CustomControl.Enum.SessionType;
using SpotlightView.Utility;

namespace SpotlightView.CustomControl.Carousel.Controller
{
	/// <summary>
	/// Uses the inherited requestInProgress, queuedRequests and QueueRequest to hold the current
	/// request and the pending ones.
	/// </summary>
	public class SidePositionAnimationController : AbstractPositionAnimationController
	{
		/// <summary>
		/// Duration passed to every fade animation built by the keyframe helpers below.
		/// </summary>
		private const double ANIMATION_DURATION = 400;
		/// <summary>
		/// Shared by all requests; its Children are filled for each request and cleared on
		/// completion or in Reset, so only one request's timelines play at a time.
		/// </summary>
		private readonly Storyboard storyBoard;
		private readonly DropTarget dropTargetView;
		private readonly ParticipantFrameModel participantFrameModel;
		private readonly Queue<AnimationRequest> animationRequestQueue;
		private readonly AnimationUtil animationUtil;
		private readonly DataNodeCollection dataNodeCollection;
		/// <summary>
		/// Backing field for GroupConnectionState; change it only through the property so the
		/// transition rules and the model update apply.
		/// </summary>
		private ParticipantFrameGroupConnectionState groupConnectionState;
		/// <summary>
		/// True from the moment a request starts until its fade completes or no fade is needed;
		/// while it is true, every entry point queues instead of running.
		/// </summary>
		private bool animationInProgress;
		private bool isHostedSessionLocallyModerated;
		private SessionType hostedSessionType;
		/// <summary>
		/// Raised to start the next queued request. It is wired to
		/// QueuedRequestCompletedEventHandler in the constructor and raised synchronously, so the
		/// next request runs inside the raiser's call.
		/// </summary>
		private event EventHandler<EventArgs> QueuedSecondaryAnimationRequestProcessedEvent;
		/// <summary>
		/// Lets the add methods treat a count other than 2 as a multi-party add; it is cleared once
		/// an add with a count of 2 or more is handled.
		/// </summary>
		private bool carouselHasStartedProcessingMultipleAdd;

        /// <summary>
        /// Creates a fresh Storyboard and queue, so each controller has its own animation pipeline.
        /// </summary>
        public SidePositionAnimationController(DropTarget dropTargetView, ParticipantFrameModel participantFrameModel, AnimationUtil animationUtil, DataNodeCollection dataNodeCollection) :this (dataNodeCollection, new Storyboard(), dropTargetView, participantFrameModel, new Queue<AnimationRequest>(), animationUtil)
        {
        }

        private SidePositionAnimationController(DataNodeCollection dataNodeCollection, Storyboard storyBoard, DropTarget dropTargetView, ParticipantFrameModel participantFrameModel, Queue<AnimationRequest> animationRequestQueue, AnimationUtil animationUtil)
        {
            this.dataNodeCollection = dataNodeCollection;
            this.storyBoard = storyBoard;
            // Every storyboard run ends in PostAnimationOperation, which clears the timelines and
            // moves on to any queued requests.
            this.storyBoard.Completed += this.PostAnimationOperation;
            this.dropTargetView = dropTargetView;
            this.participantFrameModel = participantFrameModel;
            this.animationRequestQueue = animationRequestQueue;
            this.animationUtil = animationUtil;
            // Assigned through the setter so the model receives the initial state; if the field's
            // default already equals AllNotConnected, the setter sees no change and the model is
            // not written.
            this.GroupConnectionState = ParticipantFrameGroupConnectionState.AllNotConnected;
            this.QueuedSecondaryAnimationRequestProcessedEvent += this.QueuedRequestCompletedEventHandler;
        }
		public bool CarouselHasStartedProcessingMultipleAdd
		{
			get { return this.carouselHasStartedProcessingMultipleAdd; }
			set { this.carouselHasStartedProcessingMultipleAdd = value; }
		}

		/// <summary>
		/// Chooses which card layout the add and remove paths apply; Reset sets it back to
		/// Inactive.
		/// </summary>
		public SessionType HostedSessionType
		{
			set 
			{
				if(!hostedSessionType.Equals(value))
				{
					this.hostedSessionType = value;
				}
			}
			get
			{
				return this.hostedSessionType;
			}
		}

		/// <summary>
		/// Accepts only certain transitions and mirrors each accepted state into the participant
		/// frame model; setting the current value, or a value outside the switch, does nothing.
		/// AllNotConnected and EmptyConference are always accepted, and AtLeastOneConnecting is
		/// refused while the state is AtLeastOneConnected. AtLeastOneFailed is accepted only from
		/// AtLeastOneConnecting, AllNotConnected, EmptyConference or the enum's default value. For
		/// example, in state AtLeastOneConnected, setting AtLeastOneConnecting leaves the state
		/// unchanged.
		/// </summary>
		public ParticipantFrameGroupConnectionState GroupConnectionState
		{
			set
			{
				if (!groupConnectionState.Equals(value))
				{
					switch (value)
					{
						//To connecting state
						case ParticipantFrameGroupConnectionState.AtLeastOneConnecting:
							if (ParticipantFrameGroupConnectionState.AllNotConnected ==  GroupConnectionState
								|| ParticipantFrameGroupConnectionState.EmptyConference == GroupConnectionState
								|| ParticipantFrameGroupConnectionState.AtLeastOneFailed == GroupConnectionState)
							{
								groupConnectionState = value;
								this.participantFrameModel.GroupConnectionState = this.groupConnectionState;
							}
							break;
						case ParticipantFrameGroupConnectionState.AtLeastOneConnected:
							if (ParticipantFrameGroupConnectionState.AtLeastOneConnecting == GroupConnectionState
								|| ParticipantFrameGroupConnectionState.AtLeastOneFailed == GroupConnectionState
								|| ParticipantFrameGroupConnectionState.EmptyConference == GroupConnectionState
                                || ParticipantFrameGroupConnectionState.AllNotConnected == GroupConnectionState)
							{
								groupConnectionState = value;
								this.participantFrameModel.GroupConnectionState = this.groupConnectionState;
							}
							break;
						case ParticipantFrameGroupConnectionState.AtLeastOneFailed:
							if (ParticipantFrameGroupConnectionState.AtLeastOneConnecting == GroupConnectionState
								|| default(ParticipantFrameGroupConnectionState) == GroupConnectionState
								|| ParticipantFrameGroupConnectionState.AllNotConnected == GroupConnectionState
								|| ParticipantFrameGroupConnectionState.EmptyConference == GroupConnectionState)
							{
								groupConnectionState = value;
								this.participantFrameModel.GroupConnectionState = this.groupConnectionState;
							}
							break;
						case ParticipantFrameGroupConnectionState.AllNotConnected:
						case ParticipantFrameGroupConnectionState.EmptyConference:
							groupConnectionState = value;
							this.participantFrameModel.GroupConnectionState = this.groupConnectionState;
							break;
					}
				}
			}
			get
			{
				return this.groupConnectionState;
			}
		}

        /// <summary>
        /// Writes straight to the model; a non-null moderator also switches the card to
        /// MultiPartyConnected, while null leaves the card mode as it was.
        /// </summary>
        public DataNode ModeratorNode
        {
            set
            {
                participantFrameModel.ModeratorDataNode = value;
                if (value != null)
                {
                    participantFrameModel.ParticipantCardMode = SideSpotlightParticipantCardModes.MultiPartyConnected;
                }
            }
            get { return participantFrameModel.ModeratorDataNode; }
        }

        public string ConferenceLabel
        {
            set { participantFrameModel.ConferenceLabel = value; }
            get { return participantFrameModel.ConferenceLabel; }
        }

		public bool IsHostedSessionLocallyModerated
		{
			set
			{
				if (!isHostedSessionLocallyModerated.Equals(value))
				{
					isHostedSessionLocallyModerated = value;
				}
			}
			get
			{
				return isHostedSessionLocallyModerated;
			}
		}

		/// <summary>
		/// Picks the card layout from participantCount and HostedSessionType, shows the participant
		/// frame, then fades the drop target out. A count of 2, or any count while
		/// CarouselHasStartedProcessingMultipleAdd is set, takes the multi-party branch, and a
		/// count of 1 takes the two-party branch. Any other count only shows the frame. In the
		/// multi-party branch a TwoParty session leaves the card unchanged here.
		/// </summary>
		public void AddParticipant(DataNode newNode, int participantCount)
		{
			if (!this.animationInProgress)
			{
				this.animationInProgress = true;
				requestInProgress = new AnimationRequest(newNode, AnimationRequestType.ADD, participantCount);
				// set ParticipantFrame view
				if (participantCount == 2 || carouselHasStartedProcessingMultipleAdd)
				{
					// A count of 1 with the flag set takes this branch but keeps the flag, so a
					// later add still goes multi-party.
					if (participantCount >= 2)
					{
						CarouselHasStartedProcessingMultipleAdd = false;
					}

					if (HostedSessionType == SessionType.Inactive)
					{
						this.participantFrameModel.ParticipantCardMode = SideSpotlightParticipantCardModes.MultiPartySetup;
					}
					else if (HostedSessionType == SessionType.AacConference)
					{
						this.participantFrameModel.ParticipantCardMode = SideSpotlightParticipantCardModes.MultiPartyConnected;
					}
					else if(HostedSessionType == SessionType.CmConference)
					{
						this.participantFrameModel.UpdateDisplayForCMConference(newNode);
					}
				}
				else if (participantCount == 1)
				{
					if (HostedSessionType == SessionType.TwoParty
						|| HostedSessionType == SessionType.Inactive)
					{
						this.participantFrameModel.UpdateDisplayForTwoPartyCall(newNode);
					}
					else if(HostedSessionType == SessionType.AacConference)
					{
						this.participantFrameModel.ParticipantCardMode = SideSpotlightParticipantCardModes.MultiPartyConnected;
					}
				}
	            this.participantFrameModel.DoShowParticipantFrame = true;

				// Empty when the drop target is already fully transparent; then no Completed
				// callback will arrive to release the busy flag.
				var keyframes = this.GetFadeOutDropTargetKeyFrames();
				if (keyframes.Count > 0)
				{
					foreach (Timeline timeline in keyframes)
					{
						this.storyBoard.Children.Add(timeline);
					}

					this.storyBoard.Begin();
				}
				else if (this.queuedRequests.Count > 0)
				{

                    // The handler dispatches the next queued request synchronously; without this
                    // branch, queued requests would wait for a storyboard completion that never
                    // comes.
                    this.animationInProgress = false;

                    QueuedSecondaryAnimationRequestProcessedEvent(this, new EventArgs());
					// Intentionally sending a dummy message as there is no primary animation to callback. This will cause a loop to process the existing
					// queue of animation request until the queue is exhausted
				}
	            else
	            {
		            // With nothing to animate and nothing queued, the controller goes back to idle
		            // at once.
		            this.animationInProgress = false;
		            this.requestInProgress = null;
	            }
			}
			else
			{
				// While busy, the request is replayed later by QueuedRequestCompletedEventHandler
				// with the same node and count.
				this.QueueRequest(new AnimationRequest(newNode, AnimationRequestType.ADD, participantCount));
			}
		}

		/// <summary>
		/// Follows the same flow as AddParticipant, except that in the multi-party branch a
		/// TwoParty session gets the two-party display for the new node.
		/// </summary>
		public void AddParticipantByNetworkEvent(DataNode newNode, int participantCount)
		{
			if (!this.animationInProgress)
			{
				this.animationInProgress = true;
				requestInProgress = new AnimationRequest(newNode, AnimationRequestType.ADD, participantCount);
            	// set ParticipantFrame view
				if (participantCount == 2 || carouselHasStartedProcessingMultipleAdd)
				{
                    if (participantCount >= 2)
                    {
                        CarouselHasStartedProcessingMultipleAdd = false;
                    }

					if (HostedSessionType == SessionType.Inactive)
					{
						this.participantFrameModel.ParticipantCardMode = SideSpotlightParticipantCardModes.MultiPartySetup;
					}
					else if (HostedSessionType == SessionType.AacConference)
					{
						this.participantFrameModel.ParticipantCardMode = SideSpotlightParticipantCardModes.MultiPartyConnected;
					}
				    else if (HostedSessionType == SessionType.CmConference)
				    {
						this.participantFrameModel.UpdateDisplayForCMConference(newNode);                        
				    }
					else if (HostedSessionType == SessionType.TwoParty)
					{
						this.participantFrameModel.UpdateDisplayForTwoPartyCall(newNode);
					}
				}
				else if (participantCount == 1)
				{
					if (HostedSessionType == SessionType.TwoParty
						|| HostedSessionType == SessionType.Inactive)
					{
						this.participantFrameModel.UpdateDisplayForTwoPartyCall(newNode);
					}
					else if (HostedSessionType == SessionType.AacConference)
					{
						this.participantFrameModel.ParticipantCardMode = SideSpotlightParticipantCardModes.MultiPartyConnected;
					}
				}

	            this.participantFrameModel.DoShowParticipantFrame = true;

				var keyframes = this.GetFadeOutDropTargetKeyFrames();
				if (keyframes.Count > 0)
				{
					foreach (Timeline timeline in keyframes)
					{
						this.storyBoard.Children.Add(timeline);
					}

					this.storyBoard.Begin();
				}
				else if (this.queuedRequests.Count > 0)
				{

					this.animationInProgress = false;

					QueuedSecondaryAnimationRequestProcessedEvent(this, new EventArgs());
					// Intentionally sending a dummy message as there is no primary animation to callback. This will cause a loop to process the existing
					// queue of animation request until the queue is exhausted
				}
				else
				{
					this.animationInProgress = false;
					this.requestInProgress = null;
				}
			}
			else
			{
				this.QueueRequest(new AnimationRequest(newNode, AnimationRequestType.ADD, participantCount));
			}
		}

		/// <summary>
		/// The helper hides the participant frame and fades the drop target in, unless the drop
		/// target is already fully opaque.
		/// </summary>
		public void PreviewAddParticipant(int participantCount)
		{
			if (!this.animationInProgress)
			{
				this.animationInProgress = true;
				requestInProgress = new AnimationRequest(AnimationRequestType.PREVIEW_ADD, participantCount);
				var keyframes = new List<Timeline>();
				var keyframes2 = this.GetFadeInDropTargetAndFadeOutParticipantKeyFrames();
				keyframes.AddRange(keyframes2);

				if (keyframes.Count > 0)
				{
					foreach (Timeline timeline in keyframes)
					{
						this.storyBoard.Children.Add(timeline);
					}

					this.storyBoard.Begin();
				}
				else if (this.queuedRequests.Count > 0)
				{

					this.animationInProgress = false;

					QueuedSecondaryAnimationRequestProcessedEvent(this, new EventArgs());
					// Intentionally sending a dummy message as there is no primary animation to callback. This will cause a loop to process the existing
					// queue of animation request until the queue is exhausted
				}
				else
				{
					this.animationInProgress = false;
					this.requestInProgress = null;
				}
			}
			else
			{
				this.QueueRequest(new AnimationRequest(AnimationRequestType.PREVIEW_ADD, participantCount));
			}
		}

		/// <summary>
		/// Recorded as an UNDO_PREVIEW_ADD request. With isRemovePreview it only restores frame
		/// visibility; otherwise it recomputes the card or group state from the nodes left in
		/// dataNodeCollection. In both cases it ends by fading the drop target out.
		/// </summary>
		public void RemoveParticipant(bool isRemovePreview, int participantCount)
		{
			if (!this.animationInProgress)
			{
				this.animationInProgress = true;
				requestInProgress = new AnimationRequest(AnimationRequestType.UNDO_PREVIEW_ADD, isRemovePreview, participantCount);

				var keyFrames = new List<Timeline>();
				if (isRemovePreview)
				{
					// For a preview with no participants, session types other than Inactive and
					// AacConference leave the frame as it was.
					if (participantCount == 0)
					{
						if (HostedSessionType == SessionType.Inactive)
						{
							this.participantFrameModel.DoShowParticipantFrame = false;
						}
						else if (HostedSessionType == SessionType.AacConference)
						{
							this.participantFrameModel.DoShowParticipantFrame = true;
							this.GroupConnectionState = ParticipantFrameGroupConnectionState.EmptyConference;
						}
					}
					else
					{
						this.participantFrameModel.DoShowParticipantFrame = true;
					}
				}
				else
				{
					if (participantCount == 0)
					{
						if (HostedSessionType == SessionType.AacConference)
						{
							this.participantFrameModel.DoShowParticipantFrame = true;
							this.GroupConnectionState = ParticipantFrameGroupConnectionState.EmptyConference;
						}
						else
						{
							// animationInProgress is already true here, so Reset does not run now;
							// it queues a RESET request that runs after this request's fade
							// completes or when the queue is drained.
							Reset();
						}
					}
					else if (participantCount == 1)
					{
						//need to show: 2Party
						DataNode remainingNode = this.dataNodeCollection.GetFirstNode();
						// With no hosted session, the remaining participant is shown as a
						// two-party setup card; if the first node is null, the card is left as it
						// was.
						if (HostedSessionType == SessionType.Inactive)
						{
							if (remainingNode != null)
							{
								this.participantFrameModel.ParticipantImgUri = remainingNode.ImageUri;
								this.participantFrameModel.FirstName = remainingNode.FirstName;
								this.participantFrameModel.LastName = remainingNode.LastName;
                                participantFrameModel.ParticipantCardMode = SideSpotlightParticipantCardModes.TwoPartySetup;
							}
						}
						else
						{
							// Other participation states leave the group state unchanged, and the
							// setter may still refuse a change, such as Dialing while the state is
							// AtLeastOneConnected.
							if (remainingNode.ParticipationState == ParticipationState.Connected || remainingNode.ParticipationState == ParticipationState.Held)
							{
								this.GroupConnectionState = ParticipantFrameGroupConnectionState.AtLeastOneConnected;
							}
							else if(remainingNode.ParticipationState == ParticipationState.Dialing)
							{
								this.GroupConnectionState = ParticipantFrameGroupConnectionState.AtLeastOneConnecting;
							}
							else if (remainingNode.ParticipationState == ParticipationState.Failed || remainingNode.ParticipationState == ParticipationState.Busy)
							{
								this.GroupConnectionState = ParticipantFrameGroupConnectionState.AtLeastOneFailed;
							}
						}

						this.participantFrameModel.DoShowParticipantFrame = true;
					}
					else
					{
						// For two or more participants, every node is scanned once, and the scan
						// stops early when all three kinds have been seen.
						bool foundFailed = false;
						bool foundConnected = false;
						bool foundConnecting = false;
						// Nodes in other participation states set no flag; if no node sets one, as
						// with an empty collection, the group state is left unchanged.
						foreach (DataNode dataNode in this.dataNodeCollection.Values)
						{
							if (dataNode.ParticipationState == ParticipationState.Busy || dataNode.ParticipationState == ParticipationState.Failed)
							{
								foundFailed = true;
							}
							else if (dataNode.ParticipationState == ParticipationState.Connected || dataNode.ParticipationState == ParticipationState.Held)
							{
								foundConnected = true;
							}
							else if (dataNode.ParticipationState == ParticipationState.Dialing)
							{
								foundConnecting = true;
							}

							if (foundFailed && foundConnected && foundConnecting)
							{
								break;
							}
						}

						// Failed wins over everything; a mix of connected and dialing reads as
						// connected. If all nodes are connected, the group also reads as connected.
						if (foundFailed) 
						{
							// The setter accepts this only from AtLeastOneConnecting,
							// AllNotConnected, EmptyConference or the enum's default value; from
							// any other state the request is ignored.
							this.GroupConnectionState = ParticipantFrameGroupConnectionState.AtLeastOneFailed;
						}
						else if (foundConnected)
						{
							this.GroupConnectionState = ParticipantFrameGroupConnectionState.AtLeastOneConnected;
						}
						else if (foundConnecting && !foundConnected)
						{
							this.GroupConnectionState = ParticipantFrameGroupConnectionState.AtLeastOneConnecting;
						}
					}
				}

				// keyFrames is still empty here, so the drop-target fade-out is the only timeline.
				var keyFrames2 = GetFadeOutDropTargetKeyFrames();
				keyFrames.AddRange(keyFrames2);

				if (keyFrames.Count > 0)
				{
					foreach (Timeline timeline in keyFrames)
					{
						this.storyBoard.Children.Add(timeline);
					}

					this.storyBoard.Begin();
				}
				else if (this.queuedRequests.Count > 0)
				{

					this.animationInProgress = false;

					QueuedSecondaryAnimationRequestProcessedEvent(this, new EventArgs());
					// Intentionally sending a dummy message as there is no primary animation to callback. This will cause a loop to process the existing
					// queue of animation request until the queue is exhausted
				}
				else
				{
					this.animationInProgress = false;
					this.requestInProgress = null;
				}
			} 
			else 
			{
				this.QueueRequest(new AnimationRequest(AnimationRequestType.UNDO_PREVIEW_ADD, isRemovePreview, participantCount));
			}

		}

		/// <summary>
		/// Clears the current request, takes the oldest queued one and replays it through its entry
		/// point. That entry point either starts a storyboard, whose completion comes back here via
		/// PostAnimationOperation, or raises the event again. A run of requests that need no
		/// animation is therefore drained by nested calls.
		/// </summary>
		private void QueuedRequestCompletedEventHandler(object sender, EventArgs e)
		{
			animationInProgress = false;
			requestInProgress = null;
			if (queuedRequests.Count > 0)
			{
				AnimationRequest next = queuedRequests.First.Value;
				queuedRequests.RemoveFirst();
                requestInProgress = next;
                switch (next.Type)
				{
					case AnimationRequestType.ADD:
						AddParticipant(next.Node, next.ParticipantCount);
						break;
					case AnimationRequestType.PREVIEW_ADD:
						PreviewAddParticipant(next.ParticipantCount);
						break;
					case AnimationRequestType.UNDO_PREVIEW_ADD:
						RemoveParticipant(next.IsForPreview, next.ParticipantCount);
						break;
					// Reset runs at once here because animationInProgress was just cleared.
					case AnimationRequestType.RESET:
						Reset();
						break;
				}
			}
        }

        /// <summary>
        /// Returns the view to its idle state when no animation is running; otherwise it queues a
        /// RESET request so the running fade is not cut off.
        /// </summary>
        public void Reset()
        {
            if (!this.animationInProgress)
            {
                storyBoard.Stop();
                storyBoard.Children.Clear();
                // Removes any animation still holding the drop target's opacity; without this, the
                // local value set next would stay hidden behind the animated value.
                dropTargetView.BeginAnimation(UIElement.OpacityProperty, null);
                dropTargetView.Opacity = 0;
                participantFrameModel.Reset();
                animationInProgress = false;
                // Session type and group state return to their starting values; setting
                // ModeratorNode to null clears the model's moderator without touching the card
                // mode.
                HostedSessionType = SessionType.Inactive;
                GroupConnectionState = ParticipantFrameGroupConnectionState.AllNotConnected;
                this.ModeratorNode = null;
                this.ConferenceLabel = string.Empty;
            }
            else
            {
                this.QueueRequest(new AnimationRequest(AnimationRequestType.RESET));
            }
        }

		/// <summary>
		/// Each fade helper returns an empty list when the drop target already has the target
		/// opacity, which tells the caller to skip the storyboard.
		/// </summary>
		private List<Timeline> GetFadeInDropTargetKeyFrames()
		{
			var result = new List<Timeline>();
			if (this.dropTargetView.Opacity != 1d)
			{
				result.Add(animationUtil.GetFadeInAnimation(ANIMATION_DURATION, 0.0d, this.dropTargetView));
			}

			return result;
		}

		private List<Timeline> GetFadeOutDropTargetKeyFrames()
		{
			var result = new List<Timeline>();
			if (this.dropTargetView.Opacity != 0d)
			{
				result.Add(animationUtil.GetFadeOutAnimation(ANIMATION_DURATION, 0.0d, this.dropTargetView));
			}

			return result;
		}

		private List<Timeline> GetFadeInDropTargetAndFadeOutParticipantKeyFrames()
		{
			// The participant frame is hidden here as a side effect, whether or not a fade is
			// returned.
			this.participantFrameModel.DoShowParticipantFrame = false;
			var result = new List<Timeline>();
			if (this.dropTargetView.Opacity != 1d)
			{
				result.Add(animationUtil.GetFadeInAnimation(ANIMATION_DURATION, 0.0d, this.dropTargetView));
			}
			return result;
		}

		/// <summary>
		/// Hides the participant frame and, unless the drop target is already transparent, returns
		/// its fade-out.
		/// </summary>
		private List<Timeline> GetFadeOutAllKeyFrames()
		{
			var result = new List<Timeline>();
			this.participantFrameModel.DoShowParticipantFrame = false;
			if (this.dropTargetView.Opacity != 0d)
			{
				result.Add(animationUtil.GetFadeOutAnimation(ANIMATION_DURATION, 0.0d, this.dropTargetView));
			}

			return result;
		}

		/// <summary>
		/// Completed handler for the shared storyboard. Clearing Children first keeps the finished
		/// timelines from playing again with the next request. With requests queued, the busy flag
		/// stays set until the handler dispatches the next one; otherwise the controller goes idle.
		/// </summary>
		private void PostAnimationOperation(object sender, EventArgs args)
		{
			this.storyBoard.Children.Clear();

			if (queuedRequests.Count > 0)
			{
				QueuedSecondaryAnimationRequestProcessedEvent(this, new EventArgs());
			}
			else
			{
				this.animationInProgress = false;
			}
			requestInProgress = null;
		}
	}
}
