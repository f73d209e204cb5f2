using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Threading;

namespace SYRIVO.MELTENEX.Kommunikation
{
    /// <summary>
    /// Calls into the Windows API and thread helpers used by the pipe server and the DOPE client.
    /// </summary>
    public static class Win32
    {
        private const uint TOKEN_QUERY = 0x0008;

        [DllImport("advapi32.dll", SetLastError = true)]
        private static extern bool OpenProcessToken(IntPtr _processHandle, uint _desiredAccess, out IntPtr _tokenHandle);

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool CloseHandle(IntPtr _handle);

        /// <summary>
        /// Owner of the process as "DOMAIN\User", the form WindowsIdentity.Name has.
        /// </summary>
        public static string GetProcessOwner(int _processId)
        {
            using (Process prozess = Process.GetProcessById(_processId))
            {
                IntPtr token;
                if (!OpenProcessToken(prozess.Handle, TOKEN_QUERY, out token))
                    throw new Win32Exception(Marshal.GetLastWin32Error());
                try
                {
                    using (WindowsIdentity identity = new WindowsIdentity(token))
                        return identity.Name;
                }
                finally
                {
                    CloseHandle(token);
                }
            }
        }

        /// <summary>
        /// Starts _thread with _parameter and checks every _intervallMs milliseconds whether it has ended.
        /// When it is still running after _timeoutMs milliseconds, the thread is aborted and
        /// _beiTimeout is called with _parameter (when one was given), e.g. to close a stream the thread waits on.
        /// </summary>
        public static void PollCheck(int _intervallMs, int _timeoutMs, Thread _thread, object _parameter, Action<object> _beiTimeout)
        {
            _thread.Start(_parameter);
            Stopwatch uhr = Stopwatch.StartNew();
            while (!_thread.Join(_intervallMs))
            {
                if (uhr.ElapsedMilliseconds >= _timeoutMs)
                {
                    _thread.Abort();
                    if (_parameter != null && _beiTimeout != null)
                        _beiTimeout(_parameter);
                    return;
                }
            }
        }
    }
}
