/*
 * Drives one instant-message conversation window. The constructor subscribes to the chat session's
 * received, sent, contact, participant and remote-state events and to the call service's state
 * events, and turns them into bindable state for the view. Messages are grouped into entries in
 * InstantMessageDetails: a new entry starts when the list is empty, the sender address changes,
 * ten minutes have passed on the shared stopwatch, or a presence change was flagged; otherwise the
 * text is appended on a new line to the last entry. Typed text is mirrored into a StringBuilder
 * through SentIM, so paste can splice clipboard text at the caret or over the selection, capped at
 * 500 characters. After a paste the view model raises CaretPositionSetting so the view can move
 * the caret.
 */
#region

using System;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using CustomControls;
using Flare.AggregatedContactsService.Enums;
using Flare.AggregatedContactsService.Interfaces;
using Flare.Framework.Core;
using Flare.Framework.Enums;
using Flare.Framework.Properties;
using Flare.InstantMessage.CustomEventArgs;
using Flare.InstantMessage.Interfaces;
using Flare.InstantMessageService;
using Flare.SessionService.CustomEventArgs;
using Flare.SessionService.Interfaces;
using Framework.Base;
using InstantMessageView.Model;
using Microsoft.Practices.Prism.Events;

#endregion

namespace InstantMessageView.ViewModels
{
    /// <summary>
    /// View Model Class for the instant message conversation window
    /// </summary>
    public class InstantMessageWindowViewModel : ViewModelBase, IInstantMessageWindowViewModel
    {
        #region Constructor

        /// <summary>
        /// Events are wired before the initial title and call state are computed. UpdateTitle reads
        /// the session through InstantMessageSession, so imSession has to be assigned first.
        /// </summary>
        public InstantMessageWindowViewModel(IInstantMessageSession imSession, ISessionService sessionService)
        {
            this.imSession = imSession;
            this.sessionService = sessionService;
            imSession.InstantMessageReceived += InstantMessageReceivedEventHandler;
            imSession.InstantMessageSent += InstantMessageSentEventHandler;
            imSession.ContactUpdated += InstantMessageContactUpdatedHandler;
            imSession.ParticipantsUpdated += InstantMessageParticipantsUpdatedEventHandler;
            imSession.SessionRemoteStateChanged += InstantMessageSessionRemoteStateChangedEventHandler;
            sessionService.SessionStateChanged += SessionStateChangedEventHandler;
            // Initial title is the contact's full name for a one-to-one session, or the group chat
            // label with a participant count.
            UpdateTitle(imSession.Contact);
            CheckCallCapability();
            // Baseline presence that the contact-updated handler compares against to flag a
            // change, which forces the next message into a new entry.
            remoteUserLastPresenceState = imSession.Contact.ContactIMPresence;
        }

        #endregion

        #region Public Properties

        public IInstantMessageSession InstantMessageSession
        {
            get { return imSession; }
        }

        #region UI Focus

        private bool isUserEntryFocused;

        /// <summary>
        /// Determines if the user entry text box has focus. 
        /// </summary>
        public bool IsUserEntryFocused
        {
            get { return isUserEntryFocused; }
            // Notifies only on an actual change. The clear and send commands set this to true so
            // the view can return focus to the entry box.
            set
            {
                if (isUserEntryFocused != value)
                {
                    isUserEntryFocused = value;
                    NotifyOfPropertyChanged(() => IsUserEntryFocused);
                }
            }
        }

        #endregion

        /// <summary>
        /// Starts enabled; UpdateTitle turns it off once a group chat has no participants left.
        /// </summary>
        private bool isUserEntryEnabled = true;

        /// <summary>
        /// Determines whether the user can enter text 
        /// </summary>
        public bool IsUserEntryEnabled
        {
            get { return isUserEntryEnabled; }
            set
            {
                if (isUserEntryEnabled != value)
                {
                    isUserEntryEnabled = value;                  
                    NotifyOfPropertyChanged(() => IsUserEntryEnabled);
                }
            }
        }

        private bool isWindowMaximized;

        /// <summary>
        /// Determines if the parent window is maximized. 
        /// </summary>
        public bool IsWindowMaximized
        {
            get { return isWindowMaximized; }
            set
            {
                if (isWindowMaximized != value)
                {
                    isWindowMaximized = value;
                    NotifyOfPropertyChanged(() => IsWindowMaximized);
                }
            }
        }

