/*
 * Prism aggregator event whose subscribers receive the published TransferActors payload.
 */
using Microsoft.Practices.Prism.Events;

namespace Flare.Framework.Events
{
	public class TransferSucceededEvent : CompositePresentationEvent<TransferActors>
	{}
}
