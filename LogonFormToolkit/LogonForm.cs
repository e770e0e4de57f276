using ZalveVex.Runtime;
using ZalveVex.Runtime.ToolkitInterface;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.ComponentModel.Design;
using System.Diagnostics.CodeAnalysis;
using System.Drawing.Design;

namespace LogonFormToolkit
{
    /// <summary>An MVC Logon form</summary>
    [ GeneratedCode("Pattern Toolkit Automation Library", "1.2.19.0")]
    [ ExcludeFromCodeCoverage]
    [ ToolkitInterfaceProxy(ExtensionId="a94f1efd-1566-4224-89a9-5eabfdcb6616", DefinitionId="e8e73c3e-5ac5-4b29-813d-21003f1ec457", ProxyType=typeof(LogonForm))]
    [ Description("An MVC Logon form")]
    internal class LogonForm : ILogonForm, IToolkitInterface

    {
        #region fields

        private IProduct target;
        private IProductProxy<ILogonForm> proxy;

        #endregion

        #region constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="LogonForm"/> class.
        /// </summary>
        [ ImportingConstructor]
        private LogonForm()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LogonForm"/> class.
        /// </summary>
        /// <param name="target">The target.</param>
        public LogonForm(IProduct target)
        { 
            this.target = target;
            proxy = ToolkitInterfaceLayer.ProxyFor<ILogonForm>(target);
        }

        #endregion

        #region properties
        /// <summary>Runtime property accessor for <see cref="LogonForm.CacheCredentials"/> proxy.</summary>
        [ Category("Appearance")]
        [ Description("Whether to allow the user to cache their credentials (client-side).")]
        [ DisplayName("Cache Credentials")]
        public virtual bool CacheCredentials 
        {
            get
            {
                return proxy.GetValue(() => CacheCredentials);
            }
            set
            {
                proxy.SetValue(() => CacheCredentials, value);
            }
        }
        /// <summary>Runtime property accessor for <see cref="LogonForm.Title"/> proxy.</summary>
        [ Category("Appearance")]
        [ Description("The title of the logon form")]
        [ DisplayName("Title")]
        public virtual string Title 
        {
            get
            {
                return proxy.GetValue(() => Title);
            }
            set
            {
                proxy.SetValue(() => Title, value);
            }
        }
        /// <summary>Runtime property accessor for <see cref="LogonForm.MasterPage"/> proxy.</summary>
        [ Category("Master Page")]
        [ Description("The master page for this form.")]
        [ DisplayName("Master Page")]
        public virtual string MasterPage 
        {
            get
            {
                return proxy.GetValue(() => MasterPage);
            }
            set
            {
                proxy.SetValue(() => MasterPage, value);
            }
        }
        /// <summary>Runtime property accessor for <see cref="LogonForm.ContentPlaceholderId"/> proxy.</summary>
        [ Category("Master Page")]
        [ Description("The id of the placeholder for content in the MasterPage.")]
        [ DisplayName("Content Placeholder Id")]
        public virtual string ContentPlaceholderId 
        {
            get
            {
                return proxy.GetValue(() => ContentPlaceholderId);
            }
            set
            {
                proxy.SetValue(() => ContentPlaceholderId, value);
            }
        }
        /// <summary>Runtime property accessor for <see cref="LogonForm.ToolkitInfo"/> proxy.</summary>
        public virtual IProductToolkitInfo ToolkitInfo 
        {
            get
            {
                return proxy.GetValue(() => ToolkitInfo);
            }
        }
        /// <summary>Runtime property accessor for <see cref="LogonForm.CurrentView"/> proxy.</summary>
        public virtual IView CurrentView 
        {
            get
            {
                return proxy.GetValue(() => CurrentView);
            }
            set
            {
                proxy.SetValue(() => CurrentView, value);
            }
        }
        /// <summary>Runtime property accessor for <see cref="LogonForm.InstanceName"/> proxy.</summary>
        [ ParenthesizePropertyName(true)]
        [ Description("The name of this element instance.")]
        public virtual string InstanceName 
        {
            get
            {
                return proxy.GetValue(() => InstanceName);
            }
            set
            {
                proxy.SetValue(() => InstanceName, value);
            }
        }
        /// <summary>Runtime property accessor for <see cref="LogonForm.InstanceOrder"/> proxy.</summary>
        [ Description("The order of this element relative to its siblings.")]
        [ ReadOnly(true)]
        public virtual double InstanceOrder 
        {
            get
            {
                return proxy.GetValue(() => InstanceOrder);
            }
            set
            {
                proxy.SetValue(() => InstanceOrder, value);
            }
        }
        /// <summary>Runtime property accessor for <see cref="LogonForm.References"/> proxy.</summary>
        [ Description("The references of this element.")]
        public virtual IEnumerable<IReference> References 
        {
            get
            {
                return proxy.GetValue(() => References);
            }
        }
        /// <summary>Runtime property accessor for <see cref="LogonForm.Notes"/> proxy.</summary>
        [ Editor(typeof(MultilineStringEditor), typeof(UITypeEditor))]
        [ Description("Notes for this element.")]
        public virtual string Notes 
        {
            get
            {
                return proxy.GetValue(() => Notes);
            }
            set
            {
                proxy.SetValue(() => Notes, value);
            }
        }
        /// <summary>Runtime property accessor for <see cref="LogonForm.InTransaction"/> proxy.</summary>
        public virtual bool InTransaction 
        {
            get
            {
                return proxy.GetValue(() => InTransaction);
            }
        }
        /// <summary>Runtime property accessor for <see cref="LogonForm.IsSerializing"/> proxy.</summary>
        public virtual bool IsSerializing 
        {
            get
            {
                return proxy.GetValue(() => IsSerializing);
            }
        }
        /// <summary>Runtime property accessor for <see cref="LogonForm.DefaultView"/> proxy.</summary>
        /// <remarks>This is a read-only property intended for querying information about the presentation framework or your own generated code.</remarks>
        [ Description("Description for LogonForm.DefaultView")]
        public virtual IDefaultView DefaultView 
        {
            get
            {
                return proxy.GetView(() => DefaultView, view => new DefaultView(view));
            }
        }

