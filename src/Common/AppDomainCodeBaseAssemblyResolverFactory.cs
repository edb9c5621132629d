using System;
using System.IO;
using Enterprise.Common.Logging;

namespace Enterprise.Common
{
    /// <summary>Creates assembly resolvers.</summary>
    public static class AppDomainCodeBaseAssemblyResolverFactory
    {
        /// <summary>Creates a resolver over the x64 folder of the program.</summary>
        public static AppDomainCodeBaseAssemblyResolver CreateX64AssemblyResolver(EmptyComponentLogger logger)
        {
            return new AppDomainCodeBaseAssemblyResolver(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "x64"));
        }
    }
}
