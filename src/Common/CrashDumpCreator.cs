/*
 * Writes memory dumps of other processes through MiniDumpWriteDump, holding debug privileges from
 * construction until Dispose, and retries each failed write a fixed number of times.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using Enterprise.Common.Interop.Interfaces;
using Enterprise.Common.Interop.PostMortemDebugging;

namespace Enterprise.Common.PostMortemDebugging
{
    /// <summary>Writes crash dumps of other processes, in debug mode until disposed.</summary>
    public sealed class CrashDumpCreator : IDisposable
    {
        private readonly int maxAttempts;

        public CrashDumpCreator(NullInteropLogger logger, int maxAttempts, bool is64BitProcess)
        {
            this.maxAttempts = maxAttempts;
            // Debug mode enables the privilege needed to open other users' processes for dumping.
            Process.EnterDebugMode();
        }

        public void Dispose()
        {
            Process.LeaveDebugMode();
        }

        /// <summary>Writes the dump in up to maxAttempts attempts; throws Win32Exception when all fail.</summary>
        public void CreateDumpForProcess(int processId, bool smallDump, string creatorProcessSid, string dumpFileName)
        {
            using (Process process = Process.GetProcessById(processId))
            {
                for (int attempt = 0; attempt < this.maxAttempts; attempt++)
                {
                    // File.Create truncates, so each retry starts from an empty file.
                    using (FileStream file = File.Create(dumpFileName))
                    {
                        // Dump type 0 is MiniDumpNormal and 2 adds full memory.
                        if (NativeMethods.MiniDumpWriteDump(process.Handle, processId, file.SafeFileHandle, smallDump ? 0 : 2, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero))
                        {
                            return;
                        }
                    }
                }
            }

            // Also reached when maxAttempts is zero; the exception carries the last Win32 error.
            throw new Win32Exception();
        }
    }
}
