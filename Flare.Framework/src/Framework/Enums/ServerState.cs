/*
 * Two values; the default 0 is PresenceServerDetailNotRequired, not Down.
 */
namespace Flare.Framework.Enums
{
    public enum ServerState
    {
        PresenceServerDetailNotRequired,
		Down,
    }
}
