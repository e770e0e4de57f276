namespace MVCAppToolkit {
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using ZalveVex.Diagnostics;
    using ZalveVex.Runtime;
    using ZalveVex.Runtime.ToolkitInterface;
    
    
    /// <summary>
    /// <para>Toolkit interface class for the kind 'DefaultView'.</para>
    /// <para>Description for MvcApplication.DefaultView</para>
    /// </summary>
    [ToolkitInterface(ExtensionId="d3cf68b2-2c91-4401-a3fe-642e5b25ddbd", DefinitionId="d6e53ffa-64af-4b34-a7bc-43a4d09528ac", ProxyType=typeof(DefaultView))]
    [GeneratedCode("ZalveVex Toolkit Library", "1.3.21.0")]
    [Description("Description for MvcApplication.DefaultView")]
    public interface IDefaultView : IToolkitInterface {
        
        IMvcApplication Parent {
            get;
        }
        
        IControllers Controllers {
            get;
        }
        
        IViewModels ViewModels {
            get;
        }

        IControllers CreateControllers(string name, Action<IControllers> initializer = null, bool raiseInstantiateEvents = true);
        
		IViewModels CreateViewModels(string name, Action<IViewModels> initializer = null, bool raiseInstantiateEvents = true);
        
        void Delete();
        
        #region IToolkitInterface Members
        
        IView AsView();
        #endregion
    }
}
