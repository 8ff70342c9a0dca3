/*
 * Drives one spotlight through its session states: each event goes to the current state object,
 * which returns the state to move to. The constructor builds a SpotlightController tied to this
 * machine and one instance of every state, all sharing that controller and logger, then picks an
 * empty start state from the spotlight's position. States find each other through
 * GetStateInstance, so the same objects are reused on every transition for the life of the
 * machine. SetSession attaches the session the controller works on, and
 * RotateCompletedStateHandler feeds the end of a rotation back in as an event.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Flare.Framework.Interfaces;
using SpotlightView.Controller;
using SpotlightView.CustomControl;
using SpotlightView.Enums;
using Flare.SessionService.Interfaces;

namespace SpotlightView.StateMachine
{
    public class SpotlightStateMachine
    {

        #region PROPERTIES

        readonly ILogger logger;
        private AbstractSpotlightState currentState;
        private SpotlightController slController;

        /// <summary>
        /// Each key maps to its own instance, which lets CurrentStateEnumeration find the key of
        /// the current state by reference.
        /// </summary>
        private readonly Dictionary<StateTypeEnum, AbstractSpotlightState> states;

        private readonly ISessionService sessionService;

        #endregion

        public SpotlightStateMachine(SpotlightRootPanel rootPanel, SpotlightPositionEnum position, SpotlightInstance sl, SpotlightRotationController rController, ILogger l, ISessionService sessionService)
        {
            logger = l;
            states = new Dictionary<StateTypeEnum, AbstractSpotlightState>();
            this.sessionService = sessionService;
            // sessionService is assigned before Init because Init passes it on to the
            // SpotlightController.
            Init(rootPanel, position, sl, rController);
        }

        private void Init(SpotlightRootPanel rootPanel, SpotlightPositionEnum position, SpotlightInstance sl, SpotlightRotationController rController)
        {
            // The controller is created first and receives this machine, so every state below can
            // be built with the same controller.
            slController = new SpotlightController(rootPanel, sl, position, this, rController, sessionService);

            //create an instance of each state and add to states dictionary 

            states[StateTypeEnum.ACTIVE_SESSION_STATE] = new ActiveSessionState(this, slController, logger);
            states[StateTypeEnum.HOLD_SESSION_STATE] = new HoldSessionState(this, slController, logger);
            states[StateTypeEnum.MUTE_SESSION_STATE] = new MuteSessionState(this, slController, logger);
            states[StateTypeEnum.HOLD_AND_MUTE_SESSION_STATE] = new HoldAndMuteSessionState(this, slController, logger);
            states[StateTypeEnum.MAIN_POSITION_STATE] = new MainPositionState(this, slController, logger);
            states[StateTypeEnum.OUTGOING_SESSION_STATE] = new OutgoingSessionState(this, slController, logger);            
            states[StateTypeEnum.INCOMING_SESSION_STATE] = new IncomingSessionState(this, slController, logger);

            states[StateTypeEnum.OFF_MAIN_POSITION_STATE] = new OffMainPositionState(this, slController, logger);
            states[StateTypeEnum.OFF_MAIN_ACTIVE_SESSION_STATE] = new OffMainActiveSessionState(this, slController, logger);
            states[StateTypeEnum.OFF_MAIN_HOLD_SESSION_STATE] = new OffMainHoldSessionState(this, slController, logger);
            states[StateTypeEnum.OFF_MAIN_MUTE_SESSION_STATE] = new OffMainMuteSessionState(this, slController, logger);
            states[StateTypeEnum.OFF_MAIN_OUTGOING_SESSION_STATE] = new OffMainOutgoingSessionState(this, slController, logger);
            states[StateTypeEnum.OFF_MAIN_PENDING_END_SESSION_STATE] = new OffMainPendingEndSessionState(this, slController, logger);
            states[StateTypeEnum.OFF_MAIN_HOLD_AND_MUTE_SESSION_STATE] = new OffMainHoldAndMuteSessionState(this, slController, logger);
            states[StateTypeEnum.OFF_MAIN_PENDING_HOLD_SESSION_STATE] = new OffMainPendingHoldSessionState(this, slController, logger);
            states[StateTypeEnum.OFF_MAIN_PENDING_UNHOLD_SESSION_STATE] = new OffMainPendingUnholdSessionState(this, slController, logger);
            states[StateTypeEnum.OFF_MAIN_PENDING_UNMUTE_SESSION_STATE] = new OffMainPendingUnmuteSessionState(this, slController, logger);
            states[StateTypeEnum.OFF_MAIN_PENDING_MUTE_SESSION_STATE] = new OffMainPendingMuteSessionState(this, slController, logger);
            states[StateTypeEnum.OFF_MAIN_INCOMING_SESSION_STATE] = new OffMainIncomingSessionState(this, slController, logger);

            states[StateTypeEnum.PENDING_ACTIVE_END_SESSION_STATE] = new PendingActiveEndSessionState(this, slController, logger);
            states[StateTypeEnum.PENDING_HOLD_SESSION_STATE] = new PendingHoldSessionState(this, slController, logger);
            states[StateTypeEnum.PENDING_MUTE_SESSION_STATE] = new PendingMuteSessionState(this, slController, logger);
            states[StateTypeEnum.PENDING_UNHOLD_SESSION_STATE] = new PendingUnholdSessionState(this, slController, logger);
            states[StateTypeEnum.PENDING_UNMUTE_SESSION_STATE] = new PendingUnmuteSessionState(this, slController, logger);

            // The two rotate states are shared targets whose FromState and ToState the other
            // states fill in before handing over to them.
            states[StateTypeEnum.ROTATE_TO_MAIN_POSITION_STATE] = new RotateToMainPositionState(this, slController, logger);
            states[StateTypeEnum.ROTATE_TO_OFF_MAIN_POSITION_STATE] = new RotateToOffMainPositionState(this, slController, logger);

            states[StateTypeEnum.EMPTY_MAIN_SESSION_STATE] = new EmptyMainSessionState(this, slController, logger);
            states[StateTypeEnum.EMPTY_OFF_MAIN_SESSION_STATE] = new EmptyOffMainSessionState(this, slController, logger);
            states[StateTypeEnum.HIDDEN_STATE] = new HiddenSessionState(this, slController, logger);
            states[StateTypeEnum.END_STATE] = new EndState(this, slController, logger);

            states[StateTypeEnum.MergePendingState] = new MergePendingState(this, slController, logger);
            states[StateTypeEnum.OffMainMergePendingState] = new OffMainMergePendingState(this, slController, logger);

            // GetHashCode tags the log lines so that entries from different spotlight machines can
            // be told apart.
            logger.Write(System.Diagnostics.TraceEventType.Information, String.Format("Initializing SM at position={0} hash={1}", position, GetHashCode()));

            // The start state depends only on position: Main starts in EMPTY_MAIN_SESSION_STATE,
            // while Left, Right and Next all start in EMPTY_OFF_MAIN_SESSION_STATE. A position
            // outside these cases leaves currentState null.
            switch (position)
            {
                case SpotlightPositionEnum.Main:
                    currentState = states[StateTypeEnum.EMPTY_MAIN_SESSION_STATE];
                    break;
                case SpotlightPositionEnum.Left:
                case SpotlightPositionEnum.Right:
                    currentState = states[StateTypeEnum.EMPTY_OFF_MAIN_SESSION_STATE];
                    break;
                case SpotlightPositionEnum.Next:
                    currentState = states[StateTypeEnum.EMPTY_OFF_MAIN_SESSION_STATE];
                    break;
            }
        }
     
        #region PROPERTIES

        public AbstractSpotlightState CurrentState
        {
            get
            {
                return currentState;
            }
        }
        public StateTypeEnum CurrentStateEnumeration
        {
            get
            {
                // Scans the dictionary for the entry whose value is the current state object,
                // comparing references. Enumerable.First throws InvalidOperationException if no
                // entry matches, for example while currentState is null.
                return states.First(statesDictionary => statesDictionary.Value == currentState).Key;
            }
        }
        #endregion

        #region INTERNAL METHODS
        internal AbstractSpotlightState GetStateInstance(StateTypeEnum stateType)
        {
            // An unregistered state type falls back to MAIN_POSITION_STATE instead of throwing;
            // every key filled in Init is returned directly.
            if (states.ContainsKey(stateType))
            {
                return states[stateType];
            }
            return states[StateTypeEnum.MAIN_POSITION_STATE];
        }
        #endregion

        public void SetSession(SpotlightSession s)
        {
            // Only the controller stores the session; the machine keeps no copy of it.
            slController.SpotlightSessionReference = s;
        }

        /// <summary>
        /// Process events forwarded by the spotlight controller.
        /// </summary>
        /// <param name="sessionEvent">event to process</param>
        public void ProcessEvent(SpotlightSessionEvent sessionEvent)
        {
            logger.Write(System.Diagnostics.TraceEventType.Information, String.Format("StateMachine incoming event={0} to Spotlight in position={1} curentState={2} hash={3}", sessionEvent, SpotlightController.SpotlightCurrentPositionProperty, currentState,GetHashCode()));
            // The current state both handles the event and chooses the next state, and a state
            // that returns itself leaves the machine where it is. For example,
            // PendingHoldSessionState given OnHold with the session muted returns
            // HOLD_AND_MUTE_SESSION_STATE, which becomes currentState.
            currentState = currentState.TransitionToStateThroughEvent(sessionEvent);
            logger.Write(System.Diagnostics.TraceEventType.Information, String.Format("StateMachine transitioned to new state={0} hash={1}", currentState, GetHashCode()));
        }

        public void RotateCompletedStateHandler()
        {
            // The end of a rotation becomes an ordinary RotateCompleted event, so the current
            // state decides what follows it, just as for any other event.
            ProcessEvent(SpotlightSessionEvent.RotateCompleted);
        }

        public SpotlightController SpotlightController
        {
            get { return slController; }
        }
    }
}
