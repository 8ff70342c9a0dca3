namespace DalteRix.Client.Library.Controls.Enumerations
{
    /// <summary>
    /// The display state of a fan blade; a blade container shows one of its child blades per state.
    /// </summary>
    public enum BladeState
    {
        Unset,
        Default,
        Normal,
        Standard,
        Core,
        Closed,
        Collapsed,
        Minimized,
        ExpandedMinimized,
        Expanded,
        ExpandedView,
        Maximized,
        MaximizedMinimized,
        Maximum,
        FullScreen,
        Transition,
        Notify
    }
}
