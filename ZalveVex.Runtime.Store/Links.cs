/*
 * Declares three embedding relationships of the product state store: ProductStateHasProducts (root
 * products of a state), ElementHasExtensions (products that extend an element) and
 * ProductElementHasReferences (references of a product element). Each link class carries its class
 * and role Guids, with role properties that read and write the role players through
 * DomainRoleInfo. Static helpers give the element classes either the live collection on the source
 * side or the single source of a target. In all three, the target role propagates delete, so
 * removing a link also removes the embedded element.
 */
using System;
using System.Collections.ObjectModel;
using Microsoft.VisualStudio.Modeling;

namespace ZalveVex.Runtime.Store
{
	/// <summary>
	/// DomainRelationship ProductStateHasProducts: the products at the root of the state.
	/// </summary>
	[DomainModelOwner(typeof(ProductStateStoreDomainModel))]
	[DomainObjectId("990c6f6d-327d-4cf9-a246-7c93ab053bee")]
	[DomainRelationship(IsEmbedding = true)]
	internal class ProductStateHasProducts : ElementLink
	{
		public static readonly Guid DomainClassId = new Guid("990c6f6d-327d-4cf9-a246-7c93ab053bee");
		public static readonly Guid ProductStateDomainRoleId = new Guid("e1de5e61-ba48-443a-99d1-04b2bd9d9af8");
		public static readonly Guid ProductDomainRoleId = new Guid("500355a4-0182-4188-9c68-2a71760a058f");

		/// <summary>
		/// This overload passes null for the property assignments.
		/// </summary>
		public ProductStateHasProducts(Partition partition, params RoleAssignment[] roleAssignments)
			: this(partition, roleAssignments, null)
		{
		}

		public ProductStateHasProducts(Partition partition, RoleAssignment[] roleAssignments, PropertyAssignment[] propertyAssignments)
			: base(partition, roleAssignments, propertyAssignments)
		{
		}

		/// <summary>
		/// The source role allows any number of products; its PropertyName "Products" names the
		/// collection on ProductState.
		/// </summary>
		[DomainObjectId("e1de5e61-ba48-443a-99d1-04b2bd9d9af8")]
		[DomainRole(DomainRoleOrder.Source, PropertyName = "Products", Multiplicity = Multiplicity.ZeroMany)]
		public virtual ProductState ProductState
		{
			// The cast throws if the role player is not a ProductState.
			get { return (ProductState)DomainRoleInfo.GetRolePlayer(this, ProductStateDomainRoleId); }
			set { DomainRoleInfo.SetRolePlayer(this, ProductStateDomainRoleId, value); }
		}

		/// <summary>
		/// ZeroOne: a product belongs to at most one state. With PropagatesDelete, deleting the
		/// link deletes the product, so deleting the state removes its products.
		/// </summary>
		[DomainObjectId("500355a4-0182-4188-9c68-2a71760a058f")]
		[DomainRole(DomainRoleOrder.Target, PropertyName = "ProductState", PropagatesDelete = true, Multiplicity = Multiplicity.ZeroOne)]
		public virtual Product Product
		{
			get { return (Product)DomainRoleInfo.GetRolePlayer(this, ProductDomainRoleId); }
			set { DomainRoleInfo.SetRolePlayer(this, ProductDomainRoleId, value); }
		}

		internal static LinkedElementCollection<Product> GetProducts(ProductState element)
		{
			// Returns a live collection of the products linked to the state; adding to it creates
			// a link.
			return GetRoleCollection<LinkedElementCollection<Product>, Product>(element, ProductStateDomainRoleId);
		}

		internal static ProductState GetProductState(Product element)
		{
			// The as-cast gives null when the product has no state link or the linked element is
			// not a ProductState.
			return DomainRoleInfo.GetLinkedElement(element, ProductDomainRoleId) as ProductState;
		}
	}

	/// <summary>
	/// DomainRelationship ElementHasExtensions: the products that extend an element.
	/// </summary>
	[DomainModelOwner(typeof(ProductStateStoreDomainModel))]
	[DomainObjectId("1b38700c-36df-4622-96b3-1ef541631146")]
	[DomainRelationship(IsEmbedding = true)]
	internal class ElementHasExtensions : ElementLink
	{
		public static readonly Guid DomainClassId = new Guid("1b38700c-36df-4622-96b3-1ef541631146");
		public static readonly Guid AbstractElementDomainRoleId = new Guid("d26751dc-b27c-4c1b-931a-a40b013cb4af");
		public static readonly Guid ExtensionDomainRoleId = new Guid("4d3f098b-75e2-4d93-93ce-2e7af1bcbf09");

		public ElementHasExtensions(Partition partition, params RoleAssignment[] roleAssignments)
			: this(partition, roleAssignments, null)
		{
		}