        private bool canAddParticipant;

        /// <summary>
        /// Determines whether the user can add another participant.
        /// </summary>
        public bool CanAddParticipant
        {
            get { return canAddParticipant; }
            set
            {
                if (canAddParticipant != value)
                {
                    canAddParticipant = value;
                    NotifyOfPropertyChanged(() => CanAddParticipant);
                }
            }
        }

        /// <summary>
        /// Backing value that CheckCallCapability recomputes from the contact, the line state and
        /// the session type.
        /// </summary>
        private bool canCall;
        
        /// <summary>
        /// Determines whether the user can call
        /// </summary>
        public bool CanCall
        {
            get
            {
                // Every read recomputes the value first, and CheckCallCapability writes through
                // the setter. A read can therefore raise a CanCall change notification before the
                // value is returned.
                CheckCallCapability();
                return canCall;
            }
            set
            {
                if (canCall != value)
                {
                    canCall = value;
                    NotifyOfPropertyChanged(() => CanCall);
                }
            }
        }

        private bool canAttach;

        /// <summary>
        /// Determines whether the user can add attachments.
        /// </summary>
        public bool CanAttach
        {
            get { return canAttach; }
            set
            {
                if (canAttach != value)
                {
                    canAttach = value;
                    NotifyOfPropertyChanged(() => CanAttach);
                }
            }
        }

        public int MaximumTypeCharactersAllowed
        {
            // Typing limit exposed to the view. It is a separate constant from the paste cap,
            // although both are 500.
            get { return MaximumCharactersUserCanType; }
        }

        private string title = string.Empty;

        public string Title
        {
            get { return title; }
            set
            {
                if (title != value)
                {
                    title = value;
                    NotifyOfPropertyChanged(() => Title);
                }
            }
        }

        private string sentIM = string.Empty;

        public string SentIM
        {
            get { return sentIM; }
            set
            {
                if (sentIM != value)
                {
                    sentIM = value;
                    NotifyOfPropertyChanged(() => SentIM);
                    // Keeps imText identical to the entry text, because PasteClipboardText edits
                    // imText rather than SentIM.
                    imText.Clear().Append(sentIM);
                }
            }
        }

        private ObservableCollection<InstantMessageDetails> instantMessageDetails =
            new ObservableCollection<InstantMessageDetails>();

        public ObservableCollection<InstantMessageDetails> InstantMessageDetails
        {
            get { return instantMessageDetails; }
            set
            {
                if (instantMessageDetails != value)
                {
                    instantMessageDetails = value;
                    NotifyOfPropertyChanged(() => InstantMessageDetails);
                }
            }
        }

        #endregion

        #region Command Object Accessors

        private RelayCommand clearMessageCommand;
        private RelayCommand sendMessageCommand;
        private RelayCommand userEntrySelectionChangedCommand;
        private RelayCommand pasteCommand;
        private RelayCommand addParticipantCommand;
        private RelayCommand callCommand;
        private RelayCommand attachCommand;

        public RelayCommand ClearMessageCommand
        {
            get
            {
                // Clearing empties the text and refocuses the entry box; it is allowed only when
                // the text is not blank or whitespace.
                return clearMessageCommand
                       ??
                       (clearMessageCommand = new RelayCommand(executeParam =>
                                                                   {
                                                                       SentIM = "";
                                                                       IsUserEntryFocused = true;
                                                                   },
                                                               canExecuteParam =>
                                                               !string.IsNullOrWhiteSpace(SentIM)));
            }
        }

        public RelayCommand SendMessageCommand
        {
            get
            {
                return sendMessageCommand
                       ?? (sendMessageCommand = new RelayCommand(executeParam =>
                                                                     {
                                                                         // Builds the outgoing message from the entry text,
                                                                         // stamped with the local display name, the current
                                                                         // local time and IsIncoming false.
                                                                         imSession.SendMessage(new InstantMessage()
                                                                                                   {
                                                                                                       Content = SentIM, 
                                                                                                       From =
                                                                                                           Properties.Resources.
                                                                                                           LocalParticpantDisplayName, 
                                                                                                       Time = DateTime.Now, 
                                                                                                       IsIncoming = false
                                                                                                   });
                                                                         // Resets the entry, its mirror and the caret to
                                                                         // position 0. Start on an already running Stopwatch
                                                                         // keeps its elapsed time, unlike the Restart calls
                                                                         // in the event handlers.
                                                                         SentIM = "";
                                                                         imText.Clear();
                                                                         OnCaretPositionSetting(new DataEventArgs<int>(0));
                                                                         ticker.Start();
                                                                         IsUserEntryFocused = true;
                                                                     }, canExecuteParam =>
                                                                        !string.IsNullOrWhiteSpace(SentIM)));
            }
        }

