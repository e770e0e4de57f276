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
	/// DomainClass declaration for relationship ViewHasElements.
	/// </summary>
	[DomainModelOwner(typeof(global::ZalveVex.Runtime.Store.ProductStateStoreDomainModel))]
	[DomainObjectId("c9108ec6-51cd-4a7e-8570-cb53cdd8d09a")]
	[DomainRelationship(IsEmbedding = true)]
	[DisplayNameResource("ZalveVex.Runtime.Store.ViewHasElements.DisplayName", typeof(global::ZalveVex.Runtime.Store.ProductStateStoreDomainModel), "ZalveVex.Runtime.Store.GeneratedCode.DomainModelResx.gen")]
	[DescriptionResource("ZalveVex.Runtime.Store.ViewHasElements.Description", typeof(global::ZalveVex.Runtime.Store.ProductStateStoreDomainModel), "ZalveVex.Runtime.Store.GeneratedCode.DomainModelResx.gen")]
	internal class ViewHasElements : ElementLink
	{
		#region Constructor, domain class Id
		
		/// <summary>
		/// Initializes a new instance of <see cref="ViewHasElements"/> between the given source and target.
		/// </summary>
		/// <param name="source">View to use as the source of the relationship.</param>
		/// <param name="target">AbstractElement to use as the target of the relationship.</param>
		internal ViewHasElements(View source, AbstractElement target) : 
				base((source != null ? source.Partition : null), new RoleAssignment[] { new RoleAssignment(ViewDomainRoleId, source), new RoleAssignment(AbstractElementDomainRoleId, target) }, null) {}
		
		/// <summary>
		/// Initializes a new instance of <see cref="ViewHasElements"/>.
		/// </summary>
		/// <param name="store">Store where the element is to be created.</param>
		/// <param name="roleAssignments">List of role assignments for the new link.</param>
		public ViewHasElements(global::Microsoft.VisualStudio.Modeling.Store store, params RoleAssignment[] roleAssignments) : 
				this((store != null ? store.DefaultPartitionForClass(DomainClassId) : null), roleAssignments, null) {}
		
		/// <summary>
		/// Initializes a new instance of <see cref="ViewHasElements"/>.
		/// </summary>
		/// <param name="store">Store where the element is to be created.</param>
		/// <param name="roleAssignments">List of role assignments for the new link.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the element is created.</param>
		public ViewHasElements(global::Microsoft.VisualStudio.Modeling.Store store, RoleAssignment[] roleAssignments, PropertyAssignment[] propertyAssignments) : 
				this((store != null ? store.DefaultPartitionForClass(DomainClassId) : null), roleAssignments, propertyAssignments) {}
		
		/// <summary>
		/// Initializes a new instance of <see cref="ViewHasElements"/>.
		/// </summary>
		/// <param name="partition">Partition where the element is to be created.</param>
		/// <param name="roleAssignments">List of role assignments for the new link.</param>
		public ViewHasElements(Partition partition, params RoleAssignment[] roleAssignments) : 
				this(partition, roleAssignments, null) {}
		
		/// <summary>
		/// Initializes a new instance of <see cref="ViewHasElements"/>.
		/// </summary>
		/// <param name="partition">Partition where the element is to be created.</param>
		/// <param name="roleAssignments">List of role assignments for the new link.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the element is created.</param>
		public ViewHasElements(Partition partition, RoleAssignment[] roleAssignments, PropertyAssignment[] propertyAssignments) : 
				base(partition, roleAssignments, propertyAssignments) {}

		/// <summary>
		/// ViewHasElements domain class Id.
		/// </summary>
		public static readonly Guid DomainClassId = new Guid(0xc9108ec6, 0x51cd, 0x4a7e, 0x85, 0x70, 0xcb, 0x53, 0xcd, 0xd8, 0xd0, 0x9a);
		#endregion
		#region Role Properties

		/// <summary>
		/// View domain role Id.
		/// </summary>
		public static readonly Guid ViewDomainRoleId = new Guid(0x9caaf0c1, 0xdd84, 0x4ea8, 0xbd, 0xec, 0x1c, 0x01, 0xdc, 0x20, 0xf0, 0x62);
		/// <summary>
		/// Gets or sets the value of the ViewHasElements.View role.
		/// </summary>
		[DomainRole(DomainRoleOrder.Source, PropertyName = "Elements", PropertyDisplayNameKey = "ZalveVex.Runtime.Store.ViewHasElements/View.PropertyDisplayName", PropagatesCopy = PropagatesCopyOption.PropagatesCopyToLinkAndOppositeRolePlayer, Multiplicity = Multiplicity.ZeroMany)]
		[DisplayNameResource("ZalveVex.Runtime.Store.ViewHasElements/View.DisplayName", typeof(global::ZalveVex.Runtime.Store.ProductStateStoreDomainModel), "ZalveVex.Runtime.Store.GeneratedCode.DomainModelResx.gen")]
		[global::ZalveVex.Hidden]
		[DomainObjectId("9caaf0c1-dd84-4ea8-bdec-1c01dc20f062")]
		[DescriptionResource("ZalveVex.Runtime.Store.ViewHasElements/View.Description", typeof(global::ZalveVex.Runtime.Store.ProductStateStoreDomainModel), "ZalveVex.Runtime.Store.GeneratedCode.DomainModelResx.gen")]
		internal virtual View View
		{
			[DebuggerStepThrough]
			get
			{
				// The cast throws if the source role holds something other than a View, which the
				// role declaration does not allow.
				return (View) DomainRoleInfo.GetRolePlayer(this, ViewDomainRoleId);
			}
			[DebuggerStepThrough]
			set
			{
				// Setting a role player changes the store, so it must run inside an open
				// transaction on the link's store.
				DomainRoleInfo.SetRolePlayer(this, ViewDomainRoleId, value);
			}
		}
		
		[DebuggerStepThrough]
		internal static LinkedElementCollection<AbstractElement> GetElements(View element)
		{
			// The returned collection is live on the view, so adding to or removing from it
			// creates or deletes ViewHasElements links inside the current transaction.
			return ModelElement.GetRoleCollection<LinkedElementCollection<AbstractElement>, AbstractElement>(element, ViewDomainRoleId);
		}
			
		[DebuggerStepThrough]
		internal static global::System.Collections.ObjectModel.ReadOnlyCollection<ViewHasElements> GetLinksToElements(View viewInstance)
		{
			// ReadOnlyCollections returned from DomainRoleInfo are cached on the store.  Don't recreate.
			return DomainRoleInfo.GetElementLinks<ViewHasElements>(viewInstance, ViewHasElements.ViewDomainRoleId);
		}

		/// <summary>
		/// AbstractElement domain role Id.
		/// </summary>
		public static readonly Guid AbstractElementDomainRoleId = new Guid(0xafd7c74d, 0x4157, 0x43cb, 0xbc, 0x14, 0xcf, 0x6c, 0x33, 0xae, 0x99, 0x65);
		/// <summary>
		/// Gets or sets the value of the ViewHasElements.AbstractElement role.
		/// </summary>
		[DomainRole(DomainRoleOrder.Target, PropertyName = "View", PropertyDisplayNameKey = "ZalveVex.Runtime.Store.ViewHasElements/AbstractElement.PropertyDisplayName", PropagatesDelete = true, PropagatesCopy = PropagatesCopyOption.DoNotPropagateCopy, Multiplicity = Multiplicity.One)]
		[DisplayNameResource("ZalveVex.Runtime.Store.ViewHasElements/AbstractElement.DisplayName", typeof(global::ZalveVex.Runtime.Store.ProductStateStoreDomainModel), "ZalveVex.Runtime.Store.GeneratedCode.DomainModelResx.gen")]
		[global::ZalveVex.Hidden]
		[DomainObjectId("afd7c74d-4157-43cb-bc14-cf6c33ae9965")]
		[DescriptionResource("ZalveVex.Runtime.Store.ViewHasElements/AbstractElement.Description", typeof(global::ZalveVex.Runtime.Store.ProductStateStoreDomainModel), "ZalveVex.Runtime.Store.GeneratedCode.DomainModelResx.gen")]
		internal virtual AbstractElement AbstractElement
		{
			[DebuggerStepThrough]
			get
			{
				// Reads the embedded end; the view is the only owner this element can have through
				// this relationship.
				return (AbstractElement) DomainRoleInfo.GetRolePlayer(this, AbstractElementDomainRoleId);
			}
			[DebuggerStepThrough]
			set
			{
				// Because the target role propagates delete, the element placed here is removed
				// when this link is deleted.
				DomainRoleInfo.SetRolePlayer(this, AbstractElementDomainRoleId, value);
			}
		}
		
		[DebuggerStepThrough]
		internal static View GetView(AbstractElement element)
		{
				// The as-cast yields null both when the element has no owning view and when the
				// linked element is not a View.
				return DomainRoleInfo.GetLinkedElement(element, AbstractElementDomainRoleId) as View;
		}
		
		[DebuggerStepThrough]
		internal static void SetView(AbstractElement element, View newView)
		{
				// The element is embedded through this link, so moving it to another view replaces
				// its single owning link rather than adding a second one.
				DomainRoleInfo.SetLinkedElement(element, AbstractElementDomainRoleId, newView);
		}
		
		[DebuggerStepThrough]
		internal static ViewHasElements GetLinkToView(AbstractElement abstractElementInstance)
		{
			// ReadOnlyCollections returned from DomainRoleInfo are cached on the store.  Don't recreate.
			IList<ViewHasElements> links = DomainRoleInfo.GetElementLinks<ViewHasElements>(abstractElementInstance, ViewHasElements.AbstractElementDomainRoleId);
			// The target role is declared with Multiplicity.One, so an element may sit in at most
			// one view; more than one link means the store broke that rule, and release builds
			// skip this check and return the first link.
			Debug.Assert(links.Count <= 1, "Multiplicity of AbstractElement not obeyed.");
			// An element not yet placed in any view, or already removed from it, has no link, and
			// null is returned rather than an exception.
			if (links.Count == 0)
				return null;
			else
				return links[0];
		}
		#endregion
		#region GetLinks and GetLink methods

		/// <summary>
		/// Retrieves a list of ViewHasElements links from a source ViewInstance to a target AbstractElement instance.
		/// </summary>
		[DebuggerStepThrough]
		internal static global::System.Collections.ObjectModel.ReadOnlyCollection<ViewHasElements> GetLinks(View source, AbstractElement target)
		{
			// A new list is built on each call because the filtered result is not one of the
			// store's cached collections.
			List<ViewHasElements> result = new List<ViewHasElements>();
			IList<ViewHasElements> links = DomainRoleInfo.GetElementLinks<ViewHasElements>(source, ViewDomainRoleId);
			foreach (ViewHasElements link in links)
			{
				// The call is made on target, so a null target throws here whenever the view has
				// at least one link; with no links the loop never runs and an empty collection
				// comes back.
				if (target.Equals(link.AbstractElement))
					result.Add(link);
			}
			// Because each element has at most one owning view, this collection holds zero or one
			// link in a store that keeps the role multiplicity.
			return result.AsReadOnly();
		}

		/// <summary>
		/// Retrieves the ViewHasElements link from a source View instance to a target AbstractElement instance
		/// </summary>
		[DebuggerStepThrough]
		internal static ViewHasElements GetLink(View source, AbstractElement target)
		{
			// Links are scanned in the store's order and the first match wins, so this returns the
			// same link as the first entry of GetLinks.
			IList<ViewHasElements> links = DomainRoleInfo.GetElementLinks<ViewHasElements>(source, ViewDomainRoleId);
			foreach (ViewHasElements link in links)
			{
				// Equality is checked from the target side, so a null target throws once any link
				// is present; an empty view gives null.
				if (target.Equals(link.AbstractElement))
					return link;
			}
			return null;
		}
		#endregion
	}
}
