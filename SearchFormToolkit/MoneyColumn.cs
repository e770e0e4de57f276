/*
 * Presents one money result column of a search form as a typed object whose settings are held by
 * an underlying toolkit element rather than by this class. Construction with an element stores it
 * and obtains a typed proxy from it. Every property accessor passes the proxy a lambda naming the
 * property, so each read or write lands on the element's stored value. Delete, Parent and the As
 * casts go to the element directly. The attributes decide how each value is grouped, labelled and
 * edited in a property grid.
 */
namespace SearchFormToolkit
{
    using ZalveVex;
    using ZalveVex.Runtime;
    using ZalveVex.Runtime.ToolkitInterface;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.ComponentModel.Composition;
    using System.Diagnostics.CodeAnalysis;
    using System.Drawing.Design;
    using System.Linq.Expressions;
    
    /// <summary>
    /// Represents a MoneyColumn in the Visual Studio environment.
    /// </summary>
    [Description("A financial result column.")]
    [ToolkitInterfaceProxy(ExtensionId = "4f37df5a-37a9-4d0c-a430-7e4eecd342a0", DefinitionId = "891be220-dfd7-44c2-9efc-68065a2093de", ProxyType = typeof(MoneyColumn))]
    [ExcludeFromCodeCoverage, GeneratedCode("ZalveVex Toolkit Library", "1.3.21.0")]
    internal class MoneyColumn : IMoneyColumn, IToolkitInterface
    {
        /// <summary>
        /// The element behind every member; null only on instances made by the parameterless
        /// constructor.
        /// </summary>
        private IAbstractElement target;
        /// <summary>
        /// Typed accessor created once from target in the constructor and shared by all the
        /// properties.
        /// </summary>
        private IAbstractElementProxy<IMoneyColumn> proxy;
        
        /// <summary>
        /// Leaves target and proxy null, so members have no element to act on for instances built
        /// this way; the public constructor is what makes a working wrapper.
        /// </summary>
        [ImportingConstructor]
        private MoneyColumn()
        {
        }
        
        /// <summary>
        /// The ctor for the implementation to target the provided element instance.
        /// </summary>
        /// <param name="target">The target instance to implement</param>
        public MoneyColumn(IAbstractElement target)
        {
            this.target = target;
            // Uses this.target, so the line above must run first.
            proxy = this.target.ProxyFor<IMoneyColumn>();
        }
        
        public virtual void Delete()
        {
            // Deletes the element directly, bypassing the proxy.
            target.Delete();
        }
        
        [Category("Data Binding")]
        [Description("The name of the field to bind to to display.")]
        [DisplayName("Display Field")]
        [TypeConverter(typeof(global::SearchFormToolkit.Automation.TypeConverters.DataFieldTypeConverter))]
        public virtual string DisplayField
        {
            get
            {
                // The lambda goes to the proxy unevaluated; it only identifies which stored
                // property to return.
                return proxy.GetValue(() => this.DisplayField);
            }
            set
            {
                // Forwards the value unchanged; a property grid passes input through the named
                // type converter, but no check happens here.
                proxy.SetValue(() => this.DisplayField, value);
            }
        }
        [Category("Appearance")]
        [Description("Whether to highlight (in red) negative results.")]
        [DisplayName("Highlight Negative")]
        public virtual bool HighlightNegative
        {
            get
            {
                return proxy.GetValue(() => this.HighlightNegative);
            }
            set
            {
                // Only stores the flag through the proxy; nothing in this class colours or
                // inspects values.
                proxy.SetValue(() => this.HighlightNegative, value);
            }
        }
        [Category("Appearance")]
        [Description("The displayed title of the column.")]
        [DisplayName("Title")]
        public virtual string Title
        {
            get
            {
                return proxy.GetValue(() => this.Title);
            }
            set
            {
                proxy.SetValue(() => this.Title, value);
            }
        }
        /// <summary>
        /// ParenthesizePropertyName shows the name in parentheses, so a sorted property grid lists
        /// it near the top.
        /// </summary>
        [Description("The name of this element instance.")]
        [ParenthesizePropertyName(true)]
        public virtual string InstanceName
        {
            get
            {
                return proxy.GetValue(() => this.InstanceName);
            }
            set
            {
                proxy.SetValue(() => this.InstanceName, value);
            }
        }
        [Description("The order of this element relative to its siblings.")]
        [ReadOnly(true)]
        public virtual double InstanceOrder
        {
            get
            {
                return proxy.GetValue(() => this.InstanceOrder);
            }
            // ReadOnly(true) blocks editing only in a property grid; code can still set the order
            // here.
            set
            {
                proxy.SetValue(() => this.InstanceOrder, value);
            }
        }
        [Description("The references of this element.")]
        public virtual IEnumerable<IReference> References
        {
            // No setter, so references are readable but cannot be replaced through this wrapper.
            get
            {
                return proxy.GetValue(() => this.References);
            }
        }
        /// <summary>
        /// The Editor attribute lets Notes be edited as multi-line text in the property grid.
        /// </summary>
        [Description("Notes for this element.")]
        [Editor(typeof(System.ComponentModel.Design.MultilineStringEditor), typeof(UITypeEditor))]
        public virtual string Notes
        {
            get
            {
                return proxy.GetValue(() => this.Notes);
            }
            set
            {
                proxy.SetValue(() => this.Notes, value);
            }
        }
        public virtual bool InTransaction
        {
            get
            {
                // Read from the element on each call; this class keeps no copy. IsSerializing
                // below works the same way.
                return proxy.GetValue(() => this.InTransaction);
            }
        }
        public virtual bool IsSerializing
        {
            get
            {
                return proxy.GetValue(() => this.IsSerializing);
            }
        }
        public virtual IColumns Parent
        {
            get
            {
                // Comes from the element itself, not from the proxy.
                return this.target.Parent.As<IColumns>();
            }
        }
        public virtual IElement AsElement()
        {
            // Routes through As, so the result is null when the wrapped element is not an
            // IElement.
            return this.As<IElement>();
        }
        public virtual TGeneralizedInterface As<TGeneralizedInterface>()
            where TGeneralizedInterface : class
        {
            // Casts the wrapped element, not this wrapper, using "as", so an unsupported type
            // returns null rather than throwing.
            return this.target as TGeneralizedInterface;
        }
    }
}