        public RelayCommand UserEntrySelectionChangedCommand
        {
            get
            {
                return userEntrySelectionChangedCommand
                       ?? (userEntrySelectionChangedCommand = new RelayCommand(executeParam =>
                                                                                    {
                                                                                        // Holds the view's current selection, or null if the
                                                                                        // parameter is not a string. PasteClipboardText uses
                                                                                        // it to choose between replacing the selection and
                                                                                        // inserting at the caret.
                                                                                        selectedText =
                                                                                            executeParam as string;
                                                                                    }));
            }
        }

        public RelayCommand PasteCommand
        {
            get
            {
                return pasteCommand
                       ?? (pasteCommand = new RelayCommand(commandParam => PasteClipboardText((commandParam as TextBox).CaretIndex)));
            }
        }

        public RelayCommand AddParticipantCommand
        {
            get
            {
                return addParticipantCommand
                    ?? (addParticipantCommand = new RelayCommand(commandParam =>
                    {
                    }));
            }
        }

        public RelayCommand CallCommand
        {
            get
            {
                return callCommand
                    ?? (callCommand = new RelayCommand(commandParam =>
                    {
                        ITwoPartySession outgoingSession;
                        try
                        {
                            // A null session means no outgoing call can be made, so the command
                            // stops quietly.
                            outgoingSession = sessionService.CreateOutgoingSession();
                            if (outgoingSession == null)
                            {
                                return;
                            }
                        }
                        catch (InvalidOperationException ex)
                        {
                            // An InvalidOperationException from session creation is shown as an
                            // error box over the main window, and no call is attempted.
                            FlareMessageBox.DisplayMessage(FlareMessageBoxIcon.Error, ex.Message, FlareMessageBoxButtonStyle.OK, Application.Current.MainWindow);
                            return;
                        }
                        // The remote party is built from the chat contact's default phone address
                        // and full name. It is added to the session before the session is started
                        // in voice mode.
                        IParticipant remote = sessionService.CreateParticipant(imSession.Contact.DefaultPhoneAddress, imSession.Contact.FullName, imSession.Contact);
                        sessionService.RequestAddParticipant(outgoingSession, remote);
                        sessionService.RequestStartSession(outgoingSession, CallingMode.VOICE);
                    }));    
            }
        }

        public RelayCommand AttachCommand
        {
            get { return attachCommand ?? (attachCommand = new RelayCommand(commandParam => {})); }
        }

        #endregion

        #region Model Events

        /// <summary>
        /// Raised with the caret index the view should apply: 0 after a send, and the clamped
        /// post-paste position after a paste.
        /// </summary>
        public event EventHandler<DataEventArgs<int>> CaretPositionSetting;

        #endregion

        #region Private methods

        #region InstantMessageSession Event Handlers

        /// <summary>
        /// Incoming message handler. blockText is cleared as scratch space before any append to the
        /// last entry. A new entry restarts the stopwatch, so the ten-minute gap is measured from
        /// the start of the current entry.
        /// </summary>
        private void InstantMessageReceivedEventHandler(object sender, InstantMessageEventArgs e)
        {
            InstantMessageDetails lastInstantMessage = InstantMessageDetails.LastOrDefault();
            SetConditionsToStartNewMessageBlock(lastInstantMessage, e.Message.From);
            blockText.Clear();
            if (CanStartNewMessageBlock)
            {
                // An error message is shown as an italic failed-to-send note from the local
                // participant with no name or date, instead of its content. The note has no
                // ParticipantAddress, so unless the next sender address is also null, the next
                // message starts a new entry.
                if(e.Message.IsError)
                {
                    InstantMessageDetails.Add(new InstantMessageDetails()
                    {
                        Message = Properties.Resources.Error_Message_FailedToSend,
                        ParticipantName = Properties.Resources.LocalParticpantDisplayName,
                        DateTimestamp = GetFormattedDate(e.Message.Time),
                        IsOriginator = true,
                        CanShowNameAndDate = false,
                        CanItalicizeText = true
                    });
                }
                else
                {
                    InstantMessageDetails.Add(new InstantMessageDetails()
                    {
                        Message = e.Message.Content,
                        ParticipantName = e.Contact.FullName,
                        ParticipantAddress = e.Message.From,
                        DateTimestamp = GetFormattedDate(e.Message.Time),
                        ImagePath = e.Contact.ImageUri,
                        IsOriginator = false,
                        CanShowNameAndDate = true
                    });
                }
                ticker.Restart();
            }
            else
            {
                // Same sender within ten minutes with no presence flag: the content is appended on
                // a new line to the last entry.
                UpdateMessageTextForLastAddedMessage(lastInstantMessage, e.Message.Content);
            }
        }

