using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.VisualStudio.Modeling;
using ZalveVex.Modeling;

namespace ZalveVex.Runtime.Store
{
	/// <summary>
	/// DomainClass Product: an instance of a pattern of an installed toolkit.
	/// </summary>
	[DomainModelOwner(typeof(ProductStateStoreDomainModel))]
	[DomainObjectId("6a83f174-e3c0-4c41-8c92-a4c9e45dbe98")]
	internal class Product : ProductElement, IProduct
	{
		public static new readonly Guid DomainClassId = new Guid("6a83f174-e3c0-4c41-8c92-a4c9e45dbe98");
		public static readonly Guid ExtensionIdDomainPropertyId = new Guid("6b4eab79-66fc-4047-a1ef-d1740a551240");

		private static readonly DomainPropertyHandler<Product, string> ExtensionIdHandler = new DomainPropertyHandler<Product, string>(ExtensionIdDomainPropertyId, e => e.extensionId, (e, v) => e.extensionId = v);

		private string extensionId;
		private IView currentView;

		public Product(Partition partition, params PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}

		/// <summary>
		/// Gets or sets the extension identifier of the toolkit the product comes from.
		/// </summary>
		[DomainObjectId("6b4eab79-66fc-4047-a1ef-d1740a551240")]
		public string ExtensionId
		{
			get { return this.extensionId; }
			set { ExtensionIdHandler.SetValue(this, value); }
		}

		public LinkedElementCollection<View> Views
		{
			get { return ProductHasViews.GetViews(this); }
		}

		/// <summary>
		/// Gets the element that the product extends, or null for a product at the root.
		/// </summary>
		public AbstractElement Owner
		{
			get { return ElementHasExtensions.GetAbstractElement(this); }
		}

		public override IInstanceBase Parent
		{
			get { return this.Owner; }
		}

		internal override ProductState ProductState
		{
			get { return this.Owner == null ? ProductStateHasProducts.GetProductState(this) : this.Owner.ProductState; }
		}

		/// <summary>
		/// Gets the pattern of the installed toolkit that the product was created from.
		/// </summary>
		public IPatternInfo Info
		{
			get
			{
				var toolkit = this.ToolkitInfo as InstalledToolkit;
				return toolkit != null && toolkit.Pattern.Id == this.DefinitionId ? toolkit.Pattern : null;
			}
		}

		public IProductToolkitInfo ToolkitInfo
		{
			get
			{
				var productState = this.ProductState;
				var toolkit = productState == null ? null : productState.Toolkits.FirstOrDefault(t => t.Identifier == this.ExtensionId);
				return (IProductToolkitInfo)toolkit ?? new ProductToolkitInfo(this.ExtensionId);
			}
		}

		/// <summary>
		/// Gives the new product the name, properties and views of its pattern, and the elements
		/// that each view creates with it.
		/// </summary>
		internal void Initialize()
		{
			var info = this.Info;
			if (info == null)
			{
				return;
			}

			this.DefinitionName = info.Name;
			this.CreateProperties(info.Properties);
			foreach (var viewInfo in info.Views)
			{
				var view = new View(this.Partition) { DefinitionId = viewInfo.Id, DefinitionName = viewInfo.Name };
				this.Views.Add(view);
				AbstractElement.CreateAutomaticElements(viewInfo, view, view.Elements);
			}
		}

		IEnumerable<IView> IProduct.Views
		{
			get { return this.Views; }
		}

		public IView CurrentView
		{
			get { return this.currentView ?? this.Views.FirstOrDefault(); }
			set { this.currentView = value; }
		}

		private class ProductToolkitInfo : IProductToolkitInfo
		{
			public ProductToolkitInfo(string identifier)
			{
				this.Identifier = identifier;
			}

			public string Identifier { get; private set; }
		}
	}

	/// <summary>
	/// DomainClass ProductState: the root of the state file, holding the products of the solution.
	/// </summary>
	[DomainModelOwner(typeof(ProductStateStoreDomainModel))]
	[DomainObjectId("9f72f6dc-6c39-4367-8d6b-923155bff840")]
	internal class ProductState : ModelElement
	{
		public static readonly Guid DomainClassId = new Guid("9f72f6dc-6c39-4367-8d6b-923155bff840");

		public ProductState(Partition partition, params PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}

		public LinkedElementCollection<Product> Products
		{
			get { return ProductStateHasProducts.GetProducts(this); }
		}

		/// <summary>
		/// Gets or sets the installed toolkits that the products come from.
		/// </summary>
		internal IEnumerable<InstalledToolkit> Toolkits { get; set; } = new InstalledToolkit[0];
	}
}
