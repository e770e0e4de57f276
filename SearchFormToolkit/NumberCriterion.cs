/*
 * Presents a runtime element as a typed numeric search criterion whose properties are edited in a
 * property grid. Each property goes through a proxy built from the element and keyed by a lambda
 * naming that property, while Parent, Delete and As use the element directly. SearchField draws
 * suggestions from DataFieldTypeConverter. When the parent's definition name matches
 * SearchCriteria, that converter follows Parent to the default view's search provider and lists
 * the fields of the view model the provider names.
 */
namespace SearchFormToolkit {
    
    
    /// <summary>
    /// A numerical search criterion.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("ZalveVex Toolkit Library", "1.3.21.0")]
    [global::System.ComponentModel.DescriptionAttribute("A numerical search criterion.")]
    [global::ZalveVex.Runtime.ToolkitInterface.ToolkitInterfaceProxyAttribute(ExtensionId="4f37df5a-37a9-4d0c-a430-7e4eecd342a0", DefinitionId="55f4399a-feca-449f-bf40-d5a56c35182d", ProxyType=typeof(global::SearchFormToolkit.NumberCriterion))]
    internal class NumberCriterion : global::SearchFormToolkit.INumberCriterion, global::ZalveVex.Runtime.ToolkitInterface.IToolkitInterface {
        
        /// <summary>
        /// The wrapped element that Parent, Delete and As act on.
        /// </summary>
        private global::ZalveVex.Runtime.IAbstractElement target;
        
        /// <summary>
        /// Element proxy over target, typed to INumberCriterion; every property get and set here
        /// goes through it.
        /// </summary>
        private global::ZalveVex.Runtime.ToolkitInterface.IAbstractElementProxy<global::SearchFormToolkit.INumberCriterion> proxy;
        
        /// <summary>
        /// Leaves target and proxy unset, so only instances made by the public constructor are
        /// usable.
        /// </summary>
        [System.ComponentModel.Composition.ImportingConstructorAttribute()]
        private NumberCriterion() {
        }
        
        public NumberCriterion(global::ZalveVex.Runtime.IAbstractElement target) {
            this.target = target;
            // Proxy and target refer to the same element, so values read through the proxy belong
            // to the element that Delete and As act on.
            this.proxy = global::ZalveVex.Runtime.ToolkitInterface.ToolkitInterfaceLayer.ProxyFor<global::SearchFormToolkit.INumberCriterion>(target);
        }
        
        /// <summary>
        /// The name of the field to search for.
        /// </summary>
        [global::System.ComponentModel.DescriptionAttribute("The name of the field to search for.")]
        [global::System.ComponentModel.TypeConverterAttribute(typeof(global::SearchFormToolkit.Automation.TypeConverters.DataFieldTypeConverter))]
        [global::System.ComponentModel.DisplayNameAttribute("Search Field")]
        [global::System.ComponentModel.CategoryAttribute("Data Binding")]
        public virtual string SearchField {
            get {
                // Suggestions are not exclusive in DataFieldTypeConverter, so free text is
                // accepted too; the list is empty when no view model's CodeIdentifier matches the
                // provider's ViewModel, compared ignoring case.
                return this.proxy.GetValue<string>(() => SearchField);
            }
            set {
                // The value is stored as given; nothing here checks it against the view model's
                // fields.
                this.proxy.SetValue<string>(() => SearchField, value);
            }
        }
        
        /// <summary>
        /// Whether this criteria is requires input for the search.
        /// </summary>
        [global::System.ComponentModel.DisplayNameAttribute("Required")]
        [global::System.ComponentModel.DescriptionAttribute("Whether this criteria is requires input for the search.")]
        [global::System.ComponentModel.CategoryAttribute("General")]
        public virtual bool Required {
            get {
                // Plain flag stored on the element; nothing in this class enforces it.
                return this.proxy.GetValue<bool>(() => Required);
            }
            set {
                this.proxy.SetValue<bool>(() => Required, value);
            }
        }
        
        /// <summary>
        /// The label to display for the control to input this value.
        /// </summary>
        [global::System.ComponentModel.DescriptionAttribute("The label to display for the control to input this value.")]
        [global::System.ComponentModel.DisplayNameAttribute("Label")]
        [global::System.ComponentModel.CategoryAttribute("Appearance")]
        public virtual string Label {
            get {
                // Free text shown next to the input control; no converter limits it.
                return this.proxy.GetValue<string>(() => Label);
            }
            set {
                this.proxy.SetValue<string>(() => Label, value);
            }
        }
        
        /// <summary>
        /// The identifier of code elements for this criterion.
        /// </summary>
        [global::System.ComponentModel.DescriptionAttribute("The identifier of code elements for this criterion.")]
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
        /// The name of this element instance.
        /// </summary>
        [global::System.ComponentModel.ParenthesizePropertyNameAttribute(true)]
        [global::System.ComponentModel.DescriptionAttribute("The name of this element instance.")]
        public virtual string InstanceName {
            get {
                // ParenthesizePropertyName makes the grid list this property in parentheses, so it
                // sorts to the top.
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
                // ReadOnlyAttribute only stops editing in the property grid; the setter still lets
                // code change the order.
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
                // Read-only state taken from the proxy; there is no setter.
                return this.proxy.GetValue<bool>(() => InTransaction);
            }
        }
        
        public virtual bool IsSerializing {
            get {
                return this.proxy.GetValue<bool>(() => IsSerializing);
            }
        }
        
        public virtual global::SearchFormToolkit.ISearchCriteria Parent {
            get {
                // Converts the element's parent to ISearchCriteria through the interface layer;
                // DataFieldTypeConverter takes the same route, then one step further up to reach
                // the search provider.
                return global::ZalveVex.Runtime.ToolkitInterface.ToolkitInterfaceLayer.As<global::SearchFormToolkit.ISearchCriteria>(this.target.Parent);
            }
        }
        
        public virtual void Delete() {
            // Deletes the wrapped element directly, without the proxy.
            this.target.Delete();
        }
        
        public virtual global::ZalveVex.Runtime.IElement AsElement() {
            // Goes through As, so it returns null if the element is not an IElement, unlike
            // SearchForm.AsProduct, which returns its target directly.
            return this.As<global::ZalveVex.Runtime.IElement>();
        }
        
        public virtual TGeneralizedInterface As<TGeneralizedInterface>() where TGeneralizedInterface : class {
            // Uses an as cast, so it returns null instead of throwing when the element does not
            // implement the requested interface.
            return (this.target as TGeneralizedInterface);
        }
    }
}
