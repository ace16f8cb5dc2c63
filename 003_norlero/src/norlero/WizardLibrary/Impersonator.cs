/*
 * Runs code under other Windows credentials. The constructor or the setters store a user name,
 * domain and password. Impersonate logs them on and switches the current thread to the resulting
 * token, and Dispose switches the thread back. Impersonate reports its result as a bool and passes
 * any Win32 error text out through message. The saved impersonation context links Impersonate to
 * Dispose, so Dispose undoes only a successful Impersonate on the same instance.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Security.Principal;


namespace norlero.WizardLibrary
{
    public class Impersonator : IDisposable
    {
        private string _userName;
        private string _domainName;
        private string _password;

        /// <summary>
        /// Value 2 is SecurityImpersonation in the Windows SECURITY_IMPERSONATION_LEVEL
        /// enumeration, which is the level passed to DuplicateToken.
        /// </summary>
        const int SECURITY_IMPERSONATION_LEVEL = 2;
        const int LOGON32_LOGON_INTERACTIVE = 2;
        /// <summary>
        /// Logon type 9 gives a token that keeps the caller's identity locally but presents the
        /// supplied credentials on outbound network connections.
        /// </summary>
        const int LOGON32_LOGON_NEW_CREDENTIALS = 9;
        const int LOGON32_PROVIDER_DEFAULT = 0;

        /// <summary>
        /// Null until an Impersonate call succeeds.
        /// </summary>
        WindowsImpersonationContext impersonationContext;

        /// <summary>
        /// SetLastError lets Marshal.GetLastWin32Error read the failure code after a call returns.
        /// </summary>
        [DllImport("advapi32.dll", EntryPoint = "LogonUser", SetLastError = true)]
        private static extern int LogonUser(string lpszUserName, string lpszDomain, string lpszPassword, int dwLogonType,
                                    int dwLogonProvider, ref IntPtr phToken);
        [DllImport("advapi32.dll", EntryPoint = "DuplicateToken", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern int DuplicateToken(IntPtr hToken, int impersonationLevel, ref IntPtr hNewToken);
        [DllImport("advapi32.dll", EntryPoint = "RevertToSelf", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern bool RevertToSelf();
        [DllImport("kernel32.dll", EntryPoint = "CloseHandle", CharSet = CharSet.Auto)]
        private static extern bool CloseHandle(IntPtr handle);

        /// <summary>
        /// The setters are write-only, so credentials can be changed before a later Impersonate
        /// call but never read back.
        /// </summary>
        public string UserName
        {
            set { _userName = value; }
        }

        public string DomainName
        {
            set { _domainName = value; }
        }

        public string Password
        {
            set { _password = value; }
        }

        public Impersonator(string userName, string domainName, string password)
        {
            _userName = userName;
            _domainName = domainName;
            _password = password;
        }

        /// <summary>
        /// Returns true only when logon, token duplication and impersonation all complete; message
        /// stays empty on success.
        /// </summary>
        public bool Impersonate(out string message)
        {
            WindowsIdentity tempWindowsIdentity = null;
            IntPtr token = IntPtr.Zero;
            IntPtr tokenDuplicate = IntPtr.Zero;
            bool success = false;
            message = string.Empty;

            try
            {
                // Ends any impersonation already on the thread first; if that fails, nothing else
                // runs and false is returned.
                if (RevertToSelf())
                {
                    // LogonUser returns non-zero on success.
                    success = LogonUser(_userName, _domainName, _password, LOGON32_LOGON_NEW_CREDENTIALS, LOGON32_PROVIDER_DEFAULT,
                            ref token) != 0;
                    if (success)
                    {
                        if (DuplicateToken(token, SECURITY_IMPERSONATION_LEVEL, ref tokenDuplicate) != 0)
                        {
                            tempWindowsIdentity = new WindowsIdentity(tokenDuplicate);
                            impersonationContext = tempWindowsIdentity.Impersonate();
                        }
                        else
                        {
                            // The logon succeeded, so success is reset here to report the
                            // duplication failure.
                            success = false;
                            message = new System.ComponentModel.Win32Exception(Marshal.GetLastWin32Error()).Message;
                        }
                    }
                    else
                    {
                        message = new System.ComponentModel.Win32Exception(Marshal.GetLastWin32Error()).Message;
                    }
                }
                else
                {
                    message = new Win32Exception(Marshal.GetLastWin32Error()).Message;
                }
            }
            finally
            {
                // Both handles and the identity are closed on every path, including exceptions, so none leak.
                tempWindowsIdentity?.Dispose();
                if (token != IntPtr.Zero)
                {
                    CloseHandle(token);
                }
                if (tokenDuplicate != IntPtr.Zero)
                {
                    CloseHandle(tokenDuplicate);
                }
            }

            return success;
        }

        public void Dispose()
        {
            // Disposal only ends the impersonation, because Impersonate has already closed the
            // handles.
            UndoImpersonation();
        }

        private void UndoImpersonation()
        {
            // Does nothing if Impersonate never succeeded.
            if (impersonationContext != null)
            {
                impersonationContext.Undo();
            }
        }
    }
}
