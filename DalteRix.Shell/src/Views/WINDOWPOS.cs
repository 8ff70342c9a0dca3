using System;
using System.Runtime.InteropServices;

namespace DalteRix.Shell.Views
{
    /// <summary>
    /// The Win32 WINDOWPOS structure that WM_WINDOWPOSCHANGED carries in lParam.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct WINDOWPOS
    {
        public IntPtr hwnd;
        public IntPtr hwndInsertAfter;
        public int x;
        public int y;
        public int cx;
        public int cy;
        public int flags;
    }
}
