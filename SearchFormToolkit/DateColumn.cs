/*
 * Presents one date result column of a search form as a typed object whose settings are held by an
 * underlying toolkit element, not by this class. The public constructor stores that element and
 * asks it for a typed proxy. Every property getter and setter then hands the proxy a lambda naming
 * the property, so reads and writes go to the element's stored values. Delete, Parent and the As
 * casts skip the proxy and act on the element directly. The attributes on the class and its
 * properties control how each value is grouped, labelled and edited in a property grid.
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
    /// Represents a DateColumn in the Visual Studio environment.
    /// </summary>
    [Description("A date result column.")]
    [ToolkitInterfaceProxy(ExtensionId = "4f37df5a-37a9-4d0c-a430-7e4eecd342a0", DefinitionId = "f0d4c307-8e1a-480d-8860-22ada9dafd8f", ProxyType = typeof(DateColumn))]
    [ExcludeFromCodeCoverage, GeneratedCode("ZalveVex Toolkit Library", "1.3.21.0")]
    internal class DateColumn : IDateColumn, IToolkitInterface
    {
        /// <summary>
        /// The element whose state every member reads or changes; it stays null on instances made
        /// by the parameterless constructor.
        /// </summary>
        private IAbstractElement target;
        /// <summary>
        /// Typed accessor obtained once from target in the constructor and reused by every property
        /// below.
        /// </summary>
        private IAbstractElementProxy<IDateColumn> proxy;
        
        /// <summary>
        /// Leaves both fields null, so members called on an instance built this way have no element
        /// to work with; only the public constructor makes a usable wrapper.
        /// </summary>
        [ImportingConstructor]
        private DateColumn()
        {
        }
        
        /// <summary>
        /// The ctor for the implementation to target the provided element instance.
        /// </summary>
        /// <param name="target">The target instance to implement</param>
        public DateColumn(IAbstractElement target)
        {
            this.target = target;
            // Reads this.target, so the assignment above has to stay first.
            proxy = this.target.ProxyFor<IDateColumn>();
        }
        
        public virtual void Delete()
        {
            // Removes the underlying element itself, without going through the proxy.
            target.Delete();
        }
        
        [Description("The name of the field to bind to to display.")]
        [Category("Data Binding")]
        [DisplayName("Display Field")]
        [TypeConverter(typeof(global::SearchFormToolkit.Automation.TypeConverters.DataFieldTypeConverter))]
        public virtual string DisplayField
        {
            get
            {
                // The lambda is passed to the proxy, not evaluated here; it only names the
                // property whose stored value comes back.
                return proxy.GetValue(() => this.DisplayField);
            }
            set
            {
                // Stores the value as given; in a property grid, input goes through the named type
                // converter, but this setter adds no check of its own.
                proxy.SetValue(() => this.DisplayField, value);
            }
        }
        [Category("Appearance")]
        [Description("The date format displayed in the result (i.e. DD/MM/YYYY).")]
        [DisplayName("Date Format")]
        public virtual string DateFormat
        {
            get
            {
                return proxy.GetValue(() => this.DateFormat);
            }
            set
            {
                // Any string, such as "DD/MM/YYYY", is passed straight to the proxy; no format
                // check is made here.
                proxy.SetValue(() => this.DateFormat, value);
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
        /// ParenthesizePropertyName shows this name in parentheses, which places it near the top of
        /// a sorted property grid.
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
            // Getter only: references can be read through this wrapper but not replaced.
            get
            {
                return proxy.GetValue(() => this.References);
            }
        }
        /// <summary>
        /// The Editor attribute gives Notes a multi-line text editor in the property grid.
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
                // Fetched from the element on each call and never cached in this class; the same
                // holds for IsSerializing below.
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
            // Delegates to As, so it yields null when the wrapped element is not an IElement.
            return this.As<IElement>();
        }
        public virtual TGeneralizedInterface As<TGeneralizedInterface>()
            where TGeneralizedInterface : class
        {
            // Casts the wrapped element, not this wrapper, with "as": a type the element does not
            // implement gives null instead of an exception.
            return this.target as TGeneralizedInterface;
        }
    }
}
