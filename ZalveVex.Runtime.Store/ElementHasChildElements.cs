using System;
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;

using ZalveVex;

namespace ZalveVex.Runtime.Store
{
	/// <summary>
	/// DomainClass declaration for relationship ElementHasChildElements.
	/// </summary>
	[DomainModelOwner(typeof(global::ZalveVex.Runtime.Store.ProductStateStoreDomainModel))]
	[DomainObjectId("f403a072-caab-432e-b178-fac3cd111c01")]
	[DomainRelationship(IsEmbedding = true)]
	[DisplayNameResource("ZalveVex.Runtime.Store.ElementHasChildElements.DisplayName", typeof(global::ZalveVex.Runtime.Store.ProductStateStoreDomainModel), "ZalveVex.Runtime.Store.GeneratedCode.DomainModelResx.gen")]
	[DescriptionResource("ZalveVex.Runtime.Store.ElementHasChildElements.Description", typeof(global::ZalveVex.Runtime.Store.ProductStateStoreDomainModel), "ZalveVex.Runtime.Store.GeneratedCode.DomainModelResx.gen")]
	internal class ElementHasChildElements : ElementLink
	{
		#region Constructor, domain class Id
		
		/// <summary>
		/// Initializes a new instance of <see cref="ElementHasChildElements"/> between the given source and target.
		/// </summary>
		/// <param name="source">AbstractElement to use as the source of the relationship.</param>
		/// <param name="target">AbstractElement to use as the target of the relationship.</param>
		internal ElementHasChildElements(AbstractElement source, AbstractElement target) : 
				base((source != null ? source.Partition : null), new RoleAssignment[] { new RoleAssignment(ParentElementDomainRoleId, source), new RoleAssignment(ChildElementDomainRoleId, target) }, null) {}
		
		/// <summary>
		/// Initializes a new instance of <see cref="ElementHasChildElements"/>.
		/// </summary>
		/// <param name="store">Store where the element is to be created.</param>
		/// <param name="roleAssignments">List of role assignments for the new link.</param>
		public ElementHasChildElements(global::Microsoft.VisualStudio.Modeling.Store store, params RoleAssignment[] roleAssignments) : 
				this((store != null ? store.DefaultPartitionForClass(DomainClassId) : null), roleAssignments, null) {}
		
		/// <summary>
		/// Initializes a new instance of <see cref="ElementHasChildElements"/>.
		/// </summary>
		/// <param name="store">Store where the element is to be created.</param>
		/// <param name="roleAssignments">List of role assignments for the new link.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the element is created.</param>
		public ElementHasChildElements(global::Microsoft.VisualStudio.Modeling.Store store, RoleAssignment[] roleAssignments, PropertyAssignment[] propertyAssignments) : 
				this((store != null ? store.DefaultPartitionForClass(DomainClassId) : null), roleAssignments, propertyAssignments) {}
		
		/// <summary>
		/// Initializes a new instance of <see cref="ElementHasChildElements"/>.
		/// </summary>
		/// <param name="partition">Partition where the element is to be created.</param>
		/// <param name="roleAssignments">List of role assignments for the new link.</param>
		public ElementHasChildElements(Partition partition, params RoleAssignment[] roleAssignments) : 
				this(partition, roleAssignments, null) {}
		
		/// <summary>
		/// Initializes a new instance of <see cref="ElementHasChildElements"/>.
		/// </summary>
		/// <param name="partition">Partition where the element is to be created.</param>
		/// <param name="roleAssignments">List of role assignments for the new link.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the element is created.</param>
		public ElementHasChildElements(Partition partition, RoleAssignment[] roleAssignments, PropertyAssignment[] propertyAssignments) : 
				base(partition, roleAssignments, propertyAssignments) {}

		/// <summary>
		/// ElementHasChildElements domain class Id.
		/// </summary>
		public static readonly Guid DomainClassId = new Guid(0xf403a072, 0xcaab, 0x432e, 0xb1, 0x78, 0xfa, 0xc3, 0xcd, 0x11, 0x1c, 0x01);
		#endregion
		#region Role Properties

