namespace ZalveVex.Runtime.Store
{
	/// <summary>
	/// The ProductElementHasProperties relationship.
	/// Embeds instances of <see cref="Property"/> within a <see cref="ProductElement"/>.
	/// </summary>
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Generated code.")]
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Generated code.")]
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1501:AvoidExcessiveInheritance", Justification = "Generated code.")]
	[global::Microsoft.VisualStudio.Modeling.DomainObjectId("6ca5790c-e0a4-4393-ac78-85cc87abf147")]
	[global::Microsoft.VisualStudio.Modeling.DomainRelationship(IsEmbedding = true)]
	[global::Microsoft.VisualStudio.Modeling.DomainModelOwner(typeof(global::ZalveVex.Runtime.Store.ProductStateStoreDomainModel))]
	[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("ZalveVex.Runtime.Store.ProductElementHasProperties.DisplayName", typeof(global::ZalveVex.Runtime.Store.ProductStateStoreDomainModel), "ZalveVex.Runtime.Store.GeneratedCode.DomainModelResx.gen")]
	[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResource("ZalveVex.Runtime.Store.ProductElementHasProperties.Description", typeof(global::ZalveVex.Runtime.Store.ProductStateStoreDomainModel), "ZalveVex.Runtime.Store.GeneratedCode.DomainModelResx.gen")]
	internal class ProductElementHasProperties : global::Microsoft.VisualStudio.Modeling.ElementLink
	{
		#region Constructor, domain class Id

		/// <summary>
		/// ProductElementHasProperties relationship constructor.
		/// </summary>
		/// <param name="source"><see cref="ProductElement"/> playing the role of source in a ProductElementHasProperties relationship.</param>
		/// <param name="target"><see cref="Property"/> playing the role of target in a ProductElementHasProperties relationship.</param>
		internal ProductElementHasProperties(global::ZalveVex.Runtime.Store.ProductElement source, global::ZalveVex.Runtime.Store.Property target)
			: base(
				(source != null) ? source.Partition : null,
				new global::Microsoft.VisualStudio.Modeling.RoleAssignment[]
				{
					new global::Microsoft.VisualStudio.Modeling.RoleAssignment(global::ZalveVex.Runtime.Store.ProductElementHasProperties.ProductElementDomainRoleId, source),
					new global::Microsoft.VisualStudio.Modeling.RoleAssignment(global::ZalveVex.Runtime.Store.ProductElementHasProperties.PropertyDomainRoleId, target),
				},
				null)
		{
		}
		/// <summary>
		/// ProductElementHasProperties domain class Id.
		/// </summary>
		public static readonly global::System.Guid DomainClassId = new global::System.Guid(0x6ca5790c, 0xe0a4, 0x4393, 0xac, 0x78, 0x85, 0xcc, 0x87, 0xab, 0xf1, 0x47);

