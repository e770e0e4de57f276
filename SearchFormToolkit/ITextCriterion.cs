namespace SearchFormToolkit
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.Design;
    using System.Diagnostics.CodeAnalysis;
    using ZalveVex.Runtime;
    using SearchFormToolkit;
    using SearchFormToolkit.Automation.TypeConverters;
    
    
    /// <summary>
    /// A textual search criterion.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("ZalveVex Toolkit Library", "1.3.21.0")]
    [ZalveVex.Runtime.ToolkitInterface.ToolkitInterface(ExtensionId = "4f37df5a-37a9-4d0c-a430-7e4eecd342a0", DefinitionId = "870578f6-45a2-495b-ba58-a98eb02868f2", ProxyType = typeof(global::SearchFormToolkit.TextCriterion))]
    [Description("A textual search criterion.")]
    public interface ITextCriterion : ZalveVex.Runtime.ToolkitInterface.IToolkitInterface
    {
        
        /// <summary>
        /// Gets or sets the formatting type.
        /// </summary>
        [Category("Appearance")]
        [DisplayName("Formatting Type")]
        [Description("The optional format required for inputing this date (i.e. DD/MM/YYYY).")]
        string FormattingType
        {
            get;
            set;
        }
        
        /// <summary>
        /// Gets or sets the min length.
        /// </summary>
        [Category("Appearance")]
        [DisplayName("Min Length")]
        [Description("The min length of input required for this field.")]
        int MinLength
        {
            get;
            set;
        }
        
        /// <summary>
        /// Gets or sets the search field.
        /// </summary>
        [Category("Data Binding")]
        [DisplayName("Search Field")]
        [Description("The name of the field to search for.")]
        [TypeConverter(typeof(DataFieldTypeConverter))]
        string SearchField
        {
            get;
            set;
        }
        
        /// <summary>
        /// Gets or sets the required.
        /// </summary>
        [Category("General")]
        [DisplayName("Required")]
        [Description("Whether this criteria is requires input for the search.")]
        bool Required
        {
            get;
            set;
        }
        
        /// <summary>
        /// Gets or sets the label.
        /// </summary>
        [Category("Appearance")]
        [DisplayName("Label")]
        [Description("The label to display for the control to input this value.")]
        string Label
        {
            get;
            set;
        }
        
        /// <summary>
        /// Gets or sets the code identifier.
        /// </summary>
        [Category("General")]
        [DisplayName("Code Identifier")]
        [Description("The identifier of code elements for this criterion.")]
        string CodeIdentifier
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
        global::SearchFormToolkit.ISearchCriteria Parent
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
