/*
 * Holds translate and scale values for seven call-control elements (end, mute, dialpad,
 * conference, add-participant, hold and spotlight labels) across an in-call view and right and
 * left call views. The public constants give three value sets per view: an initial translate
 * offset, a second translate offset and a scale. An instance turns 42 doubles passed to its
 * constructor into 21 WPF transforms, built once and then exposed through read-only properties.
 * Each property returns the same transform object on every call, so any change a caller makes to
 * its X, Y, ScaleX or ScaleY is seen by every other reader.
 */
using System.Windows.Media;

namespace SpotlightView.CustomControl
{
   /// <summary>
   /// Acts as a value holder with no behavior beyond construction; the constants are static and
   /// usable without an instance, while the transforms exist only per instance.
   /// </summary>
   public class CallControlAnimationFactors
   {
      // 通话中视图初始状态激活控件位置
      public const double MainEndIconInitTranslateX = 4.0;
      /// <summary>
      /// As TranslateTransform offsets these are in WPF device-independent units, where positive X
      /// moves right and positive Y moves down; so the end icon starts 4 units right of and 5 units
      /// above its untransformed position.
      /// </summary>
      public const double MainEndIconInitTranslateY = -5.0;
      public const double MainMuteIconInitTranslateX = 0;
      public const double MainMuteIconInitTranslateY = 0;
      public const double MainDialpadIconInitTranslateX = 0;
      public const double MainDialpadIconInitTranslateY = 0;
      public const double MainConferenceIconInitTranslateX = 0;
      public const double MainConferenceIconInitTranslateY = 0;
      public const double MainAddParticipantIconInitTranslateX = 0;
      /// <summary>
      /// Besides the end icon, add-participant and hold are the only main-view controls with a
      /// nonzero initial offset, and both are shifted downward only.
      /// </summary>
      public const double MainAddParticipantIconInitTranslateY = 13.5;
      public const double MainHoldIconInitTranslateX = 0;
      public const double MainHoldIconInitTranslateY = 10.0;
      public const double MainSpotlightLabelsInitTranslateX = 0;
      public const double MainSpotlightLabelsInitTranslateY = 0;

      // 通话中视图激活控件位置
      public const double MainEndIconTranslateX = 4.0;
      public const double MainEndIconTranslateY = -5.0;
      /// <summary>
      /// Compared with the initial set, mute moves from (0, 0) to (-11.5, 19), that is 11.5 units
      /// left and 19 down; end, add-participant and spotlight labels keep their initial offsets
      /// unchanged.
      /// </summary>
      public const double MainMuteIconTranslateX = -11.5;
      public const double MainMuteIconTranslateY = 19.0;
      public const double MainDialpadIconTranslateX = 0;
      public const double MainDialpadIconTranslateY = 16.0;
      public const double MainConferenceIconTranslateX = 0;
      /// <summary>
      /// Conference gets the largest vertical offset in this group, 55 units against 0 initially,
      /// while hold moves from (0, 10) to (10, 31).
      /// </summary>
      public const double MainConferenceIconTranslateY = 55.0;
      public const double MainAddParticipantIconTranslateX = 0;
      public const double MainAddParticipantIconTranslateY = 13.5;
      public const double MainHoldIconTranslateX = 10.0;
      public const double MainHoldIconTranslateY = 31.0;
      public const double MainSpotlightLabelsTranslateX = 0;
      public const double MainSpotlightLabelsTranslateY = 0;

      // 通话中视图激活控件大小
      public const double MainEndIconScaleX = 0.87;
      /// <summary>
      /// A scale of 1.0 leaves an element at natural size; the end icon alone is reduced, to 87
      /// percent, so for example a 60-unit-wide icon renders 52.2 units wide.
      /// </summary>
      public const double MainEndIconScaleY = 0.87;
      public const double MainMuteIconScaleX = 1.0;
      public const double MainMuteIconScaleY = 1.0;
      public const double MainDialpadIconScaleX = 1.0;
      public const double MainDialpadIconScaleY = 1.0;
      public const double MainConferenceIconScaleX = 1.0;
      public const double MainConferenceIconScaleY = 1.0;
      public const double MainAddParticipantIconScaleX = 1.0;
      public const double MainAddParticipantIconScaleY = 1.0;
      public const double MainHoldIconScaleX = 1.0;
      public const double MainHoldIconScaleY = 1.0;
      public const double MainSpotlightLabelsScaleX = 1.0;
      public const double MainSpotlightLabelsScaleY = 1.0;

