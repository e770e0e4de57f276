// Stand-in for the modeling framework of the Visual Studio SDK (Microsoft.VisualStudio.Modeling.Diagrams):
// diagrams, shapes, ports, connectors, decorators and styles that keep what the code sets on them
// and are created for the model elements that a diagram maps; nothing is drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.VisualStudio.Modeling.Design;

namespace Microsoft.VisualStudio.Modeling.Diagrams
{
    /// <summary>
    /// An element of a diagram that presents a model element.
    /// </summary>
    public abstract class PresentationElement : ModelElement
    {
        protected PresentationElement(Partition partition, params PropertyAssignment[] propertyAssignments)
            : base(partition, propertyAssignments)
        {
        }

        /// <summary>
        /// Gets or sets the model element presented.
        /// </summary>
        public ModelElement ModelElement { get; set; }
    }

    public static class PresentationViewsSubject
    {
        /// <summary>
        /// Gets the presentation elements of the model element.
        /// </summary>
        public static ReadOnlyCollection<PresentationElement> GetPresentation(ModelElement element)
        {
            return element.Store.ElementDirectory.AllElements.OfType<PresentationElement>().Where(p => p.ModelElement == element && !p.IsDeleted).ToList().AsReadOnly();
        }
    }

    public struct SizeD
    {
        public SizeD(double width, double height)
            : this()
        {
            this.Width = width;
            this.Height = height;
        }

        public double Width { get; private set; }

        public double Height { get; private set; }
    }

    public struct PointD
    {
        public static readonly PointD Empty = new PointD(0, 0);

        public PointD(double x, double y)
            : this()
        {
            this.X = x;
            this.Y = y;
        }

        public double X { get; private set; }

        public double Y { get; private set; }
    }

    public enum BoundsFixupState
    {
        ViewFixup,
        Invalid,
    }

    public enum ShapeDecoratorPosition
    {
        InnerTopLeft,
        InnerTopRight,
        InnerBottomLeft,
        InnerBottomRight,
        InnerSouthEast,
        Center,
    }

    public sealed class StyleSetResourceId
    {
        public StyleSetResourceId(string resourceNamespace, string name)
        {
            this.Name = resourceNamespace + name;
        }

        public string Name { get; private set; }
    }

    public static class DiagramBrushes
    {
        public static readonly StyleSetResourceId DiagramBackground = new StyleSetResourceId(string.Empty, "DiagramBackground");
        public static readonly StyleSetResourceId ShapeBackground = new StyleSetResourceId(string.Empty, "ShapeBackground");
    }

    public static class DiagramPens
    {
        public static readonly StyleSetResourceId ShapeOutline = new StyleSetResourceId(string.Empty, "ShapeOutline");
    }

    public static class DiagramFonts
    {
        public static readonly StyleSetResourceId ShapeText = new StyleSetResourceId(string.Empty, "ShapeText");
    }

    public class BrushSettings
    {
        public Color Color { get; set; }
    }

    public class PenSettings
    {
        public Color Color { get; set; }

        public float Width { get; set; }
    }

    public class FontSettings
    {
        public FontStyle Style { get; set; }

        public float Size { get; set; }
    }

    /// <summary>
    /// The pens, brushes and fonts of a class of shapes, by name.
    /// </summary>
    public class StyleSet
    {
        public Dictionary<string, PenSettings> Pens { get; } = new Dictionary<string, PenSettings>();

        public Dictionary<string, BrushSettings> Brushes { get; } = new Dictionary<string, BrushSettings>();

        public Dictionary<string, FontSettings> Fonts { get; } = new Dictionary<string, FontSettings>();

        public void OverridePen(StyleSetResourceId id, PenSettings settings)
        {
            this.Pens[id.Name] = settings;
        }

        public void OverrideBrush(StyleSetResourceId id, BrushSettings settings)
        {
            this.Brushes[id.Name] = settings;
        }

        /// <summary>
        /// The base id is ignored in this stub, so the new font takes only the settings passed in.
        /// In the modeling library, the new font starts from the base font's settings, and the
        /// given settings then override them.
        /// </summary>
        public void AddFont(StyleSetResourceId id, StyleSetResourceId baseId, FontSettings settings)
        {
            this.Fonts[id.Name] = settings;
        }
    }

