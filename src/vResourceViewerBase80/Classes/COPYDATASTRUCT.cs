using System;
using System.Runtime.InteropServices;

namespace vResourceViewerBase80.Classes
{
    /// <summary>
    /// interop structs for messages sent from the engine
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct COPYDATASTRUCT
    {
        /// <summary>
        /// Field order and types follow the Win32 COPYDATASTRUCT, so the sequential layout must be
        /// kept.
        /// </summary>
        public IntPtr iBlockType;
        public int iDataSize;
        public IntPtr iDataPtr;
    }
}
