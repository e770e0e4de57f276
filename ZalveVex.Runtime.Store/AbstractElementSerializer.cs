using System;
using System.Diagnostics;
using System.Globalization;
using System.Xml;
using Microsoft.VisualStudio.Modeling;

namespace ZalveVex.Runtime.Store
{
	internal class AbstractElementSerializer : ProductElementSerializer
	{
		private System.Collections.Generic.Dictionary<string, DomainClassInfo> derivedClasses;
		private System.Collections.Generic.Dictionary<string, DomainClassInfo> derivedClassMonikers;

		/// <summary>
		/// AbstractElementSerializer Constructor
		/// </summary>
		public AbstractElementSerializer()
			: base()
		{
		}

		/// <summary>
		/// Reset the serializer.
		/// </summary>
		public override void Reset()
		{
			base.Reset();
			this.derivedClasses = null;
			this.derivedClassMonikers = null;
		}

		/// <summary>
		/// AbstractElementSerializer always returns empty string for Xml tag name.
		/// </summary>
		public override string XmlTagName
		{
			[DebuggerStepThrough]
			get
			{
				// An empty tag keeps this serializer out of the tag lookup tables built from
				// descendants.
				return string.Empty;
			}
		}

		/// <summary>
		/// AbstractElementSerializer always returns empty string for moniker tag name.
		/// </summary>
		public override string MonikerTagName
		{
			[DebuggerStepThrough]
			get
			{
				return string.Empty;
			}
		}

		/// <summary>
		/// AbstractElementSerializer always returns empty string for moniker attribute name.
		/// </summary>
		public override string MonikerAttributeName
		{
			[DebuggerStepThrough]
			get
			{
				return string.Empty;
			}
		}

		/// <summary>
		/// AbstractElementSerializer does not support reading an element and it will
		/// always throw the not supported exception. Use TryCreateInstance instead.
		/// </summary>
		/// <param name="serializationContext">DSL serialization context.</param>
		/// <param name="element">Element to be read into. This is ignored.</param>
		/// <param name="reader">DSL serialization reader.</param>
		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			// Reading always starts from TryCreateInstance, and the created instance is then read
			// by its concrete serializer. Calling this method directly always throws.
			throw new NotSupportedException();
		}

		/// <summary>
		/// Call the base class and read child elements for the AbstractElement. This will fail if
		/// the element isn't an instance of AbstractElement.
		/// </summary>
		/// <param name="serializationContext">DSL serialization context.</param>
		/// <param name="element">AbstractElement related to the reader.</param>
		/// <param name="reader">DSL serialization reader.</param>
		protected override void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			base.ReadElements(serializationContext, element, reader);
			AbstractElement abstractElement = element as AbstractElement;
			Debug.Assert(abstractElement != null, "Expecting an instance of AbstractElement!");

