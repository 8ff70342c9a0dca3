using System.Windows;
using Framework.Base;

namespace SpotlightView.CustomControl.Spotlight.ViewModel
{
    /// <summary>
    /// SpotlightAnchorViewModel class
    /// </summary>
    public class SpotlightAnchorViewModel : ViewModelBase,
        ISpotlightAnchorViewModel
    {
        #region Private Members

        /// <summary>
        /// Initializes an instance of the SpotlightAnchorViewModel class.
        /// </summary> 
        public SpotlightAnchorViewModel()
        {
            // Defaults: the main call icons are shown, while the bridged and ignored anchors start
            // hidden with fade-in off.
            this.canShowSpotlightAnchorCallIcons = true;
            this.canFadeinBridgedCallAnchor = false;
            this.canShowBridgedCallAnchor = false;

            this.canFadeinIgnoredCallAnchor = false;
            this.canShowIgnoredCallAnchor = false;
        }

        #endregion  Private Members

        #region Public Members

        /// <summary>
        /// Get or Set the value that determines if SpotlightAnchor
        /// Control flyout/call icons can be visible or hidden
        /// </summary>
        public bool CanShowSpotlightAnchorCallIcons
        {
            get
            {
                return this.canShowSpotlightAnchorCallIcons;
            }
            set
            {
                // Each setter raises change notification only when the value actually changes, so
                // assigning the same value does not refire bindings.
                if (this.canShowSpotlightAnchorCallIcons != value)
                {
                    this.canShowSpotlightAnchorCallIcons = value;
                    
                    this.NotifyOfPropertyChanged(() => this.CanShowSpotlightAnchorCallIcons);
                }
            }
        }

        /// <summary>
        /// Gets or sets value indicating that visibility  
        /// of flyout will have Fade In animation.
        /// </summary>
        public bool CanFadeinBridgedCallAnchor
        {
            get
            {
                return this.canFadeinBridgedCallAnchor;
            }
            set
            {
                if (this.canFadeinBridgedCallAnchor != value)
                {
                    this.canFadeinBridgedCallAnchor = value;
                    
                    this.NotifyOfPropertyChanged(() => this.CanFadeinBridgedCallAnchor);
                }
            }
        }

        /// <summary>
        /// Get or set value indicting that Bridged call anchor control
        /// flyout/call icons can be visible or hidden
        /// </summary>
        public bool CanShowBridgedCallAnchor
        {
            get
            {
                return this.canShowBridgedCallAnchor;
            }
            set
            {
                if (this.canShowBridgedCallAnchor != value)
                {
                    this.canShowBridgedCallAnchor = value;
                    
                    this.NotifyOfPropertyChanged(() => this.CanShowBridgedCallAnchor);
                }
            }
        }

        /// <summary>
        /// Gets or sets value indicating that visibility  
        /// of flyout will have Fade In animation.
        /// </summary>
        public bool CanFadeinIgnoredCallAnchor
        {
            get
            {
                return this.canFadeinIgnoredCallAnchor;
            }
            set
            {
                if (this.canFadeinIgnoredCallAnchor != value)
                {
                    this.canFadeinIgnoredCallAnchor = value;
                    
                    this.NotifyOfPropertyChanged(() => this.CanFadeinIgnoredCallAnchor);
                }
            }
        }

        /// <summary>
        /// Get or set value indicting that ignored call anchor control
        /// flyout/call icons can be visible or hidden
        /// </summary>
        public bool CanShowIgnoredCallAnchor
        {
            get
            {
                return this.canShowIgnoredCallAnchor;
            }
            set
            {
                if (this.canShowIgnoredCallAnchor != value)
                {
                    this.canShowIgnoredCallAnchor = value;
                    
                    this.NotifyOfPropertyChanged(() => this.CanShowIgnoredCallAnchor);
                }
            }
        }

        /// <summary>
        /// To Show Bridged Control Anchor
        /// </summary>
        public void ShowBridgedCallAnchor()
        {
            // The fade flag is set before the show flag, so bindings see that fade-in is on by the
            // time the anchor becomes visible.
            this.CanFadeinBridgedCallAnchor = true;
            this.CanShowBridgedCallAnchor = true;
        }

        /// <summary>
        /// To Show Ignored Call Control Anchor
        /// </summary>
        public void ShowIgnoredCallAnchor()
        {
            this.CanFadeinIgnoredCallAnchor = true;
            this.CanShowIgnoredCallAnchor = true;
        }

        /// <summary>
        /// method to hide visbile anchor and resetting others to default.
        /// </summary>
        public void HideVisibleAnchorsAndResetToDefault()
        {
            // Only an anchor that is currently shown has its flags cleared; the fade flag is
            // cleared before the show flag.
            if (this.CanShowBridgedCallAnchor)
            {
                this.CanFadeinBridgedCallAnchor = false;
                this.CanShowBridgedCallAnchor = false;
            }

            if (this.CanShowIgnoredCallAnchor)
            {
                this.CanFadeinIgnoredCallAnchor = false;
                this.CanShowIgnoredCallAnchor = false;
            }

            // The main call icons are always turned back on, whichever anchors were hidden.
            this.CanShowSpotlightAnchorCallIcons = true;
        }
        #endregion Public Members

        #region Private Fields

        /// <summary>
        /// Private file for SpotlytAnchorControlCallFlyout
        /// </summary>
        private bool canShowSpotlightAnchorCallIcons;
        private bool canFadeinBridgedCallAnchor;
        private bool canShowBridgedCallAnchor;
        private bool canFadeinIgnoredCallAnchor;
        private bool canShowIgnoredCallAnchor;
        #endregion
    }
}
