/*
 * Keeps the display state of one instant message session shown as a blade item. This covers the
 * contact or group-chat label, the last message with its time, and the phone, video, mail and chat
 * endpoints with their tooltips and context menus. The constructor stores the injected commands,
 * subscribes to the session's message, contact, participant and remote-state events, and loads the
 * contact once. Every contact-related event goes through UpdateContact, which rebuilds all
 * endpoint lists and menus through LoadContactDetails and re-raises command availability. Sent and
 * received messages refresh LastMessage and signal the view to move this item to the top.
 */
using System;
using System.Linq;
using System.Globalization;
using DalteRix.Client.Library;
using DalteRix.Client.Library.Controls.Enumerations;
using PM = DalteRix.Client.Library.Base;
using LE = DalteRix.Client.Library.Enumerations;
using CommonViews.Localization;
using CM = Flare.Framework.Models;
using CMB = CustomControls.MenuItemModelBase;
using CMM = CustomControls.MenuItemModel;
using CMS =  CustomControls.MenuItemSeparator;
using IC = Flare.InstantMessage.Interfaces;
using IA = Flare.AggregatedContactsService.Interfaces;
using EA = Flare.InstantMessage.CustomEventArgs;
using C = Flare.AggregatedContactsService.Contact;
using CI = Flare.AggregatedContactsService.Constants;
using E = Flare.AggregatedContactsService.Enums;
using ICPU = Flare.AggregatedContactsService.Enums.ChannelPresenceState;
using Microsoft.Practices.Prism.Commands;
using IP = InstantMessageView.Properties.Resources;
using FP = Flare.Framework.Properties.Resources;
using CCS = Flare.ConfigurationService.Constants;
using System.Collections.ObjectModel;

namespace InstantMessageView.ViewModels
{
    public class InstantMessageFanItemViewModel : DalteRix.Client.Library.Base.ViewModel, DalteRix.Client.Modules.Contacts.Models.IFanBladeModel
    {
        #region Variables
        private readonly IC.IInstantMessageService instantMessageService;
        /// <summary>
        /// Backing field for the session. The event subscriptions are made on the instance passed
        /// to the constructor, so assigning a new session through the property does not move them.
        /// </summary>
        private IC.IInstantMessageSession instantMessageSession;
        private string lastMessage = string.Empty;
        /// <summary>
        /// Stays null until the first message is sent or received; while null,
        /// LastMessageDateTimeDisplay is an empty string.
        /// </summary>
        private DateTime? lastMessageDateTime;
        /// <summary>
        /// All four flags start true, so the related menus count as showable until a contact load
        /// sets them from the loaded endpoint counts.
        /// </summary>
        bool canShowContactNumbersContextMenu = true;
        bool canShowVideoNumbersContextMenu = true;
        bool canShowMailContextMenu = true;
        bool canShowInstantMessageContextMenu = true;
        /// <summary>
        /// Becomes true the first time UpdateContact sees a multi-user session and is never reset,
        /// so the synthetic group contact is created once and then reused on later updates.
        /// </summary>
        private bool isMultiUserChat;
        #endregion

