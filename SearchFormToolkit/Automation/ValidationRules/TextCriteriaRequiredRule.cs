using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Globalization;
using ZalveVex;
using ZalveVex.Diagnostics;
using ZalveVex.Runtime;
using ZalveVex.Runtime.Validation;
using MVCAppToolkit.Automation;

namespace SearchFormToolkit.Automation.ValidationRules
{
	/// <summary>
	/// Validation rule for SearchForm, validating that there are the minimum amount of criteria for a search
	/// </summary>
	[CLSCompliant(false)]
	[DisplayName("Search Form Has Minimum Search Criteria")]
	[Description("Validates that the search form has at least the minimum number of search criteria defined.")]
	[Category("MVC Search Form Automation")]
	public class TextCriteriaRequiredRule : ValidationRule
	{
        /// <summary>
        /// Shared by every instance of this rule; used to trace the start and outcome of each
        /// validation.
        /// </summary>
        private static readonly ITracer tracer = Tracer.Get<TextCriteriaRequiredRule>();
        
		/// <summary>
		/// Gets or sets the minimum number of critieria required
		/// </summary>
		[Description("The minimum number of criteria required.")]
		[DisplayName("Min Criteria")]
		[DesignOnly(true)]
		public string MinCriteria { get; set; }

		/// <summary>
		/// Gets or sets the SearchForm to validate
		/// </summary>
		[Required]
		[System.ComponentModel.Composition.Import(AllowDefault = true)]
		public ISearchForm CurrentElement { get; set; }

		/// <summary>
		/// Performs validation returning enumerable validation errors responsible for making this rule invalid.
		/// </summary>
		/// <returns>Enumerable validation errors responsible for making this rule invalid.</returns>
		public override IEnumerable<ValidationResult> Validate()
		{
			// Collect all errors
			var errors = new List<ValidationResult>();

			// Checks the [Required] CurrentElement first, since the lines below dereference it and
			// its DefaultView without null checks.
			this.ValidateObject();
            
            // Trace
            tracer.Info("Validating minimum search criteria on current element '{0}' with MinCriteria '{1}'", CurrentElement.InstanceName, MinCriteria);

			// Get criteria
			var criteria = CurrentElement.DefaultView.SearchCriteria;

			// Sum criteria
			var entriesCount = criteria.DateCriterions.Count() + criteria.MoneyCriterions.Count() + criteria.NumberCriterions.Count() + criteria.TextCriterions.Count();
			
			// Check count against minimum
			var min = 0;
			// A MinCriteria that is empty, null or not a whole number skips the check, so the rule
			// never fails; a value of 0 or less can never fail either. Example: MinCriteria "3"
			// with one date and one text criterion gives 2 < 3 and one error.
			if (Int32.TryParse(MinCriteria, out min))
				if (entriesCount < min)
					errors.Add(new ValidationResult(String.Format(CultureInfo.CurrentCulture, "'{0}' must have at least '{1}' search criteria configured.", CurrentElement.InstanceName, MinCriteria)));

            // Trace
            tracer.Info("Validated minimum search criteria on current element '{0}' with MinCriteria '{1}', as '{2}'", CurrentElement.InstanceName, MinCriteria, !errors.Any());

			// Return errors
			return errors;
		}
	}
}
