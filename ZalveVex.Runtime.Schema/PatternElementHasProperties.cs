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
	#region PatternElementHasProperties
	/// <summary>
	/// An embedding relationship between a PatternElementSchema
	/// and zero or more PropertySchemas.
	/// </summary>
    [DisplayNameResource("ZalveVex.Runtime.Schema.PatternElementHasProperties.DisplayName", typeof(global::ZalveVex.Runtime.Schema.PatternModelDomainModel), "ZalveVex.Runtime.Schema.GeneratedCode.DomainModelResx.gen")]
    [DescriptionResource("ZalveVex.Runtime.Schema.PatternElementHasProperties.Description", typeof(global::ZalveVex.Runtime.Schema.PatternModelDomainModel), "ZalveVex.Runtime.Schema.GeneratedCode.DomainModelResx.gen")]
	[DomainObjectId("4b1811b8-c0fe-451a-9715-881e3af1eb2f")]
	[DomainModelOwner(typeof(global::ZalveVex.Runtime.Schema.PatternModelDomainModel))]
    [DomainRelationship(IsEmbedding=true)]
	internal class PatternElementHasProperties : ElementLink
	{
		
		#region Constructor, domain properties
		/// <summary>
		/// Creates a link between the given source and target.
		/// </summary>
		internal PatternElementHasProperties(PatternElementSchema source, PropertySchema target)
			: base((source != null) ? source.Partition : null, new RoleAssignment[] { new RoleAssignment(PatternElementHasProperties.PatternElementSchemaDomainRoleId, source), new RoleAssignment(PatternElementHasProperties.PropertySchemaDomainRoleId, target) }, null)
		{
		}
		
		/// <summary>
		/// Domain relationship id.
		/// </summary>
		public static readonly System.Guid DomainClassId = new System.Guid(0x4b1811b8, 0xc0fe, 0x451a, 0x97, 0x15, 0x88, 0x1e, 0x3a, 0xf1, 0xeb, 0x2f);
		
		/// <summary>
		/// Constructor.
		/// </summary>
		public PatternElementHasProperties(Store store, params RoleAssignment[] roleAssignments)
			: base((store != null) ? store.DefaultPartitionForClass(DomainClassId) : null, roleAssignments, null)
		{
		}
		
		
		/// <summary>
		/// Constructor.
		/// </summary>
		public PatternElementHasProperties(Store store, RoleAssignment[] roleAssignments, PropertyAssignment[] propertyAssignments)
			: base((store != null) ? store.DefaultPartitionForClass(DomainClassId) : null, roleAssignments, propertyAssignments)
		{
		}
		
		/// <summary>
		/// Constructor.
		/// </summary>
		public PatternElementHasProperties(Partition partition, params RoleAssignment[] roleAssignments)
			: base(partition, roleAssignments, null)
		{
		}
		
		/// <summary>
		/// Constructor.
		/// </summary>
		public PatternElementHasProperties(Partition partition, RoleAssignment[] roleAssignments, PropertyAssignment[] propertyAssignments)
			: base(partition, roleAssignments, propertyAssignments)
		{
		}
		
		#endregion
		#region Role properties
		
		#region PatternElementSchema domain role 'PatternElementSchema'
		/// <summary>
		/// Domain Role Id PatternElementSchemaDomainRoleId.
		/// </summary>
		public static readonly System.Guid PatternElementSchemaDomainRoleId = new System.Guid(0x47b91aa, 0x4ea9, 0x4dfe, 0x9f, 0x20, 0xb5, 0xc2, 0xff, 0x8a, 0xe6, 0xdf);
		
		/// <summary>
		/// Gets or sets PatternElementSchema.
		/// </summary>
		[DisplayNameResource("ZalveVex.Runtime.Schema.PatternElementHasProperties/PatternElementSchema.DisplayName", typeof(global::ZalveVex.Runtime.Schema.PatternModelDomainModel), "ZalveVex.Runtime.Schema.GeneratedCode.DomainModelResx.gen")]
		[DomainObjectId("047b91aa-4ea9-4dfe-9f20-b5c2ff8ae6df")]
        [DescriptionResource("ZalveVex.Runtime.Schema.PatternElementHasProperties/PatternElementSchema.Description", typeof(global::ZalveVex.Runtime.Schema.PatternModelDomainModel), "ZalveVex.Runtime.Schema.GeneratedCode.DomainModelResx.gen")]
        [DomainRole(DomainRoleOrder.Source, PropertyName="Properties", PropertyDisplayNameKey="ZalveVex.Runtime.Schema.PatternElementHasProperties/PatternElementSchema.PropertyDisplayName", PropagatesCopy=PropagatesCopyOption.PropagateCopyToLinkAndOppositeRolePlayer, Multiplicity=Multiplicity.ZeroMany)]
		internal virtual PatternElementSchema PatternElementSchema
		{
			[global::System.Diagnostics.DebuggerStepThrough()]
			get
			{
				// The cast assumes the source role only ever holds a PatternElementSchema, which
				// the role declaration enforces.
				return (PatternElementSchema)DomainRoleInfo.GetRolePlayer(this, PatternElementSchemaDomainRoleId);
			}
			[global::System.Diagnostics.DebuggerStepThrough()]
			set
			{
				// Replacing the source end moves the property to another owner without recreating
				// the link.
				DomainRoleInfo.SetRolePlayer(this, PatternElementSchemaDomainRoleId, value);
			}
		}
		
		/// <summary>
		/// Gets the PatternElementHasProperties.PatternElementSchema property for the specified instance.
		/// </summary>
		/// <param name="element">The element for which to return the link target.</param>
		/// <returns>A ZalveVex.Runtime.Schema.PatternElementSchema instance.</returns>
		[global::System.Diagnostics.DebuggerStepThrough()]
		internal static PatternElementSchema GetOwner(PropertySchema element)
		{
			// The lookup starts from the property's side of the link. The "as" cast turns a
			// missing owner into null rather than an exception.
			return DomainRoleInfo.GetLinkedElement(element, global::ZalveVex.Runtime.Schema.PatternElementHasProperties.PropertySchemaDomainRoleId) as PatternElementSchema;
		}
		
		
		/// <summary>
		/// Sets the PatternElementHasProperties.PatternElementSchema property for the specified instance.
		/// </summary>
		/// <param name="element">The element for which to set the link target.</param>
		/// <param name="newPatternElementSchema">The value to assign to the link target.</param>
		[global::System.Diagnostics.DebuggerStepThrough()]
		internal static void SetOwner(PropertySchema element, PatternElementSchema newPatternElementSchema)
		{
			// This sets the single owner through the property's role, so a property never ends up
			// linked to two owners. Passing null detaches it, and since the link embeds the
			// property, detaching can delete it.
			DomainRoleInfo.SetLinkedElement(element, global::ZalveVex.Runtime.Schema.PatternElementHasProperties.PropertySchemaDomainRoleId, newPatternElementSchema);
		}
		#endregion
		#region PropertySchema domain role 'PropertySchemas'
		/// <summary>
		/// Domain Role Id PropertySchemaDomainRoleId.
		/// </summary>
		public static readonly System.Guid PropertySchemaDomainRoleId = new System.Guid(0xa36dc941, 0xfb07, 0x4d65, 0x84, 0x7f, 0x9, 0xfe, 0x8e, 0xe6, 0x44, 0x97);
		
		/// <summary>
		/// Gets or sets Property derived from embedding role PropertySchema.
		/// </summary>
		[DisplayNameResource("ZalveVex.Runtime.Schema.PatternElementHasProperties/PropertySchema.DisplayName", typeof(global::ZalveVex.Runtime.Schema.PatternModelDomainModel), "ZalveVex.Runtime.Schema.GeneratedCode.DomainModelResx.gen")]
        [DomainRole(DomainRoleOrder.Target, PropertyName="Owner", PropertyDisplayNameKey="ZalveVex.Runtime.Schema.PatternElementHasProperties/PropertySchema.PropertyDisplayName", PropagatesDelete=true, PropagatesCopy=PropagatesCopyOption.DoNotPropagateCopy, Multiplicity=Multiplicity.One)]
		[DomainObjectId("a36dc941-fb07-4d65-847f-09fe8ee64497")]
        [DescriptionResource("ZalveVex.Runtime.Schema.PatternElementHasProperties/PropertySchema.Description", typeof(global::ZalveVex.Runtime.Schema.PatternModelDomainModel), "ZalveVex.Runtime.Schema.GeneratedCode.DomainModelResx.gen")]
		internal virtual PropertySchema PropertySchema
		{
			[global::System.Diagnostics.DebuggerStepThrough()]
			get
			{
				// The target is the embedded child. Deleting the owner deletes it too, because the
				// target role propagates delete.
				return (PropertySchema)DomainRoleInfo.GetRolePlayer(this, PropertySchemaDomainRoleId);
			}
			[global::System.Diagnostics.DebuggerStepThrough()]
			set
			{
				// Swapping the target re-parents a different property under the same owner. The
				// property that was replaced loses its owner link.
				DomainRoleInfo.SetRolePlayer(this, PropertySchemaDomainRoleId, value);
			}
		}
		
		/// <summary>
		/// Gets the PatternElementHasProperties.PropertySchemas property for the specified instance.
		/// </summary>
		/// <param name="element">The element for which to return the link target.</param>
		/// <returns>A LinkedElementCollection&lt;ZalveVex.Runtime.Schema.PropertySchema&gt; instance.</returns>
		[global::System.Diagnostics.DebuggerStepThrough()]
		internal static LinkedElementCollection<PropertySchema> GetProperties(PatternElementSchema element)
		{
			// The collection is live: adding or removing entries creates or deletes links in the
			// store, so the changes need an open transaction.
			return ModelElement.GetRoleCollection<LinkedElementCollection<PropertySchema>, PropertySchema>(element, PatternElementSchemaDomainRoleId);
		}

		
		#endregion
		#endregion
		
		#region DomainRelationship Find methods


		/// <summary>
		/// Finds all PatternElementHasProperties instances associated with the
		/// given element through role 'Properties'
		/// </summary>
		/// <param name="patternElementSchemaInstance">ModelElement with links.</param>
		/// <returns>List of PatternElementHasProperties instances associated with element.</returns>
		[global::System.Diagnostics.DebuggerStepThrough()]
		internal static ReadOnlyCollection<PatternElementHasProperties> GetLinksToProperties(PatternElementSchema patternElementSchemaInstance)
		{
			// One link comes back per owned property, in the same order as the Properties
			// collection. An element with no properties gives an empty list.
			return DomainRoleInfo.GetElementLinks<PatternElementHasProperties>(patternElementSchemaInstance, PatternElementSchemaDomainRoleId);
		}
		/// <summary>
		/// Finds the PatternElementHasProperties instance associated with the
		/// given element through role 'Owner'
		/// </summary>
		/// <param name="propertySchemaInstance">ModelElement with links.</param>
		/// <returns>The PatternElementHasProperties instance associated with element, or null.</returns>
		[global::System.Diagnostics.DebuggerStepThrough()]
		internal static PatternElementHasProperties GetLinkToOwner(PropertySchema propertySchemaInstance)
		{
			IList<PatternElementHasProperties> links = DomainRoleInfo.GetElementLinks<PatternElementHasProperties>(propertySchemaInstance, PropertySchemaDomainRoleId);
			// Each property belongs to exactly one owning element, so more than one link here
			// breaks the model's multiplicity rule. The assert runs only in debug builds, and a
			// release build returns the first link.
			Debug.Assert(links.Count <= 1, "Multiplicity of PropertySchema not obeyed.");
			// A property that has not been attached yet, or has been detached, has no link, so
			// this returns null rather than throwing.
			if (links.Count == 0)
				return null;
			// When the count is one, this link is the property's only owner link.
			return links[0];
		}

		/// <summary>
		/// Find all PatternElementHasProperties instances given a source and target.
		/// </summary>
		/// <param name="source">A PatternElementSchema instance for which to search.</param>
		/// <param name="target">A PropertySchema instance for which to search.</param>
		/// <returns>List of PatternElementHasProperties instances between <paramref name="source"/> and <paramref name="target"/>.</returns>
		[global::System.Diagnostics.DebuggerStepThrough()]
		internal static ReadOnlyCollection<PatternElementHasProperties> GetLinks(PatternElementSchema source, PropertySchema target)
		{
			// This collects every matching link rather than stopping at the first, so duplicate
			// links between the same pair all come back. The result is empty, not null, when none
			// match.
			List<PatternElementHasProperties> linkList = new List<PatternElementHasProperties>();
			
			IList<PatternElementHasProperties> links = DomainRoleInfo.GetElementLinks<PatternElementHasProperties>(source, PatternElementSchemaDomainRoleId);
			foreach (PatternElementHasProperties link in links)
			{
				// The call is made on target, so a null target throws here whenever the source has
				// at least one link. A null end on the link just fails to match.
				if (target.Equals(link.PropertySchema))
					linkList.Add(link);
			}
			
			return linkList.AsReadOnly();
		}
		
		/// <summary>
		/// Find a single PatternElementHasProperties instance between <paramref name="source"/> and <paramref name="target"/>, or null.
		/// </summary>
		/// <param name="source">A PatternElementSchema instance for which to search.</param>
		/// <param name="target">A PropertySchema instance for which to search.</param>
		/// <returns>The PatternElementHasProperties instance between source and target. Null, if an instance does not exist.</returns>
		[global::System.Diagnostics.DebuggerStepThrough()]
		internal static PatternElementHasProperties GetLink(PatternElementSchema source, PropertySchema target)
		{
			IList<PatternElementHasProperties> links = DomainRoleInfo.GetElementLinks<PatternElementHasProperties>(source, PatternElementSchemaDomainRoleId);
			foreach (PatternElementHasProperties link in links)
			{
				// The first match wins, so when duplicate links exist between this pair, the rest
				// are never returned.
				if (target.Equals(link.PropertySchema))
					return link;
			}
			
			// Null means no link joins this pair. That includes a source that has no properties at
			// all.
			return null;
		}

		#endregion DomainRelationship Find methods
	}
	#endregion
}
