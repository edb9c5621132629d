/*
 * Retries failed assembly loads from one folder by hooking the current AppDomain's AssemblyResolve
 * event from construction until Dispose.
 */
using System;
using System.IO;
using System.Reflection;

namespace Enterprise.Common
{
    /// <summary>Resolves assemblies from a code base folder until disposed.</summary>
    public class AppDomainCodeBaseAssemblyResolver : IDisposable
    {
        private readonly string codeBase;

        public AppDomainCodeBaseAssemblyResolver(string codeBase)
        {
            this.codeBase = codeBase;
            AppDomain.CurrentDomain.AssemblyResolve += this.Resolve;
        }

        public void Dispose()
        {
            AppDomain.CurrentDomain.AssemblyResolve -= this.Resolve;
        }

        private Assembly Resolve(object sender, ResolveEventArgs args)
        {
            string path = Path.Combine(this.codeBase, new AssemblyName(args.Name).Name + ".dll");
            // Null reports the assembly as not found here.
            return File.Exists(path) ? Assembly.LoadFrom(path) : null;
        }
    }
}
