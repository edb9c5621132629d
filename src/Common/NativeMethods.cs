/*
 * Declares the dbghelp.dll export used to write minidumps.
 */
using System;
using System.Runtime.InteropServices;
using Microsoft.Win32.SafeHandles;

namespace Enterprise.Common.Interop.PostMortemDebugging
{
    /// <summary>Imports of dbghelp.dll.</summary>
    public static class NativeMethods
    {
        /// <summary>
        /// SetLastError keeps the native error for a parameterless Win32Exception to report.
        /// </summary>
        [DllImport("dbghelp.dll", SetLastError = true)]
        public static extern bool MiniDumpWriteDump(IntPtr process, int processId, SafeFileHandle file, int dumpType, IntPtr exceptionParam, IntPtr userStreamParam, IntPtr callbackParam);
    }
}
