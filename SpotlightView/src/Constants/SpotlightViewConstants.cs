/*
 * Pack URIs for the default avatar images embedded in the SpotlightView assembly, shared by its
 * views and view models.
 */
using System;

namespace SpotlightView.Constants
{
    /// <summary>
    /// Holds the public variables used across SpotlightView View and ViewModels
    /// </summary>
    public static class SpotlightViewConstants
    {
        #region Images 

        public static readonly string DefaultMultiParticipantImageUri = @"pack://application:,,,/SpotlightView;component/Resources/Images/avatar_conference.png";

        public static readonly string DefaultParticipantImageUri = @"pack://application:,,,/SpotlightView;component/Resources/Images/avatar_generic.PNG";

        /// <summary>
        /// Static fields initialize in textual order, so DefaultMultiParticipantImageUri must stay
        /// declared above this line; if it were moved below, the Uri constructor would receive null
        /// and the type initializer would throw.
        /// </summary>
        public static readonly Uri MultiPartyImageUri = new Uri(DefaultMultiParticipantImageUri, UriKind.Absolute);
        #endregion
    }
}