        #region Construtor
        /// <summary>
        /// The command arguments are stored before UpdateContact runs at the end, because
        /// UpdateContact and the Load methods call RaiseCanExecuteChanged on them and bind them
        /// into menu items. A null command would throw there.
        /// </summary>
        public InstantMessageFanItemViewModel(IC.IInstantMessageService imService, bool isVideoEnabled, IC.IInstantMessageSession instantMessageSession,
            DelegateCommand<string> videoCallContactCommand,
            DelegateCommand<string> emailContactCommand,
            DelegateCommand<string> callContactCommand,
            DelegateCommand<object> instantMessageContactCommand,
            DelegateCommand<string> contextMenuCallContactCommand,
            DelegateCommand<string> contextMenuVideoCallContactCommand,
            DelegateCommand<string> contextMenuEmailContactCommand,
            DelegateCommand<object> contextMenuInstantMessageContactCommand,
            DelegateCommand<string> openInstantMessageCommand,
            DelegateCommand<string> closeInstantMessageCommand)
        {
            instantMessageService = imService;
            // Assigned to the field directly, so no change notification is raised during
            // construction; the value is read by LoadVideoNumbers during the initial load below.
            this.isVideoEnabled = isVideoEnabled;

            this.instantMessageSession = instantMessageSession;

            this.videoCallContactCommand = videoCallContactCommand;
            this.emailContactCommand = emailContactCommand;
            this.callContactCommand = callContactCommand;
            this.instantMessageContactCommand = instantMessageContactCommand;
            this.ContextMenuCallContactCommand = contextMenuCallContactCommand;
            this.ContextMenuVideoCallContactCommand = contextMenuVideoCallContactCommand;
            this.ContextMenuEmailContactCommand = contextMenuEmailContactCommand;
            this.ContextMenuInstantMessageContactCommand = contextMenuInstantMessageContactCommand;
            this.OpenInstantMessageCommand = openInstantMessageCommand;
            this.CloseInstantMessageCommand = closeInstantMessageCommand;

            // The handlers are attached to the session for the lifetime of this object; all of
            // them except the message handlers lead back to UpdateContact.
            this.InstantMessageSession.InstantMessageReceived += this.InstantMessageReceivedEventHandler;
            this.InstantMessageSession.InstantMessageSent += this.InstantMessageSentEventHandler;
            this.InstantMessageSession.ContactUpdated += this.InstantMessageContactUpdatedHandler;
            this.InstantMessageSession.ParticipantsUpdated += this.InstantMessageParticipantsUpdatedEventHandler;
            this.InstantMessageSession.SessionRemoteStateChanged += this.InstantMessageSessionRemoteStateChangedEventHandler;

            // Initial load of contact details. It must run after the session and command fields
            // are set, since it reads InstantMessageSession and uses the commands.
            this.UpdateContact(instantMessageSession.Contact);

        }
        #endregion

        #region Properties

        public IC.IInstantMessageSession InstantMessageSession
        {
            get { return instantMessageSession; }

            set
            {
                this.instantMessageSession = value;
                this.OnPropertyChanged("InstantMessageSession");
            }
        }
        /// <summary>
        /// Read through to the current session on every access, so it is not cached.
        /// </summary>
        public string SessionId {  get { return instantMessageSession.SessionId; } }

        /// <summary>
        /// Built by GetContactPhoneMenuItems; set to null when the contact has no phone address, so
        /// bindings must allow a null collection.
        /// </summary>
        private ObservableCollection<CMB> phoneMenuItems;
        public ObservableCollection<CMB> PhoneMenuItems
        {
            get { return this.phoneMenuItems; }
            set
            {
                this.phoneMenuItems = value;
                this.OnPropertyChanged("PhoneMenuItems");
            }
        }

        private ObservableCollection<CMB> videoMenuItems;
        public ObservableCollection<CMB> VideoMenuItems
        {
            get { return this.videoMenuItems; }
            set
            {
                this.videoMenuItems = value;
                this.OnPropertyChanged("VideoMenuItems");
            }
        }

        private ObservableCollection<CMB> emailMenuItems;
        public ObservableCollection<CMB> EmailMenuItems
        {
            get { return this.emailMenuItems; }
            set
            {
                this.emailMenuItems = value;
                this.OnPropertyChanged("EmailMenuItems");
            }
        }

        private ObservableCollection<CMB> instantMessageMenuItems;
        public ObservableCollection<CMB> InstantMessageMenuItems
        {
            get { return this.instantMessageMenuItems; }
            set
            {
                this.instantMessageMenuItems = value;
                this.OnPropertyChanged("InstantMessageMenuItems");
            }
        }
        /// <summary>
        /// Like the other CanShow flags, this raises PropertyChanged only when the value actually
        /// changes.
        /// </summary>
        public bool CanShowContactNumbersContextMenu
        {
            get { return this.canShowContactNumbersContextMenu; }
            set
            {
                if (this.canShowContactNumbersContextMenu != value)
                {
                    this.canShowContactNumbersContextMenu = value;
                    this.OnPropertyChanged("CanShowContactNumbersContextMenu");
                }
            }
        }

        public bool CanShowVideoNumbersContextMenu
        {
            get { return this.canShowVideoNumbersContextMenu; }
            set
            {
                if (this.canShowVideoNumbersContextMenu != value)
                {
                    this.canShowVideoNumbersContextMenu = value;
                    this.OnPropertyChanged("CanShowVideoNumbersContextMenu");
                }
            }
        }

        public bool CanShowMailContextMenu
        {
            get { return this.canShowMailContextMenu; }
            set
            {
                if (this.canShowMailContextMenu != value)
                {
                    this.canShowMailContextMenu = value;
                    this.OnPropertyChanged("CanShowMailContextMenu");
                }
            }
        }

