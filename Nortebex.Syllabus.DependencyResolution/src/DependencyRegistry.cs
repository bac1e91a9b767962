/*
 * A Registry with no registrations, whose assembly DependencyRegistrar scans.
 */
using System;
using System.Reflection;
using StructureMap;
using Nortebex.Syllabus.Framework.Dal;

namespace Nortebex.Syllabus.DependencyResolution
{
    public class DependencyRegistry : Registry
    {
        private string GetThisAssembliesPrefix()
        {
            string asmPrefix = GetType().Assembly.GetName().Name;
            // Keeps the name up to its last dot, so Nortebex.Syllabus.DependencyResolution gives
            // Nortebex.Syllabus.
            asmPrefix = asmPrefix.Substring(0, asmPrefix.LastIndexOf("."));
            return asmPrefix;
        }
    }
}
