/*
 * Builds the MVC Application Toolkit guidance workflow as a fixed graph of nodes when the runtime
 * initializes it. The graph runs from one initial node through an "Understanding" fork, four topic
 * actions in sequence, a join, a "How To" fork, six guide actions in sequence, a second join and a
 * final node. Each action opens a content link whose identifier matches the one on the guidance
 * extension in Feature.cs. Post-conditions are reported as ignored for the whole workflow.
 */
using System;
using System.Linq;
using System.ComponentModel.Composition;
using System.Windows;
using EnvDTE;
using EnvDTE80;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Modeling;
using ZalveVex.Runtime.Composition;
using ZalveVex.Runtime.Guidance.Workflow;

namespace MVCAppToolkit.Guidance
{
	[CLSCompliant(false)]
	public class ProcessWorkflow: GuidanceWorkflow
	{
		/// <summary>
		/// Set through MEF import, not through a constructor.
		/// </summary>
		[Import]
		private IZalveVexCompositionService FeatureComposition { get; set; }
		
		/// <summary>
		/// Always true, so the base workflow is told to ignore post-conditions on every action
		/// built below.
		/// </summary>
		public override bool IgnorePostConditions
		{
			get { return true; }
		}

		/// <summary>
		/// Wires the graph on each initialization. The base implementation runs first. Each node is
		/// connected to its predecessor right after it is created, so creation order is also link
		/// order.
		/// </summary>
		protected override void OnInitialize()
		{
			base.OnInitialize();

			//Set workflow display name
			this.Name = "GuidanceWorkflow";

			//Define activity links for this workflow
			var initial1 = new ZalveVex.Runtime.Guidance.Workflow.Initial() { Name = "MVC Application Toolkit Guidance" };
			// Connects the workflow to the initial node. Every other node can be reached only
			// through the chain built from here.
			ConnectTo((Node)initial1);
			
			// Although this is a fork, it gets a single outgoing link, so its four topics follow
			// one another in a chain rather than branching.
			var fork1 = new ZalveVex.Runtime.Guidance.Workflow.Fork() { Name = "Understanding", Description = "These topics will help you understand the concepts behind the MVC Application Toolkit." };
			initial1.ConnectTo((Node)fork1);
			
			var guidanceAction2 = new ZalveVex.Runtime.Guidance.Workflow.GuidanceAction {Name = "Understanding: Model, View, Controller (MVC)" , Link = "content://d3cf68b2-2c91-4401-a3fe-642e5b25ddbd/GeneratedCode/Guidance/Content/UnderstandingModelViewControllerMVC.mht"};
			fork1.ConnectTo((Node)guidanceAction2);
			
			var guidanceAction3 = new ZalveVex.Runtime.Guidance.Workflow.GuidanceAction {Name = "Understanding: Controllers and Actions" , Link = "content://d3cf68b2-2c91-4401-a3fe-642e5b25ddbd/GeneratedCode/Guidance/Content/UnderstandingControllersandActions.mht"};
			guidanceAction2.ConnectTo(guidanceAction3);
			
			var guidanceAction4 = new ZalveVex.Runtime.Guidance.Workflow.GuidanceAction {Name = "Understanding: A View" , Link = "content://d3cf68b2-2c91-4401-a3fe-642e5b25ddbd/GeneratedCode/Guidance/Content/UnderstandingAView.mht"};
			guidanceAction3.ConnectTo((Node)guidanceAction4);
			
			var guidanceAction5 = new ZalveVex.Runtime.Guidance.Workflow.GuidanceAction {Name = "Understanding: A ViewModel" , Link = "content://d3cf68b2-2c91-4401-a3fe-642e5b25ddbd/GeneratedCode/Guidance/Content/UnderstandingAViewModel.mht"};
			guidanceAction4.ConnectTo((Node)guidanceAction5);
			
			// Closes the Understanding chain before the How To fork begins.
			var join14 = new ZalveVex.Runtime.Guidance.Workflow.Join() { Name = "Join1" };
			guidanceAction5.ConnectTo((Node)join14);
			
			// Like the first fork, this leads into one sequential chain, here of six guides.
			var fork2 = new ZalveVex.Runtime.Guidance.Workflow.Fork() { Name = "How To: Guides", Description = "These guides will walk you through specific development scenarios." };
			join14.ConnectTo((Node)fork2);
			
			var guidanceAction6 = new ZalveVex.Runtime.Guidance.Workflow.GuidanceAction {Name = "How To: Creating a Web Application" , Link = "content://d3cf68b2-2c91-4401-a3fe-642e5b25ddbd/GeneratedCode/Guidance/Content/HowToCreatingaWebApplication.mht"};
			fork2.ConnectTo((Node)guidanceAction6);
			
			var guidanceAction7 = new ZalveVex.Runtime.Guidance.Workflow.GuidanceAction {Name = "How To: Creating a Controller" , Link = "content://d3cf68b2-2c91-4401-a3fe-642e5b25ddbd/GeneratedCode/Guidance/Content/HowToCreatingaController.mht"};
			guidanceAction6.ConnectTo((Node)guidanceAction7);
			
			var guidanceAction8 = new ZalveVex.Runtime.Guidance.Workflow.GuidanceAction {Name = "How To: Creating an Action" , Link = "content://d3cf68b2-2c91-4401-a3fe-642e5b25ddbd/GeneratedCode/Guidance/Content/HowToCreatinganAction.mht"};
			guidanceAction7.ConnectTo((Node)guidanceAction8);
			
			var guidanceAction9 = new ZalveVex.Runtime.Guidance.Workflow.GuidanceAction {Name = "How To: Creating a View" , Link = "content://d3cf68b2-2c91-4401-a3fe-642e5b25ddbd/GeneratedCode/Guidance/Content/HowToCreatingaView.mht"};
			guidanceAction8.ConnectTo((Node)guidanceAction9);
			
			var guidanceAction10 = new ZalveVex.Runtime.Guidance.Workflow.GuidanceAction {Name = "How To: Creating a ViewModel" , Link = "content://d3cf68b2-2c91-4401-a3fe-642e5b25ddbd/GeneratedCode/Guidance/Content/HowToCreatingaViewModel.mht"};
			guidanceAction9.ConnectTo((Node)guidanceAction10);
			
			var guidanceAction11 = new ZalveVex.Runtime.Guidance.Workflow.GuidanceAction {Name = "How To: Compiling and Running the Web Application" , Link = "content://d3cf68b2-2c91-4401-a3fe-642e5b25ddbd/GeneratedCode/Guidance/Content/HowToCompilingandRunningtheWebApplication.mht"};
			guidanceAction10.ConnectTo((Node)guidanceAction11);
			
			var join15 = new ZalveVex.Runtime.Guidance.Workflow.Join() { Name = "Join2" };
			guidanceAction11.ConnectTo((Node)join15);
			
			// Ends the workflow; no link goes out of this node.
			var final1 = new ZalveVex.Runtime.Guidance.Workflow.Final() { Name = "ActivityFinal1" };
			join15.ConnectTo((Node)final1);
		}
	}
}
