/*
 * Declares the user32 SendMessage function for sending window messages.
 */
using System;
using System.Runtime.InteropServices;

namespace vResourceViewerBase80.Classes
{
    public class NativeWIN32
    {
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern IntPtr SendMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);
    }
}
