namespace ZalveVex.Runtime.Schema
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Diagnostics;
	using System.Diagnostics.CodeAnalysis;
	using System.Globalization;
	using System.Linq;
	using System.CodeDom.Compiler;
	using System.Xml.Serialization;
	using Microsoft.VisualStudio.Modeling;
	using Microsoft.VisualStudio.Modeling.Design;
	using Microsoft.VisualStudio.Modeling.Diagrams;
	using Microsoft.VisualStudio.Modeling.Validation;

	/// <summary>
	/// The base custom codeable model class for the domain model 'PatternModel'.
	/// </summary>
	[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Generated code.")]
	[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Generated code.")]
	[CLSCompliant(true)]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("ZalveVex.Runtime.Schema", "1.3.0.0")]
	[DomainObjectId("76e57dce-a400-4ed1-bbba-00e7d337f5ad")]
	[ValidationState(ValidationState.Enabled)]
	[DomainModelOwner(typeof(global::ZalveVex.Runtime.Schema.PatternModelDomainModel))]
	[DisplayNameResource("ZalveVex.Runtime.Schema.PatternModelSchema.DisplayName", typeof(global::ZalveVex.Runtime.Schema.PatternModelDomainModel), "ZalveVex.Runtime.Schema.GeneratedCode.DomainModelResx.gen")]
	[DescriptionResource("ZalveVex.Runtime.Schema.PatternModelSchema.Description", typeof(global::ZalveVex.Runtime.Schema.PatternModelDomainModel), "ZalveVex.Runtime.Schema.GeneratedCode.DomainModelResx.gen")]
	[ValidationState(ValidationState.Enabled)]
	public abstract class PatternModelSchemaBase : ModelElement
	{
		#region Construction code
		private global::ZalveVex.ComponentModel.PropertyChangeManager propertyChanges;

		/// <summary>
		/// Returns the <see cref="global::ZalveVex.ComponentModel.PropertyChangeManager"/> of this instance.
		/// </summary>
		protected global::ZalveVex.ComponentModel.PropertyChangeManager PropertyChanges
		{
			get
			{
				if (this.propertyChanges == null)
				{
					this.propertyChanges = new global::ZalveVex.ComponentModel.PropertyChangeManager(this);
				}

				return this.propertyChanges;
			}
		}

		#endregion

		/// <summary>
		/// PatternModelSchemaBase domain class id.
		/// </summary>
		public static readonly Guid DomainClassId = new Guid(0x76e57dce, 0xa400, 0x4ed1, 0xbb, 0xba, 0x00, 0xe7, 0xd3, 0x37, 0xf5, 0xad);

		#region Constructor, domain class and MEF export
		/// <summary>
		/// This <see cref="PatternModelSchemaBase" /> constructor can only get invoked by the ModelingDomain when it deserializes a model.
		/// </summary>
		/// <param name="partition">Partition where the new <see cref="PatternModelSchemaBase" /> instance should be created.</param>
		/// <param name="propertyAssignments">List of domain property id and value pairs to set while creating the instance.</param>
		[SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors", Justification = "Generated code.")]
		[SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors", Justification = "Generated code.")]
		protected PatternModelSchemaBase(Partition partition, PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}

		#endregion

		private string baseVersionPropertyStorage = string.Empty;

		/// <summary>
		/// Helper for setting BaseVersion property value. We need to call SetValue method
		/// in order to raise eventing flow for property
		/// This handler object is created per domain model and the memento passed to its.
		/// </summary>
		[CLSCompliant(false)]
		internal sealed class BaseVersionPropertyHandler : DomainPropertyValueHandler<PatternModelSchemaBase, global::System.String>
		{
			private BaseVersionPropertyHandler()
				: base()
			{
			}

			/// <summary>
			/// Gets an instance of <see cref="BaseVersionPropertyHandler" /> associated with the element.
			/// </summary>
			public static readonly BaseVersionPropertyHandler Instance = new BaseVersionPropertyHandler();

			/// <summary>
			/// Gets the domain class property for this handler.
			/// </summary>
			public sealed override Guid DomainPropertyId
			{
				[DebuggerStepThrough]
				get
				{
					return global::ZalveVex.Runtime.Schema.PatternModelSchemaBase.BaseVersionDomainPropertyId;
				}
			}

			/// <summary>
			/// Gets the value of BaseVersion domain property.
			/// </summary>
			public sealed override global::System.String GetValue(PatternModelSchemaBase element)
			{
				if (element == null)
				{
					throw new ArgumentNullException("element");
				}

				return ((element.baseVersionPropertyStorage));
			}

			/// <summary>
			/// Sets the value of BaseVersion domain property.
			/// </summary>
			public sealed override void SetValue(PatternModelSchemaBase element, global::System.String newValue)
			{
				if (element == null)
				{
					throw new ArgumentNullException("element");
				}

				global::System.String oldValue = this.GetValue(element);
				if (newValue != oldValue)
				{
					if (element.Store.InUndoRedoOrRollback ||
						element.Store.TransactionManager.InTransaction ||
						(element.Store.TransactionManager.CurrentTransaction != null && element.Store.TransactionManager.CurrentTransaction.InRollback))
					{
						this.SetValue(element, oldValue, newValue);
					}
					else
					{
						using (Transaction txAttempt = element.Store.TransactionManager.BeginTransaction())
						{
						   this.SetValue(element, oldValue, newValue);
						   txAttempt.Commit();
						}
					}
				}

				return ;
			}

			/// <summary>
			/// Sets the value of BaseVersion domain property.
			/// </summary>
			private void SetValue(PatternModelSchemaBase element, global::System.String oldValue, global::System.String newValue)
			{
				this.ValueChanging(element, oldValue, newValue);
				element.baseVersionPropertyStorage = newValue;

				this.ValueChanged(element, oldValue, newValue);
				element.PropertyChanges.NotifyChanged<PatternModelSchemaBase>(x => x.BaseVersion);
			}
		}
#pragma warning disable 1591 // Disable xml comment warnings for possibly inherited members. There is no way +to force inheritdoc comments.
		/// <summary>
		/// BaseVersion domain property id.
		/// </summary>
		public static readonly Guid BaseVersionDomainPropertyId = new Guid(0xADC27259, 0x7812, 0x4979, 0xb3, 0x34, 0x3b, 0x49, 0x23, 0xfb, 0x77, 0x63);

		/// <summary>
		/// BaseVersion domain property.
		/// </summary>
		/// <value>string value.</value>
		[DomainObjectId("adc27259-7812-4979-b334-3b4923fb7763")]
		[DisplayNameResource("ZalveVex.Runtime.Schema.PatternModelSchema/BaseVersion.DisplayName", typeof(global::ZalveVex.Runtime.Schema.PatternModelDomainModel), "ZalveVex.Runtime.Schema.GeneratedCode.DomainModelResx.gen")]
		[DescriptionResource("ZalveVex.Runtime.Schema.PatternModelSchema/BaseVersion.Description", typeof(global::ZalveVex.Runtime.Schema.PatternModelDomainModel), "ZalveVex.Runtime.Schema.GeneratedCode.DomainModelResx.gen")]
		[CategoryResource("ZalveVex.Runtime.Schema.PatternModelSchema/BaseVersion.Category", typeof(global::ZalveVex.Runtime.Schema.PatternModelDomainModel), "ZalveVex.Runtime.Schema.GeneratedCode.DomainModelResx.gen")]
		[ReadOnly(true)]
		public string BaseVersion
		{
			[DebuggerStepThrough]
			get
			{
				return this.baseVersionPropertyStorage;
			}
			[DebuggerStepThrough]
			set
			{
				PatternModelSchemaBase.BaseVersionPropertyHandler.Instance.SetValue(this, value);
			}
		}

		private string baseIdPropertyStorage = string.Empty;

		/// <summary>
		/// Helper for setting BaseId property value. We need to call SetValue method
		/// in order to raise eventing flow for property
		/// This handler object is created per domain model and the memento passed to its.
		/// </summary>
		[CLSCompliant(false)]
		internal sealed class BaseIdPropertyHandler : DomainPropertyValueHandler<PatternModelSchemaBase, global::System.String>
		{
			private BaseIdPropertyHandler()
				: base()
			{
			}

			/// <summary>
			/// Gets an instance of <see cref="BaseIdPropertyHandler" /> associated with the element.
			/// </summary>
			public static readonly BaseIdPropertyHandler Instance = new BaseIdPropertyHandler();

			/// <summary>
			/// Gets the domain class property for this handler.
			/// </summary>
			public sealed override Guid DomainPropertyId
			{
				[DebuggerStepThrough]
				get
				{
					return global::ZalveVex.Runtime.Schema.PatternModelSchemaBase.BaseIdDomainPropertyId;
				}
			}

			/// <summary>
			/// Gets the value of BaseId domain property.
			/// </summary>
			public sealed override global::System.String GetValue(PatternModelSchemaBase element)
			{
				if (element == null)
				{
					throw new ArgumentNullException("element");
				}

				return ((element.baseIdPropertyStorage));
			}

			/// <summary>
			/// Sets the value of BaseId domain property.
			/// </summary>
			public sealed override void SetValue(PatternModelSchemaBase element, global::System.String newValue)
			{
				if (element == null)
				{
					throw new ArgumentNullException("element");
				}

				global::System.String oldValue = this.GetValue(element);
				if (newValue != oldValue)
				{
					if (element.Store.InUndoRedoOrRollback ||
						element.Store.TransactionManager.InTransaction ||
						(element.Store.TransactionManager.CurrentTransaction != null && element.Store.TransactionManager.CurrentTransaction.InRollback))
					{
						this.SetValue(element, oldValue, newValue);
					}
					else
					{
						using (Transaction txAttempt = element.Store.TransactionManager.BeginTransaction())
						{
						   this.SetValue(element, oldValue, newValue);
						   txAttempt.Commit();
						}
					}
				}

				return ;
			}

			/// <summary>
			/// Sets the value of BaseId domain property.
			/// </summary>
			private void SetValue(PatternModelSchemaBase element, global::System.String oldValue, global::System.String newValue)
			{
				this.ValueChanging(element, oldValue, newValue);
				element.baseIdPropertyStorage = newValue;

				this.ValueChanged(element, oldValue, newValue);
				element.PropertyChanges.NotifyChanged<PatternModelSchemaBase>(x => x.BaseId);
			}
		}
#pragma warning disable 1591 // Disable xml comment warnings for possibly inherited members. There is no way +to force inheritdoc comments.
		/// <summary>
		/// BaseId domain property id.
		/// </summary>
		public static readonly Guid BaseIdDomainPropertyId = new Guid(0xD02CA418, 0x3C63, 0x46B4, 0xa3, 0xED, 0x1C, 0xC3, 0x63, 0x22, 0xFF, 0xCD);

		/// <summary>
		/// BaseId domain property.
		/// </summary>
		/// <value>string value.</value>
		[DomainObjectId("d02ca418-3c63-46b4-a3ed-1cc36322ffcd")]
		[DisplayNameResource("ZalveVex.Runtime.Schema.PatternModelSchema/BaseId.DisplayName", typeof(global::ZalveVex.Runtime.Schema.PatternModelDomainModel), "ZalveVex.Runtime.Schema.GeneratedCode.DomainModelResx.gen")]
		[DescriptionResource("ZalveVex.Runtime.Schema.PatternModelSchema/BaseId.Description", typeof(global::ZalveVex.Runtime.Schema.PatternModelDomainModel), "ZalveVex.Runtime.Schema.GeneratedCode.DomainModelResx.gen")]
		[CategoryResource("ZalveVex.Runtime.Schema.PatternModelSchema/BaseId.Category", typeof(global::ZalveVex.Runtime.Schema.PatternModelDomainModel), "ZalveVex.Runtime.Schema.GeneratedCode.DomainModelResx.gen")]
		[Browsable(false)]
		public string BaseId
		{
			[DebuggerStepThrough]
			get
			{
				return this.baseIdPropertyStorage;
			}
			[DebuggerStepThrough]
			set
			{
				PatternModelSchemaBase.BaseIdPropertyHandler.Instance.SetValue(this, value);
			}
		}

		/// <summary>
		/// Gets ModelBinaryLinkElement 'PatternModelHasPattern.Pattern' linked element.
		/// Scope - unknown.
		/// </summary>
		[SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "object", Justification = "Generated code.")]
		internal virtual PatternSchema Pattern
		{
			[DebuggerStepThrough]
			get
			{
				return DomainRoleInfo.GetLinkedElement(this, global::ZalveVex.Runtime.Schema.PatternModelHasPattern.PatternModelSchemaDomainRoleId) as global::ZalveVex.Runtime.Schema.PatternSchema;
			}
			[DebuggerStepThrough]
			set
			{
				DomainRoleInfo.SetLinkedElement(this, global::ZalveVex.Runtime.Schema.PatternModelHasPattern.PatternModelSchemaDomainRoleId, value);
			}
		}

		#region Merge Methods
		/// <summary>
		/// Determine if this instance can merge the semantic element provided in the prototype.
		/// </summary>
		/// <returns>True, if the instance can merge the prototype.</returns>
		protected override bool CanMerge(ProtoElementBase rootElement, ElementGroupPrototype elementGroupPrototype)
		{
			if (elementGroupPrototype == null) throw new ArgumentNullException("elementGroupPrototype");
			if (rootElement != null)
			{
				var classInfo = Partition.DomainDataDirectory.GetDomainClass(rootElement.DomainClassId);
				if (classInfo.IsDerivedFrom(global::ZalveVex.Runtime.Schema.PatternSchema.DomainClassId))
				{
					if (this.Pattern != null)
					{
						return false;
					}

					return true;
				}
			}

			return base.CanMerge(rootElement, elementGroupPrototype);
		}
		
		/// <summary>
		/// Actually merge the element provided in the prototype with this element.
		/// </summary>
		protected override void MergeRelate(ModelElement sourceElement, ElementGroup elementGroup)
		{
			if (sourceElement == null) throw new ArgumentNullException("sourceElement");
			var sourcePattern = sourceElement as global::ZalveVex.Runtime.Schema.PatternSchema;
			if (sourcePattern != null)
			{
				this.Pattern = sourcePattern;
				return;
			}

			if (sourceElement is ExtensionElement &&
				sourceElement.Store.TransactionManager.CurrentTransaction.TopLevelTransaction.Context.ContextInfo.ContainsKey("{9DAFD42A-DC0E-4d78-8C3F-8266B2CF8B33}"))
			{
				return;
			}
			else
			{
				base.MergeRelate(sourceElement, elementGroup);
			}
		}

		/// <summary>
		/// Disconnects an element from the current element, when the element is being merged into another element.
		/// </summary>
		protected override void MergeDisconnect(ModelElement sourceElement)
		{
			if (sourceElement == null) throw new ArgumentNullException("sourceElement");
			var sourcePattern = sourceElement as global::ZalveVex.Runtime.Schema.PatternSchema;
			if (sourcePattern != null)
			{
				foreach (var linkInstance in global::ZalveVex.Runtime.Schema.PatternModelHasPattern.GetLinks((global::ZalveVex.Runtime.Schema.PatternModelSchema)this, sourcePattern))
				{
					linkInstance.Delete(
						global::ZalveVex.Runtime.Schema.PatternModelHasPattern.PatternModelSchemaDomainRoleId, 
						global::ZalveVex.Runtime.Schema.PatternModelHasPattern.PatternSchemaDomainRoleId);
				}

				return;
			}

			base.MergeDisconnect(sourceElement);
		}
		#endregion Merge Methods

		#region Validation Methods
		[ValidationMethod(ValidationCategories.Open | ValidationCategories.Save | ValidationCategories.Menu)]
		private void ValidatePatternModelSchemaBaseMultiplicity(ValidationContext context)
		{
			if ((this.Pattern == null))
			{
				context.LogViolation(ViolationType.Error, string.Format(CultureInfo.CurrentCulture, global::ZalveVex.Runtime.Schema.PatternModelDomainModel.SingletonResourceManager.GetString("MinimumMultiplicityMissingLink"), @"PatternModelSchema", @"", @"Pattern"), @"DSL0001", this);
			}
		}

		[ValidationMethod(ValidationCategories.Open | ValidationCategories.Menu | ValidationCategories.Load)]
		protected virtual void ValidateMonikerAmbiguity(ValidationContext context)
		{
			if (this.Store.InSerializationTransaction)
			{
				return;
			}

			// detecting moniker ambiguity and registering moniker resolvers
			IDictionary<Guid, IMonikerResolver> storageMap = PatternModelSerializationHelper.Instance.GetMonikerResolvers(this.Store);
			foreach (ModelElement element in this.Store.ElementDirectory.AllElements)
			{
				Guid inheritedDomainModelId = element.GetDomainClass().DomainModel.Id;
				IMonikerResolver storedResolver = null;
				// If we have any resolvers for this domain model id, ask them to process the new element
				if (storageMap.TryGetValue(inheritedDomainModelId, out storedResolver) && storedResolver != null)
				{
					SimpleMonikerResolver simpleResolver = storedResolver as SimpleMonikerResolver;
					if (simpleResolver != null)
					{
						try
						{
							simpleResolver.ProcessAddedElement(element);
						}
						catch (AmbiguousMonikerException ex)
						{
							context.LogError(
                                string.Format(
                                    CultureInfo.CurrentCulture,
                                    global::ZalveVex.Runtime.Schema.PatternModelDomainModel.SingletonResourceManager.GetString("AmbiguousMoniker"),
                                    ex.Moniker, SerializationUtilities.GetElementName(element), SerializationUtilities.GetElementName(ex.Element)),
								"AmbiguousMoniker",
									this, ex.Element);
						}
					}
				}
			}

			// Reset and clear our moniker resolvers now that validation is complete
			foreach (IMonikerResolver storedResolver in storageMap.Values)
			{
				SimpleMonikerResolver simpleResolver = storedResolver as SimpleMonikerResolver;
				if (simpleResolver != null)
					simpleResolver.Reset();
			}

			// Clean up the serialization table
			storageMap.Clear();
		}


		#endregion Validation Methods

	}
}
