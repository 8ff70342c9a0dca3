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
       Collaboration
    };
    #endregion
}
