using System;
using System.ComponentModel;
using System.Linq.Expressions;

namespace ZalveVex.ComponentModel
{
    /// <summary>
    /// Tells the listeners of an object that one of its properties changed.
    /// </summary>
    public class PropertyChangeManager
    {
        private readonly object target;

        public PropertyChangeManager(object target)
        {
            this.target = target;
        }

        /// <summary>
        /// Occurs when a property of the target changed.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Tells the listeners that the property the expression names changed.
        /// </summary>
        public void NotifyChanged<T>(Expression<Func<T, object>> property)
        {
            var body = property.Body is UnaryExpression ? ((UnaryExpression)property.Body).Operand : property.Body;
            var handler = this.PropertyChanged;
            if (handler != null)
            {
                handler(this.target, new PropertyChangedEventArgs(((MemberExpression)body).Member.Name));
            }
        }
    }
}
