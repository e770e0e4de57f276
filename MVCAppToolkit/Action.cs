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
	[Description("An action on a controller.")]
    [ToolkitInterfaceProxy(ExtensionId = "d3cf68b2-2c91-4401-a3fe-642e5b25ddbd", DefinitionId = "90391a39-b93b-47c8-bbdc-e40bc31dd568", ProxyType = typeof(Action))]
	internal class Action : IAction, IToolkitInterface
	{
		private IAbstractElement target;
		private IAbstractElementProxy<IAction> proxy;

		[ImportingConstructor]
		private Action()
		{
		}
		
		public Action(IAbstractElement target)
		{
			this.target = target;
			this.proxy = ToolkitInterfaceLayer.ProxyFor<IAction>(target);
		}
		
		[Category("General")]
		[DisplayName("Code Identifier")]
		[Description("The identifier of code elements for this action.")]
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

		public virtual IActions Parent
		{
			get
			{
				return ((IInstanceBase)this.target).Parent.As<IActions>();
			}
		}

		public virtual IViewForm ViewForm
		{
			get
		    {
			   return this.proxy.GetExtension<IViewForm>(() => this.ViewForm, element => new ViewForm(element));
			}
		}

		public virtual IViewForm CreateViewForm(string name, Guid productId, string toolkitId, Action<IViewForm> initializer = null, bool raiseInstantiateEvents = true)
		{
		    return this.proxy.CreateExtension<IViewForm>(name, productId, toolkitId, initializer, raiseInstantiateEvents);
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
