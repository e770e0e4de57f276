namespace MVCAppToolkit
{
    /// <summary>
    /// The fields for this view model.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("ZalveVex Toolkit Library", "1.3.21.0")]
    [global::System.ComponentModel.DescriptionAttribute("The fields for this view model.")]
    [global::ZalveVex.Runtime.ToolkitInterface.ToolkitInterfaceAttribute(ExtensionId="d3cf68b2-2c91-4401-a3fe-642e5b25ddbd", DefinitionId="ec4fe39f-a66f-40a2-b312-f977e0ee7920", ProxyType=typeof(global::MVCAppToolkit.Fields))]
    public interface IFields : global::ZalveVex.Runtime.ToolkitInterface.IToolkitInterface
    {

        #region Properties

        /// <summary>
        /// Gets or sets the name of the containing element.
        /// </summary>
        [global::System.ComponentModel.DescriptionAttribute("The name of this element instance.")]
        [global::System.ComponentModel.ParenthesizePropertyName(true)]
        new string InstanceName { get; set; }
        
        /// <summary>
        /// Gets or sets the InstanceOrder of the containing element.
        /// </summary>
        [global::System.ComponentModel.DescriptionAttribute("The order of this element relative to its siblings.")]
        [global::System.ComponentModel.ReadOnlyAttribute(true)]
        new double InstanceOrder { get; set; }
        
        /// <summary>
        /// Gets the References of an element.
        /// </summary>
        [global::System.ComponentModel.DescriptionAttribute("The references of this element.")]
        new global::System.Collections.Generic.IEnumerable<global::ZalveVex.Runtime.IReference> References { get; }
        
        /// <summary>
        /// Gets or sets the notes about an element.
        /// </summary>
        [global::System.ComponentModel.DescriptionAttribute("Notes for this element.")]
        [global::System.ComponentModel.EditorAttribute(typeof(global::System.ComponentModel.Design.MultilineStringEditor), typeof(global::System.Drawing.Design.UITypeEditor))]
        new string Notes { get; set; }
        
        /// <summary>
        /// States whether the current instance is being updated or is in a transaction.
        /// </summary>
        bool InTransaction { get; }

        /// <summary>
        /// Gets whether this toolkit is currently being serialized.
        /// </summary>
        bool IsSerializing { get; }

        /// <summary>
        /// Gets a proxy model that uses the related domain model as its State. 
        /// </summary>
        global::MVCAppToolkit.IViewModel Parent { get; }

        /// <summary>
        /// Gets a collection of proxy Field using Field as their state.
        /// </summary>
        global::System.Collections.Generic.IEnumerable<global::MVCAppToolkit.IField> Field { get; }
        
        #endregion

        #region Methods

        /// <summary>
        /// Creates a new Field with the specified <paramref name="name"/>.
        /// </summary>
        /// <param name="name">The name of the new returned instance.</param>
        /// <param name="initializer">A delegate that will be invoked to initialize the proxy instance.</param>
        /// <param name="raiseInstantiateEvents">If true, will raise any associated instantiation events.</param>
        /// <returns>A new instance of global::MVCAppToolkit.IField.</returns>
        global::MVCAppToolkit.IField CreateField(string name, global::System.Action<global::MVCAppToolkit.IField> initializer = null, bool raiseInstantiateEvents = true);

        /// <summary>
        /// Deletes the current instance from its containing collection.
        /// </summary>
        void Delete();

        /// <summary>
        /// Change the current proxy instance into a 
        /// <see cref="global::ZalveVex.Runtime.ICollection"/> instance. 
        /// </summary>
        global::ZalveVex.Runtime.ICollection AsCollection();
        #endregion
        
    }
}
