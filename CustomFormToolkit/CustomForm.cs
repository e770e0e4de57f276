namespace CustomFormToolkit
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.ComponentModel.Composition;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq.Expressions;
    using ZalveVex.Runtime;
    using ZalveVex.Runtime.ToolkitInterface;
    using ZalveVex.VisualStudio;


    /// <summary>
    /// 
    /// The toolkit interface for the <see cref="CustomForm"/>.
    /// </summary>
    /// <remarks>
    /// DO NOT MODIFY. This class is automatically generated to represent
    /// a smart bit of code that is assigned to the corresponding element
    /// in the toolkit definition. The code that implements this class is
    /// assigned to the <see cref="CustomFormToolkit.CustomForm"/> class
    /// which extends this class.
    /// </remarks>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("ZalveVex Toolkit Library", "1.3.21.0")]
    [ToolkitInterface(ExtensionId = "e025b024-eceb-4d39-9092-66aaff204a77", DefinitionId = "842bb5eb-a9b7-45fa-9d87-770677e0fc37", ProxyType = typeof(global::CustomFormToolkit.CustomForm))]
    [Description("An MVC custom form")]
    public interface ICustomForm : IToolkitInterface
    {
		#region Properties

        /// <summary>
        /// 
        /// Gets or sets the value of the 'Title' property.
        /// </summary>
        /// <value>
        /// The value of the title of the form, property when set will be stored by the product.
        /// </value>
		[DisplayName("Title")]
        [System.ComponentModel.Category("Appearance")]
        [Description("The title of the form")]
		string Title { get; set; }
		
        /// <summary>
        /// 
        /// Gets or sets the value of the 'Master Page' property.
        /// </summary>
        /// <value>
        /// The value of the master page property when set will be stored by the product.
        /// </value>
        [System.ComponentModel.Category("Master Page")]
        [Description("The master page for this form.")]
        [DisplayName("Master Page")]
		string MasterPage { get; set; }
		
        /// <summary>
        /// 
        /// Gets or sets the value of the 'Content Placeholder Id' property.
        /// </summary>
        /// <value>
        /// The value of the content placeholder id property when set will be stored by the product.
        /// </value>
        [Description("The id of the placeholder for content in the MasterPage.")]
        [DisplayName("Content Placeholder Id")]
        [System.ComponentModel.Category("Master Page")]
		string ContentPlaceholderId { get; set; }
		
        /// <summary>
        /// 
        /// Gets the value of the 'Toolkit Info' property.
        /// </summary>
        /// <value>
        /// The value of toolkit info property from the associated product.
        /// </value>
		IProductToolkitInfo ToolkitInfo { get; }
		
        /// <summary>
        /// Gets and sets the current view.
        /// </summary>
		IView CurrentView { get; set; }
		
        /// <summary>
        /// 
        /// Gets or sets the value of the 'Instance Name' property.
        /// </summary>
        /// <value>
        /// The value of instance name property when set will be stored by the product.
        /// </value>
		[ParenthesizePropertyName(true)]
        [System.ComponentModel.Description("The name of this element instance.")]
        string InstanceName { get; set; }
		
        /// <summary>
        /// 
        /// Gets or sets the value of the 'Instance Order' property.
        /// </summary>
        /// <value>
        /// The value of instance order property when set will be stored by the product.
        /// </value>
		[ReadOnly(true)]
        [Description("The order of this element relative to its siblings.")]
		double InstanceOrder { get; set; }

		/// <summary>
        /// 
        /// Gets the value of the 'References' property.
        /// </summary>
        /// <value>
        /// References collection containing all references to other product elements
        /// </value>
		[Description("The references of this element.")]
		IEnumerable<global::ZalveVex.Runtime.IReference> References { get; }
		
        /// <summary>
        /// 
        /// Gets or sets the value of the 'Notes' property.
        /// </summary>
        /// <value>
        /// The value of notes property when set will be stored by the product.
        /// </value>
		[Description("Notes for this element.")]
		[Editor(typeof(System.ComponentModel.Design.MultilineStringEditor), typeof(System.Drawing.Design.UITypeEditor))]
		string Notes { get; set; }
		
		/// <summary>
		/// Indicates whether the product is currently in a transaction.
		/// </summary>
		bool InTransaction { get; }
		
        /// <summary>
		/// Indicates whether the product is currently being serialized.
		/// </summary>
		bool IsSerializing { get; }
		
        /// <summary>
        /// Views can be used as a second level of configuration
        /// </summary>
        [Description("Description for CustomForm.DefaultView")]
		IDefaultView DefaultView { get; }
        
		/// <summary>
		/// Delete the instance
		/// </summary>
		void Delete();
		
        /// <summary>
        /// Get the product
        /// </summary>
        IProduct AsProduct();

		#endregion	

	}

    /// <summary>
    /// 
    /// The implementation of the toolkit interface.
    /// </summary>
    /// <remarks>
    /// Add any enhancements to the implementation of this toolkit interface
    /// by adding methods and properties to the <see cref="CustomForm"/>
    /// class, which is the code implementation assigned to this type.
    /// </remarks>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("ZalveVex Toolkit Library", "1.3.21.0")]
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Generated code.")]
#pragma warning disable 501
	[ToolkitInterfaceProxy(ExtensionId = "e025b024-eceb-4d39-9092-66aaff204a77", DefinitionId = "842bb5eb-a9b7-45fa-9d87-770677e0fc37", ProxyType = typeof(global::CustomFormToolkit.CustomForm))]
    [Description("An MVC custom form")]
    [ExcludeFromCodeCoverage]
    internal class CustomForm : ICustomForm
    {
		private IProduct target;
		private IProductProxy<ICustomForm> proxy;
					
		[ImportingConstructor]
        private CustomForm()
        {
        }
			
        /// <summary>
        /// Provide the product instance as the target for the associated toolkit interface.
        /// </summary>
        public CustomForm(global::ZalveVex.Runtime.IProduct target)
        {
            this.target = target;
			this.proxy = target.ProxyFor<ICustomForm>();
        }
					
		#region Properties
				
        /// <summary>
        /// 
        /// Gets or sets the value of the 'Title' property.
        /// </summary>
        /// <value>
        /// The value of the title of the form, property when set will be stored by the product.
        /// </value>
		[DisplayName("Title")]
        [System.ComponentModel.Category("Appearance")]
        [Description("The title of the form")]
        public virtual string Title
        {
			get
            {
				return this.proxy.GetValue<string>(() => this.Title);
            }
            set
            {
				this.proxy.SetValue(() => this.Title,value);
            }
        }
		
        /// <summary>
        /// 
        /// Gets or sets the value of the 'Master Page' property.
        /// </summary>
        /// <value>
        /// The value of the master page property when set will be stored by the product.
        /// </value>
        [System.ComponentModel.Category("Master Page")]
        [Description("The master page for this form.")]
        [DisplayName("Master Page")]
        public virtual string MasterPage
        {
			get
            {
				return this.proxy.GetValue<string>(() => this.MasterPage);
            }
            set
            {
				this.proxy.SetValue(() => this.MasterPage,value);
            }
        }
		
        /// <summary>
        /// 
        /// Gets or sets the value of the 'Content Placeholder Id' property.
        /// </summary>
        /// <value>
        /// The value of the content placeholder id property when set will be stored by the product.
        /// </value>
        [Description("The id of the placeholder for content in the MasterPage.")]
        [DisplayName("Content Placeholder Id")]
        [System.ComponentModel.Category("Master Page")]
        public virtual string ContentPlaceholderId
        {
			get
            {
				return this.proxy.GetValue<string>(() => this.ContentPlaceholderId);
            }
            set
            {
				this.proxy.SetValue(() => this.ContentPlaceholderId,value);
            }
        }
		
        /// <summary>
        /// 
        /// Gets the value of the 'Toolkit Info' property.
        /// </summary>
        /// <value>
        /// The value of toolkit info property from the associated product.
        /// </value>
		public virtual IProductToolkitInfo ToolkitInfo
        {
			get
            {
				return this.proxy.GetValue<IProductToolkitInfo>(() => this.ToolkitInfo);
            }
        }
		
        /// <summary>
        /// Gets and sets the current view.
        /// </summary>
        public virtual IView CurrentView
        {
            get
            {
				return this.proxy.GetValue<IView>(() => this.CurrentView);
            }
            set
            {
                this.proxy.SetValue(() => this.CurrentView, value);
            }
        }
		
        /// <summary>
        /// 
        /// Gets or sets the value of the 'Instance Name' property.
        /// </summary>
        /// <value>
        /// The value of instance name property when set will be stored by the product.
        /// </value>
		[ParenthesizePropertyName(true)]
        [System.ComponentModel.Description("The name of this element instance.")]
        public virtual string InstanceName
        {
			get
            {
				return this.proxy.GetValue<string>(() => this.InstanceName);
            }
            set
            {
				this.proxy.SetValue(() => this.InstanceName,value);
            }
        }
		
        /// <summary>
        /// 
        /// Gets or sets the value of the 'Instance Order' property.
        /// </summary>
        /// <value>
        /// The value of instance order property when set will be stored by the product.
        /// </value>
		[ReadOnly(true)]
        [Description("The order of this element relative to its siblings.")]
        public virtual double InstanceOrder
        {
			get
            {
				return this.proxy.GetValue<double>(() => this.InstanceOrder);
            }
            set
            {
				this.proxy.SetValue(() => this.InstanceOrder,value);
            }
        }
						
		/// <summary>
        /// 
        /// Gets the value of the 'References' property.
        /// </summary>
        /// <value>
        /// References collection containing all references to other product elements
        /// </value>
		[Description("The references of this element.")]
		public virtual IEnumerable<global::ZalveVex.Runtime.IReference> References
        {
			get
            {
				return this.proxy.GetValue<IEnumerable<global::ZalveVex.Runtime.IReference>>(() => this.References);
            }
        }
		
        /// <summary>
        /// 
        /// Gets or sets the value of the 'Notes' property.
        /// </summary>
        /// <value>
        /// The value of notes property when set will be stored by the product.
        /// </value>
		[Description("Notes for this element.")]
        [Editor(typeof(System.ComponentModel.Design.MultilineStringEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public virtual string Notes
        {
			get
            {
				return this.proxy.GetValue<string>(() => this.Notes);
            }
            set
            {
				this.proxy.SetValue(() => this.Notes,value);
            }
        }
		
		/// <summary>
		/// Indicates whether the product is currently in a transaction.
		/// </summary>
		public virtual bool InTransaction
		{
			get
			{
				return this.proxy.GetValue<bool>(() => this.InTransaction);
			}
		}
		
        /// <summary>
		/// Indicates whether the product is currently being serialized.
		/// </summary>
		public virtual bool IsSerializing
		{
			get
			{
				return this.proxy.GetValue<bool>(() => this.IsSerializing);
			}
		}
		
        /// <summary>
        /// Views can be used as a second level of configuration
        /// </summary>
        [Description("Description for CustomForm.DefaultView")]
        public virtual IDefaultView DefaultView
        {
            get
            {
                return this.proxy.GetView(() => this.DefaultView, view => new global::CustomFormToolkit.DefaultView(view));
            }
        }
#pragma warning restore 501
		#endregion	
					
		/// <summary>
        /// Delete the instance.
        /// </summary>
        public virtual void Delete()
        {
            this.target.Delete();
        }
		
        /// <summary>
        /// Get the product
        /// </summary>
        public virtual IProduct AsProduct()
        {
            return this.target;
        }

        /// <summary>
        /// Gets the representation of this instance as the specified 
        /// generalized interface.
        /// </summary>
        /// <typeparam name="TGeneralizedInterface">The generalized interface.</typeparam>
        /// <returns>The requested instance abstracted as the specific interface.</returns>
        public virtual TGeneralizedInterface As<TGeneralizedInterface>()
            where TGeneralizedInterface : class
        {
            return this.target as TGeneralizedInterface;
        }
    }
}
