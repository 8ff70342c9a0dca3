/*
 * Turns three server settings into editable fields and back. The first SIP controller is split
 * into address, port and a TCP/TLS flag; any further controllers are kept as text and appended
 * again unchanged when the string is rebuilt. UpdateSettings fills the fields from a server value
 * and stores the rebuilt form in previousEntries as the restore point. ValidateEntries moves that
 * restore point to the current fields only when every check passes. ChangedSettings compares the
 * current fields against previousEntries, and RestorePreviousEntries writes them back into the
 * fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using Flare.ConfigurationService.Interfaces;
using Flare.SettingsView.Properties;
using Framework.Base;
using SparkManager;

namespace Flare.SettingsView.ViewModels
{
    /// <summary>
    /// View model of the server page: the SIP proxy (first entry of "SipControllerList",
    /// "ip:port;transport=tcp|tls"), the SIP domain and the presence server.
    /// </summary>
    public class ServerSettingsViewModel : ViewModelBase, IServerSettingsViewModel
    {
        /// <summary>
        /// These names are the keys of previousEntries, of CurrentEntries and of the dictionary
        /// ChangedSettings returns; UpdateSettings ignores every other name.
        /// </summary>
        private const string SipControllerList = "SipControllerList";
        private const string SipDomain = "SipDomain";
        private const string PresenceServerList = "PresenceServerList";

        /// <summary>
        /// Values last received from (or accepted for) the server, by setting name.
        /// </summary>
        private readonly Dictionary<string, string> previousEntries = new Dictionary<string, string>();
        /// <summary>
        /// The fields start empty rather than null so that CurrentEntries can trim them before any
        /// server value has arrived.
        /// </summary>
        private string serverIP = string.Empty;
        private string serverPort = string.Empty;
        private string domain = string.Empty;
        private string presenceServerIP = string.Empty;
        private bool isTcp;
        private bool isTls;
        private bool isChangePasswordButtonVisible;

        /// <summary>
        /// Controllers after the first one in "SipControllerList"; they are kept as they are.
        /// </summary>
        private string otherControllers = string.Empty;

        /// <inheritdoc />
        public IConfigurationService ConfigService { get; set; }

        /// <inheritdoc />
        public string ErrorMessage { get; private set; }

        /// <inheritdoc />
        public bool IsChangePasswordButtonVisible
        {
            get { return this.isChangePasswordButtonVisible; }
            set
            {
                this.isChangePasswordButtonVisible = value;
                this.NotifyOfPropertyChanged(() => this.IsChangePasswordButtonVisible);
            }
        }

        /// <summary>
        /// Gets or sets the SIP proxy address.
        /// </summary>
        public string ServerIP
        {
            get { return this.serverIP; }
            set
            {
                this.serverIP = value;
                this.NotifyOfPropertyChanged(() => this.ServerIP);
            }
        }

        /// <summary>
        /// Gets or sets the SIP proxy port.
        /// </summary>
        public string ServerPort
        {
            get { return this.serverPort; }
            set
            {
                this.serverPort = value;
                this.NotifyOfPropertyChanged(() => this.ServerPort);
            }
        }

        /// <summary>
        /// Gets or sets the SIP domain.
        /// </summary>
        public string Domain
        {
            get { return this.domain; }
            set
            {
                this.domain = value;
                this.NotifyOfPropertyChanged(() => this.Domain);
            }
        }

        /// <summary>
        /// Gets or sets the presence server address.
        /// </summary>
        public string PresenceServerIP
        {
            get { return this.presenceServerIP; }
            set
            {
                this.presenceServerIP = value;
                this.NotifyOfPropertyChanged(() => this.PresenceServerIP);
            }
        }

        /// <summary>
        /// Gets or sets whether SIP runs over TCP; TCP and TLS exclude each other.
        /// </summary>
        public bool IsTcp
        {
            get { return this.isTcp; }
            set
            {
                // Setting this to true clears IsTls through its property; that call passes false,
                // so it does not clear IsTcp in turn and the setters do not recurse.
                this.isTcp = value;
                if (value)
                {
                    this.IsTls = false;
                }

                this.NotifyOfPropertyChanged(() => this.IsTcp);
            }
        }

        /// <summary>
        /// Gets or sets whether SIP runs over TLS; TCP and TLS exclude each other.
        /// </summary>
        public bool IsTls
        {
            get { return this.isTls; }
            set
            {
                this.isTls = value;
                if (value)
                {
                    this.IsTcp = false;
                }

                this.NotifyOfPropertyChanged(() => this.IsTls);
            }
        }

        /// <inheritdoc />
        public Dictionary<string, string> ChangedSettings()
        {
            var changed = new Dictionary<string, string>();
            foreach (KeyValuePair<string, string> entry in this.CurrentEntries())
            {
                string previous;
                // A setting with no restore point counts as changed, so before any server value or
                // successful validation all three settings are reported.
                if (!this.previousEntries.TryGetValue(entry.Key, out previous) || previous != entry.Value)
                {
                    changed.Add(entry.Key, entry.Value);
                }
            }

            return changed;
        }

        /// <inheritdoc />
        public void RestorePreviousEntries()
        {
            // Clears the message left by a failed ValidateEntries along with the field values.
            this.ErrorMessage = string.Empty;
            foreach (KeyValuePair<string, string> entry in this.previousEntries.ToList())
            {
                this.FillEntry(entry.Key, entry.Value);
            }
        }

        /// <inheritdoc />
        public void UpdateSettings(string settingName, Value settingValue)
        {
            if (settingName == SipControllerList || settingName == SipDomain || settingName == PresenceServerList)
            {
                // A missing string is treated as empty so FillEntry's IndexOf and Split calls have
                // text to work on.
                string text = settingValue.stringValue ?? string.Empty;
                this.FillEntry(settingName, text);
                // The restore point is read back in rebuilt form, not as the raw text. Values that
                // differ from it only in transport case, surrounding spaces or extra presence
                // servers are therefore not reported as changed.
                this.previousEntries[settingName] = this.CurrentEntries()[settingName];
            }
        }

        /// <inheritdoc />
        public bool ValidateEntries()
        {
            int port;
            // The checks run in order and only the first failure sets ErrorMessage. For example, a
            // bad address hides a bad port until the address is fixed.
            if (!IsIPAddress(this.ServerIP))
            {
                this.ErrorMessage = Resources.Error_InvalidIPAddress;
            }
            else if (!int.TryParse(this.ServerPort, out port) || port < 1 || port > 65535)
            {
                this.ErrorMessage = Resources.Error_InvalidPort;
            }
            else if (string.IsNullOrWhiteSpace(this.Domain) || Uri.CheckHostName(this.Domain.Trim()) == UriHostNameType.Unknown)
            {
                this.ErrorMessage = Resources.Error_InvalidDomain;
            }
            else if (!string.IsNullOrWhiteSpace(this.PresenceServerIP) && !IsIPAddress(this.PresenceServerIP))
            {
                this.ErrorMessage = Resources.Error_InvalidPresenceServerIPAddress;
            }
            else
            {
                // The values are accepted: they become the restore point.
                this.ErrorMessage = string.Empty;
                // The restore point moves only on success, so a failed validation still lets
                // RestorePreviousEntries return to the last accepted values.
                foreach (KeyValuePair<string, string> entry in this.CurrentEntries())
                {
                    this.previousEntries[entry.Key] = entry.Value;
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Whether the text is a full IPv4 (four parts) or an IPv6 address.
        /// </summary>
        private static bool IsIPAddress(string text)
        {
            IPAddress address;
            if (string.IsNullOrWhiteSpace(text) || !IPAddress.TryParse(text.Trim(), out address))
            {
                return false;
            }

            // IPAddress.TryParse accepts shortened IPv4 forms such as "10.1". The four-part count
            // rejects them, while IPv6 addresses skip this count.
            return address.AddressFamily == AddressFamily.InterNetworkV6 || text.Trim().Split('.').Length == 4;
        }

        /// <summary>
        /// The settings as the page now shows them, by setting name.
        /// </summary>
        private Dictionary<string, string> CurrentEntries()
        {
            // Address and port are trimmed and joined, so the text compared and sent never carries
            // the user's stray spaces.
            string controller = this.ServerIP.Trim() + ServerControllerListDelimiter.ServerIPPortDelimiter + this.ServerPort.Trim();
            // With neither flag set, no transport part is added and the controller is only address
            // and port.
            if (this.IsTcp || this.IsTls)
            {
                controller += ServerControllerListDelimiter.ServerIPTransportDelimiter + ServerControllerListDelimiter.Transport + (this.IsTls ? "tls" : "tcp");
            }

            // otherControllers still begins with its list delimiter, so appending it restores the
            // original separation between controllers.
            return new Dictionary<string, string>
            {
                { SipControllerList, controller + this.otherControllers },
                { SipDomain, this.Domain.Trim() },
                { PresenceServerList, this.PresenceServerIP.Trim() }
            };
        }

        /// <summary>
        /// Shows one setting's text on the page.
        /// </summary>
        private void FillEntry(string settingName, string text)
        {
            switch (settingName)
            {
                case SipControllerList:
                    // The text is cut at the first controller delimiter. The remainder keeps that
                    // delimiter so CurrentEntries can append it as it is.
                    int listDelimiter = text.IndexOf(ServerControllerListDelimiter.ServerControllerDelimiter, StringComparison.Ordinal);
                    string first = listDelimiter < 0 ? text : text.Substring(0, listDelimiter);
                    this.otherControllers = listDelimiter < 0 ? string.Empty : text.Substring(listDelimiter);

                    string[] addressAndTransport = first.Split(new[] { ServerControllerListDelimiter.ServerIPTransportDelimiter }, StringSplitOptions.None);
                    // Without a port delimiter the whole part becomes the address and the port is
                    // left empty.
                    string[] ipAndPort = addressAndTransport[0].Split(new[] { ServerControllerListDelimiter.ServerIPPortDelimiter }, StringSplitOptions.None);
                    this.ServerIP = ipAndPort[0];
                    this.ServerPort = ipAndPort.Length > 1 ? ipAndPort[1] : string.Empty;

                    // The transport marker is removed and the rest is trimmed and lowercased, so "
                    // TLS" is read as "tls". Any other value clears both flags.
                    string transport = addressAndTransport.Length > 1 ? addressAndTransport[1].Replace(ServerControllerListDelimiter.Transport, string.Empty).Trim().ToLowerInvariant() : string.Empty;
                    // IsTcp is assigned after IsTls, but only a true value clears the other flag,
                    // so assigning false here keeps a TLS flag set on the line above.
                    this.IsTls = transport == "tls";
                    this.IsTcp = transport == "tcp";
                    break;
                case SipDomain:
                    this.Domain = text;
                    break;
                case PresenceServerList:
                    // Only the first presence server is shown. Unlike the controllers, the others
                    // are not kept, so CurrentEntries returns just this one.
                    this.PresenceServerIP = text.Split(new[] { ServerControllerListDelimiter.ServerControllerDelimiter }, StringSplitOptions.None)[0];
                    break;
            }
        }
    }
}
