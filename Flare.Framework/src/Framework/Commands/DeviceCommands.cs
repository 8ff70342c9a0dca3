/*
 * Defines three engine commands that act on the device rather than on one call: muting, unmuting
 * and storing settings. Each command keeps its constructor argument in a readonly field, and its
 * CreateRequest override turns that field into a single engine request. SuccessStatus and
 * FailureStatus give the pair of status values tied to each command.
 */
using Flare.Framework.Base;
using Flare.Framework.Enums;
using Flare.Framework.Interfaces;
using SparkManager;

namespace Flare.Framework.Commands
{
    /// <summary>
    /// Mutes the device's microphone (or camera), whatever call is active.
    /// </summary>
    public class DeviceMuteCommand : AbstractCommand
    {
        private readonly bool isVideo;

        public DeviceMuteCommand(bool isVideo, ICommandResponseHandler responseHandler)
            : base(responseHandler)
        {
            this.isVideo = isVideo;
        }

        protected override SparkResponseStatusType SuccessStatus
        {
            get { return SparkResponseStatusType.DeviceMuteReqSuccess; }
        }

        protected override SparkResponseStatusType FailureStatus
        {
            get { return SparkResponseStatusType.DeviceMuteReqFailed; }
        }

        protected override BaseRequest CreateRequest()
        {
            // The flag picks the media: true gives MediaType.TYPE.VIDEO, so the camera is muted,
            // and false gives AUDIO, the microphone. No connection id is sent, so the request is
            // not tied to any one call.
            return new MuteAdaptorRequest { mediaType = this.isVideo ? MediaType.TYPE.VIDEO : MediaType.TYPE.AUDIO };
        }
    }

    /// <summary>
    /// Unmutes the device's microphone (or camera).
    /// </summary>
    public class DeviceUnmuteCommand : AbstractCommand
    {
        private readonly bool isVideo;

        public DeviceUnmuteCommand(bool isVideo, ICommandResponseHandler responseHandler)
            : base(responseHandler)
        {
            this.isVideo = isVideo;
        }

        protected override SparkResponseStatusType SuccessStatus
        {
            get { return SparkResponseStatusType.DeviceUnmuteReqSuccess; }
        }

        protected override SparkResponseStatusType FailureStatus
        {
            get { return SparkResponseStatusType.DeviceUnmuteReqFailed; }
        }

        protected override BaseRequest CreateRequest()
        {
            // Mirrors DeviceMuteCommand.CreateRequest: the same flag chooses VIDEO or AUDIO, but
            // the request built is an UnmuteAdaptorRequest.
            return new UnmuteAdaptorRequest { mediaType = this.isVideo ? MediaType.TYPE.VIDEO : MediaType.TYPE.AUDIO };
        }
    }

    /// <summary>
    /// Stores settings in the engine.
    /// </summary>
    public class SetSettingsCommand : AbstractCommand
    {
        /// <summary>
        /// The array is kept by reference, not copied, and the same array becomes the request's
        /// data. Changes the caller makes to it before the request is built therefore show up in
        /// what is sent.
        /// </summary>
        private readonly Parameter[] settings;

        public SetSettingsCommand(Parameter[] settings, ICommandResponseHandler responseHandler)
            : base(responseHandler)
        {
            this.settings = settings;
        }

        protected override SparkResponseStatusType SuccessStatus
        {
            get { return SparkResponseStatusType.SetSettingReqSuccess; }
        }

        protected override SparkResponseStatusType FailureStatus
        {
            get { return SparkResponseStatusType.SetSettingReqFailed; }
        }

        protected override BaseRequest CreateRequest()
        {
            return new SetSettingsRequest { data = this.settings };
        }
    }
}
