/*
 * Maps solution items to solution: URIs that hold their path below the solution folder, and maps
 * such URIs back to the item with that path.
 */
using System;
using System.ComponentModel.Composition;
using System.IO;
using System.Linq;
using ZalveVex.Runtime.References;
using ZalveVex.VisualStudio.Solution;

namespace ZalveVex.Runtime.Store
{
	/// <summary>
	/// Creates URIs for the items of the solution, as their paths below it, and resolves them back.
	/// </summary>
	[Export(typeof(IUriReferenceService))]
	public class SolutionUriReferenceService : IUriReferenceService
	{
		private const string Scheme = "solution";
		private readonly ISolution solution;

		[ImportingConstructor]
		public SolutionUriReferenceService(ISolution solution)
		{
			this.solution = solution;
		}

		public Uri CreateUri(IItemContainer item)
		{
			var path = item.PhysicalPath.Substring(this.solution.PhysicalPath.Length).TrimStart(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
			return new Uri(Scheme + ":///" + Uri.EscapeDataString(path.Replace(Path.DirectorySeparatorChar, '/')).Replace("%2F", "/"));
		}

		public IItemContainer ResolveUri(Uri uri)
		{
			// Other schemes resolve to null, as does a path that no traversed item has; the path
			// match ignores case.
			if (uri.Scheme != Scheme)
			{
				return null;
			}

			var path = Path.Combine(this.solution.PhysicalPath, Uri.UnescapeDataString(uri.AbsolutePath.TrimStart('/')).Replace('/', Path.DirectorySeparatorChar));
			return this.solution.Traverse().FirstOrDefault(item => string.Equals(item.PhysicalPath, path, StringComparison.OrdinalIgnoreCase));
		}
	}
}
