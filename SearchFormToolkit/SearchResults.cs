namespace SearchFormToolkit
{
    using System;
    using System.Collections.Generic;
    using ZalveVex.Runtime;
    using ZalveVex.Runtime.ToolkitInterface;

    /// <summary>
    /// Provides a strong-typed abstract representation of a 'SearchResults' element instance..
    /// </summary>
    [System.ComponentModel.Description("The results from the search.")]
    [ToolkitInterfaceProxy(ExtensionId = "4f37df5a-37a9-4d0c-a430-7e4eecd342a0", DefinitionId = "525407f6-b98c-404b-98a4-79143c3ec5de", ProxyType = typeof(SearchResults))]
    [System.CodeDom.Compiler.GeneratedCode("ZalveVex Toolkit Library", "1.3.21.0")]
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    internal class SearchResults : ISearchResults, IToolkitInterface
    {
        private IAbstractElement target;
        private IAbstractElementProxy<ISearchResults> proxy;

        /// <summary>
        /// IoC constructor. 
        /// </summary>
        [System.ComponentModel.Composition.ImportingConstructor]
        private SearchResults()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SearchResults"/> class.
        /// </summary>
        /// <param name="target">The target of the toolkit interface proxy.</param>
        public SearchResults(IAbstractElement target)
        {
            this.target = target;
            this.proxy = ToolkitInterfaceLayer.ProxyFor<ISearchResults>(target);
        }

        /// <summary>
        /// Gets or sets the name of the instance.
        /// </summary>
        [System.ComponentModel.Description("The name of this element instance.")]
        [System.ComponentModel.ParenthesizePropertyName(true)]
        public virtual System.String InstanceName
        {
            get
            {
                return this.proxy.GetValue<System.String>(() => this.InstanceName);
            }

            set
            {
                this.proxy.SetValue<System.String>(() => this.InstanceName, value);
            }
        }

        /// <summary>
        /// Gets or sets the order of the instance.
        /// </summary>
        [System.ComponentModel.Description("The order of this element relative to its siblings.")]
        [System.ComponentModel.ReadOnly(true)]
        public virtual System.Double InstanceOrder
        {
            get
            {
                return this.proxy.GetValue<System.Double>(() => this.InstanceOrder);
            }

            set
            {
                this.proxy.SetValue<System.Double>(() => this.InstanceOrder, value);
            }
        }

        /// <summary>
        /// Gets the references.
        /// </summary>
        [System.ComponentModel.Description("The references of this element.")]
        public virtual IEnumerable<IReference> References
        {
            get
            {
                return this.proxy.GetValue<IEnumerable<IReference>>(() => this.References);
            }
        }

        /// <summary>
        /// Gets or sets the Notes.
        /// </summary>
        [System.ComponentModel.Description("Notes for this element.")]
        [System.ComponentModel.Editor(typeof(System.ComponentModel.Design.MultilineStringEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public virtual System.String Notes
        {
            get
            {
                return this.proxy.GetValue<System.String>(() => this.Notes);
            }

            set
            {
                this.proxy.SetValue<System.String>(() => this.Notes, value);
            }
        }

        /// <summary>
        /// Gets whether a transaction is active.
        /// </summary>
        public virtual bool InTransaction
        {
            get
            {
                return this.proxy.GetValue<bool>(() => this.InTransaction);
            }
        }

        /// <summary>
        /// Gets whether a serialization of the model is taking place.
        /// </summary>
        public virtual bool IsSerializing
        {
            get
            {
                return this.proxy.GetValue<bool>(() => this.IsSerializing);
            }
        }

        /// <summary>
        /// Gets the parent element.
        /// </summary>
        public virtual IDefaultView Parent
        {
            get
            {
                return this.target.Parent.As<IDefaultView>();
            }
        }

        /// <summary>
        /// Gets the Columns element.
        /// </summary>
        public virtual IColumns Columns
        {
            get
            {
                return this.proxy.GetElement<IColumns>(() => this.Columns, element => new Columns(element));
            }
        }

        /// <summary>
        /// Creates a Columns element.
        /// </summary>
        public virtual IColumns CreateColumns(string name, Action<IColumns> initializer = null, bool raiseInstantiateEvents = true)
        {
            return this.proxy.CreateCollection<IColumns>(name, initializer, raiseInstantiateEvents);
        }

        /// <summary>
        /// Deletes this instance from the model.
        /// </summary>
        public virtual void Delete()
        {
            this.target.Delete();
        }

        /// <summary>
        /// Converts to an ICollection instance.
        /// </summary>
        public virtual ICollection AsCollection()
        {
            return this.As<ICollection>();
        }

        /// <summary>
        /// Gets an interface or shape based on the specified type.
        /// </summary>
        /// <typeparam name="TGeneralizedInterface">The type of interface or shape to return.</typeparam>
        public virtual TGeneralizedInterface As<TGeneralizedInterface>() where TGeneralizedInterface : class
        {
            return this.target as TGeneralizedInterface;
        }
    }
}
