using Flare.Framework.Interfaces;
using SpotlightView.Controller;
using SpotlightView.Enums;
using System;

namespace SpotlightView.StateMachine
{
    /// <summary>
    /// Abstract class to choose different behaviors of the spotlight based on its
    /// different current states
    /// </summary>
    public abstract class AbstractSpotlightState
    {
        #region Data Members
        /// <summary>
        /// Shared by every state so each can ask the controller for operations and the machine for
        /// sibling states.
        /// </summary>
        protected readonly ILogger logger ;
        protected readonly SpotlightController slController ;
        protected readonly SpotlightStateMachine stateMachine ;
        #endregion

        #region State storage
        /// <summary>
        /// Set only on rotation states, which use it to remember the state they came from and
        /// whether a target is already chosen.
        /// </summary>
        private AbstractSpotlightState fromState ;
        private AbstractSpotlightState toState ;

        public AbstractSpotlightState FromState
        {
            set{
                fromState = value ;
            }
            get{
                return fromState;
            }
        }

        public AbstractSpotlightState ToState
        {
            set{
                toState = value ;
            }
            get{
                return toState;
            }
        }

        #endregion

        /// <summary>
        /// Decides the current state to transition to based on the session event that has been
        /// raised
        /// </summary>
        /// <param name="sessionEvent">Event being raised</param> 
        /// <returns>The target state</returns>
        public abstract AbstractSpotlightState TransitionToStateThroughEvent(SpotlightSessionEvent sessionEvent);


        /// <summary>
        /// Constructor that initializes the SpotlightStateMachine, SpotlightController,
        /// Logger instance references
        /// </summary>
        /// <param name="sm"></param>
        /// <param name="slc"></param>
        /// <param name="l"></param>
        protected AbstractSpotlightState(SpotlightStateMachine sm, SpotlightController slc, ILogger l)
        {
            logger = l ;
            stateMachine = sm ;
            slController = slc;
        }

        /// <summary>
        /// True only while a rotation started from a state of the given type and no target has been
        /// set yet; once ToState is assigned, the origin no longer counts.
        /// </summary>
        internal bool IsFromState(Type toStateType)
        {
            if(FromState != null && FromState.GetType () == toStateType && ToState == null)
            { 
                return true ;
            }
            return false; 
        }

        /// <summary>
        /// Clears both links so a reused rotation instance does not carry an old origin or target
        /// into the next rotation.
        /// </summary>
        protected void ResetToAndFromState()
        {
            FromState = null ;
            ToState = null ;
        }
    }
}
