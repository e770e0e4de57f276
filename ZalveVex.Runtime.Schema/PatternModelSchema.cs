/*
 * Defines the domain classes of a pattern definition for the modeling store. They cover named and
 * customizable elements, patterns with views, elements, collections, extension points, properties
 * and automation settings. Each stored property pairs a Guid id, a backing field with its default
 * value, and a static handler built from that id and two lambdas over the field; getters read the
 * field, and setters go through the handler. Relationships are read through link classes' static
 * accessors, role collections or DomainRoleInfo lookups. Several classes also implement info
 * interfaces by returning their own collections, so callers can read a model through those
 * interfaces.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Validation;
using ZalveVex.Modeling;

namespace ZalveVex.Runtime.Schema
{
	/// <summary>
	/// DomainClass NamedElementSchema: an element of a pattern model with a name.
	/// </summary>
	[DomainModelOwner(typeof(PatternModelDomainModel))]
	[DomainObjectId("3efc5686-180e-4ec6-89ac-f3de4a728f5c")]
	public abstract class NamedElementSchema : ModelElement, INamedElementInfo
	{
		/// <summary>
		/// Must stay equal to the DomainObjectId string on the class. Likewise, each property id
		/// below must match the attribute on its property.
		/// </summary>
		public static readonly Guid DomainClassId = new Guid("3efc5686-180e-4ec6-89ac-f3de4a728f5c");
		public static readonly Guid NameDomainPropertyId = new Guid("af7f2b8b-e167-493e-8902-a48b8acc98ec");
		public static readonly Guid BaseIdDomainPropertyId = new Guid("9128383b-29ef-4ec2-806d-6193996ea5ad");
		public static readonly Guid DisplayNameDomainPropertyId = new Guid("c8f12ca1-d7d9-467f-bae0-05890324336e");
		public static readonly Guid DescriptionDomainPropertyId = new Guid("869aaca5-d5a0-4ade-821f-7c8d10fd358d");
		public static readonly Guid CodeIdentifierDomainPropertyId = new Guid("94ea11a4-1a06-4023-b150-54e95ea14832");
		public static readonly Guid IsSystemDomainPropertyId = new Guid("817adaad-df39-4777-9725-2c9bdab9466b");
		/// <summary>
		/// IsInheritedFromBase has an id but no handler or storage field, because its value is
		/// computed from BaseId.
		/// </summary>
		public static readonly Guid IsInheritedFromBaseDomainPropertyId = new Guid("11f69586-3a3a-4abf-9ca3-73d5267104c2");

		/// <summary>
		/// Static initializers run in declaration order, so each handler is declared after the id
		/// field it reads. Moving a handler above its id would build it before that id is assigned.
		/// </summary>
		private static readonly DomainPropertyHandler<NamedElementSchema, string> NameHandler = new DomainPropertyHandler<NamedElementSchema, string>(NameDomainPropertyId, e => e.namePropertyStorage, (e, v) => e.namePropertyStorage = v);
		/// <summary>
		/// Stored strings start empty, so a new element's Name reads as a non-null empty string
		/// until it is set.
		/// </summary>
		private string namePropertyStorage = string.Empty;
		private static readonly DomainPropertyHandler<NamedElementSchema, string> BaseIdHandler = new DomainPropertyHandler<NamedElementSchema, string>(BaseIdDomainPropertyId, e => e.baseIdPropertyStorage, (e, v) => e.baseIdPropertyStorage = v);
		private string baseIdPropertyStorage = string.Empty;
		private static readonly DomainPropertyHandler<NamedElementSchema, string> DisplayNameHandler = new DomainPropertyHandler<NamedElementSchema, string>(DisplayNameDomainPropertyId, e => e.displayNamePropertyStorage, (e, v) => e.displayNamePropertyStorage = v);
		private string displayNamePropertyStorage = string.Empty;
		private static readonly DomainPropertyHandler<NamedElementSchema, string> DescriptionHandler = new DomainPropertyHandler<NamedElementSchema, string>(DescriptionDomainPropertyId, e => e.descriptionPropertyStorage, (e, v) => e.descriptionPropertyStorage = v);
		private string descriptionPropertyStorage = string.Empty;
		private static readonly DomainPropertyHandler<NamedElementSchema, string> CodeIdentifierHandler = new DomainPropertyHandler<NamedElementSchema, string>(CodeIdentifierDomainPropertyId, e => e.codeIdentifierPropertyStorage, (e, v) => e.codeIdentifierPropertyStorage = v);
		private string codeIdentifierPropertyStorage = string.Empty;
		private static readonly DomainPropertyHandler<NamedElementSchema, bool> IsSystemHandler = new DomainPropertyHandler<NamedElementSchema, bool>(IsSystemDomainPropertyId, e => e.isSystemPropertyStorage, (e, v) => e.isSystemPropertyStorage = v);
		private bool isSystemPropertyStorage;

		protected NamedElementSchema(Partition partition, PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}

		[DomainObjectId("af7f2b8b-e167-493e-8902-a48b8acc98ec")]
		public string Name
		{
			get { return this.namePropertyStorage; }
			// Writes go through the handler, while reads come straight from the field. Every
			// stored property in these classes follows this split.
			set { NameHandler.SetValue(this, value); }
		}

		[DomainObjectId("9128383b-29ef-4ec2-806d-6193996ea5ad")]
		public string BaseId
		{
			get { return this.baseIdPropertyStorage; }
			set { BaseIdHandler.SetValue(this, value); }
		}

		[DomainObjectId("c8f12ca1-d7d9-467f-bae0-05890324336e")]
		public string DisplayName
		{
			get { return this.displayNamePropertyStorage; }
			set { DisplayNameHandler.SetValue(this, value); }
		}

		[DomainObjectId("869aaca5-d5a0-4ade-821f-7c8d10fd358d")]
		public string Description
		{
			get { return this.descriptionPropertyStorage; }
			set { DescriptionHandler.SetValue(this, value); }
		}

		[DomainObjectId("94ea11a4-1a06-4023-b150-54e95ea14832")]
		public string CodeIdentifier
		{
			get { return this.codeIdentifierPropertyStorage; }
			set { CodeIdentifierHandler.SetValue(this, value); }
		}

		[DomainObjectId("817adaad-df39-4777-9725-2c9bdab9466b")]
		public bool IsSystem
		{
			get { return this.isSystemPropertyStorage; }
			set { IsSystemHandler.SetValue(this, value); }
		}

		[DomainObjectId("11f69586-3a3a-4abf-9ca3-73d5267104c2")]
		[DomainProperty(Kind = DomainPropertyKind.Calculated)]
		public bool IsInheritedFromBase
		{
			// Calculated, not stored: it is true whenever BaseId holds any text. With the default
			// empty BaseId it is false; once BaseId is set to any non-empty string it becomes
			// true.
			get { return !string.IsNullOrEmpty(this.BaseId); }
		}
	}

	/// <summary>
	/// DomainClass CustomizableElementSchemaBase: an element that a toolkit built on this one may customize.
	/// </summary>
	[DomainModelOwner(typeof(PatternModelDomainModel))]
	[DomainObjectId("b3cf5f5b-5b3e-4102-b56c-1b594a043848")]
	public abstract class CustomizableElementSchemaBase : NamedElementSchema
	{
		/// <summary>
		/// The new keyword hides the base class's DomainClassId, so
		/// NamedElementSchema.DomainClassId and this field are separate values. Code must read the
		/// id from the class it means; each subclass below repeats this hiding.
		/// </summary>
		public static new readonly Guid DomainClassId = new Guid("b3cf5f5b-5b3e-4102-b56c-1b594a043848");
		public static readonly Guid IsCustomizableDomainPropertyId = new Guid("ddd38cf3-c3cb-441b-a3ca-ee8433779907");
		public static readonly Guid IsCustomizationEnabledDomainPropertyId = new Guid("6f4fa649-94e5-44db-84cd-afbaa4e1811e");
		public static readonly Guid IsCustomizationEnabledStateDomainPropertyId = new Guid("273d7738-a0ee-4b79-afc3-36695c639598");

		private static readonly DomainPropertyHandler<CustomizableElementSchemaBase, CustomizationState> IsCustomizableHandler = new DomainPropertyHandler<CustomizableElementSchemaBase, CustomizationState>(IsCustomizableDomainPropertyId, e => e.isCustomizablePropertyStorage, (e, v) => e.isCustomizablePropertyStorage = v);
		/// <summary>
		/// New elements start as Inherited with customization enabled, which the calculated state
		/// below reads as InheritedEnabled.
		/// </summary>
		private CustomizationState isCustomizablePropertyStorage = CustomizationState.Inherited;
		private static readonly DomainPropertyHandler<CustomizableElementSchemaBase, bool> IsCustomizationEnabledHandler = new DomainPropertyHandler<CustomizableElementSchemaBase, bool>(IsCustomizationEnabledDomainPropertyId, e => e.isCustomizationEnabledPropertyStorage, (e, v) => e.isCustomizationEnabledPropertyStorage = v);
		private bool isCustomizationEnabledPropertyStorage = true;

		protected CustomizableElementSchemaBase(Partition partition, PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}

		[DomainObjectId("ddd38cf3-c3cb-441b-a3ca-ee8433779907")]
		public CustomizationState IsCustomizable
		{
			get { return this.isCustomizablePropertyStorage; }
			set { IsCustomizableHandler.SetValue(this, value); }
		}

		[DomainObjectId("6f4fa649-94e5-44db-84cd-afbaa4e1811e")]
		public bool IsCustomizationEnabled
		{
			get { return this.isCustomizationEnabledPropertyStorage; }
			set { IsCustomizationEnabledHandler.SetValue(this, value); }
		}

		[DomainObjectId("273d7738-a0ee-4b79-afc3-36695c639598")]
		[DomainProperty(Kind = DomainPropertyKind.Calculated)]
		public CustomizationEnabledState IsCustomizationEnabledState
		{
			// Joins the CustomizationState member name with Enabled or Disabled and parses the
			// result case-sensitively. Example: Inherited with IsCustomizationEnabled false gives
			// InheritedDisabled. CustomizationEnabledState needs a member for every
			// CustomizationState name with each suffix, or Enum.Parse throws ArgumentException.
			get { return (CustomizationEnabledState)Enum.Parse(typeof(CustomizationEnabledState), this.IsCustomizable.ToString() + (this.IsCustomizationEnabled ? "Enabled" : "Disabled")); }
		}

		/// <summary>
		/// Gets or sets the customization policy of the element.
		/// </summary>
		public CustomizationPolicySchema Policy
		{
			// The getter gives null when no policy is linked through CustomizableElementHasPolicy.
			// The setter makes the value the element linked in that role.
			get { return DomainRoleInfo.GetLinkedElement(this, CustomizableElementHasPolicy.CustomizableElementSchemaDomainRoleId) as CustomizationPolicySchema; }
			set { DomainRoleInfo.SetLinkedElement(this, CustomizableElementHasPolicy.CustomizableElementSchemaDomainRoleId, value); }
		}
	}

	/// <summary>
	/// The hand-written half of <see cref="CustomizableElementSchemaBase"/>.
	/// </summary>
	public abstract class CustomizableElementSchema : CustomizableElementSchemaBase
	{
		protected CustomizableElementSchema(Partition partition, PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
	}

	/// <summary>
	/// DomainClass CustomizationPolicySchema: the customization policy of an element.
	/// </summary>
	[DomainModelOwner(typeof(PatternModelDomainModel))]
	[DomainObjectId("f3721edf-d443-4a88-97c5-ea1b7fd9ad96")]
	public class CustomizationPolicySchema : ModelElement
	{
		public static readonly Guid DomainClassId = new Guid("f3721edf-d443-4a88-97c5-ea1b7fd9ad96");


		public CustomizationPolicySchema(Partition partition, params PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
	}

	/// <summary>
	/// DomainClass PatternElementSchema: an element of a pattern that has properties and automation.
	/// </summary>
	[DomainModelOwner(typeof(PatternModelDomainModel))]
	[DomainObjectId("792490c9-2b4b-48ab-b830-6c96543c8e8c")]
	public abstract class PatternElementSchema : CustomizableElementSchema
	{
		public static new readonly Guid DomainClassId = new Guid("792490c9-2b4b-48ab-b830-6c96543c8e8c");
		public static readonly Guid IconDomainPropertyId = new Guid("4f7c4896-4e89-49b6-9826-7d9cbc057c93");
		public static readonly Guid ValidationRulesDomainPropertyId = new Guid("db568386-7503-4d42-81f3-40a8de82d6c3");

		private static readonly DomainPropertyHandler<PatternElementSchema, string> IconHandler = new DomainPropertyHandler<PatternElementSchema, string>(IconDomainPropertyId, e => e.iconPropertyStorage, (e, v) => e.iconPropertyStorage = v);
		/// <summary>
		/// Icon and ValidationRules both start as empty strings.
		/// </summary>
		private string iconPropertyStorage = string.Empty;
		private static readonly DomainPropertyHandler<PatternElementSchema, string> ValidationRulesHandler = new DomainPropertyHandler<PatternElementSchema, string>(ValidationRulesDomainPropertyId, e => e.validationRulesPropertyStorage, (e, v) => e.validationRulesPropertyStorage = v);
		private string validationRulesPropertyStorage = string.Empty;

		protected PatternElementSchema(Partition partition, PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}

		[DomainObjectId("4f7c4896-4e89-49b6-9826-7d9cbc057c93")]
		public string Icon
		{
			get { return this.iconPropertyStorage; }
			set { IconHandler.SetValue(this, value); }
		}

		[DomainObjectId("db568386-7503-4d42-81f3-40a8de82d6c3")]
		public string ValidationRules
		{
			get { return this.validationRulesPropertyStorage; }
			set { ValidationRulesHandler.SetValue(this, value); }
		}

		public LinkedElementCollection<PropertySchema> Properties
		{
			// Reads through the relationship's static accessor, which lists the PropertySchema
			// items linked to this element.
			get { return PatternElementHasProperties.GetProperties(this); }
		}

		public LinkedElementCollection<AutomationSettingsSchema> AutomationSettings
		{
			// Collects the settings linked through PatternElementHasAutomationSettings where this
			// element plays the PatternElementSchema role. Adding such a link is what fires the
			// diagram's compartment add rule.
			get { return GetRoleCollection<LinkedElementCollection<AutomationSettingsSchema>, AutomationSettingsSchema>(this, PatternElementHasAutomationSettings.PatternElementSchemaDomainRoleId); }
		}
	}

	/// <summary>
	/// DomainClass PatternSchema: the product that a toolkit creates.
	/// </summary>
	[DomainModelOwner(typeof(PatternModelDomainModel))]
	[DomainObjectId("540525f9-c48b-43e3-99aa-bbc2175c0360")]
	public class PatternSchema : PatternElementSchema, IPatternInfo
	{
		public static new readonly Guid DomainClassId = new Guid("540525f9-c48b-43e3-99aa-bbc2175c0360");


		public PatternSchema(Partition partition, params PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}

		public LinkedElementCollection<ViewSchema> Views
		{
			get { return PatternHasViews.GetViews(this); }
		}

		public LinkedElementCollection<ProvidedExtensionPointSchema> ProvidedExtensionPoints
		{
			// Role collection of the ProvidedExtensionPointSchema items linked to this pattern in
			// the PatternSchema role of PatternHasProvidedExtensionPoints.
			get { return GetRoleCollection<LinkedElementCollection<ProvidedExtensionPointSchema>, ProvidedExtensionPointSchema>(this, PatternHasProvidedExtensionPoints.PatternSchemaDomainRoleId); }
		}

		public PatternModelSchema PatternModel
		{
			// Null while this pattern is not linked to a PatternModelSchema.
			get { return DomainRoleInfo.GetLinkedElement(this, PatternModelHasPattern.PatternSchemaDomainRoleId) as PatternModelSchema; }
		}

		IEnumerable<IPropertyInfo> IPatternInfo.Properties
		{
			// Returns the typed collection as is; the conversion relies on IEnumerable of T being
			// covariant and on PropertySchema implementing IPropertyInfo. The other interface
			// members below use the same conversion.
			get { return this.Properties; }
		}

		IEnumerable<IViewInfo> IPatternInfo.Views
		{
			get { return this.Views; }
		}

		IEnumerable<string> IPatternInfo.ProvidedExtensionPointIds
		{
			// Unlike the other interface members, this one projects to ids and builds a new list,
			// so the result is a snapshot: extension points added later are not in a list already
			// returned. A pattern that provides none gives an empty list.
			get { return this.ProvidedExtensionPoints.Select(extensionPoint => extensionPoint.ExtensionPointId).ToList(); }
		}
	}

	/// <summary>
	/// DomainClass ViewSchemaBase: a view of a pattern.
	/// </summary>
	[DomainModelOwner(typeof(PatternModelDomainModel))]
	[DomainObjectId("dbb92890-894b-41bc-9d97-4e56f7b5b768")]
	public abstract class ViewSchemaBase : CustomizableElementSchema
	{
		public static new readonly Guid DomainClassId = new Guid("dbb92890-894b-41bc-9d97-4e56f7b5b768");
		public static readonly Guid IsDefaultDomainPropertyId = new Guid("51a43657-1ee8-4ce7-a1a2-e7727fbe5cec");

		private static readonly DomainPropertyHandler<ViewSchemaBase, bool> IsDefaultHandler = new DomainPropertyHandler<ViewSchemaBase, bool>(IsDefaultDomainPropertyId, e => e.isDefaultPropertyStorage, (e, v) => e.isDefaultPropertyStorage = v);
		/// <summary>
		/// Views start with IsDefault false until it is set.
		/// </summary>
		private bool isDefaultPropertyStorage;

		protected ViewSchemaBase(Partition partition, PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}

		[DomainObjectId("51a43657-1ee8-4ce7-a1a2-e7727fbe5cec")]
		public bool IsDefault
		{
			get { return this.isDefaultPropertyStorage; }
			set { IsDefaultHandler.SetValue(this, value); }
		}
	}

	/// <summary>
	/// The hand-written half of <see cref="ViewSchemaBase"/>.
	/// </summary>
	public class ViewSchema : ViewSchemaBase, IViewInfo
	{
		public ViewSchema(Partition partition, params PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}

		public LinkedElementCollection<AbstractElementSchema> Elements
		{
			// Only the elements held directly by the view through ViewHasElements; nested ones are
			// reached through each element's own Elements.
			get { return ViewHasElements.GetElements(this); }
		}

		public LinkedElementCollection<ExtensionPointSchema> ExtensionPoints
		{
			get { return ViewHasExtensionPoints.GetExtensionPoints(this); }
		}

		public PatternSchema Pattern
		{
			// The pattern that holds this view through PatternHasViews.
			get { return PatternHasViews.GetPattern(this); }
		}

		IEnumerable<IAbstractElementInfo> IElementInfoContainer.Elements
		{
			get { return this.Elements; }
		}

		IEnumerable<IExtensionPointInfo> IElementInfoContainer.ExtensionPoints
		{
			get { return this.ExtensionPoints; }
		}
	}

	/// <summary>
	/// DomainClass AbstractElementSchema: an element or a collection of a view or of another element.
	/// </summary>
	[DomainModelOwner(typeof(PatternModelDomainModel))]
	[DomainObjectId("845c5624-31d1-4be0-bbba-3f708acb1ede")]
	public abstract class AbstractElementSchema : PatternElementSchema, IAbstractElementInfo
	{
		public static new readonly Guid DomainClassId = new Guid("845c5624-31d1-4be0-bbba-3f708acb1ede");


		protected AbstractElementSchema(Partition partition, PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}

		public LinkedElementCollection<AbstractElementSchema> Elements
		{
			// Child elements are those linked through ElementHasElements where this element plays
			// the ParentElement role.
			get { return GetRoleCollection<LinkedElementCollection<AbstractElementSchema>, AbstractElementSchema>(this, ElementHasElements.ParentElementDomainRoleId); }
		}

		public LinkedElementCollection<ExtensionPointSchema> ExtensionPoints
		{
			get { return GetRoleCollection<LinkedElementCollection<ExtensionPointSchema>, ExtensionPointSchema>(this, ElementHasExtensionPoints.ParentElementDomainRoleId); }
		}

		/// <summary>
		/// Gets the link to the view or element that holds this one.
		/// </summary>
		internal IContainingLinkSchema ContainingLink
		{
			// The cast applies only to the view link, so a view link wins. Only when there is no
			// view link is the first ElementHasElements link taken in which this element is the
			// child, and the result is null when the element is held by neither. Example: an
			// element placed directly in a view returns its ViewHasElements link.
			get { return (IContainingLinkSchema)ViewHasElements.GetLinkToView(this) ?? DomainRoleInfo.GetElementLinks<ElementHasElements>(this, ElementHasElements.ChildElementDomainRoleId).FirstOrDefault(); }
		}

		public bool IsCollection
		{
			// True only for CollectionSchema and its subclasses; an ElementSchema gives false.
			get { return this is CollectionSchema; }
		}

		public bool AutoCreate
		{
			// False when the element has no containing link; otherwise it reports that link's
			// AutoCreate, so the setting belongs to the link rather than to the element.
			get { return this.ContainingLink != null && this.ContainingLink.AutoCreate; }
		}

		IEnumerable<IPropertyInfo> IAbstractElementInfo.Properties
		{
			get { return this.Properties; }
		}

		IEnumerable<IAbstractElementInfo> IElementInfoContainer.Elements
		{
			get { return this.Elements; }
		}

		IEnumerable<IExtensionPointInfo> IElementInfoContainer.ExtensionPoints
		{
			get { return this.ExtensionPoints; }
		}
	}

	/// <summary>
	/// DomainClass ElementSchema: an element.
	/// </summary>
	[DomainModelOwner(typeof(PatternModelDomainModel))]
	[DomainObjectId("8ce1fa86-faee-4664-8840-6c25ad30b631")]
	public class ElementSchema : AbstractElementSchema
	{
		public static new readonly Guid DomainClassId = new Guid("8ce1fa86-faee-4664-8840-6c25ad30b631");


		public ElementSchema(Partition partition, params PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
	}

	/// <summary>
	/// DomainClass CollectionSchema: a collection.
	/// </summary>
	[DomainModelOwner(typeof(PatternModelDomainModel))]
	[DomainObjectId("b4f5f73a-c085-4aa3-845a-ec23dab4ebbf")]
	public class CollectionSchema : AbstractElementSchema
	{
		public static new readonly Guid DomainClassId = new Guid("b4f5f73a-c085-4aa3-845a-ec23dab4ebbf");


		public CollectionSchema(Partition partition, params PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
	}

	/// <summary>
	/// DomainClass ExtensionPointSchema: a place that a product of another toolkit fills.
	/// </summary>
	[DomainModelOwner(typeof(PatternModelDomainModel))]
	[DomainObjectId("42741474-f9fc-41fc-9563-57f9e9fc6653")]
	public class ExtensionPointSchema : PatternElementSchema, IExtensionPointInfo
	{
		public static new readonly Guid DomainClassId = new Guid("42741474-f9fc-41fc-9563-57f9e9fc6653");
		public static readonly Guid RequiredExtensionPointIdDomainPropertyId = new Guid("ddffa29b-fae2-4a81-89aa-c51353cb8ba4");

		private static readonly DomainPropertyHandler<ExtensionPointSchema, string> RequiredExtensionPointIdHandler = new DomainPropertyHandler<ExtensionPointSchema, string>(RequiredExtensionPointIdDomainPropertyId, e => e.requiredExtensionPointIdPropertyStorage, (e, v) => e.requiredExtensionPointIdPropertyStorage = v);
		/// <summary>
		/// The required id starts empty until a toolkit sets it.
		/// </summary>
		private string requiredExtensionPointIdPropertyStorage = string.Empty;

		public ExtensionPointSchema(Partition partition, params PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}

		[DomainObjectId("ddffa29b-fae2-4a81-89aa-c51353cb8ba4")]
		public string RequiredExtensionPointId
		{
			get { return this.requiredExtensionPointIdPropertyStorage; }
			set { RequiredExtensionPointIdHandler.SetValue(this, value); }
		}
	}

	/// <summary>
	/// DomainClass PropertySchema: a property of a pattern element.
	/// </summary>
	[DomainModelOwner(typeof(PatternModelDomainModel))]
	[DomainObjectId("16fd7426-b11b-4ff4-8cfd-c53950a08f7c")]
	public class PropertySchema : CustomizableElementSchema, IPropertyInfo
	{
		public static new readonly Guid DomainClassId = new Guid("16fd7426-b11b-4ff4-8cfd-c53950a08f7c");
		public static readonly Guid TypeDomainPropertyId = new Guid("9fda921b-3bd5-40b2-9c97-93bafbd096fe");
		public static readonly Guid DefaultValueDomainPropertyId = new Guid("919a93f7-1fde-469c-a9de-c2817d47ca6a");

		private static readonly DomainPropertyHandler<PropertySchema, string> TypeHandler = new DomainPropertyHandler<PropertySchema, string>(TypeDomainPropertyId, e => e.typePropertyStorage, (e, v) => e.typePropertyStorage = v);
		/// <summary>
		/// New properties default to the type name System.String with an empty default value.
		/// </summary>
		private string typePropertyStorage = "System.String";
		private static readonly DomainPropertyHandler<PropertySchema, string> DefaultValueHandler = new DomainPropertyHandler<PropertySchema, string>(DefaultValueDomainPropertyId, e => e.defaultValuePropertyStorage, (e, v) => e.defaultValuePropertyStorage = v);
		private string defaultValuePropertyStorage = string.Empty;

		public PropertySchema(Partition partition, params PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}

		[DomainObjectId("9fda921b-3bd5-40b2-9c97-93bafbd096fe")]
		public string Type
		{
			get { return this.typePropertyStorage; }
			set { TypeHandler.SetValue(this, value); }
		}

		[DomainObjectId("919a93f7-1fde-469c-a9de-c2817d47ca6a")]
		public string DefaultValue
		{
			get { return this.defaultValuePropertyStorage; }
			set { DefaultValueHandler.SetValue(this, value); }
		}
	}

	/// <summary>
	/// DomainClass AutomationSettingsSchema: the settings of an automation of a pattern element; its extension elements hold what kind.
	/// </summary>
	[DomainModelOwner(typeof(PatternModelDomainModel))]
	[DomainObjectId("fca87fea-b943-41c2-af8c-c83f2379ec25")]
	public class AutomationSettingsSchema : CustomizableElementSchema
	{
		public static new readonly Guid DomainClassId = new Guid("fca87fea-b943-41c2-af8c-c83f2379ec25");
		public static readonly Guid AutomationTypeDomainPropertyId = new Guid("9cc971fa-a540-4b28-a3e5-97bf39c19b7f");
		public static readonly Guid SettingsDomainPropertyId = new Guid("2c3af062-afef-4309-aea7-1d67602eec77");
		public static readonly Guid ClassificationDomainPropertyId = new Guid("0645bc8c-1420-442b-ab26-38ff7660f183");

		private static readonly DomainPropertyHandler<AutomationSettingsSchema, string> AutomationTypeHandler = new DomainPropertyHandler<AutomationSettingsSchema, string>(AutomationTypeDomainPropertyId, e => e.automationTypePropertyStorage, (e, v) => e.automationTypePropertyStorage = v);
		private string automationTypePropertyStorage = string.Empty;
		private static readonly DomainPropertyHandler<AutomationSettingsSchema, string> SettingsHandler = new DomainPropertyHandler<AutomationSettingsSchema, string>(SettingsDomainPropertyId, e => e.settingsPropertyStorage, (e, v) => e.settingsPropertyStorage = v);
		private string settingsPropertyStorage = string.Empty;
		private static readonly DomainPropertyHandler<AutomationSettingsSchema, AutomationSettingsClassification> ClassificationHandler = new DomainPropertyHandler<AutomationSettingsSchema, AutomationSettingsClassification>(ClassificationDomainPropertyId, e => e.classificationPropertyStorage, (e, v) => e.classificationPropertyStorage = v);
		/// <summary>
		/// Classification starts as General, while the automation type and settings start empty.
		/// </summary>
		private AutomationSettingsClassification classificationPropertyStorage = AutomationSettingsClassification.General;

		public AutomationSettingsSchema(Partition partition, params PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}

		[DomainObjectId("9cc971fa-a540-4b28-a3e5-97bf39c19b7f")]
		public string AutomationType
		{
			get { return this.automationTypePropertyStorage; }
			set { AutomationTypeHandler.SetValue(this, value); }
		}

		[DomainObjectId("2c3af062-afef-4309-aea7-1d67602eec77")]
		public string Settings
		{
			get { return this.settingsPropertyStorage; }
			set { SettingsHandler.SetValue(this, value); }
		}

		[DomainObjectId("0645bc8c-1420-442b-ab26-38ff7660f183")]
		public AutomationSettingsClassification Classification
		{
			get { return this.classificationPropertyStorage; }
			set { ClassificationHandler.SetValue(this, value); }
		}
	}

	/// <summary>
	/// DomainClass ProvidedExtensionPointSchema: an extension point of another toolkit that the pattern provides.
	/// </summary>
	[DomainModelOwner(typeof(PatternModelDomainModel))]
	[DomainObjectId("b4557ba8-b82c-43e8-b032-5366db6a3dc2")]
	public class ProvidedExtensionPointSchema : ModelElement
	{
		public static readonly Guid DomainClassId = new Guid("b4557ba8-b82c-43e8-b032-5366db6a3dc2");
		public static readonly Guid ExtensionPointIdDomainPropertyId = new Guid("07993139-2dcb-47cf-94e8-7d6f6c7f018f");

		private static readonly DomainPropertyHandler<ProvidedExtensionPointSchema, string> ExtensionPointIdHandler = new DomainPropertyHandler<ProvidedExtensionPointSchema, string>(ExtensionPointIdDomainPropertyId, e => e.extensionPointIdPropertyStorage, (e, v) => e.extensionPointIdPropertyStorage = v);
		/// <summary>
		/// The id starts empty, so a pattern's ProvidedExtensionPointIds list holds an empty string
		/// for each provided point whose id was never set.
		/// </summary>
		private string extensionPointIdPropertyStorage = string.Empty;

		public ProvidedExtensionPointSchema(Partition partition, params PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}

		[DomainObjectId("07993139-2dcb-47cf-94e8-7d6f6c7f018f")]
		public string ExtensionPointId
		{
			get { return this.extensionPointIdPropertyStorage; }
			set { ExtensionPointIdHandler.SetValue(this, value); }
		}
	}

	/// <summary>
	/// The hand-written half of <see cref="PatternModelSchemaBase"/>: the root of a pattern definition.
	/// </summary>
	public class PatternModelSchema : PatternModelSchemaBase
	{
		public PatternModelSchema(Partition partition, params PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}

		/// <summary>
		/// Gets the pattern that the definition describes.
		/// </summary>
		public PatternSchema PatternSchema
		{
			// Exposes the base class's Pattern under the name PatternSchema and returns exactly
			// what Pattern returns.
			get { return this.Pattern; }
		}
	}
}
