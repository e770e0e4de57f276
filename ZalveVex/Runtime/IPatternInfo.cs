using System;
using System.Collections.Generic;

namespace ZalveVex.Runtime
{
    /// <summary>
    /// A definition of a pattern model: a pattern, view, element, collection, extension point or property.
    /// </summary>
    public interface INamedElementInfo
    {
        /// <summary>
        /// Gets the identifier of the definition.
        /// </summary>
        Guid Id { get; }

        /// <summary>
        /// Gets the name of the definition.
        /// </summary>
        string Name { get; }
    }

    /// <summary>
    /// The definition of a property.
    /// </summary>
    public interface IPropertyInfo : INamedElementInfo
    {
        /// <summary>
        /// Gets the full name of the property's type.
        /// </summary>
        string Type { get; }

        /// <summary>
        /// Gets the value a new instance starts with, as text.
        /// </summary>
        string DefaultValue { get; }
    }

    /// <summary>
    /// The definition of something that holds elements and extension points: a view or an element.
    /// </summary>
    public interface IElementInfoContainer : INamedElementInfo
    {
        /// <summary>
        /// Gets the elements and collections it holds.
        /// </summary>
        IEnumerable<IAbstractElementInfo> Elements { get; }

        /// <summary>
        /// Gets the extension points it holds.
        /// </summary>
        IEnumerable<IExtensionPointInfo> ExtensionPoints { get; }
    }

    /// <summary>
    /// The definition of a pattern.
    /// </summary>
    public interface IPatternInfo : INamedElementInfo
    {
        /// <summary>
        /// Gets the properties of the pattern.
        /// </summary>
        IEnumerable<IPropertyInfo> Properties { get; }

        /// <summary>
        /// Gets the views of the pattern.
        /// </summary>
        IEnumerable<IViewInfo> Views { get; }

        /// <summary>
        /// Gets the identifiers of the extension points the pattern provides.
        /// </summary>
        IEnumerable<string> ProvidedExtensionPointIds { get; }
    }

    /// <summary>
    /// The definition of a view.
    /// </summary>
    public interface IViewInfo : IElementInfoContainer
    {
        /// <summary>
        /// Gets whether the view is the one a product shows first.
        /// </summary>
        bool IsDefault { get; }
    }

    /// <summary>
    /// The definition of an element or a collection.
    /// </summary>
    public interface IAbstractElementInfo : IElementInfoContainer
    {
        /// <summary>
        /// Gets the properties of the element.
        /// </summary>
        IEnumerable<IPropertyInfo> Properties { get; }

        /// <summary>
        /// Gets whether the definition is of a collection.
        /// </summary>
        bool IsCollection { get; }

        /// <summary>
        /// Gets whether an instance is created with its parent.
        /// </summary>
        bool AutoCreate { get; }
    }

    /// <summary>
    /// The definition of an extension point.
    /// </summary>
    public interface IExtensionPointInfo : INamedElementInfo
    {
        /// <summary>
        /// Gets the identifier that a pattern providing this extension point declares.
        /// </summary>
        string RequiredExtensionPointId { get; }
    }
}
