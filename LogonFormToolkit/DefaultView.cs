using ZalveVex.Runtime;
using ZalveVex.Runtime.ToolkitInterface;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;

namespace LogonFormToolkit
{
    /// <summary>Description for LogonForm.DefaultView</summary>
    [ GeneratedCode("Pattern Toolkit Automation Library", "1.2.19.0")]
    [ ExcludeFromCodeCoverage]
    [ ToolkitInterfaceProxy(ExtensionId="a94f1efd-1566-4224-89a9-5eabfdcb6616", DefinitionId="d196d176-f3e1-4d11-a06d-d79aa7a9a7b6", ProxyType=typeof(DefaultView))]
    [ Description("Description for LogonForm.DefaultView")]
    internal class DefaultView : IDefaultView, IToolkitInterface

    {
        #region fields

        private IView target;
        private IContainerProxy<IDefaultView> proxy;

        #endregion

        #region constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="DefaultView"/> class.
        /// </summary>
        [ ImportingConstructor]
        private DefaultView()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DefaultView"/> class.
        /// </summary>
        /// <param name="target">The target.</param>
        public DefaultView(IView target)
        { 
            this.target = target;
            proxy = ToolkitInterfaceLayer.ProxyFor<IDefaultView>(target);
        }

        #endregion

        #region properties
        /// <summary>Runtime property accessor for <see cref="DefaultView.Parent"/> proxy.</summary>
        public virtual ILogonForm Parent 
        {
            get
            {
                return target.Parent.As<ILogonForm>();
            }
        }

        #endregion

        /// <summary>
        /// Gets the target <see cref="IElement"/>'s runtime view.
        /// </summary>
        /// <returns>
        /// The target runtime IView instance.
        /// </returns>
        /// <remarks>
        /// This can be frequently used in PostDeserialized() implementations.
        /// </remarks>
        public virtual IView AsView()
        {
            return target;
        }

        /// <summary>
        /// Gets a strongly-typed IToolkitInterface object used instead of dynamic on the target element.
        /// </summary>
        /// <typeparam name="TRuntimeInterface">The type to cast this toolkit interface object's target to.</typeparam>
        /// <returns>
        /// The target runtime element or IView instance.
        /// </returns>
        /// <remarks>
        /// This is mostly to facilitate when an extension point method implementation that uses the proxy type previously used the dynamic casting approach.
        /// Please plan on refactoring that usage soon.
        /// </remarks>
        public virtual TRuntimeInterface As<TRuntimeInterface>() where TRuntimeInterface : class
        {
            return target as TRuntimeInterface;
        }

        /// <summary>
        /// Deletes this pattern element (or in the case of an nested pattern, sets it to an invalid state). The same as the View's own Delete() method. Please call this method rather than casting back to the runtime view because the runtime cannot have references to the toolkit interface namespace
        /// </summary>
        public virtual void Delete()
        {
            target.Delete();
        }
    }

    [GeneratedCode("Pattern Toolkit Automation Library", "1.2.19.0")]
    [Description("Description for LogonForm.DefaultView")]
    [ToolkitInterfaceAttribute(ExtensionId="a94f1efd-1566-4224-89a9-5eabfdcb6616", DefinitionId="d196d176-f3e1-4d11-a06d-d79aa7a9a7b6", ProxyType=typeof(DefaultView))]
    public interface IDefaultView : IToolkitInterface
    {
        /// <summary>Runtime property accessor for <see cref="DefaultView.Parent"/> proxy.</summary>
        ILogonForm Parent { get; }

        /// <summary>
        /// Deletes this pattern element (or in the case of an nested pattern, sets it to an invalid state). The same as the View's own Delete() method. Please call this method rather than casting back to the runtime view because the runtime cannot have references to the toolkit interface namespace
        /// </summary>
        void Delete();

        /// <summary>
        /// Gets the target <see cref="IElement"/>'s runtime view.
        /// </summary>
        /// <returns>
        /// The target runtime IView instance.
        /// </returns>
        /// <remarks>
        /// This can be frequently used in PostDeserialized() implementations.
        /// </remarks>
        IView AsView();
    }

}
