using System;
using System.Collections.Generic;
using System.ComponentModel;
using ZalveVex;
using ZalveVex.Diagnostics;
using ZalveVex.VisualStudio.Solution;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using MVCAppToolkit;
using ZalveVex.Runtime.ToolkitInterface;
using ZalveVex.Runtime;

namespace SearchFormToolkit.Automation.TypeConverters
{
    /// <summary>
    /// Returns a list of the configured View Models in the application.
    /// </summary>
    [Category("MVC Applications")]
    [CLSCompliant(false)]
    [DisplayName("View Model Type Converter")]
    [Description("Returns a list of the configured View Models in the application.")]
    public class ViewModelTypeConverter : StringConverter
    {
        private static readonly ITracer tracer = Tracer.Get<ViewModelTypeConverter>();

        /// <summary>
        /// Gets a value indicating whether this converter provides a list of suggested values.
        /// </summary>
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        /// <summary>
        /// Gets a value indicating whether the list of standard values returned from <see cref="GetStandardValues"/> is an exhaustive list.
        /// </summary>
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            // Exclusive: only listed view models may be chosen.
            return true;
        }

        /// <summary>
        /// Gets a collection of standard values for the data type this validator is designed for.
        /// </summary>
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            
            var list = new List<string>();

            var currentElement = context.Instance as IProductElement;
            if (currentElement != null)
            {
                // The list is built only when the edited element is a search provider; otherwise
                // it stays empty.
                var searchProvider = currentElement.As<ISearchProvider>();
                
                if( searchProvider != null)
                {
                    // View models are read from the root MVC application of the pattern model, not
                    // from the search form.
                    var viewModelsR = searchProvider.AsElement().Root.As<IMvcApplication>().DefaultView.ViewModels;
                    foreach (var viewModel in viewModelsR.ViewModel)
                    {
                        list.Add(viewModel.CodeIdentifier);
                    }
                }
            }

            return new StandardValuesCollection(list);
        }

    }
}