      // 右呼叫视图初始状态激活控件位置
      public const double RightEndIconInitTranslateX = 250.0;
      /// <summary>
      /// Dialpad, conference and add-participant share the identical offset (215, -55) here and in
      /// the second right-view set.
      /// </summary>
      public const double RightEndIconInitTranslateY = 5.0;
      public const double RightMuteIconInitTranslateX = 290.0;
      public const double RightMuteIconInitTranslateY = 5.0;
      public const double RightDialpadIconInitTranslateX = 215.0;
      public const double RightDialpadIconInitTranslateY = -55.0;
      public const double RightConferenceIconInitTranslateX = 215.0;
      public const double RightConferenceIconInitTranslateY = -55.0;
      public const double RightAddParticipantIconInitTranslateX = 215.0;
      public const double RightAddParticipantIconInitTranslateY = -55.0;
      public const double RightHoldIconInitTranslateX = 100.0;
      public const double RightHoldIconInitTranslateY = 5.0;
      public const double RightSpotlightLabelsInitTranslateX = 800.0;
      public const double RightSpotlightLabelsInitTranslateY = -95.0;

      // 右呼叫视图激活控件位置
      public const double RightEndIconTranslateX = 250.0;
      public const double RightEndIconTranslateY = 5.0;
      public const double RightMuteIconTranslateX = 290.0;
      public const double RightMuteIconTranslateY = 5.0;
      public const double RightDialpadIconTranslateX = 215.0;
      public const double RightDialpadIconTranslateY = -55.0;
      public const double RightConferenceIconTranslateX = 215.0;
      public const double RightConferenceIconTranslateY = -55.0;
      public const double RightAddParticipantIconTranslateX = 215.0;
      public const double RightAddParticipantIconTranslateY = -55.0;
      public const double RightHoldIconTranslateX = 100.0;
      public const double RightHoldIconTranslateY = 5.0;
      /// <summary>
      /// Only the spotlight labels differ between the two right-view translate sets: X goes from
      /// 800 initially to 400, a shift of 400 units left, while Y stays at -95.
      /// </summary>
      public const double RightSpotlightLabelsTranslateX = 400.0;
      public const double RightSpotlightLabelsTranslateY = -95.0;

      // 右呼叫视图激活控件大小
      public const double RightEndIconScaleX = 0.0;
      /// <summary>
      /// Every right-view scale is 0.0, which collapses an element to zero width and height, so an
      /// element scaled by it renders with no visible area.
      /// </summary>
      public const double RightEndIconScaleY = 0.0;
      public const double RightMuteIconScaleX = 0.0;
      public const double RightMuteIconScaleY = 0.0;
      public const double RightDialpadIconScaleX = 0.0;
      public const double RightDialpadIconScaleY = 0.0;
      public const double RightConferenceIconScaleX = 0.0;
      public const double RightConferenceIconScaleY = 0.0;
      public const double RightAddParticipantIconScaleX = 0.0;
      public const double RightAddParticipantIconScaleY = 0.0;
      public const double RightHoldIconScaleX = 0.0;
      public const double RightHoldIconScaleY = 0.0;
      public const double RightSpotlightLabelsScaleX = 0.0;
      public const double RightSpotlightLabelsScaleY = 0.0;

