/*
 * Carries one rotation operation as an immutable value: an operation type plus whichever of state
 * machine, position and rotation direction the chosen constructor supplies.
 */
using SpotlightView.Enums;
using SpotlightView.CustomControl;
using SpotlightView.StateMachine;

namespace SpotlightView
{
    public class SpotlightRotationCommand
    {
        private readonly SpotlightStateMachine stateMachine;
        private readonly SpotlightPositionEnum spotlightPosition;

        private readonly SpotlightSessionEvent rotationDirection;

        private readonly OperationType operationType;

        /// <summary>
        /// Each constructor sets only its own fields, and the rest keep their defaults:
        /// StateMachine is null and the enum properties hold their zero value unless supplied. For
        /// example, a command built from an operation and a direction has a null StateMachine.
        /// </summary>
        public SpotlightRotationCommand(OperationType op, SpotlightStateMachine sm)
        {
            operationType = op;
            stateMachine = sm;
        }
        public SpotlightRotationCommand(OperationType op, SpotlightPositionEnum position)
        {
            operationType = op;
            spotlightPosition = position;
        }

        public SpotlightRotationCommand(OperationType op, SpotlightStateMachine sm, SpotlightPositionEnum position)
        {
            operationType = op;
            stateMachine = sm;
            spotlightPosition = position;
        }

        public SpotlightRotationCommand(OperationType op, SpotlightSessionEvent direction)
        {
            operationType = op;
            rotationDirection = direction;
        }

        public OperationType OperationType
        {
            get
            {
                return operationType;
            }
        }
        public SpotlightStateMachine StateMachine
        {
            get
            {
                return stateMachine;
            }
        }

        public SpotlightPositionEnum SpotlightPosition
        {
            get
            {
                return spotlightPosition;
            }
        }

        public SpotlightSessionEvent RotationDirection
        {
            get
            {
                return rotationDirection;
            }
        }
    }
}
