namespace ZalveVex.Runtime.Schema
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Diagnostics;
	using System.Drawing;
	using System.Windows.Forms;
	using Microsoft.VisualStudio.Modeling;
	using Microsoft.VisualStudio.Modeling.Design;
	using Microsoft.VisualStudio.Modeling.Diagrams;
	using Drawing = System.Drawing;

	/// <summary>
	/// PatternShape shape
	/// </summary>
	[DisplayNameResource("ZalveVex.Runtime.Schema.PatternShape.DisplayName", typeof(global::ZalveVex.Runtime.Schema.PatternModelDomainModel), "ZalveVex.Runtime.Schema.GeneratedCode.DomainModelResx.gen")]
	[DomainObjectId("6d4c3263-f5e1-49e0-b1be-d7188c1157eb")]
	[DescriptionResource("ZalveVex.Runtime.Schema.PatternShape.Description", typeof(global::ZalveVex.Runtime.Schema.PatternModelDomainModel), "ZalveVex.Runtime.Schema.GeneratedCode.DomainModelResx.gen")]
	[DomainModelOwner(typeof(PatternModelDomainModel))]
	internal abstract class PatternShapeBase : global::ZalveVex.Runtime.Schema.CustomizableElementShape
	{
		/// <summary>
		/// These static caches are shared by every PatternShapeBase instance. Each one is filled
		/// lazily on first use and never cleared afterwards.
		/// </summary>
		private static StyleSet classStyleSet;
		private static IList<ShapeField> shapeFields;
		private static IList<Decorator> decorators;
		private static CompartmentDescription[] compartmentDescriptions;
		private static Dictionary<Type, CompartmentMapping[]> compartmentMappings;

				/// <summary>
		/// Filters the automation settings shown in the launch points compartment.
		/// </summary>
		/// <param name="result"></param>
		/// <returns></returns>
		private static global::System.Collections.IList FilterElementsFromPatternSchemaForLaunchPoints(LinkedElementCollection<global::ZalveVex.Runtime.Schema.AutomationSettingsSchema> result)
		{
			// Only settings classified as LaunchPoint are kept. The second lambda builds a key by
			// joining AutomationType and Name, for example "Command" and "Open" give
			// "CommandOpen".
			return result.FilterElementsFromCompartment(item => item.Classification == global::ZalveVex.Runtime.Schema.AutomationSettingsClassification.LaunchPoint, item => item.AutomationType+item.Name);
		}

		/// <summary>
		/// Filters the automation settings shown in the automation compartment.
		/// </summary>
		/// <param name="result"></param>
		/// <returns></returns>
		private static global::System.Collections.IList FilterElementsFromPatternSchemaForAutomation(LinkedElementCollection<global::ZalveVex.Runtime.Schema.AutomationSettingsSchema> result)
		{
			// Only settings classified as Completion are kept, so a setting with any other
			// classification appears in neither this compartment nor the launch points one. The
			// key is built the same way as for launch points.
			return result.FilterElementsFromCompartment(item => item.Classification == global::ZalveVex.Runtime.Schema.AutomationSettingsClassification.Completion, item => item.AutomationType+item.Name);
		}

		/// <summary>
		/// Filters the properties shown in the properties compartment.
		/// </summary>
		/// <param name="result"></param>
		/// <returns></returns>
		private static global::System.Collections.IList FilterElementsFromPatternSchemaForProperties(LinkedElementCollection<global::ZalveVex.Runtime.Schema.PropertySchema> result)
		{
			// Every property passes the filter, so this call only shapes the list by Name.
			return result.FilterElementsFromCompartment(item => true, item => item.Name);
		}

		/// <summary>
		/// Builds the style set for this ShapeElement type. At runtime, this style set instance will be shared across the same ShapeElement type.
		/// The base implementation returns shared default style set. Override if you want custom style customization. Remember that the styles resource 
		/// initialization will be called during the ShapeElement costructor, which means all non-serialized PEL properties and links will not be set.
		/// <para>If custom/modified style is applied or used, the view class type must be updated. For example, 
		/// the view type must be changed from LinearShape to CircularShape when the style is changed from rectangular to elliptical</para>
		/// </summary>
		/// <returns>StyleSet representing custom style</returns>
		protected override StyleSet ClassStyleSet
		{
			get
			{
				// The style set is created once per type. InitializeResources therefore runs only
				// on first access, not once per shape.
				if (classStyleSet == null)
				{
					classStyleSet = CreateClassStyleSet();
				}
				return classStyleSet;
			}
		}

		/// <summary>
		/// Returns the list of shape fields.
		/// </summary>
		/// <returns>List of ShapeField.</returns>
		public override IList<ShapeField> ShapeFields
		{
			get
			{
				if (shapeFields == null)
				{
					shapeFields = CreateShapeFields();
				}
				return shapeFields;
			}
		}

		/// <summary>
		/// Indicates that the list of decorators for the PatternShapeBase element type has been initialized.
		/// </summary>
		public static event EventHandler DecoratorsInitialized;
		/// <summary>
		/// Returns the list of decorators. The decorators will then be added to the main shape class and
		/// its display adapter.
		/// </summary>
		/// <returns>List of Decorator.</returns>
		public override IList<Decorator> Decorators
		{
			get
			{
				// The event is raised only on the first call that builds the list, so a handler
				// subscribed later never hears about it.
				if (decorators == null)
				{
					decorators = CreateDecorators();
					if (null != DecoratorsInitialized)
					{
						DecoratorsInitialized(this, EventArgs.Empty);
					}
				}
				return decorators;
			}
		}

		/// <summary>
		/// Find the decorator that matches the passed in name in the given ShapeElement instance.
		/// </summary>
		/// <param name="decoratorName">Name of the decorator instance to find.</param>
		/// <returns>A matching Decorator instance. A null value is returned if the named decorator does not exist.</returns>
		/// <remarks>This method uses the static ShapeElement.Decorators property of the ShapeElement's element type instead of the 
		/// ShapeElement.Decorators property of the instance. This avoids a pitfall where some decorators are only available in the 
		/// ShapeElement.Decorators property of the ShapeElement instance if the static ShapeElement.Decorators property of 
		/// the ShapeElement's element type has been called first. Decorators that are unconditionally included in the static 
		/// ShapeElement.Decorators property will never have this issue.</remarks>
		public static Decorator FindPatternShapeDecorator(string decoratorName)
		{
			// This reads the static cache directly. It returns null until some instance has read
			// Decorators, even when a decorator with that name would exist.
			if (decorators == null)
			{
				return null;
			}
			return ShapeElement.FindDecorator(decorators, decoratorName);
		}

		/// <summary>
		/// Performs post-constructor initialization on the ShapeElement instance.
		/// </summary>
		public override void OnInitialize()
		{
			base.OnInitialize();

			// Reading Decorators here makes sure the static list is built before any host
			// configuration happens. Only decorators that require a host are attached to this
			// shape.
			foreach (Decorator decorator in Decorators)
			{
				if (decorator.RequiresHost)
				{
					decorator.ConfigureHostShape(this);
				}
			}
		}

		/// <summary>
		/// Gets the default initial size for PatternShapeBase element.
		/// </summary>
		/// <returns>The default initial size.</returns>
		public override SizeD DefaultSize
		{
			// The size is given in diagram units, which are inches here: 2 inches wide and half an
			// inch tall.
			get	{ return new SizeD(2.0, 0.5); }
		}



		/// <summary>
		/// Initializes the map of style resources shared across instances of PatternShapeBase.
		/// </summary>
		/// <param name="classStyleSet">A StyleSet that has been configured for the class. The style properties can be set individually, or a completely new style set can be assigned to the DiagramClientView.StyleSet property.</param>
		protected override void InitializeResources(StyleSet classStyleSet)
		{
			// The base resources are set up first, so the pen and fonts below override or add to
			// them rather than being replaced by them.
			base.InitializeResources(classStyleSet);
			PenSettings shapeLine = new PenSettings();
			shapeLine.Color = Color.FromKnownColor(KnownColor.DarkGray);
			// The width is in inches, so 0.01 is about 0.72 pt.
			shapeLine.Width = 0.01f;
			classStyleSet.OverridePen(DiagramPens.ShapeOutline, shapeLine);
			FontSettings fs = new FontSettings();
			fs.Style = System.Drawing.FontStyle.Bold;
			// Font sizes are in inches: 0.125 × 72 = 9 pt, which matches the "ShapeTextBold9" id.
			fs.Size = 0.125f;
			// The font id registered here must match the DefaultFontId used by the name field in
			// InitializeShapeFields.
			classStyleSet.AddFont(new StyleSetResourceId(string.Empty, "ShapeTextBold9"), DiagramFonts.ShapeText, fs);
			fs = new FontSettings();
			fs.Style = System.Drawing.FontStyle.Italic;
            // 0.097222224 × 72 ≈ 7 pt, which matches the "ShapeTextItalic7" id.
            fs.Size = 0.097222224f;
            classStyleSet.AddFont(new StyleSetResourceId(string.Empty, "ShapeTextItalic7"), DiagramFonts.ShapeText, fs);
		}

		/// <summary>
		/// Gets whether the element has a background gradient.
		/// </summary>
		public override bool HasBackgroundGradient
		{
			get { return false; }
		}

		/// <summary>
		/// Initializes the list of shape fields.
		/// </summary>
		/// <param name="shapeFields">List of ShapeField</param>
		protected override void InitializeShapeFields(IList<ShapeField> shapeFields)
		{
			base.InitializeShapeFields(shapeFields);

            // The field names given here are the keys that InitializeDecorators uses to look the
            // fields up. Renaming one side only makes FindShapeField miss.
            TextField text = new TextField("NameDecorator");
            text.DefaultText = global::ZalveVex.Runtime.Schema.PatternModelDomainModel.SingletonResourceManager.GetString("PatternShapeNameDecoratorDefaultText");
            text.DefaultFocusable = true;
			text.DefaultAutoSize = true;
			text.AnchoringBehavior.MinimumHeightInLines = 1;
			text.AnchoringBehavior.MinimumWidthInCharacters = 1;
			// The text is hidden from accessibility tools, so it is not exposed to screen readers
			// as a separate element.
			text.DefaultAccessibleState = AccessibleStates.Invisible;
			text.DefaultFontId = new StyleSetResourceId(string.Empty, "ShapeTextBold9");
			shapeFields.Add(text);
            text = new TextField("StereotypeDecorator");
            text.DefaultText = global::ZalveVex.Runtime.Schema.PatternModelDomainModel.SingletonResourceManager.GetString("PatternShapeStereotypeDecoratorDefaultText");
            text.DefaultFocusable = true;
			text.DefaultAutoSize = true;
			text.AnchoringBehavior.MinimumHeightInLines = 1;
			text.AnchoringBehavior.MinimumWidthInCharacters = 1;
			text.DefaultAccessibleState = AccessibleStates.Invisible;
			text.DefaultFontId = new StyleSetResourceId(string.Empty, "ShapeTextItalic7");
			shapeFields.Add(text);
			ChevronButtonField expandCollapse = new ChevronButtonField("ExpandCollapseDecorator");
			// The button can be neither selected nor focused, so clicking it toggles the shape
			// without moving the selection.
			expandCollapse.DefaultSelectable = false;
			expandCollapse.DefaultFocusable = false;
			shapeFields.Add(expandCollapse);
			ImageField imageField = new ImageField("InheritedFromBaseDecorator");
            imageField.DefaultImage = ImageHelper.GetImage(global::ZalveVex.Runtime.Schema.PatternModelDomainModel.SingletonResourceManager.GetObject("PatternShapeInheritedFromBaseDecoratorDefaultImage"));
			shapeFields.Add(imageField);
		}

		/// <summary>
		/// Initializes the list of Decorator.
		/// </summary>
		/// <param name="shapeFields">List of ShapeField</param>
		/// <param name="decorators">List of Decorator</param>
		protected override void InitializeDecorators(IList<ShapeField> shapeFields, IList<Decorator> decorators)
		{
			base.InitializeDecorators(shapeFields, decorators);

			ShapeField textShapeField = ShapeElement.FindShapeField(shapeFields, "NameDecorator");
			// The name and stereotype decorators share the same horizontal offset. The stereotype
			// sits 0.2 inches lower, so it appears under the name.
			Decorator textShapeDecorator = new ShapeDecorator(textShapeField, ShapeDecoratorPosition.Center, new PointD(0.2250, 0.0));
			decorators.Add(textShapeDecorator);
			ShapeField textShapeField1 = ShapeElement.FindShapeField(shapeFields, "StereotypeDecorator");
			Decorator textShapeDecorator1 = new ShapeDecorator(textShapeField1, ShapeDecoratorPosition.Center, new PointD(0.2250, 0.2000));
			decorators.Add(textShapeDecorator1);
			ShapeField expandCollapseField = ShapeElement.FindShapeField(shapeFields, "ExpandCollapseDecorator");
			// The cast depends on the field found under this name being the ChevronButtonField
			// created earlier. A different field type under the same name would throw here.
			Decorator expandCollapseDecorator = new ExpandCollapseDecorator(Store, (ToggleButtonField)expandCollapseField, ShapeDecoratorPosition.InnerSouthEast, PointD.Empty);
			decorators.Add(expandCollapseDecorator);
			ShapeField inheritedFromBase = ShapeElement.FindShapeField(shapeFields, "InheritedFromBaseDecorator");
			// The small negative y offset lifts the inherited marker slightly above the centre
			// line, close to the left of the name.
			Decorator inheritedFromBaseDecorator = new ShapeDecorator(inheritedFromBase, ShapeDecoratorPosition.Center, new PointD(0.0225, -0.0250));
			decorators.Add(inheritedFromBaseDecorator);
		}

		/// <summary>
		/// Indicates whether the default shape implementation should draw
		/// a separator between the shape's header shape fields and the shape's
		/// list compartments when there is only one kind of compartment that
		/// will be displayed in the list area.
		/// </summary>
		/// Only used when there are multiple header shape fields on the shape. 
		/// If there is a single header shape field, the value of SizeToContent is ignored.
		/// <value>true if the shape should be drawn; otherwise, false.</value>
		public override bool IsSingleCompartmentHeaderVisible
		{
			get { return true; }
		}

		/// <summary>
		/// Returns the list of compartment descriptions.
		/// </summary>
		/// <returns>List of CompartmentDescription.</returns>
		public override CompartmentDescription[] GetCompartmentDescriptions()
		{
			// The array is built once and kept in a static field, so every instance returns the
			// same array object.
			if (compartmentDescriptions == null)
			{
				CompartmentDescription[] baseDescriptions = base.GetCompartmentDescriptions();
				int inheritedLength = 0;
				if (baseDescriptions != null)
				{
					inheritedLength = baseDescriptions.Length;
				}
				// The array is sized for the inherited descriptions plus the three added here, and
				// the inherited ones are copied first, so the new entries start at index
				// inheritedLength. With two base descriptions, for example, the array has 5 slots
				// and the entries for Properties, LaunchPoints and Automation land at 2, 3 and 4.
				compartmentDescriptions = new ElementListCompartmentDescription[3 + inheritedLength];
				if (baseDescriptions != null)
				{
					baseDescriptions.CopyTo(compartmentDescriptions, 0);
				}
				string compartmentTitle = global::ZalveVex.Runtime.Schema.PatternModelDomainModel.SingletonResourceManager.GetString("PatternShapePropertiesTitle");
				// Properties uses a light grey header, while LaunchPoints and Automation use a
				// fixed ARGB value of 255, 234, 234, 234. All three have white item backgrounds.
				ElementListCompartmentDescription Properties = new ElementListCompartmentDescription("Properties", compartmentTitle, Color.FromKnownColor(KnownColor.LightGray), false, Color.FromKnownColor(KnownColor.White), false, null, null, false);
				compartmentDescriptions[inheritedLength] = Properties;
				compartmentTitle = global::ZalveVex.Runtime.Schema.PatternModelDomainModel.SingletonResourceManager.GetString("PatternShapeLaunchPointsTitle");
				ElementListCompartmentDescription LaunchPoints = new ElementListCompartmentDescription("LaunchPoints", compartmentTitle, Color.FromArgb(255, 234, 234, 234), false, Color.FromKnownColor(KnownColor.White), false, null, null, false);
				compartmentDescriptions[inheritedLength+1] = LaunchPoints;
				compartmentTitle = global::ZalveVex.Runtime.Schema.PatternModelDomainModel.SingletonResourceManager.GetString("PatternShapeAutomationTitle");
				ElementListCompartmentDescription Automation = new ElementListCompartmentDescription("Automation", compartmentTitle, Color.FromArgb(255, 234, 234, 234), false, Color.FromKnownColor(KnownColor.White), false, null, null, false);
				compartmentDescriptions[inheritedLength+2] = Automation;
			}
			return compartmentDescriptions;
		}


		/// <summary>
		/// Retrieve the CompartmentMappings that are associated with the specified type
		/// from the merged CompartmentMappings dictionary that was created for this
		/// shape. If an exact type match is not found, then return the CompartmentMappings 
		/// that are associated with the most-derived base type. The return value is cached
		/// on the assumption that it will be called multiple times as a shape is painted.
		/// If a custom shape class implements custom logic in GetCompartmentMappings, then
		/// this method will need to be replaced as well.
		/// </summary>
		/// <param name="melType">Type extracted from DisplayedElements arg of GetCompartmentMappings</param>
		/// <returns>CompartmentMapping array</returns>
		protected override CompartmentMapping[] GetCompartmentMappings(System.Type melType)
		{
			// A null type is rejected before the cache is built, so a bad call never leaves a
			// half-filled dictionary behind.
			if (melType == null) throw new System.ArgumentNullException("melType");
			CompartmentMapping[] returnedMappings;

			// The dictionary is static, so it is built once and then shared by every instance of
			// this shape type.
			if(compartmentMappings == null)
			{
				compartmentMappings = new Dictionary<Type, CompartmentMapping[]>();
				// Base mappings are requested for PatternSchema because this dictionary only ever
				// holds entries keyed by that type.
				CompartmentMapping[] baseMappings = base.GetCompartmentMappings(typeof(PatternSchema));
				int inheritedLength = 0;
				if(baseMappings != null)
				{
					inheritedLength = baseMappings.Length;
				}
				CompartmentMapping[] patternSchemaCompartmentMappings = new CompartmentMapping[3 + inheritedLength];
				if(baseMappings!=null)
				{
					baseMappings.CopyTo(patternSchemaCompartmentMappings, 0);
				}
                // These mappings are matched to the descriptions by compartment name, not by
                // position, so the order here can differ from GetCompartmentDescriptions. Each
                // name must match a description name exactly, or the compartment gets no items.
                patternSchemaCompartmentMappings[inheritedLength] = new ElementListCompartmentMapping("Properties", NamedElementSchema.NameDomainPropertyId, PropertySchema.DomainClassId, new ElementListGetter(GetElementsFromPatternSchemaForProperties), null, null, null);
                // Automation and LaunchPoints both draw from the same AutomationSettings
                // collection. Only the getter's filter decides which classification appears in
                // which compartment.
                patternSchemaCompartmentMappings[inheritedLength + 1] = new ElementListCompartmentMapping("Automation", NamedElementSchema.NameDomainPropertyId, AutomationSettingsSchema.DomainClassId, new ElementListGetter(GetElementsFromPatternSchemaForAutomation), null, null, null);
                patternSchemaCompartmentMappings[inheritedLength + 2] = new ElementListCompartmentMapping("LaunchPoints", NamedElementSchema.NameDomainPropertyId, AutomationSettingsSchema.DomainClassId, new ElementListGetter(GetElementsFromPatternSchemaForLaunchPoints), null, null, null);
				compartmentMappings.Add(typeof(PatternSchema), patternSchemaCompartmentMappings);
			}
			// An exact key match returns at once. Otherwise the loop below picks the most-derived
			// key that melType can be assigned to.
			if(compartmentMappings.TryGetValue(melType, out returnedMappings))
			{
				return returnedMappings;
			}
			// TryGetValue does not work to look for an Element so do the lookup with a loop
			// that is filtered with IsAssignableFrom.
			System.Type bestType = null;
			foreach(System.Type keyType in compartmentMappings.Keys)
			{
				// A key replaces bestType only when it is melType or one of its bases, and is at
				// least as derived as the current best. For a subclass of PatternSchema this picks
				// the PatternSchema entry.
				if(keyType.IsAssignableFrom(melType) &&
					(bestType == null || bestType.IsAssignableFrom(keyType)))
				{
					bestType = keyType;
				}
			}
			// When no key is assignable, the result is an empty array rather than null, so callers
			// can iterate without a null check.
			return (bestType != null) ? compartmentMappings[bestType] : new CompartmentMapping[0];
		}

		internal static IList GetElementsFromPatternSchemaForProperties(ModelElement rootElement)
		{
			// The cast throws InvalidCastException if the mapped element is not a
			// PatternElementSchema. The getter relies on the compartment mapping only being used
			// for schema elements of that kind.
			global::ZalveVex.Runtime.Schema.PatternElementSchema element = (global::ZalveVex.Runtime.Schema.PatternElementSchema)rootElement;
			LinkedElementCollection<global::ZalveVex.Runtime.Schema.PropertySchema> result = element.Properties;
			return PatternShapeBase.FilterElementsFromPatternSchemaForProperties(result);
		}
		internal static IList GetElementsFromPatternSchemaForAutomation(ModelElement rootElement)
		{
			global::ZalveVex.Runtime.Schema.PatternElementSchema element = (global::ZalveVex.Runtime.Schema.PatternElementSchema)rootElement;
			LinkedElementCollection<global::ZalveVex.Runtime.Schema.AutomationSettingsSchema> result = element.AutomationSettings;
			return PatternShapeBase.FilterElementsFromPatternSchemaForAutomation(result);
		}
		internal static IList GetElementsFromPatternSchemaForLaunchPoints(ModelElement rootElement)
		{
			global::ZalveVex.Runtime.Schema.PatternElementSchema element = (global::ZalveVex.Runtime.Schema.PatternElementSchema)rootElement;
			LinkedElementCollection<global::ZalveVex.Runtime.Schema.AutomationSettingsSchema> result = element.AutomationSettings;
			return PatternShapeBase.FilterElementsFromPatternSchemaForLaunchPoints(result);
		}

		/// <summary>
		/// Internal domain-specific constructor. Should not be called by user code. If you need to create an instance of this
		/// element outside of generated code, the generated ShapeElement-derived class has a public constructor that will
		/// succeed, even though this constructor failed. Call
		/// <see cref="ModelElement.CreateElement(Type, PropertyAssignment[])"/> on the target document's <see cref="Partition"/> instead.
		/// </summary>
		/// <param name="partition">Partition where shape will be created</param>
		/// <param name="propertyAssignments">Initial property assignments.</param>
		/// <remarks/>
		protected PatternShapeBase(Partition partition, PropertyAssignment[] propertyAssignments) : 
				base(partition, propertyAssignments)
		{ }

		#region Custom Properties

		#region TailoringFillColor
		/// <summary>
		/// Monikers: ImpliedProperty:TailoringFillColor
		/// </summary>
		public static readonly Guid TailoringFillColorDomainPropertyId = new Guid(0xC4273198, 0x78D4, 0x4DEF, 0x80, 0x27, 0x41, 0xA3, 0x0B, 0x87, 0xFC, 0x8C);

		/// <summary>
		/// The storage starts at White, which is the same as the DefaultValue attribute below. If
		/// these two disagree, serialization may write or skip the value incorrectly.
		/// </summary>
		private System.Drawing.Color tailoringFillColorPropertyStorage = SerializationUtilities.GetValue<Drawing.Color>("White");
		[DisplayNameResource("ZalveVex.Runtime.Schema.PatternShape/TailoringFillColor.DisplayName", typeof(global::ZalveVex.Runtime.Schema.PatternModelDomainModel), "ZalveVex.Runtime.Schema.GeneratedCode.DomainModelResx.gen")]
		[DescriptionResource("ZalveVex.Runtime.Schema.PatternShape/TailoringFillColor.Description", typeof(global::ZalveVex.Runtime.Schema.PatternModelDomainModel), "ZalveVex.Runtime.Schema.GeneratedCode.DomainModelResx.gen")]
		[Browsable(false)]
		[DefaultValue(typeof(System.Drawing.Color), "White")]
		[ReadOnly(true)]
		[DomainObjectId("c4273198-78d4-4def-8027-41a30b87fc8c")]
		internal Drawing.Color TailoringFillColor
		{
			[DebuggerStepThrough]
			get
			{
				return this.tailoringFillColorPropertyStorage;
			}
			[DebuggerStepThrough]
			set
			{
				// Writes go through the handler, so the store sees the change notifications.
				// Assigning the storage field directly would skip them.
				global::ZalveVex.Runtime.Schema.PatternShapeBase.TailoringFillColorPropertyHandler.Instance.SetValue(this, value);
			}
		}

		/// <summary>
		/// ValueHandler for TailoringFillColor domain property.
		/// </summary>
		internal sealed class TailoringFillColorPropertyHandler : DomainPropertyValueHandler<PatternShapeBase, Drawing.Color>
		{
			private TailoringFillColorPropertyHandler()
			{
			}		
			/// <summary>
			/// Returns the domain property GUID that this handler is associated with.
			/// </summary>
			public sealed override Guid DomainPropertyId
			{
				[DebuggerStepThrough]
				get { return PatternShapeBase.TailoringFillColorDomainPropertyId; }
			}

			/// <summary>
			/// Handler for TailoringFillColor domain property.
			/// </summary>
			public static readonly TailoringFillColorPropertyHandler Instance = new TailoringFillColorPropertyHandler();

			public sealed override Drawing.Color GetValue(PatternShapeBase element)
			{
				if (element == null) throw new ArgumentNullException(@"element");
				return element.tailoringFillColorPropertyStorage;
			}

			public sealed override void SetValue(PatternShapeBase element, Drawing.Color newValue)
			{
				if (element == null) throw new ArgumentNullException(@"element");
				Drawing.Color oldValue = GetValue(element);
				// Setting the value it already has does nothing, so no change events are raised.
				if (newValue != oldValue)
				{
					// ValueChanging runs before the field is written and ValueChanged runs after,
					// so listeners see the old value and then the new one in that order.
					ValueChanging(element, oldValue, newValue);
					element.tailoringFillColorPropertyStorage = newValue;
					ValueChanged(element, oldValue, newValue);
				}
			}
		}
	
		#endregion // TailoringFillColor

		#region TailoringTextColor
		/// <summary>
		/// Monikers: ImpliedProperty:TailoringTextColor
		/// </summary>
		public static readonly Guid TailoringTextColorDomainPropertyId = new Guid(0x9BC3BBC5, 0x06C2, 0x4609, 0xAD, 0xD2, 0xF8, 0x4D, 0xBF, 0xCE, 0x9E, 0x9E);

		/// <summary>
		/// The storage starts at DimGray, matching the DefaultValue attribute below.
		/// </summary>
		private System.Drawing.Color tailoringTextColorPropertyStorage = SerializationUtilities.GetValue<Drawing.Color>("DimGray");
		[DisplayNameResource("ZalveVex.Runtime.Schema.PatternShape/TailoringTextColor.DisplayName", typeof(global::ZalveVex.Runtime.Schema.PatternModelDomainModel), "ZalveVex.Runtime.Schema.GeneratedCode.DomainModelResx.gen")]
		[DescriptionResource("ZalveVex.Runtime.Schema.PatternShape/TailoringTextColor.Description", typeof(global::ZalveVex.Runtime.Schema.PatternModelDomainModel), "ZalveVex.Runtime.Schema.GeneratedCode.DomainModelResx.gen")]
		[Browsable(false)]
		[DefaultValue(typeof(System.Drawing.Color), "DimGray")]
		[ReadOnly(true)]
		[DomainObjectId("9bc3bbc5-06c2-4609-add2-f84dbfce9e9e")]
		internal Drawing.Color TailoringTextColor
		{
			[DebuggerStepThrough]
			get
			{
				return this.tailoringTextColorPropertyStorage;
			}
			[DebuggerStepThrough]
			set
			{
				global::ZalveVex.Runtime.Schema.PatternShapeBase.TailoringTextColorPropertyHandler.Instance.SetValue(this, value);
			}
		}

		/// <summary>
		/// ValueHandler for TailoringTextColor domain property.
		/// </summary>
		internal sealed class TailoringTextColorPropertyHandler : DomainPropertyValueHandler<PatternShapeBase, Drawing.Color>
		{
			private TailoringTextColorPropertyHandler()
			{
			}		
			/// <summary>
			/// Returns the domain property GUID that this handler is associated with.
			/// </summary>
			public sealed override Guid DomainPropertyId
			{
				[DebuggerStepThrough]
				get { return PatternShapeBase.TailoringTextColorDomainPropertyId; }
			}

			/// <summary>
			/// Handler for TailoringTextColor domain property.
			/// </summary>
			public static readonly TailoringTextColorPropertyHandler Instance = new TailoringTextColorPropertyHandler();

			public sealed override Drawing.Color GetValue(PatternShapeBase element)
			{
				if (element == null) throw new ArgumentNullException(@"element");
				return element.tailoringTextColorPropertyStorage;
			}

			public sealed override void SetValue(PatternShapeBase element, Drawing.Color newValue)
			{
				if (element == null) throw new ArgumentNullException(@"element");
				Drawing.Color oldValue = GetValue(element);
				if (newValue != oldValue)
				{
					ValueChanging(element, oldValue, newValue);
					element.tailoringTextColorPropertyStorage = newValue;
					ValueChanged(element, oldValue, newValue);
				}
			}
		}
	
		#endregion // TailoringTextColor

		#region TailoringOutlineColor
		/// <summary>
		/// Monikers: ImpliedProperty:TailoringOutlineColor
		/// </summary>
		public static readonly Guid TailoringOutlineColorDomainPropertyId = new Guid(0x8CDFB709, 0x3A79, 0x4A53, 0xA1, 0xF8, 0xDB, 0x4B, 0xC6, 0xE7, 0x8E, 0xCB);

		/// <summary>
		/// The storage starts at DarkGray, matching both the DefaultValue attribute and the outline
		/// pen colour in InitializeResources.
		/// </summary>
		private System.Drawing.Color tailoringOutlineColorPropertyStorage = SerializationUtilities.GetValue<Drawing.Color>("DarkGray");
		[DisplayNameResource("ZalveVex.Runtime.Schema.PatternShape/TailoringOutlineColor.DisplayName", typeof(global::ZalveVex.Runtime.Schema.PatternModelDomainModel), "ZalveVex.Runtime.Schema.GeneratedCode.DomainModelResx.gen")]
		[Browsable(false)]
		[DefaultValue(typeof(System.Drawing.Color), "DarkGray")]
		[ReadOnly(true)]
		[DescriptionResource("ZalveVex.Runtime.Schema.PatternShape/TailoringOutlineColor.Description", typeof(global::ZalveVex.Runtime.Schema.PatternModelDomainModel), "ZalveVex.Runtime.Schema.GeneratedCode.DomainModelResx.gen")]
		[DomainObjectId("8cdfb709-3a79-4a53-a1f8-db4bc6e78ecb")]
		internal Drawing.Color TailoringOutlineColor
		{
			[DebuggerStepThrough]
			get
			{
				return this.tailoringOutlineColorPropertyStorage;
			}
			[DebuggerStepThrough]
			set
			{
				global::ZalveVex.Runtime.Schema.PatternShapeBase.TailoringOutlineColorPropertyHandler.Instance.SetValue(this, value);
			}
		}

		/// <summary>
		/// ValueHandler for TailoringOutlineColor domain property.
		/// </summary>
		internal sealed class TailoringOutlineColorPropertyHandler : DomainPropertyValueHandler<PatternShapeBase, Drawing.Color>
		{
			private TailoringOutlineColorPropertyHandler()
			{
			}		
			/// <summary>
			/// Returns the domain property GUID that this handler is associated with.
			/// </summary>
			public sealed override Guid DomainPropertyId
			{
				[DebuggerStepThrough]
				get { return PatternShapeBase.TailoringOutlineColorDomainPropertyId; }
			}

			/// <summary>
			/// Handler for TailoringOutlineColor domain property.
			/// </summary>
			public static readonly TailoringOutlineColorPropertyHandler Instance = new TailoringOutlineColorPropertyHandler();

			public sealed override Drawing.Color GetValue(PatternShapeBase element)
			{
				if (element == null) throw new ArgumentNullException(@"element");
				return element.tailoringOutlineColorPropertyStorage;
			}

			public sealed override void SetValue(PatternShapeBase element, Drawing.Color newValue)
			{
				if (element == null) throw new ArgumentNullException(@"element");
				Drawing.Color oldValue = GetValue(element);
				if (newValue != oldValue)
				{
					ValueChanging(element, oldValue, newValue);
					element.tailoringOutlineColorPropertyStorage = newValue;
					ValueChanged(element, oldValue, newValue);
				}
			}
		}
	
		#endregion // TailoringOutlineColor

		#endregion // Custom Properties

		#region DomainClass Id

		/// <summary>
		/// DomainClass Id
		/// </summary>
		public static readonly global::System.Guid DomainClassId = new global::System.Guid(0x6d4c3263, 0xf5e1, 0x49e0, 0xb1, 0xbe, 0xd7, 0x18, 0x8c, 0x11, 0x57, 0xeb);

		#endregion

	}
}
