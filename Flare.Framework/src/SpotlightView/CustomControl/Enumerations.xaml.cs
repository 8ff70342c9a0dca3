using System.Windows;
using System.Windows.Controls;

namespace SpotlightView.CustomControl
{
    #region Enumeration
    /// <summary>
    /// Members are numbered from zero in order; reordering changes their numbers.
    /// </summary>
    public enum ChannelButton
    {
       Call,
       Video,
       IM,
       Email,
       Collaboration,
       // Names the other parts use; where a part names an existing value differently, that name is an alias of it.
       btnCall = Call,
       btnCollaboration = Collaboration,
       btnEmail = Email,
       btnIM = IM,
       btnVideo = Video
    };
    #endregion
}
