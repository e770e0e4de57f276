/*
 * Composes the guidance extensions exported by two toolkit assemblies through MEF and checks the
 * workflow of each. Compose builds a container from both assemblies, supplies the two services
 * their exports import, and picks one extension by its identifier. Walk then follows the workflow
 * from its initial node along single successors. It flattens each node to a type:name string and
 * adds the file name of an action's link. The tests compare those strings with the expected
 * sequence of topics.
 */
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using Microsoft.VisualStudio.Shell;
using Xunit;
using ZalveVex.Runtime.Composition;
using ZalveVex.Runtime.Guidance;
using ZalveVex.Runtime.Guidance.Workflow;

namespace ZalveVex.Tests
{
    public class GuidanceTests
    {
        /// <summary>
        /// Returns null for every service type, so that exports importing SVsServiceProvider can be
        /// composed.
        /// </summary>
        private class HostServiceProvider : SVsServiceProvider
        {
            public object GetService(System.Type serviceType)
            {
                return null;
            }
        }

        private static IGuidanceExtension Compose(string extensionId)
        {
            // The catalog spans both toolkit assemblies, so the container holds guidance
            // extensions from each and the identifier decides which one is returned.
            var catalog = ToolkitCatalog.Create(typeof(MVCAppToolkit.Guidance.Feature).Assembly, typeof(SearchFormToolkit.Guidance.GuidanceExtension).Assembly);
            var container = new CompositionContainer(catalog);
            var batch = new CompositionBatch();
            // Both values must be in the batch before Compose, or parts importing them cannot be
            // satisfied; the composition service is built over this same container.
            batch.AddExportedValue<SVsServiceProvider>(new HostServiceProvider());
            batch.AddExportedValue<IZalveVexCompositionService>(new ZalveVexCompositionService(container));
            container.Compose(batch);

            // Single throws if no extension, or more than one, carries the identifier.
            return container.GetExportedValues<IGuidanceExtension>().Single(e => e.ExtensionId == extensionId);
        }

        private static string[] Walk(GuidanceWorkflow workflow)
        {
            var nodes = new System.Collections.Generic.List<Node>();
            // SingleOrDefault ends the walk at a node with no successor and throws at a node with
            // several, so the expected lists show every topic chained one after another from
            // Initial to Final.
            for (var node = workflow.InitialNode; node != null; node = node.Successors.SingleOrDefault())
            {
                nodes.Add(node);
            }

            Assert.IsType<Initial>(nodes.First());
            Assert.IsType<Final>(nodes.Last());
            return nodes.Select(n => n.GetType().Name + ":" + n.Name + (n is GuidanceAction ? "@" + ((GuidanceAction)n).Link.Split('/').Last() : string.Empty)).ToArray();
        }

        [Fact]
        public void MvcAppToolkitGuidanceWalksEachTopicFromInitialToFinal()
        {
            var extension = Compose("d3cf68b2-2c91-4401-a3fe-642e5b25ddbd");

            Assert.Equal("Working with MVCAppToolkit", extension.DefaultName);
            Assert.True(extension.GuidanceWorkflow.IgnorePostConditions);
            Assert.Equal(new[]
            {
                "Initial:MVC Application Toolkit Guidance",
                "Fork:Understanding",
                "GuidanceAction:Understanding: Model, View, Controller (MVC)@UnderstandingModelViewControllerMVC.mht",
                "GuidanceAction:Understanding: Controllers and Actions@UnderstandingControllersandActions.mht",
                "GuidanceAction:Understanding: A View@UnderstandingAView.mht",
                "GuidanceAction:Understanding: A ViewModel@UnderstandingAViewModel.mht",
                "Join:Join1",
                "Fork:How To: Guides",
                "GuidanceAction:How To: Creating a Web Application@HowToCreatingaWebApplication.mht",
                "GuidanceAction:How To: Creating a Controller@HowToCreatingaController.mht",
                "GuidanceAction:How To: Creating an Action@HowToCreatinganAction.mht",
                "GuidanceAction:How To: Creating a View@HowToCreatingaView.mht",
                "GuidanceAction:How To: Creating a ViewModel@HowToCreatingaViewModel.mht",
                "GuidanceAction:How To: Compiling and Running the Web Application@HowToCompilingandRunningtheWebApplication.mht",
                "Join:Join2",
                "Final:ActivityFinal1",
            }, Walk(extension.GuidanceWorkflow));
            // Walks again and requires every entry carrying '@', which are the actions, to end
            // with .mht.
            Assert.All(Walk(extension.GuidanceWorkflow).Where(n => n.Contains("@")), n => Assert.EndsWith(".mht", n));
        }

        [Fact]
        public void SearchFormToolkitGuidanceWalksEachTopicFromInitialToFinal()
        {
            var extension = Compose("4f37df5a-37a9-4d0c-a430-7e4eecd342a0");

            Assert.Equal("Working with SearchFormToolkit", extension.DefaultName);
            // The initial node's single successor is the first fork, whose single successor is the
            // first action; its link must use the content scheme scoped to this extension's
            // identifier.
            Assert.StartsWith("content://4f37df5a-37a9-4d0c-a430-7e4eecd342a0/", ((GuidanceAction)extension.GuidanceWorkflow.InitialNode.Successors.Single().Successors.Single()).Link);
            Assert.Equal(new[]
            {
                "Initial:Search Form Toolkit Guidance",
                "Fork:Understanding",
                "GuidanceAction:Understanding: A Search Form@UnderstandingASearchForm.mht",
                "GuidanceAction:Understanding: Search Criteria@UnderstandingSearchCriteria.mht",
                "GuidanceAction:Understanding: A Search Result Column@UnderstandingASearchResultColumn.mht",
                "GuidanceAction:Understanding: A Search Provider@UnderstandingASearchProvider.mht",
                "GuidanceAction:Understanding: Form & Code Generation@UnderstandingFormCodeGeneration.mht",
                "Join:Join1",
                "Fork:How To: Guides",
                "GuidanceAction:How To: Create a Search Form@HowToCreateaSearchForm.mht",
                "GuidanceAction:How To: Configure the Search Provider@HowToConfiguretheSearchProvider.mht",
                "GuidanceAction:How To: Create Search Criterion@HowToCreateSearchCriterion.mht",
                "GuidanceAction:How To: Create Search Result Columns@HowToCreateSearchResultColumns.mht",
                "Join:Join2",
                "Final:ActivityFinal1",
            }, Walk(extension.GuidanceWorkflow));
        }
    }
}
