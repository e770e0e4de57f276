/*
 * Presents one numeric result column of a search form as a typed object backed by an underlying
 * toolkit element that holds its settings. The public constructor keeps that element and obtains a
 * typed proxy from it. Each property getter and setter hands the proxy a lambda naming the
 * property, so every value is read from or written to the element. Delete, Parent and the As casts
 * go to the element directly instead of through the proxy. The attributes shape how each value is
 * grouped, labelled and edited in a property grid.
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
    /// Represents a NumericColumn in the Visual Studio environment.
    /// </summary>
    [Description("A numeric result column.")]
    [ToolkitInterfaceProxy(ExtensionId = "4f37df5a-37a9-4d0c-a430-7e4eecd342a0", DefinitionId = "ee614a2a-4438-4b3a-842c-1643ecdf34fc", ProxyType = typeof(NumericColumn))]
    [ExcludeFromCodeCoverage, GeneratedCode("ZalveVex Toolkit Library", "1.3.21.0")]
    internal class NumericColumn : INumericColumn, IToolkitInterface
    {
        /// <summary>
        /// The element whose state all members use; it is null on instances made by the
        /// parameterless constructor.
        /// </summary>
        private IAbstractElement target;
        /// <summary>
        /// Typed accessor created once from target and reused by every property.
        /// </summary>
        private IAbstractElementProxy<INumericColumn> proxy;
        
        /// <summary>
        /// Leaves both fields null, so members of an instance built this way have no element behind
        /// them; the public constructor is what makes a usable wrapper.
        /// </summary>
        [global::System.ComponentModel.Composition.ImportingConstructor]
        private NumericColumn()
        {
        }
        
        /// <summary>
        /// The ctor for the implementation to target the provided element instance.
        /// </summary>
        /// <param name="target">The target instance to implement</param>
        public NumericColumn(IAbstractElement target)
        {
            this.target = target;
            // Depends on this.target, so the assignment above must come first.
            proxy = this.target.ProxyFor<INumericColumn>();
        }
        
        public virtual void Delete()
        {
            // Deletes the element itself, bypassing the proxy.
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
                // The lambda is given to the proxy, not evaluated here, and serves only to name
                // the stored property to return.
                return proxy.GetValue(() => this.DisplayField);
            }
            set
            {
                // Passed on as given; in a property grid, input goes through the named type
                // converter, but this setter checks nothing itself.
                proxy.SetValue(() => this.DisplayField, value);
            }
        }
        [Category("Appearance")]
        [Description("The decimal precision to be displayed in the result (in decimal points)")]
        [DisplayName("Precision")]
        public virtual int Precision
        {
            get
            {
                return proxy.GetValue(() => this.Precision);
            }
            set
            {
                // The int is forwarded unchecked: setting 2 stores 2, and a negative such as -1 is
                // passed on just the same.
                proxy.SetValue(() => this.Precision, value);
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
        /// ParenthesizePropertyName displays the name in parentheses, which sorts it near the top
        /// of the property grid.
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
            // ReadOnly(true) only prevents editing in a property grid; code can still assign the
            // order here.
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
                // Fetched from the element on every call rather than cached; IsSerializing below
                // behaves the same.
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
                // Read from the element directly, not through the proxy.
                return this.target.Parent.As<IColumns>();
            }
        }
        public virtual IElement AsElement()
        {
            // Delegates to As, so it returns null when the wrapped element is not an IElement.
            return this.As<IElement>();
        }
        public virtual TGeneralizedInterface As<TGeneralizedInterface>()
            where TGeneralizedInterface : class
        {
            // Casts the wrapped element, not this wrapper, with "as", giving null instead of an
            // exception for a type it does not implement.
            return this.target as TGeneralizedInterface;
        }
    }
}
