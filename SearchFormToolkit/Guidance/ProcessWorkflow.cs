using System;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using ZalveVex.Runtime;
using ZalveVex.Runtime.Composition;
using ZalveVex.Runtime.Guidance;
using ZalveVex.Runtime.Guidance.Workflow;

namespace SearchFormToolkit.Guidance
{
    #region Guidance Workflow

    /// <summary>
    /// The Guidance Workflow for the toolkit.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable", Justification = "Singleton")]
    [CLSCompliant(false)]
    [ExcludeFromCodeCoverage]
    [System.CodeDom.Compiler.GeneratedCode("ZalveVex Toolkit Builder", "1.3.20.0")]
    public class ProcessWorkflow : GuidanceWorkflow
    {
        [Import]
        private IZalveVexCompositionService Composition
        {
            get;
            set;
        }

        /// <summary>
        /// Indicate whether post-conditions should be ignored.
        /// </summary>
        public override bool IgnorePostConditions
        {
            get { return true; }
        }

        /// <summary>
        /// Called when the instance is being initialized.
        /// </summary>
        protected override void OnInitialize()
        {
            base.OnInitialize();
            this.Name = @"GuidanceWorkflow";

            var initial1 = new Initial { Name = "Search Form Toolkit Guidance" };
            ConnectTo(initial1);

            var fork1 = new Fork { Name = "Understanding", Description = "These topics will help you understand the concepts behind the MVC Search Form Toolkit." };
            initial1.ConnectTo(fork1);

            var action1 = new GuidanceAction { Name = "Understanding: A Search Form", Link = @"content://4f37df5a-37a9-4d0c-a430-7e4eecd342a0/GeneratedCode/Guidance/Content/UnderstandingASearchForm.mht" };
            fork1.ConnectTo(action1);
            var action2 = new GuidanceAction { Name = "Understanding: Search Criteria", Link = @"content://4f37df5a-37a9-4d0c-a430-7e4eecd342a0/GeneratedCode/Guidance/Content/UnderstandingSearchCriteria.mht" };
            action1.ConnectTo(action2);
            var action3 = new GuidanceAction { Name = "Understanding: A Search Result Column", Link = @"content://4f37df5a-37a9-4d0c-a430-7e4eecd342a0/GeneratedCode/Guidance/Content/UnderstandingASearchResultColumn.mht" };
            action2.ConnectTo(action3);
            var action4 = new GuidanceAction { Name = "Understanding: A Search Provider", Link = @"content://4f37df5a-37a9-4d0c-a430-7e4eecd342a0/GeneratedCode/Guidance/Content/UnderstandingASearchProvider.mht" };
            action3.ConnectTo(action4);
            var action5 = new GuidanceAction { Name = "Understanding: Form & Code Generation", Link = @"content://4f37df5a-37a9-4d0c-a430-7e4eecd342a0/GeneratedCode/Guidance/Content/UnderstandingFormCodeGeneration.mht" };
            action4.ConnectTo(action5);

            var join1 = new Join { Name = "Join1" };
            action5.ConnectTo(join1);

            var fork2 = new Fork { Name = "How To: Guides", Description = "These are topics on how to get things done with your toolkit." };
            join1.ConnectTo(fork2);

            var action6 = new GuidanceAction { Name = "How To: Create a Search Form", Link = @"content://4f37df5a-37a9-4d0c-a430-7e4eecd342a0/GeneratedCode/Guidance/Content/HowToCreateaSearchForm.mht" };
            fork2.ConnectTo(action6);
            var action7 = new GuidanceAction { Name = "How To: Configure the Search Provider", Link = @"content://4f37df5a-37a9-4d0c-a430-7e4eecd342a0/GeneratedCode/Guidance/Content/HowToConfiguretheSearchProvider.mht" };
            action6.ConnectTo(action7);
            var action8 = new GuidanceAction { Name = "How To: Create Search Criterion", Link = @"content://4f37df5a-37a9-4d0c-a430-7e4eecd342a0/GeneratedCode/Guidance/Content/HowToCreateSearchCriterion.mht" };
            action7.ConnectTo(action8);
            var action9 = new GuidanceAction { Name = "How To: Create Search Result Columns", Link = @"content://4f37df5a-37a9-4d0c-a430-7e4eecd342a0/GeneratedCode/Guidance/Content/HowToCreateSearchResultColumns.mht" };
            action8.ConnectTo(action9);

            var join2 = new Join { Name = "Join2" };
            action9.ConnectTo(join2);

            var final1 = new Final { Name = "ActivityFinal1" };
            join2.ConnectTo(final1);
        }
    }
    #endregion
}
