/*
 * Holds the toolkit identifiers and product definition ids shared by the tests, and opens state
 * files with the toolkits found in the test output folder. The toolkit search runs on the first
 * Open and its result is reused after that. Test parallelization is turned off for the whole
 * assembly, so tests that redirect Console.Out never run at the same time. ElementContext gives a
 * type converter the edited instance and nothing else.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Microsoft.VisualStudio.Modeling;
using Xunit;
using ZalveVex.Runtime.Store;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace ZalveVex.Tests
{
    /// <summary>
    /// The toolkits installed beside the tests, and state files opened with them as the host does.
    /// </summary>
    internal static class TestRuntime
    {
        public const string MvcToolkit = "d3cf68b2-2c91-4401-a3fe-642e5b25ddbd";
        public const string CustomFormToolkit = "e025b024-eceb-4d39-9092-66aaff204a77";
        public const string LogonFormToolkit = "a94f1efd-1566-4224-89a9-5eabfdcb6616";
        public const string SearchFormToolkit = "4f37df5a-37a9-4d0c-a430-7e4eecd342a0";
        public static readonly Guid CustomFormProduct = new Guid("842bb5eb-a9b7-45fa-9d87-770677e0fc37");
        public static readonly Guid LogonFormProduct = new Guid("e8e73c3e-5ac5-4b29-813d-21003f1ec457");
        public static readonly Guid SearchFormProduct = new Guid("ce06e6fc-5138-41ad-b920-73defbba0fe4");

        /// <summary>
        /// Any problem reported while reading the installed toolkits fails the first test that
        /// opens a state file.
        /// </summary>
        private static readonly Lazy<IEnumerable<InstalledToolkit>> toolkits = new Lazy<IEnumerable<InstalledToolkit>>(() =>
        {
            var result = new SerializationResult();
            var found = InstalledToolkit.Find(AppDomain.CurrentDomain.BaseDirectory, result);
            Assert.Empty(result);
            return found;
        });

        public static ProductStateStore Open(string path)
        {
            var result = new SerializationResult();
            // The store is opened with the installed toolkits, so CreateProduct can resolve
            // products by toolkit identifier; the caller disposes it.
            var state = ProductStateStore.Open(path, toolkits.Value, result);
            Assert.Empty(result);
            return state;
        }
    }

    /// <summary>
    /// The context a property grid gives a type converter: the element whose property is edited.
    /// </summary>
    internal class ElementContext : ITypeDescriptorContext
    {
        /// <summary>
        /// Only Instance carries data: container, descriptor and services are all null, and
        /// OnComponentChanging always allows the change.
        /// </summary>
        public ElementContext(object instance)
        {
            this.Instance = instance;
        }

        public object Instance { get; private set; }

        public IContainer Container
        {
            get { return null; }
        }

        public PropertyDescriptor PropertyDescriptor
        {
            get { return null; }
        }

        public object GetService(Type serviceType)
        {
            return null;
        }

        public void OnComponentChanged()
        {
        }

        public bool OnComponentChanging()
        {
            return true;
        }
    }
}
