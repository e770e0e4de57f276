using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using System.Reflection;

namespace ZalveVex.Runtime.Composition
{
    /// <summary>
    /// The parts of toolkit assemblies, for composition.
    /// </summary>
    public static class ToolkitCatalog
    {
        /// <summary>
        /// Creates a catalog of the types of the assemblies that can be loaded here: a type whose
        /// dependencies are missing, such as a WPF wizard where WPF is absent, is left out.
        /// </summary>
        public static TypeCatalog Create(params Assembly[] assemblies)
        {
            return new TypeCatalog(assemblies.SelectMany(GetLoadableTypes));
        }

        /// <summary>
        /// Gets the types of the assembly that can be loaded here.
        /// </summary>
        public static IEnumerable<Type> GetLoadableTypes(Assembly assembly)
        {
            try
            {
                return assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException ex)
            {
                return ex.Types.Where(type => type != null).ToArray();
            }
        }
    }
}
