using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Windows.Forms;
using ZalveVex.Runtime;
using ZalveVex;
using ZalveVex.Runtime.ToolkitInterface;
using ZalveVex.VisualStudio;
using System.CodeDom.Compiler;
using System.ComponentModel.Composition;
using System.Linq.Expressions;
using System.Diagnostics.CodeAnalysis;

namespace MVCAppToolkit
{
    #region Actions
    /// <summary>
    /// The actions for this controller.
    /// </summary>
    [ToolkitInterfaceProxy(
        ExtensionId = "d3cf68b2-2c91-4401-a3fe-642e5b25ddbd",
        DefinitionId = "8f262884-17d9-4f55-b1bb-8635c340ad18",
        ProxyType = typeof(Actions))]
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    [GeneratedCode("ZalveVex Toolkit Library", "1.3.21.0")]
    [Description("The actions for this controller.")]
    internal class Actions : IActions
    {
        #region Fields
        private IAbstractElement target;
        private IAbstractElementProxy<IActions> proxy;
        #endregion
        #region Constructors
		/// <summary>
		/// Initializes a new instance of the <see cref="Actions"/> class.
		/// </summary>
        [ImportingConstructor]
        private Actions()
		{
		}

        /// <summary>
        /// Constructor invoked by ToolkitInterfaceLayer to support reflection™ based marshaling.
        /// </summary>
        /// <param name="target">The target element for this toolkit interface.</param>

        public Actions(IAbstractElement target)
        {
            this.target = target;
            this.proxy = ToolkitInterfaceLayer.ProxyFor<IActions>(target);
        }
        #endregion
        #region Properties
        /// <summary>
        /// Gets or sets the name of this element instance.
        /// </summary>
        /// <value>The name of this element instance.</value>
        [ParenthesizePropertyName(true)]
		[Description("The name of this element instance.")]
		public virtual string InstanceName{
			get
			{
				return this.proxy.GetValue(() => InstanceName);
			}
			set
			{
				this.proxy.SetValue(() => InstanceName, value);
			}
		}

        /// <summary>
        /// Gets or sets the order of this element relative to its siblings.
        /// </summary>
        /// <value>The order of this element relative to its siblings.</value>
        [Description("The order of this element relative to its siblings.")]
		[ReadOnly(true)]
		public virtual double InstanceOrder{
			get
			{
				return this.proxy.GetValue(() => InstanceOrder);
			}
			set
			{
				this.proxy.SetValue(() => InstanceOrder, value);
			}
		}

        /// <summary>
        /// Gets the references of this element.
        /// </summary>
        /// <value>The references of this element.</value>
        [Description("The references of this element.")]
		public virtual IEnumerable<IReference> References{
			get
			{
				return this.proxy.GetValue(() => References);
			}
		}

        /// <summary>
        /// Gets or sets the notes of this element.
        /// </summary>
        /// <value>The notes of this element.</value>
        [Description("Notes for this element.")]
		[EditorAttribute(typeof(MultilineStringEditor), typeof(UITypeEditor))]
		public virtual string Notes{
			get
			{
				return this.proxy.GetValue(() => Notes);
			}
			set
			{
				this.proxy.SetValue(() => Notes, value);
			}
		}

        /// <summary>
        /// Gets if this element is within an active transaction.
        /// </summary>
        /// <value>If this element is within an active transaction.</value>
        public virtual bool InTransaction {
			get
			{
				return this.proxy.GetValue(() => InTransaction);
			}
		}

        /// <summary>
        /// Gets if this element is serializing.
        /// </summary>
        /// <value>If this element is serializing.</value>
        public virtual bool IsSerializing {
			get
			{
				return this.proxy.GetValue(() => IsSerializing);
			}
		}

        /// <summary>
        /// Gets the parent of type <see cref="IController"/>.
        /// </summary>
        /// <value>The parent of type <see cref="IController"/>.</value>
        public virtual IController Parent
        {
			get
			{
				return this.target.Parent.As<IController>();
			}
		}

        /// <summary>
        /// Returns all of the contained <see cref="IAction"/>.
        /// </summary>
        /// <value>The contained <see cref="IAction"/>.</value>
        public virtual IEnumerable<IAction> Action {
			get
			{
				return this.proxy.GetElements(() => this.Action, element => new Action(element));
			}
		}

        /// <summary>
        /// Creates a new <see cref="IAction"/> instance using the specified name.
        /// </summary>
        /// <param name="name">The new name.</param>
        /// <param name="initializer">(Optional) Action to initialize the new instance before any events are raised.</param>
        /// <param name="raiseInstantiateEvents">(Optional) Specify <see langword="true"/> to pass the initializer to create events as well.</param>
        /// <returns>The added <see cref="IAction"/> object.</returns>
        public virtual IAction CreateAction(string name, Action<IAction> initializer = null, bool raiseInstantiateEvents = true){
			return this.proxy.CreateElement<IAction>(name, initializer, raiseInstantiateEvents);
		}
        #endregion
        #region Methods
        /// <summary>
        /// Deletes this instance from its parent container.
        /// </summary>
        public virtual void Delete()
        {
			this.target.Delete();
		}

        /// <summary>
        /// Gets the element as a generic collection.
        /// </summary>
        /// <returns>The element as a generic collection.</returns>
        public virtual ICollection AsCollection()
        {
            return this.As<ICollection>();
        }

        /// <summary>
        /// Gets the element as an implementation of type <typeparamref name="TGeneralizedInterface" />. 
        /// The consumer of this method is responsible for checking the result for null if the implementation does not apply.
        /// </summary>
        /// <typeparam name="TGeneralizedInterface">The type of the interface to return an implementation for.</typeparam>
        /// <returns>The element as an implementation of type <typeparamref name="TGeneralizedInterface" />.</returns>
        public virtual TGeneralizedInterface As<TGeneralizedInterface>()
			where TGeneralizedInterface : class
        {
            return this.target as TGeneralizedInterface;
        }
        #endregion
    }
    #endregion
}