    public class ShapeGeometry
    {
    }

    public static class ShapeGeometries
    {
        public static readonly ShapeGeometry Rectangle = new ShapeGeometry();
        public static readonly ShapeGeometry RoundedRectangle = new ShapeGeometry();
    }

    public static class ImageHelper
    {
        /// <summary>
        /// Gets the image a resource holds: an image, or a PNG as base64 text.
        /// </summary>
        public static Image GetImage(object resource)
        {
            var text = resource as string;
            if (text != null)
            {
                return Image.FromStream(new MemoryStream(Convert.FromBase64String(text)));
            }

            return resource as Image;
        }
    }

    public class AnchoringBehavior
    {
        public double MinimumHeightInLines { get; set; }

        public double MinimumWidthInCharacters { get; set; }
    }

    /// <summary>
    /// A part of a shape: a text, an image or a button.
    /// </summary>
    public abstract class ShapeField
    {
        protected ShapeField(string name)
        {
            this.Name = name;
            this.AnchoringBehavior = new AnchoringBehavior();
        }

        public string Name { get; private set; }

        public AnchoringBehavior AnchoringBehavior { get; private set; }

        public AccessibleStates DefaultAccessibleState { get; set; }

        public bool DefaultFocusable { get; set; }

        public bool DefaultSelectable { get; set; }
    }

    public class TextField : ShapeField
    {
        public TextField(string name)
            : base(name)
        {
        }

        public string DefaultText { get; set; }

        public StyleSetResourceId DefaultFontId { get; set; }

        public bool DefaultAutoSize { get; set; }
    }

    public class ImageField : ShapeField
    {
        public ImageField(string name)
            : base(name)
        {
        }

        public Image DefaultImage { get; set; }
    }

    public class ToggleButtonField : ShapeField
    {
        public ToggleButtonField(string name)
            : base(name)
        {
        }
    }

    public class ChevronButtonField : ToggleButtonField
    {
        public ChevronButtonField(string name)
            : base(name)
        {
        }
    }

    /// <summary>
    /// A property of the presented element that a decorator shows, or whose value makes it visible.
    /// </summary>
    public class AssociatedPropertyInfo
    {
        public AssociatedPropertyInfo(Guid domainPropertyId)
        {
            this.DomainPropertyId = domainPropertyId;
            this.FilteringValues = new List<string>();
        }

        public Guid DomainPropertyId { get; private set; }

        public IList<string> FilteringValues { get; private set; }
    }

    /// <summary>
    /// Places a shape field on a shape, showing a property of the presented element.
    /// </summary>
    public abstract class Decorator
    {
        protected Decorator(ShapeField field, ShapeDecoratorPosition position, PointD offset)
        {
            this.Field = field;
            this.Position = position;
            this.Offset = offset;
        }

        public ShapeField Field { get; private set; }

        public ShapeDecoratorPosition Position { get; private set; }

        public PointD Offset { get; private set; }

        public virtual bool RequiresHost
        {
            get { return false; }
        }

        public AssociatedPropertyInfo ValueProperty { get; private set; }

        public IList<AssociatedPropertyInfo> VisibilityProperties { get; } = new List<AssociatedPropertyInfo>();

        public void AssociateValueWith(Store store, AssociatedPropertyInfo propertyInfo)
        {
            this.ValueProperty = propertyInfo;
        }

        public void AssociateVisibilityWith(Store store, AssociatedPropertyInfo propertyInfo)
        {
            this.VisibilityProperties.Add(propertyInfo);
        }

        /// <summary>
        /// Gets the value the decorator shows on the shape.
        /// </summary>
        public object GetValue(ShapeElement shape)
        {
            return this.ValueProperty == null ? null : ShapeElement.GetPropertyValue(shape, this.ValueProperty.DomainPropertyId);
        }

        /// <summary>
        /// Gets whether the decorator shows on the shape: each associated property has one of its values.
        /// </summary>
        public bool IsVisible(ShapeElement shape)
        {
            return this.VisibilityProperties.All(info => info.FilteringValues.Contains(Convert.ToString(ShapeElement.GetPropertyValue(shape, info.DomainPropertyId), System.Globalization.CultureInfo.InvariantCulture)));
        }

        public virtual void ConfigureHostShape(ShapeElement hostShape)
        {
        }

