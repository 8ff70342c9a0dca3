/*
 * String key "IsVideo" as a constant, so it can serve as a switch case label.
 */
namespace Flare.Framework.Constants
{
    public static class SessionPropertyNames 
    {
        public const string IsVideo = "IsVideo";
    }
}
