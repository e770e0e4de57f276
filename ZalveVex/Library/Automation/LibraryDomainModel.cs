/*
 * Declares the automation library's domain model and the extension element classes tied to it by
 * DomainModelOwner, each with a fixed Guid in DomainObjectId. DragDropSettings, EventSettings and
 * ValidationExtension keep each property value in a private field. Every write goes through one
 * static DomainPropertyHandler per property, which compares the old and new values with
 * object.Equals. Only when they differ does it call ValueChanging, store the value and call
 * ValueChanged. Reads return the field directly. The other classes carry only a class Id and a
 * constructor, which the serializers in LibrarySerializers.cs call with an Id assignment.
 */
using System;
using Microsoft.VisualStudio.Modeling;
using ZalveVex.Modeling;

namespace ZalveVex.Library.Automation
{
	/// <summary>
	/// The domain model of the automation library: the extension elements that automation settings
	/// of a pattern definition hold.
	/// </summary>
	[DomainObjectId("0e6b1b7e-5c38-4d0e-9f3a-2b5c6f4d7a21")]
	public class LibraryDomainModel
	{
		/// <summary>
		/// LibraryDomainModel domain model Id.
		/// </summary>
		public static readonly Guid DomainModelId = new Guid("0e6b1b7e-5c38-4d0e-9f3a-2b5c6f4d7a21");
	}

	/// <summary>
	/// DomainClass DragDropSettings: the command and wizard run when something is dropped on an element.
	/// </summary>
	[DomainModelOwner(typeof(LibraryDomainModel))]
	[DomainObjectId("80426836-38ac-43f0-8fbc-ad304a37f68b")]
	public class DragDropSettings : ExtensionElement
	{
		/// <summary>
		/// Repeats the Guid in the DomainObjectId attribute on the class, so the two are kept equal
		/// by hand.
		/// </summary>
		public static readonly Guid DomainClassId = new Guid("80426836-38ac-43f0-8fbc-ad304a37f68b");
		/// <summary>
		/// The property Ids sit above the handlers because static fields initialize in textual
		/// order. A handler declared before its Id would capture Guid.Empty.
		/// </summary>
		public static readonly Guid CommandIdDomainPropertyId = new Guid("786f091a-31ac-4631-a02a-5dc17da016ad");
		public static readonly Guid WizardIdDomainPropertyId = new Guid("9830985d-6a58-4e6b-9fdf-70ed61de1200");
		public static readonly Guid StatusTextDomainPropertyId = new Guid("96b75446-8c16-440e-868d-cdd12fae3cc8");
		public static readonly Guid DropConditionsDomainPropertyId = new Guid("9ff62a79-dd56-4c09-a784-d656079d869b");

		/// <summary>
		/// One handler is shared by all instances. Its lambdas take the element as an argument, so
		/// they reach that instance's own private field.
		/// </summary>
		private static readonly DomainPropertyHandler<DragDropSettings, Guid> CommandIdHandler = new DomainPropertyHandler<DragDropSettings, Guid>(CommandIdDomainPropertyId, e => e.commandIdPropertyStorage, (e, v) => e.commandIdPropertyStorage = v);
		/// <summary>
		/// Guid.Empty until a value is set.
		/// </summary>
		private Guid commandIdPropertyStorage;
		private static readonly DomainPropertyHandler<DragDropSettings, Guid> WizardIdHandler = new DomainPropertyHandler<DragDropSettings, Guid>(WizardIdDomainPropertyId, e => e.wizardIdPropertyStorage, (e, v) => e.wizardIdPropertyStorage = v);
		private Guid wizardIdPropertyStorage;
		private static readonly DomainPropertyHandler<DragDropSettings, string> StatusTextHandler = new DomainPropertyHandler<DragDropSettings, string>(StatusTextDomainPropertyId, e => e.statusTextPropertyStorage, (e, v) => e.statusTextPropertyStorage = v);
		/// <summary>
		/// Starts as string.Empty, so a new element reads as empty rather than null. Assigning null
		/// counts as a change, because object.Equals(string.Empty, null) is false, and it stores
		/// null.
		/// </summary>
		private string statusTextPropertyStorage = string.Empty;
		private static readonly DomainPropertyHandler<DragDropSettings, string> DropConditionsHandler = new DomainPropertyHandler<DragDropSettings, string>(DropConditionsDomainPropertyId, e => e.dropConditionsPropertyStorage, (e, v) => e.dropConditionsPropertyStorage = v);
		/// <summary>
		/// Like StatusText, starts empty and is kept as a plain string.
		/// </summary>
		private string dropConditionsPropertyStorage = string.Empty;

