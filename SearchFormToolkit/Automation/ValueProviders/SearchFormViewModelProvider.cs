/*
 * Reads the ViewModel string from the search provider under the injected search form's default
 * view and returns it, passed through a composite format string when both are non-empty. Evaluate
 * checks the imported CurrentElement first, then traces, reads the value, optionally formats it
 * and returns it.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using ZalveVex;
using ZalveVex.Diagnostics;
using ZalveVex.Runtime;
using MVCAppToolkit.Automation;

namespace SearchFormToolkit.Automation.ValueProviders {
	/// <summary>
	/// Value Provider for retreiving the SearchForm's ViewModel
	/// </summary>
	[CLSCompliant(false)]
	[Category("MVC Search Form")]
	[DisplayName("Search Form ViewModel")]
	[Description("Gets the current value of the ViewModel for the search form, and returns the formatted value.")]
	public class SearchFormViewModelProvider : ValueProvider {
        private static readonly ITracer tracer = Tracer.Get<SearchFormViewModelProvider>();
		/// <summary>
		/// With "{0}", formatting returns the ViewModel text unchanged.
		/// </summary>
		private const string DefaultFormatter = "{0}";
		public SearchFormViewModelProvider() {
			Formatter = DefaultFormatter;
		}

		/// <summary>
		/// Gets or sets the formatter to use to display the value.
		/// </summary>
		[Description("The formatter to format the returned value.")]
		[DisplayName("Formatter")]
		[DefaultValue("{0}")]
		public string Formatter { get; set; }
	
        /// <summary>
        /// Gets the current element.
        /// </summary>
		[System.ComponentModel.Composition.Import(AllowDefault = true)]
		[Required]
        public ISearchForm CurrentElement { get; set; }
		
		/// <summary>
        /// Evaluates the value.
        /// </summary>
        /// <returns>Evaluated value.</returns>
        public override object Evaluate() {
            // Runs the attribute checks, such as Required on CurrentElement, before CurrentElement
            // is dereferenced below.
            this.ValidateObject();

            // Trace
            tracer.Info("Evaluating ViewModel for current element '{0}' with Formatter '{1}'", CurrentElement.InstanceName, Formatter);

			string val = CurrentElement.DefaultView.SearchProvider.ViewModel;
			if (!String.IsNullOrEmpty(val) && !String.IsNullOrEmpty(Formatter)) {
				// For example, Formatter "I{0}" with ViewModel "Customer" gives "ICustomer". This
				// branch returns before the closing trace, so that trace logs only unformatted
				// results.
				return String.Format(CultureInfo.CurrentCulture, Formatter, val);
			}

			// Trace
			tracer.Info("Evaluated ViewModel for current element '{0}' with Formatter '{1}', as '{2}'", CurrentElement.InstanceName, Formatter, val);

			// A null or empty ViewModel, or an empty Formatter, comes back as read.
			return val;
		}
	}
}
