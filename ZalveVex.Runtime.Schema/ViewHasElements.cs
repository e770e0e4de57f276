/*
 * Models a containment link in the modeling store: a ViewSchema at the source end can embed many
 * AbstractElementSchema elements, and each element belongs to at most one view. Each link also
 * carries its own settings: how many elements are expected, whether they are auto-created or may
 * be added, and how they are ordered, plus a read-only caption worked out from Cardinality. Role
 * players are read and written through DomainRoleInfo, keyed by the two role Guids declared here.
 * Each stored setting keeps its value in a private field and is written through a singleton
 * handler that compares the old and new values and reports a real change to the store. Static
 * helpers find links or role players starting from either end of the relationship.
 */
using Microsoft.VisualStudio.Modeling;
using System;
using DslDesign = global::Microsoft.VisualStudio.Modeling.Design;
namespace ZalveVex.Runtime.Schema
{
    
    /// <summary>
	/// ElementLink ViewHasElements.
	/// </summary>
	[DslDesign::DescriptionResource("ZalveVex.Runtime.Schema.ViewHasElements.Description", typeof(global::ZalveVex.Runtime.Schema.PatternModelDomainModel), "ZalveVex.Runtime.Schema.GeneratedCode.DomainModelResx.gen")]
	[DomainModelOwner(typeof(global::ZalveVex.Runtime.Schema.PatternModelDomainModel))]
	[DomainRelationship(IsEmbedding=true)]
	[DomainObjectId("3bfd2e51-26d4-48dd-89a2-7e7a715b2bfd")]
	[global::System.ComponentModel.TypeDescriptionProvider(typeof(global::ZalveVex.Runtime.Schema.Design.ContainingLinkSchemaTypeDescriptionProvider))]
	[DslDesign::DisplayNameResource("ZalveVex.Runtime.Schema.ViewHasElements.DisplayName", typeof(global::ZalveVex.Runtime.Schema.PatternModelDomainModel), "ZalveVex.Runtime.Schema.GeneratedCode.DomainModelResx.gen")]
	#pragma warning disable 1591
	internal class ViewHasElements : global::Microsoft.VisualStudio.Modeling.ElementLink, global::ZalveVex.Runtime.Schema.IContainingLinkSchema
	{
		#region Constructor
		
		/// <summary>
		/// ElementLink ViewHasElements domain class Id.
		/// </summary>
		public static readonly global::System.Guid DomainClassId = new global::System.Guid("3bfd2e51-26d4-48dd-89a2-7e7a715b2bfd");
		
		/// <summary>
		/// ElementLink ViewHasElements domain class constructor.
		/// </summary>
		internal ViewHasElements(global::ZalveVex.Runtime.Schema.ViewSchema source, global::ZalveVex.Runtime.Schema.AbstractElementSchema target) : 
				base((source != null) ? source.Partition : null, new RoleAssignment[] { new RoleAssignment(global::ZalveVex.Runtime.Schema.ViewHasElements.ViewSchemaDomainRoleId, source), new RoleAssignment(global::ZalveVex.Runtime.Schema.ViewHasElements.AbstractElementSchemaDomainRoleId, target) }, null)
		{
		}
		
		/// <summary>
		/// ViewHasElements domain class constructor
		/// NOTE: This constructor is listed only for completeness.
		/// It is used when an instance of this class is being 
		/// deserialized from a patterning model file.  Constructing instances
		/// directly using this constructor is not supported and may
		/// leave the instance in an invalid state.
		/// </summary>
		public ViewHasElements(Store store, params RoleAssignment[] roleAssignments) : 
				this((store != null) ? store.DefaultPartitionForClass(global::ZalveVex.Runtime.Schema.ViewHasElements.DomainClassId) : null, roleAssignments, null)
		{
		}
		
		/// <summary>
		/// ViewHasElements domain class constructor
		/// NOTE: This constructor is listed only for completeness.
		/// It is used when an instance of this class is being 
		/// deserialized from a patterning model file.  Constructing instances
		/// directly using this constructor is not supported and may
		/// leave the instance in an invalid state.
		/// </summary>
		public ViewHasElements(Store store, RoleAssignment[] roleAssignments, PropertyAssignment[] propertyAssignments) : 
				this((store != null) ? store.DefaultPartitionForClass(global::ZalveVex.Runtime.Schema.ViewHasElements.DomainClassId) : null, roleAssignments, propertyAssignments)
		{
		}
		
		/// <summary>
		/// ViewHasElements domain class constructor
		/// NOTE: This constructor is listed only for completeness.
		/// It is used when an instance of this class is being 
		/// deserialized from a patterning model file.  Constructing instances
		/// directly using this constructor is not supported and may
		/// leave the instance in an invalid state.
		/// </summary>
		public ViewHasElements(Partition partition, params RoleAssignment[] roleAssignments) : 
				base(partition, roleAssignments, null)
		{
		}
		
		/// <summary>
		/// ViewHasElements domain class constructor
		/// NOTE: This constructor is listed only for completeness.
		/// It is used when an instance of this class is being 
		/// deserialized from a patterning model file.  Constructing instances
		/// directly using this constructor is not supported and may
		/// leave the instance in an invalid state.
		/// </summary>
		public ViewHasElements(Partition partition, RoleAssignment[] roleAssignments, PropertyAssignment[] propertyAssignments) : 
				base(partition, roleAssignments, propertyAssignments)
		{
		}
		#endregion
		#region Role properties
		
