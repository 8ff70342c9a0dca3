namespace Flare.SessionService.Service
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Diagnostics;
    using System.Globalization;
    using System.Linq;
    using Flare.AggregatedContactsService.Interfaces;
    using Flare.ConfigurationService.Constants;
    using Flare.ConfigurationService.Interfaces;
    using Flare.Framework.CustomEventArgs;
    using Flare.Framework.Enums;
    using Flare.Framework.Events;
    using Flare.Framework.Interfaces;
    using Flare.SessionService.Enums;
    using Flare.SessionService.Interfaces;
    using Microsoft.Practices.Prism.Events;
    using Microsoft.Practices.ServiceLocation;
    using SparkManager;

    /// <summary>
    /// Manages the SessionProxy objects of the calls and keeps the list of sessions in use. A
    /// session enters the list when it gets its proxy and leaves it when it ends or is released.
    /// </summary>
    public class SessionProxyManager : ISessionProxyManager
    {
        #region Members

        /// <summary>
        /// Number of call lines (appearances) when the MaxSessionAppearances setting is not set,
        /// the same default as SessionService's.
        /// </summary>
        private const int DefaultNumberOfLines = 3;

        private readonly ObservableCollection<IFlareSession> sessionsManaged = new ObservableCollection<IFlareSession>();
        private readonly IEventAggregator eventAggregator = ServiceLocator.Current.GetInstance<IEventAggregator>();
        private readonly ILogger logger = ServiceLocator.Current.GetInstance<ILogger>();
        private readonly object syncRoot = new object();
        private int conferenceCount;

        #endregion

        #region Constructor

        public SessionProxyManager()
        {
            this.eventAggregator.GetEvent<FlareSessionChangeEvent>().Subscribe(
                this.SessionReleasedHandler, ThreadOption.PublisherThread, true,
                x => x.Type == FlareSessionEventType.FlareSessionReleased);
            ISessionService sessionService = ServiceLocator.Current.GetInstance<ISessionService>();
            sessionService.SessionObjectChanging += this.SessionObjectChangingHandler;

            // The service reports a call that ends (hung up here or at the far end, ignored) as
            // Ended and releases only sessions replaced in a promotion or merge.
            sessionService.SessionStateChanged += (sender, e) =>
            {
                if (e.CurrentState == SessionState.Ended)
                {
                    this.SessionReleasedHandler(new FlareSessionChangeInfo(e.Session, FlareSessionEventType.FlareSessionReleased));
                }
            };
        }

        #endregion

        #region ISessionProxyManager

        /// <summary>
        /// The proxies of the sessions in use, in the order they were created.
        /// </summary>
        public IList<IFlareSession> SessionsManaged
        {
            get { return this.sessionsManaged; }
        }

        /// <summary>
        /// Mute state of the device itself (not of one call), as the engine last reported it.
        /// </summary>
        public bool IsDeviceAudioMuted { get; set; }

        /// <summary>
        /// Applies a hold reported by the engine to the session with the connection id; an unknown
        /// id is ignored.
        /// </summary>
        public void UpdateHold(int connectionId, bool isHeld)
        {
            IFlareSession session = this.GetSession(connectionId);
            if (session != null)
            {
                session.IsHeld = isHeld;
            }
        }

        /// <summary>
        /// Applies a mute reported by the engine to the session with the connection id; isVideo
        /// picks video mute over audio mute. An unknown id is ignored.
        /// </summary>
        public void UpdateMute(int connectionId, bool isMuted, bool isVideo)
        {
            IFlareSession session = this.GetSession(connectionId);
            if (session == null)
            {
                return;
            }

            if (isVideo)
            {
                session.IsVideoMuted = isMuted;
            }
            else
            {
                session.IsAudioMuted = isMuted;
            }
        }

        /// <summary>
        /// Sessions that hold a line: started and not yet ended.
        /// </summary>
        public int ActiveSessionCount()
        {
            lock (this.syncRoot)
            {
                return this.sessionsManaged.Count(s => !IsSetup(s) && !IsEnded(s));
            }
        }

        public int GetAvailableLineCount()
        {
            Value setting = ServiceLocator.Current.GetInstance<IConfigurationService>().GetSettingByName(SessionParams.MaxSessionAppearances);
            int numberOfLines = setting != null && setting.intValueSpecified ? setting.intValue : DefaultNumberOfLines;
            int available = numberOfLines - this.ActiveSessionCount();
            return available > 0 ? available : 0;
        }

        /// <summary>
        /// Sessions created but not started yet.
        /// </summary>
        public IList<IFlareSession> GetSetupSessions()
        {
            lock (this.syncRoot)
            {
                return this.sessionsManaged.Where(IsSetup).ToList();
            }
        }

        public IFlareSession GetEmptySession()
        {
            return this.CreateEmptySession(new TwoPartySession(SessionDirection.Out));
        }

        public IFlareSession GetEmptySession(string participantUri, IContact contact, bool isVideo)
        {
            var session = new TwoPartySession(participantUri, contact, SessionDirection.Out);
            session.IsVideo = isVideo;
            return this.CreateEmptySession(session);
        }

        /// <summary>
        /// Several addresses make an ad hoc conference.
        /// </summary>
        public IFlareSession GetEmptySession(IList<string> participantAddressList, bool isVideo)
        {
            var conference = new AacConference(this.GetNextConferenceLabel(), SessionDirection.Out);
            conference.IsVideo = isVideo;
            foreach (string address in participantAddressList)
            {
                conference.AddParticipant(address, null);
            }

            return this.CreateEmptySession(conference);
        }

        /// <summary>
        /// The proxy whose current session has the connection id, or null.
        /// </summary>
        public IFlareSession GetSession(int connectionId)
        {
            lock (this.syncRoot)
            {
                return this.sessionsManaged.FirstOrDefault(s => s.ConnectionId == connectionId);
            }
        }

        /// <summary>
        /// Conferences are numbered in the order they are created: "1", "2", ...
        /// </summary>
        public string GetNextConferenceLabel()
        {
            lock (this.syncRoot)
            {
                this.conferenceCount++;
                return this.conferenceCount.ToString(CultureInfo.InvariantCulture);
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Gives the session a proxy and adds the proxy to the managed sessions.
        /// </summary>
        public IFlareSession CreateEmptySession(FlareSession session)
        {
            var proxy = new SessionProxy(session);
            lock (this.syncRoot)
            {
                this.sessionsManaged.Add(proxy);
            }

            this.logger.Write(TraceEventType.Information, "Session added to proxy manager. Session=>{0}", session);
            this.eventAggregator.GetEvent<SessionServiceChangeEvent>().Publish(new SessionServiceChangeInfo(SessionServiceEventType.Added, proxy));
            return proxy;
        }

        #endregion

        #region Helpers

        private static bool IsSetup(IFlareSession session)
        {
            return session.CurrentState == SessionState.Ready;
        }

        private static bool IsEnded(IFlareSession session)
        {
            return session.CurrentState == SessionState.Ended || session.CurrentState == SessionState.Released;
        }

        /// <summary>
        /// A session that is about to be replaced (promotion or merge into a conference) becomes
        /// the pending target of its proxy, unless the caller already set one; the flow command
        /// activates it when the replacement is complete.
        /// </summary>
        private void SessionObjectChangingHandler(object sender, SessionObjectChangedEventArgs e)
        {
            lock (this.syncRoot)
            {
                SessionProxy proxy = this.sessionsManaged.Cast<SessionProxy>().FirstOrDefault(s => s.CurrentSession == e.OldFlareSession);
                if (proxy != null && proxy.TargetSession == null)
                {
                    proxy.TargetSession = e.NewFlareSession;
                }
            }
        }

        /// <summary>
        /// An ended or released session (or its proxy) leaves the managed sessions; a proxy whose
        /// call goes on in a pending target stays.
        /// </summary>
        private void SessionReleasedHandler(FlareSessionChangeInfo info)
        {
            IFlareSession proxy;
            lock (this.syncRoot)
            {
                proxy = this.sessionsManaged.FirstOrDefault(
                    s => s == info.Session || (((SessionProxy)s).CurrentSession == info.Session && ((SessionProxy)s).TargetSession == null));
                if (proxy != null)
                {
                    this.sessionsManaged.Remove(proxy);
                    this.logger.Write(TraceEventType.Information, "Session removed from proxy manager. Session=>{0}", info.Session);
                }
            }

            // The subscribers learn of the removal and of the line it frees outside the lock.
            if (proxy != null)
            {
                this.eventAggregator.GetEvent<SessionServiceChangeEvent>().Publish(new SessionServiceChangeInfo(SessionServiceEventType.Removed, proxy));
                this.eventAggregator.GetEvent<SessionServiceChangeEvent>().Publish(new SessionServiceChangeInfo(SessionServiceEventType.LinesAvailableChange, this.GetAvailableLineCount()));
            }
        }

        #endregion
    }
}
