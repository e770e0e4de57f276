using System;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;

namespace ZalveVex.Runtime.Schema
{
	/// <summary>
	/// DeleteRule that is fired whenever a child Shape is deleted from its parent Shape.
	/// </summary>
	[RuleOn(typeof(PatternElementHasProperties), FireTime=TimeToFire.TopLevelCommit, InitiallyDisabled = true)]
	[RuleOn(typeof(PatternElementHasAutomationSettings), FireTime=TimeToFire.TopLevelCommit, InitiallyDisabled = true)]
	internal sealed class CompartmentItemDeleteRule: DeleteRule {
		
		/// <summary>
		/// DeleteRule that is fired whenever a child Shape is deleted from its parent Shape.
		/// </summary>
		/// <param name="e">ElementDeletedEventArgs</param>
		public override void ElementDeleted(ElementDeletedEventArgs e) {
			// Runs only once the rule is enabled, because the attributes mark it
			// InitiallyDisabled. It fires at TopLevelCommit, so compartments are refreshed once
			// per outermost transaction rather than for each nested change. Passing false asks for
			// a full compartment update, not just a repaint.
			ElementDeleted(e, false);
		}
		
		/// <summary>
		/// Static so that other code can replay a deletion with repaintOnly set to true. The
		/// argument must not be null. The link has already been deleted here, so every lookup
		/// starts from the link itself through the FromLastLink helpers.
		/// </summary>
		internal static void ElementDeleted(ElementDeletedEventArgs e, bool repaintOnly) {
			if ((e == null))
			{
				throw new ArgumentNullException("e");
			}
			// Find all diagrams that reference the deleted Shape and update compartments in Shapes on those
			// diagrams.
			System.Collections.ICollection views;
			// The checks are independent, not else-if. A single deleted link can refresh several
			// compartments on several shape types: a properties link touches four compartments and
			// an automation link touches five.
			if ((e.ModelElement is PatternElementHasProperties))
			{
				// OUTLIER: PatternShape.Properties
				views = CompartmentItemAddRule.GetPatternSchemaForPatternShapePropertiesFromLastLink(((PatternElementHasProperties)(e.ModelElement)));
				// The compartment name must match the name the shape type declares for its
				// compartment. If it does not, the shape will not refresh that list.
				CompartmentItemAddRule.UpdateCompartments(views, typeof(PatternShape), "Properties", repaintOnly);
			}

			// One automation-settings link feeds both the Automation and the LaunchPoints
			// compartments, so each compartment gets its own lookup and update.
			if ((e.ModelElement is PatternElementHasAutomationSettings))
			{
				// OUTLIER: PatternShape.Automation
				views = CompartmentItemAddRule.GetPatternSchemaForPatternShapeAutomationFromLastLink(((PatternElementHasAutomationSettings)(e.ModelElement)));
				CompartmentItemAddRule.UpdateCompartments(views, typeof(PatternShape), "Automation", repaintOnly);
			}

			if ((e.ModelElement is PatternElementHasAutomationSettings))
			{
				// OUTLIER: PatternShape.LaunchPoints
				views = CompartmentItemAddRule.GetPatternSchemaForPatternShapeLaunchPointsFromLastLink(((PatternElementHasAutomationSettings)(e.ModelElement)));
				CompartmentItemAddRule.UpdateCompartments(views, typeof(PatternShape), "LaunchPoints", repaintOnly);
			}

			if ((e.ModelElement is PatternElementHasProperties))
			{
				// OUTLIER: ElementShape.Properties
				views = CompartmentItemAddRule.GetElementSchemaForElementShapePropertiesFromLastLink(((PatternElementHasProperties)(e.ModelElement)));
				CompartmentItemAddRule.UpdateCompartments(views, typeof(ElementShape), "Properties", repaintOnly);
			}

			if ((e.ModelElement is PatternElementHasAutomationSettings))
			{
				// OUTLIER: ElementShape.Automation
				views = CompartmentItemAddRule.GetElementSchemaForElementShapeAutomationFromLastLink(((PatternElementHasAutomationSettings)(e.ModelElement)));
				CompartmentItemAddRule.UpdateCompartments(views, typeof(ElementShape), "Automation", repaintOnly);
			}

			if ((e.ModelElement is PatternElementHasAutomationSettings))
			{
				// OUTLIER: ElementShape.LaunchPoints
				views = CompartmentItemAddRule.GetElementSchemaForElementShapeLaunchPointsFromLastLink(((PatternElementHasAutomationSettings)(e.ModelElement)));
				CompartmentItemAddRule.UpdateCompartments(views, typeof(ElementShape), "LaunchPoints", repaintOnly);
			}

			if ((e.ModelElement is PatternElementHasAutomationSettings))
			{
				// OUTLIER: CollectionShape.LaunchPoints
				views = CompartmentItemAddRule.GetCollectionSchemaForCollectionShapeLaunchPointsFromLastLink(((PatternElementHasAutomationSettings)(e.ModelElement)));
				CompartmentItemAddRule.UpdateCompartments(views, typeof(CollectionShape), "LaunchPoints", repaintOnly);
			}

			if ((e.ModelElement is PatternElementHasProperties))
			{
				// OUTLIER: CollectionShape.Properties
				views = CompartmentItemAddRule.GetCollectionSchemaForCollectionShapePropertiesFromLastLink(((PatternElementHasProperties)(e.ModelElement)));
				CompartmentItemAddRule.UpdateCompartments(views, typeof(CollectionShape), "Properties", repaintOnly);
			}

			if ((e.ModelElement is PatternElementHasAutomationSettings))
			{
				// OUTLIER: CollectionShape.Automation
				views = CompartmentItemAddRule.GetCollectionSchemaForCollectionShapeAutomationFromLastLink(((PatternElementHasAutomationSettings)(e.ModelElement)));
				CompartmentItemAddRule.UpdateCompartments(views, typeof(CollectionShape), "Automation", repaintOnly);
			}

			if ((e.ModelElement is PatternElementHasProperties))
			{
				// OUTLIER: ExtensionPointShape.Properties
				views = CompartmentItemAddRule.GetExtensionPointSchemaForExtensionPointShapePropertiesFromLastLink(((PatternElementHasProperties)(e.ModelElement)));
				CompartmentItemAddRule.UpdateCompartments(views, typeof(ExtensionPointShape), "Properties", repaintOnly);
			}

		}
	}
	
