/*
 * Declares the embedding relationships of the pattern definition model as store links: pattern
 * model to pattern, element to child elements, element to extension points, pattern element to
 * automation settings, customizable element to policy, and pattern to provided extension points.
 * Each link class carries the Guids of its domain class and its two roles, and its role properties
 * read and write role players through DomainRoleInfo by those role ids instead of through fields.
 * The two containing links also hold domain properties in private fields, read directly but set
 * through static DomainPropertyHandler instances keyed by property id. The static lookup helpers
 * start from the source role player and return its links from the store.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Microsoft.VisualStudio.Modeling;
using ZalveVex.Modeling;

namespace ZalveVex.Runtime.Schema
{
	/// <summary>
	/// DomainRelationship PatternModelHasPattern: the pattern of a pattern definition.
	/// </summary>
	[DomainModelOwner(typeof(PatternModelDomainModel))]
	[DomainObjectId("9f9c695c-df36-4fba-a07a-7f61770f4ece")]
	[DomainRelationship(IsEmbedding = true)]
	public class PatternModelHasPattern : ElementLink
	{
		/// <summary>
		/// Must equal the class's DomainObjectId; the serialization behavior registers this id
		/// against the link's serializer.
		/// </summary>
		public static readonly Guid DomainClassId = new Guid("9f9c695c-df36-4fba-a07a-7f61770f4ece");
		/// <summary>
		/// Each role id must equal the DomainObjectId on its role property, because the role
		/// getters and setters look up the player in the store by this value.
		/// </summary>
		public static readonly Guid PatternModelSchemaDomainRoleId = new Guid("92758dc6-f6ab-458c-98c0-adb2c9af7d3c");
		public static readonly Guid PatternSchemaDomainRoleId = new Guid("f0fbaae1-367c-41ef-b9b9-c2b5cb740189");


		/// <summary>
		/// Passes a null property-assignment array to the full constructor, so a link made from
		/// role assignments alone sets no properties at creation.
		/// </summary>
		public PatternModelHasPattern(Partition partition, params RoleAssignment[] roleAssignments)
			: this(partition, roleAssignments, null)
		{
		}

		public PatternModelHasPattern(Partition partition, RoleAssignment[] roleAssignments, params PropertyAssignment[] propertyAssignments)
			: base(partition, roleAssignments, propertyAssignments)
		{
		}

		/// <summary>
		/// The source role is ZeroOne, so a pattern model has at most one pattern through this
		/// link; PropertyName names the navigation property on the pattern model.
		/// </summary>
		[DomainObjectId("92758dc6-f6ab-458c-98c0-adb2c9af7d3c")]
		[DomainRole(DomainRoleOrder.Source, PropertyName = "Pattern", Multiplicity = Multiplicity.ZeroOne)]
		public virtual PatternModelSchema PatternModelSchema
		{
			// The player is fetched from the store by role id and cast to the role's declared
			// class.
			get { return (PatternModelSchema)DomainRoleInfo.GetRolePlayer(this, PatternModelSchemaDomainRoleId); }
			set { DomainRoleInfo.SetRolePlayer(this, PatternModelSchemaDomainRoleId, value); }
		}

		/// <summary>
		/// PropagatesDelete means deleting this link also deletes the pattern, so removing the
		/// pattern model removes its pattern; ZeroOne lets a pattern have at most one owning model.
		/// </summary>
		[DomainObjectId("f0fbaae1-367c-41ef-b9b9-c2b5cb740189")]
		[DomainRole(DomainRoleOrder.Target, PropertyName = "PatternModel", PropagatesDelete = true, Multiplicity = Multiplicity.ZeroOne)]
		public virtual PatternSchema PatternSchema
		{
			get { return (PatternSchema)DomainRoleInfo.GetRolePlayer(this, PatternSchemaDomainRoleId); }
			set { DomainRoleInfo.SetRolePlayer(this, PatternSchemaDomainRoleId, value); }
		}

		/// <summary>
		/// Lists the source's links through the source role, keeps those whose pattern is the given
		/// target by reference, and copies the matches with ToList so the result is a fixed
		/// read-only list; it is empty when none match.
		/// </summary>
		internal static ReadOnlyCollection<PatternModelHasPattern> GetLinks(PatternModelSchema source, PatternSchema target)
		{
			return DomainRoleInfo.GetElementLinks<PatternModelHasPattern>(source, PatternModelSchemaDomainRoleId).Where(link => link.PatternSchema == target).ToList().AsReadOnly();
		}
	}

	/// <summary>
	/// DomainRelationship ElementHasElements: the elements and collections of an element.
	/// </summary>
	[DomainModelOwner(typeof(PatternModelDomainModel))]
	[DomainObjectId("6bae32f6-da76-4f53-b0eb-0ca1826e33bb")]
	[DomainRelationship(IsEmbedding = true)]
	public class ElementHasElements : ElementLink, IContainingLinkSchema
	{
		/// <summary>
		/// Same rule as the other link classes: this id must match the class's DomainObjectId and
		/// the serializer entry that uses it.
		/// </summary>
		public static readonly Guid DomainClassId = new Guid("6bae32f6-da76-4f53-b0eb-0ca1826e33bb");
		public static readonly Guid ParentElementDomainRoleId = new Guid("8e13308e-a595-413b-9ff5-55e6b02708be");
		public static readonly Guid ChildElementDomainRoleId = new Guid("68aff609-7041-4091-93cf-03be74383434");
		/// <summary>
		/// Each property id must equal the DomainObjectId on its property and the id given to that
		/// property's handler below.
		/// </summary>
		public static readonly Guid CardinalityDomainPropertyId = new Guid("9b8a6d37-5fda-4349-bcc3-2e140837f2f7");
		public static readonly Guid AutoCreateDomainPropertyId = new Guid("a6d0682b-bfdf-4b46-b77a-ec0ee9158a21");
		public static readonly Guid AllowAddNewDomainPropertyId = new Guid("316f0761-4f31-4d27-aa1b-29e4c2b33b32");
		public static readonly Guid OrderGroupDomainPropertyId = new Guid("36aa8df3-5799-471c-a356-798c32f900cf");
		public static readonly Guid OrderGroupComparerTypeNameDomainPropertyId = new Guid("35d7e559-1c5f-4b90-9bc5-29fa3d38ebf9");
		public static readonly Guid CardinalityCaptionDomainPropertyId = new Guid("f9a18356-7039-4f7d-913b-93c7085a4746");

		/// <summary>
		/// The handler pairs the property id with a getter and setter over the backing field; the
		/// public setter goes through it so the change is made through the store by property id
		/// rather than by writing the field directly.
		/// </summary>
		private static readonly DomainPropertyHandler<ElementHasElements, Cardinality> CardinalityHandler = new DomainPropertyHandler<ElementHasElements, Cardinality>(CardinalityDomainPropertyId, e => e.cardinalityPropertyStorage, (e, v) => e.cardinalityPropertyStorage = v);
		/// <summary>
		/// Holds the value the Cardinality getter returns; a new link is OneToOne until set.
		/// </summary>
		private Cardinality cardinalityPropertyStorage = Cardinality.OneToOne;
		private static readonly DomainPropertyHandler<ElementHasElements, bool> AutoCreateHandler = new DomainPropertyHandler<ElementHasElements, bool>(AutoCreateDomainPropertyId, e => e.autoCreatePropertyStorage, (e, v) => e.autoCreatePropertyStorage = v);
		/// <summary>
		/// New links default to automatic creation and to allowing new children, both true.
		/// </summary>
		private bool autoCreatePropertyStorage = true;
		private static readonly DomainPropertyHandler<ElementHasElements, bool> AllowAddNewHandler = new DomainPropertyHandler<ElementHasElements, bool>(AllowAddNewDomainPropertyId, e => e.allowAddNewPropertyStorage, (e, v) => e.allowAddNewPropertyStorage = v);
		private bool allowAddNewPropertyStorage = true;
		private static readonly DomainPropertyHandler<ElementHasElements, int> OrderGroupHandler = new DomainPropertyHandler<ElementHasElements, int>(OrderGroupDomainPropertyId, e => e.orderGroupPropertyStorage, (e, v) => e.orderGroupPropertyStorage = v);
		/// <summary>
		/// A new link starts in order group 1.
		/// </summary>
		private int orderGroupPropertyStorage = 1;
		private static readonly DomainPropertyHandler<ElementHasElements, string> OrderGroupComparerTypeNameHandler = new DomainPropertyHandler<ElementHasElements, string>(OrderGroupComparerTypeNameDomainPropertyId, e => e.orderGroupComparerTypeNamePropertyStorage, (e, v) => e.orderGroupComparerTypeNamePropertyStorage = v);
		/// <summary>
		/// Defaults to the empty string rather than null, so the getter never returns null for a
		/// new link.
		/// </summary>
		private string orderGroupComparerTypeNamePropertyStorage = string.Empty;

		/// <summary>
		/// Null property list, so the defaults set by the field initializers stand.
		/// </summary>
		public ElementHasElements(Partition partition, params RoleAssignment[] roleAssignments)
			: this(partition, roleAssignments, null)
		{
		}

		public ElementHasElements(Partition partition, RoleAssignment[] roleAssignments, params PropertyAssignment[] propertyAssignments)
			: base(partition, roleAssignments, propertyAssignments)
		{
		}

		/// <summary>
		/// ZeroMany on the source role: one parent can hold any number of these links, one per
		/// child element or collection.
		/// </summary>
		[DomainObjectId("8e13308e-a595-413b-9ff5-55e6b02708be")]
		[DomainRole(DomainRoleOrder.Source, PropertyName = "Elements", Multiplicity = Multiplicity.ZeroMany)]
		public virtual AbstractElementSchema ParentElement
		{
			get { return (AbstractElementSchema)DomainRoleInfo.GetRolePlayer(this, ParentElementDomainRoleId); }
			set { DomainRoleInfo.SetRolePlayer(this, ParentElementDomainRoleId, value); }
		}

		/// <summary>
		/// ZeroOne here means a child has at most one parent through this relationship, and
		/// PropagatesDelete removes the child when its link is deleted, so deleting a parent
		/// deletes its subtree.
		/// </summary>
		[DomainObjectId("68aff609-7041-4091-93cf-03be74383434")]
		[DomainRole(DomainRoleOrder.Target, PropertyName = "Owner", PropagatesDelete = true, Multiplicity = Multiplicity.ZeroOne)]
		public virtual AbstractElementSchema ChildElement
		{
			get { return (AbstractElementSchema)DomainRoleInfo.GetRolePlayer(this, ChildElementDomainRoleId); }
			set { DomainRoleInfo.SetRolePlayer(this, ChildElementDomainRoleId, value); }
		}

		/// <summary>
		/// Get reads the field without the store; set goes through CardinalityHandler, so both must
		/// stay tied to the same field.
		/// </summary>
		[DomainObjectId("9b8a6d37-5fda-4349-bcc3-2e140837f2f7")]
		public Cardinality Cardinality
		{
			get { return this.cardinalityPropertyStorage; }
			set { CardinalityHandler.SetValue(this, value); }
		}

		/// <summary>
		/// Stored and settable here, whereas ElementHasExtensionPoints returns a fixed value for
		/// the same property.
		/// </summary>
		[DomainObjectId("a6d0682b-bfdf-4b46-b77a-ec0ee9158a21")]
		public bool AutoCreate
		{
			get { return this.autoCreatePropertyStorage; }
			set { AutoCreateHandler.SetValue(this, value); }
		}

		[DomainObjectId("316f0761-4f31-4d27-aa1b-29e4c2b33b32")]
		public bool AllowAddNew
		{
			get { return this.allowAddNewPropertyStorage; }
			set { AllowAddNewHandler.SetValue(this, value); }
		}

		/// <summary>
		/// The order group is an integer whose default, 1, comes from the field initializer above.
		/// </summary>
		[DomainObjectId("36aa8df3-5799-471c-a356-798c32f900cf")]
		public int OrderGroup
		{
			get { return this.orderGroupPropertyStorage; }
			set { OrderGroupHandler.SetValue(this, value); }
		}

		[DomainObjectId("35d7e559-1c5f-4b90-9bc5-29fa3d38ebf9")]
		public string OrderGroupComparerTypeName
		{
			get { return this.orderGroupComparerTypeNamePropertyStorage; }
			set { OrderGroupComparerTypeNameHandler.SetValue(this, value); }
		}

		/// <summary>
		/// Calculated: it has no storage or handler, and each read converts the current
		/// Cardinality, so it always follows the last value set.
		/// </summary>
		[DomainObjectId("f9a18356-7039-4f7d-913b-93c7085a4746")]
		[DomainProperty(Kind = DomainPropertyKind.Calculated)]
		public string CardinalityCaption
		{
			get { return CardinalityConstants.ConvertToString(this.Cardinality); }
		}
	}

	/// <summary>
	/// DomainRelationship ElementHasExtensionPoints: the extension points of an element.
	/// </summary>
	[DomainModelOwner(typeof(PatternModelDomainModel))]
	[DomainObjectId("30e96e93-2ce0-4429-9b21-21b023c9d2d8")]
	[DomainRelationship(IsEmbedding = true)]
	public class ElementHasExtensionPoints : ElementLink, IContainingLinkSchema
	{
		/// <summary>
		/// Ids for the extension-point link, kept in step with the DomainObjectId attributes
		/// exactly as in ElementHasElements.
		/// </summary>
		public static readonly Guid DomainClassId = new Guid("30e96e93-2ce0-4429-9b21-21b023c9d2d8");
		public static readonly Guid ParentElementDomainRoleId = new Guid("327b025a-a603-45f4-be52-6fe2515e7098");
		public static readonly Guid ChildElementDomainRoleId = new Guid("504693ed-b567-4b38-946c-bc11758f9a3a");
		public static readonly Guid CardinalityDomainPropertyId = new Guid("186d44a7-440f-4f65-b3c4-4579303319ba");
		public static readonly Guid OrderGroupDomainPropertyId = new Guid("6d0434b4-6bb5-441e-a4b7-b8a1e6c8c3d7");
		public static readonly Guid OrderGroupComparerTypeNameDomainPropertyId = new Guid("fa7ccc7a-9002-4395-9e47-bfc52b9e1c66");
		public static readonly Guid CardinalityCaptionDomainPropertyId = new Guid("4b6b1f48-835d-4e30-9513-52087558d6c9");

		/// <summary>
		/// Same handler pattern as ElementHasElements, but only for cardinality, order group and
		/// comparer type name; this link stores no AutoCreate or AllowAddNew value.
		/// </summary>
		private static readonly DomainPropertyHandler<ElementHasExtensionPoints, Cardinality> CardinalityHandler = new DomainPropertyHandler<ElementHasExtensionPoints, Cardinality>(CardinalityDomainPropertyId, e => e.cardinalityPropertyStorage, (e, v) => e.cardinalityPropertyStorage = v);
		/// <summary>
		/// New extension-point links start as OneToOne, order group 1 and an empty comparer type
		/// name.
		/// </summary>
		private Cardinality cardinalityPropertyStorage = Cardinality.OneToOne;
		private static readonly DomainPropertyHandler<ElementHasExtensionPoints, int> OrderGroupHandler = new DomainPropertyHandler<ElementHasExtensionPoints, int>(OrderGroupDomainPropertyId, e => e.orderGroupPropertyStorage, (e, v) => e.orderGroupPropertyStorage = v);
		private int orderGroupPropertyStorage = 1;
		private static readonly DomainPropertyHandler<ElementHasExtensionPoints, string> OrderGroupComparerTypeNameHandler = new DomainPropertyHandler<ElementHasExtensionPoints, string>(OrderGroupComparerTypeNameDomainPropertyId, e => e.orderGroupComparerTypeNamePropertyStorage, (e, v) => e.orderGroupComparerTypeNamePropertyStorage = v);
		private string orderGroupComparerTypeNamePropertyStorage = string.Empty;

		public ElementHasExtensionPoints(Partition partition, params RoleAssignment[] roleAssignments)
			: this(partition, roleAssignments, null)
		{
		}

		public ElementHasExtensionPoints(Partition partition, RoleAssignment[] roleAssignments, params PropertyAssignment[] propertyAssignments)
			: base(partition, roleAssignments, propertyAssignments)
		{
		}

		/// <summary>
		/// A parent element can hold any number of extension-point links.
		/// </summary>
		[DomainObjectId("327b025a-a603-45f4-be52-6fe2515e7098")]
		[DomainRole(DomainRoleOrder.Source, PropertyName = "ExtensionPoints", Multiplicity = Multiplicity.ZeroMany)]
		public virtual AbstractElementSchema ParentElement
		{
			get { return (AbstractElementSchema)DomainRoleInfo.GetRolePlayer(this, ParentElementDomainRoleId); }
			set { DomainRoleInfo.SetRolePlayer(this, ParentElementDomainRoleId, value); }
		}

		/// <summary>
		/// Typed as ExtensionPointSchema, not AbstractElementSchema, so only extension points can
		/// play the child role; deleting the link deletes the extension point.
		/// </summary>
		[DomainObjectId("504693ed-b567-4b38-946c-bc11758f9a3a")]
		[DomainRole(DomainRoleOrder.Target, PropertyName = "Owner", PropagatesDelete = true, Multiplicity = Multiplicity.ZeroOne)]
		public virtual ExtensionPointSchema ChildElement
		{
			get { return (ExtensionPointSchema)DomainRoleInfo.GetRolePlayer(this, ChildElementDomainRoleId); }
			set { DomainRoleInfo.SetRolePlayer(this, ChildElementDomainRoleId, value); }
		}

		[DomainObjectId("186d44a7-440f-4f65-b3c4-4579303319ba")]
		public Cardinality Cardinality
		{
			get { return this.cardinalityPropertyStorage; }
			set { CardinalityHandler.SetValue(this, value); }
		}

		[DomainObjectId("6d0434b4-6bb5-441e-a4b7-b8a1e6c8c3d7")]
		public int OrderGroup
		{
			get { return this.orderGroupPropertyStorage; }
			set { OrderGroupHandler.SetValue(this, value); }
		}

		[DomainObjectId("fa7ccc7a-9002-4395-9e47-bfc52b9e1c66")]
		public string OrderGroupComparerTypeName
		{
			get { return this.orderGroupComparerTypeNamePropertyStorage; }
			set { OrderGroupComparerTypeNameHandler.SetValue(this, value); }
		}

		/// <summary>
		/// Calculated from Cardinality on every read, as in ElementHasElements.
		/// </summary>
		[DomainObjectId("4b6b1f48-835d-4e30-9513-52087558d6c9")]
		[DomainProperty(Kind = DomainPropertyKind.Calculated)]
		public string CardinalityCaption
		{
			get { return CardinalityConstants.ConvertToString(this.Cardinality); }
		}

		/// <summary>
		/// Fixed at false, with no field, handler or setter, so it cannot be changed per link and
		/// is not stored with the link.
		/// </summary>
		public bool AutoCreate
		{
			get { return false; }
		}

		/// <summary>
		/// Fixed at true, with no setter.
		/// </summary>
		public bool AllowAddNew
		{
			get { return true; }
		}
	}

	/// <summary>
	/// DomainRelationship PatternElementHasAutomationSettings: the automation of a pattern element.
	/// </summary>
	[DomainModelOwner(typeof(PatternModelDomainModel))]
	[DomainObjectId("fa8489af-cb37-4f3b-bb68-2f077d58088b")]
	[DomainRelationship(IsEmbedding = true)]
	public class PatternElementHasAutomationSettings : ElementLink
	{
		/// <summary>
		/// Ids for the automation-settings link; the class id is registered with this link's
		/// serializer.
		/// </summary>
		public static readonly Guid DomainClassId = new Guid("fa8489af-cb37-4f3b-bb68-2f077d58088b");
		public static readonly Guid PatternElementSchemaDomainRoleId = new Guid("46bb5236-639c-4e0b-9082-112fc3a20df8");
		public static readonly Guid AutomationSettingsSchemaDomainRoleId = new Guid("4dd18c78-0e9e-4faf-95fb-ecdc7d51b87e");


		public PatternElementHasAutomationSettings(Partition partition, params RoleAssignment[] roleAssignments)
			: this(partition, roleAssignments, null)
		{
		}

		public PatternElementHasAutomationSettings(Partition partition, RoleAssignment[] roleAssignments, params PropertyAssignment[] propertyAssignments)
			: base(partition, roleAssignments, propertyAssignments)
		{
		}

		/// <summary>
		/// ZeroMany: a pattern element may own any number of automation settings.
		/// </summary>
		[DomainObjectId("46bb5236-639c-4e0b-9082-112fc3a20df8")]
		[DomainRole(DomainRoleOrder.Source, PropertyName = "AutomationSettings", Multiplicity = Multiplicity.ZeroMany)]
		public virtual PatternElementSchema PatternElementSchema
		{
			get { return (PatternElementSchema)DomainRoleInfo.GetRolePlayer(this, PatternElementSchemaDomainRoleId); }
			set { DomainRoleInfo.SetRolePlayer(this, PatternElementSchemaDomainRoleId, value); }
		}

		/// <summary>
		/// Multiplicity One: each automation settings element belongs to exactly one pattern
		/// element, and deleting the link deletes the settings.
		/// </summary>
		[DomainObjectId("4dd18c78-0e9e-4faf-95fb-ecdc7d51b87e")]
		[DomainRole(DomainRoleOrder.Target, PropertyName = "Owner", PropagatesDelete = true, Multiplicity = Multiplicity.One)]
		public virtual AutomationSettingsSchema AutomationSettingsSchema
		{
			get { return (AutomationSettingsSchema)DomainRoleInfo.GetRolePlayer(this, AutomationSettingsSchemaDomainRoleId); }
			set { DomainRoleInfo.SetRolePlayer(this, AutomationSettingsSchemaDomainRoleId, value); }
		}

		/// <summary>
		/// Returns the store's links for the element's source role as they are, without filtering
		/// or copying; it is empty when the element has no automation settings.
		/// </summary>
		internal static ReadOnlyCollection<PatternElementHasAutomationSettings> GetLinksToAutomationSettings(PatternElementSchema element)
		{
			return DomainRoleInfo.GetElementLinks<PatternElementHasAutomationSettings>(element, PatternElementSchemaDomainRoleId);
		}
	}

	/// <summary>
	/// DomainRelationship CustomizableElementHasPolicy: the customization policy of an element.
	/// </summary>
	[DomainModelOwner(typeof(PatternModelDomainModel))]
	[DomainObjectId("88da2b0d-ed07-4d9f-a7fe-c8fcb60f9f34")]
	[DomainRelationship(IsEmbedding = true)]
	public class CustomizableElementHasPolicy : ElementLink
	{
		/// <summary>
		/// Ids for the policy link; the class id keys CustomizableElementHasPolicySerializer.
		/// </summary>
		public static readonly Guid DomainClassId = new Guid("88da2b0d-ed07-4d9f-a7fe-c8fcb60f9f34");
		public static readonly Guid CustomizableElementSchemaDomainRoleId = new Guid("0c5a3215-bd90-4cb1-81c8-ed503c3d8550");
		public static readonly Guid CustomizationPolicySchemaDomainRoleId = new Guid("ea666f6b-1106-4b57-aa58-4e38155c45ec");


		public CustomizableElementHasPolicy(Partition partition, params RoleAssignment[] roleAssignments)
			: this(partition, roleAssignments, null)
		{
		}

		public CustomizableElementHasPolicy(Partition partition, RoleAssignment[] roleAssignments, params PropertyAssignment[] propertyAssignments)
			: base(partition, roleAssignments, propertyAssignments)
		{
		}

		/// <summary>
		/// ZeroOne: a customizable element has at most one policy through this link.
		/// </summary>
		[DomainObjectId("0c5a3215-bd90-4cb1-81c8-ed503c3d8550")]
		[DomainRole(DomainRoleOrder.Source, PropertyName = "Policy", Multiplicity = Multiplicity.ZeroOne)]
		public virtual CustomizableElementSchema CustomizableElementSchema
		{
			get { return (CustomizableElementSchema)DomainRoleInfo.GetRolePlayer(this, CustomizableElementSchemaDomainRoleId); }
			set { DomainRoleInfo.SetRolePlayer(this, CustomizableElementSchemaDomainRoleId, value); }
		}

		/// <summary>
		/// Each policy belongs to exactly one customizable element, and deleting the link deletes
		/// the policy.
		/// </summary>
		[DomainObjectId("ea666f6b-1106-4b57-aa58-4e38155c45ec")]
		[DomainRole(DomainRoleOrder.Target, PropertyName = "Owner", PropagatesDelete = true, Multiplicity = Multiplicity.One)]
		public virtual CustomizationPolicySchema CustomizationPolicySchema
		{
			get { return (CustomizationPolicySchema)DomainRoleInfo.GetRolePlayer(this, CustomizationPolicySchemaDomainRoleId); }
			set { DomainRoleInfo.SetRolePlayer(this, CustomizationPolicySchemaDomainRoleId, value); }
		}

		/// <summary>
		/// Takes the first link found through the source role, or null when the element has no
		/// policy; with a ZeroOne source role there is at most one to take.
		/// </summary>
		internal static CustomizableElementHasPolicy GetLinkToPolicy(CustomizableElementSchema element)
		{
			return DomainRoleInfo.GetElementLinks<CustomizableElementHasPolicy>(element, CustomizableElementSchemaDomainRoleId).FirstOrDefault();
		}
	}

	/// <summary>
	/// DomainRelationship PatternHasProvidedExtensionPoints: the extension points of other toolkits that a pattern provides.
	/// </summary>
	[DomainModelOwner(typeof(PatternModelDomainModel))]
	[DomainObjectId("405e26d8-51fa-476e-8890-22445ff7717d")]
	[DomainRelationship(IsEmbedding = true)]
	public class PatternHasProvidedExtensionPoints : ElementLink
	{
		/// <summary>
		/// Ids for the provided-extension-point link.
		/// </summary>
		public static readonly Guid DomainClassId = new Guid("405e26d8-51fa-476e-8890-22445ff7717d");
		public static readonly Guid PatternSchemaDomainRoleId = new Guid("f1695a99-84ec-415e-b178-1e6e3ef3e6a5");
		public static readonly Guid ProvidedExtensionPointSchemaDomainRoleId = new Guid("92f5dca2-fdf9-4a5e-a6bc-4b97b73c83e4");


		public PatternHasProvidedExtensionPoints(Partition partition, params RoleAssignment[] roleAssignments)
			: this(partition, roleAssignments, null)
		{
		}

		public PatternHasProvidedExtensionPoints(Partition partition, RoleAssignment[] roleAssignments, params PropertyAssignment[] propertyAssignments)
			: base(partition, roleAssignments, propertyAssignments)
		{
		}

		/// <summary>
		/// A pattern can provide any number of extension points.
		/// </summary>
		[DomainObjectId("f1695a99-84ec-415e-b178-1e6e3ef3e6a5")]
		[DomainRole(DomainRoleOrder.Source, PropertyName = "ProvidedExtensionPoints", Multiplicity = Multiplicity.ZeroMany)]
		public virtual PatternSchema PatternSchema
		{
			get { return (PatternSchema)DomainRoleInfo.GetRolePlayer(this, PatternSchemaDomainRoleId); }
			set { DomainRoleInfo.SetRolePlayer(this, PatternSchemaDomainRoleId, value); }
		}

		/// <summary>
		/// Each provided extension point belongs to exactly one pattern, and deleting the link
		/// deletes it.
		/// </summary>
		[DomainObjectId("92f5dca2-fdf9-4a5e-a6bc-4b97b73c83e4")]
		[DomainRole(DomainRoleOrder.Target, PropertyName = "Pattern", PropagatesDelete = true, Multiplicity = Multiplicity.One)]
		public virtual ProvidedExtensionPointSchema ProvidedExtensionPointSchema
		{
			get { return (ProvidedExtensionPointSchema)DomainRoleInfo.GetRolePlayer(this, ProvidedExtensionPointSchemaDomainRoleId); }
			set { DomainRoleInfo.SetRolePlayer(this, ProvidedExtensionPointSchemaDomainRoleId, value); }
		}
	}
}
