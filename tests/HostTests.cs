/*
 * Runs the host program against a temporary state file twice: first to create the file, then,
 * after products are added through the toolkit interface, to print them. Start redirects console
 * output while Main runs and restores it even if Main throws, returning what was written. Each
 * instance uses its own file, which is deleted on Dispose.
 */
using System;
using System.IO;
using MVCAppToolkit;
using Xunit;
using ZalveVex.Runtime.ToolkitInterface;

namespace ZalveVex.Tests
{
    public class HostTests : IDisposable
    {
        private readonly string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".slnstate");

        public void Dispose()
        {
            File.Delete(this.path);
        }

        private static string Start(string path)
        {
            var output = new StringWriter();
            var console = Console.Out;
            // Console.Out is process-wide, so it is restored in finally; otherwise later code
            // would keep writing into this StringWriter.
            Console.SetOut(output);
            try
            {
                Assert.Equal(0, ZalveVex.Host.Program.Main(new[] { path }));
            }
            finally
            {
                Console.SetOut(console);
            }

            return output.ToString();
        }

        [Fact]
        public void StartCreatesANewStateFileAndPrintsTheProductsOfAnExistingOne()
        {
            Assert.Contains("Created " + this.path, Start(this.path));
            Assert.True(File.Exists(this.path));

            using (var state = TestRuntime.Open(this.path))
            {
                var app = state.CreateProduct(TestRuntime.MvcToolkit, "Shop").As<IMvcApplication>();
                app.VsProjectNamespace = "Shop.Web";
                app.DefaultView.CreateControllers("Controllers").CreateController("Home").Actions.CreateAction("Index")
                    .CreateViewForm("IndexForm", TestRuntime.CustomFormProduct, TestRuntime.CustomFormToolkit);
                // Saving before the store is disposed is what lets the second Start read the
                // product tree back.
                state.Save(new Microsoft.VisualStudio.Modeling.SerializationResult());
            }

            var output = Start(this.path);

            // Ten topics matches the ten actions of the MVC workflow walked in GuidanceTests.
            Assert.Contains("Guidance 'Working with MVCAppToolkit' (10 topics)", output);
            Assert.Contains("Opened " + this.path, output);
            Assert.Contains(string.Join(Environment.NewLine, new[]
            {
                "MvcApplication 'Shop' [" + TestRuntime.MvcToolkit + "]",
                "  VsProjectNamespace = Shop.Web",
                "  Controllers 'Controllers'",
                "    Controller 'Home'",
                "      Actions 'Actions'",
                "        Action 'Index'",
                "          CustomForm 'IndexForm' [" + TestRuntime.CustomFormToolkit + "]",
            }), output);
        }
    }
}
