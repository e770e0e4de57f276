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
    /// <para>Toolkit interface class for the kind 'Actions'.</para>
    /// <para>The actions for this controller.</para>
    /// </summary>
    [ToolkitInterface(ExtensionId="d3cf68b2-2c91-4401-a3fe-642e5b25ddbd", DefinitionId="8f262884-17d9-4f55-b1bb-8635c340ad18", ProxyType=typeof(Actions))]
    [GeneratedCode("ZalveVex Toolkit Library", "1.3.21.0")]
    [Description("The actions for this controller.")]
    public interface IActions : IToolkitInterface {
        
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
        
        IController Parent {
            get;
        }
        
        IEnumerable<IAction> Action {
            get;
        }

        IAction CreateAction(string name, Action<IAction> initializer = null, bool raiseInstantiateEvents = true);
        
        void Delete();
        
        #region IToolkitInterface Members
        
        ICollection AsCollection();
        #endregion
    }
}
