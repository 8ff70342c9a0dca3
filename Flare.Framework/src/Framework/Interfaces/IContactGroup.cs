/*
 * Exposes a group's members as a list of IContact.
 */
using System.Collections;
using System.Collections.Generic;
using Flare.AggregatedContactsService.Interfaces;

namespace Flare.Framework.Interfaces
{
    public interface IContactGroup
    {
        IList<IContact> Members { get; }
    }
}
