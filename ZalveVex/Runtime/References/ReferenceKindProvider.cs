using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace ZalveVex.Runtime.References
{
    /// <summary>
    /// A kind of reference, <typeparamref name="TKind"/>, whose values are of type <typeparamref name="TValue"/>.
    /// </summary>
    public abstract class ReferenceKindProvider<TKind, TValue>
        where TKind : ReferenceKindProvider<TKind, TValue>
    {
        /// <summary>
        /// Gets the name that the references of this kind carry.
        /// </summary>
        public static string Kind
        {
            get { return typeof(TKind).FullName; }
        }

        /// <summary>
        /// Adds a reference of this kind to the element.
        /// </summary>
        public static IReference AddReference(IProductElement element, TValue value)
        {
            return element.AddReference(Kind, TypeDescriptor.GetConverter(typeof(TValue)).ConvertToInvariantString(value));
        }

        /// <summary>
        /// Gets the values of the element's references of this kind.
        /// </summary>
        public static IEnumerable<TValue> GetReferences(IProductElement element)
        {
            var converter = TypeDescriptor.GetConverter(typeof(TValue));
            return element.References
                .Where(reference => reference.Kind == Kind)
                .Select(reference => (TValue)converter.ConvertFromInvariantString(reference.Value))
                .ToList();
        }
    }
}
