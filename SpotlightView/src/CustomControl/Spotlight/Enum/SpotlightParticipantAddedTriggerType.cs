using System;

namespace SpotlightView.CustomControl.Spotlight.Enum 
{
    /// <summary>
    /// Spotlight participant added trigger type enumeration
    /// based on the way the participant being added to the spotlight
    /// </summary>
    public enum SpotlightParticipantAddedTriggerType 
    {
        /// <summary>
        /// The first three come from user actions and the last two from events. Numeric values
        /// follow this order, so append new members.
        /// </summary>
        DialPadAdded,
        DraggedAndDroppedFromFan,
        DraggedAndDroppedFromCall,
        NetworkSessionEventDriven,
        AACParticipantEventDriven
    }
}
