/*
 * Links softphone and add-in processes to a headset COM interface and the shared Session, turning
 * call and presence events into Session commands and user states. Initialize opens the Session,
 * builds a list of softphone keys from the plugin context or a registry override, and starts one
 * ProcessManager per matching executable. Process handlers then connect through
 * ConnectToGaldeviaOnex and InitializeSparkManager, or tear both down. A direct mode marked by
 * isOneX and a Lync mode, which needs both a Lync client process and an add-in process, share the
 * connection state. Call-event handlers keep CallsList and Session in step, while syncPresence and
 * isActiveSession decide whether incoming presence may overwrite the in-call state.
 */
namespace IxleRa.Plugins.OneXPlugin
{
    using System;
    using System.Collections.Specialized;
    using System.Linq;
    using System.Runtime.InteropServices;
    using System.Threading;
    using HeadSetInterfaceLib;
    using Microsoft.Lync.Model;
    using SparkManager;
    using IxleRa.Core;
    using IxleRa.Logger;
    using Microsoft.Win32;

    public partial class OnexPlugin : IPlugin
    {
        /// <summary>
        /// COM headset object created by CreateAHSI. DisconnectFromGaldeviaOneX leaves it set, so
        /// reconnects reuse it; only DestroyAHSI or a failed creation clears it. The call-control
        /// methods use it without a null check, so before the first connection their calls fail and
        /// are only logged.
        /// </summary>
        GaldeviaHeadsetInterface galdeviaHeadSetInterface;
        /// <summary>
        /// Last presence received in a LocalUserPresenceEvent. It stays null until one arrives, and
        /// OnexPlugin_SessionEndedEvent falls back to Available while it is null.
        /// </summary>
        PresenceData pd;
        /// <summary>
        /// Backing field; assign through the connected property so listeners hear every change.
        /// </summary>
        private bool _connected = false;
        /// <summary>
        /// isLync is set while a Lync client process is seen and isLyncPlugin while an add-in
        /// process is seen. Lync mode acts only when both are true and isOneX is false, so
        /// whichever of the two processes appears second triggers the connection.
        /// </summary>
        bool isLync, isLyncPlugin;
        /// <summary>
        /// isLyncConnectStarted guards the Lync-mode connect against re-entry; isOneX is true while
        /// a direct-mode process runs and makes every Lync-mode handler stand aside.
        /// </summary>
        bool isLyncConnectStarted, isOneX;
        bool repeat = true;
        /// <summary>
        /// When false, one-X presence events are stored but not sent to Session, so an active call
        /// keeps its In_A_Call state; hold and the end of the last call turn it back on.
        /// </summary>
        bool syncPresence = true;
        /// <summary>
        /// Pending first state for a Lync-mode connection: ConnectToGaldeviaOnex raises it instead
        /// of sending Available, and InitializeLyncModel clears it after sending either the Lync
        /// availability or, if that fails, Available.
        /// </summary>
        bool isPresenceShouldBeSet = true;
        bool mute;
        /// <summary>
        /// Milliseconds that ConnectToGaldeviaOnex sleeps before each attempt; every process
        /// handler sets it (5000, 15000 or 20000) just before connecting.
        /// </summary>
        private int startTimer;

        /// <summary>
        /// Lync client from LyncClient.GetClient; set only between a successful InitializeLyncModel
        /// and ReleaseLyncModel.
        /// </summary>
        LyncClient nClient;

        /// <summary>
        /// True once the client is obtained and the availability handler subscribed; a failed
        /// attempt leaves it false, so the next modify event tries again.
        /// </summary>
        bool isLyncModelInitialized;
        /// <summary>
        /// Re-entry guard held only while InitializeLyncModel runs.
        /// </summary>
        bool isLyncInitializeModelStarted;
        /// <summary>
        /// True from the first session event of a call until OnexPlugin_SessionEndedEvent; while
        /// true, Lync availability changes are not forwarded.
        /// </summary>
        bool isActiveSession;

        /// <summary>
        /// Opened in Initialize and used by every handler, so no process event may be handled
        /// before Initialize; Terminate sets it to null.
        /// </summary>
        private Session Session { get; set; }

        /// <summary>
        /// Local copy of the mute state: Session_MuteToggled flips it, OnexPlugin_MuteStateEvent
        /// sets it from the device, and a disconnecting call resets it to false.
        /// </summary>
        private bool Mute
        {
            get { return this.mute; }
            set { this.mute = value; }
        }

        /// <summary>
        /// One watcher per executable. Each is created and started in Initialize only when its key
        /// is in the softphone list, so any of them may stay null; Terminate disposes, stops and
        /// clears each non-null one.
        /// </summary>
        private ProcessManager procManager { get; set; }

        private ProcessManager procManagerAgent { get; set; }

        private ProcessManager procManagerLync { get; set; }

        private ProcessManager procManagerLync2013 { get; set; }

        private ProcessManager procManagerGaldeviaCommForLyncAddin { get; set; }

        private ProcessManager procManagerGaldeviaCommForLyncAddin2013 { get; set; }

        private ProcessManager procManagerGaldeviaCommForLync { get; set; }

        private ProcessManager procManagerGaldeviaCommForLync2013 { get; set; }

        private ProcessManager procManagerCommunicator { get; set; }

        private ProcessManager procManagerCommunicatorNew { get; set; }

        private ProcessManager procManagerGaldeviaCommunicator { get; set; }

        /// <summary>
        /// Every assignment raises ConnectStatusChanged, even when the value does not change;
        /// ConnectToGaldeviaOnex, for example, raises false at the start of every attempt.
        /// </summary>
        private bool connected
        {
            get { return this._connected; }
            set
            {
                this._connected = value;
                if (ConnectStatusChanged != null)
                {
                    ConnectStatusChanged(this, new ConnectStatusChangedEventArgs(this._connected));
                }
            }
        }

        /// <summary>
        /// Returned by Name; set by the constructors.
        /// </summary>
        internal string communicatorName;
        internal string executable;

        public event EventHandler<ConnectStatusChangedEventArgs> ConnectStatusChanged;
        public event EventHandler<PresenseChangedEventArgs> PresenceChanged;

        /// <summary>
        /// Lets a caller choose the name and executable; the public constructor below uses fixed
        /// values.
        /// </summary>
        private OnexPlugin(string exName, string commName)
        {
            this.communicatorName = commName;
            this.executable = exName;
        }

        public OnexPlugin()
        {
            this.communicatorName = "Galdevia";
            this.executable = "onexcui";
        }

