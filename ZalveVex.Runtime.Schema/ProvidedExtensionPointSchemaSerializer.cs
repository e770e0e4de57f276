namespace ZalveVex.Runtime.Schema
{
	using System;
	using System.Collections.Generic;
	using System.Diagnostics;
	using System.Diagnostics.CodeAnalysis;
	using System.Drawing.Design;
	using System.Globalization;
	using System.Xml;
	using System.Resources;
	using System.Windows.Forms;
	using System.ComponentModel.Design;
	using System.Collections.ObjectModel;
	using Microsoft.VisualStudio.Modeling;
	using Microsoft.VisualStudio.Modeling.Design;
	using Microsoft.VisualStudio.Modeling.Diagrams;

	/// <summary>
	/// Serializer ProvidedExtensionPointSchemaSerializer for domain class ProvidedExtensionPointSchema.
	/// </summary>
	internal class ProvidedExtensionPointSchemaSerializer : DomainClassXmlSerializer
	{
		private Dictionary<string, DomainClassInfo> derivedClasses;
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;

		#region Constructor, Reset

		public ProvidedExtensionPointSchemaSerializer()
			: base()
		{
		}

		/// <summary>
		/// Resets any internal states of the serializer that are cached.
		/// Used during MergeModel and during serialization validation methods.
		/// For e.g., eac serializer caches the XmlTagName & MonikerTagName strings used.
		/// </summary>
		public override void Reset()
		{
			// Both lookup tables are cleared so that the next lookup rebuilds them against the
			// current serializer directory.
			base.Reset();
			this.derivedClasses = null;
			this.derivedClassMonikers = null;
		}
		#endregion
		#region XML element and attribute names

		/// <summary>
		/// The name we give xml tags and attributes for this domain class when writing out .dsl files.
		/// </summary>
		public override string XmlTagName
		{
			[DebuggerStepThrough()]
			get { return "providedExtensionPoint"; }
		}

		public override string MonikerTagName
		{
			[DebuggerStepThrough()]
			get { return "providedExtensionPointSchemaMoniker"; }
		}

		public override string MonikerAttributeName
		{
			[DebuggerStepThrough()]
			get { return "Id"; }
		}
		#endregion
		#region Read method

		/// <summary>
		/// Use the serializer to read the domain information for this instance
		/// out of storage - XML.
		/// </summary>
		/// <param name="serializationContext">The serialization context</param>
		/// <param name="element">The destination for the data read</param>
		/// <param name="reader">The stream of data being read</param>
		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null)
				throw new ArgumentNullException("serializationContext");
			Debug.Assert(element != null);
			if (element == null)
				throw new ArgumentNullException("element");
			Debug.Assert(reader != null);
			if (reader == null)
				throw new ArgumentNullException("reader");

			// Read the properties from the attributes now:
			this.ReadPropertiesFromAttributes(serializationContext, element, reader);
			// Child elements are read only if the attributes read cleanly; in either case the
			// final Skip still moves the reader past this element, so the caller stays positioned
			// correctly.
			if (!serializationContext.Result.Failed)
			{
				if (!reader.IsEmptyElement)
				{
					SerializationUtilities.SkipToFirstChild(reader);

					// This illegally serializes an extension even though it has an associated tag name, which is necessary for serialization
					// to work correctly in the context of diagrams, however it exists for legacy compatibility, and is going to be removed
					// in a future version of tools. The DSL should be changed to not use the <extendedProperties> tag.
					PatternModelSerializationHelper.Instance.ReadExtensions(serializationContext, element, reader);

					// The loop ends at the first non-element node, such as the parent's end tag,
					// or on EOF or failure.
					while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
					{
						this.ReadElements(serializationContext, element, reader);

						// Check for invalid child element.
						if (!(serializationContext.Result.Failed || reader.EOF || reader.NodeType != XmlNodeType.Element))
						{
							// Skip all child elements.
							PatternModelSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
							SerializationUtilities.Skip(reader);
						}
					}
				}
			}

			// Skip over this XML element.
			SerializationUtilities.Skip(reader);
		}

		protected override void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			base.ReadPropertiesFromAttributes(serializationContext, element, reader);

			// Read what should be the main properties of this element first - this is important because they may influence how we
			// can read other stuff later:
			ProvidedExtensionPointSchema elementAsDomainClass = element as ProvidedExtensionPointSchema;
			Debug.Assert(elementAsDomainClass != null, "Expecting an instance of ProvidedExtensionPointSchema");

			if (!serializationContext.Result.Failed)
			{
				string value;
				value = PatternModelSerializationHelper.Instance.ReadAttribute(serializationContext, element, reader, "extensionPointId");
				// An absent extensionPointId leaves the property at its current value; a value
				// that cannot be converted is reported and ignored instead of failing the load.
				if (value != null)
				{
					string providedValue;
					if (SerializationUtilities.TryGetValue<string>(serializationContext, value, out providedValue))
					{
						elementAsDomainClass.ExtensionPointId = providedValue;
					}
					else
					{
						PatternModelSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "extensionPointId", typeof(string), value);
					}
				}
			}
		}

		protected override void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			base.ReadElements(serializationContext, element, reader);
		}
		#endregion

		#region TryCreateInstance method helper

		/// <summary>
		/// Try and create an instance of this serializers domain class based on information in the xml.
		/// </summary>
		/// <details>
		/// This is necessary for polymorphism (serializing an instance of a derived domain class into an element that requires a base domain class type)
		/// and a model schema dependency where we won't have a serializer for this domain class. If your model does not involve polymorphism of this domain
		/// class it's still worth doing this because it enables you to more gracefully upgrade your file formats.
		/// </details>
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null)
				throw new ArgumentNullException("serializationContext");
			Debug.Assert(reader != null);
			if (reader == null)
				throw new ArgumentNullException("reader");
			Debug.Assert(partition != null);
			if (partition == null)
				throw new ArgumentNullException("partition");

			ModelElement retVal = null;
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				string tagName = reader.LocalName;
				// Tag matching is culture-sensitive and case-sensitive, using the same comparer as
				// the derived-class lookup tables, so a tag that differs only in case from
				// "providedExtensionPoint" is not treated as this class and falls through to the
				// derived-class lookup.
				if (String.Compare(tagName, this.XmlTagName, StringComparison.CurrentCulture) == 0)
				{
					retVal = this.CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					// The derived-class table is built lazily on the first unrecognised tag and
					// cached until Reset clears it, so a change to the serializer directory after
					// that point is not seen until Reset is called.
					if (this.derivedClasses == null)
						this.ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);

					Debug.Assert(this.derivedClasses != null);
					DomainClassInfo derivedClassInfo = null;
					// A tag found in neither this serializer nor any concrete descendant leaves
					// retVal null; the caller then treats the element as not belonging to this
					// class rather than as an error.
					if (this.derivedClasses.TryGetValue(tagName, out derivedClassInfo) &&
						derivedClassInfo != (DomainClassInfo)null)
					{
						// Call CreateDerivedInstance(), which creates an instance of this class
						// if it does not represent an abstract class.
						ProvidedExtensionPointSchemaSerializer serializer =
							serializationContext.Directory.GetSerializer(derivedClassInfo.Id) as ProvidedExtensionPointSchemaSerializer;
						Debug.Assert(serializer != null, "Cannot find serializer for " + derivedClassInfo.Name + "!");
						// CreateInstance is called on the derived serializer so that the derived
						// domain class, not this one, is instantiated; the cast requires every
						// derived serializer to inherit from this serializer.
						retVal = serializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}
			return retVal;
		}

		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			string idStr = reader.GetAttribute("Id");
			try
			{
				Guid Id;
				// A missing or empty Id is not fatal: a fresh Guid is generated and reported, so
				// the element loads but any references to its old identity cannot resolve to it.
				if (string.IsNullOrEmpty(idStr))
				{
					Id = Guid.NewGuid();
					PatternModelSerializationBehaviorSerializationMessages.MissingId(serializationContext, reader, Id);
				}
				else
				{
					Id = new Guid(idStr);
				}

				return new ProvidedExtensionPointSchema(
												partition, new PropertyAssignment(ElementFactory.IdPropertyAssignment, Id));
			}
			catch (ArgumentNullException)
			{
				PatternModelSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(Guid), idStr);
				return null;
			}
			catch (FormatException)
			{
				PatternModelSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(Guid), idStr);
				return null;
			}
			catch (OverflowException)
			{
				PatternModelSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(Guid), idStr);
				return null;
			}
		}
		/// <summary>
		/// Construct the lookup table for the derived classes of this serializer's domain class for polymorphism support.
		/// </summary>
		/// <param name="serializationContext">The serialization context to report messages against.</param>
		/// <param name="domainDataDirectory">The <see cref="DomainDataDirectory"/> to search in.</param>
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			Debug.Assert(this.derivedClasses == null);
			this.derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);

			DomainClassInfo rootDomainClassInfo = domainDataDirectory.GetDomainClass(ProvidedExtensionPointSchema.DomainClassId);
			Debug.Assert(rootDomainClassInfo != (DomainClassInfo)null, "Cannot find DomainClassInfo for ModelRoot!");

			ReadOnlyCollection<DomainClassInfo> descendents = rootDomainClassInfo.AllDescendants;
			if (descendents != null)
			{
				foreach (DomainClassInfo childDomainClassInfo in descendents)
				{
					Type implClass = childDomainClassInfo.ImplementationClass;
					// Abstract descendants are left out because their tag must never lead to an
					// instance, so an element carrying such a tag is not created by this
					// serializer.
					if (!implClass.IsAbstract) // We don't create instance of abstract classes.
					{
						DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(childDomainClassInfo.Id);
						if (serializer != null)
						{
							string xmlTagName = serializer.XmlTagName;
							if (!string.IsNullOrEmpty(xmlTagName))
							{
								// Two concrete descendants sharing one XML tag would make Add
								// throw, so tag names must be unique across the hierarchy.
								Debug.Assert(!this.derivedClasses.ContainsKey(xmlTagName));
								this.derivedClasses.Add(xmlTagName, childDomainClassInfo);
							}
						}
					}
					else
					{
						// Cannot instantiate an abstract class.
					}
				}
			}
		}
		#endregion
		#region TryCreateMonikerInstance method helper functions

		/// <summary>
		/// Try and create an instance of the Moniker representing a domain class based on information in the xml.
		/// </summary>
		/// <param name="serializationContext">The serialization context</param>
		/// <param name="reader">The serialization reader associated with the element we are deserializing.</param>
		/// <param name="sourceRolePlayer">The source role player of the relationship containing the moniker about to be deserialized.</param>
		/// <param name="relDomainClassId">The domain class id for the relationship that contains the moniker about to be deserialized.</param>
		/// <param name="partition">The partition in which the moniker is created.</param>
		/// <returns>The shared partition moniker that represents a domain class.</returns>
		public override Moniker TryCreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null)
				throw new ArgumentNullException("serializationContext");
			Debug.Assert(reader != null);
			if (reader == null)
				throw new ArgumentNullException("reader");
			Debug.Assert(sourceRolePlayer != null);
			if (sourceRolePlayer == null)
				throw new ArgumentNullException("sourceRolePlayer");
			Debug.Assert(partition != null);
			if (partition == null)
				throw new ArgumentNullException("partition");

			Moniker retVal = null;
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				string tagName = reader.LocalName;
				if (String.Compare(tagName, this.MonikerTagName, StringComparison.CurrentCulture) == 0)
				{
					retVal = this.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				else
				{
					if (this.derivedClassMonikers == null)
						this.ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);

					Debug.Assert(this.derivedClassMonikers != null);
					DomainClassInfo derivedClassInfo = null;
					if (this.derivedClassMonikers.TryGetValue(tagName, out derivedClassInfo)
						&& derivedClassInfo != (DomainClassInfo)null)
					{
						// Call CreateDerivedMonikerInstance(), which creates an instance of this class
						// if it does not represent an abstract class.
						ProvidedExtensionPointSchemaSerializer serializer =
							serializationContext.Directory.GetSerializer(derivedClassInfo.Id) as ProvidedExtensionPointSchemaSerializer;
						Debug.Assert(serializer != null, "Cannot find serializer for " + derivedClassInfo.Name + "!");
						retVal = serializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
				}
			}
			return retVal;
		}

		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			string reference = PatternModelSerializationHelper.Instance.ReadAttribute(serializationContext, sourceRolePlayer, reader, this.MonikerAttributeName);
			// A reference with no Id is reported and yields no moniker, so the relationship
			// holding it is not restored.
			if (string.IsNullOrEmpty(reference))
			{
				PatternModelSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, this.MonikerAttributeName);
				return null;
			}

			try
			{
				// Parsing and re-formatting with "D" normalises the reference, so "{…}" and
				// "N"-style spellings of the same Guid produce the same key as
				// CalculateQualifiedName and resolve to the same element.
				Guid domainClassIdFromMoniker = new Guid(reference);
				reference = domainClassIdFromMoniker.ToString("D", CultureInfo.CurrentCulture);
				Moniker retVal = new Moniker(new MonikerKey(reference, relDomainClassId, ProvidedExtensionPointSchema.DomainClassId, partition.Store), partition.Store);
				retVal.Location = serializationContext.Location;
				// Line and column are recorded only when the reader exposes IXmlLineInfo, so
				// unresolved-reference messages can point at the source position.
				IXmlLineInfo lineInfo = reader as IXmlLineInfo;
				if (lineInfo != null)
				{
					retVal.Line = lineInfo.LineNumber;
					retVal.Column = lineInfo.LinePosition;
				}
				return retVal;
			}
			catch (FormatException)
			{
				PatternModelSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, this.MonikerAttributeName, typeof(Guid), reference);
				return null;
			}
			catch (OverflowException)
			{
				PatternModelSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, this.MonikerAttributeName, typeof(Guid), reference);
				return null;
			}
		}

		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			Debug.Assert(this.derivedClassMonikers == null);
			this.derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);

			DomainClassInfo rootDomainClassInfo = domainDataDirectory.GetDomainClass(ProvidedExtensionPointSchema.DomainClassId);
			Debug.Assert(rootDomainClassInfo != (DomainClassInfo)null, "Cannot find DomainClassInfo for ModelRoot!");

			ReadOnlyCollection<DomainClassInfo> descendents = rootDomainClassInfo.AllDescendants;
			if (descendents != null)
			{
				// Unlike the element table, abstract descendants are kept here, because a
				// reference only names an Id and never creates an instance of the class.
				foreach (DomainClassInfo childDomainClassInfo in descendents)
				{
					DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(childDomainClassInfo.Id);
					if (serializer != null)
					{
						string monikerTagName = serializer.MonikerTagName;
						if (!string.IsNullOrEmpty(monikerTagName))
						{
							Debug.Assert(!this.derivedClassMonikers.ContainsKey(monikerTagName));
							this.derivedClassMonikers.Add(monikerTagName, childDomainClassInfo);
						}
					}
				}
			}
		}
		#endregion

		#region Write method
		/// <summary>
		/// Write out a Moniker to a specific location.
		/// </summary>
		/// <param name="serializationContext">The serialization context</param>
		/// <param name="element">The element to use as the Moniker</param>
		/// <param name="writer">XmlWriter to use to write out information.</param>
		/// <param name="sourceRolePlayer">This is the model element on the source of the relationship that contains the target model element we are serializing as a moniker.</param>
		/// <param name="relSerializer">This is the domain relationship xml serializer for the relationship that contains the target model element we are serializing as a moniker.</param>
		/// <remarks>WriteMoniker needs to write out a moniker that represents the element in an XML neutral way. If the schema for this element is in the same namespace then we can also write out the xmlns and prefix that will make the element property conform to the schema.</remarks>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null)
				throw new ArgumentNullException("serializationContext");
			Debug.Assert(element != null);
			if (element == null)
				throw new ArgumentNullException("element");
			Debug.Assert(writer != null);
			if (writer == null)
				throw new ArgumentNullException("writer");
			Debug.Assert(sourceRolePlayer != null);
			if (sourceRolePlayer == null)
				throw new ArgumentNullException("sourceRolePlayer");
			Debug.Assert(relSerializer != null);
			if (relSerializer == null)
				throw new ArgumentNullException("relSerializer");

			// The moniker value is the element's Id in "D" form, matching the key that
			// CreateMonikerInstance builds when reading it back.
			string monikerValue = this.CalculateQualifiedName(serializationContext.Directory, element);
			Debug.Assert(!string.IsNullOrEmpty(monikerValue));
			writer.WriteStartElement(this.MonikerTagName);
			PatternModelSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, this.MonikerAttributeName, monikerValue);
			writer.WriteEndElement();
		}

		/// <summary>
		/// Use the serializer to write the domain information for this instance
		/// out as XML into storage.
		/// </summary>
		/// <param name="serializationContext">The serialization context for the overall serialization request.</param>
		/// <param name="element">The instance to persist.</param>
		/// <param name="writer">The XmlWriter to write data to.</param>
		/// <param name="rootElementSettings">A structure describing the settings for the root element. Used in serialization to know what namespace to use for the root element. Pass to children elements to ensure you don't write out duplicate namespaces.</param>
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null)
				throw new ArgumentNullException("serializationContext");
			Debug.Assert(element != null);
			if (element == null)
				throw new ArgumentNullException("element");
			Debug.Assert(writer != null);
			if (writer == null)
				throw new ArgumentNullException("writer");

			if (rootElementSettings != null && !string.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
			{
				writer.WriteStartElement(this.XmlTagName, rootElementSettings.SchemaTargetNamespace);
				// Write out the xmlns attribute and prefix for all extension models.
				SerializationUtilities.WriteDomainModelNamespaces(serializationContext.Directory, writer, rootElementSettings.SchemaTargetNamespace);
			}
			else
			{
				writer.WriteStartElement(this.XmlTagName);
			}
			if (rootElementSettings != null && rootElementSettings.Version != null)
				writer.WriteAttributeString("dslVersion", rootElementSettings.Version.ToString(4));
			// Write out the Id.
			writer.WriteAttributeString("Id", element.Id.ToString("D", CultureInfo.CurrentCulture));
			// Next write out the standard properties and custom attributes as xml attributes:
			this.WritePropertiesAsAttributes(serializationContext, element, writer);
			// Extensions are written only when rootElementSettings is supplied, so a call that
			// passes null omits them.
			if (rootElementSettings != null && !serializationContext.Result.Failed)
			{
				// Now write any extensions out.
				// This line illegally serializes an extension even though it has an associated tag name, which is necessary for serialization
				// to work correctly in the context of diagrams, however it exists for legacy compatibility, and is going to be removed
				// in a future version of tools. The DSL should be changed to not use the <extendedProperties> tag.
				PatternModelSerializationHelper.Instance.WriteExtensions(serializationContext, element, writer);
			}
			if (!serializationContext.Result.Failed)
			{
				// Now any nested child elements:
				this.WriteElements(serializationContext, element, writer);
			}
			writer.WriteEndElement();
		}

		protected override void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			base.WritePropertiesAsAttributes(serializationContext, element, writer);

			// Write what should be the main properties of this element first - this is important because they may influence how we
			// can read other stuff later:
			ProvidedExtensionPointSchema elementAsDomainClass = element as ProvidedExtensionPointSchema;
			Debug.Assert(elementAsDomainClass != null, "Expecting an instance of ProvidedExtensionPointSchema");

			if (!serializationContext.Result.Failed)
			{
				string providedValue = elementAsDomainClass.ExtensionPointId;
				// Result is checked again after reading the property so that a failure raised by
				// the property getter stops the attribute from being written.
				if (!serializationContext.Result.Failed)
				{
					// An empty or null ExtensionPointId writes no attribute; on read, an absent
					// attribute leaves the property untouched, so an empty value does not survive
					// a round trip as an explicit attribute.
					if (!string.IsNullOrEmpty(providedValue))
						PatternModelSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, "extensionPointId", providedValue);
				}
			}
		}

		protected override void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			base.WriteElements(serializationContext, element, writer);

		}
		#endregion
		#region TypeSerializationConstraints

		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			Debug.Assert(directory != null);
			if (directory == null)
				throw new ArgumentNullException("directory");
			Debug.Assert(element != null);
			if (element == null)
				throw new ArgumentNullException("element");

			ProvidedExtensionPointSchema myElement = element as ProvidedExtensionPointSchema;
			Debug.Assert(myElement != null, "Expecting an instance of ProvidedExtensionPointSchema!");

			return myElement.Id.ToString("D", CultureInfo.CurrentCulture);
		}

		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			Debug.Assert(directory != null);
			if (directory == null)
				throw new ArgumentNullException("directory");
			Debug.Assert(element != null);
			if (element == null)
				throw new ArgumentNullException("element");
			// An empty qualifier means monikers of this class carry only the Guid, and resolution
			// relies on that Guid alone.
			return string.Empty;
		}
		#endregion
	}
}