	/// <summary>
	/// ChangeRule that is fired when an item is edited in a CompartmentShape.
	/// </summary>
	[RuleOn(typeof(PropertySchema), FireTime=TimeToFire.TopLevelCommit, InitiallyDisabled = true)]
	[RuleOn(typeof(AutomationSettingsSchema), FireTime=TimeToFire.TopLevelCommit, InitiallyDisabled = true)]
	internal sealed class CompartmentItemChangeRule: ChangeRule {
		
		/// <summary>
		/// ChangeRule that is fired when an item is edited in a CompartmentShape.
		/// </summary>
		/// <param name="e">ElementPropertyChangedEventArgs</param>
		public override void ElementPropertyChanged(ElementPropertyChangedEventArgs e) {
			ElementPropertyChanged(e, false);
		}
		
		/// <summary>
		/// Static so that other code can replay an edit with repaintOnly set to true. The argument
		/// must not be null. Only changes to the Name property of a property or automation setting
		/// cause a refresh, because the name is what the compartment shows. Edits to any other
		/// property return without touching any shape.
		/// </summary>
		internal static void ElementPropertyChanged(ElementPropertyChangedEventArgs e, bool repaintOnly) {
			if ((e == null))
			{
				throw new ArgumentNullException("e");
			}
			// Find all diagrams that reference the element and update the appropriate
			// Shape
			System.Collections.IEnumerable shapes;
			// Both the element type and the changed property id must match. A rename of some other
			// NamedElementSchema that is not a PropertySchema or AutomationSettingsSchema does
			// nothing here.
			if (((e.ModelElement is PropertySchema) 
						&& (e.DomainProperty.Id == NamedElementSchema.NameDomainPropertyId)))
			{
				// OUTLIER: PatternShape.Properties
				shapes = CompartmentItemAddRule.GetPatternSchemaForPatternShapeProperties(((PropertySchema)(e.ModelElement)));
				CompartmentItemAddRule.UpdateCompartments(shapes, typeof(PatternShape), "Properties", repaintOnly);
			}

			// An automation-setting rename refreshes the Automation and LaunchPoints compartments
			// on every shape type that has them, because the same name can appear in both lists.
			if (((e.ModelElement is AutomationSettingsSchema) 
						&& (e.DomainProperty.Id == NamedElementSchema.NameDomainPropertyId)))
			{
				// OUTLIER: PatternShape.Automation
				shapes = CompartmentItemAddRule.GetPatternSchemaForPatternShapeAutomation(((AutomationSettingsSchema)(e.ModelElement)));
				CompartmentItemAddRule.UpdateCompartments(shapes, typeof(PatternShape), "Automation", repaintOnly);
			}

			if (((e.ModelElement is AutomationSettingsSchema) 
						&& (e.DomainProperty.Id == NamedElementSchema.NameDomainPropertyId)))
			{
				// OUTLIER: PatternShape.LaunchPoints
				shapes = CompartmentItemAddRule.GetPatternSchemaForPatternShapeLaunchPoints(((AutomationSettingsSchema)(e.ModelElement)));
				CompartmentItemAddRule.UpdateCompartments(shapes, typeof(PatternShape), "LaunchPoints", repaintOnly);
			}

			if (((e.ModelElement is PropertySchema) 
						&& (e.DomainProperty.Id == NamedElementSchema.NameDomainPropertyId)))
			{
				// OUTLIER: ElementShape.Properties
				shapes = CompartmentItemAddRule.GetElementSchemaForElementShapeProperties(((PropertySchema)(e.ModelElement)));
				CompartmentItemAddRule.UpdateCompartments(shapes, typeof(ElementShape), "Properties", repaintOnly);
			}

			if (((e.ModelElement is AutomationSettingsSchema) 
						&& (e.DomainProperty.Id == NamedElementSchema.NameDomainPropertyId)))
			{
				// OUTLIER: ElementShape.Automation
				shapes = CompartmentItemAddRule.GetElementSchemaForElementShapeAutomation(((AutomationSettingsSchema)(e.ModelElement)));
				CompartmentItemAddRule.UpdateCompartments(shapes, typeof(ElementShape), "Automation", repaintOnly);
			}

			if (((e.ModelElement is AutomationSettingsSchema) 
						&& (e.DomainProperty.Id == NamedElementSchema.NameDomainPropertyId)))
			{
				// OUTLIER: ElementShape.LaunchPoints
				shapes = CompartmentItemAddRule.GetElementSchemaForElementShapeLaunchPoints(((AutomationSettingsSchema)(e.ModelElement)));
				CompartmentItemAddRule.UpdateCompartments(shapes, typeof(ElementShape), "LaunchPoints", repaintOnly);
			}

			if (((e.ModelElement is AutomationSettingsSchema) 
						&& (e.DomainProperty.Id == NamedElementSchema.NameDomainPropertyId)))
			{
				// OUTLIER: CollectionShape.LaunchPoints
				shapes = CompartmentItemAddRule.GetCollectionSchemaForCollectionShapeLaunchPoints(((AutomationSettingsSchema)(e.ModelElement)));
				CompartmentItemAddRule.UpdateCompartments(shapes, typeof(CollectionShape), "LaunchPoints", repaintOnly);
			}

			if (((e.ModelElement is PropertySchema) 
						&& (e.DomainProperty.Id == NamedElementSchema.NameDomainPropertyId)))
			{
				// OUTLIER: CollectionShape.Properties
				shapes = CompartmentItemAddRule.GetCollectionSchemaForCollectionShapeProperties(((PropertySchema)(e.ModelElement)));
				CompartmentItemAddRule.UpdateCompartments(shapes, typeof(CollectionShape), "Properties", repaintOnly);
			}

			if (((e.ModelElement is AutomationSettingsSchema) 
						&& (e.DomainProperty.Id == NamedElementSchema.NameDomainPropertyId)))
			{
				// OUTLIER: CollectionShape.Automation
				shapes = CompartmentItemAddRule.GetCollectionSchemaForCollectionShapeAutomation(((AutomationSettingsSchema)(e.ModelElement)));
				CompartmentItemAddRule.UpdateCompartments(shapes, typeof(CollectionShape), "Automation", repaintOnly);
			}

			if (((e.ModelElement is PropertySchema) 
						&& (e.DomainProperty.Id == NamedElementSchema.NameDomainPropertyId)))
			{
				// OUTLIER: ExtensionPointShape.Properties
				shapes = CompartmentItemAddRule.GetExtensionPointSchemaForExtensionPointShapeProperties(((PropertySchema)(e.ModelElement)));
				CompartmentItemAddRule.UpdateCompartments(shapes, typeof(ExtensionPointShape), "Properties", repaintOnly);
			}

		}
	}
	
