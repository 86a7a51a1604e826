/*
 * Hooks the AppDomain resource and assembly resolve events the first time the class is touched,
 * then loads a companion assembly named after the executing assembly's simple name plus '&'. The
 * assembly resolver builds that companion from a decoded embedded resource stream, so the static
 * constructor's Assembly.Load depends on it. The resource resolver answers resource lookups from
 * the loaded companion. Initialize is empty; calling it only forces the static constructor to run.
 */
using System;
using System.IO.Ports;
using System.IO;
using System.IO.Compression;
using System.Security.Cryptography;
using System.Reflection;

namespace App
{
    internal class EmbeddedAssemblyLoader
    {
        private static readonly Assembly resourceAssembly;
        static EmbeddedAssemblyLoader()
        {
            // The handlers must be attached before Assembly.Load below, because that load can only
            // succeed through OnAssemblyResolve.
            AppDomain.CurrentDomain.ResourceResolve += OnResourceResolve;
            AppDomain.CurrentDomain.AssemblyResolve += OnAssemblyResolve;
            // executing assembly
            Assembly executingAssembly = Assembly.GetExecutingAssembly();
            string resourceName = GetResourceAssemblyName(executingAssembly);
            resourceAssembly = Assembly.Load(resourceName);
        }

        internal static void Initialize()
        {
        }

        // Methods
        private static Assembly OnAssemblyResolve(object sender, ResolveEventArgs args)
        {
            // executing assembly
            Assembly executingAssembly = Assembly.GetExecutingAssembly();
            string resourceName = GetResourceAssemblyName(executingAssembly);
            if (args.Name.StartsWith(resourceName))
            {
                Stream resourceStream = executingAssembly.GetManifestResourceStream(resourceName);
                byte[] rawAssembly = App.Localization.StreamDecoder.Decode(97L, resourceStream);
                return Assembly.Load(rawAssembly);
            }
            return null;
        }

        private static string GetResourceAssemblyName(Assembly assembly)
        {
            string name = assembly.FullName;
            int separatorIndex = name.IndexOf(',');
            if (separatorIndex >= 0)
            {
                name = name.Substring(0, separatorIndex);
            }
            return (name + '&');
        }
     
        private static Assembly OnResourceResolve(object sender, ResolveEventArgs args)
        {
            if (resourceAssembly != null)
            {
                foreach (string manifestResourceName in resourceAssembly.GetManifestResourceNames())
                {
                    if (manifestResourceName == args.Name)
                    {
                        return resourceAssembly;
                    }
                }
                return null;
            }
            // Returns null when the companion assembly is not loaded.
            return resourceAssembly;
        }
    }
}
