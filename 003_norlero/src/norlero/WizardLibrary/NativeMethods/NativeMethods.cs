/*
 * Platform-invoke declarations: user32 for finding windows and registering global hotkeys, shell32
 * for taskbar app-bar queries, and kernel32 for the console session id.
 */
using System;
using System.Runtime.InteropServices;

namespace norlero.WizardLibrary.NativeMethods
{
    public static class User32
    {
        [DllImport("user32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

        /// <summary>
        /// SetLastError lets Marshal.GetLastWin32Error explain a false result, such as a hotkey
        /// already taken.
        /// </summary>
        [DllImport("user32.dll", SetLastError = true)]
        public static extern bool RegisterHotKey(IntPtr hWnd, int id, int fsModifiers, int vk);

        [DllImport("user32.dll", SetLastError = true)]
        public static extern bool UnregisterHotKey(IntPtr hWnd, int id);
    }

    public static class Shell32
    {
        /// <summary>
        /// GetState returns ABS flags in the result; GetTaskbarPos fills rc and uEdge.
        /// </summary>
        public enum ABM : uint { GetState = 4, GetTaskbarPos = 5 }

        [Flags]
        public enum ABS { AUTOHIDE = 1, ALWAYSONTOP = 2 }

        [StructLayout(LayoutKind.Sequential)]
        public struct RECT { public int left, top, right, bottom; }

        [StructLayout(LayoutKind.Sequential)]
        public struct APPBARDATA
        {
            /// <summary>
            /// Must be set to Marshal.SizeOf(typeof(APPBARDATA)) before the struct is passed to
            /// SHAppBarMessage.
            /// </summary>
            public uint cbSize;
            public IntPtr hWnd;
            public uint uCallbackMessage;
            public uint uEdge;
            public RECT rc;
            public int lParam;
        }

        [DllImport("shell32.dll", SetLastError = true)]
        public static extern IntPtr SHAppBarMessage(ABM dwMessage, [In] ref APPBARDATA pData);
    }

    public static class Kernel32
    {
        /// <summary>
        /// Returns 0xFFFFFFFF when no session is attached to the physical console.
        /// </summary>
        [DllImport("kernel32.dll")]
        public static extern uint WTSGetActiveConsoleSessionId();
    }
}
