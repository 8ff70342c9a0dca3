namespace DalteRix.Client.Modules.Contacts.ViewModels
{
    #region Using Directives

    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using System.Windows;

    using DalteRix.Client.Library.Base;
    using DalteRix.Client.Library.Controls.Enumerations;
    using DalteRix.Client.Library.Enumerations;
    using DalteRix.Client.Modules.Contacts.Models;
    using DalteRix.Client.Modules.Contacts.Properties;
    
    using CommonViews.Localization;
    
    using CustomControls;
    
    using global::Flare.AggregatedContactsService.Enums;
    using global::Flare.AggregatedContactsService.Interfaces;
    using global::Flare.ConfigurationService.Constants;
    using global::Flare.Framework.Models;
    using global::Flare.OnexPService.Interfaces;
    using global::Flare.InstantMessage.Interfaces;
    using global::Flare.LoginService.CustomEventArgs;
    using global::Flare.LoginService.Interfaces;

    using FlarePolicy;

    using Microsoft.Practices.Prism.Commands;
    using Microsoft.Practices.Unity;
    using Microsoft.Practices.ServiceLocation;

    #endregion

    /// <summary>
    /// Contact view Model.
    /// </summary>
    public class ContactViewModel : ViewModel, IContactViewModel, IFanBladeModel
    {
        #region Private fields

        /// <summary>
        /// Indicates whether an outbound call is permitted for a
        /// contact.
        /// </summary>
        private bool isPhoneEnabled;

        /// <summary>
        /// Indicates whether an outbound email call is permitted
        /// for a contact.
        /// </summary>
        private bool isEmailEnabled;

        /// <summary>
        /// Indicates whether an outbound video call is permitted
        /// for a contact.
        /// </summary>
        private bool isVideoEnabled;

        /// <summary>
        /// Indicates whether an outbound instant message
        /// is permitted for a contact.
        /// </summary>
        private bool isInstantMessageEnabled;

        /// <summary>
        /// Indicates whether an outbound contact information query
        /// is permitted for a contact.
        /// </summary>
        private bool canEnableContactInformation;

        /// <summary>
        /// Indicates whether an outbound add contact operation is
        /// permitted to save a contact.
        /// </summary>
        private bool canEnableAddContact;

        /// <summary>
        /// Indicates whether an outbound add contact operation is
        /// permitted to save a contact.
        /// </summary>
        private bool canAddContact;

        /// <summary>
        /// Indicates whether an outbound delete a contact operation is
        /// enabled.
        /// </summary>  
        private bool canEnableDeleteContact;
        
        /// <summary>
        /// Indicates whether an outbound delete a contact operation is
        /// enabled.
        /// </summary>  
        private bool canDeleteContact;
        
        /// <summary>
        /// Contact title.
        /// </summary>
        private string title;

        /// <summary>
        /// Video number tool tip text. It is a 
        /// combination of phone label and phone number.
        /// </summary>
        private string videoToolTipText;

        /// <summary>
        /// Phone number tool tip text. It is a 
        /// combination of phone label and phone number.
        /// </summary>
        private string toolTipText;

        /// <summary>
        /// Mail number tool tip text. It is a 
        /// combination of mail label and mail number.
        /// </summary>
        private string emailToolTipText;

        /// <summary>
        /// Instant message tool tip text. It is a 
        /// combination of instant message label and instant message number.
        /// </summary>
        private string instantMessageToolTipText;

        /// <summary>
        /// Contact display name order.
        /// </summary>
        private string contactDisplayNameOrder;

        /// <summary>
        /// The contact instance.
        /// </summary>
        private IContact contact;

        /// <summary>
        /// The video numbers.
        /// </summary>
        private ObservableCollection<AlternateContactEndpoints> videoNumbers;

        /// <summary>
        /// The mail addresses.
        /// </summary>
        private ObservableCollection<AlternateContactEndpoints> mailAddresses;

        /// <summary>
        /// The instant message addresses.
        /// </summary>
        private ObservableCollection<AlternateContactEndpoints> instantMessageAddresses;

        /// <summary>
        /// The phone menu items.
        /// </summary>
        private ObservableCollection<MenuItemModelBase> phoneMenuItems;

        /// <summary>
        /// The video menu items.
        /// </summary>
        private ObservableCollection<MenuItemModelBase> videoMenuItems;

        /// <summary>
        /// The email menu items.
        /// </summary>
        private ObservableCollection<MenuItemModelBase> emailMenuItems;

        /// <summary>
        /// The instant message menu items.
        /// </summary>
        private ObservableCollection<MenuItemModelBase> instantMessageMenuItems;

        /// <summary>
        /// The call contact command.
        /// </summary>
        private DelegateCommand<string> callContactCommand;

        /// <summary>
        /// The video call contact command.
        /// </summary>
        private DelegateCommand<string> videoCallContactCommand;

        /// <summary>
        /// The email contact command.
        /// </summary>
        private DelegateCommand<string> emailContactCommand;

        /// <summary>
        /// The instant message contact command.
        /// </summary>
        private DelegateCommand<object> instantMessageContactCommand;

        /// <summary>
        /// The add contact command.
        /// </summary>
        private DelegateCommand<IContact> addContactCommand;

        /// <summary>
        /// The delete contact command.
        /// </summary>
        private DelegateCommand<IContact> deleteContactCommand;

        /// <summary>
        /// The context menu call contact command.
        /// </summary>
        private DelegateCommand<string> contextMenuCallContactCommand;

        /// <summary>
        /// The context menu video call contact command.
        /// </summary>
        private DelegateCommand<string> contextMenuVideoCallContactCommand;

        /// <summary>
        /// The context menu email contact command.
        /// </summary>
        private DelegateCommand<string> contextMenuEmailContactCommand;

        /// <summary>
        /// The context menu instant message contact command.
        /// </summary>
        private DelegateCommand<object> contextMenuInstantMessageContactCommand;

        /// <summary>
        /// Indicates whether the instant message icon is focused.
        /// </summary>
        private bool isInstantMessageIconFocused;

        /// <summary>
        /// The instant message service.
        /// </summary>
        private IInstantMessageService instantMessageService;

        /// <summary>
        /// The adapter service.
        /// </summary>
        private readonly IAdapterService adapterService;

        /// <summary>
        /// The login service.
        /// </summary>
        private readonly ILoginService loginService;

        /// <summary>
        /// Indicates whether the contact numbers context menu can show.
        /// </summary>
        private bool canShowContactNumbersContextMenu = true;

        /// <summary>
        /// Indicates whether the mail context menu can show.
        /// </summary>
        private bool canShowMailContextMenu = true;

        /// <summary>
        /// Indicates whether the video numbers context menu can show.
        /// </summary>
        private bool canShowVideoNumbersContextMenu = true;

        /// <summary>
        /// Indicates whether the instant message context menu can show.
        /// </summary>
        private bool canShowInstantMessageContextMenu = true;

        /// <summary>
        /// Indicates whether the phone numbers context menu is enabled.
        /// </summary>
        private bool isPhoneNumbersContextMenuEnabled = true;

        /// <summary>
        /// Indicates whether the mail context menu is enabled.
        /// </summary>
        private bool isMailContextMenuEnabled = true;

        /// <summary>
        /// Indicates whether the video numbers context menu is enabled.
        /// </summary>
        private bool isVideoNumbersContextMenuEnabled = true;

        /// <summary>
        /// Indicates whether the instant message context menu is enabled.
        /// </summary>
        private bool isInstantMessageContextMenuEnabled = true;

        /// <summary>
        /// Indicates whether the phone call icon is enabled.
        /// </summary>
        private bool phoneCallIconEnabled = false;

        /// <summary>
        /// Indicates whether the email icon is enabled.
        /// </summary>
        private bool emailIconEnabled = false;

        /// <summary>
        /// Indicates whether the video icon is enabled.
        /// </summary>
        private bool videoIconEnabled = false;

        /// <summary>
        /// Indicates whether the instant message icon is enabled.
        /// </summary>
        private bool instantMessageIconEnabled = false;

        /// <summary>
        /// Indicates whether the context menu is open.
        /// </summary>
        private bool isContextMenuOpen = true;

        /// <summary>
        /// Indicates whether contact information can be retrieved.
        /// </summary>
        private bool canGetContactInformation = true;

        /// <summary>
        ///  Tool tip text of contact information option.
        /// </summary>
        private string contactInformationToolTip =
            Resources.Tooltip_ExpandedContactCard_ContactInformation;

        /// <summary>
        ///  Tool tip text of add contact option.
        /// </summary>
        private string addContactToolTip =
            Resources.Tooltip_ExpandedContactCard_AddContact;

        /// <summary>
        /// Blade State of the contact blade.
        /// </summary>
        private BladeState bladeState = BladeState.ExpandedView;

        /// <summary>
        /// The phone numbers.
        /// </summary>
        private ObservableCollection<AlternateContactEndpoints> phoneNumbers =
            new ObservableCollection<AlternateContactEndpoints>();

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets the contact phone menu items
        /// </summary>
        /// <value>Contact phone menu items</value>
        public ObservableCollection<MenuItemModelBase> PhoneMenuItems
        {
            get
            {
                return this.phoneMenuItems;
            }

            set
            {
                this.phoneMenuItems = value;
                this.OnPropertyChanged("PhoneMenuItems");
            }
        }

        /// <summary>
        /// Gets or sets the contact Video menu items
        /// </summary>
        /// <value>Contact Video menu items</value>
        public ObservableCollection<MenuItemModelBase> VideoMenuItems
        {
            get
            {
                return this.videoMenuItems;
            }

            set
            {
                this.videoMenuItems = value;
                this.OnPropertyChanged("VideoMenuItems");
            }
        }

        /// <summary>
        /// Gets or sets the contact Instant Message menu items
        /// </summary>
        /// <value>Contact Instant Message menu items</value>
        public ObservableCollection<MenuItemModelBase> InstantMessageMenuItems
        {
            get
            {
                return this.instantMessageMenuItems;
            }

            set
            {
                this.instantMessageMenuItems = value;
                this.OnPropertyChanged("InstantMessageMenuItems");
            }
        }

        /// <summary>
        /// Gets or sets the contact Email menu items
        /// </summary>
        /// <value>Contact Email menu items</value>
        public ObservableCollection<MenuItemModelBase> EmailMenuItems
        {
            get
            {
                return this.emailMenuItems;
            }

            set
            {
                this.emailMenuItems = value;
                this.OnPropertyChanged("EmailMenuItems");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the instant message icon is focused.
        /// </summary>
        /// <value>If the instant message icon is focused or not</value>
        public bool IsInstantMessageIconFocused
        {
            get
            {
                return this.isInstantMessageIconFocused;
            }
            set
            {
                if (this.isInstantMessageIconFocused != value)
                {
                    this.isInstantMessageIconFocused = value;
                    this.OnPropertyChanged("IsInstantMessageIconFocused");
                }
            }
        }

        /// <summary>
        /// Gets or sets the contact number context menu can show value.
        /// </summary>
        /// <value>If the contact number context menu can show.</value>
        public bool CanShowContactNumbersContextMenu
        {
            get
            {
                return this.canShowContactNumbersContextMenu;
            }

            set
            {
                if (this.canShowContactNumbersContextMenu != value)
                {
                    this.canShowContactNumbersContextMenu = value;
                    this.OnPropertyChanged("CanShowContactNumbersContextMenu");
                }
            }
        }

        /// <summary>
        /// Gets or sets the Mail number context menu can show value.
        /// </summary>
        /// <value>If the main number context menu can show or not.</value>
        public bool CanShowMailContextMenu
        {
            get
            {
                return this.canShowMailContextMenu;
            }

            set
            {
                if (this.canShowMailContextMenu != value)
                {
                    this.canShowMailContextMenu = value;
                    this.OnPropertyChanged("CanShowMailContextMenu");
                }
            }
        }

        /// <summary>
        /// Gets or sets the video number context menu can show value.
        /// </summary>
        /// <value>If the video number context menu can show or not</value>
        public bool CanShowVideoNumbersContextMenu
        {
            get
            {
                return this.canShowVideoNumbersContextMenu;
            }

            set
            {
                if (this.canShowVideoNumbersContextMenu != value)
                {
                    this.canShowVideoNumbersContextMenu = value;
                    this.OnPropertyChanged("CanShowVideoNumbersContextMenu");
                }
            }
        }

        /// <summary>
        /// Gets or sets the instant message context menu can show value.
        /// </summary>
        /// <value>If the instant message context menu can show or not</value>
        public bool CanShowInstantMessageContextMenu
        {
            get
            {
                return this.canShowInstantMessageContextMenu;
            }

            set
            {
                if (this.canShowInstantMessageContextMenu != value)
                {
                    this.canShowInstantMessageContextMenu = value;
                    this.OnPropertyChanged("CanShowInstantMessageContextMenu");
                }
            }
        }

        /// <summary>
        /// Gets or sets the phone numbers context menu enabled property.
        /// </summary>
        /// <value>If phone numbers context menu can be click or not</value>
        public bool IsPhoneNumbersContextMenuEnabled
        {
            get
            {
                return this.isPhoneNumbersContextMenuEnabled;
            }
            set
            {
                if (this.isPhoneNumbersContextMenuEnabled != value)
                {
                    this.isPhoneNumbersContextMenuEnabled = value;
                    this.OnPropertyChanged("IsPhoneNumbersContextMenuEnabled");
                }
            }
        }

        /// <summary>
        /// Gets or sets the mail context menu enabled property.
        /// </summary>
        /// <value>If mail context menu can be click or not</value>
        public bool IsMailContextMenuEnabled
        {
            get
            {
                return this.isMailContextMenuEnabled;
            }
            set
            {
                if (this.isMailContextMenuEnabled != value)
                {
                    this.isMailContextMenuEnabled = value;
                    this.OnPropertyChanged("IsMailContextMenuEnabled");
                }
            }
        }

        /// <summary>
        /// Gets or sets the video numbers context menu enabled property.
        /// </summary>
        /// <value>If video numbers context menu can be click or not</value>
        public bool IsVideoNumbersContextMenuEnabled
        {
            get
            {
                return this.isVideoNumbersContextMenuEnabled;
            }
            set
            {
                if (this.isVideoNumbersContextMenuEnabled != value)
                {
                    this.isVideoNumbersContextMenuEnabled = value;
                    this.OnPropertyChanged("IsVideoNumbersContextMenuEnabled");
                }
            }
        }

        /// <summary>
        /// Gets or sets the instant message context menu enabled property.
        /// </summary>
        /// <value>If instant message context menu can be click or not</value>
        public bool IsInstantMessageContextMenuEnabled
        {
            get
            {
                return this.isInstantMessageContextMenuEnabled;
            }
            set
            {
                if (this.isInstantMessageContextMenuEnabled != value)
                {
                    this.isInstantMessageContextMenuEnabled = value;
                    this.OnPropertyChanged("IsInstantMessageContextMenuEnabled");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets a value indicating whether the phone call icon is enabled.
        /// </summary>
        /// <value>If the phone call icon is enabled</value>
        public bool PhoneCallIconEnabled
        {
            get
            {
                return this.phoneCallIconEnabled;
            }

            set
            {
                this.phoneCallIconEnabled = value;
                this.OnPropertyChanged("PhoneCallIconEnabled");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the email icon is enabled.
        /// </summary>
        /// <value>If the email icon is enabled</value>
        public bool EmailIconEnabled
        {
            get
            {
                return this.emailIconEnabled;
            }
            set
            {
                this.emailIconEnabled = value;
                this.OnPropertyChanged("EmailIconEnabled");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the video icon is enabled.
        /// </summary>
        /// <value>If the video icon is enabled</value>
        public bool VideoIconEnabled
        {
            get
            {
                return this.videoIconEnabled;
            }
            set
            {
                this.videoIconEnabled = value;
                this.OnPropertyChanged("VideoIconEnabled");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the instant message icon is enabled.
        /// </summary>
        /// <value>If the instant message icon is enabled</value>
        public bool InstantMessageIconEnabled
        {
            get
            {
                return this.instantMessageIconEnabled;
            }
            set
            {
                if (value != this.instantMessageIconEnabled)
                {
                    this.instantMessageIconEnabled = value;
                    this.OnPropertyChanged("InstantMessageIconEnabled");
                }               
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether call is permitted for a contact.
        /// </summary>
        /// <value>A value indicating whether call is permitted for a contact.</value>
        public bool IsPhoneEnabled
        {
            get
            {
                return this.isPhoneEnabled;
            }

            set
            {
                this.isPhoneEnabled = value;
                this.OnPropertyChanged("IsPhoneEnabled");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether email is permitted for a contact.
        /// </summary>
        /// <value>A value indicating whether email is permitted for a contact.</value>
        public bool IsEmailEnabled
        {
            get
            {
                return this.isEmailEnabled;
            }

            set
            {
                this.isEmailEnabled = value;
                this.OnPropertyChanged("IsEmailEnabled");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether video is permitted for a contact.
        /// </summary>
        /// <value>A value indicating whether video is permitted for a contact.</value>
        public bool IsVideoEnabled
        {
            get
            {
                return this.isVideoEnabled;
            }

            set
            {
                this.isVideoEnabled = value;
                this.OnPropertyChanged("IsVideoEnabled");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether a message is permitted for a contact.
        /// </summary>
        /// <value>A value indicating whether a message is permitted for a contact.</value>
        public bool IsInstantMessageEnabled
        {
            get
            {
                return this.isInstantMessageEnabled;
            }

            set
            {
                if (value != this.isInstantMessageEnabled)
                {
                    this.isInstantMessageEnabled = value;
                    this.OnPropertyChanged("IsInstantMessageEnabled");
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the context menu open or not.
        /// </summary>
        /// <value>A value indicating whether the context menu open or not.</value>
        public bool IsContextMenuOpen
        {
            get
            {
                return this.isContextMenuOpen;
            }

            set
            {
                this.isContextMenuOpen = value;
                this.OnPropertyChanged("IsContextMenuOpen");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether contact information is permitted for a contact.
        /// </summary>
        /// <value>A value indicating whether contact information 
        /// is permitted for a contact.</value>
        public bool CanEnableContactInformation
        {
            get
            {
                return this.canEnableContactInformation;
            }

            set
            {
                if (this.canEnableContactInformation != value)
                {
                    this.canEnableContactInformation = value;
                    this.OnPropertyChanged("CanEnableContactInformation");
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether get contact information is enabled for a contact.
        /// </summary>
        /// <value>A value indicating whether  get contact information
        /// is enabled for a contact.</value>
        public bool CanGetContactInformation
        {
            get
            {
                return this.canGetContactInformation;
            }

            set
            {
                if (this.canGetContactInformation != value)
                {
                    this.canGetContactInformation = value;
                    this.OnPropertyChanged("CanGetContactInformation");
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether add contact is permitted for a contact.
        /// </summary>
        /// <value>A value indicating whether add contact
        /// is permitted for a contact.</value>
        public bool CanEnableAddContact
        {
            get
            {
                return this.canEnableAddContact;
            }

            set
            {
                if (this.canEnableAddContact != value)
                {
                    this.canEnableAddContact = value;
                    this.OnPropertyChanged("CanEnableAddContact");
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether add contact is permitted for a contact.
        /// </summary>
        /// <value>A value indicating whether add contact
        /// is permitted for a contact.</value>
        public bool CanAddContact
        {
            get
            {
                return this.canAddContact;
            }

            set
            {
                if (this.canAddContact != value)
                {
                    this.canAddContact = value;
                    this.OnPropertyChanged("CanAddContact");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets a value indicating whether delete contact is permitted for a contact.
        /// </summary>
        /// <value>A value indicating whether delete contact
        /// is permitted for a contact.</value>
        public bool CanEnableDeleteContact
        {
            get
            {
                return this.canEnableDeleteContact;
            }

            set
            {
                if (this.canEnableDeleteContact != value)
                {
                    this.canEnableDeleteContact = value;
                    this.OnPropertyChanged("CanEnableDeleteContact");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets a value indicating whether delete contact is permitted for a contact.
        /// </summary>
        /// <value>A value indicating whether delete contact
        /// is permitted for a contact.</value>
        public bool CanDeleteContact
        {
            get
            {
                return this.canDeleteContact;
            }

            set
            {
                if (this.canDeleteContact != value)
                {
                    this.canDeleteContact = value;
                    this.OnPropertyChanged("CanDeleteContact");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets Title of blade.
        /// </summary>
        /// <value>Blade Title.</value>
        [SuppressMessage("Microsoft.Design", "CA1044:PropertiesShouldNotBeWriteOnly", 
            Justification = "This is a override property")]
        public override string Title
        {
            get
            {
                return this.title;
            }

            set
            {
                this.title = value;
                this.OnPropertyChanged("Title");
            }
        }

        /// <summary>
        ///  Gets or sets the phone number tool tip text.
        /// </summary>
        /// <value>Tool tip text as string type.</value>
        public string ToolTipText
        {
            get
            {
                return this.toolTipText;
            }

            set
            {
                if (value != this.toolTipText)
                {
                    this.toolTipText = value;
                    this.OnPropertyChanged("ToolTipText");
                }
            }    
        }

        /// <summary>
        ///  Gets or sets the email tool tip text.
        /// </summary>
        /// <value>Tool tip text as string type.</value>
        public string EmailToolTipText
        {
            get
            {
                return this.emailToolTipText;
            }

            set
            {
                this.emailToolTipText = value;
                this.OnPropertyChanged("EmailToolTipText");
            }
        }

        /// <summary>
        ///  Gets or sets the video tool tip text.
        /// </summary>
        /// <value>Tool tip text as string type.</value>
        public string VideoToolTipText
        {
            get
            {
                return this.videoToolTipText;
            }

            set
            {
                this.videoToolTipText = value;
                this.OnPropertyChanged("VideoToolTipText");
            }
        }

        /// <summary>
        ///  Gets or sets the contact information tool tip text.
        /// </summary>
        /// <value>Tool tip text as string type.</value>
        public string ContactInformationToolTip
        {
            get
            {
                return this.contactInformationToolTip;
            }

            set
            {
                this.contactInformationToolTip = value;
                this.OnPropertyChanged("ContactInformationToolTip");
            }
        }

        /// <summary>
        ///  Gets or sets the instant message tool tip text.
        /// </summary>
        /// <value>Tool tip text as string type.</value>
        public string InstantMessageToolTipText
        {
            get
            {
                return this.instantMessageToolTipText;
            }

            set
            {
                this.instantMessageToolTipText = value;
                this.OnPropertyChanged("InstantMessageToolTipText");
            }
        }

        /// <summary>
        ///  Gets or sets the add contact tool tip text.
        /// </summary>
        /// <value>Tool tip text as string type.</value>
        public string AddContactToolTip
        {
            get
            {
                return this.addContactToolTip;
            }

            set
            {
                this.addContactToolTip = value;
                this.OnPropertyChanged("AddContactToolTip");
            }
        }

        /// <summary>
        /// Gets the display name order. The display name order 
        /// indicates whether to display AddressBookData, Phone, Email, 
        /// or Chat as the contact’s primary display name.
        /// </summary>
        /// <value>Null or string value of DisplayNameOrder.</value>
        public string ContactDisplayNameOrder
        {
            get
            {
                return ContactParams.DisplayNameOrder;
            }
        }
        
        /// <summary>
        /// Gets or sets the contact instance.
        /// </summary>
        /// <value>Contact value.</value>
        public IContact Contact
        {
            get
            {
                return this.contact;
            }

            set
            {
                this.contact = value;
                this.OnPropertyChanged("Contact");
            }
        }

        /// <summary>
        /// Gets or sets the blade state of the selected blade.
        /// </summary>
        /// <value>Blade State of the selected blade.</value>
        public BladeState BladeState
        {
            get
            {
                return this.bladeState;
            }

            set
            {
                this.bladeState = value;
                this.OnPropertyChanged("BladeState");
            }
        }

        /// <summary>
        /// Gets or sets the phone numbers.
        /// </summary>
        /// <value>Telephone numbers.</value>
        public ObservableCollection<AlternateContactEndpoints> PhoneNumbers
        {
            get
            {
                return this.phoneNumbers;
            }

            set
            {
                this.phoneNumbers = value;
                this.OnPropertyChanged("PhoneNumbers");
            }
        }

        /// <summary>
        /// Gets or sets the mail addresses.
        /// </summary>
        /// <value>Mail Addresses.</value>
        public ObservableCollection<AlternateContactEndpoints> MailAddresses
        {
            get
            {
                return this.mailAddresses;
            }

            set
            {
                this.mailAddresses = value;
                this.OnPropertyChanged("MailAddresses");
            }
        }

        /// <summary>
        /// Gets or sets the video numbers.
        /// </summary>
        /// <value>Video numbers.</value>
        public ObservableCollection<AlternateContactEndpoints> VideoNumbers
        {
            get
            {
                return this.videoNumbers;
            }

            set
            {
                this.videoNumbers = value;
                this.OnPropertyChanged("VideoNumbers");
            }
        }

        /// <summary>
        /// Gets or sets the instant message addresses.
        /// </summary>
        /// <value>Instant message addresses.</value>
        public ObservableCollection<AlternateContactEndpoints> InstantMessageAddresses
        {
            get
            {
                return this.instantMessageAddresses;
            }

            set
            {
                if (value != this.instantMessageAddresses)
                {
                    this.instantMessageAddresses = value;
                    this.OnPropertyChanged("InstantMessageAddresses");
                }
            }
        }
        /// <summary>
        /// Gets or sets the collection of commands bound to the model.
        /// </summary>
        /// <value>The call command.</value>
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
        /// Gets or sets the collection of commands bound to the model.
        /// </summary>
        /// <value>The video call command.</value>
        public DelegateCommand<string> VideoCallContactCommand
        {
            get
            {
                return this.videoCallContactCommand;
            }

            set
            {
                this.videoCallContactCommand = value;
                this.OnPropertyChanged("VideoCallContactCommand");
            }
        }

        /// <summary>
        /// Gets or sets the collection of commands bound to the model.
        /// </summary>
        /// <value>The email command.</value>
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
        /// Gets or sets the collection of commands bound to the model.
        /// </summary>
        /// <value>The message command.</value>
        public DelegateCommand<object> InstantMessageContactCommand
        {
            get
            {
                return this.instantMessageContactCommand;
            }

            set
            {
                if (value != this.instantMessageContactCommand)
                {
                    this.instantMessageContactCommand = value;
                    this.OnPropertyChanged("InstantMessageContactCommand");
                }
            }
        }

        /// <summary>
        /// Gets or sets the delegate to add contact when clicked.
        /// </summary>
        /// <value>The add contact command.</value>
        public DelegateCommand<IContact> AddContactCommand
        {
            get
            {
                return this.addContactCommand;
            }

            set
            {
                this.addContactCommand = value;
                this.OnPropertyChanged("AddContactCommand");
            }
        }
        
        /// <summary>
        /// Gets or sets the delegate to delete contact when clicked.
        /// </summary>
        /// <value>The delete contact command.</value>
        public DelegateCommand<IContact> DeleteContactCommand
        {
            get
            {
                return this.deleteContactCommand;
            }

            set
            {
                this.deleteContactCommand = value;
                this.OnPropertyChanged("DeleteContactCommand");
            }
        }

        /// <summary>
        /// Gets or sets the collection of commands bound to the model.
        /// </summary>
        /// <value>The call command.</value>
        public DelegateCommand<string> ContextMenuCallContactCommand
        {
            get
            {
                return this.contextMenuCallContactCommand;
            }

            set
            {
                this.contextMenuCallContactCommand = value;
                this.OnPropertyChanged("ContextMenuCallContactCommand");
            }
        }

        /// <summary>
        /// Gets or sets the collection of commands bound to the model.
        /// </summary>
        /// <value>The video call command.</value>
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
        /// Gets or sets the collection of commands bound to the model.
        /// </summary>
        /// <value>The Instant Message Call command.</value>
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

        /// <summary>
        /// Gets or sets the collection of commands bound to the model.
        /// </summary>
        /// <value>The email command.</value>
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

        #endregion

        #region Public methods

        /// <summary>
        /// Initializes a new instance of the <see cref="ContactViewModel" /> class.
        /// </summary>
        /// <param name="contact">The contact data.</param>
        /// <param name="callContactCommand">Call contact command.</param>
        /// <param name="videoCallContactCommand">Video Call contact command.</param>
        /// <param name="emailContactCommand">Email contact command.</param>
        /// <param name="instantMessageCommand">Message contact command.</param>
        /// <param name="contextMenuCallContactCommand">Context Menu Call contact command.</param>
        /// <param name="contextMenuVideoCallContactCommand">Context Menu Video Call contact command.</param>
        /// <param name="contextMenuEmailContactCommand">Context Menu Email contact command.</param>
        /// <param name="contextMenuInstantMessageContactCommand">Context Menu Instant Message contact command.</param>
        /// <param name="addContactCommand">Add contact command.</param>
        /// <param name="deleteContactCommand">Delete contact command.</param>        
        /// <param name="bladeState">Blade state.</param>
        /// <param name="isVideoEnabled">Whether video is enabled.</param>
        /// <param name="imService">Instant message service.</param>
        /// <param name="adapterService">Adapter Service.</param>
        /// <param name="loginService">Login Service.</param>
        public ContactViewModel(
            IContact contact,
            DelegateCommand<string> callContactCommand,
            DelegateCommand<string> videoCallContactCommand,
            DelegateCommand<string> emailContactCommand,
            DelegateCommand<object> instantMessageCommand,
            DelegateCommand<string> contextMenuCallContactCommand,
            DelegateCommand<string> contextMenuVideoCallContactCommand,
            DelegateCommand<string> contextMenuEmailContactCommand,
            DelegateCommand<object> contextMenuInstantMessageContactCommand,
            DelegateCommand<IContact> addContactCommand,
            DelegateCommand<IContact> deleteContactCommand,
            BladeState bladeState,
            bool isVideoEnabled,
            IInstantMessageService imService,
            IAdapterService adapterService,
            ILoginService loginService)
        {
            this.Contact = contact;
            this.EmailContactCommand = emailContactCommand;
            this.VideoCallContactCommand = videoCallContactCommand;
            // Every command passed in must be non-null. The Check*IconEnabled methods call
            // RaiseCanExecuteChanged on the main call, video, email and chat commands during
            // LoadContactDetails.
            this.CallContactCommand = callContactCommand;
            this.InstantMessageContactCommand = instantMessageCommand;
            this.ContextMenuCallContactCommand = contextMenuCallContactCommand;
            this.ContextMenuVideoCallContactCommand = contextMenuVideoCallContactCommand;
            this.ContextMenuInstantMessageContactCommand = contextMenuInstantMessageContactCommand;
            this.ContextMenuEmailContactCommand = contextMenuEmailContactCommand;
            this.AddContactCommand = addContactCommand;
            this.DeleteContactCommand = deleteContactCommand;
            this.BladeState = bladeState;
            this.IsVideoEnabled = isVideoEnabled;
            // imService must not be null. It is dereferenced here before any other use.
            this.IsInstantMessageEnabled = imService.IsInstantMessagingEnabled;
            this.adapterService = adapterService;

            // Logout is wired to the same handler as login. The handler re-reads
            // IsInstantMessagingEnabled from the service rather than trusting the event, so one
            // handler serves both directions.
            imService.InstantMessageLogin += this.InstantMessageLoginHandler;
            imService.InstantMessageLogout += this.InstantMessageLoginHandler;
            // These subscriptions keep this view model reachable from the services until
            // RemoveEventHandlers is called.
            loginService.LoginStatusChanged += this.LoginStatusChangedHandler;

            // The four menu-item fields have not been filled yet. LoadContactDetails below
            // replaces the phone, video and email lists through their properties, which raises
            // change notifications.
            this.PhoneMenuItems = phoneMenuItems;
            this.VideoMenuItems = videoMenuItems;
            this.InstantMessageMenuItems = instantMessageMenuItems;
            this.EmailMenuItems = emailMenuItems;

            // Both services must be stored before LoadContactDetails. CheckPhoneIconEnabled,
            // CheckVideoIconEnabled and CheckInstantMessageIconEnabled dereference them, so moving
            // these lines below the load call would throw.
            this.instantMessageService = imService;
            this.loginService = loginService;

            // Load and display all the contact details
            this.LoadContactDetails();

            // Set the add contact tooltip text
            if (ServiceLocator.Current.GetInstance<IUnityContainer>().Resolve<IFlareCapabilityManager>().CanDo(FlareCapabilityIdentifier.ManagePersonalContacts))
            {
                // This writes the field directly, so no AddContactToolTip change notification is
                // raised. That is enough only because the view has not bound yet during
                // construction.
                this.addContactToolTip = Resources.Tooltip_ExpandedPersonalContactCard_AddContact;
            }
            else
            {
                this.addContactToolTip = Resources.Tooltip_ExpandedContactCard_AddContact;
            }
           
        }
        #endregion

        #region IUpdatable Members

        /// <summary>
        /// Updates the contact details information.
        /// </summary>
        public void Update()
        {
            //refresh all bindings
            //all the xaml binded properties need to listen to
            //PropertyChanged event to get notified.
            this.OnPropertyChanged("Contact");            
        }

        /// <summary>
        /// Detaches the service handlers added in the constructor.
        /// </summary>
        public void RemoveEventHandlers()
        {
            this.instantMessageService.InstantMessageLogin -= this.InstantMessageLoginHandler;
            this.instantMessageService.InstantMessageLogout -= this.InstantMessageLoginHandler;
            this.loginService.LoginStatusChanged -= this.LoginStatusChangedHandler;
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Loads all the contact details information.
        /// </summary>
        private void LoadContactDetails()
        {
            // Load phone numbers
            this.LoadPhoneNumbers();

            // Load mail addresses
            this.LoadMailAddresses();

            // Load video numbers
            this.LoadVideoNumbers();

            // Load instant message addresses
            this.LoadInstantMessageAddresses();
        }

        /// <summary>
        /// Loads the phone numbers.
        /// </summary>
        private void LoadPhoneNumbers()
        {
            // Convert the contact phone numbers into observable collection
            this.PhoneNumbers = new ObservableCollection<AlternateContactEndpoints>();

            // Get all the phone numbers of the contact
            foreach (IContactAddress contactAddress in this.Contact.PhoneAddresses)
            {
                //Add each contact number to phone numbers collection
                this.PhoneNumbers.Add(
                    new AlternateContactEndpoints()
                        {
                            Type = contactAddress.AddressSubtype.GetLocalizedStringValueFromEnum()
                            , Number = contactAddress.Address
                        });
            }

            // Check whether phone numbers available
            if (this.PhoneNumbers.Count > 0)
            {
                // Set the first phone number as a default phone number
                this.PhoneNumbers.First().IsDefault = true;

                // Set the callback number tool tip text
                this.ToolTipText = string.Format(
                    System.Globalization.CultureInfo.CurrentUICulture,
                    "{0}: {1}",
                    this.PhoneNumbers.First().Type,
                    this.PhoneNumbers.First().Number);
            }
            else
            {
                // Disable the call context menu if no phone number associated with a contact.
                this.IsPhoneNumbersContextMenuEnabled = false;

                //Disable the video context menu if no phone number associated with a video call.
                this.IsVideoNumbersContextMenuEnabled = false;

                // Set the callback number tool tip text
                this.ToolTipText = Resources.Tooltip_NoContactNumbersAvailable;
            }

            // Check whether phone icon enabled or not
            this.CheckPhoneIconEnabled();

            // Update the Phone Menu items
            this.PhoneMenuItems = this.GetContactPhoneMenuItems(this.Contact);
        }

        /// <summary>
        /// Gets the contact phone number menu items.
        /// </summary>
        /// <param name="contact">
        /// The contact data.
        /// </param>
        /// <returns>
        /// returns contact menu items if contact is not null.
        /// </returns>
        private ObservableCollection<MenuItemModelBase> GetContactPhoneMenuItems(IContact contact)
        {
            // Stays null when the contact has no phone address. Callers bind the null collection
            // as is.
            ObservableCollection<MenuItemModelBase> phoneNumberMenuItems = null;

            if (contact.HasPhoneAddress)
            {
                // Fetch the Phone Address List into separate list of MenuItemModel
                var menuItemList = from address in
                                      contact.PhoneAddresses
                                   select
                                      new MenuItemModel
                                      {
                                          Header = address.Address,
                                          InputGestureText = address.AddressSubtype.GetLocalizedStringValueFromEnum(),
                                          IconType = FlareIconType.Telephone,
                                          MenuCommandParameter = address.Address,
                                          MenuCommand = this.ContextMenuCallContactCommand,
                                          IsCheckable = false
                                      };

                // Convert the Observable collection of Menumodel to Menumodelbase
                phoneNumberMenuItems = new ObservableCollection<MenuItemModelBase>(menuItemList.ToList<MenuItemModelBase>());

                // Now insert a separator after every entries
                for (int idx = 1; idx < phoneNumberMenuItems.Count; idx += 2)
                {
                    // Inserting at odd indexes puts separators only between entries, never after
                    // the last. For example, A,B,C becomes A,S,B,C at index 1, then A,S,B,S,C at
                    // index 3. The loop stops at 5 because Count is 5.
                    phoneNumberMenuItems.Insert(idx, new MenuItemSeparator());
                }

                // Set the first entry to IsChecked=True, as by Default its Checked
                MenuItemModel Firstitem = phoneNumberMenuItems.FirstOrDefault() as MenuItemModel;
                // The cast yields null if the first element is ever not a MenuItemModel. After the
                // separator loop, index 0 is always an address entry.
                if (Firstitem != null)
                {
                    Firstitem.IsChecked = true;
                }
            }

            return phoneNumberMenuItems;
        }

        /// <summary>
        /// Loads the Video numbers.
        /// </summary>
        private void LoadVideoNumbers()
        {
            // Convert the contact phone numbers into observable collection
            this.VideoNumbers = new ObservableCollection<AlternateContactEndpoints>();

            // Get all the phone numbers of the contact
            foreach (IContactAddress contactAddress in this.Contact.PhoneAddresses)
            {
                //Add each contact number to video numbers collection
                this.VideoNumbers.Add(
                    new AlternateContactEndpoints()
                    {
                        Type = contactAddress.AddressSubtype.GetLocalizedStringValueFromEnum()
                        , Number = contactAddress.Address
                    });
            }

            // Check whether video numbers available
            if (this.VideoNumbers.Count > 0)
            {
                // Set the first video number as a default video number
                this.VideoNumbers.First().IsDefault = true;

                // Tooltip_VideoDisabled is used as a format string, so it is expected to take the
                // address type as {0} and the number as {1}.
                if (!this.IsVideoEnabled)
                {
                    // Set the video number tool tip text
                    this.VideoToolTipText = string.Format(
                        System.Globalization.CultureInfo.CurrentUICulture,
                        Resources.Tooltip_VideoDisabled,
                        this.VideoNumbers.First().Type,
                        this.VideoNumbers.First().Number);
                }
                else
                {
                    // Set the video number tool tip text
                    this.VideoToolTipText = string.Format(
                        System.Globalization.CultureInfo.CurrentUICulture,
                        "{0}: {1}",
                        this.VideoNumbers.First().Type,
                        this.VideoNumbers.First().Number);
                }
            }
            else
            {
                // Set the video number tool tip text
                this.VideoToolTipText = Resources.Tooltip_NoContactNumbersAvailable;
            }

            // This overwrites the false set in LoadPhoneNumbers. Video entries come from
            // PhoneAddresses too, so both methods agree on the outcome. Still, LoadVideoNumbers
            // must run after LoadPhoneNumbers for this value to be the final one.
            this.IsVideoNumbersContextMenuEnabled = this.VideoNumbers.Count > 0;
            this.CanShowVideoNumbersContextMenu = this.VideoNumbers.Count > 0;

            // Check whether video icon enabled or not
            this.CheckVideoIconEnabled();

            // Update the Video Menu items
            this.VideoMenuItems = this.GetContactVideoMenuItems(this.Contact);
        }

        /// <summary>
        /// Gets the contact Video menu items.
        /// </summary>
        /// <param name="contact">
        /// The contact data.
        /// </param>
        /// <returns>
        /// returns contact menu items if contact is not null.
        /// </returns>
        private ObservableCollection<MenuItemModelBase> GetContactVideoMenuItems(IContact contact)
        {
            // Built from PhoneAddresses, like the phone menu, but each entry targets the video
            // context-menu command. The result is null when the contact has no phone address.
            ObservableCollection<MenuItemModelBase> videoNumberMenuItems = null;

            if (contact.HasPhoneAddress)
            {
                // Fetch the address List into separate list of MenuItemModel
                var menuItemList = from address in
                                      contact.PhoneAddresses
                                   select
                                      new MenuItemModel
                                      {
                                          Header = address.Address,
                                          InputGestureText = address.AddressSubtype.GetLocalizedStringValueFromEnum(),
                                          IconType = FlareIconType.Videocall,
                                          MenuCommandParameter = address.Address,
                                          MenuCommand = this.ContextMenuVideoCallContactCommand,
                                          IsCheckable = false
                                      };

                // Convert the Observable collection of Menumodel to Menumodelbase
                videoNumberMenuItems = new ObservableCollection<MenuItemModelBase>(menuItemList.ToList<MenuItemModelBase>());

                // Now insert a separator after every entries
                for (int idx = 1; idx < videoNumberMenuItems.Count; idx += 2)
                {
                    // Same between-entries separator rule as the phone menu. With n addresses
                    // there are n-1 separators.
                    videoNumberMenuItems.Insert(idx, new MenuItemSeparator());
                }

                // Set the first entry to IsChecked=True, as by Default its Checked
                MenuItemModel Firstitem = videoNumberMenuItems.FirstOrDefault() as MenuItemModel;
                if (Firstitem != null)
                {
                    Firstitem.IsChecked = true;
                }
            }

            return videoNumberMenuItems;
        }

        /// <summary>
        /// Loads the mail addresses.
        /// </summary>
        private void LoadMailAddresses()
        {
            // Convert the contact mail addresses into observable collection
            this.MailAddresses = new ObservableCollection<AlternateContactEndpoints>();

            // Get all the mail addresses of the contact
            foreach (IContactAddress contactAddress in this.Contact.EmailAddresses)
            {
                // The type is left empty because email entries carry no subtype. The tooltip uses
                // the Label_Email resource instead.
                this.MailAddresses.Add(
                        new AlternateContactEndpoints()
                        {
                            Type = string.Empty
                            , Number = contactAddress.Address
                        });
            }

            // Check whether mail address available
            if (this.MailAddresses.Count > 0)
            {
                // Set the first mail as a default mail address
                this.MailAddresses.First().IsDefault = true;

                // Set the email number tool tip text
                this.EmailToolTipText = string.Format(
                    System.Globalization.CultureInfo.CurrentUICulture,
                    "{0}: {1}",
                    Resources.Label_Email,
                    this.MailAddresses.FirstOrDefault().Number);
            }
            else
            {
                // Set the email number tool tip text
                this.EmailToolTipText = Resources.Tooltip_NoEmailAddressesAvailable;
            }

            // The email menu depends only on having an address, not on login state.
            // CheckEmailIconEnabled follows the same rule.
            this.IsMailContextMenuEnabled = this.MailAddresses.Count > 0;
            this.CanShowMailContextMenu = this.MailAddresses.Count > 0;

            // Check whether email icon enabled or not
            this.CheckEmailIconEnabled();

            // Update the Email Menu items
            this.EmailMenuItems = this.GetContactEmailMenuItems(this.Contact);
        }

        /// <summary>
        /// Loads the instant message addresses.
        /// </summary>
        private void LoadInstantMessageAddresses()
        {
            // Convert the contact instant message addresses into observable collection
            this.InstantMessageAddresses = new ObservableCollection<AlternateContactEndpoints>();

            // Get all the instant message addresses of the contact
            foreach (IContactAddress contactAddress in this.Contact.ChatAddresses)
            {
                // Chat entries also get an empty type. The tooltip prefix comes from
                // Label_InstantMessage_Abbreviation.
                this.InstantMessageAddresses.Add(new AlternateContactEndpoints()
                        {
                            Type = string.Empty
                            , Number = contactAddress.Address
                        });
            }

            // Check whether instant message address available
            if (this.InstantMessageAddresses.Count > 0)
            {
                // Set the first instant message address as a default instant message address
                this.InstantMessageAddresses.First().IsDefault = true;

                // Set the instant message tool tip text
                this.InstantMessageToolTipText = string.Format(
                    System.Globalization.CultureInfo.CurrentUICulture,
                    "{0}: {1}",
                    Resources.Label_InstantMessage_Abbreviation,
                    this.InstantMessageAddresses.FirstOrDefault().Number);
            }
            else
            {
                this.InstantMessageToolTipText = Resources.Tooltip_NoInstantMessageAddressesAvailable;
            }

            this.IsInstantMessageContextMenuEnabled = this.InstantMessageAddresses.Count > 0;
            this.CanShowInstantMessageContextMenu = this.InstantMessageAddresses.Count > 0;

            //Create Instant message Context Menu items  
            this.CheckInstantMessageIconEnabled();
            // This assigns the field directly, so no InstantMessageMenuItems change notification
            // is raised here.
            instantMessageMenuItems = this.GetContactInstantMessageMenuItems(this.Contact);

            // Federated colours are applied after the menu is built. UpdateFederatedPresence does
            // nothing while the menu is null or empty.
            if (this.Contact.ContactCapabilities.CanShowFederatedPresence)
            {
                // Passes the contact field, which is the same instance the Contact property
                // returns.
                UpdateFederatedPresence(contact);
            }
        }

        /// <summary>
        /// Checks the Phone Icon Whether the Icon should be Enabled or not.
        /// </summary>
        private void CheckPhoneIconEnabled()
        {
            // The phone icon needs at least one number and an active login. It is recalculated on
            // every LoginStatusChanged event.
            this.PhoneCallIconEnabled = 
                (this.PhoneNumbers.Count > 0 && this.loginService.IsLoggedIn)
                ;

            // This lets any CanExecute bound to the command re-query after the enabled state
            // changes.
            this.CallContactCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Checks the Video Icon Whether the Icon should be Enabled or not.
        /// </summary>
        private void CheckVideoIconEnabled()
        {
            // Video additionally needs the isVideoEnabled flag fixed at construction. If that flag
            // is false, the icon stays off whatever the login state.
            this.VideoIconEnabled = 
                (this.VideoNumbers.Count > 0 && this.loginService.IsLoggedIn && this.IsVideoEnabled )
                ;

            this.VideoCallContactCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Checks the Instant Message Icon Whether the Icon should be Enabled or not.
        /// </summary>
        private void CheckInstantMessageIconEnabled()
        {
            // Chat needs an address, a login and messaging enabled on the service. The service
            // state can change through its login and logout events.
            this.InstantMessageIconEnabled = 
                (this.InstantMessageAddresses.Count > 0 && this.loginService.IsLoggedIn && this.instantMessageService.IsInstantMessagingEnabled)
                ;

            this.InstantMessageContactCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Checks the Email Icon Whether the Icon should be Enabled or not.
        /// </summary>
        private void CheckEmailIconEnabled()
        {
            // Unlike the other channels, email does not depend on login state.
            this.EmailIconEnabled = this.MailAddresses.Count > 0;
            this.EmailContactCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Gets the contact email menu items.
        /// </summary>
        /// <param name="contact">
        /// The contact data.
        /// </param>
        /// <returns>
        /// returns contact menu items if contact is not null.
        /// </returns>
        private ObservableCollection<MenuItemModelBase> GetContactEmailMenuItems(IContact contact)
        {
            ObservableCollection<MenuItemModelBase> emailAddressMenuItems = null;

            if (contact.HasEmailAddress)
            {
                // Fetch the Email Address List into separate list of MenuItemModel
                var menuItemList = from address in
                                      contact.EmailAddresses
                                   select
                                      new MenuItemModel
                                      {
                                          Header = address.Address,
                                          InputGestureText = Resources.Label_Email,
                                          IconType = FlareIconType.EmailConnected,
                                          MenuCommandParameter = address.Address,
                                          MenuCommand = this.ContextMenuEmailContactCommand,
                                          IsCheckable = false
                                      };

                // Convert the Observable collection of Menumodel to Menumodelbase
                emailAddressMenuItems = new ObservableCollection<MenuItemModelBase>(menuItemList.ToList<MenuItemModelBase>());

                // Now insert a separator after every entries
                for (int idx = 1; idx < emailAddressMenuItems.Count; idx += 2)
                {
                    emailAddressMenuItems.Insert(idx, new MenuItemSeparator());
                }

                // Set the first entry to IsChecked=True, as by Default its Checked
                MenuItemModel Firstitem = emailAddressMenuItems.FirstOrDefault() as MenuItemModel;
                if (Firstitem != null)
                {
                    Firstitem.IsChecked = true;
                }
            }

            return emailAddressMenuItems;
        }


        /// <summary>
        /// InstantMessage Login Handler.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">EventArgs.</param>
        protected void InstantMessageLoginHandler(object sender, EventArgs e)
        {
            // Only the chat icon depends on messaging state, so phone and video are left
            // untouched.
            this.CheckInstantMessageIconEnabled();
        }

        /// <summary>
        /// Login status changed Handler.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">LoginStatusChanged.</param>
        protected void LoginStatusChangedHandler(object sender, LoginStatusEventArgs e)
        {
            // A login change affects every channel gated on IsLoggedIn. Email is not rechecked
            // because it ignores login.
            this.CheckPhoneIconEnabled();
            this.CheckVideoIconEnabled();
            this.CheckInstantMessageIconEnabled();
        }

        /// <summary>
        /// Gets the contact instant message menu items.
        /// </summary>
        /// <param name="contact">
        /// The contact.
        /// </param>
        /// <returns>
        /// returns contact menu items if contact is not null.
        /// </returns>
        private ObservableCollection<MenuItemModelBase> GetContactInstantMessageMenuItems(IContact contact)
        {
            // Returns null when the contact has no chat address.
            ObservableCollection<MenuItemModelBase> instantMessageMenuItems = null;

            if (contact.HasChatAddress)
            {
                // Fetch the Chat Address List into separate list of MenuItemModel
                var menuItemList = from address in contact.ChatAddresses
                                   select
                                      new MenuItemModel
                                      {
                                          // MenuCommandParameter is the IContactAddress object
                                          // here, not the address string. UpdateFederatedPresence
                                          // relies on this to match presence entries, so changing
                                          // it to a string would stop all presence colouring.
                                          Header = address.Address,
                                          InputGestureText = address.AddressSubtype.GetLocalizedStringValueFromEnum(),
                                          IconType = FlareIconType.InstantMessegeConnectedBeta,
                                          MenuCommandParameter = address,
                                          MenuCommand = this.ContextMenuInstantMessageContactCommand,
                                          IsCheckable = false
                                      };

                // Convert the Observable collection of Menumodel to Menumodelbase
                instantMessageMenuItems = 
                    new ObservableCollection<MenuItemModelBase>(menuItemList.ToList<MenuItemModelBase>());

                // Now insert a separator after every entries
                for (int idx = 1; idx < instantMessageMenuItems.Count; idx += 2)
                {
                    instantMessageMenuItems.Insert(idx, new MenuItemSeparator());
                }

                // Set the first entry to IsChecked=True, as by Default its Checked
                MenuItemModel firstItem = instantMessageMenuItems.FirstOrDefault() as MenuItemModel;
                if (firstItem != null)
                {
                    firstItem.IsChecked = true;
                }

                // Show a default presence color for these contact types
                if (contact.ContactType == ContactType.Unified || contact.ContactType == ContactType.Unity)
                {
                    // Every entry of these contact types starts with the OutOfOffice colour. Any
                    // federated presence applied later overrides it only for matching addresses.
                    foreach (MenuItemModelBase menuItemModelBase in instantMessageMenuItems)
                    {
                        //set the image to blue or hidden; convert to web color
                        if (menuItemModelBase is MenuItemModel)
                        {
                            MenuItemModel menuItemModel = menuItemModelBase as MenuItemModel;
                            menuItemModel.IconVisibility = Visibility.Visible;
                            menuItemModel.FillColor = UserPresenceToColor(ChannelPresenceState.OutOfOffice);
                        }
                    }
                }
            }

            return instantMessageMenuItems;
        }

        /// <summary>
        /// Convert user presence state to color in XAML
        /// </summary>
        /// <param name="channelPresenceState">
        /// The channelPresenceState.
        /// </param>
        /// <returns>
        /// returns a string containing the color
        /// </returns>
        private string UserPresenceToColor(ChannelPresenceState channelPresenceState)
        {
            //Return the code for respective color type
            string brushColor = string.Empty;

            // The colours are ARGB hex strings for the XAML binding. Any state without its own
            // case, including future enum values, gets the default colour.
            switch (channelPresenceState)
            {
                case ChannelPresenceState.Available: 
                    brushColor = "#FF89BB44"; // Light Green
                    break;

                case ChannelPresenceState.Away: 
                    brushColor = "#FFFFE000"; // Yellow
                    break;

                case ChannelPresenceState.Busy: 
                    brushColor = "#FFD71F26"; // Red
                    break;

                case ChannelPresenceState.OutOfOffice: 
                    brushColor = "#FFCECECE"; // Light Grey
                    break;

                default: 
                    brushColor = "#FF8A9299"; // Dark Grey
                    break;
            }

            return brushColor;
        }

        /// <summary>
        /// Updates the instant message menu items with the federated presence of the contact.
        /// </summary>
        /// <param name="contact">The contact.</param>
        public void UpdateFederatedPresence(IContact contact)
        {
            // Does nothing until the chat menu has been built with at least one entry.
            if (this.instantMessageMenuItems != null && this.instantMessageMenuItems.Count > 0)
            {
                // Each presence key is compared against every menu entry, so the cost is keys ×
                // entries. Entries with no matching key keep whatever colour and visibility they
                // already had.
                foreach (KeyValuePair<string, ChannelPresenceState> kvp in contact.FederatedIMPresence)
                {
                    foreach (MenuItemModelBase menuItemModelBase in this.instantMessageMenuItems)
                    {
                        //set the image to blue or hidden; convert to web color
                        if (menuItemModelBase is MenuItemModel)
                        {
                            MenuItemModel menuItemModel = menuItemModelBase as MenuItemModel;
                            // Separators and entries whose parameter is not an IContactAddress are
                            // skipped. Only chat entries carry an address object.
                            if (menuItemModel.MenuCommandParameter is IContactAddress)
                            {
                                IContactAddress contactAddress = menuItemModel.MenuCommandParameter as IContactAddress;
                                // Matching uses exact, case-sensitive string equality between the
                                // presence key and the address.
                                if (contactAddress != null && contactAddress.Address == kvp.Key)
                                {
                                    menuItemModel.IconVisibility = Visibility.Visible;
                                    menuItemModel.FillColor = UserPresenceToColor(kvp.Value);
                                }
                            }
                        }
                    }
                }
            }
        }
        #endregion

        #region Events
        /// <summary>
        /// Additional event for  contact handler
        /// </summary>
        public event EventHandler ContactAdding;

        /// <summary>
        /// Raises the ContactAdding event.
        /// </summary>
        /// <param name="e">Event Argument.</param>
        protected void OnContactAdding(EventArgs e)
        {
            // The delegate is copied to a local before the null check, so an unsubscribe between
            // the check and the call cannot cause a null invocation.
            EventHandler handler = this.ContactAdding;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        #endregion
    }
}
