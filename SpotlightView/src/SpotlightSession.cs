/*
 * Per-session record that ties an id to its spotlight state machine and network session, and
 * reports call duration. A one-second timer, started and stopped together with the stopwatch,
 * raises CallTimerTicked with the stopwatch's elapsed time. It does so only while a handler is
 * attached and a network session is set. ReadyForGC detaches and disposes the timer and drops the
 * state machine and network session references.
 */
using System;
using System.Diagnostics;
using System.Timers;
using Flare.SessionService.Interfaces;
using SpotlightView.StateMachine;
using Timer = System.Timers.Timer;


namespace SpotlightView
{
    public class SpotlightSession
    {
        private int spotlightSessionId;
        private Stopwatch sessionStopWatch;

        /// <summary>
        /// The state machine for this spotlight
        /// </summary>
        private SpotlightStateMachine spotlightStateMachine;

        /// <summary>
        /// Reference to the flare session
        /// </summary>
        private IFlareSession networkSession;
        private IAacConference inProgressConference;

        private Timer callTimer;

        public SpotlightSession(int id, SpotlightStateMachine sm)
        {
            this.spotlightSessionId = id;
            this.spotlightStateMachine = sm;
            // Registers this session with the state machine during construction, so the machine
            // can reach the session from the start.
            this.spotlightStateMachine.SetSession(this);
           
            this.SessionDurationTickTimer = new Timer();
            this.SessionDurationTickTimer.Elapsed += CallTimerElapsedEventHandler;
            // Interval is in milliseconds; the timer is created stopped and only runs after
            // StartSessionDurationTickTimer.
            this.SessionDurationTickTimer.Interval = 1000;

            sessionStopWatch = new Stopwatch();
        }

        public int Id { get { return this.spotlightSessionId; } }

        private Timer SessionDurationTickTimer
        {
            get { return this.callTimer; }
            set { this.callTimer = value; }
        }

        public SpotlightStateMachine StateMachine
        {
            get { return spotlightStateMachine; }
        }

        public IFlareSession NetworkSession
        {
            get { return networkSession; }
            set
            {
                // The invite flag is cleared only when a session arrives where none was set;
                // replacing one session with another keeps the flag.
                if (networkSession == null && value != null)
                {
                    this.IsWebCollabInviteHandled = false;
                }
                networkSession = value;
            }
        }

        public void StartSessionDurationTickTimer()
        {
            // Restart zeroes the stopwatch, so each start reports duration from zero.
            this.sessionStopWatch.Restart();
            this.SessionDurationTickTimer.Start();
        }

        public void StopSessionDurationTickTimer()
        {
            this.SessionDurationTickTimer.Stop();
            this.sessionStopWatch.Stop();
        }

        public event Action<SpotlightSession, TimeSpan> CallTimerTicked;

        public void ReadyForGC()
        {
            callTimer.Elapsed -= CallTimerElapsedEventHandler;
            callTimer.Dispose();
            
            spotlightStateMachine = null;
            networkSession = null;
        }

        /// <summary>
        /// Runs on a thread-pool thread, since no synchronizing object is set, so CallTimerTicked
        /// handlers are not on the UI thread. Example: at 10:00:00 elapsed the stopwatch restarts
        /// and the reported value drops to near zero.
        /// </summary>
        private void CallTimerElapsedEventHandler(object sender, ElapsedEventArgs e)
        {
            if (this.CallTimerTicked != null && this.networkSession != null)
            {
                if (this.sessionStopWatch.Elapsed >= TimeSpan.FromHours(10)) // Restart the stopwatch once the elapsed time reaches 10 hours
                {
                    this.sessionStopWatch.Restart();
                }
                this.CallTimerTicked(this, this.sessionStopWatch.Elapsed);
            }
        }

        public bool IsWebCollabInviteHandled { get; set; }
       
    }
}
