using System;
using System.Linq;
using System.Linq.Expressions;

using Framework.Base;

using SpotlightView.CustomControl.ViewModel;
using SpotlightView.Enums;

using Flare.Framework.Interfaces;

namespace SpotlightView.CustomControl.ViewModel
{
    /// <summary>
    /// View model behind the end-call icon. Each setter raises a change notification only when the
    /// value actually differs, so assigning the current value again notifies nothing.
    /// </summary>
    public class EndCallIconViewModel : ViewModelBase
    {
        private bool doShowEndIcon;
        private bool isEndEnabled;
        private bool isControlHitTestable;
        private EndButtonMode endButtonMode;

        /// <summary>
        /// Assigned through the Logger property. The Mode, DoShowEndIcon and IsEndEnabled setters
        /// and Reset all write to it whenever a value changes, so it must be set before any of
        /// those run.
        /// </summary>
        private ILogger logger;
        /// <summary>
        /// default constructor
        /// </summary>
        internal EndCallIconViewModel()
        {
            Mode = EndButtonMode.EndMode;
        }

        /// <summary>
        /// Property telling which end call icon should be displayed
        /// </summary>
        public EndButtonMode Mode
        {
            get { return endButtonMode; }
            set
            {
                // Skipping equal values keeps the log and the bound view free of repeated entries
                // and notifications.
                if (endButtonMode != value)
                {
                    logger.Write(System.Diagnostics.TraceEventType.Information, 
                        String.Format("EndCallICon View Model - Setting endButtonMode to {0}",value.ToString()));

                    endButtonMode = value;
                    NotifyOfPropertyChanged(() => Mode);
                }
            }

        }

        /// <summary>
        /// Property telling whether to show Pop-Out(Incoming call panel) or end call(Spotlight) icon 
        /// </summary>
        public bool DoShowEndIcon
        {
            get { return doShowEndIcon; }
            set
            {
                if (doShowEndIcon != value)
                {
                    logger.Write(System.Diagnostics.TraceEventType.Information, 
                        String.Format("EndCallICon View Model - Setting doShowEndIcon to {0}",value.ToString()));

                    doShowEndIcon = value;
                    NotifyOfPropertyChanged(() => DoShowEndIcon);
                }
            }
        }

        /// <summary>
        /// Property to control the enabling of end icon - Will be false when aac session changes from locked to unlocked state.
        /// </summary>
        public bool IsEndEnabled
        {
            get { return isEndEnabled; }
            set
            {
                if (isEndEnabled != value)
                {
                    logger.Write(System.Diagnostics.TraceEventType.Information, 
                        String.Format("EndCallICon View Model - Setting isEndEnabled to {0}", value.ToString()));
                    isEndEnabled = value;
                    NotifyOfPropertyChanged(() => IsEndEnabled);
                }
            }
        }

        /// <summary>
        /// Property controling hit testability of the end icon
        /// </summary>
        public bool IsControlHitTestable
        {
            get { return isControlHitTestable; }
            set
            {
                // This setter does no logging, unlike the other state setters.
                if (isControlHitTestable != value)
                {
                    isControlHitTestable = value;
                    NotifyOfPropertyChanged(() => IsControlHitTestable);
                }
            }
        }

        /// <summary>
        /// Property for logger
        /// </summary>
        public ILogger Logger
        {
            get { return logger; }
            set { logger = value; }
        }

        /// <summary>
        /// Resets all the properties of End call icon that can be reset.
        /// </summary>
        internal void Reset()
        {
            // Reset returns Mode to EndMode and the two flags to false, but sets hit testing back
            // to true.
            logger.Write(System.Diagnostics.TraceEventType.Information, "EndCallIcon View Model - Resetting all properties to false");

            // Each assignment goes through its setter, so only the properties that really change
            // log and notify.
            Mode = EndButtonMode.EndMode;
            DoShowEndIcon = false;
            IsEndEnabled = false;
            IsControlHitTestable = true;
        }
    }
}
