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
    /// The data provider for this form.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("ZalveVex Toolkit Library", "1.3.21.0")]
    [ZalveVex.Runtime.ToolkitInterface.ToolkitInterface(ExtensionId = "4f37df5a-37a9-4d0c-a430-7e4eecd342a0", DefinitionId = "d381a1f5-0950-4ac0-bded-bc5f8a75defc", ProxyType = typeof(global::SearchFormToolkit.SearchProvider))]
    [Description("The data provider for this form.")]
    public interface ISearchProvider : ZalveVex.Runtime.ToolkitInterface.IToolkitInterface
    {
        
        /// <summary>
        /// Gets or sets the view model.
        /// </summary>
        [Category("Data Source")]
        [DisplayName("View Model")]
        [Description("The view model for this service.")]
        [TypeConverter(typeof(ViewModelTypeConverter))]
        string ViewModel
        {
            get;
            set;
        }
        
        /// <summary>
        /// Gets or sets the code identifier.
        /// </summary>
        [Category("General")]
        [DisplayName("Code Identifier")]
        [Description("The identifier of code elements for this service.")]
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
        global::SearchFormToolkit.IDefaultView Parent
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