			// Only read child elements if the element was correctly created.
			if (!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == XmlNodeType.Element))
			{
				ReadChildElements(serializationContext, abstractElement, reader);
			}
		}

		/// <summary>
		/// Read any elements (children or extensions) of an AbstractElement
		/// </summary>
		/// <param name="serializationContext">DSL serialization context.</param>
		/// <param name="element">AbstractElement related to the reader.</param>
		/// <param name="reader">DSL serialization reader.</param>
		private static void ReadChildElements(SerializationContext serializationContext, AbstractElement element, XmlReader reader)
		{
			// The wrappers may come in either order, and either may be missing. Reading stops at
			// the first failure, at end of file, or on a node that is not an element.
			while (!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == XmlNodeType.Element))
			{
				switch (reader.LocalName)
				{
					case "elements":
						// An empty wrapper has no children and no end tag, so it is skipped in one
						// step.
						if (reader.IsEmptyElement)
						{
							SerializationUtilities.Skip(reader);
						}
						else
						{
							SerializationUtilities.SkipToFirstChild(reader);
							ReadElementHasChildElementsInstances(serializationContext, element, reader);
							// After the children are read, this consumes the wrapper's end tag,
							// leaving the reader on the next sibling for the loop test.
							SerializationUtilities.Skip(reader);
						}
						break;
					case "extensionProducts":
						if (reader.IsEmptyElement)
						{
							SerializationUtilities.Skip(reader);
						}
						else
						{
							SerializationUtilities.SkipToFirstChild(reader);
							ReadElementHasExtensionsInstances(serializationContext, element, reader);
							SerializationUtilities.Skip(reader);
						}
						break;
					default:
						// Any other tag ends the loop and leaves the reader on that tag for the
						// caller. Only the two wrapper elements are consumed here.
						return;
				}
			}
		}

		/// <summary>
		/// Read ElementHasChildElements short-form instances.
		/// </summary>
		/// <param name="serializationContext">DSL serialization context.</param>
		/// <param name="element">AbstractElement related to the reader.</param>
		/// <param name="reader">DSL serialization reader.</param>
		private static void ReadElementHasChildElementsInstances(SerializationContext serializationContext, AbstractElement element, XmlReader reader)
		{
			while (!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == XmlNodeType.Element))
			{
				// The serializer is looked up again on every pass of the loop. If it is missing,
				// the next call fails with a null reference once debug asserts are off.
				DomainClassXmlSerializer abstractElementSerializer = serializationContext.Directory.GetSerializer(AbstractElement.DomainClassId);
				Debug.Assert(abstractElementSerializer != null, "Cannot find serializer for AbstractElement!");

				// This goes through the AbstractElement serializer, so the XML tag alone picks the
				// concrete class. A null result means the tag names no concrete element, and the
				// relationship form is tried next.
				var childElement = abstractElementSerializer.TryCreateInstance(serializationContext, reader, element.Partition) as AbstractElement;
				if (childElement != null)
				{
					// Add element to elements collection
					element.Elements.Add(childElement);

					// Read the instance
					DomainClassXmlSerializer instanceSerializer = serializationContext.Directory.GetSerializer(childElement.GetDomainClass().Id);
					Debug.Assert(instanceSerializer != null, "Cannot find serializer for " + childElement.GetDomainClass().Name + "!");
					// The child is added to the collection before its content is read. Its
					// attributes and nested elements are then read by its own concrete serializer,
					// not by this one.
					instanceSerializer.Read(serializationContext, childElement, reader);
				}
				else
				{
					Type thisType = typeof(ElementHasChildElements);
					var relSerializer = serializationContext.Directory.GetSerializer(ElementHasChildElements.DomainClassId) as DomainRelationshipXmlSerializer;
					Debug.Assert(relSerializer != null, "Cannot find serializer for ElementHasChildElements!");

					ElementHasChildElements relElement = relSerializer.TryCreateInstance(serializationContext, reader, element.Partition) as ElementHasChildElements;
					if (relElement != null)
					{
						// A link of exactly the base relationship type is written as its bare
						// child element, never as a link. Finding one here in link form is
						// reported as expecting the short form, but it is still attached and read
						// below.
						if (relElement.GetType() == thisType)
						{
							ProductStateStoreSerializationBehaviorSerializationMessages.ExpectingShortFormRelationship(serializationContext, reader, typeof(ElementHasChildElements));
						}

						// The parent role is set to the element being read before the link's own
						// content is read. This means the parent is never stored in the XML for
						// these links.
						DomainRoleInfo.SetRolePlayer(relElement, ElementHasChildElements.ParentElementDomainRoleId, element);

						// Read the instance
						DomainClassXmlSerializer instanceSerializer = serializationContext.Directory.GetSerializer(relElement.GetDomainClass().Id);
						Debug.Assert(instanceSerializer != null, "Cannot find serializer for " + relElement.GetDomainClass().Name + "!");
						instanceSerializer.Read(serializationContext, relElement, reader);
					}
					else
					{
						// An element that matches neither a child class nor a link class is
						// skipped. Skipping also moves the reader forward, so the loop cannot
						// stall on the same element.
						SerializationUtilities.Skip(reader);
					}
				}
			}
		}

		/// <summary>
		/// Read ElementHasExtensions short-form instances.
		/// </summary>
		/// <param name="serializationContext">DSL serialization context.</param>
		/// <param name="element">AbstractElement related to the reader.</param>
		/// <param name="reader">DSL serialization reader.</param>
		private static void ReadElementHasExtensionsInstances(SerializationContext serializationContext, AbstractElement element, XmlReader reader)
		{
			while (!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == XmlNodeType.Element))
			{
				DomainClassXmlSerializer productSerializer = serializationContext.Directory.GetSerializer(Product.DomainClassId);
				Debug.Assert(productSerializer != null, "Cannot find serializer for Product!");

				var extensionProduct = productSerializer.TryCreateInstance(serializationContext, reader, element.Partition) as Product;
				if (extensionProduct != null)
				{
					// Add product to ExtensionProducts collection
					element.ExtensionProducts.Add(extensionProduct);

					// Read the instance
					DomainClassXmlSerializer instanceSerializer = serializationContext.Directory.GetSerializer(extensionProduct.GetDomainClass().Id);
					Debug.Assert(instanceSerializer != null, "Cannot find serializer for " + extensionProduct.GetDomainClass().Name + "!");
					instanceSerializer.Read(serializationContext, extensionProduct, reader);
				}
				else
				{
					Type thisType = typeof(ElementHasExtensions);
					var relSerializer = serializationContext.Directory.GetSerializer(ElementHasExtensions.DomainClassId) as DomainRelationshipXmlSerializer;
					Debug.Assert(relSerializer != null, "Cannot find serializer for ElementHasExtensions!");

					ElementHasExtensions relExtensionElement = relSerializer.TryCreateInstance(serializationContext, reader, element.Partition) as ElementHasExtensions;
					if (relExtensionElement != null)
					{
						// This is the same rule as for child links: a plain ElementHasExtensions
						// link is expected as its bare product element, not in link form.
						if (relExtensionElement.GetType() == thisType)
						{
							ProductStateStoreSerializationBehaviorSerializationMessages.ExpectingShortFormRelationship(serializationContext, reader, typeof(ElementHasExtensions));
						}

						// The owning element fills the AbstractElement role, so the link's XML
						// never has to name it.
						DomainRoleInfo.SetRolePlayer(relExtensionElement, ElementHasExtensions.AbstractElementDomainRoleId, element);

						// Read the instance
						DomainClassXmlSerializer instanceSerializer = serializationContext.Directory.GetSerializer(relExtensionElement.GetDomainClass().Id);
						Debug.Assert(instanceSerializer != null, "Cannot find serializer for " + relExtensionElement.GetDomainClass().Name + "!");
						instanceSerializer.Read(serializationContext, relExtensionElement, reader);
					}
					else
					{
						SerializationUtilities.Skip(reader);
					}
				}
			}
		}

		/// <summary>
		/// Gets an instance of a model element that is either the AbstractElement
		/// type or a type derived from AbstractElement. This will
		/// search for an instance using the current XML element name. If an
		/// element of the specified element name is found, an the one of that type
		/// will be returned; otherwise, null.
		/// </summary>
		/// <param name="serializationContext">DSL serialization context.</param>
		/// <param name="reader">DSL serialization reader.</param>
		/// <param name="partition">DSL Partition to add new element.</param>
		/// <returns>A matching instance from a descendant class of AbstractElement or null.</returns>
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(reader != null);
			if (reader == null) throw new ArgumentNullException("reader");
			Debug.Assert(partition != null);
			if (partition == null) throw new ArgumentNullException("partition");

			ModelElement instance = null;

			// Only search for instance if the element was correctly created and we are on an element.
			if (!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == XmlNodeType.Element))
			{
				string elementName = reader.LocalName;

				// The table is built lazily on first use and then reused until Reset clears it. It
				// depends on the serializer directory of the first context that reaches this
				// point.
				if (this.derivedClasses == null) ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
				Debug.Assert(this.derivedClasses != null);

				DomainClassInfo derivedClass = null;
				// The table maps the XML tag of each concrete descendant to its domain class. An
				// unknown tag, or one mapped to null, leaves the result null, so the caller can
				// try the relationship form or skip the element.
				if (this.derivedClasses.TryGetValue(elementName, out derivedClass) && derivedClass != null)
				{
					var derivedSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id) as AbstractElementSerializer;
					Debug.Assert(derivedSerializer != null, "Cannot find serializer for " + derivedClass.Name + "!");
					// This hands off to the concrete class's serializer, because CreateInstance on
					// this class always throws. The cast means only serializers that derive from
					// AbstractElementSerializer can create instances here.
					instance = derivedSerializer.CreateInstance(serializationContext, reader, partition);
				}
			}

			return instance;
		}

		/// <summary>
		/// This should never be called since this is an abstract serializer.
		/// </summary>
		/// <param name="serializationContext">DSL serialization context.</param>
		/// <param name="reader">DSL serialization reader.</param>
		/// <param name="partition">DSL Partition to add new element.</param>
		/// <returns>Exception.</returns>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Constructs a lookup table of Xml Tag names (string) to DomainClassInfo.
		/// </summary>
		/// <param name="serializationContext">DSL serialization context.</param>
		/// <param name="domainDataDirectory">DomainDataDirectory.</param>
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			Debug.Assert(this.derivedClasses == null);
			// Tag lookups use the current culture's case-sensitive comparison, so a tag must match
			// the registered name exactly, including case.
			this.derivedClasses = new System.Collections.Generic.Dictionary<string, DomainClassInfo>(System.StringComparer.CurrentCulture);
			DomainClassInfo domainClassInfo = domainDataDirectory.GetDomainClass(AbstractElement.DomainClassId);
			Debug.Assert(domainClassInfo != null, "Cannot find DomainClassInfo for ModelRoot!");

			System.Collections.ObjectModel.ReadOnlyCollection<DomainClassInfo> derivedClasses = domainClassInfo.AllDescendants;
			if (derivedClasses != null)
			{
				foreach (var derivedClass in derivedClasses)
				{
					Type thisType = derivedClass.ImplementationClass;
					// Abstract descendants are left out because they cannot be created from a tag.
					// The moniker table below has no such filter.
					if (!thisType.IsAbstract)
					{
						DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(derivedClass.Id);
						if (serializer != null)
						{
							string serializerXmlTagName = serializer.XmlTagName;
							// A serializer with an empty tag name, such as this class, is never
							// put in the table, so the lookup cannot dispatch back to an abstract
							// serializer.
							if (!string.IsNullOrEmpty(serializerXmlTagName))
							{
								// Two concrete classes with the same tag fail the assert in debug
								// builds. In any build, Add throws ArgumentException when the key
								// already exists.
								Debug.Assert(!this.derivedClasses.ContainsKey(serializerXmlTagName));
								this.derivedClasses.Add(serializerXmlTagName, derivedClass);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Try and create an instance of the appropriate moniker based on the contents of the reader.
		/// Use this instead of CreateMonikerInstance.
		/// </summary>
		/// <param name="serializationContext">DSL serialization context for the operation.</param>
		/// <param name="reader">Xml reader.</param>
		/// <param name="sourceRolePlayer">Role player.</param>
		/// <param name="relDomainClassId">Relationship the moniker applies to.</param>
		/// <param name="partition">Partition to create moniker in.</param>
		/// <returns>
		/// Moniker element for the child element.
		/// </returns>
		public override Moniker TryCreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(reader != null);
			if (reader == null) throw new ArgumentNullException("reader");
			Debug.Assert(sourceRolePlayer != null);
			if (sourceRolePlayer == null) throw new ArgumentNullException("sourceRolePlayer");
			Debug.Assert(partition != null);
			if (partition == null) throw new ArgumentNullException("partition");

			Moniker instanceMoniker = null;

			// Only search for instance if the element was correctly created and we are on an element.
			if (!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == XmlNodeType.Element))
			{
				string elementName = reader.LocalName;

				if (this.derivedClassMonikers == null) ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
				Debug.Assert(this.derivedClassMonikers != null);
				DomainClassInfo derivedClass = null;
				if (this.derivedClassMonikers.TryGetValue(elementName, out derivedClass) && derivedClass != null)
				{
					var derivedSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id) as AbstractElementSerializer;
					Debug.Assert(derivedSerializer != null, "Cannot find serializer for " + derivedClass.Name + "!");
					instanceMoniker = derivedSerializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
			}

			return instanceMoniker;
		}

		/// <summary>
		/// This will create an instance of AbstractElement's moniker representation.  The created instance
		/// will be suitable for being used as the Element when that type is expected for serialization
		/// or the child of a relationship when that type constitute's the relationship's child type.
		/// This is never called since it is abstract.
		/// </summary>
		/// <param name="serializationContext">DSL serialization context.</param>
		/// <param name="reader">DSL serialization reader.</param>
		/// <param name="sourceRolePlayer">Role player.</param>
		/// <param name="relDomainClassId">Relationship the moniker applies to.</param>
		/// <param name="partition">Partition to add new element.</param>
		/// <returns>A Moniker.</returns>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			// This is only reached through a derived serializer, as in TryCreateMonikerInstance.
			// There the virtual MonikerAttributeName comes from the derived class rather than the
			// empty value defined here.
			var monikerName = ProductStateStoreSerializationHelper.Instance.ReadAttribute(
				serializationContext,
				sourceRolePlayer,
				reader,
				MonikerAttributeName);
			// A missing or empty attribute is reported, and null is returned with no moniker
			// created.
			if (string.IsNullOrEmpty(monikerName))
			{
				ProductStateStoreSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, MonikerAttributeName);
				return null;
			}

			// Validate that the attribute value is parseable as a Guid.
			try
			{
				// The Guid constructor accepts several text forms. For example, a braced value
				// "{…}" is rewritten below as the bare hyphenated 8-4-4-4-12 form, so equal IDs
				// written in different forms produce the same moniker key.
				var parsedName = new Guid(monikerName);
				// Normalize the GUID string to a canonical representation.
				monikerName = parsedName.ToString("D", CultureInfo.CurrentCulture);

				// The key pairs the normalized ID with the relationship and the AbstractElement
				// class, so references to any descendant resolve in a single key space.
				var monikerId = new MonikerKey(monikerName, relDomainClassId, AbstractElement.DomainClassId, partition.Store);

				var monikerInstance = new Moniker(monikerId, partition.Store);
				// The location, line and column are recorded so that resolution errors can point
				// to the place in the source file.
				monikerInstance.Location = serializationContext.Location;
				var xmlLineInfo = reader as IXmlLineInfo;
				if (xmlLineInfo != null)
				{
					monikerInstance.Line = xmlLineInfo.LineNumber;
					monikerInstance.Column = xmlLineInfo.LinePosition;
				}

				return monikerInstance;
			}
			catch (FormatException)
			{
				ProductStateStoreSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, MonikerAttributeName, typeof(Guid), monikerName);
				return null;
			}
			catch (OverflowException)
			{
				ProductStateStoreSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, MonikerAttributeName, typeof(Guid), monikerName);
				return null;
			}
		}

		/// <summary>
		/// Constructs a lookup table of Xml Moniker names (string) to DomainClassInfo.
		/// </summary>
		/// <param name="serializationContext">DSL serialization context.</param>
		/// <param name="domainDataDirectory">DomainDataDirectory.</param>
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			Debug.Assert(this.derivedClassMonikers == null);
			this.derivedClassMonikers = new System.Collections.Generic.Dictionary<string, DomainClassInfo>(System.StringComparer.CurrentCulture);
			DomainClassInfo rootDomainClass = domainDataDirectory.GetDomainClass(AbstractElement.DomainClassId);
			Debug.Assert(rootDomainClass != null, "Cannot find DomainClassInfo for ModelRoot!");
			System.Collections.ObjectModel.ReadOnlyCollection<DomainClassInfo> derivedClasses = rootDomainClass.AllDescendants;

			if (derivedClasses != null)
			{
				foreach (var derivedClass in derivedClasses)
				{
					DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(derivedClass.Id);
					if (serializer != null)
					{
						string serializerMonikerTagName = serializer.MonikerTagName;
						if (!string.IsNullOrEmpty(serializerMonikerTagName))
						{
							Debug.Assert(!this.derivedClassMonikers.ContainsKey(serializerMonikerTagName));
							// Add throws if two descendants share a moniker tag name.
							this.derivedClassMonikers.Add(serializerMonikerTagName, derivedClass);
						}
					}
				}
			}
		}

		/// <summary>
		/// AbstractElementSerializer does not support serializing a moniker.
		/// Use CreateMonikerInstance.
		/// </summary>
		/// <param name="serializationContext">DSL serialization context.</param>
		/// <param name="element">Model elements.</param>
		/// <param name="writer">DSL serialization writer.</param>
		/// <param name="sourceRolePlayer">Role player.</param>
		/// <param name="relSerializer">Relationship serializer.</param>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			// Writing a reference is reported through the context and does not throw, so the
			// failure appears in the serialization result.
			ProductStateStoreSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, "AbstractElement");
		}

		/// <summary>
		/// AbstractElementSerializer does not support writing an element and it will
		/// always throw the not supported exception.
		/// </summary>
		/// <param name="serializationContext">DSL serialization context.</param>
		/// <param name="element">Model elements.</param>
		/// <param name="writer">DSL serialization writer.</param>
		/// <param name="rootElementSettings">RootElementSettings for elements that derive from RootElement.</param>
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Overridden to write any child elements of this AbstractElement.
		/// </summary>
		/// <param name="serializationContext">DSL serialization context.</param>
		/// <param name="element">AbstractElement related to the properties to serialize.</param>
		/// <param name="writer">Xml Writer.</param>
		protected override void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			// The base content is written first, so the child wrappers follow it, in the same
			// order ReadElements expects.
			base.WriteElements(serializationContext, element, writer);
			AbstractElement abstractElement = element as AbstractElement;
			Debug.Assert(abstractElement != null, "Expecting an instance of AbstractElement!");

			if (!serializationContext.Result.Failed)
			{
				WriteChildElements(serializationContext, abstractElement, writer);
			}
		}

		/// <summary>
		/// Stream the AbstractElement's child elements (children or extensions) by writing
		/// the appropriate short-form relationship elements that traversal code recognizes.
		/// </summary>
		/// <param name="serializationContext">DSL serialization context.</param>
		/// <param name="element">AbstractElement related to the elements being serialized.</param>
		/// <param name="writer">Xml Writer.</param>
		private static void WriteChildElements(SerializationContext serializationContext, AbstractElement element, XmlWriter writer)
		{
			var childElements = ElementHasChildElements.GetLinksToElements(element);
			// A wrapper is written only when there is at least one link. On read, a missing
			// wrapper simply leaves the collection empty.
			if (!serializationContext.Result.Failed && childElements.Count > 0)
			{
				writer.WriteStartElement("elements");
				var thisType = typeof(ElementHasChildElements);
				foreach (var elementLink in childElements)
				{
					// This stops at the first failure. The wrapper's end element is still written
					// below, so the XML stays well formed.
					if (serializationContext.Result.Failed) break;
					// Link subtypes may carry their own data, so they are written in link form by
					// their own serializer. A plain link is written as its child element alone,
					// which is the short form the reader expects.
					if (elementLink.GetType() != thisType)
					{
						// Write out type-specific elementLink information
						DomainClassXmlSerializer instanceSerializer = serializationContext.Directory.GetSerializer(elementLink.GetDomainClass().Id);
						Debug.Assert(instanceSerializer != null, "Cannot find serializer for " + elementLink.GetDomainClass().Name + "!");
						instanceSerializer.Write(serializationContext, elementLink, writer);
					}
					else
					{
						// Write out child element instance 
						var childElement = elementLink.ChildElement;
						DomainClassXmlSerializer instanceSerializer = serializationContext.Directory.GetSerializer(childElement.GetDomainClass().Id);
						Debug.Assert(instanceSerializer != null, "Cannot find serializer for " + childElement.GetDomainClass().Name + "!");
						instanceSerializer.Write(serializationContext, childElement, writer);
					}
				}
				writer.WriteEndElement();
			}

			var extensionElements = ElementHasExtensions.GetLinksToExtensionProducts(element);
			if (!serializationContext.Result.Failed && extensionElements.Count > 0)
			{
				writer.WriteStartElement("extensionProducts");
				var thisType = typeof(ElementHasExtensions);
				foreach (var elementLink in extensionElements)
				{
					if (serializationContext.Result.Failed) break;
					// This follows the same rule as for child links: only subtypes of
					// ElementHasExtensions are written in link form.
					if (elementLink.GetType() != thisType)
					{
						// Write out type-specific elementLink information
						DomainClassXmlSerializer instanceSerializer = serializationContext.Directory.GetSerializer(elementLink.GetDomainClass().Id);
						Debug.Assert(instanceSerializer != null, "Cannot find serializer for " + elementLink.GetDomainClass().Name + "!");
						instanceSerializer.Write(serializationContext, elementLink, writer);
					}
					else
					{
						// Write out extension instance 
						var extensionRolePlayer = elementLink.Extension;
						DomainClassXmlSerializer instanceSerializer = serializationContext.Directory.GetSerializer(extensionRolePlayer.GetDomainClass().Id);
						Debug.Assert(instanceSerializer != null, "Cannot find serializer for " + extensionRolePlayer.GetDomainClass().Name + "!");
						instanceSerializer.Write(serializationContext, extensionRolePlayer, writer);
					}
				}
				writer.WriteEndElement();
			}
		}

		/// <summary>
		/// Calculate the qualified name to use to serialize a reference to the <paramref name="element"/>.
		/// </summary>
		/// <param name="directory">Directory from which to obtain other serializers.</param>
		/// <param name="element">Element to get the qualified name for.</param>
		/// <returns>Qualified name.</returns>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			Debug.Assert(directory != null);
			if (directory == null) throw new ArgumentNullException("directory");
			Debug.Assert(element != null);
			if (element == null) throw new ArgumentNullException("element");

			var abstractElement = element as AbstractElement;
			Debug.Assert(abstractElement != null, "Expecting an instance of AbstractElement!");
			// A reference to an element is its Id in hyphenated "D" form, matching the normalized
			// form the moniker reader builds its keys from.
			return abstractElement.Id.ToString("D", CultureInfo.CurrentCulture);
		}

		/// <summary>
		/// Overriden to return the qualifier to use when generating a unique moniker name.  This is
		/// used by the serializer.
		/// Since moniker serialization of elements has been disallowed, the qualifier
		/// is empty.
		/// </summary>
		/// <param name="directory">Directory from which to obtain other serializers.</param>
		/// <param name="element">Element to get the qualier name for.</param>
		/// <returns>The qualified name.</returns>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			Debug.Assert(directory != null);
			if (directory == null) throw new ArgumentNullException("directory");
			Debug.Assert(element != null);
			if (element == null) throw new ArgumentNullException("element");

			// The qualifier is always empty, so qualified names come from the element Id alone.
			return string.Empty;
		}
	}
}
