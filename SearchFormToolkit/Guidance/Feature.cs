using System;
using System.ComponentModel.Composition;

using Microsoft.VisualStudio.TeamArchitect.PowerTools.Features;

using Microsoft.VisualStudio.Shell;

namespace SearchFormToolkit.Guidance
{
    /// <summary>
    /// This is the export class for the <seealso cref="IFeatureExtension"/> providing the hookup
    /// for the SearchFormFramework guidance extension.
    /// </summary>
    [CLSCompliant(false)]
    [Feature("4f37df5a-37a9-4d0c-a430-7e4eecd342a0", DefaultName = "Working with SearchFormToolkit")]
    [Export(typeof(IFeatureExtension))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class Feature : BlackboardFeatureExtension<ProcessWorkflow>
    {
        /// <summary>
        /// Gets or sets the <see cref="IServiceProvider"/> implementation
        /// </summary>
        [Import]
        public SVsServiceProvider ServiceProvider { get; set; }
    }
}
