using System;
using System.Collections;
using System.Diagnostics;
using Flare.Framework.Interfaces;
using Flare.SessionService.Enums;
using SpotlightView.Enums;
using SpotlightView.CustomControl;

namespace SpotlightView.Commands
{
    /// <summary>
    /// This controller is implemented to work around SDK's lack of the API/Events for per session mute.
    /// </summary>
    public class FakePerSessionMuteSessionRequestController
    {
        /// <summary>
        /// The kind of request that is queued: Mute or Unmute.
        /// </summary>
        public enum OperationType
        {
            Mute,
            Unmute,
        }

        private readonly ILogger logger;
        /// <summary>
        /// Only Muted or Unmuted is ever stored here, because pending notifications return before
        /// this field is assigned.
        /// </summary>
        private GlobalSessionMuteState currentGlobalMuteState;
        private SpotlightRootPanel slRootPanel;
        /// <summary>
        /// Holds at most one waiting request. QueueMuteOperation drops the older one, so only the
        /// latest request waits behind the one in progress.
        /// </summary>
        private Queue queuedRequests;
        private FakePerSessionMuteSessionRequestCommand currentOperation;
        private Boolean isOperationInProgress;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="rootPanel">SpotlightRootPanel</param>
        /// <param name="l">ILogger</param>
        public FakePerSessionMuteSessionRequestController(SpotlightRootPanel rootPanel, ILogger l)
        {
            this.logger = l;
            this.slRootPanel = rootPanel;
            this.currentGlobalMuteState = GlobalSessionMuteState.Unmuted;
            this.queuedRequests = Queue.Synchronized(new Queue());
            this.isOperationInProgress = false;
        }

        // -------------------------------------------------------------------------------------------------

        /// <summary>
        /// Perform mute all sessions action.
        /// </summary>
        /// <param name="op">FakePerSessionMuteSessionRequestCommand</param>
        private void MuteAllSessionAudio(FakePerSessionMuteSessionRequestCommand op)
        {
            // Call SDK's API to mute all audio only if not all sessions are muted already.
            this.logger.Write(TraceEventType.Information, string.Format("Current Mute State={0}", this.currentGlobalMuteState));
            // The SDK mutes every session at once. When everything is already muted, the requester
            // is notified straight away and the next queued request starts.
            if (this.currentGlobalMuteState == GlobalSessionMuteState.Unmuted)
            {
                // Do not do local mute because remote mute behavior handles per session mute behavior.
                this.slRootPanel.SessionService.MuteAllSessionAudio(op.RequestOriginator.NetworkSession);
            }
            else
            {
                // The SDK call is skipped here, so no notification would come back. Completing the
                // operation inline keeps the queue moving.
                this.slRootPanel.PerformSpotlightUIAction(op.RequestOriginator.StateMachine.SpotlightController.SpotlightReference, CustomControl.SpotlightActionEnum.NOTIFY_MUTE_SESSION);
                this.PostOperationHandler();
            }
        }

        /// <summary>
        /// Perform unmute all sessions action.
        /// </summary>
        /// <param name="op">FakePerSessionMuteSessionRequestCommand</param>
        private void UnmuteAllSessionAudio(FakePerSessionMuteSessionRequestCommand op)
        {
            // Call SDK's API to unmute all audio only if not all sessions are unmuted already.
            this.logger.Write(TraceEventType.Information, string.Format("Current Mute State={0}", this.currentGlobalMuteState));
            // Mirror of the mute path: the SDK is called only when the global state is Muted.
            if (this.currentGlobalMuteState == GlobalSessionMuteState.Muted)
            {
                // Do not do local unmute because remote mute behavior handles per session mute behavior.
                this.slRootPanel.SessionService.UnMuteAllSessionAudio(op.RequestOriginator.NetworkSession);
            }
            else
            {
                this.slRootPanel.PerformSpotlightUIAction(op.RequestOriginator.StateMachine.SpotlightController.SpotlightReference, CustomControl.SpotlightActionEnum.NOTIFY_UNMUTE_SESSION);
                this.PostOperationHandler();
            }
        }

        // -------------------------------------------------------------------------------------------------

