// Stand-in for the plug-in host's API (IxleRa.Core): the host loads a plug-in, hands it a context and a
// session, and turns the session's commands and user states into what the device shows.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;

namespace IxleRa.Core
{
    public delegate void ProcessEventHandler(Win32Process process);

    public enum CallCommand
    {
        Connect,
        Offer,
        Answer,
        Hold,
        UnHold,
        Terminate
    }

    public enum CallState
    {
        Idle,
        Offering,
        Connected,
        Held,
        Disconnecting
    }

    public enum UserState
    {
        Closed,
        Available,
        In_A_Call
    }

    public interface IPlugin
    {
        string Name { get; }

        void Initialize(PluginContext context);

        void Terminate();
    }

    /// <summary>The values the host hands a plug-in by name.</summary>
    public class PluginContext
    {
        private readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public object Get(string name)
        {
            object value;
            return this.values.TryGetValue(name, out value) ? value : null;
        }

        public void Set(string name, object value)
        {
            this.values[name] = value;
        }
    }

    public class CallStateChangedEventArgs : EventArgs
    {
        public CallStateChangedEventArgs(int callId, CallState state)
        {
            this.CallId = callId;
            this.State = state;
        }

        public int CallId { get; private set; }

        public CallState State { get; private set; }
    }

    public class ConnectStatusChangedEventArgs : EventArgs
    {
        public ConnectStatusChangedEventArgs(bool connected)
        {
            this.Connected = connected;
        }

        public bool Connected { get; private set; }
    }

    public class PresenseChangedEventArgs : EventArgs
    {
    }

    /// <summary>The device session of one plug-in: what the plug-in last told the device.</summary>
    public class Session
    {
        public event EventHandler<CallStateChangedEventArgs> CallStateChanged;

        public event EventHandler MuteToggled;

        public UserState UserState { get; private set; }

        public bool IsMuted { get; private set; }

        public IList<KeyValuePair<int, CallCommand>> Commands { get; } = new List<KeyValuePair<int, CallCommand>>();

        public void ExecuteCommand(short callId, CallCommand command, object argument)
        {
            this.Commands.Add(new KeyValuePair<int, CallCommand>(callId, command));
        }

        public void SetUserState(UserState state)
        {
            this.UserState = state;
        }

        public void Mute(bool mute)
        {
            this.IsMuted = mute;
        }

        public void LyncUserUpdate()
        {
            this.UserState = UserState.In_A_Call;
        }

        /// <summary>The device reports a call state change.</summary>
        public void OnCallStateChanged(int callId, CallState state)
        {
            this.CallStateChanged?.Invoke(this, new CallStateChangedEventArgs(callId, state));
        }
    }

    public class SessionManager
    {
        private static readonly SessionManager instance = new SessionManager();
        private readonly Dictionary<IPlugin, Session> sessions = new Dictionary<IPlugin, Session>();

        public static SessionManager Instance
        {
            get { return instance; }
        }

        public Session OpenSession(IPlugin plugin)
        {
            lock (this.sessions)
            {
                Session session;
                if (!this.sessions.TryGetValue(plugin, out session))
                {
                    session = new Session();
                    this.sessions[plugin] = session;
                }

                return session;
            }
        }
    }

    public class Win32Process
    {
        public Win32Process(int id, string name)
        {
            this.Id = id;
            this.Name = name;
        }

        public int Id { get; private set; }

        public string Name { get; private set; }
    }

    /// <summary>Watches the processes of one executable name and reports those that start and end.</summary>
    public class ProcessManager : IDisposable
    {
        private readonly string processName;
        private readonly HashSet<int> running = new HashSet<int>();
        private Timer timer;

        public ProcessManager(string executable)
        {
            this.processName = System.IO.Path.GetFileNameWithoutExtension(executable);
        }

        public event ProcessEventHandler ProcessCreated;

        public event ProcessEventHandler ProcessDeleted;

        public event ProcessEventHandler ProcessModified;

        public void Start()
        {
            this.timer = new Timer(o => this.Poll(), null, 0, 1000);
        }

        public void Stop()
        {
            this.timer?.Dispose();
            this.timer = null;
        }

        public void Dispose()
        {
            this.Stop();
        }

        private void Poll()
        {
            var now = Process.GetProcessesByName(this.processName).Select(p => p.Id).ToList();
            foreach (var id in now.Where(id => !this.running.Contains(id)).ToList())
            {
                this.running.Add(id);
                this.ProcessCreated?.Invoke(new Win32Process(id, this.processName));
            }

            foreach (var id in this.running.Where(id => !now.Contains(id)).ToList())
            {
                this.running.Remove(id);
                this.ProcessDeleted?.Invoke(new Win32Process(id, this.processName));
            }
        }
    }
}

namespace IxleRa.Logger
{
    public static class LogWriter
    {
        public static void Debug(string message)
        {
            Trace.WriteLine(message, "Debug");
        }

        public static void Info(string message)
        {
            Trace.WriteLine(message, "Info");
        }

        public static void Error(string message)
        {
            Trace.WriteLine(message, "Error");
        }
    }
}