		/// <summary>
		/// The assignments go to the base class. The serializers pass a single Id assignment here.
		/// </summary>
		public DragDropSettings(Partition partition, params PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}

		/// <summary>
		/// Carries the same Guid as CommandIdDomainPropertyId.
		/// </summary>
		[DomainObjectId("786f091a-31ac-4631-a02a-5dc17da016ad")]
		public Guid CommandId
		{
			// Reading the field directly gives the same value as the handler's GetValue, whose
			// getter reads this field.
			get { return this.commandIdPropertyStorage; }
			// Assigning the Guid already held does nothing. A different one runs ValueChanging and
			// ValueChanged around the store; writing the field directly would skip both.
			set { CommandIdHandler.SetValue(this, value); }
		}

		[DomainObjectId("9830985d-6a58-4e6b-9fdf-70ed61de1200")]
		public Guid WizardId
		{
			get { return this.wizardIdPropertyStorage; }
			// Same path as CommandId: unchanged values are ignored, and changes are announced on
			// either side of the store.
			set { WizardIdHandler.SetValue(this, value); }
		}

		[DomainObjectId("96b75446-8c16-440e-868d-cdd12fae3cc8")]
		public string StatusText
		{
			get { return this.statusTextPropertyStorage; }
			// Setting "" on a new element is no change, since the field already holds
			// string.Empty.
			set { StatusTextHandler.SetValue(this, value); }
		}

		[DomainObjectId("9ff62a79-dd56-4c09-a784-d656079d869b")]
		public string DropConditions
		{
			get { return this.dropConditionsPropertyStorage; }
			// Changes pass through DropConditionsHandler like the other properties.
			set { DropConditionsHandler.SetValue(this, value); }
		}
	}

	/// <summary>
	/// DomainClass EventSettings: the command and wizard run when an event is raised on an element.
	/// </summary>
	[DomainModelOwner(typeof(LibraryDomainModel))]
	[DomainObjectId("4ebe9865-4d37-415a-a5e6-df935d86bf2c")]
	public class EventSettings : ExtensionElement
	{
		/// <summary>
		/// Follows the same pattern as DragDropSettings with its own Guids. Here the third
		/// property, EventId, is a string.
		/// </summary>
		public static readonly Guid DomainClassId = new Guid("4ebe9865-4d37-415a-a5e6-df935d86bf2c");
		/// <summary>
		/// Must stay above CommandIdHandler for the initialization-order reason given in
		/// DragDropSettings.
		/// </summary>
		public static readonly Guid CommandIdDomainPropertyId = new Guid("6cc64384-8169-46d3-a24e-b03429618358");
		public static readonly Guid WizardIdDomainPropertyId = new Guid("20f1a826-acd5-4fb7-9798-c2d007eca4d6");
		public static readonly Guid EventIdDomainPropertyId = new Guid("c958b2ba-d2c7-4120-8dfb-2c6b2fff3208");
		public static readonly Guid ConditionsDomainPropertyId = new Guid("48ef9930-f0ad-44ff-a972-f6a735276041");

