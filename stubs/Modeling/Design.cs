// Stand-in for the modeling framework of the Visual Studio SDK (Microsoft.VisualStudio.Modeling.Design):
// the attributes that name a display text by its resource key; the key stands for the text.
using System;
using System.ComponentModel;

namespace Microsoft.VisualStudio.Modeling.Design
{
    [AttributeUsage(AttributeTargets.All, AllowMultiple = false)]
    public sealed class DisplayNameResourceAttribute : DisplayNameAttribute
    {
        public DisplayNameResourceAttribute(string resourceKey, Type resourceType, string resourceName)
            : base(resourceKey)
        {
        }
    }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = false)]
    public sealed class DescriptionResourceAttribute : DescriptionAttribute
    {
        public DescriptionResourceAttribute(string resourceKey, Type resourceType, string resourceName)
            : base(resourceKey)
        {
        }
    }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = false)]
    public sealed class CategoryResourceAttribute : CategoryAttribute
    {
        public CategoryResourceAttribute(string resourceKey, Type resourceType, string resourceName)
            : base(resourceKey)
        {
        }
    }
}

namespace Microsoft.VisualStudio.Modeling.Design
{
    /// <summary>
    /// An item of the toolbox of a modeling designer.
    /// </summary>
    public class ModelingToolboxItem : System.Drawing.Design.ToolboxItem
    {
        public ModelingToolboxItem(string id)
        {
            this.Id = id;
        }

        public string Id { get; private set; }
    }
}
