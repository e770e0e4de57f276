using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Xml;

namespace ZalveVex.Runtime.Schema
{
	/// <summary>
	/// Serializes and deserializes a AutomationSettingsSchema.
	/// </summary>
	/// <remarks>
	/// <para>
	/// This derived serializer reads and writes Extension properties, and reads
	/// custom attributes.
	/// </para>
	/// </remarks>
	internal class AutomationSettingsSchemaSerializer : CustomizableElementSchemaSerializer
	{
		private Dictionary<string, Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClasses;
		private Dictionary<string, Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClassMonikers;

		/// <summary>
		/// Initializes a new instance of the <see cref="AutomationSettingsSchemaSerializer"/> class.
		/// </summary>
		public AutomationSettingsSchemaSerializer()
			: base()
		{
		}

		/// <summary>
		/// Resets the serializer to a pre-Read state.
		/// </summary>
		public override void Reset()
		{
			// Clearing both caches forces the derived-class lookup tables to be rebuilt on the
			// next read, which may use a different serializer directory.
			base.Reset();
			derivedClasses = null;
			derivedClassMonikers = null;
		}

		/// <summary>
		/// Gets the tag name for the "xml" element that contains
		/// data for this instance of <see cref="AutomationSettingsSchema"/>.
		/// </summary>
		public override string XmlTagName
		{
			[DebuggerStepThrough]
			get
			{
				return @"automationSettings";
			}
		}

		/// <summary>
		/// Gets the tag name for the "moniker" element that contains
		/// information about how the <see cref="AutomationSettingsSchema"/>,
		/// can be referenced from another model (logical or physical).
		/// </summary>
		/// <value>The name of the moniker tag.</value>
		public override string MonikerTagName
		{
			[DebuggerStepThrough]
			get
			{
				return "automationSettingsSchemaMoniker";
			}
		}

		/// <summary>
		/// Gets the xml attribute name for the "moniker" element that contains
		/// information about how the <see cref="AutomationSettingsSchema"/>,
		/// can be referenced from another model (logical or physical).
		/// </summary>
		/// <value>The name of the moniker tag.</value>
		public override string MonikerAttributeName
		{
			[DebuggerStepThrough]
			get
			{
				return "Id";
			}
		}

		/// <summary>
		/// Serializes the current element from a reader.
		/// </summary>
		/// <param name="serializationContext">A serialization context.</param>
		/// <param name="element">The model element to populate.</param>
		/// <param name="reader">The reader used to obtain the serialized data.</param>
		/// <remarks>
		/// How and where a subclass of this one serializes its properties depends on what their serializers do.
		/// Have these serializers read elements or attributes.
		/// </remarks>
		public override void Read(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, XmlReader reader)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(element != null);
			if (element == null) throw new ArgumentNullException("element");
			Debug.Assert(reader != null);
			if (reader == null) throw new ArgumentNullException("reader");

			this.ReadPropertiesFromAttributes(serializationContext, element, reader);

			// Children are read only when the attributes were read without failure; otherwise the
			// element is skipped whole by the final Skip call.
			if (!serializationContext.Result.Failed)
			{
				// An empty element has no children, and calling SkipToFirstChild on it would move
				// the reader past the element itself.
				if (!reader.IsEmptyElement)
				{
					Microsoft.VisualStudio.Modeling.SerializationUtilities.SkipToFirstChild(reader);

					// Extensions are read before the regular child elements, so extension data
					// must come first among the children; an extension placed after them is not
					// seen here.
					PatternModelSerializationHelper.Instance.ReadExtensions(serializationContext, element, reader);

					// Each pass reads the known child elements; anything still sitting on an
					// element afterwards is reported as unexpected and skipped, so one unknown
					// child does not end the loop early.
					while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
					{
						this.ReadElements(serializationContext, element, reader);

						if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
						{
							PatternModelSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
							Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
						}
					}
				}
			}

			// Whether the element was read, skipped after a failure or empty, this moves the
			// reader past the current element so the caller resumes at its next sibling.
			Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
		}

