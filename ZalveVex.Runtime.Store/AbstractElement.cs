/*
 * Builds and walks the tree of elements and collections in a product's state. Each AbstractElement
 * is linked either to a view (ViewHasElements) or to an owning element (ElementHasChildElements),
 * and may hold extension products. Parent, Info, View and Root climb those links, so they only
 * give results once the element is linked. Creation goes through Create: it sets the definition id
 * and name, links the element into its container, and only then looks up Info to fill in the
 * definition name and properties and to create auto-created children.
 */
using System;
using System.Collections.Generic;
using System.Linq;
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
			// A view link wins over an owner; an element with neither returns null.
			get { return (IInstanceBase)ViewHasElements.GetView(this) ?? this.Owner; }
		}

		public IAbstractElementInfo Info
		{
			get
			{
				var view = ViewHasElements.GetView(this);
				// The definition list comes from the view's info when the element sits in a view,
				// otherwise from the owner's info; an unlinked element gets null.
				var container = view != null ? (IElementInfoContainer)view.Info : this.Owner != null ? this.Owner.Info : null;
				// Matches on DefinitionId, taking the first match; null when the container lists
				// no such definition.
				return container == null ? null : container.Elements.FirstOrDefault(e => e.Id == this.DefinitionId);
			}
		}

		public IView View
		{
			// Climbs owners recursively until one of them sits in a view; null if none does.
			get { return ViewHasElements.GetView(this) ?? (this.Owner == null ? null : this.Owner.View); }
		}

		public IProduct Root
		{
			get
			{
				var product = this.View == null ? null : this.View.Product;
				var owner = product == null ? null : product.Parent as IAbstractElement;
				// If the view's product is itself an extension held by an element, the climb goes
				// on from that element. For example, an element in product P2, where P2 extends an
				// element in product P1 and P1's Parent is not an IAbstractElement, gets P1 as
				// Root.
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
			// The product is linked under this element before Initialize is called on it.
			var product = new Product(this.Partition) { DefinitionId = productId, ExtensionId = toolkitId, InstanceName = instanceName };
			this.ExtensionProducts.Add(product);
			product.Initialize();
			return product;
		}

		internal static T Create<T>(T element, Guid definitionId, string instanceName, LinkedElementCollection<AbstractElement> container) where T : AbstractElement
		{
			// The order matters: DefinitionId must be set and the element added to its container
			// before Info is read, because Info finds the definition through the container links
			// and matches on that id.
			element.DefinitionId = definitionId;
			element.InstanceName = instanceName;
			container.Add(element);
			var info = element.Info;
			// With no matching definition, the element stays linked but gets no definition name,
			// properties or children.
			if (info != null)
			{
				element.DefinitionName = info.Name;
				element.CreateProperties(info.Properties);
				// Each child goes back through Create, so its own auto-created children are built
				// too, down the whole definition tree.
				CreateAutomaticElements(info, element, element.Elements);
			}

			return element;
		}

		/// <summary>
		/// Creates the elements and collections that the definition creates with their parent.
		/// </summary>
		internal static void CreateAutomaticElements(IElementInfoContainer info, ModelElement parent, LinkedElementCollection<AbstractElement> container)
		{
			var partition = parent.Partition;
			// Only definitions marked AutoCreate are built; the rest are left for later
			// CreateElement or CreateCollection calls.
			foreach (var child in info.Elements.Where(e => e.AutoCreate))
			{
				// The child's definition name also becomes its instance name.
				Create(child.IsCollection ? (AbstractElement)new Collection(partition) : new Element(partition), child.Id, child.Name, container);
			}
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