	/// <summary>
	/// RolePlayerChangeRule that is fired whenever a relationship between elements is sourced to or from a
	/// target that is shown in one or more compartments.
	/// </summary>
	[RuleOn(typeof(PatternElementHasProperties), FireTime=TimeToFire.TopLevelCommit, InitiallyDisabled = true)]
	[RuleOn(typeof(PatternElementHasAutomationSettings), FireTime=TimeToFire.TopLevelCommit, InitiallyDisabled = true)]
	internal sealed class CompartmentItemRolePlayerChangeRule: RolePlayerChangeRule {
		
		/// <summary>
		/// RolePlayerChangeRule that is fired whenever a relationship between elements is sourced to or from a
		/// target that is shown in one or more compartments.
		/// </summary>
		/// <param name="e">RolePlayerChangedEventArgs</param>
		public override void RolePlayerChanged(RolePlayerChangedEventArgs e) {
			// Fires when either end of a properties or automation link is re-pointed at another
			// element. It is enabled and timed the same way as the other rules in this file.
			RolePlayerChanged(e, false);
		}
		
		/// <summary>
		/// Static so that other code can replay a change with repaintOnly set to true. The argument
		/// must not be null.
		/// </summary>
		internal static void RolePlayerChanged(RolePlayerChangedEventArgs e, bool repaintOnly) {
			if ((e == null))
			{
				throw new ArgumentNullException("e");
			}
			// Find all diagrams that reference the relationship and update the appropriate
			// Shape
			System.Collections.IEnumerable shapes;
			// IsAssignableFrom is used instead of an exact type match, so relationships derived
			// from PatternElementHasProperties are handled too.
			if (typeof(PatternElementHasProperties).IsAssignableFrom(e.DomainRelationship.ImplementationClass))
			{
				// OUTLIER: PatternShape.Properties
				if (e.DomainRole.IsSource)
				{
					// When the owning (source) end moves, the lookup starts from the link so that
					// the shapes of the owner now on the link are refreshed.
					shapes = CompartmentItemAddRule.GetPatternSchemaForPatternShapePropertiesFromLastLink(((PatternElementHasProperties)(e.ElementLink)));
					CompartmentItemAddRule.UpdateCompartments(shapes, typeof(PatternShape), "Properties", repaintOnly);
				}
				else
				{
					// When the item (target) end moves, the new role player is cast to
					// PropertySchema. Any target that is not a PropertySchema makes this cast
					// throw InvalidCastException, so the relationship's target role must only
					// accept PropertySchema.
					shapes = CompartmentItemAddRule.GetPatternSchemaForPatternShapeProperties(((PropertySchema)(e.NewRolePlayer)));
					CompartmentItemAddRule.UpdateCompartments(shapes, typeof(PatternShape), "Properties", repaintOnly);
				}
			}

			// Automation links follow the same source and target split. The target is cast to
			// AutomationSettingsSchema and throws if it is any other type.
			if (typeof(PatternElementHasAutomationSettings).IsAssignableFrom(e.DomainRelationship.ImplementationClass))
			{
				// OUTLIER: PatternShape.Automation
				if (e.DomainRole.IsSource)
				{
					shapes = CompartmentItemAddRule.GetPatternSchemaForPatternShapeAutomationFromLastLink(((PatternElementHasAutomationSettings)(e.ElementLink)));
					CompartmentItemAddRule.UpdateCompartments(shapes, typeof(PatternShape), "Automation", repaintOnly);
				}
				else
				{
					shapes = CompartmentItemAddRule.GetPatternSchemaForPatternShapeAutomation(((AutomationSettingsSchema)(e.NewRolePlayer)));
					CompartmentItemAddRule.UpdateCompartments(shapes, typeof(PatternShape), "Automation", repaintOnly);
				}
			}

			// LaunchPoints is refreshed from the same automation link as Automation, because both
			// compartments list automation settings.
			if (typeof(PatternElementHasAutomationSettings).IsAssignableFrom(e.DomainRelationship.ImplementationClass))
			{
				// OUTLIER: PatternShape.LaunchPoints
				if (e.DomainRole.IsSource)
				{
					shapes = CompartmentItemAddRule.GetPatternSchemaForPatternShapeLaunchPointsFromLastLink(((PatternElementHasAutomationSettings)(e.ElementLink)));
					CompartmentItemAddRule.UpdateCompartments(shapes, typeof(PatternShape), "LaunchPoints", repaintOnly);
				}
				else
				{
					shapes = CompartmentItemAddRule.GetPatternSchemaForPatternShapeLaunchPoints(((AutomationSettingsSchema)(e.NewRolePlayer)));
					CompartmentItemAddRule.UpdateCompartments(shapes, typeof(PatternShape), "LaunchPoints", repaintOnly);
				}
			}

			if (typeof(PatternElementHasProperties).IsAssignableFrom(e.DomainRelationship.ImplementationClass))
			{
				// OUTLIER: ElementShape.Properties
				if (e.DomainRole.IsSource)
				{
					shapes = CompartmentItemAddRule.GetElementSchemaForElementShapePropertiesFromLastLink(((PatternElementHasProperties)(e.ElementLink)));
					CompartmentItemAddRule.UpdateCompartments(shapes, typeof(ElementShape), "Properties", repaintOnly);
				}
				else
				{
					shapes = CompartmentItemAddRule.GetElementSchemaForElementShapeProperties(((PropertySchema)(e.NewRolePlayer)));
					CompartmentItemAddRule.UpdateCompartments(shapes, typeof(ElementShape), "Properties", repaintOnly);
				}
			}

			if (typeof(PatternElementHasAutomationSettings).IsAssignableFrom(e.DomainRelationship.ImplementationClass))
			{
				// OUTLIER: ElementShape.Automation
				if (e.DomainRole.IsSource)
				{
					shapes = CompartmentItemAddRule.GetElementSchemaForElementShapeAutomationFromLastLink(((PatternElementHasAutomationSettings)(e.ElementLink)));
					CompartmentItemAddRule.UpdateCompartments(shapes, typeof(ElementShape), "Automation", repaintOnly);
				}
				else
				{
					shapes = CompartmentItemAddRule.GetElementSchemaForElementShapeAutomation(((AutomationSettingsSchema)(e.NewRolePlayer)));
					CompartmentItemAddRule.UpdateCompartments(shapes, typeof(ElementShape), "Automation", repaintOnly);
				}
			}

			if (typeof(PatternElementHasAutomationSettings).IsAssignableFrom(e.DomainRelationship.ImplementationClass))
			{
				// OUTLIER: ElementShape.LaunchPoints
				if (e.DomainRole.IsSource)
				{
					shapes = CompartmentItemAddRule.GetElementSchemaForElementShapeLaunchPointsFromLastLink(((PatternElementHasAutomationSettings)(e.ElementLink)));
					CompartmentItemAddRule.UpdateCompartments(shapes, typeof(ElementShape), "LaunchPoints", repaintOnly);
				}
				else
				{
					shapes = CompartmentItemAddRule.GetElementSchemaForElementShapeLaunchPoints(((AutomationSettingsSchema)(e.NewRolePlayer)));
					CompartmentItemAddRule.UpdateCompartments(shapes, typeof(ElementShape), "LaunchPoints", repaintOnly);
				}
			}

			if (typeof(PatternElementHasAutomationSettings).IsAssignableFrom(e.DomainRelationship.ImplementationClass))
			{
				// OUTLIER: CollectionShape.LaunchPoints
				if (e.DomainRole.IsSource)
				{
					shapes = CompartmentItemAddRule.GetCollectionSchemaForCollectionShapeLaunchPointsFromLastLink(((PatternElementHasAutomationSettings)(e.ElementLink)));
					CompartmentItemAddRule.UpdateCompartments(shapes, typeof(CollectionShape), "LaunchPoints", repaintOnly);
				}
				else
				{
					shapes = CompartmentItemAddRule.GetCollectionSchemaForCollectionShapeLaunchPoints(((AutomationSettingsSchema)(e.NewRolePlayer)));
					CompartmentItemAddRule.UpdateCompartments(shapes, typeof(CollectionShape), "LaunchPoints", repaintOnly);
				}
			}

			if (typeof(PatternElementHasProperties).IsAssignableFrom(e.DomainRelationship.ImplementationClass))
			{
				// OUTLIER: CollectionShape.Properties
				if (e.DomainRole.IsSource)
				{
					shapes = CompartmentItemAddRule.GetCollectionSchemaForCollectionShapePropertiesFromLastLink(((PatternElementHasProperties)(e.ElementLink)));
					CompartmentItemAddRule.UpdateCompartments(shapes, typeof(CollectionShape), "Properties", repaintOnly);
				}
				else
				{
					shapes = CompartmentItemAddRule.GetCollectionSchemaForCollectionShapeProperties(((PropertySchema)(e.NewRolePlayer)));
					CompartmentItemAddRule.UpdateCompartments(shapes, typeof(CollectionShape), "Properties", repaintOnly);
				}
			}

			if (typeof(PatternElementHasAutomationSettings).IsAssignableFrom(e.DomainRelationship.ImplementationClass))
			{
				// OUTLIER: CollectionShape.Automation
				if (e.DomainRole.IsSource)
				{
					shapes = CompartmentItemAddRule.GetCollectionSchemaForCollectionShapeAutomationFromLastLink(((PatternElementHasAutomationSettings)(e.ElementLink)));
					CompartmentItemAddRule.UpdateCompartments(shapes, typeof(CollectionShape), "Automation", repaintOnly);
				}
				else
				{
					shapes = CompartmentItemAddRule.GetCollectionSchemaForCollectionShapeAutomation(((AutomationSettingsSchema)(e.NewRolePlayer)));
					CompartmentItemAddRule.UpdateCompartments(shapes, typeof(CollectionShape), "Automation", repaintOnly);
				}
			}

			// ExtensionPointShape only has a Properties compartment, so no automation branch
			// follows for it.
			if (typeof(PatternElementHasProperties).IsAssignableFrom(e.DomainRelationship.ImplementationClass))
			{
				// OUTLIER: ExtensionPointShape.Properties
				if (e.DomainRole.IsSource)
				{
					shapes = CompartmentItemAddRule.GetExtensionPointSchemaForExtensionPointShapePropertiesFromLastLink(((PatternElementHasProperties)(e.ElementLink)));
					CompartmentItemAddRule.UpdateCompartments(shapes, typeof(ExtensionPointShape), "Properties", repaintOnly);
				}
				else
				{
					shapes = CompartmentItemAddRule.GetExtensionPointSchemaForExtensionPointShapeProperties(((PropertySchema)(e.NewRolePlayer)));
					CompartmentItemAddRule.UpdateCompartments(shapes, typeof(ExtensionPointShape), "Properties", repaintOnly);
				}
			}

		}
	}
	
