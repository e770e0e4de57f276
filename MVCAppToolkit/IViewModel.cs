namespace MVCAppToolkit
{
    /// <summary>
    /// A model for data to be displayed by a view.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("ZalveVex Toolkit Library", "1.3.21.0")]
    [global::System.ComponentModel.DescriptionAttribute("A model for data to be displayed by a view.")]
    [global::ZalveVex.Runtime.ToolkitInterface.ToolkitInterfaceAttribute(ExtensionId="d3cf68b2-2c91-4401-a3fe-642e5b25ddbd", DefinitionId="a088443b-ce47-4d96-a93f-26327435606e", ProxyType=typeof(global::MVCAppToolkit.ViewModel))]
    public interface IViewModel : global::ZalveVex.Runtime.ToolkitInterface.IToolkitInterface
    {

        #region Properties

        /// <summary>
        /// Gets or sets Code Identifier.
        /// </summary>
        [System.ComponentModel.Category("General")]
        [System.ComponentModel.DisplayName("Code Identifier")]
        [System.ComponentModel.Description("The identifier of code elements for this view model.")]
        string CodeIdentifier {  get; set; }
        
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
        global::MVCAppToolkit.IViewModels Parent { get; }

        /// <summary>
        /// Gets the single Fields collection of this view model, a singular containment like
        /// DefaultView on the application, unlike ViewModels, which yields many ViewModel items.
        /// CreateFields below makes this collection, and each Field item is then added through
        /// IFields.CreateField, so fields are reached in two steps. Its parent link runs back to
        /// this view model through IFields.Parent. Code that reads this property before
        /// CreateFields has run should allow for the collection not yet existing. As with the other
        /// generated members, an edit here must match the proxy type ViewModel and the pattern
        /// definition.
        /// </summary>
        global::MVCAppToolkit.IFields Fields { get; }
        #endregion

        #region Methods

        /// <summary>
        /// Creates a new Fields with the specified <paramref name="name"/>.
        /// </summary>
        /// <param name="name">The name of the new returned instance.</param>
        /// <param name="initializer">A delegate that will be invoked to initialize the proxy instance.</param>
        /// <param name="raiseInstantiateEvents">If true, will raise any associated instantiation events.</param>
        /// <returns>A new instance of global::MVCAppToolkit.IFields.</returns>
        global::MVCAppToolkit.IFields CreateFields(string name, global::System.Action<global::MVCAppToolkit.IFields> initializer = null, bool raiseInstantiateEvents = true);

        /// <summary>
        /// Deletes the current instance from its containing collection.
        /// </summary>
        void Delete();

        /// <summary>
        /// Change the current proxy instance into a 
        /// <see cref="global::ZalveVex.Runtime.IElement"/> instance. 
        /// </summary>
        global::ZalveVex.Runtime.IElement AsElement();
        #endregion
        
    }
}
