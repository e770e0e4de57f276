using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace ZalveVex.Runtime.Validation
{
    /// <summary>
    /// Automation that checks an element and gives the errors it finds.
    /// </summary>
    public abstract class ValidationRule
    {
        /// <summary>
        /// Checks the element.
        /// </summary>
        public abstract IEnumerable<ValidationResult> Validate();
    }
}