        #endregion

        /// <summary>Returns the target Product instance.</summary>
        /// <returns>The target runtime Product instance.</returns>
        /// <remarks>This can be frequently used in PostDeserialized() implementations.</remarks>
        public virtual IProduct AsProduct()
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
    [Description("An MVC Logon form")]
    [ToolkitInterface(ExtensionId="a94f1efd-1566-4224-89a9-5eabfdcb6616", DefinitionId="e8e73c3e-5ac5-4b29-813d-21003f1ec457", ProxyType=typeof(LogonForm))]
    public interface ILogonForm : IToolkitInterface
    {
        /// <summary>Runtime property accessor for <see cref="LogonForm.CacheCredentials"/> proxy.</summary>
        [Category("Appearance")]
        [Description("Whether to allow the user to cache their credentials (client-side).")]
        [DisplayName("Cache Credentials")]
        bool CacheCredentials { get; set; }

        /// <summary>Runtime property accessor for <see cref="LogonForm.Title"/> proxy.</summary>
        [Category("Appearance")]
        [Description("The title of the logon form")]
        [DisplayName("Title")]
        string Title { get; set; }

        /// <summary>Runtime property accessor for <see cref="LogonForm.MasterPage"/> proxy.</summary>
        [Category("Master Page")]
        [Description("The master page for this form.")]
        [DisplayName("Master Page")]
        string MasterPage { get; set; }

        /// <summary>Runtime property accessor for <see cref="LogonForm.ContentPlaceholderId"/> proxy.</summary>
        [Category("Master Page")]
        [Description("The id of the placeholder for content in the MasterPage.")]
        [DisplayName("Content Placeholder Id")]
        string ContentPlaceholderId { get; set; }

        /// <summary>Runtime property accessor for <see cref="LogonForm.ToolkitInfo"/> proxy.</summary>
        IProductToolkitInfo ToolkitInfo { get; }

        /// <summary>Runtime property accessor for <see cref="LogonForm.CurrentView"/> proxy.</summary>
        IView CurrentView { get; set; }

        /// <summary>Runtime property accessor for <see cref="LogonForm.InstanceName"/> proxy.</summary>
        [Description("The name of this element instance.")]
        [ParenthesizePropertyName(true)]
        string InstanceName { get; set; }

        /// <summary>Runtime property accessor for <see cref="LogonForm.InstanceOrder"/> proxy.</summary>
        [Description("The order of this element relative to its siblings.")]
        [ReadOnly(true)]
        double InstanceOrder { get; set; }

        /// <summary>Runtime property accessor for <see cref="LogonForm.References"/> proxy.</summary>
        [Description("The references of this element.")]
        IEnumerable<IReference> References { get; }

        /// <summary>Runtime property accessor for <see cref="LogonForm.Notes"/> proxy.</summary>
        [Description("Notes for this element.")]
        [Editor(typeof(MultilineStringEditor), typeof(UITypeEditor))]
        string Notes { get; set; }

        /// <summary>Runtime property accessor for <see cref="LogonForm.InTransaction"/> proxy.</summary>
        bool InTransaction { get; }

        /// <summary>Runtime property accessor for <see cref="LogonForm.IsSerializing"/> proxy.</summary>
        bool IsSerializing { get; }

        /// <summary>Runtime property accessor for <see cref="LogonForm.DefaultView"/> proxy.</summary>
        /// <remarks>This is a read-only property intended for querying information about the presentation framework or your own generated code.</remarks>
        [Description("Description for LogonForm.DefaultView")]
        IDefaultView DefaultView { get; }

        /// <summary>
        /// Deletes this pattern element (or in the case of an nested pattern, sets it to an invalid state). The same as the View's own Delete() method. Please call this method rather than casting back to the runtime view because the runtime cannot have references to the toolkit interface namespace
        /// </summary>
        void Delete();

        /// <summary>Returns the target Product instance.</summary>
        /// <returns>The target runtime Product instance.</returns>
        /// <remarks>This can be frequently used in PostDeserialized() implementations.</remarks>
        IProduct AsProduct();
    }

}
