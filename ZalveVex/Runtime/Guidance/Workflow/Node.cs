using System.Collections.Generic;

namespace ZalveVex.Runtime.Guidance.Workflow
{
    /// <summary>
    /// A node of a guidance workflow.
    /// </summary>
    public abstract class Node
    {
        private readonly List<Node> successors = new List<Node>();
        private readonly List<Node> predecessors = new List<Node>();

        /// <summary>
        /// Gets or sets the name of the node.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets the nodes that follow this one.
        /// </summary>
        public IEnumerable<Node> Successors
        {
            get { return this.successors; }
        }

        /// <summary>
        /// Gets the nodes that lead to this one.
        /// </summary>
        public IEnumerable<Node> Predecessors
        {
            get { return this.predecessors; }
        }

        /// <summary>
        /// Connects this node to the one that follows it.
        /// </summary>
        public void ConnectTo(Node node)
        {
            this.successors.Add(node);
            node.predecessors.Add(this);
        }
    }

    /// <summary>
    /// The node a workflow starts at.
    /// </summary>
    public class Initial : Node
    {
    }

    /// <summary>
    /// The node a workflow ends at.
    /// </summary>
    public class Final : Node
    {
    }

    /// <summary>
    /// A node that opens branches.
    /// </summary>
    public class Fork : Node
    {
        /// <summary>
        /// Gets or sets the description of the branches.
        /// </summary>
        public string Description { get; set; }
    }

    /// <summary>
    /// A node that closes branches.
    /// </summary>
    public class Join : Node
    {
    }

    /// <summary>
    /// A guidance topic.
    /// </summary>
    public class GuidanceAction : Node
    {
        /// <summary>
        /// Gets or sets the link to the topic's content.
        /// </summary>
        public string Link { get; set; }
    }
}
