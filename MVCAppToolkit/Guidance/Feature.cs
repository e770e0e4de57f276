/*
 * Exports this guidance extension through MEF so the ZalveVex runtime can find it. Each import
 * gets a new instance, and its workflow type is ProcessWorkflow, given through the generic base.
 */
using System;
using System.ComponentModel.Composition;
using System.Windows;
using Microsoft.VisualStudio.Shell;
using ZalveVex.Runtime.Guidance;
using MVCAppToolkit.Guidance;
using EnvDTE;
using EnvDTE80;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Shell.Interop;

namespace MVCAppToolkit.Guidance
{
    [CLSCompliant(false), 
     GuidanceExtension("d3cf68b2-2c91-4401-a3fe-642e5b25ddbd", DefaultName = "Working with MVCAppToolkit")]
    [Export(typeof(IGuidanceExtension))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class Feature : BlackboardGuidanceExtension<ProcessWorkflow>
    {
        /// <summary>
        /// Filled in by MEF when the extension is composed.
        /// </summary>
        [Import]
        public SVsServiceProvider ServiceProvider { get; set; }
    }
}
