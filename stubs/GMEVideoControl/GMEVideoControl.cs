// Stand-in for the native video renderer control (GMEVideoControl). It renders nothing: the engine
// draws video into the surface that m_pGMEVideoControlSettings names; here that is a number unique
// to each control, which the client hands to the engine as a decimal string.
using System;
using System.Threading;
using System.Windows.Controls;

namespace GMEVideoControlNamespace
{
    /// <summary>
    /// A video surface placed in WPF markup. The engine is given its settings handle (as a decimal
    /// string) to render into.
    /// </summary>
    public class GMEVideoControl : Border
    {
        private static int lastHandle;

        /// <summary>
        /// Handle of the control's settings block.
        /// </summary>
        public IntPtr m_pGMEVideoControlSettings;

        public GMEVideoControl()
        {
            this.m_pGMEVideoControlSettings = new IntPtr(Interlocked.Increment(ref lastHandle));
        }
    }
}
