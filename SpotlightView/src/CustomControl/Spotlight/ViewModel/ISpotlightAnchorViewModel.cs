namespace SpotlightView.CustomControl.Spotlight.ViewModel
{
    /// <summary>
    /// provides methods and properties of the spotlight anchor
    /// </summary>
    public interface ISpotlightAnchorViewModel
    {
        /// <summary>
        /// provides the capability to bridged call anchor 
        /// </summary>
        bool CanFadeinBridgedCallAnchor { get; set; }

        /// <summary>
        /// provides the capability to show bridged call anchor
        /// </summary>
        bool CanShowBridgedCallAnchor { get; set; }

        /// <summary>
        /// provides the capability to fade in ignored call anchor
        /// </summary>
        bool CanFadeinIgnoredCallAnchor { get; set; }

        /// <summary>
        /// provides the capability to can show ignored call anchor
        /// </summary>
        bool CanShowIgnoredCallAnchor { get; set; }

        /// <summary>
        /// provides the capability to show spotlight anchor icons
        /// </summary>
        bool CanShowSpotlightAnchorCallIcons { get; set; }

        /// <summary>
        /// shows bridged call anchor
        /// </summary>
        void ShowBridgedCallAnchor();

        /// <summary>
        /// shoes ignored call anchor
        /// </summary>
        void ShowIgnoredCallAnchor();

        /// <summary>
        /// hides any visible anchors and resets to the default 
        /// </summary>
        void HideVisibleAnchorsAndResetToDefault();
    }
}
