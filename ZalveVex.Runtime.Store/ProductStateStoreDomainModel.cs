using System;
using Microsoft.VisualStudio.Modeling;

namespace ZalveVex.Runtime.Store
{
	/// <summary>
	/// The domain model of the product state: the products of a solution and their views,
	/// elements, collections, properties and references.
	/// </summary>
	[DomainObjectId("7f8bdc55-185b-41a2-83a2-3cd6b001d307")]
	public class ProductStateStoreDomainModel
	{
		/// <summary>
		/// ProductStateStoreDomainModel domain model Id.
		/// </summary>
		public static readonly Guid DomainModelId = new Guid("7f8bdc55-185b-41a2-83a2-3cd6b001d307");
	}
}
