/*
 * Holds one client's connection and feature settings: user name, password, extension, server and
 * port, application identifier, bridge number, and flags for video, transfer, conference, extended
 * message waiting and portal login state. Every property is a plain get/set pair with no locking
 * or validation, so values are stored exactly as given, including null. The argument constructor
 * fills only the connection fields and leaves the rest at their defaults. ResetValues returns most
 * fields to empty strings or false, while two address fields keep their values.
 */
using System;

namespace Flare.ConfigurationService.Service
{
    /// <summary>
    /// Config object
    /// </summary>
    public class ClientConfig : Interfaces.IClientConfig
    {
        /// <summary>
        /// Fields without initializers start as null strings or false. Password and bridgeNumber
        /// start as empty strings, so a default-constructed instance mixes null and empty text.
        /// </summary>
        private string userName;
        private string password = String.Empty;
        private string extension;
        private string server;
        private string port;
        private string vmCollect;
        private string applicationID;
        private bool obtainContactsFromIPO;
        private string bridgeNumber = String.Empty;
        private bool isVideo;
        private bool isVideoCapable;
        private bool isConnectedWithOneXP = false;
        private bool isBasicUser = false;
        private bool loggedinOneXPOnce = false;
        private bool isTransferEnabled = false;
        private bool isConferenceEnabled;
        private bool isExtendedMWIEnabled = false;
        private string ipoIpAddress;
        /// <summary>
        /// This is the only field with a non-empty default, and ResetValues does not change it.
        /// </summary>
        private string conferenceServerAddress = "ConfAdhoc";
        /// <summary>
        /// constructor with arguments
        /// </summary>
        /// <param name="name">userName</param>
        /// <param name="pwd">password</param>
        /// <param name="serverIP">server</param>
        /// <param name="portNum">port</param>
        public ClientConfig(string name, string pwd, string serverIP, string portNum,string applicationName, string bridgeNumber)
        {
            // Extension, IpoIpAddress, VMCollect and all the flags are not set here, so they keep
            // their field defaults.
            this.userName = name;
            this.password = pwd;
            this.server = serverIP;
            // The port is kept as text; nothing here parses it or checks its range.
            this.port = portNum;
            this.applicationID = applicationName;
            // This goes through the property setter, which stores the value unchanged, so the
            // effect is the same as assigning the field directly.
            this.BridgeNumber = bridgeNumber;
        }
        /// <summary>
        /// default constructor
        /// </summary>
        public ClientConfig()
        {
        }
        public string ConferenceServerAddress
        {
            get { return conferenceServerAddress; }
            set { conferenceServerAddress = value; }
        }

        /// <summary>
        /// IsTransferEnabled
        /// </summary>
        public bool IsTransferEnabled
        {
            get { return isTransferEnabled; }
            set { isTransferEnabled = value; }
        }

        /// <summary>
        /// IsExtendedMWIEnabled
        /// </summary>
        public bool IsExtendedMWIEnabled
        {
            get { return isExtendedMWIEnabled; }
            set { isExtendedMWIEnabled = value; }
        }

        /// <summary>
        /// UserNAme
        /// </summary>
        public string UserName
        {
            get
            {
                return userName;
            }
            set { userName = value; }
        }
        public string Extension
        {
            get { return extension; }
            set { extension = value; }
        }
        /// <summary>
        /// Password
        /// </summary>
        public string Password
        {
            get { return password; }
            set { password = value; }
        }
        /// <summary>
        /// Server
        /// </summary>
        public string Server
        {
            get { return server; }
            set { server = value; }
        }
        /// <summary>
        /// Port
        /// </summary>
        public string Port
        {
            get { return port; }
            set { port = value; }
        }
        /// <summary>
        /// ApplicationID
        /// </summary>
        public string ApplicationID
        {
            get { return applicationID; }
            set { applicationID = value; }
        }
        /// <summary>
        /// BridgeNumber
        /// </summary>
        public string BridgeNumber
        {
            get { return bridgeNumber; }
            set { bridgeNumber = value; }
        }
        /// <summary>
        /// IpoIpAddress
        /// </summary>
        public string IpoIpAddress
        {
            get { return ipoIpAddress; }
            set { ipoIpAddress = value; }
        }

        /// <summary>
        /// ObtainContactsFromIPO
        /// </summary>
        public bool ObtainContactsFromIPO
        {
            get
            {
                return obtainContactsFromIPO;
            }
            set { obtainContactsFromIPO = value; }
        }
        /// <summary>
        /// IsVideo
        /// </summary>
        public bool IsVideo
        {
            get
            {
                return isVideo;
            }
            set { isVideo = value; }
        }
        /// <summary>
        /// IsVideoCapable
        /// </summary>
        public bool IsVideoCapable
        {
            get
            {
                return isVideoCapable;
            }
            set { isVideoCapable = value; }
        }

        /// <summary>
        /// if the field is set that means One X Portal is connected
        /// </summary>
        /// only for ONE X Portal
        public bool IsConnectedWithOneXP
        {
            // This is a plain stored flag. Nothing in this class keeps it consistent with
            // IsBasicUser, so both can be true at once.
            get { return isConnectedWithOneXP; }
            set { isConnectedWithOneXP = value; }
        }

        /// <summary>
        /// if the field is set that means the user is only logged in basic mode rather than one X portal
        /// </summary>
        /// only for ONE X Portal
        public bool IsBasicUser
        {
            get { return isBasicUser; }
            set { isBasicUser = value; }
        }

        /// <summary>
        /// LoggedinOneXPOnce
        /// </summary>
        /// only for ONE X Portal
        public bool LoggedinOneXPOnce
        {
            // This is set and read only by callers; no code here changes it when
            // IsConnectedWithOneXP changes.
            get { return loggedinOneXPOnce; }
            set { loggedinOneXPOnce = value; }
        }
        /// <summary>
        /// VMCollect
        /// </summary>
        public string VMCollect
        {
            get { return vmCollect; }
            set { vmCollect = value; }
        }
        /// <summary>
        /// conference
        /// </summary>
        public bool IsConferenceEnabled
        {
            get
            {
                return isConferenceEnabled;
            }
            set { isConferenceEnabled = value; }
        }
        // Reset the values to default
        public void ResetValues()
        {
            // After a reset these strings are empty rather than null. A default-constructed object
            // instead has null userName, extension, server, port, vmCollect and applicationID.
            userName = String.Empty;
            extension = String.Empty;
            password = String.Empty;
            server = String.Empty;
            port = String.Empty;
            vmCollect = String.Empty;
            applicationID = String.Empty;
            bridgeNumber = String.Empty;
            // All nine flags go back to false, which matches their field defaults.
            obtainContactsFromIPO = false;
            isVideo = false;
            isConnectedWithOneXP = false;
            isBasicUser = false;
            loggedinOneXPOnce = false;
            isTransferEnabled = false;
            isVideoCapable = false;
            isExtendedMWIEnabled = false;
            // ipoIpAddress and conferenceServerAddress are not touched, so they keep the last
            // values assigned to them.
            isConferenceEnabled = false;
        }
    }
}
