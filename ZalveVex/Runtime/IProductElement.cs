using System.Collections.Generic;

namespace ZalveVex.Runtime
{
    /// <summary>
    /// An instance that has a name, properties and references: a product, an element or a collection.
    /// </summary>
    public interface IProductElement : IInstanceBase
    {
        /// <summary>
        /// Gets or sets the name of the instance.
        /// </summary>
        string InstanceName { get; set; }

        /// <summary>
        /// Gets or sets the order of the instance among its siblings.
        /// </summary>
        double InstanceOrder { get; set; }

        /// <summary>
        /// Gets the values of the properties that the definition declares.
        /// </summary>
        IEnumerable<IProperty> Properties { get; }

        /// <summary>
        /// Gets the references of the instance.
        /// </summary>
        IEnumerable<IReference> References { get; }

        /// <summary>
        /// Adds a reference of the given kind.
        /// </summary>
        IReference AddReference(string kind, string value);
    }

    /// <summary>
    /// The value of a property of an instance.
    /// </summary>
    public interface IProperty
    {
        /// <summary>
        /// Gets the name of the property definition.
        /// </summary>
        string DefinitionName { get; }

        /// <summary>
        /// Gets or sets the value, as text.
        /// </summary>
        string RawValue { get; set; }
    }

    /// <summary>
    /// A reference from an instance to something outside the product state.
    /// </summary>
    public interface IReference
    {
        /// <summary>
        /// Gets the kind of the reference: the full name of its provider type.
        /// </summary>
        string Kind { get; }

        /// <summary>
        /// Gets the referenced value, as text.
        /// </summary>
        string Value { get; }
    }
}
