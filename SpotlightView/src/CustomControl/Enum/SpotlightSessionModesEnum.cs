//<summary>
//The enumeration for various session in spotlight.
//</summary>
using System;

namespace SpotlightView.CustomControl.Enum
{
    /// <summary>
    /// Spotlight Participant session modes enumeration
    /// </summary>
    public enum SpotlightSessionModesEnum
    {
        /// <summary>
        /// lecture mode
        /// </summary>
        LectureMode,
        /// <summary>
        /// continuation mode
        /// </summary>
        ContinuationMode,
        /// <summary>
        /// collaboration mode
        /// </summary>
        CollaborationMode,
        /// <summary>
        /// moderator mode
        /// </summary>
        ModeratorMode,
        /// <summary>
        /// lock mode
        /// </summary>
        LockMode
    }
}
