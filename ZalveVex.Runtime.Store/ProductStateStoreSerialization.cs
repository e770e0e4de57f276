/*
 * Maps the product state's domain classes to XML. The behavior lists which serializer handles each
 * class and relationship, and binds the model to its namespace. The helper uses that behavior,
 * with ProductState as the root, to load and save whole state files. Reading descends from the
 * productState tag through products, their views, the elements and collections of each view, and
 * the properties and references of each product element, with each level picking out its nested
 * blocks by tag name. Each concrete serializer supplies a tag name and a factory, and the shared
 * bases send creation through the helper's CreateElement with that tag.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Xml;
using Microsoft.VisualStudio.Modeling;
using ZalveVex.Modeling;

namespace ZalveVex.Runtime.Store
{
	/// <summary>
	/// The serializers and XML namespace of the product state.
	/// </summary>
	internal sealed class ProductStateStoreSerializationBehavior : DomainXmlSerializationBehavior
	{
		/// <summary>
		/// AllNamespaces and the helper's XmlNamespace both use this constant, so both sides of the
		/// serialization see the same string.
		/// </summary>
		public const string DomainModelXmlNamespace = "http://schemas.zalvevex.net/runtime/productstate";

		/// <summary>
		/// The single shared instance, which the helper's Behaviors returns.
		/// </summary>
		public static readonly ProductStateStoreSerializationBehavior Instance = new ProductStateStoreSerializationBehavior();

		/// <summary>
		/// Each entry ties a domain class or relationship Id to the serializer type that the
		/// directory returns for it. GetSerializer lookups depend on these entries, such as the one
		/// in ElementHasChildElementsSerializer by AbstractElement's Id.
		/// </summary>
		public override ReadOnlyCollection<DomainXmlSerializerDirectoryEntry> AllSerializers
		{
			get
			{
				// A new list is built on every get.
				return new List<DomainXmlSerializerDirectoryEntry>
				{
					new DomainXmlSerializerDirectoryEntry(ProductState.DomainClassId, typeof(ProductStateSerializer)),
					new DomainXmlSerializerDirectoryEntry(InstanceBase.DomainClassId, typeof(InstanceBaseSerializer)),
					new DomainXmlSerializerDirectoryEntry(ProductElement.DomainClassId, typeof(ProductElementSerializer)),
					new DomainXmlSerializerDirectoryEntry(Product.DomainClassId, typeof(ProductSerializer)),
					new DomainXmlSerializerDirectoryEntry(View.DomainClassId, typeof(ViewSerializer)),
					new DomainXmlSerializerDirectoryEntry(AbstractElement.DomainClassId, typeof(AbstractElementSerializer)),
					new DomainXmlSerializerDirectoryEntry(Element.DomainClassId, typeof(ElementSerializer)),
					new DomainXmlSerializerDirectoryEntry(Collection.DomainClassId, typeof(CollectionSerializer)),
					new DomainXmlSerializerDirectoryEntry(Property.DomainClassId, typeof(PropertySerializer)),
					new DomainXmlSerializerDirectoryEntry(Reference.DomainClassId, typeof(ReferenceSerializer)),
					new DomainXmlSerializerDirectoryEntry(ProductStateHasProducts.DomainClassId, typeof(ProductStateHasProductsSerializer)),
					new DomainXmlSerializerDirectoryEntry(ProductHasViews.DomainClassId, typeof(ProductHasViewsSerializer)),
					new DomainXmlSerializerDirectoryEntry(ViewHasElements.DomainClassId, typeof(ViewHasElementsSerializer)),
					new DomainXmlSerializerDirectoryEntry(ElementHasChildElements.DomainClassId, typeof(ElementHasChildElementsSerializer)),
					new DomainXmlSerializerDirectoryEntry(ElementHasExtensions.DomainClassId, typeof(ElementHasExtensionsSerializer)),
					new DomainXmlSerializerDirectoryEntry(ProductElementHasProperties.DomainClassId, typeof(ProductElementHasPropertiesSerializer)),
				}.AsReadOnly();
			}
		}

		public override ReadOnlyCollection<DomainXmlSerializerNamespaceEntry> AllNamespaces
		{
			// There is one entry: the namespace constant, bound to the product state domain model.
			get { return new List<DomainXmlSerializerNamespaceEntry> { new DomainXmlSerializerNamespaceEntry(DomainModelXmlNamespace, typeof(ProductStateStoreDomainModel)) }.AsReadOnly(); }
		}
	}

	/// <summary>
	/// The messages of the product state's serializers.
	/// </summary>
	internal abstract class ProductStateStoreSerializationBehaviorSerializationMessages : SerializationMessages
	{
	}

	/// <summary>
	/// Loads a state file into a store and saves a store to a file.
	/// </summary>
	internal sealed class ProductStateStoreSerializationHelper : SerializationHelper<ProductState>
	{
		/// <summary>
		/// ProductStateStore uses this instance to load and save, and every serializer here uses it
		/// to create elements and to read and write values.
		/// </summary>
		public static readonly ProductStateStoreSerializationHelper Instance = new ProductStateStoreSerializationHelper();

		protected override DomainXmlSerializationBehavior[] Behaviors
		{
			// A new array holding the one behavior is returned on each get; it is the only
			// behavior the helper is given.
			get { return new DomainXmlSerializationBehavior[] { ProductStateStoreSerializationBehavior.Instance }; }
		}

		protected override Guid RootDomainClassId
		{
			// The loaded file's root must be a ProductState, which matches LoadModel returning a
			// ProductState in ProductStateStore.Open.
			get { return ProductState.DomainClassId; }
		}

		protected override string XmlNamespace
		{
			get { return ProductStateStoreSerializationBehavior.DomainModelXmlNamespace; }
		}
	}

	/// <summary>
	/// Reads and writes an instance of a concrete class whole, and creates it from its tag and Id.
	/// </summary>
	internal class InstanceSerializer : InstanceBaseSerializer
	{
		/// <summary>
		/// Read, Write and TryCreateInstance forward to ReadInstance, WriteInstance and
		/// CreateInstance. Subclasses therefore only add a tag name, a factory and their own
		/// attributes or blocks.
		/// </summary>
		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			this.ReadInstance(serializationContext, element, reader);
		}

		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			this.WriteInstance(serializationContext, element, writer, rootElementSettings);
		}

		public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			return this.CreateInstance(serializationContext, reader, partition);
		}

		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			// Passes the subclass's tag name and a factory to the helper's CreateElement; the
			// factory receives the Id assignment and builds the element in the given partition.
			return ProductStateStoreSerializationHelper.Instance.CreateElement(serializationContext, reader, this.XmlTagName, id => this.Create(partition, id));
		}

		protected virtual ModelElement Create(Partition partition, PropertyAssignment id)
		{
			// Serializers for a concrete class override this to return a new instance. This
			// default returns null, and ProductElementSerializer inherits it because it overrides
			// no factory.
			return null;
		}
	}

	/// <summary>
	/// Reads and writes an element or a collection whole, and creates it from its tag and Id.
	/// </summary>
	internal abstract class ConcreteElementSerializer : AbstractElementSerializer
	{
		/// <summary>
		/// Does the same forwarding as InstanceSerializer, but over AbstractElementSerializer, so
		/// the element and collection serializers below only add a tag and a factory.
		/// </summary>
		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			this.ReadInstance(serializationContext, element, reader);
		}

		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			this.WriteInstance(serializationContext, element, writer, rootElementSettings);
		}

		public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			return this.CreateInstance(serializationContext, reader, partition);
		}

		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			return ProductStateStoreSerializationHelper.Instance.CreateElement(serializationContext, reader, this.XmlTagName, id => this.Create(partition, id));
		}

		/// <summary>
		/// This is abstract here, so each element or collection serializer must provide its own
		/// class's constructor.
		/// </summary>
		protected abstract ModelElement Create(Partition partition, PropertyAssignment id);
	}

	/// <summary>
	/// Reads and writes the name, order, properties and references of a product element.
	/// </summary>
	internal class ProductElementSerializer : InstanceSerializer
	{
		protected override void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			// The base attributes are read first; then come instanceName as text and instanceOrder
			// parsed as a double.
			base.ReadPropertiesFromAttributes(serializationContext, element, reader);
			var instance = (ProductElement)element;
			ProductStateStoreSerializationHelper.Instance.ReadValue<string>(serializationContext, element, reader, "instanceName", value => instance.InstanceName = value);
			ProductStateStoreSerializationHelper.Instance.ReadValue<double>(serializationContext, element, reader, "instanceOrder", value => instance.InstanceOrder = value);
		}

		protected override void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			base.ReadElements(serializationContext, element, reader);
			var instance = (ProductElement)element;
			// After the base elements, this loop takes properties and references blocks in any
			// order and any number of times, for as long as the read has not failed and the reader
			// sits on an element. It returns at the first element with another name, leaving the
			// reader on it for a subclass such as ProductSerializer.
			while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				switch (reader.LocalName)
				{
					case "properties":
						// ReadEmbeddings is given the Property class Id, the
						// ProductElementHasProperties relationship and its ProductElement role;
						// the callback adds each child to Properties.
						ProductStateStoreSerializationHelper.Instance.ReadEmbeddings(serializationContext, element, reader, Property.DomainClassId, ProductElementHasProperties.DomainClassId, ProductElementHasProperties.ProductElementDomainRoleId, child => instance.Properties.Add((Property)child));
						break;
					case "references":
						// This is the same pattern for references, with
						// ProductElementHasReferences and the References collection.
						ProductStateStoreSerializationHelper.Instance.ReadEmbeddings(serializationContext, element, reader, Reference.DomainClassId, ProductElementHasReferences.DomainClassId, ProductElementHasReferences.ProductElementDomainRoleId, child => instance.References.Add((Reference)child));
						break;
					default:
						return;
				}
			}
		}

		protected override void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			base.WritePropertiesAsAttributes(serializationContext, element, writer);
			var instance = (ProductElement)element;
			// A null name writes no attribute, so the file simply lacks instanceName.
			if (instance.InstanceName != null)
			{
				ProductStateStoreSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, "instanceName", instance.InstanceName);
			}

			// An order of 0 is left out unless the context asks for default values. For example,
			// 2.5 is written through SerializationUtilities.GetString, while 0 is skipped.
			if (instance.InstanceOrder != 0 || serializationContext.WriteOptionalPropertiesWithDefaultValue)
			{
				ProductStateStoreSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, "instanceOrder", SerializationUtilities.GetString(serializationContext, instance.InstanceOrder));
			}
		}

		protected override void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			base.WriteElements(serializationContext, element, writer);
			var instance = (ProductElement)element;
			// Properties are written before references, after the base's elements; the read loop
			// accepts either order.
			ProductStateStoreSerializationHelper.Instance.WriteEmbeddings(serializationContext, writer, "properties", instance.Properties);
			ProductStateStoreSerializationHelper.Instance.WriteEmbeddings(serializationContext, writer, "references", instance.References);
		}
	}

	/// <summary>
	/// Serializer for <see cref="Product"/>: its toolkit and its views.
	/// </summary>
	internal class ProductSerializer : ProductElementSerializer
	{
		public override string XmlTagName
		{
			get { return "product"; }
		}

		protected override ModelElement Create(Partition partition, PropertyAssignment id)
		{
			return new Product(partition, id);
		}

		protected override void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			base.ReadPropertiesFromAttributes(serializationContext, element, reader);
			// Adds extensionId, which Product.ToolkitInfo matches against the installed toolkits'
			// identifiers, after the product element attributes.
			ProductStateStoreSerializationHelper.Instance.ReadValue<string>(serializationContext, element, reader, "extensionId", value => ((Product)element).ExtensionId = value);
		}

		protected override void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			var product = (Product)element;
			// The base read is called inside a loop so that views can sit between properties and
			// references. For properties, views, references: the first pass reads properties and
			// stops at views, then views are read, then the second pass reads references. The loop
			// ends on the closing tag, which is not an Element node.
			while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				base.ReadElements(serializationContext, element, reader);
				if (reader.NodeType != XmlNodeType.Element || reader.LocalName != "views")
				{
					return;
				}

				// Each View child is attached through ProductHasViews in the Product role, and the
				// callback adds it to Views.
				ProductStateStoreSerializationHelper.Instance.ReadEmbeddings(serializationContext, element, reader, View.DomainClassId, ProductHasViews.DomainClassId, ProductHasViews.ProductDomainRoleId, child => product.Views.Add((View)child));
			}
		}

		protected override void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			base.WritePropertiesAsAttributes(serializationContext, element, writer);
			var product = (Product)element;
			// A null extension id writes no attribute.
			if (product.ExtensionId != null)
			{
				ProductStateStoreSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, "extensionId", product.ExtensionId);
			}
		}

		protected override void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			base.WriteElements(serializationContext, element, writer);
			// In the written file, views follow properties and references.
			ProductStateStoreSerializationHelper.Instance.WriteEmbeddings(serializationContext, writer, "views", ((Product)element).Views);
		}
	}

	/// <summary>
	/// Serializer for <see cref="View"/>: its elements and collections.
	/// </summary>
	internal class ViewSerializer : InstanceSerializer
	{
		public override string XmlTagName
		{
			get { return "view"; }
		}

		protected override ModelElement Create(Partition partition, PropertyAssignment id)
		{
			return new View(partition, id);
		}

		protected override void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			base.ReadElements(serializationContext, element, reader);
			// Unlike the product loop, the elements block is read once, and only when the reader
			// stands on an element named elements right after the base's elements; anything else
			// is left to the caller.
			if (!serializationContext.Result.Failed && reader.NodeType == XmlNodeType.Element && reader.LocalName == "elements")
			{
				var view = (View)element;
				// The AbstractElement class Id is passed and each child is cast to
				// AbstractElement, so this one block carries elements and collections alike, just
				// as the write below puts every item of Elements under it.
				ProductStateStoreSerializationHelper.Instance.ReadEmbeddings(serializationContext, element, reader, AbstractElement.DomainClassId, ViewHasElements.DomainClassId, ViewHasElements.ViewDomainRoleId, child => view.Elements.Add((AbstractElement)child));
			}
		}

		protected override void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			base.WriteElements(serializationContext, element, writer);
			ProductStateStoreSerializationHelper.Instance.WriteEmbeddings(serializationContext, writer, "elements", ((View)element).Elements);
		}
	}

	/// <summary>
	/// Serializer for <see cref="Element"/>.
	/// </summary>
	internal class ElementSerializer : ConcreteElementSerializer
	{
		public override string XmlTagName
		{
			get { return "element"; }
		}

		protected override ModelElement Create(Partition partition, PropertyAssignment id)
		{
			// Builds the Element from the Id assignment that CreateElement passes in.
			return new Element(partition, id);
		}
	}

	/// <summary>
	/// Serializer for <see cref="Collection"/>.
	/// </summary>
	internal class CollectionSerializer : ConcreteElementSerializer
	{
		public override string XmlTagName
		{
			get { return "collection"; }
		}

		protected override ModelElement Create(Partition partition, PropertyAssignment id)
		{
			// Builds the Collection from the Id assignment that CreateElement passes in.
			return new Collection(partition, id);
		}
	}

	/// <summary>
	/// Serializer for <see cref="Property"/>: its value.
	/// </summary>
	internal class PropertySerializer : InstanceSerializer
	{
		public override string XmlTagName
		{
			get { return "property"; }
		}

		protected override ModelElement Create(Partition partition, PropertyAssignment id)
		{
			return new Property(partition, id);
		}

		protected override void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			base.ReadPropertiesFromAttributes(serializationContext, element, reader);
			// rawValue is read as plain text, since Property keeps its value as a string.
			ProductStateStoreSerializationHelper.Instance.ReadValue<string>(serializationContext, element, reader, "rawValue", value => ((Property)element).RawValue = value);
		}

		protected override void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			base.WritePropertiesAsAttributes(serializationContext, element, writer);
			var property = (Property)element;
			// A null RawValue writes no attribute.
			if (property.RawValue != null)
			{
				ProductStateStoreSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, "rawValue", property.RawValue);
			}
		}
	}

	/// <summary>
	/// Serializer for <see cref="Reference"/>: its kind and value.
	/// </summary>
	internal class ReferenceSerializer : DomainClassXmlSerializer
	{
		public override string XmlTagName
		{
			get { return "reference"; }
		}

		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			// Reference is a plain ModelElement, so this serializer sits on
			// DomainClassXmlSerializer instead of the instance bases and creates the Reference
			// directly through CreateElement.
			return ProductStateStoreSerializationHelper.Instance.CreateElement(serializationContext, reader, this.XmlTagName, id => new Reference(partition, id));
		}

		protected override void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			// No base method is called, so kind and value are the only attributes read.
			var reference = (Reference)element;
			ProductStateStoreSerializationHelper.Instance.ReadValue<string>(serializationContext, element, reader, "kind", value => reference.Kind = value);
			ProductStateStoreSerializationHelper.Instance.ReadValue<string>(serializationContext, element, reader, "value", value => reference.Value = value);
		}

		protected override void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			var reference = (Reference)element;
			// Kind and Value are both written for every reference, with no base attributes.
			ProductStateStoreSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, "kind", reference.Kind);
			ProductStateStoreSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, "value", reference.Value);
		}
	}

	/// <summary>
	/// Serializer for <see cref="ProductState"/>, the root of the state file: its products.
	/// </summary>
	internal class ProductStateSerializer : DomainClassXmlSerializer
	{
		public override string XmlTagName
		{
			// This is the root tag; the helper's RootDomainClassId names the same class.
			get { return "productState"; }
		}

		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			return ProductStateStoreSerializationHelper.Instance.CreateElement(serializationContext, reader, this.XmlTagName, id => new ProductState(partition, id));
		}

		protected override void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			// The root has no base elements to read, so the products block is checked for
			// directly, and only once.
			if (!serializationContext.Result.Failed && reader.NodeType == XmlNodeType.Element && reader.LocalName == "products")
			{
				var productState = (ProductState)element;
				// The callback adds each Product to Products. That link is the one
				// Product.ProductState falls back to when a product has no Owner.
				ProductStateStoreSerializationHelper.Instance.ReadEmbeddings(serializationContext, element, reader, Product.DomainClassId, ProductStateHasProducts.DomainClassId, ProductStateHasProducts.ProductStateDomainRoleId, child => productState.Products.Add((Product)child));
			}
		}

		protected override void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			// No attributes are written for the root, only the products block.
			ProductStateStoreSerializationHelper.Instance.WriteEmbeddings(serializationContext, writer, "products", ((ProductState)element).Products);
		}
	}

	/// <summary>
	/// Serializer for <see cref="ElementHasChildElements"/> written in full: the link and its child element.
	/// </summary>
	internal class ElementHasChildElementsSerializer : DomainRelationshipXmlSerializer
	{
		public override string XmlTagName
		{
			get { return "elementHasChildElements"; }
		}

		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			// Both roles start as placeholders so the link can exist before its ends are known;
			// ReadElements sets the child role.
			return new ElementHasChildElements(partition, RoleAssignment.CreatePlaceholderRoleAssignment(ElementHasChildElements.ParentElementDomainRoleId), RoleAssignment.CreatePlaceholderRoleAssignment(ElementHasChildElements.ChildElementDomainRoleId));
		}

		protected override void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			// Creation is asked of the serializer registered for AbstractElement. When it yields
			// an element, the child role is pointed at it and the serializer for the element's own
			// class reads its content. The parent role is not set here, and when no child is
			// created the link keeps its placeholders.
			var child = serializationContext.Directory.GetSerializer(AbstractElement.DomainClassId).TryCreateInstance(serializationContext, reader, element.Partition);
			if (child != null)
			{
				DomainRoleInfo.SetRolePlayer((ElementLink)element, ElementHasChildElements.ChildElementDomainRoleId, child);
				serializationContext.Directory.GetSerializer(child.GetDomainClass().Id).Read(serializationContext, child, reader);
			}
		}
	}
}