        public virtual void RepositionHostShape(ShapeElement hostShape)
        {
        }

        public virtual ShapeElement GetHostShape(ShapeElement parentShape)
        {
            return parentShape;
        }
    }

    public class ShapeDecorator : Decorator
    {
        public ShapeDecorator(ShapeField field, ShapeDecoratorPosition position, PointD offset)
            : base(field, position, offset)
        {
        }
    }

    public class ExpandCollapseDecorator : Decorator
    {
        public ExpandCollapseDecorator(Store store, ToggleButtonField field, ShapeDecoratorPosition position, PointD offset)
            : base(field, position, offset)
        {
        }
    }

    /// <summary>
    /// A shape of a diagram: its fields, decorators, style and size, and the shapes it holds.
    /// </summary>
    public abstract class ShapeElement : PresentationElement
    {
        private StyleSet styleSet;

        protected ShapeElement(Partition partition, params PropertyAssignment[] propertyAssignments)
            : base(partition, propertyAssignments)
        {
        }

        public Diagram Diagram { get; internal set; }

        public virtual SizeD Size { get; set; }

        public virtual SizeD DefaultSize
        {
            get { return new SizeD(1, 1); }
        }

        public virtual bool HasBackgroundGradient
        {
            get { return false; }
        }

        public virtual LinearGradientMode BackgroundGradientMode
        {
            get { return LinearGradientMode.Horizontal; }
        }

        public virtual ShapeGeometry ShapeGeometry
        {
            get { return ShapeGeometries.Rectangle; }
        }

        /// <summary>
        /// Gets the style of the shape's class.
        /// </summary>
        protected virtual StyleSet ClassStyleSet
        {
            // This stub caches the style set per shape instance, unlike the modeling library,
            // where a class style set is shared by all shapes of the same class;
            // InitializeResources therefore runs once for each shape here, on its first use.
            get { return this.styleSet ?? (this.styleSet = this.CreateClassStyleSet()); }
        }

        /// <summary>
        /// Gets the style of the shape.
        /// </summary>
        public StyleSet StyleSet
        {
            // The instance style set here is the same object as the class style set, so overriding
            // a pen or brush through it also changes ClassStyleSet. In the modeling library, a
            // shape's own style set sits on top of the class set.
            get { return this.ClassStyleSet; }
        }

        public virtual IList<ShapeField> ShapeFields
        {
            get { return new List<ShapeField>(); }
        }

        public virtual IList<Decorator> Decorators
        {
            get { return new List<Decorator>(); }
        }

        public static Decorator FindDecorator(IList<Decorator> decorators, string name)
        {
            return decorators.FirstOrDefault(decorator => decorator.Field.Name == name);
        }

        public static ShapeField FindShapeField(IList<ShapeField> shapeFields, string name)
        {
            return shapeFields.FirstOrDefault(field => field.Name == name);
        }

        public virtual void OnInitialize()
        {
        }

        public virtual void OnBoundsFixup(BoundsFixupState fixupState, int iteration, bool createdDuringViewFixup)
        {
        }

        public virtual void OnViewMouseEnter(DiagramPointEventArgs pointArgs)
        {
        }

        protected StyleSet CreateClassStyleSet()
        {
            var styleSet = new StyleSet();
            this.InitializeResources(styleSet);
            return styleSet;
        }

        protected virtual void InitializeResources(StyleSet classStyleSet)
        {
        }

        protected IList<ShapeField> CreateShapeFields()
        {
            var shapeFields = new List<ShapeField>();
            this.InitializeShapeFields(shapeFields);
            return shapeFields;
        }

        protected virtual void InitializeShapeFields(IList<ShapeField> shapeFields)
        {
        }

        protected IList<Decorator> CreateDecorators()
        {
            var decorators = new List<Decorator>();
            this.InitializeDecorators(this.ShapeFields, decorators);
            return decorators;
        }

        protected virtual void InitializeDecorators(IList<ShapeField> shapeFields, IList<Decorator> decorators)
        {
        }

        protected virtual bool ShouldAddShapeForElement(ModelElement element)
        {
            return false;
        }

        protected virtual void OnChildConfiguring(ShapeElement child, bool createdDuringViewFixup)
        {
        }

        protected virtual ShapeElement CreateChildShape(ModelElement element)
        {
            return null;
        }

