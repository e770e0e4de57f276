/*
 * Defines an abstract diagram port shape that draws a gradient-filled box with a centred name text
 * field and seven small status images, and stores four domain properties: three tailoring colors
 * and a layout flag. The style set, shape field list and decorator list are each built on first
 * read and cached in static fields, so every instance of the class shares them. When the base
 * class creates these objects, it calls back into InitializeResources, InitializeShapeFields and
 * InitializeDecorators below. Decorators find their shape fields by name, so the names used in
 * those two methods must match. Each domain property is read straight from a private storage field
 * and written through a singleton handler, which raises change notifications only when the new
 * value differs.
 */
namespace ZalveVex.Runtime.Schema
{
	/// <summary>
	/// ViewShapeBase shape - should only be used as the base class for a shape
	/// </summary>
	[global::Microsoft.VisualStudio.Modeling.DomainObjectId("bc4bc41e-9104-45be-b98b-ee0caf55331f")]
	[global::Microsoft.VisualStudio.Modeling.DomainModelOwner(typeof(global::ZalveVex.Runtime.Schema.PatternModelDomainModel))]
	[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("ZalveVex.Runtime.Schema.ViewShape.DisplayName", typeof(global::ZalveVex.Runtime.Schema.PatternModelDomainModel), "ZalveVex.Runtime.Schema.GeneratedCode.DomainModelResx.gen"), global::Microsoft.VisualStudio.Modeling.Design.DescriptionResource("ZalveVex.Runtime.Schema.ViewShape.Description", typeof(global::ZalveVex.Runtime.Schema.PatternModelDomainModel), "ZalveVex.Runtime.Schema.GeneratedCode.DomainModelResx.gen")]
	internal abstract class ViewShapeBase : global::Microsoft.VisualStudio.Modeling.Diagrams.Port
	{
		#region Fields

		/// <summary>
		/// Shared by every instance of the class because it is static; built on the first
		/// ClassStyleSet read and never reset in this class.
		/// </summary>
		private static global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet classStyleSet;
		/// <summary>
		/// Shared shape field list, filled once by InitializeShapeFields through the base
		/// CreateShapeFields call in the ShapeFields getter.
		/// </summary>
		private static global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> shapeFields;
		/// <summary>
		/// Shared decorator list; until some instance reads Decorators it stays null, and
		/// FindViewShapeDecorator returns null.
		/// </summary>
		private static global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator> decorators;
		/// <summary>
		/// Backing delegate for DecoratorsInitialized; static, so subscribers hear about the single
		/// build of the shared decorator list rather than about each shape.
		/// </summary>
		private static global::System.EventHandler decoratorsInitialized;

		#endregion


		#region Properties

		/// <summary>
		/// Return a StyleSet that all ViewShapeBase instances will share.
		/// </summary>
		protected override global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet ClassStyleSet
		{
			get
			{
				// Only the first read builds the set; later reads on any instance get the same
				// object, so a change to it affects all shapes of this class.
				if (classStyleSet == null)
				{
					// CreateClassStyleSet passes the new set to InitializeResources, where the
					// outline pen, background brush and bold italic font are overridden.
					classStyleSet = this.CreateClassStyleSet();
				}
				return classStyleSet;
			}
		}

		/// <summary>
		/// Retrieve the list of shape fields associated with this shape.
		/// </summary>
		public override global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> ShapeFields
		{
			get
			{
				if (shapeFields == null)
				{
					// Calling the base implementation still reaches the InitializeShapeFields
					// override below, because that method is virtual and is invoked from inside
					// CreateShapeFields.
					shapeFields = base.CreateShapeFields();
				}
				return shapeFields;
			}
		}

		#endregion

		#region Functions

