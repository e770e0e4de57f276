using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using ZalveVex.Runtime;
using ZalveVex.Runtime.ToolkitInterface;


namespace SearchFormToolkit
{
#pragma warning disable 1591
	/// <summary>
	/// Description for SearchForm.DefaultView
	/// </summary>
	[GeneratedCode("ZalveVex Toolkit Library", "1.3.21.0")]
    [Description("Description for SearchForm.DefaultView")]
	[ToolkitInterface(ExtensionId = "4f37df5a-37a9-4d0c-a430-7e4eecd342a0", DefinitionId = "20b6d86c-d410-42c5-9c22-53c47ec630ba", ProxyType = typeof(DefaultView))]
	public partial interface IDefaultView : IToolkitInterface
	{
		/// <summary>
		/// The parent Element.
		/// </summary>
		ISearchForm Parent { get; }
		
		ISearchProvider SearchProvider { get; }

		ISearchResults SearchResults { get; }

		ISearchCriteria SearchCriteria { get; }
		/// <summary>
		/// Creates a child SearchProvider at this level.
		/// </summary>
		/// <param name="name">The name of the SearchProvider. This must be unique within the parent.</param>
		/// <param name="initializer">Optional initialization action that will be run before any instantiating events are raised on the element being created.</param>
		/// <param name="raiseInstantiateEvents">Whether to raise any instantiating and instantiated events for the new element. By default this is true.</param>
		ISearchProvider CreateSearchProvider( string name, Action<ISearchProvider> initializer = null, bool raiseInstantiateEvents = true ) ;
		/// <summary>
		/// Creates a child SearchResults at this level.
		/// </summary>
		/// <param name="name">The name of the SearchResults. This must be unique within the parent.</param>
		/// <param name="initializer">Optional initialization action that will be run before any instantiating events are raised on the element being created.</param>
		/// <param name="raiseInstantiateEvents">Whether to raise any instantiating and instantiated events for the new element. By default this is true.</param>
		ISearchResults CreateSearchResults( string name, Action<ISearchResults> initializer = null, bool raiseInstantiateEvents = true ) ;
		/// <summary>
		/// Creates a child SearchCriteria at this level.
		/// </summary>
		/// <param name="name">The name of the SearchCriteria. This must be unique within the parent.</param>
		/// <param name="initializer">Optional initialization action that will be run before any instantiating events are raised on the element being created.</param>
		/// <param name="raiseInstantiateEvents">Whether to raise any instantiating and instantiated events for the new element. By default this is true.</param>
		ISearchCriteria CreateSearchCriteria( string name, Action<ISearchCriteria> initializer = null, bool raiseInstantiateEvents = true ) ;
		/// <summary>
		/// Deletes the current element and any of its child elements.
		/// </summary>
		void Delete();

		/// <summary>
		/// Gets this element as an IView.
		/// </summary>
		IView AsView();
	}
#pragma warning restore 1591
}