        internal static object GetPropertyValue(ShapeElement shape, Guid domainPropertyId)
        {
            var property = shape.Partition.DomainDataDirectory.GetDomainProperty(domainPropertyId);
            return property == null || shape.ModelElement == null ? null : property.GetValue(shape.ModelElement);
        }

        internal bool AddsShapeFor(ModelElement element)
        {
            return this.ShouldAddShapeForElement(element);
        }

        internal ShapeElement CreateShapeFor(ModelElement element)
        {
            return this.CreateChildShape(element);
        }

        internal void Configure(ShapeElement child, bool createdDuringViewFixup)
        {
            this.OnChildConfiguring(child, createdDuringViewFixup);
        }
    }

    public abstract class NodeShape : ShapeElement
    {
        protected NodeShape(Partition partition, params PropertyAssignment[] propertyAssignments)
            : base(partition, propertyAssignments)
        {
        }
    }

    public abstract class Port : NodeShape
    {
        protected Port(Partition partition, PropertyAssignment[] propertyAssignments)
            : base(partition, propertyAssignments)
        {
        }
    }

    /// <summary>
    /// A connector between two node shapes.
    /// </summary>
    public abstract class BinaryLinkShape : ShapeElement
    {
        protected BinaryLinkShape(Partition partition, params PropertyAssignment[] propertyAssignments)
            : base(partition, propertyAssignments)
        {
        }

        public NodeShape FromShape { get; private set; }

        public NodeShape ToShape { get; private set; }

        public void Connect(NodeShape fromShape, NodeShape toShape)
        {
            this.FromShape = fromShape;
            this.ToShape = toShape;
        }
    }

    public abstract class CompartmentDescription
    {
        protected CompartmentDescription(string name, string title)
        {
            this.Name = name;
            this.Title = title;
        }

        public string Name { get; private set; }

        public string Title { get; private set; }
    }

    public class ElementListCompartmentDescription : CompartmentDescription
    {
        public ElementListCompartmentDescription(string name, string title, Color titleFillColor, bool allowCustomTitleFillColor, Color compartmentFillColor, bool allowCustomCompartmentFillColor, StyleSetResourceId titleFontId, StyleSetResourceId itemFontId, bool isDefaultCollapsed)
            : base(name, title)
        {
        }
    }

    public delegate IList ElementListGetter(ModelElement rootElement);

    public abstract class CompartmentMapping
    {
        protected CompartmentMapping(string compartmentId)
        {
            this.CompartmentId = compartmentId;
        }

        public string CompartmentId { get; private set; }
    }

    public class ElementListCompartmentMapping : CompartmentMapping
    {
        public ElementListCompartmentMapping(string compartmentId, Guid displayPropertyId, Guid domainClassId, ElementListGetter elementListGetter, object displayValueCallback, object nestedShapesCallback, object filterCallback)
            : base(compartmentId)
        {
            this.DisplayPropertyId = displayPropertyId;
            this.ElementListGetter = elementListGetter;
        }

        public Guid DisplayPropertyId { get; private set; }

        public ElementListGetter ElementListGetter { get; private set; }
    }

    /// <summary>
    /// A list of elements that a compartment of a shape shows.
    /// </summary>
    public class ElementListCompartment
    {
        internal ElementListCompartment(CompartmentDescription description)
        {
            this.Name = description.Name;
            this.Title = description.Title;
            this.Items = new List<ModelElement>();
        }

        public string Name { get; private set; }

        public string Title { get; private set; }

        /// <summary>
        /// Gets the elements shown, as they were when the compartment was last updated.
        /// </summary>
        public IList<ModelElement> Items { get; private set; }
    }

    /// <summary>
    /// A shape with compartments that list elements related to the presented element.
    /// </summary>
    public abstract class CompartmentShape : NodeShape
    {
        private List<ElementListCompartment> compartments;

        protected CompartmentShape(Partition partition, params PropertyAssignment[] propertyAssignments)
            : base(partition, propertyAssignments)
        {
        }

        public virtual bool IsSingleCompartmentHeaderVisible
        {
            get { return false; }
        }

        /// <summary>
        /// Gets the compartments of the shape.
        /// </summary>
        public IList<ElementListCompartment> Compartments
        {
            get
            {
                if (this.compartments == null)
                {
                    this.compartments = this.GetCompartmentDescriptions().Select(description => new ElementListCompartment(description)).ToList();
                    this.UpdateCompartments();
                }

                return this.compartments;
            }
        }

