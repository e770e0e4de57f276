using System;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;

using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;

using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;

namespace ZalveVex.Runtime.Schema
{
	#region PatternHasViews
	/// <summary>
	/// An embedding relationship between a PatternSchema
	/// and one or more ViewSchemas.
	/// </summary>
    [DisplayNameResource("ZalveVex.Runtime.Schema.PatternHasViews.DisplayName", typeof(global::ZalveVex.Runtime.Schema.PatternModelDomainModel), "ZalveVex.Runtime.Schema.GeneratedCode.DomainModelResx.gen")]
    [DescriptionResource("ZalveVex.Runtime.Schema.PatternHasViews.Description", typeof(global::ZalveVex.Runtime.Schema.PatternModelDomainModel), "ZalveVex.Runtime.Schema.GeneratedCode.DomainModelResx.gen")]
	[DomainObjectId("aad70656-c8af-4d31-bd93-e288096ee274")]
	[DomainModelOwner(typeof(global::ZalveVex.Runtime.Schema.PatternModelDomainModel))]
    [DomainRelationship(IsEmbedding=true)]
	internal class PatternHasViews : ElementLink
	{
		
		#region Constructor, domain properties
		/// <summary>
		/// Creates a link between the given source and target.
		/// </summary>
		internal PatternHasViews(PatternSchema source, ViewSchema target)
			: base((source != null) ? source.Partition : null, new RoleAssignment[] { new RoleAssignment(PatternHasViews.PatternSchemaDomainRoleId, source), new RoleAssignment(PatternHasViews.ViewSchemaDomainRoleId, target) }, null)
		{
		}
		
		/// <summary>
		/// Domain relationship id.
		/// </summary>
		public static readonly System.Guid DomainClassId = new System.Guid(0xaad70656, 0xc8af, 0x4d31, 0xbd, 0x93, 0xe2, 0x88, 0x9, 0x6e, 0xe2, 0x74);
		
		/// <summary>
		/// Constructor.
		/// </summary>
		public PatternHasViews(Store store, params RoleAssignment[] roleAssignments)
			: base((store != null) ? store.DefaultPartitionForClass(DomainClassId) : null, roleAssignments, null)
		{
		}
		
		
		/// <summary>
		/// Constructor.
		/// </summary>
		public PatternHasViews(Store store, RoleAssignment[] roleAssignments, PropertyAssignment[] propertyAssignments)
			: base((store != null) ? store.DefaultPartitionForClass(DomainClassId) : null, roleAssignments, propertyAssignments)
		{
		}
		
		/// <summary>
		/// Constructor.
		/// </summary>
		public PatternHasViews(Partition partition, params RoleAssignment[] roleAssignments)
			: base(partition, roleAssignments, null)
		{
		}
		
		/// <summary>
		/// Constructor.
		/// </summary>
		public PatternHasViews(Partition partition, RoleAssignment[] roleAssignments, PropertyAssignment[] propertyAssignments)
			: base(partition, roleAssignments, propertyAssignments)
		{
		}
		
		#endregion
		#region Role properties
		
		#region PatternSchema domain role 'Pattern'
		/// <summary>
		/// Domain Role Id PatternSchemaDomainRoleId.
		/// </summary>
		public static readonly System.Guid PatternSchemaDomainRoleId = new System.Guid(0x9b7b2ee3, 0x1c1f, 0x48f2, 0xa8, 0x73, 0x7, 0x77, 0x4f, 0x4d, 0xd0, 0x2d);
		
		/// <summary>
		/// Gets or sets Property derived from embedding role Pattern.
		/// </summary>
		[DisplayNameResource("ZalveVex.Runtime.Schema.PatternHasViews/PatternSchema.DisplayName", typeof(global::ZalveVex.Runtime.Schema.PatternModelDomainModel), "ZalveVex.Runtime.Schema.GeneratedCode.DomainModelResx.gen")]
        [DomainRole(DomainRoleOrder.Source, PropertyName="Views", PropertyDisplayNameKey="ZalveVex.Runtime.Schema.PatternHasViews/PatternSchema.PropertyDisplayName", PropagatesCopy=PropagatesCopyOption.PropagateCopyToLinkAndOppositeRolePlayer, Multiplicity=Multiplicity.OneMany)]
		[DomainObjectId("9b7b2ee3-1c1f-48f2-a873-07774f4dd02d")]
        [DescriptionResource("ZalveVex.Runtime.Schema.PatternHasViews/PatternSchema.Description", typeof(global::ZalveVex.Runtime.Schema.PatternModelDomainModel), "ZalveVex.Runtime.Schema.GeneratedCode.DomainModelResx.gen")]
		internal virtual PatternSchema PatternSchema
		{
			[global::System.Diagnostics.DebuggerStepThrough()]
			get
			{
				// The cast relies on the source role being declared for PatternSchema only.
				return (PatternSchema)DomainRoleInfo.GetRolePlayer(this, PatternSchemaDomainRoleId);
			}
			[global::System.Diagnostics.DebuggerStepThrough()]
			set
			{
				// Changing the source moves the view to another pattern while keeping the same
				// link.
				DomainRoleInfo.SetRolePlayer(this, PatternSchemaDomainRoleId, value);
			}
		}
		
