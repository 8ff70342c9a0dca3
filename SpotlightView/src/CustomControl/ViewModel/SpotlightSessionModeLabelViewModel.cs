/*
 * Keeps an observable, ordered list of session-mode labels for binding, plus a flag that says
 * whether the label area is shown. CompareSessionMode fixes a rank: Moderator, Collaboration,
 * Lecture, Continuation, Lock. ShowMode asks GetNewSortedModesWithNewMode for the current modes
 * merged with the new one in that rank. It then copies the result onto the existing item view
 * models and appends new items for the rest. HideMode and ClearModes remove entries. The flag is
 * set when ShowMode leaves any items and cleared when the list becomes empty.
 */
using System;
using SpotlightView.CustomControl.Enum;
using Framework.Base;
using System.Collections.ObjectModel;
using System.Collections.Generic;

namespace SpotlightView.CustomControl.ViewModel
{
    /// <summary>
    /// The spotlight session mode label view model.
    /// </summary>
    public class SpotlightSessionModeLabelViewModel : ViewModelBase
    {
        /// <summary>
        /// The session modes.
        /// </summary>
        private ObservableCollection<SpotlightSessionModesViewModel> sessionModes;

        /// <summary>
        /// The do show session modes.
        /// </summary>
        private bool doShowSessionModes;

        /// <summary>
        /// Initializes a new instance of the <see cref="SpotlightSessionModeLabelViewModel"/> class.
        /// </summary>
        public SpotlightSessionModeLabelViewModel()
        {           
            // The field already defaults to false, so this setter call finds no change and raises
            // no notification.
            DoShowSessionModes = false;            
        }

        /// <summary>
        /// Gets or sets the session modes.
        /// </summary>
        /// <value>
        /// The session modes.
        /// </value>
        public ObservableCollection<SpotlightSessionModesViewModel> SessionModes
        {
            get
            {
                // The collection is created on first read, so the getter never returns null, even
                // after null has been assigned.
                return sessionModes ?? (sessionModes = new ObservableCollection<SpotlightSessionModesViewModel>());
            }

            set
            {
                // The getter call here creates the collection if needed, so Equals never runs on
                // null. ObservableCollection compares by reference, so notification happens only
                // when a different instance is assigned. Assigning null stores null, and the next
                // read then creates a fresh empty collection.
                if (!this.SessionModes.Equals(value))
                {
                    sessionModes = value;
                    NotifyOfPropertyChanged(() => this.SessionModes);
                }
            }            
        }

        /// <summary>
        /// Gets or sets a value indicating whether [do show session modes]. Default value is false
        /// </summary>
        /// <value>
        /// <c>true</c> if [do show session modes]; otherwise, <c>false</c>.
        /// </value>
        public bool DoShowSessionModes
        {
            get
            {
                return this.doShowSessionModes;
            }
            set
            {                               
                if (!(this.doShowSessionModes == value))
                {                    
                    this.doShowSessionModes = value;
                    NotifyOfPropertyChanged(() => this.DoShowSessionModes);
                }
            }
        }

        /// <summary>
        /// Shows the mode.
        /// </summary>
        /// <param name="modeToShow">The mode to show.</param>
        public void ShowMode(SpotlightSessionModesEnum modeToShow)
        {
            // newList holds every current mode plus modeToShow, in rank order. It has at least as
            // many entries as there are items as long as SessionModes holds no repeated mode.
            LinkedList<SpotlightSessionModesEnum> newList = GetNewSortedModesWithNewMode(modeToShow);

            // Existing view models are reused and given the new order one by one, so items already
            // bound stay in place. Each item consumes one entry, so the precondition above must
            // hold or First is null here.
            foreach (SpotlightSessionModesViewModel sessionMode in SessionModes)
            {
                SpotlightSessionModesEnum mode = newList.First.Value;
                newList.RemoveFirst();

                sessionMode.SessionMode = mode;
            }

            // Entries left after every item has taken one become new items at the end. Example:
            // with items Moderator and Lecture, showing Collaboration gives Moderator,
            // Collaboration, Lecture. The two items become Moderator and Collaboration, and
            // Lecture is appended.
            if (newList.Count > 0)
            {
                foreach (SpotlightSessionModesEnum mode in newList)
                {
                    SessionModes.Add(new SpotlightSessionModesViewModel { SessionMode = mode });
                }
            }

            // modeToShow is always in newList and therefore in SessionModes, so at this point the
            // list is non-empty and the label area is shown.
            if (SessionModes.Count > 0)
            {
                DoShowSessionModes = true;
            }
        }
     
