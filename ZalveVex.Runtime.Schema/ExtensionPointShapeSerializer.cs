using System.CodeDom.Compiler;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;

namespace ZalveVex.Runtime.Schema
{
    /// <summary>
    /// DomainXmlSerializer Directive
    /// This DomainXmlSerializer is responsible for serializing all ExtensionPointShape objects that are instances of the ExtensionPointShape class
    /// </summary>
    internal class ExtensionPointShapeSerializer : ExtensionPointShapeSerializerBase
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public ExtensionPointShapeSerializer()
        {
        }
    }
}