		public ElementHasExtensions(Partition partition, RoleAssignment[] roleAssignments, PropertyAssignment[] propertyAssignments)
			: base(partition, roleAssignments, propertyAssignments)
		{
		}

		/// <summary>
		/// AbstractElement.ExtensionProducts returns this collection.
		/// </summary>
		[DomainObjectId("d26751dc-b27c-4c1b-931a-a40b013cb4af")]
		[DomainRole(DomainRoleOrder.Source, PropertyName = "ExtensionProducts", Multiplicity = Multiplicity.ZeroMany)]
		public virtual AbstractElement AbstractElement
		{
			get { return (AbstractElement)DomainRoleInfo.GetRolePlayer(this, AbstractElementDomainRoleId); }
			set { DomainRoleInfo.SetRolePlayer(this, AbstractElementDomainRoleId, value); }
		}

		/// <summary>
		/// The target role is named "Owner" and is ZeroOne, so a product extends at most one
		/// element.
		/// </summary>
		[DomainObjectId("4d3f098b-75e2-4d93-93ce-2e7af1bcbf09")]
		[DomainRole(DomainRoleOrder.Target, PropertyName = "Owner", PropagatesDelete = true, Multiplicity = Multiplicity.ZeroOne)]
		public virtual Product Extension
		{
			get { return (Product)DomainRoleInfo.GetRolePlayer(this, ExtensionDomainRoleId); }
			set { DomainRoleInfo.SetRolePlayer(this, ExtensionDomainRoleId, value); }
		}

		internal static LinkedElementCollection<Product> GetExtensionProducts(AbstractElement element)
		{
			return GetRoleCollection<LinkedElementCollection<Product>, Product>(element, AbstractElementDomainRoleId);
		}

		internal static AbstractElement GetAbstractElement(Product element)
		{
			// Gives the element a product extends, or null for a product with no such link.
			return DomainRoleInfo.GetLinkedElement(element, ExtensionDomainRoleId) as AbstractElement;
		}

		internal static ReadOnlyCollection<ElementHasExtensions> GetLinksToExtensionProducts(AbstractElement element)
		{
			// Returns the link objects themselves rather than the products, as a read-only
			// snapshot.
			return DomainRoleInfo.GetElementLinks<ElementHasExtensions>(element, AbstractElementDomainRoleId);
		}
	}

	/// <summary>
	/// DomainRelationship ProductElementHasReferences: the references of a product element.
	/// </summary>
	[DomainModelOwner(typeof(ProductStateStoreDomainModel))]
	[DomainObjectId("4f9bdb7b-6230-4000-a2ff-ad809bab94c9")]
	[DomainRelationship(IsEmbedding = true)]
	internal class ProductElementHasReferences : ElementLink
	{
		public static readonly Guid DomainClassId = new Guid("4f9bdb7b-6230-4000-a2ff-ad809bab94c9");
		public static readonly Guid ProductElementDomainRoleId = new Guid("70cbbe9e-1369-4e11-8ab0-57263754a9c2");
		public static readonly Guid ReferenceDomainRoleId = new Guid("4cb1405d-e3ec-4be8-913e-130fca795096");

		/// <summary>
		/// Unlike the other two links, this one has no params overload, so role and property
		/// assignments are always passed explicitly.
		/// </summary>
		public ProductElementHasReferences(Partition partition, RoleAssignment[] roleAssignments, PropertyAssignment[] propertyAssignments)
			: base(partition, roleAssignments, propertyAssignments)
		{
		}

		[DomainObjectId("70cbbe9e-1369-4e11-8ab0-57263754a9c2")]
		[DomainRole(DomainRoleOrder.Source, PropertyName = "References", Multiplicity = Multiplicity.ZeroMany)]
		public virtual ProductElement ProductElement
		{
			get { return (ProductElement)DomainRoleInfo.GetRolePlayer(this, ProductElementDomainRoleId); }
			set { DomainRoleInfo.SetRolePlayer(this, ProductElementDomainRoleId, value); }
		}

		/// <summary>
		/// Multiplicity One: each reference belongs to exactly one product element, unlike
		/// products, whose container link is optional.
		/// </summary>
		[DomainObjectId("4cb1405d-e3ec-4be8-913e-130fca795096")]
		[DomainRole(DomainRoleOrder.Target, PropertyName = "Owner", PropagatesDelete = true, Multiplicity = Multiplicity.One)]
		public virtual Reference Reference
		{
			get { return (Reference)DomainRoleInfo.GetRolePlayer(this, ReferenceDomainRoleId); }
			set { DomainRoleInfo.SetRolePlayer(this, ReferenceDomainRoleId, value); }
		}

		internal static LinkedElementCollection<Reference> GetReferences(ProductElement element)
		{
			// ProductElement.References returns this live collection, and AddReference adds to it.
			return GetRoleCollection<LinkedElementCollection<Reference>, Reference>(element, ProductElementDomainRoleId);
		}
	}
}
