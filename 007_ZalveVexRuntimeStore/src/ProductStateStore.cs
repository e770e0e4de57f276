using System;
using System.Collections.Generic;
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

			return productState == null ? null : new ProductStateStore(store, productState, fileName);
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
