namespace SearchFormToolkit
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.Diagnostics.CodeAnalysis;
    using ZalveVex.Runtime;
    using SearchFormToolkit;
    using SearchFormToolkit.Automation.TypeConverters;
    
    
    /// <summary>
    /// A textual result column.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("ZalveVex Toolkit Library", "1.3.21.0")]
    [ZalveVex.Runtime.ToolkitInterface.ToolkitInterface(ExtensionId = "4f37df5a-37a9-4d0c-a430-7e4eecd342a0", DefinitionId = "41fbe6f6-5a21-427f-b0d8-7aef6c709e28", ProxyType = typeof(global::SearchFormToolkit.TextColumn))]
    [Description("A textual result column.")]
    public interface ITextColumn : ZalveVex.Runtime.ToolkitInterface.IToolkitInterface
    {
        
        /// <summary>
        /// Gets or sets the display field.
        /// </summary>
        [Category("Data Binding")]
        [DisplayName("Display Field")]
        [Description("The name of the field to bind to to display.")]
        [TypeConverter(typeof(DataFieldTypeConverter))]
        string DisplayField
        {
            get;
            set;
        }
        
        /// <summary>
        /// Gets or sets the max length.
        /// </summary>
        [Category("Appearance")]
        [DisplayName("Max Length")]
        [Description("The max number of characters to display in the result.")]
        int MaxLength
        {
            get;
            set;
        }
        
        /// <summary>
        /// Gets or sets the title.
        /// </summary>
        [Category("Appearance")]
        [DisplayName("Title")]
        [Description("The displayed title of the column.")]
        string Title
        {
            get;
            set;
        }
        
        /// <summary>
        /// Gets or sets the instance name.
        /// </summary>
        [ParenthesizePropertyName(true)]
        [Description("The name of this element instance.")]
        string InstanceName
        {
            get;
            set;
        }
        
        /// <summary>
        /// Gets or sets the instance order.
        /// </summary>
        [Description("The order of this element relative to its siblings.")]
        [ReadOnly(true)]
        double InstanceOrder
        {
            get;
            set;
        }
        
        /// <summary>
        /// Gets the references.
        /// </summary>
        [Description("The references of this element.")]
        System.Collections.Generic.IEnumerable<ZalveVex.Runtime.IReference> References
        {
            get;
        }
        
        /// <summary>
        /// Gets or sets the notes.
        /// </summary>
        [Description("Notes for this element.")]
        [Editor(typeof(MultilineStringEditor), typeof(global::System.Drawing.Design.UITypeEditor))]
        string Notes
        {
            get;
            set;
        }

        /// <summary>
        /// Gets a value indicating whether parents are in transaction.
        /// </summary>
        bool InTransaction
        {
            get;
        }

        /// <summary>
        /// Gets a value indicating whether the parent is deserializing.
        /// </summary>
        bool IsSerializing
        {
            get;
        }

        /// <summary>
        /// Gets the parent model element.
        /// </summary>
        global::SearchFormToolkit.IColumns Parent
        {
            get;
        }
        
        /// <summary>
        /// Deletes the element.
        /// </summary>
        void Delete();
        
        /// <summary>
        /// Returns this instance as a IElement
        /// </summary>
        ZalveVex.Runtime.IElement AsElement();
    }
}
