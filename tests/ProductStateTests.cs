/*
 * Round-trips product state files through ProductStateStore, using the Open overload that takes no
 * installed toolkits. WriteState wraps product XML in the state root and fills each empty Id with
 * a new GUID. Describe flattens a product tree into indented lines so that a whole tree can be
 * compared in one assertion. One test edits, deletes and adds elements, then saves, reopens and
 * compares the result. The other checks that bad values and unknown elements only produce warnings
 * while the valid remainder loads.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Microsoft.VisualStudio.Modeling;
using Xunit;
using ZalveVex.Runtime;
using ZalveVex.Runtime.Store;

namespace ZalveVex.Tests
{
    public class ProductStateTests : IDisposable
    {
        private const string Header = "<productState xmlns='http://schemas.zalvevex.net/runtime/productstate' dslVersion='1.0.0.0' Id=''><products>";

        private readonly string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".slnstate");

        public void Dispose()
        {
            File.Delete(this.path);
        }

        internal static void WriteState(string path, string products)
        {
            var xml = Header + products + "</products></productState>";
            File.WriteAllText(path, Regex.Replace(xml, "Id=''", match => "Id='" + Guid.NewGuid() + "'"));
        }

        /// <summary>
        /// Yields a header line per element (runtime type name, definition name, instance name),
        /// then its properties and references one level deeper, then recurses into its children. A
        /// product's children are the elements of all its views; any other element's children are
        /// its elements followed by its extension products. Example: a Controller named Home at
        /// indent '    ' gives '    Element Controller Home'.
        /// </summary>
        internal static IEnumerable<string> Describe(IEnumerable<IProductElement> elements, string indent = "")
        {
            foreach (var element in elements)
            {
                yield return indent + element.GetType().Name + " " + element.DefinitionName + " " + element.InstanceName;
                foreach (var property in element.Properties)
                {
                    yield return indent + "  " + property.DefinitionName + "=" + property.RawValue;
                }

                foreach (var reference in element.References)
                {
                    yield return indent + "  " + reference.Kind + "->" + reference.Value;
                }

                var product = element as IProduct;
                var children = product != null
                    ? product.Views.SelectMany(view => view.Elements)
                    : ((IAbstractElement)element).Elements.Concat<IProductElement>(((IAbstractElement)element).ExtensionProducts);
                foreach (var line in Describe(children, indent + "  "))
                {
                    yield return line;
                }
            }
        }

        /// <summary>
        /// Fails the test at once if the store could not be opened, instead of with a null
        /// reference later.
        /// </summary>
        private static ProductStateStore Open(string path, SerializationResult result)
        {
            var state = ProductStateStore.Open(path, result);
            Assert.NotNull(state);
            return state;
        }

        [Fact]
        public void ChangedStateIsSavedAndLoadedAgain()
        {
            WriteState(this.path,
                "<product Id='' definitionName='MvcApplication' instanceName='App' extensionId='d3cf68b2'>" +
                "<properties><property Id='' definitionName='VsProjectNamespace' rawValue='Web'/></properties>" +
                "<references><reference Id='' kind='Link' value='solution://Web'/></references>" +
                "<views><view Id='' definitionName='DefaultView'><elements><collection Id='' definitionName='Controllers' instanceName='Controllers'><elements>" +
                "<element Id='' definitionName='Controller' instanceName='Home'><properties><property Id='' definitionName='CodeIdentifier' rawValue='Home'/></properties>" +
                "<extensionProducts><product Id='' definitionName='CustomForm' instanceName='HomeForm' extensionId='e025b024'><views><view Id='' definitionName='DefaultView'/></views></product></extensionProducts></element>" +
                "<element Id='' definitionName='Controller' instanceName='Account'/>" +
                "</elements></collection></elements></view></views></product>" +
                "<product Id='' definitionName='LogonForm' instanceName='Logon' extensionId='a94f1efd'><views><view Id='' definitionName='DefaultView'/></views></product>");

            var result = new SerializationResult();
            using (var state = Open(this.path, result))
            {
                // The first product's single view holds only the Controllers collection; the cast
                // exposes CreateElement.
                var controllers = (ICollection)state.Products.First().Views.Single().Elements.Single();
                controllers.Elements.First().Properties.Single().RawValue = "HomeController";
                controllers.Elements.Single(e => e.InstanceName == "Account").Delete();
                // The new element is created from a random definition id, so it has no definition
                // name, which is why it is described as 'Element  Admin' with two spaces.
                controllers.CreateElement(Guid.NewGuid(), "Admin").Notes = "new";
                // Save reuses result, so the Assert.Empty after the block covers the save as well.
                state.Save(result);
            }

            Assert.Empty(result);
            using (var state = Open(this.path, result))
            {
                Assert.Empty(result);
                // Home shows the edited value, Account is gone, Admin is appended, and the
                // extension product nests under Home; its empty default view adds no lines.
                Assert.Equal(new[]
                {
                    "Product MvcApplication App",
                    "  VsProjectNamespace=Web",
                    "  Link->solution://Web",
                    "  Collection Controllers Controllers",
                    "    Element Controller Home",
                    "      CodeIdentifier=HomeController",
                    "      Product CustomForm HomeForm",
                    "    Element  Admin",
                    "Product LogonForm Logon",
                }, Describe(state.Products));
                // The extension product's toolkit identifier comes back from its extensionId
                // attribute.
                Assert.Equal("e025b024", ((IAbstractElement)((ICollection)state.Products.First().Views.Single().Elements.Single()).Elements.First()).ExtensionProducts.Single().ToolkitInfo.Identifier);
            }
        }

        [Fact]
        public void UnknownElementsAndBadValuesAreReportedAndTheRestIsKept()
        {
            WriteState(this.path,
                "<product Id='' definitionName='SearchForm' instanceName='Search' instanceOrder='first'><views><view Id='' definitionName='DefaultView'><elements>" +
                "<widget Id=''/><element Id='' definitionId='not-a-guid' definitionName='SearchProvider' instanceName='Provider'/>" +
                "</elements></view></views></product>");

            var result = new SerializationResult();
            using (var state = Open(this.path, result))
            {
                Assert.False(result.Failed);
                // In order: the non-numeric instanceOrder, the unknown widget element and the
                // malformed definitionId each produce one message.
                Assert.Equal(new[] { "instanceOrder", "widget", "definitionId" }, result.Select(m => Regex.Match(m.Message, "'(instanceOrder|widget|definitionId)'").Groups[1].Value));
                Assert.All(result, m => Assert.Equal(SerializationMessageKind.Warning, m.Kind));
                // The widget is skipped, but its sibling element is kept with its definition and
                // instance names intact.
                Assert.Equal(new[] { "Product SearchForm Search", "  Element SearchProvider Provider" }, Describe(state.Products));
            }
        }
    }
}
