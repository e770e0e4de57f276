using System;
using System.Collections.Generic;
using Microsoft.VisualStudio.Modeling;

namespace ZalveVex.Runtime.Store
{
	/// <summary>
	/// DomainClass AbstractElement: an element or a collection, in a view or in another element.
	/// </summary>
	[DomainModelOwner(typeof(ProductStateStoreDomainModel))]
	[DomainObjectId("f2912ea8-d67f-43a2-aa69-3e1072d6a888")]
	internal abstract class AbstractElement : ProductElement, IAbstractElement
	{
		public static new readonly Guid DomainClassId = new Guid("f2912ea8-d67f-43a2-aa69-3e1072d6a888");

		protected AbstractElement(Partition partition, PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}

		public LinkedElementCollection<AbstractElement> Elements
		{
			get { return ElementHasChildElements.GetElements(this); }
		}

		public LinkedElementCollection<Product> ExtensionProducts
		{
			get { return ElementHasExtensions.GetExtensionProducts(this); }
		}

		/// <summary>
		/// Gets the element that holds this one, or null for one in a view.
		/// </summary>
		public AbstractElement Owner
		{
			get { return ElementHasChildElements.GetOwner(this); }
		}

		public override IInstanceBase Parent
		{
			get { return (IInstanceBase)ViewHasElements.GetView(this) ?? this.Owner; }
		}

		public IAbstractElementInfo Info
		{
			get { return null; }
		}

		public IView View
		{
			get { return ViewHasElements.GetView(this) ?? (this.Owner == null ? null : this.Owner.View); }
		}

		public IProduct Root
		{
			get
			{
				var product = this.View == null ? null : this.View.Product;
				var owner = product == null ? null : product.Parent as IAbstractElement;
				return owner == null ? product : owner.Root;
			}
		}

		IEnumerable<IAbstractElement> IElementContainer.Elements
		{
			get { return this.Elements; }
		}

		IEnumerable<IProduct> IAbstractElement.ExtensionProducts
		{
			get { return this.ExtensionProducts; }
		}

		public IElement CreateElement(Guid definitionId, string instanceName)
		{
			return Create(new Element(this.Partition), definitionId, instanceName, this.Elements);
		}

		public ICollection CreateCollection(Guid definitionId, string instanceName)
		{
			return Create(new Collection(this.Partition), definitionId, instanceName, this.Elements);
		}

		public IProduct CreateExtension(Guid productId, string toolkitId, string instanceName)
		{
			var product = new Product(this.Partition) { DefinitionId = productId, ExtensionId = toolkitId, InstanceName = instanceName };
			this.ExtensionProducts.Add(product);
			return product;
		}

		internal static T Create<T>(T element, Guid definitionId, string instanceName, LinkedElementCollection<AbstractElement> container) where T : AbstractElement
		{
			element.DefinitionId = definitionId;
			element.InstanceName = instanceName;
			container.Add(element);
			return element;
		}
	}

	/// <summary>
	/// DomainClass Element.
	/// </summary>
	[DomainModelOwner(typeof(ProductStateStoreDomainModel))]
	[DomainObjectId("3c4f7a76-1596-4353-956c-cb62f6fae0e5")]
	internal class Element : AbstractElement, IElement
	{
		public static new readonly Guid DomainClassId = new Guid("3c4f7a76-1596-4353-956c-cb62f6fae0e5");

		public Element(Partition partition, params PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
	}

	/// <summary>
	/// DomainClass Collection.
	/// </summary>
	[DomainModelOwner(typeof(ProductStateStoreDomainModel))]
	[DomainObjectId("9fd68647-f105-4a60-9b24-562ad908f46d")]
	internal class Collection : AbstractElement, ICollection
	{
		public static new readonly Guid DomainClassId = new Guid("9fd68647-f105-4a60-9b24-562ad908f46d");

		public Collection(Partition partition, params PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
	}
}
