using System;
using System.Linq.Expressions;

namespace ZalveVex
{
    /// <summary>
    /// Checks arguments, naming the parameter from the expression that refers to it.
    /// </summary>
    public static class Guard
    {
        /// <summary>
        /// Throws when the string is null or empty.
        /// </summary>
        public static void NotNullOrEmpty(Expression<Func<string>> reference, string value)
        {
            NotNull(reference, value);
            if (value.Length == 0)
            {
                throw new ArgumentOutOfRangeException(GetParameterName(reference), "Value cannot be empty.");
            }
        }

        /// <summary>
        /// Throws when the value is null.
        /// </summary>
        public static void NotNull<T>(Expression<Func<T>> reference, T value)
        {
            if (value == null)
            {
                throw new ArgumentNullException(GetParameterName(reference));
            }
        }

        private static string GetParameterName(LambdaExpression reference)
        {
            var member = reference.Body as MemberExpression;
            return member != null ? member.Member.Name : reference.Body.ToString();
        }
    }
}