        /// <summary>
        /// Process the mute/unmute notification.
        /// </summary>
        /// <param name="newState">newState</param>
        /// <param name="slSession">SpotlightSession</param>
        public void ProcessMuteStateNotification(AudioMuteState newState, SpotlightSession slSession)
        {
            // Notifications arrive from the SDK for both requested and external mute changes.
            this.logger.Write(TraceEventType.Information, string.Format("New Mute State={0} OperationType={1}", newState, this.currentOperation));

            // Translate the session mute state to the equivalent representation in the global mute context for this operation.
            GlobalSessionMuteState potentialNewState = this.TranslateMuteState(newState);

            // We are waiting for a notification from an end mute/unmute session 'operation' to 
            // stabalize this requesting spotlight's state. Do not further process intermediate pending states.
            if (GlobalSessionMuteState.MutePending == potentialNewState || GlobalSessionMuteState.UnmutePending == potentialNewState)
            {
                // A pending state leaves the stored global state and the current operation
                // untouched; only a settled Muted or Unmuted result finishes a request.
                return;
            }

            // Global state is muted or unmuted now, update the new state.
            this.currentGlobalMuteState = potentialNewState;

            // If there is a requesting spotlight whose request is in progress.
            if (this.currentOperation != null)
            {
                // The settled state decides the notification, not the requested operation. For
                // example, an Unmute request that ends in Muted sends NOTIFY_MUTE_SESSION.
                switch (this.currentGlobalMuteState)
                {
                    case GlobalSessionMuteState.Muted:
                        {
                            this.slRootPanel.PerformSpotlightUIAction(this.currentOperation.RequestOriginator.StateMachine.SpotlightController.SpotlightReference, CustomControl.SpotlightActionEnum.NOTIFY_MUTE_SESSION);
                            this.PostOperationHandler();
                            break;
                        }
                    case GlobalSessionMuteState.Unmuted:
                        {
                            this.slRootPanel.PerformSpotlightUIAction(this.currentOperation.RequestOriginator.StateMachine.SpotlightController.SpotlightReference, CustomControl.SpotlightActionEnum.NOTIFY_UNMUTE_SESSION);
                            this.PostOperationHandler();
                            break;
                        }
                }
            }
            else
            {
                // Call from external SDK API.
                // If any session in a multi-session set is muted via a non-spotlight means, mute them all.
                if (AudioMuteState.Muted == newState)
                {
                    // Only an external mute is spread to all sessions; an external unmute changes
                    // nothing locally.
                    this.slRootPanel.ApplyLocalMuteToAllActiveSession();
                }
            }
        }

        /// <summary>
        /// Translate the AudioMuteState to the equivalent spotlight mute state for this operation.
        /// </summary>
        /// <param name="state">AudioMuteState</param>
        /// <returns>GlobalSessionMuteState</returns>
        private GlobalSessionMuteState TranslateMuteState(AudioMuteState state)
        {
            switch (state)
            {
                case AudioMuteState.Muted:
                    {
                        return GlobalSessionMuteState.Muted;
                    }
                case AudioMuteState.MutePending:
                    {
                        return GlobalSessionMuteState.MutePending;
                    }
                case AudioMuteState.UnmutePending:
                    {
                        return GlobalSessionMuteState.UnmutePending;
                    }
                // Any state not listed, including Unmuted, counts as Unmuted.
                default:
                    {
                        return GlobalSessionMuteState.Unmuted;
                    }
            }
        }

        // -------------------------------------------------------------------------------------------------

        /// <summary>
        /// Perform the queued operation.
        /// </summary>
        /// <param name="op">FakePerSessionMuteSessionRequestCommand</param>
        private void PerformOperation(FakePerSessionMuteSessionRequestCommand op)
        {
            switch (op.OperationType)
            {
                case OperationType.Mute:
                    {
                        this.MuteAllSessionAudio(op);
                        break;
                    }
                case OperationType.Unmute:
                    {
                        this.UnmuteAllSessionAudio(op);
                        break;
                    }
            }
        }

        /// <summary>
        /// Perform the required post operation handling.
        /// </summary>
        private void PostOperationHandler()
        {
            this.logger.Write(TraceEventType.Information, string.Format("Queued request count={0}", this.queuedRequests.Count));

            // Cleared before the next request is dequeued, so a notification arriving in between
            // is not credited to the finished request.
            this.currentOperation = null;

            // If another operation is queued then perform the queued operation.
            if (this.queuedRequests.Count > 0)
            {
                this.currentOperation = (FakePerSessionMuteSessionRequestCommand)this.queuedRequests.Dequeue();
                // This may recurse back through Mute/UnmuteAllSessionAudio when no SDK call is
                // needed, which drains the queue synchronously.
                this.PerformOperation(this.currentOperation);
            }
            else
            {
                // If there is no more queued request, indicate so by setting the flag.
                this.isOperationInProgress = false;
            }
        }

        // -------------------------------------------------------------------------------------------------

        /// <summary>
        /// Called to queue the mute/unmute operation.
        /// </summary>
        /// <param name="op">FakePerSessionMuteSessionRequestCommand</param>
        public void QueueMuteOperation(FakePerSessionMuteSessionRequestCommand op)
        {
            this.logger.Write(TraceEventType.Information, string.Format("New OperationType={0} isOperationInProgress={1} Queued request count={2}", op.OperationType, this.isOperationInProgress, this.queuedRequests.Count));

            // While a request is in flight, new requests never run directly; PostOperationHandler
            // starts them once the current one settles.
            if (this.isOperationInProgress)
            {
                // Replace the queued mute/unmute request with the latest one.
                if (this.queuedRequests.Count > 0)
                {
                    // Dequeue with Count > 0 removes the single waiting request, so for example
                    // Mute, Unmute, Mute while busy leaves only the last Mute queued.
                    this.queuedRequests.Dequeue();
                }

                // If there is an operation in progress, queue up the operation.
                this.queuedRequests.Enqueue(op);
            }
            else
            {
                // Flag that an operation is currently in progress to stop further operation
                // from executing in parallel. The queued operation will be processed after
                // the current operation is performed.
                this.isOperationInProgress = true;
                this.currentOperation = op;
                this.PerformOperation(op);
            }
        }
    }
}
