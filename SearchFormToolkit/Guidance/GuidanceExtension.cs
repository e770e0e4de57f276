using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using Microsoft.VisualStudio.Shell;
using ZalveVex.Runtime;
using ZalveVex.Runtime.Guidance;
using ZalveVex.VisualStudio.Solution;
using System;
using ZalveVex;

namespace SearchFormToolkit.Guidance
{
    /// <summary>
    /// Exports the Guidance Extension.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable")]
    [System.CodeDom.Compiler.GeneratedCode("ZalveVex Toolkit Builder", "1.3.20.0")]
    [CLSCompliant(false)]
    [ExcludeFromCodeCoverage]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export(typeof(IGuidanceExtension))]
    [GuidanceExtension("4f37df5a-37a9-4d0c-a430-7e4eecd342a0", DefaultName = "Working with SearchFormToolkit")]
    public class GuidanceExtension : BlackboardGuidanceExtension<ProcessWorkflow>
    {
        [Import]
        public SVsServiceProvider ServiceProvider { get; set; }
    }
}
