/*
 * Slides and fades an incoming-session panel with Answer and Ignore buttons into a spotlight area
 * and back out. The constructors pick a resting translate and scale from Position and install them
 * as the render transform. ShowIncomingPanelFor registers those transforms by name in the
 * container's name scope, so the timelines from GetFadeInAnimation can target them, and starts
 * them. RemoveIncomingPanelFromView plays the fade-out, which resets the transforms only after the
 * panel is invisible, then collapses the panel and hands it to the controller for recycling. Press
 * and release flags make the registered handlers fire with "Answer" or "Ignore" only when a press
 * began on that button.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace SpotlightView.CustomControl
{
    /// <summary>
    /// Text/Button panel displayed when a session is incoming to provide Answer/Ignore option.
    /// </summary>
    public partial class IncomingCallPanel : UserControl
    {
        #region Member Variables
        /// <summary>
        /// Shared by the fade-in and fade-out, so both the show and hide storyboards run for about
        /// 400 ms.
        /// </summary>
        private const double ANIMATION_DURATION_MS = 400; //0.4 seconds animation
        /// <summary>
        /// Multicast delegate that collects every handler passed to AddMouseButtonUpHandler; the
        /// button-up handlers invoke it with the panel and the button name.
        /// </summary>
        private MouseButtonUpEventDelegate mouseButtonDelegateHandlers;
        /// <summary>
        /// Read by DefineAnimationFactors only inside the constructors, so changing Position later
        /// does not move the panel's resting point.
        /// </summary>
        private IncomingCallPanelPosition position;
        /// <summary>
        /// Set by ShowIncomingPanelFor; it holds the registered transform names and is the element
        /// the fade-in storyboard is started on.
        /// </summary>
        private SpotlightRootPanel parentControl;
        /// <summary>
        /// Set on left-button press over Answer and cleared on release or mouse leave, so a release
        /// only counts when the press started on this button.
        /// </summary>
        private bool answerButtonDownDetected;
        /// <summary>
        /// Set on left-button press over Ignore and cleared only on release.
        /// </summary>
        private bool ignoreButtonDownDetected;
        /// <summary>
        /// Resting (hidden) translate and scale for the current Position; the fade-in animates away
        /// from it and the fade-out snaps back to it.
        /// </summary>
        private IncomingCallPanelAnimationFactors animationFactors; 
        /// <summary>
        /// Translate is added before scale, so WPF applies the offset first and then scales the
        /// result about the origin; an X of 78 at scale 0.75 lands at 58.5.
        /// </summary>
        private TransformGroup transformGroup = new TransformGroup();
        private TranslateTransform translateTransform = new TranslateTransform();
        /// <summary>
        /// The 0.75 here is overwritten by InitAnimationFactors in both constructors.
        /// </summary>
        private ScaleTransform scaleTransform = new ScaleTransform(0.75, 0.75);

        /// <summary>
        /// The hash code suffix keeps the names of different panels apart when they register in one
        /// container's name scope.
        /// </summary>
        private readonly string translateTransformName;
        private readonly string scaleTransformName;

        /// <summary>
        /// Set only by the two-argument constructor; the panel is given back to it through
        /// RecycleIncomingPanel once the fade-out completes.
        /// </summary>
        private readonly IncomingSessionController controller;

        #endregion

        #region Constructors
        /// <summary>
        /// Default Ctor for XAMLIntelliSense
        /// </summary>
        public IncomingCallPanel()
        {
            // XAML IntelliSense constructor; it mirrors the two-argument one but defaults to TOP
            // and a 40x40 image.
            InitializeComponent();

            answerButtonDownDetected = false;
            ignoreButtonDownDetected = false;
            // Must be set before DefineAnimationFactors, which picks the resting values from
            // Position.
            Position = IncomingCallPanelPosition.TOP;

            // Define has to run before Init, because Init reads the animationFactors it creates.
            DefineAnimationFactors();
            InitAnimationFactors();

            // Keep this order (translate, then scale); the fade animations' offsets assume it.
            transformGroup.Children.Add(translateTransform);
            transformGroup.Children.Add(scaleTransform);

            this.RenderTransform = transformGroup;

            IncomingPanelTitleText = Properties.Resources.Title_IncomingCallPanel;
            AnswerButtonText = Properties.Resources.ButtonText_IncomingCallPanel_Answer;
            ImageArea.SetImageDimension(40,40);
            ImageArea.Opacity = 1.0;
            ImageArea.Visibility = Visibility.Visible;
            // Fully transparent until the fade-in storyboard animates Opacity to 1.
            this.Opacity = 0; //hide this panel at the beginning.

            // These names must be registered in the container by ShowIncomingPanelFor before any
            // storyboard that targets them by name is started.
            translateTransformName = "IncomingSessionPanelTranslateAnimation" + this.GetHashCode();
            scaleTransformName = "IncomingSessionPanelScaleAnimation" + this.GetHashCode();
        }

        /// <summary>
        /// Main constructor. Position is assigned before the factors are defined, and the
        /// controller is kept for recycling after the fade-out.
        /// </summary>
        public IncomingCallPanel(IncomingSessionController c, IncomingCallPanelPosition p)
        {
            InitializeComponent();

            controller = c;
            Position = p;

            DefineAnimationFactors();
            InitAnimationFactors();

            transformGroup.Children.Add(translateTransform);
            transformGroup.Children.Add(scaleTransform);

            this.RenderTransform = transformGroup;

            IncomingPanelTitleText = Properties.Resources.Title_IncomingCallPanel;
            AnswerButtonText = Properties.Resources.ButtonText_IncomingCallPanel_Answer;

            // Larger image area (58x58) than the XAML designer constructor uses (40x40).
            ImageArea.SetImageDimension(58, 58);
            ImageArea.Opacity = 1.0;
            ImageArea.Visibility = Visibility.Visible;
            
            // Fully transparent until ShowIncomingPanelFor plays the fade-in.
            this.Opacity = 0; //hide this panel at the beginning.

            translateTransformName = "IncomingSessionPanelTranslateAnimation" + this.GetHashCode();
            scaleTransformName = "IncomingSessionPanelScaleAnimation" + this.GetHashCode();
        }
        #endregion

        /// <summary>
        /// Plain backing-field property. Only the constructors use it, through
        /// DefineAnimationFactors.
        /// </summary>
        public IncomingCallPanelPosition Position
        {
            get
            {
                return position;
            }
            set
            {
                position = value;
            }
        }

        #region Panel Content
        /// <summary>
        /// Write-only; the URI is passed straight to the image area.
        /// </summary>
        public Uri ContactImageUri
        {
            set
            {
                ImageArea.ContactImageUri = value;
            }
        }
        /// <summary>
        /// set/get the text for "Answer"(audio only) or "Reply"(IM-only) button
        /// </summary>
        public string AnswerButtonText
        {
            // Forwards to the label inside the Answer button.
            set
            {
                AnswerButtonLabel.Text = value;
            }
        }
        /// <summary>
        /// Forwards to the panel title text block; the constructors fill it from the resources.
        /// </summary>
        public string IncomingPanelTitleText
        {
            set
            {
                IncomingPanelTitle.Text = value;
            }
        }

        /// <summary>
        /// Forwards to the caller label text block. Its text is separate from the caller name set
        /// in ShowIncomingPanelFor.
        /// </summary>
        public string CallerLabelText
        {
            set
            {
                CallerLabelTextBlock.Text = value;
            }
        }

        #endregion

        /// <summary>
        /// Chooses the resting offset and scale for each slot. All three share X 78 and scale 0.75,
        /// and Y steps down by 136 per slot: TOP -165, MIDDLE -29 (-165 + 136), BOTTOM 107 (-29 +
        /// 136). Any other value leaves animationFactors as it was.
        /// </summary>
        private void DefineAnimationFactors()
        {
            switch(Position)
            {
                case IncomingCallPanelPosition.TOP:
                    animationFactors = new IncomingCallPanelAnimationFactors(78, -165, 0.75, 0.75);
                    break;

                case IncomingCallPanelPosition.MIDDLE:
                    animationFactors = new IncomingCallPanelAnimationFactors(78, -29, 0.75, 0.75); 
                    break;

                case IncomingCallPanelPosition.BOTTOM:
                    animationFactors = new IncomingCallPanelAnimationFactors(78, 107, 0.75, 0.75); 
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Copies the chosen factors into the live transforms so the panel starts at its hidden
        /// resting point before any animation runs.
        /// </summary>
        private void InitAnimationFactors()
        {
            scaleTransform.ScaleX = animationFactors.PanelScale.ScaleX;
            scaleTransform.ScaleY = animationFactors.PanelScale.ScaleY;

            translateTransform.X = animationFactors.PanelTranslate.X;
            translateTransform.Y = animationFactors.PanelTranslate.Y;
        }

        /// <summary>
        /// Shows/Plays fade in/out animation using the given parameters
        /// </summary>
        /// <param name="container">UI Spotlight area container where the Caller panel affects to</param>
        /// <param name="callerName">Caller Name</param>
        /// <param name="presenceStatus">Caller Presence string</param>
        /// <param name="presenceColor">Caller Presence Color string in hex value (#663366)</param>
        public void ShowIncomingPanelFor(SpotlightRootPanel container, Uri contactImgUri, string callerName, string presenceStatus, string presenceColor)
        {
            // Remembered so that the transforms' names live in this container's scope and the
            // storyboard starts on it.
            parentControl = container;

            CallerNameTextBlock.Text = callerName;
            ContactImageUri = contactImgUri;

            // RegisterName throws if the name is already registered, so the lookup lets the same
            // panel be shown again in the same container.
            if (parentControl.FindName(translateTransformName) == null) { parentControl.RegisterName(translateTransformName, translateTransform); }
            if (parentControl.FindName(scaleTransformName) == null) { parentControl.RegisterName(scaleTransformName, scaleTransform); }


            // Every timeline from GetFadeInAnimation is added with no begin offset, so all of them
            // run in parallel.
            Storyboard fadeInAnimation = new Storyboard();
            foreach(Timeline timeline in this.GetFadeInAnimation(this, ANIMATION_DURATION_MS))
            {
                fadeInAnimation.Children.Add(timeline);
            }

            // Starting on the container lets the targets named by string be resolved through the
            // names registered just above.
            fadeInAnimation.Begin(parentControl);
        }

        /// <summary>
        /// Remove incoming panel from the view
        /// </summary>
        /// <param name="parentPanel">Panel object maintaining render transformation</param>
        public void RemoveIncomingPanelFromView(FrameworkElement parentPanel)
        {
            // Built from GetFadeOutAnimation; its transform resets start only after the opacity
            // reaches 0.
            Storyboard defaultAnimation = new Storyboard();
            foreach (Timeline timeline in this.GetFadeOutAnimation(ANIMATION_DURATION_MS))
            {
                defaultAnimation.Children.Add(timeline);
            }

            // Subscribed before Begin so the handler runs once every child timeline has finished,
            // about duration + 1 ms.
            defaultAnimation.Completed += HideAnimationCompletedStateHandler;
            // The transform timelines are targeted by name, so name lookup goes through
            // parentPanel and it must see the names registered in ShowIncomingPanelFor.
            defaultAnimation.Begin(parentPanel);
        }

        /// <summary>
        /// Runs after the fade-out. It collapses the panel so it takes no layout space, then
        /// returns it to the controller for reuse.
        /// </summary>
        private void HideAnimationCompletedStateHandler(object sender, EventArgs args)
        {
            this.Visibility = Visibility.Collapsed;
            // Called after the Visibility change, so the controller gets back a panel that is
            // already collapsed.
            controller.RecycleIncomingPanel(this);
        }

        /// <summary>
        /// Add a handler to be invoked when mouse button is released (up) over panel area.
        /// </summary>
        /// <param name="handler"></param>
        public void AddMouseButtonUpHandler(MouseButtonUpEventDelegate handler)
        {
            // Handlers accumulate: each call adds to the multicast delegate and none replaces
            // earlier ones.
            mouseButtonDelegateHandlers += handler;
        }

        /// <summary>
        /// Move fade in animation to child animation states
        /// </summary>
        /// <returns>list of simultaneous time line animations with default delay time clock. caller is responsible to set correct time values.</returns>
        public List<Timeline> GetFadeInAnimation(FrameworkElement nameScopeObj, double duration)
        {
            // Builds parallel timelines. Opacity goes to 1, translate X goes to resting X - 20 at
            // 80% of the duration and to resting X - 79 at the end, and ScaleX and ScaleY go to 1.
            // With 400 ms and X 78, X reaches 58 at 320 ms and -1 at 400 ms.
            List<Timeline> timelines = new List<Timeline>();

            // Targets this control directly, so this timeline needs no registered name.
            DoubleAnimationUsingKeyFrames overallAlpha = new DoubleAnimationUsingKeyFrames();
            Storyboard.SetTarget(overallAlpha, this);
            Storyboard.SetTargetProperty(overallAlpha, new PropertyPath(Control.OpacityProperty));
            overallAlpha.KeyFrames.Add(new EasingDoubleKeyFrame()
                                        {
                                            KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(duration)),
                                            Value = 1
                                        });
            timelines.Add(overallAlpha);

            DoubleAnimationUsingKeyFrames translateTransformXKeyFrames;
            PowerEase ease = new PowerEase();
            ease.EasingMode = EasingMode.EaseOut;
            // With resting X 78, tx1 is 58 and tx2 is -1. The final -1 pairs with the final scale
            // of 1 to give the panel's shown position.
            double tx1 = animationFactors.PanelTranslate.X - 20;
            double tx2 = animationFactors.PanelTranslate.X - 79;

            // translateTransform animation's x value change (2 steps)
            translateTransformXKeyFrames = new DoubleAnimationUsingKeyFrames();
            // Targeted by name, so it only resolves when the storyboard starts on an element whose
            // name scope holds translateTransformName.
            Storyboard.SetTargetName(translateTransformXKeyFrames, translateTransformName);
            Storyboard.SetTargetProperty(translateTransformXKeyFrames, new PropertyPath(TranslateTransform.XProperty));
            translateTransformXKeyFrames.KeyFrames.Add(new EasingDoubleKeyFrame() {
                                                                                    KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(duration * 0.8)),
                                                                                    Value = tx1
                                                                                    });
            timelines.Add(translateTransformXKeyFrames);

            // Second timeline on the same X property, keyed at the full duration.
            translateTransformXKeyFrames = new DoubleAnimationUsingKeyFrames();
            Storyboard.SetTargetName(translateTransformXKeyFrames, translateTransformName);
            Storyboard.SetTargetProperty(translateTransformXKeyFrames, new PropertyPath(TranslateTransform.XProperty));
            translateTransformXKeyFrames.KeyFrames.Add(new EasingDoubleKeyFrame()
                                                                                    {
                                                                                     KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(duration)),
                                                                                     Value = tx2
                                                                                    });
            timelines.Add(translateTransformXKeyFrames);

            // scaleTransform animation's scale value change (1 step)
            DoubleAnimationUsingKeyFrames scaleQuarterXKeyFrames = new DoubleAnimationUsingKeyFrames();
            Storyboard.SetTargetName(scaleQuarterXKeyFrames, scaleTransformName);
            Storyboard.SetTargetProperty(scaleQuarterXKeyFrames, new PropertyPath(ScaleTransform.ScaleXProperty));
            scaleQuarterXKeyFrames.KeyFrames.Add(new EasingDoubleKeyFrame()
                                                        {
                                                         KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(duration)),
                                                            Value = 1
                                                        });
            timelines.Add(scaleQuarterXKeyFrames);

            scaleQuarterXKeyFrames = new DoubleAnimationUsingKeyFrames();
            Storyboard.SetTargetName(scaleQuarterXKeyFrames, scaleTransformName);
            Storyboard.SetTargetProperty(scaleQuarterXKeyFrames, new PropertyPath(ScaleTransform.ScaleYProperty));
            scaleQuarterXKeyFrames.KeyFrames.Add(new EasingDoubleKeyFrame()
                                                        {
                                                         KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(duration)),
                                                            Value = 1
                                                        });
            timelines.Add(scaleQuarterXKeyFrames);


            return timelines;
        }

        /// <summary>
        /// Fades opacity to 0 over the duration. Four timelines that begin at the duration then
        /// snap translate X, Y and scale X, Y back to the resting factors within 1 ms. With 400 ms
        /// the panel is invisible at 400 ms and back in place at 401 ms.
        /// </summary>
        public List<Timeline> GetFadeOutAnimation(double duration)
        {
            List<Timeline> timelines = new List<Timeline>();

            // Resting values, not current ones, so the next fade-in starts from the slot's hidden
            // position.
            double tx = animationFactors.PanelTranslate.X;
            double ty = animationFactors.PanelTranslate.Y;

            // overall animation effect (opacity value change)
            DoubleAnimationUsingKeyFrames alphaAnimation = new DoubleAnimationUsingKeyFrames();
            Storyboard.SetTarget(alphaAnimation, this);
            Storyboard.SetTargetProperty(alphaAnimation, new PropertyPath(Control.OpacityProperty));
            alphaAnimation.KeyFrames.Add(new EasingDoubleKeyFrame()
                                        {
                                            KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(duration)),
                                            Value = 0
                                        });
            timelines.Add(alphaAnimation);

            // translateTransform animation's x value change
            DoubleAnimationUsingKeyFrames translateTransformYKeyFrames = new DoubleAnimationUsingKeyFrames();
            Storyboard.SetTargetName(translateTransformYKeyFrames, translateTransformName);
            Storyboard.SetTargetProperty(translateTransformYKeyFrames, new PropertyPath(TranslateTransform.XProperty));
            translateTransformYKeyFrames.KeyFrames.Add(new EasingDoubleKeyFrame()
                                                        {
                                                            KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(1)),
                                                            Value = tx
                                                        });
            // Delaying the reset until the fade ends means the jump back is never visible.
            translateTransformYKeyFrames.BeginTime = TimeSpan.FromMilliseconds(duration);
            timelines.Add(translateTransformYKeyFrames);

            // translateTransform animation's y value change
            translateTransformYKeyFrames = new DoubleAnimationUsingKeyFrames();
            Storyboard.SetTargetName(translateTransformYKeyFrames, translateTransformName);
            Storyboard.SetTargetProperty(translateTransformYKeyFrames, new PropertyPath(TranslateTransform.YProperty));
            translateTransformYKeyFrames.KeyFrames.Add(new EasingDoubleKeyFrame()
                                                        {
                                                            KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(1)),
                                                            Value = ty
                                                        });
            // Y is restored as well. The fade-in never changes Y, but this puts it back to its
            // resting value all the same.
            translateTransformYKeyFrames.BeginTime = TimeSpan.FromMilliseconds(duration);
            timelines.Add(translateTransformYKeyFrames);

            // scaleTransform animation's scale value change (x and y)
            DoubleAnimationUsingKeyFrames scaleTransformKeyFrame = new DoubleAnimationUsingKeyFrames();
            Storyboard.SetTargetName(scaleTransformKeyFrame, scaleTransformName);
            Storyboard.SetTargetProperty(scaleTransformKeyFrame, new PropertyPath(ScaleTransform.ScaleXProperty));
            scaleTransformKeyFrame.KeyFrames.Add(new EasingDoubleKeyFrame()
                                                {
                                                 KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(1)),
                                                 Value = animationFactors.PanelScale.ScaleX
                                                });
            // The scale resets after the fade ends too, so the next show starts again from the
            // resting 0.75.
            scaleTransformKeyFrame.BeginTime = TimeSpan.FromMilliseconds(duration);
            timelines.Add(scaleTransformKeyFrame);

            scaleTransformKeyFrame = new DoubleAnimationUsingKeyFrames();
            Storyboard.SetTargetName(scaleTransformKeyFrame, scaleTransformName);
            Storyboard.SetTargetProperty(scaleTransformKeyFrame, new PropertyPath(ScaleTransform.ScaleYProperty));
            scaleTransformKeyFrame.KeyFrames.Add(new EasingDoubleKeyFrame()
                                                {
                                                 KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(1)),
                                                 Value = animationFactors.PanelScale.ScaleY
                                                });
            scaleTransformKeyFrame.BeginTime = TimeSpan.FromMilliseconds(duration);
            timelines.Add(scaleTransformKeyFrame);

            return timelines; 
        }

        #region Mouse Event Handlers

        #region Answer/Reply Button actions
        /// <summary>
        /// Shows the hover shape over the Answer button while the pointer is over it.
        /// </summary>
        private void AnswerButton_MouseEnter(object sender, MouseEventArgs e)
        {
            UpdateVisibility(answer_button_hover, Visibility.Visible);
        }

        private void AnswerButton_MouseLeave(object sender, MouseEventArgs e)
        {
            // Leaving hides both the hover and pressed shapes and cancels a pending press, so
            // releasing after moving off the button does not answer.
            UpdateVisibility(answer_button_hover, Visibility.Hidden);
            UpdateVisibility(answer_button_down, Visibility.Hidden);
            answerButtonDownDetected = false;
        }

        /// <summary>
        /// Fires "Answer" only if the press began over this button, then clears the flag whatever
        /// the outcome.
        /// </summary>
        private void AnswerButton_MouseLeftButtonUP(object sender, RoutedEventArgs e)
        {
            if (answerButtonDownDetected)
            {
                UpdateVisibility(answer_button_down, Visibility.Hidden);
                // Every registered handler is called with "Answer".
                mouseButtonDelegateHandlers(this, "Answer");
            }
            answerButtonDownDetected = false;
        }

        private void AnswerButton_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Records the press and shows the pressed shape until release or leave.
            answerButtonDownDetected = true;
            UpdateVisibility(answer_button_down, Visibility.Visible);
        }
        #endregion

        #region Ignore Button actions
        /// <summary>
        /// Fires "Ignore" only if the press began over this button; the handlers run before the
        /// pressed shape is hidden.
        /// </summary>
        private void IgnoreButton_MouseLeftButtonUp(object sender, RoutedEventArgs e)
        {
            if (ignoreButtonDownDetected)
            {
                mouseButtonDelegateHandlers(this, "Ignore");
                UpdateVisibility(ignore_button_down, Visibility.Hidden);
            }
            ignoreButtonDownDetected = false;
        }

        private void IgnoreButton_MouseEnter(object sender, MouseEventArgs e)
        {
            // Sets Visibility directly rather than through UpdateVisibility; the result is the
            // same.
            ignore_button_hover.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Unlike the Answer button, leaving does not clear ignoreButtonDownDetected, so a press
        /// that leaves and comes back still counts on release.
        /// </summary>
        private void IgnoreButton_MouseLeave(object sender, MouseEventArgs e)
        {
            ignore_button_hover.Visibility = Visibility.Hidden;
            UpdateVisibility(ignore_button_down, Visibility.Hidden);
        }

        private void IgnoreButton_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Records the press so the next left-button release over Ignore dispatches to the
            // handlers.
            ignoreButtonDownDetected = true;
            ignore_button_down.Visibility = Visibility.Visible;
        }
        #endregion

        /// <summary>
        /// Assigns only when the value differs, which skips redundant Visibility changes on the
        /// path shape.
        /// </summary>
        private void UpdateVisibility(System.Windows.Shapes.Shape pathControl, Visibility newVisibility)
        {
            if (pathControl.Visibility != newVisibility)
            {
                pathControl.Visibility = newVisibility;
            }
        }
        #endregion

        #region Public Types

        /// <summary>
        /// Panel Position
        /// </summary>
        public enum IncomingCallPanelPosition
        {
            /// <summary>
            /// Array-1, Top Most Position. Content should be dispalyed fully.
            /// </summary>
            TOP,

            /// <summary>
            /// Array-2, Middle Position. Content should be displayed fully. Used as array-1 when only single/double Conference participant is in the scene.
            /// </summary>
            MIDDLE, 

            /// <summary>
            /// Array-3, Bottom Position. Content could items be overlapped with array-2 items. 
            /// </summary>
            BOTTOM
        }

        /// <summary>
        /// Event handler delegate for mouse button up event over the panel
        /// </summary>
        /// <param name="buttonName">"Answer"/"Ignore" string</param>
        public delegate void MouseButtonUpEventDelegate(IncomingCallPanel sender, string buttonName);
        #endregion
    }
}
