using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.IO;
using Microsoft.VisualStudio.Modeling;

namespace ZalveVex.Runtime.Store
{
	/// <summary>
	/// The products of a solution, kept in a state file: opened from it, or created when it does not
	/// exist, and saved back to it.
	/// </summary>
	public sealed class ProductStateStore : IDisposable
	{
		private readonly global::Microsoft.VisualStudio.Modeling.Store store;
		private readonly ProductState productState;

		private ProductStateStore(global::Microsoft.VisualStudio.Modeling.Store store, ProductState productState, string fileName)
		{
			this.store = store;
			this.productState = productState;
			this.FileName = fileName;
		}

		/// <summary>
		/// Gets the state file.
		/// </summary>
		public string FileName { get; private set; }

		/// <summary>
		/// Gets the products at the root of the state.
		/// </summary>
		public IEnumerable<IProduct> Products
		{
			get { return this.productState.Products; }
		}

		/// <summary>
		/// Opens the state file, or a new state when the file does not exist. The messages of the
		/// load go into the result; returns null when the load failed.
		/// </summary>
		public static ProductStateStore Open(string fileName, SerializationResult result)
		{
			return Open(fileName, new InstalledToolkit[0], result);
		}

		/// <summary>
		/// Opens the state file, or a new state when the file does not exist, with the installed
		/// toolkits that its products come from.
		/// </summary>
		public static ProductStateStore Open(string fileName, IEnumerable<InstalledToolkit> toolkits, SerializationResult result)
		{
			var store = new global::Microsoft.VisualStudio.Modeling.Store(typeof(ProductStateStoreDomainModel));
			ProductState productState;
			if (File.Exists(fileName))
			{
				productState = ProductStateStoreSerializationHelper.Instance.LoadModel(result, store, fileName);
			}
			else
			{
				using (var transaction = store.TransactionManager.BeginTransaction("Create"))
				{
					productState = new ProductState(store.DefaultPartitionForClass(ProductState.DomainClassId));
					transaction.Commit();
				}
			}

			if (productState == null)
			{
				return null;
			}

			productState.Toolkits = toolkits.ToList();
			return new ProductStateStore(store, productState, fileName);
		}

		/// <summary>
		/// Creates a product of the installed toolkit, with its views and the elements they create with it.
		/// </summary>
		public IProduct CreateProduct(string toolkitId, string instanceName)
		{
			var toolkit = this.productState.Toolkits.FirstOrDefault(t => t.Identifier == toolkitId);
			if (toolkit == null)
			{
				throw new ArgumentException(string.Format(CultureInfo.CurrentCulture, "The toolkit '{0}' is not installed.", toolkitId), "toolkitId");
			}

			var product = new Product(this.store.DefaultPartitionForClass(Product.DomainClassId)) { DefinitionId = toolkit.Pattern.Id, ExtensionId = toolkitId, InstanceName = instanceName };
			this.productState.Products.Add(product);
			product.Initialize();
			return product;
		}

		/// <summary>
		/// Saves the state to its file.
		/// </summary>
		public void Save(SerializationResult result)
		{
			ProductStateStoreSerializationHelper.Instance.SaveModel(result, this.productState, this.FileName);
		}

		public void Dispose()
		{
			this.store.Dispose();
		}
	}
}
