/*
 * Holds an immutable pair: the session that originated a request and the operation type for it.
 * Both are set once in the constructor and exposed through read-only getters.
 */
namespace SpotlightView.Commands
{
    public class FakePerSessionMuteSessionRequestCommand
    {
        private readonly SpotlightSession reqOriginator;
        private readonly FakePerSessionMuteSessionRequestController.OperationType operation;

        public FakePerSessionMuteSessionRequestCommand(SpotlightSession originator, FakePerSessionMuteSessionRequestController.OperationType op)
        {
            reqOriginator = originator;
            operation = op;
        }

        public SpotlightSession RequestOriginator
        {
            get { return reqOriginator; }
        }

        public FakePerSessionMuteSessionRequestController.OperationType OperationType
        {
            get { return operation; }
        }
    }
}