		/// <summary>
		/// Gets the PatternHasViews.Pattern property for the specified instance.
		/// </summary>
		/// <param name="element">The element for which to return the link target.</param>
		/// <returns>A ZalveVex.Runtime.Schema.PatternSchema instance.</returns>
		[global::System.Diagnostics.DebuggerStepThrough()]
		internal static PatternSchema GetPattern(ViewSchema element)
		{
			// The search starts from the view's side. The "as" cast yields null when the view has
			// no pattern.
			return DomainRoleInfo.GetLinkedElement(element, global::ZalveVex.Runtime.Schema.PatternHasViews.ViewSchemaDomainRoleId) as PatternSchema;
		}
		
		
		/// <summary>
		/// Sets the PatternHasViews.Pattern property for the specified instance.
		/// </summary>
		/// <param name="element">The element for which to set the link target.</param>
		/// <param name="newPatternSchema">The value to assign to the link target.</param>
		[global::System.Diagnostics.DebuggerStepThrough()]
		internal static void SetPattern(ViewSchema element, PatternSchema newPatternSchema)
		{
			// The pattern is set through the view's single role, which keeps one parent per view.
			// Null detaches the view, and since the link embeds the view, detaching can delete it.
			DomainRoleInfo.SetLinkedElement(element, global::ZalveVex.Runtime.Schema.PatternHasViews.ViewSchemaDomainRoleId, newPatternSchema);
		}
		#endregion
		#region ViewSchema domain role 'Views'
		/// <summary>
		/// Domain Role Id ViewSchemaDomainRoleId.
		/// </summary>
		public static readonly System.Guid ViewSchemaDomainRoleId = new System.Guid(0x413f3607, 0x99ef, 0x4762, 0x80, 0x93, 0xea, 0xb8, 0x55, 0x59, 0xd3, 0x2d);
		
		/// <summary>
		/// Gets or sets Property derived from embedding role Views.
		/// </summary>
		[DisplayNameResource("ZalveVex.Runtime.Schema.PatternHasViews/ViewSchema.DisplayName", typeof(global::ZalveVex.Runtime.Schema.PatternModelDomainModel), "ZalveVex.Runtime.Schema.GeneratedCode.DomainModelResx.gen")]
        [DomainRole(DomainRoleOrder.Target, PropertyName="Pattern", PropertyDisplayNameKey="ZalveVex.Runtime.Schema.PatternHasViews/ViewSchema.PropertyDisplayName", PropagatesDelete=true, PropagatesCopy=PropagatesCopyOption.DoNotPropagateCopy, Multiplicity=Multiplicity.One)]
		[DomainObjectId("413f3607-99ef-4762-8093-eab85559d32d")]
        [DescriptionResource("ZalveVex.Runtime.Schema.PatternHasViews/ViewSchema.Description", typeof(global::ZalveVex.Runtime.Schema.PatternModelDomainModel), "ZalveVex.Runtime.Schema.GeneratedCode.DomainModelResx.gen")]
		internal virtual ViewSchema ViewSchema
		{
			[global::System.Diagnostics.DebuggerStepThrough()]
			get
			{
				// The target view is embedded, so deleting the pattern propagates the delete to
				// it.
				return (ViewSchema)DomainRoleInfo.GetRolePlayer(this, ViewSchemaDomainRoleId);
			}
			[global::System.Diagnostics.DebuggerStepThrough()]
			set
			{
				// Assigning another view re-parents it, and the previous view loses its pattern
				// link.
				DomainRoleInfo.SetRolePlayer(this, ViewSchemaDomainRoleId, value);
			}
		}
		
