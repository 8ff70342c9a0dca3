// Stand-in for the native video renderer control (GMEVideoControl). It renders nothing: the engine
// draws video into the surface whose settings block m_pGMEVideoControlSettings points at; here the
// block is allocated but never drawn into.
using System;
using System.Runtime.InteropServices;
using System.Windows.Controls;

namespace GMEVideoControlNamespace
{
    /// <summary>
    /// A video surface placed in WPF markup. The engine is given the address of its settings block
    /// (as a decimal string) to render into.
    /// </summary>
    public class GMEVideoControl : Border
    {
        /// <summary>
        /// Address of the control's native settings block.
        /// </summary>
        public IntPtr m_pGMEVideoControlSettings;

        public GMEVideoControl()
        {
            this.m_pGMEVideoControlSettings = Marshal.AllocHGlobal(IntPtr.Size);
        }

        ~GMEVideoControl()
        {
            Marshal.FreeHGlobal(this.m_pGMEVideoControlSettings);
        }
    }
}
