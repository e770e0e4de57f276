/*
 * One SerializationResult is passed to toolkit discovery, to Open and to Save, so every stage adds
 * messages to the same list. Those messages are printed only at the end, and Failed on that shared
 * result decides the exit code. Exit codes: 2 for bad usage, 1 when any stage recorded a failure,
 * 0 otherwise. Printing the state walks products, views, elements and extension products
 * recursively.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Shell;
using ZalveVex.Runtime;
using ZalveVex.Runtime.Composition;
using ZalveVex.Runtime.Guidance;
using ZalveVex.Runtime.Store;
using ZalveVex.VisualStudio.Solution;

namespace ZalveVex.Host
{
    /// <summary>
    /// Does the host's part: loads the toolkits installed beside it, composes them with the host's
    /// services, opens the state file named on the command line (creating it when absent), prints
    /// its products and saves it.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            // Exit code 2 marks bad usage, keeping it apart from the 1 returned on a recorded
            // failure.
            if (args.Length != 1)
            {
                Console.Error.WriteLine("Usage: Host.exe <state file>");
                return 2;
            }

            // Making the path absolute resolves a relative argument against the current directory
            // and gives GetDirectoryName a real folder for the solution root.
            var stateFile = Path.GetFullPath(args[0]);
            var result = new SerializationResult();
            // ToList enumerates discovery once; the same list feeds the catalog, the listing and
            // Open.
            var toolkits = InstalledToolkit.Find(AppDomain.CurrentDomain.BaseDirectory, result).ToList();
            var solution = new FolderSolution(Path.GetDirectoryName(stateFile));
            // Distinct keeps an assembly from being catalogued twice when several toolkits share
            // it or a toolkit lives in the store's assembly.
            var container = new CompositionContainer(ToolkitCatalog.Create(toolkits.Select(toolkit => toolkit.Assembly).Concat(new[] { typeof(ProductStateStore).Assembly }).Distinct().ToArray()));
            var batch = new CompositionBatch();
            batch.AddExportedValue<ISolution>(solution);
            batch.AddExportedValue<SVsServiceProvider>(new HostServiceProvider());
            batch.AddExportedValue<IZalveVexCompositionService>(new ZalveVexCompositionService(container));
            // Composing the batch before the first GetExportedValues call makes these three
            // exports available to the parts created from then on.
            container.Compose(batch);

            foreach (var toolkit in toolkits)
            {
                Console.WriteLine("Toolkit {0} ({1})", toolkit.Pattern.Name, toolkit.Identifier);
            }

            foreach (var guidance in container.GetExportedValues<IGuidanceExtension>())
            {
                Console.WriteLine("Guidance '{0}' ({1} topics)", guidance.DefaultName, CountTopics(guidance));
            }

            // This is checked before Open and Save, which can write the file, so the message can
            // still tell a new file from an existing one.
            var created = !File.Exists(stateFile);
            using (var state = ProductStateStore.Open(stateFile, toolkits, result))
            {
                // A null state means Open failed; nothing is printed or saved, but its messages
                // still print below.
                if (state != null)
                {
                    Console.WriteLine("{0} {1}", created ? "Created" : "Opened", stateFile);
                    foreach (var line in Describe(state.Products, string.Empty))
                    {
                        Console.WriteLine(line);
                    }

                    state.Save(result);
                }
            }

            foreach (var message in result)
            {
                Console.WriteLine(message);
            }

            return result.Failed ? 1 : 0;
        }

        private static int CountTopics(IGuidanceExtension guidance)
        {
            var count = 0;
            // Only the first successor is followed, so just one chain is counted: Initial → action
            // A → fork → (action B, action C) counts A and B, giving 2.
            for (var node = guidance.GuidanceWorkflow.InitialNode; node != null; node = node.Successors.FirstOrDefault())
            {
                count += node is ZalveVex.Runtime.Guidance.Workflow.GuidanceAction ? 1 : 0;
            }

            return count;
        }

        private static IEnumerable<string> Describe(IEnumerable<IProductElement> elements, string indent)
        {
            foreach (var element in elements)
            {
                var product = element as IProduct;
                yield return indent + element.DefinitionName + " '" + element.InstanceName + "'" + (product != null ? " [" + product.ToolkitInfo.Identifier + "]" : string.Empty);
                // Properties with a null or empty value are left out.
                foreach (var property in element.Properties.Where(p => !string.IsNullOrEmpty(p.RawValue)))
                {
                    yield return indent + "  " + property.DefinitionName + " = " + property.RawValue;
                }

                // A product's children are the elements of all its views. An element's children
                // are its elements followed by its extension products, which recurse as products.
                // Any non-product is assumed to be an IAbstractElement.
                var children = product != null
                    ? product.Views.SelectMany(view => view.Elements)
                    : ((IAbstractElement)element).Elements.Concat<IProductElement>(((IAbstractElement)element).ExtensionProducts);
                // Each level indents two more spaces, and properties sit two spaces deeper than
                // their element.
                foreach (var line in Describe(children, indent + "  "))
                {
                    yield return line;
                }
            }
        }

        /// <summary>
        /// The host's services; none is offered outside Visual Studio.
        /// </summary>
        private class HostServiceProvider : SVsServiceProvider
        {
            public object GetService(Type serviceType)
            {
                // Every service request gets null, so callers must cope with having no Visual
                // Studio services.
                return null;
            }
        }
    }
}
