using System;
using System.Runtime.InteropServices;

namespace norlero.WizardLibrary
{
    /// <summary>
    /// Starts a program from the service in the session of the user at the console, with that
    /// user's token (WTSQueryUserToken, CreateProcessAsUser).
    /// </summary>
    public static class StartProcessAsSystemUser
    {
        [StructLayout(LayoutKind.Sequential)]
        public struct PROCESS_INFORMATION
        {
            public IntPtr hProcess;
            public IntPtr hThread;
            public uint dwProcessId;
            public uint dwThreadId;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct STARTUPINFO
        {
            public int cb;
            public string lpReserved, lpDesktop, lpTitle;
            public uint dwX, dwY, dwXSize, dwYSize, dwXCountChars, dwYCountChars, dwFillAttribute, dwFlags;
            public short wShowWindow, cbReserved2;
            public IntPtr lpReserved2, hStdInput, hStdOutput, hStdError;
        }

        [DllImport("wtsapi32.dll", SetLastError = true)]
        private static extern bool WTSQueryUserToken(uint sessionId, out IntPtr token);

        [DllImport("advapi32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern bool CreateProcessAsUser(IntPtr token, string applicationName, string commandLine, IntPtr processAttributes, IntPtr threadAttributes,
            bool inheritHandles, uint creationFlags, IntPtr environment, string currentDirectory, ref STARTUPINFO startupInfo, out PROCESS_INFORMATION processInformation);

        [DllImport("kernel32.dll")]
        private static extern bool CloseHandle(IntPtr handle);

        public static bool StartProcessAndBypassUAC(string applicationName, string arguments, out PROCESS_INFORMATION procInfo)
        {
            procInfo = new PROCESS_INFORMATION();
            try
            {
                if (!WTSQueryUserToken(NativeMethods.Kernel32.WTSGetActiveConsoleSessionId(), out IntPtr token))
                    throw new System.ComponentModel.Win32Exception(Marshal.GetLastWin32Error());
                var startupInfo = new STARTUPINFO { cb = Marshal.SizeOf(typeof(STARTUPINFO)), lpDesktop = @"winsta0\default" };
                bool started = CreateProcessAsUser(token, null, "\"" + applicationName + "\"" + arguments, IntPtr.Zero, IntPtr.Zero, false, 0, IntPtr.Zero, null, ref startupInfo, out procInfo);
                CloseHandle(token);
                if (!started)
                    throw new System.ComponentModel.Win32Exception(Marshal.GetLastWin32Error());
                return true;
            }
            catch (Exception ex)
            {
                Database.InsertEvent("StartProcessAsSystemUser.StartProcessAndBypassUAC: " + applicationName + ": " + ex.Message, "wizard", "me", true);
                return false;
            }
        }
    }
}
