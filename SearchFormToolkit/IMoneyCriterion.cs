using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using ZalveVex.Runtime;
using ZalveVex.Runtime.ToolkitInterface;


namespace SearchFormToolkit
{
#pragma warning disable 1591
	/// <summary>
	/// A financial search criterion.
	/// </summary>
	[GeneratedCode("ZalveVex Toolkit Library", "1.3.21.0")]
    [Description("A financial search criterion.")]
	[ToolkitInterface(ExtensionId = "4f37df5a-37a9-4d0c-a430-7e4eecd342a0", DefinitionId = "575eec74-6036-4026-9489-57a39190fb7c", ProxyType = typeof(MoneyCriterion))]
	public partial interface IMoneyCriterion : IToolkitInterface
	{
		/// <summary>
		/// The name of the field to search for.
		/// </summary>
		[DisplayName("Search Field")]
		[Category("Data Binding")]
		[TypeConverter(typeof(SearchFormToolkit.Automation.TypeConverters.DataFieldTypeConverter))]
		[Description("The name of the field to search for.")]
		string SearchField{ get; set; }

		/// <summary>
		/// The label to display for the control to input this value.
		/// </summary>
		[DisplayName("Label")]
		[Category("Appearance")]
		[Description("The label to display for the control to input this value.")]
		string Label{ get; set; }

		/// <summary>
		/// The identifier of code elements for this criterion.
		/// </summary>
		[DisplayName("Code Identifier")]
		[Category("General")]
		[Description("The identifier of code elements for this criterion.")]
		string CodeIdentifier{ get; set; }

		/// <summary>
		/// The name of this element instance.
		/// </summary>
		[ParenthesizePropertyName(true)]
		[Description("The name of this element instance.")]
		string InstanceName{ get; set; }

		/// <summary>
		/// The order of this element relative to its siblings.
		/// </summary>
		[ReadOnly(true)]
		[Description("The order of this element relative to its siblings.")]
		double InstanceOrder{ get; set; }

		/// <summary>
		/// The references of this element.
		/// </summary>
		[Description("The references of this element.")]
		IEnumerable<IReference> References{ get; }

		/// <summary>
		/// Notes for this element.
		/// </summary>
		[Editor(typeof(MultilineStringEditor), typeof(UITypeEditor))]
		[Description("Notes for this element.")]
		string Notes{ get; set; }

		/// <summary>
		/// Gets a value indicating whether the current element is in a transaction.
		/// </summary>
		bool InTransaction {get;}

		/// <summary>
		/// Gets a value indicating whether the current element is deserializing.
		/// </summary>
		bool IsSerializing {get;}

		/// <summary>
		/// The parent Element.
		/// </summary>
		ISearchCriteria Parent { get; }
		
		/// <summary>
		/// Deletes the current element and any of its child elements.
		/// </summary>
		void Delete();

		/// <summary>
		/// Gets this element as an IElement.
		/// </summary>
		IElement AsElement();
	}
#pragma warning restore 1591
}
