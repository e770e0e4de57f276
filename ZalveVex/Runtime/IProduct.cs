using System;
using System.Collections.Generic;

namespace ZalveVex.Runtime
{
    /// <summary>
    /// An instance of a pattern: a product at the root of the state, or an extension product
    /// under an element.
    /// </summary>
    public interface IProduct : IProductElement
    {
        /// <summary>
        /// Gets the definition of the product.
        /// </summary>
        IPatternInfo Info { get; }

        /// <summary>
        /// Gets the toolkit the product comes from.
        /// </summary>
        IProductToolkitInfo ToolkitInfo { get; }

        /// <summary>
        /// Gets the views of the product.
        /// </summary>
        IEnumerable<IView> Views { get; }

        /// <summary>
        /// Gets or sets the view currently shown.
        /// </summary>
        IView CurrentView { get; set; }
    }

    /// <summary>
    /// The toolkit that a product comes from.
    /// </summary>
    public interface IProductToolkitInfo
    {
        /// <summary>
        /// Gets the extension identifier of the toolkit.
        /// </summary>
        string Identifier { get; }
    }

    /// <summary>
    /// An instance that holds elements and collections: a view or an element.
    /// </summary>
    public interface IElementContainer : IInstanceBase
    {
        /// <summary>
        /// Gets the elements and collections it holds.
        /// </summary>
        IEnumerable<IAbstractElement> Elements { get; }

        /// <summary>
        /// Creates an element of the given definition.
        /// </summary>
        IElement CreateElement(Guid definitionId, string instanceName);

        /// <summary>
        /// Creates a collection of the given definition.
        /// </summary>
        ICollection CreateCollection(Guid definitionId, string instanceName);
    }

    /// <summary>
    /// A view of a product.
    /// </summary>
    public interface IView : IElementContainer
    {
        /// <summary>
        /// Gets the product that owns the view.
        /// </summary>
        IProduct Product { get; }
    }

    /// <summary>
    /// An element or a collection.
    /// </summary>
    public interface IAbstractElement : IProductElement, IElementContainer
    {
        /// <summary>
        /// Gets the definition of the element.
        /// </summary>
        IAbstractElementInfo Info { get; }

        /// <summary>
        /// Gets the view that holds the element, directly or through its parents.
        /// </summary>
        IView View { get; }

        /// <summary>
        /// Gets the product at the root of the state that holds the element.
        /// </summary>
        IProduct Root { get; }

        /// <summary>
        /// Gets the products that extend the element.
        /// </summary>
        IEnumerable<IProduct> ExtensionProducts { get; }

        /// <summary>
        /// Creates a product of an installed toolkit as an extension of the element.
        /// </summary>
        IProduct CreateExtension(Guid productId, string toolkitId, string instanceName);
    }

    /// <summary>
    /// An element.
    /// </summary>
    public interface IElement : IAbstractElement
    {
    }

    /// <summary>
    /// A collection.
    /// </summary>
    public interface ICollection : IAbstractElement
    {
    }
}
