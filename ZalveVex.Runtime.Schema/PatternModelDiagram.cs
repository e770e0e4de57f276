/*
 * Keeps the pattern diagram's compartment shapes in step with the schema model. The diagram
 * attaches compartment item events when it is initialized, and an add rule reacts to committed
 * property and automation links. The rule resolves each new link to the element that owns it and
 * keeps that owner only if it is the kind a given shape type presents. It then asks every
 * non-deleted presentation of that kind to rebuild its compartments. The remaining shape, action
 * and diagram classes only forward construction to their bases, and a small helper filters and
 * sorts compartment items.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;

namespace ZalveVex.Runtime.Schema
{
	/// <summary>
	/// The diagram of a pattern definition. It follows the compartments of its shapes from the moment
	/// it is created.
	/// </summary>
	internal class PatternModelSchemaDiagram : PatternModelSchemaDiagramBase
	{
		public PatternModelSchemaDiagram(Partition partition, params PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}

		public override void OnInitialize()
		{
			base.OnInitialize();
			// Runs only after base initialization has finished, so everything the base sets up is
			// in place before compartment item events are attached.
			this.SubscribeCompartmentItemsEvents();
		}
	}

	/// <summary>
	/// The shape of the pattern.
	/// </summary>
	internal class PatternShape : PatternShapeBase
	{
		public PatternShape(Partition partition, params PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
	}

	/// <summary>
	/// The shape of a view: a port on the shape of its pattern.
	/// </summary>
	internal class ViewShape : ViewShapeBase
	{
		public ViewShape(Partition partition, params PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
	}

	/// <summary>
	/// The shape of an element.
	/// </summary>
	internal class ElementShape : ElementShapeBase
	{
		public ElementShape(Partition partition, params PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
	}

	/// <summary>
	/// The mouse action that creates a collection from the toolbox.
	/// </summary>
	internal class CollectionCreateAction : CreateAction
	{
		public CollectionCreateAction(Diagram diagram)
			: base(diagram)
		{
		}
	}

	/// <summary>
	/// The mouse action that creates an element from the toolbox.
	/// </summary>
	internal class ElementCreateAction : CreateAction
	{
		public ElementCreateAction(Diagram diagram)
			: base(diagram)
		{
		}
	}

	/// <summary>
	/// The mouse action that creates an extension point from the toolbox.
	/// </summary>
	internal class ExtensionPointCreateAction : CreateAction
	{
		public ExtensionPointCreateAction(Diagram diagram)
			: base(diagram)
		{
		}
	}

	/// <summary>
	/// Lists the items of a compartment: those that pass the filter, ordered by their key.
	/// </summary>
	internal static class ShapeExtensions
	{
		/// <summary>
		/// Filters before sorting, so only the kept items are ordered. OrderBy is a stable sort, so
		/// items with equal keys keep their input order. Keys compare by the current culture's
		/// rules, so the order can differ between machines set to different cultures. Empty input
		/// gives an empty list, the result is a new List of T, and a null filter or key selector
		/// throws ArgumentNullException from LINQ.
		/// </summary>
		public static IList FilterElementsFromCompartment<T>(this IEnumerable<T> items, Func<T, bool> filter, Func<T, string> orderKey)
		{
			return items.Where(filter).OrderBy(orderKey, StringComparer.CurrentCulture).ToList();
		}
	}

	/// <summary>
	/// Keeps the compartments of the shapes current when a property or an automation is added to
	/// their element; the deletion, change and role player rules beside it use its lookups.
	/// </summary>
	[RuleOn(typeof(PatternElementHasProperties), FireTime = TimeToFire.TopLevelCommit, InitiallyDisabled = true)]
	[RuleOn(typeof(PatternElementHasAutomationSettings), FireTime = TimeToFire.TopLevelCommit, InitiallyDisabled = true)]
	internal sealed class CompartmentItemAddRule : AddRule
	{
		/// <summary>
		/// Store entry point for a committed add; it always asks for a full compartment update
		/// rather than a repaint only. Because both RuleOn attributes set InitiallyDisabled, the
		/// rule does nothing until it is enabled through the store's rule manager.
		/// </summary>
		public override void ElementAdded(ElementAddedEventArgs e)
		{
			ElementAdded(e, false);
		}

		/// <summary>
		/// Also callable with repaintOnly set to true. A null argument throws; a link of neither
		/// handled type fails both casts and nothing is updated.
		/// </summary>
		internal static void ElementAdded(ElementAddedEventArgs e, bool repaintOnly)
		{
			if (e == null)
			{
				throw new ArgumentNullException("e");
			}

			var properties = e.ModelElement as PatternElementHasProperties;
			if (properties != null)
			{
				// Each lookup returns the link's owner only when the owner is of the shape's
				// element kind, and an empty array otherwise. Because the four schema classes are
				// disjoint, at most one of these four calls finds anything. Example: a property
				// added to an ElementSchema yields that element for ElementShape and empty arrays
				// for the pattern, collection and extension point calls.
				UpdateCompartments(GetPatternSchemaForPatternShapePropertiesFromLastLink(properties), typeof(PatternShape), "Properties", repaintOnly);
				UpdateCompartments(GetElementSchemaForElementShapePropertiesFromLastLink(properties), typeof(ElementShape), "Properties", repaintOnly);
				UpdateCompartments(GetCollectionSchemaForCollectionShapePropertiesFromLastLink(properties), typeof(CollectionShape), "Properties", repaintOnly);
				UpdateCompartments(GetExtensionPointSchemaForExtensionPointShapePropertiesFromLastLink(properties), typeof(ExtensionPointShape), "Properties", repaintOnly);
			}

			var automation = e.ModelElement as PatternElementHasAutomationSettings;
			if (automation != null)
			{
				// Automation settings appear in two compartments, so each of the three shape kinds
				// is updated once per compartment name. Extension point shapes are not part of
				// this loop.
				foreach (var compartment in new[] { "Automation", "LaunchPoints" })
				{
					UpdateCompartments(GetPatternSchemaForPatternShapeAutomationFromLastLink(automation), typeof(PatternShape), compartment, repaintOnly);
					UpdateCompartments(GetElementSchemaForElementShapeAutomationFromLastLink(automation), typeof(ElementShape), compartment, repaintOnly);
					UpdateCompartments(GetCollectionSchemaForCollectionShapeAutomationFromLastLink(automation), typeof(CollectionShape), compartment, repaintOnly);
				}
			}
		}

		/// <summary>
		/// Updates the compartment of each shape of the given type that presents one of the elements.
		/// Without drawing, a repaint updates the listed items too.
		/// </summary>
		internal static void UpdateCompartments(IEnumerable elements, Type shapeType, string compartmentName, bool repaintOnly)
		{
			// OfType drops entries that are not model elements, and deleted elements are skipped,
			// so a link whose owner was deleted in the same transaction updates nothing.
			foreach (var element in elements.OfType<ModelElement>().Where(element => !element.IsDeleted))
			{
				// Refreshes only presentations that are compartment shapes and instances of
				// shapeType, including subclasses, since IsInstanceOfType accepts derived types.
				// An element drawn in several places has every matching shape updated.
				foreach (var shape in PresentationViewsSubject.GetPresentation(element).OfType<CompartmentShape>().Where(shape => shapeType.IsInstanceOfType(shape)))
				{
					shape.UpdateCompartments();
				}
			}
		}

		internal static System.Collections.ICollection GetPatternSchemaForPatternShapeProperties(PropertySchema item)
		{
			// Walks from the property to its owner through PatternElementHasProperties, then keeps
			// that owner only if it is a PatternSchema.
			return OwnerOf<PatternSchema>(PatternElementHasProperties.GetOwner(item));
		}

		internal static System.Collections.ICollection GetPatternSchemaForPatternShapePropertiesFromLastLink(PatternElementHasProperties link)
		{
			// Reads the owner from the newly added link itself, which is what the add rule has at
			// hand.
			return OwnerOf<PatternSchema>(link.PatternElementSchema);
		}

		internal static System.Collections.ICollection GetPatternSchemaForPatternShapeAutomation(AutomationSettingsSchema item)
		{
			// Reaches the owner through the private OwnerOf. If nothing is linked, the null owner
			// fails the type test and the result is empty.
			return OwnerOf<PatternSchema>(OwnerOf(item));
		}

		internal static System.Collections.ICollection GetPatternSchemaForPatternShapeAutomationFromLastLink(PatternElementHasAutomationSettings link)
		{
			return OwnerOf<PatternSchema>(link.PatternElementSchema);
		}

		internal static System.Collections.ICollection GetPatternSchemaForPatternShapeLaunchPoints(AutomationSettingsSchema item)
		{
			// Launch points sit on the same automation settings, so they resolve to the same owner
			// as the Automation compartment.
			return GetPatternSchemaForPatternShapeAutomation(item);
		}

		internal static System.Collections.ICollection GetPatternSchemaForPatternShapeLaunchPointsFromLastLink(PatternElementHasAutomationSettings link)
		{
			return GetPatternSchemaForPatternShapeAutomationFromLastLink(link);
		}

		internal static System.Collections.ICollection GetElementSchemaForElementShapeProperties(PropertySchema item)
		{
			return OwnerOf<ElementSchema>(PatternElementHasProperties.GetOwner(item));
		}

		internal static System.Collections.ICollection GetElementSchemaForElementShapePropertiesFromLastLink(PatternElementHasProperties link)
		{
			return OwnerOf<ElementSchema>(link.PatternElementSchema);
		}

		internal static System.Collections.ICollection GetElementSchemaForElementShapeAutomation(AutomationSettingsSchema item)
		{
			return OwnerOf<ElementSchema>(OwnerOf(item));
		}

		internal static System.Collections.ICollection GetElementSchemaForElementShapeAutomationFromLastLink(PatternElementHasAutomationSettings link)
		{
			return OwnerOf<ElementSchema>(link.PatternElementSchema);
		}

		internal static System.Collections.ICollection GetElementSchemaForElementShapeLaunchPoints(AutomationSettingsSchema item)
		{
			return GetElementSchemaForElementShapeAutomation(item);
		}

		internal static System.Collections.ICollection GetElementSchemaForElementShapeLaunchPointsFromLastLink(PatternElementHasAutomationSettings link)
		{
			return GetElementSchemaForElementShapeAutomationFromLastLink(link);
		}

		internal static System.Collections.ICollection GetCollectionSchemaForCollectionShapeProperties(PropertySchema item)
		{
			return OwnerOf<CollectionSchema>(PatternElementHasProperties.GetOwner(item));
		}

		internal static System.Collections.ICollection GetCollectionSchemaForCollectionShapePropertiesFromLastLink(PatternElementHasProperties link)
		{
			return OwnerOf<CollectionSchema>(link.PatternElementSchema);
		}

		internal static System.Collections.ICollection GetCollectionSchemaForCollectionShapeAutomation(AutomationSettingsSchema item)
		{
			return OwnerOf<CollectionSchema>(OwnerOf(item));
		}

		internal static System.Collections.ICollection GetCollectionSchemaForCollectionShapeAutomationFromLastLink(PatternElementHasAutomationSettings link)
		{
			return OwnerOf<CollectionSchema>(link.PatternElementSchema);
		}

		internal static System.Collections.ICollection GetCollectionSchemaForCollectionShapeLaunchPoints(AutomationSettingsSchema item)
		{
			return GetCollectionSchemaForCollectionShapeAutomation(item);
		}

		internal static System.Collections.ICollection GetCollectionSchemaForCollectionShapeLaunchPointsFromLastLink(PatternElementHasAutomationSettings link)
		{
			return GetCollectionSchemaForCollectionShapeAutomationFromLastLink(link);
		}

		internal static System.Collections.ICollection GetExtensionPointSchemaForExtensionPointShapeProperties(PropertySchema item)
		{
			// Extension point shapes get property lookups only; this class has no automation or
			// launch point lookups for them.
			return OwnerOf<ExtensionPointSchema>(PatternElementHasProperties.GetOwner(item));
		}

		internal static System.Collections.ICollection GetExtensionPointSchemaForExtensionPointShapePropertiesFromLastLink(PatternElementHasProperties link)
		{
			return OwnerOf<ExtensionPointSchema>(link.PatternElementSchema);
		}

		private static PatternElementSchema OwnerOf(AutomationSettingsSchema item)
		{
			// Follows the link in which the item plays the automation settings role. The as cast
			// gives null when nothing is linked or when the linked element is not a
			// PatternElementSchema.
			return DomainRoleInfo.GetLinkedElement(item, PatternElementHasAutomationSettings.AutomationSettingsSchemaDomainRoleId) as PatternElementSchema;
		}

		private static System.Collections.ICollection OwnerOf<T>(PatternElementSchema owner) where T : PatternElementSchema
		{
			// Wrapping the owner in an array lets every caller iterate without null checks. A null
			// owner fails the type test and gives an empty array. Example: an ElementSchema owner
			// with T set to PatternSchema also gives an empty array.
			return owner is T ? new[] { owner } : new PatternElementSchema[0];
		}
	}
}
