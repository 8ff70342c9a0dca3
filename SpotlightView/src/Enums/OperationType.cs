namespace SpotlightView.Enums
{
    /// <summary>
    /// operation perform in eventhandling
    /// </summary>
    public enum OperationType
    {
        /// <summary>
        /// Rotate all from the spotlight on the main, used in anchor rotation
        /// </summary>
        RotateAll,

        /// <summary>
        /// Rotate all from behind the spotlight to the spotlight, also anchor rotation
        /// </summary>
        RotateToMain,

        /// <summary>
        /// Move conference from the halo to the spotlight, when there is one slot free
        /// </summary>
        FreeUpSpotlightPosition,

        /// <summary>
        /// Move conference from behind the spotlight to the spotlight if droped on specific visible spotlight
        /// </summary>
        InjectIntoVisiblePosition,

        /// <summary>
        /// Move conference to spotlight op main when droped on main
        /// </summary>
        AddNewSpotlight
    }
}