        private void InstantMessageSentEventHandler(object sender, InstantMessageEventArgs e)
        {
            // Each send refreshes the presence baseline. A later contact update is therefore
            // compared with the presence at the time of the last send.
            remoteUserLastPresenceState = imSession.Contact.ContactIMPresence;
            InstantMessageDetails lastInstantMessage = InstantMessageDetails.LastOrDefault();
            SetConditionsToStartNewMessageBlock(lastInstantMessage, e.Message.From);
            blockText.Clear();
            if (CanStartNewMessageBlock)
            {
                InstantMessageDetails.Add(new InstantMessageDetails()
                {
                    Message = e.Message.Content,
                    ParticipantName = Properties.Resources.LocalParticpantDisplayName,
                    ParticipantAddress = e.Message.From,
                    DateTimestamp = GetFormattedDate(e.Message.Time),
                    IsOriginator = true,
                    CanShowNameAndDate = true
                });
                ticker.Restart();
                // Starting a new entry consumes the presence flag; the incoming handler leaves it
                // set.
                hasRemoteUserPresenceUpdated = false;
            }
            else
            {
                UpdateMessageTextForLastAddedMessage(lastInstantMessage, e.Message.Content);
            }
            // The send error is added as a separate entry after the message text. That entry has
            // no ParticipantAddress, so the next message usually opens a new entry.
            if (e.Message.IsError)
            {
                InstantMessageDetails.Add(new InstantMessageDetails()
                {
                    Message = Properties.Resources.ErrorMessage_SendError,
                    ParticipantName = Properties.Resources.LocalParticpantDisplayName,
                    DateTimestamp = GetFormattedDate(e.Message.Time),
                    IsOriginator = true,
                    CanShowNameAndDate = true
                });
            }
        }

        private void InstantMessageContactUpdatedHandler(object sender, InstantMessagContactUpdateArgs e)
        {
            UpdateTitle(e.Contact);
            CheckCallCapability();
            // Flags a presence change against the baseline, e.g. baseline online and update away
            // gives true, so the next message opens a new entry.
            hasRemoteUserPresenceUpdated = remoteUserLastPresenceState != e.Contact.ContactIMPresence;
        }

        private void InstantMessageParticipantsUpdatedEventHandler(object sender, InstantMessagParticipantsUpdateArgs e)
        {
            // The title is taken from the first participant; with no participants the title is
            // left unchanged.
            if (InstantMessageSession.Participants.Any())
            {
                UpdateTitle(InstantMessageSession.Participants.First());
            }
        }

        private void InstantMessageSessionRemoteStateChangedEventHandler(object sender, InstantMessageSessionStateChangedEventArgs e)
        {
            UpdateTitle(InstantMessageSession.Contact);
        }
        #endregion

        private void SessionStateChangedEventHandler(object sender, SessionStatusEventArgs e)
        {
            CheckCallCapability();
        }

        public void PasteClipboardText(int userEntryCaretIndex)
        {
            if (Clipboard.ContainsText())
            {
                string clipboardText = Clipboard.GetText();
                // With selection "world" in "hello world" and clipboard "there", Replace works
                // from IndexOf("world") = 6 for 5 characters, giving "hello there". With no
                // selection, caret 5 and clipboard "!!", the result is "hello!! world". Either way
                // imText is edited in place.
                string pasteString = !string.IsNullOrWhiteSpace(selectedText) 
                                    ? imText.Replace(selectedText, clipboardText, imText.ToString().IndexOf(selectedText), selectedText.Length).ToString() 
                                    : imText.Insert(userEntryCaretIndex, clipboardText).ToString();
                // Truncates to 500 characters. The SentIM setter then rebuilds imText from the
                // truncated text.
                SentIM = pasteString.Substring(0, pasteString.Length < MaximumCopyCharactersAllowed ? pasteString.Length : MaximumCopyCharactersAllowed);
                // Caret goes to the old caret index plus the pasted length, e.g. 5 + 2 = 7, capped
                // at 500.
                var caretPosition = userEntryCaretIndex + clipboardText.Length;
                OnCaretPositionSetting(new DataEventArgs<int>(caretPosition < MaximumCopyCharactersAllowed ? caretPosition : MaximumCopyCharactersAllowed));
            }
        }

