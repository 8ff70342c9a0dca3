/*
 * Drives a hold-call icon's visibility, enablement, hit testing and active look through bindable
 * properties that raise change notifications. A click starts a 1500 ms dispatcher timer that
 * forces the icon disabled. While that timer runs, writes to IsHoldEnabled are only recorded, and
 * the last recorded value is applied when the timer fires. ApplyInitialHoldState and Reset stop
 * the timer and enable the icon straight away.
 */
using System;
using System.Diagnostics;
using System.Windows.Threading;
using Flare.Framework.Interfaces;
using Framework.Base;

namespace SpotlightView.CustomControl.ViewModel
{
    public class HoldCallIconViewModel : ViewModelBase
    {
        private bool doShowHoldIcon;
        private bool isHoldEnabled;
        private bool isControlHitTestable;
        private bool doShowHoldActiveState;
        private bool mouseWaitTimerIconEnableState;
        /// <summary>
        /// Wait in milliseconds before a deferred enable state is applied.
        /// </summary>
        private readonly int HoldButtonDelay = 1500;

        private readonly DispatcherTimer clickWaitTimer;
        
        internal HoldCallIconViewModel()
        {
            // Ticks are raised on the thread that builds this view model, so the tick handler can
            // change bound properties.
            clickWaitTimer = new DispatcherTimer(new TimeSpan(0, 0, 0, 0, HoldButtonDelay), DispatcherPriority.Background, MouseWaitTimerTick, Dispatcher.CurrentDispatcher);
            // This constructor overload starts the timer at once, so it is turned off here until
            // StartClickWaitTimer runs.
            clickWaitTimer.IsEnabled = false;
        }

        public bool DoShowHoldIcon
        {
            get { return doShowHoldIcon; }
            set
            {
                if (doShowHoldIcon != value)
                {
                    Logger.Write(TraceEventType.Information, string.Format("HoldCallICon View Model - Setting doShowHoldIcon to {0}", value.ToString()));
                    doShowHoldIcon = value;
                    NotifyOfPropertyChanged(() => DoShowHoldIcon);
                }
            }
        }

        public bool IsHoldEnabled
        {
            get { return isHoldEnabled; }
            set
            {
                // While the wait timer runs, the value is held back and no notification is raised;
                // a later write replaces an earlier one, so setting false during the wait keeps
                // the icon disabled after the tick.
                if (clickWaitTimer.IsEnabled)
                {
                    Logger.Write(TraceEventType.Information, string.Format("HoldCallICon View Model - Setting mouseWaitTimerIconEnableState to {0}", value.ToString()));
                    mouseWaitTimerIconEnableState = value;
                }
                else if (isHoldEnabled != value)
                {
                    Logger.Write(TraceEventType.Information, string.Format("HoldCallICon View Model - Setting isHoldEnabled to {0}", value.ToString()));
                    isHoldEnabled = value;
                    NotifyOfPropertyChanged(() => IsHoldEnabled);
                }
            }
        }

        public bool IsControlHitTestable
        {
            get { return isControlHitTestable; }
            set
            {
                if (isControlHitTestable != value)
                {
                    isControlHitTestable = value;
                    NotifyOfPropertyChanged(() => IsControlHitTestable);
                }
            }
        }

        public bool DoShowHoldActiveState
        {
            get { return doShowHoldActiveState; }
            set
            {
                if (doShowHoldActiveState != value)
                {
                    Logger.Write(TraceEventType.Information, string.Format("HoldCallICon View Model - Setting doShowHoldActiveState to {0}", value.ToString()));
                    doShowHoldActiveState = value;
                    NotifyOfPropertyChanged(() => DoShowHoldActiveState);
                }
            }
        }

        ILogger logger;

        /// <summary>
        /// Must be assigned before Reset, ApplyInitialHoldState or any logging setter runs, because
        /// they call Write on it.
        /// </summary>
        public ILogger Logger
        {
            get { return logger; }
            set { logger = value; }

        }

        internal void StartClickWaitTimer()
        {
            mouseWaitTimerIconEnableState = true;
            // The timer is still off here, so false is applied at once; starting the timer first
            // would defer it instead.
            IsHoldEnabled = false;
            // Unless IsHoldEnabled is set during the wait, the tick re-enables the icon 1500 ms
            // later.
            clickWaitTimer.Start();
        }

        internal void ApplyInitialHoldState()
        {
            Logger.Write(TraceEventType.Information, "HoldCallIcon View Model - ApplyInitialHoldState - Setting DoShowHoldActiveState and mouseWaitTimerIconEnableState to false, and setting IsHoldEnabled to true");
            DoShowHoldActiveState = false;
            // The timer is stopped before enabling so the next line applies the value rather than
            // deferring it.
            if (clickWaitTimer.IsEnabled)
            {
                clickWaitTimer.Stop();
            }
            IsHoldEnabled = true;
            mouseWaitTimerIconEnableState = false;
        }

        internal void Reset()
        {
            Logger.Write(TraceEventType.Information, "HoldCallIcon View Model - Resetting all properties to false");
            // Hides the icon, makes it hit testable, clears the active look and re-enables hold.
            DoShowHoldIcon = false;
            IsControlHitTestable = true;
            DoShowHoldActiveState = false;
            if (clickWaitTimer.IsEnabled)
            {
                clickWaitTimer.Stop();
            }
            IsHoldEnabled = true ;
            mouseWaitTimerIconEnableState = false;
        }


        private void MouseWaitTimerTick(object sender, EventArgs e)
        {
            // Stopping first lets the setter apply the value instead of deferring it again.
            clickWaitTimer.Stop();
            IsHoldEnabled = mouseWaitTimerIconEnableState;
        }
    }
}
