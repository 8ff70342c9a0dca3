using System;

namespace SparkManager
{
    /// <summary>
    /// Values of a request's targetId: All addresses every target (the default of BaseRequest),
    /// Auto lets the engine choose the target.
    /// </summary>
    public static class MsgId
    {
        public static int All { get { return 0; } }

        public static int Auto { get { return -2; } }
    }
}