		#region ViewSchema domain role
		/// <summary>
		/// ViewSchema domain role Id.
		/// </summary>
		public static readonly global::System.Guid ViewSchemaDomainRoleId = new global::System.Guid("f8ee9bb4-3327-41db-84c6-10f81425e0b1");
		
		/// <summary>
		/// Domain Role ViewSchema property getter.
		/// </summary>
		[DslDesign::DescriptionResource("ZalveVex.Runtime.Schema.ViewHasElements/ViewSchema.Description", typeof(global::ZalveVex.Runtime.Schema.PatternModelDomainModel), "ZalveVex.Runtime.Schema.GeneratedCode.DomainModelResx.gen")]
		[DomainRole(DomainRoleOrder.Source, PropertyName="Elements", PropertyDisplayNameKey="ZalveVex.Runtime.Schema.ViewHasElements/ViewSchema.PropertyDisplayName", PropagatesCopy=PropagatesCopyOption.PropagateCopyToLinkAndOppositeRolePlayer, Multiplicity=Multiplicity.ZeroMany)]
		[DslDesign::DisplayNameResource("ZalveVex.Runtime.Schema.ViewHasElements/ViewSchema.DisplayName", typeof(global::ZalveVex.Runtime.Schema.PatternModelDomainModel), "ZalveVex.Runtime.Schema.GeneratedCode.DomainModelResx.gen")]
		[DomainObjectId("f8ee9bb4-3327-41db-84c6-10f81425e0b1")]
		internal virtual global::ZalveVex.Runtime.Schema.ViewSchema ViewSchema
		{
			// Both role accessors carry DebuggerStepThrough, so stepping in a debugger passes over
			// them. They keep no state of their own; the role player lives in the store.
			[global::System.Diagnostics.DebuggerStepThrough()]
			get
			{
			    // Asks the store which element plays the source role on this link. The cast is
			    // direct rather than an as-cast, so a role player of another type would throw
			    // instead of yielding null.
			    return (global::ZalveVex.Runtime.Schema.ViewSchema)global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetRolePlayer(this, global::ZalveVex.Runtime.Schema.ViewHasElements.ViewSchemaDomainRoleId);
			}
			[global::System.Diagnostics.DebuggerStepThrough()]
			set
			{
			    // Assigning here points this existing link at a different view through the store's
			    // role-player handling. No field on the link changes, and the link object keeps
			    // its own settings such as Cardinality and OrderGroup.
			    global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(this, global::ZalveVex.Runtime.Schema.ViewHasElements.ViewSchemaDomainRoleId, value);
			}
		}
		
		/// <summary>
		/// Gets the View.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough()]
		internal static global::ZalveVex.Runtime.Schema.ViewSchema GetView(global::ZalveVex.Runtime.Schema.AbstractElementSchema element)
		{
			// Navigates from an element across its target role to whatever sits at the source end.
			// The as-cast turns a missing link, or a player that is not a ViewSchema, into null
			// instead of an exception.
			return global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetLinkedElement(element, global::ZalveVex.Runtime.Schema.ViewHasElements.AbstractElementSchemaDomainRoleId) as global::ZalveVex.Runtime.Schema.ViewSchema;
		}
		
		/// <summary>
		/// Sets the View.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough()]
		internal static void SetView(global::ZalveVex.Runtime.Schema.AbstractElementSchema element, global::ZalveVex.Runtime.Schema.ViewSchema newViewSchema)
		{
			// Sets the view from the element's side, using the element's role Id rather than the
			// view's. Because that role is declared ZeroOne, an element holds at most one such
			// link.
			global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetLinkedElement(element, global::ZalveVex.Runtime.Schema.ViewHasElements.AbstractElementSchemaDomainRoleId, newViewSchema);
		}
		#endregion
		#region AbstractElementSchema domain role
		/// <summary>
		/// AbstractElementSchema domain role Id.
		/// </summary>
		public static readonly global::System.Guid AbstractElementSchemaDomainRoleId = new global::System.Guid("9144c828-2674-4da6-b7cd-02ba2caa48b0");
		
		/// <summary>
		/// Domain Role AbstractElementSchema property getter.
		/// </summary>
		[DslDesign::DescriptionResource("ZalveVex.Runtime.Schema.ViewHasElements/AbstractElementSchema.Description", typeof(global::ZalveVex.Runtime.Schema.PatternModelDomainModel), "ZalveVex.Runtime.Schema.GeneratedCode.DomainModelResx.gen")]
		[DomainRole(DomainRoleOrder.Target, PropertyName="View", PropertyDisplayNameKey="ZalveVex.Runtime.Schema.ViewHasElements/AbstractElementSchema.PropertyDisplayName", PropagatesDelete=true, PropagatesCopy=PropagatesCopyOption.DoNotPropagateCopy, Multiplicity=Multiplicity.ZeroOne)]
		[DslDesign::DisplayNameResource("ZalveVex.Runtime.Schema.ViewHasElements/AbstractElementSchema.DisplayName", typeof(global::ZalveVex.Runtime.Schema.PatternModelDomainModel), "ZalveVex.Runtime.Schema.GeneratedCode.DomainModelResx.gen")]
		[DomainObjectId("9144c828-2674-4da6-b7cd-02ba2caa48b0")]
		internal virtual global::ZalveVex.Runtime.Schema.AbstractElementSchema AbstractElementSchema
		{
			[global::System.Diagnostics.DebuggerStepThrough()]
			get
			{
			    // Reads the embedded element at the target end, with the same direct cast as the
			    // source accessor. A player of any other type fails here rather than returning
			    // null.
			    return (global::ZalveVex.Runtime.Schema.AbstractElementSchema)global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetRolePlayer(this, global::ZalveVex.Runtime.Schema.ViewHasElements.AbstractElementSchemaDomainRoleId);
			}
			[global::System.Diagnostics.DebuggerStepThrough()]
			set
			{
			    // Repoints this link at another element through the store. The ZeroOne
			    // multiplicity declared on this role means the new element is expected to have no
			    // other view link.
			    global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(this, global::ZalveVex.Runtime.Schema.ViewHasElements.AbstractElementSchemaDomainRoleId, value);
			}
		}
		
