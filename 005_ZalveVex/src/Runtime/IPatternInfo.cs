using System;
using System.Collections.Generic;

namespace ZalveVex.Runtime
{
    /// <summary>
    /// The definition of a pattern.
    /// </summary>
    public interface IPatternInfo
    {
        /// <summary>
        /// Gets the identifier of the definition.
        /// </summary>
        Guid Id { get; }

        /// <summary>
        /// Gets the identifiers of the extension points the pattern provides.
        /// </summary>
        IEnumerable<string> ProvidedExtensionPointIds { get; }
    }

    /// <summary>
    /// The definition of an element or a collection.
    /// </summary>
    public interface IAbstractElementInfo
    {
        /// <summary>
        /// Gets the identifier of the definition.
        /// </summary>
        Guid Id { get; }

        /// <summary>
        /// Gets the extension points of the element.
        /// </summary>
        IEnumerable<IExtensionPointInfo> ExtensionPoints { get; }
    }

    /// <summary>
    /// The definition of an extension point.
    /// </summary>
    public interface IExtensionPointInfo
    {
        /// <summary>
        /// Gets the identifier of the definition.
        /// </summary>
        Guid Id { get; }

        /// <summary>
        /// Gets the identifier that a pattern providing this extension point declares.
        /// </summary>
        string RequiredExtensionPointId { get; }
    }
}
