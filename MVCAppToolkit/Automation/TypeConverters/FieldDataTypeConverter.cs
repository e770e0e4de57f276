namespace MVCAppToolkit.Automation.TypeConverters {
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.CodeDom;
    using System.CodeDom.Compiler;
    using ZalveVex.Diagnostics;
    using ZalveVex.Runtime;
    using ZalveVex.Runtime.Composition;
    using ZalveVex.Runtime.Guidance;
    
    /// <summary>
    /// Provides the list of data types that a field can have.
    /// </summary>
    [DisplayName("Field Data Types")]
    [Description("Returns a list of Field data types.")]
    [CLSCompliant(false)]
    [Category("MVC Applications")]
    public class FieldDataTypeConverter: StringConverter {
        
        /// <summary>
        /// Kept for tracing from this converter; no call in this class writes to it.
        /// </summary>
        private static readonly ITracer tracer = Tracer.Get<FieldDataTypeConverter>();
        
        /// <summary>
        /// Gets a value indicating whether this converter supports a standard set of values.
        /// </summary>
        /// <returns>
        /// <see langword="true"/> if it supports the values; otherwise, <see langword="false"/>. 
        /// The default is <see langword="true"/>.
        /// </returns>
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context) {
            // Without true the grid would not call GetStandardValues, and no list of data types
            // would appear.
            return true;
        }
        
        /// <summary>
        /// Gets a value indicating whether the standard values are exclusive.
        /// </summary>
        /// <returns>
        /// <see langword="true"/> if the values are exclusive; otherwise, <see langword="false"/>. 
        /// The default value is <see langword="false"/>.
        /// </returns>
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context) {
            // Returning true makes the property grid show a drop-down only, so a typed value
            // outside the list is not offered as a choice.
            return true;
        }
        
        /// <summary>
        /// Gets a list of supported field data type values.
        /// </summary>
        /// <returns>
        /// A collection of standard field data type values.
        /// </returns>
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context) {
            // The entries are CLR full names such as "System.String", so the stored DataType is a
            // full type name. A new type must be added here to appear in the list.
            return new StandardValuesCollection(new List<string> { typeof(string).FullName, typeof(int).FullName, typeof(DateTime).FullName, typeof(decimal).FullName });
        }
    }
}