      // 左呼叫视图初始状态激活控件位置
      public const double LeftEndIconInitTranslateX = -52;
      /// <summary>
      /// Left-view offsets mirror the right view in sign: every right X is positive and every left
      /// X is negative, e.g. the end icon sits at -52 here versus 250 on the right.
      /// </summary>
      public const double LeftEndIconInitTranslateY = 5.0;
      public const double LeftMuteIconInitTranslateX = -35;
      public const double LeftMuteIconInitTranslateY = 0;
      public const double LeftDialpadIconInitTranslateX = -90;
      public const double LeftDialpadIconInitTranslateY = -60.0;
      public const double LeftConferenceIconInitTranslateX = -90;
      public const double LeftConferenceIconInitTranslateY = -60.0;
      public const double LeftAddParticipantIconInitTranslateX = -90;
      public const double LeftAddParticipantIconInitTranslateY = -60.0;
      public const double LeftHoldIconInitTranslateX = -160;
      public const double LeftHoldIconInitTranslateY = -5.0;
      public const double LeftSpotlightLabelsInitTranslateX = -280;
      public const double LeftSpotlightLabelsInitTranslateY = -95.0;

      // 左呼叫视图激活控件位置
      public const double LeftEndIconTranslateX = -52;
      public const double LeftEndIconTranslateY = 5.0;
      public const double LeftMuteIconTranslateX = -35;
      public const double LeftMuteIconTranslateY = 0;
      public const double LeftDialpadIconTranslateX = -90;
      public const double LeftDialpadIconTranslateY = -60.0;
      public const double LeftConferenceIconTranslateX = -90;
      public const double LeftConferenceIconTranslateY = -60.0;
      public const double LeftAddParticipantIconTranslateX = -90;
      public const double LeftAddParticipantIconTranslateY = -60.0;
      public const double LeftHoldIconTranslateX = -160;
      public const double LeftHoldIconTranslateY = -5.0;
      /// <summary>
      /// As on the right, only the spotlight labels differ between the two left sets: X goes from
      /// -280 to -210, a shift of 70 units right, while Y stays at -95.
      /// </summary>
      public const double LeftSpotlightLabelsTranslateX = -210;
      public const double LeftSpotlightLabelsTranslateY = -95.0;

      // 左呼叫视图激活控件大小
      public const double LeftEndIconScaleX = 0.0;
      /// <summary>
      /// All left-view scales are 0.0, matching the right view, so among these constants only the
      /// main view gives its controls a visible size.
      /// </summary>
      public const double LeftEndIconScaleY = 0.0;
      public const double LeftMuteIconScaleX = 0.0;
      public const double LeftMuteIconScaleY = 0.0;
      public const double LeftDialpadIconScaleX = 0.0;
      public const double LeftDialpadIconScaleY = 0.0;
      public const double LeftConferenceIconScaleX = 0.0;
      public const double LeftConferenceIconScaleY = 0.0;
      public const double LeftAddParticipantIconScaleX = 0.0;
      public const double LeftAddParticipantIconScaleY = 0.0;
      public const double LeftHoldIconScaleX = 0.0;
      public const double LeftHoldIconScaleY = 0.0;
      public const double LeftSpotlightLabelsScaleX = 0.0;
      public const double LeftSpotlightLabelsScaleY = 0.0;


      /// <summary>
      /// Initial-state translate transforms, one per control; readonly fixes the object reference,
      /// but each transform's X and Y remain settable.
      /// </summary>
      private readonly TranslateTransform endIconInitTranslateTransform;
      private readonly TranslateTransform muteIconInitTranslateTransform;
      private readonly TranslateTransform dialpadIconInitTranslateTransform;
      private readonly TranslateTransform confIconInitTranslateTransform;
      private readonly TranslateTransform addParticipantIconInitTranslateTransform;
      private readonly TranslateTransform holdIconInitTranslateTransform;
      private readonly TranslateTransform spotlightLabelsInitTranslateTransform;

      /// <summary>
      /// Second translate set, kept in the same control order as the initial set.
      /// </summary>
      private readonly TranslateTransform endIconTranslateTransform;
      private readonly TranslateTransform muteIconTranslateTransform;
      private readonly TranslateTransform dialpadIconTranslateTransform;
      private readonly TranslateTransform confIconTranslateTransform;
      private readonly TranslateTransform addParticipantIconTranslateTransform;
      private readonly TranslateTransform holdIconTranslateTransform;
      private readonly TranslateTransform spotlightLabelsTranslateTransform;

