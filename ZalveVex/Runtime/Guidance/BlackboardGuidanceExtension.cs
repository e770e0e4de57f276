using System.ComponentModel.Composition;
using ZalveVex.Runtime.Composition;
using ZalveVex.Runtime.Guidance.Workflow;

namespace ZalveVex.Runtime.Guidance
{
    /// <summary>
    /// A guidance extension that creates its workflow of type <typeparamref name="TWorkflow"/> once
    /// it is composed, composes it and initializes it.
    /// </summary>
    public abstract class BlackboardGuidanceExtension<TWorkflow> : IGuidanceExtension, IPartImportsSatisfiedNotification
        where TWorkflow : GuidanceWorkflow, new()
    {
        /// <summary>
        /// Gets or sets the service that composes the workflow.
        /// </summary>
        [Import(AllowDefault = true)]
        public IZalveVexCompositionService CompositionService { get; set; }

        /// <summary>
        /// Gets the extension identifier.
        /// </summary>
        public string ExtensionId
        {
            get { return this.Attribute.Id; }
        }

        /// <summary>
        /// Gets the name shown for the guidance.
        /// </summary>
        public string DefaultName
        {
            get { return this.Attribute.DefaultName; }
        }

        /// <summary>
        /// Gets the workflow of the guidance.
        /// </summary>
        public GuidanceWorkflow GuidanceWorkflow { get; private set; }

        private GuidanceExtensionAttribute Attribute
        {
            get { return (GuidanceExtensionAttribute)System.Attribute.GetCustomAttribute(this.GetType(), typeof(GuidanceExtensionAttribute)); }
        }

        /// <summary>
        /// Creates the workflow when the extension has been composed.
        /// </summary>
        public void OnImportsSatisfied()
        {
            var workflow = new TWorkflow();
            if (this.CompositionService != null)
            {
                this.CompositionService.SatisfyImportsOnce(workflow);
            }

            workflow.Initialize();
            this.GuidanceWorkflow = workflow;
        }
    }
}
