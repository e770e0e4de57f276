namespace ZalveVex.Runtime.Guidance.Workflow
{
    /// <summary>
    /// A graph of guidance nodes, entered at its Initial node.
    /// </summary>
    public abstract class GuidanceWorkflow
    {
        /// <summary>
        /// Gets or sets the name of the workflow.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets the node the workflow starts at.
        /// </summary>
        public Node InitialNode { get; private set; }

        /// <summary>
        /// Gets whether the state of a node ignores its post-conditions.
        /// </summary>
        public virtual bool IgnorePostConditions
        {
            get { return false; }
        }

        /// <summary>
        /// Builds the workflow.
        /// </summary>
        public void Initialize()
        {
            this.OnInitialize();
        }

        /// <summary>
        /// Connects the workflow to the node it starts at.
        /// </summary>
        public void ConnectTo(Node node)
        {
            this.InitialNode = node;
        }

        /// <summary>
        /// Called when the workflow is built.
        /// </summary>
        protected virtual void OnInitialize()
        {
        }
    }
}
