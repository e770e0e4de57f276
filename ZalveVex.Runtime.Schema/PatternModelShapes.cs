/*
 * Defines the diagram shapes and connectors for a pattern model, along with their decorators,
 * compartments and colour properties. CustomizableElementShape adds an image decorator for each of
 * six customization states. NamedCustomizableElementShape<TShape> adds a name decorator and an
 * inherited-from-base decorator. It also caches its style set, shape fields and decorators once
 * for each closed generic type, so every instance of one shape class shares them. Collection and
 * extension point shapes build on that base and add element-list compartments. The connector
 * classes repeat the same once-per-type caching for a cardinality decorator.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;
using ZalveVex.Modeling;

namespace ZalveVex.Runtime.Schema
{
	/// <summary>
	/// The base of the shapes of customizable elements: compartments, and a decorator for each
	/// customization state of the element.
	/// </summary>
	[DomainModelOwner(typeof(PatternModelDomainModel))]
	[DomainObjectId("a7c998fd-fcd1-42ae-9aa5-77dbe4c27342")]
	internal abstract class CustomizableElementShape : CompartmentShape
	{
		/// <summary>
		/// Must stay equal to the GUID in the DomainObjectId attribute above, since both identify
		/// the same domain class.
		/// </summary>
		public static readonly Guid DomainClassId = new Guid("a7c998fd-fcd1-42ae-9aa5-77dbe4c27342");

		/// <summary>
		/// Each entry names a pair of things: a shape field called "Customization" + state +
		/// "Decorator" and a resource key for its default image. Renaming an entry changes both
		/// names at once.
		/// </summary>
		private static readonly string[] CustomizationStates = { "FalseDisabled", "FalseEnabled", "InheritedDisabled", "InheritedEnabled", "TrueDisabled", "TrueEnabled" };

		protected CustomizableElementShape(Partition partition, PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}

		/// <summary>
		/// Runs base first, so the base fields come before the six customization image fields in
		/// the list. Each image is loaded from the domain model's resource manager under a key
		/// built from the state name.
		/// </summary>
		protected override void InitializeShapeFields(IList<ShapeField> shapeFields)
		{
			base.InitializeShapeFields(shapeFields);
			foreach (var state in CustomizationStates)
			{
				shapeFields.Add(new ImageField("Customization" + state + "Decorator") { DefaultImage = ImageHelper.GetImage(PatternModelDomainModel.SingletonResourceManager.GetObject("CustomizableElementShapeCustomization" + state + "DecoratorDefaultImage")) });
			}
		}

		/// <summary>
		/// Looks each field up by the same name built in InitializeShapeFields. A name that differs
		/// between the two methods means FindShapeField gets no match. All six decorators share one
		/// anchor and offset, so they sit on top of each other.
		/// </summary>
		protected override void InitializeDecorators(IList<ShapeField> shapeFields, IList<Decorator> decorators)
		{
			base.InitializeDecorators(shapeFields, decorators);
			foreach (var state in CustomizationStates)
			{
				decorators.Add(new ShapeDecorator(FindShapeField(shapeFields, "Customization" + state + "Decorator"), ShapeDecoratorPosition.InnerTopLeft, new PointD(0.1925, -0.025)));
			}
		}
	}

	/// <summary>
	/// A shape class of its own that shows the name of its element: the style, shape fields and
	/// decorators it creates once, and the event that tells when the decorators are ready.
	/// </summary>
	internal abstract class NamedCustomizableElementShape<TShape> : CustomizableElementShape
		where TShape : NamedCustomizableElementShape<TShape>
	{
		/// <summary>
		/// Static fields in a generic class exist once per closed type argument. Every
		/// CollectionShape therefore shares one set, and every ExtensionPointShape shares another.
		/// </summary>
		private static StyleSet classStyleSet;
		private static IList<ShapeField> shapeFields;
		private static IList<Decorator> decorators;

		protected NamedCustomizableElementShape(Partition partition, PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}

		/// <summary>
		/// Also static per closed type. It is raised once, when that type's decorator list is first
		/// built. Handlers added after that point never see it.
		/// </summary>
		public static event EventHandler DecoratorsInitialized;

		protected override StyleSet ClassStyleSet
		{
			// Built lazily on first access by the instance that happens to ask first; every later
			// instance of the same closed type reuses it.
			get { return classStyleSet ?? (classStyleSet = this.CreateClassStyleSet()); }
		}

		public override IList<ShapeField> ShapeFields
		{
			get { return shapeFields ?? (shapeFields = this.CreateShapeFields()); }
		}

		public override IList<Decorator> Decorators
		{
			get
			{
				// The null check makes creation and the event happen only on the first call for
				// this closed type. The event is raised after the field is assigned, so a handler
				// that reads Decorators gets the finished list instead of recursing.
				if (decorators == null)
				{
					decorators = this.CreateDecorators();
					if (DecoratorsInitialized != null)
					{
						// The sender is whichever instance triggered the first build, not any
						// particular shape.
						DecoratorsInitialized(this, EventArgs.Empty);
					}
				}

				return decorators;
			}
		}

		/// <summary>
		/// The decorator list is shared across instances, but a decorator that requires a host
		/// still has to be configured against each shape. That is why this loop runs for every
		/// shape on initialization.
		/// </summary>
		public override void OnInitialize()
		{
			base.OnInitialize();
			foreach (var decorator in this.Decorators.Where(d => d.RequiresHost))
			{
				decorator.ConfigureHostShape(this);
			}
		}

		/// <summary>
		/// Keeps the compartment header visible even when the shape has only a single compartment.
		/// </summary>
		public override bool IsSingleCompartmentHeaderVisible
		{
			get { return true; }
		}

		/// <summary>
		/// Base adds the six customization images first, and then these two fields are appended.
		/// The name field starts with empty text, can take focus and sizes itself to its content.
		/// </summary>
		protected override void InitializeShapeFields(IList<ShapeField> shapeFields)
		{
			base.InitializeShapeFields(shapeFields);
			shapeFields.Add(new TextField("NameDecorator") { DefaultText = string.Empty, DefaultFocusable = true, DefaultAutoSize = true });
			shapeFields.Add(new ImageField("InheritedFromBaseDecorator") { DefaultImage = ImageHelper.GetImage(PatternModelDomainModel.SingletonResourceManager.GetObject("CustomizableElementShapeInheritedFromBaseDecoratorDefaultImage")) });
		}

		/// <summary>
		/// The name decorator sits at an x offset of 0.225, to the right of the customization
		/// images at 0.1925. The inherited-from-base image sits near the left edge at 0.0225.
		/// </summary>
		protected override void InitializeDecorators(IList<ShapeField> shapeFields, IList<Decorator> decorators)
		{
			base.InitializeDecorators(shapeFields, decorators);
			decorators.Add(new ShapeDecorator(FindShapeField(shapeFields, "NameDecorator"), ShapeDecoratorPosition.InnerTopLeft, new PointD(0.225, 0.05)));
			decorators.Add(new ShapeDecorator(FindShapeField(shapeFields, "InheritedFromBaseDecorator"), ShapeDecoratorPosition.InnerTopLeft, new PointD(0.0225, 0)));
		}
	}

	/// <summary>
	/// The generated half of the shape of a collection.
	/// </summary>
	[DomainModelOwner(typeof(PatternModelDomainModel))]
	[DomainObjectId("f5302961-618b-49ca-ad5e-58ec98ecd6c1")]
	internal abstract class CollectionShapeBase : NamedCustomizableElementShape<CollectionShapeBase>
	{
		/// <summary>
		/// "new" hides the base class's DomainClassId so that this class can expose its own
		/// identifier. It must match the DomainObjectId attribute on the class.
		/// </summary>
		public static new readonly Guid DomainClassId = new Guid("f5302961-618b-49ca-ad5e-58ec98ecd6c1");
		public static readonly Guid TailoringFillColorDomainPropertyId = new Guid("1ef86ea4-6a77-4b53-b908-93a2d26065d4");
		public static readonly Guid TailoringTextColorDomainPropertyId = new Guid("98955eed-d32d-43e5-acc8-b1a34be3ac22");
		public static readonly Guid TailoringOutlineColorDomainPropertyId = new Guid("91c75c42-2067-4007-afd9-2a6073a9fcc9");

		/// <summary>
		/// The handler is given a getter and a setter for the storage field below, which lets the
		/// modeling framework read and write the value. The property setter goes through this
		/// handler instead of writing the field directly.
		/// </summary>
		private static readonly DomainPropertyHandler<CollectionShapeBase, Color> TailoringFillColorHandler = new DomainPropertyHandler<CollectionShapeBase, Color>(TailoringFillColorDomainPropertyId, e => e.tailoringFillColorPropertyStorage, (e, v) => e.tailoringFillColorPropertyStorage = v);
		/// <summary>
		/// Default fill colour, parsed from a string of comma-separated colour components.
		/// </summary>
		private Color tailoringFillColorPropertyStorage = SerializationUtilities.GetValue<Color>("211, 221, 210");
		private static readonly DomainPropertyHandler<CollectionShapeBase, Color> TailoringTextColorHandler = new DomainPropertyHandler<CollectionShapeBase, Color>(TailoringTextColorDomainPropertyId, e => e.tailoringTextColorPropertyStorage, (e, v) => e.tailoringTextColorPropertyStorage = v);
		/// <summary>
		/// Default text colour, parsed from a named colour.
		/// </summary>
		private Color tailoringTextColorPropertyStorage = SerializationUtilities.GetValue<Color>("DimGray");
		private static readonly DomainPropertyHandler<CollectionShapeBase, Color> TailoringOutlineColorHandler = new DomainPropertyHandler<CollectionShapeBase, Color>(TailoringOutlineColorDomainPropertyId, e => e.tailoringOutlineColorPropertyStorage, (e, v) => e.tailoringOutlineColorPropertyStorage = v);
		private Color tailoringOutlineColorPropertyStorage = SerializationUtilities.GetValue<Color>("226, 226, 226");

		protected CollectionShapeBase(Partition partition, PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}

		/// <summary>
		/// Property getters read the storage field directly. Setters go through the matching
		/// handler, so changes pass through the modeling store. Each attribute GUID must match the
		/// matching DomainPropertyId field above.
		/// </summary>
		[DomainObjectId("1ef86ea4-6a77-4b53-b908-93a2d26065d4")]
		internal Color TailoringFillColor
		{
			get { return this.tailoringFillColorPropertyStorage; }
			set { TailoringFillColorHandler.SetValue(this, value); }
		}

		[DomainObjectId("98955eed-d32d-43e5-acc8-b1a34be3ac22")]
		internal Color TailoringTextColor
		{
			get { return this.tailoringTextColorPropertyStorage; }
			set { TailoringTextColorHandler.SetValue(this, value); }
		}

		[DomainObjectId("91c75c42-2067-4007-afd9-2a6073a9fcc9")]
		internal Color TailoringOutlineColor
		{
			get { return this.tailoringOutlineColorPropertyStorage; }
			set { TailoringOutlineColorHandler.SetValue(this, value); }
		}

		/// <summary>
		/// Starting size for a newly created shape, 1.6 wide by 0.5 high in diagram units.
		/// </summary>
		public override SizeD DefaultSize
		{
			get { return new SizeD(1.6, 0.5); }
		}

		/// <summary>
		/// Appends three compartments to whatever the base supplies. Each compartment name here
		/// must match a name in GetCompartmentMappings, because that name is what ties a
		/// compartment to its element list. Titles come from resources, and all three use the same
		/// header and background colours.
		/// </summary>
		public override CompartmentDescription[] GetCompartmentDescriptions()
		{
			return base.GetCompartmentDescriptions().Concat(new CompartmentDescription[]
				{
					new ElementListCompartmentDescription("Properties", PatternModelDomainModel.SingletonResourceManager.GetString("CollectionShapePropertiesTitle"), Color.LightGray, false, Color.White, false, null, null, false),
					new ElementListCompartmentDescription("LaunchPoints", PatternModelDomainModel.SingletonResourceManager.GetString("CollectionShapeLaunchPointsTitle"), Color.LightGray, false, Color.White, false, null, null, false),
					new ElementListCompartmentDescription("Automation", PatternModelDomainModel.SingletonResourceManager.GetString("CollectionShapeAutomationTitle"), Color.LightGray, false, Color.White, false, null, null, false),
				}).ToArray();
		}

		/// <summary>
		/// Each mapping shows items by their Name property and lists elements of the given domain
		/// class. The getter casts the host element to PatternElementSchema, so a host of any other
		/// type throws InvalidCastException.
		/// </summary>
		protected override CompartmentMapping[] GetCompartmentMappings(Type melType)
		{
			// Properties passes every item through. LaunchPoints and Automation both draw from the
			// same AutomationSettings collection but split it by Classification, so a setting
			// appears in at most one of them. The third lambda builds a string from AutomationType
			// followed by Name; for example, "Command" and "Run" give "CommandRun".
			return base.GetCompartmentMappings(melType).Concat(new CompartmentMapping[]
			{
				new ElementListCompartmentMapping("Properties", NamedElementSchema.NameDomainPropertyId, PropertySchema.DomainClassId, new ElementListGetter(element => ShapeExtensions.FilterElementsFromCompartment(((PatternElementSchema)element).Properties, item => true, item => item.Name)), null, null, null),
				new ElementListCompartmentMapping("LaunchPoints", NamedElementSchema.NameDomainPropertyId, AutomationSettingsSchema.DomainClassId, new ElementListGetter(element => ShapeExtensions.FilterElementsFromCompartment(((PatternElementSchema)element).AutomationSettings, item => item.Classification == AutomationSettingsClassification.LaunchPoints, item => item.AutomationType + item.Name)), null, null, null),
				new ElementListCompartmentMapping("Automation", NamedElementSchema.NameDomainPropertyId, AutomationSettingsSchema.DomainClassId, new ElementListGetter(element => ShapeExtensions.FilterElementsFromCompartment(((PatternElementSchema)element).AutomationSettings, item => item.Classification == AutomationSettingsClassification.Automation, item => item.AutomationType + item.Name)), null, null, null),
			}).ToArray();
		}
	}

	/// <summary>
	/// The shape of a collection.
	/// </summary>
	internal class CollectionShape : CollectionShapeBase
	{
		/// <summary>
		/// Passing the base class as TShape means this class shares the decorator cache and event
		/// of NamedCustomizableElementShape&lt;CollectionShapeBase&gt;.
		/// </summary>
		public CollectionShape(Partition partition, params PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
	}

	/// <summary>
	/// The generated half of the shape of an extension point.
	/// </summary>
	[DomainModelOwner(typeof(PatternModelDomainModel))]
	[DomainObjectId("89a0e7b0-30b1-455c-a3be-1b654566a84c")]
	internal abstract class ExtensionPointShapeBase : NamedCustomizableElementShape<ExtensionPointShapeBase>
	{
		/// <summary>
		/// Hides the base identifier and must match the DomainObjectId attribute on the class.
		/// </summary>
		public static new readonly Guid DomainClassId = new Guid("89a0e7b0-30b1-455c-a3be-1b654566a84c");
		public static readonly Guid TailoringFillColorDomainPropertyId = new Guid("a835ae55-55b4-4c9f-a210-b921d79e8782");
		public static readonly Guid TailoringTextColorDomainPropertyId = new Guid("60c53a9e-fbce-47e1-9f36-52c7d87ac094");
		public static readonly Guid TailoringOutlineColorDomainPropertyId = new Guid("43a68143-c924-4963-8181-e636331c43d0");

		/// <summary>
		/// Same handler-and-storage pattern as the collection shape, with an extension-point fill
		/// default of WhiteSmoke.
		/// </summary>
		private static readonly DomainPropertyHandler<ExtensionPointShapeBase, Color> TailoringFillColorHandler = new DomainPropertyHandler<ExtensionPointShapeBase, Color>(TailoringFillColorDomainPropertyId, e => e.tailoringFillColorPropertyStorage, (e, v) => e.tailoringFillColorPropertyStorage = v);
		private Color tailoringFillColorPropertyStorage = SerializationUtilities.GetValue<Color>("WhiteSmoke");
		private static readonly DomainPropertyHandler<ExtensionPointShapeBase, Color> TailoringTextColorHandler = new DomainPropertyHandler<ExtensionPointShapeBase, Color>(TailoringTextColorDomainPropertyId, e => e.tailoringTextColorPropertyStorage, (e, v) => e.tailoringTextColorPropertyStorage = v);
		private Color tailoringTextColorPropertyStorage = SerializationUtilities.GetValue<Color>("DimGray");
		private static readonly DomainPropertyHandler<ExtensionPointShapeBase, Color> TailoringOutlineColorHandler = new DomainPropertyHandler<ExtensionPointShapeBase, Color>(TailoringOutlineColorDomainPropertyId, e => e.tailoringOutlineColorPropertyStorage, (e, v) => e.tailoringOutlineColorPropertyStorage = v);
		private Color tailoringOutlineColorPropertyStorage = SerializationUtilities.GetValue<Color>("226, 226, 226");

		protected ExtensionPointShapeBase(Partition partition, PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}

		/// <summary>
		/// Each getter reads storage directly, and each setter routes through its handler. The
		/// GUIDs must match the DomainPropertyId fields above.
		/// </summary>
		[DomainObjectId("a835ae55-55b4-4c9f-a210-b921d79e8782")]
		internal Color TailoringFillColor
		{
			get { return this.tailoringFillColorPropertyStorage; }
			set { TailoringFillColorHandler.SetValue(this, value); }
		}

		[DomainObjectId("60c53a9e-fbce-47e1-9f36-52c7d87ac094")]
		internal Color TailoringTextColor
		{
			get { return this.tailoringTextColorPropertyStorage; }
			set { TailoringTextColorHandler.SetValue(this, value); }
		}

		[DomainObjectId("43a68143-c924-4963-8181-e636331c43d0")]
		internal Color TailoringOutlineColor
		{
			get { return this.tailoringOutlineColorPropertyStorage; }
			set { TailoringOutlineColorHandler.SetValue(this, value); }
		}

		/// <summary>
		/// Same starting size as the collection shape: 1.6 by 0.5.
		/// </summary>
		public override SizeD DefaultSize
		{
			get { return new SizeD(1.6, 0.5); }
		}

		/// <summary>
		/// Adds only a Properties compartment. Its name must match the one mapping below.
		/// </summary>
		public override CompartmentDescription[] GetCompartmentDescriptions()
		{
			return base.GetCompartmentDescriptions().Concat(new CompartmentDescription[]
				{
					new ElementListCompartmentDescription("Properties", PatternModelDomainModel.SingletonResourceManager.GetString("ExtensionPointShapePropertiesTitle"), Color.LightGray, false, Color.White, false, null, null, false),
				}).ToArray();
		}

		/// <summary>
		/// Lists every property of the host element by Name. The host must be a
		/// PatternElementSchema, or the cast throws.
		/// </summary>
		protected override CompartmentMapping[] GetCompartmentMappings(Type melType)
		{
			return base.GetCompartmentMappings(melType).Concat(new CompartmentMapping[]
			{
				new ElementListCompartmentMapping("Properties", NamedElementSchema.NameDomainPropertyId, PropertySchema.DomainClassId, new ElementListGetter(element => ShapeExtensions.FilterElementsFromCompartment(((PatternElementSchema)element).Properties, item => true, item => item.Name)), null, null, null),
			}).ToArray();
		}
	}

	/// <summary>
	/// The shape of an extension point.
	/// </summary>
	internal class ExtensionPointShape : ExtensionPointShapeBase
	{
		/// <summary>
		/// Shares the decorator cache and event of
		/// NamedCustomizableElementShape&lt;ExtensionPointShapeBase&gt;.
		/// </summary>
		public ExtensionPointShape(Partition partition, params PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
	}

	/// <summary>
	/// The base of the connectors between the shapes of a pattern: a decorator showing the cardinality
	/// of the link.
	/// </summary>
	[DomainModelOwner(typeof(PatternModelDomainModel))]
	[DomainObjectId("43c111f8-a7c1-488e-80cb-5e175a2a0cfd")]
	internal class PatternElementConnector : BinaryLinkShape
	{
		/// <summary>
		/// Must match the DomainObjectId attribute on this class. Connector subclasses hide it with
		/// their own value.
		/// </summary>
		public static readonly Guid DomainClassId = new Guid("43c111f8-a7c1-488e-80cb-5e175a2a0cfd");
		public static readonly Guid TailoringOutlineColorDomainPropertyId = new Guid("3e9d5269-8821-426b-a721-e7afab9007fd");
		public static readonly Guid TailoringTextColorDomainPropertyId = new Guid("8b357ba4-f69b-40c0-9f12-550450bf2cff");

		/// <summary>
		/// Outline colour uses the handler-and-storage pattern, with a default parsed from a string
		/// of colour components.
		/// </summary>
		private static readonly DomainPropertyHandler<PatternElementConnector, Color> TailoringOutlineColorHandler = new DomainPropertyHandler<PatternElementConnector, Color>(TailoringOutlineColorDomainPropertyId, e => e.tailoringOutlineColorPropertyStorage, (e, v) => e.tailoringOutlineColorPropertyStorage = v);
		private Color tailoringOutlineColorPropertyStorage = SerializationUtilities.GetValue<Color>("113, 111, 110");
		private static readonly DomainPropertyHandler<PatternElementConnector, Color> TailoringTextColorHandler = new DomainPropertyHandler<PatternElementConnector, Color>(TailoringTextColorDomainPropertyId, e => e.tailoringTextColorPropertyStorage, (e, v) => e.tailoringTextColorPropertyStorage = v);
		private Color tailoringTextColorPropertyStorage = SerializationUtilities.GetValue<Color>("DimGray");

		public PatternElementConnector(Partition partition, params PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}

		/// <summary>
		/// Getters read storage directly, and setters go through the handlers so that changes pass
		/// through the modeling store.
		/// </summary>
		[DomainObjectId("3e9d5269-8821-426b-a721-e7afab9007fd")]
		internal Color TailoringOutlineColor
		{
			get { return this.tailoringOutlineColorPropertyStorage; }
			set { TailoringOutlineColorHandler.SetValue(this, value); }
		}

		[DomainObjectId("8b357ba4-f69b-40c0-9f12-550450bf2cff")]
		internal Color TailoringTextColor
		{
			get { return this.tailoringTextColorPropertyStorage; }
			set { TailoringTextColorHandler.SetValue(this, value); }
		}

		/// <summary>
		/// Adds a cardinality text field that starts empty, so nothing shows until some other code
		/// sets its text.
		/// </summary>
		protected override void InitializeShapeFields(IList<ShapeField> shapeFields)
		{
			base.InitializeShapeFields(shapeFields);
			shapeFields.Add(new TextField("CardinalityDecorator") { DefaultText = string.Empty });
		}

		/// <summary>
		/// Places the cardinality text at the centre of the link with no offset. The lookup name
		/// must match the field added in InitializeShapeFields.
		/// </summary>
		protected override void InitializeDecorators(IList<ShapeField> shapeFields, IList<Decorator> decorators)
		{
			base.InitializeDecorators(shapeFields, decorators);
			decorators.Add(new ShapeDecorator(FindShapeField(shapeFields, "CardinalityDecorator"), ShapeDecoratorPosition.Center, PointD.Empty));
		}
	}

	/// <summary>
	/// A connector class of its own: the shape fields and decorators it creates once, and the event
	/// that tells when they are ready.
	/// </summary>
	internal abstract class PatternElementConnector<TConnector> : PatternElementConnector
		where TConnector : PatternElementConnector<TConnector>
	{
		/// <summary>
		/// Static per closed type. Each connector subclass passes itself as TConnector, so it gets
		/// its own cached fields and decorators. Unlike the shape base, this class does not cache a
		/// style set.
		/// </summary>
		private static IList<ShapeField> shapeFields;
		private static IList<Decorator> decorators;

		protected PatternElementConnector(Partition partition, PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}

		/// <summary>
		/// Raised once for each connector type, when that type's decorator list is first created.
		/// </summary>
		public static event EventHandler DecoratorsInitialized;

		public override IList<ShapeField> ShapeFields
		{
			get { return shapeFields ?? (shapeFields = this.CreateShapeFields()); }
		}

		public override IList<Decorator> Decorators
		{
			get
			{
				// The null check limits creation and the event to the first access for this closed
				// type. The field is assigned before the event fires, so handlers that read
				// Decorators see the finished list.
				if (decorators == null)
				{
					decorators = this.CreateDecorators();
					if (DecoratorsInitialized != null)
					{
						DecoratorsInitialized(this, EventArgs.Empty);
					}
				}

				return decorators;
			}
		}

		/// <summary>
		/// Configures host-requiring decorators on each connector instance, since the decorator
		/// list itself is shared.
		/// </summary>
		public override void OnInitialize()
		{
			base.OnInitialize();
			foreach (var decorator in this.Decorators.Where(d => d.RequiresHost))
			{
				decorator.ConfigureHostShape(this);
			}
		}
	}

	/// <summary>
	/// The connector of the link from a view to an element or collection.
	/// </summary>
	[DomainModelOwner(typeof(PatternModelDomainModel))]
	[DomainObjectId("281fcc09-0629-45a6-b1bd-6425aeb5a64b")]
	internal class ViewHasElementsConnector : PatternElementConnector<ViewHasElementsConnector>
	{
		/// <summary>
		/// Hides the base identifier and must match this class's DomainObjectId attribute.
		/// </summary>
		public static new readonly Guid DomainClassId = new Guid("281fcc09-0629-45a6-b1bd-6425aeb5a64b");

		public ViewHasElementsConnector(Partition partition, params PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
	}

	/// <summary>
	/// The connector of the link from an element to an element or collection.
	/// </summary>
	[DomainModelOwner(typeof(PatternModelDomainModel))]
	[DomainObjectId("5d3c1bf2-134d-42e1-9ffd-e69be626bff6")]
	internal class ElementHasElementsConnector : PatternElementConnector<ElementHasElementsConnector>
	{
		/// <summary>
		/// Hides the base identifier and must match this class's DomainObjectId attribute.
		/// </summary>
		public static new readonly Guid DomainClassId = new Guid("5d3c1bf2-134d-42e1-9ffd-e69be626bff6");

		public ElementHasElementsConnector(Partition partition, params PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
	}

	/// <summary>
	/// The connector of the link from an element to an extension point.
	/// </summary>
	[DomainModelOwner(typeof(PatternModelDomainModel))]
	[DomainObjectId("113daf90-8bd9-486d-b475-426d6ce20987")]
	internal class ElementHasExtensionPointsConnector : PatternElementConnector<ElementHasExtensionPointsConnector>
	{
		/// <summary>
		/// Hides the base identifier and must match this class's DomainObjectId attribute.
		/// </summary>
		public static new readonly Guid DomainClassId = new Guid("113daf90-8bd9-486d-b475-426d6ce20987");

		public ElementHasExtensionPointsConnector(Partition partition, params PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
	}

	/// <summary>
	/// The connector of the link from a view to an extension point.
	/// </summary>
	[DomainModelOwner(typeof(PatternModelDomainModel))]
	[DomainObjectId("df13d79f-d964-4ef7-9d31-13f99f757074")]
	internal class ViewHasExtensionPointsConnector : PatternElementConnector<ViewHasExtensionPointsConnector>
	{
		/// <summary>
		/// Hides the base identifier and must match this class's DomainObjectId attribute.
		/// </summary>
		public static new readonly Guid DomainClassId = new Guid("df13d79f-d964-4ef7-9d31-13f99f757074");

		public ViewHasExtensionPointsConnector(Partition partition, params PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
	}
}
