// Stand-in for the Visual Studio solution: a folder on disk. A sub-folder that holds a project
// file is a project, any other sub-folder a folder, and each file an item.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace ZalveVex.VisualStudio.Solution
{
    /// <summary>
    /// The solution in a folder on disk.
    /// </summary>
    public class FolderSolution : FolderItem, ISolution
    {
        public FolderSolution(string path)
            : base(Path.GetFullPath(path), ItemKind.Solution)
        {
        }
    }

    /// <summary>
    /// A folder or a file of a solution folder, read from disk each time it is asked for.
    /// </summary>
    public class FolderItem : IItemContainer
    {
        internal FolderItem(string path, ItemKind kind)
        {
            this.PhysicalPath = path;
            this.Kind = kind;
        }

        public string Name
        {
            get { return Path.GetFileName(this.PhysicalPath); }
        }

        public string PhysicalPath { get; private set; }

        public ItemKind Kind { get; private set; }

        public IEnumerable<IItemContainer> Items
        {
            get
            {
                if (this.Kind == ItemKind.Item)
                {
                    return Enumerable.Empty<IItemContainer>();
                }

                return Directory.GetDirectories(this.PhysicalPath).OrderBy(path => path).Select(path => Directory.GetFiles(path, "*.*proj").Any() ? new FolderProject(path) : new FolderItem(path, ItemKind.Folder))
                    .Concat(Directory.GetFiles(this.PhysicalPath).OrderBy(path => path).Select(path => new FolderItem(path, ItemKind.Item)))
                    .ToList();
            }
        }
    }

    /// <summary>
    /// A project of a solution folder: a folder that holds a project file.
    /// </summary>
    public class FolderProject : FolderItem, IProject
    {
        internal FolderProject(string path)
            : base(path, ItemKind.Project)
        {
        }
    }
}
