using System;

namespace ZalveVex.Runtime.ToolkitInterface
{
    /// <summary>
    /// Binds a toolkit interface to the definition it was generated from and to its proxy type.
    /// </summary>
    [AttributeUsage(AttributeTargets.Interface, AllowMultiple = false, Inherited = false)]
    public class ToolkitInterfaceAttribute : Attribute
    {
        /// <summary>
        /// Gets or sets the extension identifier of the toolkit.
        /// </summary>
        public string ExtensionId { get; set; }

        /// <summary>
        /// Gets or sets the identifier of the definition.
        /// </summary>
        public string DefinitionId { get; set; }

        /// <summary>
        /// Gets or sets the type that implements the interface over an instance.
        /// </summary>
        public Type ProxyType { get; set; }
    }

    /// <summary>
    /// Marks the proxy type that implements a toolkit interface.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public class ToolkitInterfaceProxyAttribute : Attribute
    {
        /// <summary>
        /// Gets or sets the extension identifier of the toolkit.
        /// </summary>
        public string ExtensionId { get; set; }

        /// <summary>
        /// Gets or sets the identifier of the definition.
        /// </summary>
        public string DefinitionId { get; set; }

        /// <summary>
        /// Gets or sets the proxy type.
        /// </summary>
        public Type ProxyType { get; set; }
    }
}
