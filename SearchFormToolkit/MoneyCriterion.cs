namespace SearchFormToolkit
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.ComponentModel.Composition;
    using System.Collections.Generic;
    using System.Linq;
    using System.Linq.Expressions;
    using ZalveVex.Runtime;
    using ZalveVex.Runtime.ToolkitInterface;

    /// <summary>
    /// Represents a <see cref="MoneyCriterion"/> toolkit interface for automation.
    /// </summary>
    [Description("A financial search criterion.")]
    [GeneratedCode("ZalveVex Toolkit Library", "1.3.21.0")]
    [ExcludeFromCodeCoverage]
    [ToolkitInterfaceProxy(ExtensionId = "4f37df5a-37a9-4d0c-a430-7e4eecd342a0", DefinitionId = "575eec74-6036-4026-9489-57a39190fb7c", ProxyType = typeof(MoneyCriterion))]
    internal class MoneyCriterion : IMoneyCriterion, IToolkitInterface
    {
        private IAbstractElement target;
        private IAbstractElementProxy<IMoneyCriterion> proxy;
    
        /// <summary>
        /// Initializes an instance of the <see cref="MoneyCriterion"/> class from an element proxy.
        /// </summary>
        [ImportingConstructor]
        private MoneyCriterion()
        {
        }
    
        /// <summary>
        /// Initializes an instance of the <see cref="MoneyCriterion"/> class from an element instance.
        /// </summary>
        /// <param name="target">The target element to wrap with this type. </param>
        public MoneyCriterion(IAbstractElement target)
        {
            this.target = target;
            this.proxy = ToolkitInterfaceLayer.ProxyFor<IMoneyCriterion>(target);
        }
    
    
        /// <summary>
        /// The name of the field to search for.
        /// </summary>
        [Category("Data Binding")]
        [TypeConverter(typeof(SearchFormToolkit.Automation.TypeConverters.DataFieldTypeConverter))]
        [DisplayName("Search Field")]
        [Description("The name of the field to search for.")]
        public virtual System.String SearchField
        {
            get { return this.proxy.GetValue(() => this.SearchField); }
            set { this.proxy.SetValue(() => this.SearchField, value); }
        }
        
        /// <summary>
        /// The label to display for the control to input this value.
        /// </summary>
        [Category("Appearance")]
        [DisplayName("Label")]
        [Description("The label to display for the control to input this value.")]
        public virtual System.String Label
        {
            get { return this.proxy.GetValue(() => this.Label); }
            set { this.proxy.SetValue(() => this.Label, value); }
        }
        
        /// <summary>
        /// The identifier of code elements for this criterion.
        /// </summary>
        [Category("General")]
        [DisplayName("Code Identifier")]
        [Description("The identifier of code elements for this criterion.")]
        public virtual System.String CodeIdentifier
        {
            get { return this.proxy.GetValue(() => this.CodeIdentifier); }
            set { this.proxy.SetValue(() => this.CodeIdentifier, value); }
        }
        
        /// <summary>
        /// The name of this element instance.
        /// </summary>
        [ParenthesizePropertyName(true)]
        [Description("The name of this element instance.")]
        public virtual string InstanceName
        {
            get { return this.proxy.GetValue(() => this.InstanceName); }
            set { this.proxy.SetValue(() => this.InstanceName, value); }
        }
        
        /// <summary>
        /// The order of this element relative to its siblings.
        /// </summary>
        [ReadOnly(true)]
        [Description("The order of this element relative to its siblings.")]
        public virtual double InstanceOrder
        {
            get { return this.proxy.GetValue(() => this.InstanceOrder); }
            set { this.proxy.SetValue(() => this.InstanceOrder, value); }
        }
        
        /// <summary>
        /// The references of this element.
        /// </summary>
        [Description("The references of this element.")]
        public virtual IEnumerable<ZalveVex.Runtime.IReference> References
        {
            get { return this.proxy.GetValue(() => this.References); }
        }
        
        /// <summary>
        /// Notes for this element.
        /// </summary>
        [Editor(typeof(System.ComponentModel.Design.MultilineStringEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [Description("Notes for this element.")]
        public virtual string Notes
        {
            get { return this.proxy.GetValue(() => this.Notes); }
            set { this.proxy.SetValue(() => this.Notes, value); }
        }
        
        /// <summary>
        /// True if we are inside a transaction.
        /// </summary>
        public virtual bool InTransaction
        {
            get { return this.proxy.GetValue(() => this.InTransaction); }
        }
        
        /// <summary>
        /// True if the model is being saved, false otherwise.
        /// </summary>
        public virtual bool IsSerializing
        {
            get { return this.proxy.GetValue(() => this.IsSerializing); }
        }
        
        /// <summary>
        /// Gets the parent model element.
        /// </summary>
        public virtual ISearchCriteria Parent
        {
            get { return this.target.Parent.As<ISearchCriteria>(); }
        }
        
        /// <summary>
        /// Deletes this model element.
        /// </summary>
        public virtual void Delete()
        {
            this.target.Delete();
        }
        
        /// <summary>
        /// Gets an element that represents the view of this element.
        /// </summary>
        public virtual ZalveVex.Runtime.IElement AsElement()
        {
            return this.As<ZalveVex.Runtime.IElement>();
        }
        
        /// <summary>
        /// Converts this model element to a specialized model element type based on the supplied interface name.
        /// </summary>
        /// <typeparam name="TGeneralizedInterface">The type of the type to cast.</typeparam>
        /// <returns>The converted element.</returns>
        public virtual TGeneralizedInterface As<TGeneralizedInterface>()
            where TGeneralizedInterface : class
        {
            return this.target as TGeneralizedInterface;
        }
    }
}
