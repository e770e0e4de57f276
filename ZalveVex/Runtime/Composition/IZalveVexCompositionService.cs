using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Primitives;

namespace ZalveVex.Runtime.Composition
{
    /// <summary>
    /// Composes the parts that the runtime creates itself, such as guidance workflows.
    /// </summary>
    public interface IZalveVexCompositionService : ICompositionService
    {
    }

    /// <summary>
    /// The composition service over the host's container.
    /// </summary>
    public class ZalveVexCompositionService : IZalveVexCompositionService
    {
        private readonly CompositionContainer container;

        /// <summary>
        /// Creates the service over the container.
        /// </summary>
        public ZalveVexCompositionService(CompositionContainer container)
        {
            this.container = container;
        }

        /// <summary>
        /// Satisfies the imports of the part from the container.
        /// </summary>
        public void SatisfyImportsOnce(ComposablePart part)
        {
            this.container.SatisfyImportsOnce(part);
        }
    }
}