        public bool CanShowInstantMessageContextMenu
        {
            get { return this.canShowInstantMessageContextMenu; }
            set
            {
                if (this.canShowInstantMessageContextMenu != value)
                {
                    this.canShowInstantMessageContextMenu = value;
                    this.OnPropertyChanged("CanShowInstantMessageContextMenu");
                }
            }
        }

        private bool isVideoEnabled;
        public bool IsVideoEnabled
        {
            get { return this.isVideoEnabled; }
            set
            {
                this.isVideoEnabled = value;
                this.OnPropertyChanged("IsVideoEnabled");
            }
        }
        private ObservableCollection<CM.AlternateContactEndpoints> phoneNumbers;
        public ObservableCollection<CM.AlternateContactEndpoints> PhoneNumbers
        {
            // Created lazily so a binding reads an empty collection instead of null. The Load
            // methods replace the collection rather than clearing it, which raises PhoneNumbers
            // changed.
            get { return this.phoneNumbers ?? (this.phoneNumbers = new ObservableCollection<CM.AlternateContactEndpoints>()); }
            set
            {
                this.phoneNumbers = value;
                this.OnPropertyChanged("PhoneNumbers");
            }
        }

        private ObservableCollection<CM.AlternateContactEndpoints> videoNumbers;
        public ObservableCollection<CM.AlternateContactEndpoints> VideoNumbers
        {
            get { return this.videoNumbers ?? (this.videoNumbers = new ObservableCollection<CM.AlternateContactEndpoints>()); }
            set
            {
                this.videoNumbers = value;
                this.OnPropertyChanged("VideoNumbers");
            }
        }

        private ObservableCollection<CM.AlternateContactEndpoints> mailAddresses;
        public ObservableCollection<CM.AlternateContactEndpoints> MailAddresses
        {
            get { return this.mailAddresses ?? (this.mailAddresses = new ObservableCollection<CM.AlternateContactEndpoints>()); }
            set
            {
                this.mailAddresses = value;
                this.OnPropertyChanged("MailAddresses");
            }
        }

        private ObservableCollection<CM.AlternateContactEndpoints> instantMessageAddresses;
        public ObservableCollection<CM.AlternateContactEndpoints> InstantMessageAddresses
        {
            get { return this.instantMessageAddresses ?? (this.instantMessageAddresses = new ObservableCollection<CM.AlternateContactEndpoints>()); }
            set
            {
                this.instantMessageAddresses = value;
                this.OnPropertyChanged("InstantMessageAddresses");
            }
        }

        private string videoCallToolTipText;
        public string VideoCallToolTipText
        {
            get { return this.videoCallToolTipText; }
            set
            {
                this.videoCallToolTipText = value;
                this.OnPropertyChanged("VideoCallToolTipText");
            }
        }

        private string phoneCallToolTipText;
        public string PhoneCallToolTipText
        {
            get { return this.phoneCallToolTipText; }
            set
            {
                this.phoneCallToolTipText = value;
                this.OnPropertyChanged("PhoneCallToolTipText");
            }
        }

        private string emailToolTipText;
        public string EmailToolTipText
        {
            get { return this.emailToolTipText; }
            set
            {
                this.emailToolTipText = value;
                this.OnPropertyChanged("EmailToolTipText");
            }
        }

        private string instantMessageToolTipText;
        public string InstantMessageToolTipText
        {
            get { return this.instantMessageToolTipText; }
            set
            {
                this.instantMessageToolTipText = value;
                this.OnPropertyChanged("InstantMessageToolTipText");
            }
        }

        private string title;
        public override string Title
        {
            get { return this.title; }
            set
            {
                this.title = value;
                this.OnPropertyChanged("Title");
            }
        }
        
        /// <summary>
        /// Also raises LastMessageDateTimeDisplay because that text depends on lastMessageDateTime.
        /// UpdateLastMessage sets that field just before assigning LastMessage, so the second
        /// notification reads the new time.
        /// </summary>
        public string LastMessage
        {
            get { return this.lastMessage; }
            set
            {
                this.lastMessage = value;
                this.OnPropertyChanged("LastMessage");
                this.OnPropertyChanged("LastMessageDateTimeDisplay");
            }
        }

