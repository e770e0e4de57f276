using System;
using System.Collections.Generic;
using System.Linq;
using ZalveVex.VisualStudio.Solution;

namespace ZalveVex.Runtime.References
{
    /// <summary>
    /// A reference to an item of the solution, by its URI.
    /// </summary>
    public class SolutionArtifactLinkReference : ReferenceKindProvider<SolutionArtifactLinkReference, Uri>
    {
    }

    /// <summary>
    /// Resolves the references of products.
    /// </summary>
    public static class ReferenceExtensions
    {
        /// <summary>
        /// Gets the solution items that the product's solution artifact links resolve to.
        /// </summary>
        public static IEnumerable<IItemContainer> GetResolvedReferences(this IProduct product, IUriReferenceService uriService)
        {
            return SolutionArtifactLinkReference.GetReferences(product)
                .Select(uri => uriService.ResolveUri(uri))
                .Where(item => item != null)
                .ToList();
        }
    }
}
