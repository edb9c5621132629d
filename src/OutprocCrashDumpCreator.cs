using System;

using Enterprise.Common;
using Enterprise.Common.Interop.Interfaces;
using Enterprise.Common.Interop.PostMortemDebugging;
using Enterprise.Common.Logging;
using Enterprise.Common.PostMortemDebugging;

namespace Enterprise.OutprocCrashDumpCreator
{
    /// <summary>
    /// This program is used to create a dump for a process.<br/>
    /// It is needed because preparing the parameters via LDM and calling CreateCrashDumpForProcess LDM for the creation
    /// of the dump file may cause a "Too many Enters when unrolling the dead lock stack./5" alert in some circumstances.<br/>
    /// </summary>
    internal static class OutprocCrashDumpCreator
    {
        /// <summary>
        /// Expects at least four arguments in order: dump path, process id, small-dump flag and
        /// requester SID; fewer than four throws IndexOutOfRangeException before any dump work
        /// starts.
        /// </summary>
        public static void CreateDump(string[] args)
        {
            AdvancedGuard.CheckValuesNotNull(new { args });
            string dumpFileName = args[0];
            int processId = Convert.ToInt32(args[1]);
            bool smallDump = Convert.ToBoolean(args[2]);
            string creatorProcessSid = args[3];
            // Optional fifth argument; callers that pass only four arguments get three attempts,
            // so older invocations keep their behaviour.
            int maxAttempts = (args.Length > 4) ? int.Parse(args[4]) : 3; // use 3 as default for backward compatibility reasons
            // Optional sixth argument; when absent the target is treated as a 32-bit process.
            bool is64BitProcess = (args.Length > 5) ? Convert.ToBoolean(args[5]) : false;
            // Disposing the creator ends its use with the using block, even if the dump attempt
            // throws.
            using (var dumpCreator = new CrashDumpCreator(new NullInteropLogger(), maxAttempts, is64BitProcess))
            {
                dumpCreator.CreateDumpForProcess(processId, smallDump, creatorProcessSid, dumpFileName);
            }
        }
    }
}