		/// <summary>
		/// Gets the PatternHasViews.Views property for the specified instance.
		/// </summary>
		/// <param name="element">The element for which to return the link target.</param>
		/// <returns>A LinkedElementCollection&lt;ZalveVex.Runtime.Schema.ViewSchema&gt; instance.</returns>
		[global::System.Diagnostics.DebuggerStepThrough()]
		internal static LinkedElementCollection<ViewSchema> GetViews(PatternSchema element)
		{
			// This is a live collection of the links. The role declares one or more views, but
			// nothing here stops the collection from being empty.
			return ModelElement.GetRoleCollection<LinkedElementCollection<ViewSchema>, ViewSchema>(element, PatternSchemaDomainRoleId);
		}

		
		#endregion
		#endregion
		
		#region DomainRelationship Find methods


		/// <summary>
		/// Finds all PatternHasViews instances associated with the
		/// given element through role 'Views'
		/// </summary>
		/// <param name="patternSchemaInstance">ModelElement with links.</param>
		/// <returns>List of PatternHasViews instances associated with element.</returns>
		[global::System.Diagnostics.DebuggerStepThrough()]
		internal static ReadOnlyCollection<PatternHasViews> GetLinksToViews(PatternSchema patternSchemaInstance)
		{
			// One link comes back per view, in Views order. The result is empty if the pattern has
			// no views.
			return DomainRoleInfo.GetElementLinks<PatternHasViews>(patternSchemaInstance, PatternSchemaDomainRoleId);
		}
		/// <summary>
		/// Finds the PatternHasViews instance associated with the
		/// given element through role 'Pattern'
		/// </summary>
		/// <param name="viewSchemaInstance">ModelElement with links.</param>
		/// <returns>The PatternHasViews instance associated with element, or null.</returns>
		[global::System.Diagnostics.DebuggerStepThrough()]
		internal static PatternHasViews GetLinkToPattern(ViewSchema viewSchemaInstance)
		{
			IList<PatternHasViews> links = DomainRoleInfo.GetElementLinks<PatternHasViews>(viewSchemaInstance, ViewSchemaDomainRoleId);
			// Each view belongs to exactly one pattern, so more than one link means the
			// multiplicity rule was broken. The assert runs only in debug builds, and a release
			// build returns the first link.
			Debug.Assert(links.Count <= 1, "Multiplicity of ViewSchema not obeyed.");
			// A view that has not been placed in a pattern, or has been removed from one, has no
			// link, so the result is null.
			if (links.Count == 0)
				return null;
			// When the count is one, this link is the view's only pattern link.
			return links[0];
		}

		/// <summary>
		/// Find all PatternHasViews instances given a source and target.
		/// </summary>
		/// <param name="source">A PatternSchema instance for which to search.</param>
		/// <param name="target">A ViewSchema instance for which to search.</param>
		/// <returns>List of PatternHasViews instances between <paramref name="source"/> and <paramref name="target"/>.</returns>
		[global::System.Diagnostics.DebuggerStepThrough()]
		internal static ReadOnlyCollection<PatternHasViews> GetLinks(PatternSchema source, ViewSchema target)
		{
			// This gathers every link to the target, so duplicates are all returned. The list is
			// empty rather than null when nothing matches.
			List<PatternHasViews> linkList = new List<PatternHasViews>();
			
			IList<PatternHasViews> links = DomainRoleInfo.GetElementLinks<PatternHasViews>(source, PatternSchemaDomainRoleId);
			foreach (PatternHasViews link in links)
			{
				// The call is made on target, so a null target throws once the pattern has at
				// least one view. A null view end on a link simply does not match.
				if (target.Equals(link.ViewSchema))
					linkList.Add(link);
			}
			
			return linkList.AsReadOnly();
		}
		
		/// <summary>
		/// Find a single PatternHasViews instance between <paramref name="source"/> and <paramref name="target"/>, or null.
		/// </summary>
		/// <param name="source">A PatternSchema instance for which to search.</param>
		/// <param name="target">A ViewSchema instance for which to search.</param>
		/// <returns>The PatternHasViews instance between source and target. Null, if an instance does not exist.</returns>
		[global::System.Diagnostics.DebuggerStepThrough()]
		internal static PatternHasViews GetLink(PatternSchema source, ViewSchema target)
		{
			IList<PatternHasViews> links = DomainRoleInfo.GetElementLinks<PatternHasViews>(source, PatternSchemaDomainRoleId);
			foreach (PatternHasViews link in links)
			{
				// The first matching link is returned, and any later duplicates for the same pair
				// are ignored.
				if (target.Equals(link.ViewSchema))
					return link;
			}
			
			// Null means this pattern holds no link to this view.
			return null;
		}

		#endregion DomainRelationship Find methods
	}
	#endregion
}