		/// <summary>
		/// Event that is fired when decorators are initialized
		/// </summary>
		public static event global::System.EventHandler DecoratorsInitialized
		{
			add
			{
				global::System.EventHandler prevHandler;
				// Start from the delegate as it is now; the loop below retries if another add or
				// remove changes the field before the store.
				global::System.EventHandler currentHandler = decoratorsInitialized;
				do
				{
					prevHandler = currentHandler;
					// Delegate.Combine returns a new delegate, so the current field value is left
					// untouched until the exchange succeeds.
					global::System.EventHandler newHandler = (global::System.EventHandler)global::System.Delegate.Combine(prevHandler, value);
					// Stores newHandler only if the field still holds prevHandler, and returns
					// what the field held. Example: field is A, adding B builds A+B; if the field
					// is still A, it becomes A+B; if it was changed to C meanwhile, C comes back
					// and the loop retries with C+B.
					currentHandler = global::System.Threading.Interlocked.CompareExchange(ref decoratorsInitialized, newHandler, prevHandler);
				}while (currentHandler != prevHandler);
			}
			remove
			{
				global::System.EventHandler prevHandler;
				// Same retry pattern as add, so a removal is not lost when another subscription
				// changes the field at the same time.
				global::System.EventHandler currentHandler = decoratorsInitialized;
				do
				{
					prevHandler = currentHandler;
					// Delegate.Remove drops the last occurrence of value; if value was never
					// added, the result equals prevHandler and the exchange writes back the same
					// delegate.
					global::System.EventHandler newHandler = (global::System.EventHandler)global::System.Delegate.Remove(prevHandler, value);
					currentHandler = global::System.Threading.Interlocked.CompareExchange(ref decoratorsInitialized, newHandler, prevHandler);
				}while (currentHandler != prevHandler);
			}
		}
		
		
		/// <summary>
		/// Return the list of decorators that should be used by this element.
		/// </summary>
		public override global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator> Decorators
		{
			get
			{
				if (decorators == null)
				{
					// CreateDecorators fills the list through InitializeDecorators, which reads
					// ShapeFields, so the shape field list is built first if no one has read it
					// yet.
					decorators = this.CreateDecorators();
					// Copying to a local means the null check and the call use the same delegate,
					// even if a remove runs between them.
					global::System.EventHandler handler = decoratorsInitialized;
					if (handler != null)
					{
						// Raised only on the read that builds the list, with the instance that
						// triggered the build as sender; later subscribers are not called back for
						// a list that already exists.
						handler(this, global::System.EventArgs.Empty);
					}
				}
				return decorators;
			}
		}
		/// <summary>
		/// Find a decorator in ViewShapeBase.Decorators by name
		/// Returns null if the decorator is not found, or if ViewShapeBase.Decorators has not been initialized.
		/// </summary>
        public static global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator FindViewShapeDecorator(string decoratorName)
        {
			// Static lookup over the shared list; it needs no instance, but it finds nothing
			// before some shape has read Decorators.
			if (decorators == null) return null;
            // Matches by decorator name, for example "NameDecorator" or
            // "CustomizationTrueEnabledDecorator" as registered in InitializeShapeFields.
            return Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindDecorator(decorators, decoratorName);
        }
		
		/// <summary>
		/// Gives derived classes the opportunity to initialize any additional state that relies on the instance being created.
		/// </summary>
		public override void OnInitialize()
		{
			// Base initialization runs first; reading Decorators next may build the shared list if
			// this is the first instance to ask for it.
			base.OnInitialize();
			foreach (global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator decorator in this.Decorators)
			{
				// Only decorators that report they need a host shape are configured; the others
				// are drawn directly from their shape field.
				if (decorator.RequiresHost)
				{
					decorator.ConfigureHostShape(this);
				}
			}
		}
		/// <summary>
		/// DefaultSize for ViewShapeBase
		/// </summary>
		public override global::Microsoft.VisualStudio.Modeling.Diagrams.SizeD DefaultSize
		{
			get
			{
				// Width is eight times the height, which gives a long strip that fits one line of
				// the 10pt name text.
				return new global::Microsoft.VisualStudio.Modeling.Diagrams.SizeD(2f, 0.25f); // 2" X 0.25"
			}
		}
		
		/// <summary>
		/// Initialize resources specific to this shape.
		/// </summary>
		/// <param name="classStyleSet">StyleSet for this shape class.</param>
		protected override void InitializeResources(global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet classStyleSet)
		{
			// The base resources are set up first, so the overrides below replace its outline pen
			// and background brush rather than being replaced by them.
			base.InitializeResources(classStyleSet);
  
			global::Microsoft.VisualStudio.Modeling.Diagrams.PenSettings penSettings;
			global::Microsoft.VisualStudio.Modeling.Diagrams.BrushSettings brushSettings;
			global::Microsoft.VisualStudio.Modeling.Diagrams.FontSettings fontSettings;
  
			// Resources for ShapeOutline
			penSettings = new global::Microsoft.VisualStudio.Modeling.Diagrams.PenSettings();
			penSettings.Color = global::System.Drawing.Color.FromKnownColor(global::System.Drawing.KnownColor.DarkGray);
			// Pen width is in the same units as DefaultSize, so 0.01 is a two-hundredth of the
			// shape's width.
			penSettings.Width = 0.01f;
			classStyleSet.OverridePen(global::Microsoft.VisualStudio.Modeling.Diagrams.DiagramPens.ShapeOutline, penSettings);
			// Resources for ShapeBackground
			brushSettings = new global::Microsoft.VisualStudio.Modeling.Diagrams.BrushSettings();
			// WhiteSmoke matches the default of the TailoringFillColor property, and the DarkGray
			// outline above matches TailoringOutlineColor.
			brushSettings.Color = global::System.Drawing.Color.FromKnownColor(global::System.Drawing.KnownColor.WhiteSmoke);
			classStyleSet.OverrideBrush(global::Microsoft.VisualStudio.Modeling.Diagrams.DiagramBrushes.ShapeBackground, brushSettings);

			// *** Fonts ***
			fontSettings = new global::Microsoft.VisualStudio.Modeling.Diagrams.FontSettings();
			fontSettings.Style = global::System.Drawing.FontStyle.Italic | global::System.Drawing.FontStyle.Bold;
			// Font size is in inches: 10 points divided by 72 points per inch gives 0.1388889.
			fontSettings.Size = 0.1388889f; // 10pt
			// Registers the font under the id "ShapeTextBold, Italic10", built on the ShapeText
			// font; the name decorator refers to it by the same id in InitializeShapeFields.
			classStyleSet.AddFont(new global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSetResourceId("", "ShapeTextBold, Italic10"), global::Microsoft.VisualStudio.Modeling.Diagrams.DiagramFonts.ShapeText, fontSettings);
		}
		/// <summary>
		/// HasBackgroundGradient property
		/// </summary>
		public override bool HasBackgroundGradient
		{
			get
			{
				// Returning true makes the background use the gradient mode returned by
				// BackgroundGradientMode instead of a flat fill.
				return true;
			}
		}
		
