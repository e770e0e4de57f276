/*
 * Presents the runtime product at the root of a search form as a typed ISearchForm with titles,
 * master page settings and a code identifier. Scalar properties are read and written through a
 * product proxy built in the public constructor and keyed by lambdas naming each property.
 * DefaultView opens the form's view as a DefaultView wrapper, which leads to the search provider,
 * results and criteria. ResultColumnRequiredRule counts result columns along that path and names
 * the form by InstanceName in its messages.
 */
namespace SearchFormToolkit {
    
    
    /// <summary>
    /// A search form web page.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("ZalveVex Toolkit Library", "1.3.21.0")]
    [global::System.ComponentModel.DescriptionAttribute("A search form web page.")]
    [global::ZalveVex.Runtime.ToolkitInterface.ToolkitInterfaceProxyAttribute(ExtensionId="4f37df5a-37a9-4d0c-a430-7e4eecd342a0", DefinitionId="ce06e6fc-5138-41ad-b920-73defbba0fe4", ProxyType=typeof(global::SearchFormToolkit.SearchForm))]
    internal class SearchForm : global::SearchFormToolkit.ISearchForm, global::ZalveVex.Runtime.ToolkitInterface.IToolkitInterface {
        
        /// <summary>
        /// The wrapped product; AsProduct returns it, and Delete and As act on it.
        /// </summary>
        private global::ZalveVex.Runtime.IProduct target;
        
        /// <summary>
        /// Product proxy over target, typed to ISearchForm, serving both property values and the
        /// default view.
        /// </summary>
        private global::ZalveVex.Runtime.ToolkitInterface.IProductProxy<global::SearchFormToolkit.ISearchForm> proxy;
        
        /// <summary>
        /// Leaves both fields unset, so only instances made by the public constructor are usable.
        /// </summary>
        [System.ComponentModel.Composition.ImportingConstructorAttribute()]
        private SearchForm() {
        }
        
        public SearchForm(global::ZalveVex.Runtime.IProduct target) {
            this.target = target;
            // Built from the same product as target, so proxy reads and direct calls see one
            // product.
            this.proxy = global::ZalveVex.Runtime.ToolkitInterface.ToolkitInterfaceLayer.ProxyFor<global::SearchFormToolkit.ISearchForm>(target);
        }
        
        /// <summary>
        /// The title of the search query form.
        /// </summary>
        [global::System.ComponentModel.DescriptionAttribute("The title of the search query form.")]
        [global::System.ComponentModel.DisplayNameAttribute("Query Form Title")]
        [global::System.ComponentModel.CategoryAttribute("Appearance")]
        public virtual string Title {
            get {
                // Title of the query form; ResultsFormTitle holds the separate title of the
                // results form.
                return this.proxy.GetValue<string>(() => Title);
            }
            set {
                this.proxy.SetValue<string>(() => Title, value);
            }
        }
        
        /// <summary>
        /// The master page for this form.
        /// </summary>
        [global::System.ComponentModel.DescriptionAttribute("The master page for this form.")]
        [global::System.ComponentModel.DisplayNameAttribute("Master Page")]
        [global::System.ComponentModel.CategoryAttribute("Master Page")]
        public virtual string MasterPage {
            get {
                // Stored as free text; nothing here checks that the named master page exists.
                return this.proxy.GetValue<string>(() => MasterPage);
            }
            set {
                this.proxy.SetValue<string>(() => MasterPage, value);
            }
        }
        
        /// <summary>
        /// The id of the placeholder for content in the MasterPage.
        /// </summary>
        [global::System.ComponentModel.DescriptionAttribute("The id of the placeholder for content in the MasterPage.")]
        [global::System.ComponentModel.CategoryAttribute("Master Page")]
        [global::System.ComponentModel.DisplayNameAttribute("Content Placeholder Id")]
        public virtual string ContentPlaceholderId {
            get {
                // Stored apart from MasterPage, and nothing here checks that the placeholder
                // exists in that page.
                return this.proxy.GetValue<string>(() => ContentPlaceholderId);
            }
            set {
                this.proxy.SetValue<string>(() => ContentPlaceholderId, value);
            }
        }
        
        /// <summary>
        /// The identifier of code elements for this form.
        /// </summary>
        [global::System.ComponentModel.DescriptionAttribute("The identifier of code elements for this form.")]
        [global::System.ComponentModel.DisplayNameAttribute("Code Identifier")]
        [global::System.ComponentModel.CategoryAttribute("General")]
        public virtual string CodeIdentifier {
            get {
                // Stored as entered, with no converter or check in this class.
                return this.proxy.GetValue<string>(() => CodeIdentifier);
            }
            set {
                this.proxy.SetValue<string>(() => CodeIdentifier, value);
            }
        }
        
