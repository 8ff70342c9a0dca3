/*
 * Event data carrying one settable ChannelButton value; because the btn-prefixed names alias the
 * plain ones, ButtonType equals btnCall exactly when it equals Call.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;

namespace SpotlightView.CustomControl
{
    [ExcludeFromCodeCoverage]
    public class ChannelButtonEventArgs : EventArgs
    {
        #region Private Members

        private ChannelButton channelButton;

        #endregion

        #region Public Accessors
        public ChannelButton ButtonType
        {
            get { return channelButton; }
            set { channelButton = value; }
        }
        #endregion
    }
}
