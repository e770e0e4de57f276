using System.ComponentModel.DataAnnotations;

namespace ZalveVex
{
    /// <summary>
    /// Validates objects against their data annotation attributes.
    /// </summary>
    public static class ValidationExtensions
    {
        /// <summary>
        /// Throws a <see cref="ValidationException"/> for the first member whose attributes, such as
        /// [Required], are not met.
        /// </summary>
        public static void ValidateObject(this object instance)
        {
            Validator.ValidateObject(instance, new ValidationContext(instance, null, null), true);
        }
    }
}
