/*
 * Sends text commands to a host window as WM_COPYDATA messages and keeps a history of sent
 * commands without duplicates, with a position for browsing it. SenderHWND must be set before
 * sending. The command is copied into unmanaged ANSI memory and wrapped in a COPYDATASTRUCT. Both
 * unmanaged blocks are freed after SendMessage returns.
 */
using System.Collections.Specialized;
using System;
using System.Runtime.InteropServices;

namespace vResourceViewerBase80.Classes
{
    public class ActionConsole
    {
        public const int WM_COPYDATA = 0x004A;
        public const int DATABLOCKTYPE_LOGWIN = 0x0000EE32;
        public const int DATABLOCKTYPE_RESOURCES = 0x00024EE7;


        private ActionConsole()
        {
        }

        internal static int iHistoryPos = 0;
        internal static StringCollection _actionHistory = new StringCollection();

        static IntPtr _senderHWND = IntPtr.Zero;

        public static IntPtr SenderHWND
        {
            get { return _senderHWND; }
            set { _senderHWND = value; }
        }

        public static void SendActionString(string action, bool bAddToHistory = true, bool bWantsFastFeedback = false)
        {
            if (action == null || action.Length < 1) return;

            if (bAddToHistory)
            {
                if (!_actionHistory.Contains(action))
                {
                    _actionHistory.Add(action);
                    // The position points one past the entry just sent; resending an existing
                    // command moves the position past that entry instead of adding it again.
                    iHistoryPos = _actionHistory.Count;
                }
                else
                    iHistoryPos = _actionHistory.IndexOf(action) + 1;
            }


            COPYDATASTRUCT csData;
            csData.iDataSize = action.Length;
            csData.iBlockType = new IntPtr(0x434E534C);

            IntPtr hMem = Marshal.StringToHGlobalAnsi(action);
            csData.iDataPtr = hMem;

            IntPtr hCsMem = Marshal.AllocHGlobal(128);
            Marshal.StructureToPtr(csData, hCsMem, false);

            // SendMessage waits until the receiving window has handled the message, so the buffers
            // can be freed right after it.
            NativeWIN32.SendMessage(_senderHWND, WM_COPYDATA, IntPtr.Zero, hCsMem);

            Marshal.FreeHGlobal(hCsMem);
            Marshal.FreeHGlobal(hMem);

            // The follow-up refresh is kept out of the history and asks for no further refresh.
            if (bWantsFastFeedback) SendActionString("UpdateResourceViewer", false, false);
        }
    }
}
