/*
 * Holds the display state of a call's mute icon for binding. The three mute sources (local,
 * moderator and lecture mode) are internal inputs, and their setters derive the public DoShow
 * flags that the view reads. Every setter except Logger acts only on a real change and raises a
 * property-change notification. All of them except IsControlHitTestable also write a log line, so
 * Logger must be assigned before they are set. The rules the setters keep: DoShowMuteState turns
 * on whenever any source becomes muted, lecture mode hides the moderator-muted text, and Reset
 * returns every source to unmuted.
 */
using System.Diagnostics;
using System.Linq.Expressions;
using Flare.Framework.Interfaces;

using Framework.Base;

namespace SpotlightView.CustomControl.ViewModel
{
    public class MuteCallIconViewModel : ViewModelBase
    {
        #region Fields

        bool doShowMuteIcon;
        bool doShowMuteState;
        bool doShowModeratorMutedState;
        bool doShowLectureModeMuteState;
        /// <summary>
        /// Starts true, so mute is enabled until something turns it off; Reset sets it to false
        /// rather than back to this initial value.
        /// </summary>
        bool isMuteEnabled = true;
        bool isLocallyMuted;
        bool isModeratorMuted;
        bool isLectureModeMuted;
        bool isControlHitTestable;
        ILogger logger;
        #endregion Fields

        #region Properties

        public bool DoShowMuteIcon
        {
            get
            {
                return this.doShowMuteIcon;
            }
            set
            {
                // An equal value returns here without logging or notifying, which also stops the
                // chained calls in the mute-source setters below from raising repeat
                // notifications.
                if (value != this.doShowMuteIcon)
                {
                    this.Logger.Write(TraceEventType.Information, string.Format("MuteCallICon View Model - Setting {0} to {1}", "doShowMuteIcon", value.ToString()));
                   
                    this.doShowMuteIcon = value;
                    this.NotifyOfPropertyChanged(() => this.DoShowMuteIcon);
                }
            }
        }

        public bool DoShowMuteState
        {
            get
            {
                return this.doShowMuteState;
            }
            set
            {
               if (value != this.doShowMuteState)
               {
                   this.Logger.Write(TraceEventType.Information, string.Format("MuteCallICon View Model - Setting {0} to {1}", "doShowMuteState", value.ToString()));
                    this.doShowMuteState = value;
                    this.NotifyOfPropertyChanged(() => this.DoShowMuteState);
               }
            }
        }

        public bool DoShowModeratorMutedState
        {
            get
            {
                return this.doShowModeratorMutedState;
            }
            set
            {
                if (value != this.doShowModeratorMutedState)
                {
                    this.Logger.Write(TraceEventType.Information, string.Format("MuteCallICon View Model - Setting {0} to {1}", "doShowModeratorMutedState", value.ToString()));
                    this.doShowModeratorMutedState = value;
                    this.NotifyOfPropertyChanged(() => this.DoShowModeratorMutedState);
                }
            }
        }

        public bool DoShowLectureModeMuteState
        {
            get
            {
                return this.doShowLectureModeMuteState;
            }
            set
            {
                if (value != this.doShowLectureModeMuteState)
                {
                    this.Logger.Write(TraceEventType.Information, string.Format("MuteCallICon View Model - Setting {0} to {1}", "doShowLectureModeMuteState", value.ToString()));
                    this.doShowLectureModeMuteState = value;
                    this.NotifyOfPropertyChanged(() => this.DoShowLectureModeMuteState);
                }
            }
        }

