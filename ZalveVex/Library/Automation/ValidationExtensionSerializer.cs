namespace ZalveVex.Library.Automation
{
	using System;
	using System.Diagnostics;
	using System.Globalization;
	using System.Xml.Serialization;
	using System.Xml;
	using System.IO;
	using System.Collections.Generic;
	using Microsoft.VisualStudio.Modeling;
	using Microsoft.VisualStudio.Modeling.Diagrams;

	/// <summary>
	/// Serializes the ValidationExtension class.
	/// In order to customize the serialization/deserialization behavior, directly modify this file.
	/// For additional information, please look at http://msdn.microsoft.com/en-us/library/bb895376.aspx
	/// </summary>
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	internal class ValidationExtensionSerializer : ExtensionElementSerializer
	{
		/// <summary>
		/// These tables map derived XML tag names to their domain classes. They are built lazily
		/// and discarded by Reset.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClasses;
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;
		
		#region Reset
		/// <summary>
		/// Resets the instance. Call this if your code may modify the serializer itself. This method clears any cached state within the serializer.
		/// </summary>
		public override void Reset()
		{
			base.Reset();
			
			// Clearing the caches forces both lookup tables to be rebuilt against the directory
			// that is current at the next read.
			this.derivedClasses = null;
			this.derivedClassMonikers = null;
		}
		#endregion

		#region Element
		/// <summary>
		/// Gets the XML tag name to serialize the ValidationExtension class to.
		/// </summary>
		public override string XmlTagName
		{
			[DebuggerStepThrough]
			get { return "validationExtension"; /* do not change this to something different. this is what the DSL Tools expect */ }
		}

		/// <summary>
		/// Gets the XML tag name to serialize ValidationExtension to when serializing monikers.
		/// </summary>
		public override string MonikerTagName
		{
			[DebuggerStepThrough]
			get { return "validationExtensionMoniker"; /* do not change this to something different. this is what the DSL Tools expect */ }
		}

		/// <summary>
		/// Gets the name of the attribute that serializes the "Name" property when serializing monikers.
		/// </summary>
		public override string MonikerAttributeName
		{
			[DebuggerStepThrough]
			get { return "Id"; /* do not change this to something different. this is what the DSL Tools expect */ }
		}
		#endregion

		#region Read
		/// <summary>
		/// De-Serializes the ValidationExtension element.
		/// </summary>
		/// <param name="serializationContext">Defines the current context of the serializer.</param>
		/// <param name="element">The element into which the serialized data should be stored.</param>
		/// <param name="reader">The XmlReader to read from.</param>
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
			
			// Attributes must be read while the reader is still on the start tag; moving to the
			// children first would make them unreachable.
			this.ReadPropertiesFromAttributes(serializationContext, element, reader);

			if (!serializationContext.Result.Failed)
			{
				if (!reader.IsEmptyElement)
				{
					// Extensions are read before the regular child elements, mirroring Write,
					// which emits them first.
					SerializationUtilities.SkipToFirstChild(reader);

					LibrarySerializationHelper.Instance.ReadExtensions(serializationContext, element, reader);

					// The loop stops on failure, at end of file, or at the first node that is not
					// an element, such as the closing tag.
					while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
					{
						this.ReadElements(serializationContext, element, reader);

						if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
						{
							// Anything ReadElements leaves unconsumed is unknown. It is reported
							// and skipped so the loop always advances instead of spinning on the
							// same element.
							LibrarySerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
							
							SerializationUtilities.Skip(reader);
						}
					}
				}
			}

			// ensure that the reader has moved past this element!
			SerializationUtilities.Skip(reader);
		}

		/// <summary>
		/// De-Serializes the properties of this model element from the attributes of this XmlReader.
		/// </summary>
		/// <param name="serializationContext">Defines the current context of the serializer.</param>
		/// <param name="element">The element into which the serialized data should be stored.</param>
		/// <param name="reader">The XmlReader to read from.</param>
		protected override void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			base.ReadPropertiesFromAttributes(serializationContext, element, reader);

			var instance = element as ValidationExtension;
			Debug.Assert(instance != null, "Expecting an instance of ValidationExtension");

			if (!serializationContext.Result.Failed)
			{
				// A missing attribute leaves the property at its current value. An unparsable
				// value is reported as ignored and does not fail the load.
				string serializedValidationExecution = LibrarySerializationHelper.Instance.ReadAttribute(serializationContext, element, reader, "validationExecution");
				if (serializedValidationExecution != null)
				{
					String validationExecution;
					if (SerializationUtilities.TryGetValue<String>(serializationContext, serializedValidationExecution, out validationExecution))
					{
						instance.ValidationExecution = validationExecution;
					}
					else
					{
						LibrarySerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "validationExecution", typeof(String), serializedValidationExecution);
					}
				}
			}
			if (!serializationContext.Result.Failed)
			{
				// An absent attribute keeps the default, which matches Write omitting "false".
				string serializedValidationOnBuild = LibrarySerializationHelper.Instance.ReadAttribute(serializationContext, element, reader, "validationOnBuild");
				if (serializedValidationOnBuild != null)
				{
					Boolean validationOnBuild;
					if (SerializationUtilities.TryGetValue<Boolean>(serializationContext, serializedValidationOnBuild, out validationOnBuild))
					{
						instance.ValidationOnBuild = validationOnBuild;
					}
					else
					{
						LibrarySerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "validationOnBuild", typeof(Boolean), serializedValidationOnBuild);
					}
				}
			}
			if (!serializationContext.Result.Failed)
			{
				string serializedValidationOnSave = LibrarySerializationHelper.Instance.ReadAttribute(serializationContext, element, reader, "validationOnSave");
				if (serializedValidationOnSave != null)
				{
					Boolean validationOnSave;
					if (SerializationUtilities.TryGetValue<Boolean>(serializationContext, serializedValidationOnSave, out validationOnSave))
					{
						instance.ValidationOnSave = validationOnSave;
					}
					else
					{
						LibrarySerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "validationOnSave", typeof(Boolean), serializedValidationOnSave);
					}
				}
			}
			if (!serializationContext.Result.Failed)
			{
				string serializedValidationOnMenu = LibrarySerializationHelper.Instance.ReadAttribute(serializationContext, element, reader, "validationOnMenu");
				if (serializedValidationOnMenu != null)
				{
					Boolean validationOnMenu;
					if (SerializationUtilities.TryGetValue<Boolean>(serializationContext, serializedValidationOnMenu, out validationOnMenu))
					{
						instance.ValidationOnMenu = validationOnMenu;
					}
					else
					{
						LibrarySerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "validationOnMenu", typeof(Boolean), serializedValidationOnMenu);
					}
				}
			}
			if (!serializationContext.Result.Failed)
			{
				// An absent attribute leaves the property unchanged, so both null and empty values
				// round-trip as absent.
				string serializedValidationOnCustomEvent = LibrarySerializationHelper.Instance.ReadAttribute(serializationContext, element, reader, "validationOnCustomEvent");
				if (serializedValidationOnCustomEvent != null)
				{
					String validationOnCustomEvent;
					if (SerializationUtilities.TryGetValue<String>(serializationContext, serializedValidationOnCustomEvent, out validationOnCustomEvent))
					{
						instance.ValidationOnCustomEvent = validationOnCustomEvent;
					}
					else
					{
						LibrarySerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "validationOnCustomEvent", typeof(String), serializedValidationOnCustomEvent);
					}
				}
			}
		}

		/// <summary>
		/// Tries to create a new instance of the ValidationExtension element from the given reader. The reader will be positioned at
		/// the start of the XML element to process. The reader's position must not be changed.
		/// </summary>
		/// <param name="serializationContext">Defines the current context of the serializer.</param>
		/// <param name="reader">The reader.</param>
		/// <param name="partition">The partition in which to create the element.</param>
		/// <returns>The new instance or null, if the element type(s) from the <paramref name="reader"/> cannot be handled.</returns>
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

			ModelElement instance = null;
			
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				string localName = reader.LocalName;

				// Only the local name is compared, so the namespace prefix does not matter; a tag
				// that is neither this class nor a known descendant returns null.
				if (string.Compare(localName, this.XmlTagName, StringComparison.CurrentCulture) == 0)
				{
					instance = this.CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					// Are there any subclasses serializers for us to consider
					if (this.derivedClasses == null)
					{
						// The table is built only on the first tag that is not this class's own,
						// then reused until Reset clears it.
						this.ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					}

					Debug.Assert(this.derivedClasses != null);

					DomainClassInfo derivedClassInfo = null;
					if (this.derivedClasses.TryGetValue(localName, out derivedClassInfo) &&
						derivedClassInfo != null)
					{
						// Creation is handed to the derived class's serializer so that the element
						// gets the derived type; that serializer must itself derive from
						// ValidationExtensionSerializer.
						ValidationExtensionSerializer derivedClassSerializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id) as ValidationExtensionSerializer;
						Debug.Assert(derivedClassSerializer != null, "Cannot find serializer for " + derivedClassInfo.Name +  "!");

						instance = derivedClassSerializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}

			return instance;
		}

		/// <summary>
		/// Creates a new instance of this model element from the document data.
		/// </summary>
		/// <param name="serializationContext">Defines the current context of the serializer.</param>
		/// <param name="reader">The XmlReader to read from.</param>
		/// <param name="partition">The partition in which to create the instance.</param>
		/// <returns>The model element as an instance of ValidationExtension.</returns>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			// try to get the attribute for "Id" so we can construct the instance with from the start.
			string uniqueIdentifier = reader.GetAttribute(MonikerAttributeName);

			Guid newId;
			ModelElement instance;

			try
			{
				// A missing Id is not an error. A new Guid is generated and a warning is logged,
				// so the element loads but gets a different Id on every load until it is saved.
				if (string.IsNullOrEmpty(uniqueIdentifier))
				{
					newId = Guid.NewGuid();

					LibrarySerializationBehaviorSerializationMessages.MissingId(serializationContext, reader, newId);
				}
				else
				{
					// A malformed Id throws here; the handlers below report it and return null, so
					// no element is created in the store.
					newId = new Guid(uniqueIdentifier);
				}

				instance = new ValidationExtension(partition, new PropertyAssignment(ElementFactory.IdPropertyAssignment, newId));
			}
			catch (ArgumentNullException)
			{
				LibrarySerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(Guid), uniqueIdentifier);

				return null;
			}
			catch (FormatException)
			{
				LibrarySerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(Guid), uniqueIdentifier);

				return null;
			}
			catch (OverflowException)
			{
				LibrarySerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(Guid), uniqueIdentifier);

				return null;
			}

			return instance;
		}

		/// <summary>
		/// Constructs the lookup table of the derived classes.
		/// </summary>
		/// <param name="serializationContext">Defines the current context of the serializer.</param>
		/// <param name="domainDataDirectory">Defines the meta model metadata repository.</param>
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			Debug.Assert(this.derivedClasses == null);

			this.derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);

			DomainClassInfo domainClassInfo = domainDataDirectory.GetDomainClass(ValidationExtension.DomainClassId);
			Debug.Assert(domainClassInfo != null, "Cannot find DomainClassInfo for ModelRoot!");

			var possibleDerivedClasses = domainClassInfo.AllDescendants;

			if (possibleDerivedClasses != null)
			{
				foreach (DomainClassInfo derivedClass in possibleDerivedClasses)
				{
					Type classType = derivedClass.ImplementationClass;

					// Abstract descendants are left out of the element table because no instance
					// of them can be created from XML. The moniker table below keeps them, since a
					// reference may name any descendant.
					if (!classType.IsAbstract)
					{
						// IMPORTANT: this happens not only for non-abstract classes, but also for classes that cannot be instantiated
						// like when they are hidden by an explicit model reference to the same namespace
						DomainClassXmlSerializer serializerForClass = serializationContext.Directory.GetSerializer(derivedClass.Id);

						if (serializerForClass != null)
						{
							string xmlTagName = serializerForClass.XmlTagName;
							if (!string.IsNullOrEmpty(xmlTagName))
							{
								// Two descendants sharing a tag name would make Add throw, so tag
								// names must be unique across the hierarchy.
								Debug.Assert(!this.derivedClasses.ContainsKey(xmlTagName));
								this.derivedClasses.Add(xmlTagName, derivedClass);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Tries to create a new instance of the ValidationExtension element from the given reader. The reader will be positioned at
		/// the start of the XML element to process. The reader's position must not be changed.
		/// </summary>
		/// <param name="serializationContext">Defines the current context of the serializer.</param>
		/// <param name="reader">The reader.</param>
		/// <param name="sourceRolePlayer">Defines one end of the relationship to create.</param>
		/// <param name="relDomainClassId">Defines which relationship the serializer is creating.</param>
		/// <param name="partition">The partition in which to create the element.</param>
		/// <returns>The new instance or null, if the element type from the reader cannot be handled.</returns>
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

			Moniker monikerInstance = null;
			
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				string localName = reader.LocalName;

				if (string.Compare(localName, this.MonikerTagName, StringComparison.CurrentCulture) == 0)
				{
					monikerInstance = this.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				else
				{
					// Are there any subclasses serializers for us to consider
					if (this.derivedClassMonikers == null)
					{
						// Built lazily on the first foreign moniker tag and reused until Reset.
						this.ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
					}

					Debug.Assert(this.derivedClassMonikers != null);

					DomainClassInfo derivedClassInfo = null;
					if (this.derivedClassMonikers.TryGetValue(localName, out derivedClassInfo) &&
						derivedClassInfo != null)
					{
						ValidationExtensionSerializer derivedClassSerializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id) as ValidationExtensionSerializer;
						Debug.Assert(derivedClassSerializer != null, "Cannot find serializer for " + derivedClassInfo.Name + "!");

						// The derived serializer builds the moniker so that the key carries its
						// own class id.
						monikerInstance = derivedClassSerializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
				}
			}

			return monikerInstance;
		}

		/// <summary>
		/// Creates a moniker instance from the document data.
		/// </summary>
		/// <param name="serializationContext">Defines the current context of the serializer.</param>
		/// <param name="reader">The XmlReader to read from.</param>
		/// <param name="sourceRolePlayer">Defines one end of the relationship to create.</param>
		/// <param name="relDomainClassId">Defines which relationship the serializer is creating.</param>
		/// <param name="partition">The partition in which to create the instance.</param>
		/// <returns>The model element as an instance of ValidationExtension.</returns>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			// The Id is read through the helper against the source role player rather than the
			// moniker element itself. A missing or empty value is reported and yields null, so the
			// relationship is not created.
			string uniqueIdentifier = LibrarySerializationHelper.Instance.ReadAttribute(serializationContext, sourceRolePlayer, reader, MonikerAttributeName);
			if (string.IsNullOrEmpty(uniqueIdentifier))
			{
				LibrarySerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, MonikerAttributeName);
				return null;
			}

			try
			{
				// Is the moniker really a GUID? Or are we deserializing a file written with the old format?
				Guid id = new Guid(uniqueIdentifier);
				// Always reformat ID to canonical format
				uniqueIdentifier = id.ToString("D", CultureInfo.CurrentCulture);
				
				// The key combines the Id, the relationship being read and the ValidationExtension
				// class id, so the same Id under two different relationships gives two distinct
				// monikers.
				var monikerInstance = new Moniker(new MonikerKey(uniqueIdentifier, relDomainClassId, ValidationExtension.DomainClassId, partition.Store), partition.Store);
				monikerInstance.Location = serializationContext.Location;
				
				IXmlLineInfo lineInfo = reader as IXmlLineInfo;
				if (lineInfo != null)
				{
					// Line and column are recorded only when the reader tracks positions; they let
					// an unresolved moniker be reported at its place in the file.
					monikerInstance.Line = lineInfo.LineNumber;
					monikerInstance.Column = lineInfo.LinePosition;
				}
				return monikerInstance;
			}
			catch (FormatException)
			{
				LibrarySerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, MonikerAttributeName, typeof(Guid), uniqueIdentifier);
				return null;
			}
			catch (OverflowException)
			{
				LibrarySerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, MonikerAttributeName, typeof(Guid), uniqueIdentifier);
				return null;
			}
		}

		/// <summary>
		/// Constructs the lookup table of the derived class monikers.
		/// </summary>
		/// <param name="serializationContext">Defines the current context of the serializer.</param>
		/// <param name="domainDataDirectory">Defines the meta model metadata repository.</param>
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			Debug.Assert(this.derivedClassMonikers == null);

			this.derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);

			DomainClassInfo domainClassInfo = domainDataDirectory.GetDomainClass(ValidationExtension.DomainClassId);
			Debug.Assert(domainClassInfo != null, "Cannot find DomainClassInfo for ModelRoot!");

			var possibleDerivedClasses = domainClassInfo.AllDescendants;

			if (possibleDerivedClasses != null)
			{
				foreach (DomainClassInfo derivedClass in possibleDerivedClasses)
				{
					// IMPORTANT: this happens not only for non-abstract classes, but also for classes that cannot be instantiated like
					// when they are hidden by an explicit model reference to the same namespace
					DomainClassXmlSerializer serializerForClass = serializationContext.Directory.GetSerializer(derivedClass.Id);

					if (serializerForClass != null)
					{
						string monikerTagName = serializerForClass.MonikerTagName;
						if (!string.IsNullOrEmpty(monikerTagName))
						{
							// As in the element table, a duplicate moniker tag name would make Add
							// throw.
							Debug.Assert(!this.derivedClassMonikers.ContainsKey(monikerTagName));
							this.derivedClassMonikers.Add(monikerTagName, derivedClass);
						}
					}
				}
			}
		}

		/// <summary>
		/// Serializes this instance as a moniker into the given writer using the given SerializationContext.
		/// </summary>
		/// <param name="serializationContext">Defines the current context of the serializer.</param>
		/// <param name="element">If available, the element to serialize.</param>
		/// <param name="writer">The XmlWriter to write to.</param>
		/// <param name="sourceRolePlayer">Defines one end of the relationship to create.</param>
		/// <param name="relSerializer">Defines which relationship the serializer has used for this moniker.</param>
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

			// The reference written here must match the form CreateMonikerInstance rebuilds, which
			// is the "D" formatted Id. Changing one side without the other leaves monikers
			// unresolvable on reload.
			string crossModelReference = this.CalculateQualifiedName(serializationContext.Directory, element);

			Debug.Assert(!string.IsNullOrEmpty(crossModelReference));

			writer.WriteStartElement(this.MonikerTagName);

			LibrarySerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, MonikerAttributeName, crossModelReference); 

			writer.WriteEndElement();
		}
		#endregion

		#region Write
		/// <summary>
		/// Serializes this instance into the given writer using the supplied SerializationContext.
		/// </summary>
		/// <param name="serializationContext">Defines the current context of the serializer.</param>
		/// <param name="element">The element to serialize.</param>
		/// <param name="writer">The XmlWriter to write to.</param>
		/// <param name="rootElementSettings">Defines the settings for root element.</param>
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

			// A namespace is written only for a root element with a target namespace; nested
			// writes emit a bare tag.
			if (rootElementSettings != null && !string.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
			{
				writer.WriteStartElement(this.XmlTagName, rootElementSettings.SchemaTargetNamespace);
				SerializationUtilities.WriteDomainModelNamespaces(serializationContext.Directory, writer, rootElementSettings.SchemaTargetNamespace);
			}
			else
			{
				writer.WriteStartElement(this.XmlTagName);
			}

			// ToString(4) needs all four version components, as in 1.0.0.0.
			if (rootElementSettings != null && rootElementSettings.Version != null)
				writer.WriteAttributeString("dslVersion", rootElementSettings.Version.ToString(4));

			// The Id is always written so that CreateInstance can restore the same identity and
			// monikers keep resolving.
			writer.WriteAttributeString(MonikerAttributeName, element.Id.ToString("D", CultureInfo.CurrentCulture));

			this.WritePropertiesAsAttributes(serializationContext, element, writer);

			// Extensions are written only when root settings are supplied, which keeps this
			// ordering in step with Read.
			if (rootElementSettings != null && !serializationContext.Result.Failed)
			{
				LibrarySerializationHelper.Instance.WriteExtensions(serializationContext, element, writer);
			}

			if (!serializationContext.Result.Failed)
			{
				this.WriteElements(serializationContext, element, writer);
			}

			writer.WriteEndElement();       // ValidationExtension
		}

		/// <summary>
		/// Serializes the properties of the model element as attributes using the supplied SerializationContext.
		/// </summary>
		/// <param name="serializationContext">Defines the current context of the serializer.</param>
		/// <param name="element">The element to serialize.</param>
		/// <param name="writer">The XmlWriter to write to.</param>
		protected override void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			base.WritePropertiesAsAttributes(serializationContext, element, writer);

			// properties that should be serialized as XML attributes
			var instance = element as ValidationExtension;
			Debug.Assert(instance != null, "Expecting an instance of ValidationExtension");
			
			if (!serializationContext.Result.Failed)
			{
				String validationExecution = instance.ValidationExecution;

				if (!serializationContext.Result.Failed)
				{
					// A null or empty execution mode is not written, so reading it back keeps the
					// property's existing value.
					if (!string.IsNullOrEmpty(validationExecution))
						LibrarySerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, "validationExecution", validationExecution);
				}
			}

			bool validationOnBuild;
			string serializedValidationOnBuild;
			if (!serializationContext.Result.Failed)
			{
				validationOnBuild = instance.ValidationOnBuild;

				serializedValidationOnBuild = SerializationUtilities.GetString<bool>(serializationContext, validationOnBuild);
				
				if (!serializationContext.Result.Failed)
				{
					// SKIP if the validationOnBuild contains its default value (serializing will cause the model to be marked as modified without a good reason; the next deserialization / serialization will not "with an expected diff")
					if (serializationContext.WriteOptionalPropertiesWithDefaultValue || string.CompareOrdinal(serializedValidationOnBuild, "false") != 0)
					{
						LibrarySerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, "validationOnBuild", serializedValidationOnBuild);
					}
				}
			}

			bool validationOnSave;
			string serializedValidationOnSave;
			if (!serializationContext.Result.Failed)
			{
				validationOnSave = instance.ValidationOnSave;

				serializedValidationOnSave = SerializationUtilities.GetString<bool>(serializationContext, validationOnSave);
				
				if (!serializationContext.Result.Failed)
				{
					// SKIP if the validationOnSave contains its default value (serializing will cause the model to be marked as modified without a good reason; the next deserialization / serialization will not "with an expected diff")
					if (serializationContext.WriteOptionalPropertiesWithDefaultValue || string.CompareOrdinal(serializedValidationOnSave, "false") != 0)
					{
						LibrarySerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, "validationOnSave", serializedValidationOnSave);
					}
				}
			}

			bool validationOnMenu;
			string serializedValidationOnMenu;
			if (!serializationContext.Result.Failed)
			{
				validationOnMenu = instance.ValidationOnMenu;

				serializedValidationOnMenu = SerializationUtilities.GetString<bool>(serializationContext, validationOnMenu);
				
				if (!serializationContext.Result.Failed)
				{
					// SKIP if the validationOnMenu contains its default value (serializing will cause the model to be marked as modified without a good reason; the next deserialization / serialization will not "with an expected diff")
					if (serializationContext.WriteOptionalPropertiesWithDefaultValue || string.CompareOrdinal(serializedValidationOnMenu, "false") != 0)
					{
						LibrarySerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, "validationOnMenu", serializedValidationOnMenu);
					}
				}
			}

			if (!serializationContext.Result.Failed)
			{
				String validationOnCustomEvent = instance.ValidationOnCustomEvent;

				if (!serializationContext.Result.Failed)
				{
					// SKIP if the validationOnCustomEvent contains its default value (serializing will cause the model to be marked as modified without a good reason; the next deserialization / serialization will not "with an expected diff")
					if ((validationOnCustomEvent != null) && (serializationContext.WriteOptionalPropertiesWithDefaultValue || string.CompareOrdinal(validationOnCustomEvent, string.Empty) != 0))
					{
						LibrarySerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, "validationOnCustomEvent", validationOnCustomEvent);
					}
				}
			}
		}
		#endregion

		#region Qualified Name
		/// <summary>
		/// Calculates the string representation of this model element. This string will be used when serializing monikers to identify
		/// pointed to elements without having to deserialize the pointed to element. This method is necessary since elements may be
		/// deserialized in arbitrary order.
		/// </summary>
		/// <param name="directory">Defines the XmlSerializer directory.</param>
		/// <param name="element">If available, the element to serialize.</param>
		/// <returns>The qualified name.</returns>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			Debug.Assert(directory != null);
			if (directory == null)
				throw new ArgumentNullException("directory");
			
			Debug.Assert(element != null);
			if (element == null)
				throw new ArgumentNullException("element");

			var instance = element as ValidationExtension;
			Debug.Assert(instance != null, "Expecting an instance of ValidationExtension!");

			// The qualified name is just the element Id in "D" form, so it depends on no other
			// element and works in any load order.
			return instance.Id.ToString("D", CultureInfo.CurrentCulture);
		}

		/// <summary>
		/// Calculates the moniker for the given root element. By default, the element ID will be used.
		/// </summary>
		/// <param name="directory">Defines the XmlSerializer directory.</param>
		/// <param name="element">If available, the element to serialize.</param>
		/// <returns>The model element moniker or <see cref="F:System.String.Empty"/>.</returns>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			Debug.Assert(directory != null);
			if (directory == null)
				throw new ArgumentNullException("directory");
			
			Debug.Assert(element != null);
			if (element == null)
				throw new ArgumentNullException("element");

			// No qualifier is added, so monikers carry the bare Id alone.
			return string.Empty;
		}
		#endregion
	}
}