		/// <summary>
		/// ProductElementHasProperties relationship constructor.
		/// </summary>
		/// <param name="store">Store where the relationship is to be created.</param>
		/// <param name="roleAssignments">List of relationship role assignments for the new link.</param>
		public ProductElementHasProperties(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments)
			: base((store != null) ? store.DefaultPartitionForClass(ProductElementHasProperties.DomainClassId) : null, roleAssignments, null)
		{
		}
		/// <summary>
		/// ProductElementHasProperties relationship constructor.
		/// </summary>
		/// <param name="store">Store where the relationship is to be created.</param>
		/// <param name="roleAssignments">List of relationship role assignments for the new link.</param>
		/// <param name="propertyAssignments">Property assignments for the new link.</param>
		public ProductElementHasProperties(global::Microsoft.VisualStudio.Modeling.Store store, global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base((store != null) ? store.DefaultPartitionForClass(ProductElementHasProperties.DomainClassId) : null, roleAssignments, propertyAssignments)
		{
		}
		/// <summary>
		/// ProductElementHasProperties relationship constructor.
		/// </summary>
		/// <param name="partition">Partition where the relationship is to be created.</param>
		/// <param name="roleAssignments">List of relationship role assignments for the new link.</param>
		public ProductElementHasProperties(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments)
			: base(partition, roleAssignments, null)
		{
		}
		/// <summary>
		/// ProductElementHasProperties relationship constructor.
		/// </summary>
		/// <param name="partition">Partition where the relationship is to be created.</param>
		/// <param name="roleAssignments">List of relationship role assignments for the new link.</param>
		/// <param name="propertyAssignments">Property assignments for the new link.</param>
		public ProductElementHasProperties(global::Microsoft.VisualStudio.Modeling.Partition partition, global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, roleAssignments, propertyAssignments)
		{
		}
		#endregion
		#region Role ProductElement

		/// <summary>
		/// ProductElementHasProperties domain role 'ProductElement' Id.
		/// </summary>
		public static readonly global::System.Guid ProductElementDomainRoleId = new global::System.Guid(0x52b9fc10, 0xfcc7, 0x47d1, 0xad, 0xb7, 0x6d, 0xcb, 0xef, 0x1f, 0x4c, 0xe1);

		/// <summary>
		/// Gets or sets the model element playing the role of 'ProductElement' in the ProductElementHasProperties relationship.
		/// </summary>
        [global::ZalveVex.HiddenAttribute()]
		[global::Microsoft.VisualStudio.Modeling.DomainObjectId("52b9fc10-fcc7-47d1-adb7-6dcbef1f4ce1")]
		[global::Microsoft.VisualStudio.Modeling.DomainRole(global::Microsoft.VisualStudio.Modeling.DomainRoleOrder.Source, Multiplicity = global::Microsoft.VisualStudio.Modeling.Multiplicity.ZeroMany, PropagatesCopy = global::Microsoft.VisualStudio.Modeling.PropagatesCopyOption.PropagatesCopyToLinkAndOppositeRolePlayer, PropertyDisplayNameKey = "ZalveVex.Runtime.Store.ProductElementHasProperties/ProductElement.PropertyDisplayName", PropertyName = "Properties")]
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResource("ZalveVex.Runtime.Store.ProductElementHasProperties/ProductElement.Description", typeof(global::ZalveVex.Runtime.Store.ProductStateStoreDomainModel), "ZalveVex.Runtime.Store.GeneratedCode.DomainModelResx.gen")]
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("ZalveVex.Runtime.Store.ProductElementHasProperties/ProductElement.DisplayName", typeof(global::ZalveVex.Runtime.Store.ProductStateStoreDomainModel), "ZalveVex.Runtime.Store.GeneratedCode.DomainModelResx.gen")]
		internal virtual global::ZalveVex.Runtime.Store.ProductElement ProductElement
		{
			// Step-through keeps the debugger from entering this generated accessor, so stepping
			// goes straight to the modeling API call.
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// The direct cast throws InvalidCastException if the role player is not a
				// ProductElement. It relies on the role's declared type to rule that out.
				return ((global::ZalveVex.Runtime.Store.ProductElement)(global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetRolePlayer(this, global::ZalveVex.Runtime.Store.ProductElementHasProperties.ProductElementDomainRoleId)));
			}
			// The setter is also marked step-through, so that stepping while debugging lands in
			// SetRolePlayer and any rules it fires.
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Setting this moves the link, and with it the embedded Property, to another
				// owner. Because the relationship is embedding, the Property keeps exactly one
				// parent. This must run inside a store transaction.
				global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(this, global::ZalveVex.Runtime.Store.ProductElementHasProperties.ProductElementDomainRoleId, value);
			}
		}
		#endregion
		#region Role Property

		/// <summary>
		/// ProductElementHasProperties domain role 'Property' Id.
		/// </summary>
		public static readonly global::System.Guid PropertyDomainRoleId = new global::System.Guid(0x94353169, 0x930a, 0x4c7a, 0x9a, 0x90, 0x8e, 0x53, 0x04, 0xb8, 0x9a, 0x23);

		/// <summary>
		/// Gets the element linked to the model element playing the role of 'Property' in the ProductElementHasProperties relationship.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		internal static global::ZalveVex.Runtime.Store.ProductElement GetOwner(global::ZalveVex.Runtime.Store.Property element)
		{
			// The result is null when the Property has no owner link. The "as" cast also gives
			// null instead of throwing if the linked element is not a ProductElement.
			return global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetLinkedElement(element, global::ZalveVex.Runtime.Store.ProductElementHasProperties.PropertyDomainRoleId) as global::ZalveVex.Runtime.Store.ProductElement;
		}
		/// <summary>
		/// Associates the specified element with the model element playing the role of 'Property' in the ProductElementHasProperties relationship.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		internal static void SetOwner(global::ZalveVex.Runtime.Store.Property element, global::ZalveVex.Runtime.Store.ProductElement newProductElement)
		{
			// Because the Property role has multiplicity One, setting a new owner replaces the
			// Property's existing link instead of adding a second one. This changes the store, so
			// it needs an open transaction.
			global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetLinkedElement(element, global::ZalveVex.Runtime.Store.ProductElementHasProperties.PropertyDomainRoleId, newProductElement);
		}
		/// <summary>
		/// Gets or sets the model element playing the role of 'Property' in the ProductElementHasProperties relationship.
		/// </summary>
        [global::ZalveVex.HiddenAttribute()]
		[global::Microsoft.VisualStudio.Modeling.DomainObjectId("94353169-930a-4c7a-9a90-8e5304b89a23")]
		[global::Microsoft.VisualStudio.Modeling.DomainRole(global::Microsoft.VisualStudio.Modeling.DomainRoleOrder.Target, Multiplicity = global::Microsoft.VisualStudio.Modeling.Multiplicity.One, PropagatesCopy = global::Microsoft.VisualStudio.Modeling.PropagatesCopyOption.DoNotPropagateCopy, PropagatesDelete = true, PropertyDisplayNameKey = "ZalveVex.Runtime.Store.ProductElementHasProperties/Property.PropertyDisplayName", PropertyName = "Owner")]
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResource("ZalveVex.Runtime.Store.ProductElementHasProperties/Property.Description", typeof(global::ZalveVex.Runtime.Store.ProductStateStoreDomainModel), "ZalveVex.Runtime.Store.GeneratedCode.DomainModelResx.gen")]
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("ZalveVex.Runtime.Store.ProductElementHasProperties/Property.DisplayName", typeof(global::ZalveVex.Runtime.Store.ProductStateStoreDomainModel), "ZalveVex.Runtime.Store.GeneratedCode.DomainModelResx.gen")]
		internal virtual global::ZalveVex.Runtime.Store.Property Property
		{
			// Step-through keeps the debugger from entering this generated accessor, so stepping
			// goes straight to the modeling API call.
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// The direct cast throws InvalidCastException if the role player is not a
				// Property. It relies on the role's declared type to rule that out.
				return ((global::ZalveVex.Runtime.Store.Property)(global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetRolePlayer(this, global::ZalveVex.Runtime.Store.ProductElementHasProperties.PropertyDomainRoleId)));
			}
			// The setter is also marked step-through, so that stepping while debugging lands in
			// SetRolePlayer and any rules it fires.
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Setting this swaps which Property the link embeds. The Property that was
				// embedded before loses its owner link. This must run inside a store transaction.
				global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(this, global::ZalveVex.Runtime.Store.ProductElementHasProperties.PropertyDomainRoleId, value);
			}
		}
		#endregion
		#region RoleCollections
		/// <summary>
		/// Gets a collection of element references linked to a <see cref="global::ZalveVex.Runtime.Store.Property"/> 
		/// instance through instances of ProductElementHasProperties.
		/// </summary>
		/// <param name="element"><see cref="global::ZalveVex.Runtime.Store.ProductElement"/> being navigated.</param>
		/// <returns>Collection containing zero or more <see cref="global::ZalveVex.Runtime.Store.Property"/> model element references. Do not use in a LINQ query.</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		internal static global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::ZalveVex.Runtime.Store.Property> GetProperties(global::ZalveVex.Runtime.Store.ProductElement element)
		{
			// This collection stays live and tracks the store. Adding to it or removing from it
			// creates or deletes ProductElementHasProperties links, which must happen inside a
			// store transaction. The documentation above warns against using it in LINQ queries.
			return global::Microsoft.VisualStudio.Modeling.ModelElement.GetRoleCollection<global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::ZalveVex.Runtime.Store.Property>, global::ZalveVex.Runtime.Store.Property>(element, global::ZalveVex.Runtime.Store.ProductElementHasProperties.ProductElementDomainRoleId);
		}
		#endregion
		#region GetLinks
		/// <summary>
		/// Gets a collection of links to Properties instances via relationship ProductElementHasProperties.
		/// </summary>
		/// <param name="productElementInstance"><see cref="ProductElement"/> instance which is the source (role 'ProductElement') in relationship ProductElementHasProperties</param>
		/// <returns>Collection of links to <see cref="Property"/> instances which participate as 'Property' in relationship ProductElementHasProperties with 'productElementInstance' as source (role 'ProductElement').</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		internal static global::System.Collections.ObjectModel.ReadOnlyCollection<global::ZalveVex.Runtime.Store.ProductElementHasProperties> GetLinksToProperties(global::ZalveVex.Runtime.Store.ProductElement productElementInstance)
		{
			// The returned links are link objects, not Property elements. Each link can be deleted
			// on its own, and because the Property role propagates delete, deleting a link also
			// removes its Property.
			return global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::ZalveVex.Runtime.Store.ProductElementHasProperties>(productElementInstance, global::ZalveVex.Runtime.Store.ProductElementHasProperties.ProductElementDomainRoleId);
		}
		/// <summary>
		/// Gets a link to <see cref="ProductElement"/> instance to which specified property instance links in relationship ProductElementHasProperties.
		/// </summary>
		/// <param name="propertyInstance"><see cref="Property"/> instance which is the target (role 'Property') in relationship ProductElementHasProperties</param>
		/// <returns>Link to <see cref="ProductElement"/> instance which participate in relationship ProductElementHasProperties as role 'ProductElement'. If there is no current link returns <see langword="null"/>.</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		internal static global::ZalveVex.Runtime.Store.ProductElementHasProperties GetLinkToOwner(global::ZalveVex.Runtime.Store.Property propertyInstance)
		{
			// The lookup goes through the Property role, so only links in which this element is
			// the embedded child are found.
			global::System.Collections.Generic.IList<global::ZalveVex.Runtime.Store.ProductElementHasProperties> links = global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::ZalveVex.Runtime.Store.ProductElementHasProperties>(propertyInstance, global::ZalveVex.Runtime.Store.ProductElementHasProperties.PropertyDomainRoleId);
			// Each Property carries a multiplicity of One on its role, so a Property should never
			// sit under more than one owner; the assert only checks this in debug builds. If the
			// store ever breaks the rule, release builds quietly hand back the first link found.
			global::System.Diagnostics.Debug.Assert(links.Count <= 1, "Multiplicity of Property not obeyed.");
			// A Property that has not yet been linked, or whose link was removed, gives an empty
			// list here, and null is returned instead of an exception.
			if (links.Count == 0)
				return null;
			else
				return links[0];
		}
		/// <summary>
		/// Gets a collection of links to <see cref="ProductElement"/> and <see cref="Property"/> instances via relationship ProductElementHasProperties.
		/// </summary>
		/// <param name="source"><see cref="ProductElement"/> instance which is the source in relationship ProductElementHasProperties.</param>
		/// <param name="target"><see cref="Property"/> instance which is the target in relationship ProductElementHasProperties.</param>
		/// <returns>Collection of links to <see cref="ProductElement"/> and <see cref="Property"/> instances for relationship ProductElementHasProperties. If there are no links returns an empty collection.</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		internal static global::System.Collections.ObjectModel.ReadOnlyCollection<global::ZalveVex.Runtime.Store.ProductElementHasProperties> GetLinks(global::ZalveVex.Runtime.Store.ProductElement source, global::ZalveVex.Runtime.Store.Property target)
		{
			// A new list is built on every call, so an empty result is an empty collection and
			// never null.
			global::System.Collections.Generic.List<global::ZalveVex.Runtime.Store.ProductElementHasProperties> links = new global::System.Collections.Generic.List<global::ZalveVex.Runtime.Store.ProductElementHasProperties>();
			// The search starts from the source side, so its cost grows with the number of
			// properties the source owns. A null source is passed straight to the modeling API.
			global::System.Collections.Generic.IList<global::ZalveVex.Runtime.Store.ProductElementHasProperties> existingLinks = global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::ZalveVex.Runtime.Store.ProductElementHasProperties>(source, global::ZalveVex.Runtime.Store.ProductElementHasProperties.ProductElementDomainRoleId);
			// Only links of this relationship type that start at the source's ProductElement role
			// are walked.
			foreach (global::ZalveVex.Runtime.Store.ProductElementHasProperties link in existingLinks)
			{
				// The comparison is called on target, so a null target throws
				// NullReferenceException, but only once the source has at least one link. With an
				// empty source the method returns an empty collection without ever touching
				// target.
				if (target.Equals(link.Property))
					links.Add(link);
			}
			// The result is a read-only wrapper over a new list, so callers cannot add or remove
			// links through it. Later changes to the store do not show up in it.
			return links.AsReadOnly();
		}
		/// <summary>
		/// Gets a link to <see cref="ProductElement"/> and <see cref="Property"/> instances via relationship ProductElementHasProperties.
		/// </summary>
		/// <param name="source"><see cref="ProductElement"/> instance which is the source in relationship ProductElementHasProperties.</param>
		/// <param name="target"><see cref="Property"/> instance which is the target in relationship ProductElementHasProperties.</param>
		/// <returns>Link to <see cref="ProductElement"/> and <see cref="Property"/> instances for relationship ProductElementHasProperties. If there are no links returns <see langword="null"/>.</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		internal static global::ZalveVex.Runtime.Store.ProductElementHasProperties GetLink(global::ZalveVex.Runtime.Store.ProductElement source, global::ZalveVex.Runtime.Store.Property target)
		{
			// The search starts from the source side and stops at the first match, so the worst
			// case visits every property the source owns.
			global::System.Collections.Generic.IList<global::ZalveVex.Runtime.Store.ProductElementHasProperties> existingLinks = global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::ZalveVex.Runtime.Store.ProductElementHasProperties>(source, global::ZalveVex.Runtime.Store.ProductElementHasProperties.ProductElementDomainRoleId);
			// Only links of this relationship type that start at the source's ProductElement role
			// are walked.
			foreach (global::ZalveVex.Runtime.Store.ProductElementHasProperties link in existingLinks)
			{
				// Only the first matching link is returned. GetLinks gathers every link that
				// matches, so use that method if duplicate links between the same pair must be
				// seen.
				if (target.Equals(link.Property))
					return link;
			}
			// A null result means the pair is not linked through this relationship. It does not
			// say whether either element exists in the store.
			return null;
		}
		#endregion

	}

	/// <summary>
	/// The ProductHasViews relationship.
	/// Embeds instances of <see cref="View"/> within a <see cref="Product"/>.
	/// </summary>
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Generated code.")]
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Generated code.")]
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1501:AvoidExcessiveInheritance", Justification = "Generated code.")]
	[global::Microsoft.VisualStudio.Modeling.DomainObjectId("a6909603-f601-479e-92ba-ee082713a25d")]
	[global::Microsoft.VisualStudio.Modeling.DomainRelationship(IsEmbedding = true)]
	[global::Microsoft.VisualStudio.Modeling.DomainModelOwner(typeof(global::ZalveVex.Runtime.Store.ProductStateStoreDomainModel))]
	[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("ZalveVex.Runtime.Store.ProductHasViews.DisplayName", typeof(global::ZalveVex.Runtime.Store.ProductStateStoreDomainModel), "ZalveVex.Runtime.Store.GeneratedCode.DomainModelResx.gen")]
	[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResource("ZalveVex.Runtime.Store.ProductHasViews.Description", typeof(global::ZalveVex.Runtime.Store.ProductStateStoreDomainModel), "ZalveVex.Runtime.Store.GeneratedCode.DomainModelResx.gen")]
	internal class ProductHasViews : global::Microsoft.VisualStudio.Modeling.ElementLink
	{
		#region Constructor, domain class Id

		/// <summary>
		/// ProductHasViews relationship constructor.
		/// </summary>
		/// <param name="source"><see cref="Product"/> playing the role of source in a ProductHasViews relationship.</param>
		/// <param name="target"><see cref="View"/> playing the role of target in a ProductHasViews relationship.</param>
		internal ProductHasViews(global::ZalveVex.Runtime.Store.Product source, global::ZalveVex.Runtime.Store.View target)
			: base(
				(source != null) ? source.Partition : null,
				new global::Microsoft.VisualStudio.Modeling.RoleAssignment[]
				{
					new global::Microsoft.VisualStudio.Modeling.RoleAssignment(global::ZalveVex.Runtime.Store.ProductHasViews.ProductDomainRoleId, source),
					new global::Microsoft.VisualStudio.Modeling.RoleAssignment(global::ZalveVex.Runtime.Store.ProductHasViews.ViewDomainRoleId, target),
				},
				null)
		{
		}
		/// <summary>
		/// ProductHasViews domain class Id.
		/// </summary>
		public static readonly global::System.Guid DomainClassId = new global::System.Guid(0xa6909603, 0xf601, 0x479e, 0x92, 0xba, 0xee, 0x08, 0x27, 0x13, 0xa2, 0x5d);

		/// <summary>
		/// ProductHasViews relationship constructor.
		/// </summary>
		/// <param name="store">Store where the relationship is to be created.</param>
		/// <param name="roleAssignments">List of relationship role assignments for the new link.</param>
		public ProductHasViews(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments)
			: base((store != null) ? store.DefaultPartitionForClass(ProductHasViews.DomainClassId) : null, roleAssignments, null)
		{
		}
		/// <summary>
		/// ProductHasViews relationship constructor.
		/// </summary>
		/// <param name="store">Store where the relationship is to be created.</param>
		/// <param name="roleAssignments">List of relationship role assignments for the new link.</param>
		/// <param name="propertyAssignments">Property assignments for the new link.</param>
		public ProductHasViews(global::Microsoft.VisualStudio.Modeling.Store store, global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base((store != null) ? store.DefaultPartitionForClass(ProductHasViews.DomainClassId) : null, roleAssignments, propertyAssignments)
		{
		}
		/// <summary>
		/// ProductHasViews relationship constructor.
		/// </summary>
		/// <param name="partition">Partition where the relationship is to be created.</param>
		/// <param name="roleAssignments">List of relationship role assignments for the new link.</param>
		public ProductHasViews(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments)
			: base(partition, roleAssignments, null)
		{
		}
		/// <summary>
		/// ProductHasViews relationship constructor.
		/// </summary>
		/// <param name="partition">Partition where the relationship is to be created.</param>
		/// <param name="roleAssignments">List of relationship role assignments for the new link.</param>
		/// <param name="propertyAssignments">Property assignments for the new link.</param>
		public ProductHasViews(global::Microsoft.VisualStudio.Modeling.Partition partition, global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, roleAssignments, propertyAssignments)
		{
		}
		#endregion
		#region Role Product

		/// <summary>
		/// ProductHasViews domain role 'Product' Id.
		/// </summary>
		public static readonly global::System.Guid ProductDomainRoleId = new global::System.Guid(0x75f3cd0f, 0xaee1, 0x462e, 0xa9, 0xeb, 0x63, 0x7c, 0x96, 0x9d, 0xd1, 0x40);

		/// <summary>
		/// Gets or sets the model element playing the role of 'Product' in the ProductHasViews relationship.
		/// </summary>
        [global::ZalveVex.HiddenAttribute()]
		[global::Microsoft.VisualStudio.Modeling.DomainObjectId("75f3cd0f-aee1-462e-a9eb-637c969dd140")]
		[global::Microsoft.VisualStudio.Modeling.DomainRole(global::Microsoft.VisualStudio.Modeling.DomainRoleOrder.Source, Multiplicity = global::Microsoft.VisualStudio.Modeling.Multiplicity.OneMany, PropagatesCopy = global::Microsoft.VisualStudio.Modeling.PropagatesCopyOption.PropagatesCopyToLinkAndOppositeRolePlayer, PropertyDisplayNameKey = "ZalveVex.Runtime.Store.ProductHasViews/Product.PropertyDisplayName", PropertyName = "Views")]
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResource("ZalveVex.Runtime.Store.ProductHasViews/Product.Description", typeof(global::ZalveVex.Runtime.Store.ProductStateStoreDomainModel), "ZalveVex.Runtime.Store.GeneratedCode.DomainModelResx.gen")]
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("ZalveVex.Runtime.Store.ProductHasViews/Product.DisplayName", typeof(global::ZalveVex.Runtime.Store.ProductStateStoreDomainModel), "ZalveVex.Runtime.Store.GeneratedCode.DomainModelResx.gen")]
		internal virtual global::ZalveVex.Runtime.Store.Product Product
		{
			// Step-through keeps the debugger from entering this generated accessor, so stepping
			// goes straight to the modeling API call.
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// The direct cast throws InvalidCastException if the role player is not a Product.
				// It relies on the role's declared type to rule that out.
				return ((global::ZalveVex.Runtime.Store.Product)(global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetRolePlayer(this, global::ZalveVex.Runtime.Store.ProductHasViews.ProductDomainRoleId)));
			}
			// The setter is also marked step-through, so that stepping while debugging lands in
			// SetRolePlayer and any rules it fires.
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Setting this moves the link, and with it the embedded View, to another product.
				// The Product role is declared OneMany, so a product is expected to keep at least
				// one view. This must run inside a store transaction.
				global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(this, global::ZalveVex.Runtime.Store.ProductHasViews.ProductDomainRoleId, value);
			}
		}
		#endregion
		#region Role View

		/// <summary>
		/// ProductHasViews domain role 'View' Id.
		/// </summary>
		public static readonly global::System.Guid ViewDomainRoleId = new global::System.Guid(0x1d00ce20, 0x2179, 0x47be, 0x8b, 0xfd, 0x63, 0x30, 0x15, 0x70, 0x07, 0x26);

		/// <summary>
		/// Gets the element linked to the model element playing the role of 'View' in the ProductHasViews relationship.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		internal static global::ZalveVex.Runtime.Store.Product GetProduct(global::ZalveVex.Runtime.Store.View element)
		{
			// The result is null when the View has no product link. The "as" cast also gives null
			// instead of throwing if the linked element is not a Product.
			return global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetLinkedElement(element, global::ZalveVex.Runtime.Store.ProductHasViews.ViewDomainRoleId) as global::ZalveVex.Runtime.Store.Product;
		}
		/// <summary>
		/// Associates the specified element with the model element playing the role of 'View' in the ProductHasViews relationship.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		internal static void SetProduct(global::ZalveVex.Runtime.Store.View element, global::ZalveVex.Runtime.Store.Product newProduct)
		{
			// Because the View role has multiplicity One, setting a new product replaces the
			// View's existing link instead of adding a second one. This changes the store, so it
			// needs an open transaction.
			global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetLinkedElement(element, global::ZalveVex.Runtime.Store.ProductHasViews.ViewDomainRoleId, newProduct);
		}
		/// <summary>
		/// Gets or sets the model element playing the role of 'View' in the ProductHasViews relationship.
		/// </summary>
        [global::ZalveVex.HiddenAttribute()]
		[global::Microsoft.VisualStudio.Modeling.DomainObjectId("1d00ce20-2179-47be-8bfd-633015700726")]
		[global::Microsoft.VisualStudio.Modeling.DomainRole(global::Microsoft.VisualStudio.Modeling.DomainRoleOrder.Target, Multiplicity = global::Microsoft.VisualStudio.Modeling.Multiplicity.One, PropagatesCopy = global::Microsoft.VisualStudio.Modeling.PropagatesCopyOption.DoNotPropagateCopy, PropagatesDelete = true, PropertyDisplayNameKey = "ZalveVex.Runtime.Store.ProductHasViews/View.PropertyDisplayName", PropertyName = "Product")]
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResource("ZalveVex.Runtime.Store.ProductHasViews/View.Description", typeof(global::ZalveVex.Runtime.Store.ProductStateStoreDomainModel), "ZalveVex.Runtime.Store.GeneratedCode.DomainModelResx.gen")]
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("ZalveVex.Runtime.Store.ProductHasViews/View.DisplayName", typeof(global::ZalveVex.Runtime.Store.ProductStateStoreDomainModel), "ZalveVex.Runtime.Store.GeneratedCode.DomainModelResx.gen")]
		internal virtual global::ZalveVex.Runtime.Store.View View
		{
			// Step-through keeps the debugger from entering this generated accessor, so stepping
			// goes straight to the modeling API call.
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// The direct cast throws InvalidCastException if the role player is not a View. It
				// relies on the role's declared type to rule that out.
				return ((global::ZalveVex.Runtime.Store.View)(global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetRolePlayer(this, global::ZalveVex.Runtime.Store.ProductHasViews.ViewDomainRoleId)));
			}
			// The setter is also marked step-through, so that stepping while debugging lands in
			// SetRolePlayer and any rules it fires.
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Setting this swaps which View the link embeds. The View that was embedded before
				// loses its product link. This must run inside a store transaction.
				global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(this, global::ZalveVex.Runtime.Store.ProductHasViews.ViewDomainRoleId, value);
			}
		}
		#endregion
		#region RoleCollections
		/// <summary>
		/// Gets a collection of element references linked to a <see cref="global::ZalveVex.Runtime.Store.View"/> 
		/// instance through instances of ProductHasViews.
		/// </summary>
		/// <param name="element"><see cref="global::ZalveVex.Runtime.Store.Product"/> being navigated.</param>
		/// <returns>Collection containing zero or more <see cref="global::ZalveVex.Runtime.Store.View"/> model element references. Do not use in a LINQ query.</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		internal static global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::ZalveVex.Runtime.Store.View> GetViews(global::ZalveVex.Runtime.Store.Product element)
		{
			// This collection stays live and tracks the store. Adding to it or removing from it
			// creates or deletes ProductHasViews links, which must happen inside a store
			// transaction. The documentation above warns against using it in LINQ queries.
			return global::Microsoft.VisualStudio.Modeling.ModelElement.GetRoleCollection<global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::ZalveVex.Runtime.Store.View>, global::ZalveVex.Runtime.Store.View>(element, global::ZalveVex.Runtime.Store.ProductHasViews.ProductDomainRoleId);
		}
		#endregion
		#region GetLinks
		/// <summary>
		/// Gets a collection of links to Views instances via relationship ProductHasViews.
		/// </summary>
		/// <param name="productInstance"><see cref="Product"/> instance which is the source (role 'Product') in relationship ProductHasViews</param>
		/// <returns>Collection of links to <see cref="View"/> instances which participate as 'View' in relationship ProductHasViews with 'productInstance' as source (role 'Product').</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		internal static global::System.Collections.ObjectModel.ReadOnlyCollection<global::ZalveVex.Runtime.Store.ProductHasViews> GetLinksToViews(global::ZalveVex.Runtime.Store.Product productInstance)
		{
			// The returned links are link objects, not View elements. Each link can be deleted on
			// its own, and because the View role propagates delete, deleting a link also removes
			// its View.
			return global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::ZalveVex.Runtime.Store.ProductHasViews>(productInstance, global::ZalveVex.Runtime.Store.ProductHasViews.ProductDomainRoleId);
		}
		/// <summary>
		/// Gets a link to <see cref="Product"/> instance to which specified view instance links in relationship ProductHasViews.
		/// </summary>
		/// <param name="viewInstance"><see cref="View"/> instance which is the target (role 'View') in relationship ProductHasViews</param>
		/// <returns>Link to <see cref="Product"/> instance which participate in relationship ProductHasViews as role 'Product'. If there is no current link returns <see langword="null"/>.</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		internal static global::ZalveVex.Runtime.Store.ProductHasViews GetLinkToProduct(global::ZalveVex.Runtime.Store.View viewInstance)
		{
			// The lookup goes through the View role, so only links in which this element is the
			// embedded child are found.
			global::System.Collections.Generic.IList<global::ZalveVex.Runtime.Store.ProductHasViews> links = global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::ZalveVex.Runtime.Store.ProductHasViews>(viewInstance, global::ZalveVex.Runtime.Store.ProductHasViews.ViewDomainRoleId);
			// Each View carries a multiplicity of One on its role, so a View should never sit
			// under more than one Product; the assert only checks this in debug builds. If the
			// store ever breaks the rule, release builds quietly hand back the first link found.
			global::System.Diagnostics.Debug.Assert(links.Count <= 1, "Multiplicity of View not obeyed.");
			// A View that has not yet been linked, or whose link was removed, gives an empty list
			// here, and null is returned instead of an exception.
			if (links.Count == 0)
				return null;
			else
				return links[0];
		}
		/// <summary>
		/// Gets a collection of links to <see cref="Product"/> and <see cref="View"/> instances via relationship ProductHasViews.
		/// </summary>
		/// <param name="source"><see cref="Product"/> instance which is the source in relationship ProductHasViews.</param>
		/// <param name="target"><see cref="View"/> instance which is the target in relationship ProductHasViews.</param>
		/// <returns>Collection of links to <see cref="Product"/> and <see cref="View"/> instances for relationship ProductHasViews. If there are no links returns an empty collection.</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		internal static global::System.Collections.ObjectModel.ReadOnlyCollection<global::ZalveVex.Runtime.Store.ProductHasViews> GetLinks(global::ZalveVex.Runtime.Store.Product source, global::ZalveVex.Runtime.Store.View target)
		{
			// A new list is built on every call, so an empty result is an empty collection and
			// never null.
			global::System.Collections.Generic.List<global::ZalveVex.Runtime.Store.ProductHasViews> links = new global::System.Collections.Generic.List<global::ZalveVex.Runtime.Store.ProductHasViews>();
			// The search starts from the source side, so its cost grows with the number of views
			// the source product owns. A null source is passed straight to the modeling API.
			global::System.Collections.Generic.IList<global::ZalveVex.Runtime.Store.ProductHasViews> existingLinks = global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::ZalveVex.Runtime.Store.ProductHasViews>(source, global::ZalveVex.Runtime.Store.ProductHasViews.ProductDomainRoleId);
			// Only links of this relationship type that start at the source's Product role are
			// walked.
			foreach (global::ZalveVex.Runtime.Store.ProductHasViews link in existingLinks)
			{
				// The comparison is called on target, so a null target throws
				// NullReferenceException, but only once the source has at least one link. With an
				// empty source the method returns an empty collection without ever touching
				// target.
				if (target.Equals(link.View))
					links.Add(link);
			}
			// The result is a read-only wrapper over a new list, so callers cannot add or remove
			// links through it. Later changes to the store do not show up in it.
			return links.AsReadOnly();
		}
		/// <summary>
		/// Gets a link to <see cref="Product"/> and <see cref="View"/> instances via relationship ProductHasViews.
		/// </summary>
		/// <param name="source"><see cref="Product"/> instance which is the source in relationship ProductHasViews.</param>
		/// <param name="target"><see cref="View"/> instance which is the target in relationship ProductHasViews.</param>
		/// <returns>Link to <see cref="Product"/> and <see cref="View"/> instances for relationship ProductHasViews. If there are no links returns <see langword="null"/>.</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		internal static global::ZalveVex.Runtime.Store.ProductHasViews GetLink(global::ZalveVex.Runtime.Store.Product source, global::ZalveVex.Runtime.Store.View target)
		{
			// The search starts from the source side and stops at the first match, so the worst
			// case visits every view the source product owns.
			global::System.Collections.Generic.IList<global::ZalveVex.Runtime.Store.ProductHasViews> existingLinks = global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::ZalveVex.Runtime.Store.ProductHasViews>(source, global::ZalveVex.Runtime.Store.ProductHasViews.ProductDomainRoleId);
			// Only links of this relationship type that start at the source's Product role are
			// walked.
			foreach (global::ZalveVex.Runtime.Store.ProductHasViews link in existingLinks)
			{
				// Only the first matching link is returned. GetLinks gathers every link that
				// matches, so use that method if duplicate links between the same pair must be
				// seen.
				if (target.Equals(link.View))
					return link;
			}
			// A null result means the pair is not linked through this relationship. It does not
			// say whether either element exists in the store.
			return null;
		}
		#endregion

	}
}