		/// <summary>
		/// BackgroundGradientMode property
		/// </summary>
		public override global::System.Drawing.Drawing2D.LinearGradientMode BackgroundGradientMode
		{
			get
			{
				// ForwardDiagonal runs the gradient from the top-left corner to the bottom-right
				// corner of the shape.
				return global::System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
			}
		}
		
		/// <summary>
		/// Initialize the list of shape fields used by ViewShapeBase.
		/// </summary>
		/// <param name="shapeFields">List of shape fields to fill.</param>
		protected override void InitializeShapeFields(global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> shapeFields)
		{
			// Base fields are added first; the names given below are the keys that
			// InitializeDecorators passes to FindShapeField.
			base.InitializeShapeFields(shapeFields);
			global::Microsoft.VisualStudio.Modeling.Diagrams.TextField  nameDecorator;
			nameDecorator = new global::Microsoft.VisualStudio.Modeling.Diagrams.TextField("NameDecorator");
			// Default text is looked up in the model's resources by key; ResourceManager.GetString
			// returns null when the key is absent.
			nameDecorator.DefaultText = global::ZalveVex.Runtime.Schema.PatternModelDomainModel.SingletonResourceManager.GetString("ViewShapeNameDecoratorDefaultText");
			// Focusable so the name field can receive focus, and auto-sized so it grows with its
			// text.
			nameDecorator.DefaultFocusable = true;
			nameDecorator.DefaultAutoSize = true;
			// The field never shrinks below one line of height or one character of width, even for
			// empty text.
			nameDecorator.AnchoringBehavior.MinimumHeightInLines = 1f;
			nameDecorator.AnchoringBehavior.MinimumWidthInCharacters = 1f;
			// Marks the field as invisible to accessibility clients, while it is still drawn on
			// the diagram.
			nameDecorator.DefaultAccessibleState = global::System.Windows.Forms.AccessibleStates.Invisible;
			// Must name the same resource id that InitializeResources registered for the bold
			// italic 10pt font.
			nameDecorator.DefaultFontId = new global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSetResourceId("", "ShapeTextBold, Italic10"); 
			shapeFields.Add(nameDecorator);
			// One image field for the inherited state, followed by six customization images that
			// pair True, False and Inherited with Enabled and Disabled.
			global::Microsoft.VisualStudio.Modeling.Diagrams.ImageField inheritedFromBaseDecorator;
			inheritedFromBaseDecorator = new global::Microsoft.VisualStudio.Modeling.Diagrams.ImageField("InheritedFromBaseDecorator");
			// The resource is read as a plain object by key and turned into an image by
			// ImageHelper.GetImage.
			inheritedFromBaseDecorator.DefaultImage = global::Microsoft.VisualStudio.Modeling.Diagrams.ImageHelper.GetImage(global::ZalveVex.Runtime.Schema.PatternModelDomainModel.SingletonResourceManager.GetObject("ViewShapeInheritedFromBaseDecoratorDefaultImage"));
			shapeFields.Add(inheritedFromBaseDecorator);
			global::Microsoft.VisualStudio.Modeling.Diagrams.ImageField customizationTrueEnabledDecorator;
			customizationTrueEnabledDecorator = new global::Microsoft.VisualStudio.Modeling.Diagrams.ImageField("CustomizationTrueEnabledDecorator");
			// Each customization field differs only in its name and its resource key; all six are
			// added to the list.
			customizationTrueEnabledDecorator.DefaultImage = global::Microsoft.VisualStudio.Modeling.Diagrams.ImageHelper.GetImage(global::ZalveVex.Runtime.Schema.PatternModelDomainModel.SingletonResourceManager.GetObject("ViewShapeCustomizationTrueEnabledDecoratorDefaultImage"));
			shapeFields.Add(customizationTrueEnabledDecorator);
			global::Microsoft.VisualStudio.Modeling.Diagrams.ImageField customizationTrueDisabledDecorator;
			customizationTrueDisabledDecorator = new global::Microsoft.VisualStudio.Modeling.Diagrams.ImageField("CustomizationTrueDisabledDecorator");
			customizationTrueDisabledDecorator.DefaultImage = global::Microsoft.VisualStudio.Modeling.Diagrams.ImageHelper.GetImage(global::ZalveVex.Runtime.Schema.PatternModelDomainModel.SingletonResourceManager.GetObject("ViewShapeCustomizationTrueDisabledDecoratorDefaultImage"));
			shapeFields.Add(customizationTrueDisabledDecorator);
			global::Microsoft.VisualStudio.Modeling.Diagrams.ImageField customizationFalseEnabledDecorator;
			customizationFalseEnabledDecorator = new global::Microsoft.VisualStudio.Modeling.Diagrams.ImageField("CustomizationFalseEnabledDecorator");
			customizationFalseEnabledDecorator.DefaultImage = global::Microsoft.VisualStudio.Modeling.Diagrams.ImageHelper.GetImage(global::ZalveVex.Runtime.Schema.PatternModelDomainModel.SingletonResourceManager.GetObject("ViewShapeCustomizationFalseEnabledDecoratorDefaultImage"));
			shapeFields.Add(customizationFalseEnabledDecorator);
			global::Microsoft.VisualStudio.Modeling.Diagrams.ImageField customizationFalseDisabledDecorator;
			customizationFalseDisabledDecorator = new global::Microsoft.VisualStudio.Modeling.Diagrams.ImageField("CustomizationFalseDisabledDecorator");
			customizationFalseDisabledDecorator.DefaultImage = global::Microsoft.VisualStudio.Modeling.Diagrams.ImageHelper.GetImage(global::ZalveVex.Runtime.Schema.PatternModelDomainModel.SingletonResourceManager.GetObject("ViewShapeCustomizationFalseDisabledDecoratorDefaultImage"));
			shapeFields.Add(customizationFalseDisabledDecorator);
			global::Microsoft.VisualStudio.Modeling.Diagrams.ImageField customizationInheritedEnabledDecorator;
			customizationInheritedEnabledDecorator = new global::Microsoft.VisualStudio.Modeling.Diagrams.ImageField("CustomizationInheritedEnabledDecorator");
			customizationInheritedEnabledDecorator.DefaultImage = global::Microsoft.VisualStudio.Modeling.Diagrams.ImageHelper.GetImage(global::ZalveVex.Runtime.Schema.PatternModelDomainModel.SingletonResourceManager.GetObject("ViewShapeCustomizationInheritedEnabledDecoratorDefaultImage"));
			shapeFields.Add(customizationInheritedEnabledDecorator);
			global::Microsoft.VisualStudio.Modeling.Diagrams.ImageField customizationInheritedDisabledDecorator;
			customizationInheritedDisabledDecorator = new global::Microsoft.VisualStudio.Modeling.Diagrams.ImageField("CustomizationInheritedDisabledDecorator");
			customizationInheritedDisabledDecorator.DefaultImage = global::Microsoft.VisualStudio.Modeling.Diagrams.ImageHelper.GetImage(global::ZalveVex.Runtime.Schema.PatternModelDomainModel.SingletonResourceManager.GetObject("ViewShapeCustomizationInheritedDisabledDecoratorDefaultImage"));
			shapeFields.Add(customizationInheritedDisabledDecorator);
		}
		