        /// <summary>
        /// Hides the mode.
        /// </summary>
        /// <param name="modeToRemove">The mode to remove.</param>
         public void HideMode(SpotlightSessionModesEnum modeToRemove)
        {
            SpotlightSessionModesViewModel itemToRemove = null;
            // The loop keeps the last match, so a mode that appears more than once loses only its
            // last item. A mode that is not present leaves the list unchanged.
            foreach (SpotlightSessionModesViewModel modeViewModel in SessionModes)
            {
                if (modeViewModel.SessionMode.Equals(modeToRemove)) 
                {
                    itemToRemove = modeViewModel;
                }
            }

            if (itemToRemove != null)
            {
                SessionModes.Remove(itemToRemove);
            }

            // The flag is cleared whenever the list is empty afterwards, including a call on an
            // already empty list.
            if (SessionModes.Count == 0)
            {
                DoShowSessionModes = false;
            }
        }

        /// <summary>
        /// Clears the modes.
        /// </summary>
        public void ClearModes()
        {
            SessionModes.Clear();
            DoShowSessionModes = false;
        }

        /// <summary>
        /// Gets the new sorted modes with new mode.
        /// </summary>
        /// <param name="modeToInsert">The mode to insert.</param>
        /// <returns>A linked list containing sorted modes</returns>
        private LinkedList<SpotlightSessionModesEnum> GetNewSortedModesWithNewMode(SpotlightSessionModesEnum modeToInsert)
        {
            // Builds the merged sequence in one pass and treats the current items as already
            // ranked. Each item ranked below modeToInsert is copied. modeToInsert goes before the
            // first item ranked above it. An equal item means the mode is already present.
            LinkedList<SpotlightSessionModesEnum> sortedList = new LinkedList<SpotlightSessionModesEnum>();

            bool isSortedListContainsMode = false;
            int modeInListComparisonResult = 0;
            foreach (SpotlightSessionModesViewModel modeViewModel in SessionModes)
            {
                modeInListComparisonResult = CompareSessionMode(modeViewModel.SessionMode, modeToInsert);
                if (modeInListComparisonResult > 0)
                {
                    // Without this check, modeToInsert would be added again for every later item
                    // that ranks above it.
                    if (!sortedList.Contains(modeToInsert))
                    {
                        sortedList.AddLast(modeToInsert);
                        isSortedListContainsMode = true;
                    }
                }
                else if (modeInListComparisonResult == 0)
                {
                    // An equal item stands in for the insertion. The item itself is added by the
                    // check below, so the mode appears only once.
                    isSortedListContainsMode = true;
                }
                else
                {
                    sortedList.AddLast(modeViewModel.SessionMode);
                }
                
                // This adds the current item in the greater and equal branches, where it was not
                // yet added; in the smaller branch it is already present and skipped. Repeated
                // current modes are kept only once.
                if (!sortedList.Contains(modeViewModel.SessionMode))
                {
                    sortedList.AddLast(modeViewModel.SessionMode);
                }
            }

            // The flag is still false only when no current item ranks at or above modeToInsert,
            // including when the list is empty. Example: items Moderator and Lecture plus Lock
            // give Moderator, Lecture, Lock.
            if (!isSortedListContainsMode)
            {
                sortedList.AddLast(modeToInsert);
            }

            return sortedList;
        }