        public bool IsMuteEnabled
        {
            get
            {
                return this.isMuteEnabled;
            }
            set
            {
                if (value != this.isMuteEnabled)
                {
                    this.Logger.Write(TraceEventType.Information, string.Format("MuteCallICon View Model - Setting {0} to {1}", "isMuteEnabled", value.ToString()));

                    this.isMuteEnabled = value;
                    this.NotifyOfPropertyChanged(() => this.IsMuteEnabled);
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
                // Unlike the other flags, this setter writes no log line, so it works even while
                // Logger is still null.
                if (value != this.isControlHitTestable)
                {
                    this.isControlHitTestable = value;
                    this.NotifyOfPropertyChanged(() => this.IsControlHitTestable);
                }
            }
        }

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
        internal bool IsLocallyMuted
        {
            get
            {
                return this.isLocallyMuted;
            }
            set
            {
                if (value != this.isLocallyMuted)
                {
                    this.Logger.Write(TraceEventType.Information, string.Format("MuteCallICon View Model - Setting {0} to {1}", "isLocallyMuted", value.ToString()));
                   
                    this.isLocallyMuted = value;

                    // Turning local mute off clears the icon only when neither moderator nor
                    // lecture mute is on; otherwise DoShowMuteState is left as it was. Turning it
                    // on always shows the icon.
                    if (!isLocallyMuted && !this.isModeratorMuted && !this.isLectureModeMuted) 
                    {
                        this.DoShowMuteState = false;
                    }
                    else if (isLocallyMuted) 
                    {
                        this.DoShowMuteState = true;
                    }
                }
            }
        }

        internal bool IsModeratorMuted
        {
            get
            {
                return this.isModeratorMuted;
            }
            set
            {
                if (value != this.isModeratorMuted)
                {
                    this.Logger.Write(TraceEventType.Information, string.Format("MuteCallICon View Model - Setting {0} to {1}", "isModeratorMuted", value.ToString()));

                    this.isModeratorMuted = value;

                    // Turning moderator mute off clears the icon only when no local or lecture
                    // mute remains. Turning it on shows the icon unconditionally.
                    if (!isModeratorMuted) 
                    {
                        //Don't clear mute state if we are locally muted
                        if (!this.isLocallyMuted && !this.isLectureModeMuted)
                        {
                            this.DoShowMuteState = isModeratorMuted;
                        }
                    }
                    else
                    {
                        //Since we are a moderator mute, turn on the mute icon.
                        this.DoShowMuteState = isModeratorMuted;
                    }

                    // The moderator-muted text is shown only when lecture mode is not also muting.
                    // For example, with lecture mute already on, setting this true shows the icon
                    // but leaves DoShowModeratorMutedState false.
                    if (isModeratorMuted)
                    {
                        //Don't show moderator muted text if we are in lecture mode, too
                        if (!IsLectureModeMuted)
                        {
                            this.DoShowModeratorMutedState = true;
                        }
                    }
                    else
                    {
                        this.DoShowModeratorMutedState = false;
                    }
                }
            }
        }

        internal bool IsLectureModeMuted
        {
            get
            {
                return this.isLectureModeMuted;
            }
            set
            {
                if (value != this.isLectureModeMuted)
                {
                    this.Logger.Write(TraceEventType.Information, string.Format("MuteCallICon View Model - Setting {0} to {1}", "isLectureModeMuted", value.ToString()));

                    
                    this.isLectureModeMuted = value;

                    // Turning lecture mute off clears the icon only when no local or moderator
                    // mute remains.
                    if (!isLectureModeMuted)
                    {
                        //Don't clear mute state if we are locally muted
                        if (!this.isLocallyMuted && !this.isModeratorMuted)
                        {
                            this.DoShowMuteState = isLectureModeMuted;
                        }
                    }
                    else
                    {
                        //Since we are a moderator/lecture mute, turn on the mute icon.
                        this.DoShowMuteState = isLectureModeMuted;
                        //Don't show the "Moderator Muted text if we are in lecture mode and moderator muted"
                        this.IsModeratorMuted = false;
                    }
                }

                // This step and the next sit outside the change check, so they run on every
                // assignment, even an unchanged one. That keeps the moderator text off during
                // lecture mode and DoShowLectureModeMuteState equal to isLectureModeMuted.
                if (isLectureModeMuted && this.DoShowModeratorMutedState)
                {
                    this.DoShowModeratorMutedState = false;
                }

                //Set the local properties that trigger this VM property apply
                this.DoShowLectureModeMuteState = isLectureModeMuted;
            }
        }


        #endregion Properties

        #region Private Methods
        /// <summary>
        /// The sources are cleared local first, then moderator, then lecture. Each setter clears
        /// the icon only when the other two are already off, so the last source that was muted is
        /// the one that finally sets DoShowMuteState to false.
        /// </summary>
        internal void Reset()
        {
            Logger.Write(TraceEventType.Information, string.Format("{0} - Resetting all properties to false", "MuteCallIcon View Model"));
            this.IsLocallyMuted = false;
            this.IsModeratorMuted = false;
            this.IsLectureModeMuted = false;
            this.IsMuteEnabled = false;
            this.IsControlHitTestable = true;
        }

        #endregion  Private Methods
    }
}
