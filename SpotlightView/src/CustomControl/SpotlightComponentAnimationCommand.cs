/*
 * Holds two data holders for spotlight animations. SpotlightComponentAnimationCommand pairs an
 * operation kind with an optional participant image URI and name. Its fields are set only in its
 * constructors and read through getters, so a command doesn't change after creation.
 * ParticipantCardAnimationFactors builds translate and scale transforms for a drop zone and a
 * participant card from eight numbers. Its constants supply those numbers for the main, right and
 * left positions.
 */
using System;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace SpotlightView.CustomControl
{
    public class SpotlightComponentAnimationCommand
    {
        public enum OperationTypeEnum
        {
            FADE_IN_CALL_CONTROLS_AND_PARTICIPANTS_WITH_DATA,
            FADE_IN_CONFERENCE_OPTIONS_CONTROL,
            READY_CALL_CONTROLS_FOR_FADE_IN,
            ReadyToShowCallControls,
            SHOW_ACTIVE_STATE_CALL_CONTROLS,
            SHOW_DISABLED_STATE_CALL_CONTROLS,
            SHOW_DISABLED_STATE_HOLD_ICON,
            SHOW_DISABLED_STATE_DIALPAD_ICON,
            SHOW_NORMAL_STATE_DIALPAD_ICON,
            FADE_IN_CALL_CONTROLS,
            FADE_OUT_CALL_CONTROLS,
            FADE_IN_END_ICON,
            FADE_OUT_END_ICON,
            FADE_IN_END_ICON_SET_REST_VISIBLE,
            FADE_IN_ADD_PARTICIPANT_ICON,
            FADE_OUT_ADD_PARTICIPANT_ICON,
        }

        /// <summary>
        /// Assigned only in the constructors; no setters exist, so these values stay as first
        /// given.
        /// </summary>
        private Uri participantImgUri;
        private string firstName;
        private string lastName;
        private OperationTypeEnum operationType;

        /// <summary>
        /// Stores the arguments exactly as passed, with no null check, so fName or lName can be
        /// null here, unlike with the short constructor.
        /// </summary>
        public SpotlightComponentAnimationCommand(OperationTypeEnum op, Uri uri, string fName, string lName)
        {
            this.operationType = op;
            this.participantImgUri = uri;
            this.firstName = fName;
            this.lastName = lName;
        }

        /// <summary>
        /// Short form for operations that need no participant data: the image URI is null, and both
        /// names are empty strings rather than null, so readers can use the names without a null
        /// check.
        /// </summary>
        public SpotlightComponentAnimationCommand(OperationTypeEnum op)
        {
            this.operationType = op;
            this.participantImgUri = null;
            this.firstName = "";
            this.lastName = "";
        }

        public OperationTypeEnum OperationType
        {
            get { return this.operationType;  }
        }

        public Uri ParticipantUri
        {
            get { return this.participantImgUri; }
        }

        public string FirstName
        {
            get { return this.firstName; }
        }

        public string LastName
        {
            get { return this.lastName; }
        }

        // -------------------------------------------------------------------------------------------------
    }

    /// <summary>
    /// So many magic numbers to make sure the animation works perfectly.
    /// </summary>
    class ParticipantCardAnimationFactors
    {
        // -------------------------------------------------------------------------------------------------
        // These will be the positions, while Y axis will be -- in the code as: -Y -- for translation.
        public const double MAIN_DROP_ZONE_TRANSLATE_X = 0.0;
        /// <summary>
        /// Main keeps full scale 1 with only a vertical offset of 20. Right and left share scale
        /// 0.6 and vertical -88 and differ only in X (270 versus -190), so the two side positions
        /// are not mirror images.
        /// </summary>
        public const double MAIN_DROP_ZONE_TRANSLATE_Y = 20.0;
        public const double MAIN_PARTICIPANT_TRANSLATE_X = 0.0;
        public const double MAIN_PARTICIPANT_TRANSLATE_Y = 20.0;

        public const double MAIN_DROP_ZONE_SCALE_X = 1;
        public const double MAIN_DROP_ZONE_SCALE_Y = 1;
        public const double MAIN_PARTICIPANT_SCALE_X = 1;
        public const double MAIN_PARTICIPANT_SCALE_Y = 1;

        public const double RIGHT_DROP_ZONE_TRANSLATE_X = 270;
        public const double RIGHT_DROP_ZONE_TRANSLATE_Y = -88.0;
        public const double RIGHT_PARTICIPANT_TRANSLATE_X = 270;
        public const double RIGHT_PARTICIPANT_TRANSLATE_Y = -88.0;

        public const double RIGHT_DROP_ZONE_SCALE_X = 0.6;
        public const double RIGHT_DROP_ZONE_SCALE_Y = 0.6;
        public const double RIGHT_PARTICIPANT_SCALE_X = 0.6;
        public const double RIGHT_PARTICIPANT_SCALE_Y = 0.6;

        public const double LEFT_DROP_ZONE_TRANSLATE_X = -190;
        public const double LEFT_DROP_ZONE_TRANSLATE_Y = -88.0;
        public const double LEFT_PARTICIPANT_TRANSLATE_X = -190;
        public const double LEFT_PARTICIPANT_TRANSLATE_Y = -88.0;

        public const double LEFT_DROP_ZONE_SCALE_X = 0.6;
        public const double LEFT_DROP_ZONE_SCALE_Y = 0.6;
        public const double LEFT_PARTICIPANT_SCALE_X = 0.6;
        public const double LEFT_PARTICIPANT_SCALE_Y = 0.6;

        // -------------------------------------------------------------------------------------------------

        private readonly TranslateTransform dropZoneTranslateTransform;
        private readonly TranslateTransform participantCardTranslateTransform;
        private readonly ScaleTransform dropZoneScaleTransform;
        private readonly ScaleTransform participantCardScaleTransform;

        // -------------------------------------------------------------------------------------------------

        public ParticipantCardAnimationFactors(double dzTx, double dzTy, double pcTx, double pcTy, double dzScX, double dzScY, double pcScX, double pcScY)
        {
            // Arguments go in this order: drop zone translate X, Y; card translate X, Y; drop zone
            // scale X, Y; card scale X, Y. For example, the right constants pass 270, -88, 270,
            // -88, 0.6, 0.6, 0.6, 0.6, which gives both translates (270, -88) and both scales 0.6.
            dropZoneTranslateTransform = new TranslateTransform(dzTx, dzTy);
            participantCardTranslateTransform = new TranslateTransform(pcTx, pcTy);
            // No center is given, so each ScaleTransform scales about the origin (0, 0) of the
            // element it is applied to.
            dropZoneScaleTransform = new ScaleTransform(dzScX, dzScY);
            participantCardScaleTransform = new ScaleTransform(pcScX, pcScY);
        }

        // -------------------------------------------------------------------------------------------------

        public TranslateTransform DropZoneTranslateTransform
        {
            // Each getter returns the instance built in the constructor, not a copy, so changing
            // its X, Y or scale through the property changes it for every holder of that
            // reference.
            get
            {
                return this.dropZoneTranslateTransform;
            }
        }

        public TranslateTransform ParticipantCardTranslateTransform
        {
            get
            {
                return this.participantCardTranslateTransform;
            }
        }

        public ScaleTransform DropZoneScaleTransform
        {
            get { return this.dropZoneScaleTransform; }
        }

        public ScaleTransform ParticipantCardScaleTransform
        {
            get { return this.participantCardScaleTransform; }
        }
    }
}