		/// <summary>
		/// Initialize the list of decorators
		/// </summary>
		/// <param name="shapeFields">List of shape fields to associate with decorators.</param>
		/// <param name="decorators">List of decorators to initialize for the shape.</param>
		protected override void InitializeDecorators(global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> shapeFields, global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator> decorators)
		{
			// Base decorators first; each lookup below uses the shape field names added in
			// InitializeShapeFields, so renaming one side without the other breaks the pairing.
			base.InitializeDecorators(shapeFields, decorators);
			global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField tempShapeField;
			global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator newDecorator;
			tempShapeField = global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindShapeField(shapeFields, "NameDecorator");
			// The name text is centred in the shape with no offset, since PointD.Empty is (0, 0).
			newDecorator = new global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeDecorator(tempShapeField, global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeDecoratorPosition.Center, global::Microsoft.VisualStudio.Modeling.Diagrams.PointD.Empty);
			decorators.Add(newDecorator);
			tempShapeField = global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindShapeField(shapeFields, "InheritedFromBaseDecorator");
			// The inherited image sits at the inner top-left, shifted 0.0225 right and 0.025 up.
			newDecorator = new global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeDecorator(tempShapeField, global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeDecoratorPosition.InnerTopLeft, new global::Microsoft.VisualStudio.Modeling.Diagrams.PointD(0.0225, -0.025));
			decorators.Add(newDecorator);
			tempShapeField = global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindShapeField(shapeFields, "CustomizationTrueEnabledDecorator");
			// All six customization images share the offset (0.1925, -0.025), so they occupy one
			// spot 0.1925 - 0.0225 = 0.17 units to the right of the inherited image.
			newDecorator = new global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeDecorator(tempShapeField, global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeDecoratorPosition.InnerTopLeft, new global::Microsoft.VisualStudio.Modeling.Diagrams.PointD(0.1925, -0.025));
			decorators.Add(newDecorator);
			tempShapeField = global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindShapeField(shapeFields, "CustomizationTrueDisabledDecorator");
			// Same position as the other customization images; which of them shows is decided by
			// the visibility of each decorator, not by its position.
			newDecorator = new global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeDecorator(tempShapeField, global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeDecoratorPosition.InnerTopLeft, new global::Microsoft.VisualStudio.Modeling.Diagrams.PointD(0.1925, -0.025));
			decorators.Add(newDecorator);
			tempShapeField = global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindShapeField(shapeFields, "CustomizationFalseEnabledDecorator");
			newDecorator = new global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeDecorator(tempShapeField, global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeDecoratorPosition.InnerTopLeft, new global::Microsoft.VisualStudio.Modeling.Diagrams.PointD(0.1925, -0.025));
			decorators.Add(newDecorator);
			tempShapeField = global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindShapeField(shapeFields, "CustomizationFalseDisabledDecorator");
			newDecorator = new global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeDecorator(tempShapeField, global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeDecoratorPosition.InnerTopLeft, new global::Microsoft.VisualStudio.Modeling.Diagrams.PointD(0.1925, -0.025));
			decorators.Add(newDecorator);
			tempShapeField = global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindShapeField(shapeFields, "CustomizationInheritedEnabledDecorator");
			newDecorator = new global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeDecorator(tempShapeField, global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeDecoratorPosition.InnerTopLeft, new global::Microsoft.VisualStudio.Modeling.Diagrams.PointD(0.1925, -0.025));
			decorators.Add(newDecorator);
			tempShapeField = global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindShapeField(shapeFields, "CustomizationInheritedDisabledDecorator");
			newDecorator = new global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeDecorator(tempShapeField, global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeDecoratorPosition.InnerTopLeft, new global::Microsoft.VisualStudio.Modeling.Diagrams.PointD(0.1925, -0.025));
			decorators.Add(newDecorator);
		}
		/// <summary>
		/// OnBoundsFixup
		/// </summary>
		public override void OnBoundsFixup(global::Microsoft.VisualStudio.Modeling.Diagrams.BoundsFixupState fixupState, int iteration, bool createdDuringViewFixup)
		{
			// Base bounds fixup runs before host shapes are repositioned, so the decorators work
			// from this shape's updated bounds.
			base.OnBoundsFixup(fixupState, iteration, createdDuringViewFixup);
  
			// Host shapes are moved only on the first fixup pass; later iterations leave them
			// where that pass placed them.
			if (iteration == 0)
			{
				foreach (global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator decorator in this.Decorators)
				{
					if (decorator.RequiresHost)
					{
						// Each decorator that needs a host finds its host shape for this shape and
						// repositions it.
						decorator.RepositionHostShape(decorator.GetHostShape(this));
					}
				}
			}
		}
		#endregion

