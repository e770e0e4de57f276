/*
 * Seeds a controllers element with a default Account controller of five actions and a Home
 * controller of two. Execute calls CreateControllerInstance once for each controller. For each
 * action, that method strips the spaces from the action name and asks ResolveExistingViewFile for
 * a matching .aspx file. The search runs in the first project referenced by the current element's
 * view product. When a file is found, a view form is created under the action and linked to that
 * file through a URI reference.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Linq;
using System.CodeDom.Compiler;
using System.ComponentModel.Composition;
using System.Windows.Forms;
using Microsoft.Win32;
using ZalveVex;
using ZalveVex.Runtime;
using ZalveVex.Runtime.References;
using ZalveVex.Diagnostics;
using ZalveVex.VisualStudio;
using ZalveVex.VisualStudio.Solution;
using ZalveVex.Runtime.ToolkitInterface;
using System.IO;

namespace MVCAppToolkit.Automation.Commands
{
    /// <summary>
    /// Creates the default Account and Home controllers with their actions.
    /// For each action whose view file already exists in the solution, a view form is created and linked to that file.
    /// </summary>
    [DisplayName("Create Default Instances")]
    [Category("MVC Toolkit Automation")]
    [Description("Creates instances of default controllers and views for a standard ASP.NET MVC 2 Application .")]
    [CLSCompliant(false)]
    public class CreateDefaultInstances : Command
    {
        /// <summary>
        /// A single tracer, shared by every instance, that logs the start and end of Execute.
        /// </summary>
        private static readonly ITracer tracer = Tracer.Get<CreateDefaultInstances>();

        /// <summary>
        /// These three backing fields start as null and are filled through the imported properties
        /// before Execute runs.
        /// </summary>
        private ISolution solution = null;
        private IUriReferenceService uriService = null;
        private IControllers currentElement = null;

        /// <summary>
        /// Gets or sets the Solution.
        /// </summary>
		[Import(AllowDefault = true)]
        [Required]
        public ISolution Solution
        {
            get { return this.solution; }
            set { this.solution = value; }
        }

        /// <summary>
        /// Gets or sets the UriService
        /// </summary>
        [Required]
		[Import(AllowDefault = true)]
        public IUriReferenceService UriService
        {
            get { return this.uriService; }
            set { this.uriService = value; }
        }

        /// <summary>
        /// Gets or sets the current element where creation is occurring.
		/// </summary>
		[Import(AllowDefault = true)]
        [Required]
        public IControllers CurrentElement
        {
            get { return this.currentElement; }
            set { this.currentElement = value; }
        }

        /// <summary>
        /// Execute the command.
        /// </summary>
        public override void Execute()
        {

            // Runs before anything reads CurrentElement, so the two creation passes below start
            // only after validation.
            this.ValidateObject();
            tracer.Info("Executing creation of default instances on current element '{0}'", this.CurrentElement.InstanceName);


            //Account Controller
            this.CreateControllerInstance(
                "Account",
                new string[]{
                    "Log On",
                    "Register",
                    "Change Password",
                    "Change Password Success",
                    "Log Off" });

            //Home Controller
            this.CreateControllerInstance(
                "Home",
                new string[]{
                    "About",
                    "Index" });

            tracer.Info("Executed creation of default instances on current element '{0}'", this.CurrentElement.InstanceName);

        }

        /// <summary>
        /// Creates the controller named instanceName and then one action per entry in actionNames,
        /// in array order.
        /// </summary>
        private void CreateControllerInstance(string instanceName, string[] actionNames)
        {
            Guard.NotNullOrEmpty(() => instanceName, instanceName);
            Guard.NotNull(() => actionNames, actionNames);

            // If no controller comes back, every action for it is skipped and nothing is reported.
            var controller = this.CurrentElement.CreateController(instanceName, null);
            if(controller != null)
            {
                actionNames.ToList().ForEach(effectiveActionFilename =>
                    {
                        // The action keeps the spaced display name, for example "Change Password",
                        // while the file search below uses the sanitized form.
                        var action = controller.Actions.CreateAction(effectiveActionFilename, null);
                        
                        // For example, "Change Password Success" becomes "ChangePasswordSuccess",
                        // and the search looks for "ChangePasswordSuccess.aspx".
                        var viewItem = this.ResolveExistingViewFile(SanitizeInstanceName(effectiveActionFilename));
                        // A view form is created only when a matching file already exists, so
                        // actions without a file get no view.
                        if (viewItem != null)
                        {
                            var view = action.CreateViewForm(effectiveActionFilename, CustomFormToolkitInfo.ProductId, CustomFormToolkitInfo.ToolkitIdentifier);
                            // Links the new view form's product to the found file by adding a
                            // reference built from that file's URI.
                            ReferenceKindProvider<SolutionArtifactLinkReference, Uri>.AddReference(view.AsProduct(), this.UriService.CreateUri(viewItem));
                        }
                    });
            }
            
        }

        /// <summary>
        /// Resolves the view project again on every call, once per action, and returns null when no
        /// project or no matching file is found.
        /// </summary>
        private IItemContainer ResolveExistingViewFile(string viewname)
        {
            // Keeps only resolved references of project kind and takes the first one, so any later
            // projects are never searched.
            var solutionViewFormsProject = CurrentElement.AsCollection()
                                            .View.Product
                                            .GetResolvedReferences(UriService)
                                            .Where(r => r.Kind == ItemKind.Project).OfType<IProject>()
                                            .FirstOrDefault();

            if (solutionViewFormsProject != null)
            {
                // The name is sanitized by the caller and given no extension, so ChangeExtension
                // appends ".aspx", turning "LogOn" into "LogOn.aspx".
                var viewFilename = Path.ChangeExtension(viewname, "aspx");
                // Walks every item in the project, skips items with no physical path, compares
                // file names without regard to case, and returns the first match.
                return solutionViewFormsProject.Traverse().Where(solutionItem => !string.IsNullOrEmpty(solutionItem.PhysicalPath)
                                                    && Path.GetFileName(solutionItem.PhysicalPath).Equals(viewFilename, StringComparison.OrdinalIgnoreCase)
                                                )
                                                .FirstOrDefault();
            }
            else
                return null;
        }

        private string SanitizeInstanceName(string instanceName)
        {
            // Removes only space characters; tabs and other characters stay in the name.
            return instanceName.Replace(" ", string.Empty);
        }

    }
}
