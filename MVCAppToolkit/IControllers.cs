namespace MVCAppToolkit {
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.Diagnostics.CodeAnalysis;
    using System.Collections.Generic;
    using ZalveVex.Diagnostics;
    using ZalveVex.Runtime;
    using ZalveVex.Runtime.ToolkitInterface;
    
    
    /// <summary>
    /// <para>Toolkit interface class for the kind 'Controllers'.</para>
    /// <para>The controllers for the web application.</para>
    /// </summary>
    [ToolkitInterface(ExtensionId="d3cf68b2-2c91-4401-a3fe-642e5b25ddbd", DefinitionId="f38d9a1a-2ec7-45a2-8f56-74d2d18d2e07", ProxyType=typeof(Controllers))]
    [GeneratedCode("ZalveVex Toolkit Library", "1.3.21.0")]
    [Description("The controllers for the web application.")]
    public interface IControllers : IToolkitInterface {
        
		[ParenthesizePropertyName(true)]
		[Description("The name of this element instance.")]
        string InstanceName {
            get;
            set;
        }
        
		[ReadOnly(true)]
		[Description("The order of this element relative to its siblings.")]
        double InstanceOrder {
            get;
            set;
        }
        
		[Description("The references of this element.")]
        IEnumerable<IReference> References {
            get;
        }
        
		[Editor(typeof(MultilineStringEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[Description("Notes for this element.")]
        string Notes {
            get;
            set;
        }
        
        bool InTransaction {
            get;
        }
        
        bool IsSerializing {
            get;
        }
        
        IDefaultView Parent {
            get;
        }
        
        IEnumerable<IController> Controller {
            get;
        }

        IController CreateController(string name, Action<IController> initializer = null, bool raiseInstantiateEvents = true);
        
        void Delete();
        
        #region IToolkitInterface Members
        
        ICollection AsCollection();
        #endregion
    }
}