      /// <summary>
      /// Scale transforms, one per control; a 0.0 factor here makes its control render with no
      /// size.
      /// </summary>
      private readonly ScaleTransform endIconScaleTransform;
      private readonly ScaleTransform muteIconScaleTransform;
      private readonly ScaleTransform dialpadIconScaleTransform;
      private readonly ScaleTransform confIconScaleTransform;
      private readonly ScaleTransform addParticipantIconScaleTransform;
      private readonly ScaleTransform holdIconScaleTransform;
      private readonly ScaleTransform spotlightLabelsScaleTransform;

      /// <summary>
      /// Parameters come in X/Y pairs grouped as seven initial translates, seven translates, then
      /// seven scales, each group ordered end, mute, dialpad, conference, add-participant, hold,
      /// spotlight labels, the same order as the constants above; swapping two adjacent arguments
      /// compiles and silently moves the wrong control. No values are checked, so any offsets and
      /// any scales, including zero or negative ones, go straight into the transforms.
      /// </summary>
      public CallControlAnimationFactors(double endIconInitTx, double endIconInitTy,
         double muteIconInitTx, double muteIconInitTy,
         double dialpadIconInitTx, double dialpadIconInitTy,
         double confIconInitTx, double confIconInitTy,
         double addParticipantIconInitTx, double addParticipantIconInitTy,
         double holdIconInitTx, double holdIconInitTy,
         double spotlightLabelsInitTx, double spotlightLabelsInitTy,
         double endIconTx, double endIconTy,
         double muteIconTx, double muteIconTy,
         double dialpadIconTx, double dialpadIconTy,
         double confIconTx, double confIconTy,
         double addParticipantIconTx, double addParticipantIconTy,
         double holdIconTx, double holdIconTy,
         double spotlightLabelsTx, double spotlightLabelsTy,
         double endIconScX, double endIconScY,
         double muteIconScX, double muteIconScY,
         double dialpadIconScX, double dialpadIconScY,
         double confIconScX, double confIconScY,
         double addParticipantIconScX, double addParticipantIconScY,
         double holdIconScX, double holdIconScY,
         double spotlightLabelsScX, double spotlightLabelsScY)
      {
         // Each transform is a WPF Freezable left unfrozen, so it belongs to the thread running
         // this constructor and can be changed or animated later, but accessing it from another
         // thread throws.
         endIconInitTranslateTransform = new TranslateTransform(endIconInitTx, endIconInitTy);
         muteIconInitTranslateTransform = new TranslateTransform(muteIconInitTx, muteIconInitTy);
         dialpadIconInitTranslateTransform = new TranslateTransform(dialpadIconInitTx, dialpadIconInitTy);
         confIconInitTranslateTransform = new TranslateTransform(confIconInitTx, confIconInitTy);
         addParticipantIconInitTranslateTransform = new TranslateTransform(addParticipantIconInitTx, addParticipantIconInitTy);
         holdIconInitTranslateTransform = new TranslateTransform(holdIconInitTx, holdIconInitTy);
         spotlightLabelsInitTranslateTransform = new TranslateTransform(spotlightLabelsInitTx, spotlightLabelsInitTy);

         endIconTranslateTransform = new TranslateTransform(endIconTx, endIconTy);
         muteIconTranslateTransform = new TranslateTransform(muteIconTx, muteIconTy);
         dialpadIconTranslateTransform = new TranslateTransform(dialpadIconTx, dialpadIconTy);
         confIconTranslateTransform = new TranslateTransform(confIconTx, confIconTy);
         addParticipantIconTranslateTransform = new TranslateTransform(addParticipantIconTx, addParticipantIconTy);
         holdIconTranslateTransform = new TranslateTransform(holdIconTx, holdIconTy);
         spotlightLabelsTranslateTransform = new TranslateTransform(spotlightLabelsTx, spotlightLabelsTy);

         // ScaleTransform(x, y) sets only ScaleX and ScaleY; the scaling center stays at (0, 0),
         // so an element shrinks toward the origin of its own coordinate space unless a caller
         // sets CenterX and CenterY.
         endIconScaleTransform = new ScaleTransform(endIconScX, endIconScY);
         muteIconScaleTransform = new ScaleTransform(muteIconScX, muteIconScY);
         dialpadIconScaleTransform = new ScaleTransform(dialpadIconScX, dialpadIconScY);
         confIconScaleTransform = new ScaleTransform(confIconScX, confIconScY);
         addParticipantIconScaleTransform = new ScaleTransform(addParticipantIconScX, addParticipantIconScY);
         holdIconScaleTransform = new ScaleTransform(holdIconScX, holdIconScY);
         spotlightLabelsScaleTransform = new ScaleTransform(spotlightLabelsScX, spotlightLabelsScY);
      }

