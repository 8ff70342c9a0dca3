/*
 * View model for a vertical stack of spotlight labels: it keeps the label view models in an
 * observable collection, plus a flag saying whether the stack is shown. Adding a label subscribes
 * to its show/hide event. A show request from any label turns the stack on, and a hide request
 * removes that label, turning the stack off once the collection is empty. Removal, whether
 * explicit or through a hide request, also unsubscribes the handler so a removed label no longer
 * drives the flag.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Framework.Base;
using SpotlightView.CustomControl.Event;
using SpotlightView.Enums;

namespace SpotlightView.CustomControl.ViewModel
{
    public class VerticalStackLabelsViewModel : ViewModelBase
    {
        private ObservableCollection<SpotlightLabelViewModel> verticalStackLabelCollection;
        private bool doShowVertialStackLabels;

        public VerticalStackLabelsViewModel()
            : this(new ObservableCollection<SpotlightLabelViewModel>())
        {
            
        }

        private VerticalStackLabelsViewModel(ObservableCollection<SpotlightLabelViewModel> verticalStackLabelCollection)
        {
            DoShowVertialStackLabels = false;
            // Set through the property so the change notification is raised; the stack starts
            // hidden.
            VerticalStackLabelCollection = verticalStackLabelCollection;           
        }

        public ObservableCollection<SpotlightLabelViewModel> VerticalStackLabelCollection
        {
            get
            {
                // Never returns null: a missing collection, including one set to null, is
                // recreated empty on the next read.
                return verticalStackLabelCollection ?? (verticalStackLabelCollection = new ObservableCollection<SpotlightLabelViewModel>());
            }
            set
            {
                // Notifies only when the collection is replaced by a different one; assigning an
                // equal collection raises nothing.
                if (verticalStackLabelCollection == null)
                {
                    verticalStackLabelCollection = value;
                    NotifyOfPropertyChanged(() => VerticalStackLabelCollection);
                }
                else if (!verticalStackLabelCollection.Equals(value))
                {
                    verticalStackLabelCollection = value;
                    NotifyOfPropertyChanged(() => VerticalStackLabelCollection);
                }
            }
        }

        public bool DoShowVertialStackLabels
        {
            get
            {
                return doShowVertialStackLabels;
            }
            set
            {
                if (doShowVertialStackLabels != value)
                {
                    doShowVertialStackLabels = value;
                    NotifyOfPropertyChanged(() => DoShowVertialStackLabels);
                }
            }
        }

        public void AddSpotlightLabelViewModel(SpotlightLabelViewModel labelToAdd)
        {
            // Duplicates are skipped so the handler is never subscribed twice for one label.
            if (!VerticalStackLabelCollection.Contains(labelToAdd))
            {
                labelToAdd.LabelNeedsToShowEvent += LabelNeedsToShowEventHandler;                
                VerticalStackLabelCollection.Add(labelToAdd);
            }
        }

        public void RemoveSpotlightLabelViewModel(SpotlightLabelViewModel labelToRemove)
        {
            // Unsubscribed before the membership check, so this runs even for a label that is not
            // in the collection.
            labelToRemove.LabelNeedsToShowEvent -= LabelNeedsToShowEventHandler;
            if (VerticalStackLabelCollection.Contains(labelToRemove))
            {
                VerticalStackLabelCollection.Remove(labelToRemove);

                if (VerticalStackLabelCollection.Count == 0)
                {
                    DoShowVertialStackLabels = false;
                }
            }
        }

        public void Reset()
        {
            // Iterates over a copy because a label's reset may lead the hide handler to remove it
            // from the collection, which would break enumeration of the live collection.
            List<SpotlightLabelViewModel> spotlightLabelVMCollection = new List<SpotlightLabelViewModel>(VerticalStackLabelCollection);

            foreach (var spotlightLabelVM in spotlightLabelVMCollection)
            {
                spotlightLabelVM.Reset();
            }
        }

        private void LabelNeedsToShowEventHandler(object sender, ShowLabelEventArgs e)
        {
            // The flag only turns off when the collection empties; one label asking to hide does
            // not hide the others.
            if (e.DoShowLabel)
            {
                DoShowVertialStackLabels = true;
            }
            else
            {
                SpotlightLabelViewModel viewModel = sender as SpotlightLabelViewModel;
                if (viewModel != null && VerticalStackLabelCollection.Contains(viewModel))
                {
                    viewModel.LabelNeedsToShowEvent -= LabelNeedsToShowEventHandler;
                    VerticalStackLabelCollection.Remove(viewModel);

                    if (VerticalStackLabelCollection.Count == 0)
                    {
                        DoShowVertialStackLabels = false;
                    }
                }
            }
        }
    }
}
