using System.Collections.Generic;

namespace ZalveVex.VisualStudio.Solution
{
    /// <summary>
    /// The kinds of solution items.
    /// </summary>
    public enum ItemKind
    {
        Solution,
        Project,
        Folder,
        Item,
    }

    /// <summary>
    /// An item of the solution: the solution itself, a project, a folder or a file.
    /// </summary>
    public interface IItemContainer
    {
        /// <summary>
        /// Gets the name of the item.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Gets the full path of the item on disk.
        /// </summary>
        string PhysicalPath { get; }

        /// <summary>
        /// Gets the kind of the item.
        /// </summary>
        ItemKind Kind { get; }

        /// <summary>
        /// Gets the items it holds.
        /// </summary>
        IEnumerable<IItemContainer> Items { get; }
    }

    /// <summary>
    /// A project of the solution.
    /// </summary>
    public interface IProject : IItemContainer
    {
    }

    /// <summary>
    /// The solution.
    /// </summary>
    public interface ISolution : IItemContainer
    {
    }

    /// <summary>
    /// Walks the items of the solution.
    /// </summary>
    public static class ItemContainerExtensions
    {
        /// <summary>
        /// Gets every item under the container, depth first.
        /// </summary>
        public static IEnumerable<IItemContainer> Traverse(this IItemContainer container)
        {
            foreach (var item in container.Items)
            {
                yield return item;
                foreach (var child in item.Traverse())
                {
                    yield return child;
                }
            }
        }
    }
}
