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
    /// <para>Toolkit interface class for the kind 'Field'.</para>
    /// <para>A field in a view model.</para>
    /// </summary>
    [ToolkitInterface(ExtensionId="d3cf68b2-2c91-4401-a3fe-642e5b25ddbd", DefinitionId="fb648cdc-93cc-4395-be79-721bb5b77fba", ProxyType=typeof(Field))]
    [GeneratedCode("ZalveVex Toolkit Library", "1.3.21.0")]
    [Description("A field in a view model.")]
    public interface IField : IToolkitInterface {
        
		[TypeConverter(typeof(MVCAppToolkit.Automation.TypeConverters.FieldDataTypeConverter))]
		[Description("The data type of the field.")]
		[DisplayName("Data Type")]
		[Category("General")]
        string DataType {
            get;
            set;
        }
        
		[Description("Whether the field is required.")]
		[Category("General")]
		[DisplayName("Required")]
        bool Required {
            get;
            set;
        }
        
		[Description("The identifier of code elements for this field.")]
		[DisplayName("Code Identifier")]
		[Category("General")]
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
        
        IFields Parent {
            get;
        }
        
        void Delete();
        
        #region IToolkitInterface Members
        
        IElement AsElement();
        #endregion
    }
}
