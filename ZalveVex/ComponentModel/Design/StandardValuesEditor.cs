/*
 * Shows a property-grid drop-down that lists the standard values the property's type converter
 * gives, and returns the one the user clicks.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace ZalveVex.ComponentModel.Design
{
    /// <summary>
    /// Edits a value in the property grid by picking one of the standard values of its type converter.
    /// </summary>
    public class StandardValuesEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.DropDown;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // With no provider, no editor service, no context or no property descriptor, the value
            // comes back unchanged.
            var editorService = provider == null ? null : (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
            if (editorService == null || context == null || context.PropertyDescriptor == null)
            {
                return value;
            }

            var list = new ListBox { SelectionMode = SelectionMode.One };
            foreach (var standardValue in context.PropertyDescriptor.Converter.GetStandardValues(context))
            {
                list.Items.Add(standardValue);
            }

            // A value that is not among the standard values leaves nothing selected.
            list.SelectedItem = value;
            list.Click += (sender, args) => editorService.CloseDropDown();
            // Blocks until the drop-down closes, whether by a click or otherwise.
            editorService.DropDownControl(list);
            // Closing without choosing an item keeps the original value.
            return list.SelectedItem ?? value;
        }
    }
}
