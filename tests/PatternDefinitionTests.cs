/*
 * Round-trips pattern definition files through the pattern model serializer. WriteDefinition wraps
 * a pattern fragment in the schema's root element and gives every empty Id attribute a fresh GUID.
 * Load reads a file into a new store built from the serializer's domain models. One test saves a
 * fully populated definition to a second file, loads that copy and checks that every value
 * survived. The other feeds malformed XML, checks which problems are reported, and then checks
 * that saving and reloading what was kept reports none.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Microsoft.VisualStudio.Modeling;
using Xunit;
using ZalveVex.Library.Automation;
using ZalveVex.Runtime;
using ZalveVex.Runtime.Schema;

namespace ZalveVex.Tests
{
    public class PatternDefinitionTests : IDisposable
    {
        /// <summary>
        /// Per-instance temp path; Dispose also deletes the '.saved' copy made by the round-trip
        /// test.
        /// </summary>
        private readonly string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".patterndefinition");

        public void Dispose()
        {
            File.Delete(this.path);
            File.Delete(this.path + ".saved");
        }

        internal static void WriteDefinition(string path, string pattern)
        {
            var xml = "<patternModel xmlns='http://schemas.zalvevex.net/runtime/patternmodel' dslVersion='1.0.0.0' Id='' baseVersion='1.2'>" + pattern + "</patternModel>";
            // The regex replaces each Id='' separately, so every element, the root included, gets
            // a distinct GUID, while Ids written with a value, such as the pattern's and the
            // default view's, are left alone.
            File.WriteAllText(path, Regex.Replace(xml, "Id=''", match => "Id='" + Guid.NewGuid() + "'"));
        }

        internal static PatternModelSchema Load(string path, SerializationResult result)
        {
            // Each load gets a new Store, so the original and reloaded models never share
            // elements; problems found while reading are added to the given result.
            return PatternModelSerializationHelper.Instance.LoadModel(result, new Store(PatternModelSerializationHelper.DomainModels), path);
        }

        [Fact]
        public void DefinitionIsSavedAndLoadedAgainWithEveryValue()
        {
            WriteDefinition(this.path,
                "<pattern Id='2bd3e020-edd3-4ac0-b9bd-4ebbb93fa5a2' name='MvcApplication' displayName='MVC Application' codeIdentifier='MvcApplication' icon='app.png'>" +
                "<validationRules>Rules</validationRules>" +
                "<properties><property Id='' name='VsProjectNamespace' type='System.String' defaultValue='Web'/><property Id='' name='Port' type='System.Int32' defaultValue='80'/></properties>" +
                "<automationSettings><automationSettings Id='' name='OnCreated' automationType='Event' classification='LaunchPoint'>" +
                "<eventSettings Id='' commandId='11111111-1111-1111-1111-111111111111' eventId='OnInstantiated'><conditions>c1</conditions></eventSettings></automationSettings>" +
                "<automationSettings Id='' name='OnDrop' automationType='DragDrop'><dragDropSettings Id='' wizardId='22222222-2222-2222-2222-222222222222' statusText='Drop here'><dropConditions>d1</dropConditions></dragDropSettings></automationSettings>" +
                "<automationSettings Id='' name='Validate' automationType='Validation'><validationExtension Id='' validationExecution='Rules' validationOnBuild='true' validationOnSave='true' validationOnMenu='false' validationOnCustomEvent='OnSaved'/></automationSettings></automationSettings>" +
                "<views><view Id='d6e53ffa-64af-4b34-a7bc-43a4d09528ac' name='DefaultView' isDefault='true'>" +
                "<elements cardinality='OneToOne' autoCreate='true'><collection Id='' name='Controllers'>" +
                "<childElement cardinality='ZeroToMany' autoCreate='false' orderGroup='2'><element Id='' name='Controller'><properties><property Id='' name='CodeIdentifier'/></properties>" +
                "<childExtensionPoint Id='' cardinality='ZeroToOne'><extensionPoint Id='' name='ViewForm' requiredExtensionPointId='d3cf68b2.ViewForm'/></childExtensionPoint></element></childElement>" +
                "</collection></elements>" +
                "<extensionPoints cardinality='ZeroToMany'><extensionPoint Id='' name='Plugins' requiredExtensionPointId='d3cf68b2.Plugins'/></extensionPoints>" +
                "</view><view Id='' name='Deployment'/></views>" +
                "<providedExtensionPoints><providedExtensionPoint Id='' extensionPointId='a1b2.Host'/></providedExtensionPoints>" +
                "</pattern>");

            // One result is shared by both loads and the save, so each Assert.Empty covers
            // everything done up to that point.
            var result = new SerializationResult();
            var first = Load(this.path, result);
            Assert.Empty(result);
            // All checks below run against the reloaded copy, so a value the save drops or the
            // load misreads makes them fail.
            PatternModelSerializationHelper.Instance.SaveModel(result, first, this.path + ".saved");
            var model = Load(this.path + ".saved", result);
            Assert.Empty(result);

            Assert.Equal("1.2", model.BaseVersion);
            IPatternInfo pattern = model.PatternSchema;
            Assert.Equal(new Guid("2bd3e020-edd3-4ac0-b9bd-4ebbb93fa5a2"), pattern.Id);
            Assert.Equal(new[] { "MVC Application", "MvcApplication", "app.png", "Rules" }, new[] { model.PatternSchema.DisplayName, model.PatternSchema.CodeIdentifier, model.PatternSchema.Icon, model.PatternSchema.ValidationRules });
            Assert.Equal(new[] { "VsProjectNamespace:System.String=Web", "Port:System.Int32=80" }, pattern.Properties.Select(p => p.Name + ":" + p.Type + "=" + p.DefaultValue));
            Assert.Equal(new[] { "a1b2.Host" }, pattern.ProvidedExtensionPointIds);

            // Each automation setting carries exactly one extension element whose type follows
            // automationType: Event gives EventSettings, DragDrop gives DragDropSettings and
            // Validation gives ValidationExtension.
            var extensions = model.PatternSchema.AutomationSettings.Select(a => a.Name + ":" + a.AutomationType + ":" + a.Classification + ":" + ExtensionElement.GetExtensions(a).Single().GetType().Name);
            // Only OnCreated sets classification in the XML; the other two read back as General,
            // the value an absent attribute yields.
            Assert.Equal(new[] { "OnCreated:Event:LaunchPoint:EventSettings", "OnDrop:DragDrop:General:DragDropSettings", "Validate:Validation:General:ValidationExtension" }, extensions);
            var eventSettings = (EventSettings)ExtensionElement.GetExtensions(model.PatternSchema.AutomationSettings[0]).Single();
            Assert.Equal(new object[] { new Guid("11111111-1111-1111-1111-111111111111"), "OnInstantiated", "c1" }, new object[] { eventSettings.CommandId, eventSettings.EventId, eventSettings.Conditions });
            var dragDrop = (DragDropSettings)ExtensionElement.GetExtensions(model.PatternSchema.AutomationSettings[1]).Single();
            Assert.Equal(new object[] { new Guid("22222222-2222-2222-2222-222222222222"), "Drop here", "d1" }, new object[] { dragDrop.WizardId, dragDrop.StatusText, dragDrop.DropConditions });
            var validation = (ValidationExtension)ExtensionElement.GetExtensions(model.PatternSchema.AutomationSettings[2]).Single();
            Assert.Equal(new object[] { "Rules", true, true, false, "OnSaved" }, new object[] { validation.ValidationExecution, validation.ValidationOnBuild, validation.ValidationOnSave, validation.ValidationOnMenu, validation.ValidationOnCustomEvent });

            Assert.Equal(new[] { "DefaultView:True", "Deployment:False" }, pattern.Views.Select(v => v.Name + ":" + v.IsDefault));
            var view = pattern.Views.First();
            var controllers = view.Elements.Single();
            // The elements node with cardinality OneToOne and autoCreate true wraps a collection,
            // so the view's single element is the Controllers collection.
            Assert.True(controllers.IsCollection && controllers.AutoCreate);
            Assert.Equal("Plugins:d3cf68b2.Plugins", view.ExtensionPoints.Select(e => e.Name + ":" + e.RequiredExtensionPointId).Single());
            var controller = controllers.Elements.Single();
            Assert.False(controller.IsCollection || controller.AutoCreate);
            // The CodeIdentifier property has no type attribute and reads back as System.String.
            Assert.Equal("CodeIdentifier:System.String", controller.Properties.Select(p => p.Name + ":" + p.Type).Single());
            Assert.Equal("ViewForm:d3cf68b2.ViewForm", controller.ExtensionPoints.Select(e => e.Name + ":" + e.RequiredExtensionPointId).Single());
            // Cardinality and order group live on the link between the collection and the
            // controller, not on the controller itself, so they are read from the
            // ElementHasElements link in which the controller plays the child role; orderGroup='2'
            // must come back as 2.
            var childLink = DomainRoleInfo.GetElementLinks<ElementHasElements>((ModelElement)controller, ElementHasElements.ChildElementDomainRoleId).Single();
            Assert.Equal(new object[] { Cardinality.ZeroToMany, 2 }, new object[] { childLink.Cardinality, childLink.OrderGroup });
            // Likewise, the childExtensionPoint cardinality ZeroToOne is stored on the
            // ElementHasExtensionPoints link of the extension point.
            var extensionPointLink = DomainRoleInfo.GetElementLinks<ElementHasExtensionPoints>((ModelElement)controller.ExtensionPoints.Single(), ElementHasExtensionPoints.ChildElementDomainRoleId).Single();
            Assert.Equal(Cardinality.ZeroToOne, extensionPointLink.Cardinality);
        }

        [Fact]
        public void DanglingLinksAndBadValuesAreReported()
        {
            // The fragment holds a bad cardinality value ('Lots'), an unknown widget element and
            // an empty extensionPoints node alongside a valid Provider element.
            WriteDefinition(this.path,
                "<pattern Id='' name='Search'><views><view Id='' name='DefaultView'>" +
                "<elements cardinality='Lots'><element Id='' name='Provider'/></elements>" +
                "<elements cardinality='OneToOne'><widget/></elements><extensionPoints/>" +
                "</view></views></pattern>");

            var result = new SerializationResult();
            var model = Load(this.path, result);

            // Loading still returns a model even though problems are reported.
            Assert.NotNull(model);
            // Messages are matched by the quoted name they contain, in order: the bad cardinality,
            // the unknown widget, then the ViewHasElements and ViewHasExtensionPoints links; a
            // message naming none of these maps to an empty string and fails the comparison.
            Assert.Equal(new[] { "cardinality", "widget", "ViewHasElements", "ViewHasExtensionPoints" }, result.Select(m => Regex.Match(m.Message, "'(cardinality|widget|ViewHas\\w+)'").Groups[1].Value));

            result = new SerializationResult();
            // Saving over the same file writes only what was kept, so the reload reports nothing
            // and the view holds just the Provider element.
            PatternModelSerializationHelper.Instance.SaveModel(result, model, this.path);
            model = Load(this.path, result);
            Assert.Empty(result);
            Assert.Equal("Provider", ((IPatternInfo)model.PatternSchema).Views.Single().Elements.Single().Name);
        }
    }
}
