using System.Windows;
using System.Windows.Controls;

namespace ZalveVex.Presentation
{
    /// <summary>
    /// Edits one value of a wizard page.
    /// </summary>
    public class ValueEditor : ContentControl
    {
        /// <summary>
        /// The value edited.
        /// </summary>
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register("Value", typeof(object), typeof(ValueEditor));

        /// <summary>
        /// Creates an editor shown as a text box bound to its value.
        /// </summary>
        public ValueEditor()
        {
            var textBox = new TextBox();
            textBox.SetBinding(TextBox.TextProperty, new System.Windows.Data.Binding("Value") { Source = this, Mode = System.Windows.Data.BindingMode.TwoWay });
            this.Content = textBox;
        }

        /// <summary>
        /// Gets or sets the value edited.
        /// </summary>
        public object Value
        {
            get { return this.GetValue(ValueProperty); }
            set { this.SetValue(ValueProperty, value); }
        }
    }
}
