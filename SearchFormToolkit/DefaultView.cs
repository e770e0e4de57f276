/*
 * Presents a runtime view as the typed default view of a search form, giving access to its parent
 * form and to its search provider, search results and search criteria children. The public
 * constructor builds a container proxy over the view. Child reads and child creation go through
 * that proxy, while Parent, Delete, AsView and As act on the wrapped view directly.
 */
namespace SearchFormToolkit {
    
    
    /// <summary>
    /// Description for SearchForm.DefaultView
    /// </summary>
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("ZalveVex Toolkit Library", "1.3.21.0")]
    [global::System.ComponentModel.DescriptionAttribute("Description for SearchForm.DefaultView")]
    [global::ZalveVex.Runtime.ToolkitInterface.ToolkitInterfaceProxyAttribute(ExtensionId="4f37df5a-37a9-4d0c-a430-7e4eecd342a0", DefinitionId="20b6d86c-d410-42c5-9c22-53c47ec630ba", ProxyType=typeof(global::SearchFormToolkit.DefaultView))]
    internal class DefaultView : global::SearchFormToolkit.IDefaultView, global::ZalveVex.Runtime.ToolkitInterface.IToolkitInterface {
        
        /// <summary>
        /// The wrapped view; AsView returns it, and Parent, Delete and As act on it.
        /// </summary>
        private global::ZalveVex.Runtime.IView target;
        
        /// <summary>
        /// Container proxy over target, typed to IDefaultView; it serves child lookups and child
        /// creation.
        /// </summary>
        private global::ZalveVex.Runtime.ToolkitInterface.IContainerProxy<global::SearchFormToolkit.IDefaultView> proxy;
        
        /// <summary>
        /// Leaves target and proxy unset, and every member reads one of them, so only instances
        /// made by the public constructor are usable.
        /// </summary>
        [System.ComponentModel.Composition.ImportingConstructorAttribute()]
        private DefaultView() {
        }
        
        public DefaultView(global::ZalveVex.Runtime.IView target) {
            this.target = target;
            // Built from the same view held in target, so proxy calls and direct calls act on one
            // underlying view.
            this.proxy = global::ZalveVex.Runtime.ToolkitInterface.ToolkitInterfaceLayer.ProxyFor<global::SearchFormToolkit.IDefaultView>(target);
        }
        
        public virtual global::SearchFormToolkit.ISearchForm Parent {
            get {
                // Converts the view's parent through the interface layer instead of the proxy;
                // SearchForm.DefaultView is the matching path back down.
                return global::ZalveVex.Runtime.ToolkitInterface.ToolkitInterfaceLayer.As<global::SearchFormToolkit.ISearchForm>(this.target.Parent);
            }
        }
        
        public virtual global::SearchFormToolkit.ISearchProvider SearchProvider {
            get {
                // The first lambda refers back to this property for the proxy; the second is the
                // factory that wraps a raw child element in a SearchProvider.
                return this.proxy.GetElement(() => this.SearchProvider, (global::ZalveVex.Runtime.IAbstractElement element) => new global::SearchFormToolkit.SearchProvider(element));
            }
        }
        
        public virtual global::SearchFormToolkit.ISearchResults SearchResults {
            get {
                // Same pattern as SearchProvider, wrapping the child in SearchResults;
                // ResultColumnRequiredRule reads its Columns from here.
                return this.proxy.GetElement(() => this.SearchResults, (global::ZalveVex.Runtime.IAbstractElement element) => new global::SearchFormToolkit.SearchResults(element));
            }
        }
        
        public virtual global::SearchFormToolkit.ISearchCriteria SearchCriteria {
            get {
                // Same pattern, wrapping the child in SearchCriteria, the parent that
                // DataFieldTypeConverter climbs through from a criterion.
                return this.proxy.GetElement(() => this.SearchCriteria, (global::ZalveVex.Runtime.IAbstractElement element) => new global::SearchFormToolkit.SearchCriteria(element));
            }
        }
        
        public virtual global::SearchFormToolkit.ISearchProvider CreateSearchProvider(string name, global::System.Action<global::SearchFormToolkit.ISearchProvider> initializer = null, bool raiseInstantiateEvents = true) {
            // The search provider is created with CreateElement, while search results and search
            // criteria use CreateCollection; initializer may be null, and raiseInstantiateEvents
            // defaults to true and is passed on unchanged.
            return this.proxy.CreateElement<global::SearchFormToolkit.ISearchProvider>(name, initializer, raiseInstantiateEvents);
        }
        
        public virtual global::SearchFormToolkit.ISearchResults CreateSearchResults(string name, global::System.Action<global::SearchFormToolkit.ISearchResults> initializer = null, bool raiseInstantiateEvents = true) {
            return this.proxy.CreateCollection<global::SearchFormToolkit.ISearchResults>(name, initializer, raiseInstantiateEvents);
        }
        
        public virtual global::SearchFormToolkit.ISearchCriteria CreateSearchCriteria(string name, global::System.Action<global::SearchFormToolkit.ISearchCriteria> initializer = null, bool raiseInstantiateEvents = true) {
            return this.proxy.CreateCollection<global::SearchFormToolkit.ISearchCriteria>(name, initializer, raiseInstantiateEvents);
        }
        
        public virtual void Delete() {
            // Forwards to the wrapped view's Delete; the proxy is not consulted.
            this.target.Delete();
        }
        
        public virtual global::ZalveVex.Runtime.IView AsView() {
            return this.target;
        }
        
        public virtual TGeneralizedInterface As<TGeneralizedInterface>() where TGeneralizedInterface : class {
            // Uses an as cast, so it returns null instead of throwing when the view does not
            // implement the requested interface.
            return (this.target as TGeneralizedInterface);
        }
    }
}
