namespace MVCAppToolkit {
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Collections.Generic;
    using ZalveVex.Diagnostics;
    using System.ComponentModel.Design;
    using Microsoft.VisualStudio.Shell;
    using System.ComponentModel.Composition;
    using EnvDTE;
    using ZalveVex.Runtime;
    using ZalveVex.Runtime.ToolkitInterface;
    using System.Linq.Expressions;
    
    
    /// <summary>
    /// <para>Toolkit interface class for the kind 'MvcApplication'.</para>
    /// <para>An application using the Microsoft MVC framework.</para>
    /// </summary>
    [ToolkitInterfaceProxy(ExtensionId="d3cf68b2-2c91-4401-a3fe-642e5b25ddbd", DefinitionId="2bd3e020-edd3-4ac0-b9bd-4ebbb93fa5a2", ProxyType=typeof(MvcApplication))]
    [GeneratedCode("ZalveVex Toolkit Library", "1.3.21.0")]
    [Description("An application using the Microsoft MVC framework.")]
    [ExcludeFromCodeCoverage()]
    internal class MvcApplication : IMvcApplication, IToolkitInterface {
        
        private IProduct target;
        
        private IProductProxy<IMvcApplication> proxy;
        
        [ImportingConstructor()]
        private MvcApplication() {
        }
        
        public MvcApplication(IProduct target) {
                this.target = target;
                proxy = ToolkitInterfaceLayer.ProxyFor<IMvcApplication>(target);
        }
        
		[Category("General")]
		[Description("Description for MvcApplication.VsProjectNamespace")]
		[DisplayName("Vs Project Namespace")]
        public virtual string VsProjectNamespace {
                get {
                    return ((IPropertyProxy<IMvcApplication>)proxy).GetValue((Expression<Func<string>>)(() => VsProjectNamespace));
                }
                set {
                    ((IPropertyProxy<IMvcApplication>)proxy).SetValue((Expression<Func<string>>)(() => VsProjectNamespace), value);
                }
        }
        
        public virtual IProductToolkitInfo ToolkitInfo {
                get {
                    return ((IPropertyProxy<IMvcApplication>)proxy).GetValue((Expression<Func<IProductToolkitInfo>>)(() => ToolkitInfo));
                }
        }
        
        public virtual IView CurrentView {
                get {
                    return ((IPropertyProxy<IMvcApplication>)proxy).GetValue((Expression<Func<IView>>)(() => CurrentView));
                }
                set {
                    ((IPropertyProxy<IMvcApplication>)proxy).SetValue((Expression<Func<IView>>)(() => CurrentView), value);
                }
        }
        
		[ParenthesizePropertyName(true)]
		[Description("The name of this element instance.")]
        public virtual string InstanceName {
                get {
                    return ((IPropertyProxy<IMvcApplication>)proxy).GetValue((Expression<Func<string>>)(() => InstanceName));
                }
                set {
                    ((IPropertyProxy<IMvcApplication>)proxy).SetValue((Expression<Func<string>>)(() => InstanceName), value);
                }
        }
        
		[ReadOnly(true)]
		[Description("The order of this element relative to its siblings.")]
        public virtual double InstanceOrder {
                get {
                    return ((IPropertyProxy<IMvcApplication>)proxy).GetValue((Expression<Func<double>>)(() => InstanceOrder));
                }
                set {
                    ((IPropertyProxy<IMvcApplication>)proxy).SetValue((Expression<Func<double>>)(() => InstanceOrder), value);
                }
        }
        
		[Description("The references of this element.")]
        public virtual System.Collections.Generic.IEnumerable<IReference> References {
                get {
                    return ((IPropertyProxy<IMvcApplication>)proxy).GetValue((Expression<Func<System.Collections.Generic.IEnumerable<IReference>>>)(() => References));
                }
        }
        
		[Description("Notes for this element.")]
		[Editor(typeof(MultilineStringEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public virtual string Notes {
                get {
                    return ((IPropertyProxy<IMvcApplication>)proxy).GetValue((Expression<Func<string>>)(() => Notes));
                }
                set {
                    ((IPropertyProxy<IMvcApplication>)proxy).SetValue((Expression<Func<string>>)(() => Notes), value);
                }
        }
        
        public virtual bool InTransaction {
                get {
                    return ((IPropertyProxy<IMvcApplication>)proxy).GetValue((Expression<Func<bool>>)(() => InTransaction));
                }
        }
        
        public virtual bool IsSerializing {
                get {
                    return ((IPropertyProxy<IMvcApplication>)proxy).GetValue((Expression<Func<bool>>)(() => IsSerializing));
                }
        }
        
		[Description("Description for MvcApplication.DefaultView")]
        public virtual IDefaultView DefaultView {
                get {
                    return proxy.GetView((Expression<Func<IDefaultView>>)(() => DefaultView), (view) => new DefaultView(view));
                }
        }
        
        public virtual void Delete() {
                target.Delete();
        }
        
        #region IToolkitInterface Members
        
        public virtual IProduct AsProduct() {
                return target;
        }
        
        public virtual TGeneralizedInterface As<TGeneralizedInterface>() where TGeneralizedInterface : class {
                return (target as TGeneralizedInterface);
        }
        #endregion
    }
    
    /// <summary>
    /// <para>Toolkit interface class for the kind 'DefaultView'.</para>
    /// <para>Description for MvcApplication.DefaultView</para>
    /// </summary>
    [ToolkitInterfaceProxy(ExtensionId="d3cf68b2-2c91-4401-a3fe-642e5b25ddbd", DefinitionId="d6e53ffa-64af-4b34-a7bc-43a4d09528ac", ProxyType=typeof(DefaultView))]
    [GeneratedCode("ZalveVex Toolkit Library", "1.3.21.0")]
    [Description("Description for MvcApplication.DefaultView")]
    [ExcludeFromCodeCoverage()]
    internal class DefaultView : IDefaultView, IToolkitInterface {
        
        private IView target;
        
        private IContainerProxy<IDefaultView> proxy;
        
        [ImportingConstructor()]
        private DefaultView() {
        }
        
        public DefaultView(IView target) {
                this.target = target;
                proxy = ToolkitInterfaceLayer.ProxyFor<IDefaultView>(target);
        }
        
        public virtual IMvcApplication Parent {
                get {
                    return ToolkitInterfaceLayer.As<IMvcApplication>(target.Parent);
                }
        }
        
        public virtual IControllers Controllers {
                get {
                    return proxy.GetElement((Expression<Func<IControllers>>)(() => Controllers), (element) => new Controllers(element));
                }
        }
        
        public virtual IViewModels ViewModels {
                get {
                    return proxy.GetElement((Expression<Func<IViewModels>>)(() => ViewModels), (element) => new ViewModels(element));
                }
        }
        
        public virtual IControllers CreateControllers(string name, Action<IControllers> initializer=null, bool raiseInstantiateEvents=true) {
                return proxy.CreateCollection(name, initializer, raiseInstantiateEvents);
        }
        
        public virtual IViewModels CreateViewModels(string name, Action<IViewModels> initializer=null, bool raiseInstantiateEvents=true) {
                return proxy.CreateCollection(name, initializer, raiseInstantiateEvents);
        }
        
        public virtual void Delete() {
                target.Delete();
        }
        
        #region IToolkitInterface Members
        
        public virtual IView AsView() {
                return target;
        }
        
        public virtual TGeneralizedInterface As<TGeneralizedInterface>() where TGeneralizedInterface : class {
                return (target as TGeneralizedInterface);
        }
        #endregion
    }
}
