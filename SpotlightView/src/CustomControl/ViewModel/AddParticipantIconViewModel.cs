/*
 * Holds two bindable flags for the add-participant icon: whether it is shown and whether the
 * control takes hit testing. The setters raise change notification only when the value really
 * differs, so repeated assignments do not refresh bindings. Logger must be assigned before
 * DoShowAddParticipantIcon changes or Reset runs, because both call it directly.
 */
using System.Windows.Threading;
using Flare.Framework.Interfaces;
using System.Diagnostics;
using Framework.Base;

namespace SpotlightView.CustomControl.ViewModel
{
    public class AddParticipantIconViewModel : ViewModelBase
    {
        private bool doShowAddParticipantIcon;
        private bool isControlHitTestable;
        private ILogger logger;

        #region Properties

        public bool DoShowAddParticipantIcon
        {
            get
            {
                return this.doShowAddParticipantIcon;
            }
            set
            {
                // Assigning the current value is a no-op: nothing is logged and no notification is
                // raised.
                if (this.doShowAddParticipantIcon != value)
                {
                    Logger.Write(TraceEventType.Information, string.Format("AddParticipantIcon View Model - Setting doShowAddParticipantIcon to {0}", value.ToString()));    
                    this.doShowAddParticipantIcon = value;
                    NotifyOfPropertyChanged(() => DoShowAddParticipantIcon);
                }
            }
        }

        public bool IsControlHitTestable
        {
            get
            {
                return this.isControlHitTestable;
            }
            set
            {
                if (this.isControlHitTestable != value)
                {
                    this.isControlHitTestable = value;       
                    NotifyOfPropertyChanged(() => IsControlHitTestable);
                }
            }
        }

        /// <summary>
        /// Plain settable property with no default; it is null until assigned from outside.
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
        #endregion Properties

        /// <summary>
        /// Returns to the defaults of a hidden icon and a hit-testable control, going through the
        /// properties so bound views are notified of each actual change.
        /// </summary>
        internal void Reset()
        {
            Logger.Write(TraceEventType.Information, "AddParticipantIcon View Model - Resetting all properties to false");
            this.DoShowAddParticipantIcon = false;
            this.IsControlHitTestable = true;
        }
    }
}
