/*
 * Loads a small pattern definition written to a temporary file and checks the designer built on
 * it. The checks cover the shapes and connectors in its diagram, the compartments that list
 * properties and automation, and that shapes follow an added property, a deletion, and a save and
 * reload of both model and diagram. Describe and Compartment turn the diagram into sorted strings
 * and name lists, so the tests compare plain arrays. A second test runs the validation controller
 * over a loaded model and over an empty schema in a store of its own.
 */
using System;
using System.IO;
using System.Linq;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Microsoft.VisualStudio.Modeling.Validation;
using Xunit;
using ZalveVex.Runtime.Schema;

namespace ZalveVex.Tests
{
    public class DesignerTests : IDisposable
    {
        /// <summary>
        /// Dispose removes this file and the .diagram file beside it; File.Delete does nothing for
        /// a missing file, so a test that never saves a diagram still cleans up.
        /// </summary>
        private readonly string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".patterndefinition");

        public void Dispose()
        {
            File.Delete(this.path);
            File.Delete(this.path + ".diagram");
        }

        private PatternModelSchema LoadDefinition()
        {
            // One pattern, Shop, with a Title property and a default view holding the Orders
            // collection. Orders holds the Order element, which has a Total property, two
            // automation settings of different classification and a Form extension point; the view
            // has a Plugin extension point.
            PatternDefinitionTests.WriteDefinition(this.path,
                "<pattern Id='' name='Shop'><properties><property Id='' name='Title'/></properties><views><view Id='' name='DefaultView' isDefault='true'>" +
                "<elements><collection Id='' name='Orders'><childElement><element Id='' name='Order'>" +
                "<properties><property Id='' name='Total'/></properties>" +
                "<automationSettings><automationSettings Id='' name='OnSave' automationType='Command' classification='Automation'/><automationSettings Id='' name='Menu' automationType='Menu' classification='LaunchPoints'/></automationSettings>" +
                "<childExtensionPoint Id=''><extensionPoint Id='' name='Form' requiredExtensionPointId='x.Form'/></childExtensionPoint></element></childElement></collection></elements>" +
                "<extensionPoints><extensionPoint Id='' name='Plugin'/></extensionPoints>" +
                "</view></views></pattern>");
            var result = new SerializationResult();
            var model = PatternDefinitionTests.Load(this.path, result);
            // Any serialization message fails the test before a diagram is built.
            Assert.Empty(result);
            return model;
        }

        private static string[] Describe(Diagram diagram)
        {
            // Each shape becomes TypeName:ElementName, falling back to the element's type name
            // when the element is not named, and a link adds From->To, as in
            // ElementHasElementsConnector:ElementHasElements Orders->Order. Ordinal sorting makes
            // the result independent of shape order.
            return diagram.NestedChildShapes.Select(shape =>
                shape.GetType().Name + ":" + ((shape.ModelElement as NamedElementSchema)?.Name ?? shape.ModelElement.GetType().Name) +
                (shape is BinaryLinkShape ? " " + ((NamedElementSchema)((BinaryLinkShape)shape).FromShape.ModelElement).Name + "->" + ((NamedElementSchema)((BinaryLinkShape)shape).ToShape.ModelElement).Name : string.Empty))
                .OrderBy(line => line, StringComparer.Ordinal).ToArray();
        }

        private static string[] Compartment(Diagram diagram, string element, string compartment)
        {
            // Single throws unless exactly one compartment shape shows the named element, and
            // again unless that shape has exactly one compartment of the given name.
            var shape = diagram.NestedChildShapes.OfType<CompartmentShape>().Single(s => ((NamedElementSchema)s.ModelElement).Name == element);
            return shape.Compartments.Single(c => c.Name == compartment).Items.Cast<NamedElementSchema>().Select(i => i.Name).ToArray();
        }