		/// <summary>
		/// ParentElement domain role Id.
		/// </summary>
		public static readonly Guid ParentElementDomainRoleId = new Guid(0xb978b2db, 0x5e97, 0x4331, 0xa9, 0xfc, 0xc3, 0x2b, 0xb1, 0x29, 0xd2, 0xca);
		/// <summary>
		/// Gets or sets the value of the ElementHasChildElements.ParentElement role.
		/// </summary>
		[DisplayNameResource("ZalveVex.Runtime.Store.ElementHasChildElements/ParentElement.DisplayName", typeof(global::ZalveVex.Runtime.Store.ProductStateStoreDomainModel), "ZalveVex.Runtime.Store.GeneratedCode.DomainModelResx.gen")]
		[DescriptionResource("ZalveVex.Runtime.Store.ElementHasChildElements/ParentElement.Description", typeof(global::ZalveVex.Runtime.Store.ProductStateStoreDomainModel), "ZalveVex.Runtime.Store.GeneratedCode.DomainModelResx.gen")]
		[DomainRole(DomainRoleOrder.Source, PropertyName = "Elements", PropertyDisplayNameKey = "ZalveVex.Runtime.Store.ElementHasChildElements/ParentElement.PropertyDisplayName", PropagatesCopy = PropagatesCopyOption.PropagatesCopyToLinkAndOppositeRolePlayer, Multiplicity = Multiplicity.ZeroMany)]
		[DomainObjectId("b978b2db-5e97-4331-a9fc-c32bb129d2ca")]
		[global::ZalveVex.Hidden]
		internal virtual AbstractElement ParentElement
		{
			[DebuggerStepThrough]
			get
			{
				// Both ends of this relationship are AbstractElement, so the parent and child
				// roles are told apart only by their role ids.
				return (AbstractElement) DomainRoleInfo.GetRolePlayer(this, ElementHasChildElements.ParentElementDomainRoleId);
			}
			[DebuggerStepThrough]
			set
			{
				// Changing the parent of an existing link moves the child subtree, because the
				// link embeds the child under its parent.
				DomainRoleInfo.SetRolePlayer(this, ElementHasChildElements.ParentElementDomainRoleId, value);
			}
		}
		
		// helper methods
		[DebuggerStepThrough]
		internal static AbstractElement GetOwner(AbstractElement element)
		{
				// The lookup starts from the child role, so this yields the parent; null means the
				// element has no parent element, though it may still belong to a view.
				return DomainRoleInfo.GetLinkedElement(element, ChildElementDomainRoleId) as AbstractElement;
		}

		[DebuggerStepThrough]
		internal static void SetOwner(AbstractElement element, AbstractElement newParentElement)
		{
				// The child role has Multiplicity.One, so assigning a new parent replaces the
				// existing parent link instead of adding a second.
				DomainRoleInfo.SetLinkedElement(element, ChildElementDomainRoleId, newParentElement);
		}

		[DebuggerStepThrough]
		internal static LinkedElementCollection<AbstractElement> GetElements(AbstractElement element)
		{
			// The live collection of children; editing it creates or deletes
			// ElementHasChildElements links and so needs an open transaction.
			return ModelElement.GetRoleCollection<LinkedElementCollection<AbstractElement>, AbstractElement>(element, ParentElementDomainRoleId);
		}
			
		[DebuggerStepThrough]
		internal static global::System.Collections.ObjectModel.ReadOnlyCollection<ElementHasChildElements> GetLinksToElements(AbstractElement parentElementInstance)
		{
			// ReadOnlyCollections returned from DomainRoleInfo are cached on the store.  Don't recreate.
			return DomainRoleInfo.GetElementLinks<ElementHasChildElements>(parentElementInstance, ElementHasChildElements.ParentElementDomainRoleId);
		}