		/// <summary>
		/// Reads the properties of <see cref="AutomationSettingsSchema"/>
		/// from the attributes on the current element.
		/// </summary>
		/// <param name="serializationContext">A serialization context.</param>
		/// <param name="element">The model element to populate.</param>
		/// <param name="reader">The reader positioned on an XML element that represents the model element.</param>
		protected override void ReadPropertiesFromAttributes(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, XmlReader reader)
		{
			base.ReadPropertiesFromAttributes(serializationContext, element, reader);

			var instance = element as AutomationSettingsSchema;
			Debug.Assert(instance != null, "Expecting an instance of AutomationSettingsSchema");

			// Each attribute is read only while the context has no failure, so the first error
			// stops any further property assignment.
			if (!serializationContext.Result.Failed)
			{
				var attribValue = PatternModelSerializationHelper.Instance.ReadAttribute(serializationContext, element, reader, "automationType");
				// A missing attribute leaves the property at its default value. The same applies
				// to the settings and classification attributes below.
				if (attribValue != null)
				{
					string attribScanResult;
					if (Microsoft.VisualStudio.Modeling.SerializationUtilities.TryGetValue<string>(serializationContext, attribValue, out attribScanResult))
					{
						instance.AutomationType = attribScanResult;
					}
					else
					{
						// A value that cannot be converted is reported and dropped, and the
						// property keeps its current value. The read does not fail.
						PatternModelSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, @"automationType", typeof(string), attribValue);
					}
				}
			}

