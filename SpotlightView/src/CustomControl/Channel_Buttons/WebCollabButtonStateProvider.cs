using System;
using System.Windows;
using Flare.ConfigurationService.Interfaces;
using Flare.Framework.Interfaces;
using FlarePolicy;
using Microsoft.Practices.ServiceLocation;
using Microsoft.Practices.Unity;
using SpotlightView.ViewModels;

namespace SpotlightView.CustomControl.Channel_Buttons
{
    /// <summary>
    /// Computes the collaboration button state for one spotlight session; the three public fields
    /// must be set before GetCollabButtonState is called, since it reads RootPanelViewModel and
    /// RootPanel without null checks.
    /// </summary>
    public class WebCollabButtonStateProvider
    {
        #region fields

        private IFlareCapabilityManager flareCapabilityManager;

        public SpotlightRootPanelViewModel RootPanelViewModel;
        public SpotlightRootPanel RootPanel;
        public IConfigurationService ConfigService;

        #endregion

        #region construction

        /// <summary>
        /// Resolves the capability manager through the service locator's Unity container, so the
        /// container must be set up before this class is constructed.
        /// </summary>
        public WebCollabButtonStateProvider()
        {
            //get DI objects
            flareCapabilityManager = Microsoft.Practices.Unity.UnityContainerExtensions.Resolve<IFlareCapabilityManager>(
                ServiceLocator.Current.GetInstance<IUnityContainer>());
        }

        #endregion

        #region methods

        /// <summary>
        /// True only for a two-party session that is promoting to a conference, escalating with
        /// media or marked as being escalated; null or any other session type yields false.
        /// </summary>
        private bool PromoteToConferenceInProgress(Flare.SessionService.Interfaces.IFlareSession session)
        {
            if (session != null && session is Flare.SessionService.Interfaces.ITwoPartySession)
            {
                //look for Session with State= PromotingToConference or EscalatingWithMedia or IsBeingEscalated
                var twoPartySession = session as Flare.SessionService.Interfaces.ITwoPartySession;
                if ((session.CurrentState == Flare.SessionService.Enums.SessionState.PromotingToConference)
                    || twoPartySession.IsBeingEscalated
                    || (session.CurrentState == Flare.SessionService.Enums.SessionState.EscalatingWithMedia))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// determine if the user can or cannot open collaboration for current spotlight session
        /// </summary>
        /// <param name="spotlightSessionToCheck"></param>
        /// <returns></returns>
        public CollabButtonState GetCollabButtonState(SpotlightSession spotlightSessionToCheck)
        {
            // An open web collaboration session takes priority over every other check, so even a
            // null session to check reports one of the "already open" states here.
            if (RootPanelViewModel.WCSpotlightSession != null) //already in an open WC session
            {
                if (spotlightSessionToCheck == RootPanelViewModel.WCSpotlightSession)
                {
                    return CollabButtonState.AlreadyOpenThisSpotlight;
                }
                return CollabButtonState.AlreadyOpenAnotherSpotlight;
            }
            // Reached only when no collaboration is open; a null spotlight session or one without
            // a network session falls through to NoActiveCall.
            if (spotlightSessionToCheck != null && spotlightSessionToCheck.NetworkSession != null)
            {
                #region checkNetworkSession is TwoPartySession (Direct Call)

                if (spotlightSessionToCheck.NetworkSession is Flare.SessionService.Interfaces.ITwoPartySession)
                {
                    //Unlike 1XC/AAC, we only have one party in the network session, the other party is in the twoPartySession PartyToAddLater
                    //in WC we can open a conference with 2 people

                    if (spotlightSessionToCheck.NetworkSession is Flare.SessionService.Interfaces.IBridgedSession
                        && !(spotlightSessionToCheck.NetworkSession as Flare.SessionService.Interfaces.IBridgedSession).IsOffHook)
                    {
                        //if the session we are checking has the bridged appearance and is not offhook, then it is not an active call
                        return CollabButtonState.SessionNotSupported;
                    }
                    // Without the collaboration capability a direct call reports ConfigMissing,
                    // even when a promotion is under way.
                    if (flareCapabilityManager.CanDo(FlareCapabilityIdentifier.CirrusWSCollaboration))
                    {
                        // This check must come before CanPromoteToConference so a call already
                        // mid-promotion reports NotReadyYet rather than being promoted a second
                        // time.
                        if (PromoteToConferenceInProgress(spotlightSessionToCheck.NetworkSession))
                        {
                            //Promote to Conference is already in progress - the counterparty might not be one of our networkparties in the spotlight session
                            //so we should not proceed
                            return CollabButtonState.NotReadyYet;
                        }
                        if (RootPanel.CanPromoteToConference(spotlightSessionToCheck.NetworkSession))
                        {
                            return CollabButtonState.ReadyToOpenCollaboration;
                        }
                        return CollabButtonState.SessionNotSupported;
                    }
                    return CollabButtonState.ConfigMissing;
                }
                #endregion

                #region checkNetworkSession is AAC Type

                // For AAC conferences the moderator needs a web conference URI to be ready, while
                // everyone else needs the web conference already active.
                if (spotlightSessionToCheck.NetworkSession is Flare.SessionService.Interfaces.IAacConference)
                {
                    if ((spotlightSessionToCheck.NetworkSession as Flare.SessionService.Interfaces.IAacConference).IsLocallyModerated)
                    {
                        //only check webconference URL if we are the creator of an AAC conference
                        if (spotlightSessionToCheck.NetworkSession is Flare.SessionService.Interfaces.IAacConference
                            && (spotlightSessionToCheck.NetworkSession as Flare.SessionService.Interfaces.IAacConference).WebConferenceUri == null)
                        {
                            return CollabButtonState.NotReadyYet;
                        }
                        return CollabButtonState.ReadyToOpenCollaboration;
                    }
                    //else not locally moderated
                    if ((spotlightSessionToCheck.NetworkSession as Flare.SessionService.Interfaces.IAacConference).IsWebConferenceActive)
                    {
                        return CollabButtonState.ReadyToOpenCollaboration;
                    }
                    return CollabButtonState.NotModeratorAndNotInvited;
                }
                #endregion

                #region checkNetworkSession is CM type

                // Type checks run in order, so a session implementing several interfaces is judged
                // by the first one it matches.
                if (spotlightSessionToCheck.NetworkSession is Flare.Framework.Interfaces.ICMConference) 
                {
                    //CM conference type
                    return CollabButtonState.SessionNotSupported; //CM Conferences are read-only, therefore unsupported
                }

                #endregion

                #region checkNetworkSession is PLDS/SIP etc
                // Any network session type not matched above ends here.
                return CollabButtonState.UnknownOrError;
                #endregion
            }
            //No Active Call
            return CollabButtonState.NoActiveCall;
        }

        #endregion
    }
}
