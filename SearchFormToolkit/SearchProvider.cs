#pragma warning disable 1591

namespace SearchFormToolkit
{
	using System;
	using System.Collections.Generic;
    using ZalveVex;
    using ZalveVex.Runtime;
    using ZalveVex.Runtime.ToolkitInterface;
	
	
	/// <summary>
	/// Provides a strong-typed abstract representation of a 'SearchProvider' element instance..
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCode("ZalveVex Toolkit Library", "1.3.21.0")]
	[System.ComponentModel.Description("The data provider for this form.")]
	[System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage()]
	[ToolkitInterfaceProxy(ExtensionId="4f37df5a-37a9-4d0c-a430-7e4eecd342a0", DefinitionId="d381a1f5-0950-4ac0-bded-bc5f8a75defc", ProxyType=typeof(SearchProvider))]
	internal class SearchProvider : ISearchProvider, IToolkitInterface
	{
		private IAbstractElement target;
		private IAbstractElementProxy<ISearchProvider> proxy;
		
		/// <summary>
		/// IoC constructor. 
		/// </summary>
		[System.ComponentModel.Composition.ImportingConstructor()]
		private SearchProvider()
		{
		}
		
		public SearchProvider(IAbstractElement target)
		{
			this.target = target;
			this.proxy = ToolkitInterfaceLayer.ProxyFor<ISearchProvider>(target);
		}
		
		/// <summary>
		/// Gets or sets the ViewModel.
		/// </summary>
		[System.ComponentModel.TypeConverterAttribute(typeof(SearchFormToolkit.Automation.TypeConverters.ViewModelTypeConverter))]
		[System.ComponentModel.Description("The view model for this service.")]
		[System.ComponentModel.DisplayName("View Model")]
		[System.ComponentModel.Category("Data Source")]
		public virtual System.String ViewModel
		{
			get
			{
				return this.proxy.GetValue<System.String>(() => this.ViewModel);
			}

			set
			{
				this.proxy.SetValue<System.String>(() => this.ViewModel, value);
			}
		}
		
		/// <summary>
		/// Gets or sets the CodeIdentifier.
		/// </summary>
		[System.ComponentModel.DisplayName("Code Identifier")]
		[System.ComponentModel.Category("General")]
		[System.ComponentModel.Description("The identifier of code elements for this service.")]
		public virtual System.String CodeIdentifier
		{
			get
			{
				return this.proxy.GetValue<System.String>(() => this.CodeIdentifier);
			}

			set
			{
				this.proxy.SetValue<System.String>(() => this.CodeIdentifier, value);
			}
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
		public virtual IDefaultView Parent
		{
			get
			{
				return this.target.Parent.As<IDefaultView>();
			}
		}
		
		/// <summary>
		/// Deletes this instance from the model.
		/// </summary>
		public virtual void Delete()
		{
			this.target.Delete();
		}
		
		/// <summary>
		/// Converts to an IElement instance.
		/// </summary>
		public virtual IElement AsElement()
		{
			return this.As<IElement>();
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
