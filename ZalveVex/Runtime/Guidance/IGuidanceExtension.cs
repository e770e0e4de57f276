using ZalveVex.Runtime.Guidance.Workflow;

namespace ZalveVex.Runtime.Guidance
{
    /// <summary>
    /// The guidance of a toolkit, exported to the runtime.
    /// </summary>
    public interface IGuidanceExtension
    {
        /// <summary>
        /// Gets the extension identifier.
        /// </summary>
        string ExtensionId { get; }

        /// <summary>
        /// Gets the name shown for the guidance.
        /// </summary>
        string DefaultName { get; }

        /// <summary>
        /// Gets the workflow of the guidance.
        /// </summary>
        GuidanceWorkflow GuidanceWorkflow { get; }
    }
}