        /// <summary>
        /// Built from lastMessageDateTime compared with the local date. A message time on today's
        /// date gives the today label plus a space and the short time. Yesterday's date gives the
        /// yesterday label plus the time. Any other date is formatted with the framework date-time
        /// format string and then followed by the time.
        /// </summary>
        public string LastMessageDateTimeDisplay
        { 
            get
            {
                string result = string.Empty;

                if (this.lastMessageDateTime != null)
                {
                    if (this.lastMessageDateTime.Value.Date == DateTime.Today)
                        result += IP.Label_Today;
                    else if (this.lastMessageDateTime.Value.Date == DateTime.Today.AddDays(-1))
                        result += IP.Label_Yesterday;
                    else
                        result += this.lastMessageDateTime.Value.ToString(FP.FormatStrings_DateTimeFormat, CultureInfo.CurrentCulture);

                    // The short time is always appended with a leading space, whichever of the
                    // three date forms was chosen above.
                    result += string.Format(CultureInfo.CurrentCulture, " {0}", this.lastMessageDateTime.Value.ToShortTimeString());

                    return result;
                }
                
                return string.Empty;
            }
        }
        
        private IA.IContact contact;
        public IA.IContact Contact
        {
            get { return this.contact; }
            set
            {
                this.contact = value;
                this.OnPropertyChanged("Contact");
                // FullName is announced too, because the view reads it from the contact and it
                // changes whenever the contact instance is replaced.
                this.OnPropertyChanged("FullName");
            }
        }

        /// <summary>
        /// Reads the configured display name order each time it is requested.
        /// </summary>
        public string ContactDisplayNameOrder
        { 
            get  { return CCS.ContactParams.DisplayNameOrder; }
        }

        /// <summary>
        /// Items start collapsed until the view or owner changes the state.
        /// </summary>
        private BladeState bladeState = BladeState.Collapsed;
        public BladeState BladeState
        {
            get { return this.bladeState; }
            set
            {
                this.bladeState = value;
                this.OnPropertyChanged("BladeState");
            }
        }

        /// <summary>
        /// Write-only signal: the assigned value is ignored. Setting it only raises PropertyChanged
        /// so the view can reorder this item.
        /// </summary>
        public bool MoveThisItemToTopOfFan
        {
            set { this.OnPropertyChanged("MoveThisItemToTopOfFan"); }
        }

        #region Commands

        private DelegateCommand<string> videoCallContactCommand;
        public DelegateCommand<string> VideoCallContactCommand
        {
            get { return this.videoCallContactCommand; }
            set
            {
                this.videoCallContactCommand = value;
                this.OnPropertyChanged("VideoCallContactCommand");
            }
        }

        private DelegateCommand<string> emailContactCommand;
        public DelegateCommand<string> EmailContactCommand
        {
            get { return this.emailContactCommand; }
            set
            {
                this.emailContactCommand = value;
                this.OnPropertyChanged("EmailContactCommand");
            }
        }

        private DelegateCommand<string> callContactCommand;
        public DelegateCommand<string> CallContactCommand
        {
            get { return this.callContactCommand; }
            set
            {
                this.callContactCommand = value;
                this.OnPropertyChanged("CallContactCommand");
            }
        }

        private DelegateCommand<object> instantMessageContactCommand;
        public DelegateCommand<object> InstantMessageContactCommand
        {
            get { return this.instantMessageContactCommand; }
            set
            {
                this.instantMessageContactCommand = value;
                this.OnPropertyChanged("InstantMessageContactCommand");
            }
        }

        private DelegateCommand<string> contextMenuCallContactCommand;
        public DelegateCommand<string> ContextMenuCallContactCommand
        {
            get { return this.contextMenuCallContactCommand; }
            set
            {
                this.contextMenuCallContactCommand = value;
                this.OnPropertyChanged("ContextMenuCallContactCommand");
            }
        }

        private DelegateCommand<string> contextMenuVideoCallContactCommand;
        public DelegateCommand<string> ContextMenuVideoCallContactCommand
        {
            get { return this.contextMenuVideoCallContactCommand; }
            set
            {
                this.contextMenuVideoCallContactCommand = value;
                this.OnPropertyChanged("ContextMenuVideoCallContactCommand");
            }
        }

        private DelegateCommand<string> contextMenuEmailContactCommand;
        public DelegateCommand<string> ContextMenuEmailContactCommand
        {
            get { return this.contextMenuEmailContactCommand; }
            set
            {
                this.contextMenuEmailContactCommand = value;
                this.OnPropertyChanged("ContextMenuEmailContactCommand");
            }
        }

