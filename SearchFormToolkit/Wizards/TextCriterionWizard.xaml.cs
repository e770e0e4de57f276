/*
 * Wizard window that configures a text criterion, with its category, name and description set by
 * attributes.
 */
using System;
using System.ComponentModel;
using System.Windows.Controls;
using ZalveVex.Presentation;


namespace SearchFormToolkit.Wizards
{
	[CLSCompliant(false)]
    [Category("MVC Search Forms")]
	[DisplayName("Text Criterion Wizard")]
	[Description("Configures a Text Criterion")]
	public partial class TextCriterionWizard : WizardWindow
	{		
		public TextCriterionWizard(IServiceProvider serviceProvider)
            :base(serviceProvider)
		{
			// Loads the XAML layout once the base window holds the service provider.
			InitializeComponent();
		}
	}
}
