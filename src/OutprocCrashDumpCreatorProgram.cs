using Enterprise.Common;
using Enterprise.Common.Logging;

namespace Enterprise.OutprocCrashDumpCreator
{
    /// <summary>
    /// This program is used to create a dump for a process.<br/>
    /// It is needed because preparing the parameters via LDM and calling CreateCrashDumpForProcess LDM for the creation
    /// of the dump file may cause a "Too many Enters when unrolling the dead lock stack./5" alert in some circumstances.<br/>
    /// </summary>
    internal static class OutprocCrashDumpCreatorProgram
    {
        /// <summary>
        /// Arguments are positional: dumpFileName processId smallDump creatorProcessSid, then
        /// optional maxAttempts and is64BitProcess.
        /// </summary>
        public static void Main(string[] args)
        {
            // ARGS: dumpFileName processId smallDump creatorProcessSid [maxAttempts] [is64BitProcess]
            using (CreateAssemblyResolver())
            {
                // Runs inside the resolver scope so assembly loads during dump creation can be
                // resolved; the resolver is disposed afterwards.
                OutprocCrashDumpCreator.CreateDump(args);
            }
        }

        /// <summary>Creates the appdomain assembly resolver.</summary>
        /// <returns>The appdomain assembly resolver.</returns>
        private static AppDomainCodeBaseAssemblyResolver CreateAssemblyResolver()
        {
            // The x64 resolver is used whatever bitness the target process has.
            return AppDomainCodeBaseAssemblyResolverFactory.CreateX64AssemblyResolver(new EmptyComponentLogger());
        }
    }
}
