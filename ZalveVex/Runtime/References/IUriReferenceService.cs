using System;
using ZalveVex.VisualStudio.Solution;

namespace ZalveVex.Runtime.References
{
    /// <summary>
    /// Creates URIs for solution items and resolves them back.
    /// </summary>
    public interface IUriReferenceService
    {
        /// <summary>
        /// Creates the URI of the item.
        /// </summary>
        Uri CreateUri(IItemContainer item);

        /// <summary>
        /// Resolves the URI to its item, or null.
        /// </summary>
        IItemContainer ResolveUri(Uri uri);
    }
}
