using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using ZalveVex;
using ZalveVex.Diagnostics;
using ZalveVex.VisualStudio.Solution;
using MVCAppToolkit;
using ZalveVex.Runtime.ToolkitInterface;
using ZalveVex.Runtime;

namespace SearchFormToolkit.Automation.TypeConverters
{
    /// <summary>
    /// Returns a list of the configured Fields in the configured View Models in the form.
    /// </summary>
    [CLSCompliant(false)]
    [Category("MVC Search Form Applications")]
    [DisplayName("Data Field Type Converter")]
    [Description("Returns a list of the configured Fields in the configured View Models in the form.")]
    public class DataFieldTypeConverter : StringConverter
    {
        /// <summary>
        /// Tracer kept for diagnostics; no trace is written in this converter.
        /// </summary>
        private static readonly ITracer tracer = Tracer.Get<DataFieldTypeConverter>();

        /// <summary>
        /// Gets a value indicating whether this converter provides a list of suggested values.
        /// </summary>
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            // Offers a drop-down of field names in the property grid.
            return true;
        }

        /// <summary>
        /// Gets a value indicating whether the list of standard values returned from <see cref="GetStandardValues"/> is an exhaustive list.
        /// </summary>
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            // Non-exclusive: a field name not in the list may still be typed in.
            return false;
        }

        /// <summary>
        /// Gets a collection of standard values for the data type this validator is designed for.
        /// </summary>
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {

            // Starts empty, so any failed lookup below yields an empty drop-down instead of an
            // error.
            var list = new List<string>();

            // Only product elements are handled; any other instance gives an empty list.
            var currentElement = context.Instance as IProductElement;
            if (currentElement != null)
            {
                var searchProvider = this.GetSearchProviderFromCurrentElement(currentElement);

                if (searchProvider != null)
                {
                    // Nothing can be listed until the provider names a view model.
                    if (!string.IsNullOrEmpty(searchProvider.ViewModel))
                    {
                        // Matches the provider's view model to the application's view models by
                        // code identifier, ignoring case; the first match wins.
                        var viewModel = searchProvider.AsElement().Root.As<IMvcApplication>()
                                                      .DefaultView.ViewModels.ViewModel
                                                      .FirstOrDefault(vm =>
                                                        vm.CodeIdentifier.Equals(searchProvider.ViewModel, StringComparison.OrdinalIgnoreCase));

                        if (viewModel != null)
                        {
                            // Lists the code identifiers of that view model's fields, in model
                            // order.
                            foreach (var field in viewModel.Fields.Field)
                            {
                                list.Add(field.CodeIdentifier);
                            }
                        }
                    }
                }
            }

            return new StandardValuesCollection(list);
        }

        /// <summary>
        /// Finds the search provider for a column or a criterion from where the element sits in the
        /// model.
        /// </summary>
        private ISearchProvider GetSearchProviderFromCurrentElement(IProductElement currentElement)
        {
            // A column sits under Columns, which sits under the results, which sits under the
            // view; the provider is read from that view.
            if (currentElement.Parent.DefinitionName.Equals(typeof(Columns).Name, StringComparison.OrdinalIgnoreCase))
            {
                return currentElement.Parent.As<IColumns>().Parent.Parent.SearchProvider;
            }
            else if (currentElement.Parent.DefinitionName.Equals(typeof(SearchCriteria).Name, StringComparison.OrdinalIgnoreCase))
            {
                // A criterion sits directly under the criteria collection, whose parent view holds
                // the provider.
                return currentElement.Parent.As<ISearchCriteria>().Parent.SearchProvider;
            }
            else
            {
                // Any other parent is unsupported and throws, so this converter must be attached
                // only to elements under Columns or SearchCriteria.
                throw new InvalidOperationException();
            }
        }
    }
}
