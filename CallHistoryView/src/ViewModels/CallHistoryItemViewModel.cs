/*
 * Presents one call history entry to a WPF view. It formats the call's date and duration, picks a
 * direction or missed icon, and turns the first participant's phone, email and chat addresses into
 * endpoint lists and context-menu collections. The constructor stores the history item and the
 * eight Prism commands, then sets the tooltips and the icon, then loads the four address groups;
 * that order matters because the menu builders read the icon, the far-end address, the video flag
 * and the context-menu commands while they run. Each menu collection is built once and gets
 * separator items between its entries. Presence updates arrive later through
 * UpdateFederatedPresence, which colours matching chat menu items.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows;
using DalteRix.Client.Library.Base;
using DalteRix.Client.Library.Controls.Enumerations;
using DalteRix.Client.Library.Enumerations;
using DalteRix.Client.Modules.Contacts.Models;
using CommonViews.Localization;
using CustomControls;
using Flare.AggregatedContactsService;
using Flare.AggregatedContactsService.Enums;
using Flare.AggregatedContactsService.Interfaces;
using Flare.CallHistory.Interfaces;
using Flare.ConfigurationService.Constants;
using Flare.Framework.Models;
using Microsoft.Practices.Prism.Commands;

namespace CallHistoryView.ViewModels
{
    /// <summary>
    /// The ViewModel for a History Item
    /// </summary>
    public class CallHistoryItemViewModel : ViewModel, IFanBladeModel
    {
        #region Fields
        /// <summary>
        /// Context-menu commands are copied into each MenuItemModel when the menus are built, so
        /// replacing one later through its property does not change menus that already exist.
        /// </summary>
        private DelegateCommand<string> contextMenuCallContactCommand;
        private DelegateCommand<string> contextMenuVideoCallContactCommand;
        private DelegateCommand<string> contextMenuEmailContactCommand;
        private DelegateCommand<object> contextMenuInstantMessageContactCommand;
        /// <summary>
        /// Menu collections bound by the view. Each stays null when the contact has no address of
        /// that kind; otherwise address items alternate with separators.
        /// </summary>
        private ObservableCollection<MenuItemModelBase> phoneMenuItems;
        private ObservableCollection<MenuItemModelBase> videoMenuItems;
        private ObservableCollection<MenuItemModelBase> emailMenuItems;
        private ObservableCollection<MenuItemModelBase> instantMessageMenuItems;
        /// <summary>
        /// Endpoint lists filled from the first participant. In a non-empty list the first entry is
        /// flagged as the default.
        /// </summary>
        private ObservableCollection<AlternateContactEndpoints> phoneNumbers;
        private ObservableCollection<AlternateContactEndpoints> videoNumbers;
        private ObservableCollection<AlternateContactEndpoints> mailAddresses;
        private ObservableCollection<AlternateContactEndpoints> instantMessageAddresses;
        private bool isVideoEnabled;
        private string videoCallToolTipText;
        private string phoneCallToolTipText;
        private string emailToolTipText;
        private string instantMessageToolTipText;
        private string title;
        /// <summary>
        /// Source for every derived value here: date, duration, icon, tooltips and all address
        /// lists.
        /// </summary>
        private IHistoryItem historyItem;
        /// <summary>
        /// Public backing fields for IsCallCounterVisible and NumberOfCalls. Writing to them,
        /// directly or through those properties, raises no change notification.
        /// </summary>
        public bool isCallCounterVisible;
        public string numberOfCalls;
        private DelegateCommand<string> videoCallContactCommand;
        private DelegateCommand<string> emailContactCommand;
        private DelegateCommand<string> callContactCommand;
        private DelegateCommand<object> instantMessageContactCommand;
        private FlareIconType flareIconType;
        /// <summary>
        /// All four flags start true. The load methods recompute the video, mail and chat flags
        /// from the loaded counts, while the phone flag changes only through its property.
        /// </summary>
        private bool canShowContactNumbersContextMenu = true;
        private bool canShowVideoNumbersContextMenu = true;
        private bool canShowMailContextMenu = true;
        private bool canShowInstantMessageContextMenu = true;
        /// <summary>
        /// The blade starts closed until BladeState is set.
        /// </summary>
        private BladeState bladeState = BladeState.Closed;
        #endregion

        #region Constructors
        /// <summary>
        /// Constructor for the History item view model.
        /// </summary>
        /// <param name="isVideoEnabled">Flag indicating whether calling based on contact's video number is to be enabled</param>
        /// <param name="historyItem">The History Item</param>
        /// <param name="videoCallContactCommand">Video-call Contact Command</param>
        /// <param name="emailContactCommand">Email Contact Command</param>
        /// <param name="callContactCommand">Phone/Audio-call Contact Command</param>
        /// <param name="instantMessageContactCommand">Instant Message Command</param>
        /// <param name="contextMenuCallContactCommand">Context menu Phone/Audio-call Contact Command</param>
        /// <param name="contextMenuVideoCallContactCommand">Context menu Video-call Contact Command</param>
        /// <param name="contextMenuEmailContactCommand">Context menu Email Contact Command</param>
        /// <param name="contextMenuInstantMessageContactCommand">Context menu Instant Message Command</param>
        public CallHistoryItemViewModel(bool isVideoEnabled, IHistoryItem historyItem, 
                                        DelegateCommand<string> videoCallContactCommand, 
                                        DelegateCommand<string> emailContactCommand, 
                                        DelegateCommand<string> callContactCommand,
                                        DelegateCommand<object> instantMessageContactCommand, 
                                        DelegateCommand<string> contextMenuCallContactCommand, 
                                        DelegateCommand<string> contextMenuVideoCallContactCommand, 
                                        DelegateCommand<string> contextMenuEmailContactCommand, 
                                        DelegateCommand<object> contextMenuInstantMessageContactCommand)
        {
            // Every field is assigned before any load step, because SetToolTipText,
            // SetFlareIconType and the Load methods all read historyItem, the video flag and the
            // commands during construction.
            this.isVideoEnabled = isVideoEnabled;
            this.historyItem = historyItem;
            this.videoCallContactCommand = videoCallContactCommand;
            this.emailContactCommand = emailContactCommand;
            this.callContactCommand = callContactCommand;
            // emailContactCommand and instantMessageContactCommand must not be null: the mail and
            // chat loaders call RaiseCanExecuteChanged on them with no null check.
            this.instantMessageContactCommand = instantMessageContactCommand;
            // The context-menu commands are set here, before loading, so that the menu items built
            // below capture these instances and not null.
            ContextMenuCallContactCommand = contextMenuCallContactCommand;
            ContextMenuVideoCallContactCommand = contextMenuVideoCallContactCommand;
            ContextMenuEmailContactCommand = contextMenuEmailContactCommand;
            ContextMenuInstantMessageContactCommand = contextMenuInstantMessageContactCommand;
            // Tooltips and icon are set before the contact details load. GetContactPhoneMenuItems
            // copies the current FlareIconType into each phone item, so loading first would leave
            // those items with the enum's default value.
            this.SetToolTipText();
            this.SetFlareIconType();
            // Loading expects historyItem.Participants to hold at least one entry; only the first
            // participant is ever read.
            LoadContactDetails();
        }
        #endregion

        #region Properties
        /// <summary>
        /// Fetch/Manipulate FlareIconType
        /// </summary>
        public FlareIconType FlareIconType
        {
            get { return this.flareIconType; }

            set
            {
                // Raises notification on every set, even when the value is unchanged, so
                // SetFlareIconType can raise it twice for a missed call.
                this.flareIconType = value;
                OnPropertyChanged("FlareIconType");
            }
        }

        /// <summary>
        /// Fetch/Set the Collection that stores phone menu items
        /// </summary>
        public ObservableCollection<MenuItemModelBase> PhoneMenuItems
        {
            get
            {
                return phoneMenuItems;
            }
            set
            {
                phoneMenuItems = value;
                OnPropertyChanged("PhoneMenuItems");
            }
        }

        /// <summary>
        /// Fetch/Set the Collection that stores video menu items
        /// </summary>
        public ObservableCollection<MenuItemModelBase> VideoMenuItems
        {
            get
            {
                return videoMenuItems;
            }
            set
            {
                videoMenuItems = value;
                OnPropertyChanged("VideoMenuItems");
            }
        }

        /// <summary>
        /// Fetch/Set the Collection that stores email menu items
        /// </summary>
        public ObservableCollection<MenuItemModelBase> EmailMenuItems
        {
            get
            {
                return emailMenuItems;
            }
            set
            {
                emailMenuItems = value;
                OnPropertyChanged("EmailMenuItems");
            }
        }

        /// <summary>
        /// Fetch/Set the Collection that stores instant message menu items
        /// </summary>
        public ObservableCollection<MenuItemModelBase> InstantMessageMenuItems
        {
            get
            {
                return instantMessageMenuItems;
            }
            set
            {
                instantMessageMenuItems = value;
                OnPropertyChanged("InstantMessageMenuItems");
            }
        }

        /// <summary>
        /// Gates the phone numbers context menu. The setter returns early on an equal value, so
        /// bindings are notified only when the flag really changes.
        /// </summary>
        public bool CanShowContactNumbersContextMenu
        {
            get
            {
                return this.canShowContactNumbersContextMenu;
            }
            set
            {
                if (this.canShowContactNumbersContextMenu == value)
                {
                    return;
                }

                this.canShowContactNumbersContextMenu = value;

                OnPropertyChanged("CanShowContactNumbersContextMenu");
            }
        }

        /// <summary>
        /// LoadVideoNumbers sets this to true only when there is at least one video number and
        /// video is enabled. Changing IsVideoEnabled afterwards does not recompute it.
        /// </summary>
        public bool CanShowVideoNumbersContextMenu
        {
            get
            {
                return this.canShowVideoNumbersContextMenu;
            }
            set
            {
                if (this.canShowVideoNumbersContextMenu == value)
                {
                    return;
                }

                this.canShowVideoNumbersContextMenu = value;

                OnPropertyChanged("CanShowVideoNumbersContextMenu");
            }
        }

        /// <summary>
        /// LoadMailAddresses sets this from the mail address count: true for one or more, false for
        /// none.
        /// </summary>
        public bool CanShowMailContextMenu
        {
            get
            {
                return this.canShowMailContextMenu;
            }
            set
            {
                if (this.canShowMailContextMenu == value)
                {
                    return;
                }

                this.canShowMailContextMenu = value;

                OnPropertyChanged("CanShowMailContextMenu");
            }
        }

        /// <summary>
        /// LoadInstantMessageAddresses sets this from the chat address count: true for one or more,
        /// false for none.
        /// </summary>
        public bool CanShowInstantMessageContextMenu
        {
            get
            {
                return this.canShowInstantMessageContextMenu;
            }
            set
            {
                if (this.canShowInstantMessageContextMenu == value)
                {
                    return;
                }

                this.canShowInstantMessageContextMenu = value;

                OnPropertyChanged("CanShowInstantMessageContextMenu");
            }
        }

        /// <summary>
        /// Fetch/Set Video enabled/disabled
        /// </summary>
        public bool IsVideoEnabled
        {
            // LoadVideoNumbers reads this flag during construction, so the constructor argument
            // decides the video menu flag.
            get { return isVideoEnabled; }
            set
            {
                isVideoEnabled = value;
                OnPropertyChanged("IsVideoEnabled");
            }
        }

        /// <summary>
        /// The getter creates an empty collection on demand, so readers never get null. If null is
        /// assigned, the next read quietly creates a fresh empty list, and that creation raises no
        /// notification.
        /// </summary>
        public ObservableCollection<AlternateContactEndpoints> PhoneNumbers
        {
            get
            {
                if (phoneNumbers == null)
                {
                    phoneNumbers = new ObservableCollection<AlternateContactEndpoints>();
                }

                return phoneNumbers;
            }
            set
            {
                phoneNumbers = value;

                OnPropertyChanged("PhoneNumbers");
            }
        }

        /// <summary>
        /// Uses the same lazy creation as PhoneNumbers.
        /// </summary>
        public ObservableCollection<AlternateContactEndpoints> VideoNumbers
        {
            get
            {
                if (videoNumbers == null)
                {
                    videoNumbers = new ObservableCollection<AlternateContactEndpoints>();
                }

                return videoNumbers;
            }
            set
            {
                videoNumbers = value;

                OnPropertyChanged("VideoNumbers");
            }
        }

        /// <summary>
        /// Uses the same lazy creation as PhoneNumbers.
        /// </summary>
        public ObservableCollection<AlternateContactEndpoints> MailAddresses
        {
            get
            {
                if (mailAddresses == null)
                {
                    mailAddresses = new ObservableCollection<AlternateContactEndpoints>();
                }

                return mailAddresses;
            }
            set
            {
                mailAddresses = value;

                OnPropertyChanged("MailAddresses");
            }
        }

        /// <summary>
        /// Uses the same lazy creation as PhoneNumbers.
        /// </summary>
        public ObservableCollection<AlternateContactEndpoints> InstantMessageAddresses
        {
            get
            {
                if (instantMessageAddresses == null)
                {
                    instantMessageAddresses = new ObservableCollection<AlternateContactEndpoints>();
                }

                return instantMessageAddresses;
            }
            set
            {
                instantMessageAddresses = value;

                OnPropertyChanged("InstantMessageAddresses");
            }
        }



        /// <summary>
        /// Fetch/Set the History Item
        /// </summary>
        public IHistoryItem HistoryItem
        {
            get { return historyItem; }
            set
            {
                // Replacing the item only raises notification. The address lists, icon and
                // tooltips built in the constructor are not rebuilt, although CallDate and
                // Duration read the new item on their next access.
                historyItem = value;
                OnPropertyChanged("HistoryItem");

            }
        }

        /// <summary>
        /// Fetch  the Contact Display Order
        /// </summary>
        public string ContactDisplayNameOrder { get { return ContactParams.DisplayNameOrder; } }

        /// <summary>
        /// Fetch/Set the tooltip text video call
        /// </summary>
        public string VideoCallToolTipText
        {
            get { return videoCallToolTipText; }
            set
            {
                videoCallToolTipText = value;
                OnPropertyChanged("VideoCallToolTipText");
            }
        }

        /// <summary>
        /// Fetch/Set the tooltip text phone call
        /// </summary>
        public string PhoneCallToolTipText
        {
            get { return phoneCallToolTipText; }
            set
            {
                phoneCallToolTipText = value;
                OnPropertyChanged("PhoneCallToolTipText");
            }
        }

        /// <summary>
        /// Fetch/Set the tooltip text for email text
        /// </summary>
        public string EmailToolTipText
        {
            get { return emailToolTipText; }
            set
            {
                emailToolTipText = value;
                OnPropertyChanged("EmailToolTipText");
            }
        }

        /// <summary>
        /// Fetch/Set the tooltip text for instant message text
        /// </summary>
        public string InstantMessageToolTipText
        {
            get { return instantMessageToolTipText; }
            set
            {
                instantMessageToolTipText = value;
                OnPropertyChanged("InstantMessageToolTipText");
            }
        }

        /// <summary>
        /// Fetch/Set the title of the call history item
        /// </summary>
        public override string Title
        {
            get
            {
                // Overrides the base ViewModel title with a plain backing field.
                return title;
            }
            set
            {
                title = value;
                OnPropertyChanged("Title");
            }
        }
        /// <summary>
        /// Date of a history item
        /// </summary>
        public string CallDate
        {
            // Builds the string again on each read from StartTime. It picks a localized Today or
            // Yesterday label for the last two calendar days and otherwise formats the date, then
            // adds a space and the short time. A call made yesterday afternoon gives the Yesterday
            // label followed by, for example, " 3:15 PM" under an en-US culture.
            get
            {
                string date = string.Empty;
                // Only the date parts are compared, so the time of day never affects which label
                // is chosen.
                if (HistoryItem.StartTime.Date == DateTime.Today)
                {
                    date += Properties.Resources.Label_Today;
                }
                else if (HistoryItem.StartTime.Date == DateTime.Today.AddDays(-1))
                {
                    date += Properties.Resources.Label_Yesterday;
                }
                else
                {
                    // Older dates use the framework's date format string in the current culture.
                    date += HistoryItem.StartTime.ToString(Flare.Framework.Properties.Resources.FormatStrings_DateTimeFormat, CultureInfo.CurrentCulture);
                }

                // The short time is appended in every branch.
                date += string.Format(CultureInfo.CurrentCulture, " {0}", HistoryItem.StartTime.ToShortTimeString());

                return date;
            }
            set
            {
                // The setter ignores the assigned value and only raises notification, so assigning
                // anything makes bindings read the computed string again.
                OnPropertyChanged("CallDate");
            }
        }
        /// <summary>
        /// Duration of a call
        /// </summary>
        public string Duration
        {
            get
            {
                // Splits HistoryItem.Duration, in seconds, into hours, minutes and seconds, each
                // followed by a singular or plural label. Example: 3725 gives 1 hour, 2 minutes
                // and 5 seconds, so the text is "1 <Hour> 2 <Minutes> 5 <Seconds>". A value of 45
                // gives "45 <Seconds>".
                string duration = string.Empty;
                if (HistoryItem.Duration >= 0)
                {
                    ulong seconds = HistoryItem.Duration;
                    // Whole hours; integer division drops the remainder, so 3725 / 3600 = 1.
                    ulong hours = seconds / 3600;
                    // Minutes left after removing whole hours: (3725 % 3600) / 60 = 125 / 60 = 2.
                    ulong minutes = (seconds % 3600) / 60;
                    // Seconds past the last whole minute: 3725 % 60 = 5.
                    ulong remainingSeconds = seconds % 60;
                    StringBuilder durationString = new StringBuilder();

                    // Hours appear only when non-zero.
                    if (hours != 0)
                    {
                        durationString.Append(hours.ToString());
                        durationString.Append(" ");
                        durationString.Append(hours == 1 ? CallHistoryView.Properties.Resources.Label_Hour : CallHistoryView.Properties.Resources.Label_Hours);
                        durationString.Append(" ");
                    }
                    // Minutes appear when non-zero or when an hour value comes before them, so
                    // 3600 still reads "1 <Hour> 0 <Minutes> 0 <Seconds>".
                    if (minutes > 0 || hours != 0)
                    {
                        durationString.Append(minutes.ToString());
                        durationString.Append(" ");
                        durationString.Append(minutes == 1 ? CallHistoryView.Properties.Resources.Label_Minute : CallHistoryView.Properties.Resources.Label_Minutes);
                        durationString.Append(" ");
                    }
                    // Seconds are always shown, so a zero-length call reads "0 <Seconds>".
                    durationString.Append(remainingSeconds.ToString());
                    durationString.Append(" ");
                    // Only exactly 1 takes the singular label, so zero takes the plural, as it
                    // does for hours and minutes.
                    durationString.Append(remainingSeconds == 1 ? CallHistoryView.Properties.Resources.Label_Second : CallHistoryView.Properties.Resources.Label_Seconds);
                    duration = durationString.ToString();
                }
                return duration;
            }
        }

        public BladeState BladeState
        {
            get
            {
                // Current open or closed state of the blade. It starts Closed and raises
                // notification on every set.
                return this.bladeState;
            }
            set
            {
                this.bladeState = value;
                OnPropertyChanged("BladeState");
            }
        }

        public bool IsCallCounterVisible
        {
            // Passes straight through to the public field and raises no notification.
            get { return this.isCallCounterVisible; }

            set { this.isCallCounterVisible = value; }
        }

        public string NumberOfCalls
        {
            // Passes straight through to the public field and raises no notification. The value is
            // stored as a string, not as a count.
            get { return this.numberOfCalls; }

            set { this.numberOfCalls = value; }
        }

        /// <summary>
        /// Property to hold Video Call command
        /// </summary>
        public DelegateCommand<string> VideoCallContactCommand
        {
            get
            {
                // Direct-action commands for the item's own buttons. The constructor writes the
                // fields directly, while later sets go through here and notify bindings.
                return this.videoCallContactCommand;
            }
            set
            {
                this.videoCallContactCommand = value;
                this.OnPropertyChanged("VideoCallContactCommand");
            }
        }

        /// <summary>
        /// Property to hold Email Call command
        /// </summary>
        public DelegateCommand<string> EmailContactCommand
        {
            get
            {
                return this.emailContactCommand;
            }
            set
            {
                this.emailContactCommand = value;
                this.OnPropertyChanged("EmailContactCommand");
            }
        }

        /// <summary>
        /// Property to hold Call command
        /// </summary>
        public DelegateCommand<string> CallContactCommand
        {
            get
            {
                return this.callContactCommand;
            }
            set
            {
                this.callContactCommand = value;
                this.OnPropertyChanged("CallContactCommand");
            }
        }

        /// <summary>
        /// Property to hold Instant message command
        /// </summary>
        public DelegateCommand<object> InstantMessageContactCommand
        {
            get
            {
                return this.instantMessageContactCommand;
            }
            set
            {
                this.instantMessageContactCommand = value;
                this.OnPropertyChanged("InstantMessageContactCommand");
            }
        }

        /// <summary>
        /// Property to hold Context Menu Call command
        /// </summary>
        public DelegateCommand<string> ContextMenuCallContactCommand
        {
            get
            {
                // Changing this after construction notifies bindings, but the phone menu items
                // already built keep the instance they captured.
                return this.contextMenuCallContactCommand;
            }
            set
            {
                this.contextMenuCallContactCommand = value;
                this.OnPropertyChanged("ContextMenuCallContactCommand");
            }
        }

        /// <summary>
        /// Property to hold Context Menu Video Call command
        /// </summary>
        public DelegateCommand<string> ContextMenuVideoCallContactCommand
        {
            get
            {
                return this.contextMenuVideoCallContactCommand;
            }
            set
            {
                this.contextMenuVideoCallContactCommand = value;
                this.OnPropertyChanged("ContextMenuVideoCallContactCommand");
            }
        }

        /// <summary>
        /// Property to hold Context Menu Email Call command
        /// </summary>
        public DelegateCommand<string> ContextMenuEmailContactCommand
        {
            get
            {
                return this.contextMenuEmailContactCommand;
            }
            set
            {
                this.contextMenuEmailContactCommand = value;
                this.OnPropertyChanged("ContextMenuEmailContactCommand");
            }
        }

        /// <summary>
        /// Property to hold Context Menu Instant message command
        /// </summary>
        public DelegateCommand<object> ContextMenuInstantMessageContactCommand
        {
            get
            {
                return this.contextMenuInstantMessageContactCommand;
            }
            set
            {
                this.contextMenuInstantMessageContactCommand = value;
                this.OnPropertyChanged("ContextMenuInstantMessageContactCommand");
            }
        }
        #endregion

        #region Privates
        /// <summary>
        /// Set the FlareIconType for the Call Type.
        /// </summary>
        private void SetFlareIconType()
        {
            // Direction is set first and a missed call then overrides it, so a missed incoming
            // call shows the Missed icon, not Incoming.
            this.FlareIconType = this.historyItem.IsIncoming ? FlareIconType.Incoming : FlareIconType.Outgoing;
            if (this.historyItem.IsMissed)
            {
                this.FlareIconType = FlareIconType.Missed;
            }
        }

        /// <summary>
        /// SetToolTip
        /// </summary>
        private void SetToolTipText()
        {
            // The audio and video tooltips both show the raw far-end address. The email and chat
            // tooltips are set later, and only when such addresses exist.
            this.PhoneCallToolTipText = HistoryItem.FarEndAddress;
            this.VideoCallToolTipText = HistoryItem.FarEndAddress;
        }

        /// <summary>
        /// Loads the contact details from the history item into the CallHistoryItemViewModel
        /// </summary>
        private void LoadContactDetails()
        {
            // The four loaders do not depend on each other's results. Each reads only historyItem,
            // the flags and icon set earlier, and its own commands.
            LoadPhoneNumbers();
            LoadVideoNumbers();
            LoadMailAddresses();
            LoadInstantMessageAddresses();
        }

        /// <summary>
        /// Loads Phone numbers from the history item into the CallHistoryItemViewModel PhoneNumbers collection
        /// </summary>
        private void LoadPhoneNumbers()
        {
            // A fresh collection replaces any previous one through the property, which raises
            // notification.
            this.PhoneNumbers = new ObservableCollection<AlternateContactEndpoints>();
            // Each phone address becomes an endpoint whose Type is the localized subtype text and
            // whose Number is the raw address.
            foreach (IContactAddress phoneNumber in historyItem.Participants[0].PhoneAddresses)
            {
                this.PhoneNumbers.Add(new AlternateContactEndpoints()
                                                {
                                                    Type = phoneNumber.AddressSubtype.GetLocalizedStringValueFromEnum(),
                                                    Number = phoneNumber.Address
                                                });
            }
            if (this.PhoneNumbers.Count > 0)
            {
                // The first address becomes the default endpoint; an empty list has no default.
                this.PhoneNumbers.First().IsDefault = true;
            }
            // PhoneMenuItems ends up null when the participant reports no phone address.
            this.PhoneMenuItems = this.GetContactPhoneMenuItems(historyItem.Participants[0]);
        }

        /// <summary>
        /// Loads Video numbers from the history item into the CallHistoryItemViewModel VideoNumbers collection
        /// </summary>
        private void LoadVideoNumbers()
        {
            this.VideoNumbers = new ObservableCollection<AlternateContactEndpoints>();
            // Built from the participant's PhoneAddresses, the same source that LoadPhoneNumbers
            // reads.
            foreach (IContactAddress videoNumber in historyItem.Participants[0].PhoneAddresses)
            {
                this.VideoNumbers.Add(new AlternateContactEndpoints()
                {
                    Type = videoNumber.AddressSubtype.GetLocalizedStringValueFromEnum(),
                    Number = videoNumber.Address
                });
            }
            if (this.VideoNumbers.Count > 0)
            {
                this.VideoNumbers.First().IsDefault = true;
            }
            // Example: two phone addresses with video disabled gives 2 > 0 && false, which is
            // false, so the video context menu is hidden.
            this.CanShowVideoNumbersContextMenu = this.VideoNumbers.Count > 0 && this.IsVideoEnabled;
            this.VideoMenuItems = this.GetContactVideoMenuItems(historyItem.Participants[0]);
        }

        /// <summary>
        /// Loads email address from the history item into the CallHistoryItemViewModel MailAddresses collection
        /// </summary>
        private void LoadMailAddresses()
        {
            this.MailAddresses = new ObservableCollection<AlternateContactEndpoints>();
            // Email endpoints get an empty Type; only the address is kept.
            foreach (IContactAddress emailAddress in historyItem.Participants[0].EmailAddresses)
            {
                this.MailAddresses.Add(new AlternateContactEndpoints
                {
                    Type = string.Empty,
                    Number = emailAddress.Address
                });
            }
            if (this.MailAddresses.Count > 0)
            {
                this.MailAddresses.First().IsDefault = true;
                // The tooltip reads "<Label_Email>: <first address>", formatted with the UI
                // culture. With no addresses it stays at its previous value, which is null on
                // construction.
                this.EmailToolTipText = string.Format(CultureInfo.CurrentUICulture, "{0}: {1}", Properties.Resources.Label_Email, this.MailAddresses.FirstOrDefault().Number);
            }
            this.CanShowMailContextMenu = this.MailAddresses.Count > 0;
            // Bound controls re-query the email command's CanExecute now that the addresses are
            // loaded. This throws NullReferenceException if the command passed in was null.
            this.EmailContactCommand.RaiseCanExecuteChanged();
            // Either null or a collection of separated items, as decided by
            // GetContactEmailMenuItems.
            this.EmailMenuItems = this.GetContactEmailMenuItems(historyItem.Participants[0]);
        }



        /// <summary>
        /// Loads instant message address from the history item into the CallHistoryItemViewModel instantMessageAddress collection
        /// </summary>
        private void LoadInstantMessageAddresses()
        {
            this.InstantMessageAddresses = new ObservableCollection<AlternateContactEndpoints>();
            // Chat endpoints come from ChatAddresses, again with an empty Type.
            foreach (IContactAddress instantMessageAddress in historyItem.Participants[0].ChatAddresses)
            {
                InstantMessageAddresses.Add(new AlternateContactEndpoints
                {
                    Type = string.Empty,
                    Number = instantMessageAddress.Address
                }
                );
            }
            if (this.InstantMessageAddresses.Count > 0)
            {
                InstantMessageAddresses.First().IsDefault = true;
                // Same "<label>: <first address>" pattern as email, using the abbreviated instant
                // message label.
                this.InstantMessageToolTipText = string.Format(CultureInfo.CurrentUICulture, "{0}: {1}", Properties.Resources.Label_InstantMessage_Abbr, this.InstantMessageAddresses.FirstOrDefault().Number);
            }
            this.CanShowInstantMessageContextMenu = this.InstantMessageAddresses.Count > 0;
            // Same re-query as for email; this also throws if the instant message command is null.
            this.InstantMessageContactCommand.RaiseCanExecuteChanged();

            // Written to the field, not the property, so no InstantMessageMenuItems change
            // notification is raised here.
            this.instantMessageMenuItems = this.GetContactInstantMessageMenuItems(historyItem.Participants[0]);
        }

        /// <summary>
        /// Gets the the phone menu.
        /// </summary>
        /// <param name="contact">The contact.</param>
        /// <returns>A MenuItem that represents the phone number</returns>
        private ObservableCollection<MenuItemModelBase> GetContactPhoneMenuItems(IContact contact)
        {
            // Returns null, not an empty collection, when HasPhoneAddress is false, and the caller
            // assigns that null straight to PhoneMenuItems.
            ObservableCollection<MenuItemModelBase> menuItems = null;

            if (contact.HasPhoneAddress)
            {
                // The far-end address is passed through ContactAddressHelper formatting before it
                // is compared and displayed. It matches a stored contact address only if that
                // address uses the same formatted text.
                var historyItemAddress = ContactAddressHelper.FormatPhoneAddress(this.HistoryItem.FarEndAddress);

                IList<IContactAddress> addresses = contact.PhoneAddresses;
                // ToList runs the Select immediately, so each item captures the current
                // FlareIconType and ContextMenuCallContactCommand at build time.
                menuItems = new ObservableCollection<MenuItemModelBase>(
                    addresses.Select((Func<IContactAddress, MenuItemModel>) (
                                                                  (address) =>
                                                                  new MenuItemModel()
                                                                      {
                                                                          Header = address.Address,
                                                                          InputGestureText = address.AddressSubtype.GetLocalizedStringValueFromEnum(),
                                                                          IconType = this.FlareIconType,
                                                                          MenuCommandParameter = address.Address,
                                                                          MenuCommand = ContextMenuCallContactCommand,
                                                                          IsCheckable = false
                                                                      })).ToList());

                //Adding the history item phone address as contact, as it may be missing from the contact
                if (!contact.PhoneAddresses.ToList().Exists(phoneAddress => phoneAddress.Address == historyItemAddress))
                {
                    // The extra far-end item is labelled Incoming or Outgoing instead of an
                    // address subtype, with the same icon and command. The match just above is an
                    // exact, case-sensitive string comparison.
                    menuItems.Add(new MenuItemModel()
                                      {
                                          Header = historyItemAddress,
                                          InputGestureText = this.HistoryItem.IsIncoming ? Properties.Resources.ContextMenuItem_Header_Incoming : Properties.Resources.ContextMenuItem_Header_Outgoing,
                                          IconType = this.FlareIconType,
                                          MenuCommandParameter = historyItemAddress,
                                          MenuCommand = ContextMenuCallContactCommand,
                                          IsCheckable = false
                                      });
                }
                // Separators are inserted before the indicator pass. That pass skips them because
                // they are not MenuItemModel.
                AddAlternateSeparators(menuItems);
                // Phone menus get a call indicator, while the other three menus get a checked
                // first item.
                SetCallIndicatorVisibility(menuItems);
            }

            return menuItems;
        }

        /// <summary>
        /// Gets the contact video menu items.
        /// </summary>
        /// <param name="contact">The contact.</param>
        /// <returns></returns>
        private ObservableCollection<MenuItemModelBase> GetContactVideoMenuItems(IContact contact)
        {
            // Returns null when there are no phone addresses. Every item uses the VideoCall icon,
            // whatever the call direction.
            ObservableCollection<MenuItemModelBase> menuItems = null;

            if (contact.HasPhoneAddress)
            {
                IList<IContactAddress> addresses = contact.PhoneAddresses;
                menuItems = new ObservableCollection<MenuItemModelBase>(
                    addresses.Select((Func<IContactAddress, MenuItemModel>) (
                                                                  (address) =>
                                                                  new MenuItemModel()
                                                                      {
                                                                          Header = address.Address,
                                                                          InputGestureText = address.AddressSubtype.GetLocalizedStringValueFromEnum(),
                                                                          IconType = FlareIconType.VideoCall,
                                                                          MenuCommandParameter = address.Address,
                                                                          MenuCommand = ContextMenuVideoCallContactCommand,
                                                                          IsCheckable = false
                                                                      })).ToList());

                // Separators go only at odd indexes, so index 0 is still an address item when the
                // first entry is checked.
                AddAlternateSeparators(menuItems);
                SetFirstItemInListAsSelected(menuItems);
            }

            return menuItems;
        }

        /// <summary>
        /// Builds the chat menu. Each item passes the IContactAddress object itself as its command
        /// parameter, not the address string, and that object is what UpdateFederatedPresence
        /// matches against. Returns null when HasChatAddress is false.
        /// </summary>
        private ObservableCollection<MenuItemModelBase> GetContactInstantMessageMenuItems(IContact contact)
        {
            ObservableCollection<MenuItemModelBase> menuItems = null;

            if (contact.HasChatAddress)
            {
                IList<IContactAddress> addresses = contact.ChatAddresses;
                menuItems = new ObservableCollection<MenuItemModelBase>(
                    addresses.Select((Func<IContactAddress, MenuItemModel>) (
                                                                  (address) =>
                                                                  new MenuItemModel()
                                                                      {
                                                                          Header = address.Address,
                                                                          InputGestureText = address.AddressSubtype.GetLocalizedStringValueFromEnum(),
                                                                          IconType = FlareIconType.InstantMessage,
                                                                          MenuCommandParameter = address,
                                                                          MenuCommand = ContextMenuInstantMessageContactCommand,
                                                                          IsCheckable = false
                                                                      })).ToList());

                AddAlternateSeparators(menuItems);
                SetFirstItemInListAsSelected(menuItems);
            }

            return menuItems;
        }

        /// <summary>
        /// Colours chat menu items from the contact's federated presence map. For every key/value
        /// pair it scans the menu, and each item whose IContactAddress parameter has an Address
        /// equal to the key gets a visible icon and a FillColor from UserPresenceToColor. Items
        /// without a matching key keep their current look. Nothing happens when the menu is null or
        /// empty, and the work grows as the number of presences times the number of menu items.
        /// </summary>
        public void UpdateFederatedPresence(IContact contact)
        {
            if (this.InstantMessageMenuItems != null && this.InstantMessageMenuItems.Count > 0)
            {
                // FederatedIMPresence is enumerated directly, so the contact passed in must supply
                // a non-null map.
                foreach (KeyValuePair<string, ChannelPresenceState> federatedPresence in contact.FederatedIMPresence)
                {
                    foreach (MenuItemModelBase imMenuItem in this.InstantMessageMenuItems)
                    {
                        // Separators fail this type check and are skipped.
                        if (imMenuItem is MenuItemModel)
                        {
                            MenuItemModel menu = imMenuItem as MenuItemModel;

                            if (menu.MenuCommandParameter is IContactAddress)
                            {
                                IContactAddress address = menu.MenuCommandParameter as IContactAddress;

                                // The address match is exact and case-sensitive. If the same key
                                // appeared twice, the later pair's colour would win.
                                if (address != null && address.Address == federatedPresence.Key)
                                {
                                    menu.IconVisibility = Visibility.Visible;
                                    menu.FillColor = this.UserPresenceToColor(federatedPresence.Value);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the color to show for a presence state
        /// </summary>
        /// <param name="channelPresenceState">Channel Presence State to be translated for UI purposes.</param>
        /// <returns>The color corresponding to the presence state</returns>
        private string UserPresenceToColor(ChannelPresenceState channelPresenceState)
        {
            // Maps each known presence state to a fixed hex colour string. Any state not listed
            // falls through to the default string.
            string resourceName = string.Empty;

            switch (channelPresenceState)
            {
                case ChannelPresenceState.ChannelPresenceAvailable:
                    resourceName = "#FF89BB44";
                    break;

                case ChannelPresenceState.ChannelPresenceAway:
                    resourceName = "#FFFFE000";
                    break;

                case ChannelPresenceState.ChannelPresenceDnd:
                    resourceName = "#FFD71F26";
                    break;

                case ChannelPresenceState.ChannelPresenceOffline:
                    resourceName = "#FFCECECE";
                    break;

                default:
                    resourceName = "#FF8A9299";
                    break;
            }

            return resourceName;
        }

        /// <summary>
        /// Gets the the email menu.
        /// </summary>
        /// <param name="contact">The contact.</param>
        /// <returns>A MenuItem that represents the email address</returns>
        private ObservableCollection<MenuItemModelBase> GetContactEmailMenuItems(IContact contact)
        {
            // Returns null when there are no email addresses. Every item shares the Label_Email
            // gesture text and passes the address string to ContextMenuEmailContactCommand.
            ObservableCollection<MenuItemModelBase> menuItems = null;

            if (contact.HasEmailAddress)
            {
                IList<IContactAddress> addresses = contact.EmailAddresses;
                menuItems = new ObservableCollection<MenuItemModelBase>(
                    addresses.Select((Func<IContactAddress, MenuItemModel>) (
                                                                  (address) =>
                                                                  new MenuItemModel()
                                                                      {
                                                                          Header = address.Address,
                                                                          InputGestureText = Properties.Resources.Label_Email,
                                                                          IconType = FlareIconType.SendEmail,
                                                                          MenuCommandParameter = address.Address,
                                                                          MenuCommand = ContextMenuEmailContactCommand,
                                                                          IsCheckable = false
                                                                      })).ToList());

                AddAlternateSeparators(menuItems);
                SetFirstItemInListAsSelected(menuItems);
            }

            return menuItems;
        }

        private void AddAlternateSeparators(ObservableCollection<MenuItemModelBase> baseMenuItems)
        {
            // Puts a separator between each pair of neighbours. The loop bound rereads Count,
            // which grows with every insert: for [a, b, c], i = 1 gives [a, S, b, c] with Count 4,
            // i = 3 gives [a, S, b, S, c] with Count 5, and i = 5 stops. Lists of zero or one item
            // are left unchanged.
            for (int i = 1; i < baseMenuItems.Count; i += 2)
            {
                baseMenuItems.Insert(i, new MenuItemSeparator());
            }
        }

        private void SetFirstItemInListAsSelected(ObservableCollection<MenuItemModelBase> baseMenuItems)
        {
            // Checks the first entry when it is a MenuItemModel; an empty collection leaves
            // nothing checked.
            MenuItemModel menuItem = baseMenuItems.FirstOrDefault() as MenuItemModel;

            if (menuItem != null)
            {
                menuItem.IsChecked = true;
            }
        }

        private void SetCallIndicatorVisibility(ObservableCollection<MenuItemModelBase> baseMenuItems)
        {

            // Marks the phone item whose header equals the far-end address by showing its icon and
            // collapsing its bullet; all other items keep their defaults.
            foreach (MenuItemModelBase menuItemModelBase in baseMenuItems)
            {
                MenuItemModel menuItem = menuItemModelBase as MenuItemModel;
                if (menuItem != null)
                {
                    var contactFormattedAddress = ContactAddressHelper.FormatPhoneAddress(menuItem.Header);
                    // Compares against the unformatted FarEndAddress, ignoring case. The far-end
                    // item added in GetContactPhoneMenuItems carries the formatted address, so it
                    // is marked only when formatting leaves the text unchanged.
                    if (string.Compare(menuItem.Header, HistoryItem.FarEndAddress, CultureInfo.CurrentCulture, CompareOptions.OrdinalIgnoreCase) == 0)
                    {
                        menuItem.IconVisibility = Visibility.Visible;
                        menuItem.BulletVisibility = Visibility.Collapsed;
                    }
                }
            }
        }
        #endregion
    }
}
