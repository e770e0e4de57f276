#pragma warning disable 1591

namespace SearchFormToolkit
{
	using System;
	using System.Collections.Generic;
    using ZalveVex;
    using ZalveVex.Runtime;
    using ZalveVex.Runtime.ToolkitInterface;
	
	
	/// <summary>
	/// Provides a strong-typed abstract representation of a 'Columns' element instance..
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCode("ZalveVex Toolkit Library", "1.3.21.0")]
	[System.ComponentModel.Description("The columns of data to display in the search results.")]
	[System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage()]
	[ToolkitInterfaceProxy(ExtensionId="4f37df5a-37a9-4d0c-a430-7e4eecd342a0", DefinitionId="87d74fea-b674-43a3-9785-f0a2db0e58c3", ProxyType=typeof(Columns))]
	internal class Columns : IColumns, IToolkitInterface
	{
		private IAbstractElement target;
		private IAbstractElementProxy<IColumns> proxy;
		
		/// <summary>
		/// IoC constructor. 
		/// </summary>
		[System.ComponentModel.Composition.ImportingConstructor()]
		private Columns()
		{
		}
		
		public Columns(IAbstractElement target)
		{
			this.target = target;
			this.proxy = ToolkitInterfaceLayer.ProxyFor<IColumns>(target);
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
		[System.ComponentModel.ReadOnly(true)]
		[System.ComponentModel.Description("The order of this element relative to its siblings.")]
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
		public virtual ISearchResults Parent
		{
			get
			{
				return this.target.Parent.As<ISearchResults>();
			}
		}
		
		/// <summary>
		/// Gets the NumericColumn elements.
		/// </summary>
		public virtual IEnumerable<INumericColumn> NumericColumns
		{
			get
			{
				return this.proxy.GetElements<INumericColumn>(() => this.NumericColumns, element => new NumericColumn(element));
			}
		}
		
		/// <summary>
		/// Gets the DateColumn elements.
		/// </summary>
		public virtual IEnumerable<IDateColumn> DateColumns
		{
			get
			{
				return this.proxy.GetElements<IDateColumn>(() => this.DateColumns, element => new DateColumn(element));
			}
		}
		
		/// <summary>
		/// Gets the MoneyColumn elements.
		/// </summary>
		public virtual IEnumerable<IMoneyColumn> MoneyColumns
		{
			get
			{
				return this.proxy.GetElements<IMoneyColumn>(() => this.MoneyColumns, element => new MoneyColumn(element));
			}
		}
		
		/// <summary>
		/// Gets the TextColumn elements.
		/// </summary>
		public virtual IEnumerable<ITextColumn> TextColumns
		{
			get
			{
				return this.proxy.GetElements<ITextColumn>(() => this.TextColumns, element => new TextColumn(element));
			}
		}
		
		/// <summary>
		/// Creates a NumericColumn element.
		/// </summary>
		public virtual INumericColumn CreateNumericColumn(string name, Action<INumericColumn> initializer = null, bool raiseInstantiateEvents = true)
		{
			return this.proxy.CreateElement<INumericColumn>(name, initializer, raiseInstantiateEvents);
		}
		
		/// <summary>
		/// Creates a DateColumn element.
		/// </summary>
		public virtual IDateColumn CreateDateColumn(string name, Action<IDateColumn> initializer = null, bool raiseInstantiateEvents = true)
		{
			return this.proxy.CreateElement<IDateColumn>(name, initializer, raiseInstantiateEvents);
		}
		
		/// <summary>
		/// Creates a MoneyColumn element.
		/// </summary>
		public virtual IMoneyColumn CreateMoneyColumn(string name, Action<IMoneyColumn> initializer = null, bool raiseInstantiateEvents = true)
		{
			return this.proxy.CreateElement<IMoneyColumn>(name, initializer, raiseInstantiateEvents);
		}
		
		/// <summary>
		/// Creates a TextColumn element.
		/// </summary>
		public virtual ITextColumn CreateTextColumn(string name, Action<ITextColumn> initializer = null, bool raiseInstantiateEvents = true)
		{
			return this.proxy.CreateElement<ITextColumn>(name, initializer, raiseInstantiateEvents);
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
