/*
 * Holds the text, type and visibility flag of a spotlight label for binding, and raises a
 * property-change notification only when a value actually changes. Setting DoShowLabel also raises
 * LabelNeedsToShowEvent with the new flag. The add and remove accessors of that event update the
 * handler list without locks. Reset clears the text and hides the label through the same setters,
 * so it raises the same notifications.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using Framework.Base;
using SpotlightView.CustomControl.Enum;
using SpotlightView.CustomControl.Event;

namespace SpotlightView.CustomControl.ViewModel
{
    public class SpotlightLabelViewModel : ViewModelBase
    {
        private string labelText;
        private SpotlightLabelType labelType;
        private bool doShowLabel;

        private EventHandler<ShowLabelEventArgs> labelNeedsToShowHandler;
        public event EventHandler<ShowLabelEventArgs> LabelNeedsToShowEvent
        {
            // Lock-free subscribe: the new handler is combined into the list that was read, and
            // CompareExchange swaps the result in. If another thread changed the field in between,
            // the value returned differs from the one read, and the loop retries with the fresh
            // list.
            add
            {
                EventHandler<ShowLabelEventArgs> handler = labelNeedsToShowHandler;
                EventHandler<ShowLabelEventArgs> compare;
                do
                {
                    compare = handler;
                    EventHandler<ShowLabelEventArgs> newHandler =
                        (EventHandler<ShowLabelEventArgs>)Delegate.Combine(compare, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref labelNeedsToShowHandler, newHandler, compare);
                } while (handler != compare);
            }
            remove
            {
                // Same retry loop as add, but it removes the handler; removing a handler that is
                // not subscribed leaves the list as it was.
                EventHandler<ShowLabelEventArgs> handler = labelNeedsToShowHandler;
                EventHandler<ShowLabelEventArgs> compare;
                do
                {
                    compare = handler;
                    EventHandler<ShowLabelEventArgs> newHandler =
                        (EventHandler<ShowLabelEventArgs>)Delegate.Remove(compare, value);
                    handler = System.Threading.Interlocked.CompareExchange(
                        ref labelNeedsToShowHandler, newHandler, compare);
                } while (handler != compare);
            }
        }

        public SpotlightLabelViewModel()
            : this(String.Empty, SpotlightLabelType.ConferenceLabel)
        {
        }

        public SpotlightLabelViewModel(string labelText, SpotlightLabelType labelType)
        {
            this.labelText = labelText;
            this.labelType = labelType;
        }

        public string LabelText
        {
            get
            {
                return labelText;
            }
            set
            {
                // CompareTo is called on labelText, so labelText must not be null here; the
                // parameterless constructor starts it as an empty string. The comparison is
                // culture-sensitive.
                if (this.labelText.CompareTo(value) != 0)
                {
                    this.labelText = value;
                    this.NotifyOfPropertyChanged(() => LabelText);
                }
            }
        }

        public SpotlightLabelType LabelType
        {
            get
            {
                return labelType;
            }
            set
            {
                if (this.labelType != value)
                {
                    this.labelType = value;
                    this.NotifyOfPropertyChanged(() => LabelType);
                }
            }
        }

        public bool DoShowLabel
        {
            get
            {
                return doShowLabel;
            }
            set
            {
                if (this.doShowLabel != value)
                {
                    this.doShowLabel = value;
                    this.NotifyOfPropertyChanged(() => DoShowLabel);
                    // Notify for data object
                    EventHandler<ShowLabelEventArgs> handler = this.labelNeedsToShowHandler;
                    if (handler != null)
                    {
                        handler(this, new ShowLabelEventArgs(value));
                    }
                }
            }
        }

        public void Reset()
        {
            // These assignments go through the setters, so notifications and LabelNeedsToShowEvent
            // fire only for values that change; LabelType is left unchanged.
            this.LabelText = string.Empty;
            this.DoShowLabel = false;
        }
    }
}
