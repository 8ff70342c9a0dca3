/*
 * Exposes one IContact that callers can both read and replace.
 */
using Flare.AggregatedContactsService.Interfaces;
namespace Flare.Framework.Interfaces
{
    public interface IContactHolder
    {
        IContact Contact { get; set; }
    }
}