		/// <summary>
		/// ChildElement domain role Id.
		/// </summary>
		public static readonly Guid ChildElementDomainRoleId = new Guid(0x8acfd773, 0x86ab, 0x49fa, 0xa6, 0x4b, 0x85, 0x6a, 0x72, 0x59, 0xd6, 0xb9);
		/// <summary>
		/// Gets or sets the value of the ElementHasChildElements.ChildElement role.
		/// </summary>
		[DisplayNameResource("ZalveVex.Runtime.Store.ElementHasChildElements/ChildElement.DisplayName", typeof(global::ZalveVex.Runtime.Store.ProductStateStoreDomainModel), "ZalveVex.Runtime.Store.GeneratedCode.DomainModelResx.gen")]
		[DomainObjectId("8acfd773-86ab-49fa-a64b-856a7259d6b9")]
		[global::ZalveVex.Hidden]
		[DescriptionResource("ZalveVex.Runtime.Store.ElementHasChildElements/ChildElement.Description", typeof(global::ZalveVex.Runtime.Store.ProductStateStoreDomainModel), "ZalveVex.Runtime.Store.GeneratedCode.DomainModelResx.gen")]
		[DomainRole(DomainRoleOrder.Target, PropertyName = "Owner", PropertyDisplayNameKey = "ZalveVex.Runtime.Store.ElementHasChildElements/ChildElement.PropertyDisplayName", PropagatesDelete = true, PropagatesCopy = PropagatesCopyOption.DoNotPropagateCopy, Multiplicity = Multiplicity.One)]
		internal virtual AbstractElement ChildElement
		{
			[DebuggerStepThrough]
			get
			{
				// The child end is embedded, so deleting this link also deletes the child and,
				// through the same rule, its own children.
				return (AbstractElement) DomainRoleInfo.GetRolePlayer(this, ElementHasChildElements.ChildElementDomainRoleId);
			}
			[DebuggerStepThrough]
			set
			{
				// A child may be owned by only one parent, so reusing an element that already has
				// an owner breaks the multiplicity the store checks.
				DomainRoleInfo.SetRolePlayer(this, ElementHasChildElements.ChildElementDomainRoleId, value);
			}
		}
		
		[DebuggerStepThrough]
		internal static ElementHasChildElements GetLinkToOwner(AbstractElement childElementInstance)
		{
			// ReadOnlyCollections returned from DomainRoleInfo are cached on the store.  Don't recreate.
			IList<ElementHasChildElements> links = DomainRoleInfo.GetElementLinks<ElementHasChildElements>(childElementInstance, ElementHasChildElements.ChildElementDomainRoleId);
			// The child role has Multiplicity.One, so an element has at most one parent through
			// this relationship; the assertion only runs in debug builds, and otherwise the first
			// link is taken as the owner.
			Debug.Assert(links.Count <= 1, "Multiplicity of ChildElement not obeyed.");
			// A top-level element, or one held only by a view, has no parent link here, so null is
			// returned instead of throwing.
			if (links.Count == 0)
				return null;
			else
				return links[0];
		}
		#endregion
		#region GetLinks and GetLink methods

		/// <summary>
		/// Retrieves a list of ElementHasChildElements links from a source AbstractElement instance to a target AbstractElement instance.
		/// </summary>
		[DebuggerStepThrough]
		internal static global::System.Collections.ObjectModel.ReadOnlyCollection<ElementHasChildElements> GetLinks(AbstractElement source, AbstractElement target)
		{
			// A fresh list is needed since only the unfiltered link collections are cached by the
			// store.
			List<ElementHasChildElements> result = new List<ElementHasChildElements>();
			// Only links where source plays the parent role are read, so a link in which source is
			// the child is never returned.
			IList<ElementHasChildElements> links = DomainRoleInfo.GetElementLinks<ElementHasChildElements>(source, ParentElementDomainRoleId);
			foreach (ElementHasChildElements link in links)
			{
				// Equals is invoked on target, so a null target throws as soon as the parent has a
				// child link; a parent without children returns an empty collection.
				if (target.Equals(link.ChildElement))
					result.Add(link);
			}
			// With each child owned at most once, the result has zero or one link, unless the same
			// pair is linked again through another path.
			return result.AsReadOnly();
		}

		/// <summary>
		/// Retrieves the ElementHasChildElements link from a source AbstractElement instance to a target AbstractElement instance
		/// </summary>
		[DebuggerStepThrough]
		internal static ElementHasChildElements GetLink(AbstractElement source, AbstractElement target)
		{
			// The first matching link in store order is returned, matching the first entry of
			// GetLinks for the same pair.
			IList<ElementHasChildElements> links = DomainRoleInfo.GetElementLinks<ElementHasChildElements>(source, ParentElementDomainRoleId);
			foreach (ElementHasChildElements link in links)
			{
				// A null target throws here whenever the parent has children, and when there are
				// none the method returns null.
				if (target.Equals(link.ChildElement))
					return link;
			}
			return null;
		}
		#endregion
	}
}
