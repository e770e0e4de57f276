using System;
using System.ComponentModel.Composition;

namespace ZalveVex.Runtime.Guidance
{
    /// <summary>
    /// Names a guidance extension: the identifier of its toolkit and the name shown for it.
    /// </summary>
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public class GuidanceExtensionAttribute : Attribute
    {
        /// <summary>
        /// Creates the attribute for the extension identifier.
        /// </summary>
        public GuidanceExtensionAttribute(string id)
        {
            this.Id = id;
        }

        /// <summary>
        /// Gets the extension identifier.
        /// </summary>
        public string Id { get; private set; }

        /// <summary>
        /// Gets or sets the name shown for the guidance.
        /// </summary>
        public string DefaultName { get; set; }
    }
}
