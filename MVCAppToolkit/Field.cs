using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.ComponentModel.Design;
using System.Diagnostics.CodeAnalysis;
using System.Drawing.Design;
using System.Linq.Expressions;
using ZalveVex.Runtime;
using ZalveVex.Runtime.ToolkitInterface;
using MVCAppToolkit.Automation.TypeConverters;

namespace MVCAppToolkit
{
	[ExcludeFromCodeCoverage]
	[GeneratedCode("ZalveVex Toolkit Library", "1.3.21.0")]
	[Description("A field in a view model.")]
    [ToolkitInterfaceProxy(ExtensionId = "d3cf68b2-2c91-4401-a3fe-642e5b25ddbd", DefinitionId = "fb648cdc-93cc-4395-be79-721bb5b77fba", ProxyType = typeof(Field))]
	internal class Field : IField, IToolkitInterface
	{
		private IAbstractElement target;
		private IAbstractElementProxy<IField> proxy;

		[ImportingConstructor]
		private Field()
		{
		}
		
		public Field(IAbstractElement target)
		{
			this.target = target;
			this.proxy = ToolkitInterfaceLayer.ProxyFor<IField>(target);
		}
		
		[Category("General")]
		[DisplayName("Data Type")]
		[Description("The data type of the field.")]
		[TypeConverterAttribute(typeof(FieldDataTypeConverter))]
		public virtual string DataType
		{
			get
			{
				return this.proxy.GetValue(() => this.DataType);
			}
			set
			{
				this.proxy.SetValue(() => this.DataType, value);
			}
		}
		
		[Category("General")]
		[DisplayName("Required")]
		[Description("Whether the field is required.")]
		public virtual bool Required
		{
			get
			{
				return this.proxy.GetValue(() => this.Required);
			}
			set
			{
				this.proxy.SetValue(() => this.Required, value);
			}
		}
		
		[Category("General")]
		[DisplayName("Code Identifier")]
		[Description("The identifier of code elements for this field.")]
		public virtual string CodeIdentifier
		{
			get
			{
				return this.proxy.GetValue(() => this.CodeIdentifier);
			}
			set
			{
				this.proxy.SetValue(() => this.CodeIdentifier, value);
			}
		}
		
		[ParenthesizePropertyName(true)]
		[Description("The name of this element instance.")]
		public virtual string InstanceName
		{
			get
			{
				return this.proxy.GetValue(() => this.InstanceName);
			}
			set
			{
				this.proxy.SetValue(() => this.InstanceName, value);
			}
		}
		
		[Description("The order of this element relative to its siblings.")]
		[ReadOnly(true)]
		public virtual double InstanceOrder
		{
			get
			{
				return this.proxy.GetValue(() => this.InstanceOrder);
			}
			set
			{
				this.proxy.SetValue(() => this.InstanceOrder, value);
			}
		}
		
		[Description("The references of this element.")]
		public virtual IEnumerable<IReference> References
		{
			get
			{
				return this.proxy.GetValue(() => this.References);
			}
		}
		
		[Description("Notes for this element.")]
		[EditorAttribute(typeof(MultilineStringEditor), typeof(UITypeEditor))]
		public virtual string Notes
		{
			get
			{
				return this.proxy.GetValue(() => this.Notes);
			}
			set
			{
				this.proxy.SetValue(() => this.Notes, value);
			}
		}
		
		public virtual bool InTransaction
		{
			get
			{
				return this.proxy.GetValue(() => this.InTransaction);
			}
		}

		public virtual bool IsSerializing
		{
			get
			{
				return this.proxy.GetValue(() => this.IsSerializing);
			}
		}

		public virtual IFields Parent
		{
			get
			{
				return ((IInstanceBase)this.target).Parent.As<IFields>();
			}
		}

		public virtual void Delete()
		{
		    ((IInstanceBase)this.target).Delete();
		}
		
		public virtual IElement AsElement()
		{
		    return this.As<IElement>();
		}
		
		public virtual TGeneralizedInterface As<TGeneralizedInterface>() where TGeneralizedInterface : class
		{
		    return this.target as TGeneralizedInterface;
		}
	}
}