		/// <summary>
		/// Shared by every EventSettings instance; SetValue reads the old value through the getter
		/// before comparing.
		/// </summary>
		private static readonly DomainPropertyHandler<EventSettings, Guid> CommandIdHandler = new DomainPropertyHandler<EventSettings, Guid>(CommandIdDomainPropertyId, e => e.commandIdPropertyStorage, (e, v) => e.commandIdPropertyStorage = v);
		private Guid commandIdPropertyStorage;
		private static readonly DomainPropertyHandler<EventSettings, Guid> WizardIdHandler = new DomainPropertyHandler<EventSettings, Guid>(WizardIdDomainPropertyId, e => e.wizardIdPropertyStorage, (e, v) => e.wizardIdPropertyStorage = v);
		private Guid wizardIdPropertyStorage;
		private static readonly DomainPropertyHandler<EventSettings, string> EventIdHandler = new DomainPropertyHandler<EventSettings, string>(EventIdDomainPropertyId, e => e.eventIdPropertyStorage, (e, v) => e.eventIdPropertyStorage = v);
		/// <summary>
		/// Empty until set, so an element read without this property reports "".
		/// </summary>
		private string eventIdPropertyStorage = string.Empty;
		private static readonly DomainPropertyHandler<EventSettings, string> ConditionsHandler = new DomainPropertyHandler<EventSettings, string>(ConditionsDomainPropertyId, e => e.conditionsPropertyStorage, (e, v) => e.conditionsPropertyStorage = v);
		private string conditionsPropertyStorage = string.Empty;

		/// <summary>
		/// Called with the assignments that create the element, such as the Id.
		/// </summary>
		public EventSettings(Partition partition, params PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}

		/// <summary>
		/// Matches CommandIdDomainPropertyId.
		/// </summary>
		[DomainObjectId("6cc64384-8169-46d3-a24e-b03429618358")]
		public Guid CommandId
		{
			get { return this.commandIdPropertyStorage; }
			// Setting the current Guid again raises no change.
			set { CommandIdHandler.SetValue(this, value); }
		}

		[DomainObjectId("20f1a826-acd5-4fb7-9798-c2d007eca4d6")]
		public Guid WizardId
		{
			get { return this.wizardIdPropertyStorage; }
			set { WizardIdHandler.SetValue(this, value); }
		}

		[DomainObjectId("c958b2ba-d2c7-4120-8dfb-2c6b2fff3208")]
		public string EventId
		{
			get { return this.eventIdPropertyStorage; }
			// A change from "" to "x" calls ValueChanging and ValueChanged once. Setting "x" again
			// calls neither.
			set { EventIdHandler.SetValue(this, value); }
		}

		[DomainObjectId("48ef9930-f0ad-44ff-a972-f6a735276041")]
		public string Conditions
		{
			get { return this.conditionsPropertyStorage; }
			// Routed through ConditionsHandler like the others.
			set { ConditionsHandler.SetValue(this, value); }
		}
	}

	/// <summary>
	/// DomainClass ValidationExtension: when the validation rules of an element run.
	/// </summary>
	[DomainModelOwner(typeof(LibraryDomainModel))]
	[DomainObjectId("2422b65d-d9ee-4b1f-9f09-3f38bf598d1e")]
	public class ValidationExtension : ExtensionElement
	{
		/// <summary>
		/// Holds one string setting, three bool flags and a second string setting, each with its
		/// own property Id declared above its handler.
		/// </summary>
		public static readonly Guid DomainClassId = new Guid("2422b65d-d9ee-4b1f-9f09-3f38bf598d1e");
		public static readonly Guid ValidationExecutionDomainPropertyId = new Guid("c354f4dd-3140-4363-ab5b-68e80a103881");
		public static readonly Guid ValidationOnBuildDomainPropertyId = new Guid("088a1ca8-2025-4af5-8e14-8df39d0cfa3d");
		public static readonly Guid ValidationOnSaveDomainPropertyId = new Guid("7510e919-e161-4d4d-9073-c87b184be3cd");
		public static readonly Guid ValidationOnMenuDomainPropertyId = new Guid("285a9760-52c7-4541-88a5-e1793f303384");
		public static readonly Guid ValidationOnCustomEventDomainPropertyId = new Guid("6553d1a4-be5c-4736-a796-2e16d871a93f");

