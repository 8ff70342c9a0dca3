/*
 * Puts every session the root panel reports as active on hold and, once each one has reported
 * back, tells the requesting spotlight whether to unhold its own session.
 * HoldAllOtherActiveSessions fills a pending list and sends one hold request per session.
 * ProcessHeldEvent and ProcessHoldFailedEvent then remove reported sessions until the list is
 * empty. The pending list, the failure flag and the sender are shared across these calls, so
 * HoldAllOtherActiveSessions has to run before the outcome events have any effect.
 */
using SpotlightView.CustomControl;
using SpotlightView.Enums;
using Flare.Framework.Interfaces;
using Flare.SessionService.Interfaces;
using System.Collections.Generic;

namespace SpotlightView
{
    /// <summary>
    /// This class is responsible to issue and handle requests for holding all the active sessions for the various sessions in conference.
    /// It keeps a collection of sessions to be held at a time. Active sessions may be conference or 2p call
    /// </summary>
    class MultiSessionHoldSessionRequestController
    {
        private readonly ILogger logger;
        private SpotlightSession reqSender;
        private readonly SpotlightRootPanel slRootPanel;
        /// <summary>
        /// Set by any failed hold in the batch; once the last session reports, it chooses
        /// OFF_HOLD_IN_MULTI_SESSION_FAILED over REQUEST_UNHOLD_SESSION.
        /// </summary>
        private bool hasAtLeastOneHoldFailed;

        private readonly List<IFlareSession> activeSessionsToHold;

        public MultiSessionHoldSessionRequestController(SpotlightRootPanel rootPanel, ILogger l)
        {
            logger = l;
            slRootPanel = rootPanel;
            hasAtLeastOneHoldFailed = false;
            activeSessionsToHold = new List<IFlareSession>();
        }

        public void HoldAllOtherActiveSessions(SpotlightSession sender)
        {
            this.reqSender = sender;
            activeSessionsToHold.Clear();
            activeSessionsToHold.AddRange(slRootPanel.GetAllSessionsInActiveState());
            // With nothing to hold, no held or hold-failed event will come, so the unhold request
            // is sent at once.
            if (activeSessionsToHold.Count == 0)
            {
                // if no sessions, requset unhold again
                slRootPanel.PerformSpotlightUIAction(reqSender.StateMachine.SpotlightController.SpotlightReference, SpotlightActionEnum.REQUEST_UNHOLD_SESSION);
            }
            else
            {
                foreach (IFlareSession session in activeSessionsToHold)
                {
                    // Two-party calls and ICMConference sessions use RequestHoldSession, while
                    // IAacConference sessions use RequestConferenceHold with true.
                    if (session is ITwoPartySession || session is ICMConference)
                    {
                        slRootPanel.SessionService.RequestHoldSession(session);
                    }
                    else if(session is IAacConference)
                    {
                        slRootPanel.SessionService.RequestConferenceHold((IAacConference)session, true);
                    }
                }
            }
        }

        public void ProcessHeldEvent(IFlareSession session)
        {
            // Events that arrive with no pending batch are ignored, and List.Remove leaves the
            // count unchanged for a session that is not in the list. For example, with two pending
            // sessions the first held event leaves one, and the second sends the final action to
            // the sender's spotlight.
            if (activeSessionsToHold.Count > 0)
            {
                activeSessionsToHold.Remove(session);
                if (activeSessionsToHold.Count == 0)
                {
                    if(hasAtLeastOneHoldFailed)
                    {
                        hasAtLeastOneHoldFailed = false;
                        slRootPanel.PerformSpotlightUIAction(reqSender.StateMachine.SpotlightController.SpotlightReference, SpotlightActionEnum.OFF_HOLD_IN_MULTI_SESSION_FAILED);
                    }
                    else
                    {
                        slRootPanel.PerformSpotlightUIAction(reqSender.StateMachine.SpotlightController.SpotlightReference, SpotlightActionEnum.REQUEST_UNHOLD_SESSION);
                    }
                }
            }
        }

        public void ProcessHoldFailedEvent(IFlareSession session)
        {
            if (activeSessionsToHold.Count > 0)
            {
                hasAtLeastOneHoldFailed = true;
                activeSessionsToHold.Remove(session);
                if (activeSessionsToHold.Count == 0)
                {
                    hasAtLeastOneHoldFailed = false;
                    slRootPanel.PerformSpotlightUIAction(reqSender.StateMachine.SpotlightController.SpotlightReference, SpotlightActionEnum.OFF_HOLD_IN_MULTI_SESSION_FAILED);
                }
            }
        }
    }
}
