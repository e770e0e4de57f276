// Stand-in for the modeling framework of the Visual Studio SDK (Microsoft.VisualStudio.Modeling.Diagrams):
// presentation elements that keep what the code sets on them; nothing is drawn.
namespace Microsoft.VisualStudio.Modeling.Diagrams
{
    /// <summary>
    /// An element of a diagram that presents a model element.
    /// </summary>
    public abstract class PresentationElement : ModelElement
    {
        protected PresentationElement(Partition partition, params PropertyAssignment[] propertyAssignments)
            : base(partition, propertyAssignments)
        {
        }

        public ModelElement ModelElement { get; set; }
    }
}