        private DelegateCommand<object> contextMenuInstantMessageContactCommand;
        public DelegateCommand<object> ContextMenuInstantMessageContactCommand
        {
            get { return this.contextMenuInstantMessageContactCommand; }
            set
            {
                this.contextMenuInstantMessageContactCommand = value;
                this.OnPropertyChanged("ContextMenuInstantMessageContactCommand");
            }
        }

        private DelegateCommand<string> openInstantMessageCommand;
        public DelegateCommand<string> OpenInstantMessageCommand
        {
            get { return this.openInstantMessageCommand; }
            set
            {
                this.openInstantMessageCommand = value;
                this.OnPropertyChanged("OpenInstantMessageCommand");
            }
        }

        

        private DelegateCommand<string> closeInstantMessageCommand;
        public DelegateCommand<string> CloseInstantMessageCommand
        {
            get { return this.closeInstantMessageCommand; }
            set
            {
                this.closeInstantMessageCommand = value;
                this.OnPropertyChanged("CloseInstantMessageCommand");
            }
        }

        #endregion

        #endregion

        #region Private Methods

        /// <summary>
        /// Incoming messages update the last-message text and time, then ask the view to bring this
        /// item to the top.
        /// </summary>
        private void InstantMessageReceivedEventHandler(object sender, EA.InstantMessageEventArgs e)
        {
            // Update last message

            UpdateLastMessage(e);
            this.MoveThisItemToTopOfFan = true;
        }

        /// <summary>
        /// Same handling as for received messages, so the item moves up whichever side sent the
        /// message.
        /// </summary>
        private void InstantMessageSentEventHandler(object sender, EA.InstantMessageEventArgs e)
        {
            // Update last message

            UpdateLastMessage(e);
            this.MoveThisItemToTopOfFan = true;
        }

        /// <summary>
        /// Uses the contact carried by the event args; the participant and state handlers below
        /// re-read the session's own contact instead.
        /// </summary>
        private void InstantMessageContactUpdatedHandler(object sender, EA.InstantMessagContactUpdateArgs e)
        {
            this.UpdateContact(e.Contact);
        }

        private void InstantMessageParticipantsUpdatedEventHandler(object sender, EA.InstantMessagParticipantsUpdateArgs e)
        {
            this.UpdateContact(this.InstantMessageSession.Contact);
        }

        private void InstantMessageSessionRemoteStateChangedEventHandler(object sender, EA.InstantMessageSessionStateChangedEventArgs e)
        {
            this.UpdateContact(this.InstantMessageSession.Contact);
        }

        /// <summary>
        /// The time is stored before LastMessage is assigned so that the display notification
        /// raised by the setter already sees the new time. Content is wrapped in double quotes for
        /// display.
        /// </summary>
        private void UpdateLastMessage(EA.InstantMessageEventArgs e)
        {
            this.lastMessageDateTime = e.Message.Time;
            LastMessage = string.Format("\"{0}\"", e.Message.Content);
        }