        /// <summary>
        /// Compares the session mode.
        /// </summary>
        /// <param name="mode1">The mode1.</param>
        /// <param name="mode2">The mode2.</param>
        /// <returns>
        /// 0, if mode1 is equal to mode2
        /// positive value, if mode1 greater than mode2
        /// negative value, if mode1 smaller than mode2
        /// </returns>
        private int CompareSessionMode(SpotlightSessionModesEnum mode1, SpotlightSessionModesEnum mode2)
        {
            // The rank is written out case by case, with Moderator lowest and Lock highest, and
            // the result is only ever -1, 0 or 1.
            switch (mode1)
            {
                case SpotlightSessionModesEnum.ModeratorMode:
                    if (SpotlightSessionModesEnum.ModeratorMode.Equals(mode2))
                    {
                        return 0;
                    }

                    if (SpotlightSessionModesEnum.CollaborationMode.Equals(mode2))
                    {
                        return -1;
                    }

                    if (SpotlightSessionModesEnum.LectureMode.Equals(mode2))
                    {
                        return -1;
                    }

                    if (SpotlightSessionModesEnum.ContinuationMode.Equals(mode2))
                    {
                        return -1;
                    }

                    if (SpotlightSessionModesEnum.LockMode.Equals(mode2))
                    {
                        return -1;
                    }

                    break;
                case SpotlightSessionModesEnum.CollaborationMode:
                    if (SpotlightSessionModesEnum.ModeratorMode.Equals(mode2))
                    {
                        return 1;
                    }

                    if (SpotlightSessionModesEnum.CollaborationMode.Equals(mode2))
                    {
                        return 0;
                    }

                    if (SpotlightSessionModesEnum.LectureMode.Equals(mode2))
                    {
                        return -1;
                    }

                    if (SpotlightSessionModesEnum.ContinuationMode.Equals(mode2))
                    {
                        return -1;
                    }

                    if (SpotlightSessionModesEnum.LockMode.Equals(mode2))
                    {
                        return -1;
                    }

                    break;
                case SpotlightSessionModesEnum.LectureMode:
                    if (SpotlightSessionModesEnum.ModeratorMode.Equals(mode2))
                    {
                        return 1;
                    }

                    if (SpotlightSessionModesEnum.CollaborationMode.Equals(mode2))
                    {
                        return 1;
                    }

                    if (SpotlightSessionModesEnum.LectureMode.Equals(mode2))
                    {
                        return 0;
                    }

                    if (SpotlightSessionModesEnum.ContinuationMode.Equals(mode2))
                    {
                        return -1;
                    }

                    if (SpotlightSessionModesEnum.LockMode.Equals(mode2))
                    {
                        return -1;
                    }

                    break;
                case SpotlightSessionModesEnum.ContinuationMode:
                    if (SpotlightSessionModesEnum.ModeratorMode.Equals(mode2))
                    {
                        return 1;
                    }

                    if (SpotlightSessionModesEnum.CollaborationMode.Equals(mode2))
                    {
                        return 1;
                    }

                    if (SpotlightSessionModesEnum.LectureMode.Equals(mode2))
                    {
                        return 1;
                    }

                    if (SpotlightSessionModesEnum.ContinuationMode.Equals(mode2))
                    {
                        return 0;
                    }

                    if (SpotlightSessionModesEnum.LockMode.Equals(mode2))
                    {
                        return -1;
                    }

                    break;
                case SpotlightSessionModesEnum.LockMode:
                    if (SpotlightSessionModesEnum.ModeratorMode.Equals(mode2))
                    {
                        return 1;
                    }

                    if (SpotlightSessionModesEnum.CollaborationMode.Equals(mode2))
                    {
                        return 1;
                    }

                    if (SpotlightSessionModesEnum.LectureMode.Equals(mode2))
                    {
                        return 1;
                    }

                    if (SpotlightSessionModesEnum.ContinuationMode.Equals(mode2))
                    {
                        return 1;
                    }

                    if (SpotlightSessionModesEnum.LockMode.Equals(mode2))
                    {
                        return 0;
                    }

                    break;
            }

            // Reached when either argument is not one of the five listed modes. ShowMode therefore
            // throws ArgumentException for such a mode whenever the list is not empty.
            throw new ArgumentException(string.Format("Provided argument: '{0}' cannot be compared with argument: '{1}'", mode2, mode1));
        }
    }
}
