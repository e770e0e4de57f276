namespace SearchFormToolkit
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.Diagnostics.CodeAnalysis;
    using ZalveVex.Runtime;
    using SearchFormToolkit;
    
    
    /// <summary>
    /// The results from the search.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("ZalveVex Toolkit Library", "1.3.21.0")]
    [ZalveVex.Runtime.ToolkitInterface.ToolkitInterface(ExtensionId = "4f37df5a-37a9-4d0c-a430-7e4eecd342a0", DefinitionId = "525407f6-b98c-404b-98a4-79143c3ec5de", ProxyType = typeof(global::SearchFormToolkit.SearchResults))]
    [Description("The results from the search.")]
    public interface ISearchResults : ZalveVex.Runtime.ToolkitInterface.IToolkitInterface
    {
        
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
        /// Gets the columns associated with this element.
        /// </summary>
        global::SearchFormToolkit.IColumns Columns
        {
            get;
        }
        
        /// <summary>
        /// Deletes the element.
        /// </summary>
        void Delete();
        /// <summary>
        /// Creates a new Columns instance as a child of this element.
        /// </summary>
        IColumns CreateColumns(string name, Action<IColumns> initializer = null, bool raiseInstantiateEvents = true);
        /// <summary>
        /// Returns this instance as a ICollection
        /// </summary>
        ZalveVex.Runtime.ICollection AsCollection();
    }
}