        protected void OnCaretPositionSetting(DataEventArgs<int> e)
        {
            // Checks for subscribers first, so raising this with no view attached does nothing.
            if (CaretPositionSetting != null)
            {
                CaretPositionSetting(this, e);
            }
        }

        /// <summary>
        /// Format inputText with a new line at character index after end of text
        /// </summary>
        /// <param name="inputText">text to format</param>
        /// <returns>inputText with new line at end</returns>
        private string InsertLinefeed(string inputText)
        {
            // Appends Environment.NewLine at the end; used to separate appended lines within an
            // entry.
            return InsertLinefeed(inputText, inputText.Length);
        }

        /// <summary>
        /// Format inputText with a new line at character index caretIndex
        /// </summary>
        /// <param name="inputText">text to format</param>
        /// <param name="caretIndex">Index at which to add new line</param>
        /// <returns>inputText with new line after character index caretIndex</returns>
        private string InsertLinefeed(string inputText, int caretIndex)
        {
            return inputText.Insert(caretIndex, Environment.NewLine);
        }

        /// <summary>
        /// Updates the title depending upon whether the current session is group or single.
        /// Sets Title to the contact's full name if single.
        /// If group, sets Title to "Group Chat ({participant count} {people/person})"; sets some input box text and disables input box if no other participants.
        /// </summary>
        /// <param name="contact">contact whose name is used as title for a single session</param>
        private void UpdateTitle(IContact contact)
        {
            // In a group session the contact argument is ignored. The count decides the word:
            // "people" for 0 or more than 1, "person" for exactly 1, e.g. 3 gives "{GroupChat
            // label} (3 {People label})".
            if (InstantMessageSession.IsMultiUser)
            {
                string peopleOrPerson =
                    InstantMessageSession.Participants.Count == 0 || InstantMessageSession.Participants.Count > 1
                        ? Properties.Resources.Label_People
                        : Properties.Resources.Label_Person;
                string groupChatWithNames = string.Format(CultureInfo.CurrentUICulture,"{0} ({1} {2})",
                                                          Properties.Resources.Label_GroupChat,
                                                          InstantMessageSession.Participants.Count,
                                                          peopleOrPerson);
                Title = groupChatWithNames;
                // An empty group replaces the entry text with the everyone-left label and disables
                // typing.
                if (InstantMessageSession.Participants.Count == 0)
                {
                    SentIM = Properties.Resources.Label_EveryoneHasLeftTheChat;
                    IsUserEntryEnabled = false;
                }
            }
            else
            {
                Title = contact.FullName;
            }
        }

        /// <summary>
        /// Check if time stamp should be displayed next to the message
        /// </summary>
        /// <param name="lastInstantMessage">The last instant message displayed</param>
        /// <param name="fromAddress">Address (Number or SIP/IM) of the person to whom message will appear from</param>
        private void SetConditionsToStartNewMessageBlock(InstantMessageDetails lastInstantMessage, string fromAddress)
        {
            // Sets the shared flags that CanStartNewMessageBlock reads, so it must run before that
            // property is checked. A null last entry means an empty list, which counts as a first
            // message and not as a sender switch.
            isFirstMessage = lastInstantMessage == null;
            hasParticipantSwitched = lastInstantMessage != null && lastInstantMessage.ParticipantAddress != fromAddress;
        }

