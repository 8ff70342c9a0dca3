/*
 * Its single member Unknown is zero, the value default(DeleteContactError) also yields.
 */
namespace Flare.AggregatedContactsService.Enums
{
    public enum DeleteContactError
    {
        Unknown
    }
}
