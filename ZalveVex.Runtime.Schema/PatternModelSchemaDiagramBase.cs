/*
 * Defines the abstract base diagram for a modeling-SDK designer, turning schema elements and four
 * relationship links into node shapes and connectors. CreateChildShape picks a shape type for each
 * model element, and OnChildConfiguring then hooks each new connector to the node shapes of its
 * two linked elements on this diagram. InitializeShapeFields subscribes static decorator-map
 * handlers that bind decorator text and visibility to domain properties. Toolbox selection, mouse
 * entry and mouse-action deactivation share the sticky item id and the changingMouseAction flag to
 * choose, keep or release a create action. Store events for compartment items are forwarded to
 * rule classes, and seven domain properties are stored in fields and changed through singleton
 * handlers.
 */
namespace ZalveVex.Runtime.Schema
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Drawing;
	using System.Drawing.Design;
	using System.Windows.Forms;
	using Microsoft.VisualStudio.Modeling;
	using Microsoft.VisualStudio.Modeling.Design;
	using Microsoft.VisualStudio.Modeling.Diagrams;
	
	/// <summary>
	/// PatternModelSchemaDiagramBase
	/// </summary>
	[DomainModelOwner(typeof(PatternModelDomainModel))]
	[DomainObjectId("bbbccbe0-cf42-4307-b8a3-d9ac6b7169ff")]
	[DisplayNameResource("ZalveVex.Runtime.Schema.PatternModelSchemaDiagram.DisplayName", typeof(global::ZalveVex.Runtime.Schema.PatternModelDomainModel), "ZalveVex.Runtime.Schema.GeneratedCode.DomainModelResx.gen")]
	[DescriptionResource("ZalveVex.Runtime.Schema.PatternModelSchemaDiagram.Description", typeof(global::ZalveVex.Runtime.Schema.PatternModelDomainModel), "ZalveVex.Runtime.Schema.GeneratedCode.DomainModelResx.gen")]
	internal abstract class PatternModelSchemaDiagramBase : global::Microsoft.VisualStudio.Modeling.Diagrams.Diagram
	{
		#region Constructor, domain class Id
		
		/// <summary>
		/// PatternModelSchemaDiagram domain class id.
		/// </summary>
		public static readonly global::System.Guid DomainClassId = global::System.Guid.Parse("bbbccbe0-cf42-4307-b8a3-d9ac6b7169ff");
		
		/// <summary>
		/// PatternModelSchemaDiagramBase Constructor
		/// </summary>
		protected PatternModelSchemaDiagramBase(global::Microsoft.VisualStudio.Modeling.Partition partition, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments) : 
				base(partition, propertyAssignments)
		{
		}
		#endregion
		#region Custom Code
		/// <summary>
		/// Shared by every instance of the diagram type because it is static. The ClassStyleSet
		/// getter fills it on its first read, and every later read returns the same object.
		/// </summary>
		private static global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet classStyleSet;
		/// <summary>
		/// Shared by every instance because it is static. The ShapeFields getter fills it from
		/// base.CreateShapeFields on its first read and reuses it afterwards.
		/// </summary>
		private static global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> shapeFields;
		/// <summary>
		/// Makes SubscribeCompartmentItemsEvents idempotent and tells
		/// UnsubscribeCompartmentItemsEvents whether there is anything to remove. It is set when
		/// the five store handlers are added and cleared once they are removed.
		/// </summary>
		private bool subscribedCompartmentItemsEvents;
		/// <summary>
		/// True only while OnViewMouseEnter assigns a new ActiveMouseAction. If the outgoing action
		/// reports deactivation during that window, OnMouseActionDeactivated does not mark the
		/// toolbox item as used.
		/// </summary>
		private bool changingMouseAction;
		/// <summary>
		/// Created on first need in OnViewMouseEnter and reused for later entries. Its deactivation
		/// handler is attached only once, at creation. Dispose disposes it and sets it back to
		/// null.
		/// </summary>
		private CollectionCreateAction collectionCreateAction;
		/// <summary>
		/// Same lifetime as collectionCreateAction. OnViewMouseEnter uses it when the selected
		/// toolbox item supports the "Element.1.3" filter and not the collection filter, which is
		/// checked first.
		/// </summary>
		private ElementCreateAction elementCreateAction;
		/// <summary>
		/// Same lifetime as the other two create actions. OnViewMouseEnter uses it only when
		/// neither the collection filter nor the element filter is supported but
		/// "ExtensionPoint.1.3" is.
		/// </summary>
		private ExtensionPointCreateAction extensionPointCreateAction;
		
		/// <summary>
		/// Implements <see cref="M:Microsoft.VisualStudio.Modeling.Diagram.ClassStyleSet" />.
		/// </summary>
		protected override global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet ClassStyleSet
		{
			// Lazily builds the style set once per type instead of once per diagram. For example,
			// the first diagram that reads this property calls CreateClassStyleSet, and a second
			// diagram opened later gets that same instance back.
			get
			{
				// The null test is the only guard. Nothing here resets the field, so once it is
				// set it stays set for the life of the type.
				if (global::ZalveVex.Runtime.Schema.PatternModelSchemaDiagram.classStyleSet == null)
				{
					global::ZalveVex.Runtime.Schema.PatternModelSchemaDiagram.classStyleSet = this.CreateClassStyleSet();
				}
				return global::ZalveVex.Runtime.Schema.PatternModelSchemaDiagram.classStyleSet;
			}
		}
		
		/// <summary>
		/// Implements <see cref="M:Microsoft.VisualStudio.Modeling.Diagram.ShapeFields" />.
		/// </summary>
		public override global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> ShapeFields
		{
			// Returns the shared list of shape fields and builds it on the first read only. Every
			// diagram instance therefore sees the same list object.
			get
			{
				if (global::ZalveVex.Runtime.Schema.PatternModelSchemaDiagram.shapeFields == null)
				{
					// base.CreateShapeFields produces the list. The InitializeShapeFields override
					// below extends the base setup with decorator-map subscriptions.
					global::ZalveVex.Runtime.Schema.PatternModelSchemaDiagram.shapeFields = base.CreateShapeFields();
				}
				return global::ZalveVex.Runtime.Schema.PatternModelSchemaDiagram.shapeFields;
			}
		}
		
		/// <summary>
		/// Implements <see cref="P:Microsoft.VisualStudio.Modeling.Diagram.TargetToolboxItemFilterAttributes" />.
		/// </summary>
		public override global::System.Collections.ICollection TargetToolboxItemFilterAttributes
		{
			// Returns the static toolboxFilters array declared further down. It holds one Require
			// filter, so only toolbox items carrying that filter string are offered for this
			// diagram.
			get
			{
				return global::ZalveVex.Runtime.Schema.PatternModelSchemaDiagram.toolboxFilters;
			}
		}
		
		/// <summary>
		/// Perform any initialization of resources required by the diagram's shapes.
		/// </summary>
		/// <param name="classStyleSet">The diagram's class style set.</param>
		protected override void InitializeResources(global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet classStyleSet)
		{
			// The base setup runs first, so the background override below replaces whatever brush
			// the base set up for DiagramBackground instead of being overwritten by it.
			base.InitializeResources(classStyleSet);
			// A fresh BrushSettings carries only the color change. It is applied to the diagram
			// background brush of the style set passed in.
			global::Microsoft.VisualStudio.Modeling.Diagrams.BrushSettings brushSetting = new global::Microsoft.VisualStudio.Modeling.Diagrams.BrushSettings();
			brushSetting.Color = global::System.Drawing.Color.FromKnownColor(global::System.Drawing.KnownColor.Silver);
			// Overrides the DiagramBackground brush in the class style set. Because that style set
			// is cached statically, every diagram of this type shares the silver background.
			classStyleSet.OverrideBrush(global::Microsoft.VisualStudio.Modeling.Diagrams.DiagramBrushes.DiagramBackground, brushSetting);
		}
		
		/// <summary>
		/// Gets a value indicating whether the diagram should automatically lay out its child shapes.
		/// </summary>
		public override global::System.Boolean ShouldAutoPlaceChildShapes
		{
			// Always true, so the framework is asked to place new child shapes on the diagram
			// itself rather than leaving them at a default position.
			get
			{
				return true;
			}
		}
		
		/// <summary>
		/// Gets a value indicating whether the diagram supports port shapes.
		/// </summary>
		public override global::System.Boolean SupportsPorts
		{
			// Always true, so the framework treats the diagram as one that can host port shapes.
			get
			{
				return true;
			}
		}
		
		/// <summary>
		/// Subscribes compartment items events.
		/// </summary>
		public void SubscribeCompartmentItemsEvents()
		{
			// Does nothing when already subscribed or when the diagram is not in a store. Calling
			// it twice therefore adds each handler only once, and calling it before the diagram
			// joins a store leaves the flag false so a later call can still subscribe.
			if (!this.subscribedCompartmentItemsEvents &&
				this.Store != null)
			{
				// The flag is set before the handlers are added. UnsubscribeCompartmentItemsEvents
				// relies on this flag alone to decide whether to remove them.
				this.subscribedCompartmentItemsEvents = true;
				// These five store-wide events cover additions, deletions, property changes,
				// role-player changes and role-player reordering. Each is routed to a private
				// handler that forwards to a matching rule class.
				this.Store.EventManagerDirectory.ElementAdded.Add(new EventHandler<ElementAddedEventArgs>(this.CompartmentItemAdded));
				this.Store.EventManagerDirectory.ElementDeleted.Add(new EventHandler<ElementDeletedEventArgs>(this.CompartmentItemDeleted));
				this.Store.EventManagerDirectory.ElementPropertyChanged.Add(new EventHandler<ElementPropertyChangedEventArgs>(this.CompartmentItemPropertyChanged));
				this.Store.EventManagerDirectory.RolePlayerChanged.Add(new EventHandler<RolePlayerChangedEventArgs>(this.CompartmentItemRolePlayerChanged));
				this.Store.EventManagerDirectory.RolePlayerOrderChanged.Add(new EventHandler<RolePlayerOrderChangedEventArgs>(this.CompartmentItemRolePlayerOrderChanged));
			}
		}
		
		/// <summary>
		/// Unsubscribes compartment items events.
		/// </summary>
		public void UnsubscribeCompartmentItemsEvents()
		{
			// Only acts after a successful subscribe. The delegates are built anew for Remove;
			// delegate equality compares target and method, so they match the ones added earlier.
			if (this.subscribedCompartmentItemsEvents)
			{
				this.Store.EventManagerDirectory.ElementAdded.Remove(new EventHandler<ElementAddedEventArgs>(this.CompartmentItemAdded));
				this.Store.EventManagerDirectory.ElementDeleted.Remove(new EventHandler<ElementDeletedEventArgs>(this.CompartmentItemDeleted));
				this.Store.EventManagerDirectory.ElementPropertyChanged.Remove(new EventHandler<ElementPropertyChangedEventArgs>(this.CompartmentItemPropertyChanged));
				this.Store.EventManagerDirectory.RolePlayerChanged.Remove(new EventHandler<RolePlayerChangedEventArgs>(this.CompartmentItemRolePlayerChanged));
				this.Store.EventManagerDirectory.RolePlayerOrderChanged.Remove(new EventHandler<RolePlayerOrderChangedEventArgs>(this.CompartmentItemRolePlayerOrderChanged));
				// Cleared only after all five removals, so a later SubscribeCompartmentItemsEvents
				// call can add the handlers again.
				this.subscribedCompartmentItemsEvents = false;
			}
		}
		
		/// <summary>
		/// Forwards every added element in the store, not only those on this diagram, to
		/// CompartmentItemAddRule.ElementAdded. Any filtering is left to that rule.
		/// </summary>
		private void CompartmentItemAdded(object sender, ElementAddedEventArgs e)
		{
			// fireTime is false while the store is replaying undo, redo or a rollback, and true
			// for a live change. This lets the rule tell the two cases apart.
			bool fireTime = !e.ModelElement.Store.InUndoRedoOrRollback;
			CompartmentItemAddRule.ElementAdded(e, fireTime);
		}
		/// <summary>
		/// Same pattern as CompartmentItemAdded for deletions. The store is reached through the
		/// deleted element carried by the event args.
		/// </summary>
		private void CompartmentItemDeleted(object sender, ElementDeletedEventArgs e)
		{
			bool fireTime = !e.ModelElement.Store.InUndoRedoOrRollback;
			CompartmentItemDeleteRule.ElementDeleted(e, fireTime);
		}
		/// <summary>
		/// Same pattern for property value changes. It forwards to
		/// CompartmentItemChangeRule.ElementPropertyChanged with the undo/redo flag negated.
		/// </summary>
		private void CompartmentItemPropertyChanged(object sender, ElementPropertyChangedEventArgs e)
		{
			bool fireTime = !e.ModelElement.Store.InUndoRedoOrRollback;
			CompartmentItemChangeRule.ElementPropertyChanged(e, fireTime);
		}
		/// <summary>
		/// For role-player changes the args expose ElementLink rather than ModelElement, so the
		/// store is taken from the link.
		/// </summary>
		private void CompartmentItemRolePlayerChanged(object sender, RolePlayerChangedEventArgs e)
		{
			bool fireTime = !e.ElementLink.Store.InUndoRedoOrRollback;
			CompartmentItemRolePlayerChangeRule.RolePlayerChanged(e, fireTime);
		}
		/// <summary>
		/// For reordering events the args expose Link, and the store is taken from there before
		/// calling the position-change rule.
		/// </summary>
		private void CompartmentItemRolePlayerOrderChanged(object sender, RolePlayerOrderChangedEventArgs e)
		{
			bool fireTime = !e.Link.Store.InUndoRedoOrRollback;
			CompartmentItemRolePlayerPositionChangeRule.RolePlayerPositionChanged(e, fireTime);
		}
		
		/// <summary>
		/// Determines whether or not we should add a shape for the given element.
		/// </summary>
		/// <returns>true if we should add the shape, false if we shouldn't.</returns>
		protected override bool ShouldAddShapeForElement(global::Microsoft.VisualStudio.Modeling.ModelElement element)
		{
			// Returning true for every element means no element is filtered out at this step.
			// Whether a shape is actually produced is then decided by CreateChildShape, which
			// defers unknown types to the base.
			return true;
		}
		
		/// <summary>
		/// Called after a child shape is added to the diagram. The shape can do some
		/// initialization in this method. E.g. a connection might get hooked up to the real shapes it links.
		/// </summary>
		protected override void OnChildConfiguring(global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement child, bool createdDuringViewFixup)
		{
			// Only binary link shapes need their ends found. Every other child goes straight to
			// the base implementation and returns.
			global::Microsoft.VisualStudio.Modeling.Diagrams.BinaryLinkShape connector = child as global::Microsoft.VisualStudio.Modeling.Diagrams.BinaryLinkShape;
			if (connector == null)
			{
				base.OnChildConfiguring(child, createdDuringViewFixup);
				return;
			}
			global::Microsoft.VisualStudio.Modeling.Diagrams.NodeShape sourceShape;
			global::Microsoft.VisualStudio.Modeling.Diagrams.NodeShape targetShape;
			// Looks up the node shapes on this diagram that present the link's two role players.
			// For example, a connector for an ElementHasElements link gets the shape of the first
			// linked element as source and the second as target.
			this.GetSourceAndTargetForConnector(connector, out sourceShape, out targetShape);
			// The assertion only runs in debug builds. Connect is called next with whatever was
			// found.
			global::System.Diagnostics.Debug.Assert(sourceShape != null && targetShape != null, "Unable to find source and target shapes for connector.");
			// Attaches the connector to the two node shapes so it is drawn between them.
			connector.Connect(sourceShape, targetShape);
		}
		
		/// <summary>
		/// Get the shape elements that connect to a connector.
		/// </summary>
		/// <param name="connector">Connector shape.</param>
		/// <param name="sourceShape">out the source shape element.</param>
		/// <param name="targetShape">out the target shape element.</param>
		internal void GetSourceAndTargetForConnector(global::Microsoft.VisualStudio.Modeling.Diagrams.BinaryLinkShape connector, out global::Microsoft.VisualStudio.Modeling.Diagrams.NodeShape sourceShape, out global::Microsoft.VisualStudio.Modeling.Diagrams.NodeShape targetShape)
		{
			// Both outputs start as null, so the following condition is always true and the end
			// shapes are always looked up.
			sourceShape = null;
			targetShape = null;
			if ((sourceShape == null) || (targetShape == null))
			{
				// The returned array always has two entries. Index 0 is the source and index 1 is
				// the target, and either may be null.
				global::Microsoft.VisualStudio.Modeling.Diagrams.NodeShape[] endShapes = this.GetEndShapesForConnector(connector);
				if ((sourceShape == null))
				{
					sourceShape = endShapes[0];
				}
				if ((targetShape == null))
				{
					targetShape = endShapes[1];
				}
			}
		}
		private global::Microsoft.VisualStudio.Modeling.Diagrams.NodeShape[] GetEndShapesForConnector(global::Microsoft.VisualStudio.Modeling.Diagrams.BinaryLinkShape connector)
		{
			// The connector's model element must be an ElementLink. For any other model element,
			// both ends stay null.
			global::Microsoft.VisualStudio.Modeling.ElementLink link = ((global::Microsoft.VisualStudio.Modeling.Diagrams.PresentationElement)(connector)).ModelElement as global::Microsoft.VisualStudio.Modeling.ElementLink;
			global::Microsoft.VisualStudio.Modeling.Diagrams.NodeShape sourceShape = null;
			global::Microsoft.VisualStudio.Modeling.Diagrams.NodeShape targetShape = null;
			if ((link != null))
			{
				global::System.Collections.ObjectModel.ReadOnlyCollection<global::Microsoft.VisualStudio.Modeling.ModelElement> linkedElements = link.LinkedElements;
				// Only links with exactly two linked elements are resolved. Any other count yields
				// two null ends.
				if ((linkedElements.Count == 2))
				{
					// Candidate shapes are accepted only if they belong to this diagram. A model
					// element shown on several diagrams is therefore matched to its shape here.
					global::Microsoft.VisualStudio.Modeling.Diagrams.Diagram activeDiagram = this.Diagram;
					// Scans the presentations of the first linked element and keeps the first
					// NodeShape on this diagram. For example, if an element has a shape on another
					// diagram and one on this diagram, only the second qualifies, whatever their
					// order.
					foreach (global::Microsoft.VisualStudio.Modeling.Diagrams.PresentationElement presentationElement in global::Microsoft.VisualStudio.Modeling.Diagrams.PresentationViewsSubject.GetPresentation(linkedElements[0]))
					{
						global::Microsoft.VisualStudio.Modeling.Diagrams.NodeShape foundShape = presentationElement as global::Microsoft.VisualStudio.Modeling.Diagrams.NodeShape;
						if ((foundShape != null) && ((global::Microsoft.VisualStudio.Modeling.Diagrams.Diagram)((global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement)(foundShape)).Diagram == activeDiagram))
						{
							sourceShape = foundShape;
							// Stops at the first match, so if an element had two node shapes on
							// this diagram the earlier one in the presentation list wins.
							break;
						}
					}
					// The same search for the second linked element fills the target end.
					foreach (global::Microsoft.VisualStudio.Modeling.Diagrams.PresentationElement presentationElement in global::Microsoft.VisualStudio.Modeling.Diagrams.PresentationViewsSubject.GetPresentation(linkedElements[1]))
					{
						global::Microsoft.VisualStudio.Modeling.Diagrams.NodeShape foundShape = presentationElement as global::Microsoft.VisualStudio.Modeling.Diagrams.NodeShape;
						if ((foundShape != null) && ((global::Microsoft.VisualStudio.Modeling.Diagrams.Diagram)((global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement)(foundShape)).Diagram == activeDiagram))
						{
							targetShape = foundShape;
							break;
						}
					}
				}
			}
			// The array is built even when nothing was found. Callers receive nulls rather than an
			// exception.
			return new global::Microsoft.VisualStudio.Modeling.Diagrams.NodeShape[] {
					sourceShape,
					targetShape};
		}
		
		/// <summary>
		/// Determines if the connector corresponds to links in the domain model.
		/// </summary>
		/// <returns>true if the connector maps to a link in the domain model</returns>
		public override bool IsConnectorMappedToLink(global::Microsoft.VisualStudio.Modeling.Diagrams.BinaryLinkShape connector)
		{
			// A null connector trips the assertion in debug builds and throws
			// ArgumentNullException in every build.
			global::System.Diagnostics.Debug.Assert(!(connector == null));
			if ((connector == null))
			{
				throw new global::System.ArgumentNullException("connector");
			}
			// Compares the exact runtime type, so only PatternElementConnector itself is reported
			// as not mapped to a link. Subclasses of it fall through to the base check.
			if ((connector).GetType() == typeof(global::ZalveVex.Runtime.Schema.PatternElementConnector))
			{
				return false;
			}
			// Every other connector type gets the base class's answer.
			return base.IsConnectorMappedToLink(connector);
		}
		
		/// <summary>
		///  Decide which shape (if any) to create to represent a given model element in the diagram.
		/// </summary>
		/// <param name="element">Model element for the desired shape.</param>
		/// <returns>The desired shape if appropriate, else null.</returns>
		protected override global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement CreateChildShape(global::Microsoft.VisualStudio.Modeling.ModelElement element)
		{
			// The type checks run in a fixed order and the first match returns. If one listed
			// schema type derived from another, the earlier check would claim it.
			if (element is global::ZalveVex.Runtime.Schema.ElementSchema)
			{
				// Created with no property assignments in the diagram's own partition, so the
				// shape lives alongside the diagram's other elements.
				ElementShape result = new ElementShape(this.Partition, new global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] { });
				if ((result != null))
				{
					// Starts the node shape at its declared default size before it is placed.
					result.Size = result.DefaultSize;
				}
				return result;
			}
			if (element is global::ZalveVex.Runtime.Schema.CollectionSchema)
			{
				// CollectionSchema elements get a CollectionShape, sized the same way as the other
				// node shapes.
				CollectionShape result = new CollectionShape(this.Partition, new global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] { });
				if ((result != null))
				{
					result.Size = result.DefaultSize;
				}
				return result;
			}
			if (element is global::ZalveVex.Runtime.Schema.PatternSchema)
			{
				// PatternSchema elements get a PatternShape, whose decorators are bound by
				// PatternShapeDecoratorMap.
				PatternShape result = new PatternShape(this.Partition, new global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] { });
				if ((result != null))
				{
					result.Size = result.DefaultSize;
				}
				return result;
			}
			if (element is global::ZalveVex.Runtime.Schema.ExtensionPointSchema)
			{
				// ExtensionPointSchema elements get an ExtensionPointShape, whose decorators are
				// bound by ExtensionPointShapeDecoratorMap.
				ExtensionPointShape result = new ExtensionPointShape(this.Partition, new global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] { });
				if ((result != null))
				{
					result.Size = result.DefaultSize;
				}
				return result;
			}
			if (element is global::ZalveVex.Runtime.Schema.ViewSchema)
			{
				// ViewSchema elements get a ViewShape, whose decorators are bound by
				// ViewShapeDecoratorMap.
				ViewShape result = new ViewShape(this.Partition, new global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] { });
				if ((result != null))
				{
					result.Size = result.DefaultSize;
				}
				return result;
			}
			if (element is global::ZalveVex.Runtime.Schema.ViewHasElements)
			{
				// Link elements get connectors with no size set. Their geometry comes from the two
				// node shapes that OnChildConfiguring connects them to.
				ViewHasElementsConnector result = new ViewHasElementsConnector(this.Partition, new global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] { });
				return result;
			}
			if (element is global::ZalveVex.Runtime.Schema.ElementHasElements)
			{
				// ElementHasElements links become ElementHasElementsConnector instances, whose
				// cardinality caption is bound by their decorator map.
				ElementHasElementsConnector result = new ElementHasElementsConnector(this.Partition, new global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] { });
				return result;
			}
			if (element is global::ZalveVex.Runtime.Schema.ElementHasExtensionPoints)
			{
				// ElementHasExtensionPoints links get their own connector type, bound by
				// ElementHasExtensionPointsConnectorDecoratorMap.
				ElementHasExtensionPointsConnector result = new ElementHasExtensionPointsConnector(this.Partition, new global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] { });
				return result;
			}
			if (element is global::ZalveVex.Runtime.Schema.ViewHasExtensionPoints)
			{
				// ViewHasExtensionPoints links get their own connector type, bound by
				// ViewHasExtensionPointsConnectorDecoratorMap.
				ViewHasExtensionPointsConnector result = new ViewHasExtensionPointsConnector(this.Partition, new global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] { });
				return result;
			}
			// Any element not matched above is left to the base class to decide.
			return base.CreateChildShape(element);
		}
		
		/// <summary>
		/// Initialize the shapes and decorators.
		/// </summary>
		protected override void InitializeShapeFields(IList<ShapeField> shapeFields)
		{
			// The base fields are created first. The subscriptions that follow attach a handler to
			// each shape type's static DecoratorsInitialized event, so decorators get bound when a
			// shape of that type raises it.
			base.InitializeShapeFields(shapeFields);
			// Each shape or connector type is paired with the map class of the same name. The map
			// casts the sender to ShapeElement and binds decorators on that shape.
			PatternShapeBase.DecoratorsInitialized += new EventHandler(PatternShapeDecoratorMap.OnDecoratorsInitialized);
			ElementShapeBase.DecoratorsInitialized += new EventHandler(ElementShapeDecoratorMap.OnDecoratorsInitialized);
			CollectionShapeBase.DecoratorsInitialized += new EventHandler(CollectionShapeDecoratorMap.OnDecoratorsInitialized);
			ExtensionPointShapeBase.DecoratorsInitialized += new EventHandler(ExtensionPointShapeDecoratorMap.OnDecoratorsInitialized);
			ViewShapeBase.DecoratorsInitialized += new EventHandler(ViewShapeDecoratorMap.OnDecoratorsInitialized);
			// The four connector types are subscribed the same way as the five node shapes. Their
			// maps bind only the CardinalityDecorator text.
			ElementHasElementsConnector.DecoratorsInitialized += new EventHandler(ElementHasElementsConnectorDecoratorMap.OnDecoratorsInitialized);
			ViewHasElementsConnector.DecoratorsInitialized += new EventHandler(ViewHasElementsConnectorDecoratorMap.OnDecoratorsInitialized);
			ElementHasExtensionPointsConnector.DecoratorsInitialized += new EventHandler(ElementHasExtensionPointsConnectorDecoratorMap.OnDecoratorsInitialized);
			ViewHasExtensionPointsConnector.DecoratorsInitialized += new EventHandler(ViewHasExtensionPointsConnectorDecoratorMap.OnDecoratorsInitialized);
		}
		
		#region Toolbox events handling
		// Remember the id of a toolbox item that the user clicked on, so that we can
		// keep the mouse action active if the same item is dropped. This simulates 
		// "sticky" behavior even on the Dsl-designer level.
		private string stickyToolboxItemId = null;
		
		/// <summary>
		/// Invoked when a toolbox item becomes deselected.
		/// </summary>
		/// <param name="toolboxItem">Selected toolbox item.</param>
		public override void OnToolboxSelectionChanged(ModelingToolboxItem toolboxItem)
		{
			// After the base handling, the remembered item is forgotten. Whatever create or
			// connect action is active loses sticky mode, so it ends after its next use.
			base.OnToolboxSelectionChanged(toolboxItem);
			this.stickyToolboxItemId = null;
			// Without an active view there is no mouse action to update, so only the id is
			// cleared.
			if (this.ActiveDiagramView != null)
			{
				// A create action is checked first. A connect action is only checked when the
				// active action is not a create action.
				CreateAction activeCreateAction = this.ActiveDiagramView.ActiveMouseAction as CreateAction;
				if (activeCreateAction != null)
				{
					activeCreateAction.StickyMode = false;
				}
				else
				{
					ConnectAction activeConnectAction = this.ActiveDiagramView.ActiveMouseAction as ConnectAction;
					if (activeConnectAction != null)
					{
						activeConnectAction.StickyMode = false;
					}
				}
			}
		}
		
		/// <summary>
		/// Invoked when a toolbox item has been selected.
		/// </summary>
		/// <param name="toolboxItem">Selected toolbox item.</param>
		/// <returns>whether or not the selection was handled.</returns>
		public override bool OnToolboxItemSelected(ModelingToolboxItem toolboxItem)
		{
			// Records which item was clicked so OnViewMouseEnter can recognise it later. Returning
			// true reports the selection as handled.
			this.stickyToolboxItemId = toolboxItem.Id;
			return true;
		}
		
		/// <summary>
		/// Checks if the toolbox filter strins of currently selected toolbox item
		/// supports filter string passed as argument.
		/// </summary>
		/// <param name="activeView">The diagram view.</param>
		/// <param name="filter">Toolbox item filter string.</param>
		/// <returns>true if the filter string is supported.</returns>
		protected virtual bool SelectedToolboxItemSupportsFilterString(DiagramView activeView, string filter)
		{
			// Delegates to the view. Being virtual, it lets a derived diagram change how support
			// for a filter string is decided.
			return activeView.SelectedToolboxItemSupportsFilterString(filter);
		}
		
		/// <summary>
		/// Occurs when mouse enters the diagram. The event sets the active mouse action
		/// for the diagram view based on toolbox item selected. If no toolbox items are 
		/// selected then the mouse action is left to null. Targeted DSLs that need to handle 
		/// the behavior of the toolbox item and the mouse associated wi that toolbox item 
		/// should override this event.
		/// </summary>
		/// <param name="pointArgs">Event args for the event.</param>
		public override void OnViewMouseEnter(DiagramPointEventArgs pointArgs)
		{
			// A null argument throws, because its DiagramClientView is needed later to set the
			// active mouse action.
			if ((pointArgs == null))
			{
				throw new global::System.ArgumentNullException("pointArgs");
			}
			// Without an active view, nothing is changed and the current mouse action stays as it
			// is.
			DiagramView view = this.ActiveDiagramView;
			if ((view != null))
			{
				// Check if the user clicked on this tool previously.
				bool isSticky = false;
				// Sticky mode holds only when the currently selected item is the one last clicked.
				// For example, clicking the Element tool stores its id; when the mouse then enters
				// with that item still selected, isSticky is true. Selecting another tool without
				// a click clears the stored id here.
				ModelingToolboxItem selectedItem = view.Toolbox.GetSelectedToolboxItem() as ModelingToolboxItem;
				if (selectedItem != null && selectedItem.Id == this.stickyToolboxItemId)
				{
					isSticky = true;
				}
				else
				{
					isSticky = false;
					this.stickyToolboxItemId = null;
				}
				
				MouseAction activeMouseAction = null;
				// The filter strings are tried in a fixed order, and the first one supported picks
				// the action. An item supporting none of them leaves activeMouseAction null, which
				// clears any current action below.
				if (this.SelectedToolboxItemSupportsFilterString(view, "Collection.1.3"))
				{
					// The action is built once and kept. Its deactivation handler is attached only
					// at creation, so re-entering the view does not add duplicate handlers.
					if (this.collectionCreateAction == null)
					{
						this.collectionCreateAction = new CollectionCreateAction(this);
						this.collectionCreateAction.MouseActionDeactivated += new MouseAction.MouseActionDeactivatedEventHandler(this.OnToolboxActionDeactivated);
					}
					// Sticky mode is refreshed on every entry, so the same cached action can
					// switch between sticky and one-shot use.
					this.collectionCreateAction.StickyMode = isSticky;
					activeMouseAction = this.collectionCreateAction;
				}
				else if (this.SelectedToolboxItemSupportsFilterString(view, "Element.1.3"))
				{
					// Same lazy creation and single subscription as the collection action.
					if (this.elementCreateAction == null)
					{
						this.elementCreateAction = new ElementCreateAction(this);
						this.elementCreateAction.MouseActionDeactivated += new MouseAction.MouseActionDeactivatedEventHandler(this.OnToolboxActionDeactivated);
					}
					this.elementCreateAction.StickyMode = isSticky;
					activeMouseAction = this.elementCreateAction;
				}
				else if (this.SelectedToolboxItemSupportsFilterString(view, "ExtensionPoint.1.3"))
				{
					// Same lazy creation and single subscription as the other two actions.
					if (this.extensionPointCreateAction == null)
					{
						this.extensionPointCreateAction = new ExtensionPointCreateAction(this);
						this.extensionPointCreateAction.MouseActionDeactivated += new MouseAction.MouseActionDeactivatedEventHandler(this.OnToolboxActionDeactivated);
					}
					this.extensionPointCreateAction.StickyMode = isSticky;
					activeMouseAction = this.extensionPointCreateAction;
				}
				else
				{
					// No matching filter means no toolbox-driven action.
					activeMouseAction = null;
				}
				
				// Assignment only happens when the action actually changes, which avoids
				// deactivating and reactivating the same action on every entry.
				if (!(pointArgs.DiagramClientView.ActiveMouseAction == activeMouseAction))
				{
					try
					{
						// While the flag is true, a deactivation raised by the outgoing action is
						// treated as a switch rather than a use of the toolbox item.
						this.changingMouseAction = true;
						pointArgs.DiagramClientView.ActiveMouseAction = activeMouseAction;
					}
					finally
					{
						// The finally block resets the flag even if the assignment throws, so
						// later deactivations are not wrongly ignored.
						this.changingMouseAction = false;
					}
				}
			}
		}
		
		/// <summary>
		/// Attached to each create action's MouseActionDeactivated event. It forwards to the
		/// overridable OnMouseActionDeactivated.
		/// </summary>
		private void OnToolboxActionDeactivated(object sender, DiagramEventArgs e)
		{
			this.OnMouseActionDeactivated();
		}
		
		/// <summary>
		/// The event is called when a mouse action is deactivated. The event checks if the mouse
		/// action was activated due to a toolbox selection and if that is the case then 
		/// deselects the toolbox item selected.
		/// </summary>
		protected virtual void OnMouseActionDeactivated()
		{
			// Needs both a view and its toolbox. Without either, nothing happens.
			DiagramView view = this.ActiveDiagramView;
			if ((view != null) &&
				view.Toolbox != null)
			{
				// Skips the call while OnViewMouseEnter is swapping actions, so swapping alone
				// does not count as using the selected toolbox item.
				if (!this.changingMouseAction)
				{
					// Reports to the toolbox that its selected item has been used.
					view.Toolbox.SelectedToolboxItemUsed();
				}
			}
		}
		#endregion
		
		/// <summary>
		/// Clean up any resources being used by the designer
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// The try/finally makes sure base.Dispose runs even if disposing one of the actions
			// throws.
			try
			{
				if (disposing)
				{
					// Each cached action is disposed and set to null, so a later OnViewMouseEnter
					// call would build a new one instead of reusing a disposed one.
					if (this.collectionCreateAction != null)
					{
						this.collectionCreateAction.Dispose();
						this.collectionCreateAction = null;
					}
					if (this.elementCreateAction != null)
					{
						this.elementCreateAction.Dispose();
						this.elementCreateAction = null;
					}
					if (this.extensionPointCreateAction != null)
					{
						this.extensionPointCreateAction.Dispose();
						this.extensionPointCreateAction = null;
					}
					// Removes the five store handlers if they were added. Otherwise the store
					// would keep calling into this diagram after disposal.
					this.UnsubscribeCompartmentItemsEvents();
				}
			}
			finally
			{
				base.Dispose(disposing);
			}
		}
		#endregion
		#region PatternModelSchemaDiagram domain properties
		
		/// <summary>
		/// The single filter uses Require. TargetToolboxItemFilterAttributes returns this array, so
		/// only toolbox items with a matching filter string apply to this diagram.
		/// </summary>
		private static global::System.ComponentModel.ToolboxItemFilterAttribute[] toolboxFilters = new global::System.ComponentModel.ToolboxItemFilterAttribute[] {
				new global::System.ComponentModel.ToolboxItemFilterAttribute("PatternModel.1.3", global::System.ComponentModel.ToolboxItemFilterType.Require)};
		
		#region AuthoringGradientColor domain property code
		
		/// <summary>
		/// AuthoringGradientColor domain property id.
		/// </summary>
		public static readonly global::System.Guid AuthoringGradientColorDomainPropertyId = global::System.Guid.Parse("dcf24a57-f408-4ebb-a7e9-ba4abd2ef52e");
		
		/// <summary>
		/// Gets or sets the AuthoringGradientColor domain property value.
		/// </summary>
		[DisplayNameResource("ZalveVex.Runtime.Schema.PatternModelSchemaDiagram/AuthoringGradientColor.DisplayName", typeof(global::ZalveVex.Runtime.Schema.PatternModelDomainModel), "ZalveVex.Runtime.Schema.GeneratedCode.DomainModelResx.gen")]
		[DescriptionResource("ZalveVex.Runtime.Schema.PatternModelSchemaDiagram/AuthoringGradientColor.Description", typeof(global::ZalveVex.Runtime.Schema.PatternModelDomainModel), "ZalveVex.Runtime.Schema.GeneratedCode.DomainModelResx.gen")]
		[DomainObjectId("dcf24a57-f408-4ebb-a7e9-ba4abd2ef52e")]
		[global::System.ComponentModel.Browsable(false)]
		[global::System.ComponentModel.ReadOnly(true)]
		[global::System.ComponentModel.DefaultValue(typeof(global::System.Drawing.Color), "WhiteSmoke")]
		internal global::System.Drawing.Color AuthoringGradientColor
		{
			// The getter reads the backing field directly, with no store call or change
			// notification.
			[global::System.Diagnostics.DebuggerStepThrough()]
			get
			{
				return this.authoringGradientColorPropertyStorage;
			}
			[global::System.Diagnostics.DebuggerStepThrough()]
			set
			{
				// The setter goes through the singleton handler, so the value change happens
				// inside the handler's ValueChanging/ValueChanged calls rather than as a bare
				// field write.
				global::ZalveVex.Runtime.Schema.PatternModelSchemaDiagram.AuthoringGradientColorPropertyHandler.Instance.SetValue(this, value);
			}
		}
		
		/// <summary>
		/// AuthoringGradientColor domain property handler.
		/// </summary>
		internal sealed class AuthoringGradientColorPropertyHandler : DomainPropertyValueHandler<PatternModelSchemaDiagramBase, global::System.Drawing.Color>
		{
			/// <summary>
			/// Private constructor.
			/// </summary>
			private AuthoringGradientColorPropertyHandler()
			{
			}
			/// <summary>
			/// Handler instance.
			/// </summary>
			public static readonly AuthoringGradientColorPropertyHandler Instance = new AuthoringGradientColorPropertyHandler();
			
			/// <summary>
			/// Gets the AuthoringGradientColor DomainProperty id.
			/// </summary>
			public sealed override global::System.Guid DomainPropertyId
			{
				// Ties the handler to the same id as the property's DomainObjectId attribute.
				[global::System.Diagnostics.DebuggerStepThrough()]
				get
				{
					return AuthoringGradientColorDomainPropertyId;
				}
			}
			/// <summary>
			/// Gets the associated AuthoringGradientColor value.
			/// </summary>
			public sealed override global::System.Drawing.Color GetValue(PatternModelSchemaDiagramBase element)
			{
				// A null diagram throws ArgumentNullException in both GetValue and SetValue.
				if ((null == element))
				{
					throw new global::System.ArgumentNullException("element");
				}
				// Reads the same field the property getter reads, so both always agree.
				return element.authoringGradientColorPropertyStorage;
			}
			/// <summary>
			/// Sets the AuthoringGradientColor value.
			/// </summary>
			public sealed override void SetValue(PatternModelSchemaDiagramBase element, global::System.Drawing.Color newValue)
			{
				if ((null == element))
				{
					throw new global::System.ArgumentNullException("element");
				}
				// Compares against the current value before changing anything. Assigning the value
				// already stored, for example WhiteSmoke onto WhiteSmoke, raises no change calls
				// and writes nothing.
				global::System.Drawing.Color oldValue = this.GetValue(element);
				if ((newValue != oldValue))
				{
					// ValueChanging runs before the field is written and ValueChanged after it, so
					// both see the old and new values in that order.
					this.ValueChanging(element, oldValue, newValue);
					element.authoringGradientColorPropertyStorage = newValue;
					this.ValueChanged(element, oldValue, newValue);
				}
			}
		}
		
		/// <summary>
		/// Storage for AuthoringGradientColor.
		/// </summary>
		private global::System.Drawing.Color authoringGradientColorPropertyStorage = global::Microsoft.VisualStudio.Modeling.SerializationUtilities.GetValue<global::System.Drawing.Color>("WhiteSmoke");
		#endregion
		#region AuthoringBackgroundColor domain property code
		
		/// <summary>
		/// AuthoringBackgroundColor domain property id.
		/// </summary>
		public static readonly global::System.Guid AuthoringBackgroundColorDomainPropertyId = global::System.Guid.Parse("0e90079d-12aa-433b-9e16-3bb229a6d5ab");
		
		/// <summary>
		/// Gets or sets the AuthoringBackgroundColor domain property value.
		/// </summary>
		[DisplayNameResource("ZalveVex.Runtime.Schema.PatternModelSchemaDiagram/AuthoringBackgroundColor.DisplayName", typeof(global::ZalveVex.Runtime.Schema.PatternModelDomainModel), "ZalveVex.Runtime.Schema.GeneratedCode.DomainModelResx.gen")]
		[DescriptionResource("ZalveVex.Runtime.Schema.PatternModelSchemaDiagram/AuthoringBackgroundColor.Description", typeof(global::ZalveVex.Runtime.Schema.PatternModelDomainModel), "ZalveVex.Runtime.Schema.GeneratedCode.DomainModelResx.gen")]
		[DomainObjectId("0e90079d-12aa-433b-9e16-3bb229a6d5ab")]
		[global::System.ComponentModel.Browsable(false)]
		[global::System.ComponentModel.ReadOnly(true)]
		[global::System.ComponentModel.DefaultValue(typeof(global::System.Drawing.Color), "White")]
		internal global::System.Drawing.Color AuthoringBackgroundColor
		{
			// Returns the stored background color. It starts as White and changes only through the
			// handler.
			[global::System.Diagnostics.DebuggerStepThrough()]
			get
			{
				return this.authoringBackgroundColorPropertyStorage;
			}
			[global::System.Diagnostics.DebuggerStepThrough()]
			set
			{
				// The write is routed through AuthoringBackgroundColorPropertyHandler.Instance,
				// the only instance, which its private constructor guarantees.
				global::ZalveVex.Runtime.Schema.PatternModelSchemaDiagram.AuthoringBackgroundColorPropertyHandler.Instance.SetValue(this, value);
			}
		}
		
		/// <summary>
		/// AuthoringBackgroundColor domain property handler.
		/// </summary>
		internal sealed class AuthoringBackgroundColorPropertyHandler : DomainPropertyValueHandler<PatternModelSchemaDiagramBase, global::System.Drawing.Color>
		{
			/// <summary>
			/// Private constructor.
			/// </summary>
			private AuthoringBackgroundColorPropertyHandler()
			{
			}
			/// <summary>
			/// Handler instance.
			/// </summary>
			public static readonly AuthoringBackgroundColorPropertyHandler Instance = new AuthoringBackgroundColorPropertyHandler();
			
			/// <summary>
			/// Gets the AuthoringBackgroundColor DomainProperty id.
			/// </summary>
			public sealed override global::System.Guid DomainPropertyId
			{
				// Returns the id that the store uses to identify this property in change
				// notifications.
				[global::System.Diagnostics.DebuggerStepThrough()]
				get
				{
					return AuthoringBackgroundColorDomainPropertyId;
				}
			}
			/// <summary>
			/// Gets the associated AuthoringBackgroundColor value.
			/// </summary>
			public sealed override global::System.Drawing.Color GetValue(PatternModelSchemaDiagramBase element)
			{
				// A null element throws before any field is touched.
				if ((null == element))
				{
					throw new global::System.ArgumentNullException("element");
				}
				// Returns the raw stored color, with no defaulting or conversion.
				return element.authoringBackgroundColorPropertyStorage;
			}
			/// <summary>
			/// Sets the AuthoringBackgroundColor value.
			/// </summary>
			public sealed override void SetValue(PatternModelSchemaDiagramBase element, global::System.Drawing.Color newValue)
			{
				if ((null == element))
				{
					throw new global::System.ArgumentNullException("element");
				}
				// The old value is read through GetValue, so the null check and field access stay
				// in one place.
				global::System.Drawing.Color oldValue = this.GetValue(element);
				// Color equality is used here, so a color that differs from the stored one in any
				// way counts as a change.
				if ((newValue != oldValue))
				{
					// Notifies before and after the write with the same old and new values.
					this.ValueChanging(element, oldValue, newValue);
					element.authoringBackgroundColorPropertyStorage = newValue;
					this.ValueChanged(element, oldValue, newValue);
				}
			}
		}
		
		/// <summary>
		/// Storage for AuthoringBackgroundColor.
		/// </summary>
		private global::System.Drawing.Color authoringBackgroundColorPropertyStorage = global::Microsoft.VisualStudio.Modeling.SerializationUtilities.GetValue<global::System.Drawing.Color>("White");
		#endregion
		#region AuthoringTitleTextColor domain property code
		
		/// <summary>
		/// AuthoringTitleTextColor domain property id.
		/// </summary>
		public static readonly global::System.Guid AuthoringTitleTextColorDomainPropertyId = global::System.Guid.Parse("e0c29222-1979-499b-8b18-ff6cc44d854a");
		
		/// <summary>
		/// Gets or sets the AuthoringTitleTextColor domain property value.
		/// </summary>
		[DisplayNameResource("ZalveVex.Runtime.Schema.PatternModelSchemaDiagram/AuthoringTitleTextColor.DisplayName", typeof(global::ZalveVex.Runtime.Schema.PatternModelDomainModel), "ZalveVex.Runtime.Schema.GeneratedCode.DomainModelResx.gen")]
		[DescriptionResource("ZalveVex.Runtime.Schema.PatternModelSchemaDiagram/AuthoringTitleTextColor.Description", typeof(global::ZalveVex.Runtime.Schema.PatternModelDomainModel), "ZalveVex.Runtime.Schema.GeneratedCode.DomainModelResx.gen")]
		[DomainObjectId("e0c29222-1979-499b-8b18-ff6cc44d854a")]
		[global::System.ComponentModel.Browsable(false)]
		[global::System.ComponentModel.ReadOnly(true)]
		[global::System.ComponentModel.DefaultValue(typeof(global::System.Drawing.Color), "DarkGray")]
		internal global::System.Drawing.Color AuthoringTitleTextColor
		{
			// Returns the stored title text color. Its initial value is parsed from "DarkGray"
			// when the diagram is constructed.
			[global::System.Diagnostics.DebuggerStepThrough()]
			get
			{
				return this.authoringTitleTextColorPropertyStorage;
			}
			[global::System.Diagnostics.DebuggerStepThrough()]
			set
			{
				// Routes the write through the handler, so an unchanged value results in no
				// notification.
				global::ZalveVex.Runtime.Schema.PatternModelSchemaDiagram.AuthoringTitleTextColorPropertyHandler.Instance.SetValue(this, value);
			}
		}
		
		/// <summary>
		/// AuthoringTitleTextColor domain property handler.
		/// </summary>
		internal sealed class AuthoringTitleTextColorPropertyHandler : DomainPropertyValueHandler<PatternModelSchemaDiagramBase, global::System.Drawing.Color>
		{
			/// <summary>
			/// Private constructor.
			/// </summary>
			private AuthoringTitleTextColorPropertyHandler()
			{
			}
			/// <summary>
			/// Handler instance.
			/// </summary>
			public static readonly AuthoringTitleTextColorPropertyHandler Instance = new AuthoringTitleTextColorPropertyHandler();
			
			/// <summary>
			/// Gets the AuthoringTitleTextColor DomainProperty id.
			/// </summary>
			public sealed override global::System.Guid DomainPropertyId
			{
				// Returns the property's id, matching its DomainObjectId attribute.
				[global::System.Diagnostics.DebuggerStepThrough()]
				get
				{
					return AuthoringTitleTextColorDomainPropertyId;
				}
			}
			/// <summary>
			/// Gets the associated AuthoringTitleTextColor value.
			/// </summary>
			public sealed override global::System.Drawing.Color GetValue(PatternModelSchemaDiagramBase element)
			{
				// A null element throws ArgumentNullException.
				if ((null == element))
				{
					throw new global::System.ArgumentNullException("element");
				}
				// Reads the backing field directly.
				return element.authoringTitleTextColorPropertyStorage;
			}
			/// <summary>
			/// Sets the AuthoringTitleTextColor value.
			/// </summary>
			public sealed override void SetValue(PatternModelSchemaDiagramBase element, global::System.Drawing.Color newValue)
			{
				if ((null == element))
				{
					throw new global::System.ArgumentNullException("element");
				}
				// Reads the current value through GetValue for comparison.
				global::System.Drawing.Color oldValue = this.GetValue(element);
				// An equal color skips the notification and the write.
				if ((newValue != oldValue))
				{
					// The field is written between the two notifications.
					this.ValueChanging(element, oldValue, newValue);
					element.authoringTitleTextColorPropertyStorage = newValue;
					this.ValueChanged(element, oldValue, newValue);
				}
			}
		}
		
		/// <summary>
		/// Storage for AuthoringTitleTextColor.
		/// </summary>
		private global::System.Drawing.Color authoringTitleTextColorPropertyStorage = global::Microsoft.VisualStudio.Modeling.SerializationUtilities.GetValue<global::System.Drawing.Color>("DarkGray");
		#endregion
		#region TailoringGradientColor domain property code
		
		/// <summary>
		/// TailoringGradientColor domain property id.
		/// </summary>
		public static readonly global::System.Guid TailoringGradientColorDomainPropertyId = global::System.Guid.Parse("e457ea9f-5553-4121-9a97-ebbf44b2a9ef");
		
		/// <summary>
		/// Gets or sets the TailoringGradientColor domain property value.
		/// </summary>
		[DisplayNameResource("ZalveVex.Runtime.Schema.PatternModelSchemaDiagram/TailoringGradientColor.DisplayName", typeof(global::ZalveVex.Runtime.Schema.PatternModelDomainModel), "ZalveVex.Runtime.Schema.GeneratedCode.DomainModelResx.gen")]
		[DescriptionResource("ZalveVex.Runtime.Schema.PatternModelSchemaDiagram/TailoringGradientColor.Description", typeof(global::ZalveVex.Runtime.Schema.PatternModelDomainModel), "ZalveVex.Runtime.Schema.GeneratedCode.DomainModelResx.gen")]
		[DomainObjectId("e457ea9f-5553-4121-9a97-ebbf44b2a9ef")]
		[global::System.ComponentModel.Browsable(false)]
		[global::System.ComponentModel.ReadOnly(true)]
		[global::System.ComponentModel.DefaultValue(typeof(global::System.Drawing.Color), "WhiteSmoke")]
		internal global::System.Drawing.Color TailoringGradientColor
		{
			// Returns the tailoring gradient color. It starts as WhiteSmoke, the same default as
			// the authoring gradient color.
			[global::System.Diagnostics.DebuggerStepThrough()]
			get
			{
				return this.tailoringGradientColorPropertyStorage;
			}
			[global::System.Diagnostics.DebuggerStepThrough()]
			set
			{
				// Writes go through TailoringGradientColorPropertyHandler.Instance, like every
				// other property setter in this class.
				global::ZalveVex.Runtime.Schema.PatternModelSchemaDiagram.TailoringGradientColorPropertyHandler.Instance.SetValue(this, value);
			}
		}
		
		/// <summary>
		/// TailoringGradientColor domain property handler.
		/// </summary>
		internal sealed class TailoringGradientColorPropertyHandler : DomainPropertyValueHandler<PatternModelSchemaDiagramBase, global::System.Drawing.Color>
		{
			/// <summary>
			/// Private constructor.
			/// </summary>
			private TailoringGradientColorPropertyHandler()
			{
			}
			/// <summary>
			/// Handler instance.
			/// </summary>
			public static readonly TailoringGradientColorPropertyHandler Instance = new TailoringGradientColorPropertyHandler();
			
			/// <summary>
			/// Gets the TailoringGradientColor DomainProperty id.
			/// </summary>
			public sealed override global::System.Guid DomainPropertyId
			{
				// Returns the id that identifies this property to the store.
				[global::System.Diagnostics.DebuggerStepThrough()]
				get
				{
					return TailoringGradientColorDomainPropertyId;
				}
			}
			/// <summary>
			/// Gets the associated TailoringGradientColor value.
			/// </summary>
			public sealed override global::System.Drawing.Color GetValue(PatternModelSchemaDiagramBase element)
			{
				// A null element throws ArgumentNullException.
				if ((null == element))
				{
					throw new global::System.ArgumentNullException("element");
				}
				// Reads the backing field directly.
				return element.tailoringGradientColorPropertyStorage;
			}
			/// <summary>
			/// Sets the TailoringGradientColor value.
			/// </summary>
			public sealed override void SetValue(PatternModelSchemaDiagramBase element, global::System.Drawing.Color newValue)
			{
				if ((null == element))
				{
					throw new global::System.ArgumentNullException("element");
				}
				// Reads the current value so an unchanged assignment can be skipped.
				global::System.Drawing.Color oldValue = this.GetValue(element);
				// Only a different color continues to the notifications and the write.
				if ((newValue != oldValue))
				{
					// Raises the change notifications around the field write, with the old value
					// first and the new value second.
					this.ValueChanging(element, oldValue, newValue);
					element.tailoringGradientColorPropertyStorage = newValue;
					this.ValueChanged(element, oldValue, newValue);
				}
			}
		}
		
		/// <summary>
		/// Storage for TailoringGradientColor.
		/// </summary>
		private global::System.Drawing.Color tailoringGradientColorPropertyStorage = global::Microsoft.VisualStudio.Modeling.SerializationUtilities.GetValue<global::System.Drawing.Color>("WhiteSmoke");
		#endregion
		#region TailoringBackgroundColor domain property code
		
		/// <summary>
		/// TailoringBackgroundColor domain property id.
		/// </summary>
		public static readonly global::System.Guid TailoringBackgroundColorDomainPropertyId = global::System.Guid.Parse("42510b7f-442b-45fe-9932-dae575609522");
		
		/// <summary>
		/// Gets or sets the TailoringBackgroundColor domain property value.
		/// </summary>
		[DisplayNameResource("ZalveVex.Runtime.Schema.PatternModelSchemaDiagram/TailoringBackgroundColor.DisplayName", typeof(global::ZalveVex.Runtime.Schema.PatternModelDomainModel), "ZalveVex.Runtime.Schema.GeneratedCode.DomainModelResx.gen")]
		[DescriptionResource("ZalveVex.Runtime.Schema.PatternModelSchemaDiagram/TailoringBackgroundColor.Description", typeof(global::ZalveVex.Runtime.Schema.PatternModelDomainModel), "ZalveVex.Runtime.Schema.GeneratedCode.DomainModelResx.gen")]
		[DomainObjectId("42510b7f-442b-45fe-9932-dae575609522")]
		[global::System.ComponentModel.Browsable(false)]
		[global::System.ComponentModel.ReadOnly(true)]
		[global::System.ComponentModel.DefaultValue(typeof(global::System.Drawing.Color), "204, 204, 204")]
		internal global::System.Drawing.Color TailoringBackgroundColor
		{
			// Returns the tailoring background color. It starts from the string "204, 204, 204",
			// read as red, green and blue components of 204 each.
			[global::System.Diagnostics.DebuggerStepThrough()]
			get
			{
				return this.tailoringBackgroundColorPropertyStorage;
			}
			[global::System.Diagnostics.DebuggerStepThrough()]
			set
			{
				// The setter routes through the handler and never writes the field itself.
				global::ZalveVex.Runtime.Schema.PatternModelSchemaDiagram.TailoringBackgroundColorPropertyHandler.Instance.SetValue(this, value);
			}
		}
		
		/// <summary>
		/// TailoringBackgroundColor domain property handler.
		/// </summary>
		internal sealed class TailoringBackgroundColorPropertyHandler : DomainPropertyValueHandler<PatternModelSchemaDiagramBase, global::System.Drawing.Color>
		{
			/// <summary>
			/// Private constructor.
			/// </summary>
			private TailoringBackgroundColorPropertyHandler()
			{
			}
			/// <summary>
			/// Handler instance.
			/// </summary>
			public static readonly TailoringBackgroundColorPropertyHandler Instance = new TailoringBackgroundColorPropertyHandler();
			
			/// <summary>
			/// Gets the TailoringBackgroundColor DomainProperty id.
			/// </summary>
			public sealed override global::System.Guid DomainPropertyId
			{
				// Returns the property id the store uses for this value.
				[global::System.Diagnostics.DebuggerStepThrough()]
				get
				{
					return TailoringBackgroundColorDomainPropertyId;
				}
			}
			/// <summary>
			/// Gets the associated TailoringBackgroundColor value.
			/// </summary>
			public sealed override global::System.Drawing.Color GetValue(PatternModelSchemaDiagramBase element)
			{
				// A null element throws ArgumentNullException.
				if ((null == element))
				{
					throw new global::System.ArgumentNullException("element");
				}
				// Reads the backing field directly.
				return element.tailoringBackgroundColorPropertyStorage;
			}
			/// <summary>
			/// Sets the TailoringBackgroundColor value.
			/// </summary>
			public sealed override void SetValue(PatternModelSchemaDiagramBase element, global::System.Drawing.Color newValue)
			{
				if ((null == element))
				{
					throw new global::System.ArgumentNullException("element");
				}
				// Reads the current value for the change test.
				global::System.Drawing.Color oldValue = this.GetValue(element);
				// An equal color ends the call with nothing changed.
				if ((newValue != oldValue))
				{
					// Raises the notifications around the field write, in the same order as every
					// other handler in this class.
					this.ValueChanging(element, oldValue, newValue);
					element.tailoringBackgroundColorPropertyStorage = newValue;
					this.ValueChanged(element, oldValue, newValue);
				}
			}
		}
		
		/// <summary>
		/// Storage for TailoringBackgroundColor.
		/// </summary>
		private global::System.Drawing.Color tailoringBackgroundColorPropertyStorage = global::Microsoft.VisualStudio.Modeling.SerializationUtilities.GetValue<global::System.Drawing.Color>("204, 204, 204");
		#endregion
		#region TailoringTitleTextColor domain property code
		
		/// <summary>
		/// TailoringTitleTextColor domain property id.
		/// </summary>
		public static readonly global::System.Guid TailoringTitleTextColorDomainPropertyId = global::System.Guid.Parse("0c72187e-4118-4888-b3e7-75dbd923537e");
		
		/// <summary>
		/// Gets or sets the TailoringTitleTextColor domain property value.
		/// </summary>
		[DisplayNameResource("ZalveVex.Runtime.Schema.PatternModelSchemaDiagram/TailoringTitleTextColor.DisplayName", typeof(global::ZalveVex.Runtime.Schema.PatternModelDomainModel), "ZalveVex.Runtime.Schema.GeneratedCode.DomainModelResx.gen")]
		[DescriptionResource("ZalveVex.Runtime.Schema.PatternModelSchemaDiagram/TailoringTitleTextColor.Description", typeof(global::ZalveVex.Runtime.Schema.PatternModelDomainModel), "ZalveVex.Runtime.Schema.GeneratedCode.DomainModelResx.gen")]
		[DomainObjectId("0c72187e-4118-4888-b3e7-75dbd923537e")]
		[global::System.ComponentModel.Browsable(false)]
		[global::System.ComponentModel.ReadOnly(true)]
		[global::System.ComponentModel.DefaultValue(typeof(global::System.Drawing.Color), "DarkGray")]
		internal global::System.Drawing.Color TailoringTitleTextColor
		{
			// Returns the tailoring title text color. It starts as DarkGray, matching the
			// authoring title text color.
			[global::System.Diagnostics.DebuggerStepThrough()]
			get
			{
				return this.tailoringTitleTextColorPropertyStorage;
			}
			[global::System.Diagnostics.DebuggerStepThrough()]
			set
			{
				// Writes go through TailoringTitleTextColorPropertyHandler.Instance.
				global::ZalveVex.Runtime.Schema.PatternModelSchemaDiagram.TailoringTitleTextColorPropertyHandler.Instance.SetValue(this, value);
			}
		}
		
		/// <summary>
		/// TailoringTitleTextColor domain property handler.
		/// </summary>
		internal sealed class TailoringTitleTextColorPropertyHandler : DomainPropertyValueHandler<PatternModelSchemaDiagramBase, global::System.Drawing.Color>
		{
			/// <summary>
			/// Private constructor.
			/// </summary>
			private TailoringTitleTextColorPropertyHandler()
			{
			}
			/// <summary>
			/// Handler instance.
			/// </summary>
			public static readonly TailoringTitleTextColorPropertyHandler Instance = new TailoringTitleTextColorPropertyHandler();
			
			/// <summary>
			/// Gets the TailoringTitleTextColor DomainProperty id.
			/// </summary>
			public sealed override global::System.Guid DomainPropertyId
			{
				// Returns the property id for this value.
				[global::System.Diagnostics.DebuggerStepThrough()]
				get
				{
					return TailoringTitleTextColorDomainPropertyId;
				}
			}
			/// <summary>
			/// Gets the associated TailoringTitleTextColor value.
			/// </summary>
			public sealed override global::System.Drawing.Color GetValue(PatternModelSchemaDiagramBase element)
			{
				// A null element throws ArgumentNullException.
				if ((null == element))
				{
					throw new global::System.ArgumentNullException("element");
				}
				// Reads the backing field directly.
				return element.tailoringTitleTextColorPropertyStorage;
			}
			/// <summary>
			/// Sets the TailoringTitleTextColor value.
			/// </summary>
			public sealed override void SetValue(PatternModelSchemaDiagramBase element, global::System.Drawing.Color newValue)
			{
				if ((null == element))
				{
					throw new global::System.ArgumentNullException("element");
				}
				// Reads the current value for comparison.
				global::System.Drawing.Color oldValue = this.GetValue(element);
				// Only a different value is written.
				if ((newValue != oldValue))
				{
					// Raises the notifications around the write, like the other color handlers.
					this.ValueChanging(element, oldValue, newValue);
					element.tailoringTitleTextColorPropertyStorage = newValue;
					this.ValueChanged(element, oldValue, newValue);
				}
			}
		}
		
		/// <summary>
		/// Storage for TailoringTitleTextColor.
		/// </summary>
		private global::System.Drawing.Color tailoringTitleTextColorPropertyStorage = global::Microsoft.VisualStudio.Modeling.SerializationUtilities.GetValue<global::System.Drawing.Color>("DarkGray");
		#endregion
		#region ShowHiddenEntries domain property code
		
		/// <summary>
		/// ShowHiddenEntries domain property id.
		/// </summary>
		public static readonly global::System.Guid ShowHiddenEntriesDomainPropertyId = global::System.Guid.Parse("6c89c15a-5ef2-4026-9c1f-28b5c415cfe1");
		
		/// <summary>
		/// Gets or sets the ShowHiddenEntries domain property value.
		/// </summary>
		[DisplayNameResource("ZalveVex.Runtime.Schema.PatternModelSchemaDiagram/ShowHiddenEntries.DisplayName", typeof(global::ZalveVex.Runtime.Schema.PatternModelDomainModel), "ZalveVex.Runtime.Schema.GeneratedCode.DomainModelResx.gen")]
		[DescriptionResource("ZalveVex.Runtime.Schema.PatternModelSchemaDiagram/ShowHiddenEntries.Description", typeof(global::ZalveVex.Runtime.Schema.PatternModelDomainModel), "ZalveVex.Runtime.Schema.GeneratedCode.DomainModelResx.gen")]
		[CategoryResource("ZalveVex.Runtime.Schema.PatternModelSchemaDiagram/ShowHiddenEntries.Category", typeof(global::ZalveVex.Runtime.Schema.PatternModelDomainModel), "ZalveVex.Runtime.Schema.GeneratedCode.DomainModelResx.gen")]
		[DomainObjectId("6c89c15a-5ef2-4026-9c1f-28b5c415cfe1")]
		public bool ShowHiddenEntries
		{
			// Returns the stored flag, which starts as false. Unlike the color properties, this
			// one is public and carries no Browsable(false) or ReadOnly attributes, and it has a
			// category resource.
			[global::System.Diagnostics.DebuggerStepThrough()]
			get
			{
				return this.showHiddenEntriesPropertyStorage;
			}
			[global::System.Diagnostics.DebuggerStepThrough()]
			set
			{
				// Routes the write through ShowHiddenEntriesPropertyHandler.Instance. Setting
				// false when it is already false does nothing.
				global::ZalveVex.Runtime.Schema.PatternModelSchemaDiagram.ShowHiddenEntriesPropertyHandler.Instance.SetValue(this, value);
			}
		}
		
		/// <summary>
		/// ShowHiddenEntries domain property handler.
		/// </summary>
		internal sealed class ShowHiddenEntriesPropertyHandler : DomainPropertyValueHandler<PatternModelSchemaDiagramBase, bool>
		{
			/// <summary>
			/// Private constructor.
			/// </summary>
			private ShowHiddenEntriesPropertyHandler()
			{
			}
			/// <summary>
			/// Handler instance.
			/// </summary>
			public static readonly ShowHiddenEntriesPropertyHandler Instance = new ShowHiddenEntriesPropertyHandler();
			
			/// <summary>
			/// Gets the ShowHiddenEntries DomainProperty id.
			/// </summary>
			public sealed override global::System.Guid DomainPropertyId
			{
				// Returns the id used for this flag's change notifications.
				[global::System.Diagnostics.DebuggerStepThrough()]
				get
				{
					return ShowHiddenEntriesDomainPropertyId;
				}
			}
			/// <summary>
			/// Gets the associated ShowHiddenEntries value.
			/// </summary>
			public sealed override bool GetValue(PatternModelSchemaDiagramBase element)
			{
				// A null element throws ArgumentNullException.
				if ((null == element))
				{
					throw new global::System.ArgumentNullException("element");
				}
				// Reads the backing bool directly.
				return element.showHiddenEntriesPropertyStorage;
			}
			/// <summary>
			/// Sets the ShowHiddenEntries value.
			/// </summary>
			public sealed override void SetValue(PatternModelSchemaDiagramBase element, bool newValue)
			{
				if ((null == element))
				{
					throw new global::System.ArgumentNullException("element");
				}
				// Reads the current flag for comparison.
				bool oldValue = this.GetValue(element);
				// A bool has only two values, so any call that gets past this test flips the flag.
				if ((newValue != oldValue))
				{
					// Raises the notifications around the write, as the color handlers do.
					this.ValueChanging(element, oldValue, newValue);
					element.showHiddenEntriesPropertyStorage = newValue;
					this.ValueChanged(element, oldValue, newValue);
				}
			}
		}
		
		/// <summary>
		/// Storage for ShowHiddenEntries.
		/// </summary>
		private bool showHiddenEntriesPropertyStorage = false;
		#endregion
		#endregion
		#region Decorator map class
		
		/// <summary>
		/// Handles events raised during shape field initialization for the PatternShape shape.
		/// </summary>
		internal static class PatternShapeDecoratorMap
		{
			/// <summary>
			/// Runs when a PatternShape raises DecoratorsInitialized. It first runs the shared
			/// customizable-element map, then binds NameDecorator's text to Name.
			/// InheritedFromBaseDecorator shows only when IsInheritedFromBase is "True", and each
			/// of six customization decorators shows only for its own IsCustomizationEnabledState
			/// value. For example, the state TrueEnabled shows CustomizationTrueEnabledDecorator
			/// and none of the other five.
			/// </summary>
			public static void OnDecoratorsInitialized(object sender, System.EventArgs e)
			{
				CustomizableElementShapeDecoratorMap.OnDecoratorsInitialized(sender, e);
				// The sender must be a ShapeElement, because the cast throws InvalidCastException
				// for any other type.
				Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement shape = ((Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement)(sender));
				// Binds the decorator's displayed value to the Name property of the shape's model
				// element, through the store that holds the shape.
				Microsoft.VisualStudio.Modeling.Diagrams.AssociatedPropertyInfo associatedPropertyInfo = new Microsoft.VisualStudio.Modeling.Diagrams.AssociatedPropertyInfo(NamedElementSchema.NameDomainPropertyId);
				Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindDecorator(((Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement)(shape)).Decorators, @"NameDecorator").AssociateValueWith(((Microsoft.VisualStudio.Modeling.ModelElement)(shape)).Store, associatedPropertyInfo);
				// A new AssociatedPropertyInfo is made for each binding, so filtering values added
				// for one decorator do not carry over to the next.
				associatedPropertyInfo = new Microsoft.VisualStudio.Modeling.Diagrams.AssociatedPropertyInfo(NamedElementSchema.IsInheritedFromBaseDomainPropertyId);
				// With "True" as the only filtering value, the decorator is visible only when
				// IsInheritedFromBase has that value.
				associatedPropertyInfo.FilteringValues.Add(@"True");
				Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindDecorator(((Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement)(shape)).Decorators, @"InheritedFromBaseDecorator").AssociateVisibilityWith(((Microsoft.VisualStudio.Modeling.ModelElement)(shape)).Store, associatedPropertyInfo);
				associatedPropertyInfo = new Microsoft.VisualStudio.Modeling.Diagrams.AssociatedPropertyInfo(CustomizableElementSchemaBase.IsCustomizationEnabledStateDomainPropertyId);
				// Each customization decorator gets exactly one filtering value, so each is
				// visible for only one state of the shared property.
				associatedPropertyInfo.FilteringValues.Add(@"FalseDisabled");
				Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindDecorator(((Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement)(shape)).Decorators, @"CustomizationFalseDisabledDecorator").AssociateVisibilityWith(((Microsoft.VisualStudio.Modeling.ModelElement)(shape)).Store, associatedPropertyInfo);
				associatedPropertyInfo = new Microsoft.VisualStudio.Modeling.Diagrams.AssociatedPropertyInfo(CustomizableElementSchemaBase.IsCustomizationEnabledStateDomainPropertyId);
				associatedPropertyInfo.FilteringValues.Add(@"FalseEnabled");
				Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindDecorator(((Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement)(shape)).Decorators, @"CustomizationFalseEnabledDecorator").AssociateVisibilityWith(((Microsoft.VisualStudio.Modeling.ModelElement)(shape)).Store, associatedPropertyInfo);
				associatedPropertyInfo = new Microsoft.VisualStudio.Modeling.Diagrams.AssociatedPropertyInfo(CustomizableElementSchemaBase.IsCustomizationEnabledStateDomainPropertyId);
				associatedPropertyInfo.FilteringValues.Add(@"InheritedDisabled");
				Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindDecorator(((Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement)(shape)).Decorators, @"CustomizationInheritedDisabledDecorator").AssociateVisibilityWith(((Microsoft.VisualStudio.Modeling.ModelElement)(shape)).Store, associatedPropertyInfo);
				associatedPropertyInfo = new Microsoft.VisualStudio.Modeling.Diagrams.AssociatedPropertyInfo(CustomizableElementSchemaBase.IsCustomizationEnabledStateDomainPropertyId);
				associatedPropertyInfo.FilteringValues.Add(@"InheritedEnabled");
				Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindDecorator(((Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement)(shape)).Decorators, @"CustomizationInheritedEnabledDecorator").AssociateVisibilityWith(((Microsoft.VisualStudio.Modeling.ModelElement)(shape)).Store, associatedPropertyInfo);
				associatedPropertyInfo = new Microsoft.VisualStudio.Modeling.Diagrams.AssociatedPropertyInfo(CustomizableElementSchemaBase.IsCustomizationEnabledStateDomainPropertyId);
				associatedPropertyInfo.FilteringValues.Add(@"TrueDisabled");
				Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindDecorator(((Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement)(shape)).Decorators, @"CustomizationTrueDisabledDecorator").AssociateVisibilityWith(((Microsoft.VisualStudio.Modeling.ModelElement)(shape)).Store, associatedPropertyInfo);
				associatedPropertyInfo = new Microsoft.VisualStudio.Modeling.Diagrams.AssociatedPropertyInfo(CustomizableElementSchemaBase.IsCustomizationEnabledStateDomainPropertyId);
				associatedPropertyInfo.FilteringValues.Add(@"TrueEnabled");
				Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindDecorator(((Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement)(shape)).Decorators, @"CustomizationTrueEnabledDecorator").AssociateVisibilityWith(((Microsoft.VisualStudio.Modeling.ModelElement)(shape)).Store, associatedPropertyInfo);
			}
		}
		
		/// <summary>
		/// Handles events raised during shape field initialization for the CustomizableElementShape shape.
		/// </summary>
		internal static class CustomizableElementShapeDecoratorMap
		{
			/// <summary>
			/// Intentionally empty. Several maps call it first, and it adds no bindings of its own.
			/// </summary>
			public static void OnDecoratorsInitialized(object sender, System.EventArgs e)
			{
			}
		}
		
		/// <summary>
		/// Handles events raised during shape field initialization for the ElementShape shape.
		/// </summary>
		internal static class ElementShapeDecoratorMap
		{
			/// <summary>
			/// Runs when an ElementShape raises DecoratorsInitialized. It makes the same bindings
			/// as the PatternShape map, but binds the six customization decorators before Name and
			/// IsInheritedFromBase.
			/// </summary>
			public static void OnDecoratorsInitialized(object sender, System.EventArgs e)
			{
				CustomizableElementShapeDecoratorMap.OnDecoratorsInitialized(sender, e);
				Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement shape = ((Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement)(sender));
				// Watches IsCustomizationEnabledState and shows
				// CustomizationFalseDisabledDecorator only when the state is "FalseDisabled".
				Microsoft.VisualStudio.Modeling.Diagrams.AssociatedPropertyInfo associatedPropertyInfo = new Microsoft.VisualStudio.Modeling.Diagrams.AssociatedPropertyInfo(CustomizableElementSchemaBase.IsCustomizationEnabledStateDomainPropertyId);
				associatedPropertyInfo.FilteringValues.Add(@"FalseDisabled");
				Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindDecorator(((Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement)(shape)).Decorators, @"CustomizationFalseDisabledDecorator").AssociateVisibilityWith(((Microsoft.VisualStudio.Modeling.ModelElement)(shape)).Store, associatedPropertyInfo);
				associatedPropertyInfo = new Microsoft.VisualStudio.Modeling.Diagrams.AssociatedPropertyInfo(CustomizableElementSchemaBase.IsCustomizationEnabledStateDomainPropertyId);
				associatedPropertyInfo.FilteringValues.Add(@"FalseEnabled");
				Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindDecorator(((Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement)(shape)).Decorators, @"CustomizationFalseEnabledDecorator").AssociateVisibilityWith(((Microsoft.VisualStudio.Modeling.ModelElement)(shape)).Store, associatedPropertyInfo);
				associatedPropertyInfo = new Microsoft.VisualStudio.Modeling.Diagrams.AssociatedPropertyInfo(CustomizableElementSchemaBase.IsCustomizationEnabledStateDomainPropertyId);
				associatedPropertyInfo.FilteringValues.Add(@"InheritedDisabled");
				Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindDecorator(((Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement)(shape)).Decorators, @"CustomizationInheritedDisabledDecorator").AssociateVisibilityWith(((Microsoft.VisualStudio.Modeling.ModelElement)(shape)).Store, associatedPropertyInfo);
				associatedPropertyInfo = new Microsoft.VisualStudio.Modeling.Diagrams.AssociatedPropertyInfo(CustomizableElementSchemaBase.IsCustomizationEnabledStateDomainPropertyId);
				associatedPropertyInfo.FilteringValues.Add(@"InheritedEnabled");
				Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindDecorator(((Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement)(shape)).Decorators, @"CustomizationInheritedEnabledDecorator").AssociateVisibilityWith(((Microsoft.VisualStudio.Modeling.ModelElement)(shape)).Store, associatedPropertyInfo);
				associatedPropertyInfo = new Microsoft.VisualStudio.Modeling.Diagrams.AssociatedPropertyInfo(CustomizableElementSchemaBase.IsCustomizationEnabledStateDomainPropertyId);
				associatedPropertyInfo.FilteringValues.Add(@"TrueDisabled");
				Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindDecorator(((Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement)(shape)).Decorators, @"CustomizationTrueDisabledDecorator").AssociateVisibilityWith(((Microsoft.VisualStudio.Modeling.ModelElement)(shape)).Store, associatedPropertyInfo);
				associatedPropertyInfo = new Microsoft.VisualStudio.Modeling.Diagrams.AssociatedPropertyInfo(CustomizableElementSchemaBase.IsCustomizationEnabledStateDomainPropertyId);
				associatedPropertyInfo.FilteringValues.Add(@"TrueEnabled");
				Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindDecorator(((Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement)(shape)).Decorators, @"CustomizationTrueEnabledDecorator").AssociateVisibilityWith(((Microsoft.VisualStudio.Modeling.ModelElement)(shape)).Store, associatedPropertyInfo);
				// Binds the name decorator's text to Name after the visibility bindings. The order
				// of the bindings does not change which decorators are shown.
				associatedPropertyInfo = new Microsoft.VisualStudio.Modeling.Diagrams.AssociatedPropertyInfo(NamedElementSchema.NameDomainPropertyId);
				Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindDecorator(((Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement)(shape)).Decorators, @"NameDecorator").AssociateValueWith(((Microsoft.VisualStudio.Modeling.ModelElement)(shape)).Store, associatedPropertyInfo);
				associatedPropertyInfo = new Microsoft.VisualStudio.Modeling.Diagrams.AssociatedPropertyInfo(NamedElementSchema.IsInheritedFromBaseDomainPropertyId);
				associatedPropertyInfo.FilteringValues.Add(@"True");
				Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindDecorator(((Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement)(shape)).Decorators, @"InheritedFromBaseDecorator").AssociateVisibilityWith(((Microsoft.VisualStudio.Modeling.ModelElement)(shape)).Store, associatedPropertyInfo);
			}
		}
		
		/// <summary>
		/// Handles events raised during shape field initialization for the CollectionShape shape.
		/// </summary>
		internal static class CollectionShapeDecoratorMap
		{
			/// <summary>
			/// Runs for CollectionShape. It makes the same bindings, in the same order, as the
			/// ElementShape map: six customization decorators, then name text, then
			/// inherited-from-base visibility.
			/// </summary>
			public static void OnDecoratorsInitialized(object sender, System.EventArgs e)
			{
				CustomizableElementShapeDecoratorMap.OnDecoratorsInitialized(sender, e);
				Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement shape = ((Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement)(sender));
				// Each state value gets its own info object and its own decorator lookup by name.
				Microsoft.VisualStudio.Modeling.Diagrams.AssociatedPropertyInfo associatedPropertyInfo = new Microsoft.VisualStudio.Modeling.Diagrams.AssociatedPropertyInfo(CustomizableElementSchemaBase.IsCustomizationEnabledStateDomainPropertyId);
				associatedPropertyInfo.FilteringValues.Add(@"FalseDisabled");
				Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindDecorator(((Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement)(shape)).Decorators, @"CustomizationFalseDisabledDecorator").AssociateVisibilityWith(((Microsoft.VisualStudio.Modeling.ModelElement)(shape)).Store, associatedPropertyInfo);
				associatedPropertyInfo = new Microsoft.VisualStudio.Modeling.Diagrams.AssociatedPropertyInfo(CustomizableElementSchemaBase.IsCustomizationEnabledStateDomainPropertyId);
				associatedPropertyInfo.FilteringValues.Add(@"FalseEnabled");
				Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindDecorator(((Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement)(shape)).Decorators, @"CustomizationFalseEnabledDecorator").AssociateVisibilityWith(((Microsoft.VisualStudio.Modeling.ModelElement)(shape)).Store, associatedPropertyInfo);
				associatedPropertyInfo = new Microsoft.VisualStudio.Modeling.Diagrams.AssociatedPropertyInfo(CustomizableElementSchemaBase.IsCustomizationEnabledStateDomainPropertyId);
				associatedPropertyInfo.FilteringValues.Add(@"InheritedDisabled");
				Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindDecorator(((Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement)(shape)).Decorators, @"CustomizationInheritedDisabledDecorator").AssociateVisibilityWith(((Microsoft.VisualStudio.Modeling.ModelElement)(shape)).Store, associatedPropertyInfo);
				associatedPropertyInfo = new Microsoft.VisualStudio.Modeling.Diagrams.AssociatedPropertyInfo(CustomizableElementSchemaBase.IsCustomizationEnabledStateDomainPropertyId);
				associatedPropertyInfo.FilteringValues.Add(@"InheritedEnabled");
				Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindDecorator(((Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement)(shape)).Decorators, @"CustomizationInheritedEnabledDecorator").AssociateVisibilityWith(((Microsoft.VisualStudio.Modeling.ModelElement)(shape)).Store, associatedPropertyInfo);
				associatedPropertyInfo = new Microsoft.VisualStudio.Modeling.Diagrams.AssociatedPropertyInfo(CustomizableElementSchemaBase.IsCustomizationEnabledStateDomainPropertyId);
				associatedPropertyInfo.FilteringValues.Add(@"TrueDisabled");
				Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindDecorator(((Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement)(shape)).Decorators, @"CustomizationTrueDisabledDecorator").AssociateVisibilityWith(((Microsoft.VisualStudio.Modeling.ModelElement)(shape)).Store, associatedPropertyInfo);
				associatedPropertyInfo = new Microsoft.VisualStudio.Modeling.Diagrams.AssociatedPropertyInfo(CustomizableElementSchemaBase.IsCustomizationEnabledStateDomainPropertyId);
				associatedPropertyInfo.FilteringValues.Add(@"TrueEnabled");
				Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindDecorator(((Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement)(shape)).Decorators, @"CustomizationTrueEnabledDecorator").AssociateVisibilityWith(((Microsoft.VisualStudio.Modeling.ModelElement)(shape)).Store, associatedPropertyInfo);
				// Name text is bound last among value bindings, after all visibility bindings.
				associatedPropertyInfo = new Microsoft.VisualStudio.Modeling.Diagrams.AssociatedPropertyInfo(NamedElementSchema.NameDomainPropertyId);
				Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindDecorator(((Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement)(shape)).Decorators, @"NameDecorator").AssociateValueWith(((Microsoft.VisualStudio.Modeling.ModelElement)(shape)).Store, associatedPropertyInfo);
				associatedPropertyInfo = new Microsoft.VisualStudio.Modeling.Diagrams.AssociatedPropertyInfo(NamedElementSchema.IsInheritedFromBaseDomainPropertyId);
				associatedPropertyInfo.FilteringValues.Add(@"True");
				Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindDecorator(((Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement)(shape)).Decorators, @"InheritedFromBaseDecorator").AssociateVisibilityWith(((Microsoft.VisualStudio.Modeling.ModelElement)(shape)).Store, associatedPropertyInfo);
			}
		}
		
		/// <summary>
		/// Handles events raised during shape field initialization for the ExtensionPointShape shape.
		/// </summary>
		internal static class ExtensionPointShapeDecoratorMap
		{
			/// <summary>
			/// Runs for ExtensionPointShape. It makes the same set and order of bindings as the
			/// ElementShape and CollectionShape maps.
			/// </summary>
			public static void OnDecoratorsInitialized(object sender, System.EventArgs e)
			{
				CustomizableElementShapeDecoratorMap.OnDecoratorsInitialized(sender, e);
				Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement shape = ((Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement)(sender));
				// Visibility of each customization decorator follows a single state value of
				// IsCustomizationEnabledState.
				Microsoft.VisualStudio.Modeling.Diagrams.AssociatedPropertyInfo associatedPropertyInfo = new Microsoft.VisualStudio.Modeling.Diagrams.AssociatedPropertyInfo(CustomizableElementSchemaBase.IsCustomizationEnabledStateDomainPropertyId);
				associatedPropertyInfo.FilteringValues.Add(@"FalseDisabled");
				Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindDecorator(((Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement)(shape)).Decorators, @"CustomizationFalseDisabledDecorator").AssociateVisibilityWith(((Microsoft.VisualStudio.Modeling.ModelElement)(shape)).Store, associatedPropertyInfo);
				associatedPropertyInfo = new Microsoft.VisualStudio.Modeling.Diagrams.AssociatedPropertyInfo(CustomizableElementSchemaBase.IsCustomizationEnabledStateDomainPropertyId);
				associatedPropertyInfo.FilteringValues.Add(@"FalseEnabled");
				Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindDecorator(((Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement)(shape)).Decorators, @"CustomizationFalseEnabledDecorator").AssociateVisibilityWith(((Microsoft.VisualStudio.Modeling.ModelElement)(shape)).Store, associatedPropertyInfo);
				associatedPropertyInfo = new Microsoft.VisualStudio.Modeling.Diagrams.AssociatedPropertyInfo(CustomizableElementSchemaBase.IsCustomizationEnabledStateDomainPropertyId);
				associatedPropertyInfo.FilteringValues.Add(@"InheritedDisabled");
				Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindDecorator(((Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement)(shape)).Decorators, @"CustomizationInheritedDisabledDecorator").AssociateVisibilityWith(((Microsoft.VisualStudio.Modeling.ModelElement)(shape)).Store, associatedPropertyInfo);
				associatedPropertyInfo = new Microsoft.VisualStudio.Modeling.Diagrams.AssociatedPropertyInfo(CustomizableElementSchemaBase.IsCustomizationEnabledStateDomainPropertyId);
				associatedPropertyInfo.FilteringValues.Add(@"InheritedEnabled");
				Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindDecorator(((Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement)(shape)).Decorators, @"CustomizationInheritedEnabledDecorator").AssociateVisibilityWith(((Microsoft.VisualStudio.Modeling.ModelElement)(shape)).Store, associatedPropertyInfo);
				associatedPropertyInfo = new Microsoft.VisualStudio.Modeling.Diagrams.AssociatedPropertyInfo(CustomizableElementSchemaBase.IsCustomizationEnabledStateDomainPropertyId);
				associatedPropertyInfo.FilteringValues.Add(@"TrueDisabled");
				Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindDecorator(((Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement)(shape)).Decorators, @"CustomizationTrueDisabledDecorator").AssociateVisibilityWith(((Microsoft.VisualStudio.Modeling.ModelElement)(shape)).Store, associatedPropertyInfo);
				associatedPropertyInfo = new Microsoft.VisualStudio.Modeling.Diagrams.AssociatedPropertyInfo(CustomizableElementSchemaBase.IsCustomizationEnabledStateDomainPropertyId);
				associatedPropertyInfo.FilteringValues.Add(@"TrueEnabled");
				Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindDecorator(((Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement)(shape)).Decorators, @"CustomizationTrueEnabledDecorator").AssociateVisibilityWith(((Microsoft.VisualStudio.Modeling.ModelElement)(shape)).Store, associatedPropertyInfo);
				// Name text and inherited-from-base visibility come last, as in the other
				// node-shape maps.
				associatedPropertyInfo = new Microsoft.VisualStudio.Modeling.Diagrams.AssociatedPropertyInfo(NamedElementSchema.NameDomainPropertyId);
				Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindDecorator(((Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement)(shape)).Decorators, @"NameDecorator").AssociateValueWith(((Microsoft.VisualStudio.Modeling.ModelElement)(shape)).Store, associatedPropertyInfo);
				associatedPropertyInfo = new Microsoft.VisualStudio.Modeling.Diagrams.AssociatedPropertyInfo(NamedElementSchema.IsInheritedFromBaseDomainPropertyId);
				associatedPropertyInfo.FilteringValues.Add(@"True");
				Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindDecorator(((Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement)(shape)).Decorators, @"InheritedFromBaseDecorator").AssociateVisibilityWith(((Microsoft.VisualStudio.Modeling.ModelElement)(shape)).Store, associatedPropertyInfo);
			}
		}
		
		/// <summary>
		/// Handles events raised during shape field initialization for the ViewShape shape.
		/// </summary>
		internal static class ViewShapeDecoratorMap
		{
			/// <summary>
			/// Runs for ViewShape. Unlike the other node-shape maps, it does not call the
			/// customizable-element map first. It binds the name and inherited-from-base decorators
			/// before the six customization decorators.
			/// </summary>
			public static void OnDecoratorsInitialized(object sender, System.EventArgs e)
			{
				// The sender must be a ShapeElement, because the cast throws InvalidCastException
				// otherwise.
				Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement shape = ((Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement)(sender));
				Microsoft.VisualStudio.Modeling.Diagrams.AssociatedPropertyInfo associatedPropertyInfo = new Microsoft.VisualStudio.Modeling.Diagrams.AssociatedPropertyInfo(NamedElementSchema.NameDomainPropertyId);
				Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindDecorator(((Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement)(shape)).Decorators, @"NameDecorator").AssociateValueWith(((Microsoft.VisualStudio.Modeling.ModelElement)(shape)).Store, associatedPropertyInfo);
				associatedPropertyInfo = new Microsoft.VisualStudio.Modeling.Diagrams.AssociatedPropertyInfo(NamedElementSchema.IsInheritedFromBaseDomainPropertyId);
				associatedPropertyInfo.FilteringValues.Add(@"True");
				Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindDecorator(((Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement)(shape)).Decorators, @"InheritedFromBaseDecorator").AssociateVisibilityWith(((Microsoft.VisualStudio.Modeling.ModelElement)(shape)).Store, associatedPropertyInfo);
				// The customization decorators follow IsCustomizationEnabledState exactly as on
				// the other node shapes.
				associatedPropertyInfo = new Microsoft.VisualStudio.Modeling.Diagrams.AssociatedPropertyInfo(CustomizableElementSchemaBase.IsCustomizationEnabledStateDomainPropertyId);
				associatedPropertyInfo.FilteringValues.Add(@"FalseDisabled");
				Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindDecorator(((Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement)(shape)).Decorators, @"CustomizationFalseDisabledDecorator").AssociateVisibilityWith(((Microsoft.VisualStudio.Modeling.ModelElement)(shape)).Store, associatedPropertyInfo);
				associatedPropertyInfo = new Microsoft.VisualStudio.Modeling.Diagrams.AssociatedPropertyInfo(CustomizableElementSchemaBase.IsCustomizationEnabledStateDomainPropertyId);
				associatedPropertyInfo.FilteringValues.Add(@"FalseEnabled");
				Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindDecorator(((Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement)(shape)).Decorators, @"CustomizationFalseEnabledDecorator").AssociateVisibilityWith(((Microsoft.VisualStudio.Modeling.ModelElement)(shape)).Store, associatedPropertyInfo);
				associatedPropertyInfo = new Microsoft.VisualStudio.Modeling.Diagrams.AssociatedPropertyInfo(CustomizableElementSchemaBase.IsCustomizationEnabledStateDomainPropertyId);
				associatedPropertyInfo.FilteringValues.Add(@"InheritedDisabled");
				Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindDecorator(((Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement)(shape)).Decorators, @"CustomizationInheritedDisabledDecorator").AssociateVisibilityWith(((Microsoft.VisualStudio.Modeling.ModelElement)(shape)).Store, associatedPropertyInfo);
				associatedPropertyInfo = new Microsoft.VisualStudio.Modeling.Diagrams.AssociatedPropertyInfo(CustomizableElementSchemaBase.IsCustomizationEnabledStateDomainPropertyId);
				associatedPropertyInfo.FilteringValues.Add(@"InheritedEnabled");
				Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindDecorator(((Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement)(shape)).Decorators, @"CustomizationInheritedEnabledDecorator").AssociateVisibilityWith(((Microsoft.VisualStudio.Modeling.ModelElement)(shape)).Store, associatedPropertyInfo);
				associatedPropertyInfo = new Microsoft.VisualStudio.Modeling.Diagrams.AssociatedPropertyInfo(CustomizableElementSchemaBase.IsCustomizationEnabledStateDomainPropertyId);
				associatedPropertyInfo.FilteringValues.Add(@"TrueDisabled");
				Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindDecorator(((Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement)(shape)).Decorators, @"CustomizationTrueDisabledDecorator").AssociateVisibilityWith(((Microsoft.VisualStudio.Modeling.ModelElement)(shape)).Store, associatedPropertyInfo);
				associatedPropertyInfo = new Microsoft.VisualStudio.Modeling.Diagrams.AssociatedPropertyInfo(CustomizableElementSchemaBase.IsCustomizationEnabledStateDomainPropertyId);
				associatedPropertyInfo.FilteringValues.Add(@"TrueEnabled");
				Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindDecorator(((Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement)(shape)).Decorators, @"CustomizationTrueEnabledDecorator").AssociateVisibilityWith(((Microsoft.VisualStudio.Modeling.ModelElement)(shape)).Store, associatedPropertyInfo);
			}
		}
		
		/// <summary>
		/// Handles events raised during shape field initialization for the ElementHasElementsConnector shape.
		/// </summary>
		internal static class ElementHasElementsConnectorDecoratorMap
		{
			/// <summary>
			/// Runs for ElementHasElementsConnector. Each statement looks up CardinalityDecorator
			/// by name and binds its displayed text to the CardinalityCaption property of the
			/// underlying link.
			/// </summary>
			public static void OnDecoratorsInitialized(object sender, System.EventArgs e)
			{
				// The sender must be a ShapeElement, because the cast throws InvalidCastException
				// otherwise.
				Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement shape = ((Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement)(sender));
				Microsoft.VisualStudio.Modeling.Diagrams.AssociatedPropertyInfo associatedPropertyInfo = new Microsoft.VisualStudio.Modeling.Diagrams.AssociatedPropertyInfo(ElementHasElements.CardinalityCaptionDomainPropertyId);
				Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindDecorator(((Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement)(shape)).Decorators, @"CardinalityDecorator").AssociateValueWith(((Microsoft.VisualStudio.Modeling.ModelElement)(shape)).Store, associatedPropertyInfo);
				associatedPropertyInfo = new Microsoft.VisualStudio.Modeling.Diagrams.AssociatedPropertyInfo(ElementHasElements.CardinalityCaptionDomainPropertyId);
				Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindDecorator(((Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement)(shape)).Decorators, @"CardinalityDecorator").AssociateValueWith(((Microsoft.VisualStudio.Modeling.ModelElement)(shape)).Store, associatedPropertyInfo);
			}
		}
		
		/// <summary>
		/// Handles events raised during shape field initialization for the ViewHasElementsConnector shape.
		/// </summary>
		internal static class ViewHasElementsConnectorDecoratorMap
		{
			/// <summary>
			/// Runs for ViewHasElementsConnector. Every statement binds the connector's
			/// CardinalityDecorator text to ViewHasElements.CardinalityCaption.
			/// </summary>
			public static void OnDecoratorsInitialized(object sender, System.EventArgs e)
			{
				// The sender must be a ShapeElement, because the cast throws InvalidCastException
				// otherwise.
				Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement shape = ((Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement)(sender));
				Microsoft.VisualStudio.Modeling.Diagrams.AssociatedPropertyInfo associatedPropertyInfo = new Microsoft.VisualStudio.Modeling.Diagrams.AssociatedPropertyInfo(ViewHasElements.CardinalityCaptionDomainPropertyId);
				Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindDecorator(((Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement)(shape)).Decorators, @"CardinalityDecorator").AssociateValueWith(((Microsoft.VisualStudio.Modeling.ModelElement)(shape)).Store, associatedPropertyInfo);
				associatedPropertyInfo = new Microsoft.VisualStudio.Modeling.Diagrams.AssociatedPropertyInfo(ViewHasElements.CardinalityCaptionDomainPropertyId);
				Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindDecorator(((Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement)(shape)).Decorators, @"CardinalityDecorator").AssociateValueWith(((Microsoft.VisualStudio.Modeling.ModelElement)(shape)).Store, associatedPropertyInfo);
				associatedPropertyInfo = new Microsoft.VisualStudio.Modeling.Diagrams.AssociatedPropertyInfo(ViewHasElements.CardinalityCaptionDomainPropertyId);
				Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindDecorator(((Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement)(shape)).Decorators, @"CardinalityDecorator").AssociateValueWith(((Microsoft.VisualStudio.Modeling.ModelElement)(shape)).Store, associatedPropertyInfo);
				associatedPropertyInfo = new Microsoft.VisualStudio.Modeling.Diagrams.AssociatedPropertyInfo(ViewHasElements.CardinalityCaptionDomainPropertyId);
				Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindDecorator(((Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement)(shape)).Decorators, @"CardinalityDecorator").AssociateValueWith(((Microsoft.VisualStudio.Modeling.ModelElement)(shape)).Store, associatedPropertyInfo);
			}
		}
		
		/// <summary>
		/// Handles events raised during shape field initialization for the ElementHasExtensionPointsConnector shape.
		/// </summary>
		internal static class ElementHasExtensionPointsConnectorDecoratorMap
		{
			/// <summary>
			/// Runs for ElementHasExtensionPointsConnector. Every statement binds
			/// CardinalityDecorator text to ElementHasExtensionPoints.CardinalityCaption.
			/// </summary>
			public static void OnDecoratorsInitialized(object sender, System.EventArgs e)
			{
				// The sender must be a ShapeElement, because the cast throws InvalidCastException
				// otherwise.
				Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement shape = ((Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement)(sender));
				Microsoft.VisualStudio.Modeling.Diagrams.AssociatedPropertyInfo associatedPropertyInfo = new Microsoft.VisualStudio.Modeling.Diagrams.AssociatedPropertyInfo(ElementHasExtensionPoints.CardinalityCaptionDomainPropertyId);
				Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindDecorator(((Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement)(shape)).Decorators, @"CardinalityDecorator").AssociateValueWith(((Microsoft.VisualStudio.Modeling.ModelElement)(shape)).Store, associatedPropertyInfo);
				associatedPropertyInfo = new Microsoft.VisualStudio.Modeling.Diagrams.AssociatedPropertyInfo(ElementHasExtensionPoints.CardinalityCaptionDomainPropertyId);
				Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindDecorator(((Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement)(shape)).Decorators, @"CardinalityDecorator").AssociateValueWith(((Microsoft.VisualStudio.Modeling.ModelElement)(shape)).Store, associatedPropertyInfo);
				associatedPropertyInfo = new Microsoft.VisualStudio.Modeling.Diagrams.AssociatedPropertyInfo(ElementHasExtensionPoints.CardinalityCaptionDomainPropertyId);
				Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindDecorator(((Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement)(shape)).Decorators, @"CardinalityDecorator").AssociateValueWith(((Microsoft.VisualStudio.Modeling.ModelElement)(shape)).Store, associatedPropertyInfo);
				associatedPropertyInfo = new Microsoft.VisualStudio.Modeling.Diagrams.AssociatedPropertyInfo(ElementHasExtensionPoints.CardinalityCaptionDomainPropertyId);
				Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindDecorator(((Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement)(shape)).Decorators, @"CardinalityDecorator").AssociateValueWith(((Microsoft.VisualStudio.Modeling.ModelElement)(shape)).Store, associatedPropertyInfo);
			}
		}
		
		/// <summary>
		/// Handles events raised during shape field initialization for the ViewHasExtensionPointsConnector shape.
		/// </summary>
		internal static class ViewHasExtensionPointsConnectorDecoratorMap
		{
			/// <summary>
			/// Runs for ViewHasExtensionPointsConnector. Every statement binds CardinalityDecorator
			/// text to ViewHasExtensionPoints.CardinalityCaption.
			/// </summary>
			public static void OnDecoratorsInitialized(object sender, System.EventArgs e)
			{
				// The sender must be a ShapeElement, because the cast throws InvalidCastException
				// otherwise.
				Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement shape = ((Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement)(sender));
				Microsoft.VisualStudio.Modeling.Diagrams.AssociatedPropertyInfo associatedPropertyInfo = new Microsoft.VisualStudio.Modeling.Diagrams.AssociatedPropertyInfo(ViewHasExtensionPoints.CardinalityCaptionDomainPropertyId);
				Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindDecorator(((Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement)(shape)).Decorators, @"CardinalityDecorator").AssociateValueWith(((Microsoft.VisualStudio.Modeling.ModelElement)(shape)).Store, associatedPropertyInfo);
				associatedPropertyInfo = new Microsoft.VisualStudio.Modeling.Diagrams.AssociatedPropertyInfo(ViewHasExtensionPoints.CardinalityCaptionDomainPropertyId);
				Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindDecorator(((Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement)(shape)).Decorators, @"CardinalityDecorator").AssociateValueWith(((Microsoft.VisualStudio.Modeling.ModelElement)(shape)).Store, associatedPropertyInfo);
				associatedPropertyInfo = new Microsoft.VisualStudio.Modeling.Diagrams.AssociatedPropertyInfo(ViewHasExtensionPoints.CardinalityCaptionDomainPropertyId);
				Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindDecorator(((Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement)(shape)).Decorators, @"CardinalityDecorator").AssociateValueWith(((Microsoft.VisualStudio.Modeling.ModelElement)(shape)).Store, associatedPropertyInfo);
			}
		}
		#endregion
	}
}
