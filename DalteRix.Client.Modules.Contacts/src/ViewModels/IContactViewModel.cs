namespace DalteRix.Client.Modules.Contacts.ViewModels
{
    using System.Collections.ObjectModel;

    using DalteRix.Client.Modules.Contacts.Models;

    using global::Flare.AggregatedContactsService.Interfaces;
    using global::Flare.Framework.Models;
    using Microsoft.Practices.Prism.Commands;

    /// <summary>
    /// Contact View Model
    /// </summary>
    public interface IContactViewModel : IFanBladeModel
    {
        #region public properties

        /// <summary>
        /// Gets or sets the tool tip text.
        /// </summary>
        string ToolTipText { get; set; }

        /// <summary>
        /// Gets or sets the email tool tip text.
        /// </summary>
        string EmailToolTipText { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [email icon enabled].
        /// </summary>
        bool EmailIconEnabled { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [video icon enabled].
        /// </summary>
        bool VideoIconEnabled { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [phone call icon enabled].
        /// </summary>
        bool PhoneCallIconEnabled { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [instant message icon enabled].
        /// </summary>
        bool InstantMessageIconEnabled { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance [can show contact numbers context menu].
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance [can show contact numbers context menu]; otherwise, <c>false</c>.
        /// </value>
        bool CanShowContactNumbersContextMenu { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance [can show video numbers context menu].
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance [can show video numbers context menu]; otherwise, <c>false</c>.
        /// </value>
        bool CanShowVideoNumbersContextMenu { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance [can show mail context menu].
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance [can show mail context menu]; otherwise, <c>false</c>.
        /// </value>
        bool CanShowMailContextMenu { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [can show instant message context menu].
        /// </summary>
        /// <value>
        /// <c>true</c> if [can show instant message context menu]; otherwise, <c>false</c>.
        /// </value>
        bool CanShowInstantMessageContextMenu { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is context menu open.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is context menu open; otherwise, <c>false</c>.
        /// </value>
        bool IsContextMenuOpen { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance can enable contact information.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance can enable contact information; otherwise, <c>false</c>.
        /// </value>
        bool CanEnableContactInformation { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance can show contact information.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance can show contact information; otherwise, <c>false</c>.
        /// </value>
        bool CanGetContactInformation { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance can enable add contact.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance can enable add contact; otherwise, <c>false</c>.
        /// </value>
        bool CanEnableAddContact { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance can add contact.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance can add contact; otherwise, <c>false</c>.
        /// </value>
        bool CanAddContact { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance can enable delete contact.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance can enable delete contact; otherwise, <c>false</c>.
        /// </value>
        bool CanEnableDeleteContact { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance can delete contact.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance can delete contact; otherwise, <c>false</c>.
        /// </value>
        bool CanDeleteContact { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether is phone numbers context menu enabled.
        /// </summary>
        /// <value>
        /// <c>true</c> if is phone numbers context menu enabled; otherwise, <c>false</c>.
        /// </value>
        bool IsPhoneNumbersContextMenuEnabled { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether is video numbers context menu enabled.
        /// </summary>
        /// <value>
        /// <c>true</c> if is video numbers context menu enabled; otherwise, <c>false</c>.
        /// </value>
        bool IsVideoNumbersContextMenuEnabled { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [is instant message context menu enabled].
        /// </summary>
        /// <value>
        /// <c>true</c> if [is instant message context menu enabled]; otherwise, <c>false</c>.
        /// </value>
        bool IsInstantMessageContextMenuEnabled { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether is email enabled.
        /// </summary>
        /// <value>
        /// <c>true</c> if is email enabled; otherwise, <c>false</c>.
        /// </value>
        bool IsEmailEnabled { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether is phone enabled.
        /// </summary>
        /// <value>
        /// <c>true</c> if is phone enabled; otherwise, <c>false</c>.
        /// </value>
        bool IsPhoneEnabled { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether is video enabled.
        /// </summary>
        /// <value>
        /// <c>true</c> if is video enabled; otherwise, <c>false</c>.
        /// </value>
        bool IsVideoEnabled { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [is instant message enabled].
        /// </summary>
        /// <value>
        /// <c>true</c> if [is instant message enabled]; otherwise, <c>false</c>.
        /// </value>
        bool IsInstantMessageEnabled { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is mail context menu enabled.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is mail context menu enabled; otherwise, <c>false</c>.
        /// </value>
        bool IsMailContextMenuEnabled { get; set; }

        /// <summary>
        /// Gets or sets the contact.
        /// </summary>
        /// <value>
        /// The contact.
        /// </value>
        IContact Contact { get; set; }

        /// <summary>
        /// Gets or sets the call contact command.
        /// </summary>
        /// <value>
        /// The call contact command.
        /// </value>
        DelegateCommand<string> CallContactCommand { get; set; }

        /// <summary>
        /// Gets or sets the video call contact command.
        /// </summary>
        /// <value>
        /// The video call contact command.
        /// </value>
        DelegateCommand<string> VideoCallContactCommand { get; set; }

        /// <summary>
        /// Gets or sets the email contact command.
        /// </summary>
        /// <value>
        /// The email contact command.
        /// </value>
        DelegateCommand<string> EmailContactCommand { get; set; }

        /// <summary>
        /// Gets or sets the instant message contact command.
        /// </summary>
        /// <value>
        /// The instant message contact command.
        /// </value>
        DelegateCommand<object> InstantMessageContactCommand { get; set; }

        /// <summary>
        /// Gets or sets the add contact command.
        /// </summary>
        /// <value>
        /// The add contact command.
        /// </value>
        DelegateCommand<IContact> AddContactCommand { get; set; }

        /// <summary>
        /// Gets or sets the delete contact command.
        /// </summary>
        /// <value>
        /// The delete contact command.
        /// </value>
        DelegateCommand<IContact> DeleteContactCommand { get; set; }

        /// <summary>
        /// Gets or sets the context menu call contact command.
        /// </summary>
        DelegateCommand<string> ContextMenuCallContactCommand { get; set; }

        /// <summary>
        /// Gets or sets the context menu video call contact command.
        /// </summary>
        DelegateCommand<string> ContextMenuVideoCallContactCommand { get; set; }

        /// <summary>
        /// Gets or sets the context menu email contact command.
        /// </summary>
        DelegateCommand<string> ContextMenuEmailContactCommand { get; set; }

        /// <summary>
        /// Gets or sets the context menu instant message contact command.
        /// </summary>
        DelegateCommand<object> ContextMenuInstantMessageContactCommand { get; set; }

        /// <summary>
        /// Gets or sets the phone numbers.
        /// </summary>
        /// <value>
        /// The phone numbers.
        /// </value>
        ObservableCollection<AlternateContactEndpoints> PhoneNumbers { get; set; }

        /// <summary>
        /// Gets or sets the video numbers.
        /// </summary>
        /// <value>
        /// The video numbers.
        /// </value>
        ObservableCollection<AlternateContactEndpoints> VideoNumbers { get; set; }

        /// <summary>
        /// Gets or sets the mail addresses.
        /// </summary>
        ObservableCollection<AlternateContactEndpoints> MailAddresses { get; set; }

        /// <summary>
        /// Gets or sets the instant message addresses.
        /// </summary>
        /// <value>
        /// The instant message addresses.
        /// </value>
        ObservableCollection<AlternateContactEndpoints> InstantMessageAddresses { get; set; }

        #endregion public properties
    }
}