        public virtual CompartmentDescription[] GetCompartmentDescriptions()
        {
            return new CompartmentDescription[0];
        }

        protected virtual CompartmentMapping[] GetCompartmentMappings(Type melType)
        {
            return new CompartmentMapping[0];
        }

        /// <summary>
        /// Lists in each compartment the elements that its mapping gets from the presented element.
        /// </summary>
        public void UpdateCompartments()
        {
            if (this.ModelElement == null)
            {
                return;
            }

            foreach (var mapping in this.GetCompartmentMappings(this.ModelElement.GetType()).OfType<ElementListCompartmentMapping>())
            {
                var compartment = this.Compartments.FirstOrDefault(c => c.Name == mapping.CompartmentId);
                if (compartment != null)
                {
                    compartment.Items.Clear();
                    foreach (ModelElement item in mapping.ElementListGetter(this.ModelElement))
                    {
                        compartment.Items.Add(item);
                    }
                }
            }
        }
    }

    /// <summary>
    /// A diagram: it creates a shape for each element under its subject that it maps, and keeps
    /// them as the model changes.
    /// </summary>
    public abstract class Diagram : NodeShape, IDisposable
    {
        private readonly List<ShapeElement> nestedChildShapes = new List<ShapeElement>();
        private bool fixingUp;

        protected Diagram(Partition partition, PropertyAssignment[] propertyAssignments)
            : base(partition, propertyAssignments)
        {
        }

        public IList<ShapeElement> NestedChildShapes
        {
            get { return this.nestedChildShapes.Where(shape => !shape.IsDeleted).ToList().AsReadOnly(); }
        }

        public virtual ICollection TargetToolboxItemFilterAttributes
        {
            get { return new object[0]; }
        }

        public virtual bool ShouldAutoPlaceChildShapes
        {
            get { return false; }
        }

        public virtual bool SupportsPorts
        {
            get { return false; }
        }

        public DiagramView ActiveDiagramView { get; set; }

        /// <summary>
        /// Presents the element: creates the shapes of its embedded elements and their links, and
        /// creates those of elements added later.
        /// </summary>
        public void Associate(ModelElement subject)
        {
            this.ModelElement = subject;
            this.Diagram = this;
            var shapeFields = this.ShapeFields;
            this.OnInitialize();
            this.Store.EventManagerDirectory.ElementAdded.Add(this.OnElementAdded);
            this.Store.EventManagerDirectory.ElementDeleted.Add(this.OnElementDeleted);
            this.FixUp();
        }

        /// <summary>
        /// Adds a shape read from a file to the diagram.
        /// </summary>
        public void AddNestedChildShape(ShapeElement shape)
        {
            shape.Diagram = this;
            this.nestedChildShapes.Add(shape);
        }

        public virtual bool IsConnectorMappedToLink(BinaryLinkShape connector)
        {
            return true;
        }

        public virtual void OnToolboxSelectionChanged(ModelingToolboxItem toolboxItem)
        {
        }

        public virtual bool OnToolboxItemSelected(ModelingToolboxItem toolboxItem)
        {
            return false;
        }

        public void Dispose()
        {
            this.Dispose(true);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.Store.EventManagerDirectory.ElementAdded.Remove(this.OnElementAdded);
                this.Store.EventManagerDirectory.ElementDeleted.Remove(this.OnElementDeleted);
            }
        }

        private void OnElementAdded(object sender, ElementAddedEventArgs e)
        {
            if (!(e.ModelElement is PresentationElement))
            {
                this.FixUp();
            }
        }

        /// <summary>
        /// Deletes the shapes and connectors of a deleted model element with it.
        /// </summary>
        private void OnElementDeleted(object sender, ElementDeletedEventArgs e)
        {
            foreach (var shape in this.NestedChildShapes.Where(shape => shape.ModelElement == e.ModelElement))
            {
                shape.Delete();
            }
        }

        private void FixUp()
        {
            if (this.fixingUp)
            {
                return;
            }

            this.fixingUp = true;
            try
            {
                this.CreateShapes();
            }
            finally
            {
                this.fixingUp = false;
            }
        }

