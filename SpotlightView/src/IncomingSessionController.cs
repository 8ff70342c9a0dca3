using Flare.AggregatedContactsService.Interfaces;
using Flare.Framework.Interfaces;
using Flare.SessionService.Enums;
using Flare.SessionService.Interfaces;
using SpotlightView.Constants;
using SpotlightView.CustomControl;
using SpotlightView.CustomControl.Toast;
using SpotlightView.Enums;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace SpotlightView
{
    /// <summary>
    /// This class manages the behavior of the incoming call dialog panel.
    /// The spotlightRootPanel will send events to this class to handle incoming call
    /// events. It determines if additional dialog panel needs to be created
    /// to prevent the overlapping of multiple concurrent incoming call dialogs.
    /// When session has been ended, the incoming call dialog panel needs to be returned
    /// to this class for the controller to disconnect itself from the event handling
    /// </summary>
    public class IncomingSessionController
    {
        /// <summary>
        /// Colour name passed to every incoming panel shown by this class.
        /// </summary>
        private static readonly string grayString = "Gray";

        /// <summary>
        /// Reference to Logger so all message can be logged
        /// </summary>
        private readonly ILogger logger;
        /// <summary>
        /// Stack data structure to hold and reuse dialog panel
        /// Initially all panels are inside this collection
        /// Each panel that is dormant will be return to this collection
        /// as LIFO
        /// </summary>
        private readonly Stack<IncomingCallPanel> availableIncomingCallPanels;
        /// <summary>
        /// The Root Panel where all the dialog panels live and 
        /// to notify of incoming calls 
        /// </summary>
        private readonly SpotlightRootPanel spotlightRootPanel;
        /// <summary>
        /// Incoming sessions that the user has ignored.
        /// </summary>
        private readonly List<IFlareSession> ignoredSessions;
        /// <summary>
        /// ICallSession and IncomingPanel Dictionary
        /// Every ICallSession being processed will have an association
        /// to a panel that is prompting the end user
        /// </summary>
        private readonly Dictionary<IFlareSession, IncomingCallPanel> sessionsBeingProcessed;
        /// <summary>
        /// Sessions whose Answer or Ignore was clicked but not yet confirmed by the service; their
        /// panel stays linked until Accepted, Ignored or Ended arrives.
        /// </summary>
        private readonly Dictionary<IFlareSession, IncomingCallPanel> sessionsBeingAnswered;
        /// <summary>
        /// Reverse map used to find the session from a clicked panel; it holds an entry only while
        /// the panel's session is in sessionsBeingProcessed.
        /// </summary>
        private readonly Dictionary<IncomingCallPanel, IFlareSession> panelsBeingProcessed;

        /// <summary>
        /// Toast panels map both ways so a click can find its session and a session event can find
        /// its toast; both maps must change together.
        /// </summary>
        private readonly Dictionary<ToastIncomingCallPanel, IFlareSession> toastPanelsBeingProcessed;
        private readonly Dictionary<IFlareSession, ToastIncomingCallPanel> toastPanelsBySession;

        /// <summary>
        /// Created on the first toast and closed and cleared when its last call is removed.
        /// </summary>
        private WindowCallToast toastWindow;

        /// <summary>
        /// Constructor to init all variables and also invoke
        /// init().
        /// The SpotlightRootPanel could have just been a UserControl
        /// but the implementation is that the only way to show additional
        /// UserControl/Panel is by providing the root panel object therefore,
        /// this class requires the SpotlightRootPanel instance. Once this
        /// instance is provided, the class can then invoke addUserControlToPanel
        /// to add a new panel.
        /// </summary>
        /// <param name="slRootPanel"> The instance of SpotlightRootpanel where it has
        /// instantiate one instance of this class. </param>
        public IncomingSessionController(SpotlightRootPanel slRootPanel, ILogger l)
        {
            logger = l;
            ignoredSessions = new List<IFlareSession>();
            availableIncomingCallPanels = new Stack<IncomingCallPanel>();
            sessionsBeingProcessed = new Dictionary<IFlareSession, IncomingCallPanel>();
            sessionsBeingAnswered = new Dictionary<IFlareSession, IncomingCallPanel>();
            panelsBeingProcessed = new Dictionary<IncomingCallPanel, IFlareSession>();
            toastPanelsBeingProcessed = new Dictionary<ToastIncomingCallPanel, IFlareSession>();
            toastPanelsBySession = new Dictionary<IFlareSession, ToastIncomingCallPanel>();

            spotlightRootPanel = slRootPanel;
            init();
        }

        /// <summary>
        /// Recycle the incoming panel for reuse
        /// </summary>
        /// <param name="panel"> The instance of the incoming panel to remove</param>
        public void RecycleIncomingPanel(IncomingCallPanel panel)
        {
            RecycleIncomingSessionPanelInOrder(panel);
        }

        /// <summary>
        /// Method to prompt the incoming call dialog to display on the spotlightRootPanel
        /// </summary>
        /// <param name="session">The ICallSession object that contain the 
        /// remote participants information</param>
        /// <param name="newEvent">Flag to indicate the incoming call event type</param>
        public void ProcessIncomingSession(IFlareSession session, IncomingCallEventType newEvent)
        {
            List<IParticipant> participants = session.Participants;
            Uri remoteImageUri = new Uri(SpotlightViewConstants.DefaultParticipantImageUri, UriKind.Absolute);
            IContact IContact = null;
            string remoteDisplayName = string.Empty;
            logger.Write(TraceEventType.Information, string.Format("Incoming call event={0} Available panel count={1} Participants count={2}", newEvent, availableIncomingCallPanels.Count, participants.Count));

            if (session.RemoteSessionParticipant != null)
            {
                logger.Write(TraceEventType.Information, string.Format("Participants address={0}", session.RemoteSessionParticipant.Uri));
                if (!string.IsNullOrEmpty(session.RemoteSessionParticipant.Uri))
                {
                    IContact = session.RemoteSessionParticipant.ContactReference;
                    if (IContact != null)
                        remoteImageUri = IContact.ImageUri;
                    remoteDisplayName = session.RemoteSessionParticipant.DisplayName;
                }
            }

            switch (newEvent)
            {
                case IncomingCallEventType.Incoming:
                    // A session that already owns a panel gets no second one; when all three
                    // panels are in use a further call gets neither panel nor toast.
                    if (availableIncomingCallPanels.Count > 0 && GetIncomingCallPanelFor(session) == null)
                    {
                        IncomingCallPanel incomingCallPanel = availableIncomingCallPanels.Pop();

                        incomingCallPanel.Visibility = Visibility.Visible;

                        // Conference checks come first; a session matching none of these types
                        // keeps the texts from the panel's last use.
                        if (session is IAacConference)
                        {
                            incomingCallPanel.AnswerButtonText = Properties.Resources.ButtonText_IncomingCallPanel_Join;
                            incomingCallPanel.IncomingPanelTitleText = Properties.Resources.Title_IncomingConferencePanel;
                            incomingCallPanel.CallerLabelText = Properties.Resources.Label_Moderator;
                        }
                        else if (session is ITwoPartySession || session is ICMConference)
                        {
                            incomingCallPanel.AnswerButtonText = Properties.Resources.ButtonText_IncomingCallPanel_Answer;
                            incomingCallPanel.IncomingPanelTitleText = Properties.Resources.Title_IncomingCallPanel;
                            incomingCallPanel.CallerLabelText = string.Empty;
                        }

                        // Spans the panel over the whole root grid so its placement comes from its
                        // own position, not the cell it sits in.
                        Grid.SetColumnSpan(incomingCallPanel, 3);
                        Grid.SetRowSpan(incomingCallPanel, 4);

                        AddNewIncomingSessionReferences(session, incomingCallPanel);

                        // A contact with at least one non-empty name is shown by its full name;
                        // otherwise the remote participant's display name is used, which stays
                        // empty when the remote address is missing.
                        if (IContact != null && (IContact.ContactFirstName != string.Empty || IContact.ContactLastName != string.Empty))
                        {
                            incomingCallPanel.ShowIncomingPanelFor(spotlightRootPanel, IContact.ImageUri, IContact.FullName,
                                string.Empty, IncomingSessionController.grayString);
                            AddCallToToast(IContact.FullName, IContact.ImageUri, session);
                        }
                        else {
                            incomingCallPanel.ShowIncomingPanelFor(spotlightRootPanel, remoteImageUri, remoteDisplayName,
                                string.Empty, IncomingSessionController.grayString);
                            AddCallToToast(remoteDisplayName, remoteImageUri, session);
                        }
                    }
                    break;
                case IncomingCallEventType.Accepted:
                    // Accepted also finds sessions waiting in sessionsBeingAnswered, which is how
                    // an answered panel is finally released.
                    IncomingCallPanel foundPanel = GetIncomingCallPanelFor(session);
                    if (foundPanel != null)
                    {
                        RemoveIncomingSessionReference(session);
                        foundPanel.RemoveIncomingPanelFromView(spotlightRootPanel);
                        spotlightRootPanel.InitSpotlightForNewSession(session);
                    }
                    RemoveCallFromToast(session);
                    break;
                case IncomingCallEventType.AvailableForCallPickup:
                    // Only incoming pickups change the view; a session the user ignored here is
                    // taken out of the ignored list since it is being taken up again.
                    if (session.Direction == SessionDirection.Incoming)
                    {
                        if (ignoredSessions.Contains(session))
                            ignoredSessions.Remove(session);

                        foundPanel = GetIncomingCallPanelFor(session);
                        if (foundPanel != null)
                        {
                            RemoveIncomingSessionReference(session);
                            foundPanel.RemoveIncomingPanelFromView(spotlightRootPanel);

                            RemoveCallFromToast(session);
                        }
                        // The spotlight is set up even when no panel was found, e.g. for an
                        // ignored or panel-less call.
                        spotlightRootPanel.InitSpotlightForNewSession(session);
                    }
                    break;
                case IncomingCallEventType.Ignored:
                    // Added before lookup so the session keeps counting as processed after its
                    // panel is gone.
                    ignoredSessions.Add(session);

                    foundPanel = GetIncomingCallPanelFor(session);
                    if (foundPanel != null)
                    {
                        RemoveIncomingSessionReference(session);
                        foundPanel.RemoveIncomingPanelFromView(spotlightRootPanel);
                    }
                    spotlightRootPanel.ResetSpotlightSession(session);

                    RemoveCallFromToast(session);
                    break;
                case IncomingCallEventType.Ended:
                    foundPanel = GetIncomingCallPanelFor(session);
                    if (foundPanel != null)
                    {
                        RemoveIncomingSessionReference(session);
                        foundPanel.RemoveIncomingPanelFromView(spotlightRootPanel);
                    }
                    // Ended is the only event that drops an ignored session without taking it up,
                    // so the ignored list shrinks here.
                    if (ignoredSessions.Contains(session))
                        ignoredSessions.Remove(session);

                    RemoveCallFromToast(session);
                    break;
            }
        }

        /// <summary>
        /// True for any session with a panel, waiting on an answer, or ignored; used to tell
        /// whether an incoming session is already handled.
        /// </summary>
        public bool IsSessionBeingProcessed(IFlareSession session)
        {
            if (GetIncomingCallPanelFor(session) != null || ignoredSessions.Contains(session))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Sum of ignored, answering and prompting sessions; a session is in at most one of these
        /// three.
        /// </summary>
        public int GetNumberOfIncomingSessions()
        {
            return ignoredSessions.Count + sessionsBeingAnswered.Count + sessionsBeingProcessed.Count;
        }

        /// <summary>
        /// Moves every tracking entry from one session object to its replacement while keeping the
        /// same panel or toast, so later events for the new object still find them.
        /// </summary>
        public void UpdateSessionBeingProcessed(IFlareSession oldSession, IFlareSession newSession)
        {
            if (sessionsBeingProcessed.ContainsKey(oldSession))
            {
                // Add is called before Remove; if newSession is already a key, Add throws and the
                // old entry stays in place.
                sessionsBeingProcessed.Add(newSession, sessionsBeingProcessed[oldSession]);
                sessionsBeingProcessed.Remove(oldSession);
                panelsBeingProcessed[sessionsBeingProcessed[newSession]] = newSession;
            }
            else if (sessionsBeingAnswered.ContainsKey(oldSession))
            {
                sessionsBeingAnswered.Add(newSession, sessionsBeingAnswered[oldSession]);
                sessionsBeingAnswered.Remove(oldSession);
            }
            else if (ignoredSessions.Contains(oldSession))
            {
                // Adding before removing keeps the count unchanged if both objects are equal.
                ignoredSessions.Add(newSession);
                ignoredSessions.Remove(oldSession);
            }

            // Handle the toast UI now
            if (toastPanelsBySession.ContainsKey(oldSession))
            {
                toastPanelsBySession.Add(newSession, toastPanelsBySession[oldSession]);
                toastPanelsBySession.Remove(oldSession);
                toastPanelsBeingProcessed[toastPanelsBySession[newSession]] = newSession;
            }
            else if (toastPanelsBeingProcessed.ContainsValue(oldSession))
            {
                // Values are sessions, so the cast here assumes key and value types match in
                // practice; the break exits before the dictionary changes during enumeration.
                foreach (var currentToast in toastPanelsBeingProcessed.Values)
                {
                    ToastIncomingCallPanel itr = (ToastIncomingCallPanel)currentToast;

                    if (toastPanelsBeingProcessed[itr] == oldSession)
                    {
                        toastPanelsBeingProcessed[itr] = newSession;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// private method to create panel
        /// Hard coded three panels for now, but this should have come from
        /// configuration file
        /// </summary>
        private void init()
        {
            // Create new panel
            IncomingCallPanel incomingCallPanel = new IncomingCallPanel(this,
                IncomingCallPanel.IncomingCallPanelPosition.BOTTOM);
            // Each panel is pushed right after creation; pushing BOTTOM, MIDDLE, then TOP leaves
            // TOP on the stack, so the first call uses TOP.
            incomingCallPanel.AddMouseButtonUpHandler(IncomingCallDialogButtonClick);
            availableIncomingCallPanels.Push(incomingCallPanel);

            // Buttons need to be rendered on top of everything else
            Panel.SetZIndex(incomingCallPanel, 10);
            spotlightRootPanel.AddUserControlToPanel(incomingCallPanel);
            // Panels start collapsed and become visible only when popped for a call.
            incomingCallPanel.Visibility = Visibility.Collapsed;

            // Create new panel
            incomingCallPanel = new IncomingCallPanel(this,
                IncomingCallPanel.IncomingCallPanelPosition.MIDDLE);
            incomingCallPanel.AddMouseButtonUpHandler(IncomingCallDialogButtonClick);
            availableIncomingCallPanels.Push(incomingCallPanel);

            // Buttons need to be rendered on top of everything else
            Panel.SetZIndex(incomingCallPanel, 10);
            spotlightRootPanel.AddUserControlToPanel(incomingCallPanel);
            incomingCallPanel.Visibility = Visibility.Collapsed;

            // Create new panel
            incomingCallPanel = new IncomingCallPanel(this,
                IncomingCallPanel.IncomingCallPanelPosition.TOP);
            incomingCallPanel.AddMouseButtonUpHandler(IncomingCallDialogButtonClick);
            availableIncomingCallPanels.Push(incomingCallPanel);

            // Buttons need to be rendered on top of everything else
            Panel.SetZIndex(incomingCallPanel, 10);
            spotlightRootPanel.AddUserControlToPanel(incomingCallPanel);
            incomingCallPanel.Visibility = Visibility.Collapsed;
        }

        private void AddCallToToast(String callerName, Uri uri, IFlareSession session)
        {
            if (toastWindow == null)
            {
                toastWindow = new WindowCallToast();
            }
            // One toast window holds every pending call; each call adds its own panel to it.
            ToastIncomingCallPanel incomingCallPanel = toastWindow.AddCallToToast(callerName, uri);

            if (session is IAacConference)
            {
                incomingCallPanel.AnswerButtonText = Properties.Resources.ButtonText_IncomingCallPanel_Join;
                incomingCallPanel.IncomingPanelTitleText = Properties.Resources.Title_IncomingConferencePanel;
                incomingCallPanel.CallerLabelText = Properties.Resources.Label_Moderator;
            }
            else if (session is ITwoPartySession || session is ICMConference)
            {
                incomingCallPanel.AnswerButtonText = Properties.Resources.ButtonText_IncomingCallPanel_Answer;
                incomingCallPanel.IncomingPanelTitleText = Properties.Resources.Title_IncomingCallPanel;
                incomingCallPanel.CallerLabelText = string.Empty;
            }

            incomingCallPanel.AddMouseButtonUpHandler(ToastIncomingCallDialogButtonClick);

            // Indexer assignment overwrites any earlier toast entry for the same session instead
            // of throwing.
            toastPanelsBeingProcessed[incomingCallPanel] = session;
            toastPanelsBySession[session] = incomingCallPanel;

            toastWindow.Show();
        }

        private void RemoveCallFromToast(IFlareSession session)
        {
            ToastIncomingCallPanel foundPanel = null;
            if (toastPanelsBySession.TryGetValue(session, out foundPanel))
            {
                // The window's own report of remaining calls decides whether it is closed.
                bool hasMoreCalls = toastWindow.RemoveCall(foundPanel);

                toastPanelsBeingProcessed.Remove(foundPanel);
                toastPanelsBySession.Remove(session);

                if (!hasMoreCalls)
                {
                    toastWindow.Close();
                    toastWindow = null;
                }
            }
        }
        /// <summary>
        /// Associate a incoming call to an incoming call panel
        /// </summary>
        /// <param name="session">The ICallSession object</param>
        /// <param name="panel">The IncomingCallPanel object</param>
        private void AddNewIncomingSessionReferences(IFlareSession session, IncomingCallPanel panel)
        {
            // Indexer writes mean re-adding a session or panel replaces the old link instead of
            // throwing.
            sessionsBeingProcessed[session] = panel;
            panelsBeingProcessed[panel] = session;
        }

        /// <summary>
        /// Remove a incoming call session and its associated incoming panel
        /// </summary>
        /// <param name="session">The ICallSession object</param>
        private void RemoveIncomingSessionReference(IFlareSession session)
        {
            IncomingCallPanel panel;
            if (sessionsBeingProcessed.ContainsKey(session))
            {
                panel = sessionsBeingProcessed[session];
                sessionsBeingProcessed.Remove(session);
                // The reverse entry goes with the forward one, so a late click on a freed panel
                // finds no session.
                panelsBeingProcessed.Remove(panel);
            }
            else if (sessionsBeingAnswered.ContainsKey(session))
            {
                panel = sessionsBeingAnswered[session];
                sessionsBeingAnswered.Remove(session);
                panelsBeingProcessed.Remove(panel);
            }
        }

        /// <summary>
        /// Move a processed incoming call session to transient state awaiting 
        /// phone response
        /// </summary>
        /// <param name="session">The ICallSession object</param>
        private void AddBeingAnsweredIncomingSessionReference(IFlareSession session, IncomingCallPanel panel)
        {
            sessionsBeingAnswered[session] = panel;
        }

        /// <summary>
        /// The panel stays linked so Accepted, Ignored or Ended can remove it, but it leaves
        /// panelsBeingProcessed, so a second click on the same panel does nothing.
        /// </summary>
        private void TransitionIncomingSessionToBeingAnswered(IFlareSession session, IncomingCallPanel panel)
        {
            RemoveIncomingSessionReference(session);
            AddBeingAnsweredIncomingSessionReference(session, panel);
        }

        /// <summary>
        /// Method to get the session given a specific incomingcallpanel
        /// </summary>
        /// <param name="panel">The IncomingCallPanel object</param>
        /// <returns>The ICallSession object</returns>
        private IFlareSession GetSessionFor(IncomingCallPanel panel)
        {
            if (panelsBeingProcessed.ContainsKey(panel))
            {
                return panelsBeingProcessed[panel];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Method to get the IncomingCallPanel object given a specific
        /// ICallSession object
        /// </summary>
        /// <param name="session">The ICallSession object</param>
        /// <returns>The IncomingCallPanel object</returns>
        private IncomingCallPanel GetIncomingCallPanelFor(IFlareSession session)
        {
            if (sessionsBeingProcessed.ContainsKey(session))
            {
                return sessionsBeingProcessed[session];
            }
            else if (sessionsBeingAnswered.ContainsKey(session))
            {
                return sessionsBeingAnswered[session];
            }
            else {
                return null;
            }
        }

        /// <summary>
        /// Used by dialog panels indirectly when OK or Ignore button is clicked on these panels
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="buttonName"></param>
        private void IncomingCallDialogButtonClick(IncomingCallPanel sender, string buttonName)
        {
            // Null when the panel already moved to answering or was freed, which makes the click a
            // no-op below.
            IFlareSession session = GetSessionFor(sender);

            logger.Write(TraceEventType.Information, string.Format("Incoming panel user click button={0} for cached session={1}", buttonName, session));

            ProcessIncomingCallDialogButtonClick(sender, session, buttonName);
        }

        private void ProcessIncomingCallDialogButtonClick(IncomingCallPanel sender, IFlareSession session, string buttonName)
        {
            if (session != null)
            {
                switch (buttonName)
                {
                    case "Answer":

                        this.TransitionIncomingSessionToBeingAnswered(session, sender);
                        spotlightRootPanel.SessionService.RequestAnswerIncomingCall(session);
                        break;
                    case "Ignore":
                        // Ignore also waits for the service to confirm, through the same answering
                        // map, before the panel is removed.
                        this.TransitionIncomingSessionToBeingAnswered(session, sender);
                        spotlightRootPanel.SessionService.RequestIgnoreIncomingCall(session);
                        break;
                    case "History":
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Used by dialog panels indirectly when OK or Ignore button is clicked on these panels
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="buttonName"></param>
        private void ToastIncomingCallDialogButtonClick(IncomingCallPanel sender, string buttonName)
        {
            // Toast clicks are ignored while the root panel shows a prompt.
            if (spotlightRootPanel.VisiblePrompt == null)
            {
                // The indexer throws if the toast is no longer tracked.
                IFlareSession session = toastPanelsBeingProcessed[(ToastIncomingCallPanel)sender];

                // The toast goes away at once; the main panel is handled only if its session is
                // still prompting, so a session already being answered is not sent twice.
                this.RemoveCallFromToast(session);

                IncomingCallPanel panel = null;
                if (sessionsBeingProcessed.TryGetValue(session, out panel))
                {
                    ProcessIncomingCallDialogButtonClick(panel, session, buttonName);
                }
            }
        }

        /// <summary>
        /// Recycle the dormant panel to the stack
        /// but puts it in order
        /// </summary>
        /// <param name="panel">The IncomingCallPanel object that will be recycled</param>
        private void RecycleIncomingSessionPanelInOrder(IncomingCallPanel panel)
        {
            // Puts a freed panel back so the stack stays ordered TOP, MIDDLE, BOTTOM from the top,
            // and the next call gets the highest free position.
            logger.Write(TraceEventType.Information, string.Format("Recycleing panel at position={0}", panel.Position));
            if (availableIncomingCallPanels.Count > 0)
            {
                IncomingCallPanel itr = availableIncomingCallPanels.Pop();

                // The panel is pushed below each entry that outranks it, and each popped entry is
                // pushed back after the recursion, keeping their order; e.g. recycling BOTTOM onto
                // [TOP, MIDDLE] leaves [TOP, MIDDLE, BOTTOM].
                if (!IsHigherPriorityPanel(panel.Position, itr.Position))
                {
                    RecycleIncomingSessionPanelInOrder(panel);
                    logger.Write(TraceEventType.Information, string.Format("Push panel for position={0}", itr.Position));
                    availableIncomingCallPanels.Push(itr);
                }
                else {
                    logger.Write(TraceEventType.Information, string.Format("Push panel for position={0}", itr.Position));
                    availableIncomingCallPanels.Push(itr);

                    logger.Write(TraceEventType.Information, string.Format("Push panel for position={0}", panel.Position));
                    availableIncomingCallPanels.Push(panel);
                }
            }
            else
            {
                logger.Write(TraceEventType.Information, string.Format("Push panel for position={0}", panel.Position));
                availableIncomingCallPanels.Push(panel);
            }
        }

        /// <summary>
        /// Intended for use to put incoming panel in order
        /// </summary>
        /// <param name="position1"></param>
        /// <param name="position2"></param>
        /// <returns></returns>
        private bool IsHigherPriorityPanel(IncomingCallPanel.IncomingCallPanelPosition position1, IncomingCallPanel.IncomingCallPanelPosition position2)
        {
            // TOP outranks everything, equal positions included; MIDDLE outranks MIDDLE and
            // BOTTOM; BOTTOM outranks nothing, so it always sinks to the bottom.
            if (IncomingCallPanel.IncomingCallPanelPosition.TOP == position1)
            {
                return true;
            }
            else if (IncomingCallPanel.IncomingCallPanelPosition.MIDDLE == position1 &&
                IncomingCallPanel.IncomingCallPanelPosition.TOP != position2)
            {
                return true;
            }
            return false;
        }
    }
}
