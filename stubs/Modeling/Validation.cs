// Stand-in for the modeling framework of the Visual Studio SDK (Microsoft.VisualStudio.Modeling.Validation):
// runs the [ValidationMethod] methods of elements for a category and collects what they log.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Microsoft.VisualStudio.Modeling.Validation
{
    [Flags]
    public enum ValidationCategories
    {
        Open = 1,
        Save = 2,
        Menu = 4,
        Load = 8,
    }

    public enum ValidationState
    {
        Enabled,
        Disabled,
        Inherited,
    }

    public enum ViolationType
    {
        Error,
        Warning,
        Message,
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    public sealed class ValidationStateAttribute : Attribute
    {
        public ValidationStateAttribute(ValidationState state)
        {
            this.State = state;
        }

        public ValidationState State { get; private set; }
    }

    [AttributeUsage(AttributeTargets.Method, AllowMultiple = false)]
    public sealed class ValidationMethodAttribute : Attribute
    {
        public ValidationMethodAttribute(ValidationCategories categories)
        {
            this.Categories = categories;
        }

        public ValidationCategories Categories { get; private set; }
    }

    public class ValidationMessage
    {
        internal ValidationMessage(ViolationType type, string description, string code, IEnumerable<ModelElement> elements)
        {
            this.Type = type;
            this.Description = description;
            this.Code = code;
            this.Elements = elements.ToList().AsReadOnly();
        }

        public ViolationType Type { get; private set; }

        public string Description { get; private set; }

        public string Code { get; private set; }

        public IList<ModelElement> Elements { get; private set; }
    }

    /// <summary>
    /// What the validation methods of a run log.
    /// </summary>
    public class ValidationContext
    {
        private readonly List<ValidationMessage> messages = new List<ValidationMessage>();

        public ValidationContext(ValidationCategories categories)
        {
            this.Categories = categories;
        }

        public ValidationCategories Categories { get; private set; }

        public IEnumerable<ValidationMessage> Messages
        {
            get { return this.messages; }
        }

        public void LogViolation(ViolationType type, string description, string code, params ModelElement[] elements)
        {
            this.messages.Add(new ValidationMessage(type, description, code, elements));
        }

        public void LogError(string description, string code, params ModelElement[] elements)
        {
            this.LogViolation(ViolationType.Error, description, code, elements);
        }
    }

    /// <summary>
    /// Validates elements: calls each method marked [ValidationMethod] for the category on an
    /// element whose class has validation enabled.
    /// </summary>
    public class ValidationController
    {
        /// <summary>
        /// Returns the context that holds the logged messages; the SDK's
        /// ValidationController.Validate returns a bool instead.
        /// </summary>
        public ValidationContext Validate(IEnumerable<ModelElement> elements, ValidationCategories categories)
        {
            var context = new ValidationContext(categories);
            foreach (var element in elements.ToList())
            {
                var type = element.GetType();
                var states = (ValidationStateAttribute[])Attribute.GetCustomAttributes(type, typeof(ValidationStateAttribute), true);
                if (!states.Any(state => state.State == ValidationState.Enabled))
                {
                    continue;
                }

                for (; type != null; type = type.BaseType)
                {
                    foreach (var method in type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        var validation = (ValidationMethodAttribute)Attribute.GetCustomAttribute(method, typeof(ValidationMethodAttribute));
                        if (validation != null && (validation.Categories & categories) != 0)
                        {
                            method.Invoke(element, new object[] { context });
                        }
                    }
                }
            }

            return context;
        }
    }
}
