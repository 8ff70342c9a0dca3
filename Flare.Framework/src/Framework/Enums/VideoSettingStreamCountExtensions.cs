using System;

namespace Flare.Framework.Enums
{
    /// <summary>
    /// Conversions of VideoSettingStreamCount to and from the setting's text and the engine's count.
    /// </summary>
    public static class VideoSettingStreamCountExtensions
    {
        /// <summary>
        /// The number of streams to ask the engine for; Auto gives 0, which leaves the choice to it.
        /// </summary>
        public static int GetStreamCount(this VideoSettingStreamCount streamCount)
        {
            return (int)streamCount;
        }

        /// <summary>
        /// Reads a setting value given as a name ("Two") or a number ("2"); anything else is Auto.
        /// </summary>
        public static VideoSettingStreamCount GetEnumFromString(string value)
        {
            VideoSettingStreamCount result;
            if (!Enum.TryParse(value, true, out result) || !Enum.IsDefined(typeof(VideoSettingStreamCount), result))
            {
                result = VideoSettingStreamCount.Auto;
            }
            return result;
        }
    }
}
