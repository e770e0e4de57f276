/*
 * Exercises the MVC and search-form toolkit automation against a product created fresh for each
 * test, in its own temporary folder. Each test builds the elements it needs on that product, then
 * composes the command, validation rule or value provider under test with Compose. Compose lets
 * MEF fill the automation's imports from the runtime's catalog, the given solution and one
 * exported current element. The type converters are not composed; they get their element through
 * an ElementContext instead.
 */
using System;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.DataAnnotations;
using System.IO;
using System.Linq;
using MVCAppToolkit;
using MVCAppToolkit.Automation.Commands;
using SearchFormToolkit;
using SearchFormToolkit.Automation.TypeConverters;
using SearchFormToolkit.Automation.ValidationRules;
using SearchFormToolkit.Automation.ValueProviders;
using Xunit;
using ZalveVex.Runtime;
using ZalveVex.Runtime.Composition;
using ZalveVex.Runtime.References;
using ZalveVex.Runtime.Store;
using ZalveVex.Runtime.ToolkitInterface;
using ZalveVex.VisualStudio.Solution;

namespace ZalveVex.Tests
{
    public class AutomationTests : IDisposable
    {
        /// <summary>
        /// A GUID-named folder per instance; xUnit makes a new instance for each test, so tests
        /// share no files, and the state store below is created inside this folder.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        private readonly ZalveVex.Runtime.Store.ProductStateStore state;
        private readonly IMvcApplication app;

        public AutomationTests()
        {
            Directory.CreateDirectory(this.folder);
            // The store must be open before the product can be created in it; Dispose disposes it
            // before deleting the folder that holds its file.
            this.state = TestRuntime.Open(Path.Combine(this.folder, "Shop.slnstate"));
            this.app = this.state.CreateProduct(TestRuntime.MvcToolkit, "Shop").As<IMvcApplication>();
        }

        public void Dispose()
        {
            this.state.Dispose();
            // Recursive, since tests add project folders and view files beneath the folder.
            Directory.Delete(this.folder, true);
        }

        /// <summary>
        /// Composes the automation with the runtime's parts and the host's services, the current
        /// element given as the toolkit interface it imports.
        /// </summary>
        private T Compose<T>(T automation, ISolution solution, Action<CompositionBatch> currentElement)
        {
            // The catalog comes from the assembly of SolutionUriReferenceService, so the runtime's
            // exports sit in the container beside the values added in the batch.
            var container = new CompositionContainer(ToolkitCatalog.Create(typeof(SolutionUriReferenceService).Assembly));
            var batch = new CompositionBatch();
            batch.AddExportedValue<ISolution>(solution);
            // The callback adds the current element, or adds nothing, as in the test that expects
            // Execute to throw.
            currentElement(batch);
            // The batch is composed into the container before SatisfyImportsOnce, so the solution
            // and element are already exported when the automation's imports are filled.
            container.Compose(batch);
            container.SatisfyImportsOnce(automation);
            return automation;
        }

        private ISearchForm CreateSearchForm(string viewModel)
        {
            // Builds the chain controllers, Orders controller and Search action, adds a view form
            // named Search made from the search-form product, and reads it back as ISearchForm.
            var action = this.app.DefaultView.CreateControllers("Controllers").CreateController("Orders").Actions.CreateAction("Search");
            var form = action.CreateViewForm("Search", TestRuntime.SearchFormProduct, TestRuntime.SearchFormToolkit).As<IProduct>().As<ISearchForm>();
            // Only the provider's ViewModel varies between callers.
            form.DefaultView.CreateSearchProvider("Provider", p => p.ViewModel = viewModel);
            return form;
        }

        [Fact]
        public void CreateDefaultInstancesAddsControllersAndLinksViewFormsToExistingViews()
        {
            // Web counts as a project because it holds Web.csproj; its Views folders hold view
            // files for some of the actions the command creates.
            Directory.CreateDirectory(Path.Combine(this.folder, "Web", "Views", "Account"));
            Directory.CreateDirectory(Path.Combine(this.folder, "Web", "Views", "Home"));
            File.WriteAllText(Path.Combine(this.folder, "Web", "Web.csproj"), "<Project />");
            File.WriteAllText(Path.Combine(this.folder, "Web", "Views", "Account", "LogOn.aspx"), string.Empty);
            File.WriteAllText(Path.Combine(this.folder, "Web", "Views", "Account", "Register.aspx"), string.Empty);
            File.WriteAllText(Path.Combine(this.folder, "Web", "Views", "Home", "index.ASPX"), string.Empty);
            var solution = new FolderSolution(this.folder);
            var uriService = new SolutionUriReferenceService(solution);
            // Links the application to the only project by a solution URI; the final assertions
            // resolve the forms' links through the same service.
            ReferenceKindProvider<SolutionArtifactLinkReference, Uri>.AddReference(this.app.AsProduct(), uriService.CreateUri(solution.Items.Single(i => i.Kind == ItemKind.Project)));
            var controllers = this.app.DefaultView.CreateControllers("Controllers");

            var command = this.Compose(new CreateDefaultInstances(), solution, batch => batch.AddExportedValue<IControllers>(controllers));
            command.Execute();

            // Account gets five actions and Home two, more than there are view files, so the files
            // decide only which actions get a form.
            Assert.Equal(new[] { "Account: Log On, Register, Change Password, Change Password Success, Log Off", "Home: About, Index" },
                controllers.Controller.Select(c => c.InstanceName + ": " + string.Join(", ", c.Actions.Action.Select(a => a.InstanceName))));
            var forms = controllers.Controller.SelectMany(c => c.Actions.Action).Where(a => a.ViewForm != null).ToList();
            // Only the three actions with a matching file get a form, and index.ASPX is paired
            // with Index despite its case; each form's link resolves to its own file.
            Assert.Equal(new[] { "Log On", "Register", "Index" }, forms.Select(a => a.ViewForm.InstanceName));
            Assert.Equal(new[] { "LogOn.aspx", "Register.aspx", "index.ASPX" }, forms.Select(a => Path.GetFileName(a.ViewForm.AsProduct().GetResolvedReferences(uriService).Single().PhysicalPath)));
            // Every linked form can be read as a custom form, not as a search form.
            Assert.All(forms, a => Assert.NotNull(a.ViewForm.As<IProduct>().As<CustomFormToolkit.ICustomForm>()));
        }

