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

namespace MVCAppToolkit
{
	[ExcludeFromCodeCoverage]
	[GeneratedCode("ZalveVex Toolkit Library", "1.3.21.0")]
	[Description("A controller to determine the flow of the application.")]
    [ToolkitInterfaceProxy(ExtensionId = "d3cf68b2-2c91-4401-a3fe-642e5b25ddbd", DefinitionId = "2e5a6e7f-1524-448f-95fa-afab2ed933ba", ProxyType = typeof(Controller))]
	internal class Controller : IController, IToolkitInterface
	{
		private IAbstractElement target;
		private IAbstractElementProxy<IController> proxy;

		[ImportingConstructor]
		private Controller()
		{
		}
		
		public Controller(IAbstractElement target)
		{
			this.target = target;
			this.proxy = ToolkitInterfaceLayer.ProxyFor<IController>(target);
		}
		
		[Category("General")]
		[DisplayName("Code Identifier")]
		[Description("The identifier of code elements for this controller.")]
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

		public virtual IControllers Parent
		{
			get
			{
				return ((IInstanceBase)this.target).Parent.As<IControllers>();
			}
		}

		public virtual IActions Actions
		{
			get
		    {
			   return this.proxy.GetElement<IActions>(() => this.Actions, element => new Actions(element));
			}
		}

		public virtual IActions CreateActions(string name, Action<IActions> initializer = null, bool raiseInstantiateEvents = true)
		{
		    return this.proxy.CreateCollection<IActions>(name, initializer, raiseInstantiateEvents);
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
