using System;

namespace ZalveVex.Runtime
{
    /// <summary>
    /// An instance in the product state: a product, a view, an element or a collection.
    /// </summary>
    public interface IInstanceBase
    {
        /// <summary>
        /// Gets the identifier of the instance.
        /// </summary>
        Guid Id { get; }

        /// <summary>
        /// Gets the identifier of the definition this instance was created from.
        /// </summary>
        Guid DefinitionId { get; }

        /// <summary>
        /// Gets the name of the definition this instance was created from.
        /// </summary>
        string DefinitionName { get; }

        /// <summary>
        /// Gets the instance that owns this one, or null for a product at the root.
        /// </summary>
        IInstanceBase Parent { get; }

        /// <summary>
        /// Gets or sets the notes of the instance.
        /// </summary>
        string Notes { get; set; }

        /// <summary>
        /// Gets whether the instance is being changed in a transaction.
        /// </summary>
        bool InTransaction { get; }

        /// <summary>
        /// Gets whether the instance is being read or written.
        /// </summary>
        bool IsSerializing { get; }

        /// <summary>
        /// Deletes the instance from its parent.
        /// </summary>
        void Delete();
    }
}