        /// <summary>
        /// The title of the search results form.
        /// </summary>
        [global::System.ComponentModel.DescriptionAttribute("The title of the search results form.")]
        [global::System.ComponentModel.DisplayNameAttribute("Results Form Title")]
        [global::System.ComponentModel.CategoryAttribute("Appearance")]
        public virtual string ResultsFormTitle {
            get {
                // Independent of Title, so the two forms can carry different titles.
                return this.proxy.GetValue<string>(() => ResultsFormTitle);
            }
            set {
                this.proxy.SetValue<string>(() => ResultsFormTitle, value);
            }
        }
        
        public virtual global::ZalveVex.Runtime.IProductToolkitInfo ToolkitInfo {
            get {
                // Read-only toolkit information for the product, taken from the proxy.
                return this.proxy.GetValue<global::ZalveVex.Runtime.IProductToolkitInfo>(() => ToolkitInfo);
            }
        }
        
        public virtual global::ZalveVex.Runtime.IView CurrentView {
            get {
                // Unlike DefaultView, this returns the raw runtime view with no typed wrapper, and
                // it can also be set.
                return this.proxy.GetValue<global::ZalveVex.Runtime.IView>(() => CurrentView);
            }
            set {
                this.proxy.SetValue<global::ZalveVex.Runtime.IView>(() => CurrentView, value);
            }
        }
        
        /// <summary>
        /// The name of this element instance.
        /// </summary>
        [global::System.ComponentModel.ParenthesizePropertyNameAttribute(true)]
        [global::System.ComponentModel.DescriptionAttribute("The name of this element instance.")]
        public virtual string InstanceName {
            get {
                // ResultColumnRequiredRule uses this value to name the form in its trace and
                // failure messages.
                return this.proxy.GetValue<string>(() => InstanceName);
            }
            set {
                this.proxy.SetValue<string>(() => InstanceName, value);
            }
        }
        
        /// <summary>
        /// The order of this element relative to its siblings.
        /// </summary>
        [global::System.ComponentModel.ReadOnlyAttribute(true)]
        [global::System.ComponentModel.DescriptionAttribute("The order of this element relative to its siblings.")]
        public virtual double InstanceOrder {
            get {
                // ReadOnlyAttribute only blocks grid editing; code can still set the order through
                // the setter.
                return this.proxy.GetValue<double>(() => InstanceOrder);
            }
            set {
                this.proxy.SetValue<double>(() => InstanceOrder, value);
            }
        }
        
        /// <summary>
        /// The references of this element.
        /// </summary>
        [global::System.ComponentModel.DescriptionAttribute("The references of this element.")]
        public virtual global::System.Collections.Generic.IEnumerable<global::ZalveVex.Runtime.IReference> References {
            get {
                // Has no setter, so references can only be read through this wrapper.
                return this.proxy.GetValue<global::System.Collections.Generic.IEnumerable<global::ZalveVex.Runtime.IReference>>(() => References);
            }
        }
        
        /// <summary>
        /// Notes for this element.
        /// </summary>
        [global::System.ComponentModel.EditorAttribute(typeof(global::System.ComponentModel.Design.MultilineStringEditor), typeof(global::System.Drawing.Design.UITypeEditor))]
        [global::System.ComponentModel.DescriptionAttribute("Notes for this element.")]
        public virtual string Notes {
            get {
                // The MultilineStringEditor attribute gives the grid a multi-line text box for
                // notes.
                return this.proxy.GetValue<string>(() => Notes);
            }
            set {
                this.proxy.SetValue<string>(() => Notes, value);
            }
        }
        
        public virtual bool InTransaction {
            get {
                // Read-only state from the proxy; IsSerializing below follows the same pattern.
                return this.proxy.GetValue<bool>(() => InTransaction);
            }
        }
        
        public virtual bool IsSerializing {
            get {
                return this.proxy.GetValue<bool>(() => IsSerializing);
            }
        }
        
        /// <summary>
        /// Description for SearchForm.DefaultView
        /// </summary>
        [global::System.ComponentModel.DescriptionAttribute("Description for SearchForm.DefaultView")]
        public virtual global::SearchFormToolkit.IDefaultView DefaultView {
            get {
                // GetView receives a lambda referring back to this property and a factory that
                // wraps the raw view in DefaultView; ResultColumnRequiredRule reads
                // DefaultView.SearchResults.Columns from the result.
                return this.proxy.GetView(() => this.DefaultView, (global::ZalveVex.Runtime.IView view) => new global::SearchFormToolkit.DefaultView(view));
            }
        }
        
        public virtual void Delete() {
            // Deletes the wrapped product directly, without the proxy.
            this.target.Delete();
        }
        
        public virtual global::ZalveVex.Runtime.IProduct AsProduct() {
            // Returns the wrapped product as is, with no cast or conversion.
            return this.target;
        }
        
        public virtual TGeneralizedInterface As<TGeneralizedInterface>() where TGeneralizedInterface : class {
            // Uses an as cast, so it returns null instead of throwing when the product does not
            // implement the requested interface.
            return (this.target as TGeneralizedInterface);
        }
    }
}
