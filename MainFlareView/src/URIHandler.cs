/*
 * Lets the application be driven by links of its own URL schemes: it registers the schemes for the
 * current user, forwards a link given on the command line to the running instance over a local
 * named pipe, and acts on the link there. Start runs a background thread that owns the pipe
 * server; each connection delivers argument lines that ProcessURIArgs sorts by verb into calls,
 * video calls, instant message sessions or a configuration download. Dialogs, call events and
 * configuration changes are posted to the WPF dispatcher, so they run on the UI thread while the
 * pipe thread keeps listening. ShutDown ends the listening loop.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Pipes;
using System.Net;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows;
using System.Windows.Threading;
using CustomControls;
using Flare.AggregatedContactsService;
using Flare.AggregatedContactsService.Interfaces;
using Flare.ConfigurationService.Interfaces;
using Flare.ConfigurationService.Service;
using Flare.Framework;
using Flare.Framework.CustomEventArgs;
using Flare.Framework.Enums;
using Flare.Framework.Interfaces;
using Flare.InstantMessage.Interfaces;
using Flare.LoginService.Interfaces;
using MainFlareView.Properties;
using DalteRix.Modules.Management.UriConfigurator;
using Microsoft.Win32;

namespace MainFlareView
{
    /// <summary>
    /// Class URIHandler handle launching Flare from hyperlinks.
    /// Protocol is: "dalterix:call?uri"
    /// For example: "dalterix:call?122"
    /// </summary>
    public class URIHandler: IURIService
    {
        private ILoginService loginService;
        private ILogger logger;
        IInstantMessageService imService;
        /// <summary>
        /// The verb patterns are not anchored, so IsMatch finds the verb anywhere in the argument
        /// and Replace removes every occurrence, leaving the target. For example, the scheme
        /// followed by :call?122 leaves 122.
        /// </summary>
        readonly Regex callMatch = new Regex("dalterix:(call|//call/)\\?");
        readonly Regex videoMatch = new Regex("dalterix:(video|//video/)\\?");
        readonly Regex imMatch = new Regex("dalterix:(message|//message)\\?");
        readonly Regex configMatch = new Regex("dalterix:(config|//config/)\\?");
        /// <summary>
        /// A second form of configuration link, accepted only when none of the patterns above
        /// match. Everything after this prefix is treated as the configuration location.
        /// </summary>
        const string configPrefix = "dalterix-config:";
        private IConfigurationService configurationService;
        private IAggregatedContactsService contactService;
        /// <summary>
        /// Raised on the UI thread after the user accepts a call or video link, or at once when
        /// prompting is suppressed. It carries the target, the calling mode and whether the user is
        /// logged in.
        /// </summary>
        public event EventHandler<URICallEventArgs> CallRequestFromURI;

        /// <summary>
        /// Raised with messages the application writes to its log.
        /// </summary>
        public event EventHandler<URIHandlerLogEventArgs> LogRequestFromURIHandler;

        /// <summary>
        /// Raised on the UI thread with the parameters read from a configuration URL; when nobody
        /// handles it the handler applies them to the configuration service itself.
        /// </summary>
        internal event Action<Dictionary<string, string>, SearchDirectorySettings> ConfigurationRequestFromURI;

        /// <summary>
        /// Protocols the handler registers for the current user: links of the first start this
        /// executable with the link as its argument.
        /// </summary>
        const string uriScheme = "dalterix";
        const string configUriScheme = "dalterix-config";
        /// <summary>
        /// Relative to HKEY_CURRENT_USER, so registration needs no machine-wide rights. The default
        /// value of this key is the command the shell runs for a link of the scheme.
        /// </summary>
        const string schemeCommandKeyFormat = @"Software\Classes\{0}\shell\open\command";

        /// <summary>
        /// Verbs accepted from links; null until Start(verbs, ...) accepts every verb.
        /// </summary>
        IList<URIHandlerVerbType> supportedVerbs;

        /// <summary>
        /// Static, so every instance shares one setting. The constructor and Start(verbs, ...) both
        /// overwrite it, and the later write wins.
        /// </summary>
        static bool suppressPromptingForURIMakeCall = false;
        /// <summary>
        /// Name of the local pipe that joins a newly launched instance to the one already running.
        /// The server and both client paths must use the same name.
        /// </summary>
        public static string URLHandlerName = "urlhandler";
        public URIHandler(IInstantMessageService anIMService, ILogger aLogger, ILoginService aLoginService,
                          IAggregatedContactsService aContactService, IConfigurationService aConfigurationService)
        {
            loginService = aLoginService;
            imService = anIMService;
            configurationService = aConfigurationService;
            contactService = aContactService;
            logger = aLogger;
            // If the app setting is missing or is not a boolean, TryParse sets the out field to
            // false, so prompting stays on.
            if (Boolean.TryParse(System.Configuration.ConfigurationManager.AppSettings["SuppressPromptingForURIMakeCall"], out suppressPromptingForURIMakeCall))
            {
                if (suppressPromptingForURIMakeCall)
                {
                    logger.Write(TraceEventType.Warning, "Prompting from the URI Handler is disabled");
                }
            }
        }

        /// <summary>
        /// Static: a later Start replaces the reference to the thread. The running loop, though, is
        /// stopped only through isURIHandlerRunning and the pipe.
        /// </summary>
        static Thread URLHandlerThread;
        bool isURIHandlerRunning = false;
        NamedPipeServerStream pipeServer;
        public void Start()
        {
            // The server thread is started before the arguments are sent. If this instance gets
            // the pipe, the link reaches its own server. If another instance already holds the
            // pipe, the server thread exits and the link goes to that instance.
            URLHandlerThread = new Thread(URLHandlerServer);
            URLHandlerThread.Start();

            var args = new List<string>(Environment.GetCommandLineArgs());
            // Removes the first element equal to the executable path, so only the link arguments
            // are left.
            args.Remove(Environment.GetCommandLineArgs()[0]); // remove the executable from the arg list
            if (args.Count > 0) // If we have some args, they likely signify input from a "click to dial" source.  Share them with the primary instance of Flare
            {
                WriteArgsToLocalPipe(args);
            }
        }

        /// <summary>
        /// Starts the handler accepting only the given verbs.
        /// </summary>
        public void Start(IList<URIHandlerVerbType> verbs, bool suppressPromptingForMakeCall)
        {
            supportedVerbs = verbs;
            suppressPromptingForURIMakeCall = suppressPromptingForMakeCall;
            Start();
        }

        /// <summary>
        /// True when the registered protocol command starts the executable under installPath.
        /// </summary>
        public bool IsCurrentDalteRixURIHandler(string installPath)
        {
            var command = ReadSchemeCommand(uriScheme);
            // Only the start of the command is compared, ignoring case, with the opening quote
            // that RegisterScheme writes. A missing key or an unreadable registry gives false.
            return command != null && command.StartsWith("\"" + installPath, StringComparison.OrdinalIgnoreCase);
        }

        public void SetCurrentDalteRixURIHandler(string installPath, string executableName)
        {
            RegisterScheme(uriScheme, installPath, executableName);
        }

        public void SetCurrentDalteRixConfigURIHandler(string installPath, string executableName)
        {
            RegisterScheme(configUriScheme, installPath, executableName);
        }

        private string ReadSchemeCommand(string scheme)
        {
            try
            {
                using (var key = Registry.CurrentUser.OpenSubKey(String.Format(schemeCommandKeyFormat, scheme)))
                {
                    // GetValue(null) reads the key's default value, which holds the command line.
                    return key == null ? null : key.GetValue(null) as string;
                }
            }
            catch (Exception ex)
            {
                Log(URIHandlerLogMessageType.Error, "URI Handler could not read the registration of " + scheme + ": " + ex.Message);
                return null;
            }
        }

        private void RegisterScheme(string scheme, string installPath, string executableName)
        {
            try
            {
                using (var key = Registry.CurrentUser.CreateSubKey(@"Software\Classes\" + scheme))
                {
                    // The default value of URL:scheme, together with an empty "URL Protocol"
                    // value, is what makes Windows treat the key as a URL protocol.
                    key.SetValue(null, "URL:" + scheme);
                    key.SetValue("URL Protocol", String.Empty);
                }
                using (var key = Registry.CurrentUser.CreateSubKey(String.Format(schemeCommandKeyFormat, scheme)))
                {
                    // For example, installPath C:\App and app.exe give "C:\App\app.exe" "%1", with
                    // both parts quoted. The shell replaces %1 with the whole link, which arrives
                    // as one command-line argument.
                    key.SetValue(null, "\"" + Path.Combine(installPath, executableName) + "\" \"%1\"");
                }
                Log(URIHandlerLogMessageType.Information, "URI Handler registered " + scheme + " for " + installPath);
            }
            catch (Exception ex)
            {
                Log(URIHandlerLogMessageType.Error, "URI Handler could not register " + scheme + ": " + ex.Message);
            }
        }

        private void Log(URIHandlerLogMessageType type, string message)
        {
            // Copying the delegate to a local means a handler removed on another thread between
            // the check and the call cannot leave a null to invoke. With no subscriber, the
            // message is dropped.
            var handler = LogRequestFromURIHandler;
            if (handler != null)
                handler(this, new URIHandlerLogEventArgs(type, message));
        }

        private bool IsVerbSupported(URIHandlerVerbType verb)
        {
            // A null list means Start(verbs, ...) was never called, so every verb is accepted. An
            // empty list rejects every verb.
            return supportedVerbs == null || supportedVerbs.Contains(verb);
        }

        public void ProcessURIArgs(List<string> args)
        {
            foreach (string uriArg in args)
            {
                string adjustedArg = uriArg;
                bool suppressPrompt = suppressPromptingForURIMakeCall;
                // The prefix is removed before matching. Prompting follows the shared setting
                // either way.
                if (uriArg.StartsWith("/uri:"))
                {
                    // /uri: is being appended to text copied to outlook as a work-around for a bug in IOS that is causing it to change
                    // dalterix: to dalterix:// whenever it is part of an phone number/address link
                    adjustedArg = uriArg.Substring("/uri:".Length);
                    suppressPrompt = suppressPromptingForURIMakeCall;
                }
                // Checks run in this order and the first hit wins. A verb that is disabled falls
                // through to the later checks and, failing them, is reported as unsupported
                // syntax.
                if (IsVerbSupported(URIHandlerVerbType.Call) && callMatch.IsMatch(adjustedArg))
                {
                    MakeCall(callMatch.Replace(adjustedArg, ""), CallingMode.Audio, suppressPrompt);
                }
                else if (IsVerbSupported(URIHandlerVerbType.Video) && videoMatch.IsMatch(adjustedArg))
                {
                    MakeCall(videoMatch.Replace(adjustedArg, ""), CallingMode.Video, suppressPrompt);
                }
                else if (IsVerbSupported(URIHandlerVerbType.Message) && imMatch.IsMatch(adjustedArg))
                {
                    SendMessage(imMatch.Replace(adjustedArg, ""), suppressPrompt);
                }
                else if (IsVerbSupported(URIHandlerVerbType.Config) && configMatch.IsMatch(adjustedArg))
                {
                    // A configuration link is read only after the pattern form fails. Both forms
                    // hand the same kind of remainder to ConfigFlare.
                    ConfigFlare(configMatch.Replace(adjustedArg, ""));
                }
                else if (IsVerbSupported(URIHandlerVerbType.Config) && adjustedArg.StartsWith(configPrefix))
                {
                    ConfigFlare(adjustedArg.Substring(configPrefix.Length));
                }
                else
                {
                    ShowAlertMessage(Resources.URIHandler_URISyntaxNotSupported);

                    logger.Write(TraceEventType.Error, "Unable to process URI with unsupported syntax: " + uriArg);
                    // A bad argument stops only its own handling; the remaining arguments are
                    // still processed.
                    continue;
                }
            }
        }

        private void ConfigFlare(String uri)
        {
            // Configuration can change only while logged out. Otherwise the user is told to log
            // out and nothing is downloaded.
            if (loginService.IsLoggedIn)
            {
                ShowAlertMessage(Resources.Message_LogOutToChangeSettings);
                return;
            }

            Uri validatedUri;
            if (!Uri.TryCreate("https:" + uri, UriKind.RelativeOrAbsolute, out validatedUri))
            {
                ShowAlertMessage(Resources.URIHandler_UnableToLoadConfigurationFromURL);
                logger.Write(TraceEventType.Warning, "URI Handler could not load configuration from requested URL " + uri);
                return;
            }

            // Blocks this thread until the user answers the dialog on the UI thread.
            if (UserConfirms(validatedUri) == false)
            {
                return;
            }

            // Load off-the-wire response from configuration URL into a string
            var client = new WebClient();
            try
            {
                // A synchronous download on the pipe thread; the UI thread stays free while it
                // waits.
                var responseString = client.DownloadString(validatedUri);

                // Parse string into JSON data
                var jsonResponse = System.Json.JsonValue.Parse(responseString);

                // Extract parameters and populate the Flare internal dictionary
                var parameters = new Dictionary<string, string>();
                var accounts = (System.Json.JsonArray)jsonResponse["accounts"];
                // Only the first account is read. A missing accounts array, an empty one, or
                // missing signaling or presence entries throws, and the catch below turns that
                // into a log entry and an alert.
                var baseAccount = (System.Json.JsonObject)accounts[0];

                GetUserIdConfig(parameters, baseAccount);

                GetSipConfiguration(parameters, baseAccount);

                GetConferenceParameters(parameters, baseAccount);

                GetVideoParameters(parameters, baseAccount);

                GetPresenceConfiguration(parameters, baseAccount);

                GetDialingRulesConfiguration(parameters, baseAccount);

                SearchDirectorySettings searchSettings = GetLDAPConfiguration(parameters, baseAccount);

                // The parameters are applied on the UI thread. A subscriber to
                // ConfigurationRequestFromURI takes over applying them, and the configuration
                // service is then not touched here.
                Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Normal,
                    new Action(() =>
                        {
                            if (ConfigurationRequestFromURI != null)
                            {
                                ConfigurationRequestFromURI(parameters, searchSettings);
                                return;
                            }
                            configurationService.HandleNewParams(parameters);
                            // Directory settings are passed on only when the JSON had an ldap
                            // block.
                            if (searchSettings != null)
                            {
                                configurationService.HandleNewSearchDirectoryParams(searchSettings);
                            }
                        }));
            }
            catch (Exception ex)
            {
                logger.Write(TraceEventType.Warning,
                    "URI Handler could not load configuration from requested URL " + validatedUri.OriginalString, ex);
                ShowAlertMessage(Resources.URIHandler_UnableToLoadConfigurationFromURL);
            }
        }

        private void GetVideoParameters(Dictionary<string, string> parameters, System.Json.JsonObject baseAccount)
        {
            System.Json.JsonValue videoObj;
            if (baseAccount.TryGetValue("video", out videoObj))
            {
                var videoEnabled = (string)videoObj["enabled"];
                // A video block must contain enabled; the value becomes the string "true" or
                // "false".
                parameters.Add("UserEnableVideo", IntStringToBooleanString(videoEnabled));
            }
        }

        private void GetConferenceParameters(Dictionary<string, string> parameters, System.Json.JsonObject baseAccount)
        {
            System.Json.JsonValue obj;
            if (baseAccount.TryGetValue("conference", out obj))
            {
                // Here the value is read straight from the conference entry, which is treated as
                // the factory address string.
                parameters.Add("ConferenceFactoryURI", ((string)baseAccount["conference"]));
            }
        }

        private SearchDirectorySettings GetLDAPConfiguration(Dictionary<string, string> parameters, System.Json.JsonObject baseAccount)
        {
            // Stays null when there is no ldap block, which tells the caller to leave directory
            // search settings alone.
            SearchDirectorySettings searchSettings = null;
            System.Json.JsonValue ldapObj;
            if (baseAccount.TryGetValue("ldap", out ldapObj))
            {
                // ldap is in the block so we parse it into the search directory settings
                searchSettings = new SearchDirectorySettings();
                searchSettings.Address = (string)ldapObj["server"];
                searchSettings.Username = (string)ldapObj["username"];
                searchSettings.Password = (string)ldapObj["password"];
                searchSettings.SearchRoot = (string)ldapObj["search-root"];
            }
            return searchSettings;
        }

        /// <summary>
        /// Shows the confirmation dialog on the UI thread and waits on the event until it closes.
        /// The caller must not be on the UI thread, or the wait would block the dispatcher before
        /// the queued dialog ever runs.
        /// </summary>
        private static bool UserConfirms(Uri validatedUri)
        {
            ManualResetEventSlim acceptConfigManualResetEventSlim = new ManualResetEventSlim(false);
            bool confirmProceed = false;
            Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Normal,
                new Action(() =>
                { 
                    string format = "\"" + validatedUri.Host + "\" " + Resources.URIHandler_AllowExternalConfiguration;
                    confirmProceed = FlareMessageBox.DisplayMessage(FlareMessageBoxIcon.Alert, format);
                    acceptConfigManualResetEventSlim.Set();
                }));
            // Set runs only after the dialog returns, so confirmProceed holds the user's answer
            // when the wait ends.
            acceptConfigManualResetEventSlim.Wait();
            acceptConfigManualResetEventSlim.Dispose();
            return confirmProceed;
        }

        private void ShowAlertMessage(string localizedMessage)
        {
            // Queued rather than shown directly, so a caller on the pipe thread is not blocked by
            // the alert.
            Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Normal,
                new Action(() => FlareMessageBox.DisplayMessage(localizedMessage)));
        }

        /// <summary>
        /// A dialing-rules block must contain every key read below. Each value is stored under its
        /// own dial plan parameter without change.
        /// </summary>
        private static void GetDialingRulesConfiguration(Dictionary<string,string> parameters, System.Json.JsonObject baseAccount)
        {
            System.Json.JsonValue drObj;
            if (baseAccount.TryGetValue("dialing-rules", out drObj))
            {
                var drEnabled = (string)drObj["enabled"];
                parameters.Add("UserEnableDialingRules", IntStringToBooleanString(drEnabled));

                var outsideLine = (string)drObj["outside-line"];
                parameters.Add("DialPlanOutsideLineAccessCode", outsideLine);

                var country = (string)drObj["country"];
                parameters.Add("DialPlanCountryCode", country);

                var area = (string)drObj["area"];
                parameters.Add("DialPlanAreaCode", area);

                var longdistance = (string)drObj["long-distance"];
                parameters.Add("DialPlanLongDistanceAccessCode", longdistance);

                var internatonal = (string)drObj["international-call"];
                parameters.Add("DialPlanInternationalAccessCode", internatonal);

                var internalExt = (string)drObj["internal-extension-length"];
                parameters.Add("DialPlanExtensionLengthList", internalExt);

                var externalExt = (string)drObj["national-number-length"];
                parameters.Add("DialPlanNationalPhoneNumbLengthList", externalExt);
            }
        }

        private static void GetPresenceConfiguration(Dictionary<string,string> parameters, System.Json.JsonObject baseAccount)
        {
            // Presence is required; its address becomes the presence server list.
            var presenceObj = (System.Json.JsonObject)baseAccount["presence"];
            var presenceServerAddress = (string)presenceObj["address"];
            var presenceServerDomain = (string)presenceObj["domain"];

            parameters.Add("PresenceServerList", presenceServerAddress);
        }

        private static void GetSipConfiguration(Dictionary<string, string> parameters, System.Json.JsonObject baseAccount)
        {
            // Signaling is required. For example, address host, port 5060 and protocol tls give
            // host:5060;transport=tls as the controller entry.
            var signalingObj = (System.Json.JsonObject)baseAccount["signaling"];
            var sipAddress = (string)signalingObj["address"];
            var sipPort = (string)signalingObj["port"];
            var sipDomain = (string)signalingObj["domain"];
            var sipProtocol = (string)signalingObj["protocol"];

            var sipController = sipAddress + ":" + sipPort;
            sipController += ";transport=" + sipProtocol;

            parameters.Add("SipControllerList", sipController);
            parameters.Add("SipDomain", sipDomain);
        }

        private static string IntStringToBooleanString(string intValue)
        {
            // Only the exact string 1 maps to true; values such as 01, true or null all map to
            // false.
            return (intValue == "1") ? "true" : "false";
        }

        private static void GetUserIdConfig(Dictionary<string, string> parameters, System.Json.JsonObject baseAccount)
        {
            // Extract useridentifcation - if the userid is in the block
            System.Json.JsonValue uidObj;
            // The userid entry is optional; when present its value becomes the SIP user account.
            if (baseAccount.TryGetValue("userid", out uidObj))
            {
                var userid = (string)uidObj;
                parameters.Add("SipUserAccount", userid);
            }
        }

        private void SendMessage(string uri, bool suppressPrompt)
        {
            // put up the MessageBox Dialog to accept this IM Session
            Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Normal,
                                                       new Action(() =>
                                                       {
                                                           string finalPamams = Resources.URIHandler_AllowExternalMessageRequest;
                                                           // The contact lookup and the prompt run on the UI
                                                           // thread. The prompt text is the resource message,
                                                           // the contact's full name when a display name
                                                           // exists, and then the target address.
                                                           var contact = (Contact)contactService.GetContact(uri);
                                                           if (contact != null && !String.IsNullOrEmpty(contact.DisplayName))
                                                           {
                                                               finalPamams += "\n" + contact.FullName;
                                                           }
                                                           finalPamams += "\n" + uri;
                                                           if (suppressPrompt ||
                                                               FlareMessageBox.DisplayMessage(
                                                                    FlareMessageBoxIcon.Alert, finalPamams) == true)
                                                           {
                                                               // The prompt is shown before the service is checked,
                                                               // so an accepted request can still end in the
                                                               // not-available message.
                                                               if (!imService.IsInstantMessagingEnabled)
                                                               {
                                                                   logger.Write(TraceEventType.Warning, "URI Handler could not create message for URI:" + uri);
                                                                   FlareMessageBox.DisplayMessage(Resources.Message_InstantMessageServiceNotAvailable);
                                                               }
                                                               else
                                                                   imService.StartInstantMessageSession(uri);
                                                           }
                                                       }));
        }

        /// <summary>
        /// Same flow as SendMessage, but an accepted request raises CallRequestFromURI rather than
        /// starting a session itself. The audio or video mode chosen by the link's verb is passed
        /// through.
        /// </summary>
        private void MakeCall(string uri, CallingMode mode, bool suppressPrompt)
        {
            // put up the MessageBox Dialog to accept this call
            Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Normal,
                                                       new Action(() =>
                                                       {
                                                           string finalPamams = Resources.URIHandler_AllowExternalCallRequest;
                                                           var contact = (Contact)contactService.GetContact(uri);
                                                           if (contact != null && !String.IsNullOrEmpty(contact.DisplayName))
                                                           {
                                                               finalPamams += "\n" + contact.FullName;
                                                           }
                                                            finalPamams += "\n" + uri;
                                                            if (suppressPrompt || FlareMessageBox.DisplayMessage(FlareMessageBoxIcon.Alert, finalPamams) == true)
                                                            {
                                                                // fire off the call event
                                                                CallRequestFromURI(this, new URICallEventArgs(uri, mode, loginService.IsLoggedIn));
                                                            }
                                                       }));
        }

        private void URLHandlerServer(object data)
        {
            try
            {
                // The default limit of one server instance per pipe name is what lets only one
                // running instance claim the link pipe.
                pipeServer = new NamedPipeServerStream(URLHandlerName, PipeDirection.InOut);
            }
            catch (IOException e)
            {
                // Another instance already serves the pipe; the links reach that one.
                logger.Write(TraceEventType.Warning, "URL Handler could not create the pipe: " + e.Message);
                return;
            }
            logger.Write(TraceEventType.Information, "[Server] Pipe created {0}", pipeServer.GetHashCode());

            isURIHandlerRunning = true;
            while (isURIHandlerRunning)
            {
                // Blocks until a client connects, either a newly launched instance or ShutDown's
                // wake-up connection.
                pipeServer.WaitForConnection();
                int thread = System.Threading.Thread.CurrentThread.ManagedThreadId;
                logger.Write(TraceEventType.Information, "Client connected on thread " + thread);

                try
                {
                    StreamReader sr = new StreamReader(pipeServer);
                    var args = new List<string>();
                    string arg;
                    // The client writes one argument per line and closes its end. ReadLine then
                    // returns null, which marks the end of the request.
                    while ((arg = sr.ReadLine()) != null)
                    {
                        args.Add(arg);
                    }
                    logger.Write(TraceEventType.Information, "Reading URL: {0}", args);

                    if (args.Count > 0)
                    {
                        // Links are handled on this pipe thread. UI work is queued to the
                        // dispatcher, but the configuration path waits here for the user's answer
                        // before the next client is accepted.
                        ProcessURIArgs(args);
                    }
                    // Disconnecting lets the same server instance accept the next client on the
                    // following pass through the loop.
                    pipeServer.Disconnect();
                }
                catch (IOException e)
                {
                    Console.WriteLine("URL Handler ERROR: {0}", e.Message);
                }
            }
            pipeServer.Close();
        }

        // Passes the arguments to the running instance through the local pipe.
        private void WriteArgsToLocalPipe(IList<string> argsList)
        {
            // The server name "." means the local machine.
            NamedPipeClientStream pipeClient = new NamedPipeClientStream(".", URLHandlerName, PipeDirection.InOut);

            logger.Write(TraceEventType.Information, "Attempting to connect to the other Flare pipe");
            StreamWriter sw = new StreamWriter(pipeClient);
            try
            {
                // Waits up to one second for the running instance. A timeout throws, and the catch
                // logs it and drops the arguments.
                pipeClient.Connect(1000);

                if (pipeClient.IsConnected)
                {
                    sw.AutoFlush = true;
                    foreach (var arg in argsList)
                    {
                        sw.WriteLine(arg);
                    }
                    // Closing the writer ends the stream, which the server reads as end of input.
                    sw.Close();
                }
                else
                {
                    logger.Write(TraceEventType.Information, "Failed to write to local pipe.");
                }
            }
            catch (Exception)
            {
                logger.Write(TraceEventType.Error, "Failed to write to local pipe.");
            }
            finally
            {
                pipeClient.Close();
            }
        }

        public void ShutDown()
        {
            // Cleared before the wake-up connection, so the server loop sees false once that
            // connection has been read and disconnected, and then closes the pipe.
            isURIHandlerRunning = false;

            //To kick off the Server out of the WaitForConnection() block 
            // - or else next time the app launches it will cause an exception when starting the pipe server
            NamedPipeClientStream pipeClient = new NamedPipeClientStream(".", URLHandlerName, PipeDirection.InOut);
            try
            {
                // This connection sends no data, so the server reads an empty argument list, skips
                // processing and returns to the loop check.
                pipeClient.Connect(100);
            }
            catch (TimeoutException)
            {
                // No server waits: the handler was never started.
            }
            // Closing right after connecting is what gives the server its end-of-stream.
            pipeClient.Close();
        }
    }
}
