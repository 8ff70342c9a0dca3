/*
 * Unknown is the zero value, so default(AddContactError) reads as Unknown.
 */
namespace Flare.AggregatedContactsService.Enums
{
    public enum AddContactError
    {
        Unknown,
        ContactAlreadyExists,
        ContactLimitReached
    }
}
