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
    /// <para>Toolkit interface class for the kind 'Action'.</para>
    /// <para>An action on a controller.</para>
    /// </summary>
    [ToolkitInterface(ExtensionId="d3cf68b2-2c91-4401-a3fe-642e5b25ddbd", DefinitionId="90391a39-b93b-47c8-bbdc-e40bc31dd568", ProxyType=typeof(Action))]
    [GeneratedCode("ZalveVex Toolkit Library", "1.3.21.0")]
    [Description("An action on a controller.")]
    public interface IAction : IToolkitInterface {
        
		[DisplayName("Code Identifier")]
		[Category("General")]
		[Description("The identifier of code elements for this action.")]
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
        
        IActions Parent {
            get;
        }
        
        IViewForm ViewForm {
            get;
        }

        IViewForm CreateViewForm(string name, System.Guid productId, string toolkitId, Action<IViewForm> initializer = null, bool raiseInstantiateEvents = true);
        
        void Delete();
        
        #region IToolkitInterface Members
        
        IElement AsElement();
        #endregion
    }
}
