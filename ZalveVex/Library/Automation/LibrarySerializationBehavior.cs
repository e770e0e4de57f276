using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Diagnostics;
using Microsoft.VisualStudio.Modeling;

namespace ZalveVex.Library.Automation
{
	/// <summary>
	/// This class is part of the general serialization work model for Library.  The
	/// class can be extended using the <see cref="CustomSerializerTypes"/>, but
	/// <see cref="LibraryDomainModel"/> must not be shared with any other domain model.
	/// </summary>
	/// <remarks>
	/// For more information, see "Domain specifications and serialization" at
	/// http://go.microsoft.com/fwlink/?LinkId=133816.
	/// </remarks>
	public abstract class LibrarySerializationBehaviorBase : DomainXmlSerializationBehavior
	{
		/// <summary>
		/// The XmlNamespace defined or all serializable constructs for the Patterning domain model.
		/// </summary>
		public const string DomainModelXmlNamespace = "http://schemas.microsoft.com/visualstudio/patterning/library/automationextensions";
		
		/// <summary>
		/// This returns a constant list of the known re-deployment types defined for this serialization behavior.
		/// If the CustomSerializerTypes property is overridden, this function must be overridden as well, so as
		/// to add the additional XmlSerializer classes defined in partial class extensions.
		/// </summary>
		private static List<DomainXmlSerializerDirectoryEntry> serializerTypes;
		
		/// <summary>
		/// This returns a constant list of the xml namespaces used for this
		/// serialization behavior.  If this list is extended, this function must be overridden.
		/// </summary>
		private static List<DomainXmlSerializerNamespaceEntry> namespaceEntries;
		
		/// <summary>
		/// <see cref="LibrarySerializationBehaviorBase"/> class constructor
		/// </summary>
		protected LibrarySerializationBehaviorBase()
			: base()
		{
		}
		
		/// <summary>
		/// This collection of custom types is provided as an extensibility point. The  inheritor
		/// of this abstract base class may specify additional custom serialization types. If
		/// custom types are specified in this collection, inheritor will need to override
		/// AllSerializer and AllNamespaces property to include their custom type and namespace.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		protected virtual ReadOnlyCollection<DomainXmlSerializerDirectoryEntry> CustomSerializerTypes
		{
			[DebuggerStepThrough]
			get { return null; }
		}
		
		/// <summary>
		/// This property is used by generated codepacks (i.e. not called directly).  This returns a
		/// collection of all the domain specific serializer types.  If the CustomSerializerTypes
		/// property is extended, AllSerializerTypes must be overridden to include the custom types.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public override ReadOnlyCollection<DomainXmlSerializerDirectoryEntry> AllSerializers
		{
			get
			{
				// The list is static and built only once, so CustomSerializerTypes is read only on
				// the first access. A subclass returning different types later has no effect. The
				// check-then-build is also not synchronized.
				if (serializerTypes == null)
				{
					ReadOnlyCollection<DomainXmlSerializerDirectoryEntry> customElements
						= this.CustomSerializerTypes;
					int totalCount = (customElements == null) ? 0 : customElements.Count;
					// The capacity is the nine built-in entries plus any custom ones. Adding a
					// built-in serializer means updating this count.
					serializerTypes = new List<DomainXmlSerializerDirectoryEntry>(9 + totalCount);
		
					// Populate non-derivable domain elements
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(TemplateSettings.DomainClassId, typeof(TemplateSettingsSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(EventSettings.DomainClassId, typeof(EventSettingsSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(CommandSettings.DomainClassId, typeof(CommandSettingsSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(MenuSettings.DomainClassId, typeof(MenuSettingsSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(GuidanceExtension.DomainClassId, typeof(GuidanceExtensionSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(WizardSettings.DomainClassId, typeof(WizardSettingsSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(ArtifactExtension.DomainClassId, typeof(ArtifactExtensionSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(ValidationExtension.DomainClassId, typeof(ValidationExtensionSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(DragDropSettings.DomainClassId, typeof(DragDropSettingsSerializer)));
		
					if (totalCount > 0)
					{
						// Custom entries are appended after the built-in ones.
						serializerTypes.AddRange(customElements);
					}
				}
				return serializerTypes.AsReadOnly();
			}
		}
		
		/// <summary>
		/// This property is used by generated codepacks (i.e. not called directly).  This returns a list
		/// of all the domain specific namespaces (for deployment, model files, etc.)
		/// setup by this behavior.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public override ReadOnlyCollection<DomainXmlSerializerNamespaceEntry> AllNamespaces
		{
			get
			{
				// Built once and shared by all instances. The single entry maps the domain model
				// namespace to LibraryDomainModel.
				if (namespaceEntries == null)
				{
					namespaceEntries = new List<DomainXmlSerializerNamespaceEntry>();
					namespaceEntries.Add(new DomainXmlSerializerNamespaceEntry(LibrarySerializationBehaviorBase.DomainModelXmlNamespace, typeof(LibraryDomainModel)));
				}
				return namespaceEntries.AsReadOnly();
			}
		}
	}
	
	/// <summary>
	/// Serialization helper class for domain specific code
	/// </summary>
	/// <remarks>
	/// For more information, see "Domain specifications and serialization" at
	/// http://go.microsoft.com/fwlink/?LinkId=133816.
	/// </remarks>
	public sealed class LibrarySerializationBehavior : LibrarySerializationBehaviorBase
	{
		#region Public Constructors
		/// <summary>
		/// The singleton instance of this behavior class.
		/// </summary>
		private static LibrarySerializationBehavior instance;
		
		/// <summary>
		/// The static readonly singleton instance accessor.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public static LibrarySerializationBehavior Instance
		{
			get
			{
				// Created lazily without locking, so concurrent first calls may each construct an
				// instance. Only the last one is kept.
				if (instance == null) instance = new LibrarySerializationBehavior();
				return instance;
			}
		}
		
		/// <summary>
		/// Default constructor.
		/// </summary>
		private LibrarySerializationBehavior()
			: base()
		{
		}
		#endregion
	}
}
