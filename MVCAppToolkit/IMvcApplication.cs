using System.ComponentModel;

namespace MVCAppToolkit
{
    /// <summary>
    /// An application using the Microsoft MVC framework.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("ZalveVex Toolkit Library", "1.3.21.0")]
    [global::System.ComponentModel.DescriptionAttribute("An application using the Microsoft MVC framework.")]
    [global::ZalveVex.Runtime.ToolkitInterface.ToolkitInterfaceAttribute(ExtensionId="d3cf68b2-2c91-4401-a3fe-642e5b25ddbd", DefinitionId="2bd3e020-edd3-4ac0-b9bd-4ebbb93fa5a2", ProxyType=typeof(global::MVCAppToolkit.MvcApplication))]
    public interface IMvcApplication : global::ZalveVex.Runtime.ToolkitInterface.IToolkitInterface
    {

        #region Properties

        /// <summary>
        /// Gets or sets Vs Project Namespace.
        /// </summary>
        [System.ComponentModel.Category("General")]
        [System.ComponentModel.DisplayName("Vs Project Namespace")]
        [System.ComponentModel.Description("Description for MvcApplication.VsProjectNamespace")]
        string VsProjectNamespace {  get; set; }

        /// <summary>
        /// Exposes the toolkit information of the product this element belongs to. Unlike the
        /// element members below, it is declared without the new modifier and without a description
        /// attribute, so it is a plain member of this interface and not a redeclaration of one from
        /// IToolkitInterface. Because the members are generated from the pattern definition, an
        /// edit made here by hand does not carry through to the proxy type named in the attribute.
        /// </summary>
        global::ZalveVex.Runtime.IProductToolkitInfo ToolkitInfo { get; }
        
        /// <summary>
        /// Gets or sets the view of the pattern currently shown for this application. The setter
        /// lets callers switch which view is active, so any code that walks DefaultView should not
        /// assume that view is current. Like ToolkitInfo, it is declared without a description
        /// attribute, so no property description is supplied for this member when the pattern is
        /// edited.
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
        /// Gets a singular containment relationship.
        /// </summary>
        [global::System.ComponentModel.DescriptionAttribute("Description for MvcApplication.DefaultView")]
        global::MVCAppToolkit.IDefaultView DefaultView { get; }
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
