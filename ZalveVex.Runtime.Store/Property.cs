/*
 * Defines the store classes for the data a product element carries. Property keeps one value as
 * raw text and reports the element that owns it as its parent. Reference keeps a kind and a value
 * as two strings. Each stored value is declared three ways that must agree: a Guid constant, a
 * DomainObjectId attribute with the same Guid, and a DomainPropertyHandler built with that Guid
 * and the field's getter and setter lambdas.
 */
using System;
using Microsoft.VisualStudio.Modeling;
using ZalveVex.Modeling;

namespace ZalveVex.Runtime.Store
{
	/// <summary>
	/// DomainClass Property: the value of a property of a product element, as text.
	/// </summary>
	[DomainModelOwner(typeof(ProductStateStoreDomainModel))]
	[DomainObjectId("dd1e17d3-fdcf-4666-98fb-54d4c3d1eb4a")]
	internal class Property : InstanceBase, IProperty
	{
		public static new readonly Guid DomainClassId = new Guid("dd1e17d3-fdcf-4666-98fb-54d4c3d1eb4a");
		public static readonly Guid RawValueDomainPropertyId = new Guid("ebadf1ec-e353-4eac-befc-d40af0aaec99");

		/// <summary>
		/// Setting RawValue goes through this handler with RawValueDomainPropertyId, while the
		/// getter reads the field directly.
		/// </summary>
		private static readonly DomainPropertyHandler<Property, string> RawValueHandler = new DomainPropertyHandler<Property, string>(RawValueDomainPropertyId, e => e.rawValue, (e, v) => e.rawValue = v);

		private string rawValue;

		public Property(Partition partition, params PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}

		/// <summary>
		/// This Guid must equal RawValueDomainPropertyId, the Id the handler is built with.
		/// </summary>
		[DomainObjectId("ebadf1ec-e353-4eac-befc-d40af0aaec99")]
		public string RawValue
		{
			get { return this.rawValue; }
			set { RawValueHandler.SetValue(this, value); }
		}

		public override IInstanceBase Parent
		{
			// The parent is the product element that owns this property through
			// ProductElementHasProperties.
			get { return ProductElementHasProperties.GetOwner(this); }
		}
	}

	/// <summary>
	/// DomainClass Reference: a reference of a product element, of a kind, to a value.
	/// </summary>
	[DomainModelOwner(typeof(ProductStateStoreDomainModel))]
	[DomainObjectId("200bfea2-afd2-4aa1-8143-a65b5d5e1ab8")]
	internal class Reference : ModelElement, IReference
	{
		/// <summary>
		/// Unlike Property, Reference derives from ModelElement rather than InstanceBase, and it
		/// has no Parent override.
		/// </summary>
		public static readonly Guid DomainClassId = new Guid("200bfea2-afd2-4aa1-8143-a65b5d5e1ab8");
		public static readonly Guid KindDomainPropertyId = new Guid("0d23d2d7-46e6-4ce4-89e6-cd26032ad40d");
		public static readonly Guid ValueDomainPropertyId = new Guid("831ea197-8ba9-4717-ae31-a5cad4a8e2d5");

		/// <summary>
		/// Kind and Value follow the same pattern as RawValue: the setters go through these
		/// handlers, and the getters read the fields.
		/// </summary>
		private static readonly DomainPropertyHandler<Reference, string> KindHandler = new DomainPropertyHandler<Reference, string>(KindDomainPropertyId, e => e.kind, (e, v) => e.kind = v);
		private static readonly DomainPropertyHandler<Reference, string> ValueHandler = new DomainPropertyHandler<Reference, string>(ValueDomainPropertyId, e => e.value, (e, v) => e.value = v);

		private string kind;
		private string value;

		public Reference(Partition partition, params PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}

		[DomainObjectId("0d23d2d7-46e6-4ce4-89e6-cd26032ad40d")]
		public string Kind
		{
			get { return this.kind; }
			set { KindHandler.SetValue(this, value); }
		}

		[DomainObjectId("831ea197-8ba9-4717-ae31-a5cad4a8e2d5")]
		public string Value
		{
			get { return this.value; }
			set { ValueHandler.SetValue(this, value); }
		}
	}
}