	/// <summary>
	/// RolePlayerChangeRule that is fired whenever the position of an element changes in a relationship in
	/// which it is an item in a collection of elements that are shown in a compartment. For example, if a
	/// CompanyWebsiteSchema's property "Pages" contains 3 pages (Home, Store, Help) but only Store and Help
	/// are currently shown in the corresponding CompartmentShape, if the user uses the model explorer's
	/// "move up" functionality to move the Help page up one position in the collection, this rule will be
	/// fired, which will give the CompartmentShape the opportunity to refresh itself so that Help is now
	/// above Store.
	/// </summary>
	[RuleOn(typeof(PatternElementHasAutomationSettings), FireTime=TimeToFire.TopLevelCommit, InitiallyDisabled = true)]
	[RuleOn(typeof(PatternElementHasProperties), FireTime=TimeToFire.TopLevelCommit, InitiallyDisabled = true)]
	internal sealed class CompartmentItemRolePlayerPositionChangeRule: RolePlayerPositionChangeRule {
		
		/// <summary>
		/// RolePlayerChangeRule that is fired whenever the position of an element changes in a relationship in
		/// which it is an item in a collection of elements that are shown in a compartment. For example, if a
		/// CompanyWebsiteSchema's property "Pages" contains 3 pages (Home, Store, Help) but only Store and Help
		/// are currently shown in the corresponding CompartmentShape, if the user uses the model explorer's
		/// "move up" functionality to move the Help page up one position in the collection, this rule will be
		/// fired, which will give the CompartmentShape the opportunity to refresh itself so that Help is now
		/// above Store.
		/// </summary>
		/// <param name="e">RolePlayerOrderChangedEventArgs</param>
		public override void RolePlayerPositionChanged(RolePlayerOrderChangedEventArgs e) {
			// Reordering items in the model, for example moving one up in the model explorer,
			// changes only their position. This handler redraws the compartment so that the shown
			// order follows the collection order. It is enabled and timed like the other rules
			// here.
			RolePlayerPositionChanged(e, false);
		}
		
