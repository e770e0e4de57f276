/*
 * Builds product trees through the typed toolkit interfaces, saves them, reopens the file and
 * reads every value back through the same interfaces. One test nests custom and logon forms under
 * actions of an MVC application and adds a view model field. The other nests a search form with a
 * provider, columns and criteria. Both also check that parent and root navigation reaches from an
 * extension product back into the product that hosts it.
 */
using System;
using System.IO;
using System.Linq;
using MVCAppToolkit;
using SearchFormToolkit;
using Xunit;
using ZalveVex.Runtime;
using ZalveVex.Runtime.ToolkitInterface;

namespace ZalveVex.Tests
{
    public class ToolkitInterfaceTests : IDisposable
    {
        private readonly string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".slnstate");

        public void Dispose()
        {
            File.Delete(this.path);
        }

        [Fact]
        public void MvcApplicationWithCustomAndLogonFormsIsBuiltSavedAndReadBack()
        {
            using (var state = TestRuntime.Open(this.path))
            {
                var app = state.CreateProduct(TestRuntime.MvcToolkit, "Shop").As<IMvcApplication>();
                app.VsProjectNamespace = "Shop.Web";
                // Create methods take an optional initializer that sets properties on the new
                // element, here CodeIdentifier.
                var home = app.DefaultView.CreateControllers("Controllers").CreateController("Home", c => c.CodeIdentifier = "HomeController");
                var form = home.Actions.CreateAction("Index").CreateViewForm("IndexForm", TestRuntime.CustomFormProduct, TestRuntime.CustomFormToolkit, f => f.Title = "Welcome");
                var logon = home.Actions.CreateAction("LogOn").CreateViewForm("LogOnForm", TestRuntime.LogonFormProduct, TestRuntime.LogonFormToolkit);
                // Toolkit-specific properties of an extension product are reached by converting to
                // IProduct and then to that toolkit's interface.
                logon.As<IProduct>().As<LogonFormToolkit.ILogonForm>().CacheCredentials = true;
                var viewModel = app.DefaultView.CreateViewModels("ViewModels").CreateViewModel("Order");
                viewModel.Fields.CreateField("Total", f => { f.DataType = "System.Decimal"; f.Required = true; });
                // A field created and then deleted must not appear after reload, which the
                // single-field check below relies on.
                viewModel.Fields.CreateField("Scratch").Delete();

                // Six Parent steps from the form reach the action, actions, controller,
                // controllers collection, default view and finally the application, which must be
                // the very same product object.
                Assert.Same(app.AsProduct(), form.Parent.Parent.Parent.Parent.Parent.Parent.AsProduct());
                // Root on the action's element goes straight to the top product, 'Shop'.
                Assert.Equal("Shop", ((IElement)form.Parent.As<IElement>()).Root.InstanceName);
                Assert.Equal("Welcome", form.As<IProduct>().As<CustomFormToolkit.ICustomForm>().Title);
                state.Save(new Microsoft.VisualStudio.Modeling.SerializationResult());
            }

            using (var state = TestRuntime.Open(this.path))
            {
                var app = state.Products.Single().As<IMvcApplication>();
                Assert.Equal("Shop.Web", app.VsProjectNamespace);
                // Actions come back in creation order, Index then LogOn.
                var actions = app.DefaultView.Controllers.Controller.Single().Actions.Action.ToList();
                Assert.Equal(new[] { "Index", "LogOn" }, actions.Select(a => a.InstanceName));
                // actions[0].Parent.Parent is the Home controller, which kept its CodeIdentifier.
                Assert.Equal("HomeController", actions[0].Parent.Parent.CodeIdentifier);
                Assert.Equal("Welcome", actions[0].ViewForm.Title);
                Assert.True(actions[1].ViewForm.As<IProduct>().As<LogonFormToolkit.ILogonForm>().CacheCredentials);
                var field = app.DefaultView.ViewModels.ViewModel.Single().Fields.Field.Single();
                Assert.Equal(new object[] { "Total", "System.Decimal", true }, new object[] { field.InstanceName, field.DataType, field.Required });
            }
        }

        [Fact]
        public void SearchFormOfAnActionReachesItsRootAndKeepsItsColumnsAndCriteria()
        {
            using (var state = TestRuntime.Open(this.path))
            {
                var app = state.CreateProduct(TestRuntime.MvcToolkit, "Shop").As<IMvcApplication>();
                var action = app.DefaultView.CreateControllers("Controllers").CreateController("Orders").Actions.CreateAction("Search");
                var form = action.CreateViewForm("SearchForm", TestRuntime.SearchFormProduct, TestRuntime.SearchFormToolkit).As<IProduct>().As<ISearchForm>();
                form.ResultsFormTitle = "Orders found";
                form.DefaultView.CreateSearchProvider("Provider", p => p.ViewModel = "Order");
                var columns = form.DefaultView.CreateSearchResults("Results").Columns;
                columns.CreateNumericColumn("Total", c => c.Precision = 2);
                // A text column is created and at once deleted, so TextColumns must be empty after
                // reload.
                columns.CreateTextColumn("Name", c => c.MaxLength = 40).Delete();
                form.DefaultView.CreateSearchCriteria("Criteria").CreateTextCriterion("ByName", c => c.MinLength = 3);

                // Root taken from inside the search form resolves to the hosting MVC application,
                // not to the form.
                Assert.Equal("Shop", form.DefaultView.SearchProvider.AsElement().Root.As<IMvcApplication>().InstanceName);
                // Three Parent steps go from the columns through search results and default view
                // to the form.
                Assert.Same(form.AsProduct(), columns.Parent.Parent.Parent.AsProduct());
                state.Save(new Microsoft.VisualStudio.Modeling.SerializationResult());
            }

            using (var state = TestRuntime.Open(this.path))
            {
                var form = state.Products.Single().As<IMvcApplication>().DefaultView.Controllers.Controller.Single().Actions.Action.Single().ViewForm.As<IProduct>().As<ISearchForm>();
                Assert.Equal("Orders found", form.ResultsFormTitle);
                Assert.Equal("Order", form.DefaultView.SearchProvider.ViewModel);
                Assert.Equal(2, form.DefaultView.SearchResults.Columns.NumericColumns.Single().Precision);
                Assert.Empty(form.DefaultView.SearchResults.Columns.TextColumns);
                Assert.Equal(3, form.DefaultView.SearchCriteria.TextCriterions.Single().MinLength);
            }
        }
    }
}