        /// <summary>
        /// Null contacts are ignored, leaving the current details in place. For a multi-user
        /// session the argument's own details are not used; it only has to be non-null to trigger a
        /// rebuild of the group label and endpoint lists.
        /// </summary>
        private void UpdateContact(IA.IContact contact)
        {
            if (contact != null)
            {
                if (this.InstantMessageSession.IsMultiUser)
                {
                    if (!this.isMultiUserChat)
                    {
                        // First switch into multi-user mode replaces the contact with a fresh
                        // contact instance; the Contact setter raises Contact and FullName
                        // changed.
                        this.Contact = new C();
                        this.isMultiUserChat = true;
                    }

                    // Picks the plural label for zero or several participants and the singular
                    // only for exactly one. With 3 participants the last name becomes "(3 " plus
                    // the plural label plus ")".
                    var label = (this.InstantMessageSession.Participants.Count == 0 || this.InstantMessageSession.Participants.Count > 1) ? IP.Label_People : IP.Label_Person;

                    // These assignments change properties on the existing group contact object,
                    // not the Contact property itself, so they raise no Contact or FullName
                    // notification from this class.
                    this.Contact.ContactFirstName = IP.Label_GroupChat;
                    this.Contact.ContactLastName = string.Format(CultureInfo.CurrentUICulture, "({0} {1})", this.InstantMessageSession.Participants.Count, label);
                    // A pack URI pointing at an image resource inside the InstantMessageView
                    // assembly, used as the group avatar.
                    this.Contact.ImageUri = new Uri("pack://application:,,,/InstantMessageView;component/Styles/Images/avatar_conference.png");
                    this.Contact.Presence = LE.UserPresenceState.Unknown;
                }
                else
                {
                    // For one-to-one sessions the contact supplied by the caller or event replaces
                    // the current one.
                    this.Contact = contact;
                }

                // Rebuilds every endpoint list, tooltip and menu from the now-current Contact.
                this.LoadContactDetails();

                // Raised after the lists are rebuilt so command CanExecute checks see the new
                // endpoints.
                this.VideoCallContactCommand.RaiseCanExecuteChanged();
                this.CallContactCommand.RaiseCanExecuteChanged();
                this.EmailContactCommand.RaiseCanExecuteChanged();
                this.InstantMessageContactCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// The four loads are independent of each other. LoadInstantMessageAddresses must build its
        /// menu before it updates federated presence, which it does internally.
        /// </summary>
        private void LoadContactDetails()
        {
            this.LoadPhoneNumbers();
            this.LoadVideoNumbers();
            this.LoadMailAddresses();
            this.LoadInstantMessageAddresses();
        }

        /// <summary>
        /// Rebuilds the phone list from the contact's phone addresses, keeping their order. The
        /// first entry becomes the default and supplies the tooltip as "type: number".
        /// </summary>
        private void LoadPhoneNumbers()
        {
            this.PhoneNumbers = new ObservableCollection<CM.AlternateContactEndpoints>();

            foreach (var phones in Contact.PhoneAddresses)
            {
                this.PhoneNumbers.Add(new CM.AlternateContactEndpoints
                {
                    Type = phones.AddressSubtype.GetLocalizedStringValueFromEnum(),
                    Number = phones.Address
                });
            }
            
            // With no phone numbers the default flag and tooltip are not touched, so the tooltip
            // keeps whatever value it had before.
            if (this.PhoneNumbers.Count > 0)
            {
                this.PhoneNumbers.First().IsDefault = true;
                this.PhoneCallToolTipText = string.Format(CultureInfo.CurrentUICulture, "{0}: {1}", this.PhoneNumbers.First().Type, this.PhoneNumbers.First().Number);
            }

            // The menu is built straight from the contact rather than from PhoneNumbers, so both
            // follow the same address order.
            this.PhoneMenuItems = GetContactPhoneMenuItems(this.Contact);
        }

        /// <summary>
        /// Fills the video list from the contact's phone addresses, the same source as
        /// LoadPhoneNumbers, and sets the first entry as default and as the tooltip text.
        /// </summary>
        private void LoadVideoNumbers()
        {
            this.VideoNumbers = new ObservableCollection<CM.AlternateContactEndpoints>();

            foreach (var phones in Contact.PhoneAddresses)
            {
                this.VideoNumbers.Add(new CM.AlternateContactEndpoints
                {
                    Type = phones.AddressSubtype.GetLocalizedStringValueFromEnum(),
                    Number = phones.Address
                });
            }

            if (this.VideoNumbers.Count > 0)
            {
                this.VideoNumbers.First().IsDefault = true;
                this.VideoCallToolTipText = string.Format(CultureInfo.CurrentUICulture, "{0}: {1}", this.VideoNumbers.First().Type, this.VideoNumbers.First().Number);
            }

            // The video menu is offered only when there is at least one number and IsVideoEnabled
            // is true at the time of this load.
            this.CanShowVideoNumbersContextMenu = (this.VideoNumbers.Count > 0) && IsVideoEnabled;

            this.VideoMenuItems = GetContactVideoMenuItems(this.Contact);
        }

        /// <summary>
        /// Mail entries carry an empty Type; the tooltip instead uses the email label with the
        /// first address.
        /// </summary>
        private void LoadMailAddresses()
        {
            this.MailAddresses = new ObservableCollection<CM.AlternateContactEndpoints>();

            foreach (var emailAddress in Contact.EmailAddresses)
            {
                this.MailAddresses.Add(new CM.AlternateContactEndpoints
                {
                    Type = string.Empty,
                    Number = emailAddress.Address
                });
            }

            if (this.MailAddresses.Count > 0)
            {
                this.MailAddresses.First().IsDefault = true;
                this.EmailToolTipText = string.Format(CultureInfo.CurrentUICulture, "{0}: {1}", IP.Label_Email, this.MailAddresses.FirstOrDefault().Number);
            }

            // Availability is decided purely by whether any address was loaded; the email command
            // is re-evaluated right after.
            this.CanShowMailContextMenu = this.MailAddresses.Count > 0;
            this.EmailContactCommand.RaiseCanExecuteChanged();

            this.EmailMenuItems = GetContactEmailMenuItems(this.Contact);
        }

        /// <summary>
        /// Chat entries carry an empty Type; the tooltip uses the abbreviated instant message label
        /// with the first chat address.
        /// </summary>
        private void LoadInstantMessageAddresses()
        {
            this.InstantMessageAddresses = new ObservableCollection<CM.AlternateContactEndpoints>();

            foreach (var imAddress in Contact.ChatAddresses)
            {
                this.InstantMessageAddresses.Add(new CM.AlternateContactEndpoints
                {
                    Type = string.Empty,
                    Number = imAddress.Address
                });
            }

            if (this.InstantMessageAddresses.Count > 0)
            {
                this.InstantMessageAddresses.First().IsDefault = true;
                this.InstantMessageToolTipText = string.Format(CultureInfo.CurrentUICulture, "{0}: {1}", IP.Label_InstantMessage_Abbr, this.InstantMessageAddresses.FirstOrDefault().Number);
            }

            this.CanShowInstantMessageContextMenu = this.InstantMessageAddresses.Count > 0;
            this.InstantMessageContactCommand.RaiseCanExecuteChanged();

            // The menu must exist before UpdateFederatedPresence runs, since that method only
            // decorates items already in InstantMessageMenuItems.
            this.InstantMessageMenuItems = GetContactInstantMessageMenuItems(this.Contact);

            // Federated presence is applied only when the contact's capabilities report it can be
            // shown.
            if (this.Contact.ContactCapabilities.CanShowFederatedPresence)
                this.UpdateFederatedPresence(this.Contact);
        }

        /// <summary>
        /// Returns null when the contact has no phone address. Otherwise it returns one item per
        /// address, with the address as header and parameter and the localized subtype as gesture
        /// text, bound to the context-menu call command, and a separator between neighbouring
        /// items.
        /// </summary>
        private ObservableCollection<CMB> GetContactPhoneMenuItems(IA.IContact contact)
        {
            ObservableCollection<CMB> menu = null;

            if (contact.HasPhoneAddress)
            {
                menu = new ObservableCollection<CMB>((from address in contact.PhoneAddresses
                                                                  select new CMM()
                                                                  {
                                                                      Header = address.Address,
                                                                      InputGestureText = address.AddressSubtype.GetLocalizedStringValueFromEnum(),
                                                                      IconType = LE.FlareIconType.ContactNumber,
                                                                      MenuCommandParameter = address.Address,
                                                                      MenuCommand = this.ContextMenuCallContactCommand,
                                                                      IsCheckable = false
                                                                  }).ToList());

                // Each insert shifts later items right, so stepping by two places a separator
                // between every pair. For [A,B,C]: insert at 1 gives [A,S,B,C], insert at 3 gives
                // [A,S,B,S,C], and the loop stops at 5. A single item gets no separator.
                for (var x = 1; x < menu.Count; x += 2)
                    menu.Insert(x, new CMS());


                // The first entry is always a menu item, never a separator, so it is the one
                // marked as checked.
                var menuItem = menu.FirstOrDefault() as CMM;
                if (menuItem != null)
                {
                    menuItem.IsChecked = true;
                }
                
            }

            return menu;
        }

        /// <summary>
        /// Builds the video menu from the contact's phone addresses, bound to the context-menu
        /// video command with the video call icon. It returns null when there is no phone address.
        /// </summary>
        private ObservableCollection<CMB> GetContactVideoMenuItems(IA.IContact contact)
        {
            ObservableCollection<CMB> menu = null;

            if (contact.HasPhoneAddress)
            {
                menu = new ObservableCollection<CMB>((from address in contact.PhoneAddresses
                                                          select new CMM()
                                                          {
                                                              Header = address.Address,
                                                              InputGestureText = address.AddressSubtype.GetLocalizedStringValueFromEnum(),
                                                              IconType = LE.FlareIconType.VideoCall,
                                                              MenuCommandParameter = address.Address,
                                                              MenuCommand = this.ContextMenuVideoCallContactCommand,
                                                              IsCheckable = false
                                                          }).ToList());

                for (var x = 1; x < menu.Count; x += 2)
                    menu.Insert(x, new CMS());


                var menuItem = menu.FirstOrDefault() as CMM;
                if (menuItem != null)
                {
                    menuItem.IsChecked = true;
                }

            }

            return menu;
        }

        /// <summary>
        /// Unlike the other menus, the parameter is the whole address object rather than its
        /// string. UpdateFederatedPresence relies on this to match items. The checked item is the
        /// address equal to the session's remote user, not the first one.
        /// </summary>
        private ObservableCollection<CMB> GetContactInstantMessageMenuItems(IA.IContact contact)
        {
            ObservableCollection<CMB> menu = null;

            if (contact.HasChatAddress)
            {
                // Separators are inserted with the same step-by-two loop as the other menus.
                menu = new ObservableCollection<CMB>((from address in contact.ChatAddresses
                            select new CMM()
                            {
                                Header = address.Address,
                                InputGestureText = address.AddressSubtype.GetLocalizedStringValueFromEnum(),
                                IconType = LE.FlareIconType.Addtofavorites,
                                MenuCommandParameter = address,
                                MenuCommand = this.ContextMenuInstantMessageContactCommand,
                                IsCheckable = false,
                                IsChecked = (address.Address == this.InstantMessageSession.RemoteUser)
                            }).ToList());

                for (var x = 1; x < menu.Count; x += 2)
                    menu.Insert(x, new CMS());
            }

            return menu;
        }

        /// <summary>
        /// For each federated presence entry, every chat menu item whose address object matches the
        /// entry's key is made to show its icon and gets a fill color from the presence state.
        /// Separators and non-address parameters are skipped. It does nothing when there is no menu
        /// or it is empty.
        /// </summary>
        public void UpdateFederatedPresence(IA.IContact contact)
        {
            if (this.InstantMessageMenuItems != null && this.InstantMessageMenuItems.Count > 0)
            {
                foreach (var fedIM in contact.FederatedIMPresence)
                {
                    // locate the matching item in the InstantMessageMenuItems
                    foreach (var item in this.InstantMessageMenuItems)
                    {
                        if (item is CMM)
                        {
                            var im = item as CMM;
                            if (im.MenuCommandParameter is IA.IContactAddress)
                            {
                                var address = im.MenuCommandParameter as IA.IContactAddress;
                                // Matching is an exact string comparison of the item's address
                                // with the presence key; several items with the same address would
                                // all be updated.
                                if (address != null && address.Address == fedIM.Key)
                                {
                                    im.IconVisibility = System.Windows.Visibility.Visible;
                                    im.FillColor = UserPresenceToColor(fedIM.Value);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Maps a channel presence state to a fill color string in ARGB hex form for the chat menu
        /// icons.
        /// </summary>
        private string UserPresenceToColor(ICPU channelPresenceState)
        {
            string result = string.Empty;
            switch (channelPresenceState) 
            {
    
                case ICPU.Online:
                    result = "#FF89BB44";
                    break;
                case ICPU.Away:
                    result = "#FFFFE000";
                    break;
                case ICPU.Do_Not_Disturb:
                    result = "#FFD71F26";
                    break;
                case ICPU.Off_Line:
                    result = "#FFCECECE";
                    break;
                // Any state not listed above, including ones added later, falls back to this
                // value.
                default:
                    result = "#FF8A9299";
                    break;
            }
            return result;
        }

        /// <summary>
        /// Returns null when the contact has no email address. Each item uses the address as header
        /// and parameter and the generic email label as gesture text. The first item is checked and
        /// separators sit between the items.
        /// </summary>
        private ObservableCollection<CMB> GetContactEmailMenuItems(IA.IContact contact)
        {
            ObservableCollection<CMB> menu = null;

            if (contact.HasEmailAddress)
            {
                menu = new ObservableCollection<CMB>((from address in contact.EmailAddresses
                                select new CMM()
                                {
                                    Header = address.Address,
                                    InputGestureText = IP.Label_Email,
                                    IconType = LE.FlareIconType.Email,
                                    MenuCommandParameter = address.Address,
                                    MenuCommand = this.ContextMenuEmailContactCommand,
                                    IsCheckable = false
                                }).ToList());

                for (var x = 1; x < menu.Count; x += 2)
                    menu.Insert(x, new CMS());


                var menuItem = menu.FirstOrDefault() as CMM;
                if (menuItem != null)
                {
                    menuItem.IsChecked = true;
                }

            }

            return menu;
        }

        #endregion
    }
}
