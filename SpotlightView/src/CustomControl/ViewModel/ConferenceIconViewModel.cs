using System.Diagnostics;
using System.Linq.Expressions;
using Flare.Framework.Interfaces;
using Framework.Base;

namespace SpotlightView.CustomControl.ViewModel
{
    /// <summary>
    /// ViewModel to hold the ConferenceIcon properties/Flare services.
    /// </summary>
    public class ConferenceIconViewModel : ViewModelBase
    {
        /// <summary>
        /// holds Conference enabled local variable
        /// </summary>
        private bool doShowConferenceIcon;
        /// <summary>
        /// Backs IsConfEnabled; kept apart from doShowConferenceIcon so the icon can be enabled yet
        /// still hidden.
        /// </summary>
        private bool iconIsEnabled;
        /// <summary>
        /// holds the control hittestable property
        /// </summary>
        private bool isControlHitTestable;
        /// <summary>
        /// holds the logger flare service
        /// </summary>
        private ILogger logger;

        /// <summary>
        /// Gets or sets the IsConfEnabled.
        /// </summary>
        /// <value>
        /// The control to IsConfEnabled.
        /// </value>
        public bool IsConfEnabled
        {
            get { return this.iconIsEnabled; }

            set
            {
                // Only a real change is logged and raised, so repeated sets with the same value
                // cause no binding refresh or log noise.
                if (!(this.iconIsEnabled == value))
                {
                    // Logger must be assigned before this setter first changes the value, or this
                    // line throws a null reference.
                    this.Logger.Write(TraceEventType.Information, "ConferenceIcon View Model - Setting isConfEnabled to "+ value.ToString());
                    this.iconIsEnabled = value;
                    this.NotifyOfPropertyChanged(() => this.IsConfEnabled);
                }
            }
        }

        /// <summary>
        /// Gets or sets the DoShowConferenceIcon.
        /// Even if the icon is enabled we should show it until an indication is received from CCSIS.
        ///  When CCMS is received, we should show the icon. 
        /// </summary>
        /// <value>
        /// The control to doShowConferenceIcon.
        /// </value>
        public bool DoShowConferenceIcon
        {
            get { return this.doShowConferenceIcon; }

            set
            {
                // Same guard as IsConfEnabled: equal values are ignored, so no notification fires.
                if (!(this.doShowConferenceIcon == value))
                {
                    this.Logger.Write(TraceEventType.Information, "ConferenceIcon View Model - Setting doShowConferenceIcon to " + value.ToString());
                    this.doShowConferenceIcon = value;
                    this.NotifyOfPropertyChanged(() => this.DoShowConferenceIcon);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [is control hittestable].
        /// </summary>
        /// <value>
        /// <c>true</c> if [is control hittestable]; otherwise, <c>false</c>.
        /// </value>
        public bool IsControlHitTestable
        {
            get
            {
                return this.isControlHitTestable;
            }

            set
            {
                if (!(this.isControlHitTestable == value))
                {
                    this.isControlHitTestable = value;
                    this.NotifyOfPropertyChanged(() => this.IsControlHitTestable);
                }
            }
        }

        /// <summary>
        /// Gets or sets the logger class
        /// </summary>
        /// <value>
        /// The logger.
        /// </value>
        public ILogger Logger
        {
            get
            {
                return this.logger;
            }

            set
            {
                this.logger = value;
            }
        }

        /// <summary>
        /// Resets this instance.
        /// </summary>
        internal void Reset()
        {
            // Reset needs Logger set, since it logs before touching any property.
            this.Logger.Write(TraceEventType.Information, "ConferenceIcon View Model - Resetting all properties to false");
            this.IsConfEnabled = false;
            this.DoShowConferenceIcon = false;
            // Hit testing is restored to true rather than false, so after a reset the control
            // takes mouse input again despite the log text.
            this.IsControlHitTestable = true;
        }
    }
}
