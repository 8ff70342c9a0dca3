using System;

/// <summary>
/// Information passed to FlashWindowEx.
/// </summary>
public struct FlashWInfo
{
    /// <summary>
    /// Field order and widths must match the native structure, since it is passed by reference
    /// to FlashWindowEx.
    /// </summary>
    public int structSize;
    public IntPtr windowHandle;
    public int flashStatusFlags;
    public int flashCount;
    public int flashTimeout;
}

/// <summary>
/// Flags controlling how a window flashes.
/// </summary>
public enum FlashWInfoFlags : int
{
    Stop = 0,
    Caption = 1,
    Tray = 2,
    All = 3,
    Timer = 4,
    /// <summary>
    /// TimerNoFG equals Timer plus 8, flashing until the window comes to the foreground.
    /// </summary>
    TimerNoFG = 12,
}