		/// <summary>
		/// Gets the Elements.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough()]
		internal static global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::ZalveVex.Runtime.Schema.AbstractElementSchema> GetElements(global::ZalveVex.Runtime.Schema.ViewSchema element)
		{
			// Builds the view's element collection from the source role Id, so it holds the target
			// of every link leaving this view. Because the source role is ZeroMany, the collection
			// can be empty and is never limited to one entry.
			return global::Microsoft.VisualStudio.Modeling.ModelElement.GetRoleCollection<global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::ZalveVex.Runtime.Schema.AbstractElementSchema>, global::ZalveVex.Runtime.Schema.AbstractElementSchema>(element, global::ZalveVex.Runtime.Schema.ViewHasElements.ViewSchemaDomainRoleId);
		}

		#endregion
		#endregion
		#region Domain properties
		
		#region Cardinality domain property
		/// <summary>
		/// Cardinality domain property Id.
		/// </summary>
		public static readonly global::System.Guid CardinalityDomainPropertyId = new global::System.Guid("dfc4aa83-b438-459f-bb11-b470e82cbcc2");
		
		/// <summary>
		/// Storage for Cardinality
		/// </summary>
		private global::ZalveVex.Runtime.Schema.Cardinality cardinalityPropertyStorage = global::Microsoft.VisualStudio.Modeling.SerializationUtilities.GetValue<global::ZalveVex.Runtime.Schema.Cardinality>("OneToOne");
		