        /// <summary>
        /// Session is opened and its events hooked before any watcher starts, because every process
        /// handler calls into Session.
        /// </summary>
        public void Initialize(PluginContext context)
        {
            LogWriter.Info("OnexPlugin Initialize(): Entering ..");

            this.Session = SessionManager.Instance.OpenSession(this);

            this.Session.CallStateChanged += new EventHandler<CallStateChangedEventArgs>(this.SessionCallStateChanged);
            this.Session.MuteToggled += new EventHandler(this.Session_MuteToggled);

            // Default softphone keys from the plugin context; the "as" cast yields null when the
            // entry is missing or is not a StringCollection.
            StringCollection swList = context.Get("GaldeviaSoftphones") as StringCollection;

            // A Softphones subkey overrides the context list: its value names, not their data,
            // replace the list, but only when there is at least one. A missing key, missing subkey
            // or empty subkey keeps the context list, and read errors are logged and ignored.
            try
            {
                RegistryKey baseKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\NORMETIA Corporation\NormeTia Connect Galdevia");

                if (baseKey != null)
                {
                    RegistryKey subKey = baseKey.OpenSubKey("Softphones");
                    if (subKey != null)
                    {
                        string[] swVals = subKey.GetValueNames();

                        // Query all values
                        if (swVals.Any())
                        {
                            swList.Clear();
                            swList.AddRange(swVals);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LogWriter.Error("OnexPlugin Initialize(): Error while reading Galdevia Softphones from registry: " + e.Message);
            }

            LogWriter.Info("OnexPlugin Initialize(): swList.Count = " + swList.Count);

            foreach (string str in swList)
            {
                LogWriter.Info("OnexPlugin Initialize(): str = " + str);
            }

            // Each key selects executables to watch; the first two keys use the direct-mode
            // handlers, which set isOneX.
            if (swList.Contains("onexcomm"))
            {
                this.procManager = new ProcessManager("onexcui.exe");
                this.procManager.ProcessCreated += new ProcessEventHandler(this.procManager_ProcessCreated);
                this.procManager.ProcessDeleted += new ProcessEventHandler(this.procManager_ProcessDeleted);
                this.procManager.ProcessModified += new ProcessEventHandler(this.procManager_ProcessModified);
                this.procManager.Start();
            }

            if (swList.Contains("onexagent"))
            {
                this.procManagerAgent = new ProcessManager("onexagentui.exe");
                this.procManagerAgent.ProcessCreated += new ProcessEventHandler(this.procManager_ProcessCreated);
                this.procManagerAgent.ProcessDeleted += new ProcessEventHandler(this.procManager_ProcessDeleted);
                this.procManagerAgent.ProcessModified += new ProcessEventHandler(this.procManager_ProcessModified);
                this.procManagerAgent.Start();
            }

            // The Lync key starts eight watchers: the two client executables use the
            // procManagerLync_* handlers, which set isLync, and the six add-in executables after
            // them use the procManagerLyncPlugin_* handlers, which set isLyncPlugin.
            if (swList.Contains("lynccomm"))
            {
                this.procManagerCommunicator = new ProcessManager("communicator.exe");
                this.procManagerCommunicator.ProcessCreated += new ProcessEventHandler(this.procManagerLync_ProcessCreated);
                this.procManagerCommunicator.ProcessDeleted += new ProcessEventHandler(this.procManagerLync_ProcessDeleted);
                this.procManagerCommunicator.ProcessModified += new ProcessEventHandler(this.procManagerLync_ProcessModified);
                this.procManagerCommunicator.Start();
            }

            if (swList.Contains("lynccomm"))
            {
                this.procManagerCommunicatorNew = new ProcessManager("lync.exe");
                this.procManagerCommunicatorNew.ProcessCreated += new ProcessEventHandler(this.procManagerLync_ProcessCreated);
                this.procManagerCommunicatorNew.ProcessDeleted += new ProcessEventHandler(this.procManagerLync_ProcessDeleted);
                this.procManagerCommunicatorNew.ProcessModified += new ProcessEventHandler(this.procManagerLync_ProcessModified);
                this.procManagerCommunicatorNew.Start();
            }

            if (swList.Contains("lynccomm"))
            {
                this.procManagerLync = new ProcessManager("LyncAddin.exe");
                this.procManagerLync.ProcessCreated += new ProcessEventHandler(this.procManagerLyncPlugin_ProcessCreated);
                this.procManagerLync.ProcessDeleted += new ProcessEventHandler(this.procManagerLyncPlugin_ProcessDeleted);
                this.procManagerLync.ProcessModified += new ProcessEventHandler(this.procManagerLyncPlugin_ProcessModified);
                this.procManagerLync.Start();
            }

            if (swList.Contains("lynccomm"))
            {
                this.procManagerLync2013 = new ProcessManager("Lync2013Addin.exe");
                this.procManagerLync2013.ProcessCreated += new ProcessEventHandler(this.procManagerLyncPlugin_ProcessCreated);
                this.procManagerLync2013.ProcessDeleted += new ProcessEventHandler(this.procManagerLyncPlugin_ProcessDeleted);
                this.procManagerLync2013.ProcessModified += new ProcessEventHandler(this.procManagerLyncPlugin_ProcessModified);
                this.procManagerLync2013.Start();
            }

            if (swList.Contains("lynccomm"))
            {
                this.procManagerGaldeviaCommForLyncAddin = new ProcessManager("CommunicatorForLync2010Addin.exe");
                this.procManagerGaldeviaCommForLyncAddin.ProcessCreated += new ProcessEventHandler(this.procManagerLyncPlugin_ProcessCreated);
                this.procManagerGaldeviaCommForLyncAddin.ProcessDeleted += new ProcessEventHandler(this.procManagerLyncPlugin_ProcessDeleted);
                this.procManagerGaldeviaCommForLyncAddin.ProcessModified += new ProcessEventHandler(this.procManagerLyncPlugin_ProcessModified);
                this.procManagerGaldeviaCommForLyncAddin.Start();
            }

            if (swList.Contains("lynccomm"))
            {
                this.procManagerGaldeviaCommForLyncAddin2013 = new ProcessManager("CommunicatorForLync2013Addin.exe");
                this.procManagerGaldeviaCommForLyncAddin2013.ProcessCreated += new ProcessEventHandler(this.procManagerLyncPlugin_ProcessCreated);
                this.procManagerGaldeviaCommForLyncAddin2013.ProcessDeleted += new ProcessEventHandler(this.procManagerLyncPlugin_ProcessDeleted);
                this.procManagerGaldeviaCommForLyncAddin2013.ProcessModified += new ProcessEventHandler(this.procManagerLyncPlugin_ProcessModified);
                this.procManagerGaldeviaCommForLyncAddin2013.Start();
            }


            if (swList.Contains("lynccomm"))
            {
                this.procManagerGaldeviaCommForLync = new ProcessManager("CommunicatorForLync2010.exe");
                this.procManagerGaldeviaCommForLync.ProcessCreated += new ProcessEventHandler(this.procManagerLyncPlugin_ProcessCreated);
                this.procManagerGaldeviaCommForLync.ProcessDeleted += new ProcessEventHandler(this.procManagerLyncPlugin_ProcessDeleted);
                this.procManagerGaldeviaCommForLync.ProcessModified += new ProcessEventHandler(this.procManagerLyncPlugin_ProcessModified);
                this.procManagerGaldeviaCommForLync.Start();
            }

            if (swList.Contains("lynccomm"))
            {
                this.procManagerGaldeviaCommForLync2013 = new ProcessManager("CommunicatorForLync2013.exe");
                this.procManagerGaldeviaCommForLync2013.ProcessCreated += new ProcessEventHandler(this.procManagerLyncPlugin_ProcessCreated);
                this.procManagerGaldeviaCommForLync2013.ProcessDeleted += new ProcessEventHandler(this.procManagerLyncPlugin_ProcessDeleted);
                this.procManagerGaldeviaCommForLync2013.ProcessModified += new ProcessEventHandler(this.procManagerLyncPlugin_ProcessModified);
                this.procManagerGaldeviaCommForLync2013.Start();
            }

            // This key watches one more executable with the direct-mode handlers, so it behaves
            // like the first key.
            if (swList.Contains("avayacomm"))
            {
                this.procManagerGaldeviaCommunicator = new ProcessManager("GaldeviaCommunicator.exe");
                this.procManagerGaldeviaCommunicator.ProcessCreated += new ProcessEventHandler(this.procManager_ProcessCreated);
                this.procManagerGaldeviaCommunicator.ProcessDeleted += new ProcessEventHandler(this.procManager_ProcessDeleted);
                this.procManagerGaldeviaCommunicator.ProcessModified += new ProcessEventHandler(this.procManager_ProcessModified);
                this.procManagerGaldeviaCommunicator.Start();
            }
        }

        /// <summary>
        /// Reports Closed, stops every watcher, then disconnects and releases the COM object. Each
        /// step has its own try/catch so one failure does not stop the rest; if SetUserState
        /// throws, Session stays set.
        /// </summary>
        public void Terminate()
        {
            LogWriter.Info("OnexPlugin Terminate(): Entering ..");

            if (this.Session != null)
            {
                try
                {
                    this.Session.SetUserState(UserState.Closed);
                    this.Session = null;
                }
                catch (Exception err)
                {
                    LogWriter.Error("OnexPlugin Terminate(): Error in Terminate Galdevia plugin session: " + err.Message);
                }
            }

            if (this.procManagerAgent != null)
            {
                try
                {
                    this.procManagerAgent.Dispose();
                    this.procManagerAgent.Stop();
                    this.procManagerAgent = null;
                }
                catch (Exception err)
                {
                    LogWriter.Error("OnexPlugin Terminate(): Error in Terminate Galdevia plugin procManagerAgent: " + err.Message);
                }
            }

            if (this.procManager != null)
            {
                try
                {
                    this.procManager.Dispose();
                    this.procManager.Stop();
                    this.procManager = null;
                }
                catch (Exception err)
                {
                    LogWriter.Error("OnexPlugin Terminate(): Error in Terminate Galdevia plugin procManager: " + err.Message);
                }
            }

            if (this.procManagerGaldeviaCommunicator != null)
            {
                try
                {
                    this.procManagerGaldeviaCommunicator.Dispose();
                    this.procManagerGaldeviaCommunicator.Stop();
                    this.procManagerGaldeviaCommunicator = null;
                }
                catch (Exception err)
                {
                    LogWriter.Error("OnexPlugin Terminate(): Error in Terminate Galdevia plugin procManagerGaldeviaCommunicator: " + err.Message);
                }
            }

            if (this.procManagerLync != null)
            {
                try
                {
                    this.procManagerLync.Dispose();
                    this.procManagerLync.Stop();
                    this.procManagerLync = null;
                }
                catch (Exception err)
                {
                    LogWriter.Error("OnexPlugin Terminate(): Error in Terminate Galdevia plugin procManagerLync: " + err.Message);
                }
            }

            if (this.procManagerLync2013 != null)
            {
                try
                {
                    this.procManagerLync2013.Dispose();
                    this.procManagerLync2013.Stop();
                    this.procManagerLync2013 = null;
                }
                catch (Exception err)
                {
                    LogWriter.Error("OnexPlugin Terminate(): Error in Terminate Galdevia plugin procManagerLync2013: " + err.Message);
                }
            }


            if (this.procManagerGaldeviaCommForLyncAddin != null)
            {
                try
                {
                    this.procManagerGaldeviaCommForLyncAddin.Dispose();
                    this.procManagerGaldeviaCommForLyncAddin.Stop();
                    this.procManagerGaldeviaCommForLyncAddin = null;
                }
                catch (Exception err)
                {
                    LogWriter.Error("OnexPlugin Terminate(): Error in Terminate Galdevia plugin procManagerGaldeviaCommForLyncAddin: " + err.Message);
                }
            }

            if (this.procManagerGaldeviaCommForLyncAddin2013 != null)
            {
                try
                {
                    this.procManagerGaldeviaCommForLyncAddin2013.Dispose();
                    this.procManagerGaldeviaCommForLyncAddin2013.Stop();
                    this.procManagerGaldeviaCommForLyncAddin2013 = null;
                }
                catch (Exception err)
                {
                    LogWriter.Error("OnexPlugin Terminate(): Error in Terminate Galdevia plugin procManagerGaldeviaCommForLyncAddin2013: " + err.Message);
                }
            }

            if (this.procManagerGaldeviaCommForLync != null)
            {
                try
                {
                    this.procManagerGaldeviaCommForLync.Dispose();
                    this.procManagerGaldeviaCommForLync.Stop();
                    this.procManagerGaldeviaCommForLync = null;
                }
                catch (Exception err)
                {
                    LogWriter.Error("OnexPlugin Terminate(): Error in Terminate Galdevia plugin procManagerGaldeviaCommForLync: " + err.Message);
                }
            }

            if (this.procManagerGaldeviaCommForLync2013 != null)
            {
                try
                {
                    this.procManagerGaldeviaCommForLync2013.Dispose();
                    this.procManagerGaldeviaCommForLync2013.Stop();
                    this.procManagerGaldeviaCommForLync2013 = null;
                }
                catch (Exception err)
                {
                    LogWriter.Error("OnexPlugin Terminate(): Error in Terminate Galdevia plugin procManagerGaldeviaCommForLync2013: " + err.Message);
                }
            }

            if (this.procManagerCommunicator != null)
            {
                try
                {
                    this.procManagerCommunicator.Dispose();
                    this.procManagerCommunicator.Stop();
                    this.procManagerCommunicator = null;
                }
                catch (Exception ex)
                {
                    LogWriter.Error("OnexPlugin Terminate(): Error in Terminate Galdevia plugin procManagerCommunicator: " + ex.Message);
                }
            }

            if (this.procManagerCommunicatorNew != null)
            {
                try
                {
                    this.procManagerCommunicatorNew.Dispose();
                    this.procManagerCommunicatorNew.Stop();
                    this.procManagerCommunicatorNew = null;
                }
                catch (Exception ex)
                {
                    LogWriter.Error("OnexPlugin Terminate(): Error in Terminate Galdevia plugin procManagerCommunicatorNew: " + ex.Message);
                }
            }

            // Runs even when nothing was connected: DisconnectFromGaldeviaOneX skips Unregister
            // when the interface is null, and DestroyAHSI checks for null as well.
            DisconnectFromGaldeviaOneX();
            DestroyAHSI();
        }

        public string Name
        {
            get
            {
                return this.communicatorName;
            }
        }

        /// <summary>
        /// Reads the connected flag, which is true only after Register has succeeded and until a
        /// disconnect or a new attempt clears it.
        /// </summary>
        public string GetVerboseStatus()
        {
            if (this.connected)
            {
                return "Connected";
            }

            return "Not Connected";
        }

        /// <summary>
        /// The local flag is flipped first and its new value chooses the device call; for example,
        /// false becomes true and CallMuteOn is sent. A failing device call does not flip it back;
        /// only OnexPlugin_MuteStateEvent resets it from the device.
        /// </summary>
        void Session_MuteToggled(object sender, EventArgs e)
        {
            this.Mute = !this.Mute;

            LogWriter.Info("OnexPlugin Session_MuteToggled(): Mute = " + this.Mute);

            if (this.Mute)
            {
                CallMuteOn();
            }
            else
            {
                CallMuteOff();
            }
        }

        /// <summary>
        /// Only Offering and Disconnecting lead to device actions; every other state is only
        /// logged.
        /// </summary>
        private void SessionCallStateChanged(object sender, CallStateChangedEventArgs e)
        {
            LogWriter.Info("OnexPlugin SessionCallStateChanged(): state = " + Convert.ToString(e.State));

            // The int call id is narrowed to Int16 for the device API; in the default unchecked
            // context a value outside -32768..32767 wraps, so 40000 becomes -25536.
            int callId = e.CallId;

            if (e.State == CallState.Offering)
            {
                this.CallAnswer((short)callId);
            }

            if (e.State == CallState.Disconnecting)
            {
                LogWriter.Info("OnexPlugin SessionCallStateChanged(): mute = " + this.Mute);
                this.CallTerminate((short)callId);
                // Reset after hang-up so the next toggle on a new call starts from unmuted.
                this.Mute = false;
            }
        }

        #region ProcessManager functions

        /// <summary>
        /// A modify event for a direct-mode process reconnects only when not connected, after a
        /// 5-second lead-in; on success ConnectToGaldeviaOnex itself sends Available, since
        /// isLyncConnectStarted is false here.
        /// </summary>
        private void procManager_ProcessModified(Win32Process process)
        {
            // Set before the connected check so Lync-mode handlers stand aside even when a
            // connection already exists.
            this.isOneX = true;

            if (!this.connected)
            {
                this.isOneX = true;
                this.startTimer = 5000;
                this.ConnectToGaldeviaOnex();
                this.InitializeSparkManager();
            }
        }

        /// <summary>
        /// A newly created direct-mode process gets a 20-second lead-in. ConnectToGaldeviaOnex
        /// returns only after an attempt runs without an exception, so the Available sent
        /// afterwards follows a registered connection.
        /// </summary>
        private void procManager_ProcessCreated(Win32Process process)
        {
            LogWriter.Info("OnexPlugin procManager_ProcessCreated(): Entering ..");

            this.isOneX = true;
            if (!this.connected)
            {
                this.startTimer = 20000;
                this.ConnectToGaldeviaOnex();
                this.InitializeSparkManager();

                this.Session.SetUserState(UserState.Available);
            }
        }

        /// <summary>
        /// isOneX is cleared so Lync mode may take over later, and Closed is reported whether or
        /// not a connection existed.
        /// </summary>
        private void procManager_ProcessDeleted(Win32Process process)
        {
            LogWriter.Info("OnexPlugin ProcessDeleted(): Entering ..");

            this.isOneX = false;
            if (this.connected)
            {
                this.DisconnectFromGaldeviaOneX();
                this.StopSparkManager();
            }

            this.Session.SetUserState(UserState.Closed);
        }

        /// <summary>
        /// When Lync mode is active, connects if needed and then sets up the Lync model if that has
        /// not happened yet. The model step also runs while already connected, which is how a
        /// failed InitializeLyncModel gets retried on a later modify event.
        /// </summary>
        private void procManagerLync_ProcessModified(Win32Process process)
        {
            this.isLync = true;

            if (this.isLync && this.isLyncPlugin && !this.isOneX && !this.isLyncConnectStarted)
            {
                if (!this.connected)
                {
                    this.isLyncConnectStarted = true;
                    this.startTimer = 15000;
                    this.ConnectToGaldeviaOnex();
                    this.InitializeSparkManager();
                    // Cleared only after ConnectToGaldeviaOnex returns. While it is set,
                    // ConnectToGaldeviaOnex defers presence to the Lync model.
                    this.isLyncConnectStarted = false;
                }

                if (!this.isLyncModelInitialized && !this.isLyncInitializeModelStarted)
                {
                    this.isLyncInitializeModelStarted = true;
                    this.InitializeLyncModel();
                    this.isLyncInitializeModelStarted = false;
                }

            }
        }

        /// <summary>
        /// Created events only connect; the Lync model is set up by a later modify event.
        /// isPresenceShouldBeSet is raised after connecting so InitializeLyncModel sends a first
        /// state even when the Lync client cannot be reached.
        /// </summary>
        private void procManagerLync_ProcessCreated(Win32Process process)
        {
            LogWriter.Info("OnexPlugin procManagerLync_ProcessCreated(): Entering ..");

            this.isLync = true;

            if (this.isLync && this.isLyncPlugin && !this.isOneX && !this.isLyncConnectStarted && !this.connected)
            {
                this.isLyncConnectStarted = true;
                this.startTimer = 20000;
                this.ConnectToGaldeviaOnex();
                this.InitializeSparkManager();
                this.isPresenceShouldBeSet = true;
                this.isLyncConnectStarted = false;
            }
        }

        /// <summary>
        /// Tears down only if Lync mode was active, reporting Closed before disconnecting. isLync
        /// is cleared in every case, so the add-in process alone no longer meets the Lync-mode
        /// condition.
        /// </summary>
        private void procManagerLync_ProcessDeleted(Win32Process process)
        {
            LogWriter.Info("OnexPlugin procManagerLync_ProcessDeleted(): Entering ..");

            if (this.isLync && this.isLyncPlugin && !this.isOneX)
            {


                if (this.connected)
                {
                    this.Session.SetUserState(UserState.Closed);

                    this.DisconnectFromGaldeviaOneX();

                    this.StopSparkManager();
                }


                if (this.isLyncModelInitialized)
                {
                    this.ReleaseLyncModel();
                }

            }

            this.isLync = false;
        }

        /// <summary>
        /// Same steps as the client modify handler, started by an add-in process instead;
        /// isLyncConnectStarted marks the connect as Lync mode so the first state comes from the
        /// Lync model, not a plain Available.
        /// </summary>
        private void procManagerLyncPlugin_ProcessModified(Win32Process process)
        {
            this.isLyncPlugin = true;

            if (this.isLync && this.isLyncPlugin && !this.isOneX && !this.isLyncConnectStarted)
            {
                if (!this.connected)
                {
                    this.isLyncConnectStarted = true;
                    this.startTimer = 15000;
                    this.ConnectToGaldeviaOnex();
                    this.InitializeSparkManager();
                    this.isLyncConnectStarted = false;
                }

                if (!this.isLyncModelInitialized && !this.isLyncInitializeModelStarted)
                {
                    this.isLyncInitializeModelStarted = true;
                    this.InitializeLyncModel();
                    this.isLyncInitializeModelStarted = false;
                }

            }
        }

        /// <summary>
        /// Mirrors the client created handler for an add-in process: connects only if a client
        /// process was already seen, and leaves the Lync model to a later modify event.
        /// </summary>
        private void procManagerLyncPlugin_ProcessCreated(Win32Process process)
        {
            LogWriter.Info("OnexPlugin procManagerLyncPlugin_ProcessCreated(): Entering ..");

            this.isLyncPlugin = true;

            if (this.isLync && this.isLyncPlugin && !this.isOneX && !this.isLyncConnectStarted && !this.connected)
            {
                this.isLyncConnectStarted = true;
                this.startTimer = 20000;
                this.ConnectToGaldeviaOnex();
                this.InitializeSparkManager();
                this.isPresenceShouldBeSet = true;
                this.isLyncConnectStarted = false;
            }
        }

        /// <summary>
        /// Mirrors the client deleted handler; isLyncPlugin is cleared in every case, so a later
        /// client event alone cannot reconnect.
        /// </summary>
        private void procManagerLyncPlugin_ProcessDeleted(Win32Process process)
        {
            LogWriter.Info("OnexPlugin procManagerLyncPlugin_ProcessDeleted(): Entering ..");

            if (this.isLync && this.isLyncPlugin && !this.isOneX)
            {
                if (this.connected)
                {
                    this.Session.SetUserState(UserState.Closed);

                    this.DisconnectFromGaldeviaOneX();

                    this.StopSparkManager();
                }


                if (this.isLyncModelInitialized)
                {
                    this.ReleaseLyncModel();
                }

            }

            this.isLyncPlugin = false;
        }

        #endregion


        #region Galdevia HeadSetInterface

        /// <summary>
        /// Creates the COM headset object from a fixed CLSID only when none exists, so repeated
        /// connection attempts reuse an earlier instance.
        /// </summary>
        private void CreateAHSI()
        {
            try
            {
                LogWriter.Info("OnexPlugin CreateAHSI(): Entering ..");

                if (this.galdeviaHeadSetInterface == null)
                {
                    // GetTypeFromCLSID plus Activator.CreateInstance builds the COM object; the
                    // cast throws InvalidCastException if the object does not expose the headset
                    // interface, which the catch below handles.
                    this.galdeviaHeadSetInterface = (GaldeviaHeadsetInterface)Activator.CreateInstance(
                        Type.GetTypeFromCLSID(new Guid("DBF9752A-B1DA-40D4-9C8D-C7CC9D4196E1")));

                    LogWriter.Info("OnexPlugin CreateAHSI(): Ending");
                }
            }
            catch (Exception ex)
            {
                LogWriter.Error("OnexPlugin CreateAHSI(): Exeption - " + ex.StackTrace + "; Message is - " + ex.Message);
                // Left null on failure, which sends ConnectToGaldeviaOnex into its wait-and-retry
                // branch.
                this.galdeviaHeadSetInterface = null;
            }
        }
        #endregion

        #region lync model

        /// <summary>
        /// Gets the running Lync client, subscribes to changes of its own contact, then pushes the
        /// current availability to Session. If the client cannot be obtained, Available is sent
        /// once if still pending, and a 6-second sleep delays the calling process handler before it
        /// returns.
        /// </summary>
        private void InitializeLyncModel()
        {
            try
            {
                this.nClient = LyncClient.GetClient();
                this.nClient.Self.Contact.ContactInformationChanged += contact_ContactInformationChanged;

                isLyncModelInitialized = true;
            }
            catch (Exception)
            {
                isLyncModelInitialized = false;

                if (this.isPresenceShouldBeSet)
                {
                    this.Session.SetUserState(UserState.Available);
                    this.isPresenceShouldBeSet = false;
                }

                Thread.Sleep(6000);
                return;
            }

            // A failure after subscribing leaves the model initialized; only the first state is
            // replaced by Available.
            ContactAvailability availability = ContactAvailability.None;
            try
            {
                availability = (ContactAvailability)this.nClient.Self.Contact.GetContactInformation(ContactInformationType.Availability);
                LyncPlugin_SetPresenceOndevice(availability);
                this.isPresenceShouldBeSet = false;
            }
            catch (Exception ex)
            {
                LogWriter.Error("OnexPlugin InitializeLyncModel() 2: Exception - " + ex.StackTrace + "; Message is - " + ex.Message);

                if (this.isPresenceShouldBeSet)
                {
                    this.Session.SetUserState(UserState.Available);
                    this.isPresenceShouldBeSet = false;
                }
            }
        }

        #endregion 

        #region Galdevia OneX API Methods & Events

        /// <summary>
        /// Blocks until an attempt succeeds. Each attempt sleeps startTimer, reports disconnected,
        /// creates or reuses the COM object, registers delegates and calls Register; success
        /// reports Available unless a Lync-mode connect is running. A missing object or any
        /// exception waits 5 seconds and retries by calling itself under lock(this), so each failed
        /// attempt costs startTimer plus 5000 ms, for example 20000 + 5000 = 25 seconds after a
        /// created event.
        /// </summary>
        public void ConnectToGaldeviaOnex()
        {
            LogWriter.Info("OnexPlugin ConnectToGaldeviaOnex(): Entering ..");

            Thread.Sleep(this.startTimer);
            this.connected = false;

            try
            {
                this.CreateAHSI();

                if (this.galdeviaHeadSetInterface != null)
                {
                    this.RegisterDelegates();

                    try
                    {
                        this.galdeviaHeadSetInterface.Register();
                    }
                    catch (Exception ex)
                    {
                        // Delegates are released before the outer catch starts a retry, which
                        // calls RegisterDelegates again.
                        this.ReleaseDelegates();
                        LogWriter.Error("OnexPlugin ConnectToGaldeviaOnex(): Exeption trying to register - " + ex.Message);
                        // The original exception was logged above; a plain one is thrown so the
                        // outer catch runs the retry.
                        Exception innerEx = new Exception();
                        throw innerEx;
                    }

                    // Set only after Register succeeds, so listeners see true only for a
                    // registered interface.
                    this.connected = true;

                    // In direct mode Available is sent here; the direct-mode created handler sends
                    // it again once this returns.
                    if (this.isLyncConnectStarted)
                    {
                        this.isPresenceShouldBeSet = true;
                    }
                    else
                    {
                        this.Session.SetUserState(UserState.Available);
                    }
                }
                else
                {
                    // No COM object could be created; wait and start a full new attempt, including
                    // the startTimer sleep.
                    Thread.Sleep(5000);

                    lock (this)
                    {
                        this.ConnectToGaldeviaOnex();
                    }
                }
            }
            catch (Exception ex)
            {
                LogWriter.Error("OnexPlugin ConnectToGaldeviaOnex(): Exeption - " + ex.Message + "; Stack trace - " + ex.StackTrace);
                this.connected = false;

                Thread.Sleep(5000);

                lock (this)
                {
                    this.ConnectToGaldeviaOnex();
                }
            }

            LogWriter.Info("OnexPlugin ConnectToGaldeviaOnex(): Ending");
        }

        /// <summary>
        /// Releases the runtime callable wrapper only when the object is a COM object, and clears
        /// the field in finally whatever happens, so the next CreateAHSI builds a new instance.
        /// </summary>
        private void DestroyAHSI()
        {
            LogWriter.Info("OnexPlugin DestroyAHSI(): Entering ..");

            try
            {
                if (this.galdeviaHeadSetInterface != null)
                {
                    LogWriter.Info("OnexPlugin DestroyAHSI(): Before Release com object");
                    if (Marshal.IsComObject(this.galdeviaHeadSetInterface))
                    {
                        Marshal.ReleaseComObject(this.galdeviaHeadSetInterface);
                    }
                }
            }
            catch (Exception e)
            {
                LogWriter.Error(string.Format("OnexPlugin DestroyAHSI(): Exception - {0}", e));
            }
            finally
            {
                this.galdeviaHeadSetInterface = null;
            }
        }

        /// <summary>
        /// Unsubscribes from availability changes and drops the client. The finally block resets
        /// all three Lync flags even when unsubscribing throws, so a later modify event starts a
        /// fresh InitializeLyncModel and no pending first state remains.
        /// </summary>
        private void ReleaseLyncModel()
        {
            LogWriter.Info("OnexPlugin ReleaseLyncModel(): Entering ..");

            try
            {
                if (this.nClient != null)
                {
                    this.nClient.Self.Contact.ContactInformationChanged -= contact_ContactInformationChanged;
                    this.nClient = null;

                    this.isLyncModelInitialized = false;
                }
            }
            catch (Exception ex)
            {
                LogWriter.Error("OnexPlugin ReleaseLyncModel(): Exeption - " + ex.Message);
            }
            finally
            {
                this.nClient = null;
                this.isLyncModelInitialized = false;
                this.isPresenceShouldBeSet = false;
            }
        }

        /// <summary>
        /// Clears the shared CallsList first, so call counts start at zero after a reconnect.
        /// Delegates are released before Unregister, the COM object is kept for reuse, and
        /// connected goes false in finally, so listeners hear it even when Unregister throws.
        /// </summary>
        public void DisconnectFromGaldeviaOneX()
        {
            LogWriter.Info("OnexPlugin DisconnectFromGaldeviaOneX(): Entering ..");

            CallsList.Instance.Clear();

            try
            {
                if (this.galdeviaHeadSetInterface != null)
                {
                    this.ReleaseDelegates();
                    this.galdeviaHeadSetInterface.Unregister();
                }

                LogWriter.Info("OnexPlugin DisconnectFromGaldeviaOneX(): Ending");
            }
            catch (Exception ex)
            {
                LogWriter.Error("OnexPlugin DisconnectFromGaldeviaOneX(): Exeption - " + ex.StackTrace);
            }
            finally
            {
                this.connected = false;
            }
        }

        /// <summary>
        /// Takes no call id; UnmuteCall gets fixed arguments. Errors, including a null interface
        /// before any connection, are logged and swallowed.
        /// </summary>
        public void CallMuteOff()
        {
            LogWriter.Info("OnexPlugin CallMuteOff(): Entering ..");
            try
            {
                this.galdeviaHeadSetInterface.UnmuteCall(1, 0);
            }
            catch (Exception ex)
            {
                LogWriter.Error("OnexPlugin CallMuteOff(): Exception - " + ex.Message);
            }
        }

        /// <summary>
        /// Counterpart of CallMuteOff with the same fixed arguments and the same log-and-swallow
        /// handling.
        /// </summary>
        public void CallMuteOn()
        {
            LogWriter.Info("OnexPlugin CallMuteOn(): Entering ..");
            try
            {
                this.galdeviaHeadSetInterface.MuteCall(1, 0);
            }
            catch (Exception ex)
            {
                LogWriter.Error("OnexPlugin CallMuteOn(): Exception - " + ex.Message);
            }
        }

        /// <summary>
        /// Passes the call id straight to HoldCall; failures are only logged.
        /// </summary>
        public void CallHold(Int16 callId)
        {
            LogWriter.Info("OnexPlugin CallHold(): Entering ..");
            try
            {
                this.galdeviaHeadSetInterface.HoldCall(callId);
            }
            catch (Exception ex)
            {
                LogWriter.Error("OnexPlugin CallHold(): Exception - " + ex.Message);
            }
        }

        /// <summary>
        /// After a successful UnholdCall the device is also unmuted; if UnholdCall throws, the
        /// unmute is skipped. The local Mute flag is not changed here.
        /// </summary>
        public void CallUnHold(Int16 callId)
        {
            LogWriter.Info("OnexPlugin CallUnHold(): Entering ..");
            try
            {
                this.galdeviaHeadSetInterface.UnholdCall(callId);
                this.galdeviaHeadSetInterface.UnmuteCall(1, 0);
            }
            catch (Exception ex)
            {
                LogWriter.Error("OnexPlugin CallUnHold(): Exception - " + ex.Message);
            }
        }

        /// <summary>
        /// Logs the full exception text and any inner exception, not only the message as the other
        /// call methods do.
        /// </summary>
        public void CallAnswer(Int16 callId)
        {
            LogWriter.Info("OnexPlugin CallAnswer(): Entering ..");
            try
            {
                this.galdeviaHeadSetInterface.AnswerCall(callId);
            }
            catch (Exception ex)
            {
                LogWriter.Error("OnexPlugin CallAnswer(): Exception - " + ex.ToString());
                if (ex.InnerException != null)
                {
                    LogWriter.Error("OnexPlugin CallAnswer(): InnerException - " + ex.InnerException.ToString());
                }
            }
        }

        /// <summary>
        /// Called from SessionCallStateChanged on Disconnecting; failures are only logged, so the
        /// local Mute reset there still happens.
        /// </summary>
        public void CallTerminate(Int16 callId)
        {
            LogWriter.Info("OnexPlugin CallTerminate(): Entering ..");
            try
            {
                this.galdeviaHeadSetInterface.HangupCall(callId);
            }
            catch (Exception ex)
            {
                LogWriter.Error("OnexPlugin CallTerminate(): Exception - " + ex.Message);
            }
        }

        #endregion

        #region SparkManager

        /// <summary>
        /// Hooks OneX_MessageReceived to the static message event, then starts the API with a
        /// registration request. Errors are logged and ignored, so a failed start does not undo the
        /// connection ConnectToGaldeviaOnex made just before.
        /// </summary>
        public void InitializeSparkManager()
        {
            LogWriter.Info("OnexPlugin InitializeSparkManager(): Entering ..");
            try
            {
                APIInterface.MessageReceived += new APIInterface.MessageReceivedEventManager(OneX_MessageReceived);

                // Each feature flag is paired with its Specified flag; both are true for every
                // feature except logging, where both are false.
                RegisterApplicationRequest msgRegister = new RegisterApplicationRequest();
                msgRegister.applicationName = "Galdevia one-X® Communicator";
                msgRegister.isPrimaryApplicationSpecified = true;
                msgRegister.isPrimaryApplication = true;
                msgRegister.supportsRegistrationReflectionSpecified = true;
                msgRegister.supportsRegistrationReflection = true;
                msgRegister.supportsSessionReflection = true;
                msgRegister.supportsSessionReflectionSpecified = true;
                msgRegister.supportsFeatureReflection = true;
                msgRegister.supportsFeatureReflectionSpecified = true;
                msgRegister.supportsVoicemailReflection = true;
                msgRegister.supportsVoicemailReflectionSpecified = true;
                msgRegister.supportsConfigurationReflection = true;
                msgRegister.supportsConfigurationReflectionSpecified = true;
                msgRegister.supportsSessionHistoryReflection = true;
                msgRegister.supportsSessionHistoryReflectionSpecified = true;
                msgRegister.supportsContactsReflection = true;
                msgRegister.supportsContactsReflectionSpecified = true;
                msgRegister.supportsSearchResultsReflection = true;
                msgRegister.supportsSearchResultsReflectionSpecified = true;
                msgRegister.supportsApplicationReflection = true;
                msgRegister.supportsApplicationReflectionSpecified = true;
                msgRegister.supportsAudioReflection = true;
                msgRegister.supportsAudioReflectionSpecified = true;
                msgRegister.supportsNetworkReflection = true;
                msgRegister.supportsNetworkReflectionSpecified = true;
                msgRegister.supportsMediaReflectionSpecified = true;
                msgRegister.supportsMediaReflection = true;
                msgRegister.supportsPresenceReflectionSpecified = true;
                msgRegister.supportsPresenceReflection = true;
                msgRegister.supportsLoggingReflectionSpecified = false;
                msgRegister.supportsLoggingReflection = false;
                msgRegister.supportsInstantMessageReflectionSpecified = true;
                msgRegister.supportsInstantMessageReflection = true;
                msgRegister.supportsVideoDisplayReflectionSpecified = true;
                msgRegister.supportsVideoDisplayReflection = true;

                APIInterface.Start(msgRegister);
                LogWriter.Info("OnexPlugin InitializeSparkManager(): SparkManager Start");
                do
                {
                }
                while (repeat == false);
            }
            catch (Exception ex)
            {
                LogWriter.Error("OnexPlugin InitializeSparkManager(): Exeption - " + ex.Message);
            }
        }

        /// <summary>
        /// Errors are logged and ignored so the disconnect paths that call this continue.
        /// </summary>
        public void StopSparkManager()
        {
            LogWriter.Info("OnexPlugin StopSparkManager(): Entering ..");

            try
            {
                APIInterface.Stop(); ;
            }
            catch (Exception ex)
            {
                LogWriter.Error("OnexPlugin StopSparkManager(): Exeption - " + ex.Message);
            }
        }


        /// <summary>
        /// Dispatches API messages by runtime type; other types are ignored, and any exception
        /// inside a branch is logged and swallowed.
        /// </summary>
        public void OneX_MessageReceived(Object msg)
        {
            try
            {
                if (msg is RegisterApplicationResponse)
                {
                    RegisterApplicationResponse response = (RegisterApplicationResponse)msg;
                    ReturnCode respCode = (ReturnCode)response.statusCode;
                    // Only a PASS registration leads to logger registration; any other code is
                    // ignored.
                    if (respCode == ReturnCode.PASS)
                    {
                        APIInterface.RequestRegisterLogger(APILogger.LoggerInstance.GetLogSettings());
                    }
                }
                else if (msg is RestartResponse)
                {

                }
                else if (msg is LocalUserPresenceEvent)
                {
                    // pd is replaced on every presence event, including with null and even while
                    // syncPresence is false, so the latest presence is at hand when the call ends;
                    // it is sent to Session only while syncing is allowed.
                    LocalUserPresenceEvent presence = (LocalUserPresenceEvent)msg;
                    this.pd = presence.presence;
                    if (this.pd != null && this.syncPresence == true)
                    {
                        LogWriter.Info("OnexPlugin OneX_MessageReceived(): In change presence - new state = " + Convert.ToString(this.pd.personData.state));
                        this.OnexPlugin_SetPresenceOndevice();
                    }
                }
                else if (msg is SetLocalUserPresenceResponse)
                {
                    SetLocalUserPresenceResponse response = (SetLocalUserPresenceResponse)msg;
                }
                else if (msg is AudioDeviceSelectionEvent)
                {
                    AudioDeviceSelectionEvent response = (AudioDeviceSelectionEvent)msg;
                    // A selected microphone whose name contains the fixed marker re-applies the
                    // last presence. The match is case-sensitive, and a null name throws and is
                    // logged by the outer catch.
                    if (response.selectedMicrophoneDevice.Contains("NORMETIA"))
                    {
                        this.OnexPlugin_SetPresenceOndevice();
                    }
                }
                else if (msg is USBDeviceChangeEvent)
                {
                    USBDeviceChangeEvent response = (USBDeviceChangeEvent)msg;

                    LogWriter.Info("OnexPlugin OneX_MessageReceived(): USBDeviceChangeEvent, typeOfChange = " + response.typeOfChange);

                    // Only in Lync mode and only for completed changes: after 5 seconds the state
                    // is rebuilt from CallsList, In_A_Call plus a Lync update when calls exist,
                    // otherwise Available. The sleep blocks whoever raised this message.
                    if (response.typeOfChange == USBDeviceChange.TYPE.COMPLETE && this.isLync && this.isLyncPlugin && !this.isOneX)
                    {
                        Thread.Sleep(5000);

                        if (CallsList.Instance.Count > 0)
                        {
                            this.Session.SetUserState(UserState.In_A_Call);

                            this.Session.LyncUserUpdate();
                        }
                        else
                        {
                            this.Session.SetUserState(UserState.Available);
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                LogWriter.Error("OnexPlugin OneX_MessageReceived(): Exeption - " + ex.Message);
            }
        }
        #endregion

        #region Session methods

        /// <summary>
        /// Records the call and tells Session it was answered. syncPresence false keeps one-X
        /// presence from overwriting the call state, and isActiveSession blocks Lync availability
        /// updates until the session ends.
        /// </summary>
        private void OnexPlugin_EstablishedEvent(Int16 callId)
        {
            try
            {
                LogWriter.Info("OnexPlugin OnexPlugin_EstablishedEvent(): parameters are :" + callId);

                CallsList.Instance.AddCall(callId);

                this.Session.ExecuteCommand(callId, CallCommand.Answer, null);
                this.syncPresence = false;
                this.isActiveSession = true;

                LogWriter.Info("OnexPlugin OnexPlugin_EstablishedEvent(): Ending");
            }
            catch (Exception ex)
            {
                LogWriter.Error("OnexPlugin OnexPlugin_EstablishedEvent(): Get attributes, Exeption - " + ex.Message);
            }
        }

        /// <summary>
        /// Same bookkeeping as OnexPlugin_EstablishedEvent, but reports CallCommand.Connect.
        /// </summary>
        private void OnexPlugin_IncomingSessionEvent(Int16 callId)
        {
            try
            {
                LogWriter.Info("OnexPlugin OnexPlugin_IncomingSessionEvent(): parameters are :" + callId);

                CallsList.Instance.AddCall(callId);

                this.Session.ExecuteCommand(callId, CallCommand.Connect, null);
                this.syncPresence = false;
                this.isActiveSession = true;

                LogWriter.Info("OnexPlugin OnexPlugin_IncomingSessionEvent(): Ending");
            }
            catch (Exception ex)
            {
                LogWriter.Error("OnexPlugin OnexPlugin_IncomingSessionEvent(): Get attributes, Exeption - " + ex.Message);
            }
        }

        /// <summary>
        /// Same bookkeeping as OnexPlugin_EstablishedEvent, but reports CallCommand.Offer.
        /// </summary>
        private void OnexPlugin_SessionCreatedEvent(Int16 callId)
        {
            try
            {
                LogWriter.Info("OnexPlugin OnexPlugin_SessionCreatedEvent(): parameters are :" + callId);

                CallsList.Instance.AddCall(callId);

                this.Session.ExecuteCommand(callId, CallCommand.Offer, null);
                this.syncPresence = false;
                this.isActiveSession = true;

                LogWriter.Info("OnexPlugin OnexPlugin_SessionCreatedEvent(): Ending");
            }
            catch (Exception ex)
            {
                LogWriter.Error("OnexPlugin OnexPlugin_SessionCreatedEvent(): Get attributes, Exeption - " + ex.Message);
            }
        }

        /// <summary>
        /// Hold turns presence sync back on, so a presence change during hold reaches Session; the
        /// call stays in CallsList and isActiveSession stays true.
        /// </summary>
        private void OnexPlugin_HeldEvent(Int16 callId)
        {
            try
            {
                LogWriter.Info("OnexPlugin OnexPlugin_HeldEvent(): parameters are :" + callId);

                this.Session.ExecuteCommand(callId, CallCommand.Hold, null);
                this.syncPresence = true;

                LogWriter.Info("OnexPlugin OnexPlugin_HeldEvent(): Ending");
            }
            catch (Exception ex)
            {
                LogWriter.Error("OnexPlugin OnexPlugin_HeldEvent(): Get attributes, Exeption - " + ex.Message);
            }
        }

        /// <summary>
        /// Turns presence sync back off for the resumed call.
        /// </summary>
        private void OnexPlugin_UnheldEvent(Int16 callId)
        {
            try
            {
                LogWriter.Info("OnexPlugin OnexPlugin_UnheldEvent(): parameters are :" + callId);

                this.Session.ExecuteCommand(callId, CallCommand.UnHold, null);
                this.syncPresence = false;

                LogWriter.Info("OnexPlugin OnexPlugin_UnheldEvent(): Ending");
            }
            catch (Exception ex)
            {
                LogWriter.Error("OnexPlugin OnexPlugin_UnheldEvent(): Get attributes, Exeption - " + ex.Message);
            }
        }

        private void OnexPlugin_SessionUpdatedEvent(Int16 callId)
        {
        }

        /// <summary>
        /// Removes the call, then chooses the new state: In_A_Call while other calls remain, else
        /// the last one-X presence if there is one, else Available. Example: with two calls, the
        /// first to end leaves a count of 1, so In_A_Call and sync stays off; when the last ends
        /// with pd in BUSY, the mapping gives In_A_Call and sync turns back on.
        /// </summary>
        private void OnexPlugin_SessionEndedEvent(Int16 callId)
        {
            try
            {
                LogWriter.Info("OnexPlugin OnexPlugin_SessionEndedEvent(): parameters are :" + callId);

                this.Session.ExecuteCommand(callId, CallCommand.Terminate, null);

                CallsList.Instance.RemoveCall(callId);

                if (CallsList.Instance.Count > 0)
                {
                    this.Session.SetUserState(UserState.In_A_Call);

                    this.syncPresence = false;
                }
                else
                {
                    if (this.pd != null)
                    {
                        this.OnexPlugin_SetPresenceOndevice();
                    }
                    else
                    {
                        this.Session.SetUserState(UserState.Available);
                    }

                    this.syncPresence = true;
                }

                // Cleared even when other calls remain, so Lync availability changes can reach
                // Session again.
                this.isActiveSession = false;

                LogWriter.Info("OnexPlugin OnexPlugin_SessionEndedEvent(): Ending");
            }
            catch (Exception ex)
            {
                LogWriter.Error("OnexPlugin OnexPlugin_SessionEndedEvent(): Get attributes, Exeption - " + ex.Message);
            }
        }

        /// <summary>
        /// Device mute report: any non-zero value means muted, so 2 becomes true. Both the local
        /// flag and Session are updated, so the next toggle from Session starts from the device's
        /// actual state.
        /// </summary>
        private void OnexPlugin_MuteStateEvent(UInt16 mute)
        {
            try
            {
                LogWriter.Info("OnexPlugin OnexPlugin_MuteStateEvent(): parameters are :" + mute);

                int mu = ((mute == 0) ? 0 : 1);

                this.Mute = (mu == 1);
                this.Session.Mute(this.Mute);

                LogWriter.Info("OnexPlugin OnexPlugin_MuteStateEvent(): Ending");
            }
            catch (Exception ex)
            {
                LogWriter.Error("OnexPlugin OnexPlugin_MuteStateEvent(): Get attributes, Exeption - " + ex.Message);
            }
        }

        /// <summary>
        /// Maps one-X presence to the device: ONLINE becomes Available, BUSY and IN_A_MEETING become
        /// In_A_Call, and every other state becomes Closed. With no presence received, nothing is
        /// sent.
        /// </summary>
        private void OnexPlugin_SetPresenceOndevice()
        {
            if (this.pd != null)
            {
                switch (this.pd.personData.state)
                {
                    case PresenceState.TYPE.ONLINE:
                        {
                            this.Session.SetUserState(UserState.Available);
                        }
                        break;
                    case PresenceState.TYPE.BUSY:
                        {
                            this.Session.SetUserState(UserState.In_A_Call);
                        }
                        break;
                    case PresenceState.TYPE.IN_A_MEETING:
                        {
                            this.Session.SetUserState(UserState.In_A_Call);
                        }
                        break;
                    default:
                        {
                            this.Session.SetUserState(UserState.Closed);
                        }
                        break;
                }
            }
        }
        #endregion

        #region Lync UC Model Event Handler

        /// <summary>
        /// Forwards Lync availability changes only while the client is signed in and no session is
        /// active, so Lync cannot change the state during a call; changes to other contact
        /// information are ignored.
        /// </summary>
        void contact_ContactInformationChanged(object source, ContactInformationChangedEventArgs e)
        {
            if (this.nClient.State == ClientState.SignedIn && !this.isActiveSession)
            {
                LogWriter.Info("OnexPlugin contact_ContactInformationChanged(): Entering ..");

                var contact = source as Microsoft.Lync.Model.Contact;
                if (e.ChangedContactInformation.Contains(ContactInformationType.Availability))
                {
                    LogWriter.Info("OnexPlugin contact_ContactInformationChanged(): Availability changed");

                    ContactAvailability availability = (ContactAvailability)contact.GetContactInformation(ContactInformationType.Availability);

                    LogWriter.Info("OnexPlugin contact_ContactInformationChanged(): Availability = " + availability.ToString());

                    LyncPlugin_SetPresenceOndevice(availability);

                }
            }
        }

        /// <summary>
        /// Free and FreeIdle give Available, Busy and BusyIdle give In_A_Call, and any other value,
        /// such as Away or DoNotDisturb, gives Closed.
        /// </summary>
        private void LyncPlugin_SetPresenceOndevice(ContactAvailability availability)
        {
            switch (availability)
            {
                case Microsoft.Lync.Model.ContactAvailability.Free:
                case Microsoft.Lync.Model.ContactAvailability.FreeIdle:
                    {
                        this.Session.SetUserState(UserState.Available);
                    }
                    break;
                case Microsoft.Lync.Model.ContactAvailability.Busy:
                case Microsoft.Lync.Model.ContactAvailability.BusyIdle:
                    {
                        this.Session.SetUserState(UserState.In_A_Call);
                    }
                    break;
                default:
                    {
                        this.Session.SetUserState(UserState.Closed);
                    }
                    break;
            }
        }

        #endregion

        /// <summary>
        /// Disconnects and releases the COM object but leaves watchers and Session running, so a
        /// later process event can create a new object and connect again.
        /// </summary>
        public void Exit()
        {
            this.DisconnectFromGaldeviaOneX();
            this.DestroyAHSI();
        }

        public void SetPresence(UserState state)
        {
            LogWriter.Debug("in SetPresence");
        }

        static object _SyncLock = new object();
    }
}
