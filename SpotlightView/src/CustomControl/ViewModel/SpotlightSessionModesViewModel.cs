/*
 * Keeps one session mode and five Show flags for binding, with exactly one flag true for each
 * handled mode. Writing SessionMode runs a switch that sets the matching flag to true and clears
 * the other four. Each flag's setter raises a property-change notification only when its value
 * actually changes. The constructor starts the model in lecture mode.
 */
namespace SpotlightView.CustomControl.ViewModel
{
    using System;
    using Framework.Base;

    public class SpotlightSessionModesViewModel : ViewModelBase
    {
        #region Private fields

        /// <summary>
        /// Backing field for SessionMode. Until the constructor runs, it holds the enum's default
        /// value.
        /// </summary>
        private SpotlightView.CustomControl.Enum.SpotlightSessionModesEnum sessionMode;
        /// <summary>
        /// All five flags start false. The constructor and the SessionMode setter are what make
        /// exactly one of them true.
        /// </summary>
        private bool showLectureMode = false;
        private bool showContinuationMode = false;
        private bool showCollaborationMode = false;
        private bool showModeratorMode = false;
        private bool showLockMode = false;

        #endregion

        #region Public properties

        public SpotlightSessionModesViewModel()
        {
            SessionMode = SpotlightView.CustomControl.Enum.SpotlightSessionModesEnum.LectureMode;
            // Set directly because the SessionMode setter returns early when the new mode equals
            // the stored one. If LectureMode were the enum's default, the assignment above would
            // leave every flag false.
            ShowLectureMode = true;
        }

        public SpotlightView.CustomControl.Enum.SpotlightSessionModesEnum SessionMode
        {
            get
            {
                return sessionMode;
            }

            set
            {
                // Writing the current mode again does nothing, so no flag is touched and no
                // notification is raised.
                if (sessionMode != value)
                {
                    sessionMode = value;

                    // Observers see the mode only through the Show flags; this setter raises no
                    // notification for SessionMode itself. A value that matches no case is stored
                    // but leaves all five flags as they were.
                    switch (sessionMode)
                    {
                        case SpotlightView.CustomControl.Enum.SpotlightSessionModesEnum.LectureMode:
                            // The new flag is set before the old ones are cleared. For example,
                            // going from ContinuationMode to LectureMode notifies ShowLectureMode
                            // while ShowContinuationMode is still true, so a handler can briefly
                            // see two flags set.
                            ShowLectureMode = true;
                            ShowContinuationMode = false;
                            ShowCollaborationMode = false;
                            ShowModeratorMode = false;
                            ShowLockMode = false;
                            break;
                        case SpotlightView.CustomControl.Enum.SpotlightSessionModesEnum.ContinuationMode:
                            ShowLectureMode = false;
                            ShowContinuationMode = true;
                            ShowCollaborationMode = false;
                            ShowModeratorMode = false;
                            ShowLockMode = false;
                            break;

                        case SpotlightView.CustomControl.Enum.SpotlightSessionModesEnum.CollaborationMode:
                            ShowLectureMode = false;
                            ShowContinuationMode = false;
                            ShowCollaborationMode = true;
                            ShowModeratorMode = false;
                            ShowLockMode = false;
                            break;

                        case SpotlightView.CustomControl.Enum.SpotlightSessionModesEnum.ModeratorMode:
                            ShowLectureMode = false;
                            ShowContinuationMode = false;
                            ShowCollaborationMode = false;
                            ShowModeratorMode = true;
                            ShowLockMode = false;
                            break;

                        case SpotlightView.CustomControl.Enum.SpotlightSessionModesEnum.LockMode:
                            ShowLectureMode = false;
                            ShowContinuationMode = false;
                            ShowCollaborationMode = false;
                            ShowModeratorMode = false;
                            ShowLockMode = true;
                            break;
                    }
                    
                }
            }

        }


        public bool ShowLectureMode
        {
            get
            {
                return showLectureMode;
            }

            set
            {
                // This guard applies to all five flags. Repeated writes of the same value, such as
                // the four false assignments in each switch case, raise no notification.
                if (showLectureMode != value)
                {
                    showLectureMode = value;
                    // The lambda names the property for the notification, so renaming the property
                    // keeps the notified name in step with it.
                    NotifyOfPropertyChanged(() => ShowLectureMode);
                }
            }

        }

        public bool ShowContinuationMode
        {
            get
            {
                return showContinuationMode;
            }

            set
            {
                if (showContinuationMode != value)
                {
                    showContinuationMode = value;
                    NotifyOfPropertyChanged(() => ShowContinuationMode);
                }
            }

        }

        public bool ShowCollaborationMode
        {
            get
            {
                return showCollaborationMode;
            }

            set
            {
                if (showCollaborationMode != value)
                {
                    showCollaborationMode = value;
                    NotifyOfPropertyChanged(() => ShowCollaborationMode);
                }
            }

        }

        public bool ShowModeratorMode
        {
            get
            {
                return showModeratorMode;
            }

            set
            {
                if (showModeratorMode != value)
                {
                    showModeratorMode = value;
                    NotifyOfPropertyChanged(() => ShowModeratorMode);
                }
            }

        }

        public bool ShowLockMode
        {
            get
            {
                return showLockMode;
            }

            set
            {
                if (showLockMode != value)
                {
                    showLockMode = value;
                    NotifyOfPropertyChanged(() => ShowLockMode);
                }
            }

        }

        #endregion

     }
}