		/// <summary>
		/// ValidationExecution is a string and starts empty.
		/// </summary>
		private static readonly DomainPropertyHandler<ValidationExtension, string> ValidationExecutionHandler = new DomainPropertyHandler<ValidationExtension, string>(ValidationExecutionDomainPropertyId, e => e.validationExecutionPropertyStorage, (e, v) => e.validationExecutionPropertyStorage = v);
		private string validationExecutionPropertyStorage = string.Empty;
		private static readonly DomainPropertyHandler<ValidationExtension, bool> ValidationOnBuildHandler = new DomainPropertyHandler<ValidationExtension, bool>(ValidationOnBuildDomainPropertyId, e => e.validationOnBuildPropertyStorage, (e, v) => e.validationOnBuildPropertyStorage = v);
		/// <summary>
		/// The three bool flags start false, so a new element has all of them off until one is set.
		/// </summary>
		private bool validationOnBuildPropertyStorage;
		private static readonly DomainPropertyHandler<ValidationExtension, bool> ValidationOnSaveHandler = new DomainPropertyHandler<ValidationExtension, bool>(ValidationOnSaveDomainPropertyId, e => e.validationOnSavePropertyStorage, (e, v) => e.validationOnSavePropertyStorage = v);
		private bool validationOnSavePropertyStorage;
		private static readonly DomainPropertyHandler<ValidationExtension, bool> ValidationOnMenuHandler = new DomainPropertyHandler<ValidationExtension, bool>(ValidationOnMenuDomainPropertyId, e => e.validationOnMenuPropertyStorage, (e, v) => e.validationOnMenuPropertyStorage = v);
		private bool validationOnMenuPropertyStorage;
		/// <summary>
		/// ValidationOnCustomEvent is a string and starts empty, unlike the flags.
		/// </summary>
		private static readonly DomainPropertyHandler<ValidationExtension, string> ValidationOnCustomEventHandler = new DomainPropertyHandler<ValidationExtension, string>(ValidationOnCustomEventDomainPropertyId, e => e.validationOnCustomEventPropertyStorage, (e, v) => e.validationOnCustomEventPropertyStorage = v);
		private string validationOnCustomEventPropertyStorage = string.Empty;

		/// <summary>
		/// The assignments go to the base class, as in the other classes here.
		/// </summary>
		public ValidationExtension(Partition partition, params PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}

		[DomainObjectId("c354f4dd-3140-4363-ab5b-68e80a103881")]
		public string ValidationExecution
		{
			get { return this.validationExecutionPropertyStorage; }
			set { ValidationExecutionHandler.SetValue(this, value); }
		}

		[DomainObjectId("088a1ca8-2025-4af5-8e14-8df39d0cfa3d")]
		public bool ValidationOnBuild
		{
			get { return this.validationOnBuildPropertyStorage; }
			// Setting true on a false flag announces one change. Setting true again announces
			// nothing.
			set { ValidationOnBuildHandler.SetValue(this, value); }
		}

		[DomainObjectId("7510e919-e161-4d4d-9073-c87b184be3cd")]
		public bool ValidationOnSave
		{
			get { return this.validationOnSavePropertyStorage; }
			// Same compare-then-notify path as ValidationOnBuild.
			set { ValidationOnSaveHandler.SetValue(this, value); }
		}

		[DomainObjectId("285a9760-52c7-4541-88a5-e1793f303384")]
		public bool ValidationOnMenu
		{
			get { return this.validationOnMenuPropertyStorage; }
			// Same compare-then-notify path as ValidationOnBuild.
			set { ValidationOnMenuHandler.SetValue(this, value); }
		}

		[DomainObjectId("6553d1a4-be5c-4736-a796-2e16d871a93f")]
		public string ValidationOnCustomEvent
		{
			get { return this.validationOnCustomEventPropertyStorage; }
			// Assigning null to the empty string is a change and stores null.
			set { ValidationOnCustomEventHandler.SetValue(this, value); }
		}
	}

