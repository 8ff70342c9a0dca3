namespace DalteRix.Modules.Common.Base.Utility
{
    using System;
    using System.Diagnostics;
    using System.Timers;

    using global::Flare.Framework.Events;
    using global::Flare.Framework.CustomEventArgs;
    using global::Flare.Framework.Enums;
    using global::Flare.SessionService.Interfaces;
    using global::Flare.SessionService.Service;

    using Microsoft.Practices.Prism.Events;
    using Microsoft.Practices.ServiceLocation;
    using global::Flare.Framework.Interfaces;
    using global::Flare.SessionService.Enums;

    /// <summary>
    /// SessionTimer handles the call duration functionality for session.
    /// </summary>
    public class SessionTimer : ISessionTimer
    {
        #region Private Fields
        private readonly IEventAggregator eventAggregator = ServiceLocator.Current.GetInstance<IEventAggregator>();
        private readonly ILogger logger = ServiceLocator.Current.GetInstance<ILogger>();
        #endregion

        #region Constructors
        /// <summary>
        /// COnstructor method
        /// </summary>
        /// <param name="session"></param>
        public SessionTimer(SessionProxy session)
        {
            this.Session = session;
            this.Initialize();
        }

        #endregion

        /// <summary>
        /// Specifies the session for which the call duration functionality is developed
        /// </summary>
        SessionProxy Session { get; set; }

        System.Timers.Timer CallDurationTickTimer { get; set; }

     DateTime StartTime { get; set; }
        
        /// <summary>
        /// Holds the Session property change event subscription token
        /// </summary>
        SubscriptionToken SessionPropertyChangeEventSubscriptionToken { get; set; }
        
        /// <summary>
        /// Specifies the time ellapsed since the call has been Connected
        /// </summary>
        public TimeSpan ElapsedTimeSpan { get; private set; }

        #region Private Methods

        /// <summary>
        /// Initialize the SessionTimer
        /// </summary>
        private void Initialize()
        {
            // The filter keeps only state changes of this timer's own session, so the handler
            // never sees other sessions' events.
            this.SessionPropertyChangeEventSubscriptionToken = eventAggregator.GetEvent<SessionPropertyChangeEvent>().
                Subscribe(
                SessionPropertyChangeHandler,
                ThreadOption.PublisherThread,
                false,
                delegate(SessionPropertyChangeInfo x)
                {
                    return x.Session == this.Session && x.Type == SessionPropertyEventType.SessionState;
                });
        }

        /// <summary>
        /// Handle SessionPropertyChange event.
        /// If the Session State change event is for Connected or TransferTrying State,
        /// start the timer to track the elapsed time since that State.
        /// If the Session state change event is for Session termination, stop the timer.
        /// </summary>
        /// <param name="eventMsg"></param>
        private void SessionPropertyChangeHandler(SessionPropertyChangeInfo eventMsg)
        {
            if (eventMsg.Type == SessionPropertyEventType.SessionState)
            {
                // Both Connected and TransferTrying start counting; a second start while running
                // only logs, so the start time is not reset by a transfer.
                if (SessionState.Connected == (SessionState)eventMsg.Data || SessionState.TransferTrying == (SessionState)eventMsg.Data)
                {
                    this.Start();
                }

                if (SessionState.Terminated == (SessionState)eventMsg.Data)
                {
                    this.Stop();
                }
            }
        }

        /// <summary>
        /// Call Start only if the timer value is not assigned
        /// </summary>
        private void Start()
        {
            // The null check is what makes Start idempotent; Stop clears the field, so a later
            // Connected after Stop would start afresh.
            if (CallDurationTickTimer == null)
            {
                // A new System.Timers.Timer uses its default 100 ms interval and raises Elapsed on
                // a thread-pool thread, so published ticks do not come from the UI thread.
                CallDurationTickTimer = new Timer();
                CallDurationTickTimer.Elapsed += new ElapsedEventHandler(this.TimerElapsedEventHandler);

                this.StartTime = DateTime.Now;
                this.CallDurationTickTimer.Start();
                this.logger.Write(
                TraceEventType.Information,
                "Session Timer started for ConnectionId={0} ConferenceId={1}",
                this.Session.ConnectionId,
                this.Session.ConferenceId);
            }
            else
            {
                this.logger.Write(
                TraceEventType.Information,
                "Session Timer already started for ConnectionId={0} ConferenceId={1}",
                this.Session.ConnectionId,
                this.Session.ConferenceId);
            }
        }

        /// <summary>
        /// Clear the time variable if it is already running
        /// </summary>
        private void Stop()
        {
            // Perform nothing if the timer is not active
            if (CallDurationTickTimer != null)
            {
                CallDurationTickTimer.Stop();
                CallDurationTickTimer = null;
            }

            if (this.SessionPropertyChangeEventSubscriptionToken != null)
            {
                // Stop also unsubscribes, so after termination this instance no longer reacts to
                // any state change, including a new Connected.
                this.eventAggregator.GetEvent<SessionPropertyChangeEvent>().Unsubscribe(this.SessionPropertyChangeEventSubscriptionToken);
            }

            this.logger.Write(
            TraceEventType.Information,
            "Session Timer stopped for ConnectinId={0} ConferenceId={1}",
            this.Session.ConnectionId,
            this.Session.ConferenceId);
        }

        /// <summary>
        /// Updates the ellapsed time on every timer tick
        /// </summary>
        private void TimerElapsedEventHandler(object sender, ElapsedEventArgs e)
        {
                // Elapsed time is measured from wall-clock time rather than counted ticks, so a
                // missed or late tick does not skew the duration.
                this.ElapsedTimeSpan = DateTime.Now.Subtract(StartTime);

                // Restart the timer once the elapsed time reaches ten hours
                if (this.ElapsedTimeSpan >= TimeSpan.FromHours(10)) 
                {
                    this.StartTime = DateTime.Now;
                }

                var flareSessionChangeInfo = new FlareSessionChangeInfo(this.Session, FlareSessionEventType.TimerElapsed, this.ElapsedTimeSpan);
                // Every tick is published, roughly ten times a second at the default interval, so
                // subscribers must tolerate frequent updates.
                eventAggregator.GetEvent<FlareSessionChangeEvent>().Publish(flareSessionChangeInfo);
        }

        #endregion
    }
}
