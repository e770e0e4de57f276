/*
 * Maps the pattern definition's domain classes and links to XML serializers, and reads and writes
 * pattern definition files and their diagrams. PatternModelSerializationBehavior lists a
 * serializer type for each domain class id plus the model's XML namespace, and
 * PatternModelSerializationHelper combines it with the library behavior for loading, saving,
 * diagrams and moniker resolution. While reading, serializers are fetched from the context's
 * directory by the domain class id of the element in hand, so each element goes to the serializer
 * registered for its actual class. Several ReadElements overrides loop over child XML elements,
 * letting the base serializer and their own handlers take turns, and stop at the first node
 * neither accepts. The matching writers emit base content first and their own children after it.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Xml;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;
using ZalveVex.Library.Automation;
using ZalveVex.Modeling;

namespace ZalveVex.Runtime.Schema
{
	/// <summary>
	/// The serializers and XML namespace of pattern definitions.
	/// </summary>
	public sealed class PatternModelSerializationBehavior : DomainXmlSerializationBehavior
	{
		/// <summary>
		/// The behavior's only namespace, registered in AllNamespaces and returned by the helper as
		/// its XmlNamespace.
		/// </summary>
		public const string DomainModelXmlNamespace = "http://schemas.zalvevex.net/runtime/patternmodel";

		/// <summary>
		/// Shared instance that the helper's Behaviors array returns.
		/// </summary>
		public static readonly PatternModelSerializationBehavior Instance = new PatternModelSerializationBehavior();

		/// <summary>
		/// A new list is built on every get; each domain class or link read or written through this
		/// behavior needs an entry pairing its DomainClassId with its serializer type, because
		/// serializers are looked up by class id.
		/// </summary>
		public override ReadOnlyCollection<DomainXmlSerializerDirectoryEntry> AllSerializers
		{
			get
			{
				return new List<DomainXmlSerializerDirectoryEntry>
				{
					new DomainXmlSerializerDirectoryEntry(PatternModelSchemaBase.DomainClassId, typeof(PatternModelSchemaSerializer)),
					new DomainXmlSerializerDirectoryEntry(NamedElementSchema.DomainClassId, typeof(NamedElementSchemaSerializer)),
					new DomainXmlSerializerDirectoryEntry(CustomizableElementSchemaBase.DomainClassId, typeof(CustomizableElementSchemaSerializer)),
					new DomainXmlSerializerDirectoryEntry(PatternElementSchema.DomainClassId, typeof(PatternElementSchemaSerializer)),
					new DomainXmlSerializerDirectoryEntry(PatternSchema.DomainClassId, typeof(PatternSchemaSerializer)),
					new DomainXmlSerializerDirectoryEntry(ViewSchemaBase.DomainClassId, typeof(ViewSchemaSerializer)),
					new DomainXmlSerializerDirectoryEntry(AbstractElementSchema.DomainClassId, typeof(AbstractElementSchemaSerializer)),
					new DomainXmlSerializerDirectoryEntry(ElementSchema.DomainClassId, typeof(ElementSchemaSerializer)),
					new DomainXmlSerializerDirectoryEntry(CollectionSchema.DomainClassId, typeof(CollectionSchemaSerializer)),
					new DomainXmlSerializerDirectoryEntry(ExtensionPointSchema.DomainClassId, typeof(ExtensionPointSchemaSerializer)),
					new DomainXmlSerializerDirectoryEntry(PropertySchema.DomainClassId, typeof(PropertySchemaSerializer)),
					new DomainXmlSerializerDirectoryEntry(AutomationSettingsSchema.DomainClassId, typeof(AutomationSettingsSchemaSerializer)),
					new DomainXmlSerializerDirectoryEntry(ProvidedExtensionPointSchema.DomainClassId, typeof(ProvidedExtensionPointSchemaSerializer)),
					new DomainXmlSerializerDirectoryEntry(CustomizationPolicySchema.DomainClassId, typeof(CustomizationPolicySchemaSerializer)),
					new DomainXmlSerializerDirectoryEntry(PatternModelHasPattern.DomainClassId, typeof(PatternModelHasPatternSerializer)),
					new DomainXmlSerializerDirectoryEntry(PatternHasViews.DomainClassId, typeof(PatternHasViewsSerializer)),
					new DomainXmlSerializerDirectoryEntry(ViewHasElements.DomainClassId, typeof(ViewHasElementsSerializer)),
					new DomainXmlSerializerDirectoryEntry(ViewHasExtensionPoints.DomainClassId, typeof(ViewHasExtensionPointsSerializer)),
					new DomainXmlSerializerDirectoryEntry(ElementHasElements.DomainClassId, typeof(ElementHasElementsSerializer)),
					new DomainXmlSerializerDirectoryEntry(ElementHasExtensionPoints.DomainClassId, typeof(ElementHasExtensionPointsSerializer)),
					new DomainXmlSerializerDirectoryEntry(PatternElementHasProperties.DomainClassId, typeof(PatternElementHasPropertiesSerializer)),
					new DomainXmlSerializerDirectoryEntry(PatternElementHasAutomationSettings.DomainClassId, typeof(PatternElementHasAutomationSettingsSerializer)),
					new DomainXmlSerializerDirectoryEntry(CustomizableElementHasPolicy.DomainClassId, typeof(CustomizableElementHasPolicySerializer)),
					new DomainXmlSerializerDirectoryEntry(PatternModelSchemaDiagramBase.DomainClassId, typeof(PatternModelSchemaDiagramSerializer)),
					new DomainXmlSerializerDirectoryEntry(PatternShapeBase.DomainClassId, typeof(PatternShapeSerializer)),
					new DomainXmlSerializerDirectoryEntry(ViewShapeBase.DomainClassId, typeof(ViewShapeSerializer)),
					new DomainXmlSerializerDirectoryEntry(ElementShapeBase.DomainClassId, typeof(ElementShapeSerializer)),
					new DomainXmlSerializerDirectoryEntry(CollectionShapeBase.DomainClassId, typeof(CollectionShapeSerializer)),
					new DomainXmlSerializerDirectoryEntry(ExtensionPointShapeBase.DomainClassId, typeof(ExtensionPointShapeSerializer)),
					new DomainXmlSerializerDirectoryEntry(PatternElementConnector.DomainClassId, typeof(PatternElementConnectorSerializer)),
					new DomainXmlSerializerDirectoryEntry(ViewHasElementsConnector.DomainClassId, typeof(ViewHasElementsConnectorSerializer)),
					new DomainXmlSerializerDirectoryEntry(ElementHasElementsConnector.DomainClassId, typeof(ElementHasElementsConnectorSerializer)),
					new DomainXmlSerializerDirectoryEntry(ElementHasExtensionPointsConnector.DomainClassId, typeof(ElementHasExtensionPointsConnectorSerializer)),
					new DomainXmlSerializerDirectoryEntry(ViewHasExtensionPointsConnector.DomainClassId, typeof(ViewHasExtensionPointsConnectorSerializer)),
				}.AsReadOnly();
			}
		}

		/// <summary>
		/// Ties the namespace to PatternModelDomainModel; a new one-entry list is built on every
		/// get.
		/// </summary>
		public override ReadOnlyCollection<DomainXmlSerializerNamespaceEntry> AllNamespaces
		{
			get { return new List<DomainXmlSerializerNamespaceEntry> { new DomainXmlSerializerNamespaceEntry(DomainModelXmlNamespace, typeof(PatternModelDomainModel)) }.AsReadOnly(); }
		}
	}

	/// <summary>
	/// The messages of the pattern definition's serializers.
	/// </summary>
	internal abstract class PatternModelSerializationBehaviorSerializationMessages : SerializationMessages
	{
	}

	/// <summary>
	/// Loads a pattern definition, with the automation library's extension elements, into a store and
	/// saves it to a file.
	/// </summary>
	public sealed class PatternModelSerializationHelper : SerializationHelper<PatternModelSchema>
	{
		/// <summary>
		/// The serializers in this file call this shared instance for element creation, attribute
		/// and link reading, and writing.
		/// </summary>
		public static readonly PatternModelSerializationHelper Instance = new PatternModelSerializationHelper();

		/// <summary>
		/// Gets the domain models a store of pattern definitions holds.
		/// </summary>
		public static readonly Type[] DomainModels = { typeof(PatternModelDomainModel), typeof(LibraryDomainModel) };

		/// <summary>
		/// Both behaviors are given so a file can hold the library's automation elements next to
		/// the model's own; a new array is built on every get.
		/// </summary>
		protected override DomainXmlSerializationBehavior[] Behaviors
		{
			get { return new DomainXmlSerializationBehavior[] { PatternModelSerializationBehavior.Instance, LibrarySerializationBehavior.Instance }; }
		}

		/// <summary>
		/// The same class id that AllSerializers maps to PatternModelSchemaSerializer.
		/// </summary>
		protected override Guid RootDomainClassId
		{
			get { return PatternModelSchemaBase.DomainClassId; }
		}

		protected override string XmlNamespace
		{
			get { return PatternModelSerializationBehavior.DomainModelXmlNamespace; }
		}

		/// <summary>
		/// Creates the diagram of the pattern definition, with a shape for each element it maps.
		/// </summary>
		public Diagram CreateDiagram(PatternModelSchema patternModel)
		{
			// The diagram is created in the model's own partition and then associated with the
			// model; the caller receives it.
			var diagram = new PatternModelSchemaDiagram(patternModel.Partition);
			diagram.Associate(patternModel);
			return diagram;
		}

		/// <summary>
		/// Reads the diagram of the pattern definition from the file, and adds shapes for what the file lacks.
		/// </summary>
		public Diagram LoadDiagram(SerializationResult serializationResult, PatternModelSchema patternModel, string fileName)
		{
			// Reads a diagram root by the diagram class id; it is associated with the model only
			// when one was read, and a null result is returned to the caller unchanged.
			var diagram = this.LoadRoot<PatternModelSchemaDiagram>(serializationResult, patternModel.Store, fileName, PatternModelSchemaDiagramBase.DomainClassId);
			if (diagram != null)
			{
				diagram.Associate(patternModel);
			}

			return diagram;
		}

		/// <summary>
		/// Writes the diagram to the file.
		/// </summary>
		public void SaveDiagram(SerializationResult serializationResult, Diagram diagram, string fileName)
		{
			// Writes the diagram as its own root to the given file through SaveRoot.
			this.SaveRoot(serializationResult, diagram, fileName);
		}

		/// <summary>
		/// Gets the moniker resolvers of the store, one for each domain model whose elements monikers name.
		/// </summary>
		public IDictionary<Guid, IMonikerResolver> GetMonikerResolvers(global::Microsoft.VisualStudio.Modeling.Store store)
		{
			// Only the pattern model's domain model id gets a resolver, and each call builds a new
			// directory for it, so resolvers from separate calls share no directory.
			return new Dictionary<Guid, IMonikerResolver>
			{
				{ PatternModelDomainModel.DomainModelId, new SimpleMonikerResolver(store, this.CreateDirectory()) },
			};
		}
	}

	/// <summary>
	/// Serializer for <see cref="PatternModelSchema"/>, the root of a pattern definition: its pattern.
	/// </summary>
	internal class PatternModelSchemaSerializer : DomainClassXmlSerializer
	{
		/// <summary>
		/// The root element's tag.
		/// </summary>
		public override string XmlTagName
		{
			get { return "patternModel"; }
		}

		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			// CreateElement is given the tag and a factory that takes the Id assignment, so the
			// new model is built with the id supplied by CreateElement.
			return PatternModelSerializationHelper.Instance.CreateElement(serializationContext, reader, this.XmlTagName, id => new PatternModelSchema(partition, id));
		}

		protected override void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			var patternModel = (PatternModelSchema)element;
			// Both base attributes are read as strings; the lambdas are the only places that
			// assign the model's properties here.
			PatternModelSerializationHelper.Instance.ReadValue<string>(serializationContext, element, reader, "baseVersion", value => patternModel.BaseVersion = value);
			PatternModelSerializationHelper.Instance.ReadValue<string>(serializationContext, element, reader, "baseId", value => patternModel.BaseId = value);
		}

		protected override void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			var patternModel = (PatternModelSchema)element;
			// Asks the pattern serializer to create an element from the current node; the as-cast
			// gives null when it yields nothing or something other than a PatternSchema.
			var pattern = serializationContext.Directory.GetSerializer(PatternSchema.DomainClassId).TryCreateInstance(serializationContext, reader, element.Partition) as PatternSchema;
			if (pattern != null)
			{
				// Setting Pattern creates the embedding link before the pattern's content is read,
				// so the children are read into a pattern already placed under this model.
				patternModel.Pattern = pattern;
				// Uses the serializer of the created element's actual class rather than the
				// PatternSchema one, so a subclass with its own registered serializer reads its
				// own content.
				serializationContext.Directory.GetSerializer(pattern.GetDomainClass().Id).Read(serializationContext, pattern, reader);
			}
			else
			{
				// When the node is not an inline pattern, it is read as PatternModelHasPattern
				// link content through the model's source role.
				PatternModelSerializationHelper.Instance.ReadLinks(serializationContext, element, reader, PatternModelHasPattern.DomainClassId, PatternModelHasPattern.PatternModelSchemaDomainRoleId);
			}
		}

		protected override void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			var patternModel = (PatternModelSchema)element;
			// Writes the same two attributes that ReadPropertiesFromAttributes reads.
			PatternModelSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, "baseVersion", patternModel.BaseVersion);
			PatternModelSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, "baseId", patternModel.BaseId);
		}

		protected override void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			var pattern = ((PatternModelSchema)element).Pattern;
			// With no pattern, no child element is written.
			if (pattern != null)
			{
				// Picks the serializer by the pattern's actual class, matching the read path.
				serializationContext.Directory.GetSerializer(pattern.GetDomainClass().Id).Write(serializationContext, pattern, writer);
			}
		}
	}

	/// <summary>
	/// Reads and writes a pattern, an extension point or a view of this definition whole, and creates
	/// it from its tag and Id.
	/// </summary>
	internal abstract class ConcretePatternElementSchemaSerializer : PatternElementSchemaSerializer
	{
		/// <summary>
		/// Read goes straight to ReadInstance on the element already created.
		/// </summary>
		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			this.ReadInstance(serializationContext, element, reader);
		}

		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			this.WriteInstance(serializationContext, element, writer, rootElementSettings);
		}

		/// <summary>
		/// Delegates to CreateInstance, so whether an element is made is decided by CreateElement
		/// with this serializer's tag.
		/// </summary>
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			return this.CreateInstance(serializationContext, reader, partition);
		}

		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			return PatternModelSerializationHelper.Instance.CreateElement(serializationContext, reader, this.XmlTagName, id => this.Create(partition, id));
		}

		/// <summary>
		/// The factory each concrete serializer supplies; id is the Id assignment CreateElement
		/// builds, passed into the schema's constructor.
		/// </summary>
		protected abstract ModelElement Create(Partition partition, PropertyAssignment id);
	}

	/// <summary>
	/// Serializer for <see cref="PatternSchema"/>: its views and the extension points it provides.
	/// </summary>
	internal class PatternSchemaSerializer : ConcretePatternElementSchemaSerializer
	{
		public override string XmlTagName
		{
			get { return "pattern"; }
		}

		protected override ModelElement Create(Partition partition, PropertyAssignment id)
		{
			return new PatternSchema(partition, id);
		}

		protected override void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			var pattern = (PatternSchema)element;
			// Each pass lets the base read its content and then accepts one views or
			// providedExtensionPoints group, so the groups may come in either order; e.g. with
			// views then providedExtensionPoints, pass one reads views, pass two reads the
			// extension points, and the closing tag then ends the loop. The loop relies on each
			// reader moving past what it reads, and it stops as soon as the result has failed.
			while (!serializationContext.Result.Failed && reader.NodeType == XmlNodeType.Element)
			{
				base.ReadElements(serializationContext, element, reader);
				// The local name is null on a non-element node such as the closing tag, which
				// falls through to default and ends the read.
				switch (reader.NodeType == XmlNodeType.Element ? reader.LocalName : null)
				{
					case "views":
						// Each view created from the group is passed to the callback, which adds
						// it to Views and so embeds it in this pattern.
						PatternModelSerializationHelper.Instance.ReadEmbeddings(serializationContext, element, reader, ViewSchemaBase.DomainClassId, PatternHasViews.DomainClassId, PatternHasViews.PatternSchemaDomainRoleId, child => pattern.Views.Add((ViewSchema)child));
						break;
					case "providedExtensionPoints":
						// Each provided extension point created from the group is added to
						// ProvidedExtensionPoints in the same way.
						PatternModelSerializationHelper.Instance.ReadEmbeddings(serializationContext, element, reader, ProvidedExtensionPointSchema.DomainClassId, PatternHasProvidedExtensionPoints.DomainClassId, PatternHasProvidedExtensionPoints.PatternSchemaDomainRoleId, child => pattern.ProvidedExtensionPoints.Add((ProvidedExtensionPointSchema)child));
						break;
					default:
						return;
				}
			}
		}

		protected override void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			// Base content is written first, then views, then provided extension points; the read
			// loop accepts these groups in any order.
			base.WriteElements(serializationContext, element, writer);
			var pattern = (PatternSchema)element;
			PatternModelSerializationHelper.Instance.WriteEmbeddings(serializationContext, writer, "views", pattern.Views);
			PatternModelSerializationHelper.Instance.WriteEmbeddings(serializationContext, writer, "providedExtensionPoints", pattern.ProvidedExtensionPoints);
		}
	}

	/// <summary>
	/// Serializer for <see cref="ExtensionPointSchema"/>: the extension point id that providers declare.
	/// </summary>
	internal class ExtensionPointSchemaSerializer : ConcretePatternElementSchemaSerializer
	{
		public override string XmlTagName
		{
			get { return "extensionPoint"; }
		}

		protected override ModelElement Create(Partition partition, PropertyAssignment id)
		{
			return new ExtensionPointSchema(partition, id);
		}

		protected override void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			base.ReadPropertiesFromAttributes(serializationContext, element, reader);
			// The required extension point id is read after the base attributes, as a string.
			PatternModelSerializationHelper.Instance.ReadValue<string>(serializationContext, element, reader, "requiredExtensionPointId", value => ((ExtensionPointSchema)element).RequiredExtensionPointId = value);
		}

		protected override void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			base.WritePropertiesAsAttributes(serializationContext, element, writer);
			// Written after the base attributes, mirroring the read.
			PatternModelSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, "requiredExtensionPointId", ((ExtensionPointSchema)element).RequiredExtensionPointId);
		}
	}

	/// <summary>
	/// Serializer for <see cref="AbstractElementSchema"/>: the elements, collections and extension
	/// points of an element, each under its link written in full.
	/// </summary>
	internal class AbstractElementSchemaSerializer : PatternElementSchemaSerializer
	{
		protected override void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			// Same turn-taking loop as the pattern reader: the base reads its part, then the link
			// readers take theirs, until a pass reads nothing or the result fails.
			while (!serializationContext.Result.Failed && reader.NodeType == XmlNodeType.Element)
			{
				base.ReadElements(serializationContext, element, reader);
				// The non-short-circuiting | runs both ReadLinks calls on every pass; with || a
				// pass that read ElementHasElements links would skip the extension-point links.
				var read = PatternModelSerializationHelper.Instance.ReadLinks(serializationContext, element, reader, ElementHasElements.DomainClassId, ElementHasElements.ParentElementDomainRoleId)
					| PatternModelSerializationHelper.Instance.ReadLinks(serializationContext, element, reader, ElementHasExtensionPoints.DomainClassId, ElementHasExtensionPoints.ParentElementDomainRoleId);
				if (!read)
				{
					return;
				}
			}
		}

		protected override void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			base.WriteElements(serializationContext, element, writer);
			// Writes every child and extension-point link in full, each fetched through the parent
			// role, after the base content.
			PatternModelSerializationHelper.Instance.WriteLinks(serializationContext, writer, DomainRoleInfo.GetElementLinks<ElementHasElements>(element, ElementHasElements.ParentElementDomainRoleId));
			PatternModelSerializationHelper.Instance.WriteLinks(serializationContext, writer, DomainRoleInfo.GetElementLinks<ElementHasExtensionPoints>(element, ElementHasExtensionPoints.ParentElementDomainRoleId));
		}
	}

	/// <summary>
	/// Reads and writes an element or a collection whole, and creates it from its tag and Id.
	/// </summary>
	internal abstract class ConcreteElementSchemaSerializer : AbstractElementSchemaSerializer
	{
		/// <summary>
		/// Same Read, Write and creation pattern as ConcretePatternElementSchemaSerializer, but
		/// inheriting the element and extension-point link handling above.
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
			// Creation is decided by CreateElement with this serializer's tag, and the factory
			// builds the concrete class.
			return PatternModelSerializationHelper.Instance.CreateElement(serializationContext, reader, this.XmlTagName, id => this.Create(partition, id));
		}

		protected abstract ModelElement Create(Partition partition, PropertyAssignment id);
	}

	/// <summary>
	/// Serializer for <see cref="ElementSchema"/>.
	/// </summary>
	internal class ElementSchemaSerializer : ConcreteElementSchemaSerializer
	{
		public override string XmlTagName
		{
			get { return "element"; }
		}

		protected override ModelElement Create(Partition partition, PropertyAssignment id)
		{
			// Builds the element with the Id assignment supplied by CreateElement.
			return new ElementSchema(partition, id);
		}
	}

	/// <summary>
	/// Serializer for <see cref="CollectionSchema"/>.
	/// </summary>
	internal class CollectionSchemaSerializer : ConcreteElementSchemaSerializer
	{
		public override string XmlTagName
		{
			get { return "collection"; }
		}

		protected override ModelElement Create(Partition partition, PropertyAssignment id)
		{
			// Builds the collection with the Id assignment supplied by CreateElement.
			return new CollectionSchema(partition, id);
		}
	}

	/// <summary>
	/// Reads and writes a view or a property whole, and creates it from its tag and Id.
	/// </summary>
	internal abstract class ConcreteCustomizableElementSchemaSerializer : CustomizableElementSchemaSerializer
	{
		/// <summary>
		/// Same Read, Write and creation pattern once more, for customizable elements whose content
		/// is not element links.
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
			return PatternModelSerializationHelper.Instance.CreateElement(serializationContext, reader, this.XmlTagName, id => this.Create(partition, id));
		}

		protected abstract ModelElement Create(Partition partition, PropertyAssignment id);
	}

	/// <summary>
	/// Serializer for <see cref="ViewSchema"/>: its elements and extension points, each under its link
	/// written in full.
	/// </summary>
	internal class ViewSchemaSerializer : ConcreteCustomizableElementSchemaSerializer
	{
		public override string XmlTagName
		{
			get { return "view"; }
		}

		protected override ModelElement Create(Partition partition, PropertyAssignment id)
		{
			return new ViewSchema(partition, id);
		}

		protected override void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			base.ReadPropertiesFromAttributes(serializationContext, element, reader);
			// isDefault is read as a bool after the base attributes.
			PatternModelSerializationHelper.Instance.ReadValue<bool>(serializationContext, element, reader, "isDefault", value => ((ViewSchema)element).IsDefault = value);
		}

		protected override void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			// Same loop as for elements: both view link kinds are tried on every pass through the
			// non-short-circuiting |, and reading stops at the first pass that reads nothing.
			while (!serializationContext.Result.Failed && reader.NodeType == XmlNodeType.Element)
			{
				base.ReadElements(serializationContext, element, reader);
				var read = PatternModelSerializationHelper.Instance.ReadLinks(serializationContext, element, reader, ViewHasElements.DomainClassId, ViewHasElements.ViewSchemaDomainRoleId)
					| PatternModelSerializationHelper.Instance.ReadLinks(serializationContext, element, reader, ViewHasExtensionPoints.DomainClassId, ViewHasExtensionPoints.ViewSchemaDomainRoleId);
				if (!read)
				{
					return;
				}
			}
		}

		protected override void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			base.WritePropertiesAsAttributes(serializationContext, element, writer);
			// isDefault is written only when true, so a file without the attribute stands for a
			// non-default view.
			if (((ViewSchema)element).IsDefault)
			{
				PatternModelSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, "isDefault", "true");
			}
		}

		protected override void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			base.WriteElements(serializationContext, element, writer);
			var view = (ViewSchema)element;
			// Elements and extension points are written as full links through the view-side link
			// helpers.
			PatternModelSerializationHelper.Instance.WriteLinks(serializationContext, writer, ViewHasElements.GetLinksToElements(view));
			PatternModelSerializationHelper.Instance.WriteLinks(serializationContext, writer, ViewHasExtensionPoints.GetLinksToExtensionPoints(view));
		}
	}

	/// <summary>
	/// Serializer for <see cref="PropertySchema"/>: its type and default value.
	/// </summary>
	internal class PropertySchemaSerializer : ConcreteCustomizableElementSchemaSerializer
	{
		public override string XmlTagName
		{
			get { return "property"; }
		}

		protected override ModelElement Create(Partition partition, PropertyAssignment id)
		{
			return new PropertySchema(partition, id);
		}

		protected override void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			base.ReadPropertiesFromAttributes(serializationContext, element, reader);
			var property = (PropertySchema)element;
			// Type and default value are read as strings.
			PatternModelSerializationHelper.Instance.ReadValue<string>(serializationContext, element, reader, "type", value => property.Type = value);
			PatternModelSerializationHelper.Instance.ReadValue<string>(serializationContext, element, reader, "defaultValue", value => property.DefaultValue = value);
		}

		protected override void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			base.WritePropertiesAsAttributes(serializationContext, element, writer);
			var property = (PropertySchema)element;
			PatternModelSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, "type", property.Type);
			// defaultValue is left out when it is null or empty, while type is written with no
			// such check.
			if (!string.IsNullOrEmpty(property.DefaultValue))
			{
				PatternModelSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, "defaultValue", property.DefaultValue);
			}
		}
	}

	/// <summary>
	/// Serializer for <see cref="CustomizationPolicySchema"/>.
	/// </summary>
	internal class CustomizationPolicySchemaSerializer : DomainClassXmlSerializer
	{
		public override string XmlTagName
		{
			get { return "policy"; }
		}

		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			// Only creation from the tag is given here; the policy has no attributes or children
			// of its own.
			return PatternModelSerializationHelper.Instance.CreateElement(serializationContext, reader, this.XmlTagName, id => new CustomizationPolicySchema(partition, id));
		}
	}

	/// <summary>
	/// Serializer for <see cref="CustomizableElementHasPolicy"/> written in full: the link and its policy.
	/// </summary>
	internal class CustomizableElementHasPolicySerializer : DomainRelationshipXmlSerializer
	{
		public override string XmlTagName
		{
			get { return "customizableElementHasPolicy"; }
		}

		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			// The link is created with placeholder role assignments because its role players are
			// not read yet; ReadElements then reads the policy into the target role.
			return new CustomizableElementHasPolicy(partition, RoleAssignment.CreatePlaceholderRoleAssignment(CustomizableElementHasPolicy.CustomizableElementSchemaDomainRoleId), RoleAssignment.CreatePlaceholderRoleAssignment(CustomizableElementHasPolicy.CustomizationPolicySchemaDomainRoleId));
		}

		protected override void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			// Reads the nested policy and sets it as the link's target.
			PatternModelSerializationHelper.Instance.ReadTarget(serializationContext, (ElementLink)element, reader, CustomizationPolicySchema.DomainClassId, CustomizableElementHasPolicy.CustomizationPolicySchemaDomainRoleId);
		}
	}

	/// <summary>
	/// Serializer for <see cref="ViewHasExtensionPoints"/>, written in full: its cardinality and order,
	/// and the extension point.
	/// </summary>
	internal class ViewHasExtensionPointsSerializer : DomainRelationshipXmlSerializer
	{
		public override string XmlTagName
		{
			get { return "extensionPoints"; }
		}

		/// <summary>
		/// Full form: the link is written as its own element carrying its attributes, with the
		/// extension point nested inside.
		/// </summary>
		public override bool UsesFullForm
		{
			get { return true; }
		}

		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			// Placeholders for both roles, filled later as in the policy link.
			return new ViewHasExtensionPoints(partition, RoleAssignment.CreatePlaceholderRoleAssignment(ViewHasExtensionPoints.ViewSchemaDomainRoleId), RoleAssignment.CreatePlaceholderRoleAssignment(ViewHasExtensionPoints.ExtensionPointSchemaDomainRoleId));
		}

		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			// An empty link element has no extension point inside; a dangling relationship message
			// is reported and base.Read still runs.
			if (reader.IsEmptyElement)
			{
				PatternModelSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "ViewHasExtensionPoints");
			}

			base.Read(serializationContext, element, reader);
		}

		protected override void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			var link = (ViewHasExtensionPoints)element;
			// Cardinality, order group and comparer type name are read from attributes and set on
			// the link through its properties.
			PatternModelSerializationHelper.Instance.ReadValue<Cardinality>(serializationContext, element, reader, "cardinality", value => link.Cardinality = value);
			PatternModelSerializationHelper.Instance.ReadValue<int>(serializationContext, element, reader, "orderGroup", value => link.OrderGroup = value);
			PatternModelSerializationHelper.Instance.ReadValue<string>(serializationContext, element, reader, "orderGroupComparerTypeName", value => link.OrderGroupComparerTypeName = value);
		}

		protected override void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			PatternModelSerializationHelper.Instance.ReadTarget(serializationContext, (ElementLink)element, reader, ExtensionPointSchema.DomainClassId, ViewHasExtensionPoints.ExtensionPointSchemaDomainRoleId);
		}

		protected override void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			var link = (ViewHasExtensionPoints)element;
			// SerializationUtilities.GetString turns the enum and the int into text; the comparer
			// type name is written as it is.
			PatternModelSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, "cardinality", SerializationUtilities.GetString(serializationContext, link.Cardinality));
			PatternModelSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, "orderGroup", SerializationUtilities.GetString(serializationContext, link.OrderGroup));
			PatternModelSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, "orderGroupComparerTypeName", link.OrderGroupComparerTypeName);
		}

		protected override void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			// The extension point is written inside the link element with the serializer
			// registered for its actual class.
			var extensionPoint = ((ViewHasExtensionPoints)element).ExtensionPointSchema;
			serializationContext.Directory.GetSerializer(extensionPoint.GetDomainClass().Id).Write(serializationContext, extensionPoint, writer);
		}
	}
}
