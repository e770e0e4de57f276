/*
 * Connects generated toolkit interfaces to runtime instances. ProxyFor wraps a product, view or
 * element in a proxy. The proxy resolves a property by the member its lambda names. It finds child
 * views, elements and extension products by the definition Id in the ToolkitInterfaceAttribute on
 * the requested type. As<T> turns an instance into a toolkit interface by building that
 * attribute's ProxyType around it, but only after IsDefinedBy confirms the definition. Proxies
 * hold nothing but their target and cache nothing, so every call queries the instance again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;

namespace ZalveVex.Runtime.ToolkitInterface
{
    /// <summary>
    /// Joins the toolkit interfaces to the instances of the product state.
    /// </summary>
    public static class ToolkitInterfaceLayer
    {
        /// <summary>
        /// Gets the proxy that reaches the product's properties and views.
        /// </summary>
        public static IProductProxy<T> ProxyFor<T>(this IProduct target)
        {
            // Every call creates a new proxy, and the proxy keeps no state besides the target.
            return new ProductProxy<T>(target);
        }

        /// <summary>
        /// Gets the proxy that reaches the view's elements.
        /// </summary>
        public static IContainerProxy<T> ProxyFor<T>(this IView target)
        {
            return new ContainerProxy<T>(target);
        }

        /// <summary>
        /// Gets the proxy that reaches the element's properties, elements and extensions.
        /// </summary>
        public static IAbstractElementProxy<T> ProxyFor<T>(this IAbstractElement target)
        {
            return new AbstractElementProxy<T>(target);
        }

        /// <summary>
        /// Gets the instance as <typeparamref name="T"/>: wrapped in the proxy type of a toolkit
        /// interface whose definition it was created from, or as the runtime interface it
        /// implements; otherwise null.
        /// </summary>
        public static T As<T>(this IInstanceBase instance) where T : class
        {
            // A null instance gives null instead of throwing.
            if (instance == null)
            {
                return null;
            }

            var toolkitInterface = GetToolkitInterface(typeof(T));
            // With no ToolkitInterfaceAttribute on T this is a plain cast: As<IProduct>() returns
            // the instance itself when it implements IProduct, and null otherwise.
            if (toolkitInterface == null)
            {
                return instance as T;
            }

            // An instance made from another definition gives null, not an exception; new Guid
            // throws FormatException if the attribute's DefinitionId is not GUID text.
            if (!IsDefinedBy(instance, new Guid(toolkitInterface.DefinitionId)))
            {
                return null;
            }

            // NonPublic lets the proxy's constructor be internal or private, but it must take one
            // argument that accepts the instance, or Activator throws MissingMethodException.
            return (T)Activator.CreateInstance(toolkitInterface.ProxyType, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object[] { instance }, CultureInfo.InvariantCulture);
        }

        internal static ToolkitInterfaceAttribute GetToolkitInterface(Type type)
        {
            // Only an attribute declared on the type itself counts (inherit is false), and
            // AllowMultiple = false allows at most one.
            return (ToolkitInterfaceAttribute)type.GetCustomAttributes(typeof(ToolkitInterfaceAttribute), false).FirstOrDefault();
        }

        internal static Guid GetDefinitionId(Type type)
        {
            var toolkitInterface = GetToolkitInterface(type);
            // The proxies depend on this throw: asking for a view, element or extension through a
            // type that is not a toolkit interface raises NotSupportedException instead of
            // returning null.
            if (toolkitInterface == null)
            {
                throw new NotSupportedException(string.Format(CultureInfo.CurrentCulture, "The type '{0}' is not a toolkit interface.", type));
            }

            return new Guid(toolkitInterface.DefinitionId);
        }

        /// <summary>
        /// An instance is defined by its own definition; an extension product also by the extension
        /// point of its owning element that it provides.
        /// </summary>
        internal static bool IsDefinedBy(IInstanceBase instance, Guid definitionId)
        {
            if (instance.DefinitionId == definitionId)
            {
                return true;
            }

            var product = instance as IProduct;
            var owner = instance.Parent as IAbstractElement;
            // The second route needs a product whose parent is an abstract element, and both must
            // have Info; any other instance fails here.
            if (product == null || owner == null || product.Info == null || owner.Info == null)
            {
                return false;
            }

            // Example: the owner declares extension point D, which requires R, and the product's
            // Info lists R among ProvidedExtensionPointIds; then IsDefinedBy(product, D) is true
            // even though the product's own DefinitionId is not D.
            return owner.Info.ExtensionPoints
                .Where(extensionPoint => extensionPoint.Id == definitionId)
                .Any(extensionPoint => product.Info.ProvidedExtensionPointIds.Contains(extensionPoint.RequiredExtensionPointId));
        }

        /// <summary>
        /// Runtime interface properties are tried before the definition's declared properties, so a
        /// declared property named like InstanceName is never reached.
        /// </summary>
        private class PropertyProxy<T> : IPropertyProxy<T>
        {
            private readonly IProductElement target;

            public PropertyProxy(IProductElement target)
            {
                this.target = target;
            }

            public TProperty GetValue<TProperty>(Expression<Func<TProperty>> property)
            {
                var name = GetName(property);
                var member = FindRuntimeProperty(name);
                if (member != null)
                {
                    // The runtime value is cast, not converted, so TProperty must match the
                    // runtime property's type, e.g. string for InstanceName.
                    return (TProperty)member.GetValue(this.target, null);
                }

                var value = FindProperty(name).RawValue;
                // A null RawValue reads as default(TProperty): 0 for int, null for string.
                if (value == null)
                {
                    return default(TProperty);
                }

                // Text is parsed in the invariant culture, so "1.5" reads as 1.5 under any current
                // culture; text the converter cannot parse throws.
                return (TProperty)TypeDescriptor.GetConverter(typeof(TProperty)).ConvertFromInvariantString(value);
            }

            public void SetValue<TProperty>(Expression<Func<TProperty>> property, TProperty value)
            {
                var name = GetName(property);
                var member = FindRuntimeProperty(name);
                if (member != null)
                {
                    member.SetValue(this.target, value, null);
                    return;
                }

                // Null is stored as a null RawValue so that GetValue reads it back as default; any
                // other value is written as invariant text, which GetValue parses back.
                FindProperty(name).RawValue = value == null ? null : TypeDescriptor.GetConverter(typeof(TProperty)).ConvertToInvariantString(value);
            }

            private PropertyInfo FindRuntimeProperty(string name)
            {
                // Only interfaces in the same namespace as IInstanceBase are searched; the first
                // one that has a property with this name wins.
                return this.target.GetType().GetInterfaces()
                    .Where(type => type.Namespace == typeof(IInstanceBase).Namespace)
                    .Select(type => type.GetProperty(name))
                    .FirstOrDefault(member => member != null);
            }

            private IProperty FindProperty(string name)
            {
                // With duplicate definition names, the first property wins; an unknown name throws
                // NotSupportedException.
                var property = this.target.Properties.FirstOrDefault(p => p.DefinitionName == name);
                if (property == null)
                {
                    throw new NotSupportedException(string.Format(CultureInfo.CurrentCulture, "The instance '{0}' has no property '{1}'.", this.target.InstanceName, name));
                }

                return property;
            }
        }

        private class ProductProxy<T> : PropertyProxy<T>, IProductProxy<T>
        {
            /// <summary>
            /// This is kept apart from the base field because the base stores only IProductElement,
            /// which has no Views.
            /// </summary>
            private readonly IProduct target;

            public ProductProxy(IProduct target)
                : base(target)
            {
                this.target = target;
            }

            public TView GetView<TView>(Expression<Func<TView>> view, Func<IView, TView> viewProxyFactory)
            {
                var definitionId = GetDefinitionId(typeof(TView));
                // The first view made from TView's definition is used; when none exists the
                // factory is not called and default (null) is returned.
                var instance = this.target.Views.FirstOrDefault(v => v.DefinitionId == definitionId);
                return instance == null ? default(TView) : viewProxyFactory(instance);
            }
        }

        private class ContainerProxy<T> : IContainerProxy<T>
        {
            /// <summary>
            /// Typed as IElementContainer, so the same code serves views through ProxyFor(IView)
            /// and elements through AbstractElementProxy.
            /// </summary>
            private readonly IElementContainer target;

            public ContainerProxy(IElementContainer target)
            {
                this.target = target;
            }

            public TElement GetElement<TElement>(Expression<Func<TElement>> element, Func<IAbstractElement, TElement> elementProxyFactory)
            {
                var definitionId = GetDefinitionId(typeof(TElement));
                var instance = this.target.Elements.FirstOrDefault(e => e.DefinitionId == definitionId);
                return instance == null ? default(TElement) : elementProxyFactory(instance);
            }

            public IEnumerable<TElement> GetElements<TElement>(Expression<Func<IEnumerable<TElement>>> elements, Func<IAbstractElement, TElement> elementProxyFactory)
            {
                var definitionId = GetDefinitionId(typeof(TElement));
                // ToList takes a snapshot, so elements created later do not show up in the
                // returned list.
                return this.target.Elements.Where(e => e.DefinitionId == definitionId).Select(elementProxyFactory).ToList();
            }

            public TElement CreateCollection<TElement>(string name, Action<TElement> initializer, bool raiseInstantiateEvents) where TElement : class
            {
                return Initialize(this.target.CreateCollection(GetDefinitionId(typeof(TElement)), name), initializer);
            }

            public TElement CreateElement<TElement>(string name, Action<TElement> initializer, bool raiseInstantiateEvents) where TElement : class
            {
                return Initialize(this.target.CreateElement(GetDefinitionId(typeof(TElement)), name), initializer);
            }

            /// <summary>
            /// The new instance is wrapped with As&lt;TElement&gt;, so if it is not defined by
            /// TElement's definition, both the initializer and the caller receive null. The
            /// initializer runs on the proxy, so its writes go to the new instance.
            /// </summary>
            protected static TElement Initialize<TElement>(IInstanceBase instance, Action<TElement> initializer) where TElement : class
            {
                var element = instance.As<TElement>();
                if (initializer != null)
                {
                    initializer(element);
                }

                return element;
            }
        }

        private class AbstractElementProxy<T> : ContainerProxy<T>, IAbstractElementProxy<T>
        {
            private readonly IAbstractElement target;
            /// <summary>
            /// C# allows one base class, so element property access is delegated to a PropertyProxy
            /// over the same target.
            /// </summary>
            private readonly PropertyProxy<T> properties;

            public AbstractElementProxy(IAbstractElement target)
                : base(target)
            {
                this.target = target;
                this.properties = new PropertyProxy<T>(target);
            }

            public TProperty GetValue<TProperty>(Expression<Func<TProperty>> property)
            {
                return this.properties.GetValue(property);
            }

            public void SetValue<TProperty>(Expression<Func<TProperty>> property, TProperty value)
            {
                this.properties.SetValue(property, value);
            }

            public TProduct GetExtension<TProduct>(Expression<Func<TProduct>> extension, Func<IProduct, TProduct> productProxyFactory)
            {
                var definitionId = GetDefinitionId(typeof(TProduct));
                // IsDefinedBy matches an extension either by its own definition or by the
                // extension point it provides on this element.
                var instance = this.target.ExtensionProducts.FirstOrDefault(p => IsDefinedBy(p, definitionId));
                return instance == null ? default(TProduct) : productProxyFactory(instance);
            }

            public TProduct CreateExtension<TProduct>(string name, Guid productId, string toolkitId, Action<TProduct> initializer, bool raiseInstantiateEvents) where TProduct : class
            {
                // The created product is wrapped through As<TProduct>, so it comes back null
                // unless IsDefinedBy accepts it for TProduct's definition.
                return Initialize(this.target.CreateExtension(productId, toolkitId, name), initializer);
            }
        }

        /// <summary>
        /// Accepts () =&gt; this.Name, giving "Name", and a body wrapped in a conversion such as ()
        /// =&gt; (object)this.Count, which the compiler builds as a UnaryExpression; any other
        /// body, such as a method call, fails the cast with InvalidCastException.
        /// </summary>
        private static string GetName(LambdaExpression expression)
        {
            var body = expression.Body as UnaryExpression;
            var member = (MemberExpression)(body != null ? body.Operand : expression.Body);
            return member.Member.Name;
        }
    }
}