		/// <summary>
		/// Static so that other code can replay a reorder with repaintOnly set to true. The
		/// argument must not be null.
		/// </summary>
		internal static void RolePlayerPositionChanged(RolePlayerOrderChangedEventArgs e, bool repaintOnly) {
			if ((e == null))
			{
				throw new ArgumentNullException("e");
			}
			// Find all diagrams that reference the relationship and update the appropriate
			// Shape
			System.Collections.IEnumerable shapes;
			// This rule has no source branch. A change in position only matters when the reordered
			// items are properties or automation settings under their owner, so nothing happens
			// when the owner itself is the counterpart.
			if (typeof(PatternElementHasProperties).IsAssignableFrom(e.DomainRelationship.ImplementationClass))
			{
				// OUTLIER: PatternShape.Properties
				if (!(e.CounterpartDomainRole.IsSource))
				{
					// The counterpart is the target end here. It is cast to PropertySchema, and
					// that cast throws if the relationship ever carries a different target type.
					shapes = CompartmentItemAddRule.GetPatternSchemaForPatternShapeProperties(((PropertySchema)(e.CounterpartRolePlayer)));
					CompartmentItemAddRule.UpdateCompartments(shapes, typeof(PatternShape), "Properties", repaintOnly);
				}
			}

			// An automation reorder refreshes both Automation and LaunchPoints, because both lists
			// follow the order of the same collection.
			if (typeof(PatternElementHasAutomationSettings).IsAssignableFrom(e.DomainRelationship.ImplementationClass))
			{
				// OUTLIER: PatternShape.Automation
				if (!(e.CounterpartDomainRole.IsSource))
				{
					// The counterpart is cast to AutomationSettingsSchema. The cast throws if the
					// target is of any other type.
					shapes = CompartmentItemAddRule.GetPatternSchemaForPatternShapeAutomation(((AutomationSettingsSchema)(e.CounterpartRolePlayer)));
					CompartmentItemAddRule.UpdateCompartments(shapes, typeof(PatternShape), "Automation", repaintOnly);
				}
			}

			if (typeof(PatternElementHasAutomationSettings).IsAssignableFrom(e.DomainRelationship.ImplementationClass))
			{
				// OUTLIER: PatternShape.LaunchPoints
				if (!(e.CounterpartDomainRole.IsSource))
				{
					shapes = CompartmentItemAddRule.GetPatternSchemaForPatternShapeLaunchPoints(((AutomationSettingsSchema)(e.CounterpartRolePlayer)));
					CompartmentItemAddRule.UpdateCompartments(shapes, typeof(PatternShape), "LaunchPoints", repaintOnly);
				}
			}

			if (typeof(PatternElementHasProperties).IsAssignableFrom(e.DomainRelationship.ImplementationClass))
			{
				// OUTLIER: ElementShape.Properties
				if (!(e.CounterpartDomainRole.IsSource))
				{
					shapes = CompartmentItemAddRule.GetElementSchemaForElementShapeProperties(((PropertySchema)(e.CounterpartRolePlayer)));
					CompartmentItemAddRule.UpdateCompartments(shapes, typeof(ElementShape), "Properties", repaintOnly);
				}
			}

			if (typeof(PatternElementHasAutomationSettings).IsAssignableFrom(e.DomainRelationship.ImplementationClass))
			{
				// OUTLIER: ElementShape.Automation
				if (!(e.CounterpartDomainRole.IsSource))
				{
					shapes = CompartmentItemAddRule.GetElementSchemaForElementShapeAutomation(((AutomationSettingsSchema)(e.CounterpartRolePlayer)));
					CompartmentItemAddRule.UpdateCompartments(shapes, typeof(ElementShape), "Automation", repaintOnly);
				}
			}

			if (typeof(PatternElementHasAutomationSettings).IsAssignableFrom(e.DomainRelationship.ImplementationClass))
			{
				// OUTLIER: ElementShape.LaunchPoints
				if (!(e.CounterpartDomainRole.IsSource))
				{
					shapes = CompartmentItemAddRule.GetElementSchemaForElementShapeLaunchPoints(((AutomationSettingsSchema)(e.CounterpartRolePlayer)));
					CompartmentItemAddRule.UpdateCompartments(shapes, typeof(ElementShape), "LaunchPoints", repaintOnly);
				}
			}

			if (typeof(PatternElementHasAutomationSettings).IsAssignableFrom(e.DomainRelationship.ImplementationClass))
			{
				// OUTLIER: CollectionShape.LaunchPoints
				if (!(e.CounterpartDomainRole.IsSource))
				{
					shapes = CompartmentItemAddRule.GetCollectionSchemaForCollectionShapeLaunchPoints(((AutomationSettingsSchema)(e.CounterpartRolePlayer)));
					CompartmentItemAddRule.UpdateCompartments(shapes, typeof(CollectionShape), "LaunchPoints", repaintOnly);
				}
			}

			if (typeof(PatternElementHasProperties).IsAssignableFrom(e.DomainRelationship.ImplementationClass))
			{
				// OUTLIER: CollectionShape.Properties
				if (!(e.CounterpartDomainRole.IsSource))
				{
					shapes = CompartmentItemAddRule.GetCollectionSchemaForCollectionShapeProperties(((PropertySchema)(e.CounterpartRolePlayer)));
					CompartmentItemAddRule.UpdateCompartments(shapes, typeof(CollectionShape), "Properties", repaintOnly);
				}
			}

			if (typeof(PatternElementHasAutomationSettings).IsAssignableFrom(e.DomainRelationship.ImplementationClass))
			{
				// OUTLIER: CollectionShape.Automation
				if (!(e.CounterpartDomainRole.IsSource))
				{
					shapes = CompartmentItemAddRule.GetCollectionSchemaForCollectionShapeAutomation(((AutomationSettingsSchema)(e.CounterpartRolePlayer)));
					CompartmentItemAddRule.UpdateCompartments(shapes, typeof(CollectionShape), "Automation", repaintOnly);
				}
			}

			// ExtensionPointShape has no automation compartments, so a properties reorder is the
			// only case handled for it.
			if (typeof(PatternElementHasProperties).IsAssignableFrom(e.DomainRelationship.ImplementationClass))
			{
				// OUTLIER: ExtensionPointShape.Properties
				if (!(e.CounterpartDomainRole.IsSource))
				{
					shapes = CompartmentItemAddRule.GetExtensionPointSchemaForExtensionPointShapeProperties(((PropertySchema)(e.CounterpartRolePlayer)));
					CompartmentItemAddRule.UpdateCompartments(shapes, typeof(ExtensionPointShape), "Properties", repaintOnly);
				}
			}

		}
	}
}
