#pragma warning disable 1591

namespace SearchFormToolkit
{
	using System;
	using System.Collections.Generic;
    using ZalveVex;
    using ZalveVex.Runtime;
    using ZalveVex.Runtime.ToolkitInterface;
	
	
	/// <summary>
	/// Provides a strong-typed abstract representation of a 'SearchCriteria' element instance..
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCode("ZalveVex Toolkit Library", "1.3.21.0")]
	[System.ComponentModel.Description("The criteria which can be searched for.")]
	[System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage()]
	[ToolkitInterfaceProxy(ExtensionId="4f37df5a-37a9-4d0c-a430-7e4eecd342a0", DefinitionId="b7c270a0-1e75-4ad3-a7f2-7cd8f129fada", ProxyType=typeof(SearchCriteria))]
	internal class SearchCriteria : ISearchCriteria, IToolkitInterface
	{
		private IAbstractElement target;
		private IAbstractElementProxy<ISearchCriteria> proxy;
		
		/// <summary>
		/// IoC constructor. 
		/// </summary>
		[System.ComponentModel.Composition.ImportingConstructor()]
		private SearchCriteria()
		{
		}
		
		public SearchCriteria(IAbstractElement target)
		{
			this.target = target;
			this.proxy = ToolkitInterfaceLayer.ProxyFor<ISearchCriteria>(target);
		}
		
		/// <summary>
		/// Gets or sets the name of the instance.
		/// </summary>
		[System.ComponentModel.Description("The name of this element instance.")]
		[System.ComponentModel.ParenthesizePropertyName(true)]
		public virtual System.String InstanceName
		{
			get
			{
				return this.proxy.GetValue<System.String>(() => this.InstanceName);
			}

			set
			{
				this.proxy.SetValue<System.String>(() => this.InstanceName, value);
			}
		}
		
		/// <summary>
		/// Gets or sets the order of the instance.
		/// </summary>
		[System.ComponentModel.Description("The order of this element relative to its siblings.")]
		[System.ComponentModel.ReadOnly(true)]
		public virtual System.Double InstanceOrder
		{
			get
			{
				return this.proxy.GetValue<System.Double>(() => this.InstanceOrder);
			}

			set
			{
				this.proxy.SetValue<System.Double>(() => this.InstanceOrder, value);
			}
		}
		
		/// <summary>
		/// Gets the references.
		/// </summary>
		[System.ComponentModel.Description("The references of this element.")]
		public virtual IEnumerable<IReference> References
		{
			get
			{
				return this.proxy.GetValue<IEnumerable<IReference>>(() => this.References);
			}
		}
		
		/// <summary>
		/// Gets or sets the Notes.
		/// </summary>
		[System.ComponentModel.Editor(typeof(System.ComponentModel.Design.MultilineStringEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[System.ComponentModel.Description("Notes for this element.")]
		public virtual System.String Notes
		{
			get
			{
				return this.proxy.GetValue<System.String>(() => this.Notes);
			}

			set
			{
				this.proxy.SetValue<System.String>(() => this.Notes, value);
			}
		}
		
		/// <summary>
		/// Gets whether a transaction is active.
		/// </summary>
		public virtual bool InTransaction
		{
			get
			{
				return this.proxy.GetValue<bool>(() => this.InTransaction);
			}
		}
		
		/// <summary>
		/// Gets whether a serialization of the model is taking place.
		/// </summary>
		public virtual bool IsSerializing
		{
			get
			{
				return this.proxy.GetValue<bool>(() => this.IsSerializing);
			}
		}
		
		/// <summary>
		/// Gets the parent element.
		/// </summary>
		public virtual IDefaultView Parent
		{
			get
			{
				return this.target.Parent.As<IDefaultView>();
			}
		}
		
		/// <summary>
		/// Gets the TextCriterion elements.
		/// </summary>
		public virtual IEnumerable<ITextCriterion> TextCriterions
		{
			get
			{
				return this.proxy.GetElements<ITextCriterion>(() => this.TextCriterions, element => new TextCriterion(element));
			}
		}
		
		/// <summary>
		/// Gets the MoneyCriterion elements.
		/// </summary>
		public virtual IEnumerable<IMoneyCriterion> MoneyCriterions
		{
			get
			{
				return this.proxy.GetElements<IMoneyCriterion>(() => this.MoneyCriterions, element => new MoneyCriterion(element));
			}
		}
		
		/// <summary>
		/// Gets the DateCriterion elements.
		/// </summary>
		public virtual IEnumerable<IDateCriterion> DateCriterions
		{
			get
			{
				return this.proxy.GetElements<IDateCriterion>(() => this.DateCriterions, element => new DateCriterion(element));
			}
		}
		
		/// <summary>
		/// Gets the NumberCriterion elements.
		/// </summary>
		public virtual IEnumerable<INumberCriterion> NumberCriterions
		{
			get
			{
				return this.proxy.GetElements<INumberCriterion>(() => this.NumberCriterions, element => new NumberCriterion(element));
			}
		}
		
		/// <summary>
		/// Creates a TextCriterion element.
		/// </summary>
		public virtual ITextCriterion CreateTextCriterion(string name, Action<ITextCriterion> initializer = null, bool raiseInstantiateEvents = true)
		{
			return this.proxy.CreateElement<ITextCriterion>(name, initializer, raiseInstantiateEvents);
		}
		
		/// <summary>
		/// Creates a MoneyCriterion element.
		/// </summary>
		public virtual IMoneyCriterion CreateMoneyCriterion(string name, Action<IMoneyCriterion> initializer = null, bool raiseInstantiateEvents = true)
		{
			return this.proxy.CreateElement<IMoneyCriterion>(name, initializer, raiseInstantiateEvents);
		}
		
		/// <summary>
		/// Creates a DateCriterion element.
		/// </summary>
		public virtual IDateCriterion CreateDateCriterion(string name, Action<IDateCriterion> initializer = null, bool raiseInstantiateEvents = true)
		{
			return this.proxy.CreateElement<IDateCriterion>(name, initializer, raiseInstantiateEvents);
		}
		
		/// <summary>
		/// Creates a NumberCriterion element.
		/// </summary>
		public virtual INumberCriterion CreateNumberCriterion(string name, Action<INumberCriterion> initializer = null, bool raiseInstantiateEvents = true)
		{
			return this.proxy.CreateElement<INumberCriterion>(name, initializer, raiseInstantiateEvents);
		}
		
		/// <summary>
		/// Deletes this instance from the model.
		/// </summary>
		public virtual void Delete()
		{
			this.target.Delete();
		}
		
		/// <summary>
		/// Converts to an ICollection instance.
		/// </summary>
		public virtual ICollection AsCollection()
		{
			return this.As<ICollection>();
		}
		
		/// <summary>
		/// Gets an interface or shape based on the specified type.
		/// </summary>
		public virtual TGeneralizedInterface As<TGeneralizedInterface>() where TGeneralizedInterface : class
		{
			return (target as TGeneralizedInterface);
		}
	}
}
#pragma warning restore 1591
