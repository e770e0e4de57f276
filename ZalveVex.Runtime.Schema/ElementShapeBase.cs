/*
 * Defines the abstract diagram shape for pattern-model elements: a rounded rectangle with name and
 * stereotype text, an image field, an expand/collapse chevron, and three list compartments for
 * properties, launch points and automation. Three color properties keep their values in plain
 * fields. Getters read those fields directly, while setters go through singleton value handlers
 * that compare old and new values and wrap the write in change notifications. The style set, shape
 * fields, decorators, compartment descriptions and compartment mappings are each built lazily into
 * static fields, so every instance of this class and its subclasses shares them. Decorators find
 * their shape fields by name, and compartment items come from an element's linked collections,
 * filtered through ShapeExtensions.
 */
namespace ZalveVex.Runtime.Schema
{
	
	
	/// <summary>
	/// Base class for customizable element shape, providing Pattern Model elements specific Shape implementation
	/// </summary>
	[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("ZalveVex.Runtime.Schema.ElementShape.DisplayName", typeof(global::ZalveVex.Runtime.Schema.PatternModelDomainModel), "ZalveVex.Runtime.Schema.GeneratedCode.DomainModelResx.gen")]
	[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("ZalveVex.Runtime.Schema.ElementShape.Description", typeof(global::ZalveVex.Runtime.Schema.PatternModelDomainModel), "ZalveVex.Runtime.Schema.GeneratedCode.DomainModelResx.gen")]
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification="Generated code.")]
	[global::Microsoft.VisualStudio.Modeling.DomainObjectId("c5328ad8-6b7c-4688-97aa-dd2e25d8b1fc")]
	[global::Microsoft.VisualStudio.Modeling.DomainModelOwner(typeof(global::ZalveVex.Runtime.Schema.PatternModelDomainModel))]
	internal abstract class ElementShapeBase : CustomizableElementShape
	{
		#region Fields
		
		/// <summary>
		/// Domain Property with Id '2d92e1cc-b8c0-4ade-a8ec-23876c40a6f3'
		/// </summary>
		public static readonly global::System.Guid TailoringFillColorDomainPropertyId = new global::System.Guid(0x2d92e1cc, 0xb8c0, 0x4ade, 0xa8, 0xec, 0x23, 0x87, 0x6c, 0x40, 0xa6, 0xf3);
		
		/// <summary>
		/// Domain Property with Id 'de1702e6-2253-4e30-b2b1-e9d164232a8b'
		/// </summary>
		public static readonly global::System.Guid TailoringTextColorDomainPropertyId = new global::System.Guid(0xde1702e6, 0x2253, 0x4e30, 0xb2, 0xb1, 0xe9, 0xd1, 0x64, 0x23, 0x2a, 0x8b);
		
		/// <summary>
		/// Domain Property with Id '85c5f12a-156c-4274-8355-0d30bfaa71e8'
		/// </summary>
		public static readonly global::System.Guid TailoringOutlineColorDomainPropertyId = new global::System.Guid(0x85c5f12a, 0x156c, 0x4274, 0x83, 0x55, 0x0d, 0x30, 0xbf, 0xaa, 0x71, 0xe8);
		
		/// <summary>
		/// DomainClass ZalveVex.Runtime.Schema.ElementShape
		/// </summary>
		public static readonly global::System.Guid DomainClassId = new global::System.Guid(0xc5328ad8, 0x6b7c, 0x4688, 0x97, 0xaa, 0xdd, 0x2e, 0x25, 0xd8, 0xb1, 0xfc);
		#endregion
		
		#region TailoringFillColor
		
		/// <summary>
		/// Initial value parsed from the same string that DefaultValueAttribute declares below, so
		/// a new shape starts at the declared default; change both strings together or
		/// serialization will treat the start value as non-default.
		/// </summary>
		private global::System.Drawing.Color tailoringFillColorPropertyStorage = global::Microsoft.VisualStudio.Modeling.SerializationUtilities.GetValue<global::System.Drawing.Color>("211, 221, 210");
		
		/// <summary>
		/// The tailoring fill color used by elements and their children.
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute("2d92e1cc-b8c0-4ade-a8ec-23876c40a6f3")]
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("ZalveVex.Runtime.Schema.ElementShape/TailoringFillColor.Description", typeof(global::ZalveVex.Runtime.Schema.PatternModelDomainModel), "ZalveVex.Runtime.Schema.GeneratedCode.DomainModelResx.gen")]
		[global::System.ComponentModel.Browsable(false)]
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("ZalveVex.Runtime.Schema.ElementShape/TailoringFillColor.DisplayName", typeof(global::ZalveVex.Runtime.Schema.PatternModelDomainModel), "ZalveVex.Runtime.Schema.GeneratedCode.DomainModelResx.gen")]
		[global::System.ComponentModel.DefaultValueAttribute(typeof(global::System.Drawing.Color), "211, 221, 210")]
		[global::System.ComponentModel.ReadOnlyAttribute(true)]
		internal global::System.Drawing.Color TailoringFillColor
		{
			// The getter reads the backing field directly and raises no notification;
			// ReadOnly(true) and Browsable(false) keep the property out of the property grid, but
			// code can still assign it through the setter.
			[global::System.Diagnostics.DebuggerStepThroughAttribute()]
			get
			{
				// Returns the stored color even when it was set to the same value again, because
				// the handler skips such writes.
				return this.tailoringFillColorPropertyStorage;
			}
			// The setter never writes the field itself; the handler performs the write so the
			// change notifications run before and after it.
			[global::System.Diagnostics.DebuggerStepThroughAttribute()]
			set
			{
				// Routing through the shared handler means an assignment of an equal color is a
				// no-op with no change events.
				global::ZalveVex.Runtime.Schema.ElementShapeBase.TailoringFillColorPropertyHandler.Instance.SetValue(this, value);
			}
		}
		#endregion
		
		#region TailoringTextColor
		
		/// <summary>
		/// Initial value comes from a named color string that must match the DefaultValueAttribute
		/// string below.
		/// </summary>
		private global::System.Drawing.Color tailoringTextColorPropertyStorage = global::Microsoft.VisualStudio.Modeling.SerializationUtilities.GetValue<global::System.Drawing.Color>("DimGray");
		
		/// <summary>
		/// The tailoring text color used by elements and their children.
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute("de1702e6-2253-4e30-b2b1-e9d164232a8b")]
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("ZalveVex.Runtime.Schema.ElementShape/TailoringTextColor.Description", typeof(global::ZalveVex.Runtime.Schema.PatternModelDomainModel), "ZalveVex.Runtime.Schema.GeneratedCode.DomainModelResx.gen")]
		[global::System.ComponentModel.Browsable(false)]
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("ZalveVex.Runtime.Schema.ElementShape/TailoringTextColor.DisplayName", typeof(global::ZalveVex.Runtime.Schema.PatternModelDomainModel), "ZalveVex.Runtime.Schema.GeneratedCode.DomainModelResx.gen")]
		[global::System.ComponentModel.DefaultValueAttribute(typeof(global::System.Drawing.Color), "DimGray")]
		[global::System.ComponentModel.ReadOnlyAttribute(true)]
		internal global::System.Drawing.Color TailoringTextColor
		{
			// Reads the field directly, with no notification; the property is hidden from the grid
			// and marked read-only there, but it is writable from code.
			[global::System.Diagnostics.DebuggerStepThroughAttribute()]
			get
			{
				// Returns whatever the handler last stored, or the parsed default.
				return this.tailoringTextColorPropertyStorage;
			}
			// Assignment is delegated to the handler so the write is bracketed by ValueChanging
			// and ValueChanged.
			[global::System.Diagnostics.DebuggerStepThroughAttribute()]
			set
			{
				// An equal color produces no events and no write.
				global::ZalveVex.Runtime.Schema.ElementShapeBase.TailoringTextColorPropertyHandler.Instance.SetValue(this, value);
			}
		}
		#endregion
		
		#region TailoringOutlineColor
		
		/// <summary>
		/// Initial outline color parsed from the string that DefaultValueAttribute repeats; keep
		/// the two in step.
		/// </summary>
		private global::System.Drawing.Color tailoringOutlineColorPropertyStorage = global::Microsoft.VisualStudio.Modeling.SerializationUtilities.GetValue<global::System.Drawing.Color>("226, 226, 226");
		
		/// <summary>
		/// The tailoring outline color used by elements and their children.
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute("85c5f12a-156c-4274-8355-0d30bfaa71e8")]
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("ZalveVex.Runtime.Schema.ElementShape/TailoringOutlineColor.Description", typeof(global::ZalveVex.Runtime.Schema.PatternModelDomainModel), "ZalveVex.Runtime.Schema.GeneratedCode.DomainModelResx.gen")]
		[global::System.ComponentModel.Browsable(false)]
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("ZalveVex.Runtime.Schema.ElementShape/TailoringOutlineColor.DisplayName", typeof(global::ZalveVex.Runtime.Schema.PatternModelDomainModel), "ZalveVex.Runtime.Schema.GeneratedCode.DomainModelResx.gen")]
		[global::System.ComponentModel.DefaultValueAttribute(typeof(global::System.Drawing.Color), "226, 226, 226")]
		[global::System.ComponentModel.ReadOnlyAttribute(true)]
		internal global::System.Drawing.Color TailoringOutlineColor
		{
			// Direct field read with no notification; hidden and read-only in the grid, but
			// settable from code.
			[global::System.Diagnostics.DebuggerStepThroughAttribute()]
			get
			{
				// Returns the last value stored through the handler, or the parsed default.
				return this.tailoringOutlineColorPropertyStorage;
			}
			// Setting goes through the handler, never straight to the field, so observers are told
			// about the change.
			[global::System.Diagnostics.DebuggerStepThroughAttribute()]
			set
			{
				// Writes of an equal color are skipped by the handler.
				global::ZalveVex.Runtime.Schema.ElementShapeBase.TailoringOutlineColorPropertyHandler.Instance.SetValue(this, value);
			}
		}
		#endregion

		#region PropertyHandlers
		/// <summary>
		/// DomainPropertyId handler for TailoringFillColor type DomainProperty
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification="Match generated naming convention.")]
		internal sealed class TailoringFillColorPropertyHandler : global::Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler<global::ZalveVex.Runtime.Schema.ElementShapeBase, global::System.Drawing.Color>
		{
			#region Constructors
			
			/// <summary>
			/// Private constructor, the singleton instance is used instead.
			/// </summary>
			private TailoringFillColorPropertyHandler()
			{
			}
			#endregion
			
			#region Methods
			
			/// <summary>
			/// Gets DomainPropertyId of TailoringFillColor DomainProperty
			/// </summary>
			public sealed override global::System.Guid DomainPropertyId
			{
				// Ties this handler to the fill-color property through the static id declared in
				// the Fields region.
				[global::System.Diagnostics.DebuggerStepThroughAttribute()]
				get
				{
					// The id must equal the one in the property's DomainObjectIdAttribute, or the
					// handler and the property would refer to different domain properties.
					return TailoringFillColorDomainPropertyId;
				}
			}
			
			/// <summary>
			/// Returns a value for TailoringFillColor
			/// </summary>
			/// <param name="element">ZalveVex.Runtime.Schema.ElementShapeBase instance to get the property value from</param>
			/// <returns>Property value</returns>
			public sealed override global::System.Drawing.Color GetValue(global::ZalveVex.Runtime.Schema.ElementShapeBase element)
			{
				// Both GetValue and SetValue reject a null element before touching the storage
				// field.
				if ((element == null))
				{
					throw new global::System.ArgumentNullException("element");
				}
				// Reads the private field of the given element; the nested class can reach it
				// because it is declared inside ElementShapeBase.
				return element.tailoringFillColorPropertyStorage;
			}
			
			/// <summary>
			/// Sets new value on ZalveVex.Runtime.Schema.ElementShapeBase for TailoringFillColor
			/// </summary>
			/// <param name="element">ZalveVex.Runtime.Schema.ElementShapeBase instance that will get a new value</param>
			/// <param name="newValue">New property value</param>
			public sealed override void SetValue(global::ZalveVex.Runtime.Schema.ElementShapeBase element, global::System.Drawing.Color newValue)
			{
				// SetValue checks for null first, so a null element throws before any notification
				// is raised.
				if ((element == null))
				{
					throw new global::System.ArgumentNullException("element");
				}
				// The current value is read through GetValue so that the comparison and the old
				// value passed to the notifications use the same source.
				global::System.Drawing.Color oldValue = this.GetValue(element);
				// System.Drawing.Color equality also compares how a color was created, so a named
				// color and an ARGB color with the same channels count as different here and do
				// trigger a change.
				if ((newValue != oldValue))
				{
					// The changing notification runs while the field still holds the old value;
					// the order ValueChanging, write, ValueChanged must be kept.
					this.ValueChanging(element, oldValue, newValue);
					// The only place the fill-color field is written after construction.
					element.tailoringFillColorPropertyStorage = newValue;
					// Raised after the field holds the new value, so listeners see the updated
					// color when they read the property.
					this.ValueChanged(element, oldValue, newValue);
				}
			}
			#endregion
			
			#region Singleton
			
			/// <summary>
			/// TailoringFillColor Singleton
			/// </summary>
			public static readonly global::ZalveVex.Runtime.Schema.ElementShapeBase.TailoringFillColorPropertyHandler Instance = new global::ZalveVex.Runtime.Schema.ElementShapeBase.TailoringFillColorPropertyHandler();
			#endregion
		}
		
		/// <summary>
		/// DomainPropertyId handler for TailoringTextColor type DomainProperty
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification="Match generated naming convention.")]
		internal sealed class TailoringTextColorPropertyHandler : global::Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler<global::ZalveVex.Runtime.Schema.ElementShapeBase, global::System.Drawing.Color>
		{
			#region Constructors
			
			/// <summary>
			/// Private constructor, the singleton instance is used instead.
			/// </summary>
			private TailoringTextColorPropertyHandler()
			{
			}
			#endregion
			
			#region Methods
			
			/// <summary>
			/// Gets DomainPropertyId of TailoringTextColor DomainProperty
			/// </summary>
			public sealed override global::System.Guid DomainPropertyId
			{
				// Links this handler to the text-color property through its static id.
				[global::System.Diagnostics.DebuggerStepThroughAttribute()]
				get
				{
					// Must stay equal to the DomainObjectIdAttribute on TailoringTextColor.
					return TailoringTextColorDomainPropertyId;
				}
			}
			
			/// <summary>
			/// Returns a value for TailoringTextColor
			/// </summary>
			/// <param name="element">ZalveVex.Runtime.Schema.ElementShapeBase instance to get the property value from</param>
			/// <returns>Property value</returns>
			public sealed override global::System.Drawing.Color GetValue(global::ZalveVex.Runtime.Schema.ElementShapeBase element)
			{
				// A null element is rejected before the field is read.
				if ((element == null))
				{
					throw new global::System.ArgumentNullException("element");
				}
				// Reads the element's private text-color field; no notification is involved in
				// reads.
				return element.tailoringTextColorPropertyStorage;
			}
			
			/// <summary>
			/// Sets new value on ZalveVex.Runtime.Schema.ElementShapeBase for TailoringTextColor
			/// </summary>
			/// <param name="element">ZalveVex.Runtime.Schema.ElementShapeBase instance that will get a new value</param>
			/// <param name="newValue">New property value</param>
			public sealed override void SetValue(global::ZalveVex.Runtime.Schema.ElementShapeBase element, global::System.Drawing.Color newValue)
			{
				// Null guard comes first, so no notification is raised for a null element.
				if ((element == null))
				{
					throw new global::System.ArgumentNullException("element");
				}
				// The old value is taken from GetValue and is later passed to both notifications.
				global::System.Drawing.Color oldValue = this.GetValue(element);
				// Equal colors, using Color's equality that also compares how each color was
				// created, skip the notifications and the write entirely.
				if ((newValue != oldValue))
				{
					// Notification with the field still holding the old color.
					this.ValueChanging(element, oldValue, newValue);
					// The only write to the text-color field after construction.
					element.tailoringTextColorPropertyStorage = newValue;
					// Notification after the new color is stored.
					this.ValueChanged(element, oldValue, newValue);
				}
			}
			#endregion
			
			#region Singleton
			
			/// <summary>
			/// TailoringTextColor Singleton
			/// </summary>
			public static readonly global::ZalveVex.Runtime.Schema.ElementShapeBase.TailoringTextColorPropertyHandler Instance = new global::ZalveVex.Runtime.Schema.ElementShapeBase.TailoringTextColorPropertyHandler();
			#endregion
		}
		
		/// <summary>
		/// DomainPropertyId handler for TailoringOutlineColor type DomainProperty
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification="Match generated naming convention.")]
		internal sealed class TailoringOutlineColorPropertyHandler : global::Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler<global::ZalveVex.Runtime.Schema.ElementShapeBase, global::System.Drawing.Color>
		{
			#region Constructors
			
			/// <summary>
			/// Private constructor, the singleton instance is used instead.
			/// </summary>
			private TailoringOutlineColorPropertyHandler()
			{
			}
			#endregion
			
			#region Methods
			
			/// <summary>
			/// Gets DomainPropertyId of TailoringOutlineColor DomainProperty
			/// </summary>
			public sealed override global::System.Guid DomainPropertyId
			{
				// Links this handler to the outline-color property through its static id.
				[global::System.Diagnostics.DebuggerStepThroughAttribute()]
				get
				{
					// Must match the DomainObjectIdAttribute on TailoringOutlineColor.
					return TailoringOutlineColorDomainPropertyId;
				}
			}
			
			/// <summary>
			/// Returns a value for TailoringOutlineColor
			/// </summary>
			/// <param name="element">ZalveVex.Runtime.Schema.ElementShapeBase instance to get the property value from</param>
			/// <returns>Property value</returns>
			public sealed override global::System.Drawing.Color GetValue(global::ZalveVex.Runtime.Schema.ElementShapeBase element)
			{
				// Rejects a null element before any field access.
				if ((element == null))
				{
					throw new global::System.ArgumentNullException("element");
				}
				// Reads the element's private outline-color field directly.
				return element.tailoringOutlineColorPropertyStorage;
			}
			
			/// <summary>
			/// Sets new value on ZalveVex.Runtime.Schema.ElementShapeBase for TailoringOutlineColor
			/// </summary>
			/// <param name="element">ZalveVex.Runtime.Schema.ElementShapeBase instance that will get a new value</param>
			/// <param name="newValue">New property value</param>
			public sealed override void SetValue(global::ZalveVex.Runtime.Schema.ElementShapeBase element, global::System.Drawing.Color newValue)
			{
				// Null guard before any comparison or notification.
				if ((element == null))
				{
					throw new global::System.ArgumentNullException("element");
				}
				// The old value read here is the one reported to both notifications.
				global::System.Drawing.Color oldValue = this.GetValue(element);
				// An unchanged color raises nothing and leaves the field untouched.
				if ((newValue != oldValue))
				{
					// Runs before the write, while the old outline color is still stored.
					this.ValueChanging(element, oldValue, newValue);
					// The only write to the outline-color field after construction.
					element.tailoringOutlineColorPropertyStorage = newValue;
					// Runs after the write, so listeners read the new outline color.
					this.ValueChanged(element, oldValue, newValue);
				}
			}
			#endregion
			
			#region Singleton
			
			/// <summary>
			/// TailoringOutlineColor Singleton
			/// </summary>
			public static readonly global::ZalveVex.Runtime.Schema.ElementShapeBase.TailoringOutlineColorPropertyHandler Instance = new global::ZalveVex.Runtime.Schema.ElementShapeBase.TailoringOutlineColorPropertyHandler();
			#endregion
		}
		#endregion
		
		#region Constructors
		
		/// <summary>
		/// ElementShape domain class constructor
		/// </summary>
		/// <param name="partition">Partition where ShapeElement will be created</param>
		/// <param name="propertyAssignments">List of domain property id and value pairs</param>
		protected ElementShapeBase(global::Microsoft.VisualStudio.Modeling.Partition partition, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments) : 
				base(partition, propertyAssignments)
		{
		}
		#endregion
		
		#region ClassStyleSet
		
		/// <summary>
		/// Static, so one style set is shared by every instance of this class and its subclasses;
		/// InitializeResources below fills it.
		/// </summary>
		private static global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet classStyleSet;
		
		/// <summary>
		/// Gets value of ClassStyleSet property
		/// </summary>
		protected override global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet ClassStyleSet
		{
			// Built on first read by whichever instance asks first, through that instance's
			// CreateClassStyleSet, and reused afterwards.
			[global::System.Diagnostics.DebuggerStepThroughAttribute()]
			get
			{
				if ((classStyleSet == null))
				{
					// Later reads skip creation because the field is no longer null.
					classStyleSet = this.CreateClassStyleSet();
				}
				return classStyleSet;
			}
		}
		#endregion
		
		#region ShapeFields
		
		/// <summary>
		/// Shared static list of shape fields; InitializeShapeFields below supplies its entries.
		/// </summary>
		private static global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> shapeFields;
		
		/// <summary>
		/// Creates appropriate ShapeFields for this Shape
		/// </summary>
		public override global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> ShapeFields
		{
			// Lazily built once and then returned to every shape, so a shape must not add fields
			// to the returned list for itself alone.
			get
			{
				if ((shapeFields == null))
				{
					// Created by whichever instance reads the property first.
					shapeFields = this.CreateShapeFields();
				}
				return shapeFields;
			}
		}
		#endregion
		
		#region Decorators
		
		/// <summary>
		/// Shared static decorator list; each decorator refers to a shape field by the name used in
		/// InitializeShapeFields.
		/// </summary>
		private static global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator> decorators;
		
		/// <summary>
		/// This event is raised when the Decorators property is initialized the first time.
		/// </summary>
        public static event global::System.EventHandler DecoratorsInitialized;
		   
		/// <summary>
		/// Creates request Decorator(s) and attaches it to the ShapeElement.
		/// </summary>
		public override global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator> Decorators
		{
			// The first read builds the list, raises DecoratorsInitialized once, and every later
			// read returns the same list without raising it again.
			get
			{
				if ((decorators == null))
 		        {
					decorators = this.CreateDecorators();
					// Raised only when there are subscribers; the sender is the shape whose read
					// triggered creation, and handlers subscribed after that point never see the
					// event.
					if (DecoratorsInitialized != null)
					{
						DecoratorsInitialized(this, global::System.EventArgs.Empty);
					}
				}
				return decorators;
			}
		}
		
		/// <summary>
		/// Finds a specific decorator by name.
		/// </summary>
		/// <param name="decoratorName">The name of the decorator.</param>
		public static global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator FindElementShapeDecorator(string decoratorName)
		{
			// Returns null until some shape has read Decorators at least once, because the shared
			// list does not exist before that.
			if (decorators == null) return null;

			// Searches the shared list by decorator name and does not build it.
			return FindDecorator(decorators, decoratorName);
		}
		
		/// <summary>
		/// Called when this element is initialized after being created.
		/// </summary>
		public override void OnInitialize()
		{
			// Base initialization runs first, then reading this.Decorators builds the shared list
			// if no shape has done so yet.
			base.OnInitialize();
			// The decorator list is shared, but host configuration happens for each shape as it
			// initializes.
			foreach (global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator decorator in this.Decorators)
			{
				// Only decorators that report RequiresHost are attached to this shape; the others
				// need no per-shape setup.
				if (decorator.RequiresHost)
				{
					decorator.ConfigureHostShape(this);
				}
			}
		}
		#endregion

		#region Miscellaneous
		
		/// <summary>
		/// Gives default size for this Shape (in meters).
		/// </summary>
		public override global::Microsoft.VisualStudio.Modeling.Diagrams.SizeD DefaultSize
		{
			get
			{
				// Width 1.6 by height 0.5 in the units the DefaultSize summary above gives.
				return new global::Microsoft.VisualStudio.Modeling.Diagrams.SizeD(1.6, 0.5);
			}
		}
		
		/// <summary>
		/// Initializes any resources used by this shape.
		/// </summary>
		/// <param name="classStyleSet">The <see cref="T:Microsoft.VisualStudio.Modeling.Diagrams.StyleSet" /> that will own any resources added by this method.</param>
		protected override void InitializeResources(global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet classStyleSet)
		{
			// Base resources are set up first, and this method then overrides the outline pen and
			// background brush and adds two fonts to the shared style set.
			base.InitializeResources(classStyleSet);
			global::Microsoft.VisualStudio.Modeling.Diagrams.PenSettings penSettings = new global::Microsoft.VisualStudio.Modeling.Diagrams.PenSettings();
			// The outline pen is white, with the width set on the next line.
			penSettings.Color = global::System.Drawing.Color.FromKnownColor(global::System.Drawing.KnownColor.White);
			penSettings.Width = ((float)(0.03));
			// Replaces the standard shape-outline pen for every shape that uses this style set.
			classStyleSet.OverridePen(global::Microsoft.VisualStudio.Modeling.Diagrams.DiagramPens.ShapeOutline, penSettings);
			global::Microsoft.VisualStudio.Modeling.Diagrams.BrushSettings brushSettings = new global::Microsoft.VisualStudio.Modeling.Diagrams.BrushSettings();
			// FromArgb takes alpha first, so 255 makes the background fully opaque.
			brushSettings.Color = global::System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(165)))), ((int)(((byte)(198)))), ((int)(((byte)(165)))));
			// Because HasBackgroundGradient returns false, this brush is used as a flat fill.
			classStyleSet.OverrideBrush(global::Microsoft.VisualStudio.Modeling.Diagrams.DiagramBrushes.ShapeBackground, brushSettings);
			global::Microsoft.VisualStudio.Modeling.Diagrams.FontSettings fontSettings = new global::Microsoft.VisualStudio.Modeling.Diagrams.FontSettings();
			fontSettings.Style = global::System.Drawing.FontStyle.Bold;
			fontSettings.Size = ((float)(0.111111112f));
			// Registers a bold font under the id ShapeTextBold8, derived from the standard
			// shape-text font; the name text field finds it by that same id, so the two strings
			// must match.
			classStyleSet.AddFont(new global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSetResourceId("", "ShapeTextBold8"), global::Microsoft.VisualStudio.Modeling.Diagrams.DiagramFonts.ShapeText, fontSettings);
			// A new settings object is made for the regular font instead of changing the bold one
			// that was just registered.
			fontSettings = new global::Microsoft.VisualStudio.Modeling.Diagrams.FontSettings();
			fontSettings.Style = global::System.Drawing.FontStyle.Regular;
			fontSettings.Size = ((float)(0.0972222239f));
			// Registered as ShapeTextRegular7, the id the stereotype text field uses.
			classStyleSet.AddFont(new global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSetResourceId("", "ShapeTextRegular7"), global::Microsoft.VisualStudio.Modeling.Diagrams.DiagramFonts.ShapeText, fontSettings);
		}
		
		/// <summary>
		/// Indicates whether or not a background gradient fill is drawn.
		/// </summary>
		public override bool HasBackgroundGradient
		{
			get
			{
				// Turning the gradient off leaves only the ShapeBackground brush set in
				// InitializeResources.
				return false;
			}
		}
		
		/// <summary>
		/// Gives geometry for the shape of the PatternDiagram.
		/// </summary>
		public override global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeGeometry ShapeGeometry
		{
			get
			{
				// Every shape of this class and its subclasses is drawn as a rounded rectangle
				// unless a subclass overrides this.
				return global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeGeometries.RoundedRectangle;
			}
		}
		#endregion
		
		#region InitializeShapeFieldsAndDecorators
		
		/// <summary>
		/// Initializes ShapeFields for specific shape
		/// </summary>
		/// <param name="shapeFields">Shape Fields</param>
		protected override void InitializeShapeFields(global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> shapeFields)
		{
			// Base fields come first, then four fields are added whose names InitializeDecorators
			// looks up; renaming one here means renaming it there too.
			base.InitializeShapeFields(shapeFields);
			global::Microsoft.VisualStudio.Modeling.Diagrams.TextField nameDecorator = new global::Microsoft.VisualStudio.Modeling.Diagrams.TextField("NameDecorator");
			// Default text is read from the domain model's resources rather than written inline.
			nameDecorator.DefaultText = global::ZalveVex.Runtime.Schema.PatternModelDomainModel.SingletonResourceManager.GetString("ElementShapeNameDecoratorDefaultText");
			// Focusable, so the name field can take keyboard focus; MinimumHeightInLines and
			// MinimumWidthInCharacters keep the auto-sized field at least one line tall and one
			// character wide.
			nameDecorator.DefaultFocusable = true;
			nameDecorator.DefaultAutoSize = true;
			nameDecorator.AnchoringBehavior.MinimumHeightInLines = 1;
			nameDecorator.AnchoringBehavior.MinimumWidthInCharacters = 1;
			// Marked invisible to accessibility clients.
			nameDecorator.DefaultAccessibleState = global::System.Windows.Forms.AccessibleStates.Invisible;
			// Uses the bold font registered in InitializeResources under the same id.
			nameDecorator.DefaultFontId = new global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSetResourceId("", "ShapeTextBold8");
			shapeFields.Add(nameDecorator);
			global::Microsoft.VisualStudio.Modeling.Diagrams.TextField stereotypeDecorator = new global::Microsoft.VisualStudio.Modeling.Diagrams.TextField("StereotypeDecorator");
			// Stereotype default text also comes from resources.
			stereotypeDecorator.DefaultText = global::ZalveVex.Runtime.Schema.PatternModelDomainModel.SingletonResourceManager.GetString("ElementShapeStereotypeDecoratorDefaultText");
			stereotypeDecorator.DefaultFocusable = true;
			stereotypeDecorator.DefaultAutoSize = true;
			stereotypeDecorator.AnchoringBehavior.MinimumHeightInLines = 1;
			stereotypeDecorator.AnchoringBehavior.MinimumWidthInCharacters = 1;
			stereotypeDecorator.DefaultAccessibleState = global::System.Windows.Forms.AccessibleStates.Invisible;
			// Uses the regular font registered in InitializeResources.
			stereotypeDecorator.DefaultFontId = new global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSetResourceId("", "ShapeTextRegular7");
			shapeFields.Add(stereotypeDecorator);
			global::Microsoft.VisualStudio.Modeling.Diagrams.ImageField inheritedFromBaseDecorator = new global::Microsoft.VisualStudio.Modeling.Diagrams.ImageField("InheritedFromBaseDecorator");
			// The image is loaded from a resource object and converted with ImageHelper.GetImage.
			inheritedFromBaseDecorator.DefaultImage = global::Microsoft.VisualStudio.Modeling.Diagrams.ImageHelper.GetImage(global::ZalveVex.Runtime.Schema.PatternModelDomainModel.SingletonResourceManager.GetObject("ElementShapeInheritedFromBaseDecoratorDefaultImage"));
			shapeFields.Add(inheritedFromBaseDecorator);
			// A chevron button field; InitializeDecorators later casts it to ToggleButtonField, so
			// it must stay a toggle-button type.
			global::Microsoft.VisualStudio.Modeling.Diagrams.ChevronButtonField expandCollapseDecorator = new global::Microsoft.VisualStudio.Modeling.Diagrams.ChevronButtonField("ExpandCollapseDecorator");
			// Neither selectable nor focusable, so clicking the chevron should not move selection
			// or focus to it.
			expandCollapseDecorator.DefaultSelectable = false;
			expandCollapseDecorator.DefaultFocusable = false;
			shapeFields.Add(expandCollapseDecorator);
		}
		
		/// <summary>
		/// Initializes decorators to be used by the shape.
		/// </summary>
		/// <param name="shapeFields">Shape Fields</param>
		/// <param name="decorators">Decorators</param>
		protected override void InitializeDecorators(global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> shapeFields, global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator> decorators)
		{
			// Base decorators come first; each decorator below wraps the shape field of the same
			// name created in InitializeShapeFields.
			base.InitializeDecorators(shapeFields, decorators);
			global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField nameShapeField = FindShapeField(shapeFields, "NameDecorator");
			// Anchored at the inner top-left, offset 0.225 across and 0.05 down, which leaves room
			// on the left for the image decorator.
			global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator nameDecorator = new global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeDecorator(nameShapeField, global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeDecoratorPosition.InnerTopLeft, new global::Microsoft.VisualStudio.Modeling.Diagrams.PointD(0.225, 0.05));
			decorators.Add(nameDecorator);
			global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField stereotypeShapeField = FindShapeField(shapeFields, "StereotypeDecorator");
			// Same horizontal offset as the name but 0.2 down, placing the stereotype 0.15 below
			// the name.
			global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator stereotypeDecorator = new global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeDecorator(stereotypeShapeField, global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeDecoratorPosition.InnerTopLeft, new global::Microsoft.VisualStudio.Modeling.Diagrams.PointD(0.225, 0.2));
			decorators.Add(stereotypeDecorator);
			global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField inheritedFromBaseShapeField = FindShapeField(shapeFields, "InheritedFromBaseDecorator");
			// Image at the inner top-left, offset 0.0225 across and 0 down, to the left of both
			// text decorators at 0.225.
			global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator inheritedFromBaseDecorator = new global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeDecorator(inheritedFromBaseShapeField, global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeDecoratorPosition.InnerTopLeft, new global::Microsoft.VisualStudio.Modeling.Diagrams.PointD(0.0225, 0));
			decorators.Add(inheritedFromBaseDecorator);
			// The cast succeeds because the field registered under this name is the
			// ChevronButtonField added in InitializeShapeFields.
			global::Microsoft.VisualStudio.Modeling.Diagrams.ToggleButtonField expandCollapseShapeField = ((global::Microsoft.VisualStudio.Modeling.Diagrams.ToggleButtonField)(FindShapeField(shapeFields, "ExpandCollapseDecorator")));
			// The expand/collapse decorator is built with this shape's store, sits at the inner
			// top-right, and has no offset.
			global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator expandCollapseDecorator = new global::Microsoft.VisualStudio.Modeling.Diagrams.ExpandCollapseDecorator(this.Store, expandCollapseShapeField, global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeDecoratorPosition.InnerTopRight, global::Microsoft.VisualStudio.Modeling.Diagrams.PointD.Empty);
			decorators.Add(expandCollapseDecorator);
		}
		#endregion
		
		#region Compartments
		
		/// <summary>
		/// Static and shared; built once by GetCompartmentDescriptions.
		/// </summary>
		private static global::Microsoft.VisualStudio.Modeling.Diagrams.CompartmentDescription[] compartmentDescriptions;
		
		/// <summary>
		/// Static map from element type to compartment mappings, built on the first call to
		/// GetCompartmentMappings with a single key, ElementSchema.
		/// </summary>
		private static global::System.Collections.Generic.Dictionary<global::System.Type, global::Microsoft.VisualStudio.Modeling.Diagrams.CompartmentMapping[]> compartmentMappings;
		
		/// <summary>
		/// Gets whether the header of a single compartment is shown.
		/// </summary>
		public override bool IsSingleCompartmentHeaderVisible
		{
			get
			{
				// A header is shown even when there is only one compartment.
				return true;
			}
		}
		
		/// <summary>
		/// Override in derived classes to create a list of compartments owned by this shape.
		/// </summary>
		/// <returns>List of CompartmentDescription</returns>
		/// <remarks>
		/// This method is called once for all shapes of this type.  The number of
		/// informational compartments must not vary between shapes.
		/// The IsVisible flags can toggle at runtime by overriding CompartmentAttachmentDecorator.PositionCompartmentColumns().
		/// Each table must have unique column heading titles.
		/// Each table must have no more than one column for each property of the underlying domain class.
		/// Separators can be used in place of— or in addition to— rulers.
		/// Height of each compartment can be influenced with MinimumHeightInLines
		/// The width of each compartment can be influenced with MaximumWidthInCharacters
		/// </remarks>
		public override global::Microsoft.VisualStudio.Modeling.Diagrams.CompartmentDescription[] GetCompartmentDescriptions()
		{
			// Built once and shared; later calls return the same array regardless of which shape
			// calls.
			if ((compartmentDescriptions == null))
			{
				// Parent descriptions are kept first so the three added here follow them.
				global::Microsoft.VisualStudio.Modeling.Diagrams.CompartmentDescription[] parentDescriptions = base.GetCompartmentDescriptions();
				int parentDescriptionsLength = 0;
				// A null parent array is treated as length 0.
				if ((parentDescriptions != null))
				{
					parentDescriptionsLength = parentDescriptions.Length;
				}
				// The array's element type is ElementListCompartmentDescription, so parent
				// descriptions must also be of that type or CopyTo throws. Example: with 2 parent
				// descriptions the array has 5 slots, and the three added here go into slots 2, 3
				// and 4.
				compartmentDescriptions = new global::Microsoft.VisualStudio.Modeling.Diagrams.ElementListCompartmentDescription[(3 + parentDescriptionsLength)];
				if ((parentDescriptions != null))
				{
					parentDescriptions.CopyTo(compartmentDescriptions, 0);
				}
				// Titles come from resources, while the names Properties, LaunchPoints and
				// Automation are the keys shared with the mappings in GetCompartmentMappings.
				string compartmentTitle = global::ZalveVex.Runtime.Schema.PatternModelDomainModel.SingletonResourceManager.GetString("ElementShapePropertiesTitle");
				// The Properties title is light gray and its body white; the false flags are left
				// unchanged for all three descriptions.
				global::Microsoft.VisualStudio.Modeling.Diagrams.CompartmentDescription compartmentDescription = new global::Microsoft.VisualStudio.Modeling.Diagrams.ElementListCompartmentDescription("Properties", compartmentTitle, global::System.Drawing.Color.FromKnownColor(global::System.Drawing.KnownColor.LightGray), false, global::System.Drawing.Color.FromKnownColor(global::System.Drawing.KnownColor.White), false, null, null, false);
				compartmentDescriptions[parentDescriptionsLength] = compartmentDescription;
				compartmentTitle = global::ZalveVex.Runtime.Schema.PatternModelDomainModel.SingletonResourceManager.GetString("ElementShapeLaunchPointsTitle");
				// LaunchPoints uses an opaque ARGB title color instead of a known color, with a
				// white body.
				compartmentDescription = new global::Microsoft.VisualStudio.Modeling.Diagrams.ElementListCompartmentDescription("LaunchPoints", compartmentTitle, global::System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234))))), false, global::System.Drawing.Color.FromKnownColor(global::System.Drawing.KnownColor.White), false, null, null, false);
				compartmentDescriptions[(parentDescriptionsLength + 1)] = compartmentDescription;
				compartmentTitle = global::ZalveVex.Runtime.Schema.PatternModelDomainModel.SingletonResourceManager.GetString("ElementShapeAutomationTitle");
				// Automation uses the same title and body colors as LaunchPoints.
				compartmentDescription = new global::Microsoft.VisualStudio.Modeling.Diagrams.ElementListCompartmentDescription("Automation", compartmentTitle, global::System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(234)))), ((int)(((byte)(234)))), ((int)(((byte)(234))))), false, global::System.Drawing.Color.FromKnownColor(global::System.Drawing.KnownColor.White), false, null, null, false);
				compartmentDescriptions[(parentDescriptionsLength + 2)] = compartmentDescription;
			}
			// Returns the shared array on this call and on every later call.
			return compartmentDescriptions;
		}
		
		/// <summary>
		/// Exposes the mappings to the base CustomizableShapeClass.
		/// </summary>
		protected override global::Microsoft.VisualStudio.Modeling.Diagrams.CompartmentMapping[] GetCompartmentMappings(global::System.Type melType)
		{
			// A null type is rejected before the shared map is touched.
			if ((melType == null))
			{
				throw new global::System.ArgumentNullException("melType");
			}
			// The map is built once, with a single entry for ElementSchema.
			if ((compartmentMappings == null))
			{
				compartmentMappings = new System.Collections.Generic.Dictionary<System.Type, Microsoft.VisualStudio.Modeling.Diagrams.CompartmentMapping[]>();
				// Parent mappings for ElementSchema are copied first so that the three added here
				// follow them.
				global::Microsoft.VisualStudio.Modeling.Diagrams.CompartmentMapping[] parentCompartmentMappings = base.GetCompartmentMappings(typeof(ElementSchema));
				int parentCompartmentMappingsLength = 0;
				if ((parentCompartmentMappings != null))
				{
					parentCompartmentMappingsLength = parentCompartmentMappings.Length;
				}
				// Sized as the parent count plus 3; example: with no parent mappings, the array
				// holds Properties at 0, Automation at 1 and LaunchPoints at 2.
				global::Microsoft.VisualStudio.Modeling.Diagrams.CompartmentMapping[] currentCompartmentMappings = new global::Microsoft.VisualStudio.Modeling.Diagrams.CompartmentMapping[(3 + parentCompartmentMappingsLength)];
				if ((parentCompartmentMappings != null))
				{
					parentCompartmentMappings.CopyTo(currentCompartmentMappings, 0);
				}
				// Lists PropertySchema items labeled by their Name property; the compartment name
				// must match the description created in GetCompartmentDescriptions.
				currentCompartmentMappings[parentCompartmentMappingsLength] = new global::Microsoft.VisualStudio.Modeling.Diagrams.ElementListCompartmentMapping("Properties", global::ZalveVex.Runtime.Schema.NamedElementSchema.NameDomainPropertyId, global::ZalveVex.Runtime.Schema.PropertySchema.DomainClassId, new global::Microsoft.VisualStudio.Modeling.Diagrams.ElementListGetter(GetElementsFromElementSchemaForProperties), null, null, null);
				// Automation and LaunchPoints both list AutomationSettingsSchema items; only their
				// getter functions differ.
				currentCompartmentMappings[(parentCompartmentMappingsLength + 1)] = new global::Microsoft.VisualStudio.Modeling.Diagrams.ElementListCompartmentMapping("Automation", global::ZalveVex.Runtime.Schema.NamedElementSchema.NameDomainPropertyId, global::ZalveVex.Runtime.Schema.AutomationSettingsSchema.DomainClassId, new global::Microsoft.VisualStudio.Modeling.Diagrams.ElementListGetter(GetElementsFromElementSchemaForAutomation), null, null, null);
				currentCompartmentMappings[(parentCompartmentMappingsLength + 2)] = new global::Microsoft.VisualStudio.Modeling.Diagrams.ElementListCompartmentMapping("LaunchPoints", global::ZalveVex.Runtime.Schema.NamedElementSchema.NameDomainPropertyId, global::ZalveVex.Runtime.Schema.AutomationSettingsSchema.DomainClassId, new global::Microsoft.VisualStudio.Modeling.Diagrams.ElementListGetter(GetElementsFromElementSchemaForLaunchPoints), null, null, null);
				compartmentMappings.Add(typeof(ElementSchema), currentCompartmentMappings);
			}
			global::Microsoft.VisualStudio.Modeling.Diagrams.CompartmentMapping[] compartmentMapping;
			// An exact type match returns immediately.
			if (compartmentMappings.TryGetValue(melType, out compartmentMapping))
			{
				return compartmentMapping;
			}
			else
			{
				// Find the closet match in registry and return that, 
				// or if none found, use the base class.
				global::System.Type closestMatch = null;
				// Otherwise the most derived registered type that melType is assignable to is
				// chosen; a candidate replaces the current pick only when it derives from it.
				foreach (global::System.Type type in compartmentMappings.Keys)
				{
					// Example: a type derived from ElementSchema is not a key itself, but
					// ElementSchema is assignable from it, so ElementSchema's mappings are
					// returned.
					if (type.IsAssignableFrom(melType))
 					{
						if ((closestMatch == null) 
							|| (closestMatch.IsAssignableFrom(type)))
						{
							closestMatch = type;
						}
 					}
				}
				if (closestMatch != null)
				{
					// Returns the shared array for the closest registered ancestor.
					return compartmentMappings[closestMatch];
				}
				else return new global::Microsoft.VisualStudio.Modeling.Diagrams.CompartmentMapping[0];
			}
		}
		
		/// <summary>
		/// Maps domain data for the Properties compartment.
		/// </summary>
		internal static global::System.Collections.IList GetElementsFromElementSchemaForProperties(global::Microsoft.VisualStudio.Modeling.ModelElement rootElement)
		{
			// The root element must be a PatternElementSchema, or this cast throws
			// InvalidCastException.
			global::ZalveVex.Runtime.Schema.PatternElementSchema element = ((global::ZalveVex.Runtime.Schema.PatternElementSchema)(rootElement));
			// Map a LinkedElementCollection to Properties.
			global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<PropertySchema> links = element.Properties;
			// Every linked property passes the filter; the Name of each property is handed to
			// ShapeExtensions with it.
			return FilterElementsFromElementSchemaForProperties(links);
		}
		
		/// <summary>
		/// Maps domain data for the Automation compartment.
		/// </summary>
		internal static global::System.Collections.IList GetElementsFromElementSchemaForAutomation(global::Microsoft.VisualStudio.Modeling.ModelElement rootElement)
		{
			// Same cast precondition as the other getters: the root element must be a
			// PatternElementSchema.
			global::ZalveVex.Runtime.Schema.PatternElementSchema element = ((global::ZalveVex.Runtime.Schema.PatternElementSchema)(rootElement));
			// Map a LinkedElementCollection to Automation.
			global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<AutomationSettingsSchema> links = element.AutomationSettings;
			// Reads the same AutomationSettings collection as the LaunchPoints getter; the filter
			// decides which entries appear in this compartment.
			return FilterElementsFromElementSchemaForAutomation(links);
		}
		
		/// <summary>
		/// Maps domain data for the LaunchPoints compartment.
		/// </summary>
		internal static global::System.Collections.IList GetElementsFromElementSchemaForLaunchPoints(global::Microsoft.VisualStudio.Modeling.ModelElement rootElement)
		{
			// The root element must be a PatternElementSchema for this cast to succeed.
			global::ZalveVex.Runtime.Schema.PatternElementSchema element = ((global::ZalveVex.Runtime.Schema.PatternElementSchema)(rootElement));
			// Map a LinkedElementCollection to LaunchPoints.
			global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<AutomationSettingsSchema> links = element.AutomationSettings;
			// Same source collection as the Automation compartment, but with a different
			// classification filter.
			return FilterElementsFromElementSchemaForLaunchPoints(links);
		}

		private static global::System.Collections.IList FilterElementsFromElementSchemaForLaunchPoints(global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::ZalveVex.Runtime.Schema.AutomationSettingsSchema> result)
		{
			// Keeps only settings classified as LaunchPoints and passes AutomationType joined with
			// Name as the second argument. Example: type "Command" and name "Run" give
			// "CommandRun".
			return ShapeExtensions.FilterElementsFromCompartment(result, item => item.Classification == AutomationSettingsClassification.LaunchPoints,
								   item => item.AutomationType + item.Name);
		}

		private static global::System.Collections.IList FilterElementsFromElementSchemaForAutomation(global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::ZalveVex.Runtime.Schema.AutomationSettingsSchema> result)
		{
			// Keeps only settings classified as Automation, so a setting shows in either the
			// Automation or the LaunchPoints compartment according to its Classification.
			return ShapeExtensions.FilterElementsFromCompartment(result, item => item.Classification == AutomationSettingsClassification.Automation,
								   item => item.AutomationType + item.Name);
		}

		private static global::System.Collections.IList FilterElementsFromElementSchemaForProperties(global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::ZalveVex.Runtime.Schema.PropertySchema> result)
		{
            // The predicate accepts every item, so all linked properties are kept, each paired
            // with its Name.
            return ShapeExtensions.FilterElementsFromCompartment(result, item => true,
                                   item => item.Name);
		}
        #endregion
    }
	
}