        [Fact]
        public void DiagramShowsTheDefinitionFollowsItsPropertiesAndIsSavedAndLoadedAgain()
        {
            var model = this.LoadDefinition();
            var diagram = PatternModelSerializationHelper.Instance.CreateDiagram(model);

            var expected = new[]
            {
                "CollectionShape:Orders",
                "ElementHasElementsConnector:ElementHasElements Orders->Order",
                "ElementHasExtensionPointsConnector:ElementHasExtensionPoints Order->Form",
                "ElementShape:Order",
                "ExtensionPointShape:Form",
                "ExtensionPointShape:Plugin",
                "PatternShape:Shop",
                "ViewHasElementsConnector:ViewHasElements DefaultView->Orders",
                "ViewHasExtensionPointsConnector:ViewHasExtensionPoints DefaultView->Plugin",
                "ViewShape:DefaultView",
            };
            Assert.Equal(expected, Describe(diagram));
            Assert.Equal(new[] { "Title" }, Compartment(diagram, "Shop", "Properties"));
            // Automation settings are split by classification: OnSave goes to Automation, and the
            // Menu setting goes to LaunchPoints.
            Assert.Equal(new[] { "OnSave" }, Compartment(diagram, "Order", "Automation"));
            Assert.Equal(new[] { "Menu" }, Compartment(diagram, "Order", "LaunchPoints"));

            var order = model.PatternSchema.Views.Single().Elements.Single().Elements.Single();
            order.Properties.Add(new PropertySchema(model.Partition) { Name = "Date" });
            // The new property shows up in the existing diagram without rebuilding it, listed
            // ahead of Total.
            Assert.Equal(new[] { "Date", "Total" }, Compartment(diagram, "Order", "Properties"));

            var result = new SerializationResult();
            PatternModelSerializationHelper.Instance.SaveModel(result, model, this.path);
            PatternModelSerializationHelper.Instance.SaveDiagram(result, diagram, this.path + ".diagram");
            // The diagram is reloaded against a freshly loaded model, so equal node shape Ids, in
            // order, show that the shapes kept their identity across the save.
            var reloaded = PatternModelSerializationHelper.Instance.LoadDiagram(result, PatternDefinitionTests.Load(this.path, result), this.path + ".diagram");
            Assert.Empty(result);
            Assert.Equal(diagram.NestedChildShapes.OfType<NodeShape>().Select(s => s.Id), reloaded.NestedChildShapes.OfType<NodeShape>().Select(s => s.Id));
            Assert.Equal(expected, Describe(reloaded));

            // Deleting Order in a committed transaction removes its shape, its Form extension
            // point and the two connectors touching them; the other six lines stay.
            using (var transaction = model.Store.TransactionManager.BeginTransaction("Delete"))
            {
                order.Delete();
                transaction.Commit();
            }

            Assert.Equal(new[] { expected[0], expected[5], expected[6], expected[7], expected[8], expected[9] }, Describe(diagram));
            PatternModelSerializationHelper.Instance.SaveModel(result, model, this.path);
            PatternModelSerializationHelper.Instance.SaveDiagram(result, diagram, this.path + ".diagram");
            // result was already checked empty before this second save, so the check that follows
            // covers only this round.
            PatternModelSerializationHelper.Instance.LoadDiagram(result, PatternDefinitionTests.Load(this.path, result), this.path + ".diagram");
            Assert.Empty(result);
        }

        [Fact]
        public void ValidationReportsAModelWithoutAPattern()
        {
            var model = this.LoadDefinition();
            // A schema in a new store over the same domain models, with no pattern added.
            var empty = new PatternModelSchema(new Store(PatternModelSerializationHelper.DomainModels).DefaultPartition);
            // Load is left out of the categories.
            var categories = ValidationCategories.Open | ValidationCategories.Save | ValidationCategories.Menu;

            var valid = new ValidationController().Validate(model.Store.ElementDirectory.AllElements, categories);
            var invalid = new ValidationController().Validate(empty.Store.ElementDirectory.AllElements, categories);

            Assert.Empty(valid.Messages);
            // The loaded model yields no messages, while the empty schema yields exactly one
            // error, its text compared character for character, including the two spaces.
            Assert.Equal(new[] { "DSL0001:Error:The PatternModelSchema  must have a Pattern." }, invalid.Messages.Select(m => m.Code + ":" + m.Type + ":" + m.Description));
        }
    }
}