        private void CreateShapes()
        {
            var presented = new HashSet<ModelElement>(this.NestedChildShapes.Select(shape => shape.ModelElement));
            var elements = this.Store.ElementDirectory.AllElements.Where(element => !element.IsDeleted && !(element is PresentationElement) && !presented.Contains(element) && this.IsUnderSubject(element)).ToList();
            foreach (var element in elements.Where(e => !(e is ElementLink)).Concat(elements.Where(e => e is ElementLink)))
            {
                if (this.AddsShapeFor(element))
                {
                    var shape = this.CreateShapeFor(element);
                    if (shape != null)
                    {
                        shape.ModelElement = element;
                        this.AddNestedChildShape(shape);
                        this.Configure(shape, true);
                        shape.OnInitialize();
                    }
                }
            }

            foreach (var connector in this.nestedChildShapes.OfType<BinaryLinkShape>().Where(c => c.FromShape == null && !c.IsDeleted).ToList())
            {
                this.Configure(connector, false);
            }
        }

        private bool IsUnderSubject(ModelElement element)
        {
            var link = element as ElementLink;
            if (link != null)
            {
                return link.LinkedElements.All(player => player != null && this.IsUnderSubject(player));
            }

            for (var current = element; current != null; current = DomainClassInfo.FindEmbeddingElement(current))
            {
                if (current == this.ModelElement)
                {
                    return true;
                }
            }

            return false;
        }
    }

    public class DiagramEventArgs : EventArgs
    {
    }

    public class DiagramClientView
    {
        public MouseAction ActiveMouseAction { get; set; }
    }

    public class DiagramPointEventArgs : DiagramEventArgs
    {
        public DiagramPointEventArgs(DiagramClientView clientView)
        {
            this.DiagramClientView = clientView;
        }

        public DiagramClientView DiagramClientView { get; private set; }
    }

    public class DiagramToolbox
    {
        public System.Drawing.Design.ToolboxItem SelectedItem { get; set; }

        public System.Drawing.Design.ToolboxItem GetSelectedToolboxItem()
        {
            return this.SelectedItem;
        }

        public void SelectedToolboxItemUsed()
        {
            this.SelectedItem = null;
        }
    }

    /// <summary>
    /// A view showing a diagram, with its toolbox.
    /// </summary>
    public class DiagramView
    {
        public DiagramView()
        {
            this.Toolbox = new DiagramToolbox();
            this.DiagramClientView = new DiagramClientView();
        }

        public DiagramToolbox Toolbox { get; private set; }

        public DiagramClientView DiagramClientView { get; private set; }

        public MouseAction ActiveMouseAction
        {
            get { return this.DiagramClientView.ActiveMouseAction; }
        }

        /// <summary>
        /// Gets whether the selected toolbox item carries the filter.
        /// </summary>
        public bool SelectedToolboxItemSupportsFilterString(string filter)
        {
            var item = this.Toolbox.GetSelectedToolboxItem();
            return item != null && item.Filter.Cast<System.ComponentModel.ToolboxItemFilterAttribute>().Any(attribute => attribute.FilterString == filter);
        }
    }

    /// <summary>
    /// What the mouse does on a diagram view.
    /// </summary>
    public abstract class MouseAction : IDisposable
    {
        protected MouseAction(Diagram diagram)
        {
            this.Diagram = diagram;
        }

        public delegate void MouseActionDeactivatedEventHandler(object sender, DiagramEventArgs e);

        public event MouseActionDeactivatedEventHandler MouseActionDeactivated;

        public Diagram Diagram { get; private set; }

        /// <summary>
        /// Ends the action, telling those who listen.
        /// </summary>
        public void Deactivate()
        {
            var handler = this.MouseActionDeactivated;
            if (handler != null)
            {
                handler(this, new DiagramEventArgs());
            }
        }

        public void Dispose()
        {
            this.MouseActionDeactivated = null;
        }
    }

    public abstract class CreateAction : MouseAction
    {
        protected CreateAction(Diagram diagram)
            : base(diagram)
        {
        }

        public bool StickyMode { get; set; }
    }

    public abstract class ConnectAction : MouseAction
    {
        protected ConnectAction(Diagram diagram)
            : base(diagram)
        {
        }

        public bool StickyMode { get; set; }
    }
}
