/*
 * Supplies the constructor for the text criterion wizard page, a WPF control whose layout is
 * defined in XAML.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;
using EnvDTE;
using ZalveVex.Runtime;
using ZalveVex.Presentation;
using ZalveVex.VisualStudio;

namespace SearchFormToolkit.Wizards.Pages
{
    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Generated Code")]
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Generated Code")]
    public partial class TextCriterionPage
    {
        public TextCriterionPage()
        {
            // Loads the XAML-defined controls; named control fields stay null until this call
            // runs.
            InitializeComponent();
        }
    }
}