	/// <summary>
	/// DomainClass TemplateSettings: a template that an element unfolds.
	/// </summary>
	[DomainModelOwner(typeof(LibraryDomainModel))]
	[DomainObjectId("01306d94-f088-433b-a94d-81ff7278c0be")]
	public class TemplateSettings : ExtensionElement
	{
		/// <summary>
		/// Holds no domain properties of its own, only its class Id.
		/// </summary>
		public static readonly Guid DomainClassId = new Guid("01306d94-f088-433b-a94d-81ff7278c0be");


		/// <summary>
		/// TemplateSettingsSerializer calls this with the Id read from the file, or with a new Guid
		/// when the file has none.
		/// </summary>
		public TemplateSettings(Partition partition, params PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
	}

	/// <summary>
	/// DomainClass CommandSettings: a command of an element.
	/// </summary>
	[DomainModelOwner(typeof(LibraryDomainModel))]
	[DomainObjectId("6030497d-027b-4a46-9dd9-2dbe80f64c83")]
	public class CommandSettings : ExtensionElement
	{
		/// <summary>
		/// Only the class Id; no property fields or handlers.
		/// </summary>
		public static readonly Guid DomainClassId = new Guid("6030497d-027b-4a46-9dd9-2dbe80f64c83");


		/// <summary>
		/// Built by CommandSettingsSerializer with an Id assignment.
		/// </summary>
		public CommandSettings(Partition partition, params PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
	}

	/// <summary>
	/// DomainClass MenuSettings: a menu of an element.
	/// </summary>
	[DomainModelOwner(typeof(LibraryDomainModel))]
	[DomainObjectId("47dd35f5-ad7c-47ec-ad3e-ec975edefed0")]
	public class MenuSettings : ExtensionElement
	{
		/// <summary>
		/// Only the class Id; no property fields or handlers.
		/// </summary>
		public static readonly Guid DomainClassId = new Guid("47dd35f5-ad7c-47ec-ad3e-ec975edefed0");


		/// <summary>
		/// Built by MenuSettingsSerializer with an Id assignment.
		/// </summary>
		public MenuSettings(Partition partition, params PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
	}

	/// <summary>
	/// DomainClass GuidanceExtension: the guidance of an element.
	/// </summary>
	[DomainModelOwner(typeof(LibraryDomainModel))]
	[DomainObjectId("fa6a3c24-87a1-45f5-abd2-dd47ac29b601")]
	public class GuidanceExtension : ExtensionElement
	{
		/// <summary>
		/// Only the class Id; no property fields or handlers.
		/// </summary>
		public static readonly Guid DomainClassId = new Guid("fa6a3c24-87a1-45f5-abd2-dd47ac29b601");


		/// <summary>
		/// Built by GuidanceExtensionSerializer with an Id assignment.
		/// </summary>
		public GuidanceExtension(Partition partition, params PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
	}

	/// <summary>
	/// DomainClass WizardSettings: a wizard of an element.
	/// </summary>
	[DomainModelOwner(typeof(LibraryDomainModel))]
	[DomainObjectId("2a4568b1-7813-4a7e-be7c-81593e6abe4e")]
	public class WizardSettings : ExtensionElement
	{
		/// <summary>
		/// Only the class Id; no property fields or handlers.
		/// </summary>
		public static readonly Guid DomainClassId = new Guid("2a4568b1-7813-4a7e-be7c-81593e6abe4e");


		/// <summary>
		/// Built by WizardSettingsSerializer with an Id assignment.
		/// </summary>
		public WizardSettings(Partition partition, params PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
	}

	/// <summary>
	/// DomainClass ArtifactExtension: the artifacts linked to an element.
	/// </summary>
	[DomainModelOwner(typeof(LibraryDomainModel))]
	[DomainObjectId("12d3c451-f502-4c6a-a2c6-9e33b6fdf650")]
	public class ArtifactExtension : ExtensionElement
	{
		/// <summary>
		/// Only the class Id; no property fields or handlers.
		/// </summary>
		public static readonly Guid DomainClassId = new Guid("12d3c451-f502-4c6a-a2c6-9e33b6fdf650");


		/// <summary>
		/// Built by ArtifactExtensionSerializer with an Id assignment.
		/// </summary>
		public ArtifactExtension(Partition partition, params PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
	}
}
