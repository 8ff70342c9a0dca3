/*
 * Declares a four-member enumeration that tells apart the call control icons: end call, mute, more
 * options and hold.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;


using Flare.SessionService.Enums;
using Flare.Framework.Interfaces;

using SpotlightView.ViewModels;
using SpotlightView.CustomControl.Carousel.CustomControl;

using FocusManager = System.Windows.Input.FocusManager;

namespace SpotlightView.CustomControl
{
    /// <summary>
    /// Member order fixes the underlying integers, from EndCallIcon as 0 to HoldIcon as 3.
    /// </summary>
    public enum CallControlTypeEnum
    {
        EndCallIcon,
        MuteIcon,
        MoreOptionsIcon,
        HoldIcon
    }
}