        /// <summary>
        /// Appends the added text on a new line to the message field of the last added message and re-adds it to the list
        /// </summary>
        /// <param name="lastInstantMessage">message instance to update</param>
        /// <param name="addedText">message text to append to the message instance</param>
        private void UpdateMessageTextForLastAddedMessage(InstantMessageDetails lastInstantMessage, string addedText)
        {
            // Nothing is appended when the list is empty. The caller must have cleared blockText
            // first, since this appends to it.
            if (lastInstantMessage != null)
            {
                // Builds old text plus newline plus new text, e.g. "Hi" and "there" give "Hi" +
                // Environment.NewLine + "there".
                blockText.Append(InsertLinefeed(lastInstantMessage.Message));
                // The entry is removed and re-added so the collection raises remove and add
                // notifications for the view. Because it was the last item, it stays at the end.
                InstantMessageDetails.Remove(lastInstantMessage);
                lastInstantMessage.Message = blockText.Append(addedText).ToString();
                InstantMessageDetails.Add(lastInstantMessage);
            }
        }

        public void CheckCallCapability()
        {
            // A call is offered only when the contact has a phone address, the call service has a
            // line free for another outgoing session, and the chat is not multi-user.
            CanCall = imSession.Contact.HasPhoneAddress && sessionService.LineAvailableForNextOutgoingSession() 
                      && !imSession.IsMultiUser;
        }

        /// <summary>
        /// Provides a user readable time stamp string based on <paramref name="dateTime"/>.
        /// </summary>
        /// <param name="dateTime"> time instance </param>
        /// <returns> formatted time string represented by <paramref name="dateTime"/></returns>
        private string GetFormattedDate(DateTime dateTime)
        {
            string dateTimestamp = string.Empty;
            // The day part is the Today or Yesterday label, or otherwise the date in the shared
            // format string. The short time in the current culture follows after a space, e.g.
            // "{Today label} 3:05 PM" in an en-US culture.
            if (dateTime.Date == DateTime.Today)
            {
                dateTimestamp += Properties.Resources.Label_Today;
            }
            else if (dateTime.Date == DateTime.Today.AddDays(-1))
            {
                dateTimestamp += Properties.Resources.Label_Yesterday;
            }
            else
            {
                dateTimestamp += dateTime.ToString(Flare.Framework.Properties.Resources.FormatStrings_DateTimeFormat, CultureInfo.CurrentCulture);
            }
            dateTimestamp += string.Format(CultureInfo.CurrentCulture, " {0}", dateTime.ToShortTimeString());
            return dateTimestamp;
        }
        #endregion

        #region Private Fields
        /// <summary>
        /// Per-message flags, rewritten by SetConditionsToStartNewMessageBlock before each block
        /// decision.
        /// </summary>
        private bool isFirstMessage;
        private bool hasParticipantSwitched;
        /// <summary>
        /// Set by contact updates when presence differs from the baseline; cleared only when a sent
        /// message starts a new entry.
        /// </summary>
        private bool hasRemoteUserPresenceUpdated;
        private string selectedText;
        private IInstantMessageSession imSession;
        private ISessionService sessionService;
        private const int MaximumCopyCharactersAllowed = 500;
        private const int MaximumCharactersUserCanType = 500;       
        private StringBuilder formattedText = new StringBuilder();  
        /// <summary>
        /// Mirror of the entry text kept by the SentIM setter, edited in place during paste.
        /// </summary>
        private StringBuilder imText = new StringBuilder();
        /// <summary>
        /// Scratch buffer for joining an entry's existing text with an appended line.
        /// </summary>
        private StringBuilder blockText = new StringBuilder();
        /// <summary>
        /// Measures time since the current entry started. Before its first start Elapsed is zero,
        /// so elapsed time alone cannot open a new entry.
        /// </summary>
        private Stopwatch ticker = new Stopwatch();
        private TimeSpan timeLagBetweenMessagesBeforeShowingTimeStamp = new TimeSpan(0, 10, 0); //10 mins
        private ChannelPresenceState remoteUserLastPresenceState;
        #endregion Private Fields

        #region Private properties

        /// <summary>
        /// Determines if a new message block can be created in the user entry area
        /// </summary>
        /// <value><c>True</c> if all prerequisite conditions are satisfied, otherwise <c>False</c></value>
        private bool CanStartNewMessageBlock
        {
            get
            {
                // A new entry starts if any condition holds. For example, with the same sender and
                // no presence flag, a message 4 minutes after the entry began is appended, while
                // one after 11 minutes starts a new entry.
                return isFirstMessage || hasParticipantSwitched || ticker.Elapsed >= timeLagBetweenMessagesBeforeShowingTimeStamp || hasRemoteUserPresenceUpdated;
            }
        }
        #endregion
    }
}
