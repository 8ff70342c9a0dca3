/*
 * Base reverter for failed commands: it holds the session service and the command, and its Execute
 * only destroys the command, so subclasses that call base.Execute run their rollback first.
 */
using Flare.Framework.Interfaces;

namespace Flare.SessionService.Service.Commands.MementoReverters
{
    internal class BasicCommandMementoReverter : IReverter
    {
        protected readonly SessionService service;
        protected readonly FlowMessage command;

        internal BasicCommandMementoReverter(SessionService service, FlowMessage command)
        {
            this.service = service;
            this.command = command;
        }

        public virtual void Execute()
        {
            command.Destroy();
        }
    }
}
