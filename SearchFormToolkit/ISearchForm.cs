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
	/// A search form web page.
	/// </summary>
	[GeneratedCode("ZalveVex Toolkit Library", "1.3.21.0")]
    [Description("A search form web page.")]
	[ToolkitInterface(ExtensionId = "4f37df5a-37a9-4d0c-a430-7e4eecd342a0", DefinitionId = "ce06e6fc-5138-41ad-b920-73defbba0fe4", ProxyType = typeof(SearchForm))]
	public partial interface ISearchForm : IToolkitInterface
	{
		/// <summary>
		/// The title of the search query form.
		/// </summary>
		[DisplayName("Query Form Title")]
		[Category("Appearance")]
		[Description("The title of the search query form.")]
		string Title{ get; set; }

		/// <summary>
		/// The master page for this form.
		/// </summary>
		[DisplayName("Master Page")]
		[Category("Master Page")]
		[Description("The master page for this form.")]
		string MasterPage{ get; set; }

		/// <summary>
		/// The id of the placeholder for content in the MasterPage.
		/// </summary>
		[DisplayName("Content Placeholder Id")]
		[Category("Master Page")]
		[Description("The id of the placeholder for content in the MasterPage.")]
		string ContentPlaceholderId{ get; set; }

		/// <summary>
		/// The identifier of code elements for this form.
		/// </summary>
		[DisplayName("Code Identifier")]
		[Category("General")]
		[Description("The identifier of code elements for this form.")]
		string CodeIdentifier{ get; set; }

		/// <summary>
		/// The title of the search results form.
		/// </summary>
		[DisplayName("Results Form Title")]
		[Category("Appearance")]
		[Description("The title of the search results form.")]
		string ResultsFormTitle{ get; set; }

		IProductToolkitInfo ToolkitInfo { get; }

		IView CurrentView { get; set; }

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

		[Description("Description for SearchForm.DefaultView")]
		IDefaultView DefaultView { get; }

		/// <summary>
		/// Deletes the current element and any of its child elements.
		/// </summary>
		void Delete();

		/// <summary>
		/// Gets this element as an IProduct.
		/// </summary>
		IProduct AsProduct();
	}
#pragma warning restore 1591
}
