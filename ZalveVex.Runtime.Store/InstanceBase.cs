/*
 * Abstract bases for instances in the product state store. Each domain property pairs a private
 * field with a static handler keyed by the property's Guid: getters read the field, and setters
 * write through the handler. Parent is left to subclasses, and ProductState is found by walking
 * Parent upward. ProductElement adds an instance name, an order, and the Properties and References
 * collections with helpers that create them.
 */
using System;
using System.Collections.Generic;
using Microsoft.VisualStudio.Modeling;
using ZalveVex.Modeling;

namespace ZalveVex.Runtime.Store
{
	/// <summary>
	/// DomainClass InstanceBase: an instance created from a definition of a pattern.
	/// </summary>
	[DomainModelOwner(typeof(ProductStateStoreDomainModel))]
	[DomainObjectId("f563727b-fa3c-4a11-876c-391194ed873e")]
	internal abstract class InstanceBase : ModelElement, IInstanceBase
	{
		public static readonly Guid DomainClassId = new Guid("f563727b-fa3c-4a11-876c-391194ed873e");
		/// <summary>
		/// These property ids repeat the DomainObjectId attributes on the matching properties
		/// below; each handler and its attribute use the same Guid.
		/// </summary>
		public static readonly Guid DefinitionIdDomainPropertyId = new Guid("94cc57cb-c23b-4fc8-8ed7-a42af2da1f50");
		public static readonly Guid DefinitionNameDomainPropertyId = new Guid("969082bf-4d70-4f55-b6ab-c2cf925455d7");
		public static readonly Guid NotesDomainPropertyId = new Guid("5e614dc4-5ef7-4f7e-95bb-e2ad2d688837");

		/// <summary>
		/// The handler reaches the private field through these two lambdas, which read and write it
		/// directly.
		/// </summary>
		private static readonly DomainPropertyHandler<InstanceBase, Guid> DefinitionIdHandler = new DomainPropertyHandler<InstanceBase, Guid>(DefinitionIdDomainPropertyId, e => e.definitionId, (e, v) => e.definitionId = v);
		private static readonly DomainPropertyHandler<InstanceBase, string> DefinitionNameHandler = new DomainPropertyHandler<InstanceBase, string>(DefinitionNameDomainPropertyId, e => e.definitionName, (e, v) => e.definitionName = v);
		private static readonly DomainPropertyHandler<InstanceBase, string> NotesHandler = new DomainPropertyHandler<InstanceBase, string>(NotesDomainPropertyId, e => e.notes, (e, v) => e.notes = v);

		private Guid definitionId;
		private string definitionName;
		private string notes;

		protected InstanceBase(Partition partition, PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}

		[DomainObjectId("94cc57cb-c23b-4fc8-8ed7-a42af2da1f50")]
		public Guid DefinitionId
		{
			get { return this.definitionId; }
			// The setter goes through the handler rather than assigning the field; the getter
			// reads the field directly.
			set { DefinitionIdHandler.SetValue(this, value); }
		}

		[DomainObjectId("969082bf-4d70-4f55-b6ab-c2cf925455d7")]
		public string DefinitionName
		{
			get { return this.definitionName; }
			set { DefinitionNameHandler.SetValue(this, value); }
		}

		[DomainObjectId("5e614dc4-5ef7-4f7e-95bb-e2ad2d688837")]
		public string Notes
		{
			get { return this.notes; }
			set { NotesHandler.SetValue(this, value); }
		}

		/// <summary>
		/// Gets the instance that owns this one.
		/// </summary>
		public abstract IInstanceBase Parent { get; }

		public bool InTransaction
		{
			// Reports the state of the store's transaction manager, not something kept on this
			// instance.
			get { return this.Store.TransactionManager.InTransaction; }
		}

		public bool IsSerializing
		{
			get { return this.Store.InSerializationTransaction; }
		}

		/// <summary>
		/// Gets the product state that holds the instance.
		/// </summary>
		internal virtual ProductState ProductState
		{
			// Recurses up Parent until a subclass overrides this property; a null Parent gives
			// null. Every Parent in the chain must be an InstanceBase, or the cast throws.
			get { return this.Parent == null ? null : ((InstanceBase)this.Parent).ProductState; }
		}

		void IInstanceBase.Delete()
		{
			// The explicit interface member forwards to ModelElement.Delete.
			this.Delete();
		}
	}

	/// <summary>
	/// DomainClass ProductElement: an instance with a name, properties and references.
	/// </summary>
	[DomainModelOwner(typeof(ProductStateStoreDomainModel))]
	[DomainObjectId("6322a29f-7a99-4f64-8d4c-760b74251a31")]
	internal abstract class ProductElement : InstanceBase, IProductElement
	{
		public static new readonly Guid DomainClassId = new Guid("6322a29f-7a99-4f64-8d4c-760b74251a31");
		public static readonly Guid InstanceNameDomainPropertyId = new Guid("eee2cd89-5313-44ae-b37b-05364bdf792c");
		public static readonly Guid InstanceOrderDomainPropertyId = new Guid("e40d4e32-ee81-4114-9477-457109b2fbf3");

		private static readonly DomainPropertyHandler<ProductElement, string> InstanceNameHandler = new DomainPropertyHandler<ProductElement, string>(InstanceNameDomainPropertyId, e => e.instanceName, (e, v) => e.instanceName = v);
		/// <summary>
		/// The order is stored as a double.
		/// </summary>
		private static readonly DomainPropertyHandler<ProductElement, double> InstanceOrderHandler = new DomainPropertyHandler<ProductElement, double>(InstanceOrderDomainPropertyId, e => e.instanceOrder, (e, v) => e.instanceOrder = v);

		private string instanceName;
		private double instanceOrder;

		protected ProductElement(Partition partition, PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}

		[DomainObjectId("eee2cd89-5313-44ae-b37b-05364bdf792c")]
		public string InstanceName
		{
			get { return this.instanceName; }
			set { InstanceNameHandler.SetValue(this, value); }
		}

		[DomainObjectId("e40d4e32-ee81-4114-9477-457109b2fbf3")]
		public double InstanceOrder
		{
			get { return this.instanceOrder; }
			set { InstanceOrderHandler.SetValue(this, value); }
		}

		public LinkedElementCollection<Property> Properties
		{
			get { return ProductElementHasProperties.GetProperties(this); }
		}

		public LinkedElementCollection<Reference> References
		{
			get { return ProductElementHasReferences.GetReferences(this); }
		}

		IEnumerable<IProperty> IProductElement.Properties
		{
			get { return this.Properties; }
		}

		IEnumerable<IReference> IProductElement.References
		{
			get { return this.References; }
		}

		/// <summary>
		/// Creates the properties that the definition declares, with their default values.
		/// </summary>
		internal void CreateProperties(IEnumerable<IPropertyInfo> properties)
		{
			// Adds one Property per definition, in the given order, without checking for existing
			// properties, so each call adds a new set.
			foreach (var info in properties)
			{
				// A null or empty default becomes a null RawValue, so a default of "" and no
				// default are stored alike.
				this.Properties.Add(new Property(this.Partition) { DefinitionId = info.Id, DefinitionName = info.Name, RawValue = string.IsNullOrEmpty(info.DefaultValue) ? null : info.DefaultValue });
			}
		}

		public IReference AddReference(string kind, string value)
		{
			// The reference is built with its kind and value and then linked; an equal reference
			// already in the list is not checked for.
			var reference = new Reference(this.Partition) { Kind = kind, Value = value };
			this.References.Add(reference);
			return reference;
		}
	}
}
