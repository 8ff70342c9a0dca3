namespace SpotlightView.CustomControl
{
    using System;
    using System.Collections;
    using System.Diagnostics;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Media.Animation;

    using Flare.FlarePolicy.Enums;
    using Flare.Framework.Interfaces;
    using SpotlightView.Enums;
    using CommonViews.Constants;

    /// <summary>
    /// Interaction logic for SpotlightInstance.xaml
    /// </summary>
    public partial class SpotlightInstance : UserControl
    {
        #region PRIVATE METHODS
        /// <summary>
        /// Use Keyframes to animation using start and end
        /// </summary>
        /// <param name="through">        </param>
        /// <param name="to">             </param>
        /// <param name="duration">       </param>
        /// <param name="delay">          </param>
        /// <param name="easingMode1">    </param>
        /// <param name="easingMode2">    </param>
        /// <returns></returns>
        private System.Collections.Generic.List<Timeline> GetCarouselOpacityKeyFramesToPositionThroughPosition(SpotlightPositionEnum through,
                                                                                                               SpotlightPositionEnum to,
                                                                                                               double duration,
                                                                                                               double delay,
                                                                                                               EasingMode easingMode1,
                                                                                                               EasingMode easingMode2)
        {
            // The old state fades out over the first half of the duration with no delay, and the
            // new state fades in over the same length, starting after `delay`. For example, a
            // duration of 400 and a delay of 200 fade out over 0–200 and fade in over 200–400.
            // Only `duration` and `delay` affect the result.
            System.Collections.Generic.List<Timeline> animationkeyframes = new System.Collections.Generic.List<Timeline>
            {
                CarouselView.Model.GetFadeOutSecondaryViewAnimation(duration * 0.5, 0.0),
                CarouselView.Model.GetFadeInSecondaryViewAnimation(duration * 0.5, delay)
            };

            return animationkeyframes;
        }
        /// <summary>
        /// The anchor width depends on what state it is in - so just set the dimensions to where they
        /// should be, before setting the width based on the state that it is in.
        /// </summary>
        /// <param name="position"></param>
        private void AnchorDimensionAtPosition(SpotlightPositionEnum position)
        {
            // Puts the anchor at the size stored for `position`, so any width animation that
            // follows starts from that position's dimensions and not from whatever the anchor last
            // held.
            this.spotlightAnchor.InitDimensionsAtPosition(this.anchorAnimationFactors[position]);
        }

        /// <summary>
        /// Set Anchor Width Key Frames to Position
        /// </summary>
        /// <param name="from">     </param>
        /// <param name="to">       </param>
        /// <param name="duration"> </param>
        /// <returns></returns>
        private System.Collections.Generic.List<Timeline> GetAnchorWidthKeyFramesToPosition(SpotlightPositionEnum from,
                                                                                            SpotlightPositionEnum to,
                                                                                            double duration)
        {
            // Returns an empty list when no branch matches. That covers Main to Behind, Behind to
            // Main, Behind to Behind and any move to the same position, so for those moves the
            // anchor width does not animate.
            System.Collections.Generic.List<Timeline> animationkeyframes = new System.Collections.Generic.List<Timeline>();

            // Both sides move into Main with the same keyframes, because the targets depend only
            // on the destination.
            if (((from == SpotlightPositionEnum.Right) && (to == SpotlightPositionEnum.Main))
                    || ((from == SpotlightPositionEnum.Left) && (to == SpotlightPositionEnum.Main)))
            {
                // Every target value is read from the destination position's factors for the
                // anchor's current state. The keyframes therefore depend on the state at the time
                // they are built, and a later state change does not alter them.
                animationkeyframes.AddRange(this.spotlightAnchor.GetWidthAnimationKeyFrames(anchorAnimationFactors[SpotlightPositionEnum.Main].GetCenterTranslate(this.spotlightAnchor.SpotlightAnchorState).X,
                                                                                             anchorAnimationFactors[SpotlightPositionEnum.Main].GetCenterTranslate(this.spotlightAnchor.SpotlightAnchorState).Y,
                                                                                             anchorAnimationFactors[SpotlightPositionEnum.Main].GetRootWidth(this.spotlightAnchor.SpotlightAnchorState),
                                                                                             anchorAnimationFactors[SpotlightPositionEnum.Main].GetOuterBackgroundWidth(this.spotlightAnchor.SpotlightAnchorState),
                                                                                             anchorAnimationFactors[SpotlightPositionEnum.Main].GetInnerBackgroundWidth(this.spotlightAnchor.SpotlightAnchorState),
                                                                                             anchorAnimationFactors[SpotlightPositionEnum.Main].GetActiveIndicatorWidth(this.spotlightAnchor.SpotlightAnchorState),
                                                                                             anchorAnimationFactors[SpotlightPositionEnum.Main].GetOuterGradientWidth(this.spotlightAnchor.SpotlightAnchorState),
                                                                                             anchorAnimationFactors[SpotlightPositionEnum.Main].GetInnerGradientWidth(this.spotlightAnchor.SpotlightAnchorState),
                                                                                             anchorAnimationFactors[SpotlightPositionEnum.Main].GetTextCenterTranslate(this.spotlightAnchor.SpotlightAnchorState).X,
                                                                                             anchorAnimationFactors[SpotlightPositionEnum.Main].GetTextWidth(this.spotlightAnchor.SpotlightAnchorState),
                                                                                             duration,
                                                                                             0.0));
            }
            else if (((from == SpotlightPositionEnum.Main) && (to == SpotlightPositionEnum.Left))
                    || ((from == SpotlightPositionEnum.Behind) && (to == SpotlightPositionEnum.Left))
                    || ((from == SpotlightPositionEnum.Right) && (to == SpotlightPositionEnum.Left)))
            {
                // Main, Behind and Right all move into Left with the same keyframes, built from
                // the Left factors.
                animationkeyframes.AddRange(this.spotlightAnchor.GetWidthAnimationKeyFrames(anchorAnimationFactors[SpotlightPositionEnum.Left].GetCenterTranslate(this.spotlightAnchor.SpotlightAnchorState).X,
                                                                                             anchorAnimationFactors[SpotlightPositionEnum.Left].GetCenterTranslate(this.spotlightAnchor.SpotlightAnchorState).Y,
                                                                                             anchorAnimationFactors[SpotlightPositionEnum.Left].GetRootWidth(this.spotlightAnchor.SpotlightAnchorState),
                                                                                             anchorAnimationFactors[SpotlightPositionEnum.Left].GetOuterBackgroundWidth(this.spotlightAnchor.SpotlightAnchorState),
                                                                                             anchorAnimationFactors[SpotlightPositionEnum.Left].GetInnerBackgroundWidth(this.spotlightAnchor.SpotlightAnchorState),
                                                                                             anchorAnimationFactors[SpotlightPositionEnum.Left].GetActiveIndicatorWidth(this.spotlightAnchor.SpotlightAnchorState),
                                                                                             anchorAnimationFactors[SpotlightPositionEnum.Left].GetOuterGradientWidth(this.spotlightAnchor.SpotlightAnchorState),
                                                                                             anchorAnimationFactors[SpotlightPositionEnum.Left].GetInnerGradientWidth(this.spotlightAnchor.SpotlightAnchorState),
                                                                                             anchorAnimationFactors[SpotlightPositionEnum.Left].GetTextCenterTranslate(this.spotlightAnchor.SpotlightAnchorState).X,
                                                                                             anchorAnimationFactors[SpotlightPositionEnum.Left].GetTextWidth(this.spotlightAnchor.SpotlightAnchorState),
                                                                                             duration,
                                                                                             0.0));
            }
            else if (((from == SpotlightPositionEnum.Right) && (to == SpotlightPositionEnum.Behind))
                    || ((from == SpotlightPositionEnum.Left) && (to == SpotlightPositionEnum.Behind)))
            {
                // Main is not a source here, so Main to Behind gets no width keyframes.
                animationkeyframes.AddRange(this.spotlightAnchor.GetWidthAnimationKeyFrames(anchorAnimationFactors[SpotlightPositionEnum.Behind].GetCenterTranslate(this.spotlightAnchor.SpotlightAnchorState).X,
                                                                                             anchorAnimationFactors[SpotlightPositionEnum.Behind].GetCenterTranslate(this.spotlightAnchor.SpotlightAnchorState).Y,
                                                                                             anchorAnimationFactors[SpotlightPositionEnum.Behind].GetRootWidth(this.spotlightAnchor.SpotlightAnchorState),
                                                                                             anchorAnimationFactors[SpotlightPositionEnum.Behind].GetOuterBackgroundWidth(this.spotlightAnchor.SpotlightAnchorState),
                                                                                             anchorAnimationFactors[SpotlightPositionEnum.Behind].GetInnerBackgroundWidth(this.spotlightAnchor.SpotlightAnchorState),
                                                                                             anchorAnimationFactors[SpotlightPositionEnum.Behind].GetActiveIndicatorWidth(this.spotlightAnchor.SpotlightAnchorState),
                                                                                             anchorAnimationFactors[SpotlightPositionEnum.Behind].GetOuterGradientWidth(this.spotlightAnchor.SpotlightAnchorState),
                                                                                             anchorAnimationFactors[SpotlightPositionEnum.Behind].GetInnerGradientWidth(this.spotlightAnchor.SpotlightAnchorState),
                                                                                             anchorAnimationFactors[SpotlightPositionEnum.Behind].GetTextCenterTranslate(this.spotlightAnchor.SpotlightAnchorState).X,
                                                                                             anchorAnimationFactors[SpotlightPositionEnum.Behind].GetTextWidth(this.spotlightAnchor.SpotlightAnchorState),
                                                                                             duration,
                                                                                             0.0));
            }
            else if (((from == SpotlightPositionEnum.Main) && (to == SpotlightPositionEnum.Right))
                    || ((from == SpotlightPositionEnum.Behind) && (to == SpotlightPositionEnum.Right))
                    || ((from == SpotlightPositionEnum.Left) && (to == SpotlightPositionEnum.Right)))
            {
                // Mirrors the Left branch, using the Right factors.
                animationkeyframes.AddRange(this.spotlightAnchor.GetWidthAnimationKeyFrames(anchorAnimationFactors[SpotlightPositionEnum.Right].GetCenterTranslate(this.spotlightAnchor.SpotlightAnchorState).X,
                                                                                             anchorAnimationFactors[SpotlightPositionEnum.Right].GetCenterTranslate(this.spotlightAnchor.SpotlightAnchorState).Y,
                                                                                             anchorAnimationFactors[SpotlightPositionEnum.Right].GetRootWidth(this.spotlightAnchor.SpotlightAnchorState),
                                                                                             anchorAnimationFactors[SpotlightPositionEnum.Right].GetOuterBackgroundWidth(this.spotlightAnchor.SpotlightAnchorState),
                                                                                             anchorAnimationFactors[SpotlightPositionEnum.Right].GetInnerBackgroundWidth(this.spotlightAnchor.SpotlightAnchorState),
                                                                                             anchorAnimationFactors[SpotlightPositionEnum.Right].GetActiveIndicatorWidth(this.spotlightAnchor.SpotlightAnchorState),
                                                                                             anchorAnimationFactors[SpotlightPositionEnum.Right].GetOuterGradientWidth(this.spotlightAnchor.SpotlightAnchorState),
                                                                                             anchorAnimationFactors[SpotlightPositionEnum.Right].GetInnerGradientWidth(this.spotlightAnchor.SpotlightAnchorState),
                                                                                             anchorAnimationFactors[SpotlightPositionEnum.Right].GetTextCenterTranslate(this.spotlightAnchor.SpotlightAnchorState).X,
                                                                                             anchorAnimationFactors[SpotlightPositionEnum.Right].GetTextWidth(this.spotlightAnchor.SpotlightAnchorState),
                                                                                             duration,
                                                                                             0.0));
            }

            return animationkeyframes;
        }

        /// <summary>
        /// Set Anchor Opacity Key Frames to Position
        /// </summary>
        /// <param name="from">     </param>
        /// <param name="to">       </param>
        /// <param name="duration"> </param>
        /// <returns></returns>
        private System.Collections.Generic.List<Timeline> GetAnchorOpacityKeyFramesToPosition(SpotlightPositionEnum from,
                                                                                              SpotlightPositionEnum to,
                                                                                              double duration)
        {
            // Only moves between the two sides, and into or out of Behind, change opacity. Any
            // move involving Main returns an empty list, so the anchor stays fully shown.
            System.Collections.Generic.List<Timeline> animationkeyframes = new System.Collections.Generic.List<Timeline>();

            // Crossing from one side to the other fades the anchor out and back in, so it is never
            // seen passing over the main spot.
            if (((from == SpotlightPositionEnum.Right) && (to == SpotlightPositionEnum.Left))
                    || ((from == SpotlightPositionEnum.Left) && (to == SpotlightPositionEnum.Right)))
            {
                // With a duration of 400, the fade out runs over 0–200.
                animationkeyframes.AddRange(this.spotlightAnchor.GetFadeOutAnimationKeyFrames(duration * 0.5, 0.0));
                // The delay of half the duration starts the fade in as the fade out ends, so with
                // a duration of 400 it runs over 200–400. The two halves do not overlap.
                animationkeyframes.AddRange(this.spotlightAnchor.GetFadeInAnimationKeyFrames(duration * 0.5, duration * 0.5));
            }
            else if ((from == SpotlightPositionEnum.Right) &&
                (to == SpotlightPositionEnum.Behind))
            {
                // Moving behind takes the whole duration to fade out, and the anchor does not come
                // back.
                animationkeyframes.AddRange(this.spotlightAnchor.GetFadeOutAnimationKeyFrames(duration, 0.0));
            }
            else if ((from == SpotlightPositionEnum.Behind) &&
                (to == SpotlightPositionEnum.Right))
            {
                // Coming out from Behind fades in over the whole duration, which undoes the fade
                // out applied when the anchor went behind.
                animationkeyframes.AddRange(this.spotlightAnchor.GetFadeInAnimationKeyFrames(duration, 0.0));
            }
            else if ((from == SpotlightPositionEnum.Left) &&
                (to == SpotlightPositionEnum.Behind))
            {
                animationkeyframes.AddRange(this.spotlightAnchor.GetFadeOutAnimationKeyFrames(duration, 0.0));
            }
            else if ((from == SpotlightPositionEnum.Behind) &&
                (to == SpotlightPositionEnum.Left))
            {
                animationkeyframes.AddRange(this.spotlightAnchor.GetFadeInAnimationKeyFrames(duration, 0.0));
            }

            return animationkeyframes;
        }

        /// <summary>
        /// Get Key Frames to Position
        /// </summary>
        /// <param name="from">     </param>
        /// <param name="to">       </param>
        /// <param name="duration"> </param>
        /// <returns></returns>
        private System.Collections.Generic.List<Timeline> GetAnchorKeyFramesToPosition(SpotlightPositionEnum from,
                                                                                        SpotlightPositionEnum to,
                                                                                        double duration)
        {
            // Only the width keyframes are included. Opacity keyframes come from
            // GetAnchorOpacityKeyFramesToPosition and must be added by the caller if they are
            // wanted.
            System.Collections.Generic.List<Timeline> animationkeyframes = new System.Collections.Generic.List<Timeline>();
            
            animationkeyframes.AddRange(this.GetAnchorWidthKeyFramesToPosition(from, to, duration));
            return animationkeyframes;
        }


        /// <summary>
        /// Gets the spotlight participant list.
        /// </summary>
        /// <returns>
        /// List of IContact items belonging to the Spotlight view
        /// </returns>
        public System.Collections.Generic.IList<Flare.AggregatedContactsService.Interfaces.IContact> GetSpotlightParticipantList()
        {
            return this.SpotlightViewModel.GetSpotlightContactList();
        }

        /// <summary>
        /// Get the Participant Count from the Spotlight view
        /// </summary>
        public int GetParticipantCount()
        {
            return this.SpotlightViewModel.GetParticipantCount();
        }

        /// <summary>
        /// Select All Participants in the Spotlight's Carousel View
        /// </summary>
        public void SelectAllParticipants()
        {
            this.CarouselView.Model.SelectAllParticipants();
        }

        /// <summary>
        /// Unselect All Participants in the Spotlight's Carousel View
        /// </summary>
        public void UnSelectAllParticipants()
        {
            this.CarouselView.Model.UnSelectAllParticipants();
        }

        /// <summary>
        /// Check if the current participant in the MainPosition has a phone number
        /// </summary>
        public bool ParticipantAtHomePositionHasUrl()
        {
            return this.SpotlightViewModel.ParticipantAtHomePositionHasUrl();
        }

        /// <summary>
        /// Ready Timer
        /// </summary>
        public void ReadySessionTimer()
        {
            // Timer changes are queued on the anchor and not applied at once, so calls made in a
            // row take effect in the order they were made.
            this.spotlightAnchor.QueueTimerOperation(SpotlightAnchor.OperationTypeEnum.READY_TIMER);
        }

        /// <summary>
        /// Start Timer
        /// </summary>
        public void StartSessionTimer()
        {
            this.spotlightAnchor.QueueTimerOperation(SpotlightAnchor.OperationTypeEnum.START_TIMER);
        }

        /// <summary>
        /// Start Timer Hidden
        /// </summary>
        public void StartSessionTimerHidden()
        {
            this.spotlightAnchor.QueueTimerOperation(SpotlightAnchor.OperationTypeEnum.START_TIMER_HIDDEN);
        }

        /// <summary>
        /// Stop Timer
        /// </summary>
        public void StopSessionTimer()
        {
            this.spotlightAnchor.QueueTimerOperation(SpotlightAnchor.OperationTypeEnum.STOP_TIMER);
        }

        /// <summary>
        /// Mute Timer
        /// </summary>
        public void MuteSessionTimer()
        {
            this.spotlightAnchor.QueueTimerOperation(SpotlightAnchor.OperationTypeEnum.MUTE_TIMER);
        }

        /// <summary>
        /// Hold Timer
        /// </summary>
        public void HoldSessionTimer()
        {
            this.spotlightAnchor.QueueTimerOperation(SpotlightAnchor.OperationTypeEnum.HOLD_TIMER);
        }

        /// <summary>
        /// Restore Timer
        /// </summary>
        public void RestoreActiveSessionTimer()
        {
            this.spotlightAnchor.QueueTimerOperation(SpotlightAnchor.OperationTypeEnum.RESTORE_ACTIVE_TIMER);
        }

        /// <summary>
        /// Restore Timer
        /// </summary>
        public void RestoreActiveSessionTimerWithMute()
        {
            // Like RestoreActiveSessionTimer, but asks the anchor to restore the timer with the
            // muted state kept.
            this.spotlightAnchor.QueueTimerOperation(SpotlightAnchor.OperationTypeEnum.RESTORE_ACTIVE_WITH_MUTE_TIMER);
        }

        /// <summary>
        /// A CLR wrapper around the routed event, so handlers attached in XAML or code go through
        /// the control's routed event system.
        /// </summary>
        public event RoutedEventHandler CustomClick
        {
            add
            {
                AddHandler(CustomClickEvent, value);
            }
            remove
            {
                RemoveHandler(CustomClickEvent, value);
            }
        }

        void RaiseCustomClickEvent()
        {
            // Raised from this control as the source, so handlers on parent elements can receive
            // it as it bubbles or tunnels according to how CustomClickEvent is registered.
            RoutedEventArgs newEventArgs = new RoutedEventArgs(SpotlightInstance.CustomClickEvent);
            RaiseEvent(newEventArgs);
        }
        
        public event RoutedEventHandler CustomDoubleClick
        {
            add
            {
                AddHandler(CustomDoubleClickEvent, value);
            }
            remove
            {
                RemoveHandler(CustomDoubleClickEvent, value);
            }
        }
      
        void RaiseCustomDoubleClickEvent()
        {
            RoutedEventArgs newEventArgs = new RoutedEventArgs(SpotlightInstance.CustomDoubleClickEvent);
            RaiseEvent(newEventArgs);
        }
      
        public event RoutedEventHandler CustomDragLeft
        {
            add
            {
                AddHandler(CustomDragLeftEvent, value);
            }
            remove
            {
                RemoveHandler(CustomDragLeftEvent, value);
            }
        }

        void RaiseCustomDragLeftEvent()
        {
            RoutedEventArgs newEventArgs = new RoutedEventArgs(SpotlightInstance.CustomDragLeftEvent);
            RaiseEvent(newEventArgs);
        }

        public event RoutedEventHandler CustomDragRight
        {
            add
            {
                AddHandler(CustomDragRightEvent, value);
            }
            remove
            {
                RemoveHandler(CustomDragRightEvent, value);
            }
        }
        void RaiseCustomDragRightEvent()
        {
            RoutedEventArgs newEventArgs = new RoutedEventArgs(SpotlightInstance.CustomDragRightEvent);
            RaiseEvent(newEventArgs);
        }

        public event RoutedEventHandler CustomMouseEnter
        {
            add
            {
                AddHandler(CustomMouseEnterEvent, value);
            }
            remove
            {
                RemoveHandler(CustomMouseEnterEvent, value);
            }
        }

        void RaiseCustomMouseEnterEvent()
        {
            RoutedEventArgs newEventArgs = new RoutedEventArgs(SpotlightInstance.CustomMouseEnterEvent);
            RaiseEvent(newEventArgs);
        }

        public event RoutedEventHandler CustomMouseLeave
        {
            add
            {
                AddHandler(CustomMouseLeaveEvent, value);
            }
            remove
            {
                RemoveHandler(CustomMouseLeaveEvent, value);
            }
        }
        void RaiseCustomMouseLeaveEvent()
        {
            RoutedEventArgs newEventArgs = new RoutedEventArgs(SpotlightInstance.CustomMouseLeaveEvent);
            RaiseEvent(newEventArgs);
        }
        
        /// <summary>
        /// Dequeue (or remove) and process a Spotlight Component Animation operation request stored in the spotlightComponentAnimationQueuedRequests Queue
        /// </summary>
        public void DeQueueAndRunSpotlightComponentAnimationOperation()
        {
            // Called both by DequeueWaitingRequest and from outside the class. It processes at
            // most one queued request per call.
            logger.Write(TraceEventType.Information, string.Format("SpotlightInstance - DeQueueAndRunSpotlightComponentAnimationOperation - Number of Animation Requests in Queue: {0}", this.spotlightComponentAnimationQueuedRequests.Count));

            if (this.spotlightComponentAnimationQueuedRequests.Count > 0)
            {
                // Each request leaves the queue before it runs, so a handler that calls
                // DequeueWaitingRequest takes the next request and does not repeat this one.
                SpotlightComponentAnimationCommand command = (SpotlightComponentAnimationCommand)this.spotlightComponentAnimationQueuedRequests.Dequeue();
                switch (command.OperationType)
                {
                    case SpotlightComponentAnimationCommand.OperationTypeEnum.FADE_IN_CALL_CONTROLS_AND_PARTICIPANTS_WITH_DATA:
                        // The dequeued path passes the participant's uri and names stored in the
                        // command to the single-participant fade in.
                        FadeInCallControlsAndParticipant(command.ParticipantUri, command.FirstName, command.LastName);
                        break;
                    case SpotlightComponentAnimationCommand.OperationTypeEnum.FADE_IN_CALL_CONTROLS:
                        FadeInCallControls();
                        break;
                    // The synchronous operations below finish by calling DequeueWaitingRequest,
                    // which returns here. A run of such requests is worked through as nested calls
                    // within this one call, until the queue is empty or a fade is reached.
                    case SpotlightComponentAnimationCommand.OperationTypeEnum.ReadyToShowCallControls:
                        ReadyToShowCallControls();
                        break;
                    case SpotlightComponentAnimationCommand.OperationTypeEnum.READY_CALL_CONTROLS_FOR_FADE_IN:
                        ReadyCallControlsForOpacityFadeIn();
                        break;
                    case SpotlightComponentAnimationCommand.OperationTypeEnum.SHOW_ACTIVE_STATE_CALL_CONTROLS:
                        ApplyVisibilityToActiveAndDisabledCallControlIcons(Visibility.Visible, Visibility.Hidden);
                        break;
                    case SpotlightComponentAnimationCommand.OperationTypeEnum.SHOW_DISABLED_STATE_CALL_CONTROLS:
                        ApplyVisibilityToActiveAndDisabledCallControlIcons(Visibility.Hidden, Visibility.Visible);
                        break;
                    case SpotlightComponentAnimationCommand.OperationTypeEnum.SHOW_DISABLED_STATE_HOLD_ICON:
                        ApplyVisibilityToActiveAndDisabledCallControlIcon(this.holdCallIcon, Visibility.Hidden, Visibility.Visible);
                        break;
                    case SpotlightComponentAnimationCommand.OperationTypeEnum.SHOW_DISABLED_STATE_DIALPAD_ICON:
                        ApplyVisibilityToActiveAndDisabledCallControlIcon(this.DialpadIcon, Visibility.Hidden, Visibility.Visible);
                        break;
                    case SpotlightComponentAnimationCommand.OperationTypeEnum.SHOW_NORMAL_STATE_DIALPAD_ICON:
                        ApplyVisibilityToActiveAndDisabledCallControlIcon(this.DialpadIcon, Visibility.Visible, Visibility.Hidden);
                        break;
                    case SpotlightComponentAnimationCommand.OperationTypeEnum.FADE_OUT_CALL_CONTROLS:
                        FadeOutCallControls();
                        break;
                    case SpotlightComponentAnimationCommand.OperationTypeEnum.FADE_IN_END_ICON:
                        FadeInEndIcon();
                        break;
                    case SpotlightComponentAnimationCommand.OperationTypeEnum.FADE_OUT_END_ICON:
                        FadeOutEndIcon();
                        break;
                    case SpotlightComponentAnimationCommand.OperationTypeEnum.FADE_IN_ADD_PARTICIPANT_ICON:
                        FadeInAddParticipantIcon();
                        break;
                    case SpotlightComponentAnimationCommand.OperationTypeEnum.FADE_OUT_ADD_PARTICIPANT_ICON:
                        FadeOutAddParticipantIcon();
                        break;
                    case SpotlightComponentAnimationCommand.OperationTypeEnum.FADE_IN_END_ICON_SET_REST_VISIBLE:
                        FadeInEndIconAndSetRestVisible();
                        break;
                }
            }
            else
            {
                // An empty queue means nothing is waiting, so the in-progress flag is cleared and
                // the next request runs directly and is not queued.
                this.isSpotlightComponentAnimationInProgress = false;
            }
        }

        /// <summary>
        /// Queue a Spotlight Component Animation Request in the Queue if an animation is currently in progress,
        /// otherwise process the Spotlight Component Animation request directly
        /// </summary>
        /// <param name="command"></param>
        public void QueueSpotlightComponentAnimationOperation(SpotlightComponentAnimationCommand command)
        {
            logger.Write(TraceEventType.Information, string.Format("SpotlightInstance - QueueSpotlightComponentAnimationOperation - Are there any Animations in Progress? {0}", this.isSpotlightComponentAnimationInProgress));
            // check to see if an animation is in progress first - if so, queue up the request so that it
            // is processed once the current animation has finished
            if (this.isSpotlightComponentAnimationInProgress)
            {
                // While an animation is in progress, requests are kept in arrival order and run
                // one at a time as each operation finishes and calls DequeueWaitingRequest.
                this.spotlightComponentAnimationQueuedRequests.Enqueue(command);
                return;
            }
            else
            {
                logger.Write(TraceEventType.Information, string.Format("SpotlightInstance - QueueSpotlightComponentAnimationOperation - Number of Animation Requests in Queue: {0}", this.spotlightComponentAnimationQueuedRequests.Count));

                // Set before the operation starts, so a request raised while it runs, including
                // one raised by the operation itself, is queued and does not start at the same
                // time. The flag is cleared only when a dequeue finds the queue empty.
                this.isSpotlightComponentAnimationInProgress = true;

                switch (command.OperationType)
                {
                    case SpotlightComponentAnimationCommand.OperationTypeEnum.FADE_IN_CALL_CONTROLS_AND_PARTICIPANTS_WITH_DATA:
                        // The direct path passes the participant's uri and names stored in the
                        // command to the single-participant fade in, as the queued path does.
                        FadeInCallControlsAndParticipant(command.ParticipantUri, command.FirstName, command.LastName);
                        break;
                    case SpotlightComponentAnimationCommand.OperationTypeEnum.FADE_IN_CALL_CONTROLS:
                        FadeInCallControls();
                        break;
                    case SpotlightComponentAnimationCommand.OperationTypeEnum.ReadyToShowCallControls:
                        ReadyToShowCallControls();
                        break;
                    case SpotlightComponentAnimationCommand.OperationTypeEnum.READY_CALL_CONTROLS_FOR_FADE_IN:
                        ReadyCallControlsForOpacityFadeIn();
                        break;
                    case SpotlightComponentAnimationCommand.OperationTypeEnum.SHOW_ACTIVE_STATE_CALL_CONTROLS:
                        ApplyVisibilityToActiveAndDisabledCallControlIcons(Visibility.Visible, Visibility.Hidden);
                        break;
                    case SpotlightComponentAnimationCommand.OperationTypeEnum.SHOW_DISABLED_STATE_CALL_CONTROLS:
                        ApplyVisibilityToActiveAndDisabledCallControlIcons(Visibility.Hidden, Visibility.Visible);
                        break;
                    case SpotlightComponentAnimationCommand.OperationTypeEnum.SHOW_DISABLED_STATE_HOLD_ICON:
                        ApplyVisibilityToActiveAndDisabledCallControlIcon(this.holdCallIcon, Visibility.Hidden, Visibility.Visible);
                        break;
                    case SpotlightComponentAnimationCommand.OperationTypeEnum.SHOW_DISABLED_STATE_DIALPAD_ICON:
                        ApplyVisibilityToActiveAndDisabledCallControlIcon(this.DialpadIcon, Visibility.Hidden, Visibility.Visible);
                        break;
                    case SpotlightComponentAnimationCommand.OperationTypeEnum.SHOW_NORMAL_STATE_DIALPAD_ICON:
                        ApplyVisibilityToActiveAndDisabledCallControlIcon(this.DialpadIcon, Visibility.Visible, Visibility.Hidden);
                        break;
                    case SpotlightComponentAnimationCommand.OperationTypeEnum.FADE_OUT_CALL_CONTROLS:
                        FadeOutCallControls();
                        break;
                    case SpotlightComponentAnimationCommand.OperationTypeEnum.FADE_IN_END_ICON:
                        FadeInEndIcon();
                        break;
                    case SpotlightComponentAnimationCommand.OperationTypeEnum.FADE_OUT_END_ICON:
                        FadeOutEndIcon();
                        break;
                    case SpotlightComponentAnimationCommand.OperationTypeEnum.FADE_IN_ADD_PARTICIPANT_ICON:
                        FadeInAddParticipantIcon();
                        break;
                    case SpotlightComponentAnimationCommand.OperationTypeEnum.FADE_OUT_ADD_PARTICIPANT_ICON:
                        FadeOutAddParticipantIcon();
                        break;
                    case SpotlightComponentAnimationCommand.OperationTypeEnum.FADE_IN_END_ICON_SET_REST_VISIBLE:
                        FadeInEndIconAndSetRestVisible();
                        break;
                }
            }
        }

        /// <summary>
        /// Processes the Dequeueing of Animations from the Spotlight Instance Queue's Animation requests.
        /// We check if there is any animation requests pending, so we can continue to wait for the animations to finish.
        /// </summary>
        private void DequeueWaitingRequest()
        {
            // check to see if there are any animation requests left - otherwise if there are, process the animation request - if not, 
            // set the flag to false that the animation is no longer in progress
            if (this.spotlightComponentAnimationQueuedRequests.Count > 0)
            {
                // Hands over to the queue runner, which leaves the in-progress flag set while the
                // next request runs.
                this.DeQueueAndRunSpotlightComponentAnimationOperation();
            }
            else
            {
                // Clearing the flag only when the queue is empty keeps queued requests from being
                // skipped or started out of order.
                this.isSpotlightComponentAnimationInProgress = false;
            }
        }

        /// <summary>
        /// Causes the call controls to move into their default states and will make the compoents for these
        /// call control buttons visible for the opacity fadein animation to have its opacities set to 1 for the FadeIn animations
        /// in the actual animation sequence without processing any pending request in the animation queue. Note. This method is only
        /// used in the ReadyCallControlsForOpacityFadeIn and ReadyToShowCallControls methods below.
        /// </summary>
        private void ReadyCallControlsForOpacityFadeInWithoutProcessingQueuedJobs()
        {
            // Shared by the two ready operations. It does not call DequeueWaitingRequest, so each
            // caller decides when the queue moves on. Calling it on its own would leave the
            // in-progress flag set.
            logger.Write(TraceEventType.Information, "SpotlightInstance - ReadyCallControlsForOpacityFadeInWithoutProcessingQueuedJobs - Setting EndCallIcon, MuteCallIcon, DialPadIcon, HoldCallIcon and ConferenceIcon Visibility to Visible");
            this.endCallIcon.Visibility = Visibility.Visible;
            // Returns the end button to its end-call mode before the controls become visible
            // again.
            this.SpotlightViewModel.EndIconMode = Enums.EndButtonMode.EndMode;
            this.muteCallIcon.Visibility = Visibility.Visible;
            this.DialpadIcon.Visibility = Visibility.Visible;
            // The conference icon is shown only on the BASIC variant. On other variants it keeps
            // its current visibility.
            if (this.SpotlightViewModel.FlareVariant == ApplicationVariant.BASIC)
            {
                this.ConferenceIcon.Visibility = Visibility.Visible;
            }
            this.holdCallIcon.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Causes the call controls to move into their default states and will make the compoents for these
        /// call control buttons visible for the opacity fadein animation to have its opacities set to 1 for the FadeIn animations
        /// in the actual animation sequence, then we call the dequeue waiting method to pick up the next pending request
        /// </summary>
        private void ReadyCallControlsForOpacityFadeIn()
        {
            logger.Write(TraceEventType.Information, "SpotlightInstance - ReadyCallControlsForOpacityFadeIn");
            this.ReadyCallControlsForOpacityFadeInWithoutProcessingQueuedJobs();
            // This operation does not animate, so the queue moves on as soon as the icons are
            // visible.
            this.DequeueWaitingRequest();
        }

        /// <summary>
        /// A VCS Event has occurred however no animations are currently in progress so we want to move the call controls into
        /// their default states and will make the compoents for these call control buttons visible for the opacity fadein 
        /// animation to have its opacities set to 1 for the FadeIn animations in the actual animation sequence, then we set the default
        /// states for the active and disabled call control icons followed by a dequeueing of the next request if any is waiting in the Spotlight Instance Queue
        /// </summary>
        private void ReadyToShowCallControls()
        {
            logger.Write(TraceEventType.Information, "SpotlightInstance - ReadyToShowCallControls");
            this.ReadyCallControlsForOpacityFadeInWithoutProcessingQueuedJobs();
            // The buttons are shown only after the icons are made visible, and the queue moves on
            // only after both steps are done.
            this.SpotlightViewModel.ShowAllActiveCallControlButtons();
            this.DequeueWaitingRequest();
        }

        /// <summary>
        /// Applies Visibilty to the Active and Disabled Call Controls, setting their state and then dequeues if necessary a pending animation request from 
        /// the Spotlight Instance Animation Queuee
        /// </summary>
        /// <param name="active"></param>
        /// <param name="disabled"></param>
        private void ApplyVisibilityToActiveAndDisabledCallControlIcons(Visibility active,
                                                                        Visibility disabled)
        {
            // Only `active` decides the outcome, and `disabled` is not read. Visible enables every
            // call control button, and any other value disables mute, dialpad and hold, plus
            // conference on the BASIC variant. The end button is not disabled here.
            if (Visibility.Visible == active)
            {
                logger.Write(TraceEventType.Information, "SpotlightInstance - ApplyVisibilityToActiveAndDisabledCallControlIcons - Visibility is set to Active, so Enabling All Call Control buttons");
                this.SpotlightViewModel.EnableAllCallControlButtons();
            }
            else
            {
                logger.Write(TraceEventType.Information, "SpotlightInstance - ApplyVisibilityToActiveAndDisabledCallControlIcons - Visibility is NOT set to Active, so Setting IsMuteIconEnabled, IsDialpadEnabled, IsHoldEnabled, IsConferenceOptionsEnabled to false");
                this.SpotlightViewModel.IsMuteIconEnabled = false;
                this.SpotlightViewModel.IsDialpadEnabled = false;
                this.SpotlightViewModel.IsHoldEnabled = false;
                if (this.SpotlightViewModel.FlareVariant == ApplicationVariant.BASIC)
                {
                    this.SpotlightViewModel.IsConferenceOptionsEnabled = false;
                }
            }

            // The queue moves on whichever branch ran, because this operation finishes at once.
            this.DequeueWaitingRequest();
        }

        /// <summary>
        /// Applies Visibilty to the Active and Disabled Call Controls, setting their state and then dequeues if necessary a pending animation request from 
        /// the Spotlight Instance Animation Queuee
        /// </summary>
        /// <param name="icon"></param>
        /// <param name="active"></param>
        /// <param name="disabled"></param>
        private void ApplyVisibilityToActiveAndDisabledCallControlIcon(UIElement icon,
                                                                       Visibility active,
                                                                       Visibility disabled)
        {
            // Only the hold and dialpad icons are handled, and for them only `active` counts. Any
            // other element changes nothing, but the queue still moves on.
            if (icon is HoldCallIcon)
            {
                logger.Write(TraceEventType.Information, string.Format("SpotlightInstance - ApplyVisibilityToActiveAndDisabledCallControlIcon - Icon is the HoldCallIcon and settings its Enabled property to {0}", (Visibility.Visible == active)));
                this.SpotlightViewModel.IsHoldEnabled = (Visibility.Visible == active);
            }
            else if (icon is DialpadIcon)
            {
                logger.Write(TraceEventType.Information, string.Format("SpotlightInstance - ApplyVisibilityToActiveAndDisabledCallControlIcon - Icon is the DialPadIcon and settings its Enabled property to {0}", (Visibility.Visible == active)));
                this.SpotlightViewModel.IsDialpadEnabled = (Visibility.Visible == active);
            }

            this.DequeueWaitingRequest();
        }

        /// <summary>
        /// Handler for button click that indicates that the more call options button has been pressed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MoreCallOptionButtonClickHandler(object sender, RoutedEventArgs e)
        {
            // Every click handler does nothing if no session gateway is set. The press is dropped,
            // not queued.
            if (null != this.sessionGateway)
            {
                this.sessionGateway.PerformSpotlightUIAction(this, SpotlightActionEnum.MORE_SESSION_OPTIONS);
            }
        }

        /// <summary>
        /// Handler for button click that indicates that the end call button for the main active call has been clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void EndCurrentCallButtonClickHandler(object sender, RoutedEventArgs e)
        {
            if (null != this.sessionGateway)
            {
                this.sessionGateway.PerformSpotlightUIAction(this, SpotlightActionEnum.END_ACTIVE_SESSION);
            }
        }

        /// <summary>
        /// Handler for button click that indicates that the hold call button for the main active call has been clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void HoldCurrentCallButtonClickHandler(object sender, RoutedEventArgs e)
        {
            if (null != this.sessionGateway)
            {
                this.sessionGateway.PerformSpotlightUIAction(this, SpotlightActionEnum.HOLD_ACTIVE_SESSION);
            }
        }

        /// <summary>
        /// Handler for button click that indicates that the mute button for the main active call has been clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MuteCurrentCallButtonClickHandler(object sender, RoutedEventArgs e)
        {
            if (null != this.sessionGateway)
            {
                this.sessionGateway.PerformSpotlightUIAction(this, SpotlightActionEnum.MUTE_ACTIVE_SESSION);
            }
        }

        /// <summary>
        /// Handler for button click that indicates that the Conference Menu button for the main active call has been clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ConferenceMenuButtonClickHandler(object sender, RoutedEventArgs e)
        {
            if (null != this.sessionGateway)
            {
                this.sessionGateway.PerformSpotlightUIAction(this, SpotlightActionEnum.TOGGLE_CONF_MODERATOR_MENU);
            }
        }

        /// <summary>
        /// Handler for button click that indicates that the add participant button has been clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AddParticipantButtonClickHandler(object sender, RoutedEventArgs e)
        {
            if (null != this.sessionGateway)
            {
                // The add participant button asks the gateway to open the voice dialpad.
                this.sessionGateway.PerformSpotlightUIAction(this, SpotlightActionEnum.REQUEST_OPEN_VOICE_DIALPAD);
            }
        }

        /// <summary>
        /// Check if the DataObject that was dropped onto the Spotlight View is a valid one
        /// </summary>
        /// <param name="dragData"></param>
        /// <returns></returns>
        private bool IsDragDataValid(DataObject dragData)
        {
            // The logic reduces to: not null, and at least one of the nine participant formats is
            // present. The first eight are grouped inside the negated AND, and the
            // all-conference-participant-group format is tested separately. For example, data
            // carrying only the call participant format is valid, and data with none of the nine
            // formats is not.
            return ((null != dragData)
                    && (!(!dragData.GetDataPresent(DragConstants.DragParticipantDataFormatName)
                            && !dragData.GetDataPresent(DragConstants.DragParticipantGroupDataFormatName)
                            && !dragData.GetDataPresent(DragConstants.DragCarouselParticipantDataFormatName)
                            && !dragData.GetDataPresent(DragConstants.DragCarouselParticipantGroupDataFormatName)
                            && !dragData.GetDataPresent(DragConstants.DragConferenceParticipantDataFormatName)
                            && !dragData.GetDataPresent(DragConstants.DragConferenceParticipantGroupDataFormatName)
                            && !dragData.GetDataPresent(DragConstants.DragCallParticipantDataFormatName)
                            && !dragData.GetDataPresent(DragConstants.DragAllConferenceParticipantDataFormatName))
                            || dragData.GetDataPresent(DragConstants.DragAllConferenceParticipantGroupDataFormatName)));
        }
        #endregion PRIVATE METHODS
    }
}
