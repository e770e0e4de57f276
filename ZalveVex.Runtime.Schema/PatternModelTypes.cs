using System;
using System.Resources;
using Microsoft.VisualStudio.Modeling;

namespace ZalveVex.Runtime.Schema
{
	/// <summary>
	/// The domain model of pattern definitions.
	/// </summary>
	[DomainObjectId("f5c7c8a3-1d6e-4b8e-9a55-0f2f6a3c9d11")]
	public class PatternModelDomainModel
	{
		/// <summary>
		/// PatternModelDomainModel domain model Id.
		/// </summary>
		public static readonly Guid DomainModelId = new Guid("f5c7c8a3-1d6e-4b8e-9a55-0f2f6a3c9d11");

		private static ResourceManager resourceManager;

		/// <summary>
		/// Gets the resources of the domain model: its display texts, messages and images.
		/// </summary>
		public static ResourceManager SingletonResourceManager
		{
			get
			{
				if (resourceManager == null)
				{
					resourceManager = new ResourceManager("ZalveVex.Runtime.Schema.GeneratedCode.DomainModelResx.gen", typeof(PatternModelDomainModel).Assembly);
				}

				return resourceManager;
			}
		}
	}

	/// <summary>
	/// How many instances of an element its parent may hold.
	/// </summary>
	public enum Cardinality
	{
		OneToOne,
		ZeroToOne,
		OneToMany,
		ZeroToMany,
	}

	/// <summary>
	/// Texts for the cardinalities.
	/// </summary>
	public static class CardinalityConstants
	{
		public static string ConvertToString(Cardinality cardinality)
		{
			switch (cardinality)
			{
				case Cardinality.ZeroToOne:
					return "0..1";
				case Cardinality.OneToMany:
					return "1..*";
				case Cardinality.ZeroToMany:
					return "0..*";
				default:
					return "1..1";
			}
		}
	}

	/// <summary>
	/// Whether an element may be customized, or takes that from its parent.
	/// </summary>
	public enum CustomizationState
	{
		Inherited,
		True,
		False,
	}

	/// <summary>
	/// The customization state of an element together with whether customization is enabled.
	/// </summary>
	public enum CustomizationEnabledState
	{
		InheritedEnabled,
		InheritedDisabled,
		TrueEnabled,
		TrueDisabled,
		FalseEnabled,
		FalseDisabled,
	}

	/// <summary>
	/// The kinds of automation settings.
	/// </summary>
	public enum AutomationSettingsClassification
	{
		General,
		LaunchPoints,
		Automation,
		LaunchPoint,
		Completion,
	}

	/// <summary>
	/// A link that holds an element in a view or in another element.
	/// </summary>
	public interface IContainingLinkSchema
	{
		/// <summary>
		/// Gets whether the held element is created with its parent.
		/// </summary>
		bool AutoCreate { get; }

		/// <summary>
		/// Gets whether new held elements may be added.
		/// </summary>
		bool AllowAddNew { get; }
	}

	/// <summary>
	/// Marks a domain property as a setting that customization may change.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
	public sealed class CustomizableDomainElementSettingAttribute : Attribute
	{
	}
}