        [Fact]
        public void CreateDefaultInstancesWithoutCurrentElementThrows()
        {
            var command = this.Compose(new CreateDefaultInstances(), new FolderSolution(this.folder), batch => { });

            // With no IControllers exported, Execute fails with a DataAnnotations
            // ValidationException.
            Assert.Throws<ValidationException>(() => command.Execute());
        }

        [Fact]
        public void ViewModelTypeConverterListsTheApplicationsViewModels()
        {
            var viewModels = this.app.DefaultView.CreateViewModels("ViewModels");
            viewModels.CreateViewModel("Order", v => v.CodeIdentifier = "OrderModel");
            viewModels.CreateViewModel("Customer", v => v.CodeIdentifier = "CustomerModel");
            var provider = this.CreateSearchForm("OrderModel").DefaultView.SearchProvider;

            var converter = new ViewModelTypeConverter();
            var values = converter.GetStandardValues(new ElementContext(provider.AsElement()));

            Assert.True(converter.GetStandardValuesExclusive(null));
            // The list is exclusive and holds every view model's CodeIdentifier in creation order,
            // not only OrderModel, the provider's own.
            Assert.Equal(new[] { "OrderModel", "CustomerModel" }, values.Cast<string>());
        }

        [Fact]
        public void DataFieldTypeConverterListsTheFieldsOfTheProvidersViewModel()
        {
            var viewModels = this.app.DefaultView.CreateViewModels("ViewModels");
            viewModels.CreateViewModel("Other", v => v.CodeIdentifier = "OtherModel").Fields.CreateField("Ignored", f => f.CodeIdentifier = "Ignored");
            var order = viewModels.CreateViewModel("Order", v => v.CodeIdentifier = "OrderModel");
            order.Fields.CreateField("Total", f => f.CodeIdentifier = "Total");
            order.Fields.CreateField("Date", f => f.CodeIdentifier = "Date");
            // The lower-case ordermodel still selects OrderModel, so the lookup ignores case; the
            // field of the Other model must not appear.
            var form = this.CreateSearchForm("ordermodel");
            var column = form.DefaultView.CreateSearchResults("Results").Columns.CreateDateColumn("When");
            var criterion = form.DefaultView.CreateSearchCriteria("Criteria").CreateMoneyCriterion("Amount");

            var converter = new DataFieldTypeConverter();

            Assert.False(converter.GetStandardValuesExclusive(null));
            // A result column and a criterion of the form both yield the fields of the provider's
            // view model, while the provider element itself is rejected; the list is not
            // exclusive.
            Assert.Equal(new[] { "Total", "Date" }, converter.GetStandardValues(new ElementContext(column.AsElement())).Cast<string>());
            Assert.Equal(new[] { "Total", "Date" }, converter.GetStandardValues(new ElementContext(criterion.AsElement())).Cast<string>());
            Assert.Throws<InvalidOperationException>(() => converter.GetStandardValues(new ElementContext(form.DefaultView.SearchProvider.AsElement())));
        }

        [Theory]
        [InlineData("2", 0)]
        [InlineData("3", 1)]
        [InlineData("many", 0)]
        public void RulesReportTooFewColumnsAndCriteria(string minimum, int errors)
        {
            var form = this.CreateSearchForm("OrderModel");
            var columns = form.DefaultView.CreateSearchResults("Results").Columns;
            columns.CreateTextColumn("Name");
            columns.CreateMoneyColumn("Total");
            var criteria = form.DefaultView.CreateSearchCriteria("Criteria");
            criteria.CreateDateCriterion("From");
            // Neither criterion is a text criterion, yet a minimum of 2 gives no error, so the
            // expectations count both.
            criteria.CreateNumberCriterion("Count");

            // The rules get a null solution; only the form is exported.
            var columnRule = this.Compose(new ResultColumnRequiredRule { MinColumns = minimum }, null, batch => batch.AddExportedValue<ISearchForm>(form));
            var criteriaRule = this.Compose(new TextCriteriaRequiredRule { MinCriteria = minimum }, null, batch => batch.AddExportedValue<ISearchForm>(form));

            Assert.Equal(errors, columnRule.Validate().Count());
            Assert.Equal(errors, criteriaRule.Validate().Count());
            // The message check has work only when errors were returned; for the other rows the
            // sequence is empty and Assert.All passes.
            Assert.All(columnRule.Validate().Concat(criteriaRule.Validate()), e => Assert.StartsWith("'Search' must have at least '3'", e.ErrorMessage));
        }

        [Fact]
        public void SearchFormViewModelProviderFormatsTheViewModel()
        {
            var form = this.CreateSearchForm("Search");
            var provider = this.Compose(new SearchFormViewModelProvider { Formatter = "{0}Model" }, null, batch => batch.AddExportedValue<ISearchForm>(form));

            // Search is both the form's name and its provider's view model here; the formatter
            // {0}Model turns it into SearchModel, and an empty formatter returns it unchanged.
            Assert.Equal("SearchModel", provider.Evaluate());
            provider.Formatter = string.Empty;
            Assert.Equal("Search", provider.Evaluate());
        }
    }
}
