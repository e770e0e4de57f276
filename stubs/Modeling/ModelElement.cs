// Stand-in for the modeling framework of the Visual Studio SDK: the store's model element.
namespace Microsoft.VisualStudio.Modeling
{
    /// <summary>
    /// An element of a model store.
    /// </summary>
    public abstract class ModelElement
    {
    }
}
