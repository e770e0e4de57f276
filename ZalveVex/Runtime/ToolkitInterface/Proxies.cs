using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace ZalveVex.Runtime.ToolkitInterface
{
    /// <summary>
    /// Reads and writes the properties of the instance behind a toolkit interface.
    /// </summary>
    public interface IPropertyProxy<T>
    {
        /// <summary>
        /// Gets the value of the property that the expression names.
        /// </summary>
        TProperty GetValue<TProperty>(Expression<Func<TProperty>> property);

        /// <summary>
        /// Sets the value of the property that the expression names.
        /// </summary>
        void SetValue<TProperty>(Expression<Func<TProperty>> property, TProperty value);
    }

    /// <summary>
    /// The proxy of a product.
    /// </summary>
    public interface IProductProxy<T> : IPropertyProxy<T>
    {
        /// <summary>
        /// Gets the view of the type <typeparamref name="TView"/>.
        /// </summary>
        TView GetView<TView>(Expression<Func<TView>> view, Func<IView, TView> viewProxyFactory);
    }

    /// <summary>
    /// The proxy of a view.
    /// </summary>
    public interface IContainerProxy<T>
    {
        /// <summary>
        /// Gets the element of the type <typeparamref name="TElement"/>, or null.
        /// </summary>
        TElement GetElement<TElement>(Expression<Func<TElement>> element, Func<IAbstractElement, TElement> elementProxyFactory);

        /// <summary>
        /// Creates a collection of the type <typeparamref name="TElement"/>.
        /// </summary>
        TElement CreateCollection<TElement>(string name, Action<TElement> initializer, bool raiseInstantiateEvents) where TElement : class;

        /// <summary>
        /// Creates an element of the type <typeparamref name="TElement"/>.
        /// </summary>
        TElement CreateElement<TElement>(string name, Action<TElement> initializer, bool raiseInstantiateEvents) where TElement : class;
    }

    /// <summary>
    /// The proxy of an element or a collection.
    /// </summary>
    public interface IAbstractElementProxy<T> : IPropertyProxy<T>, IContainerProxy<T>
    {
        /// <summary>
        /// Gets the elements of the type <typeparamref name="TElement"/>.
        /// </summary>
        IEnumerable<TElement> GetElements<TElement>(Expression<Func<IEnumerable<TElement>>> elements, Func<IAbstractElement, TElement> elementProxyFactory);

        /// <summary>
        /// Gets the extension product of the type <typeparamref name="TProduct"/>, or null.
        /// </summary>
        TProduct GetExtension<TProduct>(Expression<Func<TProduct>> extension, Func<IProduct, TProduct> productProxyFactory);

        /// <summary>
        /// Creates an extension product of an installed toolkit.
        /// </summary>
        TProduct CreateExtension<TProduct>(string name, Guid productId, string toolkitId, Action<TProduct> initializer, bool raiseInstantiateEvents) where TProduct : class;
    }
}