			if (!serializationContext.Result.Failed)
			{
				var attribValue = PatternModelSerializationHelper.Instance.ReadAttribute(serializationContext, element, reader, "settings");
				if (attribValue != null)
				{
					string attribScanResult;
					if (Microsoft.VisualStudio.Modeling.SerializationUtilities.TryGetValue<string>(serializationContext, attribValue, out attribScanResult))
					{
						// Settings is set through its DomainPropertyInfo rather than a typed
						// setter, so the value is stored as a raw property value, matching the
						// read-back in WritePropertiesAsAttributes.
						var settingsProperty = instance.Partition.DomainDataDirectory.GetDomainProperty(AutomationSettingsSchema.SettingsDomainPropertyId);
						Debug.Assert(settingsProperty != null, "Cannot get DomainPropertyInfo for AutomationSettingsSchema.Settings!");
						settingsProperty.SetValue(instance, attribScanResult);
					}
					else
					{
						PatternModelSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, @"settings", typeof(string), attribValue);
					}
				}
			}

			if (!serializationContext.Result.Failed)
			{
				var attribValue = PatternModelSerializationHelper.Instance.ReadAttribute(serializationContext, element, reader, "classification");
				if (attribValue != null)
				{
					AutomationSettingsClassification attribScanResult;
					// The text is converted to the enum through the modeling library. An unknown
					// name is reported below and does not set a value.
					if (Microsoft.VisualStudio.Modeling.SerializationUtilities.TryGetValue<AutomationSettingsClassification>(serializationContext, attribValue, out attribScanResult))
					{
						instance.Classification = attribScanResult;
					}
					else
					{
						PatternModelSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, @"classification", typeof(AutomationSettingsClassification), attribValue);
					}
				}
			}
		}

		/// <summary>
		/// Tries to create a new instance of the model element type.
		/// </summary>
		/// <param name="serializationContext">A serialization context.</param>
		/// <param name="reader">The XmlReader used to read the XML element.</param>
		/// <param name="partition">The partition where the model element will be created.</param>
		/// <returns>
		/// A new model element instance if creation was successful (optional).
		/// </returns>
		public override Microsoft.VisualStudio.Modeling.ModelElement TryCreateInstance(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, XmlReader reader, Microsoft.VisualStudio.Modeling.Partition partition)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(reader != null);
			if (reader == null) throw new ArgumentNullException("reader");
			Debug.Assert(partition != null);
			if (partition == null) throw new ArgumentNullException("partition");

			Microsoft.VisualStudio.Modeling.ModelElement instance = null;

			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				string localName = reader.LocalName;

				// The element's own tag creates this type directly. Any other tag is looked up
				// among the concrete derived classes, and the matching serializer creates that
				// type.
				if (string.Compare(localName, this.XmlTagName, StringComparison.CurrentCulture) == 0)
				{
					instance =
						this.CreateInstance(
							serializationContext,
							reader,
							partition);
				}
				else
				{
					// The lookup table is built on first use and cached until Reset clears it, so
					// it reflects the serializers registered at that moment.
					if (derivedClasses == null)
					{
						this.ConstructDerivedClassesLookupTable(
							serializationContext,
							partition.DomainDataDirectory);
					}
					Debug.Assert(derivedClasses != null);

					Microsoft.VisualStudio.Modeling.DomainClassInfo domainClassInfo = null;
					// A tag that is neither this type's nor a registered derived class's returns
					// null, which tells the caller this serializer does not handle the element.
					if (derivedClasses.TryGetValue(localName, out domainClassInfo) && domainClassInfo != null)
					{
						var cacheSerializer = serializationContext.Directory.GetSerializer(domainClassInfo.Id) as AutomationSettingsSchemaSerializer;
						Debug.Assert(cacheSerializer != null, "Cannot find serializer for " + domainClassInfo.Name + "!");
						instance = cacheSerializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}

			return instance;
		}

		/// <summary>
		/// Creates a new instance of the model element type.
		/// </summary>
		/// <param name="serializationContext">A serialization context.</param>
		/// <param name="reader">The XmlReader used to read the XML element.</param>
		/// <param name="partition">The partition where the model element will be created.</param>
		/// <returns>
		/// A new model element instance.
		/// </returns>
		protected override Microsoft.VisualStudio.Modeling.ModelElement CreateInstance(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, XmlReader reader, Microsoft.VisualStudio.Modeling.Partition partition)
		{
			var idValue = reader.GetAttribute("Id");
			Guid idGuid;
			try
			{
				// A missing or empty Id does not stop loading. A fresh Guid is generated and the
				// missing Id is reported, so references to this element written elsewhere cannot
				// be resolved against it.
				if (string.IsNullOrEmpty(idValue))
				{
					idGuid = Guid.NewGuid();
					PatternModelSerializationBehaviorSerializationMessages.MissingId(serializationContext, reader, idGuid);
				}
				else
				{
					// This throws FormatException or OverflowException for text that is not a
					// Guid. The handlers below report it and return null, so no element is
					// created.
					idGuid = new Guid(idValue);
				}

				return new AutomationSettingsSchema(
							partition,
							new Microsoft.VisualStudio.Modeling.PropertyAssignment(
								Microsoft.VisualStudio.Modeling.ElementFactory.IdPropertyAssignment,
								idGuid));
			}
			catch (ArgumentNullException)
			{
				PatternModelSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(Guid), idValue);
			}
			catch (FormatException)
			{
				PatternModelSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(Guid), idValue);
			}
			catch (OverflowException)
			{
				PatternModelSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(Guid), idValue);
			}

			// Reached only after one of the catch blocks; null tells the caller that no element
			// was created.
			return null;
		}

		#region ConstructDerivedClassesLookupTable Helper

		private void ConstructDerivedClassesLookupTable(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.DomainDataDirectory domainDataDirectory)
		{
			// The table may be built only once per Reset; the caller checks for null before
			// calling.
			Debug.Assert(this.derivedClasses == null);
			this.derivedClasses =
				new Dictionary<string, Microsoft.VisualStudio.Modeling.DomainClassInfo>(StringComparer.CurrentCulture);

			var domainClassInfo = domainDataDirectory.GetDomainClass(AutomationSettingsSchema.DomainClassId);
			Debug.Assert(domainClassInfo != null, "Cannot find DomainClassInfo for ModelRoot!");

			var listOfDrivedClasses = domainClassInfo.AllDescendants;
			if (listOfDrivedClasses != null)
			{
				foreach (Microsoft.VisualStudio.Modeling.DomainClassInfo subClass in listOfDrivedClasses)
				{
					var subClassType = subClass.ImplementationClass;
					// Abstract classes are skipped because no instance of them can be created from
					// a tag.
					if (!subClassType.IsAbstract)
					{
						var serializer = serializationContext.Directory.GetSerializer(subClass.Id);
						if (serializer != null)
						{
							string xmlTagName = serializer.XmlTagName;
							if (!string.IsNullOrEmpty(xmlTagName))
							{
								// Two derived classes sharing one tag name would make Add throw,
								// so each tag must map to a single class.
								Debug.Assert(!derivedClasses.ContainsKey(xmlTagName));
								this.derivedClasses.Add(xmlTagName, subClass);
							}
						}
					}
				}
			}
		}
		#endregion

		/// <summary>
		/// Tries to create a new instance of the moniker.
		/// </summary>
		/// <param name="serializationContext">A serialization context.</param>
		/// <param name="reader">The XmlReader used to read the XML element.</param>
		/// <param name="sourceRolePlayer">The original instance, that will be 
		///<br />turned into a moniker.</param>
		/// <param name="relDomainClassId">
		/// The relationship (types) that store the moniker. For instance, a model can store
		/// a moniker as a PrimaryLink, but not as a TargetLink. When a model does that, it looks
		/// for a serializer matching the right relationship.
		/// </param>
		/// <param name="partition">The partition where the Moniker will be created.</param>
		/// <returns>A new model element moniker if creation was successful (optional).</returns>
		/// <remarks>
		/// This method must be implemented, as Moniker instances constitute one of the two main
		/// use-cases for DomainClassXmlSerializer implementations.
		/// </remarks>
		public override Microsoft.VisualStudio.Modeling.Moniker TryCreateMonikerInstance(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, XmlReader reader, Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, Guid relDomainClassId, Microsoft.VisualStudio.Modeling.Partition partition)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(reader != null);
			if (reader == null) throw new ArgumentNullException("reader");
			Debug.Assert(sourceRolePlayer != null);
			if (sourceRolePlayer == null) throw new ArgumentNullException("sourceRolePlayer");
			Debug.Assert(partition != null);
			if (partition == null) throw new ArgumentNullException("partition");

			Microsoft.VisualStudio.Modeling.Moniker moniker = null;

			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				string localName = reader.LocalName;

				// The moniker tag is matched with a culture-sensitive comparison, as is the table
				// lookup below, so the tag text must match exactly.
				if (string.Compare(localName, MonikerTagName, StringComparison.CurrentCulture) == 0)
				{
					moniker =
						this.CreateMonikerInstance(
							serializationContext,
							reader,
							sourceRolePlayer,
							relDomainClassId,
							partition);
				}
				else
				{
					if (derivedClassMonikers == null)
					{
						this.ConstructDerivedClassMonikersLookupTable(
							serializationContext,
							partition.DomainDataDirectory);
					}
					Debug.Assert(derivedClassMonikers != null);

					Microsoft.VisualStudio.Modeling.DomainClassInfo domainClassInfo = null;
					if (derivedClassMonikers.TryGetValue(localName, out domainClassInfo) && domainClassInfo != null)
					{
						var cacheSerializer = serializationContext.Directory.GetSerializer(domainClassInfo.Id) as AutomationSettingsSchemaSerializer;
						Debug.Assert(cacheSerializer != null, "Cannot find serializer for " + domainClassInfo.Name + "!");
						moniker = cacheSerializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
				}
			}

			return moniker;
		}

		/// <summary>
		/// Tries to create a new instance of the moniker.
		/// </summary>
		/// <param name="serializationContext">A serialization context.</param>
		/// <param name="reader">The XmlReader used to read the XML element.</param>
		/// <param name="sourceRolePlayer">The original instance, that will be 
		///<br />turned into a moniker.</param>
		/// <param name="relDomainClassId">
		/// The relationship (types) that store the moniker. For instance, a model can store
		/// a moniker as a PrimaryLink, but not as a TargetLink. When a model does that, it looks
		/// for a serializer matching the right relationship.
		/// </param>
		/// <param name="partition">The partition where the Moniker will be created.</param>
		/// <returns>A new model element moniker if creation was successful (optional).</returns>
		/// <remarks>
		/// This method must be implemented, as Moniker instances constitute one of the two main
		/// use-cases for DomainClassXmlSerializer implementations.
		/// </remarks>
		protected override Microsoft.VisualStudio.Modeling.Moniker CreateMonikerInstance(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, XmlReader reader, Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, Guid relDomainClassId, Microsoft.VisualStudio.Modeling.Partition partition)
		{
			string monikerQualifier = PatternModelSerializationHelper.Instance.ReadAttribute(serializationContext, sourceRolePlayer, reader, MonikerAttributeName);
			// A missing or empty Id attribute yields no moniker and records an error instead of
			// throwing.
			if (string.IsNullOrEmpty(monikerQualifier))
			{
				PatternModelSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, MonikerAttributeName);
				return null;
			}

			try
			{
				Guid monikerGuid = new Guid(monikerQualifier);
				// The Guid is rewritten in "D" format so that it matches the text from
				// CalculateQualifiedName. For example, "{AABBCCDD-...}" and "aabbccdd-..." both
				// become the same key.
				monikerQualifier = monikerGuid.ToString("D", System.Globalization.CultureInfo.CurrentCulture);

				// Create Moniker
				var moniker = new Microsoft.VisualStudio.Modeling.Moniker(new Microsoft.VisualStudio.Modeling.MonikerKey(monikerQualifier, relDomainClassId, AutomationSettingsSchema.DomainClassId, partition.Store), partition.Store);
				// The location, line and column are kept on the moniker so that a reference that
				// cannot be resolved can be reported at its place in the file.
				moniker.Location = serializationContext.Location;
				var lineInfo = reader as IXmlLineInfo;
				if (lineInfo != null)
				{
					moniker.Line = lineInfo.LineNumber;
					moniker.Column = lineInfo.LinePosition;
				}
				return moniker;
			}
			catch (FormatException)
			{
				PatternModelSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, MonikerAttributeName, typeof(Guid), monikerQualifier);
				return null;
			}
			catch (OverflowException)
			{
				PatternModelSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, MonikerAttributeName, typeof(Guid), monikerQualifier);
				return null;
			}
		}

		#region ConstructDerivedClassMonikersLookupTable Helper

		private void ConstructDerivedClassMonikersLookupTable(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.DomainDataDirectory domainDataDirectory)
		{
			Debug.Assert(this.derivedClassMonikers == null);
			this.derivedClassMonikers =
				new Dictionary<string, Microsoft.VisualStudio.Modeling.DomainClassInfo>(StringComparer.CurrentCulture);

			var domainClassInfo = domainDataDirectory.GetDomainClass(AutomationSettingsSchema.DomainClassId);
			Debug.Assert(domainClassInfo != null, "Cannot find DomainClassInfo for ModelRoot!");

			// Unlike the element table, abstract classes are included here, because a moniker only
			// refers to an element and does not create one.
			var listOfDrivedClasses = domainClassInfo.AllDescendants;
			if (listOfDrivedClasses != null)
			{
				foreach (Microsoft.VisualStudio.Modeling.DomainClassInfo subClass in listOfDrivedClasses)
				{
					var serializer = serializationContext.Directory.GetSerializer(subClass.Id);
					if (serializer != null)
					{
						string previousMonikerTagName = serializer.MonikerTagName;
						if (!string.IsNullOrEmpty(previousMonikerTagName))
						{
							Debug.Assert(!derivedClassMonikers.ContainsKey(previousMonikerTagName));
							this.derivedClassMonikers.Add(previousMonikerTagName, subClass);
						}
					}
				}
			}
		}
		#endregion

		/// <summary>
		/// Writes the current element as a moniker to the provided writer.
		/// </summary>
		/// <param name="serializationContext">A serialization context.</param>
		/// <param name="element">The element that is turned into a moniker.</param>
		/// <param name="writer">The writer that writes the moniker.</param>
		/// <param name="sourceRolePlayer">The original instance, that will be
		/// turned into a moniker.</param>
		/// <param name="relSerializer">
		/// The relationship (types) that store the moniker. For instance, a model can store
		/// a moniker as a PrimaryLink, but not as a TargetLink. When a model does that, it looks
		/// for a serializer matching the right relationship.
		/// </param>
		public override void WriteMoniker(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlWriter writer, Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer relSerializer)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(element != null);
			if (element == null) throw new ArgumentNullException("element");
			Debug.Assert(writer != null);
			if (writer == null) throw new ArgumentNullException("writer");
			Debug.Assert(sourceRolePlayer != null);
			if (sourceRolePlayer == null) throw new ArgumentNullException("sourceRolePlayer");
			Debug.Assert(relSerializer != null);
			if (relSerializer == null) throw new ArgumentNullException("relSerializer");

			// The qualified name must be the text that CreateMonikerInstance rebuilds from the Id
			// attribute, or the reference will not resolve on load.
			string qualifiedName = this.CalculateQualifiedName(serializationContext.Directory, element);
			Debug.Assert(!string.IsNullOrEmpty(qualifiedName));

			writer.WriteStartElement(this.MonikerTagName);
			PatternModelSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, MonikerAttributeName, qualifiedName);
			writer.WriteEndElement();
		}

		/// <summary>Serializes the current element to a writer.</summary>
		/// <param name="serializationContext">A serialization context.</param>
		/// <param name="element">The model element to serialize.</param>
		/// <param name="writer">The writer used to store the serialized output.</param>
		/// <param name="rootElementSettings">Use this instance to retrieve the values needed to write the root element. May be null when not writing the root element.</param>
		/// <remarks>
		/// How and where a subclass of this one serializes its properties depends on what their serializers do.
		/// Let these serializers know whether to write elements or attributes and, for elements, the
		/// name to use.
		/// </remarks>
		public override void Write(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, XmlWriter writer, Microsoft.VisualStudio.Modeling.RootElementSettings rootElementSettings)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(element != null);
			if (element == null) throw new ArgumentNullException("element");
			Debug.Assert(writer != null);
			if (writer == null) throw new ArgumentNullException("writer");

			// Only the root element is written with the target namespace and the namespace
			// declarations of the domain models. Nested elements inherit the namespace.
			if (rootElementSettings != null && !string.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
			{
				// Write the root node.
				writer.WriteStartElement(this.XmlTagName, rootElementSettings.SchemaTargetNamespace);
				Microsoft.VisualStudio.Modeling.SerializationUtilities.WriteDomainModelNamespaces(
					serializationContext.Directory,
					writer,
					rootElementSettings.SchemaTargetNamespace);
			}
			else
			{
				writer.WriteStartElement(this.XmlTagName);
			}

			if (rootElementSettings != null)
			{
				if(rootElementSettings.Version!=null)
					writer.WriteAttributeString(
						"dslVersion",
						rootElementSettings.Version.ToString(4));
			}

			// The Id is always written in "D" format, the same text that monikers use, so
			// references match after a reload.
			writer.WriteAttributeString(
				"Id",
				element.Id.ToString("D", System.Globalization.CultureInfo.CurrentCulture));

			this.WritePropertiesAsAttributes(serializationContext, element, writer);

			// Extensions are written only for the root element. The reader, however, looks for
			// them on every element it reads.
			if (rootElementSettings != null && !serializationContext.Result.Failed)
			{
				PatternModelSerializationHelper.Instance.WriteExtensions(serializationContext, element, writer);
			}

			if (!serializationContext.Result.Failed)
			{
				this.WriteElements(serializationContext, element, writer);
			}

			writer.WriteEndElement();
		}

		/// <summary>
		/// Writes the properties of <see cref="AutomationSettingsSchema"/>
		/// onto the current element.
		/// </summary>
		/// <param name="serializationContext">A serialization context.</param>
		/// <param name="element">The model element to serialize.</param>
		/// <param name="writer">The writer used to store the serialized output.</param>
		protected override void WritePropertiesAsAttributes(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, XmlWriter writer)
		{
			base.WritePropertiesAsAttributes(serializationContext, element, writer);

			var instance = element as AutomationSettingsSchema;
			Debug.Assert(instance != null, "Expecting an instance of AutomationSettingsSchema");

			string attribValue;
			if (!serializationContext.Result.Failed)
			{
				attribValue = instance.AutomationType;
				if (!serializationContext.Result.Failed)
				{
					// Null and empty strings are both left out. On reading, a missing attribute
					// leaves the property at its default, so an empty value is not preserved as
					// empty.
					if (attribValue != null && attribValue.Length > 0)
						PatternModelSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, "automationType", attribValue);
				}
			}

			if (!serializationContext.Result.Failed)
			{
				var settingsProperty = instance.Partition.DomainDataDirectory.GetDomainProperty(AutomationSettingsSchema.SettingsDomainPropertyId);
				Debug.Assert(settingsProperty != null, "Cannot get DomainPropertyInfo for AutomationSettingsSchema.Settings!");
				attribValue = (string)settingsProperty.GetValue(instance);
				if (!serializationContext.Result.Failed)
				{
					if (attribValue != null && attribValue.Length > 0)
						PatternModelSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, "settings", attribValue);
				}
			}

			if (!serializationContext.Result.Failed)
			{
				AutomationSettingsClassification propertyValue = instance.Classification;
				attribValue = Microsoft.VisualStudio.Modeling.SerializationUtilities.GetString(serializationContext, propertyValue);
				if (!serializationContext.Result.Failed)
				{
					// "General" is treated as the default classification and is left out unless
					// defaults are requested. A reader that finds no classification attribute
					// keeps the property default, so the two must stay the same.
					if (
						serializationContext.WriteOptionalPropertiesWithDefaultValue ||
						string.CompareOrdinal(attribValue, @"General") != 0)
					{
						PatternModelSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, "classification", attribValue);
					}
				}
			}
		}

		/// <summary>
		/// Calculates a qualified string that is to be used as a
		/// unique name identifier in Moniker tags. This will be automatically
		/// called whenever the model is written. Therefore, this is one of the main
		/// elements that decide how element references survive model changes.
		/// </summary>
		public override string CalculateQualifiedName(Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory directory, Microsoft.VisualStudio.Modeling.ModelElement element)
		{
			Debug.Assert(directory != null);
			if (directory == null) throw new ArgumentNullException("directory");
			Debug.Assert(element != null);
			if (element == null) throw new ArgumentNullException("element");

			var instance = element as AutomationSettingsSchema;
			Debug.Assert(instance != null, "Expecting an instance of AutomationSettingsSchema!");

			// Note: MonikerAttribute must be unique within a single relationship type.
			// For instance, a model can have two "LinkedTo" monikers and a "PartOf" moniker.
			// The "LinkedTo" monikers must be unique. There can be one more "PartOf" moniker
			// with the exact same moniker attribute.
			// Most people use Guids to make sure they are unique.
			return instance.Id.ToString("D", System.Globalization.CultureInfo.CurrentCulture);
		}

		/// <summary>
		/// Gets the moniker qualifier for the given model element (for example, the ID)
		/// Used for error messages and help diagnosability of the serializer.
		/// </summary>
		/// <param name="directory">The directory.</param>
		/// <param name="element">The element.</param>
		/// <returns>
		/// The name of the moniker qualifier for the given element.
		/// </returns>
		public override string GetMonikerQualifier(Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory directory, Microsoft.VisualStudio.Modeling.ModelElement element)
		{
			Debug.Assert(directory != null);
			if (directory == null) throw new ArgumentNullException("directory");
			Debug.Assert(element != null);
			if (element == null) throw new ArgumentNullException("element");

			// An empty qualifier is always returned, so diagnostics for this type show no element
			// name.
			return string.Empty;
		}
	}
}
