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
    /// <para>Toolkit interface class for the kind 'Controller'.</para>
    /// <para>A controller to determine the flow of the application.</para>
    /// </summary>
    [ToolkitInterface(ExtensionId="d3cf68b2-2c91-4401-a3fe-642e5b25ddbd", DefinitionId="2e5a6e7f-1524-448f-95fa-afab2ed933ba", ProxyType=typeof(Controller))]
    [GeneratedCode("ZalveVex Toolkit Library", "1.3.21.0")]
    [Description("A controller to determine the flow of the application.")]
    public interface IController : IToolkitInterface {
        
		[DisplayName("Code Identifier")]
		[Category("General")]
		[Description("The identifier of code elements for this controller.")]
        string CodeIdentifier {
            get;
            set;
        }
        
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
        
        IControllers Parent {
            get;
        }
        
        IActions Actions {
            get;
        }
        
		IActions CreateActions(string name, Action<IActions> initializer = null, bool raiseInstantiateEvents = true);
        
        void Delete();
        
        #region IToolkitInterface Members
        
        IElement AsElement();
        #endregion
    }
}
