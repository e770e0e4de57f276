using System.ComponentModel;

namespace MVCAppToolkit
{
    /// <summary>
    /// The view (or form) to navigate to for a controller action.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("ZalveVex Toolkit Library", "1.3.21.0")]
    [global::System.ComponentModel.DescriptionAttribute("The view (or form) to navigate to for a controller action.")]
    [global::ZalveVex.Runtime.ToolkitInterface.ToolkitInterfaceAttribute(ExtensionId="d3cf68b2-2c91-4401-a3fe-642e5b25ddbd", DefinitionId="46fbf7a4-a567-4b27-a3e0-2761e3fdee07", ProxyType=typeof(global::MVCAppToolkit.ViewForm))]
    public interface IViewForm : global::ZalveVex.Runtime.ToolkitInterface.IToolkitInterface
    {

        #region Properties

        /// <summary>
        /// Gets or sets Title.
        /// </summary>
        [System.ComponentModel.Category("Appearance")]
        [System.ComponentModel.DisplayName("Title")]
        [System.ComponentModel.Description("The title of the form")]
        string Title {  get; set; }

        /// <summary>
        /// Gets or sets Master Page.
        /// </summary>
        [System.ComponentModel.Category("Master Page")]
        [System.ComponentModel.DisplayName("Master Page")]
        [System.ComponentModel.Description("The master page for this form.")]
        string MasterPage {  get; set; }

        /// <summary>
        /// Gets or sets Content Placeholder Id.
        /// </summary>
        [System.ComponentModel.Category("Master Page")]
        [System.ComponentModel.DisplayName("Content Placeholder Id")]
        [System.ComponentModel.Description("The id of the placeholder for content in the MasterPage.")]
        string ContentPlaceholderId {  get; set; }

        /// <summary>
        /// Exposes the toolkit information of the product. It appears here because IViewForm is
        /// itself a product: AsProduct below converts it to an IProduct. It still has a parent, an
        /// IAction, so a form is a product nested under a controller action, not a top-level
        /// application. Like the other members, it is part of the generated contract the proxy type
        /// ViewForm must satisfy.
        /// </summary>
        global::ZalveVex.Runtime.IProductToolkitInfo ToolkitInfo { get; }
        
        /// <summary>
        /// Gets or sets which view of this product is active. Each view form is a product, so it
        /// keeps its own current view, separate from the one the application holds. Setting it here
        /// changes what is shown for this form only. Renaming or removing the member breaks the
        /// proxy type ViewForm, which is bound to this interface through the attribute on the type.
        /// </summary>
        global::ZalveVex.Runtime.IView CurrentView { get; set; }
        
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
        global::MVCAppToolkit.IAction Parent { get; }
        #endregion

        #region Methods

        /// <summary>
        /// Deletes the current instance from its containing collection.
        /// </summary>
        void Delete();

        /// <summary>
        /// Change the current proxy instance into a 
        /// <see cref="global::ZalveVex.Runtime.IProduct"/> instance. 
        /// </summary>
        global::ZalveVex.Runtime.IProduct AsProduct();
        #endregion
        
    }
}