      /// <summary>
      /// Getters return the stored instance rather than a copy; if the same transform is assigned
      /// to two elements, a later change to it moves both.
      /// </summary>
      public TranslateTransform EndIconInitTranslateTransform
      {
         get { return endIconInitTranslateTransform; }
      }

      public TranslateTransform MuteIconInitTranslateTransform
      {
         get { return muteIconInitTranslateTransform; }
      }

      public TranslateTransform DialpadIconInitTranslateTransform
      {
         get { return dialpadIconInitTranslateTransform; }
      }

      public TranslateTransform ConfIconInitTranslateTransform
      {
         get { return confIconInitTranslateTransform; }
      }

      public TranslateTransform AddParticipantIconInitTranslateTransform
      {
         get { return addParticipantIconInitTranslateTransform; }
      }

      public TranslateTransform HoldIconInitTranslateTransform
      {
         get { return holdIconInitTranslateTransform; }
      }

      public TranslateTransform SpotlightLabelsInitTranslateTransform
      {
         get { return spotlightLabelsInitTranslateTransform; }
      }

      public TranslateTransform EndIconTranslateTransform
      {
         get { return endIconTranslateTransform; }
      }

      public TranslateTransform MuteIconTranslateTransform
      {
         get { return muteIconTranslateTransform; }
      }

      public TranslateTransform DialpadIconTranslateTransform
      {
         get { return dialpadIconTranslateTransform; }
      }

      public TranslateTransform ConfIconTranslateTransform
      {
         get { return confIconTranslateTransform; }
      }

      /// <summary>
      /// This property is named without the Icon part its siblings use, unlike
      /// AddParticipantIconInitTranslateTransform and AddParticipantIconScaleTransform, so callers
      /// must use this exact name.
      /// </summary>
      public TranslateTransform AddParticipantTranslateTransform
      {
         get { return addParticipantIconTranslateTransform; }
      }

      public TranslateTransform HoldIconTranslateTransform
      {
         get { return holdIconTranslateTransform; }
      }

      public TranslateTransform SpotlightLabelsTranslateTransform
      {
         get { return spotlightLabelsTranslateTransform; }
      }

      /// <summary>
      /// Scale properties follow the same shared-instance rule as the translate properties above.
      /// </summary>
      public ScaleTransform EndIconScaleTransform
      {
         get { return endIconScaleTransform; }
      }

      public ScaleTransform MuteIconScaleTransform
      {
         get { return muteIconScaleTransform; }
      }

      public ScaleTransform DialpadIconScaleTransform
      {
         get { return dialpadIconScaleTransform; }
      }

      public ScaleTransform ConfIconScaleTransform
      {
         get { return confIconScaleTransform; }
      }

      public ScaleTransform AddParticipantIconScaleTransform
      {
         get { return addParticipantIconScaleTransform; }
      }

      public ScaleTransform HoldIconScaleTransform
      {
         get { return holdIconScaleTransform; }
      }

      /// <summary>
      /// Last of the 21 accessors; none has a setter, so the set of transform objects is fixed once
      /// the constructor returns.
      /// </summary>
      public ScaleTransform SpotlightLabelsScaleTransform
      {
         get { return spotlightLabelsScaleTransform; }
      }
   }
}
