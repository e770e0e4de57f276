/*
 * Store class for a view of a product. It reaches its product and its pattern definition through
 * the ProductHasViews link, and it makes new elements and collections inside itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.VisualStudio.Modeling;

namespace ZalveVex.Runtime.Store
{
	/// <summary>
	/// DomainClass View: a view of a product, holding elements and collections.
	/// </summary>
	[DomainModelOwner(typeof(ProductStateStoreDomainModel))]
	[DomainObjectId("a505cb08-e8c8-4e0a-8be3-3a9557c9b6d6")]
	internal class View : InstanceBase, IView
	{
		public static new readonly Guid DomainClassId = new Guid("a505cb08-e8c8-4e0a-8be3-3a9557c9b6d6");

		public View(Partition partition, params PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}

		public LinkedElementCollection<AbstractElement> Elements
		{
			get { return ViewHasElements.GetElements(this); }
		}

		public Product Product
		{
			get { return ProductHasViews.GetProduct(this); }
		}

		public override IInstanceBase Parent
		{
			get { return this.Product; }
		}

		/// <summary>
		/// Gets the definition of the view.
		/// </summary>
		internal IViewInfo Info
		{
			// This is null when the view has no product or the product has no pattern info.
			// Otherwise it is the first view definition whose Id equals DefinitionId, or null if
			// none matches.
			get { return this.Product == null || this.Product.Info == null ? null : this.Product.Info.Views.FirstOrDefault(v => v.Id == this.DefinitionId); }
		}

		IProduct IView.Product
		{
			get { return this.Product; }
		}

		IEnumerable<IAbstractElement> IElementContainer.Elements
		{
			get { return this.Elements; }
		}

		public IElement CreateElement(Guid definitionId, string instanceName)
		{
			// Both create methods make the new instance in this view's partition. They pass it,
			// with the definition Id and name, to AbstractElement.Create together with this view's
			// Elements collection.
			return AbstractElement.Create(new Element(this.Partition), definitionId, instanceName, this.Elements);
		}

		public ICollection CreateCollection(Guid definitionId, string instanceName)
		{
			return AbstractElement.Create(new Collection(this.Partition), definitionId, instanceName, this.Elements);
		}
	}
}
