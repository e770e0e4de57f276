namespace ZalveVex.Runtime.Schema
{
	/// <summary>
	/// DomainRelationship ViewHasExtensionPoints.
	/// </summary>
	[System.ComponentModel.TypeDescriptionProviderAttribute(typeof(global::ZalveVex.Runtime.Schema.Design.ContainingLinkSchemaTypeDescriptionProvider))]
	[Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("ZalveVex.Runtime.Schema.ViewHasExtensionPoints.DisplayName", typeof(global::ZalveVex.Runtime.Schema.PatternModelDomainModel), "ZalveVex.Runtime.Schema.GeneratedCode.DomainModelResx.gen")]
	[Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("ZalveVex.Runtime.Schema.ViewHasExtensionPoints.Description", typeof(global::ZalveVex.Runtime.Schema.PatternModelDomainModel), "ZalveVex.Runtime.Schema.GeneratedCode.DomainModelResx.gen")]
	[global::Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute(@"990a7838-e437-42ab-8bd6-2accfad82fc7")]
	[global::Microsoft.VisualStudio.Modeling.DomainModelOwnerAttribute(typeof(global::ZalveVex.Runtime.Schema.PatternModelDomainModel))]
	[global::Microsoft.VisualStudio.Modeling.DomainRelationshipAttribute(IsEmbedding = true)]
	internal class ViewHasExtensionPoints : global::Microsoft.VisualStudio.Modeling.ElementLink, global::ZalveVex.Runtime.Schema.IContainingLinkSchema
	{
		/// <summary>
		/// DomainRelationship ViewHasExtensionPoints.
		/// </summary>
		/// <param name="source">Role source in the relationship.</param>
		/// <param name="target">Role target in the relationship.</param>
		internal ViewHasExtensionPoints(global::ZalveVex.Runtime.Schema.ViewSchema source, global::ZalveVex.Runtime.Schema.ExtensionPointSchema target)
            : base(source == null ? null : source.Partition, new global::Microsoft.VisualStudio.Modeling.RoleAssignment[] { new global::Microsoft.VisualStudio.Modeling.RoleAssignment(ViewHasExtensionPoints.ViewSchemaDomainRoleId, source), new global::Microsoft.VisualStudio.Modeling.RoleAssignment(ViewHasExtensionPoints.ExtensionPointSchemaDomainRoleId, target) }, null)
		{
		}
		/// <summary>
		/// Generalized domain relationship constructor for use by factory (via MergeDisconnect) and element initializers.
		/// </summary>
		/// <param name="store">Context store.</param>
		/// <param name="roleAssignments">Domain roles paired with their target domain elements.</param>
		public ViewHasExtensionPoints(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments)
			: base((store == null ? null : store.DefaultPartitionForClass(ViewHasExtensionPoints.DomainClassId)), roleAssignments, null)
		{
		}
		/// <summary>
		/// Generalized domain relationship constructor for use by factory (via MergeDisconnect) and element initializers.
		/// </summary>
		/// <param name="store">Context store.</param>
		/// <param name="roleAssignments">Domain roles paired with their target domain elements.</param>
		/// <param name="propertyAssignments">Domain property/value pairs to assign.</param>
		public ViewHasExtensionPoints(global::Microsoft.VisualStudio.Modeling.Store store, global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base((store == null ? null : store.DefaultPartitionForClass(ViewHasExtensionPoints.DomainClassId)), roleAssignments, propertyAssignments)
		{
		}
		/// <summary>
		/// Basic domain relationship constructor for relationships merged through Deserialization Fixup or Constraint Addition Fixup.
		/// </summary>
		/// <param name="partition">Context partition.</param>
		/// <param name="roleAssignments">Domain roles paired with their target domain elements.</param>
		public ViewHasExtensionPoints(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments)
			: base(partition, roleAssignments, null)
		{
		}
		/// <summary>
		/// Generalized domain relationship constructor for relationships merged through Deserialization Fixup or Constraint Addition Fixup.
		/// </summary>
		/// <param name="partition">Context partition.</param>
		/// <param name="roleAssignments">Domain roles paired with their target domain elements.</param>
		/// <param name="propertyAssignments">Domain property/value pairs to assign.</param>
		public ViewHasExtensionPoints(global::Microsoft.VisualStudio.Modeling.Partition partition, global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, roleAssignments, propertyAssignments)
		{
		}
		#region IContainingLinkSchema
		/// <summary>
		/// Gets whether the contained element is created automatically.
		/// </summary>
		public bool AutoCreate
		{
			get
			{
				// Extension points are never created automatically when a view is created. The
				// user has to add each one.
				return false;
			}
		}
		/// <summary>
		/// Gets whether new contained elements can be added.
		/// </summary>
		public bool AllowAddNew
		{
			get
			{
				// Adding extension points under a view is always allowed. Cardinality on the link
				// is stored separately and is not enforced here.
				return true;
			}
		}
		#endregion
		#region Calculated Properties
		/// <summary>
		/// Returns the display text of the current cardinality.
		/// </summary>
		private string GetCardinalityCaptionValue()
		{
			// CardinalityCaption has no storage of its own. It is worked out from Cardinality on
			// every read, so it always follows the current value without needing a change event.
			return global::ZalveVex.Runtime.Schema.CardinalityConstants.ConvertToString(this.Cardinality);
		}
		#endregion
		#region Role Instance Property Accessors
		#region ViewSchema
		/// <summary>
		/// DomainRole ViewSchema view.
		/// </summary>
		/// <value> Cardinality: One </value>
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("ZalveVex.Runtime.Schema.ViewHasExtensionPoints/ViewSchema.Description", typeof(global::ZalveVex.Runtime.Schema.PatternModelDomainModel), "ZalveVex.Runtime.Schema.GeneratedCode.DomainModelResx.gen")]
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("ZalveVex.Runtime.Schema.ViewHasExtensionPoints/ViewSchema.DisplayName", typeof(global::ZalveVex.Runtime.Schema.PatternModelDomainModel), "ZalveVex.Runtime.Schema.GeneratedCode.DomainModelResx.gen")]
		[global::Microsoft.VisualStudio.Modeling.DomainRoleAttribute(global::Microsoft.VisualStudio.Modeling.DomainRoleOrder.Source, PropertyName = @"ExtensionPoints", PropertyDisplayNameKey = @"ZalveVex.Runtime.Schema.ViewHasExtensionPoints/ViewSchema.PropertyDisplayName", PropagatesCopy = global::Microsoft.VisualStudio.Modeling.PropagatesCopyOption.PropagatesCopyToLinkAndOppositeRolePlayer, Multiplicity = global::Microsoft.VisualStudio.Modeling.Multiplicity.ZeroMany)]
		[global::Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute(@"f48796b2-8c83-41b9-beb8-8c98b4d99521")]
		internal virtual global::ZalveVex.Runtime.Schema.ViewSchema ViewSchema
		{
			// Step-through keeps the debugger out of these accessors, which only delegate.
			[global::System.Diagnostics.DebuggerStepThroughAttribute()]
			get
			{
				// The cast relies on the role id. Changing the role's player type without also
				// changing this cast would throw InvalidCastException.
				return ((global::ZalveVex.Runtime.Schema.ViewSchema)(global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetRolePlayer(this, ViewHasExtensionPoints.ViewSchemaDomainRoleId)));
			}
			[global::System.Diagnostics.DebuggerStepThroughAttribute()]
			set
			{
				// Assigning a new role player moves this link to another view. The owning view
				// changes and the link object itself stays the same.
				global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(this, ViewHasExtensionPoints.ViewSchemaDomainRoleId, value);
			}
		}
		/// <summary>
		/// Return the existing link pointing to the passed-in 'element'.
		/// </summary>
		/// <param name="element">Role external element.</param>
		/// <returns>The existing link, null if it doesn't exist.  For 1:1, the one existing link or null.  For 1:N, the one existing link or null.  For M:N, returns null.</returns>
		[global::System.Diagnostics.DebuggerStepThroughAttribute()]
		internal static global::ZalveVex.Runtime.Schema.ViewSchema GetView(global::ZalveVex.Runtime.Schema.ExtensionPointSchema element)
		{
			// The as cast returns null when the extension point has no view. It does not throw.
			return global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetLinkedElement(element, ExtensionPointSchemaDomainRoleId) as global::ZalveVex.Runtime.Schema.ViewSchema;
		}
		/// <summary>
		/// Re-assign related element via the link to view.
		/// </summary>
		/// <param name="element">Role external element.</param>
		/// <param name="newViewSchema">New related element.</param>
		[global::System.Diagnostics.DebuggerStepThroughAttribute()]
		internal static void SetView(global::ZalveVex.Runtime.Schema.ExtensionPointSchema element, global::ZalveVex.Runtime.Schema.ViewSchema newViewSchema)
		{
			// This sets the single view of the extension point, replacing any existing link so
			// that only one remains, as the One multiplicity requires.
			global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetLinkedElement(element, ViewHasExtensionPoints.ExtensionPointSchemaDomainRoleId, newViewSchema);
		}
		#endregion
		#region ExtensionPointSchema
		/// <summary>
		/// DomainRole ExtensionPointSchema extensionPoint.
		/// </summary>
		/// <value> Cardinality: One </value>
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("ZalveVex.Runtime.Schema.ViewHasExtensionPoints/ExtensionPointSchema.Description", typeof(global::ZalveVex.Runtime.Schema.PatternModelDomainModel), "ZalveVex.Runtime.Schema.GeneratedCode.DomainModelResx.gen")]
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("ZalveVex.Runtime.Schema.ViewHasExtensionPoints/ExtensionPointSchema.DisplayName", typeof(global::ZalveVex.Runtime.Schema.PatternModelDomainModel), "ZalveVex.Runtime.Schema.GeneratedCode.DomainModelResx.gen")]
		[global::Microsoft.VisualStudio.Modeling.DomainRoleAttribute(global::Microsoft.VisualStudio.Modeling.DomainRoleOrder.Target, PropertyName = @"View", PropertyDisplayNameKey = @"ZalveVex.Runtime.Schema.ViewHasExtensionPoints/ExtensionPointSchema.PropertyDisplayName", PropagatesDelete = true, PropagatesCopy = global::Microsoft.VisualStudio.Modeling.PropagatesCopyOption.DoNotPropagateCopy, Multiplicity = global::Microsoft.VisualStudio.Modeling.Multiplicity.One)]
		[global::Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute(@"4322ef66-06a1-48f4-a863-4f61fc52d4de")]
		internal virtual global::ZalveVex.Runtime.Schema.ExtensionPointSchema ExtensionPointSchema
		{
			// Step-through for the same reason as the view role accessor.
			[global::System.Diagnostics.DebuggerStepThroughAttribute()]
			get
			{
				// The cast to ExtensionPointSchema depends on the role id, as for the view role.
				return ((global::ZalveVex.Runtime.Schema.ExtensionPointSchema)(global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetRolePlayer(this, ViewHasExtensionPoints.ExtensionPointSchemaDomainRoleId)));
			}
			[global::System.Diagnostics.DebuggerStepThroughAttribute()]
			set
			{
				// Reassigning the target moves the link to another extension point. That extension
				// point must not already have a view, or the One multiplicity is broken.
				global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(this, ViewHasExtensionPoints.ExtensionPointSchemaDomainRoleId, value);
			}
		}
		/// <summary>
		/// Return a list of all existing links to ExtensionPointSchema from ViewSchema across ViewHasExtensionPoints.
		/// </summary>
		/// <param name="element">Role external element.</param>
		/// <returns>LinkedElementCollection containing all existing links, empty list if none exists.  For 1:1, returns a list containing at most one element.  For 1:N, M:N returns a list with as many elements as they are links.</returns>
		[global::System.Diagnostics.DebuggerStepThroughAttribute()]
		internal static global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::ZalveVex.Runtime.Schema.ExtensionPointSchema> GetExtensionPoints(global::ZalveVex.Runtime.Schema.ViewSchema element)
		{
			// The returned collection is live. Adding or removing items creates or deletes links
			// in the store, so it must be done inside a transaction.
			return global::Microsoft.VisualStudio.Modeling.ModelElement.GetRoleCollection<global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::ZalveVex.Runtime.Schema.ExtensionPointSchema>, global::ZalveVex.Runtime.Schema.ExtensionPointSchema>(element, ViewSchemaDomainRoleId);
		}
		#endregion
		#endregion
		#region Public Properties
		#region Cardinality
		/// <summary>
		/// DomainProperty Cardinality Value
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("ZalveVex.Runtime.Schema.ViewHasExtensionPoints/Cardinality.DisplayName", typeof(global::ZalveVex.Runtime.Schema.PatternModelDomainModel), "ZalveVex.Runtime.Schema.GeneratedCode.DomainModelResx.gen")]
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("ZalveVex.Runtime.Schema.ViewHasExtensionPoints/Cardinality.Description", typeof(global::ZalveVex.Runtime.Schema.PatternModelDomainModel), "ZalveVex.Runtime.Schema.GeneratedCode.DomainModelResx.gen")]
		[global::Microsoft.VisualStudio.Modeling.Design.CategoryResourceAttribute("ZalveVex.Runtime.Schema.ViewHasExtensionPoints/Cardinality.Category", typeof(global::ZalveVex.Runtime.Schema.PatternModelDomainModel), "ZalveVex.Runtime.Schema.GeneratedCode.DomainModelResx.gen")]
		[global::System.ComponentModel.DefaultValue(typeof(global::ZalveVex.Runtime.Schema.Cardinality), "OneToOne")]
		[global::Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute(@"d3949f1f-1041-4a92-80b6-c17f6051119e")]
		public global::ZalveVex.Runtime.Schema.Cardinality Cardinality
		{
			[global::System.Diagnostics.DebuggerStepThroughAttribute()]
			get
			{
				// Reads go straight to the field and skip the handler and its null check, because
				// this is an instance read on an element that already exists.
				return this.cardinalityPropertyStorage;
			}
			[global::System.Diagnostics.DebuggerStepThroughAttribute()]
			set
			{
				// Writes go through the singleton handler so they take part in the store's change
				// tracking. Writing the storage field directly would skip undo and rules.
				global::ZalveVex.Runtime.Schema.ViewHasExtensionPoints.CardinalityPropertyHandler.Instance.SetValue(this, value);
			}
		}
		#endregion
		#region CardinalityCaption
		/// <summary>
		/// DomainProperty CardinalityCaption Value
		/// </summary>
		[global::System.ComponentModel.Browsable(false)]
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("ZalveVex.Runtime.Schema.ViewHasExtensionPoints/CardinalityCaption.DisplayName", typeof(global::ZalveVex.Runtime.Schema.PatternModelDomainModel), "ZalveVex.Runtime.Schema.GeneratedCode.DomainModelResx.gen")]
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("ZalveVex.Runtime.Schema.ViewHasExtensionPoints/CardinalityCaption.Description", typeof(global::ZalveVex.Runtime.Schema.PatternModelDomainModel), "ZalveVex.Runtime.Schema.GeneratedCode.DomainModelResx.gen")]
		[global::Microsoft.VisualStudio.Modeling.Design.CategoryResourceAttribute("ZalveVex.Runtime.Schema.ViewHasExtensionPoints/CardinalityCaption.Category", typeof(global::ZalveVex.Runtime.Schema.PatternModelDomainModel), "ZalveVex.Runtime.Schema.GeneratedCode.DomainModelResx.gen")]
		[global::Microsoft.VisualStudio.Modeling.DomainPropertyAttribute(Kind = global::Microsoft.VisualStudio.Modeling.DomainPropertyKind.Calculated)]
		[global::System.ComponentModel.ReadOnly(true)]
		[global::Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute(@"fb7c5df4-ebb1-4680-8bf2-581947a61524")]
		public string CardinalityCaption
		{
			[global::System.Diagnostics.DebuggerStepThroughAttribute()]
			get
			{
				// The cast selects the typed GetValue overload. The caption is recomputed on each
				// call and never cached.
				return ((global::Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler<global::ZalveVex.Runtime.Schema.ViewHasExtensionPoints, global::System.String>)(global::ZalveVex.Runtime.Schema.ViewHasExtensionPoints.CardinalityCaptionPropertyHandler.Instance)).GetValue(this);
			}
		}
		#endregion
		#region OrderGroup
		/// <summary>
		/// DomainProperty OrderGroup Value
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("ZalveVex.Runtime.Schema.ViewHasExtensionPoints/OrderGroup.Description", typeof(global::ZalveVex.Runtime.Schema.PatternModelDomainModel), "ZalveVex.Runtime.Schema.GeneratedCode.DomainModelResx.gen")]
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("ZalveVex.Runtime.Schema.ViewHasExtensionPoints/OrderGroup.DisplayName", typeof(global::ZalveVex.Runtime.Schema.PatternModelDomainModel), "ZalveVex.Runtime.Schema.GeneratedCode.DomainModelResx.gen")]
		[global::Microsoft.VisualStudio.Modeling.Design.CategoryResourceAttribute("ZalveVex.Runtime.Schema.ViewHasExtensionPoints/OrderGroup.Category", typeof(global::ZalveVex.Runtime.Schema.PatternModelDomainModel), "ZalveVex.Runtime.Schema.GeneratedCode.DomainModelResx.gen")]
		[global::System.ComponentModel.DefaultValue(1)]
		[global::Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute(@"5d525bd9-7baa-4d99-9d04-ddfbd58e70fe")]
		public int OrderGroup
		{
			[global::System.Diagnostics.DebuggerStepThroughAttribute()]
			get
			{
				// Direct field read, as for Cardinality.
				return this.orderGroupPropertyStorage;
			}
			[global::System.Diagnostics.DebuggerStepThroughAttribute()]
			set
			{
				// Routed through the handler for the same reason as Cardinality.
				global::ZalveVex.Runtime.Schema.ViewHasExtensionPoints.OrderGroupPropertyHandler.Instance.SetValue(this, value);
			}
		}
		#endregion
		#region OrderGroupComparerTypeName
		/// <summary>
		/// DomainProperty OrderGroupComparerTypeName Value
		/// </summary>
        [global::System.ComponentModel.Editor(typeof(global::ZalveVex.ComponentModel.Design.StandardValuesEditor), typeof(global::System.Drawing.Design.UITypeEditor))]
        [global::System.ComponentModel.TypeConverterAttribute(typeof(global::ZalveVex.Runtime.Design.FullTypeTypeConverter<System.Collections.IComparer>))]
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("ZalveVex.Runtime.Schema.ViewHasExtensionPoints/OrderGroupComparerTypeName.Description", typeof(global::ZalveVex.Runtime.Schema.PatternModelDomainModel), "ZalveVex.Runtime.Schema.GeneratedCode.DomainModelResx.gen")]
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("ZalveVex.Runtime.Schema.ViewHasExtensionPoints/OrderGroupComparerTypeName.DisplayName", typeof(global::ZalveVex.Runtime.Schema.PatternModelDomainModel), "ZalveVex.Runtime.Schema.GeneratedCode.DomainModelResx.gen")]
		[global::Microsoft.VisualStudio.Modeling.Design.CategoryResourceAttribute("ZalveVex.Runtime.Schema.ViewHasExtensionPoints/OrderGroupComparerTypeName.Category", typeof(global::ZalveVex.Runtime.Schema.PatternModelDomainModel), "ZalveVex.Runtime.Schema.GeneratedCode.DomainModelResx.gen")]
		[global::Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute(@"98134d80-f742-4671-87db-e5c9380cca7e")]
        [CustomizableDomainElementSettingAttribute()]
        public string OrderGroupComparerTypeName
		{
			[global::System.Diagnostics.DebuggerStepThroughAttribute()]
			get
			{
				// Direct field read. On a new link this returns the empty string set by the field
				// initializer, not null.
				return this.orderGroupComparerTypeNamePropertyStorage;
			}
			[global::System.Diagnostics.DebuggerStepThroughAttribute()]
			set
			{
				// Routed through the handler for the same reason. The type converter and editor
				// attributes only affect how the value is picked in the property grid; any string
				// can still be stored here.
				global::ZalveVex.Runtime.Schema.ViewHasExtensionPoints.OrderGroupComparerTypeNamePropertyHandler.Instance.SetValue(this, value);
			}
		}
		#endregion
		#endregion
		#region DomainRelationship Getter
		#region GetLinks
		/// <summary>
		/// Return a list of all existing links to ExtensionPointSchema across ViewHasExtensionPoints.
		/// </summary>
		/// <param name="viewSchemaInstance">ViewSchema instance to be used as a role source.</param>
		/// <returns>List containing links, or empty list if none exist.</returns>
		[global::System.Diagnostics.DebuggerStepThroughAttribute()]
		internal static global::System.Collections.ObjectModel.ReadOnlyCollection<global::ZalveVex.Runtime.Schema.ViewHasExtensionPoints> GetLinksToExtensionPoints(global::ZalveVex.Runtime.Schema.ViewSchema viewSchemaInstance)
		{
			// The result is read-only and is empty when the view has no extension points.
			return global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<ViewHasExtensionPoints>(viewSchemaInstance, ViewHasExtensionPoints.ViewSchemaDomainRoleId);
		}
		/// <summary>
		/// Return the existing link pointing to the passed-in 'element'.
		/// </summary>
		/// <param name="extensionPointSchemaInstance">ExtensionPointSchema instance to be used as a role target.</param>
		/// <returns>The element link, or null if none exists.</returns>
		[global::System.Diagnostics.DebuggerStepThroughAttribute()]
		internal static global::ZalveVex.Runtime.Schema.ViewHasExtensionPoints GetLinkToView(global::ZalveVex.Runtime.Schema.ExtensionPointSchema extensionPointSchemaInstance)
		{
			// Links are looked up from the target side, so the lookup costs only the links of this
			// one extension point, not every link of a view.
			global::System.Collections.Generic.IList<global::ZalveVex.Runtime.Schema.ViewHasExtensionPoints> links = global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<ViewHasExtensionPoints>(extensionPointSchemaInstance, ViewHasExtensionPoints.ExtensionPointSchemaDomainRoleId);
			// The ExtensionPointSchema role has multiplicity One, so an extension point may sit
			// under at most one view. The assert only checks this in debug builds. In a release
			// build a second link would be ignored silently, and the first one returned.
			global::System.Diagnostics.Debug.Assert(links.Count <= 1, "Multiplicity of ExtensionPointSchema not obeyed.");
			// When no link exists this returns null rather than throwing. Callers must handle an
			// extension point that has not been attached to any view yet.
			return ((links.Count == 0) ? null : links[0]);
		}
		/// <summary>
		/// Return the existing link linking the given role-sharing elements.
		/// </summary>
		/// <param name="source">An element playing the ViewSchema role.</param>
		/// <param name="target">An element playing the ExtensionPointSchema role.</param>
		/// <returns>List containing at most 1 link.</returns>
		[global::System.Diagnostics.DebuggerStepThroughAttribute()]
		internal static global::System.Collections.ObjectModel.ReadOnlyCollection<global::ZalveVex.Runtime.Schema.ViewHasExtensionPoints> GetLinks(global::ZalveVex.Runtime.Schema.ViewSchema source, global::ZalveVex.Runtime.Schema.ExtensionPointSchema target)
		{
			// This list fills with every link whose target matches. The return is read-only, so
			// callers cannot add to or remove from the store's link set through it.
			global::System.Collections.Generic.List<ViewHasExtensionPoints> emptyList = new global::System.Collections.Generic.List<ViewHasExtensionPoints>();
			global::System.Collections.Generic.IList<global::ZalveVex.Runtime.Schema.ViewHasExtensionPoints> links = global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<ViewHasExtensionPoints>(source, ViewHasExtensionPoints.ViewSchemaDomainRoleId);
			foreach(global::ZalveVex.Runtime.Schema.ViewHasExtensionPoints current in links)
			{
				// The comparison calls Equals on target, so a null target throws
				// NullReferenceException as soon as the view has at least one link. If the view
				// has no links, the loop never runs and an empty list comes back.
				if(target.Equals(current.ExtensionPointSchema))
				{
					emptyList.Add(current);
				}
			}
			// Because of the One multiplicity on the target role, the result holds zero or one
			// link in a consistent model.
			return emptyList.AsReadOnly();
		}
		/// <summary>
		/// Return the existing link linking the given role-sharing elements.
		/// </summary>
		/// <param name="source">An element playing the ViewSchema role.</param>
		/// <param name="target">An element playing the ExtensionPointSchema role.</param>
		/// <returns>The element link, or null if none exists.</returns>
		[global::System.Diagnostics.DebuggerStepThroughAttribute()]
		internal static global::ZalveVex.Runtime.Schema.ViewHasExtensionPoints GetLink(global::ZalveVex.Runtime.Schema.ViewSchema source, global::ZalveVex.Runtime.Schema.ExtensionPointSchema target)
		{
			// The search starts from the source view and scans all of its links, so it costs time
			// in proportion to the number of extension points on that view.
			global::System.Collections.Generic.IList<global::ZalveVex.Runtime.Schema.ViewHasExtensionPoints> links = global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<ViewHasExtensionPoints>(source, ViewHasExtensionPoints.ViewSchemaDomainRoleId);
			foreach(global::ZalveVex.Runtime.Schema.ViewHasExtensionPoints current in links)
			{
				// A null target throws here in the same way as in GetLinks, but only once the view
				// has at least one link. The first match is returned, which the One multiplicity
				// makes the only match.
				if(target.Equals(current.ExtensionPointSchema))
				{
					return current;
				}
			}
			// Null here means this extension point is not linked to the given view. It may still
			// be linked to a different view.
			return null;
		}
		#endregion
		#endregion
		#region Domain Property Handlers
		#region CardinalityPropertyHandler
		/// <summary>
		/// Property handler for Cardinality.
		/// </summary>
		internal sealed class CardinalityPropertyHandler : global::Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler<global::ZalveVex.Runtime.Schema.ViewHasExtensionPoints, global::ZalveVex.Runtime.Schema.Cardinality>
		{
			/// <summary>
			/// Private constructor for singleton registration.
			/// </summary>
			private CardinalityPropertyHandler()
				: base()
			{
			}
			/// <summary>
			/// DomainPropertyId for Cardinality.
			/// </summary>
			public sealed override global::System.Guid DomainPropertyId
			{
				[global::System.Diagnostics.DebuggerStepThroughAttribute()]
				get
				{
					// This id ties the handler to the Cardinality domain property. It must stay
					// identical to the DomainObjectId on that property, or the store cannot match
					// changes to the property.
					return CardinalityDomainPropertyId;
				}
			}
			/// <summary>
			/// Called when value of Cardinality is needed.
			/// </summary>
			/// <param name="element">Element to get value from (must be of type ViewHasExtensionPoints).</param>
			/// <returns>Value associated with instance's Cardinality.</returns>
			public sealed override global::ZalveVex.Runtime.Schema.Cardinality GetValue(global::ZalveVex.Runtime.Schema.ViewHasExtensionPoints element)
			{
				// The null check is done explicitly because these handlers are public singletons
				// and can be called without an element.
				if (object.Equals(element, null))
					throw new global::System.ArgumentNullException("element");
		
				// This returns the stored field. The value is not checked against the Cardinality
				// enum range.
				return element.cardinalityPropertyStorage;
			}
			/// <summary>
			/// Called when value of Cardinality is changing.
			/// </summary>
			/// <param name="element">Element to set value in (must be of type ViewHasExtensionPoints).</param>
			/// <param name="newValue">New value for Cardinality.</param>
			public sealed override void SetValue(global::ZalveVex.Runtime.Schema.ViewHasExtensionPoints element, global::ZalveVex.Runtime.Schema.Cardinality newValue)
			{
				// The guard runs before GetValue so that a null element fails with the parameter
				// name.
				if (object.Equals(element, null))
					throw new global::System.ArgumentNullException("element");
		
				// The old value is read through GetValue so the comparison uses exactly what the
				// getter would report.
				global::ZalveVex.Runtime.Schema.Cardinality oldValue = this.GetValue(element);
				// The set is skipped when the value is unchanged, so ValueChanging and
				// ValueChanged fire only on a real change. Rules and undo records are not produced
				// for no-op assignments.
				if (newValue != oldValue)
				{
					// ValueChanging must run before the field is written and ValueChanged after
					// it. The store uses the old and new values from these calls for undo, redo
					// and rule notification. Writing the field outside this pair would bypass the
					// transaction.
					this.ValueChanging(element, oldValue, newValue);
					// This is the only place the Cardinality field is written after construction.
					// The property setter routes through here.
					element.cardinalityPropertyStorage = newValue;
					this.ValueChanged(element, oldValue, newValue);
				}
			}
			/// <summary>
			/// Singleton property handler instance.
			/// </summary>
			public static readonly CardinalityPropertyHandler Instance = new CardinalityPropertyHandler();
		}
		#endregion
		#region CardinalityCaptionPropertyHandler
		/// <summary>
		/// Property handler for CardinalityCaption.
		/// </summary>
		internal sealed class CardinalityCaptionPropertyHandler : global::Microsoft.VisualStudio.Modeling.CalculatedPropertyValueHandler<global::ZalveVex.Runtime.Schema.ViewHasExtensionPoints, global::System.String>
		{
			/// <summary>
			/// Private constructor for singleton registration.
			/// </summary>
			private CardinalityCaptionPropertyHandler()
				: base()
			{
			}
			/// <summary>
			/// DomainPropertyId for CardinalityCaption.
			/// </summary>
			public sealed override global::System.Guid DomainPropertyId
			{
				[global::System.Diagnostics.DebuggerStepThroughAttribute()]
				get
				{
					// Must match the DomainObjectId of CardinalityCaption for the calculated value
					// to be resolved.
					return CardinalityCaptionDomainPropertyId;
				}
			}
			/// <summary>
			/// Called when value of CardinalityCaption is needed.
			/// </summary>
			/// <param name="element">Element to get value from (must be of type ViewHasExtensionPoints).</param>
			/// <returns>Value associated with instance's CardinalityCaption.</returns>
			public sealed override global::System.String GetValue(global::ZalveVex.Runtime.Schema.ViewHasExtensionPoints element)
			{
				// The explicit null check gives ArgumentNullException instead of a
				// NullReferenceException from the delegated call.
				if (object.Equals(element, null))
					throw new global::System.ArgumentNullException("element");
		
				// This is a calculated property, so it only delegates to the element. There is no
				// setter, and the caption cannot be assigned.
				return element.GetCardinalityCaptionValue();
			}
			/// <summary>
			/// Singleton property handler instance.
			/// </summary>
			public static readonly CardinalityCaptionPropertyHandler Instance = new CardinalityCaptionPropertyHandler();
		}
		#endregion
		#region OrderGroupPropertyHandler
		/// <summary>
		/// Property handler for OrderGroup.
		/// </summary>
		internal sealed class OrderGroupPropertyHandler : global::Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler<global::ZalveVex.Runtime.Schema.ViewHasExtensionPoints, global::System.Int32>
		{
			/// <summary>
			/// Private constructor for singleton registration.
			/// </summary>
			private OrderGroupPropertyHandler()
				: base()
			{
			}
			/// <summary>
			/// DomainPropertyId for OrderGroup.
			/// </summary>
			public sealed override global::System.Guid DomainPropertyId
			{
				[global::System.Diagnostics.DebuggerStepThroughAttribute()]
				get
				{
					// Must match the DomainObjectId of OrderGroup.
					return OrderGroupDomainPropertyId;
				}
			}
			/// <summary>
			/// Called when value of OrderGroup is needed.
			/// </summary>
			/// <param name="element">Element to get value from (must be of type ViewHasExtensionPoints).</param>
			/// <returns>Value associated with instance's OrderGroup.</returns>
			public sealed override global::System.Int32 GetValue(global::ZalveVex.Runtime.Schema.ViewHasExtensionPoints element)
			{
				// The same explicit null guard as the other handlers.
				if (object.Equals(element, null))
					throw new global::System.ArgumentNullException("element");
		
				// Any int is accepted. No range is enforced here.
				return element.orderGroupPropertyStorage;
			}
			/// <summary>
			/// Called when value of OrderGroup is changing.
			/// </summary>
			/// <param name="element">Element to set value in (must be of type ViewHasExtensionPoints).</param>
			/// <param name="newValue">New value for OrderGroup.</param>
			public sealed override void SetValue(global::ZalveVex.Runtime.Schema.ViewHasExtensionPoints element, global::System.Int32 newValue)
			{
				// The same null guard as the other setters.
				if (object.Equals(element, null))
					throw new global::System.ArgumentNullException("element");
		
				// The old value comes from the handler's own getter, as with the other properties.
				global::System.Int32 oldValue = this.GetValue(element);
				// For an int, equal values mean no change, so assigning the current order group
				// raises no events.
				if (newValue != oldValue)
				{
					// Same change protocol as Cardinality: notify, store, then notify, so undo can
					// restore the old value.
					this.ValueChanging(element, oldValue, newValue);
					element.orderGroupPropertyStorage = newValue;
					this.ValueChanged(element, oldValue, newValue);
				}
			}
			/// <summary>
			/// Singleton property handler instance.
			/// </summary>
			public static readonly OrderGroupPropertyHandler Instance = new OrderGroupPropertyHandler();
		}
		#endregion
		#region OrderGroupComparerTypeNamePropertyHandler
		/// <summary>
		/// Property handler for OrderGroupComparerTypeName.
		/// </summary>
		internal sealed class OrderGroupComparerTypeNamePropertyHandler : global::Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler<global::ZalveVex.Runtime.Schema.ViewHasExtensionPoints, global::System.String>
		{
			/// <summary>
			/// Private constructor for singleton registration.
			/// </summary>
			private OrderGroupComparerTypeNamePropertyHandler()
				: base()
			{
			}
			/// <summary>
			/// DomainPropertyId for OrderGroupComparerTypeName.
			/// </summary>
			public sealed override global::System.Guid DomainPropertyId
			{
				[global::System.Diagnostics.DebuggerStepThroughAttribute()]
				get
				{
					// Must match the DomainObjectId of OrderGroupComparerTypeName.
					return OrderGroupComparerTypeNameDomainPropertyId;
				}
			}
			/// <summary>
			/// Called when value of OrderGroupComparerTypeName is needed.
			/// </summary>
			/// <param name="element">Element to get value from (must be of type ViewHasExtensionPoints).</param>
			/// <returns>Value associated with instance's OrderGroupComparerTypeName.</returns>
			public sealed override global::System.String GetValue(global::ZalveVex.Runtime.Schema.ViewHasExtensionPoints element)
			{
				// The same explicit null guard.
				if (object.Equals(element, null))
					throw new global::System.ArgumentNullException("element");
		
				// The value may be null or empty. The type name is not resolved or checked here.
				return element.orderGroupComparerTypeNamePropertyStorage;
			}
			/// <summary>
			/// Called when value of OrderGroupComparerTypeName is changing.
			/// </summary>
			/// <param name="element">Element to set value in (must be of type ViewHasExtensionPoints).</param>
			/// <param name="newValue">New value for OrderGroupComparerTypeName.</param>
			public sealed override void SetValue(global::ZalveVex.Runtime.Schema.ViewHasExtensionPoints element, global::System.String newValue)
			{
				// The same null guard.
				if (object.Equals(element, null))
					throw new global::System.ArgumentNullException("element");
		
				// The old value is read through GetValue, which repeats the null check. Both reads
				// see the same storage field.
				global::System.String oldValue = this.GetValue(element);
				// The string inequality compares values, not references. An equal string built
				// somewhere else therefore raises no change events, while a change between null
				// and empty does count as a change.
				if (newValue != oldValue)
				{
					// Same change protocol: the handler pair wraps the write so the store records
					// it.
					this.ValueChanging(element, oldValue, newValue);
					element.orderGroupComparerTypeNamePropertyStorage = newValue;
					this.ValueChanged(element, oldValue, newValue);
				}
			}
			/// <summary>
			/// Singleton property handler instance.
			/// </summary>
			public static readonly OrderGroupComparerTypeNamePropertyHandler Instance = new OrderGroupComparerTypeNamePropertyHandler();
		}
		#endregion
		#endregion // Domain Property Handlers
		#region Private Domain Property Storage
		/// <summary>
		/// The initial value is parsed from the same text as the DefaultValue attribute. Keep the
		/// two in step, or the property grid will show a value as changed that was never set.
		/// </summary>
		private global::ZalveVex.Runtime.Schema.Cardinality cardinalityPropertyStorage = global::Microsoft.VisualStudio.Modeling.SerializationUtilities.GetValue<global::ZalveVex.Runtime.Schema.Cardinality>(@"OneToOne");
		/// <summary>
		/// This must match DefaultValue(1) on OrderGroup, so that new links are treated as holding
		/// the default.
		/// </summary>
		private global::System.Int32 orderGroupPropertyStorage = 1;
        /// <summary>
        /// The field starts as an empty string, while the property declares no DefaultValue. Code
        /// reading it should treat empty as meaning no comparer type was chosen.
        /// </summary>
        private global::System.String orderGroupComparerTypeNamePropertyStorage = string.Empty;
		#endregion
		#region Domain Role and Domain Property ID fields
		/// <summary>
		/// ViewHasExtensionPoints DomainClass Guid.
		/// </summary>
		public static readonly global::System.Guid DomainClassId = new System.Guid(0x990a7838, 0xe437, 0x42ab, 0x8b, 0xd6, 0x2a, 0xcc, 0xfa, 0xd8, 0x2f, 0xc7);
		/// <summary>
		/// ViewSchemaDomainRole Guid.
		/// </summary>
		public static readonly global::System.Guid ViewSchemaDomainRoleId = new System.Guid(0xf48796b2, 0x8c83, 0x41b9, 0xbe, 0xb8, 0x8c, 0x98, 0xb4, 0xd9, 0x95, 0x21);
		/// <summary>
		/// ExtensionPointSchemaDomainRole Guid.
		/// </summary>
		public static readonly global::System.Guid ExtensionPointSchemaDomainRoleId = new System.Guid(0x4322ef66, 0x6a1, 0x48f4, 0xa8, 0x63, 0x4f, 0x61, 0xfc, 0x52, 0xd4, 0xde);
		/// <summary>
		/// CardinalityDomainProperty Guid.
		/// </summary>
		public static readonly global::System.Guid CardinalityDomainPropertyId = new System.Guid(0xd3949f1f, 0x1041, 0x4a92, 0x80, 0xb6, 0xc1, 0x7f, 0x60, 0x51, 0x11, 0x9e);
		/// <summary>
		/// CardinalityCaptionDomainProperty Guid.
		/// </summary>
		public static readonly global::System.Guid CardinalityCaptionDomainPropertyId = new System.Guid(0xfb7c5df4, 0xebb1, 0x4680, 0x8b, 0xf2, 0x58, 0x19, 0x47, 0xa6, 0x15, 0x24);
		/// <summary>
		/// OrderGroupDomainProperty Guid.
		/// </summary>
		public static readonly global::System.Guid OrderGroupDomainPropertyId = new System.Guid(0x5d525bd9, 0x7baa, 0x4d99, 0x9d, 0x4, 0xdd, 0xfb, 0xd5, 0x8e, 0x70, 0xfe);
		/// <summary>
		/// OrderGroupComparerTypeNameDomainProperty Guid.
		/// </summary>
		public static readonly global::System.Guid OrderGroupComparerTypeNameDomainPropertyId = new System.Guid(0x98134d80, 0xf742, 0x4671, 0x87, 0xdb, 0xe5, 0xc9, 0x38, 0xc, 0xca, 0x7e);
		#endregion
	}
}