		#region Constructors
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="partition">Partition where new element is to be created.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the element is created.</param>
		protected ViewShapeBase(global::Microsoft.VisualStudio.Modeling.Partition partition, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
		#endregion
		/// <summary>
		/// The DomainClass id for class 'ViewShapeBase'.
		/// </summary>		
		public static readonly global::System.Guid DomainClassId = new global::System.Guid(0xbc4bc41e, 0x9104, 0x45be, 0xb9, 0x8b, 0xee, 0xc, 0xaf, 0x55, 0x33, 0x1f);
		
		/// <summary>
		/// The id of the DomainProperty 'TailoringFillColor'.
		/// </summary>		
		public static readonly global::System.Guid TailoringFillColorDomainPropertyId = new global::System.Guid(0xee96117e, 0x2f48, 0x4493, 0x9c, 0x53, 0xb7, 0xbc, 0x52, 0xfb, 0x7d, 0xbe);
		/// <summary>
		/// Storage for DomainProperty TailoringFillColor.
		/// </summary>
		private global::System.Drawing.Color tailoringFillColorPropertyStorage = global::Microsoft.VisualStudio.Modeling.SerializationUtilities.GetValue<global::System.Drawing.Color>("WhiteSmoke");
		/// <summary>
		/// Gets or sets the value of TailoringFillColor domain property.
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("ZalveVex.Runtime.Schema.ViewShape/TailoringFillColor.DisplayName", typeof(global::ZalveVex.Runtime.Schema.PatternModelDomainModel), "ZalveVex.Runtime.Schema.GeneratedCode.DomainModelResx.gen")]
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResource("ZalveVex.Runtime.Schema.ViewShape/TailoringFillColor.Description", typeof(global::ZalveVex.Runtime.Schema.PatternModelDomainModel), "ZalveVex.Runtime.Schema.GeneratedCode.DomainModelResx.gen")]
		[global::System.ComponentModel.Browsable(false)]
		[global::System.ComponentModel.ReadOnly(true)]
		[global::System.ComponentModel.DefaultValue(typeof(global::System.Drawing.Color), "WhiteSmoke")]
		[global::Microsoft.VisualStudio.Modeling.DomainObjectId("ee96117e-2f48-4493-9c53-b7bc52fb7dbe")]
		internal global::System.Drawing.Color TailoringFillColor
		{
			// The getter reads the storage field directly, without going through the handler, so a
			// read raises no events.
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return tailoringFillColorPropertyStorage;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Writes go through the handler so that change notifications fire; assigning the
				// current value does nothing.
				TailoringFillColorPropertyHandler.Instance.SetValue(this, value);
			}
		}
		#region TailoringFillColorPropertyHandler
		/// <summary>
		/// Provides access to the TailoringFillColor property handler for this domain class.
		/// </summary>
		internal sealed class TailoringFillColorPropertyHandler : global::Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler< global::ZalveVex.Runtime.Schema.ViewShapeBase, global::System.Drawing.Color>
		{
			/// <summary>
			/// The private constructor leaves Instance as the only handler object.
			/// </summary>
			private TailoringFillColorPropertyHandler()
			{
			}
			
			public override sealed global::System.Guid DomainPropertyId
			{
				[global::System.Diagnostics.DebuggerStepThrough]
				get
				{
					// Ties this handler to the TailoringFillColor property id declared above.
					return TailoringFillColorDomainPropertyId;
				}
			}
			
			public override sealed global::System.Drawing.Color GetValue(global::ZalveVex.Runtime.Schema.ViewShapeBase element)
			{
				// Casting to object before the null test compares the reference itself, so no ==
				// operator defined on the element type is used.
				if ((object)element == null) throw new global::System.ArgumentNullException("element");
				return element.tailoringFillColorPropertyStorage;
			}
			
			public override sealed void SetValue(global::ZalveVex.Runtime.Schema.ViewShapeBase element, global::System.Drawing.Color newValue)
			{
				if ((object)element == null) throw new global::System.ArgumentNullException("element");
				// Reads the old value through GetValue, which applies the same null rule as this
				// method.
				global::System.Drawing.Color oldValue = this.GetValue(element);
				// System.Drawing.Color equality compares the color's name and known-color state as
				// well as its ARGB value. For example, replacing the named WhiteSmoke with
				// Color.FromArgb of the same ARGB value still counts as a change and raises both
				// events.
				if (newValue != oldValue)
				{
					// ValueChanging is raised before the store and ValueChanged after it, so
					// listeners see the old value first and then the new one.
					this.ValueChanging(element, oldValue, newValue);
					element.tailoringFillColorPropertyStorage = newValue;
					this.ValueChanged(element, oldValue, newValue);
				}
			}
			
			/// <summary>
			/// Single shared instance that the property setter uses.
			/// </summary>
			public static readonly TailoringFillColorPropertyHandler Instance = new TailoringFillColorPropertyHandler();
		}
		#endregion
		/// <summary>
		/// The id of the DomainProperty 'TailoringTextColor'.
		/// </summary>		
		public static readonly global::System.Guid TailoringTextColorDomainPropertyId = new global::System.Guid(0xe7349707, 0xc712, 0x4bef, 0xa8, 0x1a, 0xe, 0x92, 0x6e, 0xcb, 0x92, 0x5f);
		/// <summary>
		/// Storage for DomainProperty TailoringTextColor.
		/// </summary>
		private global::System.Drawing.Color tailoringTextColorPropertyStorage = global::Microsoft.VisualStudio.Modeling.SerializationUtilities.GetValue<global::System.Drawing.Color>("DarkGray");
		/// <summary>
		/// Gets or sets the value of TailoringTextColor domain property.
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("ZalveVex.Runtime.Schema.ViewShape/TailoringTextColor.DisplayName", typeof(global::ZalveVex.Runtime.Schema.PatternModelDomainModel), "ZalveVex.Runtime.Schema.GeneratedCode.DomainModelResx.gen")]
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResource("ZalveVex.Runtime.Schema.ViewShape/TailoringTextColor.Description", typeof(global::ZalveVex.Runtime.Schema.PatternModelDomainModel), "ZalveVex.Runtime.Schema.GeneratedCode.DomainModelResx.gen")]
		[global::System.ComponentModel.Browsable(false)]
		[global::System.ComponentModel.ReadOnly(true)]
		[global::System.ComponentModel.DefaultValue(typeof(global::System.Drawing.Color), "DarkGray")]
		[global::Microsoft.VisualStudio.Modeling.DomainObjectId("e7349707-c712-4bef-a81a-0e926ecb925f")]
		internal global::System.Drawing.Color TailoringTextColor
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Returns the stored color, which starts as DarkGray, the same color as the
				// outline pen in InitializeResources.
				return tailoringTextColorPropertyStorage;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Delegates to the handler, which skips the events when the color is equal.
				TailoringTextColorPropertyHandler.Instance.SetValue(this, value);
			}
		}
		#region TailoringTextColorPropertyHandler
		/// <summary>
		/// Provides access to the TailoringTextColor property handler for this domain class.
		/// </summary>
		internal sealed class TailoringTextColorPropertyHandler : global::Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler< global::ZalveVex.Runtime.Schema.ViewShapeBase, global::System.Drawing.Color>
		{
			/// <summary>
			/// The private constructor keeps Instance as the only handler.
			/// </summary>
			private TailoringTextColorPropertyHandler()
			{
			}
			
			public override sealed global::System.Guid DomainPropertyId
			{
				[global::System.Diagnostics.DebuggerStepThrough]
				get
				{
					// Links this handler to the TailoringTextColor property id.
					return TailoringTextColorDomainPropertyId;
				}
			}
			
			public override sealed global::System.Drawing.Color GetValue(global::ZalveVex.Runtime.Schema.ViewShapeBase element)
			{
				// A null element is rejected before its storage field is touched.
				if ((object)element == null) throw new global::System.ArgumentNullException("element");
				return element.tailoringTextColorPropertyStorage;
			}
			
			public override sealed void SetValue(global::ZalveVex.Runtime.Schema.ViewShapeBase element, global::System.Drawing.Color newValue)
			{
				if ((object)element == null) throw new global::System.ArgumentNullException("element");
				global::System.Drawing.Color oldValue = this.GetValue(element);
				// The same Color equality rule applies: a named color and an unnamed color with
				// the same ARGB value count as different.
				if (newValue != oldValue)
				{
					// The order is Changing, then store, then Changed, as in the fill color
					// handler.
					this.ValueChanging(element, oldValue, newValue);
					element.tailoringTextColorPropertyStorage = newValue;
					this.ValueChanged(element, oldValue, newValue);
				}
			}
			
			/// <summary>
			/// Shared instance used by the TailoringTextColor setter.
			/// </summary>
			public static readonly TailoringTextColorPropertyHandler Instance = new TailoringTextColorPropertyHandler();
		}
		#endregion
		/// <summary>
		/// The id of the DomainProperty 'TailoringOutlineColor'.
		/// </summary>		
		public static readonly global::System.Guid TailoringOutlineColorDomainPropertyId = new global::System.Guid(0xfa2d5c11, 0x1a80, 0x438d, 0xb7, 0x57, 0x9b, 0xb1, 0x42, 0x0, 0xd0, 0x98);
		/// <summary>
		/// Storage for DomainProperty TailoringOutlineColor.
		/// </summary>
		private global::System.Drawing.Color tailoringOutlineColorPropertyStorage = global::Microsoft.VisualStudio.Modeling.SerializationUtilities.GetValue<global::System.Drawing.Color>("DarkGray");
		/// <summary>
		/// Gets or sets the value of TailoringOutlineColor domain property.
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("ZalveVex.Runtime.Schema.ViewShape/TailoringOutlineColor.DisplayName", typeof(global::ZalveVex.Runtime.Schema.PatternModelDomainModel), "ZalveVex.Runtime.Schema.GeneratedCode.DomainModelResx.gen")]
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResource("ZalveVex.Runtime.Schema.ViewShape/TailoringOutlineColor.Description", typeof(global::ZalveVex.Runtime.Schema.PatternModelDomainModel), "ZalveVex.Runtime.Schema.GeneratedCode.DomainModelResx.gen")]
		[global::System.ComponentModel.Browsable(false)]
		[global::System.ComponentModel.ReadOnly(true)]
		[global::System.ComponentModel.DefaultValue(typeof(global::System.Drawing.Color), "DarkGray")]
		[global::Microsoft.VisualStudio.Modeling.DomainObjectId("fa2d5c11-1a80-438d-b757-9bb14200d098")]
		internal global::System.Drawing.Color TailoringOutlineColor
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Direct read of the storage field; default DarkGray.
				return tailoringOutlineColorPropertyStorage;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Writes are routed through the handler so that change events are raised.
				TailoringOutlineColorPropertyHandler.Instance.SetValue(this, value);
			}
		}
		#region TailoringOutlineColorPropertyHandler
		/// <summary>
		/// Provides access to the TailoringOutlineColor property handler for this domain class.
		/// </summary>
		internal sealed class TailoringOutlineColorPropertyHandler : global::Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler< global::ZalveVex.Runtime.Schema.ViewShapeBase, global::System.Drawing.Color>
		{
			/// <summary>
			/// Only the static Instance below is ever created.
			/// </summary>
			private TailoringOutlineColorPropertyHandler()
			{
			}
			
			public override sealed global::System.Guid DomainPropertyId
			{
				[global::System.Diagnostics.DebuggerStepThrough]
				get
				{
					// Links this handler to the TailoringOutlineColor property id.
					return TailoringOutlineColorDomainPropertyId;
				}
			}
			
			public override sealed global::System.Drawing.Color GetValue(global::ZalveVex.Runtime.Schema.ViewShapeBase element)
			{
				// Throws ArgumentNullException for a null element, like the other handlers.
				if ((object)element == null) throw new global::System.ArgumentNullException("element");
				return element.tailoringOutlineColorPropertyStorage;
			}
			
			public override sealed void SetValue(global::ZalveVex.Runtime.Schema.ViewShapeBase element, global::System.Drawing.Color newValue)
			{
				if ((object)element == null) throw new global::System.ArgumentNullException("element");
				global::System.Drawing.Color oldValue = this.GetValue(element);
				// Equal colors leave storage untouched and raise no events.
				if (newValue != oldValue)
				{
					this.ValueChanging(element, oldValue, newValue);
					element.tailoringOutlineColorPropertyStorage = newValue;
					// ValueChanged runs after the new color is stored, so listeners that read the
					// property see the new value.
					this.ValueChanged(element, oldValue, newValue);
				}
			}
			
			/// <summary>
			/// Shared instance used by the TailoringOutlineColor setter.
			/// </summary>
			public static readonly TailoringOutlineColorPropertyHandler Instance = new TailoringOutlineColorPropertyHandler();
		}
		#endregion
		/// <summary>
		/// The id of the DomainProperty 'IsLayoutInitialized'.
		/// </summary>		
		public static readonly global::System.Guid IsLayoutInitializedDomainPropertyId = new global::System.Guid(0xd8291028, 0xa419, 0x457b, 0xaa, 0x23, 0x6b, 0x32, 0x44, 0xed, 0x9f, 0x5f);
		/// <summary>
		/// Storage for DomainProperty IsLayoutInitialized.
		/// </summary>
		private bool isLayoutInitializedPropertyStorage = 
			// Default
			false;
		/// <summary>
		/// Gets or sets the value of IsLayoutInitialized domain property.
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("ZalveVex.Runtime.Schema.ViewShape/IsLayoutInitialized.DisplayName", typeof(global::ZalveVex.Runtime.Schema.PatternModelDomainModel), "ZalveVex.Runtime.Schema.GeneratedCode.DomainModelResx.gen")]
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResource("ZalveVex.Runtime.Schema.ViewShape/IsLayoutInitialized.Description", typeof(global::ZalveVex.Runtime.Schema.PatternModelDomainModel), "ZalveVex.Runtime.Schema.GeneratedCode.DomainModelResx.gen")]
		[global::System.ComponentModel.Browsable(false)]
		[global::System.ComponentModel.ReadOnly(true)]
		[global::Microsoft.VisualStudio.Modeling.DomainObjectId("d8291028-a419-457b-aa23-6b3244ed9f5f")]
		internal bool IsLayoutInitialized
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Starts false; no code in this class sets it, so it changes only when a caller
				// assigns it.
				return isLayoutInitializedPropertyStorage;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Goes through the handler, so a change from false to true raises Changing and
				// then Changed, while a repeated true is ignored.
				IsLayoutInitializedPropertyHandler.Instance.SetValue(this, value);
			}
		}
		#region IsLayoutInitializedPropertyHandler
		/// <summary>
		/// Provides access to the IsLayoutInitialized property handler for this domain class.
		/// </summary>
		internal sealed class IsLayoutInitializedPropertyHandler : global::Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler< global::ZalveVex.Runtime.Schema.ViewShapeBase, bool>
		{
			/// <summary>
			/// The private constructor keeps the handler a singleton.
			/// </summary>
			private IsLayoutInitializedPropertyHandler()
			{
			}
			
			public override sealed global::System.Guid DomainPropertyId
			{
				[global::System.Diagnostics.DebuggerStepThrough]
				get
				{
					// Links this handler to the IsLayoutInitialized property id.
					return IsLayoutInitializedDomainPropertyId;
				}
			}
			
			public override sealed bool GetValue(global::ZalveVex.Runtime.Schema.ViewShapeBase element)
			{
				if ((object)element == null) throw new global::System.ArgumentNullException("element");
				// Returns the raw storage flag of the given element after the null check.
				return element.isLayoutInitializedPropertyStorage;
			}
			
			public override sealed void SetValue(global::ZalveVex.Runtime.Schema.ViewShapeBase element, bool newValue)
			{
				if ((object)element == null) throw new global::System.ArgumentNullException("element");
				bool oldValue = this.GetValue(element);
				// With a bool there are only two real transitions, false to true and true to
				// false; assigning the same value is a no-op.
				if (newValue != oldValue)
				{
					this.ValueChanging(element, oldValue, newValue);
					element.isLayoutInitializedPropertyStorage = newValue;
					// The flag is already stored when ValueChanged runs, so listeners read the new
					// state.
					this.ValueChanged(element, oldValue, newValue);
				}
			}
			
			/// <summary>
			/// Shared instance used by the IsLayoutInitialized setter.
			/// </summary>
			public static readonly IsLayoutInitializedPropertyHandler Instance = new IsLayoutInitializedPropertyHandler();
		}
		#endregion
	}
}
