using System;
using Framework.Base;
using Flare.Framework;
using Flare.Framework.Enums;
using Flare.Framework.Events;
using Flare.Framework.Interfaces;
using System.Diagnostics;

namespace SpotlightView.CustomControl.ViewModel
{
    /// <summary>
    /// Handles the display of the dialpad button in the wine glass view
    /// </summary>
    public class DialpadIconViewModel : ViewModelBase
    {
        private bool doShowDialpadIcon;
        /// <summary>
        /// Starts enabled, unlike the other flags; Reset later sets it to false.
        /// </summary>
        private bool isDialpadEnabled = true;
        private bool isControlHitTestable;
        private ILogger logger;

        /// <summary>
        /// Determines the visibilty of the dialpad icon
        /// </summary>
        public bool DoShowDialpadIcon
        {
            get
            {
                return doShowDialpadIcon;
            }
            set
            {
                if (!doShowDialpadIcon.Equals(value))
                {
                    // Logger must be assigned before this setter changes the value, or the call
                    // throws.
                    this.Logger.Write(TraceEventType.Information, string.Format("DialPadIcon View Model - Setting doShowDialPadIcon to {0}", value.ToString()));
                    doShowDialpadIcon = value;
                    this.NotifyOfPropertyChanged(() => DoShowDialpadIcon);
                }
            }
        }

        /// <summary>
        /// Handles the enabled state of the icon
        /// </summary>
        public bool IsDialpadEnabled
        {
            get
            {
                return isDialpadEnabled;
            }
            set
            {
                if (!isDialpadEnabled.Equals(value))
                {
                    this.Logger.Write(TraceEventType.Information, string.Format("DialPadIcon View Model - Setting isDialPadEnabled to {0}", value.ToString()));
                    isDialpadEnabled = value;
                    this.NotifyOfPropertyChanged(() => IsDialpadEnabled);
                }
            }
        }

        /// <summary>
        /// Gets or sets if the control is hit testable
        /// </summary>
        public bool IsControlHitTestable
        {
            get
            {
                return isControlHitTestable;
            }
            set
            {
                if (!isControlHitTestable.Equals(value))
                {
                    isControlHitTestable = value;
                    this.NotifyOfPropertyChanged(() => IsControlHitTestable);
                }
            }
        }

       /// <summary>
       /// Gets or sets the logger
       /// </summary>
       public ILogger Logger
       {
           get
           {
               return logger;
           }
           set
           {
               logger = value;
           }
       }

       /// <summary>
       /// Resets the properties
       /// </summary>
       internal void Reset()
        {
            this.Logger.Write(TraceEventType.Information, "DialPadIcon View Model - Resetting all properties to false");
            this.DoShowDialpadIcon = false;
            this.IsDialpadEnabled = false;
            this.IsControlHitTestable = true;
        }
    }
}