		/// <summary>
		/// Gets or sets the value of Cardinality domain property.
		/// </summary>
		[DslDesign::DisplayNameResource("ZalveVex.Runtime.Schema.ViewHasElements/Cardinality.DisplayName", typeof(global::ZalveVex.Runtime.Schema.PatternModelDomainModel), "ZalveVex.Runtime.Schema.GeneratedCode.DomainModelResx.gen")]
		[DslDesign::CategoryResource("ZalveVex.Runtime.Schema.ViewHasElements/Cardinality.Category", typeof(global::ZalveVex.Runtime.Schema.PatternModelDomainModel), "ZalveVex.Runtime.Schema.GeneratedCode.DomainModelResx.gen")]
		[DslDesign::DescriptionResource("ZalveVex.Runtime.Schema.ViewHasElements/Cardinality.Description", typeof(global::ZalveVex.Runtime.Schema.PatternModelDomainModel), "ZalveVex.Runtime.Schema.GeneratedCode.DomainModelResx.gen")]
		[global::System.ComponentModel.DefaultValue(typeof(global::ZalveVex.Runtime.Schema.Cardinality), "OneToOne")]
		[DomainObjectId("dfc4aa83-b438-459f-bb11-b470e82cbcc2")]
		public global::ZalveVex.Runtime.Schema.Cardinality Cardinality
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Reads go straight to the field with no handler and no store notification. Only
				// writes take the handler path, so reading the property has no side effects.
				return cardinalityPropertyStorage;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Writing through the shared handler rather than to the field is what lets an
				// unchanged value be ignored and a changed one be reported to the store. The field
				// is never written from this accessor.
				CardinalityPropertyHandler.Instance.SetValue(this, value);
			}
		}
		/// <summary>
		/// Descriptor for Cardinality domain property.
		/// </summary>
		internal sealed class CardinalityPropertyHandler : global::Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler<global::ZalveVex.Runtime.Schema.ViewHasElements, global::ZalveVex.Runtime.Schema.Cardinality>
		{
			#region Constructor, domain property and handler singleton
			
			/// <summary>
			/// The private constructor leaves the static Instance below as the only handler object.
			/// It is shared by every ViewHasElements link, because the value itself lives in each
			/// link's own field.
			/// </summary>
			private CardinalityPropertyHandler() : base()
			{
			}
		    
			public static readonly global::ZalveVex.Runtime.Schema.ViewHasElements.CardinalityPropertyHandler Instance = new global::ZalveVex.Runtime.Schema.ViewHasElements.CardinalityPropertyHandler();
			
			/// <summary>
			/// Identifies the property this handler serves by the Cardinality Id declared above. It
			/// is the same Guid that appears in the property's DomainObjectId attribute.
			/// </summary>
			public sealed override System.Guid DomainPropertyId
			{
				[System.Diagnostics.DebuggerStepThrough()]
				get { return global::ZalveVex.Runtime.Schema.ViewHasElements.CardinalityDomainPropertyId; }
			}
			#endregion
			#region GetValue, SetValue
			
			public sealed override global::ZalveVex.Runtime.Schema.Cardinality GetValue(global::ZalveVex.Runtime.Schema.ViewHasElements element)
			{
				// A null link is rejected with ArgumentNullException naming the parameter, before
				// the field access below would fail with a less helpful NullReferenceException.
				if ((element == null))
					throw new global::System.ArgumentNullException("element");
				
				
				return element.cardinalityPropertyStorage;
			}
			
			public sealed override void SetValue(global::ZalveVex.Runtime.Schema.ViewHasElements element, global::ZalveVex.Runtime.Schema.Cardinality newValue)
			{
				if ((element == null))
					throw new global::System.ArgumentNullException("element");
				
				
				// Takes the current value through GetValue, so the comparison reads the field by
				// the same path other readers use, and the null check has already run.
				global::ZalveVex.Runtime.Schema.Cardinality oldValue = this.GetValue(element);

				// Example: a new link starts at OneToOne. Assigning OneToOne again fails this
				// test, so no notification is raised and the field is left as it was. Only an
				// actual difference gets past this point.
				if ((newValue != oldValue))
				{
				    // Order matters. ValueChanging runs while the field still holds the old value,
				    // the write follows, and ValueChanged runs afterwards. Both calls get the old
				    // and the new value, so the store sees the same pair before and after the
				    // change.
				    ValueChanging(element, oldValue, newValue);
				    element.cardinalityPropertyStorage = newValue;
				    ValueChanged(element, oldValue, newValue);
				}
			}
			#endregion
			
		}
		#endregion
		#region CardinalityCaption domain property
		/// <summary>
		/// CardinalityCaption domain property Id.
		/// </summary>
		public static readonly global::System.Guid CardinalityCaptionDomainPropertyId = new global::System.Guid("1e1d2e7f-fc69-484e-a9c8-f695e00b9b3d");
		
		/// <summary>
		/// Gets the value of CardinalityCaption domain property.
		/// </summary>
		[DslDesign::DisplayNameResource("ZalveVex.Runtime.Schema.ViewHasElements/CardinalityCaption.DisplayName", typeof(global::ZalveVex.Runtime.Schema.PatternModelDomainModel), "ZalveVex.Runtime.Schema.GeneratedCode.DomainModelResx.gen")]
		[DslDesign::CategoryResource("ZalveVex.Runtime.Schema.ViewHasElements/CardinalityCaption.Category", typeof(global::ZalveVex.Runtime.Schema.PatternModelDomainModel), "ZalveVex.Runtime.Schema.GeneratedCode.DomainModelResx.gen")]
		[DslDesign::DescriptionResource("ZalveVex.Runtime.Schema.ViewHasElements/CardinalityCaption.Description", typeof(global::ZalveVex.Runtime.Schema.PatternModelDomainModel), "ZalveVex.Runtime.Schema.GeneratedCode.DomainModelResx.gen")]
		[global::System.ComponentModel.Browsable(false)]
		[global::System.ComponentModel.ReadOnly(true)]
		[DomainProperty(Kind = DomainPropertyKind.Calculated)]
		[DomainObjectId("1e1d2e7f-fc69-484e-a9c8-f695e00b9b3d")]
		public string CardinalityCaption
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// No field backs this property. Each read calls the handler, which works the
				// caption out again from the current Cardinality, so it follows every Cardinality
				// change without being updated itself.
				return CardinalityCaptionPropertyHandler.Instance.GetValue(this);
			}
		}
		
		/// <summary>
		/// Descriptor for CardinalityCaption domain property.
		/// </summary>
		internal sealed class CardinalityCaptionPropertyHandler : global::Microsoft.VisualStudio.Modeling.CalculatedPropertyValueHandler<global::ZalveVex.Runtime.Schema.ViewHasElements, string>
		{
			#region Constructor, domain property and handler singleton
			
			/// <summary>
			/// Uses the same singleton pattern as the stored-property handlers but derives from the
			/// calculated-property base, which has only GetValue. The property above exposes no
			/// setter, and this handler has none to route to.
			/// </summary>
			private CardinalityCaptionPropertyHandler() : base()
			{
			}
		    
			public static readonly global::ZalveVex.Runtime.Schema.ViewHasElements.CardinalityCaptionPropertyHandler Instance = new global::ZalveVex.Runtime.Schema.ViewHasElements.CardinalityCaptionPropertyHandler();
			
			public sealed override System.Guid DomainPropertyId
			{
				[System.Diagnostics.DebuggerStepThrough()]
				get { return global::ZalveVex.Runtime.Schema.ViewHasElements.CardinalityCaptionDomainPropertyId; }
			}
			#endregion
			#region GetValue
			/// <summary>
			/// Gets the value of the Cardinality Caption domain property.
			/// </summary>
			public sealed override string GetValue(global::ZalveVex.Runtime.Schema.ViewHasElements element)
			{
				// Applies the same null guard as the stored-property handlers, raising
				// ArgumentNullException for a missing link before any caption work starts.
				if ((element == null))
					throw new global::System.ArgumentNullException("element");
				
				// Hands off to the link's private GetCardinalityCaptionValue. That method is the
				// one place the caption text is produced, so a change to the caption wording
				// belongs there.
				return element.GetCardinalityCaptionValue();
			}
			#endregion
			
		}
		#endregion
		#region AutoCreate domain property
		/// <summary>
		/// AutoCreate domain property Id.
		/// </summary>
		public static readonly global::System.Guid AutoCreateDomainPropertyId = new global::System.Guid("a805afd4-df27-410e-b467-1f5e7fcdb78e");
		
		/// <summary>
		/// Storage for AutoCreate
		/// </summary>
		private bool autoCreatePropertyStorage = true;
		
		/// <summary>
		/// Gets or sets the value of AutoCreate domain property.
		/// </summary>
		[DslDesign::DisplayNameResource("ZalveVex.Runtime.Schema.ViewHasElements/AutoCreate.DisplayName", typeof(global::ZalveVex.Runtime.Schema.PatternModelDomainModel), "ZalveVex.Runtime.Schema.GeneratedCode.DomainModelResx.gen")]
		[DslDesign::CategoryResource("ZalveVex.Runtime.Schema.ViewHasElements/AutoCreate.Category", typeof(global::ZalveVex.Runtime.Schema.PatternModelDomainModel), "ZalveVex.Runtime.Schema.GeneratedCode.DomainModelResx.gen")]
		[DslDesign::DescriptionResource("ZalveVex.Runtime.Schema.ViewHasElements/AutoCreate.Description", typeof(global::ZalveVex.Runtime.Schema.PatternModelDomainModel), "ZalveVex.Runtime.Schema.GeneratedCode.DomainModelResx.gen")]
		[global::System.ComponentModel.DefaultValue(true)]
		[DomainObjectId("a805afd4-df27-410e-b467-1f5e7fcdb78e")]
		public bool AutoCreate
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// The field starts as true, matching the DefaultValue(true) attribute. Property
				// grids use that attribute to tell a changed setting from its default, so the
				// initializer and the attribute agree.
				return autoCreatePropertyStorage;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Routed through the AutoCreate handler like the other stored settings. Setting
				// true on a new link therefore changes nothing and raises no notification.
				AutoCreatePropertyHandler.Instance.SetValue(this, value);
			}
		}
		
		/// <summary>
		/// Descriptor for AutoCreate domain property.
		/// </summary>
		internal sealed class AutoCreatePropertyHandler : global::Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler<global::ZalveVex.Runtime.Schema.ViewHasElements, bool>
		{
			#region Constructor, domain property and handler singleton
			
			private AutoCreatePropertyHandler() : base()
			{
			}
		    
			/// <summary>
			/// A single stateless instance serves every link, while each link still keeps its own
			/// flag. The private constructor above prevents a second instance.
			/// </summary>
			public static readonly global::ZalveVex.Runtime.Schema.ViewHasElements.AutoCreatePropertyHandler Instance = new global::ZalveVex.Runtime.Schema.ViewHasElements.AutoCreatePropertyHandler();
			
			public sealed override System.Guid DomainPropertyId
			{
				[System.Diagnostics.DebuggerStepThrough()]
				get { return global::ZalveVex.Runtime.Schema.ViewHasElements.AutoCreateDomainPropertyId; }
			}
			#endregion
			#region GetValue, SetValue
			
			public sealed override bool GetValue(global::ZalveVex.Runtime.Schema.ViewHasElements element)
			{
				if ((element == null))
					throw new global::System.ArgumentNullException("element");
				
				
				return element.autoCreatePropertyStorage;
			}
			
			public sealed override void SetValue(global::ZalveVex.Runtime.Schema.ViewHasElements element, bool newValue)
			{
				if ((element == null))
					throw new global::System.ArgumentNullException("element");
				
				
				// For a bool, only a flip from true to false or back passes the test below.
				// Assigning the value the link already holds does nothing.
				bool oldValue = this.GetValue(element);

				if ((newValue != oldValue))
				{
				    // Mirrors the Cardinality handler: announce with both values, store the new
				    // value, then confirm with both values.
				    ValueChanging(element, oldValue, newValue);
				    element.autoCreatePropertyStorage = newValue;
				    ValueChanged(element, oldValue, newValue);
				}
			}
			#endregion
			
		}
		#endregion
		#region AllowAddNew domain property
		/// <summary>
		/// AllowAddNew domain property Id.
		/// </summary>
		public static readonly global::System.Guid AllowAddNewDomainPropertyId = new global::System.Guid("c19f4398-079f-4f7d-9d83-57995ad2a715");
		
		/// <summary>
		/// Storage for AllowAddNew
		/// </summary>
		private bool allowAddNewPropertyStorage = true;
		
		/// <summary>
		/// Gets or sets the value of AllowAddNew domain property.
		/// </summary>
		[DslDesign::DisplayNameResource("ZalveVex.Runtime.Schema.ViewHasElements/AllowAddNew.DisplayName", typeof(global::ZalveVex.Runtime.Schema.PatternModelDomainModel), "ZalveVex.Runtime.Schema.GeneratedCode.DomainModelResx.gen")]
		[DslDesign::CategoryResource("ZalveVex.Runtime.Schema.ViewHasElements/AllowAddNew.Category", typeof(global::ZalveVex.Runtime.Schema.PatternModelDomainModel), "ZalveVex.Runtime.Schema.GeneratedCode.DomainModelResx.gen")]
		[DslDesign::DescriptionResource("ZalveVex.Runtime.Schema.ViewHasElements/AllowAddNew.Description", typeof(global::ZalveVex.Runtime.Schema.PatternModelDomainModel), "ZalveVex.Runtime.Schema.GeneratedCode.DomainModelResx.gen")]
		[global::System.ComponentModel.DefaultValue(true)]
		[DomainObjectId("c19f4398-079f-4f7d-9d83-57995ad2a715")]
		public bool AllowAddNew
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Also starts as true through its field initializer, in line with the
				// DefaultValue(true) attribute on the property.
				return allowAddNewPropertyStorage;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Goes through the handler so that a real change is announced to the store and a
				// repeated value is dropped.
				AllowAddNewPropertyHandler.Instance.SetValue(this, value);
			}
		}
		
		/// <summary>
		/// Descriptor for AllowAddNew domain property.
		/// </summary>
		internal sealed class AllowAddNewPropertyHandler : global::Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler<global::ZalveVex.Runtime.Schema.ViewHasElements, bool>
		{
			#region Constructor, domain property and handler singleton
			
			private AllowAddNewPropertyHandler() : base()
			{
			}
		    
			/// <summary>
			/// This is the only AllowAddNew handler. The private constructor above rules out any
			/// other, and every link shares this one.
			/// </summary>
			public static readonly global::ZalveVex.Runtime.Schema.ViewHasElements.AllowAddNewPropertyHandler Instance = new global::ZalveVex.Runtime.Schema.ViewHasElements.AllowAddNewPropertyHandler();
			
			public sealed override System.Guid DomainPropertyId
			{
				[System.Diagnostics.DebuggerStepThrough()]
				get { return global::ZalveVex.Runtime.Schema.ViewHasElements.AllowAddNewDomainPropertyId; }
			}
			#endregion
			#region GetValue, SetValue
			
			public sealed override bool GetValue(global::ZalveVex.Runtime.Schema.ViewHasElements element)
			{
				if ((element == null))
					throw new global::System.ArgumentNullException("element");
				
				
				return element.allowAddNewPropertyStorage;
			}
			
			public sealed override void SetValue(global::ZalveVex.Runtime.Schema.ViewHasElements element, bool newValue)
			{
				if ((element == null))
					throw new global::System.ArgumentNullException("element");
				
				
				bool oldValue = this.GetValue(element);

				// Example: a new link holds true. Setting false calls ValueChanging(link, true,
				// false), writes false, then calls ValueChanged(link, true, false). Setting false
				// a second time stops here.
				if ((newValue != oldValue))
				{
				    ValueChanging(element, oldValue, newValue);
				    element.allowAddNewPropertyStorage = newValue;
				    ValueChanged(element, oldValue, newValue);
				}
			}
			#endregion
			
		}
		#endregion
		#region OrderGroup domain property
		/// <summary>
		/// OrderGroup domain property Id.
		/// </summary>
		public static readonly global::System.Guid OrderGroupDomainPropertyId = new global::System.Guid("b4bdc451-c23d-4ad0-8d54-2f0b1b5ff25c");
		
		/// <summary>
		/// Storage for OrderGroup
		/// </summary>
		private int orderGroupPropertyStorage = 1;
		
		/// <summary>
		/// Gets or sets the value of OrderGroup domain property.
		/// </summary>
		[DslDesign::DisplayNameResource("ZalveVex.Runtime.Schema.ViewHasElements/OrderGroup.DisplayName", typeof(global::ZalveVex.Runtime.Schema.PatternModelDomainModel), "ZalveVex.Runtime.Schema.GeneratedCode.DomainModelResx.gen")]
		[DslDesign::CategoryResource("ZalveVex.Runtime.Schema.ViewHasElements/OrderGroup.Category", typeof(global::ZalveVex.Runtime.Schema.PatternModelDomainModel), "ZalveVex.Runtime.Schema.GeneratedCode.DomainModelResx.gen")]
		[DslDesign::DescriptionResource("ZalveVex.Runtime.Schema.ViewHasElements/OrderGroup.Description", typeof(global::ZalveVex.Runtime.Schema.PatternModelDomainModel), "ZalveVex.Runtime.Schema.GeneratedCode.DomainModelResx.gen")]
		[global::System.ComponentModel.DefaultValue(1)]
		[DomainObjectId("b4bdc451-c23d-4ad0-8d54-2f0b1b5ff25c")]
		public int OrderGroup
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Starts at 1, matching DefaultValue(1). Neither the accessor nor the handler
				// checks the range, so zero, negative and very large values are all stored as
				// given.
				return orderGroupPropertyStorage;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Routed through the OrderGroup handler, so an unchanged number raises no
				// notification.
				OrderGroupPropertyHandler.Instance.SetValue(this, value);
			}
		}
		
		/// <summary>
		/// Descriptor for OrderGroup domain property.
		/// </summary>
		internal sealed class OrderGroupPropertyHandler : global::Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler<global::ZalveVex.Runtime.Schema.ViewHasElements, int>
		{
			#region Constructor, domain property and handler singleton
			
			private OrderGroupPropertyHandler() : base()
			{
			}
		    
			/// <summary>
			/// The shared handler for OrderGroup. Like the others, it keeps no value of its own.
			/// </summary>
			public static readonly global::ZalveVex.Runtime.Schema.ViewHasElements.OrderGroupPropertyHandler Instance = new global::ZalveVex.Runtime.Schema.ViewHasElements.OrderGroupPropertyHandler();
			
			public sealed override System.Guid DomainPropertyId
			{
				[System.Diagnostics.DebuggerStepThrough()]
				get { return global::ZalveVex.Runtime.Schema.ViewHasElements.OrderGroupDomainPropertyId; }
			}
			#endregion
			#region GetValue, SetValue
			
			public sealed override int GetValue(global::ZalveVex.Runtime.Schema.ViewHasElements element)
			{
				if ((element == null))
					throw new global::System.ArgumentNullException("element");
				
				
				return element.orderGroupPropertyStorage;
			}
			
			public sealed override void SetValue(global::ZalveVex.Runtime.Schema.ViewHasElements element, int newValue)
			{
				if ((element == null))
					throw new global::System.ArgumentNullException("element");
				
				
				int oldValue = this.GetValue(element);

				// Example: from the default 1, assigning 3 raises ValueChanging(link, 1, 3),
				// stores 3, then raises ValueChanged(link, 1, 3). Assigning 3 again stops at this
				// test and nothing is reported.
				if ((newValue != oldValue))
				{
				    ValueChanging(element, oldValue, newValue);
				    element.orderGroupPropertyStorage = newValue;
				    ValueChanged(element, oldValue, newValue);
				}
			}
			#endregion
			
		}
		#endregion
		#region OrderGroupComparerTypeName domain property
		/// <summary>
		/// OrderGroupComparerTypeName domain property Id.
		/// </summary>
		public static readonly global::System.Guid OrderGroupComparerTypeNameDomainPropertyId = new global::System.Guid("c619605a-9fed-4372-be5c-dca910fc1061");
		
		/// <summary>
		/// Storage for OrderGroupComparerTypeName
		/// </summary>
		private string orderGroupComparerTypeNamePropertyStorage = string.Empty;
		
		/// <summary>
		/// Gets or sets the value of OrderGroupComparerTypeName domain property.
		/// </summary>
		[DslDesign::DisplayNameResource("ZalveVex.Runtime.Schema.ViewHasElements/OrderGroupComparerTypeName.DisplayName", typeof(global::ZalveVex.Runtime.Schema.PatternModelDomainModel), "ZalveVex.Runtime.Schema.GeneratedCode.DomainModelResx.gen")]
		[DslDesign::CategoryResource("ZalveVex.Runtime.Schema.ViewHasElements/OrderGroupComparerTypeName.Category", typeof(global::ZalveVex.Runtime.Schema.PatternModelDomainModel), "ZalveVex.Runtime.Schema.GeneratedCode.DomainModelResx.gen")]
		[DslDesign::DescriptionResource("ZalveVex.Runtime.Schema.ViewHasElements/OrderGroupComparerTypeName.Description", typeof(global::ZalveVex.Runtime.Schema.PatternModelDomainModel), "ZalveVex.Runtime.Schema.GeneratedCode.DomainModelResx.gen")]
		[global::ZalveVex.Runtime.Schema.CustomizableDomainElementSetting]
		[global::System.ComponentModel.TypeConverter(typeof(global::ZalveVex.Runtime.Design.FullTypeTypeConverter<global::System.Collections.IComparer>))]
		[global::System.ComponentModel.Editor(typeof(global::ZalveVex.ComponentModel.Design.StandardValuesEditor), typeof(global::System.Drawing.Design.UITypeEditor))]
		[DomainObjectId("c619605a-9fed-4372-be5c-dca910fc1061")]
		public string OrderGroupComparerTypeName
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Empty by default. The attributes above give editing a type converter tied to
				// IComparer and a standard-values editor, but this accessor returns the stored
				// text with no check that it names a type.
				return orderGroupComparerTypeNamePropertyStorage;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Routed through the handler like the other settings. The handler compares the
				// strings by content, not by reference.
				OrderGroupComparerTypeNamePropertyHandler.Instance.SetValue(this, value);
			}
		}
		
		/// <summary>
		/// Descriptor for OrderGroupComparerTypeName domain property.
		/// </summary>
		internal sealed class OrderGroupComparerTypeNamePropertyHandler : global::Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler<global::ZalveVex.Runtime.Schema.ViewHasElements, string>
		{
			#region Constructor, domain property and handler singleton
			
			private OrderGroupComparerTypeNamePropertyHandler() : base()
			{
			}
		    
			/// <summary>
			/// The shared handler for OrderGroupComparerTypeName, with the same private-constructor
			/// singleton pattern as the others.
			/// </summary>
			public static readonly global::ZalveVex.Runtime.Schema.ViewHasElements.OrderGroupComparerTypeNamePropertyHandler Instance = new global::ZalveVex.Runtime.Schema.ViewHasElements.OrderGroupComparerTypeNamePropertyHandler();
			
			public sealed override System.Guid DomainPropertyId
			{
				[System.Diagnostics.DebuggerStepThrough()]
				get { return global::ZalveVex.Runtime.Schema.ViewHasElements.OrderGroupComparerTypeNameDomainPropertyId; }
			}
			#endregion
			#region GetValue, SetValue
			
			public sealed override string GetValue(global::ZalveVex.Runtime.Schema.ViewHasElements element)
			{
				if ((element == null))
					throw new global::System.ArgumentNullException("element");
				
				
				return element.orderGroupComparerTypeNamePropertyStorage;
			}
			
			public sealed override void SetValue(global::ZalveVex.Runtime.Schema.ViewHasElements element, string newValue)
			{
				if ((element == null))
					throw new global::System.ArgumentNullException("element");
				
				
				string oldValue = this.GetValue(element);

				// String != compares contents, so assigning an equal string that is a separate
				// instance raises nothing. Going from the default empty string to null does count
				// as a change and is reported.
				if ((newValue != oldValue))
				{
				    ValueChanging(element, oldValue, newValue);
				    element.orderGroupComparerTypeNamePropertyStorage = newValue;
				    ValueChanged(element, oldValue, newValue);
				}
			}
			#endregion
			
		}
		#endregion
		#endregion
		#region GetLinksToElements/GetLinkToView helpers
		
		/// <summary>
		/// Helper method for getting links from the ViewSchema to its elements.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough()]
		internal static global::System.Collections.ObjectModel.ReadOnlyCollection<global::ZalveVex.Runtime.Schema.ViewHasElements> GetLinksToElements(global::ZalveVex.Runtime.Schema.ViewSchema viewSchemaInstance)
		{
			// Returns every link whose source is the given view, read-only and possibly empty.
			// Because these are the link objects rather than the elements, callers can read each
			// link's settings, such as OrderGroup or AutoCreate.
			return global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::ZalveVex.Runtime.Schema.ViewHasElements>(viewSchemaInstance, global::ZalveVex.Runtime.Schema.ViewHasElements.ViewSchemaDomainRoleId);
		}
		
		/// <summary>
		/// Helper method for getting a single link to the AbstractElementSchema.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough()]
		internal static global::ZalveVex.Runtime.Schema.ViewHasElements GetLinkToView(global::ZalveVex.Runtime.Schema.AbstractElementSchema abstractElementSchemaInstance)
		{
			// Looks up links from the element's side using the target role Id. Because of the
			// ZeroOne multiplicity declared on that role, zero or one link is expected.
			global::System.Collections.Generic.IList<global::ZalveVex.Runtime.Schema.ViewHasElements> links = global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::ZalveVex.Runtime.Schema.ViewHasElements>(abstractElementSchemaInstance, global::ZalveVex.Runtime.Schema.ViewHasElements.AbstractElementSchemaDomainRoleId);
			// Checks that expectation in debug builds only. A release build skips the assert, so
			// with two or more links it goes on to return the first.
			global::System.Diagnostics.Debug.Assert((links.Count <= 1), "Multiplicity of AbstractElementSchema not obeyed.");
			if ((links.Count == 0))
			{
				// No view embeds this element, so there is no link to return.
				return null;
			}
			// Exactly one link in the normal case. It is returned as the link itself, so its
			// settings are at hand.
			return links[0];
		}
		
		/// <summary>
		/// Helper method for getting links by roleplayers.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough()]
		internal static global::System.Collections.ObjectModel.ReadOnlyCollection<global::ZalveVex.Runtime.Schema.ViewHasElements> GetLinks(global::ZalveVex.Runtime.Schema.ViewSchema source, global::ZalveVex.Runtime.Schema.AbstractElementSchema target)
		{
			// Collects matches into a new local list that nothing else holds. The read-only
			// wrapper returned at the end therefore does not change when links are added later.
			global::System.Collections.Generic.List<global::ZalveVex.Runtime.Schema.ViewHasElements> linksList = new global::System.Collections.Generic.List<global::ZalveVex.Runtime.Schema.ViewHasElements>();
			// Starts from the view and scans every link it owns, keeping those that point at the
			// given element. The cost grows with the number of elements in the view.
			global::System.Collections.Generic.IList<global::ZalveVex.Runtime.Schema.ViewHasElements> allLinks = global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::ZalveVex.Runtime.Schema.ViewHasElements>(source, global::ZalveVex.Runtime.Schema.ViewHasElements.ViewSchemaDomainRoleId);
			foreach (global::ZalveVex.Runtime.Schema.ViewHasElements link in allLinks)
			{
				// Equals is called on target, so target must be non-null whenever the view has at
				// least one link. With an empty view the loop never runs and a null target goes
				// unnoticed.
				if (target.Equals(link.AbstractElementSchema))
				{
					linksList.Add(link);
				}
			}
			// Wraps the local list read-only. The result is empty when no link matches and never
			// null.
			return linksList.AsReadOnly();
		}
		
		/// <summary>
		/// Helper method for getting a single link by roleplayers.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough()]
		internal static global::ZalveVex.Runtime.Schema.ViewHasElements GetLink(global::ZalveVex.Runtime.Schema.ViewSchema source, global::ZalveVex.Runtime.Schema.AbstractElementSchema target)
		{
			// Does the same scan as GetLinks but returns at the first match. If several links
			// matched, only the earliest in the order GetElementLinks returns them would come
			// back.
			global::System.Collections.Generic.IList<global::ZalveVex.Runtime.Schema.ViewHasElements> allLinks = global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::ZalveVex.Runtime.Schema.ViewHasElements>(source, global::ZalveVex.Runtime.Schema.ViewHasElements.ViewSchemaDomainRoleId);
			foreach (global::ZalveVex.Runtime.Schema.ViewHasElements link in allLinks)
			{
				if (target.Equals(link.AbstractElementSchema))
				{
					return link;
				}
			}
			// Null when the view has no link to this element, including when the view has no links
			// at all.
			return null;
		}
		#endregion
		#region CardinalityCaption calculation
		/// <summary>
		/// Produces the caption text from the current Cardinality through CardinalityConstants. The
		/// caption has no storage, so changing Cardinality changes what the next read returns.
		/// </summary>
		private string GetCardinalityCaptionValue()
		{
			return CardinalityConstants.ConvertToString(this.Cardinality);
		}
		#endregion
	}
	#pragma warning restore 1591
}
