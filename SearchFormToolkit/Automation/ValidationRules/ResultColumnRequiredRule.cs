/*
 * Checks that a search form's default view has at least the number of result columns given by
 * MinColumns, counting date, money, numeric and text columns together. CurrentElement is supplied
 * by MEF import before Validate runs. Each call builds a new list, which is empty when the rule
 * passes or cannot apply and holds one message when it fails.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using ZalveVex;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel.Composition;
using ZalveVex.Runtime.Validation;
using ZalveVex.Diagnostics;
using System.Globalization;

namespace SearchFormToolkit.Automation.ValidationRules
{
    /// <summary>
    /// Validates that the search form has at least the minimum number of result columns defined.
    /// </summary>
    [CLSCompliant(false)]
    [Category("MVC Search Form Automation")]
    [Description("Validates that the search form has at least the minimum number of result columns defined.")]
    [DisplayName("Search Form Has Minimum Result Columns")]
    public class ResultColumnRequiredRule : ValidationRule
    {
        /// <summary>
        /// Shared by all instances; Validate writes one Info entry before the check and one after
        /// it.
        /// </summary>
        private static readonly ITracer tracer = Tracer.Get<ResultColumnRequiredRule>();

        /// <summary>
        /// The minimum number of result columns required.
        /// </summary>
        [DesignOnly(true)]
        [DisplayName("Min Columns")]
        [Description("The minimum number of result columns required.")]
        public string MinColumns { get; set; }

        /// <summary>
        /// The current search form.
        /// </summary>
        [Required]
        [Import(AllowDefault = true)]
        [SuppressMessage("Microsoft.Serialization", "CA2235:MarkAllNonSerializableFields", Justification = "Set via MEF")]
        public ISearchForm CurrentElement { get; set; }

        /// <summary>
        /// Returns an empty list on success, so callers treat no results as a pass.
        /// </summary>
        public override IEnumerable<ValidationResult> Validate()
        {
            var results = new List<ValidationResult>();
            // Called before any member of CurrentElement is read.
            this.ValidateObject();

            tracer.Info("Validating minimum result columns on current element '{0}' with MinCriteria '{1}'", 
                CurrentElement.InstanceName, MinColumns);

            // Reaches the result columns through the form's default view and its search results
            // element.
            var resultsColumns = CurrentElement.DefaultView.SearchResults.Columns;

            // All four column kinds add up to one total; for example, 2 date columns and 1 text
            // column give 3.
            var actualResultColumns = resultsColumns.DateColumns.Count() + 
                resultsColumns.MoneyColumns.Count() +
                resultsColumns.NumericColumns.Count() +
                resultsColumns.TextColumns.Count();

            int minColumns = 0;

            // When MinColumns is null, empty or not an integer, parsing fails, no minimum is
            // enforced and the rule passes; a value of 0 or below can never fail.
            if (Int32.TryParse(MinColumns, out minColumns))
            {
                if (actualResultColumns < minColumns)
                {
                    // The message repeats MinColumns as written, so "3" with 2 columns reports
                    // '3', not the parsed number.
                    results.Add(new ValidationResult(
                        string.Format(CultureInfo.CurrentCulture, "'{0}' must have at least '{1}' search result column(s) configured.",
                        CurrentElement.InstanceName,
                        MinColumns)));
                }
            }

            // The last argument is true when no result was added, meaning the form passed.
            tracer.Info("Validated minimum result columns on current element '{0}' with MinCriteria '{1}', as '{2}'",
                CurrentElement.InstanceName,
                MinColumns,
                !results.Any());

            return results;
        }
    }
}
