/*
 * A string converter that offers standard values for a drop-down: the full names of the
 * non-abstract classes assignable to T, drawn from the exported types of every assembly loaded in
 * the current AppDomain and sorted by name.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;

namespace ZalveVex.Runtime.Design
{
    /// <summary>
    /// Offers the full names of the public classes that can be loaded here and implement or derive
    /// from <typeparamref name="T"/>.
    /// </summary>
    public class FullTypeTypeConverter<T> : StringConverter
    {
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            return new StandardValuesCollection(AppDomain.CurrentDomain.GetAssemblies()
                .SelectMany(assembly =>
                {
                    try
                    {
                        return assembly.GetExportedTypes();
                    }
                    catch (Exception ex) when (ex is ReflectionTypeLoadException || ex is NotSupportedException)
                    {
                        // An assembly whose exported types cannot be loaded, or that cannot list
                        // them (GetExportedTypes throws NotSupportedException for dynamic
                        // assemblies), adds no names instead of failing the whole list.
                        return new Type[0];
                    }
                })
                .Where(type => type.IsClass && !type.IsAbstract && typeof(T).IsAssignableFrom(type))
                .Select(type => type.FullName)
                .OrderBy(name => name)
                .ToList());
        }
    }
}
