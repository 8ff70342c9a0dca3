/*
 * Turns camera-acquisition and video-restriction events from the injected video service into modal
 * alerts for the user. The constructor subscribes both handlers, so alerts can appear for any
 * event raised after an instance is created. Each handler picks localized text from the error or
 * restriction type carried in its event arguments. Both handlers then hand that text to one
 * private helper, which opens an error dialog owned by the application's main window. Camera
 * errors show a warning triangle, while restriction alerts show a question mark.
 */
using System.Windows;
using DalteRix.Client.Library.Enumerations;
using DalteRix.Modules.WidgetModules.DialogWidget;
using Flare.Framework;
using Flare.Framework.CustomEventArgs;
using Flare.Framework.Enums;
using Flare.Framework.Interfaces;
using Flare.VideoService.Interfaces;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.ServiceLocation;
using Flare.VideoView.Properties;

namespace Flare.Views.VideoView.View
{
    /// <summary>
    /// This class will be responsible for handling all video errors.
    /// </summary>
    public sealed class VideoErrorHandlerImpl : IVideoErrorHandler
    {
        /// <summary>
        /// Kept from the constructor; the handlers read only their event arguments, not this field.
        /// </summary>
        private IVideoService videoService;
        /// <summary>
        /// Resolved by a field initializer, which runs before the constructor body, so the service
        /// locator must already be set up when an instance is created.
        /// </summary>
        private readonly IDialogManager dialogManager = ServiceLocator.Current.GetInstance<IDialogManager>();

    
        public VideoErrorHandlerImpl(IVideoService videoService) 
        {
            this.videoService = videoService;
            // Subscribing in the constructor ties both handlers to this service instance from the
            // moment the object exists.
            videoService.CameraSelectionError += HandleCameraAcquisitionError;
            videoService.ConferenceVideoCapabilitiesRestrictedEventChanged += HandleConferenceVideoCapabilitiesRestrictedEvent;
        }

        /// <summary>
        /// To Handle CameraAcquisition Error Event. This event gives us reason for camera not working, accordingly we can show alert to user.
        /// </summary>
        public void HandleCameraAcquisitionError(object source, CameraAcquisitionErrorArgs errorArgs)
        {
            // display alert based on camera error
            string message = Resources.Error_AcquireCameraGeneric;
            // Only two error types open a dialog; the generic text set above is the starting value
            // before the switch.
            switch (errorArgs.ErrorType)
            {
                case CameraError.AcquisitionError:
                    // When the event carries a camera name, it fills the placeholder of the named
                    // message. A null or empty name falls back to the generic acquisition text.
                    if (!string.IsNullOrEmpty(errorArgs.CameraName))
                        message = string.Format(Resources.Error_AcquireCameraWithName, errorArgs.CameraName);
                    else
                        message = Resources.Error_AcquireCameraGeneric;

                    DisplayAlertMessage(FlareIconType.WarningTriangle, string.Empty, message);
                    break;
                // The no-camera message does not use any camera name the event may carry.
                case CameraError.NoCameraFound:
                    message = Resources.Error_MakeCallWithNoCamera;
                    // just display the Alert Dialog.
                    DisplayAlertMessage(FlareIconType.WarningTriangle, string.Empty, message);
                    break;
                // Any other error type ends the handler without opening a dialog.
                default: 
                    break;
            }
        }

        /// <summary>
        /// To Handle Capabilities Restricted Event. This event gives us reason for video restriction, accordingly we can show alert to user.
        /// </summary>
        public void HandleConferenceVideoCapabilitiesRestrictedEvent(object source, ConferenceVideoCapabilitiesRestrictedEventArgs e) 
        {
            // Both strings start empty, and the matching case below replaces them with a subject
            // and a message.
            var message = string.Empty;
            var subject = string.Empty; 
            switch (e.RestrictionType)
            {
                case ConferenceVideoCapabilitiesRestrictionType.ConferencingSystemIsBusyOrFull:
                    subject = Resources.MessageSubject_VideoRestriction_ConferencingSystemFull;
                    message = Resources.Message_VideoRestriction_InsufficientWanBandwidth;
                    break;
                case ConferenceVideoCapabilitiesRestrictionType.NotEnabledForConferencingForUser:
                    subject = Resources.MessageSubject_VideoRestriction_AccountProblem;
                    message = Resources.Message_VideoRestriction_NotEnabledForUser;
                    break;
                case ConferenceVideoCapabilitiesRestrictionType.NotEnabledForConferencing:
                    subject = Resources.MessageSubject_VideoRestriction_VideoIsNotEnabled;
                    message = Resources.Message_VideoRestriction_NotEnabledForConference;
                    break;
                // Returning instead of breaking skips the shared dialog call at the end, so this
                // restriction type shows no alert.
                case ConferenceVideoCapabilitiesRestrictionType.InsufficientWANBandwidthForAll:
                    return;
                case ConferenceVideoCapabilitiesRestrictionType.DeclinedMaxBandwidthDueToAccountRestriction:
                    subject = Resources.MessageSubject_VideoRestriction_ProblemWithVideo;
                    message = Resources.Message_VideoRestriction_DeclinedMaxBandwidthForUser;
                    break;
                // Like the WAN bandwidth case above, this returns before the dialog call, so no
                // alert is shown.
                case ConferenceVideoCapabilitiesRestrictionType.DeclinedMaxBandwidthInActiveConference:
                    return;
                case ConferenceVideoCapabilitiesRestrictionType.SystemCongestionLimitReached:
                    subject = Resources.MessageSubject_VideoRestriction_SystemCongestion;
                    message = Resources.Message_VideoRestriction_RestrictedQualityAndLoss;
                    break;
                case ConferenceVideoCapabilitiesRestrictionType.TransparentRestrictDueToLocation:
                    subject = Resources.MessageSubject_VideoRestriction_LocationRestriction;
                    message = Resources.Message_VideoRestriction_DeclinedForUnknownLocation;
                    break;
                case ConferenceVideoCapabilitiesRestrictionType.VideoNotAvailableWithoutLicense:
                    subject = Resources.MessageSubject_VideoRestriction_VideoNotAvailable;
                    message = Resources.Message_VideoRestriction_DeclinedWithNoLicense;
                    break;
                case ConferenceVideoCapabilitiesRestrictionType.CPUHighDroppedVideoStream:
                    subject = Resources.MessageSubject_VideoCPUDroppedVideoStream;
                    message = Resources.Message_VideoCPUDroppedVideoStream;
                    break;
            }

            // Every case that breaks out of the switch reaches this call, which uses the
            // question-mark badge for all restriction alerts.
            DisplayAlertMessage(FlareIconType.QuestionMark, subject, message);
        }

        /// <summary>
        /// Display Alert message.
        /// </summary>
        private void DisplayAlertMessage(FlareIconType badgeIconType, string subject, string message)
        {
            // Passes the main window as the dialog's owner and the shared common OK caption as its
            // button label, along with the badge, subject and message chosen by the caller.
            dialogManager.OpenErrorDialog(message, DalteRix.Modules.Common.Resources.Properties.Resources.Button_Ok, Application.Current.MainWindow, badgeIconType, subject, true);
        }
    }
}
