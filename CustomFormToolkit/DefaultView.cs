namespace CustomFormToolkit
{
    using System.Linq.Expressions;
    using System.Diagnostics.CodeAnalysis;
    using System.ComponentModel;
    using System.ComponentModel.Composition;
    using ZalveVex.VisualStudio;
    using ZalveVex.Runtime;
    using ZalveVex.Runtime.ToolkitInterface;


    /// <summary>
    /// 
    /// The toolkit interface for the <see cref="DefaultView"/>.
    /// </summary>
    /// <remarks>
    /// DO NOT MODIFY. This class is automatically generated to represent
    /// a smart bit of code that is assigned to the corresponding element
    /// in the toolkit definition. The code that implements this class is
    /// assigned to the <see cref="CustomFormToolkit.DefaultView"/> class
    /// which extends this class.
    /// </remarks>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("ZalveVex Toolkit Library", "1.3.21.0")]
    [ToolkitInterface(ExtensionId = "e025b024-eceb-4d39-9092-66aaff204a77", DefinitionId = "963f9347-f82b-41fe-a01f-9d8c53ab711f", ProxyType = typeof(global::CustomFormToolkit.DefaultView))]
    [Description("Description for CustomForm.DefaultView")]
    public interface IDefaultView : IToolkitInterface
    {

		#region Properties

		/// <summary>
		/// Gets the value of the 'Parent' property.
		/// </summary>
		/// <value>
		/// The value of the 'Parent' property, which is the parent of this view.
		/// </value>
		ICustomForm Parent { get; }
		#endregion

		/// <summary>
        /// Delete the instance.
        /// </summary>
		void Delete();

		/// <summary>
		/// Get the underlying view instance.
		/// </summary>
		IView AsView();
	}

    /// <summary>
    /// 
    /// The implementation of the toolkit interface.
    /// </summary>
    /// <remarks>
    /// Add any enhancements to the implementation of this toolkit interface
    /// by adding methods and properties to the <see cref="DefaultView"/>
    /// class, which is the code implementation assigned to this type.
    /// </remarks>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("ZalveVex Toolkit Library", "1.3.21.0")]
    [ToolkitInterfaceProxy(ExtensionId = "e025b024-eceb-4d39-9092-66aaff204a77", DefinitionId = "963f9347-f82b-41fe-a01f-9d8c53ab711f", ProxyType = typeof(global::CustomFormToolkit.DefaultView))]
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Generated code.")]
    [Description("Description for CustomForm.DefaultView")]
    [ExcludeFromCodeCoverage]
    internal class DefaultView : IDefaultView
    {
		private IView target;
		private IContainerProxy<IDefaultView> proxy;
					
		[ImportingConstructor]
        private DefaultView()
        {
        }
			
        /// <summary>
        /// Provide the view instance as the target for the associated toolkit interface.
        /// </summary>
        public DefaultView(IView target)
        {
            this.target = target;
			this.proxy = target.ProxyFor<IDefaultView>();
        }

		#region Properties

		/// <summary>
		/// Gets the value of the 'Parent' property.
		/// </summary>
		/// <value>
		/// The value of the 'Parent' property, which is the parent of this view.
		/// </value>
		public virtual ICustomForm Parent
        {
            get 
            {
                return this.target.Parent.As<ICustomForm>();
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Delete the instance.
        /// </summary>
        public virtual void Delete()
        {
            this.target.Delete();
        }

		/// <summary>
		/// Get the underlying view as an IView instance.
		/// </summary>
		public virtual IView AsView()
		{
            return this.target;
		}
		#endregion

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
