namespace SpotlightView
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Runtime.CompilerServices;
    using System.Text;
    using System.Windows;
    using System.Windows.Media.Animation;

    using Flare.Framework.Interfaces;

    using SpotlightView.CustomControl;
    using SpotlightView.Enums;
    using SpotlightView.StateMachine;

    /// <summary>
    /// this class is responible performing all the rotation related
    /// supersets of other operations like adding spotlights and moving it around
    /// all other classes will request this class to perform the rotations
    ///
    /// rotation requests are queued up and will be executed one after another
    ///
    /// can be debugged via logging
    /// </summary>
    public class SpotlightRotationController
    {
        #region Private Members

        // number of spotlights which can be visible at the same time
        private const int MAXVISIBLESPOTLIGHTS = 3;

        // duration of a rotation animation
        private const double ROTATIONDURATIONINMILLISEC = 400;

        /// <summary>
        /// Written to only when isLoggingEnabled is true.
        /// </summary>
        private readonly ILogger logger;

        // list to hold on to the spotlights which are in front(left,right,main position)
        private readonly LinkedList<SpotlightStateMachine> spotlightsInFrontPosition;

        // spotlights others which are out of view
        // this can be behind,  behind left, behind right
        private readonly LinkedList<SpotlightStateMachine> spotlightsInBehindPosition;

        /// <summary>
        /// True from the moment a command starts until the queue is found empty. Despite the name,
        /// it also covers commands that run no animation.
        /// </summary>
        private bool isAnimationInProgress;

        // requests for rotation will be queued if an animation is already in progress
        private readonly Queue queuedRequests;

        // this is the storyboard which rotation animation will be set to
        private readonly FrameworkElement animationNameScopeObject;

        // root panel object to fire ui level event for animation to change position
        private readonly SpotlightRootPanel slRootPanel;

        // variable used to turn logging of rotation info
        // for debugging
        private bool isLoggingEnabled;
        /// <summary>
        /// Counts the Completed subscriptions still pending on rotationStoryboard, so the
        /// storyboard is cleared only once the whole batch has reported.
        /// </summary>
        private List<EventHandler> rotationCompletedEventHandlers;
        /// <summary>
        /// One storyboard is reused for every rotation: timelines are added before Begin and
        /// cleared when the last completion handler runs.
        /// </summary>
        private Storyboard rotationStoryboard;

        #endregion

        #region Constructor

        public SpotlightRotationController(
            FrameworkElement animationNameScopeObj,
            SpotlightRootPanel rootPanel,
            ILogger logger)
        {
            this.logger = logger;

            // Logging is on by default, and every rotation step writes the visible list.
            this.isLoggingEnabled = true;

            this.animationNameScopeObject = animationNameScopeObj;
            this.slRootPanel = rootPanel;

            this.spotlightsInFrontPosition = new LinkedList<SpotlightStateMachine>();
            this.spotlightsInBehindPosition = new LinkedList<SpotlightStateMachine>();
            this.isAnimationInProgress = false;
            // A synchronized wrapper makes single Enqueue and Dequeue calls thread-safe. The Count
            // check followed by Dequeue, and the in-progress flag, are still not guarded together.
            this.queuedRequests = Queue.Synchronized(new Queue());
            this.rotationCompletedEventHandlers = new List<EventHandler>();
            this.rotationStoryboard = new Storyboard();
        }
        #endregion

        #region Logic

        /// <summary>
        /// this function logs information about the spotlights which are added at the current time(things which are visible)
        /// can be used for debugging
        /// </summary>
        /// <param name="comment">this message will be printed as indentifier for where the function was called from</param>
        /// <param name="idx">this is added for debugging, it is a unique number per call, to keep track of how many times its called </param>
        private void LogCurrentVisibleSpotlights(string comment, int idx)
        {
            if (this.isLoggingEnabled)
            {
                StringBuilder sb = new StringBuilder();
                sb.Append(comment + string.Format(" at {0}\n", idx));
                foreach (SpotlightStateMachine sm1 in this.spotlightsInFrontPosition)
                {
                    sb.Append(string.Format(
                        "Visible SM at position={0} toPosition={1}\n",
                        sm1.SpotlightController.SpotlightCurrentPositionProperty,
                        sm1.SpotlightController.SpotlightRotateToPositionProperty));
                }

                this.logger.Write(TraceEventType.Information, sb.ToString());
            }
        }

        /// <summary>
        /// get the position at which the next spotlight can be added.
        /// </summary>
        /// <returns>position where the next spotlight can be added</returns>
        public SpotlightPositionEnum GetNextAvailablePosition()
        {
            // The front list is kept ordered left to right, so First holds the leftmost visible
            // spotlight and Last the rightmost.
            if (this.spotlightsInFrontPosition.Count != 0)
            {
                // If the rightmost spotlight is Main, the right slot is free. If the leftmost is
                // Main, only the left slot is free.
                if (SpotlightPositionEnum.Main == this.spotlightsInFrontPosition.Last.Value.SpotlightController.SpotlightCurrentPositionProperty)
                {
                    return SpotlightPositionEnum.Right;
                }
                else if (SpotlightPositionEnum.Main == this.spotlightsInFrontPosition.First.Value.SpotlightController.SpotlightCurrentPositionProperty)
                {
                    return SpotlightPositionEnum.Left;
                }
                else
                {
                    // we have spotlights in left and right already
                    return SpotlightPositionEnum.Right;
                }
            }
            else
            {
                return SpotlightPositionEnum.Main;
            }
        }

        /// <summary>
        /// adds a new spotlight in the position given.
        /// </summary>
        /// <param name="smToAdd">the spotlight state machine to add</param>
        /// <param name="position">the position where to add this spotlight to</param>
        public void AddSpotlightInPosition(SpotlightStateMachine smToAdd, SpotlightPositionEnum position)
        {
            if (this.isLoggingEnabled)
            {
                this.logger.Write(TraceEventType.Information, string.Format("Position to Add={0} In front Spotlight count={1}", position, this.spotlightsInFrontPosition.Count));
            }

            // When the spotlight is not yet managed by the root panel and Main is already taken,
            // nothing is added. The queue is still advanced so that a call made from a queued
            // AddNewSpotlight command does not leave the in-progress flag set.
            if (this.slRootPanel.IsSpotlightInstanceManaged(smToAdd.SpotlightController.SpotlightReference) == false &&
                this.slRootPanel.GetSpotlightSessionAtPosition(SpotlightPositionEnum.Main) != null)
            {
                // check whether animation is in progress and change isanimationRunning status
                this.DoPostRotationQueueCheckup();
            }
            else
            {
                // mark as in progress so that the commands below are queued and run in order by the checkup
                this.isAnimationInProgress = true;

                // add the spotlight into the root panel so that is becomes part of visual tree
                this.slRootPanel.AddNewSpotlightIntoView(smToAdd.SpotlightController.SpotlightReference);

                // in the case of next we need to find where the spotlight should be rotated to right now
                if (SpotlightPositionEnum.Next == position)
                {
                    if (this.spotlightsInFrontPosition.Count == 0)
                    {
                        position = SpotlightPositionEnum.Main;

                        // initialise the position
                        smToAdd.SpotlightController.SpotlightReference.PositionInit(position);
                        smToAdd.SpotlightController.SpotlightRotateToPositionProperty = position;
                    }
                    else if (SpotlightPositionEnum.Main == this.spotlightsInFrontPosition.Last.Value.SpotlightController.SpotlightCurrentPositionProperty)
                    {
                        position = SpotlightPositionEnum.Right;

                        // initialise the position
                        smToAdd.SpotlightController.SpotlightReference.PositionInit(position);
                        smToAdd.SpotlightController.SpotlightRotateToPositionProperty = position;
                    }
                    else if (SpotlightPositionEnum.Main == this.spotlightsInFrontPosition.First.Value.SpotlightController.SpotlightCurrentPositionProperty)
                    {
                        position = SpotlightPositionEnum.Left;

                        // initialise the position
                        smToAdd.SpotlightController.SpotlightReference.PositionInit(position);
                        smToAdd.SpotlightController.SpotlightRotateToPositionProperty = position;
                    }
                }

                // take specific actions based on number of spotlights present
                if (this.spotlightsInFrontPosition.Count > 0)
                {
                    // spotlights are already there. so only need to add the spotlight in required position
                    // but first we need to check whehter that position is available
                    // if not then we rotate the spotlights to make that position available
                    // then again check whether the position is available

                    // specially in case of next position, there might have been concurrent
                    // requests to add spotlight, so dont queue it without adding a spotlight into this position
                    if (position == SpotlightPositionEnum.Next)
                    {
                        // Position can only still be Next here if no branch above resolved it.
                        // When free, the spotlight is appended directly to the rightmost end
                        // without any animation.
                        if (this.IsPositionAvailableToOccupy(position))
                        {
                            this.spotlightsInFrontPosition.AddLast(smToAdd);
                        }
                        else if (this.spotlightsInFrontPosition.Count < MAXVISIBLESPOTLIGHTS)
                        {
                            // queue the rotation request to free up the position first
                            this.QueueRotationOperation(new SpotlightRotationCommand(OperationType.FreeUpSpotlightPosition, position));

                            // now queue up the request to inject the spotlight in the position
                            this.QueueRotationOperation(new SpotlightRotationCommand(OperationType.InjectIntoVisiblePosition, smToAdd, position));
                        }
                    }
                    else
                    {
                        this.LogCurrentVisibleSpotlights(string.Format("Before freeing up the position={0}", position), 10);
                        // queue the rotation request to free up the position first
                        this.QueueRotationOperation(new SpotlightRotationCommand(OperationType.FreeUpSpotlightPosition, position));

                        // now queue up the request to inject the spotlight in the position
                        this.QueueRotationOperation(new SpotlightRotationCommand(OperationType.InjectIntoVisiblePosition, smToAdd, position));
                    }
                }

                else if (this.spotlightsInFrontPosition.Count == 0)
                {
                    // initialise the position
                    position = SpotlightPositionEnum.Main;
                    smToAdd.SpotlightController.SpotlightReference.PositionInit(position);
                    smToAdd.SpotlightController.SpotlightRotateToPositionProperty = position;

                    // empty spotlight, Main position
                    this.QueueRotationOperation(new SpotlightRotationCommand(OperationType.InjectIntoVisiblePosition, smToAdd, position));
                }

                // update visible spotlights based on queued items
                this.DoPostRotationQueueCheckup();
            }
        }

        /// <summary>
        /// this function returns the sm which rotates around but does not hold any participants
        /// returns null if no such sm found
        /// </summary>
        /// <returns>sm which is supposed to be removed to rotate back to behind position</returns>
        public SpotlightStateMachine GetEmptySpotlightToRemoveBeforeAddingNewSpotlight()
        {
            // An empty spotlight is only offered for removal when all three visible slots are
            // occupied.
            if (this.spotlightsInFrontPosition.Count == MAXVISIBLESPOTLIGHTS)
            {
                SpotlightStateMachine sm = this.GetVisibleStateMachineWithNoParticipant();
                if (sm != null)
                {
                    return sm;
                }
            }

            return null;
        }

        /// <summary>
        /// injects the new spotlight in a given position
        /// </summary>
        /// <param name="smToAdd">state machine of the new spotlight to add</param>
        /// <param name="position">position to add the spotlight at</param>
        private void InjectNewSpotlightInVisiblePosition(SpotlightStateMachine smToAdd, SpotlightPositionEnum position)
        {
            // Insertion position in the list must keep the left-to-right order that
            // GetStateMachineInPosition and the First/Last shortcuts rely on.
            if (this.spotlightsInFrontPosition.Count > 0)
            {
                switch (position)
                {
                    case SpotlightPositionEnum.Right:
                    case SpotlightPositionEnum.Next:
                        {
                            // add it in the last
                            this.spotlightsInFrontPosition.AddLast(smToAdd);
                            break;
                        }

                    case SpotlightPositionEnum.Main:
                        {
                            // If the first element is heading to Left, Main goes second, just
                            // after it, so the list stays Left, Main, Right.
                            if (SpotlightPositionEnum.Left == this.spotlightsInFrontPosition.First.Value.SpotlightController.SpotlightRotateToPositionProperty)
                            {
                                // need to insert in between actually
                                SpotlightStateMachine temp = this.spotlightsInFrontPosition.First.Value;
                                this.spotlightsInFrontPosition.RemoveFirst();
                                this.spotlightsInFrontPosition.AddFirst(smToAdd);
                                this.spotlightsInFrontPosition.AddFirst(temp);
                            }
                            else
                            {
                                // there is one in the left already add this one infront of it
                                // left position is also checked
                                this.spotlightsInFrontPosition.AddFirst(smToAdd);
                            }

                            break;
                        }

                    case SpotlightPositionEnum.Left:
                        {
                            // add it in the first itself
                            this.spotlightsInFrontPosition.AddFirst(smToAdd);
                            break;
                        }
                }
            }
            else
            {
                // there is one already which will be in the rotate to position
                    this.spotlightsInFrontPosition.AddFirst(smToAdd);
            }

            this.LogCurrentVisibleSpotlights(string.Format("After injecting spotlight in position={0}", position), 11);

            // update visible spotlights based on queued items
            this.DoPostRotationQueueCheckup();
        }

        private void RemoveSpotlightFromAllPosition(SpotlightStateMachine smToRemove)
        {
            // A spotlight is expected to be in at most one of the two lists, so only the first
            // match is removed.
            if (this.spotlightsInBehindPosition.Contains(smToRemove))
            {
                this.spotlightsInBehindPosition.Remove(smToRemove);
            }
            else if (this.spotlightsInFrontPosition.Contains(smToRemove))
            {
                this.spotlightsInFrontPosition.Remove(smToRemove);
            }

            // The logged position is the spotlight's last current position, read after it has left
            // both lists.
            this.LogCurrentVisibleSpotlights(string.Format("Removed spotlight from position={0}", smToRemove.SpotlightController.SpotlightCurrentPositionProperty), 200);
        }

        /// <summary>
        /// this requests to remove a spotlight without filling the gap that it will make
        /// this is called when we need to move spotlights around, so that rotations are perfomed on remaining spotlights
        /// if the spotlight has not participants
        /// </summary>
        /// <param name="smToRemove">sm to remove</param>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void RemoveSpotlightWithoutFill(SpotlightStateMachine smToRemove)
        {
            this.RemoveSpotlightFromAllPosition(smToRemove);
        }

        /// <summary>
        /// get the state machine which is supposed to sit in a given position
        /// NOTE (SpotlightStateMachine which sits in a position is supposed to be visible)
        /// </summary>
        /// <param name="position">position to get sm from</param>
        /// <returns>returns null if no sm is found</returns>
        private SpotlightStateMachine GetStateMachineInPosition(SpotlightPositionEnum position)
        {
            // With zero spotlights the else branch reads First.Value and throws, so callers must
            // ensure at least one spotlight is visible.
            if (this.spotlightsInFrontPosition.Count > 1)
            {
                foreach (SpotlightStateMachine sm in this.spotlightsInFrontPosition)
                {
                    // The match is made on the current position, not the rotate-to target. Before
                    // an animation completes, a spotlight is found at the slot it is leaving.
                    if (position == sm.SpotlightController.SpotlightCurrentPositionProperty)
                    {
                        return sm;
                    }
                }

                return null;
            }
            else
            {
                if (position == this.spotlightsInFrontPosition.First.Value.SpotlightController.SpotlightCurrentPositionProperty)
                {
                    return this.spotlightsInFrontPosition.First.Value;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// get a visible spotlight state machine which has not participants
        /// </summary>
        /// <returns> returns null if no such sm is found </returns>
        private SpotlightStateMachine GetVisibleStateMachineWithNoParticipant()
        {
            foreach (SpotlightStateMachine sm in this.spotlightsInFrontPosition)
            {
                // The first match in left-to-right order wins when several visible spotlights have
                // no participants.
                if (sm.SpotlightController.SpotlightReference.GetParticipantCount() == 0)
                {
                    return sm;
                }
            }

            return null;
        }

        /// <summary>
        /// checks whether a position is available to occupy
        /// </summary>
        /// <param name="position">position to check availability</param>
        /// <returns>true if position is available, else false</returns>
        public bool IsPositionAvailableToOccupy(SpotlightPositionEnum position)
        {
            // check the spotlight in the behind position
            if (this.spotlightsInBehindPosition.Count > 0)
            {
                SpotlightStateMachine sm;
                switch (position)
                {
                    case SpotlightPositionEnum.Right:
                        {
                            sm = this.spotlightsInBehindPosition.Last.Value;
                            if (position == sm.SpotlightController.SpotlightRotateToPositionProperty)
                            {
                                return false;
                            }

                            break;
                        }

                    case SpotlightPositionEnum.Left:
                        {
                            sm = this.spotlightsInBehindPosition.First.Value;
                            if (position == sm.SpotlightController.SpotlightRotateToPositionProperty)
                            {
                                return false;
                            }

                            break;
                        }
                }
            }

            // check the spotlight in the front position
            foreach (SpotlightStateMachine sm in this.spotlightsInFrontPosition)
            {
                // Front spotlights are matched on their rotate-to target, so a slot already
                // promised to a spotlight mid-rotation counts as taken.
                if (position == sm.SpotlightController.SpotlightRotateToPositionProperty)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// function to get the actions and rotation direction for the sm
        /// </summary>
        /// <param name="sm">state machine</param>
        /// <param name="position">position to rotate to go</param>
        private List<Timeline> GetRotationKeyFramesToPosition(SpotlightStateMachine sm, SpotlightPositionEnum position)
        {
            // Positions not listed, such as Next, fall back to the rotate-to-main action.
            SpotlightActionEnum action = SpotlightActionEnum.REQUEST_ROTATE_TO_MAIN;
            switch (position)
            {
                case SpotlightPositionEnum.Right:
                    action = SpotlightActionEnum.REQUEST_ROTATE_TO_RIGHT;
                    break;

                case SpotlightPositionEnum.Main:
                    action = SpotlightActionEnum.REQUEST_ROTATE_TO_MAIN;
                    break;

                case SpotlightPositionEnum.Left:
                    action = SpotlightActionEnum.REQUEST_ROTATE_TO_LEFT;
                    break;

                case SpotlightPositionEnum.Behind:
                     action = SpotlightActionEnum.REQUEST_ROTATE_TO_BEHIND;
                     break;
            }

            if (this.isLoggingEnabled)
            {
                this.logger.Write(TraceEventType.Information, string.Format("Get KeyFrames to Rotate to position={0}", action));
            }
            // The UI action is performed before the keyframes are fetched, so the controller's
            // keyframes reflect the requested target.
            this.slRootPanel.PerformSpotlightUIAction(sm.SpotlightController.SpotlightReference, action);
            return sm.SpotlightController.GetRotationKeyFrames(ROTATIONDURATIONINMILLISEC);
        }

        private void RotateSpotlightsToFreeUpPosition(SpotlightPositionEnum positionToFreeUp)
        {
            if (this.IsPositionAvailableToOccupy(positionToFreeUp))
            {
                if (this.isLoggingEnabled)
                {
                    this.logger.Write(TraceEventType.Information, string.Format("Position already Free={0}", positionToFreeUp));
                }

                // update visible spotlights based on queued items
                this.DoPostRotationQueueCheckup();
            }
            else
            {
                List<Timeline> timelines = new List<Timeline>();

                // In the Main case, the empty visible spotlight decides which way the others turn:
                // if Main itself is empty, the carousel turns toward the right; otherwise it turns
                // toward the left.
                SpotlightStateMachine smToRotateBehind = this.GetVisibleStateMachineWithNoParticipant();
                switch (positionToFreeUp)
                {
                    case SpotlightPositionEnum.Right:
                    case SpotlightPositionEnum.Next:
                        {
                            SpotlightStateMachine left = this.GetStateMachineInPosition(SpotlightPositionEnum.Left);
                            if (left != null)
                            {
                                timelines.AddRange(this.GetRotationKeyFramesToPosition(left, SpotlightPositionEnum.Behind));
                                SetRotationCompletedEventHandler(this.rotationStoryboard, left);
                                // RemoveFirst assumes the Left spotlight is the head of the front
                                // list.
                                this.spotlightsInFrontPosition.RemoveFirst();
                                this.spotlightsInBehindPosition.AddFirst(left);

                                this.LogCurrentVisibleSpotlights("Rotated LEFT to BEHIND", 100);
                            }

                            // Lookups here go by current position, which the keyframe request does
                            // not change. Main and Right are still found after Left has been
                            // queued to go behind.
                            SpotlightStateMachine main = this.GetStateMachineInPosition(SpotlightPositionEnum.Main);
                            if (main != null)
                            {
                                timelines.AddRange(this.GetRotationKeyFramesToPosition(main, SpotlightPositionEnum.Left));
                                SetRotationCompletedEventHandler(this.rotationStoryboard, main);

                                this.LogCurrentVisibleSpotlights("Rotated MAIN to LEFT", 101);
                            }

                            SpotlightStateMachine right = this.GetStateMachineInPosition(SpotlightPositionEnum.Right);
                            if (right != null)
                            {
                                timelines.AddRange(this.GetRotationKeyFramesToPosition(right, SpotlightPositionEnum.Main));
                                SetRotationCompletedEventHandler(this.rotationStoryboard, right);

                                this.LogCurrentVisibleSpotlights("Rotated RIGHT to MAIN", 102);
                            }

                            break;
                        }

                    case SpotlightPositionEnum.Main:
                        {
                            SpotlightStateMachine main = this.GetStateMachineInPosition(SpotlightPositionEnum.Main);
                            if (main == smToRotateBehind)
                            {
                                timelines.AddRange(this.GetRotationKeyFramesToPosition(main, SpotlightPositionEnum.Right));
                                SetRotationCompletedEventHandler(this.rotationStoryboard, main);

                                this.LogCurrentVisibleSpotlights("Rotated MAIN to RIGHT", 12);

                                SpotlightStateMachine right = this.GetStateMachineInPosition(SpotlightPositionEnum.Right);
                                if (right != null)
                                {
                                    if (this.IsPositionAvailableToOccupy(SpotlightPositionEnum.Left))
                                    {
                                        timelines.AddRange(this.GetRotationKeyFramesToPosition(right, SpotlightPositionEnum.Left));
                                        SetRotationCompletedEventHandler(this.rotationStoryboard, right);
                                        // Moving the last element to the front keeps the list
                                        // ordered once Right becomes Left.
                                        this.spotlightsInFrontPosition.RemoveLast();
                                        this.spotlightsInFrontPosition.AddFirst(right);

                                        this.LogCurrentVisibleSpotlights("Rotated RIGHT to LEFT", 150);
                                    }
                                    else
                                    {
                                        timelines.AddRange(this.GetRotationKeyFramesToPosition(right, SpotlightPositionEnum.Behind));
                                        SetRotationCompletedEventHandler(this.rotationStoryboard, right);
                                        this.spotlightsInFrontPosition.RemoveLast();
                                        this.spotlightsInBehindPosition.AddLast(right);

                                        this.LogCurrentVisibleSpotlights("Rotated RIGHT to BEHIND", 160);
                                    }
                                }
                            }
                            else
                            {
                                timelines.AddRange(this.GetRotationKeyFramesToPosition(main, SpotlightPositionEnum.Left));
                                SetRotationCompletedEventHandler(this.rotationStoryboard, main);

                                this.LogCurrentVisibleSpotlights("Rotated main to LEFT", 14);

                                SpotlightStateMachine left = this.GetStateMachineInPosition(SpotlightPositionEnum.Left);
                                if (left != null)
                                {
                                    if (this.IsPositionAvailableToOccupy(SpotlightPositionEnum.Right))
                                    {
                                        timelines.AddRange(this.GetRotationKeyFramesToPosition(left, SpotlightPositionEnum.Right));
                                        SetRotationCompletedEventHandler(this.rotationStoryboard, left);
                                        this.spotlightsInFrontPosition.RemoveFirst();
                                        this.spotlightsInFrontPosition.AddLast(left);

                                        this.LogCurrentVisibleSpotlights("Rotated LEFT to RIGHT", 15);
                                    }
                                    else
                                    {
                                        timelines.AddRange(this.GetRotationKeyFramesToPosition(left, SpotlightPositionEnum.Behind));
                                        SetRotationCompletedEventHandler(this.rotationStoryboard, left);
                                        this.spotlightsInFrontPosition.RemoveFirst();
                                        this.spotlightsInBehindPosition.AddFirst(left);

                                        this.LogCurrentVisibleSpotlights("Rotated LEFT to BEHIND", 16);
                                    }
                                }
                            }

                            break;
                        }

                    // Freeing Left produces no timelines, so the method goes straight to the queue
                    // checkup.
                    case SpotlightPositionEnum.Left:
                        break;
                }

                // When nothing rotated, the queue must still advance, or the in-progress flag
                // stays set.
                if (timelines.Count == 0)
                {
                    // update visible spotlights based on queued items
                    this.DoPostRotationQueueCheckup();
                }
                else
                {
                    // note at this point, requests are still queued throuh Hold, MainChange events
                    // so not trying to do anymore rotations via requests at this point
                    // updated after the rotation gets completed
                    foreach (Timeline timeline in timelines)
                    {
                        this.rotationStoryboard.Children.Add(timeline);
                    }

                    // The batch handler with a null state machine is registered last. It runs
                    // after the per-spotlight handlers and advances the queue.
                    SetRotationCompletedEventHandler(this.rotationStoryboard, null);
                    // Compose keeps running animations and layers the new ones onto them instead
                    // of replacing them.
                    this.rotationStoryboard.Begin(this.animationNameScopeObject, HandoffBehavior.Compose);
                }
            }
        }

        private void RotateSpotlightsToFillPosition(SpotlightPositionEnum positionToFill)
        {
            if (this.isLoggingEnabled)
            {
                this.LogCurrentVisibleSpotlights(string.Format("Position to fill={0}", positionToFill), 14);
            }

            // This is the visible spotlight that has no participants, not necessarily the one in
            // Main.
            SpotlightStateMachine currentMain = this.GetVisibleStateMachineWithNoParticipant();
            SpotlightStateMachine left = this.GetStateMachineInPosition(SpotlightPositionEnum.Left);
            SpotlightStateMachine right = this.GetStateMachineInPosition(SpotlightPositionEnum.Right);

            if (!this.IsPositionAvailableToOccupy(positionToFill))
            {
                if (this.isLoggingEnabled)
                {
                    this.logger.Write(TraceEventType.Information, "Position already filled");
                }

                // update visible spotlights based on queued items
                this.DoPostRotationQueueCheckup();
            }
            else
            {
                // filling a position actually moves the spotlights around
                List<Timeline> timelines = new List<Timeline>();
                switch (positionToFill)
                {
                    case SpotlightPositionEnum.Main:
                        // Right fills Main unless Right is the empty one while a Left exists; in
                        // that case Left is moved in instead.
                        if (right != null && (right != currentMain || left == null))
                        {
                            timelines.AddRange(
                                this.GetRotationKeyFramesToPosition(right, SpotlightPositionEnum.Main));
                            SetRotationCompletedEventHandler(this.rotationStoryboard, right);

                            this.LogCurrentVisibleSpotlights("Rotated RIGHT to MAIN", 19);

                            // The spotlight waiting behind on the right comes forward to refill
                            // the right slot that was just vacated.
                            if (this.spotlightsInBehindPosition.Count > 0)
                            {
                                SpotlightStateMachine tempSm = this.spotlightsInBehindPosition.Last.Value;
                                this.spotlightsInBehindPosition.RemoveLast();

                                timelines.AddRange(
                                   this.GetRotationKeyFramesToPosition(tempSm, SpotlightPositionEnum.Right));
                                SetRotationCompletedEventHandler(this.rotationStoryboard, tempSm);
                                this.spotlightsInFrontPosition.AddLast(tempSm);

                                this.LogCurrentVisibleSpotlights("Rotated BEHIND to RIGHT", 20);
                            }
                        }
                        else if (left != null)
                        {
                            timelines.AddRange(
                                this.GetRotationKeyFramesToPosition(left, SpotlightPositionEnum.Main));
                            SetRotationCompletedEventHandler(this.rotationStoryboard, left);

                            this.LogCurrentVisibleSpotlights("Rotated LEFT to MAIN", 22);

                            if (this.spotlightsInBehindPosition.Count > 0)
                            {
                                SpotlightStateMachine tempSm = this.spotlightsInBehindPosition.First.Value;
                                this.spotlightsInBehindPosition.RemoveFirst();

                                timelines.AddRange(
                                    this.GetRotationKeyFramesToPosition(tempSm, SpotlightPositionEnum.Left));
                                SetRotationCompletedEventHandler(this.rotationStoryboard, tempSm);
                                this.spotlightsInFrontPosition.AddFirst(tempSm);

                                this.LogCurrentVisibleSpotlights("Rotated BEHIND to LeFT", 23);
                            }
                        }

                        break;
                }

                // Filling anything but Main adds no timelines and just advances the queue.
                if (timelines.Count == 0)
                {
                    // update visible spotlights based on queued items
                    this.DoPostRotationQueueCheckup();
                }
                else
                {
                    // note at this point, requests are still queued throuh Hold, MainChange events
                    // so not trying to do anymore rotations via requests at this point
                    // updated after the rotation gets completed
                    foreach (Timeline timeline in timelines)
                    {
                        this.rotationStoryboard.Children.Add(timeline);
                    }

                    SetRotationCompletedEventHandler(this.rotationStoryboard, null);
                    this.rotationStoryboard.Begin(this.animationNameScopeObject, HandoffBehavior.Compose);
                }
            }
        }

        private void RotateAllSpotlightsInDirection(SpotlightSessionEvent rotationDir)
        {
            if (this.isLoggingEnabled)
            {
                this.logger.Write(TraceEventType.Information, string.Format("Rotation direction={0}", rotationDir));
            }

            SpotlightStateMachine currentMain = this.GetVisibleStateMachineWithNoParticipant();
            SpotlightStateMachine left = this.GetStateMachineInPosition(SpotlightPositionEnum.Left);
            SpotlightStateMachine main = this.GetStateMachineInPosition(SpotlightPositionEnum.Main);
            SpotlightStateMachine right = this.GetStateMachineInPosition(SpotlightPositionEnum.Right);
            SpotlightStateMachine next = this.GetStateMachineInPosition(SpotlightPositionEnum.Next);

            List<Timeline> timelines = new List<Timeline>();
            switch (rotationDir)
            {
                case SpotlightSessionEvent.RotateLeft:
                    // A left turn needs a spotlight on the right to bring into Main; without one
                    // nothing moves.
                    if (right == null)
                    {
                        break;
                    }

                    if (left != null)
                    {
                        // With spotlights waiting behind, Left goes behind. Without any, Left
                        // wraps around to Right so the carousel stays full.
                        if (this.spotlightsInBehindPosition.Count > 0)
                        {
                            timelines.AddRange(
                                this.GetRotationKeyFramesToPosition(left, SpotlightPositionEnum.Behind));
                            SetRotationCompletedEventHandler(this.rotationStoryboard, left);
                            this.spotlightsInBehindPosition.AddFirst(left);
                            this.spotlightsInFrontPosition.RemoveFirst();

                            this.LogCurrentVisibleSpotlights("Rotated LEFT to BEHIND", 26);
                        }
                        else
                        {
                            timelines.AddRange(
                                this.GetRotationKeyFramesToPosition(left, SpotlightPositionEnum.Right));
                            SetRotationCompletedEventHandler(this.rotationStoryboard, left);

                            this.LogCurrentVisibleSpotlights("Rotated LEFT to RIGHT", 27);

                            // in this case we moved the spotlight from left to right
                            // and so we need to update the first to last and left to right
                            this.spotlightsInFrontPosition.RemoveFirst();
                            this.spotlightsInFrontPosition.AddLast(left);

                            this.LogCurrentVisibleSpotlights("Visible SM position check", 29);
                        }
                    }

                    if (this.spotlightsInBehindPosition.Count > 0)
                    {
                        // need to check and add the another spotlight
                        // for this case the spotlight in behind can come either to left or right
                        if (this.spotlightsInBehindPosition.Last.Value != left)
                        {
                            SpotlightStateMachine tempSm = this.spotlightsInBehindPosition.Last.Value;

                            timelines.AddRange(
                                this.GetRotationKeyFramesToPosition(tempSm, SpotlightPositionEnum.Right));
                            SetRotationCompletedEventHandler(this.rotationStoryboard, tempSm);

                            this.LogCurrentVisibleSpotlights("Rotated BEHIND to RIGHT", 30);

                            this.spotlightsInBehindPosition.RemoveLast();
                            this.spotlightsInFrontPosition.AddLast(tempSm);
                            this.LogCurrentVisibleSpotlights("Visible SM position check", 32);
                        }
                    }

                    if (right != null)
                    {
                        timelines.AddRange(
                            this.GetRotationKeyFramesToPosition(right, SpotlightPositionEnum.Main));
                        SetRotationCompletedEventHandler(this.rotationStoryboard, right);

                        this.LogCurrentVisibleSpotlights("Rotated RIGHT to MAIN", 33);
                    }

                    if (main != null)
                    {
                        timelines.AddRange(
                            this.GetRotationKeyFramesToPosition(main, SpotlightPositionEnum.Left));
                        SetRotationCompletedEventHandler(this.rotationStoryboard, main);

                        this.LogCurrentVisibleSpotlights("Rotated MAIN to LEFT", 35);
                    }

                    break;
                case SpotlightSessionEvent.RotateRight:
                    // A right turn needs a spotlight on the left; this mirrors RotateLeft.
                    if (left == null)
                    {
                        break;
                    }

                    if (right != null)
                    {
                        if (this.spotlightsInBehindPosition.Count > 0)
                        {
                            timelines.AddRange(
                                this.GetRotationKeyFramesToPosition(right, SpotlightPositionEnum.Behind));
                            SetRotationCompletedEventHandler(this.rotationStoryboard, right);
                            this.spotlightsInBehindPosition.AddLast(right);
                            this.spotlightsInFrontPosition.RemoveLast();

                            this.LogCurrentVisibleSpotlights("Rotated RIGHT to BEHIND", 38);
                        }
                        else
                        {
                            timelines.AddRange(
                                this.GetRotationKeyFramesToPosition(right, SpotlightPositionEnum.Left));
                            SetRotationCompletedEventHandler(this.rotationStoryboard, right);

                            // update visible spotlight list
                            this.spotlightsInFrontPosition.RemoveLast();
                            this.spotlightsInFrontPosition.AddFirst(right);

                            this.LogCurrentVisibleSpotlights("Rotated RIGHT to LEFT", 39);
                        }
                    }

                    if (this.spotlightsInBehindPosition.Count > 0)
                    {
                        // need to check and add the another spotlight
                        // for this case the spotlight in behind can come either to left or right
                        if (this.spotlightsInBehindPosition.First.Value != right)
                        {
                            SpotlightStateMachine tempSm = this.spotlightsInBehindPosition.First.Value;
                            timelines.AddRange(
                                this.GetRotationKeyFramesToPosition(tempSm, SpotlightPositionEnum.Left));
                            SetRotationCompletedEventHandler(this.rotationStoryboard, tempSm);
                            this.spotlightsInBehindPosition.RemoveFirst();
                            this.spotlightsInFrontPosition.AddFirst(tempSm);
                            this.LogCurrentVisibleSpotlights("Rotated BEHIND to LEFT", 41);
                        }
                    }

                    if (left != null)
                    {
                        timelines.AddRange(
                            this.GetRotationKeyFramesToPosition(left, SpotlightPositionEnum.Main));
                        SetRotationCompletedEventHandler(this.rotationStoryboard, left);

                        this.LogCurrentVisibleSpotlights("Rotated LEFT to MAIN", 42);
                    }

                    if (main != null)
                    {
                        timelines.AddRange(
                            this.GetRotationKeyFramesToPosition(main, SpotlightPositionEnum.Right));
                        SetRotationCompletedEventHandler(this.rotationStoryboard, main);

                        this.LogCurrentVisibleSpotlights("Rotated MAIN to RIGHT", 43);
                    }

                    break;
            }

            if (timelines.Count == 0)
            {
                // update visible spotlights based on queued items
                this.DoPostRotationQueueCheckup();
            }
            else
            {
                // note at this point, requests are still queued throuh Hold, MainChange events
                // so not trying to do anymore rotations via requests at this point
                // updated after the rotation gets completed
                foreach (Timeline timeline in timelines)
                {
                    this.rotationStoryboard.Children.Add(timeline);
                }

                SetRotationCompletedEventHandler(this.rotationStoryboard, null);
                this.rotationStoryboard.Begin(this.animationNameScopeObject, HandoffBehavior.Compose);
            }
        }

        private void RotateToMain(SpotlightStateMachine sm)
        {
            List<Timeline> timelines = new List<Timeline>();
            // This compares the current position only. A spotlight that is already rotating toward
            // Main is rotated again.
            if (SpotlightPositionEnum.Main == sm.SpotlightController.SpotlightCurrentPositionProperty)
            {
                // if main is already in the position then do nothing
                if (this.isLoggingEnabled)
                {
                    this.logger.Write(TraceEventType.Information, "Already in MAIN\nVisible SM position check1000");
                }

                // update visible spotlights based on queued items
                this.DoPostRotationQueueCheckup();
            }
            else
            {
                // rotate in the nearest direction
                if (SpotlightPositionEnum.Right == sm.SpotlightController.SpotlightCurrentPositionProperty ||
                    SpotlightPositionEnum.Next == sm.SpotlightController.SpotlightCurrentPositionProperty)
                {
                    if (this.isLoggingEnabled)
                    {
                        this.logger.Write(TraceEventType.Information, string.Format("Rotating spotlight in LEFTward direction check1001 hash={0}", sm.GetHashCode()));
                    }

                    // A spotlight on the right reaches Main by turning the carousel left, one step
                    // in the nearest direction.
                    this.RotateAllSpotlightsInDirection(SpotlightSessionEvent.RotateLeft);
                }
                else if (SpotlightPositionEnum.Left == sm.SpotlightController.SpotlightCurrentPositionProperty)
                {
                    if (this.isLoggingEnabled)
                    {
                        this.logger.Write(TraceEventType.Information, string.Format("Rotating spotlight in RIGHTward direction check1002 hash={0}", sm.GetHashCode()));
                    }

                    this.RotateAllSpotlightsInDirection(SpotlightSessionEvent.RotateRight);
                }
                else
                {
                    // update visible spotlights based on queued items
                    this.DoPostRotationQueueCheckup();
                }

                this.LogCurrentVisibleSpotlights("Visible SM position check", 56);
            }
        }

        private void ProcessCommand(SpotlightRotationCommand command)
        {
            if (this.isLoggingEnabled)
            {
                this.logger.Write(TraceEventType.Information, string.Format("command={0}", command.OperationType));
            }

            // perform the spotlight rotate operation
            switch (command.OperationType)
            {
                case OperationType.FreeUpSpotlightPosition:
                    {
                        this.RotateSpotlightsToFreeUpPosition(command.SpotlightPosition);
                        break;
                    }

                case OperationType.RotateAll:
                    {
                        this.RotateAllSpotlightsInDirection(command.RotationDirection);
                        break;
                    }

                case OperationType.RotateToMain:
                    {
                        this.RotateToMain(command.StateMachine);
                        break;
                    }

                case OperationType.InjectIntoVisiblePosition:
                    {
                        this.InjectNewSpotlightInVisiblePosition(command.StateMachine, command.SpotlightPosition);
                        break;
                    }

                // Re-entering AddSpotlightInPosition from the queue: its own nested
                // QueueRotationOperation calls are enqueued because the flag is already set.
                case OperationType.AddNewSpotlight:
                    {
                        this.AddSpotlightInPosition(command.StateMachine, command.SpotlightPosition);
                        break;
                    }
            }
        }

        /// <summary>
        /// the operation is performed if animation not in progress
        /// else queued in the queue variable.
        /// </summary>
        public void QueueRotationOperation(SpotlightRotationCommand command)
        {
            if (this.isLoggingEnabled)
            {
                this.logger.Write(
                    TraceEventType.Information,
                    string.Format(
                        "animationInProgress={0} command={1} queueCount={2}",
                        this.isAnimationInProgress,
                        command.OperationType,
                        this.queuedRequests.Count));
            }

            // The flag is set before ProcessCommand runs, so any command queued during processing
            // waits. Every ProcessCommand path must end in DoPostRotationQueueCheckup, either
            // directly or through an animation's batch handler; otherwise the flag stays true and
            // all later requests sit in the queue for good.
            if (this.isAnimationInProgress == true)
            {
                this.queuedRequests.Enqueue(command);
            }
            else
            {
                // Set before processing so that nested QueueRotationOperation calls made by the
                // command itself, such as the ones in AddSpotlightInPosition, are queued behind it
                // instead of running at once.
                this.isAnimationInProgress = true;
                this.ProcessCommand(command);
            }
        }
        #endregion

        #region animation completed event
        /// <summary>
        /// performs the next queued request if there is one,
        /// else marks that no animation is in progress.
        /// </summary>
        private void DoPostRotationQueueCheckup()
        {
            // The dequeue chain is recursive: a command that finishes without animating calls back
            // here, which can process the next command in the same call stack.
            this.LogCurrentVisibleSpotlights(string.Format("Queued req count={0}", this.queuedRequests.Count), 57);

            // Clearing the flag only when the queue is empty keeps QueueRotationOperation
            // enqueuing while a chain of commands is still draining.
            if (this.queuedRequests.Count == 0)
            {
                this.isAnimationInProgress = false;
            }
            else
            {
                // dequeue the new rotation request and perform the animation
                this.ProcessCommand((SpotlightRotationCommand)this.queuedRequests.Dequeue());
            }
        }

        /// <summary>
        /// inform the rotation state to change to the rotation completed state machine
        /// </summary>
        /// <param name="sm">state machine associated with the rotation animation</param>
        private void RotateAnimationCompletedStateHandler(SpotlightStateMachine sm)
        {
            // if sm is null it means that it was a batch event rotation request
            // when accepting request handler does not pass spotlight state since
            // the state machine change is not required
            // in the case of force completion it is required for the state machine
            // so handling the scenarios differently
            if (sm != null)
            {
                // A non-null state machine is only told its rotation finished and does not touch
                // the queue. Only the null batch handler advances to the next queued command, so
                // each animation dequeues exactly one request.
                sm.RotateCompletedStateHandler();
            }
            else
            {
                // The batch handler is the one that releases the in-progress flag or starts the
                // next queued command.
                this.DoPostRotationQueueCheckup();
            }
        }

        /// <summary>
        /// associate rotation complete event handler
        /// </summary>
        /// <param name="storyBoard">storyboard of rotation for completion of animation of rotation</param>
        /// <param name="sm">state machine associated with the rotation</param>
        private void SetRotationCompletedEventHandler(Storyboard storyBoard, SpotlightStateMachine sm)
        {
            // The handler is declared as null first so the anonymous delegate can refer to itself
            // and unsubscribe from Completed when it runs; each handler fires once and then
            // detaches.
            EventHandler rotationCompletedEventHandler = null;
            rotationCompletedEventHandler =
                delegate
                {
                    // remove completion event
                    storyBoard.Completed -= rotationCompletedEventHandler;
                    this.rotationCompletedEventHandlers.Remove(rotationCompletedEventHandler);

                    // The storyboard is stopped and its children cleared only after the last
                    // registered handler has run. Clearing earlier would drop timelines that other
                    // handlers of the same batch still wait on, and leaving them would make the
                    // next Begin replay old rotations.
                    if (this.rotationCompletedEventHandlers.Count == 0)
                    {
                        storyBoard.Stop();
                        storyBoard.Children.Clear();
                    }

                    // notify posbility to perfom another rotation
                    this.RotateAnimationCompletedStateHandler(sm);
                };

            // Every rotated spotlight gets its own handler, plus one with a null state machine for
            // the whole batch. A rotation of three spotlights therefore registers four handlers,
            // and Completed runs all of them.
            storyBoard.Completed += rotationCompletedEventHandler;
            // The list is shared across every rotation on this storyboard, so its count says how
            // many completion handlers are still outstanding.
            this.rotationCompletedEventHandlers.Add(rotationCompletedEventHandler);
        }
        #endregion
    }
}
