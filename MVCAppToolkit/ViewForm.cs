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
    /// <para>Toolkit interface class for the kind 'Form'.</para>
    /// </summary>
    [ToolkitInterfaceProxy(ExtensionId="d3cf68b2-2c91-4401-a3fe-642e5b25ddbd", DefinitionId="46fbf7a4-a567-4b27-a3e0-2761e3fdee07", ProxyType=typeof(ViewForm))]
    [GeneratedCode("ZalveVex Toolkit Library", "1.3.21.0")]
    [Description("The view (or form) to navigate to for a controller action.")]
    [ExcludeFromCodeCoverage()]
    internal class ViewForm : IViewForm, IToolkitInterface {
        
        private IProduct target;
        
        private IProductProxy<IViewForm> proxy;
        
        [ImportingConstructor()]
        private ViewForm() {
        }
        
        public ViewForm(IProduct target) {
                this.target = target;
                proxy = ToolkitInterfaceLayer.ProxyFor<IViewForm>(target);
        }
        
		[DisplayName("Title")]
		[Category("Appearance")]
		[Description("The title of the form")]
        public virtual string Title {
                get {
                    return ((IPropertyProxy<IViewForm>)proxy).GetValue((Expression<Func<string>>)(() => Title));
                }
                set {
                    ((IPropertyProxy<IViewForm>)proxy).SetValue((Expression<Func<string>>)(() => Title), value);
                }
        }
        
		[Description("The master page for this form.")]
		[DisplayName("Master Page")]
		[Category("Master Page")]
        public virtual string MasterPage {
                get {
                    return ((IPropertyProxy<IViewForm>)proxy).GetValue((Expression<Func<string>>)(() => MasterPage));
                }
                set {
                    ((IPropertyProxy<IViewForm>)proxy).SetValue((Expression<Func<string>>)(() => MasterPage), value);
                }
        }
        
		[Description("The id of the placeholder for content in the MasterPage.")]
		[DisplayName("Content Placeholder Id")]
		[Category("Master Page")]
        public virtual string ContentPlaceholderId {
                get {
                    return ((IPropertyProxy<IViewForm>)proxy).GetValue((Expression<Func<string>>)(() => ContentPlaceholderId));
                }
                set {
                    ((IPropertyProxy<IViewForm>)proxy).SetValue((Expression<Func<string>>)(() => ContentPlaceholderId), value);
                }
        }
        
        public virtual IProductToolkitInfo ToolkitInfo {
                get {
                    return ((IPropertyProxy<IViewForm>)proxy).GetValue((Expression<Func<IProductToolkitInfo>>)(() => ToolkitInfo));
                }
        }
        
        public virtual IView CurrentView {
                get {
                    return ((IPropertyProxy<IViewForm>)proxy).GetValue((Expression<Func<IView>>)(() => CurrentView));
                }
                set {
                    ((IPropertyProxy<IViewForm>)proxy).SetValue((Expression<Func<IView>>)(() => CurrentView), value);
                }
        }
        
		[ParenthesizePropertyName(true)]
		[Description("The name of this element instance.")]
        public virtual string InstanceName {
                get {
                    return ((IPropertyProxy<IViewForm>)proxy).GetValue((Expression<Func<string>>)(() => InstanceName));
                }
                set {
                    ((IPropertyProxy<IViewForm>)proxy).SetValue((Expression<Func<string>>)(() => InstanceName), value);
                }
        }
        
		[ReadOnly(true)]
		[Description("The order of this element relative to its siblings.")]
        public virtual double InstanceOrder {
                get {
                    return ((IPropertyProxy<IViewForm>)proxy).GetValue((Expression<Func<double>>)(() => InstanceOrder));
                }
                set {
                    ((IPropertyProxy<IViewForm>)proxy).SetValue((Expression<Func<double>>)(() => InstanceOrder), value);
                }
        }
        
		[Description("The references of this element.")]
        public virtual System.Collections.Generic.IEnumerable<IReference> References {
                get {
                    return ((IPropertyProxy<IViewForm>)proxy).GetValue((Expression<Func<System.Collections.Generic.IEnumerable<IReference>>>)(() => References));
                }
        }
        
		[Editor(typeof(MultilineStringEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[Description("Notes for this element.")]
        public virtual string Notes {
                get {
                    return ((IPropertyProxy<IViewForm>)proxy).GetValue((Expression<Func<string>>)(() => Notes));
                }
                set {
                    ((IPropertyProxy<IViewForm>)proxy).SetValue((Expression<Func<string>>)(() => Notes), value);
                }
        }
        
        public virtual bool InTransaction {
                get {
                    return ((IPropertyProxy<IViewForm>)proxy).GetValue((Expression<Func<bool>>)(() => InTransaction));
                }
        }
        
        public virtual bool IsSerializing {
                get {
                    return ((IPropertyProxy<IViewForm>)proxy).GetValue((Expression<Func<bool>>)(() => IsSerializing));
                }
        }
        
        public virtual IAction Parent {
                get {
                    return ToolkitInterfaceLayer.As<IAction>(target.Parent);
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
}
