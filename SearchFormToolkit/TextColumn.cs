/*
 * Presents one text result column of a search form as a typed object whose settings live in an
 * underlying toolkit element. Construction with that element stores it and obtains a typed proxy
 * from it. Every property accessor passes the proxy a lambda naming the property, so reads and
 * writes reach the element's stored values. Delete, Parent and the As casts skip the proxy and use
 * the element directly. The attributes govern how each value is grouped, labelled and edited in a
 * property grid.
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
    /// Represents a TextColumn in the Visual Studio environment.
    /// </summary>
    [Description("A textual result column.")]
    [ToolkitInterfaceProxy(ExtensionId = "4f37df5a-37a9-4d0c-a430-7e4eecd342a0", DefinitionId = "41fbe6f6-5a21-427f-b0d8-7aef6c709e28", ProxyType = typeof(TextColumn))]
    [ExcludeFromCodeCoverage, GeneratedCode("ZalveVex Toolkit Library", "1.3.21.0")]
    internal class TextColumn : ITextColumn, IToolkitInterface
    {
        /// <summary>
        /// The element every member reads or changes; null only on instances made by the
        /// parameterless constructor.
        /// </summary>
        private IAbstractElement target;
        /// <summary>
        /// Typed accessor obtained once from target in the constructor and shared by all the
        /// properties.
        /// </summary>
        private IAbstractElementProxy<ITextColumn> proxy;
        
        /// <summary>
        /// Leaves target and proxy null, so instances built this way have no element behind their
        /// members; the public constructor makes the working wrapper.
        /// </summary>
        [ImportingConstructor]
        private TextColumn()
        {
        }
        
        /// <summary>
        /// The ctor for the implementation to target the provided element instance.
        /// </summary>
        /// <param name="target">The target instance to implement</param>
        public TextColumn(IAbstractElement target)
        {
            this.target = target;
            // Reads this.target, so the assignment above must stay first.
            proxy = this.target.ProxyFor<ITextColumn>();
        }
        
        public virtual void Delete()
        {
            // Removes the element itself, not through the proxy.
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
                // The lambda is passed to the proxy unevaluated; it just names the property whose
                // stored value is returned.
                return proxy.GetValue(() => this.DisplayField);
            }
            set
            {
                // Stored as given; a property grid routes input through the named type converter,
                // but this setter adds no check.
                proxy.SetValue(() => this.DisplayField, value);
            }
        }
        [Category("Appearance")]
        [Description("The max number of characters to display in the result.")]
        [DisplayName("Max Length")]
        public virtual int MaxLength
        {
            get
            {
                return proxy.GetValue(() => this.MaxLength);
            }
            set
            {
                // The int goes to the proxy unchecked: 40 is stored as 40, and 0 or -5 would be
                // forwarded the same way, since no bound is enforced here.
                proxy.SetValue(() => this.MaxLength, value);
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
        /// ParenthesizePropertyName wraps the name in parentheses, placing it near the top of a
        /// sorted property grid.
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
            // ReadOnly(true) only blocks editing in a property grid; code can still change the
            // order through this setter.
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
        /// The Editor attribute provides a multi-line text editor for Notes in the property grid.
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
                // Asked of the element on each call, with no copy kept here; IsSerializing below
                // works the same way.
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
                // Taken from the element itself rather than through the proxy.
                return this.target.Parent.As<IColumns>();
            }
        }
        public virtual IElement AsElement()
        {
            // Goes through As, so it yields null when the wrapped element is not an IElement.
            return this.As<IElement>();
        }
        public virtual TGeneralizedInterface As<TGeneralizedInterface>()
            where TGeneralizedInterface : class
        {
            // Casts the wrapped element, not this wrapper, using "as", so a type the element lacks
            // gives null instead of throwing.
            return this.target as TGeneralizedInterface;
        }
    }
}
